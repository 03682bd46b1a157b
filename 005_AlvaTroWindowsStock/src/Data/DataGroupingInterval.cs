/*
 * Lists the grouping intervals, from raw data through minutes and hours to day, week and month.
 */
namespace AlvaTro.Windows.Stock.Data {
	public enum DataGroupingInterval {
		Raw,
		Minute,
		FiveMinutes,
		TenMinutes,
		FifteenMinutes,
		ThirtyMinutes,
		Hour,
		TwoHours,
		FourHours,
		Day,
		Week,
		Month,
	}
}
