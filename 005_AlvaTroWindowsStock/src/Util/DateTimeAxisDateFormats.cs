using AlvaTro.Windows.Stock.Data;

namespace AlvaTro.Windows.Stock.Util
{
	/// <summary>
	/// .NET format strings for the date axis labels, one per label granularity.
	/// </summary>
	public class DateTimeAxisDateFormats
	{
		public string GetFormat(DataGroupingInterval interval)
		{
			switch (interval)
			{
				case DataGroupingInterval.Raw:
					return "HH:mm:ss";
				case DataGroupingInterval.Day:
				case DataGroupingInterval.Week:
					return "dd MMM";
				case DataGroupingInterval.Month:
					return "MMM yyyy";
				default:
					return "HH:mm";
			}
		}
	}
}
