/*
 * Tests the stock-chart library's date-grouping helpers, its FindLastIndex extension, and DataSet,
 * which reads bars or indicator points from a collection. The bars sit in an ObservableCollection
 * and the points in a plain Collection. The test checks which source changes DataSet picks up by
 * itself and which need InvalidateData, and how the spacing of the items sets DataPrecision.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using AlvaTro.Windows.Stock.Data;
using AlvaTro.Windows.Stock.Util;
using Xunit;

namespace DradaRex.Tests
{
    public class StockChartTests
    {
        /// <summary>
        /// Has no change notification, so the test has to call InvalidateData before a Close set in
        /// place can show in DataSet.
        /// </summary>
        public class Bar
        {
            public DateTime Time { get; set; }
            public double Open { get; set; }
            public double High { get; set; }
            public double Low { get; set; }
            public double Close { get; set; }
            public decimal Volume { get; set; }
        }

        class Point
        {
            public DateTime Time { get; set; }
            public double Value { get; set; }
        }

        [Fact]
        public void DatesSnapToTheirGroupingBuckets()
        {
            var date = new DateTime(2024, 1, 31, 10, 44, 59);
            // Buckets count from midnight: 10:44:59 falls in 10:30–10:45 for fifteen minutes and
            // in 08:00–12:00 for four hours.
            Assert.Equal(new DateTime(2024, 1, 31, 10, 30, 0), date.GetGroupingDateTime(DataGroupingInterval.FifteenMinutes));
            Assert.Equal(new DateTime(2024, 1, 31, 8, 0, 0), date.GetGroupingDateTime(DataGroupingInterval.FourHours));
            Assert.Equal(new DateTime(2024, 1, 1), date.GetGroupingDateTime(DataGroupingInterval.Month));
            Assert.Equal(date, date.GetGroupingDateTime(DataGroupingInterval.Raw));
            // 31 January 2024 is a Wednesday: weeks start on Monday in Germany, on Sunday in the US.
            Assert.Equal(new DateTime(2024, 1, 29), date.GetFirstDayOfWeekDate(new CultureInfo("de-DE")));
            Assert.Equal(new DateTime(2024, 1, 28), date.GetFirstDayOfWeekDate(new CultureInfo("en-US")));
            // A tie goes to the next bucket.
            Assert.Equal(new DateTime(2024, 1, 31, 11, 0, 0), new DateTime(2024, 1, 31, 10, 30, 0).GetClosestGroupingDateTime(DataGroupingInterval.Hour));
            Assert.Equal(new DateTime(2024, 1, 31, 10, 0, 0), new DateTime(2024, 1, 31, 10, 29, 0).GetClosestGroupingDateTime(DataGroupingInterval.Hour));
            // Snapped first, so the month step never clips a day.
            Assert.Equal(new DateTime(2024, 2, 1), date.GetNextGroupingDateTime(DataGroupingInterval.Month));
            // Snapped to 10:40 first, then stepped back two ten-minute buckets to 10:20.
            Assert.Equal(new DateTime(2024, 1, 31, 10, 20, 0), date.GetNextPrevGroupingDateTime(DataGroupingInterval.TenMinutes, -2));
        }

        [Fact]
        public void FindLastIndexGivesTheLastMatch()
        {
            var values = new Collection<int> { 1, 2, 1 };
            // In 1, 2, 1 the last 1 is at index 2 and the only 2 at index 1.
            Assert.Equal(2, values.FindLastIndex(f => f == 1));
            Assert.Equal(1, values.FindLastIndex(f => f == 2));
        }

        [Fact]
        public void DataSetReadsBarsAndFollowsTheirSource()
        {
            var start = new DateTime(2024, 3, 1, 9, 0, 0);
            var bars = new ObservableCollection<Bar>
            {
                new Bar { Time = start, Open = 10, High = 12, Low = 9, Close = 11, Volume = 100 },
                new Bar { Time = start.AddHours(1), Open = 11, High = 13, Low = 10, Close = 12, Volume = 200 },
                new Bar { Time = start.AddHours(3), Open = 12, High = 14, Low = 11, Close = 13.2, Volume = 300 },
            };
            var dataSet = new DataSet();
            // No member paths are set, yet each bar's time, close and volume are expected to be
            // read.
            dataSet.ItemsSource = bars;
            Assert.Equal(3, dataSet.Items.Count);
            Assert.Equal(start.AddHours(1), dataSet.Items[1].Date);
            // Value follows Close unless ValueMemberPath says otherwise.
            Assert.Equal(12, dataSet.Items[1].GetValue(DataItemField.Value));
            Assert.Equal(200, dataSet.Items[1].GetValue(DataItemField.Volume));
            // The shortest gap between bars is one hour, so the precision is Hour. EndDate is the
            // last bar's time.
            Assert.Equal(DataGroupingInterval.Hour, dataSet.DataPrecision);
            Assert.Equal(start.AddHours(3), dataSet.EndDate);
            // Close goes from 11 to 13.2 over the period: a change of 2.2, and 2.2 / 11 = 20 %.
            // Comparing to 10 decimal places allows for 13.2 − 11 not being exactly 2.2 in double
            // arithmetic.
            Assert.Equal(2.2, dataSet.GetPeriodValueChange(DataItemField.Close, start, start.AddHours(3)), 10);
            Assert.Equal(20, dataSet.GetPeriodPercentChange(DataItemField.Close, start, start.AddHours(3)), 10);
            // Hours 4 to 5 hold no bar yet, so the change is NaN rather than 0.
            Assert.True(double.IsNaN(dataSet.GetPeriodValueChange(DataItemField.Close, start.AddHours(4), start.AddHours(5))));

            // A new bar is appended at once; a bar changed in place shows after InvalidateData.
            bars.Add(new Bar { Time = start.AddHours(4), Close = 14 });
            Assert.Equal(4, dataSet.Items.Count);
            Assert.Equal(14, dataSet.Items[3].Close);
            // Bar raises no change event, so the test calls InvalidateData before it expects the
            // new Close.
            bars[3].Close = 15;
            dataSet.InvalidateData();
            Assert.Equal(15, dataSet.Items[3].Close);
            bars.RemoveAt(0);
            // Removing the first bar from the ObservableCollection moves StartDate to the second
            // bar without an InvalidateData.
            Assert.Equal(start.AddHours(1), dataSet.StartDate);

            // Indicator points: public properties of an internal class, no prices. A day apart, but
            // at 09:00, which starts no day and no 4 or 2 hour bucket.
            var points = new Collection<Point> { new Point { Time = start, Value = 1.5 }, new Point { Time = start.AddDays(1), Value = 2.5 } };
            var indicator = new DataSet { DateMemberPath = "Time", ValueMemberPath = "Value" };
            indicator.ItemsSource = points;
            Assert.Equal(2.5, indicator.Items[1].Value);
            // Point has no Close property, so Close is NaN, while Value comes through
            // ValueMemberPath.
            Assert.True(double.IsNaN(indicator.Items[1].Close));
            Assert.Equal(DataGroupingInterval.Hour, indicator.DataPrecision);
            // With Hour precision, the next period after 09:00 is 10:00.
            Assert.Equal(start.AddHours(1), indicator.GetNextPeriodDate(start));
            // A plain Collection raises no change events, so this point, 30 minutes after the
            // second, is read only after InvalidateData, which narrows the precision to thirty
            // minutes.
            points.Add(new Point { Time = start.AddDays(1).AddMinutes(30) });
            indicator.InvalidateData();
            Assert.Equal(DataGroupingInterval.ThirtyMinutes, indicator.DataPrecision);
        }
    }
}
