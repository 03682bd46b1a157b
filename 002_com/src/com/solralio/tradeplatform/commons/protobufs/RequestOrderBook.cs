/*
 * Wraps a single symbol string as a protobuf-net message, written to field 1 as length-delimited
 * UTF-8. Unknown fields are kept in extension storage through a round trip.
 */
namespace com.solralio.tradeplatform.commons.protobufs
{
  [ProtoBuf.ProtoContractAttribute(Name=@"RequestOrderBook")]
  public class RequestOrderBook : ProtoBuf.IExtensible
  {
    private string _symbol;
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"symbol", DataFormat = ProtoBuf.DataFormat.Default)]
    public string symbol
    {
      get { return _symbol; }
      set { _symbol = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
