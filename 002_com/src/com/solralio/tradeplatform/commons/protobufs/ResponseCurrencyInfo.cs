/*
 * Lists every currency the server offers, as CurrencyInfo entries.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  a response from server to client about all available currencies
/// </summary>
[ProtoContract(Name = @"ResponseCurrencyInfo")]
public class ResponseCurrencyInfo : IExtensible
{
  /// <summary>
  /// The list is created once and filled in place on read. Its tag is 2, and that number, not the
  /// name, must match the peer.
  /// </summary>
  private readonly List<CurrencyInfo> _currency_infos = new List<CurrencyInfo>();

  [ProtoMember(2, Name = @"currency_infos", DataFormat = DataFormat.Default)]
  public List<CurrencyInfo> currency_infos
  {
    get { return _currency_infos; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
