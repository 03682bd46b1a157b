using System.Collections.Generic;
using System.Windows.Media;
using System.Xml.Linq;

namespace DradaRex.Terminal.Model.Settings
{
    /// <summary>
    /// Settings of the whole terminal, edited in the Options window.
    /// </summary>
    public class GlobalSettings : SettingsBase
    {
        private readonly SolidColorBrush _priceUpBrush = new SolidColorBrush(Colors.Green);
        private readonly SolidColorBrush _priceDownBrush = new SolidColorBrush(Colors.Red);
        private bool _showTradeItemsOnChart = true;

        /// <summary>
        /// Colour of a rising price. The Options window edits its Color in place, so the brush is
        /// never frozen.
        /// </summary>
        public SolidColorBrush PriceUpBrush
        {
            get { return _priceUpBrush; }
        }

        /// <summary>
        /// Colour of a falling price, edited in place like PriceUpBrush.
        /// </summary>
        public SolidColorBrush PriceDownBrush
        {
            get { return _priceDownBrush; }
        }

        public bool ShowTradeItemsOnChart
        {
            get { return _showTradeItemsOnChart; }
            set { SetValue(ref _showTradeItemsOnChart, value); }
        }

        protected override void Read(XElement section)
        {
            ReadColor(_priceUpBrush, section.Element("PriceUpColor"));
            ReadColor(_priceDownBrush, section.Element("PriceDownColor"));
            ShowTradeItemsOnChart = (bool?)section.Element("ShowTradeItemsOnChart") ?? ShowTradeItemsOnChart;
        }

        protected override IEnumerable<XElement> Write()
        {
            yield return new XElement("PriceUpColor", _priceUpBrush.Color.ToString());
            yield return new XElement("PriceDownColor", _priceDownBrush.Color.ToString());
            yield return new XElement("ShowTradeItemsOnChart", ShowTradeItemsOnChart);
        }

        /// <summary>
        /// Sets the brush to a colour written as Color.ToString writes it, such as "#FF008000".
        /// A missing element leaves the brush as it is.
        /// </summary>
        internal static void ReadColor(SolidColorBrush brush, XElement element)
        {
            if (element != null)
                brush.Color = (Color)ColorConverter.ConvertFromString(element.Value);
        }
    }
}
