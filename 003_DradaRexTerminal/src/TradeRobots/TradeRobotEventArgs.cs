/*
 * Carries the TradeRobotExecutor an event concerns, set once in the constructor and read-only to
 * handlers.
 */
using System;

namespace DradaRex.Terminal.TradeRobots
{
    public class TradeRobotEventArgs : EventArgs
    {
        private TradeRobotExecutor _robotExecutor;

        public TradeRobotEventArgs(TradeRobotExecutor robotExecutor)
        {
            _robotExecutor = robotExecutor;
        }

        public TradeRobotExecutor TradeRobotExecutor
        {
            get { return _robotExecutor; }
        }
    }
}
