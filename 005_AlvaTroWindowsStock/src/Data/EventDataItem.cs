using System;


namespace AlvaTro.Windows.Stock.Data
{
	/// <summary>
	/// Describes an event being plot in the stock chart. For each event an instance of this class needs to be created
	/// and added to the stockChart.
	/// </summary>
	public class EventDataItem
	{
		/// <summary>
		/// Date of the event
		/// </summary>
		public DateTime? Date { get; set; }

		/// <summary>
		/// Dates of the rest of the event, ie. see DataItem.ToDate
		/// </summary>
		public DateTime? ToDate { get; set; }

		/// <summary>
		/// Value of the event
		/// </summary>
		public double Value { get; set; }
		
		/// <summary>
		/// Value of the end of the event
		/// </summary>
		public double ToValue { get; set; }
		
		/// <summary>
		/// Percent value of the event
		/// </summary>
		public double PercentValue { get; set; }
		
		/// <summary>
		/// Percent value of the end of the event
		/// </summary>
		public double ToPercentValue { get; set; }

		/// <summary>
		/// Symbol of the event, when sitting between ruler and chart.
		/// </summary>
		public string Symbol { get; set; }

		/// <summary>
		/// Description of the event
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// NaN marks a value or percent as not given. Zero cannot serve for that because it is a
		/// real value.
		/// </summary>
		public EventDataItem()
		{
			this.PercentValue = double.NaN;
			this.Value = double.NaN;
			this.ToPercentValue = double.NaN;
			this.ToValue = double.NaN;
		}
	}
}
