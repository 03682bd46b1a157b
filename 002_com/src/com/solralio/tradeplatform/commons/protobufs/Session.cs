// The server's .proto files are not in the tree: the field numbers and enum values below are
// chosen by this project (see README).
using ProtoBuf;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
/// Both credentials are required strings with no initializer. They start as null on a new instance
/// and are written on every serialization once assigned.
/// </summary>
[ProtoContract(Name = @"RequestAuthenticate")]
public class RequestAuthenticate : IExtensible
{
  private string _login;

  [ProtoMember(1, IsRequired = true, Name = @"login", DataFormat = DataFormat.Default)]
  public string login
  {
    get { return _login; }
    set { _login = value; }
  }
  private string _password;

  [ProtoMember(2, IsRequired = true, Name = @"password", DataFormat = DataFormat.Default)]
  public string password
  {
    get { return _password; }
    set { _password = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Only type is required. The login string in field 2 defaults to "" and is omitted when empty, so
/// a reply with an empty login encodes as field 1 alone, plus any retained extension data.
/// </summary>
[ProtoContract(Name = @"ResponseAuthenticate")]
public class ResponseAuthenticate : IExtensible
{
  private AuthenticateResponseType _type;

  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public AuthenticateResponseType type
  {
    get { return _type; }
    set { _type = value; }
  }
  private string _mt4_login = "";

  [ProtoMember(2, IsRequired = false, Name = @"mt4_login", DataFormat = DataFormat.Default)]
  [DefaultValue("")]
  public string mt4_login
  {
    get { return _mt4_login; }
    set { _mt4_login = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// ERROR is 0, INVALID_LOGIN_OR_PASSWORD is 1 and OK is 2. The create-demo-user and
  /// change-password enums below also place OK at 2, so success has the same number in all three.
  /// </summary>
  [ProtoContract(Name = @"AuthenticateResponseType")]
  public enum AuthenticateResponseType
  {
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"INVALID_LOGIN_OR_PASSWORD", Value = 1)]
    INVALID_LOGIN_OR_PASSWORD = 1,
    [ProtoEnum(Name = @"OK", Value = 2)]
    OK = 2
  }
}

/// <summary>
/// Holds only a required type, so it encodes as field 1 plus any extension data kept from an
/// earlier read.
/// </summary>
[ProtoContract(Name = @"ResponseCreateDemouser")]
public class ResponseCreateDemouser : IExtensible
{
  private CreateDemouserResponseType _type;

  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public CreateDemouserResponseType type
  {
    get { return _type; }
    set { _type = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// Follows the same numbering as AuthenticateResponseType: the failure case specific to this
  /// reply takes 1, between ERROR at 0 and OK at 2.
  /// </summary>
  [ProtoContract(Name = @"CreateDemouserResponseType")]
  public enum CreateDemouserResponseType
  {
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"ACCOUNT_ALREADY_EXISTS", Value = 1)]
    ACCOUNT_ALREADY_EXISTS = 1,
    [ProtoEnum(Name = @"OK", Value = 2)]
    OK = 2
  }
}

/// <summary>
/// Both passwords are required and written once set. The class performs no comparison or validation
/// between them.
/// </summary>
[ProtoContract(Name = @"RequestChangePassword")]
public class RequestChangePassword : IExtensible
{
  private string _old_password;

  [ProtoMember(1, IsRequired = true, Name = @"old_password", DataFormat = DataFormat.Default)]
  public string old_password
  {
    get { return _old_password; }
    set { _old_password = value; }
  }
  private string _new_password;

  [ProtoMember(2, IsRequired = true, Name = @"new_password", DataFormat = DataFormat.Default)]
  public string new_password
  {
    get { return _new_password; }
    set { _new_password = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[ProtoContract(Name = @"ResponseChangePassword")]
public class ResponseChangePassword : IExtensible
{
  private ChangePasswordResponseType _type;

  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public ChangePasswordResponseType type
  {
    get { return _type; }
    set { _type = value; }
  }
  private string _error_message = "";

  [ProtoMember(2, IsRequired = false, Name = @"error_message", DataFormat = DataFormat.Default)]
  [DefaultValue("")]
  public string error_message
  {
    get { return _error_message; }
    set { _error_message = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// There is no member for 1. OK stays at 2, as in the other session response enums, and ERROR
  /// keeps 0 as the default of a fresh instance.
  /// </summary>
  [ProtoContract(Name = @"ChangePasswordResponseType")]
  public enum ChangePasswordResponseType
  {
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"OK", Value = 2)]
    OK = 2
  }
}

/// <summary>
/// All four fields are required. time and time_zone are plain longs, and this class performs no
/// conversion between them.
/// </summary>
[ProtoContract(Name = @"ResponseServerInfo")]
public class ResponseServerInfo : IExtensible
{
  private string _name;

  [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
  public string name
  {
    get { return _name; }
    set { _name = value; }
  }
  private string _version;

  [ProtoMember(2, IsRequired = true, Name = @"version", DataFormat = DataFormat.Default)]
  public string version
  {
    get { return _version; }
    set { _version = value; }
  }
  private long _time;

  [ProtoMember(3, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
  public long time
  {
    get { return _time; }
    set { _time = value; }
  }
  private long _time_zone;

  [ProtoMember(4, IsRequired = true, Name = @"time_zone", DataFormat = DataFormat.TwosComplement)]
  public long time_zone
  {
    get { return _time_zone; }
    set { _time_zone = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// amount is a required integer and address_to is a required string. Nothing here checks the range
/// of amount, so a negative value is accepted and encodes in ten bytes.
/// </summary>
[ProtoContract(Name = @"RequestBalanceOperation")]
public class RequestBalanceOperation : IExtensible
{
  private long _amount;

  [ProtoMember(1, IsRequired = true, Name = @"amount", DataFormat = DataFormat.TwosComplement)]
  public long amount
  {
    get { return _amount; }
    set { _amount = value; }
  }
  private string _address_to;

  [ProtoMember(2, IsRequired = true, Name = @"address_to", DataFormat = DataFormat.Default)]
  public string address_to
  {
    get { return _address_to; }
    set { _address_to = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Declares no fields, so an instance serializes to zero bytes unless its extension object holds
/// fields from an earlier read; those fields are written back unchanged.
/// </summary>
[ProtoContract(Name = @"RequestLogout")]
public class RequestLogout : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Has the same empty shape as RequestLogout, so any content the peer sends is kept only as
/// extension data.
/// </summary>
[ProtoContract(Name = @"ResponseLogout")]
public class ResponseLogout : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Exposes no properties. Any fields present on the wire are read into extensionObject and can be
/// reached only through IExtensible.
/// </summary>
[ProtoContract(Name = @"ResponseRedirect")]
public class ResponseRedirect : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Has no declared members, so decoding it yields no user data as properties; any received fields
/// remain opaque extension data.
/// </summary>
[ProtoContract(Name = @"ResponseUserInfo")]
public class ResponseUserInfo : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Has the same empty shape as ResponseUserInfo. Re-serializing a decoded instance writes back
/// whatever extension data it retained.
/// </summary>
[ProtoContract(Name = @"ResponseChangeUserInfo")]
public class ResponseChangeUserInfo : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Declares no fields, so a new instance encodes to zero bytes.
/// </summary>
[ProtoContract(Name = @"RequestPutClientLogEntry")]
public class RequestPutClientLogEntry : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Has the same empty shape as the other field-less contracts here, with only the extension store
/// behind IExtensible.
/// </summary>
[ProtoContract(Name = @"ResponsePutClientLogEntry")]
public class ResponsePutClientLogEntry : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
