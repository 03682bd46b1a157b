using ProtoBuf;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
///  a request from client to server, asking to delete a CLOB item by its key
/// </summary>
[ProtoContract(Name = @"RequestDeleteClobItem")]
public class RequestDeleteClobItem : IExtensible
{
  /// <summary>
  /// Required; delete targets this key within the category below.
  /// </summary>
  private string _key;

  [ProtoMember(1, IsRequired = true, Name = @"key", DataFormat = DataFormat.Default)]
  public string key
  {
    get { return _key; }
    set { _key = value; }
  }
  /// <summary>
  /// Defaults to "user", the same default the save and load messages use.
  /// </summary>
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
