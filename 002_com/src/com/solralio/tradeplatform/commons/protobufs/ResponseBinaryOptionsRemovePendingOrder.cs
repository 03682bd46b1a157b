using ProtoBuf;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  A response from server to client regarding the result of a binary options pending order removal attempt
/// </summary>
[ProtoContract(Name = @"ResponseBinaryOptionsRemovePendingOrder")]
public class ResponseBinaryOptionsRemovePendingOrder : IExtensible
{
  /// <summary>
  /// Left unset, this reads as ERROR, because ERROR is the zero value.
  /// </summary>
  private ResponseRemovePendingOrderType _type;

  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public ResponseRemovePendingOrderType type
  {
    get { return _type; }
    set { _type = value; }
  }
  private string _error_message = "";

  /// <summary>
  /// Only meaningful with ERROR; an empty message matches the default and is not sent.
  /// </summary>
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
  ///  if type == ORDER_REMOVED, the order has been removed, 
  ///  if type == ERROR, an error occured, and the error_message field describes the details.
  /// </summary>
  [ProtoContract(Name = @"ResponseRemovePendingOrderType")]
  public enum ResponseRemovePendingOrderType
  {
    [ProtoEnum(Name = @"ORDER_REMOVED", Value = 1)]
    ORDER_REMOVED = 1,

    /// <summary>
    /// ERROR is 0, so it is what an unset type falls back to.
    /// </summary>
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
  }

}
}
