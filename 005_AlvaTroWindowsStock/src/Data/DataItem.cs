using System;

namespace AlvaTro.Windows.Stock.Data
{
	/// <summary>
	/// One point of a data set, read from a source item through the data set's member paths. A
	/// value the source does not have is NaN.
	/// </summary>
	public class DataItem
	{
		public DateTime Date { get; set; }

		public double Open { get; set; }

		public double High { get; set; }

		public double Low { get; set; }

		public double Close { get; set; }

		public double Value { get; set; }

		public double Volume { get; set; }

		public double GetValue(DataItemField field)
		{
			switch (field)
			{
				case DataItemField.Open:
					return Open;
				case DataItemField.High:
					return High;
				case DataItemField.Low:
					return Low;
				case DataItemField.Close:
					return Close;
				case DataItemField.Volume:
					return Volume;
				default:
					return Value;
			}
		}
	}
}
