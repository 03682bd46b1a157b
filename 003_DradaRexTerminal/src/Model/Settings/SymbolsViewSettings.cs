/*
 * Two symbols-view settings that draw the full symbol list from TradeManager.Instance, one from
 * the forex symbols and one from the binary symbols.
 */
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.Terminal.Model.Settings
{
    public class SymbolsViewSettings : SymbolsOrderSettings
    {
        protected override IEnumerable<string> SymbolNames
        {
            // Select is deferred, so the list reflects Symbols when it is enumerated. The list is
            // empty until the instruments load after login.
            get { return TradeManager.Instance.Symbols.Select(symbol => symbol.Symbol); }
        }
    }

    public class BinarySymbolsViewSettings : SymbolsOrderSettings
    {
        protected override IEnumerable<string> SymbolNames
        {
            get { return TradeManager.Instance.BinarySymbols.Select(symbol => symbol.Symbol); }
        }
    }
}
