using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using DradaRex.Core;

namespace DradaRex.Terminal.Model.Serialization
{
    /// <summary>
    /// Stores the open charts: the document they belong to, what they show and their settings.
    /// </summary>
    public class XmlChartModelSerializer
    {
        public void Serialize(TextWriter writer, IEnumerable<ChartViewModel> charts)
        {
            new XElement("Charts", charts.Select(chart =>
            {
                XElement settings = new XElement("Settings");
                using (var settingsWriter = settings.CreateWriter())
                    chart.Settings.WriteXml(settingsWriter);

                return new XElement("Chart",
                    new XElement("ContentId", chart.ContentId),
                    new XElement("Symbol", chart.Symbol),
                    new XElement("ChartType", chart.ChartType),
                    new XElement("Period", chart.Period),
                    settings);
            })).Save(writer);
        }

        public IEnumerable<ChartViewModel> Deserialize(TextReader reader)
        {
            return XElement.Load(reader).Elements("Chart").Select(element =>
            {
                var chart = new ChartViewModel
                {
                    ContentId = (string)element.Element("ContentId"),
                    Symbol = (string)element.Element("Symbol"),
                    ChartType = (ChartType)Enum.Parse(typeof(ChartType), (string)element.Element("ChartType")),
                    Period = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), (string)element.Element("Period"))
                };
                XElement settings = element.Element("Settings");
                if (settings != null)
                {
                    XmlReader settingsReader = settings.CreateReader();
                    settingsReader.MoveToContent();
                    chart.Settings.ReadXml(settingsReader);
                }
                return chart;
            }).ToList();
        }
    }
}
