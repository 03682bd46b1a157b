using DradaRex.Terminal.View;

namespace DradaRex.Terminal
{
    /// <summary>
    /// Holds the one view of each pane, so that every layout applied puts the same views back in
    /// place. All are made at once, before the layout is applied and the favourites are loaded,
    /// because FavoritesView only follows favourites added after it exists.
    /// </summary>
    internal class MainViewModel
    {
        private static MainViewModel _instance;

        public static MainViewModel Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new MainViewModel();
                return _instance;
            }
        }

        public SymbolsView SymbolsView { get; } = new SymbolsView();
        public BinarySymbolsView BinarySymbolsView { get; } = new BinarySymbolsView();
        public FavoritesView FavoritesView { get; } = new FavoritesView();
        public TickChartView TickChartView { get; } = new TickChartView();
        public TradeView TradeView { get; } = new TradeView();
        public BinaryPositionsView BinaryPositionsView { get; } = new BinaryPositionsView();
        public SubAccountsView SubAccountsView { get; } = new SubAccountsView();
        public TradeHistoryView TradeHistoryView { get; } = new TradeHistoryView();
        public MatLogView MatLogView { get; } = new MatLogView();
        public NewsView NewsView { get; } = new NewsView();
        public TradeRobotsView TradeRobotsView { get; } = new TradeRobotsView();
        public TradeRobotsLogView TradeRobotsLogView { get; } = new TradeRobotsLogView();
    }
}
