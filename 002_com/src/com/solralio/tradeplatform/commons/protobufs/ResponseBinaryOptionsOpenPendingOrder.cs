using ProtoBuf;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  A response from server to client regarding the result of a binary options pending order opening attempt
/// </summary>
[ProtoContract(Name = @"ResponseBinaryOptionsOpenPendingOrder")]
public class ResponseBinaryOptionsOpenPendingOrder : IExtensible
{
  /// <summary>
  /// With no default set, a freshly built response has type ERROR, because ERROR has the value 0
  /// and enum fields start at zero.
  /// </summary>
  private ResponseOpenPendingOrderType _type;

  /// <summary>
  /// The field is required, so protobuf-net always writes it, even when it holds ERROR (0), and a
  /// message without it fails to deserialize.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public ResponseOpenPendingOrderType type
  {
    get { return _type; }
    set { _type = value; }
  }
  private BinaryOptionsPendingOrderInfo _order = null;

  /// <summary>
  /// Optional and null by default, so it is only sent when set; the comment on the enum ties it to
  /// POSITION_OPENED.
  /// </summary>
  [ProtoMember(2, IsRequired = false, Name = @"order", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public BinaryOptionsPendingOrderInfo order
  {
    get { return _order; }
    set { _order = value; }
  }
  private long _server_local_unix_time = default(long);

  /// <summary>
  /// Zero is the declared default, so a value of 0 is not written and reads back as 0.
  /// </summary>
  [ProtoMember(3, IsRequired = false, Name = @"server_local_unix_time", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long server_local_unix_time
  {
    get { return _server_local_unix_time; }
    set { _server_local_unix_time = value; }
  }
  private string _error_message = "";

  /// <summary>
  /// An empty string equals the default and is omitted on the wire, so "no message" and "empty
  /// message" look the same.
  /// </summary>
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
  ///  if type == POSITION_OPENED, new binary options position information is set in the "order" parameter,
  ///  if type == TIMEOUT, a timeout period has passed,
  ///  if type == REJECTED, the order was rejected, and the error_message field describes the details.
  /// </summary>
  [ProtoContract(Name = @"ResponseOpenPendingOrderType")]
  public enum ResponseOpenPendingOrderType
  {
    [ProtoEnum(Name = @"POSITION_OPENED", Value = 1)]
    POSITION_OPENED = 1,

    [ProtoEnum(Name = @"REJECTED", Value = 2)]
    REJECTED = 2,

    [ProtoEnum(Name = @"TIMEOUT", Value = 3)]
    TIMEOUT = 3,

    /// <summary>
    /// FORBIDDEN is not covered by the enum's summary comment.
    /// </summary>
    [ProtoEnum(Name = @"FORBIDDEN", Value = 4)]
    FORBIDDEN = 4,

    /// <summary>
    /// Keep ERROR at 0, since it is the value a missing or unset field takes.
    /// </summary>
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
  }

}
}
