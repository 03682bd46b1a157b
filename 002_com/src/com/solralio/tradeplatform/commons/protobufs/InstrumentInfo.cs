/*
 * Describes one tradable instrument and is the element type of the ResponseInstrumentInfo list.
 * Only code and precision are required. Every other field is optional and has a DefaultValue, and
 * protobuf-net leaves a field out of the stream when it equals that default, so each initializer
 * must match its attribute. Tag numbers do not follow declaration order (symbol_id is 22,
 * base_currency is 3), and the tag, not the position, identifies a field on the wire.
 */
using ProtoBuf;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  A tradable instrument
/// </summary>
[ProtoContract(Name = @"InstrumentInfo")]
public class InstrumentInfo : IExtensible
{
  private string _code;

  [ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = DataFormat.Default)]
  public string code
  {
    get { return _code; }
    set { _code = value; }
  }
  /// <summary>
  /// -1 is the default, so it is never written. A written -1 would cost ten varint bytes under
  /// TwosComplement. A reader that gets no field 22 sees -1.
  /// </summary>
  private long _symbol_id = -1L;

  [ProtoMember(22, IsRequired = false, Name = @"symbol_id", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(-1L)]
  public long symbol_id
  {
    get { return _symbol_id; }
    set { _symbol_id = value; }
  }
  /// <summary>
  /// An empty category is omitted from the stream, and a reader gets the empty string back, not
  /// null.
  /// </summary>
  private string _category = "";

  [ProtoMember(23, IsRequired = false, Name = @"category", DataFormat = DataFormat.Default)]
  [DefaultValue("")]
  public string category
  {
    get { return _category; }
    set { _category = value; }
  }
  /// <summary>
  /// Null by default and not written while null. A reader sees null unless the sender set a
  /// CurrencyInfo, and the same holds for quote_currency.
  /// </summary>
  private CurrencyInfo _base_currency = null;

  [ProtoMember(3, IsRequired = false, Name = @"base_currency", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public CurrencyInfo base_currency
  {
    get { return _base_currency; }
    set { _base_currency = value; }
  }
  private CurrencyInfo _quote_currency = null;

  [ProtoMember(4, IsRequired = false, Name = @"quote_currency", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public CurrencyInfo quote_currency
  {
    get { return _quote_currency; }
    set { _quote_currency = value; }
  }
  private long _precision;

  [ProtoMember(5, IsRequired = true, Name = @"precision", DataFormat = DataFormat.TwosComplement)]
  public long precision
  {
    get { return _precision; }
    set { _precision = value; }
  }
  private long _pip_precision = default(long);

  [ProtoMember(24, IsRequired = false, Name = @"pip_precision", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long pip_precision
  {
    get { return _pip_precision; }
    set { _pip_precision = value; }
  }
  /// <summary>
  /// lotMin, lotMax and lotStep all default to zero, and a zero is dropped from the stream. A
  /// reader therefore cannot tell an explicit zero from an absent field.
  /// </summary>
  private long _lotMin = default(long);

  [ProtoMember(6, IsRequired = false, Name = @"lotMin", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long lotMin
  {
    get { return _lotMin; }
    set { _lotMin = value; }
  }
  private long _lotMax = default(long);

  [ProtoMember(7, IsRequired = false, Name = @"lotMax", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long lotMax
  {
    get { return _lotMax; }
    set { _lotMax = value; }
  }
  private long _lotStep = default(long);

  [ProtoMember(8, IsRequired = false, Name = @"lotStep", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long lotStep
  {
    get { return _lotStep; }
    set { _lotStep = value; }
  }
  private long _limit_stop_level = default(long);

  [ProtoMember(14, IsRequired = false, Name = @"limit_stop_level", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long limit_stop_level
  {
    get { return _limit_stop_level; }
    set { _limit_stop_level = value; }
  }
  private long _mt4_spread_difference = default(long);

  [ProtoMember(15, IsRequired = false, Name = @"mt4_spread_difference", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long mt4_spread_difference
  {
    get { return _mt4_spread_difference; }
    set { _mt4_spread_difference = value; }
  }
  /// <summary>
  /// MARKET is both the initializer and the DefaultValue. If the two diverged, a MARKET value would
  /// be dropped on write and the reader would fall back to the other mode.
  /// </summary>
  private InstrumentExecution _instrument_execution = InstrumentExecution.MARKET;

  [ProtoMember(16, IsRequired = false, Name = @"instrument_execution", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(InstrumentExecution.MARKET)]
  public InstrumentExecution instrument_execution
  {
    get { return _instrument_execution; }
    set { _instrument_execution = value; }
  }
  /// <summary>
  /// There is no initializer here, so the field starts at zero, which matches
  /// DefaultValue(default(long)). tick_value below follows the same rule.
  /// </summary>
  private long _tick_size;

  [ProtoMember(17, IsRequired = false, Name = @"tick_size", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long tick_size
  {
    get { return _tick_size; }
    set { _tick_size = value; }
  }
  private long _tick_value;

  [ProtoMember(18, IsRequired = false, Name = @"tick_value", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long tick_value
  {
    get { return _tick_value; }
    set { _tick_value = value; }
  }
  private string _description = "";

  [ProtoMember(19, IsRequired = false, Name = @"description", DataFormat = DataFormat.Default)]
  [DefaultValue("")]
  public string description
  {
    get { return _description; }
    set { _description = value; }
  }
  /// <summary>
  /// FULL_ACCESS is the default trade mode and is omitted from the stream when set, in the same way
  /// as instrument_execution.
  /// </summary>
  private InstrumentTradeMode _trade_mode = InstrumentTradeMode.FULL_ACCESS;

  [ProtoMember(20, IsRequired = false, Name = @"trade_mode", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(InstrumentTradeMode.FULL_ACCESS)]
  public InstrumentTradeMode trade_mode
  {
    get { return _trade_mode; }
    set { _trade_mode = value; }
  }
  /// <summary>
  /// false is the default and is not written, so only long_only = true appears in the stream.
  /// </summary>
  private bool _long_only = default(bool);

  [ProtoMember(21, IsRequired = false, Name = @"long_only", DataFormat = DataFormat.Default)]
  [DefaultValue(default(bool))]
  public bool long_only
  {
    get { return _long_only; }
    set { _long_only = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
