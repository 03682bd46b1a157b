using System;

namespace DradaRex.TradeRobots.Api
{
    /// <summary>
    /// Gives a trade robot or an indicator the name that the terminal shows instead of its class name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TradeRobotAttribute : Attribute
    {
        public string Name { get; set; }
    }
}
