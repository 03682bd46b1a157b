// The server's .proto files are not in the tree: the field numbers and enum values below are
// chosen by this project (see README).
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
/// The four members marked IsRequired are always written, even when they hold 0, false or an empty
/// string. The optional ones are left out of the output whenever they equal their DefaultValue.
/// </summary>
[ProtoContract(Name = @"RequestOpenOrder")]
public class RequestOpenOrder : IExtensible
{
  /// <summary>
  /// This field is required but has no initializer, so on a new instance it stays null until it is
  /// assigned.
  /// </summary>
  private string _symbol;

  [ProtoMember(1, IsRequired = true, Name = @"symbol", DataFormat = DataFormat.Default)]
  public string symbol
  {
    get { return _symbol; }
    set { _symbol = value; }
  }
  private bool _sell;

  /// <summary>
  /// The bool is written as varint 0 or 1. Because the field is required, a false value is still
  /// sent explicitly rather than omitted.
  /// </summary>
  [ProtoMember(2, IsRequired = true, Name = @"sell", DataFormat = DataFormat.Default)]
  public bool sell
  {
    get { return _sell; }
    set { _sell = value; }
  }
  private long _volume;

  /// <summary>
  /// TwosComplement is plain varint encoding: non-negative values take one byte per seven bits, but
  /// any negative long takes ten bytes on the wire.
  /// </summary>
  [ProtoMember(3, IsRequired = true, Name = @"volume", DataFormat = DataFormat.TwosComplement)]
  public long volume
  {
    get { return _volume; }
    set { _volume = value; }
  }
  private long _price;

  [ProtoMember(4, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
  public long price
  {
    get { return _price; }
    set { _price = value; }
  }
  /// <summary>
  /// The initializer and DefaultValue are both 0. A value of 0 is not written, and reading a
  /// message without field 5 leaves the initializer's 0, so the receiver cannot tell 0 apart from
  /// absent. If the two defaults ever differ, an omitted value comes back as the initializer
  /// instead of what was sent.
  /// </summary>
  private long _stop_loss = default(long);

  [ProtoMember(5, IsRequired = false, Name = @"stop_loss", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long stop_loss
  {
    get { return _stop_loss; }
    set { _stop_loss = value; }
  }
  private long _take_profit = default(long);

  [ProtoMember(6, IsRequired = false, Name = @"take_profit", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long take_profit
  {
    get { return _take_profit; }
    set { _take_profit = value; }
  }
  private long _trailing_stop = default(long);

  [ProtoMember(7, IsRequired = false, Name = @"trailing_stop", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long trailing_stop
  {
    get { return _trailing_stop; }
    set { _trailing_stop = value; }
  }
  /// <summary>
  /// An empty string is both the initializer and the DefaultValue. An empty comment is therefore
  /// omitted, and an absent one reads back as "" rather than null.
  /// </summary>
  private string _comment = "";

  [ProtoMember(8, IsRequired = false, Name = @"comment", DataFormat = DataFormat.Default)]
  [DefaultValue("")]
  public string comment
  {
    get { return _comment; }
    set { _comment = value; }
  }
  /// <summary>
  /// Stores fields read from the wire that this contract does not declare, so they survive a read
  /// followed by a rewrite. It stays null until protobuf-net requests it with createIfMissing set.
  /// </summary>
  private IExtension extensionObject;

  /// <summary>
  /// This is an explicit implementation, so it is reachable only through an IExtensible reference.
  /// Extensible.GetExtensionObject returns the stored object, and creates one into the ref field
  /// only when none exists and createIfMissing is true.
  /// </summary>
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Only type is required. The position, dealer id and error text are written only when they differ
/// from their defaults, so a reply with just a status encodes as field 1 alone.
/// </summary>
[ProtoContract(Name = @"ResponseOpenOrder")]
public class ResponseOpenOrder : IExtensible
{
  private OpenOrderResponseType _type;

  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public OpenOrderResponseType type
  {
    get { return _type; }
    set { _type = value; }
  }
  /// <summary>
  /// Defaults to null, and a null message field is not written, so readers must check position for
  /// null before using it.
  /// </summary>
  private PositionInfo _position = null;

  [ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public PositionInfo position
  {
    get { return _position; }
    set { _position = value; }
  }
  private long _dealer_order_id = default(long);

  [ProtoMember(3, IsRequired = false, Name = @"dealer_order_id", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long dealer_order_id
  {
    get { return _dealer_order_id; }
    set { _dealer_order_id = value; }
  }
  private string _error_message = "";

  [ProtoMember(4, IsRequired = false, Name = @"error_message", DataFormat = DataFormat.Default)]
  [DefaultValue("")]
  public string error_message
  {
    get { return _error_message; }
    set { _error_message = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// Because the enum is nested, outside code names it ResponseOpenOrder.OpenOrderResponseType.
  /// ERROR is 0, which makes it the type of a fresh instance.
  /// </summary>
  [ProtoContract(Name = @"OpenOrderResponseType")]
  public enum OpenOrderResponseType
  {
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"POSITION_OPENED", Value = 1)]
    POSITION_OPENED = 1,
    [ProtoEnum(Name = @"REJECTED", Value = 2)]
    REJECTED = 2,
    [ProtoEnum(Name = @"TIMEOUT", Value = 3)]
    TIMEOUT = 3,
    [ProtoEnum(Name = @"NOT_ENOUGH_FREE_MARGIN", Value = 4)]
    NOT_ENOUGH_FREE_MARGIN = 4,
    [ProtoEnum(Name = @"FORBIDDEN", Value = 5)]
    FORBIDDEN = 5,
    /// <summary>
    /// Numbering jumps from 5 to 8, leaving 6 and 7 unnamed. SENT_TO_DEALER at 8 and DEALER_CANCEL
    /// at 9 use the same numbers in the pending-order response enums below.
    /// </summary>
    [ProtoEnum(Name = @"SENT_TO_DEALER", Value = 8)]
    SENT_TO_DEALER = 8,
    [ProtoEnum(Name = @"DEALER_CANCEL", Value = 9)]
    DEALER_CANCEL = 9
  }
}

/// <summary>
/// Identifies the position by position_id and sends volume and price as required longs.
/// sub_account_id is optional and defaults to -1.
/// </summary>
[ProtoContract(Name = @"CloseOrder")]
public class CloseOrder : IExtensible
{
  private long _position_id;

  [ProtoMember(1, IsRequired = true, Name = @"position_id", DataFormat = DataFormat.TwosComplement)]
  public long position_id
  {
    get { return _position_id; }
    set { _position_id = value; }
  }
  private long _volume;

  [ProtoMember(2, IsRequired = true, Name = @"volume", DataFormat = DataFormat.TwosComplement)]
  public long volume
  {
    get { return _volume; }
    set { _volume = value; }
  }
  private long _price;

  [ProtoMember(3, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
  public long price
  {
    get { return _price; }
    set { _price = value; }
  }
  /// <summary>
  /// The initializer and DefaultValue are both -1, so -1 is never written; if it were,
  /// TwosComplement would spend ten bytes on it. A message without field 4 reads back as -1, while
  /// an explicit 0 is written and read as 0.
  /// </summary>
  private long _sub_account_id = -1L;

  [ProtoMember(4, IsRequired = false, Name = @"sub_account_id", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(-1L)]
  public long sub_account_id
  {
    get { return _sub_account_id; }
    set { _sub_account_id = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Embedded by the request and response classes below. The five fields id, type, symbol, volume and
/// open_price are required; the other five are optional and omitted at their defaults.
/// </summary>
[ProtoContract(Name = @"PendingOrder")]
public class PendingOrder : IExtensible
{
  private long _id;

  [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
  public long id
  {
    get { return _id; }
    set { _id = value; }
  }
  /// <summary>
  /// There is no initializer, and PendingOrderType has no member for 0 because it starts at 2. A
  /// new instance therefore holds 0 here until type is assigned.
  /// </summary>
  private PendingOrderType _type;

  [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public PendingOrderType type
  {
    get { return _type; }
    set { _type = value; }
  }
  private string _symbol;

  [ProtoMember(3, IsRequired = true, Name = @"symbol", DataFormat = DataFormat.Default)]
  public string symbol
  {
    get { return _symbol; }
    set { _symbol = value; }
  }
  private long _volume;

  [ProtoMember(4, IsRequired = true, Name = @"volume", DataFormat = DataFormat.TwosComplement)]
  public long volume
  {
    get { return _volume; }
    set { _volume = value; }
  }
  private long _open_price;

  [ProtoMember(5, IsRequired = true, Name = @"open_price", DataFormat = DataFormat.TwosComplement)]
  public long open_price
  {
    get { return _open_price; }
    set { _open_price = value; }
  }
  private long _stop_loss = default(long);

  [ProtoMember(6, IsRequired = false, Name = @"stop_loss", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long stop_loss
  {
    get { return _stop_loss; }
    set { _stop_loss = value; }
  }
  private long _take_profit = default(long);

  [ProtoMember(7, IsRequired = false, Name = @"take_profit", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long take_profit
  {
    get { return _take_profit; }
    set { _take_profit = value; }
  }
  private long _trailing_stop = default(long);

  [ProtoMember(8, IsRequired = false, Name = @"trailing_stop", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long trailing_stop
  {
    get { return _trailing_stop; }
    set { _trailing_stop = value; }
  }
  /// <summary>
  /// Follows the same omit-at-zero rule as the other optional longs, so an expiration of 0 is never
  /// written.
  /// </summary>
  private long _expiration = default(long);

  [ProtoMember(9, IsRequired = false, Name = @"expiration", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long expiration
  {
    get { return _expiration; }
    set { _expiration = value; }
  }
  private string _comment = "";

  [ProtoMember(10, IsRequired = false, Name = @"comment", DataFormat = DataFormat.Default)]
  [DefaultValue("")]
  public string comment
  {
    get { return _comment; }
    set { _comment = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// Values 2 to 7 come in pairs, with even numbers the BUY_ kinds and odd numbers the SELL_ kinds;
  /// for example, BUY_STOP is 4 and SELL_STOP is 5.
  /// </summary>
  [ProtoContract(Name = @"PendingOrderType")]
  public enum PendingOrderType
  {
    [ProtoEnum(Name = @"BUY_LIMIT", Value = 2)]
    BUY_LIMIT = 2,
    [ProtoEnum(Name = @"SELL_LIMIT", Value = 3)]
    SELL_LIMIT = 3,
    [ProtoEnum(Name = @"BUY_STOP", Value = 4)]
    BUY_STOP = 4,
    [ProtoEnum(Name = @"SELL_STOP", Value = 5)]
    SELL_STOP = 5,
    [ProtoEnum(Name = @"BUY_STOP_LIMIT", Value = 6)]
    BUY_STOP_LIMIT = 6,
    [ProtoEnum(Name = @"SELL_STOP_LIMIT", Value = 7)]
    SELL_STOP_LIMIT = 7
  }
}

/// <summary>
/// Wraps one PendingOrder as required field 1. RequestUpdatePendingOrder has the same single field,
/// so for the same order both encode to identical bytes and either can be read as the other.
/// </summary>
[ProtoContract(Name = @"RequestPendingOrder")]
public class RequestPendingOrder : IExtensible
{
  private PendingOrder _pending_order;

  [ProtoMember(1, IsRequired = true, Name = @"pending_order", DataFormat = DataFormat.Default)]
  public PendingOrder pending_order
  {
    get { return _pending_order; }
    set { _pending_order = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[ProtoContract(Name = @"RequestUpdatePendingOrder")]
public class RequestUpdatePendingOrder : IExtensible
{
  private PendingOrder _pending_order;

  [ProtoMember(1, IsRequired = true, Name = @"pending_order", DataFormat = DataFormat.Default)]
  public PendingOrder pending_order
  {
    get { return _pending_order; }
    set { _pending_order = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Carries only the order id as required field 1. Unlike the create and update requests, it does
/// not embed a PendingOrder.
/// </summary>
[ProtoContract(Name = @"RequestRemovePendingOrder")]
public class RequestRemovePendingOrder : IExtensible
{
  private long _order_id;

  [ProtoMember(1, IsRequired = true, Name = @"order_id", DataFormat = DataFormat.TwosComplement)]
  public long order_id
  {
    get { return _order_id; }
    set { _order_id = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Has the same layout as ResponseOpenOrder, except that field 2 holds a PendingOrder instead of a
/// PositionInfo. error_message is field 4, after dealer_order_id.
/// </summary>
[ProtoContract(Name = @"ResponsePendingOrder")]
public class ResponsePendingOrder : IExtensible
{
  private PendingOrderResponseType _type;

  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public PendingOrderResponseType type
  {
    get { return _type; }
    set { _type = value; }
  }
  private PendingOrder _pending_order = null;

  [ProtoMember(2, IsRequired = false, Name = @"pending_order", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public PendingOrder pending_order
  {
    get { return _pending_order; }
    set { _pending_order = value; }
  }
  private long _dealer_order_id = default(long);

  [ProtoMember(3, IsRequired = false, Name = @"dealer_order_id", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long dealer_order_id
  {
    get { return _dealer_order_id; }
    set { _dealer_order_id = value; }
  }
  private string _error_message = "";

  [ProtoMember(4, IsRequired = false, Name = @"error_message", DataFormat = DataFormat.Default)]
  [DefaultValue("")]
  public string error_message
  {
    get { return _error_message; }
    set { _error_message = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// The success code is ORDER_CREATED at 1. The values 8 and 9 match the OpenOrderResponseType
  /// numbers, so a shared handler can test those two by number.
  /// </summary>
  [ProtoContract(Name = @"PendingOrderResponseType")]
  public enum PendingOrderResponseType
  {
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"ORDER_CREATED", Value = 1)]
    ORDER_CREATED = 1,
    [ProtoEnum(Name = @"SENT_TO_DEALER", Value = 8)]
    SENT_TO_DEALER = 8,
    [ProtoEnum(Name = @"DEALER_CANCEL", Value = 9)]
    DEALER_CANCEL = 9
  }
}

/// <summary>
/// Matches ResponsePendingOrder field for field; only the enum behind type differs. The same
/// numeric type value can therefore mean different things depending on which class was decoded.
/// </summary>
[ProtoContract(Name = @"ResponseUpdatePendingOrder")]
public class ResponseUpdatePendingOrder : IExtensible
{
  private UpdatePendingOrderResponseType _type;

  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public UpdatePendingOrderResponseType type
  {
    get { return _type; }
    set { _type = value; }
  }
  private PendingOrder _pending_order = null;

  [ProtoMember(2, IsRequired = false, Name = @"pending_order", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public PendingOrder pending_order
  {
    get { return _pending_order; }
    set { _pending_order = value; }
  }
  private long _dealer_order_id = default(long);

  [ProtoMember(3, IsRequired = false, Name = @"dealer_order_id", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long dealer_order_id
  {
    get { return _dealer_order_id; }
    set { _dealer_order_id = value; }
  }
  private string _error_message = "";

  [ProtoMember(4, IsRequired = false, Name = @"error_message", DataFormat = DataFormat.Default)]
  [DefaultValue("")]
  public string error_message
  {
    get { return _error_message; }
    set { _error_message = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// The success code is ORDER_MODIFIED at 2, not 1. Each pending-order success code has its own
  /// number: created is 1, modified is 2 and removed is 3.
  /// </summary>
  [ProtoContract(Name = @"UpdatePendingOrderResponseType")]
  public enum UpdatePendingOrderResponseType
  {
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"ORDER_MODIFIED", Value = 2)]
    ORDER_MODIFIED = 2,
    [ProtoEnum(Name = @"SENT_TO_DEALER", Value = 8)]
    SENT_TO_DEALER = 8,
    [ProtoEnum(Name = @"DEALER_CANCEL", Value = 9)]
    DEALER_CANCEL = 9
  }
}

/// <summary>
/// This class has no dealer_order_id, so error_message sits in field 3 rather than field 4 as in
/// the create and update responses.
/// </summary>
[ProtoContract(Name = @"ResponseRemovePendingOrder")]
public class ResponseRemovePendingOrder : IExtensible
{
  private RemovePendingOrderResponseType _type;

  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public RemovePendingOrderResponseType type
  {
    get { return _type; }
    set { _type = value; }
  }
  private PendingOrder _pending_order = null;

  [ProtoMember(2, IsRequired = false, Name = @"pending_order", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public PendingOrder pending_order
  {
    get { return _pending_order; }
    set { _pending_order = value; }
  }
  private string _error_message = "";

  [ProtoMember(3, IsRequired = false, Name = @"error_message", DataFormat = DataFormat.Default)]
  [DefaultValue("")]
  public string error_message
  {
    get { return _error_message; }
    set { _error_message = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  [ProtoContract(Name = @"RemovePendingOrderResponseType")]
  public enum RemovePendingOrderResponseType
  {
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"ORDER_REMOVED", Value = 3)]
    ORDER_REMOVED = 3
  }
}

[ProtoContract(Name = @"ResponseListPendingOrders")]
public class ResponseListPendingOrders : IExtensible
{
  /// <summary>
  /// The list is read-only with no setter, so protobuf-net fills it by adding to the list the
  /// getter returns. Reading into an instance that already holds items appends to them rather than
  /// replacing them. An empty list writes nothing, and a message without entries leaves it empty,
  /// never null.
  /// </summary>
  private readonly List<PendingOrder> _pending_orders = new List<PendingOrder>();

  [ProtoMember(1, Name = @"pending_orders", DataFormat = DataFormat.Default)]
  public List<PendingOrder> pending_orders
  {
    get { return _pending_orders; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[ProtoContract(Name = @"ResponseOrderBook")]
public class ResponseOrderBook : IExtensible
{
  /// <summary>
  /// Uses the same read-only list pattern as pending_orders. Items are written as repeated field 1,
  /// one length-prefixed entry per element, in list order.
  /// </summary>
  private readonly List<OrderBookItem> _items = new List<OrderBookItem>();

  [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
  public List<OrderBookItem> items
  {
    get { return _items; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
