/*
 * Models a wallet as a protobuf-net message with five required fields: two long identifiers, a
 * type string, an address string and a long balance. The field numbers 1 to 5 fix the wire layout,
 * so renumbering them breaks compatibility with data that was already serialized.
 */
namespace com.solralio.tradeplatform.commons.protobufs
{
  [ProtoBuf.ProtoContractAttribute(Name=@"WalletInfo")]
  public class WalletInfo : ProtoBuf.IExtensible
  {
    private long _id;
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _walletId;
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"walletId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long walletId
    {
      get { return _walletId; }
      set { _walletId = value; }
    }
    private string _type;
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"type", DataFormat = ProtoBuf.DataFormat.Default)]
    public string type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _address;
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"address", DataFormat = ProtoBuf.DataFormat.Default)]
    public string address
    {
      get { return _address; }
      set { _address = value; }
    }
    /// <summary>
    /// TwosComplement encodes the balance as a plain varint, so a negative balance takes ten bytes
    /// on the wire.
    /// </summary>
    private long _balance;
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"balance", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long balance
    {
      get { return _balance; }
      set { _balance = value; }
    }
    /// <summary>
    /// GetExtensionObject creates this lazily when createIfMissing is true, and it holds the fields
    /// that this contract does not declare.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
