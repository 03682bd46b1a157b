/*
 * Robot base class: it exposes the terminal and selected chart read-only to subclasses, error text
 * through the chart's context, and empty virtual Init, Deinit and Start hooks to override.
 */
namespace DradaRex.TradeRobots.Api
{
    public abstract class TradeRobot
    {
		protected ITerminal Terminal { get; private set; }

		protected IChart SelectedChart { get; private set; }

        protected string LastErrorDescription
        {
            get 
            {
                var context = this.SelectedChart as ITradeRobotContext;
                return context != null ? context.LastErrorDescription : null;
            }
        }

        public virtual void Init()
        { }

        public virtual void Deinit()
        { }

        public virtual void Start(double Bid, double Ask)
        { }
    }
}
