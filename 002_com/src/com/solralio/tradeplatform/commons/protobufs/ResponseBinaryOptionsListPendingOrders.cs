/*
 * Returns the current user's binary options pending orders together with the server's local Unix
 * time. That time is required and so is always written. The orders form a repeated field.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  a response from server to client containing list of binary options pending orders that belong to the current user.
/// </summary>
[ProtoContract(Name = @"ResponseBinaryOptionsListPendingOrders")]
public class ResponseBinaryOptionsListPendingOrders : IExtensible
{
  /// <summary>
  /// Readonly and getter-only, so protobuf-net fills this existing list while reading. An empty
  /// list writes nothing, and a reader then sees an empty list, never null.
  /// </summary>
  private readonly List<BinaryOptionsPendingOrderInfo> _pending_orders = new List<BinaryOptionsPendingOrderInfo>();

  [ProtoMember(1, Name = @"pending_orders", DataFormat = DataFormat.Default)]
  public List<BinaryOptionsPendingOrderInfo> pending_orders
  {
    get { return _pending_orders; }
  }
  private long _server_local_unix_time;

  [ProtoMember(2, IsRequired = true, Name = @"server_local_unix_time", DataFormat = DataFormat.TwosComplement)]
  public long server_local_unix_time
  {
    get { return _server_local_unix_time; }
    set { _server_local_unix_time = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
