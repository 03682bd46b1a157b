using ProtoBuf;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  A request from client to server, asking to save a CLOB item
/// </summary>
[ProtoContract(Name = @"RequestSaveClobItem")]
public class RequestSaveClobItem : IExtensible
{
  /// <summary>
  /// Required; a null ClobItem can't be serialized.
  /// </summary>
  private ClobItem _data;

  [ProtoMember(1, IsRequired = true, Name = @"data", DataFormat = DataFormat.Default)]
  public ClobItem data
  {
    get { return _data; }
    set { _data = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
