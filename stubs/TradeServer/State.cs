// Stand-in for the trading server, which is not part of this project: the one state object it answers
// from. Accounts, instruments and binary expirations come from TradeServerData.txt; prices follow a
// bounded random walk; everything else lives in memory only. Units are those of the wire: prices,
// volumes and percents in millionths, money in millionths (currencyMultiplier 1), times in unix ms.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using com.solralio.tradeplatform.commons.protobufs;
using ProtoBuf;
using static com.solralio.tradeplatform.commons.protobufs.RequestResponseType;
using BinaryStatus = com.solralio.tradeplatform.commons.protobufs.BinaryOptionsPositionInfo.Status;
using CloseMode = com.solralio.tradeplatform.commons.protobufs.BinaryOptionsPositionInfo.ManualCloseMode;
using CloseType = com.solralio.tradeplatform.commons.protobufs.ResponseCloseOrder.CloseOrderResponseType;
using LogType = com.solralio.tradeplatform.commons.protobufs.AccountLogEntryInfo.AccountLogEntryType;
using OpenType = com.solralio.tradeplatform.commons.protobufs.ResponseOpenOrder.OpenOrderResponseType;

namespace TradeServer
{
    class Account
    {
        public long Id, Leverage, MasterId = -1, PercentOrLot;
        public string Login, Password, Currency;
        public decimal Balance;
        public bool Demo, Master, Enabled = true, PreciseMode, EnforceFullAllocation, ProhibitSubClose;
        public SubAccountAllocationType Allocation = SubAccountAllocationType.EQUAL_LOTS;
        public readonly List<PositionInfo> Positions = new List<PositionInfo>();
        public readonly List<PendingOrder> Orders = new List<PendingOrder>();
        public readonly List<BinaryOptionsPositionInfo> Binaries = new List<BinaryOptionsPositionInfo>();
        public readonly List<AccountLogEntryInfo> Log = new List<AccountLogEntryInfo>();
        public readonly List<ResponseListMatLog.MatLogEntry> MatLog = new List<ResponseListMatLog.MatLogEntry>();
        public readonly Dictionary<string, ClobItem> Clobs = new Dictionary<string, ClobItem>();
    }

    class Instrument
    {
        public InstrumentInfo Info;
        public BinaryOptionsInstrumentInfo Binary;
        public CloseMode CloseMode;
        public long CloseCommission, FreezeSeconds;
        public decimal Start, Bid, Spread;
        public Random Random;

        public decimal Ask => Bid + Spread;
        public decimal Point => State.D(Info.tick_size);
        public decimal Contract => State.D(Info.tick_value) / Point;

        /// <summary>
        /// One step of the walk: up to 3 points times scale either way, reflected into 10% around the start.
        /// </summary>
        public decimal Walk(decimal price, Random random, int scale)
        {
            price += random.Next(-3, 4) * scale * Point;
            decimal low = Start * 0.9m, high = Start * 1.1m;
            price = price > high ? 2 * high - price : price < low ? 2 * low - price : price;
            return Math.Round(Math.Min(high, Math.Max(low, price)), (int)Info.precision);
        }
    }

    class DealerOrder
    {
        public long Id;
        public Account Account;
        public Request Request;
        public decimal Bid, Ask;
    }

    class State
    {
        static readonly long[] PeriodMinutes = { 1, 5, 10, 15, 30, 60, 120, 240, 1440, 10080, 43200 };

        readonly Action<Account, Response> _push;
        readonly List<Account> _accounts = new List<Account>();
        readonly Dictionary<string, Instrument> _instruments = new Dictionary<string, Instrument>();
        readonly Dictionary<long, DealerOrder> _dealerOrders = new Dictionary<long, DealerOrder>();
        string _name = "";
        long _timeZone, _lastId;

        public State(IEnumerable<string> lines, Action<Account, Response> push)
        {
            _push = push;
            foreach (var f in lines.Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).Where(f => f.Length > 1 && !f[0].StartsWith("#")))
            {
                switch (f[0])
                {
                    case "server":
                        _name = f[1];
                        _timeZone = long.Parse(f[2]);
                        break;
                    case "account":
                        var account = new Account { Id = long.Parse(f[1]), Login = f[2], Password = f[3], Leverage = long.Parse(f[5]), Currency = f[6], Master = f.Length > 7 && f[7] == "master" };
                        if (f.Length > 9 && f[7] == "sub")
                        {
                            account.MasterId = long.Parse(f[8]);
                            account.PercentOrLot = L(M(f[9]));
                        }
                        _accounts.Add(account);
                        Log(account, LogType.DEPOSIT, M(f[4]));
                        break;
                    case "instrument":
                        var instrument = new Instrument { Start = M(f[3]), Bid = M(f[3]), Random = new Random(f[1].GetHashCode()) };
                        instrument.Info = new InstrumentInfo
                        {
                            code = f[1], symbol_id = _instruments.Count, precision = long.Parse(f[2]), tick_size = L((decimal)Math.Pow(10, -int.Parse(f[2]))),
                            tick_value = L(M(f[5])), lotMin = L(M(f[6])), lotMax = L(M(f[7])), lotStep = L(M(f[8])),
                            instrument_execution = (InstrumentExecution)Enum.Parse(typeof(InstrumentExecution), f[9]), description = string.Join(" ", f.Skip(10)),
                        };
                        instrument.Spread = M(f[4]) * instrument.Point;
                        _instruments.Add(f[1], instrument);
                        break;
                    case "binary":
                        var binary = _instruments[f[1]];
                        binary.Binary = new BinaryOptionsInstrumentInfo
                        {
                            symbol = f[1], symbol_id = binary.Info.symbol_id, precision = binary.Info.precision, min_volume = L(M(f[2])), max_volume = L(M(f[3])), step_volume = L(M(f[4])),
                        };
                        binary.CloseMode = (CloseMode)Enum.Parse(typeof(CloseMode), f[5]);
                        binary.CloseCommission = L(M(f[6]));
                        binary.FreezeSeconds = long.Parse(f[7]);
                        binary.Binary.enabled_extended_operations.AddRange(f.Skip(8).Select(k => (ExtendedBinaryOptionsKind)Enum.Parse(typeof(ExtendedBinaryOptionsKind), k)));
                        break;
                    case "expiration":
                        var expiration = new BinaryOptionsExpirationInfo
                        {
                            period_seconds = long.Parse(f[2]), profit_part = L(M(f[3])), loss_percent = L(M(f[4])),
                            manual_close_commission_percent = _instruments[f[1]].CloseCommission, range_expiration = f.Length > 5,
                        };
                        if (expiration.range_expiration)
                        {
                            expiration.range_offset = long.Parse(f[5]);
                            expiration.range_min = long.Parse(f[6]);
                            expiration.range_max = long.Parse(f[7]);
                            expiration.payout_range_min = L(M(f[8]));
                            expiration.payout_range_max = L(M(f[9]));
                        }
                        _instruments[f[1]].Binary.expiration_infos.Add(expiration);
                        break;
                }
            }
        }

        public static decimal D(long value) => value / 1e6m;

        public static long L(decimal value) => (long)Math.Round(value * 1e6m);

        static decimal M(string text) => decimal.Parse(text, CultureInfo.InvariantCulture);

        static long Now => (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;

        static T Clone<T>(T item) => Serializer.DeepClone(item);

        static bool InRange(long time, long start, long stop) => (start == 0 || time >= start) && (stop == 0 || time <= stop);

        static IEnumerable<T> Last<T>(IEnumerable<T> items, long count) => count > 0 ? items.Reverse().Take((int)count).Reverse() : items;

        Instrument Get(string symbol) => symbol != null && _instruments.TryGetValue(symbol, out var instrument) ? instrument : null;

        Instrument Find(string symbol) => Get(symbol) ?? throw new ArgumentException("Unknown symbol " + symbol);

        /// <summary>
        /// Fills the answer to one request and returns a push to send after it, if any. START_ENCRYPTION
        /// is the session's; everything but logging in, demo users, server info and logout needs a login.
        /// </summary>
        public Response Handle(Session session, Request q, Response p)
        {
            var a = session.Account;
            if (a == null && q.request_type != AUTHENTICATE && q.request_type != CREATE_DEMO_USER && q.request_type != SERVER_INFO && q.request_type != LOGOUT)
            {
                p.response_error = new Response.ResponseError { error_id = 1, error_description = "Not logged in" };
                return null;
            }

            switch (q.request_type)
            {
                case AUTHENTICATE:
                    var login = _accounts.FirstOrDefault(x => x.Login == q.request_authenticate.login && x.Password == q.request_authenticate.password);
                    session.Account = login;
                    p.response_authenticate = new ResponseAuthenticate
                    {
                        type = login == null ? ResponseAuthenticate.AuthenticateResponseType.INVALID_LOGIN_OR_PASSWORD : ResponseAuthenticate.AuthenticateResponseType.OK,
                        mt4_login = login?.Id.ToString() ?? "",
                    };
                    break;
                case CREATE_DEMO_USER:
                    p.response_create_demo_user = CreateDemoUser(q.request_create_demo_user);
                    break;
                case LOGOUT:
                    session.Account = null;
                    p.response_logout = new ResponseLogout();
                    break;
                case SERVER_INFO:
                    p.response_server_info = new ResponseServerInfo { name = _name, version = "1.0", time = Now, time_zone = _timeZone };
                    break;
                case ACCOUNT_INFO:
                    p.response_account_info = new ResponseAccountInfo();
                    p.response_account_info.accounts_info.Add(Info(a));
                    break;
                case INSTRUMENT_INFO:
                    p.response_instrument_info = new ResponseInstrumentInfo();
                    p.response_instrument_info.instrument_infos.AddRange(_instruments.Values.Select(i => i.Info));
                    break;
                case POSITION_INFO:
                    p.response_position_info = new ResponsePositionInfo();
                    p.response_position_info.position_infos.AddRange(a.Positions.Select(Refresh));
                    break;
                case QUOTATION_HISTORY:
                    p.response_quotation_history = History(q.request_quotation_history);
                    break;
                case ORDER_BOOK:
                    p.response_order_book = OrderBook(Find(q.request_order_book.symbol));
                    break;
                case OPEN_ORDER:
                    p.response_open_order = OpenOrder(a, q, null);
                    return Proposal(p.response_open_order.dealer_order_id);
                case CLOSE_ORDER:
                    p.response_close_order = CloseOrder(a, q, null);
                    return Proposal(p.response_close_order.dealer_order_id);
                case CLIENT_DEALER_CONFIRMATION:
                    Confirm(a, q.request_client_dealer_confirmation, p);
                    break;
                case UPDATE_POSITION_ORDER:
                    p.response_update_position_order = UpdatePosition(a, q.request_update_position_order.update_position_order);
                    break;
                case PENDING_ORDER:
                    p.response_pending_order = PlacePending(a, q.request_pending_order.pending_order);
                    break;
                case UPDATE_PENDING_ORDER:
                    p.response_update_pending_order = UpdatePending(a, q.request_update_pending_order.pending_order);
                    break;
                case REMOVE_PENDING_ORDER:
                    p.response_remove_pending_order = RemovePending(a, q.request_remove_pending_order.order_id);
                    break;
                case LIST_PENDING_ORDERS:
                    p.response_list_pending_orders = new ResponseListPendingOrders();
                    p.response_list_pending_orders.pending_orders.AddRange(a.Orders);
                    break;
                case LIST_CLOB_ITEMS:
                    p.response_list_clob_items = new ResponseListClobItems();
                    p.response_list_clob_items.descriptors.AddRange(a.Clobs.Values.Select(c => new ClobItemDescriptor { key = c.key, size = c.data.Length, category = c.category }));
                    break;
                case LOAD_CLOB_ITEM:
                    var clob = a.Clobs.TryGetValue(q.request_load_clob_item.key, out var item) ? item : null;
                    p.response_load_clob_item = new ResponseLoadClobItem
                    {
                        response_type = clob == null ? ResponseLoadClobItem.LoadClobItemResponseType.KEY_NOT_FOUND : ResponseLoadClobItem.LoadClobItemResponseType.OK,
                        data = clob,
                    };
                    break;
                case SAVE_CLOB_ITEM:
                    a.Clobs[q.request_save_clob_item.data.key] = q.request_save_clob_item.data;
                    p.response_save_clob_item = new ResponseSaveClobItem { response_type = ResponseSaveClobItem.SaveClobItemResponseType.OK };
                    break;
                case DELETE_CLOB_ITEM:
                    p.response_delete_clob_item = new ResponseDeleteClobItem
                    {
                        response_type = a.Clobs.Remove(q.request_delete_clob_item.key) ? ResponseDeleteClobItem.DeleteClobItemResponseType.OK : ResponseDeleteClobItem.DeleteClobItemResponseType.KEY_NOT_FOUND,
                    };
                    break;
                case OPERATIONS_LOG:
                    var filter = q.request_operations_log;
                    p.response_operations_log = new ResponseOperationsLog { account_id = a.Id };
                    p.response_operations_log.operations_log.AddRange(Last(a.Log.Where(e => InRange(e.timestamp, filter.start_timestamp, filter.stop_timestamp)
                        && (filter.include_filter.Count == 0 || filter.include_filter.Contains(e.operation_type))), filter.count));
                    break;
                case CHANGE_PASSWORD:
                    var change = q.request_change_password;
                    var changed = change.old_password == a.Password && !string.IsNullOrEmpty(change.new_password);
                    a.Password = changed ? change.new_password : a.Password;
                    p.response_change_password = new ResponseChangePassword
                    {
                        type = changed ? ResponseChangePassword.ChangePasswordResponseType.OK : ResponseChangePassword.ChangePasswordResponseType.ERROR,
                        error_message = changed ? "" : "Wrong password",
                    };
                    break;
                case BALANCE_OPERATION:
                    p.response_balance_operation = BalanceOperation(a, q.request_balance_operation);
                    break;
                case BINARY_OPTIONS_INSTRUMENT_INFO:
                    p.response_binary_options_instrument_info = new ResponseBinaryOptionsInstrumentInfo();
                    p.response_binary_options_instrument_info.instrument_infos.AddRange(_instruments.Values.Where(i => i.Binary != null).Select(i => i.Binary));
                    break;
                case BINARY_OPTIONS_EXPIRATION_INFO:
                    p.response_binary_options_expiration_info = new ResponseBinaryOptionsExpirationInfo();
                    p.response_binary_options_expiration_info.expiration_infos.AddRange(Find(q.request_binary_options_expiration_info.symbol).Binary?.expiration_infos
                        ?? new List<BinaryOptionsExpirationInfo>());
                    break;
                case BINARY_OPTIONS_OPEN_POSITION:
                    p.response_binary_options_open_position = OpenBinary(a, q.request_binary_options_open_position);
                    break;
                case BINARY_OPTIONS_POSITIONS_INFO:
                    p.response_binary_options_positions_info = new ResponseBinaryOptionsPositionsInfo { server_local_unix_time = Now };
                    p.response_binary_options_positions_info.positions.AddRange(a.Binaries);
                    break;
                case BINARY_OPTIONS_MANUAL_CLOSE:
                    p.response_binary_options_manual_close = ManualClose(a, q.request_binary_options_manual_close.position_id);
                    break;
                case LIST_SUB_ACCOUNTS:
                    p.response_list_sub_accounts = new ResponseListSubAccounts();
                    p.response_list_sub_accounts.accounts_info.AddRange(_accounts.Where(s => s.MasterId == a.Id).Select(Info));
                    break;
                case UPDATE_ALLOCATION_AND_SUBACCOUNTS:
                    p.response_update_allocation_and_subaccounts = UpdateAllocation(a, q.request_update_allocation_and_subaccounts);
                    break;
                case LIST_SUB_POSITIONS:
                    p.response_list_sub_positions = SubPositions(a, q.request_list_sub_positions.master_position_id);
                    break;
                case LIST_MAT_LOG:
                    var range = q.request_list_mat_log;
                    p.response_list_mat_log = new ResponseListMatLog();
                    p.response_list_mat_log.entries.AddRange(Last(a.MatLog.Where(e => InRange(e.timestamp, range.start_timestamp, range.stop_timestamp)), range.count));
                    break;
                default:
                    p.response_error = new Response.ResponseError { error_id = 2, error_description = "Not supported by this server: " + q.request_type };
                    break;
            }
            return null;
        }

        /// <summary>
        /// Every tick: moves each price one step and pushes the ticks, then fires pending orders,
        /// trails stops, closes positions at stop loss or take profit and settles expired binaries.
        /// </summary>
        public void Tick()
        {
            var ticks = new ResponseTick();
            foreach (var i in _instruments.Values)
            {
                i.Bid = i.Walk(i.Bid, i.Random, 1);
                ticks.quotation_tick.Add(new QuotationTick { symbol = i.Info.code, bid = L(i.Bid), ask = L(i.Ask), time = Now });
            }
            _push(null, new Response { response_type = TICK, response_tick = ticks });

            foreach (var a in _accounts)
            {
                foreach (var o in a.Orders.ToList())
                {
                    var i = _instruments[o.symbol];
                    if (o.expiration > 0 && o.expiration <= Now)
                        Log(a, LogType.REMOVE_PENDING_ORDER, 0).pending_order = Clone(RemoveOrder(a, o));
                    else if (Triggered(o, i))
                    {
                        RemoveOrder(a, o);
                        var opened = Open(a, i, (int)o.type % 2 == 1, o.volume, o.stop_loss, o.take_profit, o.trailing_stop, o.comment, (i.Bid, i.Ask), 0);
                        Log(a, LogType.OPEN_ORDER, 0).response_open_order = Clone(new ResponseOpenOrder { type = opened == null ? OpenType.NOT_ENOUGH_FREE_MARGIN : OpenType.POSITION_OPENED, position = opened });
                    }
                }
                foreach (var position in a.Positions.ToList())
                {
                    var i = _instruments[position.symbol];
                    decimal price = position.sell ? i.Ask : i.Bid, sign = position.sell ? -1 : 1, stopLoss = D(position.stop_loss), takeProfit = D(position.take_profit);
                    var trail = price - sign * D(position.trailing_stop);
                    if (position.trailing_stop > 0 && (trail - D(position.open_price)) * sign > 0 && (stopLoss == 0 || (trail - stopLoss) * sign > 0))
                        position.stop_loss = L(stopLoss = trail);
                    if (stopLoss > 0 && (price - stopLoss) * sign <= 0)
                        Close(a, position, position.volume, CloseType.STOP_LOSS, (i.Bid, i.Ask));
                    else if (takeProfit > 0 && (price - takeProfit) * sign >= 0)
                        Close(a, position, position.volume, CloseType.TAKE_PROFIT, (i.Bid, i.Ask));
                }
                foreach (var binary in a.Binaries.Where(b => b.expiry_time <= Now).ToList())
                    Settle(a, binary, _instruments[binary.symbol].Bid, null);

                // The account, its positions with their profit and its pending orders as they stand
                // after this tick, so that closes and fills made here reach the client.
                var account = new ResponseAccountInfo();
                account.accounts_info.Add(Info(a));
                _push(a, new Response { response_type = ACCOUNT_INFO, response_account_info = account });
                var positions = new ResponsePositionInfo();
                positions.position_infos.AddRange(a.Positions.Select(Refresh));
                _push(a, new Response { response_type = POSITION_INFO, response_position_info = positions });
                var orders = new ResponseListPendingOrders();
                orders.pending_orders.AddRange(a.Orders);
                _push(a, new Response { response_type = LIST_PENDING_ORDERS, response_list_pending_orders = orders });
            }
        }

        AccountLogEntryInfo Log(Account a, LogType type, decimal change)
        {
            a.Balance += change;
            var entry = new AccountLogEntryInfo { entry_id = ++_lastId, balance = L(a.Balance), timestamp = Now, operation_type = type, balance_change = L(change) };
            a.Log.Add(entry);
            return entry;
        }

        void MatLog(Account master, string message)
        {
            master.MatLog.Add(new ResponseListMatLog.MatLogEntry { id = ++_lastId, timestamp = Now, message = message });
        }

        decimal Equity(Account a) => a.Balance + a.Positions.Sum(x => D(Refresh(x).profit));

        decimal FreeMargin(Account a) => Equity(a) - a.Positions.Sum(x => D(x.margin));

        AccountInfo Info(Account a)
        {
            decimal equity = Equity(a), margin = a.Positions.Sum(x => D(x.margin));
            var info = new AccountInfo
            {
                id = a.Id, currency = a.Currency, leverage = a.Leverage, demo = a.Demo, description = a.Login, currencyMultiplier = 1, moneyPrecision = 2,
                balance = L(a.Balance), equity = L(equity), margin = L(margin), free_margin = L(equity - margin), margin_level = margin == 0 ? 0 : L(equity / margin * 100),
                margin_state = margin == 0 || equity >= margin ? AccountInfo.MarginState.OK : equity * 2 >= margin ? AccountInfo.MarginState.MARGIN_CALL : AccountInfo.MarginState.STOP_OUT,
                master_account = a.Master, sub_account_allocation_type = a.Master ? a.Allocation : SubAccountAllocationType.UNKNOWN, precise_mode = a.PreciseMode,
                enforce_full_allocation = a.EnforceFullAllocation, prohibit_sub_account_close_positions = a.ProhibitSubClose, enabled = a.Enabled, subaccount_percent_or_lot = a.PercentOrLot,
                enable_trailing_stops = true, enable_expiration_pending_orders = true,
            };
            if (a.Master)
                info.available_sub_account_allocation_types.AddRange(Enum.GetValues(typeof(SubAccountAllocationType)).Cast<SubAccountAllocationType>().Skip(1));
            return info;
        }

        ResponseCreateDemouser CreateDemoUser(RequestCreateDemouser r)
        {
            if (string.IsNullOrEmpty(r.login) || string.IsNullOrEmpty(r.password))
                return new ResponseCreateDemouser { type = ResponseCreateDemouser.CreateDemouserResponseType.ERROR };
            if (_accounts.Any(x => x.Login == r.login))
                return new ResponseCreateDemouser { type = ResponseCreateDemouser.CreateDemouserResponseType.ACCOUNT_ALREADY_EXISTS };
            var a = new Account
            {
                Id = _accounts.Max(x => x.Id) + 1, Login = r.login, Password = r.password, Leverage = r.leverage > 0 ? r.leverage : 100,
                Currency = string.IsNullOrEmpty(r.currency) ? "USD" : r.currency, Demo = true, Master = r.mat_account,
            };
            _accounts.Add(a);
            Log(a, LogType.DEPOSIT, r.initial_deposit > 0 ? D(r.initial_deposit) : 10000);
            return new ResponseCreateDemouser { type = ResponseCreateDemouser.CreateDemouserResponseType.OK };
        }

        /// <summary>
        /// Bars of the asked period, newest last and ending at the current bid, walked backwards with a
        /// seed fixed for the current bar, so asking again within one bar gives the same shape.
        /// </summary>
        ResponseQuotationHistory History(RequestQuotationHistory r)
        {
            var i = Find(r.symbol);
            var minutes = PeriodMinutes[(int)r.time_range - 100];
            // Bars under a day are stamped with their end, longer ones with their start, the last
            // one today, as QuotationInfo.RoundTime stamps the bars that the terminal builds from ticks.
            long period = minutes * 60000, time = minutes < 1440 ? (Now + period - 1) / period * period : Now / 86400000 * 86400000;
            var random = new Random((r.symbol + r.time_range + time).GetHashCode());
            var history = new ResponseQuotationHistory();
            var close = i.Bid;
            for (var k = Math.Min(r.count > 0 ? r.count : 100, 10000); k > 0; k--, time -= period)
            {
                decimal open = close, high = close, low = close;
                for (var step = 0; step < 4; step++)
                {
                    open = i.Walk(open, random, (int)Math.Sqrt(minutes * 30));
                    high = Math.Max(high, open);
                    low = Math.Min(low, open);
                }
                history.quotation_ohlc.Add(new QuotationOHLC { open = L(open), high = L(high), low = L(low), close = L(close), volume = L(random.Next(10, 1000)), time = time });
                close = open;
            }
            history.quotation_ohlc.Reverse();
            return history;
        }

        /// <summary>
        /// Ten levels each side, one point apart from the current ask and bid, with whole volumes.
        /// </summary>
        static ResponseOrderBook OrderBook(Instrument i)
        {
            var random = new Random(i.Bid.GetHashCode());
            var book = new ResponseOrderBook();
            for (var k = 0; k < 10; k++)
            {
                book.items.Add(new OrderBookItem { type = OrderBookItem.OrderBookItemType.SELL, price = L(i.Ask + k * i.Point), volume = L(random.Next(1, 500)) });
                book.items.Add(new OrderBookItem { type = OrderBookItem.OrderBookItemType.BUY, price = L(i.Bid - k * i.Point), volume = L(random.Next(1, 500)) });
            }
            return book;
        }

        static bool ValidVolume(Instrument i, long volume) => volume >= i.Info.lotMin && volume <= i.Info.lotMax && volume % i.Info.lotStep == 0;

        /// <summary>
        /// Market orders fill at once at the ask (buy) or bid (sell); an instrument with REQUEST execution
        /// goes to the dealer first, who proposes the current prices for the client to confirm.
        /// </summary>
        ResponseOpenOrder OpenOrder(Account a, Request q, (decimal Bid, decimal Ask)? quote)
        {
            var r = q.request_open_order;
            var i = Get(r.symbol);
            var reply = new ResponseOpenOrder();
            if (i == null)
                reply.error_message = "Unknown symbol " + r.symbol;
            else if (!ValidVolume(i, r.volume))
            {
                reply.type = OpenType.REJECTED;
                reply.error_message = "Invalid volume";
            }
            else if (i.Info.instrument_execution == InstrumentExecution.REQUEST && quote == null)
                return new ResponseOpenOrder { type = OpenType.SENT_TO_DEALER, dealer_order_id = Dealer(a, q, i) };
            else
            {
                reply.position = Open(a, i, r.sell, r.volume, r.stop_loss, r.take_profit, r.trailing_stop, r.comment, quote ?? (i.Bid, i.Ask), 0);
                reply.type = reply.position == null ? OpenType.NOT_ENOUGH_FREE_MARGIN : OpenType.POSITION_OPENED;
                reply.error_message = reply.position == null ? "Not enough free margin" : "";
            }
            Log(a, LogType.OPEN_ORDER, 0).response_open_order = Clone(reply);
            return reply;
        }

        PositionInfo Open(Account a, Instrument i, bool sell, long volume, long stopLoss, long takeProfit, long trailingStop, string comment, (decimal Bid, decimal Ask) quote, long masterPositionId)
        {
            var price = sell ? quote.Bid : quote.Ask;
            var margin = price * D(volume) * i.Contract / a.Leverage;
            if (margin > FreeMargin(a))
                return null;
            var position = new PositionInfo
            {
                id = ++_lastId, account_id = a.Id, symbol = i.Info.code, symbol_id = i.Info.symbol_id, sell = sell, volume = volume, open_time = Now, open_price = L(price),
                margin = L(margin), stop_loss = stopLoss, take_profit = takeProfit, trailing_stop = trailingStop, comment = comment ?? "", master_position_id = masterPositionId,
            };
            a.Positions.Add(Refresh(position));
            if (a.Master)
                Allocate(a, position, i, quote);
            return position;
        }

        /// <summary>
        /// A master's position is copied to each enabled sub-account: a fixed lot, a percent of the
        /// master's volume, the same volume, or (the ratio types) the volume split by sub-account equity.
        /// </summary>
        void Allocate(Account master, PositionInfo position, Instrument i, (decimal Bid, decimal Ask) quote)
        {
            var subs = _accounts.Where(s => s.MasterId == master.Id && s.Enabled).ToList();
            var equity = subs.Sum(Equity);
            foreach (var s in subs)
            {
                var volume = D(position.volume);
                switch (master.Allocation)
                {
                    case SubAccountAllocationType.LOTS_MANUAL:
                        volume = D(s.PercentOrLot);
                        break;
                    case SubAccountAllocationType.PERCENTAGE_MANUAL:
                    case SubAccountAllocationType.NEW_TRADES_AT_FIXED_PROPORTIONAL:
                    case SubAccountAllocationType.ALL_TRADES_AT_FIXED_PROPORTIONAL:
                        volume = volume * D(s.PercentOrLot) / 100;
                        break;
                    case SubAccountAllocationType.EQUAL_LOTS:
                        break;
                    default:
                        volume = equity > 0 ? volume * Equity(s) / equity : 0;
                        break;
                }
                var lots = Math.Min(L(volume) / i.Info.lotStep * i.Info.lotStep, i.Info.lotMax);
                var sub = lots < i.Info.lotMin ? null : Open(s, i, position.sell, lots, 0, 0, 0, position.comment, quote, position.id);
                if (sub != null)
                {
                    position.has_sub_positions = true;
                    Log(s, LogType.OPEN_ORDER, 0).response_open_order = Clone(new ResponseOpenOrder { type = OpenType.POSITION_OPENED, position = sub });
                }
                MatLog(master, sub == null ? string.Format("Position {0}: nothing opened for sub-account {1}", position.id, s.Id)
                    : string.Format(CultureInfo.InvariantCulture, "Position {0}: {1} lots opened for sub-account {2} as position {3}", position.id, D(sub.volume), s.Id, sub.id));
            }
        }

        PositionInfo Refresh(PositionInfo position)
        {
            var i = _instruments[position.symbol];
            position.current_price = L(position.sell ? i.Ask : i.Bid);
            position.profit = L(Profit(position, D(position.current_price), position.volume, i));
            return position;
        }

        static decimal Profit(PositionInfo position, decimal price, long volume, Instrument i) =>
            Math.Round((price - D(position.open_price)) * (position.sell ? -1 : 1) * D(volume) * i.Contract, 2);

        /// <summary>
        /// Closes a position of the account, or with sub_account_id one of its sub-accounts' positions;
        /// volume 0 closes it all.
        /// </summary>
        ResponseCloseOrder CloseOrder(Account a, Request q, (decimal Bid, decimal Ask)? quote)
        {
            var c = q.request_close_order.close_order;
            var owner = c.sub_account_id < 0 ? a : _accounts.FirstOrDefault(s => s.Id == c.sub_account_id && s.MasterId == a.Id);
            var position = owner?.Positions.FirstOrDefault(x => x.id == c.position_id);
            if (position == null)
                return new ResponseCloseOrder { close_order = c, error_message = "Unknown position " + c.position_id };
            if (owner == a && position.master_position_id != 0 && _accounts.First(m => m.Id == a.MasterId).ProhibitSubClose)
                return new ResponseCloseOrder { close_order = c, error_message = "The master account prohibits closing its positions" };
            var i = _instruments[position.symbol];
            var volume = c.volume == 0 ? position.volume : c.volume;
            if (volume < 0 || volume > position.volume || volume % i.Info.lotStep != 0)
                return new ResponseCloseOrder { close_order = c, error_message = "Invalid volume" };
            if (i.Info.instrument_execution == InstrumentExecution.REQUEST && quote == null)
                return new ResponseCloseOrder { close_order = c, type = CloseType.SENT_TO_DEALER, dealer_order_id = Dealer(a, q, i) };
            var reply = Close(owner, position, volume, CloseType.POSITION_CLOSED, quote ?? (i.Bid, i.Ask));
            reply.close_order = c;
            return reply;
        }

        ResponseCloseOrder Close(Account a, PositionInfo position, long volume, CloseType type, (decimal Bid, decimal Ask) quote)
        {
            var price = position.sell ? quote.Ask : quote.Bid;
            var profit = Profit(position, price, volume, _instruments[position.symbol]);
            var closed = Clone(position);
            closed.volume = volume;
            closed.current_price = L(price);
            closed.profit = L(profit);
            var partial = volume < position.volume;
            if (partial)
            {
                position.margin = (long)((decimal)position.margin * (position.volume - volume) / position.volume);
                position.volume -= volume;
            }
            else
                a.Positions.Remove(position);
            var reply = new ResponseCloseOrder
            {
                type = partial && type == CloseType.POSITION_CLOSED ? CloseType.PARTIAL_CLOSE : type, position = closed, actual_close_price = L(price), actual_close_order_profit = L(profit),
            };
            Log(a, partial ? LogType.PARTIAL_CLOSE_ORDER : LogType.CLOSE_ORDER, profit).response_close_order = Clone(reply);
            foreach (var s in _accounts)
            {
                foreach (var sub in s.Positions.Where(x => !partial && x.master_position_id == position.id).ToList())
                {
                    Close(s, sub, sub.volume, type, quote);
                    MatLog(a, string.Format("Position {0} closed: position {1} of sub-account {2} closed", position.id, sub.id, s.Id));
                }
            }
            return reply;
        }

        long Dealer(Account a, Request q, Instrument i)
        {
            var order = new DealerOrder { Id = ++_lastId, Account = a, Request = q, Bid = i.Bid, Ask = i.Ask };
            _dealerOrders[order.Id] = order;
            return order.Id;
        }

        Response Proposal(long dealerOrderId)
        {
            if (!_dealerOrders.TryGetValue(dealerOrderId, out var order))
                return null;
            var proposal = new ResponseDealerProposal { type = ResponseDealerProposal.ResponseDealerProposalType.NEW_PRICES, dealer_order_id = order.Id, bid = L(order.Bid), ask = L(order.Ask) };
            return new Response { response_type = DEALER_PROPOSAL, response_dealer_proposal = proposal };
        }

        /// <summary>
        /// The answer to a dealer confirmation is the open or close reply, with that request type: the
        /// order filled at the proposed prices, or DEALER_CANCEL when the client cancels.
        /// </summary>
        void Confirm(Account a, RequestClientDealerConfirmation confirmation, Response p)
        {
            if (!_dealerOrders.TryGetValue(confirmation.dealer_order_id, out var order) || order.Account != a)
            {
                p.response_error = new Response.ResponseError { error_id = 3, error_description = "Unknown dealer order " + confirmation.dealer_order_id };
                return;
            }
            _dealerOrders.Remove(order.Id);
            p.response_type = order.Request.request_type;
            var confirmed = confirmation.type == RequestClientDealerConfirmation.RequestClientDealerConfirmationType.CLIENT_CONFIRM;
            const string cancelled = "Cancelled by the client";
            if (order.Request.request_type == OPEN_ORDER)
                p.response_open_order = confirmed ? OpenOrder(a, order.Request, (order.Bid, order.Ask)) : new ResponseOpenOrder { type = OpenType.DEALER_CANCEL, error_message = cancelled };
            else
                p.response_close_order = confirmed ? CloseOrder(a, order.Request, (order.Bid, order.Ask)) : new ResponseCloseOrder { type = CloseType.DEALER_CANCEL, error_message = cancelled };
        }

        ResponseUpdatePositionOrder UpdatePosition(Account a, UpdatePositionOrder update)
        {
            var position = a.Positions.FirstOrDefault(x => x.id == update.position_id);
            if (position == null)
                return new ResponseUpdatePositionOrder { update_position_order = update, error_message = "Unknown position " + update.position_id };
            position.stop_loss = update.new_stop_loss;
            position.take_profit = update.new_take_profit;
            position.trailing_stop = update.new_trailing_stop;
            var reply = new ResponseUpdatePositionOrder { type = ResponseUpdatePositionOrder.UpdatePositionOrderResponseType.POSITION_UPDATED, position = Refresh(position), update_position_order = update };
            Log(a, LogType.UPDATE_ORDER, 0).response_update_position_order = Clone(reply);
            return reply;
        }

        /// <summary>
        /// Limits fill at or better than their price, stops (and stop-limits) once the price reaches theirs.
        /// </summary>
        static bool Triggered(PendingOrder order, Instrument i)
        {
            var price = D(order.open_price);
            switch (order.type)
            {
                case PendingOrder.PendingOrderType.BUY_LIMIT:
                    return i.Ask <= price;
                case PendingOrder.PendingOrderType.SELL_LIMIT:
                    return i.Bid >= price;
                case PendingOrder.PendingOrderType.BUY_STOP:
                case PendingOrder.PendingOrderType.BUY_STOP_LIMIT:
                    return i.Ask >= price;
                default:
                    return i.Bid <= price;
            }
        }

        string CheckPending(PendingOrder order)
        {
            var i = Get(order.symbol);
            return i == null ? "Unknown symbol " + order.symbol : !ValidVolume(i, order.volume) ? "Invalid volume" : Triggered(order, i) ? "Invalid price" : null;
        }

        ResponsePendingOrder PlacePending(Account a, PendingOrder order)
        {
            var error = CheckPending(order);
            if (error != null)
                return new ResponsePendingOrder { error_message = error };
            order.id = ++_lastId;
            a.Orders.Add(order);
            Log(a, LogType.PENDING_ORDER, 0).pending_order = Clone(order);
            return new ResponsePendingOrder { type = ResponsePendingOrder.PendingOrderResponseType.ORDER_CREATED, pending_order = order };
        }

        ResponseUpdatePendingOrder UpdatePending(Account a, PendingOrder order)
        {
            var index = a.Orders.FindIndex(x => x.id == order.id);
            var error = index < 0 ? "Unknown order " + order.id : CheckPending(order);
            if (error != null)
                return new ResponseUpdatePendingOrder { error_message = error };
            a.Orders[index] = order;
            Log(a, LogType.UPDATE_PENDING_ORDER, 0).pending_order = Clone(order);
            return new ResponseUpdatePendingOrder { type = ResponseUpdatePendingOrder.UpdatePendingOrderResponseType.ORDER_MODIFIED, pending_order = order };
        }

        ResponseRemovePendingOrder RemovePending(Account a, long orderId)
        {
            var order = a.Orders.FirstOrDefault(x => x.id == orderId);
            if (order == null)
                return new ResponseRemovePendingOrder { error_message = "Unknown order " + orderId };
            Log(a, LogType.REMOVE_PENDING_ORDER, 0).pending_order = Clone(RemoveOrder(a, order));
            return new ResponseRemovePendingOrder { type = ResponseRemovePendingOrder.RemovePendingOrderResponseType.ORDER_REMOVED, pending_order = order };
        }

        static PendingOrder RemoveOrder(Account a, PendingOrder order)
        {
            a.Orders.Remove(order);
            return order;
        }

        ResponseBalanceOperation BalanceOperation(Account a, RequestBalanceOperation r)
        {
            var amount = D(r.amount);
            var error = amount <= 0 || string.IsNullOrEmpty(r.address_to) ? "Invalid amount or address" : amount > FreeMargin(a) ? "Not enough free margin" : null;
            if (error != null)
                return new ResponseBalanceOperation { type = ResponseBalanceOperation.ResponseBalanceOperationType.ERROR, info_string = error };
            Log(a, LogType.DEPOSIT, -amount);
            return new ResponseBalanceOperation
            {
                type = ResponseBalanceOperation.ResponseBalanceOperationType.SUCCESS,
                info_string = string.Format(CultureInfo.InvariantCulture, "{0:0.00} {1} sent to {2}", amount, a.Currency, r.address_to),
            };
        }

        /// <summary>
        /// The stake leaves the balance at open. Range positions pay from the range width, falling
        /// linearly from the payout at the narrowest allowed width to the one at the widest.
        /// </summary>
        ResponseBinaryOptionsOpenPosition OpenBinary(Account a, RequestBinaryOptionsOpenPosition r)
        {
            var now = Now;
            var i = Get(r.symbol);
            var e = i?.Binary?.expiration_infos.FirstOrDefault(x => x.period_seconds == r.period_seconds && x.range_expiration == (r.kind == ExtendedBinaryOptionsKind.RANGE));
            var reply = new ResponseBinaryOptionsOpenPosition { server_local_unix_time = now };
            decimal stake = D(r.volume), min = D(r.range_price_min), max = D(r.range_price_max), profit = e == null ? 0 : D(e.profit_part);
            if (e != null && e.range_expiration)
            {
                decimal width = (max - min) / i.Point, offset = (min >= i.Ask ? min - i.Ask : i.Ask - max) / i.Point;
                profit = width < e.range_min || width > e.range_max || offset < e.range_offset ? -1 : e.range_max == e.range_min ? D(e.payout_range_min)
                    : Math.Round(D(e.payout_range_min) - (D(e.payout_range_min) - D(e.payout_range_max)) / (e.range_max - e.range_min) * (width - e.range_min), 2);
            }
            var type = ResponseBinaryOptionsOpenPosition.ResponseOpenPositionType.REJECTED;
            if (i?.Binary == null)
            {
                type = ResponseBinaryOptionsOpenPosition.ResponseOpenPositionType.ERROR;
                reply.error_message = "No binary options on " + r.symbol;
            }
            else if (!i.Binary.enabled_extended_operations.Contains(r.kind))
            {
                type = ResponseBinaryOptionsOpenPosition.ResponseOpenPositionType.FORBIDDEN;
                reply.error_message = r.kind + " is not enabled on " + r.symbol;
            }
            else if (e == null)
                reply.error_message = "No such expiration";
            else if (r.volume < i.Binary.min_volume || r.volume > i.Binary.max_volume || r.volume % i.Binary.step_volume != 0)
                reply.error_message = "Invalid amount";
            else if (stake > FreeMargin(a))
                reply.error_message = "Not enough free margin";
            else if (profit < 0)
                reply.error_message = "Invalid range";
            else
            {
                type = ResponseBinaryOptionsOpenPosition.ResponseOpenPositionType.POSITION_OPENED;
                reply.position = new BinaryOptionsPositionInfo
                {
                    id = ++_lastId, kind = r.kind, symbol = r.symbol, open_time = now, open_price = L(i.Bid), volume = r.volume, expiry_time = now + r.period_seconds * 1000,
                    profit_part = L(profit), loss_percent = e.loss_percent, status = BinaryStatus.LIVE, manual_close_mode = i.CloseMode, manual_close_commission_percent = i.CloseCommission,
                    freeze_time_seconds = i.FreezeSeconds, range_price_min = r.range_price_min, range_price_max = r.range_price_max,
                };
                a.Binaries.Add(reply.position);
            }
            reply.type = type;
            Log(a, LogType.BINARY_OPTIONS_OPEN_ORDER, reply.position == null ? 0 : -stake).response_binary_options_open_position = Clone(reply);
            return reply;
        }

        /// <summary>
        /// Up and down compare with the open price (equal is a draw); big, small, even and odd look at the
        /// last quoted digit; a range wins inside its bounds.
        /// </summary>
        static bool? Wins(BinaryOptionsPositionInfo position, decimal price, Instrument i)
        {
            var digit = (long)Math.Round(price / i.Point) % 10;
            var compare = price.CompareTo(D(position.open_price));
            switch (position.kind)
            {
                case ExtendedBinaryOptionsKind.UP:
                    return compare == 0 ? (bool?)null : compare > 0;
                case ExtendedBinaryOptionsKind.DOWN:
                    return compare == 0 ? (bool?)null : compare < 0;
                case ExtendedBinaryOptionsKind.BIG:
                    return digit >= 5;
                case ExtendedBinaryOptionsKind.SMALL:
                    return digit < 5;
                case ExtendedBinaryOptionsKind.EVEN:
                    return digit % 2 == 0;
                case ExtendedBinaryOptionsKind.ODD:
                    return digit % 2 != 0;
                default:
                    return price >= D(position.range_price_min) && price <= D(position.range_price_max);
            }
        }

        /// <summary>
        /// At expiry a win pays the stake plus its profit part, a loss its loss part, a draw the stake;
        /// a manual close pays what it was given. The settled position is pushed to the account.
        /// </summary>
        void Settle(Account a, BinaryOptionsPositionInfo position, decimal price, decimal? payout)
        {
            var stake = D(position.volume);
            var wins = Wins(position, price, _instruments[position.symbol]);
            var paid = Math.Round(payout ?? (wins == null ? stake : wins.Value ? stake * (1 + D(position.profit_part)) : stake * D(position.loss_percent)), 2);
            position.status = payout == null && wins != null ? (wins.Value ? BinaryStatus.WIN : BinaryStatus.LOSS)
                : paid > stake ? BinaryStatus.WIN : paid < stake ? BinaryStatus.LOSS : BinaryStatus.DRAW;
            position.close_time = Now;
            position.close_price = L(price);
            position.payout = L(paid);
            a.Binaries.Remove(position);
            Log(a, LogType.BINARY_OPTIONS_CLOSE_ORDER, paid).binary_options_closed_position = Clone(position);
            var push = new ResponseBinaryOptionsPositionsInfo { server_local_unix_time = Now };
            push.positions.Add(position);
            _push(a, new Response { response_type = BINARY_OPTIONS_POSITIONS_INFO, response_binary_options_positions_info = push });
        }

        /// <summary>
        /// STATIC closes for the stake less the commission; DYNAMIC also adds the profit part (winning)
        /// or takes the unrefunded stake (losing) in proportion to the time elapsed, as the terminal shows.
        /// </summary>
        ResponseBinaryOptionsManualClose ManualClose(Account a, long positionId)
        {
            var now = Now;
            var position = a.Binaries.FirstOrDefault(x => x.id == positionId);
            var reply = new ResponseBinaryOptionsManualClose();
            var freeze = position == null ? 0 : position.freeze_time_seconds * 1000;
            if (position == null && !a.Log.Any(e => e.binary_options_closed_position?.id == positionId))
                reply.error_message = "Unknown position " + positionId;
            else if (position == null || position.expiry_time <= now)
            {
                reply.type = ResponseBinaryOptionsManualClose.ManualCloseResponseType.POSITION_ALREADY_EXPIRED;
                reply.error_message = "Position is already expired";
            }
            else if (position.manual_close_mode == CloseMode.DISABLED)
                reply.error_message = "Manual close is disabled";
            else if (freeze > 0 && (now - position.open_time < freeze || position.expiry_time - now < freeze))
                reply.error_message = "Manual close is frozen now";
            else
            {
                var i = _instruments[position.symbol];
                decimal stake = D(position.volume), elapsed = (decimal)(now - position.open_time) / (position.expiry_time - position.open_time);
                var payout = stake - stake * D(position.manual_close_commission_percent);
                if (position.manual_close_mode == CloseMode.DYNAMIC)
                    payout += Wins(position, i.Bid, i) == true ? stake * D(position.profit_part) * elapsed : -(stake - stake * D(position.loss_percent)) * elapsed;
                Settle(a, position, i.Bid, payout);
                reply.type = ResponseBinaryOptionsManualClose.ManualCloseResponseType.OK;
            }
            return reply;
        }

        ResponseUpdateAllocationAndSubAccounts UpdateAllocation(Account a, RequestUpdateAllocationAndSubAccounts r)
        {
            var unknown = r.sub_accounts.FirstOrDefault(u => !_accounts.Any(s => s.Id == u.account_id && s.MasterId == a.Id));
            var reply = new ResponseUpdateAllocationAndSubAccounts();
            if (!a.Master)
                reply.error_message = "Not a master account";
            else if (unknown != null)
                reply.error_message = "Unknown sub-account " + unknown.account_id;
            else
            {
                a.Allocation = r.allocation_type;
                a.PreciseMode = r.precise_mode;
                a.EnforceFullAllocation = r.enforce_full_allocation;
                a.ProhibitSubClose = r.prohibit_sub_account_close_positions;
                foreach (var update in r.sub_accounts)
                {
                    var s = _accounts.First(x => x.Id == update.account_id);
                    s.Enabled = update.enabled;
                    s.PercentOrLot = update.subaccount_percent_or_lot;
                    MatLog(a, string.Format(CultureInfo.InvariantCulture, "Sub-account {0}: {1}, {2}", s.Id, s.Enabled ? "enabled" : "disabled", D(s.PercentOrLot)));
                }
                MatLog(a, "Allocation set to " + a.Allocation);
                reply.type = ResponseUpdateAllocationAndSubAccounts.UpdateAllocationResponseType.OK;
            }
            return reply;
        }

        ResponseListSubPositions SubPositions(Account a, long masterPositionId)
        {
            var reply = new ResponseListSubPositions { master_position = a.Positions.FirstOrDefault(x => x.id == masterPositionId) };
            if (reply.master_position == null)
                return reply;
            reply.type = a.Master ? ResponseListSubPositions.ResponseListSubPositionsType.SUCCESS : ResponseListSubPositions.ResponseListSubPositionsType.NON_MANAGED_POSITION;
            Refresh(reply.master_position);
            reply.sub_positions.AddRange(_accounts.SelectMany(s => s.Positions).Where(x => x.master_position_id == masterPositionId).Select(Refresh));
            return reply;
        }
    }
}
