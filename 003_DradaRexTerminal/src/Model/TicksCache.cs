/*
 * Keeps a bounded per-symbol history of recent ticks, filled from the trade manager's Tick event
 * between Start and Stop. Consecutive ticks whose bid and ask equal the last stored tick are not
 * added, and each list is trimmed from the front to MaxCount entries, which defaults to 200.
 * MarketTime follows the time of the latest tick for any symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Core;

namespace DradaRex.Terminal.Model
{
    class TicksCache
    {
        int _maxCount;
        DateTime _marketTime;
        Dictionary<string, List<TickEventArgs>> _cache;

        public TicksCache()
        {
            _maxCount = 200;
            _cache = new Dictionary<string, List<TickEventArgs>>();
        }

        public DateTime MarketTime
        {
            get { return _marketTime; }
        }

        public int MaxCount
        {
            get { return _maxCount; }
            set 
            {
                if (value <= 0)
                    throw new ArgumentException();
                _maxCount = value; 
            }
        }

        /// <summary>
        /// Returns the stored list itself, which keeps growing as ticks arrive. An unknown symbol
        /// gets a new empty list that is never added to the cache.
        /// </summary>
        public List<TickEventArgs> GetTicks(string symbol)
        {
            if (_cache.ContainsKey(symbol))
                return _cache[symbol];

            return new List<TickEventArgs>();
        }

        public void Start()
        {
            TradeManager.Instance.Tick += TradeManager_Tick;
        }

        public void Stop()
        {
            TradeManager.Instance.Tick -= TradeManager_Tick;
        }

        void TradeManager_Tick(object sender, TickEventArgs e)
        {
            // Set before the duplicate check, so even a dropped tick moves the market time
            // forward.
            _marketTime = e.Time;

            if (!_cache.ContainsKey(e.Symbol))
                _cache.Add(e.Symbol, new List<TickEventArgs>());

            List<TickEventArgs> ticks = _cache[e.Symbol];
            TickEventArgs lastTick = ticks.LastOrDefault();

            if (lastTick != null)
            {
                // A tick is dropped only when both bid and ask equal the last stored tick.
                if (lastTick.Bid == e.Bid && lastTick.Ask == e.Ask)
                    return;
            }

            ticks.Add(e);

            // Trims only after adding. With MaxCount 200 a 201st tick removes the single oldest
            // entry, and if MaxCount has been lowered to 50 on a list of 200, the next added tick
            // removes the 151 oldest.
            if (ticks.Count > MaxCount)
                ticks.RemoveRange(0, (ticks.Count - MaxCount));
        }
    }
}
