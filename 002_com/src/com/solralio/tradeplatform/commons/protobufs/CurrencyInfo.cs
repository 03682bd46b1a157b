/*
 * Describes a currency by code, name and precision, all required, so each is written on every
 * serialization. It is the element type of ResponseCurrencyInfo and the type of an instrument's
 * base and quote currencies. Fields this type does not declare survive a round trip through the
 * extension object.
 */
using ProtoBuf;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  Currency information: code, name and precision
/// </summary>
[ProtoContract(Name = @"CurrencyInfo")]
public class CurrencyInfo : IExtensible
{
  private string _code;

  [ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = DataFormat.Default)]
  public string code
  {
    get { return _code; }
    set { _code = value; }
  }
  private string _name;

  [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
  public string name
  {
    get { return _name; }
    set { _name = value; }
  }
  private long _precision;

  [ProtoMember(3, IsRequired = true, Name = @"precision", DataFormat = DataFormat.TwosComplement)]
  public long precision
  {
    get { return _precision; }
    set { _precision = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
