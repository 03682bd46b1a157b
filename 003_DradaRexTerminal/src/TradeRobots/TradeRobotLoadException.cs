/*
 * Reports a failure to load a trade robot together with the description of the robot concerned. It
 * is serializable, as exceptions crossing an app domain boundary must be. The description is
 * written under the key "TradeRobotDescription" in GetObjectData and read back in the
 * serialization constructor.
 */
using DradaRex.Terminal.Model;
using System;
using System.Runtime.Serialization;
namespace DradaRex.Terminal.TradeRobots
{
  [Serializable]
  public class TradeRobotLoadException : Exception
  {
    public TradeRobotDescription TradeRobotDescription { get; private set; }

    public TradeRobotLoadException(TradeRobotDescription tradeRobotDescription, string message)
      : base(message)
    {
      this.TradeRobotDescription = tradeRobotDescription;
    }

    public TradeRobotLoadException(TradeRobotDescription tradeRobotDescription, string message, Exception innerException)
      : base(message, innerException)
    {
      this.TradeRobotDescription = tradeRobotDescription;
    }

    public TradeRobotLoadException(TradeRobotDescription tradeRobotDescription)
    {
      this.TradeRobotDescription = tradeRobotDescription;
    }

    protected TradeRobotLoadException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // A null info skips restoring, leaving the description null.
      if (info == null)
        return;
      this.TradeRobotDescription = (TradeRobotDescription) info.GetValue("TradeRobotDescription", typeof (TradeRobotDescription));
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      if (info == null)
        return;
      info.AddValue("TradeRobotDescription", this.TradeRobotDescription);
    }
  }
}
