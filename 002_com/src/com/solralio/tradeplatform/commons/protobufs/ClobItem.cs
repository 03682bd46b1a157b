/*
 * Carries one CLOB entry over protobuf as three strings: key, data and category. The save request
 * wraps this type and the load response returns it. Key and data are written on every
 * serialization, while category is optional.
 */
using ProtoBuf;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  A CLOB Item - combination of identifier (key), category and data as string
/// </summary>
[ProtoContract(Name = @"ClobItem")]
public class ClobItem : IExtensible
{
  private string _key;

  [ProtoMember(1, IsRequired = true, Name = @"key", DataFormat = DataFormat.Default)]
  public string key
  {
    get { return _key; }
    set { _key = value; }
  }
  private string _data;

  [ProtoMember(2, IsRequired = true, Name = @"data", DataFormat = DataFormat.Default)]
  public string data
  {
    get { return _data; }
    set { _data = value; }
  }
  /// <summary>
  /// This initializer must match the DefaultValue below. A category of "user" is left out of the
  /// stream, and a reader that finds no field 3 keeps this starting value.
  /// </summary>
  private string _category = "user";

  [ProtoMember(3, IsRequired = false, Name = @"category", DataFormat = DataFormat.Default)]
  [DefaultValue("user")]
  public string category
  {
    get { return _category; }
    set { _category = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
