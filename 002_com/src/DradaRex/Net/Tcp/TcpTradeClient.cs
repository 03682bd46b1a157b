/*
 * Implements the trading connection over a TcpConnector, using protobuf requests and responses.
 * Connect and CreateDemoUser parse "host:port", keep the login or demo data in _pending and open
 * the socket. While _pending is set, every incoming message goes to Handshake, which starts
 * encryption and then authenticates or creates the demo user. Once logged in, each Request method
 * stamps a fresh id on its request and returns it. Connector_DataReceived then turns each response
 * into Tick events or a ResponseEventArgs raised through GotResponse, with ToEventArgs and the
 * conversion helpers translating protocol numbers and times into Core types. Connector failures
 * and drops report a pending attempt as failed, or a logged-in session as disconnected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using DradaRex.Core;

using DradaRex.Net.Tcp.Localization;

using P = com.solralio.tradeplatform.commons.protobufs;

namespace DradaRex.Net.Tcp
{
    /// <summary>
    /// The trading connection over TcpConnector: one Request per call, each Response raised as the
    /// matching Core event args. Build it on the interface thread (see TradeBase).
    /// </summary>
    public class TcpTradeClient : TradeBase
    {
        TcpConnector _connector;
        /// <summary>
        /// Last request id issued. Send increments it atomically, so ids start at 1 and keep rising
        /// across logins for the life of the instance.
        /// </summary>
        long _requestId;
        /// <summary>
        /// Holds the LoginInfo or DemoUserInfo of a handshake in progress, or null once it ends.
        /// While it is set, incoming data goes to Handshake instead of ToEventArgs. The callbacks
        /// take it with Interlocked.Exchange so that only one of them reports the failure.
        /// </summary>
        object _pending;
        /// <summary>
        /// True only between a successful authentication and the next disconnect; it decides
        /// whether a dropped connection raises Disconnected.
        /// </summary>
        bool _loggedIn;
        /// <summary>
        /// Set only when a SERVER_INFO response is converted, so it stays null until the first one
        /// arrives.
        /// </summary>
        ServerInfo _serverInfo;
        /// <summary>
        /// Ids of operations-log requests sent by RequestBinaryClosedPosition, whose answers must
        /// be raised as binary positions. Each id is removed when its response arrives, and the set
        /// is locked on itself.
        /// </summary>
        HashSet<long> _binaryClosedRequests = new HashSet<long>();

        public TcpTradeClient()
        {
            // One connector and one set of handlers serve every Connect and CreateDemoUser on this
            // instance.
            _connector = new TcpConnector();
            _connector.Connected += Connector_Connected;
            _connector.DataReceived += Connector_DataReceived;
            _connector.Failed += Connector_Failed;
            _connector.Disconnected += Connector_Disconnected;
        }

        public override string ServerName
        {
            get { return _connector.ServerName; }
        }

        public override ServerInfo ServerInfo
        {
            get { return _serverInfo; }
        }

        public override long TotalBytesSent
        {
            get { return _connector.TotalBytesSent; }
        }

        public override long TotalBytesRecieved
        {
            get { return _connector.TotalBytesRecieved; }
        }

        #region Connection

        public override void Connect(string server, string login, string password)
        {
            // A LoginInfo token makes Handshake authenticate and report through Connected.
            Open(server, new LoginInfo { Login = login, Password = password });
        }

        public override void CreateDemoUser(string server, string login, string password, string email, string groupMain,
                                            string groupSubs, bool isMat)
        {
            // A DemoUserInfo token makes Handshake create the account and report through
            // DemoUserCreated.
            Open(server, new DemoUserInfo
            {
                Login = login, Password = password, Email = email, GroupMain = groupMain, GroupSubs = groupSubs, IsMat = isMat
            });
        }

        public override void Disconnect()
        {
            // LOGOUT is queued ahead of closing the socket and uses a request id like any other
            // request.
            Send(new P.Request { request_type = P.RequestResponseType.LOGOUT, request_logout = new P.RequestLogout() });
            _connector.Disconnect();
        }

        /// <summary>
        /// The server is "host:port"; the token tells the handshake whether to log in or to create a demo user.
        /// </summary>
        private void Open(string server, object token)
        {
            // LastIndexOf takes the port after the last colon: for "name:8080" the host is "name"
            // and the port is 8080.
            int colon = server.LastIndexOf(':');
            ushort port;
            // A missing colon, text that is not a whole number from 0 to 65535, or port 0 all fail
            // at once. For "name:70000", TryParse overflows ushort and returns false.
            if (colon < 0 || !ushort.TryParse(server.Substring(colon + 1), out port) || port == 0)
            {
                // The failure is reported through the same event as a server refusal, without
                // touching _pending or the connector.
                Fail(token, new Exception(Strings.MSG_WrongPortNumber));
                return;
            }

            // Set before connecting so that the connector's callbacks, and the first responses,
            // find the handshake token.
            _pending = token;
            _loggedIn = false;
            _connector.Connect(server.Substring(0, colon), port, token);
        }

        /// <summary>
        /// The token's type picks the event: a DemoUserInfo failure goes to DemoUserCreated, and
        /// anything else, a LoginInfo included, goes to Connected.
        /// </summary>
        private void Fail(object token, Exception error)
        {
            if (token is DemoUserInfo)
                OnDemoUserCreated(new ResultEventArgs(error));
            else
                OnConnected(new LoginEventArgs(error));
        }

        private void Connector_Connected(object sender, ResultEventArgs e)
        {
            // A failed connect takes the token with Interlocked.Exchange, so a later Failed or
            // Disconnected callback cannot report the same attempt again. On success the first
            // message is START_ENCRYPTION, and its reply reaches Handshake because _pending is
            // still set.
            if (e.Error != null)
                Fail(Interlocked.Exchange(ref _pending, null), e.Error);
            else
                Send(new P.Request { request_type = P.RequestResponseType.START_ENCRYPTION });
        }

        private void Connector_Failed(object sender, ResultEventArgs e)
        {
            // Exchange leaves _pending null, so Connector_Disconnected, when it runs for this
            // connection, finds no pending attempt to report.
            object pending = Interlocked.Exchange(ref _pending, null);
            if (pending != null)
                Fail(pending, e.Error);
            // The connection is closed after any failure, whether it happens during a handshake or
            // in a session.
            _connector.Disconnect();
        }

        private void Connector_Disconnected(object sender, EventArgs e)
        {
            // A drop during the handshake counts as a failed login or demo creation, not as a
            // disconnect.
            object pending = Interlocked.Exchange(ref _pending, null);
            if (pending != null)
                Fail(pending, new Exception(Strings.MSG_ServerDisconnected));
            else if (_loggedIn)
            {
                // The flag is cleared before raising, so a later disconnect callback without a new
                // login raises nothing.
                _loggedIn = false;
                OnDisconnected();
            }
        }

        /// <summary>
        /// Start encryption, then log in or create the demo user; the demo connection is closed once answered.
        /// </summary>
        private void Handshake(P.Response response, object pending)
        {
            // Exactly one of these is non-null, depending on whether Connect or CreateDemoUser
            // started the attempt.
            LoginInfo login = pending as LoginInfo;
            DemoUserInfo demo = pending as DemoUserInfo;
            // This is the text used when the server refuses without a more specific reason. Any
            // branch below that does not return falls through to the failure at the end with this
            // or a replaced message.
            string error = Strings.ERR_Error;

            // A response_error at any step ends the attempt, using the server's description as the
            // message.
            if (response.response_error != null)
                error = response.response_error.error_description;
            else if (response.response_start_encryption != null)
            {
                P.ResponseStartEncryption encryption = response.response_start_encryption;
                // Only an OK reply installs the server key. Any type other than ERROR still goes
                // on to authentication, with or without the key.
                if (encryption.type == P.ResponseStartEncryption.StartEncryptionResponseType.OK)
                    _connector.SetCryptPassword(encryption.encryption_parameters.server_key);
                if (encryption.type != P.ResponseStartEncryption.StartEncryptionResponseType.ERROR)
                {
                    // The request sent depends on the token: the credentials for Connect, or the
                    // demo account data for CreateDemoUser.
                    if (login != null)
                        Send(new P.Request
                        {
                            request_type = P.RequestResponseType.AUTHENTICATE,
                            request_authenticate = new P.RequestAuthenticate { login = login.Login, password = login.Password }
                        });
                    else
                        Send(new P.Request
                        {
                            request_type = P.RequestResponseType.CREATE_DEMO_USER,
                            request_create_demo_user = new P.RequestCreateDemouser
                            {
                                login = demo.Login, password = demo.Password, email = demo.Email, mt4Group_hint = demo.GroupMain,
                                group_subs_hint = demo.GroupSubs, mat_account = demo.IsMat
                            }
                        });
                    // Returning keeps _pending set, so the reply to this request also comes back
                    // here.
                    return;
                }
            }
            else if (response.response_authenticate != null)
            {
                // Success ends the handshake. Clearing _pending switches later data to normal
                // processing, and Connected carries the login together with the login number the
                // server returns.
                if (response.response_authenticate.type == P.ResponseAuthenticate.AuthenticateResponseType.OK)
                {
                    _pending = null;
                    _loggedIn = true;
                    OnConnected(new LoginEventArgs(login.Login, response.response_authenticate.mt4_login));
                    return;
                }
                // Only wrong credentials get their own text; any other authentication failure
                // keeps the generic error.
                if (response.response_authenticate.type == P.ResponseAuthenticate.AuthenticateResponseType.INVALID_LOGIN_OR_PASSWORD)
                    error = Strings.MSG_InvalidLoginOrPassword;
            }
            else if (response.response_create_demo_user != null)
            {
                if (response.response_create_demo_user.type == P.ResponseCreateDemouser.CreateDemouserResponseType.OK)
                {
                    // _pending is cleared before Disconnect so that Connector_Disconnected does
                    // not report the closed demo connection as a failure; the success is raised
                    // after the connection is closed.
                    _pending = null;
                    _connector.Disconnect();
                    OnDemoUserCreated(new ResultEventArgs());
                    return;
                }
                // Only an existing account gets its own text; any other creation failure keeps the
                // generic error.
                if (response.response_create_demo_user.type == P.ResponseCreateDemouser.CreateDemouserResponseType.ACCOUNT_ALREADY_EXISTS)
                    error = Strings.MSG_AccountAlreadyExists;
            }
            else
                return;

            // This point is reached by an error response, an ERROR encryption reply or a refused
            // authentication or demo creation. A response of any other kind returned above and
            // left the handshake waiting. _pending is cleared before the connection closes, so
            // Connector_Disconnected has nothing left to report twice.
            _pending = null;
            _connector.Disconnect();
            Fail(pending, new Exception(error));
        }

        #endregion

        #region Sending

        /// <summary>
        /// Assigns the next id, serializes outside the lock, and writes under a lock on the
        /// connector so that SendData calls from different threads run one at a time. The returned
        /// id is what the caller matches against the response.
        /// </summary>
        private long Send(P.Request request)
        {
            request.request_id = Interlocked.Increment(ref _requestId);
            byte[] data = ProtoBufSerializer.ToByteArray(request);
            lock (_connector)
            {
                _connector.SendData(data);
            }
            return request.request_id;
        }

        /// <summary>
        /// Shorthand for requests that need only a type and no body.
        /// </summary>
        private long Send(P.RequestResponseType type)
        {
            return Send(new P.Request { request_type = type });
        }

        public override long RequestServerInfo()
        {
            return Send(P.RequestResponseType.SERVER_INFO);
        }

        public override long RequestAccountInfo()
        {
            return Send(P.RequestResponseType.ACCOUNT_INFO);
        }

        public override long RequestInstrumentsInfo()
        {
            return Send(P.RequestResponseType.INSTRUMENT_INFO);
        }

        public override long RequestPositionsInfo()
        {
            // Sub-position details are not collected here; RequestMatSubPositions asks for them
            // per master position.
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.POSITION_INFO,
                request_position_info = new P.RequestPositionInfo { collect_sub_positions_info = false }
            });
        }

        public override long RequestQuotationHistory(string symbol, HistoryPeriod period, long count)
        {
            // HistoryPeriod is mapped by offset from MINUTE1: value 0 sends MINUTE1 and each later
            // value the next protocol range, so the two enums must keep the same order.
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.QUOTATION_HISTORY,
                request_quotation_history = new P.RequestQuotationHistory
                {
                    symbol = symbol, time_range = P.RequestQuotationHistory.OHLCRange.MINUTE1 + (int)period, count = count
                }
            });
        }

        public override long RequestOrderBook(string symbol)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.ORDER_BOOK,
                request_order_book = new P.RequestOrderBook { symbol = symbol }
            });
        }

        public override long RequestOpenOrder(TradeCommand command, string symbol, decimal volume, decimal price,
                                              decimal stopLoss, decimal takeProfit, decimal trailingStop, string comment)
        {
            // The protocol has only a sell flag: TradeCommand.Sell sets it, and every other
            // command is sent as a buy. Prices, volume and stop levels go through
            // DecimalToProtocolLong, while the comment is passed as it is.
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.OPEN_ORDER,
                request_open_order = new P.RequestOpenOrder
                {
                    symbol = symbol, sell = command == TradeCommand.Sell, volume = DecimalToProtocolLong(volume),
                    price = DecimalToProtocolLong(price), stop_loss = DecimalToProtocolLong(stopLoss),
                    take_profit = DecimalToProtocolLong(takeProfit), trailing_stop = DecimalToProtocolLong(trailingStop),
                    comment = comment
                }
            });
        }

        public override long RequestCloseOrder(long orderId, decimal volume, decimal price)
        {
            // Closes a position on the account itself, so sub_account_id is left unset.
            return SendCloseOrder(new P.CloseOrder { position_id = orderId, volume = DecimalToProtocolLong(volume), price = DecimalToProtocolLong(price) });
        }

        public override long RequestCloseSubOrder(long subAccountId, long orderId, decimal volume, decimal price)
        {
            // Same as RequestCloseOrder but with sub_account_id set, so that the close applies to
            // one sub-account's position.
            return SendCloseOrder(new P.CloseOrder
            {
                position_id = orderId, volume = DecimalToProtocolLong(volume), price = DecimalToProtocolLong(price), sub_account_id = subAccountId
            });
        }

        /// <summary>
        /// Both close variants travel as the same CLOSE_ORDER request.
        /// </summary>
        private long SendCloseOrder(P.CloseOrder closeOrder)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.CLOSE_ORDER,
                request_close_order = new P.RequestCloseOrder { close_order = closeOrder }
            });
        }

        public override long RequestUpdatePositionOrder(long positionId, decimal stopLoss, decimal takeProfit, decimal trailingStop)
        {
            // Only the three stop levels are sent; the position's symbol, volume and price are not
            // part of this request.
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.UPDATE_POSITION_ORDER,
                request_update_position_order = new P.RequestUpdatePositionOrder
                {
                    update_position_order = new P.UpdatePositionOrder
                    {
                        position_id = positionId, new_stop_loss = DecimalToProtocolLong(stopLoss),
                        new_take_profit = DecimalToProtocolLong(takeProfit), new_trailing_stop = DecimalToProtocolLong(trailingStop)
                    }
                }
            });
        }

        /// <summary>
        /// Shared by create and update. The command is cast straight to the protocol's
        /// pending-order type, so both enums must number their pending-order commands the same way.
        /// </summary>
        private P.PendingOrder PendingOrder(long orderId, TradeCommand command, string symbol, decimal volume, decimal price,
                                            decimal stopLoss, decimal takeProfit, decimal trailingStop, DateTime? expiration)
        {
            return new P.PendingOrder
            {
                id = orderId, type = (P.PendingOrder.PendingOrderType)command, symbol = symbol, volume = DecimalToProtocolLong(volume),
                open_price = DecimalToProtocolLong(price), stop_loss = DecimalToProtocolLong(stopLoss),
                take_profit = DecimalToProtocolLong(takeProfit), trailing_stop = DecimalToProtocolLong(trailingStop),
                expiration = UnixTimeFromDateTime(expiration)
            };
        }

        public override long RequestPendingOrder(TradeCommand command, string symbol, decimal volume, decimal price,
                                                 decimal stopLoss, decimal takeProfit, decimal trailingStop,
                                                 string comment, DateTime? expiration)
        {
            // Id 0 marks a new order, and the comment is set only here, so
            // RequestUpdatePendingOrder sends none.
            P.PendingOrder order = PendingOrder(0, command, symbol, volume, price, stopLoss, takeProfit, trailingStop, expiration);
            order.comment = comment;
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.PENDING_ORDER,
                request_pending_order = new P.RequestPendingOrder { pending_order = order }
            });
        }

        public override long RequestUpdatePendingOrder(long orderId, TradeCommand command, string symbol,
                                                       decimal volume, decimal price, decimal stopLoss, decimal takeProfit,
                                                       decimal trailingStop, DateTime? expiration)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.UPDATE_PENDING_ORDER,
                request_update_pending_order = new P.RequestUpdatePendingOrder
                {
                    pending_order = PendingOrder(orderId, command, symbol, volume, price, stopLoss, takeProfit, trailingStop, expiration)
                }
            });
        }

        public override long RequestRemovePendingOrder(long orderId)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.REMOVE_PENDING_ORDER,
                request_remove_pending_order = new P.RequestRemovePendingOrder { order_id = orderId }
            });
        }

        public override long RequestListPendingOrders()
        {
            return Send(P.RequestResponseType.LIST_PENDING_ORDERS);
        }

        public override long RequestListClobs()
        {
            return Send(P.RequestResponseType.LIST_CLOB_ITEMS);
        }

        public override long RequestLoadClob(string key)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.LOAD_CLOB_ITEM,
                request_load_clob_item = new P.RequestLoadClobItem { key = key }
            });
        }

        public override long RequestSaveClob(string key, string data)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.SAVE_CLOB_ITEM,
                request_save_clob_item = new P.RequestSaveClobItem { data = new P.ClobItem { key = key, data = data } }
            });
        }

        public override long RequestDeleteClob(string key)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.DELETE_CLOB_ITEM,
                request_delete_clob_item = new P.RequestDeleteClobItem { key = key }
            });
        }

        public override long RequestOperationsLog(long count)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.OPERATIONS_LOG,
                request_operations_log = new P.RequestOperationsLog { count = count }
            });
        }

        public override long RequestChangePassword(string oldPassword, string newPassword)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.CHANGE_PASSWORD,
                request_change_password = new P.RequestChangePassword { old_password = oldPassword, new_password = newPassword }
            });
        }

        public override long RequestClientDealerConfirmation(long dealerRequestId, bool confirm)
        {
            // confirm picks CLIENT_CONFIRM or CLIENT_CANCEL for the dealer order whose id came
            // back in an earlier SENT_TO_DEALER or NEW_PRICES response.
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.CLIENT_DEALER_CONFIRMATION,
                request_client_dealer_confirmation = new P.RequestClientDealerConfirmation
                {
                    type = confirm ? P.RequestClientDealerConfirmation.RequestClientDealerConfirmationType.CLIENT_CONFIRM
                                   : P.RequestClientDealerConfirmation.RequestClientDealerConfirmationType.CLIENT_CANCEL,
                    dealer_order_id = dealerRequestId
                }
            });
        }

        public override long RequestBinaryInstrumentsInfo()
        {
            return Send(P.RequestResponseType.BINARY_OPTIONS_INSTRUMENT_INFO);
        }

        public override long RequestBinaryExpirationsInfo(string symbol)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.BINARY_OPTIONS_EXPIRATION_INFO,
                request_binary_options_expiration_info = new P.RequestBinaryOptionsExpirationInfo { symbol = symbol }
            });
        }

        public override long RequestBinaryPositionsInfo()
        {
            return Send(P.RequestResponseType.BINARY_OPTIONS_POSITIONS_INFO);
        }

        public override long RequestBinaryOpenPosition(TradeCommand command, string symbol, decimal volume, long seconds,
                                                       decimal priceMin, decimal priceMax)
        {
            // The kind is the command's offset from BinaryBuy, so BinarySell sends 1 and
            // BinaryRangeOpen 6. The range prices go through DecimalToProtocolLong like any other
            // price.
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.BINARY_OPTIONS_OPEN_POSITION,
                request_binary_options_open_position = new P.RequestBinaryOptionsOpenPosition
                {
                    kind = (P.ExtendedBinaryOptionsKind)(command - TradeCommand.BinaryBuy), symbol = symbol,
                    volume = DecimalToProtocolLong(volume), period_seconds = seconds,
                    range_price_min = DecimalToProtocolLong(priceMin), range_price_max = DecimalToProtocolLong(priceMax)
                }
            });
        }

        public override long RequestBinaryClosePosition(long positionId)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.BINARY_OPTIONS_MANUAL_CLOSE,
                request_binary_options_manual_close = new P.RequestBinaryOptionsManualClose { position_id = positionId }
            });
        }

        /// <summary>
        /// Closed binary positions are the operations log's BINARY_OPTIONS_CLOSE_ORDER entries in the time range;
        /// the request id is kept so that the answer is raised as positions, not as operations.
        /// </summary>
        public override long RequestBinaryClosedPosition(DateTime from, DateTime to)
        {
            // count = int.MaxValue asks for every matching entry in the time range, and the filter
            // below keeps only closed binary positions.
            P.RequestOperationsLog log = new P.RequestOperationsLog
            {
                count = int.MaxValue, start_timestamp = UnixTimeFromDateTime(from), stop_timestamp = UnixTimeFromDateTime(to)
            };
            log.include_filter.Add(P.AccountLogEntryInfo.AccountLogEntryType.BINARY_OPTIONS_CLOSE_ORDER);
            // Sending and registering the id under one lock means ToEventArgs, which takes the
            // same lock, cannot look the id up before it is added.
            lock (_binaryClosedRequests)
            {
                long id = Send(new P.Request { request_type = P.RequestResponseType.OPERATIONS_LOG, request_operations_log = log });
                _binaryClosedRequests.Add(id);
                return id;
            }
        }

        public override long RequestMatSubAccounts()
        {
            return Send(P.RequestResponseType.LIST_SUB_ACCOUNTS);
        }

        /// <summary>
        /// The last parameter enables the sub-accounts to close positions; the server keeps the prohibition.
        /// </summary>
        public override long RequestUpdateMatSubAccounts(MatSubAccountUpdateInfo[] subAccountsUpdates,
                                                         MatAllocationType allocationType, bool preciseMode, bool enforceFullAllocation,
                                                         bool enableSubAccountClosePositions)
        {
            // The protocol enum is one higher than MatAllocationType: LotsManual (0) is sent as 1
            // and Equity (5) as 6. Account subtracts the same 1 when reading.
            P.RequestUpdateAllocationAndSubAccounts update = new P.RequestUpdateAllocationAndSubAccounts
            {
                allocation_type = (P.SubAccountAllocationType)((int)allocationType + 1), precise_mode = preciseMode,
                enforce_full_allocation = enforceFullAllocation, prohibit_sub_account_close_positions = !enableSubAccountClosePositions
            };
            // Each sub-account's percent or lots goes through DecimalToProtocolLong. A null array
            // makes Select throw before anything is sent.
            update.sub_accounts.AddRange(subAccountsUpdates.Select(s => new P.RequestUpdateAllocationAndSubAccounts.SubAccountUpdate
            {
                account_id = s.AccountId, enabled = s.Enabled, subaccount_percent_or_lot = DecimalToProtocolLong(s.PercentOrLots)
            }));
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.UPDATE_ALLOCATION_AND_SUBACCOUNTS,
                request_update_allocation_and_subaccounts = update
            });
        }

        public override long RequestMatSubPositions(long masterPositionId)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.LIST_SUB_POSITIONS,
                request_list_sub_positions = new P.RequestListSubPositions { master_position_id = masterPositionId }
            });
        }

        public override long RequestMatActivityLog(DateTime from, DateTime to, long count)
        {
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.LIST_MAT_LOG,
                request_list_mat_log = new P.RequestListMatLog
                {
                    start_timestamp = UnixTimeFromDateTime(from), stop_timestamp = UnixTimeFromDateTime(to), count = count
                }
            });
        }

        public override long RequestBalanceOperation(decimal amount, string addressTo)
        {
            // The amount is money, so it goes through ClientMoneyToServer rather than
            // DecimalToProtocolLong.
            return Send(new P.Request
            {
                request_type = P.RequestResponseType.BALANCE_OPERATION,
                request_balance_operation = new P.RequestBalanceOperation { amount = ClientMoneyToServer(amount), address_to = addressTo }
            });
        }

        #endregion

        #region Receiving

        private void Connector_DataReceived(object sender, DataReceivedEventArgs e)
        {
            P.Response response;
            try
            {
                // Data that cannot be decoded is handled as a connector failure: a pending attempt
                // fails and the connection is closed.
                response = ProtoBufSerializer.FromByteArray<P.Response>(e.Data);
            }
            catch (Exception)
            {
                Connector_Failed(this, new ResultEventArgs(new Exception(Strings.MSG_WrongDataReceived)));
                return;
            }

            // _pending is read once, so the test and the handshake work with the same token.
            object pending = _pending;
            if (pending != null)
            {
                // During the handshake every message, ticks included, goes to Handshake and
                // nothing reaches GotResponse.
                Handshake(response, pending);
                return;
            }

            // A tick response may hold several quotes; each one raises its own Tick, and the
            // response raises nothing else.
            if (response.response_tick != null)
            {
                foreach (P.QuotationTick tick in response.response_tick.quotation_tick)
                    OnTick(new TickEventArgs(tick.symbol, ProtocolLongToDecimal(tick.bid), ProtocolLongToDecimal(tick.ask),
                                             DateTimeFromUnixTime(tick.time)));
                return;
            }

            // A response_error takes precedence over any other content and is reported as
            // TradeError.Error with the server's text.
            ResponseEventArgs args = response.response_error != null
                ? new ErrorEventArgs(response.request_id, response.response_error.error_description, TradeError.Error)
                : ToEventArgs(response.request_id, response);
            // ToEventArgs returns null for a response of a kind it does not handle, and such a
            // response raises no event.
            if (args != null)
                OnGotResponse(args);
        }

        /// <summary>
        /// The text of a failure: the server's message when it gave one, else the error's own text.
        /// </summary>
        private ErrorEventArgs Error(long id, TradeError error, string message = null)
        {
            // Error(id, TradeError.Timeout) without a message looks up the resource "ERR_Timeout",
            // the same key as the Description of TradeError.Timeout. A non-empty server message
            // replaces that text.
            return new ErrorEventArgs(id, string.IsNullOrEmpty(message) ? Strings.ResourceManager.GetString("ERR_" + error, Strings.Culture) : message, error);
        }

        /// <summary>
        /// Maps the numeric value of an open, close, update-position or pending-order response
        /// type. Any value not listed, including success values, gives TradeError.Error.
        /// </summary>
        private static TradeError OrderError(int type)
        {
            switch (type)
            {
                case 2: case 9: return TradeError.Rejected;
                case 3: return TradeError.Timeout;
                case 4: return TradeError.NotEnoughFreeMargin;
                case 5: return TradeError.Forbidden;
                default: return TradeError.Error;
            }
        }

        /// <summary>
        /// Tests the response's fields in a fixed order and converts only the first one that is
        /// present. It returns null when none of them is set.
        /// </summary>
        private ResponseEventArgs ToEventArgs(long id, P.Response r)
        {
            if (r.response_server_info != null)
            {
                P.ResponseServerInfo info = r.response_server_info;
                // Cached as well, so that the ServerInfo property returns the last answer from the
                // server.
                _serverInfo = new ServerInfo(info.name, info.version, DateTimeFromUnixTime(info.time), (int)info.time_zone);
                return new ServerInfoEventArgs(id, _serverInfo);
            }
            if (r.response_account_info != null)
                return new AccountInfoEventArgs(id, r.response_account_info.accounts_info.Select(Account).ToArray());
            // Sub-accounts go through the same Account conversion, so each one sets its own
            // currency multiplier.
            if (r.response_list_sub_accounts != null)
                return new AccountInfoEventArgs(id, r.response_list_sub_accounts.accounts_info.Select(Account).ToArray());
            if (r.response_instrument_info != null)
                return new InstrumentInfoEventArgs(id, r.response_instrument_info.instrument_infos.Select(i => new InstrumentInfo(
                    i.code, i.description, i.long_only, i.precision, ProtocolLongToDecimal(i.tick_size), ProtocolLongToDecimal(i.tick_value),
                    ProtocolLongToDecimal(i.lotMin), ProtocolLongToDecimal(i.lotMax), ProtocolLongToDecimal(i.lotStep),
                    i.limit_stop_level, i.mt4_spread_difference, (ExecutionType)i.instrument_execution,
                    (InstrumentTradeMode)i.trade_mode)).ToArray());
            if (r.response_position_info != null)
                return new PositionInfoEventArgs(id, r.response_position_info.position_infos.Select(Position).ToArray());
            if (r.response_list_sub_positions != null)
            {
                P.ResponseListSubPositions sub = r.response_list_sub_positions;
                // Any type other than SUCCESS becomes a generic error with no server text.
                if (sub.type != P.ResponseListSubPositions.ResponseListSubPositionsType.SUCCESS)
                    return Error(id, TradeError.Error);
                return new PositionInfoEventArgs(id, sub.sub_positions.Select(Position).ToArray());
            }
            // Bar volume is converted like a price and then cut to a whole number by the cast to
            // long; order book volume below is handled the same way.
            if (r.response_quotation_history != null)
                return new QuotationHistoryEventArgs(id, r.response_quotation_history.quotation_ohlc.Select(q => new QuotationInfo(
                    ProtocolLongToDecimal(q.open), ProtocolLongToDecimal(q.high), ProtocolLongToDecimal(q.low),
                    ProtocolLongToDecimal(q.close), (long)ProtocolLongToDecimal(q.volume), DateTimeFromUnixTime(q.time))).ToArray());
            if (r.response_order_book != null)
                return new OrderBookEventArgs(id, r.response_order_book.items.Select(i => new OrderBookItem(
                    (BookItemType)i.type, ProtocolLongToDecimal(i.price), (long)ProtocolLongToDecimal(i.volume))).ToArray());
            if (r.response_open_order != null)
            {
                P.ResponseOpenOrder open = r.response_open_order;
                // An opened order carries the position. An order sent to a dealer carries only the
                // dealer order id that RequestClientDealerConfirmation later refers to.
                if (open.type == P.ResponseOpenOrder.OpenOrderResponseType.POSITION_OPENED)
                    return new OpenOrderEventArgs(id, Position(open.position));
                if (open.type == P.ResponseOpenOrder.OpenOrderResponseType.SENT_TO_DEALER)
                    return new OpenOrderEventArgs(id, open.dealer_order_id);
                return Error(id, OrderError((int)open.type), open.error_message);
            }
            if (r.response_close_order != null)
            {
                P.ResponseCloseOrder close = r.response_close_order;
                if (close.type == P.ResponseCloseOrder.CloseOrderResponseType.SENT_TO_DEALER)
                    return new CloseOrderEventArgs(id, close.dealer_order_id);
                // Only ERROR and DEALER_CANCEL count as failures. Every other type except
                // SENT_TO_DEALER is a completed close, and its value is cast to CloseOrderResult.
                if (close.type == P.ResponseCloseOrder.CloseOrderResponseType.ERROR
                    || close.type == P.ResponseCloseOrder.CloseOrderResponseType.DEALER_CANCEL)
                    return Error(id, OrderError((int)close.type), close.error_message);
                return new CloseOrderEventArgs(id, Position(close.position), (CloseOrderResult)close.type);
            }
            if (r.response_update_position_order != null)
            {
                P.ResponseUpdatePositionOrder update = r.response_update_position_order;
                // A stop-level update answers with OpenOrderEventArgs, the same args used for an
                // opened order.
                if (update.type == P.ResponseUpdatePositionOrder.UpdatePositionOrderResponseType.POSITION_UPDATED)
                    return new OpenOrderEventArgs(id, Position(update.position));
                if (update.type == P.ResponseUpdatePositionOrder.UpdatePositionOrderResponseType.SENT_TO_DEALER)
                    return new OpenOrderEventArgs(id, update.dealer_order_id);
                return Error(id, OrderError((int)update.type), update.error_message);
            }
            if (r.response_dealer_proposal != null)
            {
                P.ResponseDealerProposal proposal = r.response_dealer_proposal;
                // NEW_PRICES offers bid and ask for the dealer order. DEALER_CANCEL becomes
                // Rejected, and any other type a generic error.
                if (proposal.type == P.ResponseDealerProposal.ResponseDealerProposalType.NEW_PRICES)
                    return new DealerProposalEventArgs(id, proposal.dealer_order_id, ProtocolLongToDecimal(proposal.bid),
                                                       ProtocolLongToDecimal(proposal.ask));
                return Error(id, proposal.type == P.ResponseDealerProposal.ResponseDealerProposalType.DEALER_CANCEL
                    ? TradeError.Rejected : TradeError.Error, proposal.error_message);
            }
            if (r.response_pending_order != null)
            {
                P.ResponsePendingOrder pending = r.response_pending_order;
                // Created and modified orders carry the order, while orders sent to a dealer carry
                // only the dealer order id, as with market orders.
                if (pending.type == P.ResponsePendingOrder.PendingOrderResponseType.ORDER_CREATED)
                    return new PendingOrderEventArgs(id, Pending(pending.pending_order));
                if (pending.type == P.ResponsePendingOrder.PendingOrderResponseType.SENT_TO_DEALER)
                    return new PendingOrderEventArgs(id, pending.dealer_order_id);
                return Error(id, OrderError((int)pending.type), pending.error_message);
            }
            if (r.response_update_pending_order != null)
            {
                P.ResponseUpdatePendingOrder pending = r.response_update_pending_order;
                if (pending.type == P.ResponseUpdatePendingOrder.UpdatePendingOrderResponseType.ORDER_MODIFIED)
                    return new PendingOrderEventArgs(id, Pending(pending.pending_order));
                if (pending.type == P.ResponseUpdatePendingOrder.UpdatePendingOrderResponseType.SENT_TO_DEALER)
                    return new PendingOrderEventArgs(id, pending.dealer_order_id);
                return Error(id, OrderError((int)pending.type), pending.error_message);
            }
            if (r.response_remove_pending_order != null)
            {
                P.ResponseRemovePendingOrder pending = r.response_remove_pending_order;
                // Removal failures always map to TradeError.Error rather than going through
                // OrderError.
                if (pending.type == P.ResponseRemovePendingOrder.RemovePendingOrderResponseType.ORDER_REMOVED)
                    return new PendingOrderEventArgs(id, Pending(pending.pending_order));
                return Error(id, TradeError.Error, pending.error_message);
            }
            if (r.response_list_pending_orders != null)
                return new PendingOrdersListEventArgs(id, r.response_list_pending_orders.pending_orders.Select(Pending).ToArray());
            if (r.response_list_clob_items != null)
                return new ClobsListEventArgs(id, r.response_list_clob_items.descriptors.Select(d => d.key).ToArray());
            if (r.response_load_clob_item != null)
            {
                P.ResponseLoadClobItem load = r.response_load_clob_item;
                if (load.response_type == P.ResponseLoadClobItem.LoadClobItemResponseType.OK)
                    return new ClobDataEventArgs(id, load.data.key, load.data.data);
                // KEY_NOT_FOUND gets its own text. Any other failure passes null, so Error falls
                // back to the ERR_Error resource.
                return Error(id, TradeError.Error, load.response_type == P.ResponseLoadClobItem.LoadClobItemResponseType.KEY_NOT_FOUND
                    ? Strings.MSG_KeyNotFound : null);
            }
            if (r.response_save_clob_item != null)
                return r.response_save_clob_item.response_type == P.ResponseSaveClobItem.SaveClobItemResponseType.OK
                    ? new SuccessEventArgs(id) : (ResponseEventArgs)Error(id, TradeError.Error);
            if (r.response_delete_clob_item != null)
            {
                P.ResponseDeleteClobItem delete = r.response_delete_clob_item;
                if (delete.response_type == P.ResponseDeleteClobItem.DeleteClobItemResponseType.OK)
                    return new SuccessEventArgs(id);
                return Error(id, TradeError.Error, delete.response_type == P.ResponseDeleteClobItem.DeleteClobItemResponseType.KEY_NOT_FOUND
                    ? Strings.MSG_KeyNotFound : null);
            }
            if (r.response_operations_log != null)
            {
                bool binaryClosed;
                lock (_binaryClosedRequests)
                {
                    // Remove both tests the id and consumes it. A later response with the same id,
                    // or the answer to an ordinary RequestOperationsLog, is therefore raised as
                    // operations.
                    binaryClosed = _binaryClosedRequests.Remove(id);
                }
                // Entries without a closed binary position are dropped, and the local clock is
                // passed as the server time for each position.
                if (binaryClosed)
                    return new BinaryPositionInfoEventArgs(id, r.response_operations_log.operations_log
                        .Where(o => o.binary_options_closed_position != null)
                        .Select(o => Binary(o.binary_options_closed_position, UnixTimeFromDateTime(DateTime.Now))).ToArray());
                return new OperationHistoryEventArgs(id, r.response_operations_log.operations_log.Select(Operation).ToArray());
            }
            if (r.response_change_password != null)
                return r.response_change_password.type == P.ResponseChangePassword.ChangePasswordResponseType.OK
                    ? new SuccessEventArgs(id) : (ResponseEventArgs)Error(id, TradeError.Error, r.response_change_password.error_message);
            if (r.response_update_allocation_and_subaccounts != null)
                return r.response_update_allocation_and_subaccounts.type == P.ResponseUpdateAllocationAndSubAccounts.UpdateAllocationResponseType.OK
                    ? new SuccessEventArgs(id)
                    : (ResponseEventArgs)Error(id, TradeError.Error, r.response_update_allocation_and_subaccounts.error_message);
            if (r.response_list_mat_log != null)
                return new MatLogEventArgs(id, r.response_list_mat_log.entries.Select(
                    m => new MatLogItem(m.id, DateTimeFromUnixTime(m.timestamp), m.message)).ToArray());
            // On failure, the server's info_string becomes the error text.
            if (r.response_balance_operation != null)
                return r.response_balance_operation.type == P.ResponseBalanceOperation.ResponseBalanceOperationType.SUCCESS
                    ? new SuccessEventArgs(id) : (ResponseEventArgs)Error(id, TradeError.Error, r.response_balance_operation.info_string);
            // Enabled operations are turned back into commands by offset from BinaryBuy, the
            // reverse of RequestBinaryOpenPosition.
            if (r.response_binary_options_instrument_info != null)
                return new BinaryInstrumentInfoEventArgs(id, r.response_binary_options_instrument_info.instrument_infos.Select(
                    i => new BinaryInstrumentInfo(i.symbol, i.precision, ProtocolLongToDecimal(i.min_volume), ProtocolLongToDecimal(i.max_volume),
                                                  ProtocolLongToDecimal(i.step_volume),
                                                  i.enabled_extended_operations.Select(k => TradeCommand.BinaryBuy + (int)k).ToArray())).ToArray());
            if (r.response_binary_options_expiration_info != null)
                return new BinaryExpirationInfoEventArgs(id, r.response_binary_options_expiration_info.expiration_infos.Select(
                    x => new BinaryExpirationInfo(x.period_seconds, ProtocolLongToDecimal(x.profit_part), ProtocolLongToDecimal(x.loss_percent),
                                                  x.range_expiration, x.range_offset, x.range_min, x.range_max,
                                                  ProtocolLongToDecimal(x.payout_range_min), ProtocolLongToDecimal(x.payout_range_max))).ToArray());
            if (r.response_binary_options_open_position != null)
            {
                P.ResponseBinaryOptionsOpenPosition open = r.response_binary_options_open_position;
                // Each known failure type gets its own TradeError; any other type becomes a
                // generic error carrying the server's message.
                switch (open.type)
                {
                    case P.ResponseBinaryOptionsOpenPosition.ResponseOpenPositionType.POSITION_OPENED:
                        return new BinaryOpenPositionEventArgs(id, Binary(open.position, open.server_local_unix_time));
                    case P.ResponseBinaryOptionsOpenPosition.ResponseOpenPositionType.REJECTED:
                        return Error(id, TradeError.Rejected, open.error_message);
                    case P.ResponseBinaryOptionsOpenPosition.ResponseOpenPositionType.TIMEOUT:
                        return Error(id, TradeError.Timeout, open.error_message);
                    case P.ResponseBinaryOptionsOpenPosition.ResponseOpenPositionType.FORBIDDEN:
                        return Error(id, TradeError.Forbidden, open.error_message);
                    default:
                        return Error(id, TradeError.Error, open.error_message);
                }
            }
            if (r.response_binary_options_positions_info != null)
            {
                P.ResponseBinaryOptionsPositionsInfo info = r.response_binary_options_positions_info;
                // Every position in the list uses the response's single server time.
                return new BinaryPositionInfoEventArgs(id, info.positions.Select(b => Binary(b, info.server_local_unix_time)).ToArray());
            }
            if (r.response_binary_options_manual_close != null)
            {
                P.ResponseBinaryOptionsManualClose close = r.response_binary_options_manual_close;
                if (close.type == P.ResponseBinaryOptionsManualClose.ManualCloseResponseType.OK)
                    return new SuccessEventArgs(id);
                return Error(id, close.type == P.ResponseBinaryOptionsManualClose.ManualCloseResponseType.POSITION_ALREADY_EXPIRED
                    ? TradeError.PositionAlreadyExpired : TradeError.Error, close.error_message);
            }
            // Responses of kinds not tested above produce no event.
            return null;
        }

        #endregion

        #region Conversions

        /// <summary>
        /// Sets the account's currency multiplier before its money is converted.
        /// </summary>
        private AccountInfo Account(P.AccountInfo a)
        {
            // In an account list, ToArray runs this once per element in order, so the multiplier
            // belongs to the current account while its money fields are converted.
            SetCurrencyMultiplier(a.currencyMultiplier);
            // Master accounts also carry allocation settings. Allocation types are read one lower
            // than the protocol values, so protocol 1 reads as LotsManual.
            if (a.master_account)
                return new MatMasterAccountInfo(
                    a.id, a.demo, a.enabled, a.account_readonly, a.enable_trailing_stops, a.enable_expiration_pending_orders,
                    a.moneyPrecision, a.currency, a.description, a.payment_address, a.leverage, ServerMoneyToClient(a.balance),
                    ServerMoneyToClient(a.credit), ServerMoneyToClient(a.equity), ServerMoneyToClient(a.margin),
                    ServerMoneyToClient(a.free_margin), ProtocolLongToDecimal(a.margin_level),
                    a.available_sub_account_allocation_types.Select(t => (MatAllocationType)((int)t - 1)).ToArray(),
                    (MatAllocationType)((int)a.sub_account_allocation_type - 1), a.precise_mode, a.enforce_full_allocation,
                    a.prohibit_sub_account_close_positions);
            // Other accounts instead carry their own share as percent or lots, converted like a
            // price.
            return new AccountInfo(
                a.id, a.demo, a.enabled, a.account_readonly, a.enable_trailing_stops, a.enable_expiration_pending_orders,
                a.moneyPrecision, a.currency, a.description, a.payment_address, a.leverage, ServerMoneyToClient(a.balance),
                ServerMoneyToClient(a.credit), ServerMoneyToClient(a.equity), ServerMoneyToClient(a.margin),
                ServerMoneyToClient(a.free_margin), ProtocolLongToDecimal(a.margin_level), ProtocolLongToDecimal(a.subaccount_percent_or_lot));
        }

        private PositionInfo Position(P.PositionInfo p)
        {
            // A response or log entry may carry no position; null passes through instead of
            // failing.
            if (p == null)
                return null;
            // The sell flag decides the side, so only Buy or Sell appear here. Profit, swap and
            // commission are money and use ServerMoneyToClient, while prices and volume use
            // ProtocolLongToDecimal.
            return new PositionInfo(
                p.id, p.account_id, p.sell ? TradeCommand.Sell : TradeCommand.Buy, p.symbol, DateTimeFromUnixTime(p.open_time),
                ProtocolLongToDecimal(p.open_price), ProtocolLongToDecimal(p.stop_loss), ProtocolLongToDecimal(p.take_profit),
                ProtocolLongToDecimal(p.trailing_stop), ProtocolLongToDecimal(p.volume), ServerMoneyToClient(p.profit),
                ServerMoneyToClient(p.swap), ServerMoneyToClient(p.commission), p.comment);
        }

        private PendingOrderInfo Pending(P.PendingOrder o)
        {
            if (o == null)
                return null;
            // An expiration of 0 means none and reads as null. The protocol type is cast straight
            // back to TradeCommand.
            return new PendingOrderInfo(
                o.id, (TradeCommand)o.type, o.symbol, ProtocolLongToDecimal(o.volume), ProtocolLongToDecimal(o.open_price),
                ProtocolLongToDecimal(o.stop_loss), ProtocolLongToDecimal(o.take_profit), ProtocolLongToDecimal(o.trailing_stop),
                o.expiration == 0 ? (DateTime?)null : DateTimeFromUnixTime(o.expiration));
        }

        /// <summary>
        /// ServerTimeDiff is the server's time less the local clock, so that DateTime.Now plus it compares with
        /// the position's times.
        /// </summary>
        private BinaryPositionInfo Binary(P.BinaryOptionsPositionInfo b, long serverTime)
        {
            if (b == null)
                return null;
            // The last argument is the server time minus DateTime.Now. For log entries the caller
            // passes the local time as the server time.
            return new BinaryPositionInfo(
                b.id, TradeCommand.BinaryBuy + (int)b.kind, b.symbol, DateTimeFromUnixTime(b.open_time), ProtocolLongToDecimal(b.open_price),
                DateTimeFromUnixTime(b.close_time), ProtocolLongToDecimal(b.close_price), ProtocolLongToDecimal(b.volume),
                ServerMoneyToClient(b.payout), DateTimeFromUnixTime(b.expiry_time), ProtocolLongToDecimal(b.profit_part),
                ProtocolLongToDecimal(b.loss_percent), (BinaryPositionStatus)b.status, (BinaryPositionManualCloseMode)b.manual_close_mode,
                ProtocolLongToDecimal(b.manual_close_commission_percent), b.freeze_time_seconds,
                ProtocolLongToDecimal(b.range_price_min), ProtocolLongToDecimal(b.range_price_max),
                DateTimeFromUnixTime(serverTime) - DateTime.Now);
        }

        private OperationInfo Operation(P.AccountLogEntryInfo e)
        {
            DateTime time = DateTimeFromUnixTime(e.timestamp);
            // Each log entry type selects its OperationInfo. Close and partial close share one
            // form, and any type not listed becomes a plain client log entry.
            switch (e.operation_type)
            {
                case P.AccountLogEntryInfo.AccountLogEntryType.DEPOSIT:
                    return new OperationDepositInfo(e.entry_id, time, ServerMoneyToClient(e.balance_change), e.client_log_entry);
                case P.AccountLogEntryInfo.AccountLogEntryType.OPEN_ORDER:
                    return new OperationOpenOrderInfo(e.entry_id, time, (OpenOrderResult)e.response_open_order.type,
                                                      Position(e.response_open_order.position));
                case P.AccountLogEntryInfo.AccountLogEntryType.CLOSE_ORDER:
                case P.AccountLogEntryInfo.AccountLogEntryType.PARTIAL_CLOSE_ORDER:
                    return new OperationCloseOrderInfo(e.entry_id, time, (CloseOrderResult)e.response_close_order.type,
                                                       Position(e.response_close_order.position),
                                                       ProtocolLongToDecimal(e.response_close_order.actual_close_price));
                case P.AccountLogEntryInfo.AccountLogEntryType.UPDATE_ORDER:
                    return new OperationUpdateOrderInfo(e.entry_id, time, Position(e.response_update_position_order.position));
                case P.AccountLogEntryInfo.AccountLogEntryType.PENDING_ORDER:
                    // For pending-order entries, the result is chosen from the log entry type, not
                    // read from a server response.
                    return new OperationPendingOrderInfo(e.entry_id, time, PendingOrderResult.Created, Pending(e.pending_order));
                case P.AccountLogEntryInfo.AccountLogEntryType.UPDATE_PENDING_ORDER:
                    return new OperationPendingOrderInfo(e.entry_id, time, PendingOrderResult.Modified, Pending(e.pending_order));
                case P.AccountLogEntryInfo.AccountLogEntryType.REMOVE_PENDING_ORDER:
                    return new OperationPendingOrderInfo(e.entry_id, time, PendingOrderResult.Removed, Pending(e.pending_order));
                case P.AccountLogEntryInfo.AccountLogEntryType.BINARY_OPTIONS_OPEN_ORDER:
                    return new OperationOpenBinaryPositionInfo(e.entry_id, time, Binary(e.response_binary_options_open_position.position,
                                                               e.response_binary_options_open_position.server_local_unix_time));
                case P.AccountLogEntryInfo.AccountLogEntryType.BINARY_OPTIONS_CLOSE_ORDER:
                    // No server time comes with a closed position in the log, so the local clock
                    // is passed instead.
                    return new OperationCloseBinaryPositionInfo(e.entry_id, time, Binary(e.binary_options_closed_position, UnixTimeFromDateTime(DateTime.Now)));
                default:
                    return new OperationClientLogEntryInfo(e.entry_id, time, e.client_log_entry);
            }
        }

        #endregion
    }
}
