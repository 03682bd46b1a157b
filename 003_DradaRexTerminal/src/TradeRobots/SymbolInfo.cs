/*
 * Gives robot code a symbol's name and decimal precision by reference across the remoting
 * boundary, with a null lease so the proxy does not expire; a null symbol yields a null name and
 * precision 0.
 */
using System;
using DradaRex.Terminal.Model;
using DradaRex.TradeRobots.Api;

namespace DradaRex.Terminal.TradeRobots
{
    internal class SymbolInfo : MarshalByRefObject, ISymbolInfo
    {
        private SymbolBase _symbol;

        internal SymbolInfo(SymbolBase symbol)
        {
            _symbol = symbol;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public string Symbol
        {
            get { return _symbol != null ? _symbol.Symbol : null; }
        }

        public int Precision
        {
            get { return _symbol != null ? (int)_symbol.Precision : 0;}
        }
    }
}
