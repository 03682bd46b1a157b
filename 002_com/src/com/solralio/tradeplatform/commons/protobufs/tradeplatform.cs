/*
 * Data-contract classes for protobuf-net, holding messages about balance operations, analytics
 * entries and automated-trading parameters, with no logic beyond storing values. Larger messages
 * are built by nesting smaller ones. ResponseAutochartistAnalyticsInfo carries a list of analytics
 * entries. AutoTradeParameter pairs UI text with one typed parameter message. AutoTradeLimits
 * groups int64 and double parameter messages into limits. Each class keeps its own extension
 * object, so fields a reader does not declare are kept through a deserialize and reserialize
 * cycle, and no state is shared between instances.
 */
namespace com.solralio.tradeplatform.commons.protobufs 
{
    
    /// <summary>
    /// Reply to a balance operation: a required outcome code plus an optional text. The text
    /// defaults to empty and is left off the wire while it stays empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResponseBalanceOperation")]
    public class ResponseBalanceOperation : global::ProtoBuf.IExtensible
    {
        public ResponseBalanceOperation() {}
        
        /// <summary>
        /// No initializer, so a fresh instance holds enum value 0, which matches neither ERROR (1)
        /// nor SUCCESS (2) until the property is assigned.
        /// </summary>
        private ResponseBalanceOperation.ResponseBalanceOperationType _type;
        /// <summary>
        /// IsRequired = true makes protobuf-net write tag 1 every time, even when the value equals
        /// the enum default. TwosComplement writes the enum number as a plain varint, so SUCCESS
        /// goes out as key byte 0x08 followed by 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ResponseBalanceOperation.ResponseBalanceOperationType type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        private string _info_string = "";
        /// <summary>
        /// Optional with a DefaultValue of empty. An empty string is not serialized, so a reader
        /// that finds no tag 2 falls back to the "" initializer; empty and absent look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info_string", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string info_string
        {
            get { return _info_string; }
            set { _info_string = value; }
        }
        /// <summary>
        /// Store that protobuf-net uses for fields whose tags this class does not declare, so they
        /// survive a deserialize and reserialize cycle; it stays null until first needed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation that delegates to the library helper. With
        /// createIfMissing false it can return null; with true it creates the store and keeps it in
        /// extensionObject through the ref argument.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            /// <summary>
            /// Outcome codes for the reply. There is no zero member, so values start at 1.
            /// </summary>
            [global::ProtoBuf.ProtoContract(Name=@"ResponseBalanceOperationType")]
            public enum ResponseBalanceOperationType
            {
                
                [global::ProtoBuf.ProtoEnum(Name=@"ERROR", Value=1)]
                ERROR = 1,
                
                [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=2)]
                SUCCESS = 2
            }
            
    }
    
    /// <summary>
    /// One analytics entry with nine optional scalar fields on tags 1 to 9. Empty strings and zero
    /// longs equal their declared defaults, so they are not serialized and read back the same as
    /// absent fields.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AutochartistAnalyticsInfo")]
    public class AutochartistAnalyticsInfo : global::ProtoBuf.IExtensible
    {
        public AutochartistAnalyticsInfo() {}
        
        private string _symbol = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"symbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }
        
        private string _symbol_kind = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"symbol_kind", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string symbol_kind
        {
            get { return _symbol_kind; }
            set { _symbol_kind = value; }
        }
        
        private long _period_seconds = default(long);
        /// <summary>
        /// Longs marked TwosComplement are encoded as ordinary int64 varints rather than zigzag, so
        /// 1 takes one byte and any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"period_seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long period_seconds
        {
            get { return _period_seconds; }
            set { _period_seconds = value; }
        }
        
        private long _direction = default(long);
        /// <summary>
        /// Plain long, with the same varint encoding as period_seconds. A value of -1 costs ten
        /// bytes on the wire, and 0 is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        
        private string _pattern = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pattern", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }
        
        private string _chart_image_url = "";
        /// <summary>
        /// Kept as a plain string; nothing here parses or checks its contents.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"chart_image_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string chart_image_url
        {
            get { return _chart_image_url; }
            set { _chart_image_url = value; }
        }
        
        private long _time_ago = default(long);
        /// <summary>
        /// Another optional long. Its meaning and units are set by whoever fills it, since this
        /// class only stores the number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"time_ago", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long time_ago
        {
            get { return _time_ago; }
            set { _time_ago = value; }
        }
        
        private long _identified = default(long);
        /// <summary>
        /// Optional long with the same default-zero rule as the other long fields, so 0 cannot be
        /// told apart from a missing tag 8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"identified", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long identified
        {
            get { return _identified; }
            set { _identified = value; }
        }
        
        private string _display_interval = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"display_interval", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string display_interval
        {
            get { return _display_interval; }
            set { _display_interval = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Wraps a repeated list of analytics entries under tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResponseAutochartistAnalyticsInfo")]
    public class ResponseAutochartistAnalyticsInfo : global::ProtoBuf.IExtensible
    {
        public ResponseAutochartistAnalyticsInfo() {}
        
        /// <summary>
        /// Readonly and created up front, so the list is never null. protobuf-net adds parsed items
        /// to this existing list instead of replacing it, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<com.solralio.tradeplatform.commons.protobufs.AutochartistAnalyticsInfo> _info_entries = new global::System.Collections.Generic.List<com.solralio.tradeplatform.commons.protobufs.AutochartistAnalyticsInfo>();
        /// <summary>
        /// No IsPacked, so each entry is written as its own length-delimited tag 1 record (key byte
        /// 0x0A) and the items keep their order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"info_entries", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<com.solralio.tradeplatform.commons.protobufs.AutochartistAnalyticsInfo> info_entries
        {
            get { return _info_entries; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Display text for a parameter or for one choice of an enum parameter: a code, a name and a
    /// description, each defaulting to empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AutoTradeUIData")]
    public class AutoTradeUIData : global::ProtoBuf.IExtensible
    {
        public AutoTradeUIData() {}
        
        private string _code = "";
        /// <summary>
        /// Tags here begin at 2. A tag 1 arriving from another writer is not mapped to any property
        /// and ends up in the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        
        private string _name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        private string _description = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Boolean parameter holding the current and the default value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ParameterBool")]
    public class ParameterBool : global::ProtoBuf.IExtensible
    {
        public ParameterBool() {}
        
        private bool _value = default(bool);
        /// <summary>
        /// Because false equals the declared default, false is never written. A reader cannot tell
        /// an explicit false from a missing field, and both give false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool value
        {
            get { return _value; }
            set { _value = value; }
        }
        
        private bool _default_value = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"default_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool default_value
        {
            get { return _default_value; }
            set { _default_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// String parameter with current and default values plus length bounds.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ParameterString")]
    public class ParameterString : global::ProtoBuf.IExtensible
    {
        public ParameterString() {}
        
        /// <summary>
        /// All string fields start as "" rather than null, so reading them after construction never
        /// yields null unless a caller assigns null.
        /// </summary>
        private string _value = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        
        private string _default_value = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"default_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string default_value
        {
            get { return _default_value; }
            set { _default_value = value; }
        }
        
        private long _min_length = default(long);
        /// <summary>
        /// Stored alongside the value without any check. Length rules based on min_length and
        /// max_length are not applied anywhere in this class, and 0 is the default that is not
        /// serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"min_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long min_length
        {
            get { return _min_length; }
            set { _min_length = value; }
        }
        
        private long _max_length = default(long);
        /// <summary>
        /// Upper length bound with the same storage-only treatment. When both bounds are 0, neither
        /// tag 3 nor tag 4 appears on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long max_length
        {
            get { return _max_length; }
            set { _max_length = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Choice parameter whose value and default are strings, with the allowed choices given as UI
    /// entries in available_values.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ParameterEnum")]
    public class ParameterEnum : global::ProtoBuf.IExtensible
    {
        public ParameterEnum() {}
        
        /// <summary>
        /// Nothing links value to the codes in available_values. Any string can be stored,
        /// including one that matches no listed choice.
        /// </summary>
        private string _value = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        
        private string _default_value = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"default_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string default_value
        {
            get { return _default_value; }
            set { _default_value = value; }
        }
        
        /// <summary>
        /// Readonly list that is never null. Deserializing appends to whatever it already holds, so
        /// reusing an instance for a second read adds to the choices rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<com.solralio.tradeplatform.commons.protobufs.AutoTradeUIData> _available_values = new global::System.Collections.Generic.List<com.solralio.tradeplatform.commons.protobufs.AutoTradeUIData>();
        [global::ProtoBuf.ProtoMember(3, Name=@"available_values", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<com.solralio.tradeplatform.commons.protobufs.AutoTradeUIData> available_values
        {
            get { return _available_values; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Period parameter using the OHLCRange enum from RequestQuotationHistory for the current
    /// value, the default value and the list of allowed values.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ParameterPeriod")]
    public class ParameterPeriod : global::ProtoBuf.IExtensible
    {
        public ParameterPeriod() {}
        
        /// <summary>
        /// Starts at MINUTE1, which is also its DefaultValue, so MINUTE1 is not serialized and an
        /// absent tag 1 reads back as MINUTE1.
        /// </summary>
        private RequestQuotationHistory.OHLCRange _value = RequestQuotationHistory.OHLCRange.MINUTE1;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(RequestQuotationHistory.OHLCRange.MINUTE1)]
        public RequestQuotationHistory.OHLCRange value
        {
            get { return _value; }
            set { _value = value; }
        }
        
        private RequestQuotationHistory.OHLCRange _default_value = RequestQuotationHistory.OHLCRange.MINUTE1;
        /// <summary>
        /// Same MINUTE1 default as value, so a default_value of MINUTE1 never appears on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"default_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(RequestQuotationHistory.OHLCRange.MINUTE1)]
        public RequestQuotationHistory.OHLCRange default_value
        {
            get { return _default_value; }
            set { _default_value = value; }
        }
        
        /// <summary>
        /// Repeated enum list, written as one unpacked varint entry per element, so duplicates and
        /// order are kept exactly as added.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RequestQuotationHistory.OHLCRange> _available_values = new global::System.Collections.Generic.List<RequestQuotationHistory.OHLCRange>();
        [global::ProtoBuf.ProtoMember(3, Name=@"available_values", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<RequestQuotationHistory.OHLCRange> available_values
        {
            get { return _available_values; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Parameter whose values come from ExtendedBinaryOptionsKind, with the same value, default and
    /// allowed-list layout as the period parameter.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ParameterBoKind")]
    public class ParameterBoKind : global::ProtoBuf.IExtensible
    {
        public ParameterBoKind() {}
        
        /// <summary>
        /// Initialized to UP and declared with UP as DefaultValue. An UP value is omitted when
        /// writing and comes back as UP when reading.
        /// </summary>
        private ExtendedBinaryOptionsKind _value = ExtendedBinaryOptionsKind.UP;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ExtendedBinaryOptionsKind.UP)]
        public ExtendedBinaryOptionsKind value
        {
            get { return _value; }
            set { _value = value; }
        }
        
        private ExtendedBinaryOptionsKind _default_value = ExtendedBinaryOptionsKind.UP;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"default_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ExtendedBinaryOptionsKind.UP)]
        public ExtendedBinaryOptionsKind default_value
        {
            get { return _default_value; }
            set { _default_value = value; }
        }
        
        /// <summary>
        /// Allowed kinds, never null and appended to on deserialization. Nothing checks that value
        /// or default_value appears in this list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ExtendedBinaryOptionsKind> _available_values = new global::System.Collections.Generic.List<ExtendedBinaryOptionsKind>();
        [global::ProtoBuf.ProtoMember(3, Name=@"available_values", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ExtendedBinaryOptionsKind> available_values
        {
            get { return _available_values; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Integer parameter with current and default values, a range, a step and an optional list of
    /// allowed values, all stored as longs.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ParameterInt64")]
    public class ParameterInt64 : global::ProtoBuf.IExtensible
    {
        public ParameterInt64() {}
        
        private long _value = default(long);
        /// <summary>
        /// Zero is the default for every long here, so a value of 0 is skipped on the wire;
        /// negative numbers use ten-byte varints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long value
        {
            get { return _value; }
            set { _value = value; }
        }
        
        private long _default_value = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"default_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long default_value
        {
            get { return _default_value; }
            set { _default_value = value; }
        }
        
        private long _min = default(long);
        /// <summary>
        /// min and max are stored as given. The class does not check that min does not exceed max
        /// or that value lies between them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long min
        {
            get { return _min; }
            set { _min = value; }
        }
        
        private long _max = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long max
        {
            get { return _max; }
            set { _max = value; }
        }
        
        private long _step = default(long);
        /// <summary>
        /// The step is only stored. A step of 0 is the default and is not written, and nothing here
        /// divides by it or rounds value to it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long step
        {
            get { return _step; }
            set { _step = value; }
        }
        
        /// <summary>
        /// Optional fixed set of choices on tag 6. It coexists with min, max and step, and nothing
        /// here decides which one governs.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _available_values = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(6, Name=@"available_values", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> available_values
        {
            get { return _available_values; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Floating-point parameter with the same value, default, range and step layout as
    /// ParameterInt64 but no list of allowed values.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ParameterDouble")]
    public class ParameterDouble : global::ProtoBuf.IExtensible
    {
        public ParameterDouble() {}
        
        private double _value = default(double);
        /// <summary>
        /// 0.0 equals the declared default, so a zero value is not serialized and reads back as 0.0
        /// from the initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double value
        {
            get { return _value; }
            set { _value = value; }
        }
        
        private double _default_value = default(double);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"default_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double default_value
        {
            get { return _default_value; }
            set { _default_value = value; }
        }
        
        private double _min = default(double);
        /// <summary>
        /// Bounds are stored without any ordering check, just as in ParameterInt64.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double min
        {
            get { return _min; }
            set { _min = value; }
        }
        
        private double _max = default(double);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double max
        {
            get { return _max; }
            set { _max = value; }
        }
        
        private double _step = default(double);
        /// <summary>
        /// Step is kept as a plain double. No rounding or validation of value against it takes
        /// place here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double step
        {
            get { return _step; }
            set { _step = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Describes one automated-trading parameter: a type code, optional UI text, and nested
    /// messages of the typed parameter kinds.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AutoTradeParameter")]
    public class AutoTradeParameter : global::ProtoBuf.IExtensible
    {
        public AutoTradeParameter() {}
        
        /// <summary>
        /// Defaults to TYPE_ERROR (0), which is also the DefaultValue. A parameter with no type set
        /// writes no tag 1 and reads back as TYPE_ERROR.
        /// </summary>
        private AutoTradeParameter.Type _type = AutoTradeParameter.Type.TYPE_ERROR;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AutoTradeParameter.Type.TYPE_ERROR)]
        public AutoTradeParameter.Type type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.AutoTradeUIData _ui_data = null;
        /// <summary>
        /// Nested message, null by default. A null reference is skipped when writing, and a tag 2
        /// that is present creates a new AutoTradeUIData while reading.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ui_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.AutoTradeUIData ui_data
        {
            get { return _ui_data; }
            set { _ui_data = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterBool _parameter_bool = null;
        /// <summary>
        /// Each typed field is independently nullable. Nothing here ties type to which of them is
        /// set, so several or none can be filled at the same time.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"parameter_bool", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterBool parameter_bool
        {
            get { return _parameter_bool; }
            set { _parameter_bool = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterString _parameter_string = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"parameter_string", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterString parameter_string
        {
            get { return _parameter_string; }
            set { _parameter_string = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterEnum _parameter_enum = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"parameter_enum", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterEnum parameter_enum
        {
            get { return _parameter_enum; }
            set { _parameter_enum = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterPeriod _parameter_period = null;
        /// <summary>
        /// Filled from tag 6 when present. The mapping TYPE_PERIOD = 4 versus tag 6 shows that enum
        /// numbers and field tags are separate numbering schemes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"parameter_period", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterPeriod parameter_period
        {
            get { return _parameter_period; }
            set { _parameter_period = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterInt64 _parameter_int64 = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"parameter_int64", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterInt64 parameter_int64
        {
            get { return _parameter_int64; }
            set { _parameter_int64 = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterDouble _parameter_double = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"parameter_double", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterDouble parameter_double
        {
            get { return _parameter_double; }
            set { _parameter_double = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterBoKind _parameter_bokind = null;
        /// <summary>
        /// Last typed slot, tag 9, matched by name to TYPE_BOKIND (7) in the enum below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"parameter_bokind", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterBoKind parameter_bokind
        {
            get { return _parameter_bokind; }
            set { _parameter_bokind = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            /// <summary>
            /// Type codes for the parameter. TYPE_ERROR takes 0 so that the enum's zero value, and
            /// the field default, mean no valid type.
            /// </summary>
            [global::ProtoBuf.ProtoContract(Name=@"Type")]
            public enum Type
            {
                
                /// <summary>
                /// Zero member. Being the declared default of type, it is the value readers see
                /// whenever tag 1 is missing.
                /// </summary>
                [global::ProtoBuf.ProtoEnum(Name=@"TYPE_ERROR", Value=0)]
                TYPE_ERROR = 0,
                
                [global::ProtoBuf.ProtoEnum(Name=@"TYPE_BOOL", Value=1)]
                TYPE_BOOL = 1,
                
                [global::ProtoBuf.ProtoEnum(Name=@"TYPE_STRING", Value=2)]
                TYPE_STRING = 2,
                
                [global::ProtoBuf.ProtoEnum(Name=@"TYPE_ENUM", Value=3)]
                TYPE_ENUM = 3,
                
                [global::ProtoBuf.ProtoEnum(Name=@"TYPE_PERIOD", Value=4)]
                TYPE_PERIOD = 4,
                
                [global::ProtoBuf.ProtoEnum(Name=@"TYPE_INT", Value=5)]
                TYPE_INT = 5,
                
                [global::ProtoBuf.ProtoEnum(Name=@"TYPE_DOUBLE", Value=6)]
                TYPE_DOUBLE = 6,
                
                [global::ProtoBuf.ProtoEnum(Name=@"TYPE_BOKIND", Value=7)]
                TYPE_BOKIND = 7
            }
            
    }
    
    /// <summary>
    /// Limits for automated trading, each held as a nested ParameterInt64 or ParameterDouble, so
    /// every limit carries its own value, default and bounds.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AutoTradeLimits")]
    public class AutoTradeLimits : global::ProtoBuf.IExtensible
    {
        public AutoTradeLimits() {}
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterInt64 _total_trade_operations = null;
        /// <summary>
        /// Every limit field is null until assigned and is not written while null, so a reader sees
        /// null for any limit that was not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"total_trade_operations", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterInt64 total_trade_operations
        {
            get { return _total_trade_operations; }
            set { _total_trade_operations = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterInt64 _trade_operations_min = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"trade_operations_min", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterInt64 trade_operations_min
        {
            get { return _trade_operations_min; }
            set { _trade_operations_min = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterInt64 _trade_operations_sec = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"trade_operations_sec", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterInt64 trade_operations_sec
        {
            get { return _trade_operations_sec; }
            set { _trade_operations_sec = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterInt64 _max_live_positions = null;
        /// <summary>
        /// Declared here but tagged 10. Wire identity comes from the tag, so this limit is encoded
        /// with key byte (10 &lt;&lt; 3) | 2 = 0x52 regardless of where it sits in the class, and
        /// protobuf-net writes fields in tag order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"max_live_positions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterInt64 max_live_positions
        {
            get { return _max_live_positions; }
            set { _max_live_positions = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterDouble _total_volume = null;
        /// <summary>
        /// Double-valued limits on tags 4 to 8 use ParameterDouble, while the count and time limits
        /// use ParameterInt64.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"total_volume", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterDouble total_volume
        {
            get { return _total_volume; }
            set { _total_volume = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterDouble _volume_min = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"volume_min", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterDouble volume_min
        {
            get { return _volume_min; }
            set { _volume_min = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterDouble _volume_sec = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"volume_sec", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterDouble volume_sec
        {
            get { return _volume_sec; }
            set { _volume_sec = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterDouble _max_loss = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"max_loss", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterDouble max_loss
        {
            get { return _max_loss; }
            set { _max_loss = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterDouble _max_profit = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"max_profit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterDouble max_profit
        {
            get { return _max_profit; }
            set { _max_profit = value; }
        }
        
        private com.solralio.tradeplatform.commons.protobufs.ParameterInt64 _stop_at_timestamp = null;
        /// <summary>
        /// Held as a ParameterInt64, so the stop point is a long with the usual zero-default and
        /// varint rules inside the nested message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"stop_at_timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.solralio.tradeplatform.commons.protobufs.ParameterInt64 stop_at_timestamp
        {
            get { return _stop_at_timestamp; }
            set { _stop_at_timestamp = value; }
        }
        /// <summary>
        /// Extension store for this message. A tag outside 1 to 10 from a newer writer is kept here
        /// rather than dropped.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
