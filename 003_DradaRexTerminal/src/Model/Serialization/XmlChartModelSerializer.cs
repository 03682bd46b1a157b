/*
 * Saves chart documents to XML and rebuilds them from it. Serialize writes one Chart element per
 * chart with its content id, symbol, chart type, period, the Settings that ChartSettings writes
 * itself, and each robot's name, running state and properties. Deserialize reads the same shape
 * back. Property values are stored as invariant strings next to the type's assembly-qualified
 * name, so TypeDescriptor converters can parse them whatever the user's culture. Rebuilding also
 * hands each robot to TradeRobotsController, so Deserialize acts beyond the list it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using DradaRex.Core;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.TradeRobots;

namespace DradaRex.Terminal.Model.Serialization
{
    /// <summary>
    /// Stores the open charts: the document they belong to, what they show, their settings and
    /// the robots on them with their properties.
    /// </summary>
    public class XmlChartModelSerializer
    {
        public void Serialize(TextWriter writer, IEnumerable<ChartViewModel> charts)
        {
            // Select is lazy, but the XElement constructor walks it at once, so every chart is
            // built before Save writes the tree.
            new XElement("Charts", charts.Select(chart =>
            {
                XElement settings = new XElement("Settings");
                // Disposing the writer flushes what ChartSettings wrote into the Settings element
                // before that element is added to the chart.
                using (var settingsWriter = settings.CreateWriter())
                    chart.Settings.WriteXml(settingsWriter);

                // Enums are written by name, and Deserialize parses those names back with
                // Enum.Parse.
                return new XElement("Chart",
                    new XElement("ContentId", chart.ContentId),
                    new XElement("Symbol", chart.Symbol),
                    new XElement("ChartType", chart.ChartType),
                    new XElement("Period", chart.Period),
                    settings,
                    new XElement("TradeRobots", chart.TradeRobotsExecutors.Select(executor => new XElement("TradeRobot",
                        new XAttribute("Name", executor.TradeRobotDescription.Name),
                        new XAttribute("IsRunning", executor.IsRunning),
                        executor.TradeRobotProperties.Select(property => new XElement("Property",
                            new XAttribute("Name", property.Name),
                            new XAttribute("DisplayName", property.DisplayName),
                            new XAttribute("Type", property.PropertyType.AssemblyQualifiedName),
                            TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(property.Value)))))));
            })).Save(writer);
        }

        public IEnumerable<ChartViewModel> Deserialize(TextReader reader)
        {
            // ToList runs the query during this call, so every chart is built and its robots
            // handed to the controller here, not when the result is enumerated.
            return XElement.Load(reader).Elements("Chart").Select(element =>
            {
                // An initializer assigns in the written order, so Symbol is in place when Period's
                // setter loads the history. A missing ChartType or Period element makes Enum.Parse
                // throw.
                var chart = new ChartViewModel
                {
                    ContentId = (string)element.Element("ContentId"),
                    Symbol = (string)element.Element("Symbol"),
                    ChartType = (ChartType)Enum.Parse(typeof(ChartType), (string)element.Element("ChartType")),
                    Period = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), (string)element.Element("Period"))
                };
                XElement settings = element.Element("Settings");
                // A chart saved without settings keeps the defaults created on the first access to
                // Settings.
                if (settings != null)
                {
                    XmlReader settingsReader = settings.CreateReader();
                    // Moves past the declaration and whitespace so that ReadXml starts on the
                    // Settings element.
                    settingsReader.MoveToContent();
                    chart.Settings.ReadXml(settingsReader);
                }
                // The robots come back once their descriptions are loaded, running or not as
                // they were.
                foreach (XElement robot in element.Elements("TradeRobots").Elements("TradeRobot"))
                {
                    TradeRobotProperty[] properties = robot.Elements("Property").Select(property =>
                    {
                        // Type.GetType returns null for a type it cannot find, and
                        // TypeDescriptor.GetConverter then throws on the null type.
                        Type type = Type.GetType((string)property.Attribute("Type"));
                        return new TradeRobotProperty
                        {
                            Name = (string)property.Attribute("Name"),
                            DisplayName = (string)property.Attribute("DisplayName"),
                            PropertyType = type,
                            Value = TypeDescriptor.GetConverter(type).ConvertFromInvariantString(property.Value)
                        };
                    }).ToArray();
                    // The explicit bool cast throws when the IsRunning attribute is missing.
                    if ((bool)robot.Attribute("IsRunning"))
                        TradeRobotsController.Instance.StartTradeRobot((string)robot.Attribute("Name"), properties, chart);
                    else
                        TradeRobotsController.Instance.AddTradeRobot((string)robot.Attribute("Name"), properties, chart);
                }
                return chart;
            }).ToList();
        }
    }
}
