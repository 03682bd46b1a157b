// The server's .proto files are not in the tree: the field numbers and enum values below are
// chosen by this project (see README).
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
/// Position record used in the positions list and in the open-position reply below. protobuf-net
/// writes each property under the tag number in its ProtoMember, so the receiver matches fields by
/// tag, not by property name or declaration order.
/// </summary>
[ProtoContract(Name = @"BinaryOptionsPositionInfo")]
public class BinaryOptionsPositionInfo : IExtensible
{
  /// <summary>
  /// Every property is a plain get/set over its backing field. The serializer goes through the
  /// property, so a field's initializer is the value a reader keeps when that field is absent from
  /// the message.
  /// </summary>
  private long _id;

  /// <summary>
  /// IsRequired = true makes protobuf-net write this field even when it holds 0. TwosComplement is
  /// a plain varint: a value like 300 takes two bytes, while any negative value takes ten.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
  public long id
  {
    get { return _id; }
    set { _id = value; }
  }
  private ExtendedBinaryOptionsKind _kind;

  /// <summary>
  /// The enum is written as its numeric value. ExtendedBinaryOptionsKind is declared elsewhere, so
  /// its own numbering decides what goes on the wire here.
  /// </summary>
  [ProtoMember(2, IsRequired = true, Name = @"kind", DataFormat = DataFormat.TwosComplement)]
  public ExtendedBinaryOptionsKind kind
  {
    get { return _kind; }
    set { _kind = value; }
  }
  private string _symbol;

  /// <summary>
  /// Strings are written as a length prefix followed by UTF-8 bytes. Being required, an empty
  /// symbol is still sent as a zero-length entry.
  /// </summary>
  [ProtoMember(3, IsRequired = true, Name = @"symbol", DataFormat = DataFormat.Default)]
  public string symbol
  {
    get { return _symbol; }
    set { _symbol = value; }
  }
  private long _open_time;

  [ProtoMember(4, IsRequired = true, Name = @"open_time", DataFormat = DataFormat.TwosComplement)]
  public long open_time
  {
    get { return _open_time; }
    set { _open_time = value; }
  }
  private long _open_price;

  [ProtoMember(5, IsRequired = true, Name = @"open_price", DataFormat = DataFormat.TwosComplement)]
  public long open_price
  {
    get { return _open_price; }
    set { _open_price = value; }
  }
  /// <summary>
  /// Optional fields start at default(long), and the matching DefaultValue tells protobuf-net to
  /// skip them while they equal 0. A close_time of 0 and a close_time never sent therefore look the
  /// same to the receiver.
  /// </summary>
  private long _close_time = default(long);

  [ProtoMember(6, IsRequired = false, Name = @"close_time", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long close_time
  {
    get { return _close_time; }
    set { _close_time = value; }
  }
  private long _close_price = default(long);

  [ProtoMember(7, IsRequired = false, Name = @"close_price", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long close_price
  {
    get { return _close_price; }
    set { _close_price = value; }
  }
  private long _volume;

  [ProtoMember(8, IsRequired = true, Name = @"volume", DataFormat = DataFormat.TwosComplement)]
  public long volume
  {
    get { return _volume; }
    set { _volume = value; }
  }
  private long _payout = default(long);

  [ProtoMember(9, IsRequired = false, Name = @"payout", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long payout
  {
    get { return _payout; }
    set { _payout = value; }
  }
  private long _expiry_time;

  [ProtoMember(10, IsRequired = true, Name = @"expiry_time", DataFormat = DataFormat.TwosComplement)]
  public long expiry_time
  {
    get { return _expiry_time; }
    set { _expiry_time = value; }
  }
  private long _profit_part;

  [ProtoMember(11, IsRequired = true, Name = @"profit_part", DataFormat = DataFormat.TwosComplement)]
  public long profit_part
  {
    get { return _profit_part; }
    set { _profit_part = value; }
  }
  private long _loss_percent;

  [ProtoMember(12, IsRequired = true, Name = @"loss_percent", DataFormat = DataFormat.TwosComplement)]
  public long loss_percent
  {
    get { return _loss_percent; }
    set { _loss_percent = value; }
  }
  /// <summary>
  /// Status is a nested enum, so outside code names it BinaryOptionsPositionInfo.Status. A freshly
  /// constructed position reads as LIVE, because LIVE is 0 and the field starts at 0.
  /// </summary>
  private Status _status;

  [ProtoMember(13, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
  public Status status
  {
    get { return _status; }
    set { _status = value; }
  }
  /// <summary>
  /// This field gets an explicit initializer, but DISABLED is 0, so it matches what the field would
  /// hold anyway. DefaultValue(DISABLED) keeps DISABLED off the wire, and a missing field reads
  /// back as DISABLED.
  /// </summary>
  private ManualCloseMode _manual_close_mode = ManualCloseMode.DISABLED;

  [ProtoMember(14, IsRequired = false, Name = @"manual_close_mode", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(ManualCloseMode.DISABLED)]
  public ManualCloseMode manual_close_mode
  {
    get { return _manual_close_mode; }
    set { _manual_close_mode = value; }
  }
  private long _manual_close_commission_percent = default(long);

  [ProtoMember(15, IsRequired = false, Name = @"manual_close_commission_percent", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long manual_close_commission_percent
  {
    get { return _manual_close_commission_percent; }
    set { _manual_close_commission_percent = value; }
  }
  private long _freeze_time_seconds = default(long);

  /// <summary>
  /// Tags 16 and above need a two-byte field key instead of one. This field and the two range
  /// fields therefore cost one extra byte each whenever they are written.
  /// </summary>
  [ProtoMember(16, IsRequired = false, Name = @"freeze_time_seconds", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long freeze_time_seconds
  {
    get { return _freeze_time_seconds; }
    set { _freeze_time_seconds = value; }
  }
  /// <summary>
  /// The range bounds follow the close_time rule: a bound of 0 is not written and an absent bound
  /// reads back as 0. On the wire, a bound of 0 cannot be told apart from no bound.
  /// </summary>
  private long _range_price_min = default(long);

  [ProtoMember(17, IsRequired = false, Name = @"range_price_min", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long range_price_min
  {
    get { return _range_price_min; }
    set { _range_price_min = value; }
  }
  private long _range_price_max = default(long);

  [ProtoMember(18, IsRequired = false, Name = @"range_price_max", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long range_price_max
  {
    get { return _range_price_max; }
    set { _range_price_max = value; }
  }
  /// <summary>
  /// Holds fields whose tags this class does not declare. Data from a sender with a wider contract
  /// survives a read followed by a re-write instead of being dropped.
  /// </summary>
  private IExtension extensionObject;

  /// <summary>
  /// Explicit IExtensible implementation. protobuf-net calls it with createIfMissing true when it
  /// must store unknown fields and false when it only checks for them. The shared helper creates
  /// the store lazily through the ref parameter.
  /// </summary>
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// Each wire value is fixed by its ProtoEnum Value, which here equals the C# value. Changing one
  /// without the other would change how existing positions decode.
  /// </summary>
  [ProtoContract(Name = @"Status")]
  public enum Status
  {
    [ProtoEnum(Name = @"LIVE", Value = 0)]
    LIVE = 0,
    [ProtoEnum(Name = @"DRAW", Value = 1)]
    DRAW = 1,
    [ProtoEnum(Name = @"WIN", Value = 2)]
    WIN = 2,
    [ProtoEnum(Name = @"LOSS", Value = 3)]
    LOSS = 3
  }

  /// <summary>
  /// DISABLED is 0, so it is both the unset value and the DefaultValue used by manual_close_mode
  /// above.
  /// </summary>
  [ProtoContract(Name = @"ManualCloseMode")]
  public enum ManualCloseMode
  {
    [ProtoEnum(Name = @"DISABLED", Value = 0)]
    DISABLED = 0,
    [ProtoEnum(Name = @"STATIC", Value = 1)]
    STATIC = 1,
    [ProtoEnum(Name = @"DYNAMIC", Value = 2)]
    DYNAMIC = 2
  }
}

/// <summary>
/// Reply wrapping a repeated list of BinaryOptionsInstrumentInfo, a type declared elsewhere.
/// </summary>
[ProtoContract(Name = @"ResponseBinaryOptionsInstrumentInfo")]
public class ResponseBinaryOptionsInstrumentInfo : IExtensible
{
  /// <summary>
  /// The list is readonly and exposed without a setter, so protobuf-net fills it by adding to this
  /// instance. Callers add items rather than assign a new list. An empty list writes nothing, and
  /// the reader still gets an empty, non-null list from the initializer.
  /// </summary>
  private readonly List<BinaryOptionsInstrumentInfo> _instrument_infos = new List<BinaryOptionsInstrumentInfo>();

  /// <summary>
  /// Each element is written as its own length-delimited entry under tag 1. Message elements cannot
  /// be packed.
  /// </summary>
  [ProtoMember(1, Name = @"instrument_infos", DataFormat = DataFormat.Default)]
  public List<BinaryOptionsInstrumentInfo> instrument_infos
  {
    get { return _instrument_infos; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request whose only content is a required symbol string.
/// </summary>
[ProtoContract(Name = @"RequestBinaryOptionsExpirationInfo")]
public class RequestBinaryOptionsExpirationInfo : IExtensible
{
  private string _symbol;

  [ProtoMember(1, IsRequired = true, Name = @"symbol", DataFormat = DataFormat.Default)]
  public string symbol
  {
    get { return _symbol; }
    set { _symbol = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Same list pattern as ResponseBinaryOptionsInstrumentInfo. BinaryOptionsExpirationInfo is
/// declared elsewhere.
/// </summary>
[ProtoContract(Name = @"ResponseBinaryOptionsExpirationInfo")]
public class ResponseBinaryOptionsExpirationInfo : IExtensible
{
  private readonly List<BinaryOptionsExpirationInfo> _expiration_infos = new List<BinaryOptionsExpirationInfo>();

  [ProtoMember(1, Name = @"expiration_infos", DataFormat = DataFormat.Default)]
  public List<BinaryOptionsExpirationInfo> expiration_infos
  {
    get { return _expiration_infos; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Open request: kind, symbol, volume and period_seconds are always written. The range bounds here
/// sit under tags 5 and 6 rather than 17 and 18, so this message and BinaryOptionsPositionInfo do
/// not share a field layout.
/// </summary>
[ProtoContract(Name = @"RequestBinaryOptionsOpenPosition")]
public class RequestBinaryOptionsOpenPosition : IExtensible
{
  private ExtendedBinaryOptionsKind _kind;

  [ProtoMember(1, IsRequired = true, Name = @"kind", DataFormat = DataFormat.TwosComplement)]
  public ExtendedBinaryOptionsKind kind
  {
    get { return _kind; }
    set { _kind = value; }
  }
  private string _symbol;

  [ProtoMember(2, IsRequired = true, Name = @"symbol", DataFormat = DataFormat.Default)]
  public string symbol
  {
    get { return _symbol; }
    set { _symbol = value; }
  }
  private long _volume;

  [ProtoMember(3, IsRequired = true, Name = @"volume", DataFormat = DataFormat.TwosComplement)]
  public long volume
  {
    get { return _volume; }
    set { _volume = value; }
  }
  private long _period_seconds;

  [ProtoMember(4, IsRequired = true, Name = @"period_seconds", DataFormat = DataFormat.TwosComplement)]
  public long period_seconds
  {
    get { return _period_seconds; }
    set { _period_seconds = value; }
  }
  /// <summary>
  /// Same 0-means-absent rule as the position's range bounds: leaving a bound at 0 sends nothing
  /// for it.
  /// </summary>
  private long _range_price_min = default(long);

  [ProtoMember(5, IsRequired = false, Name = @"range_price_min", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long range_price_min
  {
    get { return _range_price_min; }
    set { _range_price_min = value; }
  }
  private long _range_price_max = default(long);

  [ProtoMember(6, IsRequired = false, Name = @"range_price_max", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long range_price_max
  {
    get { return _range_price_max; }
    set { _range_price_max = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Open reply: type carries the outcome, position is the only nested message, and the other two
/// fields are optional scalars.
/// </summary>
[ProtoContract(Name = @"ResponseBinaryOptionsOpenPosition")]
public class ResponseBinaryOptionsOpenPosition : IExtensible
{
  /// <summary>
  /// Required, so even ERROR, which is 0, is always written.
  /// </summary>
  private ResponseOpenPositionType _type;

  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public ResponseOpenPositionType type
  {
    get { return _type; }
    set { _type = value; }
  }
  /// <summary>
  /// A null position is not written, and a reply without one leaves the property null after
  /// reading. Code that reads position needs a null check whatever type says.
  /// </summary>
  private BinaryOptionsPositionInfo _position = null;

  [ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public BinaryOptionsPositionInfo position
  {
    get { return _position; }
    set { _position = value; }
  }
  /// <summary>
  /// Optional here but required in ResponseBinaryOptionsPositionsInfo. A 0 is not written and an
  /// absent value reads back as 0.
  /// </summary>
  private long _server_local_unix_time = default(long);

  [ProtoMember(3, IsRequired = false, Name = @"server_local_unix_time", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long server_local_unix_time
  {
    get { return _server_local_unix_time; }
    set { _server_local_unix_time = value; }
  }
  /// <summary>
  /// The empty-string initializer and DefaultValue("") keep an empty message off the wire. A reader
  /// gets "" rather than null when the field is missing.
  /// </summary>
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
  /// ERROR is 0, so a reply built without setting type reads as ERROR rather than as an opened
  /// position.
  /// </summary>
  [ProtoContract(Name = @"ResponseOpenPositionType")]
  public enum ResponseOpenPositionType
  {
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"POSITION_OPENED", Value = 1)]
    POSITION_OPENED = 1,
    [ProtoEnum(Name = @"REJECTED", Value = 2)]
    REJECTED = 2,
    [ProtoEnum(Name = @"TIMEOUT", Value = 3)]
    TIMEOUT = 3,
    [ProtoEnum(Name = @"FORBIDDEN", Value = 4)]
    FORBIDDEN = 4
  }
}

/// <summary>
/// Positions reply: a repeated list of BinaryOptionsPositionInfo plus one required scalar.
/// </summary>
[ProtoContract(Name = @"ResponseBinaryOptionsPositionsInfo")]
public class ResponseBinaryOptionsPositionsInfo : IExtensible
{
  /// <summary>
  /// Filled by adding to the existing instance, as with the other readonly lists. An empty list
  /// sends nothing and reads back empty, not null.
  /// </summary>
  private readonly List<BinaryOptionsPositionInfo> _positions = new List<BinaryOptionsPositionInfo>();

  [ProtoMember(1, Name = @"positions", DataFormat = DataFormat.Default)]
  public List<BinaryOptionsPositionInfo> positions
  {
    get { return _positions; }
  }
  private long _server_local_unix_time;

  /// <summary>
  /// Required here, so it is written even when 0, unlike the optional field of the same name in the
  /// open reply.
  /// </summary>
  [ProtoMember(2, IsRequired = true, Name = @"server_local_unix_time", DataFormat = DataFormat.TwosComplement)]
  public long server_local_unix_time
  {
    get { return _server_local_unix_time; }
    set { _server_local_unix_time = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request whose only content is a required position_id, written as a varint under tag 1.
/// </summary>
[ProtoContract(Name = @"RequestBinaryOptionsManualClose")]
public class RequestBinaryOptionsManualClose : IExtensible
{
  private long _position_id;

  [ProtoMember(1, IsRequired = true, Name = @"position_id", DataFormat = DataFormat.TwosComplement)]
  public long position_id
  {
    get { return _position_id; }
    set { _position_id = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Manual-close reply: a required outcome plus an optional error text that follows the same
/// empty-string default as the open reply.
/// </summary>
[ProtoContract(Name = @"ResponseBinaryOptionsManualClose")]
public class ResponseBinaryOptionsManualClose : IExtensible
{
  private ManualCloseResponseType _type;

  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public ManualCloseResponseType type
  {
    get { return _type; }
    set { _type = value; }
  }
  private string _error_message = "";

  [ProtoMember(2, IsRequired = false, Name = @"error_message", DataFormat = DataFormat.Default)]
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
  /// OK is 2 rather than 0, so an unset type reads as ERROR and never as success.
  /// </summary>
  [ProtoContract(Name = @"ManualCloseResponseType")]
  public enum ManualCloseResponseType
  {
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"POSITION_ALREADY_EXPIRED", Value = 1)]
    POSITION_ALREADY_EXPIRED = 1,
    [ProtoEnum(Name = @"OK", Value = 2)]
    OK = 2
  }
}

/// <summary>
/// No ProtoMember properties are declared, so an instance writes no fields of its own. Anything
/// received is still kept in the extension object and written back out.
/// </summary>
[ProtoContract(Name = @"RequestBinaryOptionsOpenPendingOrder")]
public class RequestBinaryOptionsOpenPendingOrder : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Like the request above, this type declares no fields; its whole wire content comes from the
/// extension object.
/// </summary>
[ProtoContract(Name = @"BinaryOptionsPendingOrderInfo")]
public class BinaryOptionsPendingOrderInfo : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
