/*
 * Reports the outcome of a delete request as one required enum value that is written on every
 * serialization.
 */
using ProtoBuf;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  a response from server to client, to the "delete CLOB item" request
/// </summary>
[ProtoContract(Name = @"ResponseDeleteClobItem")]
public class ResponseDeleteClobItem : IExtensible
{
  private DeleteClobItemResponseType _response_type;

  [ProtoMember(1, IsRequired = true, Name = @"response_type", DataFormat = DataFormat.TwosComplement)]
  public DeleteClobItemResponseType response_type
  {
    get { return _response_type; }
    set { _response_type = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// ERROR is 0, so a new ResponseDeleteClobItem reports ERROR until response_type is set.
  /// KEY_NOT_FOUND is 1 and OK is 2, the same numbers the load response's enum uses.
  /// </summary>
  [ProtoContract(Name = @"DeleteClobItemResponseType")]
  public enum DeleteClobItemResponseType
  {    
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"KEY_NOT_FOUND", Value = 1)]
    KEY_NOT_FOUND = 1,
    [ProtoEnum(Name = @"OK", Value = 2)]
    OK = 2,
  }

}
}
