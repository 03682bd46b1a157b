using ProtoBuf;
using System.Collections.Generic;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  a response from server to client containing array of CLOB items descriptors
/// </summary>
[ProtoContract(Name = @"ResponseListClobItems")]
public class ResponseListClobItems : IExtensible
{
  /// <summary>
  /// Get-only list filled in place on deserialize; empty when the server sends no descriptors.
  /// </summary>
  private readonly List<ClobItemDescriptor> _descriptors = new List<ClobItemDescriptor>();

  [ProtoMember(1, Name = @"descriptors", DataFormat = DataFormat.Default)]
  public List<ClobItemDescriptor> descriptors
  {
    get { return _descriptors; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
