// The server's .proto files are not in the tree: the field numbers and enum values below are
// chosen by this project (see README).
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace com.solralio.tradeplatform.commons.protobufs
{
/// <summary>
/// A protobuf-net contract whose only member is a list. The getter-only property returns the one
/// list made with the object, so deserializing appends the received entries to it rather than
/// replacing it. An empty list writes no field 1 at all.
/// </summary>
[ProtoContract(Name = @"ResponseListSubAccounts")]
public class ResponseListSubAccounts : IExtensible
{
  private readonly List<AccountInfo> _accounts_info = new List<AccountInfo>();

  [ProtoMember(1, Name = @"accounts_info", DataFormat = DataFormat.Default)]
  public List<AccountInfo> accounts_info
  {
    get { return _accounts_info; }
  }
  /// <summary>
  /// Stays null until protobuf-net asks for it with createIfMissing true, which happens when
  /// received data holds field numbers this class does not declare; those bytes are kept here and
  /// written back when the object is serialized again.
  /// </summary>
  private IExtension extensionObject;

  /// <summary>
  /// This is an explicit interface implementation, so the extension object is reached only through
  /// IExtensible and does not appear among the message's public members.
  /// </summary>
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Four required scalar settings come first, then a repeated list of per-sub-account rows.
/// IsRequired makes protobuf-net write fields 1 to 4 on every serialization, even when they hold
/// false or the enum's zero value, instead of leaving them out as defaults.
/// </summary>
[ProtoContract(Name = @"RequestUpdateAllocationAndSubAccounts")]
public class RequestUpdateAllocationAndSubAccounts : IExtensible
{
  private SubAccountAllocationType _allocation_type;

  /// <summary>
  /// TwosComplement writes the enum's numeric value as a plain varint.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name = @"allocation_type", DataFormat = DataFormat.TwosComplement)]
  public SubAccountAllocationType allocation_type
  {
    get { return _allocation_type; }
    set { _allocation_type = value; }
  }
  private bool _precise_mode;

  /// <summary>
  /// An instance built without setting this sends false, since the backing field starts at false
  /// and the required field is always written.
  /// </summary>
  [ProtoMember(2, IsRequired = true, Name = @"precise_mode", DataFormat = DataFormat.Default)]
  public bool precise_mode
  {
    get { return _precise_mode; }
    set { _precise_mode = value; }
  }
  private bool _enforce_full_allocation;

  [ProtoMember(3, IsRequired = true, Name = @"enforce_full_allocation", DataFormat = DataFormat.Default)]
  public bool enforce_full_allocation
  {
    get { return _enforce_full_allocation; }
    set { _enforce_full_allocation = value; }
  }
  private bool _prohibit_sub_account_close_positions;

  [ProtoMember(4, IsRequired = true, Name = @"prohibit_sub_account_close_positions", DataFormat = DataFormat.Default)]
  public bool prohibit_sub_account_close_positions
  {
    get { return _prohibit_sub_account_close_positions; }
    set { _prohibit_sub_account_close_positions = value; }
  }
  /// <summary>
  /// Read-only and created with the object: callers add SubAccountUpdate rows to it rather than
  /// assigning a new list, and each row is written as its own field 5 entry in list order.
  /// </summary>
  private readonly List<SubAccountUpdate> _sub_accounts = new List<SubAccountUpdate>();

  [ProtoMember(5, Name = @"sub_accounts", DataFormat = DataFormat.Default)]
  public List<SubAccountUpdate> sub_accounts
  {
    get { return _sub_accounts; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// Nested in C#, so code names it RequestUpdateAllocationAndSubAccounts.SubAccountUpdate, while
  /// its contract name is plain SubAccountUpdate. All three fields are required and written even
  /// when they hold zero or false.
  /// </summary>
  [ProtoContract(Name = @"SubAccountUpdate")]
  public class SubAccountUpdate : IExtensible
  {
    private long _account_id;

    [ProtoMember(1, IsRequired = true, Name = @"account_id", DataFormat = DataFormat.TwosComplement)]
    public long account_id
    {
      get { return _account_id; }
      set { _account_id = value; }
    }
    private bool _enabled;

    [ProtoMember(2, IsRequired = true, Name = @"enabled", DataFormat = DataFormat.Default)]
    public bool enabled
    {
      get { return _enabled; }
      set { _enabled = value; }
    }
    private long _subaccount_percent_or_lot;

    /// <summary>
    /// TwosComplement encodes a negative value as a ten-byte varint. The class applies no range
    /// check, so any long set here is sent as it is.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"subaccount_percent_or_lot", DataFormat = DataFormat.TwosComplement)]
    public long subaccount_percent_or_lot
    {
      get { return _subaccount_percent_or_lot; }
      set { _subaccount_percent_or_lot = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

[ProtoContract(Name = @"ResponseUpdateAllocationAndSubAccounts")]
public class ResponseUpdateAllocationAndSubAccounts : IExtensible
{
  private UpdateAllocationResponseType _type;

  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public UpdateAllocationResponseType type
  {
    get { return _type; }
    set { _type = value; }
  }
  /// <summary>
  /// Starts as the empty string, matching DefaultValue, so protobuf-net leaves field 2 out when no
  /// message is set. A response that lacks the field reads back as an empty string rather than
  /// null, because the initializer has already run.
  /// </summary>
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
  /// Nested, so code refers to it as
  /// ResponseUpdateAllocationAndSubAccounts.UpdateAllocationResponseType. Each ProtoEnum Value
  /// equals the C# value, so the wire number and a cast to int agree: OK is 2, and no member has
  /// the value 1.
  /// </summary>
  [ProtoContract(Name = @"UpdateAllocationResponseType")]
  public enum UpdateAllocationResponseType
  {
    [ProtoEnum(Name = @"ERROR", Value = 0)]
    ERROR = 0,
    [ProtoEnum(Name = @"OK", Value = 2)]
    OK = 2
  }
}

/// <summary>
/// Three required longs, each written on every send even when it is 0. The class holds no rule
/// tying the two timestamps or the count together; values go out exactly as set.
/// </summary>
[ProtoContract(Name = @"RequestListMatLog")]
public class RequestListMatLog : IExtensible
{
  private long _start_timestamp;

  [ProtoMember(1, IsRequired = true, Name = @"start_timestamp", DataFormat = DataFormat.TwosComplement)]
  public long start_timestamp
  {
    get { return _start_timestamp; }
    set { _start_timestamp = value; }
  }
  private long _stop_timestamp;

  [ProtoMember(2, IsRequired = true, Name = @"stop_timestamp", DataFormat = DataFormat.TwosComplement)]
  public long stop_timestamp
  {
    get { return _stop_timestamp; }
    set { _stop_timestamp = value; }
  }
  private long _count;

  [ProtoMember(3, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
  public long count
  {
    get { return _count; }
    set { _count = value; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Entries arrive as repeated field 1 and are appended, in wire order, to the list created with the
/// object. The getter-only property means the list can be filled but not swapped.
/// </summary>
[ProtoContract(Name = @"ResponseListMatLog")]
public class ResponseListMatLog : IExtensible
{
  private readonly List<MatLogEntry> _entries = new List<MatLogEntry>();

  [ProtoMember(1, Name = @"entries", DataFormat = DataFormat.Default)]
  public List<MatLogEntry> entries
  {
    get { return _entries; }
  }
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// Nested, so code names it ResponseListMatLog.MatLogEntry. Here message starts as null rather
  /// than as an empty string, unlike error_message in the update response.
  /// </summary>
  [ProtoContract(Name = @"MatLogEntry")]
  public class MatLogEntry : IExtensible
  {
    private long _id;

    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _timestamp;

    [ProtoMember(2, IsRequired = true, Name = @"timestamp", DataFormat = DataFormat.TwosComplement)]
    public long timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private string _message;

    [ProtoMember(3, IsRequired = true, Name = @"message", DataFormat = DataFormat.Default)]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

/// <summary>
/// Has no declared fields, so on its own it serializes to zero bytes. Any fields a peer sends are
/// kept only in the extension object and written back out unchanged; the same holds for each
/// field-less contract that follows.
/// </summary>
[ProtoContract(Name = @"RequestCreateSubAccount")]
public class RequestCreateSubAccount : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[ProtoContract(Name = @"ResponseCreateSubAccount")]
public class ResponseCreateSubAccount : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[ProtoContract(Name = @"RequestUpdateSubAccount")]
public class RequestUpdateSubAccount : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[ProtoContract(Name = @"ResponseUpdateSubAccount")]
public class ResponseUpdateSubAccount : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[ProtoContract(Name = @"RequestDepositSubAccount")]
public class RequestDepositSubAccount : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[ProtoContract(Name = @"ResponseDepositSubAccount")]
public class ResponseDepositSubAccount : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[ProtoContract(Name = @"RequestDeleteSubAccount")]
public class RequestDeleteSubAccount : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[ProtoContract(Name = @"ResponseDeleteSubAccount")]
public class ResponseDeleteSubAccount : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[ProtoContract(Name = @"ResponseListSubAccountPositions")]
public class ResponseListSubAccountPositions : IExtensible
{
  private IExtension extensionObject;

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
