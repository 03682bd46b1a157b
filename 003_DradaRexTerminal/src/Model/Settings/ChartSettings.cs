/*
 * Holds one chart's eleven colours and three on/off options and stores them as one XML section
 * through SettingsBase. The private Brushes dictionary pairs each brush with the element name it
 * is stored under, so Read and Write use the same names. Read changes the colours of the existing
 * brushes and leaves any colour the section lacks at its default. The three options go through
 * SetValue, so changing them raises PropertyChanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;

namespace DradaRex.Terminal.Model.Settings
{
    /// <summary>
    /// Colours and options of one chart, stored with the chart. The brushes are edited in place,
    /// like those of GlobalSettings.
    /// </summary>
    public class ChartSettings : SettingsBase
    {
        /// <summary>
        /// The brushes are readonly and are never replaced: Read sets their Color, so whoever
        /// already holds a brush from a property sees the new colour without any property changing.
        /// </summary>
        private readonly SolidColorBrush _background = new SolidColorBrush(Colors.White);
        private readonly SolidColorBrush _foreground = new SolidColorBrush(Colors.Black);
        private readonly SolidColorBrush _gridBrush = new SolidColorBrush(Colors.LightGray);
        private readonly SolidColorBrush _positiveBarBrush = new SolidColorBrush(Colors.Green);
        private readonly SolidColorBrush _negativeBarBrush = new SolidColorBrush(Colors.Red);
        private readonly SolidColorBrush _positiveBarBorderBrush = new SolidColorBrush(Colors.DarkGreen);
        private readonly SolidColorBrush _negativeBarBorderBrush = new SolidColorBrush(Colors.DarkRed);
        private readonly SolidColorBrush _priceLineBrush = new SolidColorBrush(Colors.Gray);
        private readonly SolidColorBrush _priceLineTextBrush = new SolidColorBrush(Colors.Black);
        private readonly SolidColorBrush _tradeLineBrush = new SolidColorBrush(Colors.Blue);
        private readonly SolidColorBrush _tradeLineTextBrush = new SolidColorBrush(Colors.Blue);
        /// <summary>
        /// These defaults stay when the stored section has no element for the option.
        /// </summary>
        private bool _showPriceLine = true;
        private bool _showScroller = true;
        private bool _autoScroll = true;

        public SolidColorBrush Background { get { return _background; } }
        public SolidColorBrush Foreground { get { return _foreground; } }
        public SolidColorBrush GridBrush { get { return _gridBrush; } }
        public SolidColorBrush PositiveBarBrush { get { return _positiveBarBrush; } }
        public SolidColorBrush NegativeBarBrush { get { return _negativeBarBrush; } }
        public SolidColorBrush PositiveBarBorderBrush { get { return _positiveBarBorderBrush; } }
        public SolidColorBrush NegativeBarBorderBrush { get { return _negativeBarBorderBrush; } }
        public SolidColorBrush PriceLineBrush { get { return _priceLineBrush; } }
        public SolidColorBrush PriceLineTextBrush { get { return _priceLineTextBrush; } }
        public SolidColorBrush TradeLineBrush { get { return _tradeLineBrush; } }
        public SolidColorBrush TradeLineTextBrush { get { return _tradeLineTextBrush; } }

        public bool ShowPriceLine
        {
            get { return _showPriceLine; }
            set { SetValue(ref _showPriceLine, value); }
        }

        public bool ShowScroller
        {
            get { return _showScroller; }
            set { SetValue(ref _showScroller, value); }
        }

        /// <summary>
        /// Keeps the newest bar in view as bars are added.
        /// </summary>
        public bool AutoScroll
        {
            get { return _autoScroll; }
            set { SetValue(ref _autoScroll, value); }
        }

        /// <summary>
        /// The brushes by the element names they are stored under.
        /// </summary>
        private Dictionary<string, SolidColorBrush> Brushes
        {
            // A new dictionary is built on each get, but it holds the field instances themselves,
            // so a colour set through it changes the brush that the matching property returns.
            get
            {
                return new Dictionary<string, SolidColorBrush>
                {
                    { "Background", _background }, { "Foreground", _foreground }, { "Grid", _gridBrush },
                    { "PositiveBar", _positiveBarBrush }, { "NegativeBar", _negativeBarBrush },
                    { "PositiveBarBorder", _positiveBarBorderBrush }, { "NegativeBarBorder", _negativeBarBorderBrush },
                    { "PriceLine", _priceLineBrush }, { "PriceLineText", _priceLineTextBrush },
                    { "TradeLine", _tradeLineBrush }, { "TradeLineText", _tradeLineTextBrush }
                };
            }
        }

        protected override void Read(XElement section)
        {
            // A missing element leaves that brush alone. A text that ColorConverter can't parse
            // throws, and the brushes after it in the loop are left unread.
            foreach (var brush in Brushes)
                GlobalSettings.ReadColor(brush.Value, section.Element(brush.Key));
            // Casting a missing element to bool? gives null, so ?? keeps the current value. A text
            // that isn't an XML boolean throws a FormatException instead.
            ShowPriceLine = (bool?)section.Element("ShowPriceLine") ?? ShowPriceLine;
            ShowScroller = (bool?)section.Element("ShowScroller") ?? ShowScroller;
            AutoScroll = (bool?)section.Element("AutoScroll") ?? AutoScroll;
        }

        protected override IEnumerable<XElement> Write()
        {
            // Each colour is written with Color.ToString, for example Colors.Green as "#FF008000",
            // which ReadColor parses back. The options are written as XML booleans, which the
            // bool? casts in Read accept.
            return Brushes.Select(brush => new XElement(brush.Key, brush.Value.Color.ToString())).Concat(new[]
            {
                new XElement("ShowPriceLine", ShowPriceLine),
                new XElement("ShowScroller", ShowScroller),
                new XElement("AutoScroll", AutoScroll)
            });
        }
    }
}
