/*
 * An indicator base that reaches its buffers and counters by casting the selected chart to
 * ITradeRobotContext. When the chart is not one, these members return false or null.
 */
namespace DradaRex.TradeRobots.Api
{
    public abstract class TradeIndicator : TradeRobot
    {
        protected bool CreateIndicatorBuffers(int count)
        {
            var context = this.SelectedChart as ITradeRobotContext;
            if (context != null)
                return context.CreateIndicatorBuffers(count);

            return false;
        }

        /// <summary>
        /// Returns -1 without a chart, 0 when the chart is not a context, and otherwise its
        /// BarsCounted.
        /// </summary>
        protected int IndicatorCounted()
        {
            if (this.SelectedChart != null)
            {
                var context = this.SelectedChart as ITradeRobotContext;
                return context != null ? context.BarsCounted : 0;
            }
            return -1;
        }

        public IndicatorBuffer[] Buffers
        {
            get 
            {
                var context = this.SelectedChart as ITradeRobotContext;
                return context != null ? context.Buffers : null;
            }
        }
    }
}
