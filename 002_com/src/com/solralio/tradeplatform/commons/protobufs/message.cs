/*
 * Maps a server reply envelope, its nested error record, a user-profile record and a request that
 * carries that profile onto Protocol Buffers messages through protobuf-net attributes, so that
 * protobuf-net can turn them into bytes and back. Response carries a request id, a required
 * response type, an optional session id and one optional nested message field per reply kind, each
 * under its own field number. The classes hold no logic beyond plain get and set accessors over
 * private fields. Each class also keeps a private extension slot, reached by protobuf-net through
 * IExtensible, that holds field numbers the class does not declare.
 */
namespace com.solralio.tradeplatform.commons.protobufs
{
  /// <summary>
  /// The contract name Response is the name protobuf-net uses for this message in schemas. On the
  /// wire only field numbers and wire types appear, so renaming the class or its properties leaves
  /// the bytes unchanged. Changing any tag number does change them, and breaks exchange with peers
  /// that still use the old number.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through a parameterless constructor when it deserializes, so
    /// removing this constructor, or keeping only constructors with parameters, would stop Response
    /// from being read back. Every field starts at its C# default, except on_behalf_of_session_id,
    /// which starts as an empty string.
    /// </summary>
    public Response() {}
    
    /// <summary>
    /// Holds the id carried in field 1. It starts at zero, and zero is also the declared default,
    /// so an id of zero is not written. A message without field 1 also reads back as zero, so zero
    /// and absence cannot be told apart.
    /// </summary>
    private long _request_id;
    /// <summary>
    /// TwosComplement writes the long as a plain varint rather than ZigZag. A request_id of 5
    /// becomes key byte 0x08 (field 1 shifted left three, wire type 0) followed by 0x05, while -1
    /// is sign-extended to 64 bits and takes ten bytes instead of one. Switching this to ZigZag
    /// would change the bytes for every value and break existing peers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"request_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long request_id
    {
      get { return _request_id; }
      set { _request_id = value; }
    }
    /// <summary>
    /// response_type is the only required member of Response, so it is written even when it holds
    /// the enum's zero member. The class itself does not check that the payload field that is set
    /// below matches this type.
    /// </summary>
    private global::com.solralio.tradeplatform.commons.protobufs.RequestResponseType _response_type;
    /// <summary>
    /// Encoded as a varint under field 2: key byte 0x10, then the enum's numeric value, so an enum
    /// member numbered 3 goes out as 0x10 0x03. Renumbering the members of RequestResponseType
    /// changes what existing peers read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"response_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::com.solralio.tradeplatform.commons.protobufs.RequestResponseType response_type
    {
      get { return _response_type; }
      set { _response_type = value; }
    }
    /// <summary>
    /// Starts as an empty string that equals its declared default. An untouched instance therefore
    /// writes nothing for field 3, and a message without field 3 still reads back as an empty
    /// string rather than null.
    /// </summary>
    private string _on_behalf_of_session_id = "";
    /// <summary>
    /// Written as a length-delimited UTF-8 string: key byte 0x1A (field 3, wire type 2), then the
    /// byte length, then the bytes. A two-character ASCII id therefore takes four bytes in all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"on_behalf_of_session_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string on_behalf_of_session_id
    {
      get { return _on_behalf_of_session_id; }
      set { _on_behalf_of_session_id = value; }
    }
    /// <summary>
    /// From here on every member is an optional nested message with a null default. A null field is
    /// skipped when writing, and a message that lacks the field leaves it null after reading.
    /// Nothing in the class limits how many of these are set at once, so several can travel
    /// together in one Response.
    /// </summary>
    private global::com.solralio.tradeplatform.commons.protobufs.Response.ResponseError _response_error;
    /// <summary>
    /// Field 100 is written length-prefixed. Its key is 100 shifted left three plus wire type 2,
    /// which is 802, and that needs two varint bytes, 0xA2 0x06, before the nested ResponseError's
    /// length and bytes. Every tag from 16 through 2047 takes two key bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"response_error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.Response.ResponseError response_error
    {
      get { return _response_error; }
      set { _response_error = value; }
    }
    /// <summary>
    /// Field numbers here mostly step by hundreds per reply kind (200, 300, 400 and so on). Any new
    /// member needs a tag not already used in this class, or two properties would claim the same
    /// field.
    /// </summary>
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseUserInfo _response_user_info;
    [global::ProtoBuf.ProtoMember(200, IsRequired = false, Name=@"response_user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseUserInfo response_user_info
    {
      get { return _response_user_info; }
      set { _response_user_info = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseChangeUserInfo _response_change_user_info;
    [global::ProtoBuf.ProtoMember(300, IsRequired = false, Name=@"response_change_user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseChangeUserInfo response_change_user_info
    {
      get { return _response_change_user_info; }
      set { _response_change_user_info = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseAccountInfo _response_account_info;
    [global::ProtoBuf.ProtoMember(400, IsRequired = false, Name=@"response_account_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseAccountInfo response_account_info
    {
      get { return _response_account_info; }
      set { _response_account_info = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseCurrencyInfo _response_currency_info;
    [global::ProtoBuf.ProtoMember(500, IsRequired = false, Name=@"response_currency_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseCurrencyInfo response_currency_info
    {
      get { return _response_currency_info; }
      set { _response_currency_info = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseInstrumentInfo _response_instrument_info;
    [global::ProtoBuf.ProtoMember(600, IsRequired = false, Name=@"response_instrument_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseInstrumentInfo response_instrument_info
    {
      get { return _response_instrument_info; }
      set { _response_instrument_info = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseQuotationHistory _response_quotation_history;
    [global::ProtoBuf.ProtoMember(700, IsRequired = false, Name=@"response_quotation_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseQuotationHistory response_quotation_history
    {
      get { return _response_quotation_history; }
      set { _response_quotation_history = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponsePositionInfo _response_position_info;
    [global::ProtoBuf.ProtoMember(800, IsRequired = false, Name=@"response_position_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponsePositionInfo response_position_info
    {
      get { return _response_position_info; }
      set { _response_position_info = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseListSubPositions _response_list_sub_positions;
    /// <summary>
    /// Field 801 sits right next to 800, in the gap after response_position_info. It is an
    /// independent field, so setting one of the two neither sets nor clears the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(801, IsRequired = false, Name=@"response_list_sub_positions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseListSubPositions response_list_sub_positions
    {
      get { return _response_list_sub_positions; }
      set { _response_list_sub_positions = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseOpenOrder _response_open_order;
    [global::ProtoBuf.ProtoMember(900, IsRequired = false, Name=@"response_open_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseOpenOrder response_open_order
    {
      get { return _response_open_order; }
      set { _response_open_order = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseCloseOrder _response_close_order;
    [global::ProtoBuf.ProtoMember(1000, IsRequired = false, Name=@"response_close_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseCloseOrder response_close_order
    {
      get { return _response_close_order; }
      set { _response_close_order = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponsePendingOrder _response_pending_order;
    [global::ProtoBuf.ProtoMember(2000, IsRequired = false, Name=@"response_pending_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponsePendingOrder response_pending_order
    {
      get { return _response_pending_order; }
      set { _response_pending_order = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseUpdatePendingOrder _response_update_pending_order;
    /// <summary>
    /// Declaration order does not follow tag order here: 2300 comes before 2100 and 2200, and 1900
    /// follows them. Only the tag numbers identify fields on the wire, so moving a property within
    /// the class leaves each field's encoding the same, while editing a number changes it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2300, IsRequired = false, Name=@"response_update_pending_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseUpdatePendingOrder response_update_pending_order
    {
      get { return _response_update_pending_order; }
      set { _response_update_pending_order = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseRemovePendingOrder _response_remove_pending_order;
    [global::ProtoBuf.ProtoMember(2100, IsRequired = false, Name=@"response_remove_pending_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseRemovePendingOrder response_remove_pending_order
    {
      get { return _response_remove_pending_order; }
      set { _response_remove_pending_order = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseListPendingOrders _response_list_pending_orders;
    [global::ProtoBuf.ProtoMember(2200, IsRequired = false, Name=@"response_list_pending_orders", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseListPendingOrders response_list_pending_orders
    {
      get { return _response_list_pending_orders; }
      set { _response_list_pending_orders = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseUpdatePositionOrder _response_update_position_order;
    /// <summary>
    /// Tag 1900 falls among the two-byte keys, like every tag up to 2047. Its neighbours 2100, 2200
    /// and 2300 already need three key bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1900, IsRequired = false, Name=@"response_update_position_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseUpdatePositionOrder response_update_position_order
    {
      get { return _response_update_position_order; }
      set { _response_update_position_order = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseRedirect _response_redirect;
    [global::ProtoBuf.ProtoMember(1100, IsRequired = false, Name=@"response_redirect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseRedirect response_redirect
    {
      get { return _response_redirect; }
      set { _response_redirect = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseAuthenticate _response_authenticate;
    /// <summary>
    /// ResponseAuthenticate appears under two tags, 1200 here and 3200 in
    /// response_on_behalf_authenticate. A reader tells the two apart only by field number, since
    /// the nested bytes have the same shape.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1200, IsRequired = false, Name=@"response_authenticate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseAuthenticate response_authenticate
    {
      get { return _response_authenticate; }
      set { _response_authenticate = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseTick _response_tick;
    [global::ProtoBuf.ProtoMember(1300, IsRequired = false, Name=@"response_tick", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseTick response_tick
    {
      get { return _response_tick; }
      set { _response_tick = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseOperationsLog _response_operations_log;
    [global::ProtoBuf.ProtoMember(1400, IsRequired = false, Name=@"response_operations_log", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseOperationsLog response_operations_log
    {
      get { return _response_operations_log; }
      set { _response_operations_log = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseListClobItems _response_list_clob_items;
    [global::ProtoBuf.ProtoMember(1500, IsRequired = false, Name=@"response_list_clob_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseListClobItems response_list_clob_items
    {
      get { return _response_list_clob_items; }
      set { _response_list_clob_items = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseLoadClobItem _response_load_clob_item;
    [global::ProtoBuf.ProtoMember(1600, IsRequired = false, Name=@"response_load_clob_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseLoadClobItem response_load_clob_item
    {
      get { return _response_load_clob_item; }
      set { _response_load_clob_item = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseSaveClobItem _response_save_clob_item;
    [global::ProtoBuf.ProtoMember(1700, IsRequired = false, Name=@"response_save_clob_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseSaveClobItem response_save_clob_item
    {
      get { return _response_save_clob_item; }
      set { _response_save_clob_item = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseDeleteClobItem _response_delete_clob_item;
    [global::ProtoBuf.ProtoMember(1800, IsRequired = false, Name=@"response_delete_clob_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseDeleteClobItem response_delete_clob_item
    {
      get { return _response_delete_clob_item; }
      set { _response_delete_clob_item = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseCreateDemouser _response_create_demo_user;
    [global::ProtoBuf.ProtoMember(2400, IsRequired = false, Name=@"response_create_demo_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseCreateDemouser response_create_demo_user
    {
      get { return _response_create_demo_user; }
      set { _response_create_demo_user = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponsePutClientLogEntry _response_put_client_log_entry;
    [global::ProtoBuf.ProtoMember(2500, IsRequired = false, Name=@"response_put_client_log_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponsePutClientLogEntry response_put_client_log_entry
    {
      get { return _response_put_client_log_entry; }
      set { _response_put_client_log_entry = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseCreateSubAccount _response_create_sub_account;
    [global::ProtoBuf.ProtoMember(2600, IsRequired = false, Name=@"response_create_sub_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseCreateSubAccount response_create_sub_account
    {
      get { return _response_create_sub_account; }
      set { _response_create_sub_account = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseUpdateSubAccount _response_update_sub_account;
    [global::ProtoBuf.ProtoMember(2700, IsRequired = false, Name=@"response_update_sub_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseUpdateSubAccount response_update_sub_account
    {
      get { return _response_update_sub_account; }
      set { _response_update_sub_account = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseDepositSubAccount _response_deposit_sub_account;
    [global::ProtoBuf.ProtoMember(2800, IsRequired = false, Name=@"response_deposit_sub_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseDepositSubAccount response_deposit_sub_account
    {
      get { return _response_deposit_sub_account; }
      set { _response_deposit_sub_account = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseDeleteSubAccount _response_delete_sub_account;
    [global::ProtoBuf.ProtoMember(2900, IsRequired = false, Name=@"response_delete_sub_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseDeleteSubAccount response_delete_sub_account
    {
      get { return _response_delete_sub_account; }
      set { _response_delete_sub_account = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseListSubAccounts _response_list_sub_accounts;
    [global::ProtoBuf.ProtoMember(3000, IsRequired = false, Name=@"response_list_sub_accounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseListSubAccounts response_list_sub_accounts
    {
      get { return _response_list_sub_accounts; }
      set { _response_list_sub_accounts = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseListSubAccountPositions _response_list_sub_account_positions;
    [global::ProtoBuf.ProtoMember(3100, IsRequired = false, Name=@"response_list_sub_account_positions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseListSubAccountPositions response_list_sub_account_positions
    {
      get { return _response_list_sub_account_positions; }
      set { _response_list_sub_account_positions = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseAuthenticate _response_on_behalf_authenticate;
    /// <summary>
    /// Same nested type as field 1200, but under its own number. A reply can carry both, and each
    /// one deserializes into its own property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3200, IsRequired = false, Name=@"response_on_behalf_authenticate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseAuthenticate response_on_behalf_authenticate
    {
      get { return _response_on_behalf_authenticate; }
      set { _response_on_behalf_authenticate = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseCreateDemouser _response_on_behalf_create_demo_user;
    /// <summary>
    /// ResponseCreateDemouser likewise appears twice, under 2400 in response_create_demo_user and
    /// under 3300 here. The field number alone decides which property receives the nested message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3300, IsRequired = false, Name=@"response_on_behalf_create_demo_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseCreateDemouser response_on_behalf_create_demo_user
    {
      get { return _response_on_behalf_create_demo_user; }
      set { _response_on_behalf_create_demo_user = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseStartEncryption _response_start_encryption;
    [global::ProtoBuf.ProtoMember(3400, IsRequired = false, Name=@"response_start_encryption", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseStartEncryption response_start_encryption
    {
      get { return _response_start_encryption; }
      set { _response_start_encryption = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseChangePassword _response_change_password;
    [global::ProtoBuf.ProtoMember(3500, IsRequired = false, Name=@"response_change_password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseChangePassword response_change_password
    {
      get { return _response_change_password; }
      set { _response_change_password = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseServerInfo _response_server_info;
    [global::ProtoBuf.ProtoMember(3600, IsRequired = false, Name=@"response_server_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseServerInfo response_server_info
    {
      get { return _response_server_info; }
      set { _response_server_info = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsInstrumentInfo _response_binary_options_instrument_info;
    [global::ProtoBuf.ProtoMember(3700, IsRequired = false, Name=@"response_binary_options_instrument_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsInstrumentInfo response_binary_options_instrument_info
    {
      get { return _response_binary_options_instrument_info; }
      set { _response_binary_options_instrument_info = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsExpirationInfo _response_binary_options_expiration_info;
    [global::ProtoBuf.ProtoMember(3800, IsRequired = false, Name=@"response_binary_options_expiration_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsExpirationInfo response_binary_options_expiration_info
    {
      get { return _response_binary_options_expiration_info; }
      set { _response_binary_options_expiration_info = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsOpenPosition _response_binary_options_open_position;
    [global::ProtoBuf.ProtoMember(3900, IsRequired = false, Name=@"response_binary_options_open_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsOpenPosition response_binary_options_open_position
    {
      get { return _response_binary_options_open_position; }
      set { _response_binary_options_open_position = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsPositionsInfo _response_binary_options_positions_info;
    [global::ProtoBuf.ProtoMember(4000, IsRequired = false, Name=@"response_binary_options_positions_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsPositionsInfo response_binary_options_positions_info
    {
      get { return _response_binary_options_positions_info; }
      set { _response_binary_options_positions_info = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsManualClose _response_binary_options_manual_close;
    /// <summary>
    /// Tags 4400 to 4700 are declared before 4100, 4200 and 4300 further down. As elsewhere, a
    /// property's position in the class has no effect on how its field is encoded. All of these
    /// tags are at least 2048, so each key takes three bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4400, IsRequired = false, Name=@"response_binary_options_manual_close", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsManualClose response_binary_options_manual_close
    {
      get { return _response_binary_options_manual_close; }
      set { _response_binary_options_manual_close = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsOpenPendingOrder _response_binary_open_pending_order;
    [global::ProtoBuf.ProtoMember(4500, IsRequired = false, Name=@"response_binary_open_pending_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsOpenPendingOrder response_binary_open_pending_order
    {
      get { return _response_binary_open_pending_order; }
      set { _response_binary_open_pending_order = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsRemovePendingOrder _response_binary_options_remove_pending_order;
    [global::ProtoBuf.ProtoMember(4600, IsRequired = false, Name=@"response_binary_options_remove_pending_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsRemovePendingOrder response_binary_options_remove_pending_order
    {
      get { return _response_binary_options_remove_pending_order; }
      set { _response_binary_options_remove_pending_order = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsListPendingOrders _response_binary_options_list_pending_orders;
    [global::ProtoBuf.ProtoMember(4700, IsRequired = false, Name=@"response_binary_options_list_pending_orders", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseBinaryOptionsListPendingOrders response_binary_options_list_pending_orders
    {
      get { return _response_binary_options_list_pending_orders; }
      set { _response_binary_options_list_pending_orders = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseDealerProposal _response_dealer_proposal;
    [global::ProtoBuf.ProtoMember(4100, IsRequired = false, Name=@"response_dealer_proposal", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseDealerProposal response_dealer_proposal
    {
      get { return _response_dealer_proposal; }
      set { _response_dealer_proposal = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseUpdateAllocationAndSubAccounts _response_update_allocation_and_subaccounts;
    /// <summary>
    /// The tag is 4200 while the property name spells subaccounts as one word. Only the number
    /// matters on the wire, but renaming the property changes code that uses it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4200, IsRequired = false, Name=@"response_update_allocation_and_subaccounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseUpdateAllocationAndSubAccounts response_update_allocation_and_subaccounts
    {
      get { return _response_update_allocation_and_subaccounts; }
      set { _response_update_allocation_and_subaccounts = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseListMatLog _response_list_mat_log;
    [global::ProtoBuf.ProtoMember(4300, IsRequired = false, Name=@"response_list_mat_log", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseListMatLog response_list_mat_log
    {
      get { return _response_list_mat_log; }
      set { _response_list_mat_log = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseLogout _response_logout;
    [global::ProtoBuf.ProtoMember(4800, IsRequired = false, Name=@"response_logout", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseLogout response_logout
    {
      get { return _response_logout; }
      set { _response_logout = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseListAutoTrades _response_list_auto_trades;
    [global::ProtoBuf.ProtoMember(4900, IsRequired = false, Name=@"response_list_auto_trades", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseListAutoTrades response_list_auto_trades
    {
      get { return _response_list_auto_trades; }
      set { _response_list_auto_trades = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseOperateAutoTrade _response_operate_auto_trade;
    [global::ProtoBuf.ProtoMember(5000, IsRequired = false, Name=@"response_operate_auto_trade", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseOperateAutoTrade response_operate_auto_trade
    {
      get { return _response_operate_auto_trade; }
      set { _response_operate_auto_trade = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseListAutoTradeHistory _response_list_auto_trade_history;
    [global::ProtoBuf.ProtoMember(5100, IsRequired = false, Name=@"response_list_auto_trade_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseListAutoTradeHistory response_list_auto_trade_history
    {
      get { return _response_list_auto_trade_history; }
      set { _response_list_auto_trade_history = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseAutochartistAnalyticsInfo _response_autochartist_analytics_info;
    [global::ProtoBuf.ProtoMember(5200, IsRequired = false, Name=@"response_autochartist_analytics_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseAutochartistAnalyticsInfo response_autochartist_analytics_info
    {
      get { return _response_autochartist_analytics_info; }
      set { _response_autochartist_analytics_info = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseBalanceOperation _response_balance_operation;
    [global::ProtoBuf.ProtoMember(5300, IsRequired = false, Name=@"response_balance_operation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseBalanceOperation response_balance_operation
    {
      get { return _response_balance_operation; }
      set { _response_balance_operation = value; }
    }
    private global::com.solralio.tradeplatform.commons.protobufs.ResponseOrderBook _response_order_book;
    /// <summary>
    /// Field 5400 is the highest tag in Response. Its key, 5400 × 8 + 2 = 43202, encodes as the
    /// three varint bytes 0xC2 0xD1 0x02. Any field number from 1 up to 536870911 is allowed,
    /// except 19000 through 19999, which the protocol reserves.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5400, IsRequired = false, Name=@"response_order_book", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::com.solralio.tradeplatform.commons.protobufs.ResponseOrderBook response_order_book
    {
      get { return _response_order_book; }
      set { _response_order_book = value; }
    }
    /// <summary>
    /// Storage for fields this class does not declare. It stays null until protobuf-net asks for it
    /// with createIfMissing set to true, such as when a read meets unknown field numbers. Those
    /// bytes can then be written out again with the rest of the message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so the method is reachable only through an IExtensible reference and
    /// stays off Response's public members. It passes the field by ref so the library helper can
    /// create the extension object and store it in place. When createIfMissing is false, it hands
    /// back the current value, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Nested as Response.ResponseError, but its contract name is plain ResponseError. It travels
    /// as field 100 of Response, and its extension slot works the same way as Response's.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResponseError")]
    public class ResponseError : global::ProtoBuf.IExtensible
    {
      public ResponseError() {}
      
      private long _error_id;
      /// <summary>
      /// Both members of ResponseError are required, so error_id is written even when it is zero.
      /// It goes out as a TwosComplement varint under key byte 0x08, and a negative id takes ten
      /// bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long error_id
      {
        get { return _error_id; }
        set { _error_id = value; }
      }
      /// <summary>
      /// error_description has no initializer, so a new ResponseError holds null here until a value
      /// is assigned, unlike on_behalf_of_session_id, which starts empty. Under field 2 it is
      /// written as key byte 0x12, then its length, then its UTF-8 bytes.
      /// </summary>
      private string _error_description;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_description", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string error_description
      {
        get { return _error_description; }
        set { _error_description = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
  }
  
  /// <summary>
  /// Profile record of eleven string fields, numbered 1 to 11 in declaration order and all marked
  /// required. It travels as the user_info field of RequestChangeUserInfo. Because every tag is at
  /// most 15, each field's key fits in a single byte.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"UserInfo")]
  public class UserInfo : global::ProtoBuf.IExtensible
  {
    public UserInfo() {}
    
    private string _username;
    /// <summary>
    /// Like every member of UserInfo, username starts null because it has no initializer. The
    /// required flag means the field is written whenever the message is serialized, under key byte
    /// 0x0A (field 1, wire type 2).
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }
    private string _lastname;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lastname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string lastname
    {
      get { return _lastname; }
      set { _lastname = value; }
    }
    private string _firstname;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"firstname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string firstname
    {
      get { return _firstname; }
      set { _firstname = value; }
    }
    private string _city;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"city", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string city
    {
      get { return _city; }
      set { _city = value; }
    }
    private string _state;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string state
    {
      get { return _state; }
      set { _state = value; }
    }
    private string _country;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string country
    {
      get { return _country; }
      set { _country = value; }
    }
    private string _address;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"address", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string address
    {
      get { return _address; }
      set { _address = value; }
    }
    private string _zipcode;
    /// <summary>
    /// zipcode is held as a string, so any letters, spaces or leading zeros it contains are kept
    /// exactly as assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"zipcode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string zipcode
    {
      get { return _zipcode; }
      set { _zipcode = value; }
    }
    private string _email;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"email", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string email
    {
      get { return _email; }
      set { _email = value; }
    }
    private string _phone;
    /// <summary>
    /// phone is a string rather than a number, so a leading zero or plus sign is kept as given
    /// instead of being lost in a numeric conversion.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"phone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string phone
    {
      get { return _phone; }
      set { _phone = value; }
    }
    private string _department;
    /// <summary>
    /// Field 11 has key (11 &lt;&lt; 3) | 2 = 90, byte 0x5A, still a single byte. New fields
    /// numbered 12 through 15 would keep one-byte keys, while field 16 onward would need two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"department", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string department
    {
      get { return _department; }
      set { _department = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Same explicit IExtensible hook as in Response. Each UserInfo instance keeps its own
    /// extension object, separate from those of the messages that contain it.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request wrapper that carries one UserInfo as required field 1, written length-prefixed: key
  /// byte 0x0A, then the length of the encoded UserInfo, then its bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RequestChangeUserInfo")]
  public class RequestChangeUserInfo : global::ProtoBuf.IExtensible
  {
    public RequestChangeUserInfo() {}
    
    /// <summary>
    /// Starts null. The UserInfo is held by reference, so changing that object after assigning it
    /// here changes what this request writes when it is serialized.
    /// </summary>
    private global::com.solralio.tradeplatform.commons.protobufs.UserInfo _user_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::com.solralio.tradeplatform.commons.protobufs.UserInfo user_info
    {
      get { return _user_info; }
      set { _user_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Extension hook for the request itself, independent of the one inside the UserInfo it
    /// carries. Unknown fields at this level land here, and unknown fields inside user_info land in
    /// the UserInfo's own slot.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
