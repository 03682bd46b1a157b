/*
 * Event data holding the start and end dates of a completed date change, fixed once constructed.
 */
using System;

namespace AlvaTro.Windows.Stock
{
	public class DateChangeCompletedEventArgs : EventArgs
	{
		public DateChangeCompletedEventArgs( DateTime startDate, DateTime endDate )
		{
			StartDate = startDate;
			EndDate = endDate;
		}

		public DateTime StartDate { get; private set; }

		public DateTime EndDate { get; private set; }
	}
}
