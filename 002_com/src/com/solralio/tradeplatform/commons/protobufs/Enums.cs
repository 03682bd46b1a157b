// The server's .proto files are not in the tree: the field numbers and enum values below are
// chosen by this project (see README).
using ProtoBuf;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
/// Maps each request and response kind to its wire number. Because ProtoEnum Value and the C# value
/// are kept equal, a cast such as (int)RequestResponseType.TICK gives 1300, which is the same
/// number protobuf-net writes as a varint.
/// </summary>
[ProtoContract(Name = @"RequestResponseType")]
public enum RequestResponseType
{
  /// <summary>
  /// USER_INFO at 200 is the smallest value, and the values are sparse. Most step by 100 up to
  /// 5400, with a few in-between numbers such as 801 and 2701. The enum therefore cannot serve as a
  /// dense array index, and a value plus one is usually not a member.
  /// </summary>
  [ProtoEnum(Name = @"USER_INFO", Value = 200)]
  USER_INFO = 200,
  [ProtoEnum(Name = @"CHANGE_USER_INFO", Value = 300)]
  CHANGE_USER_INFO = 300,
  [ProtoEnum(Name = @"ACCOUNT_INFO", Value = 400)]
  ACCOUNT_INFO = 400,
  [ProtoEnum(Name = @"CURRENCY_INFO", Value = 500)]
  CURRENCY_INFO = 500,
  [ProtoEnum(Name = @"INSTRUMENT_INFO", Value = 600)]
  INSTRUMENT_INFO = 600,
  [ProtoEnum(Name = @"QUOTATION_HISTORY", Value = 700)]
  QUOTATION_HISTORY = 700,
  [ProtoEnum(Name = @"POSITION_INFO", Value = 800)]
  POSITION_INFO = 800,
  /// <summary>
  /// 801 places LIST_SUB_POSITIONS between POSITION_INFO at 800 and OPEN_ORDER at 900, so sorting
  /// by value puts it next to POSITION_INFO rather than at the end.
  /// </summary>
  [ProtoEnum(Name = @"LIST_SUB_POSITIONS", Value = 801)]
  LIST_SUB_POSITIONS = 801,
  [ProtoEnum(Name = @"OPEN_ORDER", Value = 900)]
  OPEN_ORDER = 900,
  [ProtoEnum(Name = @"CLOSE_ORDER", Value = 1000)]
  CLOSE_ORDER = 1000,
  [ProtoEnum(Name = @"REDIRECT", Value = 1100)]
  REDIRECT = 1100,
  [ProtoEnum(Name = @"AUTHENTICATE", Value = 1200)]
  AUTHENTICATE = 1200,
  [ProtoEnum(Name = @"TICK", Value = 1300)]
  TICK = 1300,
  [ProtoEnum(Name = @"OPERATIONS_LOG", Value = 1400)]
  OPERATIONS_LOG = 1400,
  [ProtoEnum(Name = @"LIST_CLOB_ITEMS", Value = 1500)]
  LIST_CLOB_ITEMS = 1500,
  [ProtoEnum(Name = @"LOAD_CLOB_ITEM", Value = 1600)]
  LOAD_CLOB_ITEM = 1600,
  [ProtoEnum(Name = @"SAVE_CLOB_ITEM", Value = 1700)]
  SAVE_CLOB_ITEM = 1700,
  [ProtoEnum(Name = @"DELETE_CLOB_ITEM", Value = 1800)]
  DELETE_CLOB_ITEM = 1800,
  [ProtoEnum(Name = @"UPDATE_POSITION_ORDER", Value = 1900)]
  UPDATE_POSITION_ORDER = 1900,
  [ProtoEnum(Name = @"PENDING_ORDER", Value = 2000)]
  PENDING_ORDER = 2000,
  [ProtoEnum(Name = @"REMOVE_PENDING_ORDER", Value = 2100)]
  REMOVE_PENDING_ORDER = 2100,
  [ProtoEnum(Name = @"LIST_PENDING_ORDERS", Value = 2200)]
  LIST_PENDING_ORDERS = 2200,
  [ProtoEnum(Name = @"UPDATE_PENDING_ORDER", Value = 2300)]
  UPDATE_PENDING_ORDER = 2300,
  [ProtoEnum(Name = @"CREATE_DEMO_USER", Value = 2400)]
  CREATE_DEMO_USER = 2400,
  [ProtoEnum(Name = @"PUT_CLIENT_LOG_ENTRY", Value = 2500)]
  PUT_CLIENT_LOG_ENTRY = 2500,
  [ProtoEnum(Name = @"CREATE_SUB_ACCOUNT", Value = 2600)]
  CREATE_SUB_ACCOUNT = 2600,
  [ProtoEnum(Name = @"UPDATE_SUB_ACCOUNT", Value = 2700)]
  UPDATE_SUB_ACCOUNT = 2700,
  /// <summary>
  /// Same in-between pattern as 801: 2701 lies between UPDATE_SUB_ACCOUNT at 2700 and
  /// DEPOSIT_SUB_ACCOUNT at 2800.
  /// </summary>
  [ProtoEnum(Name = @"CLIENT_DEALER_CONFIRMATION", Value = 2701)]
  CLIENT_DEALER_CONFIRMATION = 2701,
  [ProtoEnum(Name = @"DEPOSIT_SUB_ACCOUNT", Value = 2800)]
  DEPOSIT_SUB_ACCOUNT = 2800,
  [ProtoEnum(Name = @"DELETE_SUB_ACCOUNT", Value = 2900)]
  DELETE_SUB_ACCOUNT = 2900,
  [ProtoEnum(Name = @"LIST_SUB_ACCOUNTS", Value = 3000)]
  LIST_SUB_ACCOUNTS = 3000,
  [ProtoEnum(Name = @"LIST_SUB_ACCOUNT_POSITIONS", Value = 3100)]
  LIST_SUB_ACCOUNT_POSITIONS = 3100,
  [ProtoEnum(Name = @"ON_BEHALF_AUTHENTICATE", Value = 3200)]
  ON_BEHALF_AUTHENTICATE = 3200,
  [ProtoEnum(Name = @"ON_BEHALF_CREATE_DEMO_USER", Value = 3300)]
  ON_BEHALF_CREATE_DEMO_USER = 3300,
  [ProtoEnum(Name = @"START_ENCRYPTION", Value = 3400)]
  START_ENCRYPTION = 3400,
  [ProtoEnum(Name = @"CHANGE_PASSWORD", Value = 3500)]
  CHANGE_PASSWORD = 3500,
  [ProtoEnum(Name = @"SERVER_INFO", Value = 3600)]
  SERVER_INFO = 3600,
  [ProtoEnum(Name = @"BINARY_OPTIONS_INSTRUMENT_INFO", Value = 3700)]
  BINARY_OPTIONS_INSTRUMENT_INFO = 3700,
  [ProtoEnum(Name = @"BINARY_OPTIONS_EXPIRATION_INFO", Value = 3800)]
  BINARY_OPTIONS_EXPIRATION_INFO = 3800,
  [ProtoEnum(Name = @"BINARY_OPTIONS_OPEN_POSITION", Value = 3900)]
  BINARY_OPTIONS_OPEN_POSITION = 3900,
  [ProtoEnum(Name = @"BINARY_OPTIONS_POSITIONS_INFO", Value = 4000)]
  BINARY_OPTIONS_POSITIONS_INFO = 4000,
  [ProtoEnum(Name = @"DEALER_PROPOSAL", Value = 4100)]
  DEALER_PROPOSAL = 4100,
  [ProtoEnum(Name = @"UPDATE_ALLOCATION_AND_SUBACCOUNTS", Value = 4200)]
  UPDATE_ALLOCATION_AND_SUBACCOUNTS = 4200,
  [ProtoEnum(Name = @"LIST_MAT_LOG", Value = 4300)]
  LIST_MAT_LOG = 4300,
  [ProtoEnum(Name = @"BINARY_OPTIONS_MANUAL_CLOSE", Value = 4400)]
  BINARY_OPTIONS_MANUAL_CLOSE = 4400,
  [ProtoEnum(Name = @"BINARY_OPTIONS_OPEN_PENDING_ORDER", Value = 4500)]
  BINARY_OPTIONS_OPEN_PENDING_ORDER = 4500,
  [ProtoEnum(Name = @"BINARY_OPTIONS_REMOVE_PENDING_ORDER", Value = 4600)]
  BINARY_OPTIONS_REMOVE_PENDING_ORDER = 4600,
  [ProtoEnum(Name = @"BINARY_OPTIONS_LIST_PENDING_ORDERS", Value = 4700)]
  BINARY_OPTIONS_LIST_PENDING_ORDERS = 4700,
  [ProtoEnum(Name = @"LOGOUT", Value = 4800)]
  LOGOUT = 4800,
  [ProtoEnum(Name = @"LIST_AUTO_TRADES", Value = 4900)]
  LIST_AUTO_TRADES = 4900,
  [ProtoEnum(Name = @"OPERATE_AUTO_TRADE", Value = 5000)]
  OPERATE_AUTO_TRADE = 5000,
  [ProtoEnum(Name = @"LIST_AUTO_TRADE_HISTORY", Value = 5100)]
  LIST_AUTO_TRADE_HISTORY = 5100,
  [ProtoEnum(Name = @"AUTOCHARTIST_ANALYTICS_INFO", Value = 5200)]
  AUTOCHARTIST_ANALYTICS_INFO = 5200,
  [ProtoEnum(Name = @"BALANCE_OPERATION", Value = 5300)]
  BALANCE_OPERATION = 5300,
  /// <summary>
  /// ORDER_BOOK at 5400 is the largest value. Every value from 200 to 5400 is at least 128 and
  /// below 16384, so each encodes as exactly two varint bytes; for example, 200 becomes 0xC8 0x01.
  /// </summary>
  [ProtoEnum(Name = @"ORDER_BOOK", Value = 5400)]
  ORDER_BOOK = 5400
}

/// <summary>
/// Zero maps to REQUEST, so a field of this type left at default(InstrumentExecution) holds
/// REQUEST.
/// </summary>
[ProtoContract(Name = @"InstrumentExecution")]
public enum InstrumentExecution
{
  [ProtoEnum(Name = @"REQUEST", Value = 0)]
  REQUEST = 0,
  [ProtoEnum(Name = @"INSTANT", Value = 1)]
  INSTANT = 1,
  /// <summary>
  /// The three values 0 to 2 are contiguous, and each fits in a single varint byte.
  /// </summary>
  [ProtoEnum(Name = @"MARKET", Value = 2)]
  MARKET = 2
}

/// <summary>
/// FULL_ACCESS at 0 is the only member, so default(InstrumentTradeMode) already equals it. Any
/// other number read into this type has no named member.
/// </summary>
[ProtoContract(Name = @"InstrumentTradeMode")]
public enum InstrumentTradeMode
{
  [ProtoEnum(Name = @"FULL_ACCESS", Value = 0)]
  FULL_ACCESS = 0
}

/// <summary>
/// UNKNOWN is 0, so a field of this type that is never assigned reports UNKNOWN rather than one of
/// the named allocation rules numbered 1 to 9.
/// </summary>
[ProtoContract(Name = @"SubAccountAllocationType")]
public enum SubAccountAllocationType
{
  [ProtoEnum(Name = @"UNKNOWN", Value = 0)]
  UNKNOWN = 0,
  [ProtoEnum(Name = @"LOTS_MANUAL", Value = 1)]
  LOTS_MANUAL = 1,
  [ProtoEnum(Name = @"PERCENTAGE_MANUAL", Value = 2)]
  PERCENTAGE_MANUAL = 2,
  [ProtoEnum(Name = @"EQUAL_LOTS", Value = 3)]
  EQUAL_LOTS = 3,
  [ProtoEnum(Name = @"WIN_LOSS_RATIO", Value = 4)]
  WIN_LOSS_RATIO = 4,
  [ProtoEnum(Name = @"OPENED_PROFITS_RATIO", Value = 5)]
  OPENED_PROFITS_RATIO = 5,
  [ProtoEnum(Name = @"EQUITY", Value = 6)]
  EQUITY = 6,
  [ProtoEnum(Name = @"CLOSED_PROFITS_RATIO", Value = 7)]
  CLOSED_PROFITS_RATIO = 7,
  [ProtoEnum(Name = @"NEW_TRADES_AT_FIXED_PROPORTIONAL", Value = 8)]
  NEW_TRADES_AT_FIXED_PROPORTIONAL = 8,
  [ProtoEnum(Name = @"ALL_TRADES_AT_FIXED_PROPORTIONAL", Value = 9)]
  ALL_TRADES_AT_FIXED_PROPORTIONAL = 9
}

/// <summary>
/// Members run from 0 to 6 without gaps. UP is 0 and is therefore the default value of any field of
/// this type.
/// </summary>
[ProtoContract(Name = @"ExtendedBinaryOptionsKind")]
public enum ExtendedBinaryOptionsKind
{
  [ProtoEnum(Name = @"UP", Value = 0)]
  UP = 0,
  [ProtoEnum(Name = @"DOWN", Value = 1)]
  DOWN = 1,
  [ProtoEnum(Name = @"BIG", Value = 2)]
  BIG = 2,
  [ProtoEnum(Name = @"SMALL", Value = 3)]
  SMALL = 3,
  [ProtoEnum(Name = @"EVEN", Value = 4)]
  EVEN = 4,
  [ProtoEnum(Name = @"ODD", Value = 5)]
  ODD = 5,
  [ProtoEnum(Name = @"RANGE", Value = 6)]
  RANGE = 6
}
}
