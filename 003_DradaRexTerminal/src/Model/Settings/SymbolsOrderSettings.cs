using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace DradaRex.Terminal.Model.Settings
{
    /// <summary>
    /// Settings of a symbols view: the symbols it shows, in the user's order.
    /// </summary>
    public abstract class SymbolsOrderSettings : ViewSettingsBase
    {
        private readonly ObservableCollection<string> _symbolsOrder = new ObservableCollection<string>();
        private bool _filling;

        protected SymbolsOrderSettings()
        {
            // The views and SettingsController listen to PropertyChanged only, so every change of
            // the order is raised as a change of SymbolsOrder.
            _symbolsOrder.CollectionChanged += (sender, e) =>
            {
                if (!_filling)
                    OnPropertyChanged("SymbolsOrder");
            };
        }

        /// <summary>
        /// The symbols shown, in their order; empty shows every symbol. The instance never
        /// changes, because the views' comparers keep it.
        /// </summary>
        public ObservableCollection<string> SymbolsOrder
        {
            get { return _symbolsOrder; }
        }

        /// <summary>
        /// The names of all the symbols the server offers, in its order.
        /// </summary>
        protected abstract IEnumerable<string> SymbolNames { get; }

        /// <summary>
        /// Shows every symbol again, in the server's order.
        /// </summary>
        public void InitializeSymbolsOrder()
        {
            SetSymbolsOrder(SymbolNames);
        }

        /// <summary>
        /// Refills the order with one change raised at the end, not one for each symbol.
        /// </summary>
        private void SetSymbolsOrder(IEnumerable<string> symbols)
        {
            _filling = true;
            _symbolsOrder.Clear();
            _symbolsOrder.AddRange(symbols);
            _filling = false;
            OnPropertyChanged("SymbolsOrder");
        }

        protected override void Read(XElement section)
        {
            base.Read(section);
            XElement order = section.Element("SymbolsOrder");
            if (order != null)
                SetSymbolsOrder(order.Elements("Symbol").Select(symbol => symbol.Value).ToList());
        }

        protected override IEnumerable<XElement> Write()
        {
            return base.Write().Concat(new[] { new XElement("SymbolsOrder", _symbolsOrder.Select(symbol => new XElement("Symbol", symbol))) });
        }
    }
}
