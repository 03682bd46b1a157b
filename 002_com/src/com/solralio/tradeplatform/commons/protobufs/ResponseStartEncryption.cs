/*
 * Answers a request to start channel encryption with required EncryptionParameters and an optional
 * status. The status starts as ERROR, which is also its DefaultValue, so an ERROR status is not
 * written and an absent status reads back as ERROR.
 */
using ProtoBuf;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  a response from server to client regarding the request to start encryption on the channel
/// </summary>
[ProtoContract(Name = @"ResponseStartEncryption")]
public class ResponseStartEncryption : IExtensible
{
  /// <summary>
  /// Required, so it is written whatever the status is, including an ERROR or NOT_SUPPORTED answer.
  /// </summary>
  private EncryptionParameters _encryption_parameters;

  [ProtoMember(1, IsRequired = true, Name = @"encryption_parameters", DataFormat = DataFormat.Default)]
  public EncryptionParameters encryption_parameters
  {
    get { return _encryption_parameters; }
    set { _encryption_parameters = value; }
  }
  private ResponseStartEncryption.StartEncryptionResponseType _type = ResponseStartEncryption.StartEncryptionResponseType.ERROR;

  [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(ResponseStartEncryption.StartEncryptionResponseType.ERROR)]
  public ResponseStartEncryption.StartEncryptionResponseType type
  {
    get { return _type; }
    set { _type = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// ERROR is 0 and is the default, so it is the one value left off the wire. NOT_SUPPORTED and OK
  /// are written explicitly whenever they are set.
  /// </summary>
  [ProtoContract(Name = @"StartEncryptionResponseType")]
  public enum StartEncryptionResponseType
  {    
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"NOT_SUPPORTED", Value = 1)]
    NOT_SUPPORTED = 1,
    [ProtoEnum(Name = @"OK", Value = 2)]
    OK = 2,
  }

}
}
