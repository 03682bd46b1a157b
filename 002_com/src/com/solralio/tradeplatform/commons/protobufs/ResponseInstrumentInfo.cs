/*
 * Returns the available instruments as a repeated InstrumentInfo field under tag 1.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  a response from server to client with available instruments
/// </summary>
[ProtoContract(Name = @"ResponseInstrumentInfo")]
public class ResponseInstrumentInfo : IExtensible
{
  /// <summary>
  /// Created once and never replaced. Deserialization appends to this list, so reading into a
  /// reused instance adds to the entries already there.
  /// </summary>
  private readonly List<InstrumentInfo> _instrument_infos = new List<InstrumentInfo>();

  [ProtoMember(1, Name = @"instrument_infos", DataFormat = DataFormat.Default)]
  public List<InstrumentInfo> instrument_infos
  {
    get { return _instrument_infos; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
