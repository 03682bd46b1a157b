/*
 * Answers a save request with one required status value.
 */
using ProtoBuf;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  a response from server to client, to the "save CLOB item" request
/// </summary>
[ProtoContract(Name = @"ResponseSaveClobItem")]
public class ResponseSaveClobItem : IExtensible
{
  private SaveClobItemResponseType _response_type;

  [ProtoMember(1, IsRequired = true, Name = @"response_type", DataFormat = DataFormat.TwosComplement)]
  public SaveClobItemResponseType response_type
  {
    get { return _response_type; }
    set { _response_type = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// Only 0 and 2 are named here. ERROR is the zero value a new instance starts with, and OK uses 2
  /// to line up with OK in the load and delete response enums. An incoming 1 has no named member in
  /// this enum.
  /// </summary>
  [ProtoContract(Name = @"SaveClobItemResponseType")]
  public enum SaveClobItemResponseType
  {    
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"OK", Value = 2)]
    OK = 2,
  }

}
}
