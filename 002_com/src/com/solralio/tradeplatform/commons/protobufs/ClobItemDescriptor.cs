/*
 * Describes a stored CLOB entry by key, category and size instead of by its data, and is the
 * element type of the list-items response. Key and size are always written. Category starts as
 * "user" and is left out of the stream when it still equals that.
 */
using ProtoBuf;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  A CLOB Item descriptor - combination of identifier (key), category and data size
/// </summary>
[ProtoContract(Name = @"ClobItemDescriptor")]
public class ClobItemDescriptor : IExtensible
{
  private string _key;

  [ProtoMember(1, IsRequired = true, Name = @"key", DataFormat = DataFormat.Default)]
  public string key
  {
    get { return _key; }
    set { _key = value; }
  }
  private long _size;

  /// <summary>
  /// TwosComplement writes size as a plain varint, so a negative size would take ten bytes.
  /// </summary>
  [ProtoMember(2, IsRequired = true, Name = @"size", DataFormat = DataFormat.TwosComplement)]
  public long size
  {
    get { return _size; }
    set { _size = value; }
  }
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
