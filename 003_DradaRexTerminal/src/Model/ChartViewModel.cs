using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DradaRex.Core;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Model.Settings;
using DradaRex.Terminal.TradeRobots;

namespace DradaRex.Terminal.Model
{
    /// <summary>
    /// One chart document: the symbol and period it shows, its bars in ascending time, loaded from
    /// the server's history and carried on by the ticks, its settings and the robots on it.
    /// </summary>
    public class ChartViewModel : ModelBase, IDisposable
    {
        /// <summary>
        /// How many bars of history a chart asks for.
        /// </summary>
        private const long HistoryCount = 500;

        private string _symbol;
        private ChartType _chartType;
        private HistoryPeriod _period;
        private ChartSettings _settings;
        private object _historyRequest;

        public event EventHandler<EventArgs> QuotationsChanged;
        public event EventHandler<EventArgs> Disposed;
        public event EventHandler<TradeRobotEventArgs> TradeRobotAdded;
        public event EventHandler<TradeRobotEventArgs> TradeRobotRemoved;

        public ChartViewModel()
        {
            Quotations = new ObservableCollection<QuotationModel>();
            TradeRobotsExecutors = new ObservableCollection<TradeRobotExecutor>();

            TradeManager.Instance.ConnectionStateChanged += TradeManager_ConnectionStateChanged;
            TradeManager.Instance.SymbolsLoaded += TradeManager_SymbolsLoaded;
            TradeManager.Instance.Tick += TradeManager_Tick;
        }

        public string ContentId { get; set; }

        /// <summary>
        /// Loads nothing by itself: callers set Period next, which loads the bars.
        /// </summary>
        public string Symbol
        {
            get { return _symbol; }
            set
            {
                SetValue(ref _symbol, value);
                OnPropertyChanged("PriceFormat");
            }
        }

        public ChartType ChartType
        {
            get { return _chartType; }
            set { SetValue(ref _chartType, value); }
        }

        /// <summary>
        /// Setting it loads the bars again, even when the value is the same.
        /// </summary>
        public HistoryPeriod Period
        {
            get { return _period; }
            set
            {
                _period = value;
                OnPropertyChanged("Period");
                LoadQuotations();
            }
        }

        /// <summary>
        /// The document title, such as "EURUSD,H1".
        /// </summary>
        public string Title
        {
            get { return Symbol + "," + Period; }
        }

        /// <summary>
        /// The symbol's format, or five decimals until the instruments are loaded.
        /// </summary>
        public string PriceFormat
        {
            get { return TradeManager.Instance.FindSymbol(Symbol)?.PriceFormat ?? "N5"; }
        }

        public ObservableCollection<QuotationModel> Quotations { get; private set; }

        public ObservableCollection<TradeRobotExecutor> TradeRobotsExecutors { get; private set; }

        /// <summary>
        /// Made when first asked for, since its brushes belong to the views. From then on the
        /// changes of these settings and of the global ones are passed on as "Settings.X" and
        /// "GlobalSettings.X".
        /// </summary>
        public ChartSettings Settings
        {
            get
            {
                if (_settings == null)
                {
                    _settings = new ChartSettings();
                    _settings.PropertyChanged += Settings_PropertyChanged;
                    SettingsController.Instance.GlobalSettings.PropertyChanged += GlobalSettings_PropertyChanged;
                }
                return _settings;
            }
        }

        public void AddTradeRobotExecutor(TradeRobotExecutor executor)
        {
            TradeRobotsExecutors.Add(executor);
            TradeRobotAdded?.Invoke(this, new TradeRobotEventArgs(executor));
        }

        public void RemoveTradeRobotExecutor(TradeRobotExecutor executor)
        {
            TradeRobotsExecutors.Remove(executor);
            TradeRobotRemoved?.Invoke(this, new TradeRobotEventArgs(executor));
        }

        /// <summary>
        /// The executor stays in TradeRobotsExecutors: the controller walks that list while it
        /// starts and stops them.
        /// </summary>
        public void TradeRobotExecutorStarted(TradeRobotExecutor executor)
        {
            TradeRobotAdded?.Invoke(this, new TradeRobotEventArgs(executor));
        }

        public void TradeRobotExecutorStopped(TradeRobotExecutor executor)
        {
            TradeRobotRemoved?.Invoke(this, new TradeRobotEventArgs(executor));
        }

        /// <summary>
        /// Leaves the trade manager and the settings. The robots on the chart are stopped by those
        /// who hear Disposed.
        /// </summary>
        public void Dispose()
        {
            TradeManager.Instance.ConnectionStateChanged -= TradeManager_ConnectionStateChanged;
            TradeManager.Instance.SymbolsLoaded -= TradeManager_SymbolsLoaded;
            TradeManager.Instance.Tick -= TradeManager_Tick;
            if (_settings != null)
                SettingsController.Instance.GlobalSettings.PropertyChanged -= GlobalSettings_PropertyChanged;
            _historyRequest = null;

            Disposed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Empties the chart and, while connected, asks for its history. An answer that comes
        /// after another load, or after Dispose, is dropped.
        /// </summary>
        private void LoadQuotations()
        {
            _historyRequest = null;
            Quotations.Clear();
            QuotationsChanged?.Invoke(this, EventArgs.Empty);

            if (Symbol == null || TradeManager.Instance.ConnectionState != ConnectionState.Connected)
                return;

            object request = _historyRequest = new object();
            TradeManager.Instance.RequestQuotationHistory(Symbol, Period, HistoryCount, quotations =>
            {
                if (request != _historyRequest)
                    return;
                _historyRequest = null;

                if (quotations != null)
                    Utils.AddRange(Quotations, quotations.OrderBy(q => q.Time).Select(q => new QuotationModel(q)));
                QuotationsChanged?.Invoke(this, EventArgs.Empty);
            });
        }

        private void TradeManager_ConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            if (e.State == ConnectionState.Connected)
                LoadQuotations();
        }

        private void TradeManager_SymbolsLoaded(object sender, EventArgs e)
        {
            OnPropertyChanged("PriceFormat");
        }

        /// <summary>
        /// A tick at the bid moves the forming bar, or opens the next bar once its time is past
        /// that bar. Ticks wait while the history is on its way.
        /// </summary>
        private void TradeManager_Tick(object sender, TickEventArgs e)
        {
            if (e.Symbol != Symbol || _historyRequest != null)
                return;

            var bar = new QuotationInfo(e.Bid, e.Bid, e.Bid, e.Bid, 0, e.Time);
            bar.RoundTime(Period);
            QuotationModel last = Quotations.LastOrDefault();
            // A weekly or monthly bar is stamped with its first day and takes the ticks of its week or month.
            DateTime? end = Period == HistoryPeriod.W1 ? last?.Time.AddDays(7) : Period == HistoryPeriod.MN ? last?.Time.AddMonths(1) : null;
            if (last != null && (last.Time == bar.Time || bar.Time > last.Time && bar.Time < end))
            {
                last.Update(bar.Close);
            }
            else if (last == null || bar.Time > last.Time)
            {
                Quotations.Add(new QuotationModel(bar.Time, bar.Close));
                QuotationsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Settings." + e.PropertyName);
        }

        private void GlobalSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("GlobalSettings." + e.PropertyName);
        }
    }
}
