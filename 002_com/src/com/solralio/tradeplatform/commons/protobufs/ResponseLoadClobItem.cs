/*
 * Answers a load request with a required status and, optionally, the loaded ClobItem.
 */
using ProtoBuf;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  a response from server to client containing the CLOB item that was loaded
/// </summary>
[ProtoContract(Name = @"ResponseLoadClobItem")]
public class ResponseLoadClobItem : IExtensible
{
  private LoadClobItemResponseType _response_type;

  [ProtoMember(1, IsRequired = true, Name = @"response_type", DataFormat = DataFormat.TwosComplement)]
  public LoadClobItemResponseType response_type
  {
    get { return _response_type; }
    set { _response_type = value; }
  }
  /// <summary>
  /// Null by default and not written while null, so a reader gets null whenever the sender left it
  /// unset. Check both response_type and null before use.
  /// </summary>
  private ClobItem _data = null;

  [ProtoMember(2, IsRequired = false, Name = @"data", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public ClobItem data
  {
    get { return _data; }
    set { _data = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// ERROR is 0 and is what a fresh instance holds until response_type is set. OK is 2, which
  /// matches OK in the save and delete responses.
  /// </summary>
  [ProtoContract(Name = @"LoadClobItemResponseType")]
  public enum LoadClobItemResponseType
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
