/*
 * Runs one loaded robot or indicator on a background thread driven by ticks of its chart's symbol.
 * Initialize attaches the host and context, and Start runs the robot's init, shapes the view
 * buffers, subscribes to ticks and starts the worker. The tick handler stores only the latest
 * tick. The worker takes it, calls the robot's start under the context lock, then records the bar
 * count and queues a view refresh. Stop unsubscribes, ends the loop, waits for the worker and
 * reads the robot's properties back; without a host, properties are kept in a local list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using DradaRex.TradeRobots.Api;
using DradaRex.Terminal.Model;
using DradaRex.Core;

namespace DradaRex.Terminal.TradeRobots
{
    public class TradeRobotExecutor
    {
        /// <summary>
        /// Written on the UI thread, and by the worker after a robot exception; read by the worker
        /// loop on each pass.
        /// </summary>
        private volatile bool _isRunning;
        private Thread _execThread;
        private TradeRobotDescription _robotDescription;
        private TradeRobotContext _context;
        private TradeRobotHost _robotHost;
        /// <summary>
        /// Holds only the newest tick: ticks arriving between two runs replace each other, so three
        /// ticks during one run lead to a single further run with the third.
        /// </summary>
        private TickEventArgs _lastTick;
        private List<TradeRobotProperty> _robotProperties;

        public TradeRobotExecutor()
        {
            _isRunning = false;

            _robotProperties = new List<TradeRobotProperty>();
        }

        public TradeRobotDescription TradeRobotDescription
        {
            get { return _robotDescription; }
        }

        internal TradeRobotContext Context
        {
            get { return _context; }
        }

        public TradeRobotProperty[] TradeRobotProperties
        {
            get
            {
                // With a host loaded, the list is refreshed from it on each read; otherwise the
                // stored list is returned.
                if (_robotHost != null)
                {
                    _robotProperties.Clear();
                    _robotProperties.AddRange(_robotHost.GetTradeRobotProperties());
                }

                return _robotProperties.ToArray();
            }
        }

        public bool IsIndicator
        {
            get { return _robotHost.IsIndicator; }
        }

        public bool IsIndicatorSeparateWindow
        {
            get { return _robotHost.IsIndicatorSeparateWindow; }
        }

        public bool IsRunning
        {
            get { return _isRunning; }
        }

        internal void Initialize(TradeRobotDescription robotDescription)
        {
            _robotDescription = robotDescription;
        }

        internal void Initialize(TradeRobotHost robotHost, TradeRobotContext context)
        {
            _context = context;
            _robotHost = robotHost;
            _robotDescription = robotHost.TradeRobotDescription;
            // The host receives the context the robot will call during its runs.
            _robotHost.SetTradeRobotContext(context);
        }

        private void WorkThread()
        {
            while (_isRunning)
            {
                // The tick is taken and cleared in one step, so bid and ask come from the same
                // tick and a newer one arriving meanwhile is kept for the next run.
                TickEventArgs tick = Interlocked.Exchange(ref _lastTick, null);
                if (tick != null)
                {
                    double bid = (double)tick.Bid;
                    double ask = (double)tick.Ask;

                    try
                    {
                        lock (_context)
                        {
                            DateTime beginTime = DateTime.UtcNow;
                            _robotHost.TradeRobotStart(bid, ask);
                            TimeSpan execTimeSpan = DateTime.UtcNow - beginTime;

                            // Recorded after the run, so on the next run BarsCounted holds the bar
                            // count the previous run saw.
                            _context.BarsCounted = _context.Bars.Length;

                            _context.RefreshViewBuffers();
                        }
                    }
                    catch(Exception ex)
                    {
                        _context.Print(ex.ToString());
                        // Any robot exception ends the loop, so the robot stops, is
                        // deinitialised and no longer counts as running.
                        _isRunning = false;
                        TradeManager.Instance.Tick -= TradeManager_Tick;
                        break;
                    }
                }
                else
                {
                    // With no tick waiting, the worker polls about once a millisecond.
                    Thread.Sleep(1);
                }
            }

            // robot deinit; an exception from it is printed as one from Start is, since
            // unhandled on this thread it would end the terminal.

            try
            {
                _robotHost.TradeRobotDeinit();
            }
            catch (Exception ex)
            {
                _context.Print(ex.ToString());
            }
        }

        void TradeManager_Tick(object sender, TickEventArgs e)
        {
            if (e.Symbol != _context.Symbol)
                return;

            _lastTick = e;
        }

        public void Start()
        {
            if (!_isRunning && _robotHost != null)
            {
                // robot init

                _robotHost.TradeRobotInit();

                // Shaped after init, so the view buffers match the indicator buffers and styles
                // present then. An indicator then gets a zero-price tick queued so its first run
                // does not wait for the market.
                _context.InitViewBuffers();

                // indicator first start
                if (_robotHost.IsIndicator)
                    _lastTick = new TickEventArgs(_context.Symbol, 0, 0, DateTime.MinValue);

                // start robot

                _isRunning = true;

                // Subscribed before the worker starts, so a robot that throws on its first run
                // unsubscribes after this, not before it.
                TradeManager.Instance.Tick += TradeManager_Tick;
                _execThread = new Thread(WorkThread);
                // A background thread does not keep the process alive if the terminal exits while
                // a robot runs.
                _execThread.IsBackground = true;
                _execThread.Start();
            }
        }

        public void Stop()
        {
            if (_isRunning)
            {
                TradeManager.Instance.Tick -= TradeManager_Tick;
                _isRunning = false;
                // Waits for the worker to finish its current run and deinit, so the host is idle
                // before properties are read back. The worker may be waiting for an order answer
                // that comes on this thread, so the dispatcher keeps running meanwhile.
                Thread execThread = _execThread;
                DispatcherFrame frame = new DispatcherFrame();
                // The join runs on a pool thread while PushFrame keeps dispatching on this one;
                // clearing Continue ends the frame once the worker has finished.
                ThreadPool.QueueUserWorkItem(state => { execThread.Join(); frame.Continue = false; });
                Dispatcher.PushFrame(frame);
                _execThread = null;

                // Read after the worker has ended, so the values are those the robot left.
                _robotProperties.Clear();
                _robotProperties.AddRange(_robotHost.GetTradeRobotProperties());
            }
        }

        public void UnloadTradeRobot()
        {
            if (_robotHost != null)
            {
                // Unloading the robot's app domain and clearing the host makes Start do nothing
                // until a new host is attached, and property reads fall back to the stored list.
                AppDomain.Unload(_robotHost.AppDomain);
                _robotHost = null;
            }
        }

        public void Reinit()
        {
            // Only a running indicator is recalculated. Init, view buffers and a full run from
            // BarsCounted 0 happen under the context lock, so they do not overlap a worker run. An
            // exception is printed and the indicator keeps running.
            if (_isRunning && _robotHost.IsIndicator)
            {
                try
                {
                    lock (_context)
                    {
                        // robot init
                        _robotHost.TradeRobotInit();

                        _context.InitViewBuffers();

                        _context.BarsCounted = 0;
                        _robotHost.TradeRobotStart(0, 0);

                        _context.BarsCounted = _context.Bars.Length;

                        _context.RefreshViewBuffers();
                    }
                }
                catch(Exception ex) 
                {
                    _context.Print(ex.ToString());
                }
            }
        }

        public void SetTradeRobotProperties(TradeRobotProperty[] robotProperties)
        {
            foreach (TradeRobotProperty property in robotProperties)
            {
                SetTradeRobotProperty(property);
            }
        }

        public void SetTradeRobotProperty(TradeRobotProperty property)
        {
            if (_robotHost != null)
            {
                _robotHost.SetTradeRobotProperty(property.Name, property.Value);
            }
            else
            {
                // Without a host, properties are kept by name, a later one replacing an earlier
                // one of the same name, to be read back through TradeRobotProperties.
                int index = _robotProperties.FindIndex(delegate(TradeRobotProperty p) { return p.Name == property.Name; });

                if (index < 0)
                    _robotProperties.Add(property);
                else
                    _robotProperties[index] = property;
            }
        }
    }
}
