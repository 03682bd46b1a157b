/*
 * Matches asynchronous requests to their responses by request id and enforces a timeout for each
 * request. WaitResponse registers a handler, and ProcessResponse removes the entry and calls that
 * handler. A 250 ms timer sends a timeout error for any entry whose wait has run out, and Stop
 * fails all remaining entries. Each handler is therefore called at most once.
 */
namespace DradaRex.Terminal.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Threading;
    using DradaRex.Core;
    using DradaRex.Terminal.Localization;

    internal class RequestController
    {
        private DispatcherTimer _timer;
        private Dictionary<long, WaitResponseInfo> _waitResponses;

        public RequestController()
        {
            _timer = new DispatcherTimer();
            // Timeouts are checked every 250 ms, so a request can time out up to about that much
            // later than its wait interval.
            _timer.Interval = new TimeSpan(0, 0, 0, 0, 250);
            _timer.Tick += new EventHandler(Timer_Tick);

            _waitResponses = new Dictionary<long, WaitResponseInfo>();
        }

        public void Start()
        {
            _timer.Start();
        }

        /// <summary>
        /// Every request still waiting is answered with an error, so that no caller waits for ever.
        /// </summary>
        public void Stop()
        {
            _timer.Stop();
            foreach (var requestId in new List<long>(_waitResponses.Keys))
            {
                ProcessResponse(new ErrorEventArgs(requestId, Strings.MSG_TradeServerDisconnected));
            }
        }

        public void WaitResponse(long requestId, long waitInterval, ResponseHandler responseHandler)
        {
            // Dictionary.Add throws ArgumentException if this id is already waiting. waitInterval
            // is in milliseconds.
            _waitResponses.Add(requestId, new WaitResponseInfo(waitInterval, responseHandler));
        }

        public void ProcessResponse(ResponseEventArgs response)
        {
            // Unknown ids, such as a late answer to a request that has already timed out, are
            // ignored.
            if (_waitResponses.ContainsKey(response.RequestId))
            {
                var waitResponse = _waitResponses[response.RequestId];
                _waitResponses.Remove(response.RequestId);
                waitResponse.ResponseHandler(response);
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            DateTime utcNow = DateTime.UtcNow;
            // Iterates over a copy because ProcessResponse removes entries from _waitResponses.
            // Example: an entry with a 5000 ms wait is timed out by a tick 5100 ms after
            // registration, but not by a tick at exactly 5000 ms.
            foreach (var item in new Dictionary<long, WaitResponseInfo>(_waitResponses))
            {
                if ((utcNow - item.Value.TimeSendRequest).TotalMilliseconds > item.Value.WaitInterval)
                {
                    ProcessResponse(new ErrorEventArgs(item.Key, Strings.MSG_OperationTimedOut, TradeError.Timeout));
                }
            }
        }

        private class WaitResponseInfo
        {
            private DateTime _timeSendRequest;
            private long _waitInterval;
            private ResponseHandler _responseHandler;

            public WaitResponseInfo(long waitInterval, ResponseHandler responseHandler)
            {
                // The clock starts when the wait is registered. It uses UTC, so changes to local
                // time do not distort the elapsed time.
                _timeSendRequest = DateTime.UtcNow;
                _waitInterval = waitInterval;
                _responseHandler = responseHandler;
            }

            public DateTime TimeSendRequest
            {
                get
                {
                    return _timeSendRequest;
                }
            }

            public long WaitInterval
            {
                get
                {
                    return _waitInterval;
                }
            }

            public ResponseHandler ResponseHandler
            {
                get
                {
                    return _responseHandler;
                }
            }
        }
    }
}
