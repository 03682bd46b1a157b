/*
 * Defines protobuf-net message contracts for account data: the state of one account, a response
 * listing several accounts, operation log entries with the request and response that carry them,
 * and a request to create a demo user. Every class only holds data, and protobuf-net uses the
 * ProtoMember tags to encode and decode it. The numeric tag identifies each field on the wire, not
 * the property name or its place in the class. ResponseAccountInfo and ResponseOperationsLog carry
 * lists of AccountInfo and AccountLogEntryInfo, and RequestOperationsLog filters by the nested
 * AccountLogEntryInfo.AccountLogEntryType, so that enum is shared across messages. Each class
 * keeps an extension object so that fields it does not declare survive a read and a rewrite.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace com.solralio.tradeplatform.commons.protobufs
{
  /// <summary>
  /// Carries the state of one account. Members marked IsRequired are written on every
  /// serialization, even when zero or false. Optional members with a DefaultValue are skipped when
  /// they equal it, and on read they keep their field initializer.
  /// </summary>
  [ProtoContract(Name = @"AccountInfo")]
  public class AccountInfo : IExtensible
  { 
    /// <summary>
    /// TwosComplement writes a long as a plain varint, so small positive values take one or two
    /// bytes but any negative value takes ten.
    /// </summary>
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// The initializer equals the DefaultValue below, so an empty currency is never written, and a
    /// reader that gets no tag 2 ends up with the same empty string.
    /// </summary>
    private string _currency = "";
    [ProtoMember(2, IsRequired = false, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string currency
    {
      get { return _currency; }
      set { _currency = value; }
    }

    private long _equity;
    [ProtoMember(3, IsRequired = true, Name = @"equity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long equity
    {
      get { return _equity; }
      set { _equity = value; }
    }

    private long _leverage;
    [ProtoMember(4, IsRequired = true, Name = @"leverage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long leverage
    {
      get { return _leverage; }
      set { _leverage = value; }
    }

    private long _balance;
    [ProtoMember(5, IsRequired = true, Name = @"balance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long balance
    {
      get { return _balance; }
      set { _balance = value; }
    }

    /// <summary>
    /// margin, free_margin and margin_level are required like equity and balance, so each is
    /// written even when 0; nothing in this class derives one from another, so they arrive exactly
    /// as the sender set them.
    /// </summary>
    private long _margin;
    [ProtoMember(6, IsRequired = true, Name = @"margin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long margin
    {
      get { return _margin; }
      set { _margin = value; }
    }

    private long _free_margin;
    [ProtoMember(7, IsRequired = true, Name = @"free_margin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long free_margin
    {
      get { return _free_margin; }
      set { _free_margin = value; }
    }

    private long _margin_level;
    [ProtoMember(8, IsRequired = true, Name = @"margin_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long margin_level
    {
      get { return _margin_level; }
      set { _margin_level = value; }
    }

    /// <summary>
    /// Required bool, encoded as a varint 0 or 1 and always present in the output.
    /// </summary>
    private bool _demo;
    [ProtoMember(9, IsRequired = true, Name = @"demo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool demo
    {
      get { return _demo; }
      set { _demo = value; }
    }

    private bool _master_account = default(bool);
    [ProtoMember(11, IsRequired = false, Name = @"master_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool master_account
    {
      get { return _master_account; }
      set { _master_account = value; }
    }
    
    private SubAccountAllocationType _sub_account_allocation_type = SubAccountAllocationType.UNKNOWN;
    [ProtoMember(17, IsRequired = false, Name = @"sub_account_allocation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(SubAccountAllocationType.UNKNOWN)]
    public SubAccountAllocationType sub_account_allocation_type
    {
      get { return _sub_account_allocation_type; }
      set { _sub_account_allocation_type = value; }
    }

    /// <summary>
    /// Repeated field with no setter: the list is created once and is never null, callers fill it
    /// with Add, and protobuf-net appends decoded elements to this same instance. Without IsPacked
    /// each value is written as its own tag 20 entry, and an empty list writes nothing.
    /// </summary>
    private readonly List<SubAccountAllocationType> _available_sub_account_allocation_types = new List<SubAccountAllocationType>();
    [ProtoMember(20, Name = @"available_sub_account_allocation_types", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<SubAccountAllocationType> available_sub_account_allocation_types
    {
      get { return _available_sub_account_allocation_types; }
    }

    /// <summary>
    /// Declaration order (20, then 18, 19, 21) has no effect on encoding; only the tag numbers
    /// matter, so a new member needs a tag unused in this class, such as 28, wherever it is placed.
    /// </summary>
    private long _subaccount_percent_or_lot;
    [ProtoMember(18, IsRequired = false, Name = @"subaccount_percent_or_lot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long subaccount_percent_or_lot
    {
      get { return _subaccount_percent_or_lot; }
      set { _subaccount_percent_or_lot = value; }
    }

    /// <summary>
    /// _enabled starts true and its DefaultValue is also true, so only false is written. The two
    /// must change together: if the initializer became false while DefaultValue stayed true, a true
    /// value would be omitted and read back as false.
    /// </summary>
    private bool _enabled = true;
    [ProtoMember(19, IsRequired = false, Name = @"enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(true)]
    public bool enabled
    {
      get { return _enabled; }
      set { _enabled = value; }
    }

    /// <summary>
    /// These optional flags start false with a matching DefaultValue, so only true is written and
    /// false costs no bytes.
    /// </summary>
    private bool _precise_mode = default(bool);
    [ProtoMember(21, IsRequired = false, Name = @"precise_mode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool precise_mode
    {
      get { return _precise_mode; }
      set { _precise_mode = value; }
    }

    private bool _enforce_full_allocation = default(bool);
    [ProtoMember(22, IsRequired = false, Name = @"enforce_full_allocation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool enforce_full_allocation
    {
      get { return _enforce_full_allocation; }
      set { _enforce_full_allocation = value; }
    }
    
    private bool _prohibit_sub_account_close_positions = default(bool);
    [ProtoMember(23, IsRequired = false, Name = @"prohibit_sub_account_close_positions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool prohibit_sub_account_close_positions
    {
      get { return _prohibit_sub_account_close_positions; }
      set { _prohibit_sub_account_close_positions = value; }
    }
    
    private string _description = "";
    [ProtoMember(12, IsRequired = false, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string description
    {
      get { return _description; }
      set { _description = value; }
    }
    
    private long _credit = default(long);
    [ProtoMember(13, IsRequired = false, Name = @"credit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long credit
    {
      get { return _credit; }
      set { _credit = value; }
    }
    
    private bool _account_readonly = default(bool);
    [ProtoMember(14, IsRequired = false, Name = @"account_readonly", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool account_readonly
    {
      get { return _account_readonly; }
      set { _account_readonly = value; }
    }
    
    /// <summary>
    /// Same true default as enabled, and the same rule applies: initializer and DefaultValue must
    /// stay equal.
    /// </summary>
    private bool _enable_trailing_stops = true;
    [ProtoMember(15, IsRequired = false, Name = @"enable_trailing_stops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(true)]
    public bool enable_trailing_stops
    {
      get { return _enable_trailing_stops; }
      set { _enable_trailing_stops = value; }
    }

    private bool _enable_expiration_pending_orders = default(bool);
    [ProtoMember(16, IsRequired = false, Name = @"enable_expiration_pending_orders", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool enable_expiration_pending_orders
    {
      get { return _enable_expiration_pending_orders; }
      set { _enable_expiration_pending_orders = value; }
    }

    private string _payment_address = "";
    [ProtoMember(24, IsRequired = false, Name = @"payment_address", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string payment_address
    {
      get { return _payment_address; }
      set { _payment_address = value; }
    }
    /// <summary>
    /// A value of 0 is not written, so code reading currencyMultiplier cannot tell an unset value
    /// from an explicit 0; the same holds for moneyPrecision below.
    /// </summary>
    private long _currencyMultiplier = default(long);
    [ProtoMember(25, IsRequired = false, Name = @"currencyMultiplier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long currencyMultiplier
    {
      get { return _currencyMultiplier; }
      set { _currencyMultiplier = value; }
    }
    private long _moneyPrecision = default(long);
    [ProtoMember(26, IsRequired = false, Name = @"moneyPrecision", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long moneyPrecision
    {
      get { return _moneyPrecision; }
      set { _moneyPrecision = value; }
    }
    
    /// <summary>
    /// Tag 27 here, while RequestCreateDemouser carries a field of the same name as tag 12; tags
    /// belong to each message, so the two need not match.
    /// </summary>
    private string _extra_code = "";
    [ProtoMember(27, IsRequired = false, Name = @"extra_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string extra_code
    {
      get { return _extra_code; }
      set { _extra_code = value; }
    }

    /// <summary>
    /// Tag 10 is declared last but is still required. The backing field starts at 0, which names no
    /// MarginState member, so an instance whose margin_state was never assigned holds a value
    /// outside OK, MARGIN_CALL and STOP_OUT.
    /// </summary>
    private MarginState _margin_state;
    [ProtoMember(10, IsRequired = true, Name = @"margin_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MarginState margin_state
    {
      get { return _margin_state; }
      set { _margin_state = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare, so they can be
    /// written back unchanged; protobuf-net reaches it only through GetExtensionObject.
    /// </summary>
    private IExtension extensionObject;

    /// <summary>
    /// Wire values start at 1 and are taken from ProtoEnum Value, not from member order.
    /// </summary>
    [ProtoContract(Name = @"MarginState")]
    public enum MarginState
    { 
            
      [ProtoEnum(Name = @"OK", Value = 1)]
      OK = 1,

      [ProtoEnum(Name = @"MARGIN_CALL", Value = 2)]
      MARGIN_CALL = 2,

      [ProtoEnum(Name = @"STOP_OUT", Value = 3)]
      STOP_OUT = 3
    }

    /// <summary>
    /// Explicit IExtensible member. Extensible.GetExtensionObject creates the backing extension
    /// when createIfMissing is true; otherwise it leaves the field as it is, so an instance that
    /// never met an unknown field can keep it null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Wraps any number of AccountInfo entries as repeated tag 1, each written as a length-prefixed
  /// sub-message. With an empty list and no extension data the message encodes to zero bytes.
  /// </summary>
  [ProtoContract(Name = @"ResponseAccountInfo")]
  public class ResponseAccountInfo : IExtensible
  { 
    private readonly List<AccountInfo> _accounts_info = new List<AccountInfo>();
    [ProtoMember(1, Name = @"accounts_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AccountInfo> accounts_info
    {
      get { return _accounts_info; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  
  /// <summary>
  /// One entry of an account's operation log. Identifier, balance, timestamp and operation type are
  /// required and always sent; the remaining members are optional details.
  /// </summary>
  [ProtoContract(Name = @"AccountLogEntryInfo")]
  public class AccountLogEntryInfo : IExtensible
  { 
    private long _entry_id;
    [ProtoMember(1, IsRequired = true, Name = @"entry_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long entry_id
    {
      get { return _entry_id; }
      set { _entry_id = value; }
    }

    private long _balance;
    [ProtoMember(2, IsRequired = true, Name = @"balance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long balance
    {
      get { return _balance; }
      set { _balance = value; }
    }

    private long _timestamp;
    [ProtoMember(3, IsRequired = true, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    
    /// <summary>
    /// Starts at 0, which is not an AccountLogEntryType member, until assigned.
    /// </summary>
    private AccountLogEntryType _operation_type;
    [ProtoMember(4, IsRequired = true, Name = @"operation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public AccountLogEntryType operation_type
    {
      get { return _operation_type; }
      set { _operation_type = value; }
    }
    
    /// <summary>
    /// Zero matches the DefaultValue and is not written, so an entry with no balance change and one
    /// whose change was never set look the same to a reader.
    /// </summary>
    private long _balance_change;
    [ProtoMember(5, IsRequired = false, Name = @"balance_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long balance_change
    {
      get { return _balance_change; }
      set { _balance_change = value; }
    }
    
    /// <summary>
    /// Each optional sub-message starts null and is left out of the output while null; a reader
    /// gets null for any that was not sent.
    /// </summary>
    private ResponseOpenOrder _response_open_order = null;
    [ProtoMember(6, IsRequired = false, Name = @"response_open_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResponseOpenOrder response_open_order
    {
      get { return _response_open_order; }
      set { _response_open_order = value; }
    }
    
    private ResponseCloseOrder _response_close_order = null;
    [ProtoMember(7, IsRequired = false, Name = @"response_close_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResponseCloseOrder response_close_order
    {
      get { return _response_close_order; }
      set { _response_close_order = value; }
    }
    
    private ResponseUpdatePositionOrder _response_update_position_order = null;
    [ProtoMember(8, IsRequired = false, Name = @"response_update_position_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResponseUpdatePositionOrder response_update_position_order
    {
      get { return _response_update_position_order; }
      set { _response_update_position_order = value; }
    }
    
    private PendingOrder _pending_order = null;
    [ProtoMember(9, IsRequired = false, Name = @"pending_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PendingOrder pending_order
    {
      get { return _pending_order; }
      set { _pending_order = value; }
    }

    /// <summary>
    /// Tag 13 is declared ahead of tag 10 with no effect on the encoding.
    /// </summary>
    private string _client_log_entry_type_override = "";
    [ProtoMember(13, IsRequired = false, Name = @"client_log_entry_type_override", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string client_log_entry_type_override
    {
      get { return _client_log_entry_type_override; }
      set { _client_log_entry_type_override = value; }
    }

    private string _client_log_entry = "";
    [ProtoMember(10, IsRequired = false, Name = @"client_log_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string client_log_entry
    {
      get { return _client_log_entry; }
      set { _client_log_entry = value; }
    }
    
    private ResponseBinaryOptionsOpenPosition _response_binary_options_open_position = null;
    [ProtoMember(11, IsRequired = false, Name = @"response_binary_options_open_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResponseBinaryOptionsOpenPosition response_binary_options_open_position
    {
      get { return _response_binary_options_open_position; }
      set { _response_binary_options_open_position = value; }
    }
    
    private BinaryOptionsPositionInfo _binary_options_closed_position = null;
    [ProtoMember(12, IsRequired = false, Name = @"binary_options_closed_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BinaryOptionsPositionInfo binary_options_closed_position
    {
      get { return _binary_options_closed_position; }
      set { _binary_options_closed_position = value; }
    }
    
    private IExtension extensionObject;

    /// <summary>
    /// UPDATE_PENDING_ORDER (8) is listed before REMOVE_PENDING_ORDER (7), and the values jump from
    /// 9 to 16. The wire carries these numbers, so reordering members is harmless, but renumbering
    /// any of them changes how existing messages decode.
    /// </summary>
    [ProtoContract(Name = @"AccountLogEntryType")]
    public enum AccountLogEntryType
    { 
            
      [ProtoEnum(Name = @"DEPOSIT", Value = 1)]
      DEPOSIT = 1,

      [ProtoEnum(Name = @"OPEN_ORDER", Value = 2)]
      OPEN_ORDER = 2,

      [ProtoEnum(Name = @"CLOSE_ORDER", Value = 3)]
      CLOSE_ORDER = 3,

      [ProtoEnum(Name = @"PARTIAL_CLOSE_ORDER", Value = 4)]
      PARTIAL_CLOSE_ORDER = 4,

      [ProtoEnum(Name = @"UPDATE_ORDER", Value = 5)]
      UPDATE_ORDER = 5,

      [ProtoEnum(Name = @"PENDING_ORDER", Value = 6)]
      PENDING_ORDER = 6,
            
      [ProtoEnum(Name = @"UPDATE_PENDING_ORDER", Value = 8)]
      UPDATE_PENDING_ORDER = 8,

      [ProtoEnum(Name = @"REMOVE_PENDING_ORDER", Value = 7)]
      REMOVE_PENDING_ORDER = 7,

      [ProtoEnum(Name = @"CLIENT_LOG_ENTRY", Value = 9)]
      CLIENT_LOG_ENTRY = 9,

      [ProtoEnum(Name = @"BINARY_OPTIONS_OPEN_ORDER", Value = 16)]
      BINARY_OPTIONS_OPEN_ORDER = 16,

      [ProtoEnum(Name = @"BINARY_OPTIONS_CLOSE_ORDER", Value = 17)]
      BINARY_OPTIONS_CLOSE_ORDER = 17
    }

    /// <summary>
    /// Same lazy extension pattern as AccountInfo.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Query for log entries. count is always sent; the timestamps are sent only when nonzero;
  /// include_filter lists AccountLogEntryType values, each as its own tag 5 entry.
  /// </summary>
  [ProtoContract(Name = @"RequestOperationsLog")]
  public class RequestOperationsLog : IExtensible
  { 
    private long _count;
    [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long count
    {
      get { return _count; }
      set { _count = value; }
    }

    /// <summary>
    /// A 0 here is never written, so the receiver cannot tell a bound of 0 from no bound at all;
    /// stop_timestamp behaves the same.
    /// </summary>
    private long _start_timestamp = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"start_timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long start_timestamp
    {
      get { return _start_timestamp; }
      set { _start_timestamp = value; }
    }

    private long _stop_timestamp = default(long);
    [ProtoMember(4, IsRequired = false, Name = @"stop_timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long stop_timestamp
    {
      get { return _stop_timestamp; }
      set { _stop_timestamp = value; }
    }

    /// <summary>
    /// Uses the enum nested in AccountLogEntryInfo. The list is never null, and an empty list
    /// writes nothing, which on the wire looks the same as an absent filter.
    /// </summary>
    private readonly List<AccountLogEntryInfo.AccountLogEntryType> _include_filter = new List<AccountLogEntryInfo.AccountLogEntryType>();
    [ProtoMember(5, Name = @"include_filter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<AccountLogEntryInfo.AccountLogEntryType> include_filter
    {
      get { return _include_filter; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Returns log entries as repeated tag 1 sub-messages, in the order they were added to the list.
  /// </summary>
  [ProtoContract(Name = @"ResponseOperationsLog")]
  public class ResponseOperationsLog : IExtensible
  { 
    private readonly List<AccountLogEntryInfo> _operations_log = new List<AccountLogEntryInfo>();
    [ProtoMember(1, Name = @"operations_log", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AccountLogEntryInfo> operations_log
    {
      get { return _operations_log; }
    }

    /// <summary>
    /// An account_id of 0 is not written and reads back as 0.
    /// </summary>
    private long _account_id = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"account_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long account_id
    {
      get { return _account_id; }
      set { _account_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Request to create a demo user. login, password and email are required and have no initializer,
  /// so they start null, while the optional strings start empty to match their DefaultValue.
  /// </summary>
  [ProtoContract(Name = @"RequestCreateDemouser")]
  public class RequestCreateDemouser : IExtensible
  { 
    private string _login;
    [ProtoMember(1, IsRequired = true, Name = @"login", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string login
    {
      get { return _login; }
      set { _login = value; }
    }

    private string _password;
    [ProtoMember(2, IsRequired = true, Name = @"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
    
    private string _email;
    [ProtoMember(3, IsRequired = true, Name = @"email", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string email
    {
      get { return _email; }
      set { _email = value; }
    }

    private string _mt4Group_hint = "";
    [ProtoMember(4, IsRequired = false, Name = @"mt4Group_hint", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mt4Group_hint
    {
      get { return _mt4Group_hint; }
      set { _mt4Group_hint = value; }
    }

    private string _group_subs_hint = "";
    [ProtoMember(13, IsRequired = false, Name = @"group_subs_hint", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string group_subs_hint
    {
      get { return _group_subs_hint; }
      set { _group_subs_hint = value; }
    }

    private bool _mat_account = default(bool);
    [ProtoMember(10, IsRequired = false, Name = @"mat_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool mat_account
    {
      get { return _mat_account; }
      set { _mat_account = value; }
    }
    private string _client_connection_string = "";
    [ProtoMember(11, IsRequired = false, Name = @"client_connection_string", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string client_connection_string
    {
      get { return _client_connection_string; }
      set { _client_connection_string = value; }
    }

    /// <summary>
    /// The explicit 0L initializer matches DefaultValue(default(long)), so a deposit of 0 is not
    /// sent; leverage below follows the same rule.
    /// </summary>
    private long _initial_deposit = 0L;
    [ProtoMember(7, IsRequired = false, Name = @"initial_deposit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long initial_deposit
    {
      get { return _initial_deposit; }
      set { _initial_deposit = value; }
    }

    private long _leverage = 0L;
    [ProtoMember(8, IsRequired = false, Name = @"leverage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long leverage
    {
      get { return _leverage; }
      set { _leverage = value; }
    }
    /// <summary>
    /// Tag 9 here, while currency is tag 2 in AccountInfo; each message numbers its own fields.
    /// </summary>
    private string _currency = "";
    [ProtoMember(9, IsRequired = false, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string currency
    {
      get { return _currency; }
      set { _currency = value; }
    }
    private string _extra_code = "";
    [ProtoMember(12, IsRequired = false, Name = @"extra_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string extra_code
    {
      get { return _extra_code; }
      set { _extra_code = value; }
    }
    private IExtension extensionObject;
    
    /// <summary>
    /// Same lazy extension pattern as the other messages in this namespace.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
