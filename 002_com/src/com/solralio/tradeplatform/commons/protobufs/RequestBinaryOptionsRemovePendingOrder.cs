using ProtoBuf;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  Client requests to remove a binary options pending order by its order_id.
/// </summary>
[ProtoContract(Name = @"RequestBinaryOptionsRemovePendingOrder")]
public class RequestBinaryOptionsRemovePendingOrder : IExtensible
{
  private long _order_id;

  /// <summary>
  /// Required: the message is rejected on read if order_id is absent, and the id is carried as a
  /// signed varint.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name = @"order_id", DataFormat = DataFormat.TwosComplement)]
  public long order_id
  {
    get { return _order_id; }
    set { _order_id = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
