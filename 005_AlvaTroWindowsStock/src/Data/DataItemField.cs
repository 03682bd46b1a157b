/*
 * Names the data item fields that DataItem.GetValue reads in the legend item.
 */
namespace AlvaTro.Windows.Stock.Data {
	public enum DataItemField {
		Open,
		High,
		Low,
		Close,
		Value,
		Volume
	}
}
