#pragma warning disable CS1591, CS0612, CS3021
namespace com.solralio.tradeplatform.commons.protobufs
{

  /// <summary>
  /// Request envelope whose only content is a CloseOrder under tag 1; ResponseCloseOrder can send
  /// the same CloseOrder type back under its tag 3.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RequestCloseOrder")]
  public class RequestCloseOrder : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor and then assigns each
    /// member it reads, so members absent from the wire keep their initializers.
    /// </summary>
    public RequestCloseOrder() {}
    
    /// <summary>
    /// Has no initializer, so it stays null until assigned; unlike the optional members below it
    /// carries no DefaultValue.
    /// </summary>
    private CloseOrder _close_order;
    /// <summary>
    /// IsRequired takes this member out of the default-value skip used by optional members. As a
    /// nested message it is written as key byte 10, which is (1 &lt;&lt; 3) | 2 for a
    /// length-delimited field, followed by the encoded CloseOrder's length and bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"close_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CloseOrder close_order
    {
      get { return _close_order; }
      set { _close_order = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare; it stays null until
    /// protobuf-net asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Explicit IExtensible implementation that passes the backing field by ref to
    /// Extensible.GetExtensionObject. That call creates the store lazily when createIfMissing is
    /// true, and the ref lets the new store stay in this instance for the later write.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Result of a close request: type reports the outcome, and the optional members add the
  /// resulting position, the echoed order, dealer details, execution figures or an error text.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResponseCloseOrder")]
  public class ResponseCloseOrder : global::ProtoBuf.IExtensible
  {
    public ResponseCloseOrder() {}
    

    /// <summary>
    /// Serialized as a varint of its numeric value, so the Value numbers, not the names or their
    /// order, must match on both ends.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CloseOrderResponseType")]
    public enum CloseOrderResponseType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"POSITION_CLOSED", Value=1)]
      POSITION_CLOSED = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"STOP_OUT", Value=2)]
      STOP_OUT = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PARTIAL_CLOSE", Value=3)]
      PARTIAL_CLOSE = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"STOP_LOSS", Value=4)]
      STOP_LOSS = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TAKE_PROFIT", Value=5)]
      TAKE_PROFIT = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SENT_TO_DEALER", Value=8)]
      SENT_TO_DEALER = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DEALER_CANCEL", Value=9)]
      DEALER_CANCEL = 9,
            
      /// <summary>
      /// ERROR is declared last but is numerically 0, which makes it the value of any field of this
      /// enum type that has no initializer.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERROR", Value=0)]
      ERROR = 0
    }
  
    /// <summary>
    /// With no initializer, a fresh response reports ERROR (0) until type is set. Because the
    /// member is required, that 0 is still written, as key byte 8 followed by byte 0.
    /// </summary>
    private ResponseCloseOrder.CloseOrderResponseType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ResponseCloseOrder.CloseOrderResponseType type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// Optional message member: while it is null nothing is written for tag 2, and a reader that
    /// finds no tag 2 leaves it null.
    /// </summary>
    private PositionInfo _position = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PositionInfo position
    {
      get { return _position; }
      set { _position = value; }
    }

    /// <summary>
    /// The same CloseOrder contract that RequestCloseOrder carries, here optional under tag 3 and
    /// null when not sent.
    /// </summary>
    private CloseOrder _close_order = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"close_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CloseOrder close_order
    {
      get { return _close_order; }
      set { _close_order = value; }
    }

    /// <summary>
    /// DefaultValue matches the field initializer, which keeps round trips exact: a value of 0 is
    /// skipped on write and the reader's own 0 fills it back. If the two ever differed, a value
    /// equal to the attribute would be dropped and read back as the initializer instead.
    /// </summary>
    private long _dealer_order_id = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dealer_order_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dealer_order_id
    {
      get { return _dealer_order_id; }
      set { _dealer_order_id = value; }
    }

    /// <summary>
    /// Optional text: when it equals its DefaultValue no bytes are written for tag 5; otherwise it
    /// is sent length-prefixed as UTF-8.
    /// </summary>
    private string _dealer_message = @"";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dealer_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string dealer_message
    {
      get { return _dealer_message; }
      set { _dealer_message = value; }
    }

    /// <summary>
    /// Sent as a two's-complement varint. Small non-negative values take one or a few bytes, while
    /// any negative value expands to ten bytes because the sign bit of the 64-bit value forces the
    /// full width.
    /// </summary>
    private long _actual_close_price = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"actual_close_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long actual_close_price
    {
      get { return _actual_close_price; }
      set { _actual_close_price = value; }
    }

    /// <summary>
    /// A profit of 5 encodes as key byte 56, which is (7 &lt;&lt; 3) | 0, plus byte 5. A profit of
    /// -5 uses the same key followed by ten varint bytes, and a profit of 0 writes nothing.
    /// </summary>
    private long _actual_close_order_profit = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"actual_close_order_profit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long actual_close_order_profit
    {
      get { return _actual_close_order_profit; }
      set { _actual_close_order_profit = value; }
    }

    /// <summary>
    /// Separate from dealer_message at tag 5; both are optional strings that are skipped when equal
    /// to their default.
    /// </summary>
    private string _error_message = @"";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"error_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string error_message
    {
      get { return _error_message; }
      set { _error_message = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Body of a modification request: the required position_id selects the target, and the optional
  /// new_stop_loss, new_take_profit, new_trailing_stop and comment carry the values.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"UpdatePositionOrder")]
  public class UpdatePositionOrder : global::ProtoBuf.IExtensible
  {
    public UpdatePositionOrder() {}
    
    /// <summary>
    /// Required, so it is written even when 0, as key byte 8 followed by the varint.
    /// </summary>
    private long _position_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long position_id
    {
      get { return _position_id; }
      set { _position_id = value; }
    }

    /// <summary>
    /// Tag 2 is not declared in this class, so a received tag-2 field goes to the extension object.
    /// A value of 0 equals the default and is not written, so a receiver cannot tell 0 from an
    /// absent field.
    /// </summary>
    private long _new_stop_loss = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"new_stop_loss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long new_stop_loss
    {
      get { return _new_stop_loss; }
      set { _new_stop_loss = value; }
    }

    private long _new_take_profit = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"new_take_profit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long new_take_profit
    {
      get { return _new_take_profit; }
      set { _new_take_profit = value; }
    }

    /// <summary>
    /// Follows the same 0-is-omitted rule as new_stop_loss and new_take_profit, so a receiver sees
    /// 0 whether the sender set 0 or left the member alone.
    /// </summary>
    private long _new_trailing_stop = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"new_trailing_stop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long new_trailing_stop
    {
      get { return _new_trailing_stop; }
      set { _new_trailing_stop = value; }
    }

    /// <summary>
    /// The initializer and DefaultValue use the same literal, so an unchanged comment is omitted on
    /// write and restored on read.
    /// </summary>
    private string _comment = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string comment
    {
      get { return _comment; }
      set { _comment = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Wraps one UpdatePositionOrder under tag 1, the same way RequestCloseOrder wraps a CloseOrder.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RequestUpdatePositionOrder")]
  public class RequestUpdatePositionOrder : global::ProtoBuf.IExtensible
  {
    public RequestUpdatePositionOrder() {}
    
    private UpdatePositionOrder _update_position_order;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"update_position_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UpdatePositionOrder update_position_order
    {
      get { return _update_position_order; }
      set { _update_position_order = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Result of a position update. It has the same shape as ResponseCloseOrder but echoes an
  /// UpdatePositionOrder and has no close price or profit members.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResponseUpdatePositionOrder")]
  public class ResponseUpdatePositionOrder : global::ProtoBuf.IExtensible
  {
    public ResponseUpdatePositionOrder() {}
    

    /// <summary>
    /// Uses the same numbers as CloseOrderResponseType for SENT_TO_DEALER (8), DEALER_CANCEL (9)
    /// and ERROR (0). The two enums are still separate types, so a value of one needs a cast to be
    /// stored in the other.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"UpdatePositionOrderResponseType")]
    public enum UpdatePositionOrderResponseType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"POSITION_UPDATED", Value=1)]
      POSITION_UPDATED = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SENT_TO_DEALER", Value=8)]
      SENT_TO_DEALER = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DEALER_CANCEL", Value=9)]
      DEALER_CANCEL = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERROR", Value=0)]
      ERROR = 0
    }
  
    /// <summary>
    /// Starts at ERROR (0), and because the member is required that value goes on the wire until a
    /// handler assigns another.
    /// </summary>
    private ResponseUpdatePositionOrder.UpdatePositionOrderResponseType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ResponseUpdatePositionOrder.UpdatePositionOrderResponseType type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// Optional PositionInfo under tag 2, left null and unwritten when not set.
    /// </summary>
    private PositionInfo _position = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PositionInfo position
    {
      get { return _position; }
      set { _position = value; }
    }

    private UpdatePositionOrder _update_position_order = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"update_position_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UpdatePositionOrder update_position_order
    {
      get { return _update_position_order; }
      set { _update_position_order = value; }
    }

    /// <summary>
    /// A field of the same name is required in ResponseDealerProposal and
    /// RequestClientDealerConfirmation; here it is optional, and 0 is not sent.
    /// </summary>
    private long _dealer_order_id = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dealer_order_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dealer_order_id
    {
      get { return _dealer_order_id; }
      set { _dealer_order_id = value; }
    }

    private string _dealer_message = @"";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dealer_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string dealer_message
    {
      get { return _dealer_message; }
      set { _dealer_message = value; }
    }

    /// <summary>
    /// This class puts error_message at tag 6, while ResponseCloseOrder puts it at tag 8, so each
    /// class must be read with its own numbering.
    /// </summary>
    private string _error_message = @"";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"error_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string error_message
    {
      get { return _error_message; }
      set { _error_message = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds a required type and dealer_order_id, plus optional dealer_message, ask, bid and
  /// error_message.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResponseDealerProposal")]
  public class ResponseDealerProposal : global::ProtoBuf.IExtensible
  {
    public ResponseDealerProposal() {}
    

    /// <summary>
    /// The numbering differs from the response enums above: DEALER_CANCEL is 2 here but 9 in
    /// CloseOrderResponseType and UpdatePositionOrderResponseType.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResponseDealerProposalType")]
    public enum ResponseDealerProposalType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NEW_PRICES", Value=1)]
      NEW_PRICES = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DEALER_CANCEL", Value=2)]
      DEALER_CANCEL = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERROR", Value=0)]
      ERROR = 0
    }
  
    private ResponseDealerProposal.ResponseDealerProposalType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ResponseDealerProposal.ResponseDealerProposalType type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// Required, so an id of 0 is still written; its key is byte 16, which is (2 &lt;&lt; 3) | 0.
    /// </summary>
    private long _dealer_order_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dealer_order_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long dealer_order_id
    {
      get { return _dealer_order_id; }
      set { _dealer_order_id = value; }
    }

    private string _dealer_message = @"";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dealer_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string dealer_message
    {
      get { return _dealer_message; }
      set { _dealer_message = value; }
    }

    /// <summary>
    /// ask and bid are separate optional varints at tags 4 and 5; a 0 in either is not written and
    /// reads back as 0.
    /// </summary>
    private long _ask = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ask
    {
      get { return _ask; }
      set { _ask = value; }
    }

    private long _bid = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long bid
    {
      get { return _bid; }
      set { _bid = value; }
    }

    private string _error_message = @"";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"error_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string error_message
    {
      get { return _error_message; }
      set { _error_message = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds only a required type and a required dealer_order_id, with no price members.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RequestClientDealerConfirmation")]
  public class RequestClientDealerConfirmation : global::ProtoBuf.IExtensible
  {
    public RequestClientDealerConfirmation() {}
    

    /// <summary>
    /// CLIENT_CONFIRM is 1, CLIENT_CANCEL is 2 and ERROR is 0, so a message whose type was never
    /// set encodes ERROR.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RequestClientDealerConfirmationType")]
    public enum RequestClientDealerConfirmationType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_CONFIRM", Value=1)]
      CLIENT_CONFIRM = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_CANCEL", Value=2)]
      CLIENT_CANCEL = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERROR", Value=0)]
      ERROR = 0
    }
  
    private RequestClientDealerConfirmation.RequestClientDealerConfirmationType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RequestClientDealerConfirmation.RequestClientDealerConfirmationType type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// Required and written even when 0, like the field of the same name in ResponseDealerProposal.
    /// </summary>
    private long _dealer_order_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dealer_order_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long dealer_order_id
    {
      get { return _dealer_order_id; }
      set { _dealer_order_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Snapshot of one position, used singly by the close and update responses and in repeated lists
  /// by the listing responses below.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PositionInfo")]
  public class PositionInfo : global::ProtoBuf.IExtensible
  {
    public PositionInfo() {}
    

    /// <summary>
    /// Unlike the response enums, this one has no 0 member, so symbol_type gets its starting value
    /// from the explicit FORWARD initializer rather than from zero.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PositionSymbolType")]
    public enum PositionSymbolType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"FORWARD", Value=1)]
      FORWARD = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BACKWARD", Value=2)]
      BACKWARD = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CROSS", Value=3)]
      CROSS = 3
    }
  
    /// <summary>
    /// The required members id, account_id, symbol, sell, volume, open_time, open_price, margin,
    /// current_price and profit are written on every serialization even when zero or false. The
    /// remaining members are skipped when equal to their defaults.
    /// </summary>
    private long _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }

    private long _account_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"account_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long account_id
    {
      get { return _account_id; }
      set { _account_id = value; }
    }

    /// <summary>
    /// Required string with no initializer, so it is null until assigned.
    /// </summary>
    private string _symbol;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"symbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string symbol
    {
      get { return _symbol; }
      set { _symbol = value; }
    }

    /// <summary>
    /// Initialized to -1 to match its DefaultValue, so -1 is never written and an absent tag reads
    /// back as -1, while 0 is written. Tag 28 gives key 224, which is (28 &lt;&lt; 3) | 0, and that
    /// needs two varint bytes, 0xE0 and 0x01. Its place after tag 3 in the source has no effect on
    /// the encoding.
    /// </summary>
    private long _symbol_id = (long)-1;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"symbol_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)-1)]
    public long symbol_id
    {
      get { return _symbol_id; }
      set { _symbol_id = value; }
    }

    /// <summary>
    /// Required bool, sent as key byte 32 and a varint of 0 or 1, so false is still present on the
    /// wire.
    /// </summary>
    private bool _sell;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sell", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool sell
    {
      get { return _sell; }
      set { _sell = value; }
    }

    private long _volume;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long volume
    {
      get { return _volume; }
      set { _volume = value; }
    }

    private long _open_time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"open_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long open_time
    {
      get { return _open_time; }
      set { _open_time = value; }
    }

    private long _open_price;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"open_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long open_price
    {
      get { return _open_price; }
      set { _open_price = value; }
    }

    private long _margin;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"margin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long margin
    {
      get { return _margin; }
      set { _margin = value; }
    }

    /// <summary>
    /// Tag 9 is not declared in this class, so a field arriving with tag 9 is kept in the extension
    /// object rather than mapped to a member.
    /// </summary>
    private long _current_price;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"current_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long current_price
    {
      get { return _current_price; }
      set { _current_price = value; }
    }

    private long _profit;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"profit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long profit
    {
      get { return _profit; }
      set { _profit = value; }
    }

    private long _cross_price = default(long);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"cross_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cross_price
    {
      get { return _cross_price; }
      set { _cross_price = value; }
    }

    /// <summary>
    /// The FORWARD initializer matches the DefaultValue, so FORWARD is omitted on write and
    /// restored on read. BACKWARD and CROSS are written as varints 2 and 3.
    /// </summary>
    private PositionInfo.PositionSymbolType _symbol_type = PositionInfo.PositionSymbolType.FORWARD;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"symbol_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PositionInfo.PositionSymbolType.FORWARD)]
    public PositionInfo.PositionSymbolType symbol_type
    {
      get { return _symbol_type; }
      set { _symbol_type = value; }
    }

    /// <summary>
    /// stop_loss, take_profit and trailing_stop are each optional with a default of 0, so a 0 value
    /// is never written.
    /// </summary>
    private long _stop_loss = default(long);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"stop_loss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long stop_loss
    {
      get { return _stop_loss; }
      set { _stop_loss = value; }
    }

    private long _take_profit = default(long);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"take_profit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long take_profit
    {
      get { return _take_profit; }
      set { _take_profit = value; }
    }

    private long _trailing_stop = default(long);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"trailing_stop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long trailing_stop
    {
      get { return _trailing_stop; }
      set { _trailing_stop = value; }
    }

    /// <summary>
    /// master_account_balance_at_open and sub_account_balance_at_open are independent optional
    /// varints; either one may be absent and then reads as 0.
    /// </summary>
    private long _master_account_balance_at_open = default(long);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"master_account_balance_at_open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long master_account_balance_at_open
    {
      get { return _master_account_balance_at_open; }
      set { _master_account_balance_at_open = value; }
    }

    private long _sub_account_balance_at_open = default(long);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"sub_account_balance_at_open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sub_account_balance_at_open
    {
      get { return _sub_account_balance_at_open; }
      set { _sub_account_balance_at_open = value; }
    }

    /// <summary>
    /// Optional: 0 is not sent, so a reader cannot tell 0 from a missing value.
    /// </summary>
    private long _master_position_id = default(long);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"master_position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long master_position_id
    {
      get { return _master_position_id; }
      set { _master_position_id = value; }
    }

    private long _swap = default(long);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"swap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long swap
    {
      get { return _swap; }
      set { _swap = value; }
    }

    private long _commission = default(long);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"commission", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long commission
    {
      get { return _commission; }
      set { _commission = value; }
    }

    /// <summary>
    /// Tags 23 and 24 are not declared between comment and has_sub_positions, and tag 26 is not
    /// declared before sub_position_profit_percent; fields with those tags fall into the extension
    /// object when received.
    /// </summary>
    private string _comment = "";
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string comment
    {
      get { return _comment; }
      set { _comment = value; }
    }

    /// <summary>
    /// Optional bool defaulting to false, so only true is written, as key 200 in two varint bytes
    /// (0xC8 0x01) followed by byte 1.
    /// </summary>
    private bool _has_sub_positions = default(bool);
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"has_sub_positions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool has_sub_positions
    {
      get { return _has_sub_positions; }
      set { _has_sub_positions = value; }
    }

    private long _sub_position_profit_percent = default(long);
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"sub_position_profit_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sub_position_profit_percent
    {
      get { return _sub_position_profit_percent; }
      set { _sub_position_profit_percent = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Request carrying one required flag and no other selector.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RequestPositionInfo")]
  public class RequestPositionInfo : global::ProtoBuf.IExtensible
  {
    public RequestPositionInfo() {}
    
    /// <summary>
    /// Required bool, so false is written just as explicitly as true.
    /// </summary>
    private bool _collect_sub_positions_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"collect_sub_positions_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool collect_sub_positions_info
    {
      get { return _collect_sub_positions_info; }
      set { _collect_sub_positions_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Carries a repeated list of PositionInfo entries under tag 1, with each entry written as its
  /// own length-delimited tag-1 record.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResponsePositionInfo")]
  public class ResponsePositionInfo : global::ProtoBuf.IExtensible
  {
    public ResponsePositionInfo() {}
    
    /// <summary>
    /// Getter-only over a readonly field, so the list is created with the object and never
    /// replaced; callers and protobuf-net add to it. Deserializing into an existing instance
    /// appends to what the list already holds, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PositionInfo> _position_infos = new global::System.Collections.Generic.List<PositionInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"position_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PositionInfo> position_infos
    {
      get { return _position_infos; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Identifies the request by one required master_position_id under tag 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RequestListSubPositions")]
  public class RequestListSubPositions : global::ProtoBuf.IExtensible
  {
    public RequestListSubPositions() {}
    
    private long _master_position_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"master_position_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long master_position_id
    {
      get { return _master_position_id; }
      set { _master_position_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Answer to a sub-position listing: a required type, a required master_position and a repeated
  /// sub_positions list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResponseListSubPositions")]
  public class ResponseListSubPositions : global::ProtoBuf.IExtensible
  {
    public ResponseListSubPositions() {}
    

    /// <summary>
    /// SUCCESS is 1, NON_MANAGED_POSITION is 2 and ERROR is 0, so an unset type encodes ERROR.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResponseListSubPositionsType")]
    public enum ResponseListSubPositionsType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
      SUCCESS = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NON_MANAGED_POSITION", Value=2)]
      NON_MANAGED_POSITION = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERROR", Value=0)]
      ERROR = 0
    }
  
    private ResponseListSubPositions.ResponseListSubPositionsType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ResponseListSubPositions.ResponseListSubPositionsType type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// Required PositionInfo with no initializer, so it is null until assigned.
    /// </summary>
    private PositionInfo _master_position;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"master_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PositionInfo master_position
    {
      get { return _master_position; }
      set { _master_position = value; }
    }
    
    /// <summary>
    /// Uses the same readonly list pattern as ResponsePositionInfo.position_infos, with entries
    /// under tag 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PositionInfo> _sub_positions = new global::System.Collections.Generic.List<PositionInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"sub_positions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PositionInfo> sub_positions
    {
      get { return _sub_positions; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Request naming a sub-account by its required sub_account_id, written under key byte 8 even
  /// when the id is 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RequestListSubAccountPositions")]
  public class RequestListSubAccountPositions : global::ProtoBuf.IExtensible
  {
    public RequestListSubAccountPositions() {}
    
    private long _sub_account_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sub_account_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long sub_account_id
    {
      get { return _sub_account_id; }
      set { _sub_account_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}

#pragma warning restore CS1591, CS0612, CS3021
