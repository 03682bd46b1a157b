/*
 * Mirrors a chart's quotations as a list of BarInfo kept newest first, so index 0 is the bar still
 * forming. It follows the chart view model: QuotationsChanged adds bars newer than the stored
 * newest one, after first clearing the list if the symbol or period changed. PropertyChanged on
 * the last quotation rebuilds bar 0 in place. Disposed detaches every handler. Listeners hear of
 * changes through BarsCleared and BarsAdded, and Bars hands out a copy of the list.
 */
using DradaRex.Core;
using DradaRex.TradeRobots.Api;
using DradaRex.Terminal.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DradaRex.Terminal.TradeRobots
{
    class ChartBars
    {
        private ChartViewModel _chartViewModel;
        private QuotationModel _lastQuotation;
        private HistoryPeriod _barsPeriod;
        private List<BarInfo> _bars;
        private string _chartSymbol;

        internal event EventHandler<EventArgs> BarsCleared;

        internal event EventHandler<BarInfoEventArgs> BarsAdded;

        internal ChartBars(ChartViewModel chartViewModel)
        {                                                            
            _chartViewModel = chartViewModel;
            _chartViewModel.QuotationsChanged += ChartViewModel_QuotationsChanged;
            _chartViewModel.Disposed          += ChartViewModel_Disposed;
            _chartSymbol                       = chartViewModel.Symbol;
            _barsPeriod                        = chartViewModel.Period;

            _bars = new List<BarInfo>();
            foreach (var model in chartViewModel.Quotations)
            {                                                
                // Quotations are read oldest first, and inserting each one at index 0 reverses
                // them, so the last quotation ends up at index 0.
                _bars.Insert(0, new BarInfo(model.Open, model.High, model.Low, model.Close, model.Volume, model.Time));
            }
            // The bar still forming is followed from the start, as after each change below.
            _lastQuotation = chartViewModel.Quotations.LastOrDefault();
            if (_lastQuotation != null)
                _lastQuotation.PropertyChanged += LastQuotation_PropertyChanged;
        }

        private void ChartViewModel_QuotationsChanged(object sender, EventArgs e)
        {            
            // The previous last quotation may now be a closed bar, so it is detached first to keep
            // its later changes from overwriting bar 0.
            if (this._lastQuotation != null)
            {                
                this._lastQuotation.PropertyChanged -= LastQuotation_PropertyChanged;
                this._lastQuotation = null;
            }

            // After a symbol or period switch the stored bars no longer match the quotations, so
            // they are dropped and reloaded in full below.
            if (this._chartViewModel.Period != this._barsPeriod || this._chartViewModel.Symbol != this._chartSymbol)
            {
                this._bars.Clear();
                this._barsPeriod = this._chartViewModel.Period;
                this._chartSymbol = this._chartViewModel.Symbol;
                
                if (BarsCleared != null)
                    BarsCleared(this, EventArgs.Empty);
            }

            int count = 0;
            IEnumerable<QuotationModel> quotes = null;
            if (this._bars.Count > 0)
            { 
                // SkipWhile skips quotations up to the stored newest time and stops testing at the
                // first newer one, so the inserts in the loop below do not change what it yields.
                // For example, with bars up to 10:05 and quotations from 10:00 to 10:07, it yields
                // 10:06 and 10:07, count is 2, and BarsAdded gets [10:07, 10:06].
                quotes = _chartViewModel.Quotations.SkipWhile(q => q.Time <= _bars[0].Time);
                count  = quotes.Count();                
            }
            else
            {
                // For a full load, count stays 0, so BarsAdded is not raised; after a switch,
                // listeners learn of the reload from BarsCleared.
                quotes = _chartViewModel.Quotations;
            }          
                        
            _lastQuotation = _chartViewModel.Quotations.LastOrDefault();
            if (_lastQuotation != null)
            {
                _lastQuotation.PropertyChanged += LastQuotation_PropertyChanged;                                                                                                
            }

            foreach (var q in quotes)
            {
                this._bars.Insert(0, new BarInfo(q.Open, q.High, q.Low, q.Close, q.Volume, q.Time));
            }

            if (count > 0 && BarsAdded != null)
                BarsAdded(this, new BarInfoEventArgs(this._bars.Take(count).ToArray()));            
        }

        private void ChartViewModel_Disposed(object sender, EventArgs e)
        {
            _chartViewModel.Disposed          -= ChartViewModel_Disposed;
            _chartViewModel.QuotationsChanged -= ChartViewModel_QuotationsChanged;
            if (_lastQuotation != null)
                _lastQuotation.PropertyChanged -= LastQuotation_PropertyChanged;

            // Dropping the event handlers releases the robots' delegates once the chart is gone.
            BarsAdded   = null;
            BarsCleared = null;
        }

        private void LastQuotation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {            
            // Any property change rebuilds the whole newest bar from the quotation. Arrays handed
            // out earlier by Bars still hold the old BarInfo.
            _bars[0] = new BarInfo(_lastQuotation.Open, _lastQuotation.High, _lastQuotation.Low, _lastQuotation.Close, _lastQuotation.Volume, _lastQuotation.Time);
        }        

        internal IBarInfo[] Bars
        {
            get
            {
                // Returns a snapshot: callers cannot alter the internal list, and later updates do
                // not show in it.
                return _bars.ToArray();
            }
        }        
    }
}
