// The server's .proto files are not in the tree: the field numbers and enum values below are
// chosen by this project (see README).
using ProtoBuf;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
/// One bar of price data. All six fields are required, so each is written on every instance even
/// when it is zero. open, high, low and close are raw integers, and this class applies no scale to
/// them.
/// </summary>
[ProtoContract(Name = @"QuotationOHLC")]
public class QuotationOHLC : IExtensible
{
  private long _open;

  [ProtoMember(1, IsRequired = true, Name = @"open", DataFormat = DataFormat.TwosComplement)]
  public long open
  {
    get { return _open; }
    set { _open = value; }
  }
  private long _high;

  [ProtoMember(2, IsRequired = true, Name = @"high", DataFormat = DataFormat.TwosComplement)]
  public long high
  {
    get { return _high; }
    set { _high = value; }
  }
  private long _low;

  [ProtoMember(3, IsRequired = true, Name = @"low", DataFormat = DataFormat.TwosComplement)]
  public long low
  {
    get { return _low; }
    set { _low = value; }
  }
  private long _close;

  [ProtoMember(4, IsRequired = true, Name = @"close", DataFormat = DataFormat.TwosComplement)]
  public long close
  {
    get { return _close; }
    set { _close = value; }
  }
  /// <summary>
  /// A negative volume or time would take ten bytes under TwosComplement. Non-negative values take
  /// one byte per seven bits, so 0 costs a single byte.
  /// </summary>
  private long _volume;

  [ProtoMember(5, IsRequired = true, Name = @"volume", DataFormat = DataFormat.TwosComplement)]
  public long volume
  {
    get { return _volume; }
    set { _volume = value; }
  }
  private long _time;

  [ProtoMember(6, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
  public long time
  {
    get { return _time; }
    set { _time = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// A single bid and ask update keyed by symbol. All four fields are required and written every
/// time, so a zero bid or ask is still sent.
/// </summary>
[ProtoContract(Name = @"QuotationTick")]
public class QuotationTick : IExtensible
{
  private string _symbol;

  [ProtoMember(1, IsRequired = true, Name = @"symbol", DataFormat = DataFormat.Default)]
  public string symbol
  {
    get { return _symbol; }
    set { _symbol = value; }
  }
  private long _bid;

  [ProtoMember(2, IsRequired = true, Name = @"bid", DataFormat = DataFormat.TwosComplement)]
  public long bid
  {
    get { return _bid; }
    set { _bid = value; }
  }
  private long _ask;

  [ProtoMember(3, IsRequired = true, Name = @"ask", DataFormat = DataFormat.TwosComplement)]
  public long ask
  {
    get { return _ask; }
    set { _ask = value; }
  }
  /// <summary>
  /// The time is a raw long; this class applies no time-zone or unit conversion to it.
  /// </summary>
  private long _time;

  [ProtoMember(4, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
  public long time
  {
    get { return _time; }
    set { _time = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
