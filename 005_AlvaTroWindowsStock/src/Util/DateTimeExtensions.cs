/*
 * Extension methods that snap a date down to the start of its grouping interval (minute or hour
 * buckets, day, week or month) and step whole intervals forward or back from that start.
 * GetNextPrevGroupingDateTime always snaps first and then adds steps times the interval, so next
 * and previous are counted from the bucket start, not from the raw date.
 * GetClosestGroupingDateTime chooses between the bucket start and the next one. Week grouping uses
 * the culture's first day of week, and falls back to en-US when the current culture's calendar is
 * not Gregorian.
 */
using System;
using System.Globalization;
using System.Threading;
using AlvaTro.Windows.Stock.Data;


namespace AlvaTro.Windows.Stock.Util
{
	/// <summary>
	/// Helper methods for DateTime class
	/// </summary>
	public static class DateTimeExtensions
	{
		/// <summary>
		/// Returns the first day of week
		/// </summary>
		public static DateTime GetFirstDayOfWeekDate(this DateTime date)
		{
			CultureInfo culture;
			if (Thread.CurrentThread.CurrentCulture.Calendar is GregorianCalendar)
				culture = Thread.CurrentThread.CurrentCulture;
			else
				culture = new CultureInfo("en-US"); // we need GregorianCalendar for this

			return GetFirstDayOfWeekDate(date, culture);
		}

		/// <summary>
		/// Returns the first day of week using the specific culture
		/// </summary>
		public static DateTime GetFirstDayOfWeekDate(this DateTime date, CultureInfo culture)
		{
			// DayOfWeek runs from Sunday = 0 to Saturday = 6.
			int firstDayOfWeek = (int)culture.DateTimeFormat.FirstDayOfWeek;

			// With Monday (1) as the first day, Wednesday (3) gives 2 days back. Sunday (0) gives
			// -1, which wraps to 6, back to the previous Monday.
			int daysBack = (int)date.DayOfWeek - firstDayOfWeek;
			if (daysBack < 0)
				daysBack += 7;

			// Date drops the time of day, so the result is midnight.
			return date.AddDays(-(daysBack)).Date;
		}

		/// <summary>
		/// Returns DateTime padded with 0s so that it matches the given grouping interval
		/// </summary>
		public static DateTime GetGroupingDateTime(this DateTime date, DataGroupingInterval groupingInterval)
		{
			// Each case truncates by integer division. For example, 10:47 with FifteenMinutes
			// gives 47 / 15 * 15 = 45, so 10:45:00. Seconds and smaller parts are zeroed. Raw and
			// unlisted intervals return the date unchanged.
			switch (groupingInterval)
			{
				case DataGroupingInterval.Raw:
					return date;
				case DataGroupingInterval.Minute:
					return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
				case DataGroupingInterval.FiveMinutes:
					return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute / 5 * 5, 0);
				case DataGroupingInterval.TenMinutes:
					return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute / 10 * 10, 0);
				case DataGroupingInterval.FifteenMinutes:
					return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute / 15 * 15, 0);
				case DataGroupingInterval.ThirtyMinutes:
					return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute / 30 * 30, 0);
				case DataGroupingInterval.Hour:
					return new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
				case DataGroupingInterval.TwoHours:
					// Two- and four-hour buckets count from midnight, so 13:20 with TwoHours gives
					// 12:00.
					return new DateTime(date.Year, date.Month, date.Day, date.Hour / 2 * 2, 0, 0);
				case DataGroupingInterval.FourHours:
					return new DateTime(date.Year, date.Month, date.Day, date.Hour / 4 * 4, 0, 0);
				case DataGroupingInterval.Day:
					return new DateTime(date.Year, date.Month, date.Day);
				case DataGroupingInterval.Week:
					return GetFirstDayOfWeekDate(date);
				case DataGroupingInterval.Month:
					return new DateTime(date.Year, date.Month, 1);
				default:
					return date;
			}
		}

		/// <summary>
		/// Ties go to the next bucket because the comparison is strict. 10:07:30 with
		/// FifteenMinutes sits 7.5 minutes from both 10:00 and 10:15, so the result is 10:15. A
		/// date already on a bucket start returns itself.
		/// </summary>
		public static DateTime GetClosestGroupingDateTime(this DateTime date, DataGroupingInterval groupingInterval)
		{
			DateTime gtime = date.GetGroupingDateTime(groupingInterval);
			DateTime ngtime = date.GetNextGroupingDateTime(groupingInterval);
			if (date - gtime < ngtime - date)
				return gtime;
			else
				return ngtime;
		}

		/// <summary>
		/// steps may be negative. 10:47 with FifteenMinutes and steps -1 snaps to 10:45 and then
		/// subtracts 15, giving 10:30, not 10:45. Unlisted intervals return the snapped date.
		/// </summary>
		public static DateTime GetNextPrevGroupingDateTime(this DateTime date, DataGroupingInterval groupingInterval, int steps)
		{
			DateTime gtime = date.GetGroupingDateTime(groupingInterval);
			DateTime res = gtime;
			switch (groupingInterval)
			{
				case DataGroupingInterval.Raw:
					// Raw has no bucket, so each step is one millisecond.
					res = gtime.AddMilliseconds(steps);
					break;
				case DataGroupingInterval.Minute:
					res = gtime.AddMinutes(steps);
					break;
				case DataGroupingInterval.FiveMinutes:
					res = gtime.AddMinutes(steps * 5);
					break;
				case DataGroupingInterval.TenMinutes:
					res = gtime.AddMinutes(steps * 10);
					break;
				case DataGroupingInterval.FifteenMinutes:
					res = gtime.AddMinutes(steps * 15);
					break;
				case DataGroupingInterval.ThirtyMinutes:
					res = gtime.AddMinutes(steps * 30);
					break;
				case DataGroupingInterval.Hour:
					res = gtime.AddHours(steps);
					break;
				case DataGroupingInterval.TwoHours:
					res = gtime.AddHours(steps * 2);
					break;
				case DataGroupingInterval.FourHours:
					res = gtime.AddHours(steps * 4);
					break;
				case DataGroupingInterval.Day:
					res = gtime.AddDays(steps);
					break;
				case DataGroupingInterval.Week:
					res = gtime.AddDays(steps * 7);
					break;
				case DataGroupingInterval.Month:
					// Month results start on day 1, so AddMonths never has to clamp to a shorter
					// month.
					res = gtime.AddMonths(steps);
					break;
			}
			return res;
		}
		/// <summary>
		/// Return DateTime of the next grouping interval
		/// </summary>
		public static DateTime GetNextGroupingDateTime(this DateTime date, DataGroupingInterval groupingInterval)
		{
			return GetNextPrevGroupingDateTime(date, groupingInterval, 1);
		}

		/// <summary>
		/// Return DateTime of the previous grouping interval
		/// </summary>
		public static DateTime GetPrevGroupingDateTime(this DateTime date, DataGroupingInterval groupingInterval)
		{
			return GetNextPrevGroupingDateTime(date, groupingInterval, -1);
		}
	}
}
