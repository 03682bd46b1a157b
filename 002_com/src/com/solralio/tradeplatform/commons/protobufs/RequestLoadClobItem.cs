/*
 * Asks for one CLOB entry by a required key and an optional category. Category starts as "user"
 * and, to match its DefaultValue, is not written when it is "user". A reader of this type
 * therefore gets "user" back whenever the field is absent.
 */
using ProtoBuf;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  a request from client to server, asking to load CLOB item from repository
/// </summary>
[ProtoContract(Name = @"RequestLoadClobItem")]
public class RequestLoadClobItem : IExtensible
{
  private string _key;

  [ProtoMember(1, IsRequired = true, Name = @"key", DataFormat = DataFormat.Default)]
  public string key
  {
    get { return _key; }
    set { _key = value; }
  }
  private string _category = "user";

  [ProtoMember(2, IsRequired = false, Name = @"category", DataFormat = DataFormat.Default)]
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
