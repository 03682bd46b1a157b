/*
 * Loads a robot assembly from a file path and describes the robot it contains. As a
 * MarshalByRefObject with a null lease, it can be called through a proxy from another app domain.
 * The description comes from the first type whose direct base is TradeRobot or TradeIndicator. It
 * records that type's full name, the file name and, if present, the TradeRobotAttribute name; with
 * no such type the result is null.
 */
using DradaRex.Terminal.Model;
using DradaRex.TradeRobots.Api;
using System;
using System.Linq;
using System.Reflection;

namespace DradaRex.Terminal.TradeRobots
{
    internal class TradeRobotLoader : MarshalByRefObject
    {
        private Assembly _tradeRobotAssembly;

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public TradeRobotLoader()
        {
        }

        public void Load(string filename)
        {
            _tradeRobotAssembly = Assembly.LoadFile(filename);
        }

        public TradeRobotDescription GetTradeRobotDescription(string filename)
        {
            Assembly assembly = Assembly.LoadFile(filename);
            Type baseTradeRobotType = typeof(TradeRobot);
            Type baseTradeIndicatorType = typeof(TradeIndicator);

            // Only the direct base type is compared, so a class deriving from a subclass of
            // TradeRobot is not found.
            Type tradeRobotType = assembly.GetTypes().FirstOrDefault(t => t.BaseType == baseTradeRobotType || t.BaseType == baseTradeIndicatorType);

            if (tradeRobotType != null)
            {
                var robotDescription = new TradeRobotDescription();
                robotDescription.TypeName = tradeRobotType.FullName;
                robotDescription.FileName = filename;
                robotDescription.Name = tradeRobotType.Name;
                robotDescription.IsIndicator = tradeRobotType.BaseType == baseTradeIndicatorType;

                TradeRobotAttribute trAttribute = tradeRobotType.GetCustomAttributes(false).FirstOrDefault(attr => attr is TradeRobotAttribute) as TradeRobotAttribute;

                if (trAttribute != null)
                {
                    robotDescription.Name = trAttribute.Name;
                }

                return robotDescription;
            }

            return null;
        }
    }
}
