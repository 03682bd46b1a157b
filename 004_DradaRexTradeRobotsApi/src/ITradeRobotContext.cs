/*
 * Declares per-chart indicator state: buffer creation and access, a settable counted-bars value,
 * error text and view-buffer refreshes.
 */
using System;

namespace DradaRex.TradeRobots.Api
{
	public interface ITradeRobotContext
	{
		bool CreateIndicatorBuffers(int count);

		IndicatorBuffer[] Buffers { get; }

		String LastErrorDescription { get; }

		int BarsCounted { get; set; }

		void InitViewBuffers();

		void RefreshViewBuffers();
	}
}
