/*
 * Holds one required string, server_key, which ResponseStartEncryption carries as its required
 * first field. Fields this type does not declare are kept in the extension object and written back
 * out.
 */
using ProtoBuf;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  Parameter block of encryption and decryption related information
/// </summary>
[ProtoContract(Name = @"EncryptionParameters")]
public class EncryptionParameters : IExtensible
{
  private string _server_key;

  [ProtoMember(1, IsRequired = true, Name = @"server_key", DataFormat = DataFormat.Default)]
  public string server_key
  {
    get { return _server_key; }
    set { _server_key = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
