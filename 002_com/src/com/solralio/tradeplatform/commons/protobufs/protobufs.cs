#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace com.solralio.tradeplatform.commons.protobufs
{

    /// <summary>
    /// Holds one auto-trade configuration: id, UI data, two flags, strategy id, status, symbol,
    /// period, parameter list and limits. It travels alone in the upsert messages and in
    /// ResponseOperateAutoTrade.updated, and inside several lists, so changing a tag here changes
    /// every message that embeds it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AutoTrade")]
    public class AutoTrade : global::ProtoBuf.IExtensible
    {
        private long _autotrade_id;

        /// <summary>
        /// Field 1, written as a plain varint. Because DefaultValue is 0, an id of 0 is not written
        /// at all, and a reader that finds no field 1 leaves the id at 0, so 0 cannot be told apart
        /// from absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"autotrade_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long autotrade_id
        {
          get { return _autotrade_id; }
          set { _autotrade_id = value; }
        }
        /// <summary>
        /// Null until set or read. A null reference is skipped on write. A set instance is written
        /// as a nested message under tag 2, even when all of its own fields hold defaults.
        /// </summary>
        private AutoTradeUIData _ui_data;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ui_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AutoTradeUIData ui_data
        {
          get { return _ui_data; }
          set { _ui_data = value; }
        }

        /// <summary>
        /// Initialized to STOPPED to match the DefaultValue on the status property. A STOPPED
        /// status is left off the wire, and a reader that sees no field 6 keeps this initializer,
        /// so both sides agree. If the two ever differed, an omitted value would decode as the
        /// initializer and not as what the sender held.
        /// </summary>
        private AutoTrade.Status _status = AutoTrade.Status.STOPPED;
        private bool _predefined;

        /// <summary>
        /// Tags 3 and 4 are plain bools whose default is false, so only true values are written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"predefined", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool predefined
        {
          get { return _predefined; }
          set { _predefined = value; }
        }
        private bool _template;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"template", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool template
        {
          get { return _template; }
          set { _template = value; }
        }
        private long _built_in_strategy_id;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"built_in_strategy_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long built_in_strategy_id
        {
          get { return _built_in_strategy_id; }
          set { _built_in_strategy_id = value; }
        }

        /// <summary>
        /// Numbers start at 1, so default(Status), which is 0, is not a named member; that is why
        /// the field above gets an explicit STOPPED initializer instead of relying on the zero
        /// value.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Status")]
        public enum Status
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"STOPPED", Value=1)]
            STOPPED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"RUNNING", Value=2)]
            RUNNING = 2
        }
  
        /// <summary>
        /// Uses tag 6 even though it is declared after the enum. The wire carries the ProtoEnum
        /// Value: RUNNING goes out as varint 2 under field 6, and STOPPED is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AutoTrade.Status.STOPPED)]
        public AutoTrade.Status status
        {
          get { return _status; }
          set { _status = value; }
        }
        /// <summary>
        /// Starts as an empty string, which is also the DefaultValue. An empty symbol is skipped on
        /// write, and a missing field 7 decodes to "" rather than null.
        /// </summary>
        private string _symbol = "";

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"symbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string symbol
        {
          get { return _symbol; }
          set { _symbol = value; }
        }
        /// <summary>
        /// Defaults to MINUTE1 on both sides for the same reason as status: a MINUTE1 period is
        /// left off the wire and restored from this initializer on read.
        /// </summary>
        private RequestQuotationHistory.OHLCRange _period = RequestQuotationHistory.OHLCRange.MINUTE1;

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"period", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(RequestQuotationHistory.OHLCRange.MINUTE1)]
        public RequestQuotationHistory.OHLCRange period
        {
          get { return _period; }
          set { _period = value; }
        }
        /// <summary>
        /// A read-only list created with the object. There is no setter, so callers fill it with
        /// Add and protobuf-net appends decoded items into this same instance; merging bytes into
        /// an object that already has entries adds to them instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AutoTradeParameter> _parameters = new global::System.Collections.Generic.List<AutoTradeParameter>();

        /// <summary>
        /// Repeated field 9 with no DefaultValue. An empty list writes nothing. Each
        /// AutoTradeParameter is written as its own tag-9 nested message, so element order is kept
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AutoTradeParameter> parameters
        {
          get { return _parameters; }
        }
        /// <summary>
        /// Optional nested message at tag 10. An AutoTrade read without field 10 has limits null,
        /// so readers must check for null before using it.
        /// </summary>
        private AutoTradeLimits _limits;

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"limits", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AutoTradeLimits limits
        {
          get { return _limits; }
          set { _limits = value; }
        }

        /// <summary>
        /// Holds fields read from the wire whose tags match no ProtoMember in this class; it stays
        /// null until protobuf-net needs it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation that hands off to Extensible.GetExtensionObject.
        /// That call creates the backing store in extensionObject when createIfMissing is true and
        /// otherwise returns whatever is there, possibly null. Because unknown fields are stored
        /// and written back, a newer peer's extra fields survive a read-modify-write through this
        /// class.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One history row pairing an AccountLogEntryInfo with a BinaryOptionsPositionInfo. Both are
    /// optional sub-messages, so after reading either one, both or neither may be null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AutoTradeLogEntry")]
    public class AutoTradeLogEntry : global::ProtoBuf.IExtensible
    {
        private AccountLogEntryInfo _log_entry;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"log_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AccountLogEntryInfo log_entry
        {
          get { return _log_entry; }
          set { _log_entry = value; }
        }
        private BinaryOptionsPositionInfo _live_position;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"live_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BinaryOptionsPositionInfo live_position
        {
          get { return _live_position; }
          set { _live_position = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request with a single optional flag. With only_instances false nothing is written, so the
    /// message encodes to zero bytes unless extension fields are present.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RequestListAutoTrades")]
    public class RequestListAutoTrades : global::ProtoBuf.IExtensible
    {
        private bool _only_instances;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"only_instances", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool only_instances
        {
          get { return _only_instances; }
          set { _only_instances = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply carrying a sequence of AutoTrade messages under field 1. An empty reply encodes to no
    /// bytes and decodes to an empty list, never to null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResponseListAutoTrades")]
    public class ResponseListAutoTrades : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<AutoTrade> _autotrades = new global::System.Collections.Generic.List<AutoTrade>();

        [global::ProtoBuf.ProtoMember(1, Name=@"autotrades", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AutoTrade> autotrades
        {
          get { return _autotrades; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Asks for one operation on an auto-trade, chosen by operation, together with an id,
    /// parameters, limits, symbol and period. Every field is optional, so this contract does not
    /// fix which fields a given operation needs.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RequestOperateAutoTrade")]
    public class RequestOperateAutoTrade : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// COPY is both the initializer and the DefaultValue. A request built without setting
        /// operation, or decoded from bytes that lack field 1, reads as COPY, and a COPY request
        /// leaves field 1 out entirely.
        /// </summary>
        private RequestOperateAutoTrade.Operation _operation = RequestOperateAutoTrade.Operation.COPY;

        /// <summary>
        /// Numbered 1 to 5 with no 0, so default(Operation) is not a member; the COPY initializer
        /// above supplies the starting value.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Operation")]
        public enum Operation
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"COPY", Value=1)]
            COPY = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"UPDATE", Value=2)]
            UPDATE = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"DELETE", Value=3)]
            DELETE = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"START", Value=4)]
            START = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"STOP", Value=5)]
            STOP = 5
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"operation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(RequestOperateAutoTrade.Operation.COPY)]
        public RequestOperateAutoTrade.Operation operation
        {
          get { return _operation; }
          set { _operation = value; }
        }
        /// <summary>
        /// Tags belong to each message separately: the same kind of id sits at tag 1 in AutoTrade
        /// and at tag 2 here.
        /// </summary>
        private long _autotrade_id;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"autotrade_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long autotrade_id
        {
          get { return _autotrade_id; }
          set { _autotrade_id = value; }
        }
        /// <summary>
        /// Same append-only list pattern as AutoTrade.parameters, but at tag 3. Callers add to it,
        /// and an empty list is not written.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AutoTradeParameter> _parameters = new global::System.Collections.Generic.List<AutoTradeParameter>();

        [global::ProtoBuf.ProtoMember(3, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AutoTradeParameter> parameters
        {
          get { return _parameters; }
        }
        /// <summary>
        /// Optional nested message at tag 4; null is skipped, and it decodes as null when absent.
        /// </summary>
        private AutoTradeLimits _limits;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"limits", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AutoTradeLimits limits
        {
          get { return _limits; }
          set { _limits = value; }
        }
        /// <summary>
        /// Empty-string default as in AutoTrade.symbol, here at tag 5.
        /// </summary>
        private string _symbol = "";

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"symbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string symbol
        {
          get { return _symbol; }
          set { _symbol = value; }
        }
        /// <summary>
        /// Tag 6 here against tag 8 in AutoTrade. The MINUTE1 default is omitted on write and
        /// restored on read.
        /// </summary>
        private RequestQuotationHistory.OHLCRange _period = RequestQuotationHistory.OHLCRange.MINUTE1;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"period", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(RequestQuotationHistory.OHLCRange.MINUTE1)]
        public RequestQuotationHistory.OHLCRange period
        {
          get { return _period; }
          set { _period = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Result of an operate request. kind gives the outcome, updated holds a single AutoTrade and
    /// autotrades holds a list of them; nothing in this contract ties which of these is filled to
    /// kind.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResponseOperateAutoTrade")]
    public class ResponseOperateAutoTrade : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as ERROR, which is also the DefaultValue, so an OK must be written explicitly and
        /// a reply with no field 1 decodes as ERROR. For example, kind OK encodes field 1 as varint
        /// 2, while kind ERROR writes nothing for field 1.
        /// </summary>
        private ResponseOperateAutoTrade.ResponseOperateAutoTradeKind _kind = ResponseOperateAutoTrade.ResponseOperateAutoTradeKind.ERROR;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ResponseOperateAutoTrade.ResponseOperateAutoTradeKind.ERROR)]
        public ResponseOperateAutoTrade.ResponseOperateAutoTradeKind kind
        {
          get { return _kind; }
          set { _kind = value; }
        }
        /// <summary>
        /// Null unless the sender set it; decoding without field 2 leaves it null.
        /// </summary>
        private AutoTrade _updated;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"updated", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AutoTrade updated
        {
          get { return _updated; }
          set { _updated = value; }
        }
        /// <summary>
        /// Read-only list at tag 3 that decoding appends to. It is present even when empty, so
        /// callers can iterate it without a null check.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AutoTrade> _autotrades = new global::System.Collections.Generic.List<AutoTrade>();

        [global::ProtoBuf.ProtoMember(3, Name=@"autotrades", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AutoTrade> autotrades
        {
          get { return _autotrades; }
        }

        /// <summary>
        /// ERROR is 1 and OK is 2. No member has 0, hence the explicit ERROR initializer.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ResponseOperateAutoTradeKind")]
        public enum ResponseOperateAutoTradeKind
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"ERROR", Value=1)]
            ERROR = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=2)]
            OK = 2
        }


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Asks for the log of one auto-trade by id, with a numeric limit. Both are optional longs, so
    /// an id or limit of 0 is not sent and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RequestListAutoTradeHistory")]
    public class RequestListAutoTradeHistory : global::ProtoBuf.IExtensible
    {
        private long _autotrade_id;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"autotrade_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long autotrade_id
        {
          get { return _autotrade_id; }
          set { _autotrade_id = value; }
        }
        private long _limit;

        /// <summary>
        /// TwosComplement means a plain varint: a negative limit is legal on the wire but costs ten
        /// bytes, because plain varint encoding sign-extends to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long limit
        {
          get { return _limit; }
          set { _limit = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply holding the log rows as repeated AutoTradeLogEntry messages under field 1, in the
    /// order they were added.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResponseListAutoTradeHistory")]
    public class ResponseListAutoTradeHistory : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<AutoTradeLogEntry> _operations_log = new global::System.Collections.Generic.List<AutoTradeLogEntry>();

        [global::ProtoBuf.ProtoMember(1, Name=@"operations_log", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AutoTradeLogEntry> operations_log
        {
          get { return _operations_log; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has no fields of its own; the encoded body is empty apart from anything kept in the
    /// extension object.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RequestAutoTradesServerList")]
    public class RequestAutoTradesServerList : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply listing AutoTrade records under tag 1, the same shape as ResponseListAutoTrades, so
    /// the two encode the same list to identical bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResponseAutoTradesServerList")]
    public class ResponseAutoTradesServerList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<AutoTrade> _autotrades = new global::System.Collections.Generic.List<AutoTrade>();

        [global::ProtoBuf.ProtoMember(1, Name=@"autotrades", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AutoTrade> autotrades
        {
          get { return _autotrades; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a single optional AutoTrade under tag 1. When autotrade is null, the encoded body is
    /// empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RequestAutoTradesServerUpsert")]
    public class RequestAutoTradesServerUpsert : global::ProtoBuf.IExtensible
    {
        private AutoTrade _autotrade;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"autotrade", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AutoTrade autotrade
        {
          get { return _autotrade; }
          set { _autotrade = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same shape as the upsert request, a single optional AutoTrade at tag 1, so request and
    /// response bodies can be read as each other.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResponseAutoTradesServerUpsert")]
    public class ResponseAutoTradesServerUpsert : global::ProtoBuf.IExtensible
    {
        private AutoTrade _autotrade;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"autotrade", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AutoTrade autotrade
        {
          get { return _autotrade; }
          set { _autotrade = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Names the record by id and nothing else.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RequestAutoTradesServerDelete")]
    public class RequestAutoTradesServerDelete : global::ProtoBuf.IExtensible
    {
        private long _autotrade_id;

        /// <summary>
        /// The id sits at tag 2 and this class has no tag 1 member, so a sender writing an id at
        /// field 1 would have it land in the extension object, and autotrade_id would read as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"autotrade_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long autotrade_id
        {
          get { return _autotrade_id; }
          set { _autotrade_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply with one bool. false is the default and is not sent, so a reply with an empty body
    /// reads as success false.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResponseAutoTradesServerDelete")]
    public class ResponseAutoTradesServerDelete : global::ProtoBuf.IExtensible
    {
        private bool _success;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool success
        {
          get { return _success; }
          set { _success = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same fields and tags as RequestListAutoTradeHistory (id at 1, limit at 2), so the two encode
    /// the same values to the same bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RequestAutoTradesServerTradeHistory")]
    public class RequestAutoTradesServerTradeHistory : global::ProtoBuf.IExtensible
    {
        private long _autotrade_id;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"autotrade_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long autotrade_id
        {
          get { return _autotrade_id; }
          set { _autotrade_id = value; }
        }
        private long _limit;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long limit
        {
          get { return _limit; }
          set { _limit = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply with log rows at tag 1. The member is called log_entries here and operations_log in
    /// ResponseListAutoTradeHistory, but only the tag goes on the wire, so the payloads match.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResponseAutoTradesServerTradeHistory")]
    public class ResponseAutoTradesServerTradeHistory : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<AutoTradeLogEntry> _log_entries = new global::System.Collections.Generic.List<AutoTradeLogEntry>();

        [global::ProtoBuf.ProtoMember(1, Name=@"log_entries", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AutoTradeLogEntry> log_entries
        {
          get { return _log_entries; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }




    /// <summary>
    /// Describes one expiration choice: three required longs (period_seconds, profit_part,
    /// loss_percent) and optional commission and range values. Instances are held in
    /// BinaryOptionsInstrumentInfo.expiration_infos.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BinaryOptionsExpirationInfo")]
    public class BinaryOptionsExpirationInfo : global::ProtoBuf.IExtensible
    {
        private long _period_seconds;

        /// <summary>
        /// IsRequired is true and there is no DefaultValue, so protobuf-net writes this field even
        /// when it is 0 and field 1 is present in every encoded instance; the same holds for tags 2
        /// and 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"period_seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long period_seconds
        {
          get { return _period_seconds; }
          set { _period_seconds = value; }
        }
        private long _profit_part;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"profit_part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long profit_part
        {
          get { return _profit_part; }
          set { _profit_part = value; }
        }
        private long _loss_percent;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"loss_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long loss_percent
        {
          get { return _loss_percent; }
          set { _loss_percent = value; }
        }
        private long _manual_close_commission_percent;

        /// <summary>
        /// Optional, unlike the first three fields: 0 is the default and is left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"manual_close_commission_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long manual_close_commission_percent
        {
          get { return _manual_close_commission_percent; }
          set { _manual_close_commission_percent = value; }
        }
        private bool _range_expiration;

        /// <summary>
        /// False unless set. The range fields that follow are separate optional longs, and nothing
        /// in this class makes them depend on this flag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"range_expiration", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool range_expiration
        {
          get { return _range_expiration; }
          set { _range_expiration = value; }
        }
        private long _range_offset;

        /// <summary>
        /// Tags 6 to 10 are optional longs defaulting to 0. A 0 is not sent, and a negative value
        /// goes out as a ten-byte plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"range_offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long range_offset
        {
          get { return _range_offset; }
          set { _range_offset = value; }
        }
        private long _range_min;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"range_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long range_min
        {
          get { return _range_min; }
          set { _range_min = value; }
        }
        private long _range_max;

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"range_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long range_max
        {
          get { return _range_max; }
          set { _range_max = value; }
        }
        private long _payout_range_min;

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"payout_range_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long payout_range_min
        {
          get { return _payout_range_min; }
          set { _payout_range_min = value; }
        }
        private long _payout_range_max;

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"payout_range_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long payout_range_max
        {
          get { return _payout_range_max; }
          set { _payout_range_max = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Describes a tradable instrument: its symbol, numeric settings, the list of expiration
    /// choices, the enabled extended operations and the pending-order settings.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BinaryOptionsInstrumentInfo")]
    public class BinaryOptionsInstrumentInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no initializer, so symbol is null on a fresh instance even though field 1 is
        /// required.
        /// </summary>
        private string _symbol;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"symbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string symbol
        {
          get { return _symbol; }
          set { _symbol = value; }
        }
        /// <summary>
        /// Defaults to -1, and the DefaultValue matches, so -1 is omitted and a reader missing
        /// field 7 gets -1, not 0. A symbol_id of 0 is therefore sent explicitly, as the tag
        /// followed by a single zero byte.
        /// </summary>
        private long _symbol_id = -1L;

        /// <summary>
        /// Declared second but tagged 7; a member's place in the class has no effect on the wire,
        /// only its tag number does.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"symbol_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1L)]
        public long symbol_id
        {
          get { return _symbol_id; }
          set { _symbol_id = value; }
        }
        private long _precision;

        /// <summary>
        /// The required longs at tags 2 to 5 are always written, even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"precision", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long precision
        {
          get { return _precision; }
          set { _precision = value; }
        }
        private long _min_volume;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"min_volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long min_volume
        {
          get { return _min_volume; }
          set { _min_volume = value; }
        }
        private long _max_volume;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"max_volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long max_volume
        {
          get { return _max_volume; }
          set { _max_volume = value; }
        }
        private long _step_volume;

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"step_volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long step_volume
        {
          get { return _step_volume; }
          set { _step_volume = value; }
        }
        /// <summary>
        /// Repeated nested messages at tag 6. Each BinaryOptionsExpirationInfo is a separate
        /// length-delimited entry, and their order is kept.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BinaryOptionsExpirationInfo> _expiration_infos = new global::System.Collections.Generic.List<BinaryOptionsExpirationInfo>();

        [global::ProtoBuf.ProtoMember(6, Name=@"expiration_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BinaryOptionsExpirationInfo> expiration_infos
        {
          get { return _expiration_infos; }
        }
        private readonly global::System.Collections.Generic.List<ExtendedBinaryOptionsKind> _enabled_extended_operations = new global::System.Collections.Generic.List<ExtendedBinaryOptionsKind>();

        /// <summary>
        /// Repeated enum at tag 8. IsPacked is not set, so it is written as one tag and varint per
        /// element rather than as one packed block.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name=@"enabled_extended_operations", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ExtendedBinaryOptionsKind> enabled_extended_operations
        {
          get { return _enabled_extended_operations; }
        }
        private bool _pending_orders_enabled;

        /// <summary>
        /// Optional bool at tag 9; false is the default and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"pending_orders_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool pending_orders_enabled
        {
          get { return _pending_orders_enabled; }
          set { _pending_orders_enabled = value; }
        }
        private long _limit_stop_level;

        /// <summary>
        /// Optional long at tag 10, omitted when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"limit_stop_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long limit_stop_level
        {
          get { return _limit_stop_level; }
          set { _limit_stop_level = value; }
        }

        /// <summary>
        /// As in the other classes, unknown tags, for instance fields 11 and above from a newer
        /// sender, are kept here and written back when the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
