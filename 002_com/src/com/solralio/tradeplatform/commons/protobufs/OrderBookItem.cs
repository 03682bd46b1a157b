/*
 * Models one order book level as a protobuf-net message with a side, a price and a volume, each
 * marked as a required field. The field numbers 1 to 3 fix the wire layout, so changing them
 * breaks data that was already serialized. Fields that this contract does not declare are kept in
 * extension storage, so they survive a read-and-write round trip.
 */
namespace com.solralio.tradeplatform.commons.protobufs
{
  [ProtoBuf.ProtoContractAttribute(Name=@"OrderBookItem")]
  public class OrderBookItem : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds SELL, the enum's zero value, until it is set.
    /// </summary>
    private OrderBookItem.OrderBookItemType _type;
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public OrderBookItem.OrderBookItemType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _price;
    /// <summary>
    /// TwosComplement encodes the value as a plain varint, so a negative price takes ten bytes on
    /// the wire.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"price", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long price
    {
      get { return _price; }
      set { _price = value; }
    }
    private long _volume;
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"volume", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long volume
    {
      get { return _volume; }
      set { _volume = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    [global::ProtoBuf.ProtoContract(Name=@"OrderBookItemType")]
    public enum OrderBookItemType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SELL", Value=0)]
      SELL = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUY", Value=1)]
      BUY = 1
    }
  
  }
}
