/*
 * Defines protobuf-net message contracts for chat traffic: request types that carry text or a
 * voice payload, push types that deliver one nested ChatMessage or a flat record of sender and
 * message, and SCChatInfoRsp, which bundles GMMessage and ChatMessage histories with two required
 * counters. None of the types hold logic. protobuf-net reads the ProtoMember tags to map each
 * property to a wire field, so the tag numbers, not property names or declaration order, are what
 * the peer must agree on. Optional members use field initializers that match their DefaultValue,
 * so an omitted field and a default value read back the same. Each type keeps unrecognised fields
 * in a private extension object so they survive being read and written again.
 */
using System;

namespace tortador
{
    /// <summary>
    /// Holds two required counters and four repeated histories. protobuf-net writes fields in
    /// ascending tag order, so world_times (tag 1) and world_next_ms (tag 2) come before the lists
    /// on the wire, even though they are declared after them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCChatInfoRsp")]
    public class SCChatInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net needs a parameterless constructor to create the instance before it reads
        /// fields into it.
        /// </summary>
        public SCChatInfoRsp() { }

        /// <summary>
        /// Created once and never replaced. With no setter, protobuf-net fills this existing list
        /// by adding each decoded GMMessage, so merging into an instance that already holds items
        /// appends to them. An empty list writes no bytes for tag 3.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GMMessage> _gm_messages = new global::System.Collections.Generic.List<GMMessage>();
        [global::ProtoBuf.ProtoMember(3, Name="gm_messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GMMessage> gm_messages
        {
            get { return _gm_messages; }
        }
  
        /// <summary>
        /// Uses the same getter-only pattern. Each element is written as its own length-delimited
        /// tag 4 entry, so three messages produce three separate tag 4 fields rather than one
        /// packed block.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChatMessage> _world_history = new global::System.Collections.Generic.List<ChatMessage>();
        [global::ProtoBuf.ProtoMember(4, Name="world_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChatMessage> world_history
        {
            get { return _world_history; }
        }
  
        /// <summary>
        /// The three ChatMessage histories share an element type and differ on the wire only by
        /// tag. Swapping their tag numbers would still decode without error, but messages would
        /// land in the wrong list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChatMessage> _private_history = new global::System.Collections.Generic.List<ChatMessage>();
        [global::ProtoBuf.ProtoMember(5, Name="private_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChatMessage> private_history
        {
            get { return _private_history; }
        }
  
        /// <summary>
        /// Tag 6. Like the other lists, it is only read through its getter, so callers clear or add
        /// items on the returned instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChatMessage> _guild_history = new global::System.Collections.Generic.List<ChatMessage>();
        [global::ProtoBuf.ProtoMember(6, Name="guild_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChatMessage> guild_history
        {
            get { return _guild_history; }
        }
  
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is 0, so the peer gets an
        /// explicit value. TwosComplement encodes it as a plain varint: 5 takes one byte, but -1
        /// takes ten.
        /// </summary>
        private int _world_times;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="world_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int world_times
        {
            get { return _world_times; }
            set { _world_times = value; }
        }

        /// <summary>
        /// Also required and written even when 0. It is held in a 32-bit int, so values above
        /// 2,147,483,647 cannot be carried.
        /// </summary>
        private int _world_next_ms;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="world_next_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int world_next_ms
        {
            get { return _world_next_ms; }
            set { _world_next_ms = value; }
        }

        /// <summary>
        /// Starts null. protobuf-net fills it when deserialization meets a tag this contract does
        /// not declare, and writes those unknown fields back out when the object is serialized
        /// again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Extensible.GetExtensionObject creates the store on demand when createIfMissing is true
        /// and otherwise returns the current value, which may be null. The ref lets the helper
        /// assign the private field directly.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Carries either text in msg or bytes in voice with voice_time and voice_length. Every member
    /// is optional and its initializer equals its DefaultValue, so a default-constructed instance
    /// serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CSChatWorldReq")]
    public class CSChatWorldReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Gives names to 0 and 1. No member is typed as ChatType, so callers cast:
        /// (int)ChatType.Voice gives 1. A decoded type outside 0 and 1 is kept as-is rather than
        /// rejected.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ChatType")]
        public enum ChatType
        {
            [global::ProtoBuf.ProtoEnum(Name=@"Text", Value=0)]
            Text = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"Voice", Value=1)]
            Voice = 1,
        }

        public CSChatWorldReq() { }
        
        /// <summary>
        /// Initialized to "" to match its DefaultValue, so protobuf-net skips the field when msg is
        /// empty. A reader that never sees tag 1 keeps "" rather than null, and assigning null
        /// before writing also ends as "" on the reading side.
        /// </summary>
        private string _msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// The default 0, which ChatType names Text, is not transmitted. Only a non-zero value such
        /// as 1 puts tag 2 on the wire, and an absent tag leaves the reader's field at 0.
        /// </summary>
        private int _type;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Written as a length-delimited byte field only when non-null. Serialization passes the
        /// bytes through unchanged, so their layout is left entirely to the code that fills and
        /// reads them.
        /// </summary>
        private byte[] _voice;
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] voice
        {
            get { return _voice; }
            set { _voice = value; }
        }
        /// <summary>
        /// Zero is the default here and for voice_length, and it is omitted, so a reader cannot
        /// tell an explicit 0 from a missing field.
        /// </summary>
        private int _voice_time;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_time
        {
            get { return _voice_time; }
            set { _voice_time = value; }
        }
        private int _voice_length;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_length
        {
            get { return _voice_length; }
            set { _voice_length = value; }
        }
        /// <summary>
        /// Tag 6 string, empty by default and omitted when empty. It is serialized independently of
        /// msg; neither field is derived from the other here.
        /// </summary>
        private string _func_msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="func_msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string func_msg
        {
            get { return _func_msg; }
            set { _func_msg = value; }
        }
        /// <summary>
        /// Same unknown-field store as in SCChatInfoRsp. Each message instance keeps its own.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Field for field identical to CSChatWorldReq, including tags 1 through 6, so bytes written
    /// from one decode cleanly into the other. protobuf-net does not put the contract Name into the
    /// payload, so which class a payload belongs to must be known from outside the bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CSChatSocialdReq")]
    public class CSChatSocialdReq : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name=@"ChatType")]
        public enum ChatType
        {
            [global::ProtoBuf.ProtoEnum(Name=@"Text", Value=0)]
            Text = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"Voice", Value=1)]
            Voice = 1,
        }

        public CSChatSocialdReq() {}
        
        private string _msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private int _type;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private byte[] _voice;
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] voice
        {
            get { return _voice; }
            set { _voice = value; }
        }
        private int _voice_time;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_time
        {
            get { return _voice_time; }
            set { _voice_time = value; }
        }
        private int _voice_length;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_length
        {
            get { return _voice_length; }
            set { _voice_length = value; }
        }
        private string _func_msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="func_msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string func_msg
        {
            get { return _func_msg; }
            set { _func_msg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same six-field layout and tags as CSChatWorldReq. The classes share no base type, so
    /// changing a tag or default in one leaves the others unchanged.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CSChatTeamReq")]
    public class CSChatTeamReq : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name=@"ChatType")]
        public enum ChatType
        {
            [global::ProtoBuf.ProtoEnum(Name=@"Text", Value=0)]
            Text = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"Voice", Value=1)]
            Voice = 1,
        }

        public CSChatTeamReq() {}
        
        private string _msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private int _type;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private byte[] _voice;
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] voice
        {
            get { return _voice; }
            set { _voice = value; }
        }
        private int _voice_time;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_time
        {
            get { return _voice_time; }
            set { _voice_time = value; }
        }
        private int _voice_length;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_length
        {
            get { return _voice_length; }
            set { _voice_length = value; }
        }
        private string _func_msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="func_msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string func_msg
        {
            get { return _func_msg; }
            set { _func_msg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Tags differ from the world, socialdreq and team requests: rid is tag 1 and required, msg
    /// moves to 2, type moves to 5 and becomes required, voice_length is 6 and func_msg is 7.
    /// Fields are written in tag order, giving rid, msg, voice, voice_time, type, voice_length,
    /// func_msg regardless of declaration order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CSChatPrivateReq")]
    public class CSChatPrivateReq : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name=@"ChatType")]
        public enum ChatType
        {
            [global::ProtoBuf.ProtoEnum(Name=@"Text", Value=0)]
            Text = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"Voice", Value=1)]
            Voice = 1,
        }

        public CSChatPrivateReq() {}
        
        private string _msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// A required 64-bit value, written even when 0. As a TwosComplement varint, a value up to
        /// 127 takes one byte, and each further seven bits of magnitude adds another byte.
        /// </summary>
        private long _rid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        /// <summary>
        /// Unlike the optional type in CSChatWorldReq, this one is required, so a value of 0 is
        /// still sent as tag 5 with value 0.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private byte[] _voice;
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] voice
        {
            get { return _voice; }
            set { _voice = value; }
        }
        private int _voice_time;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_time
        {
            get { return _voice_time; }
            set { _voice_time = value; }
        }
        /// <summary>
        /// Tag 6 here, not 5 as in CSChatWorldReq. Copying values between the classes by property
        /// name works, but their serialized bytes are not interchangeable.
        /// </summary>
        private int _voice_length;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_length
        {
            get { return _voice_length; }
            set { _voice_length = value; }
        }
        private string _func_msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="func_msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string func_msg
        {
            get { return _func_msg; }
            set { _func_msg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Like CSChatWorldReq, except that type takes tag 1 and is required while msg takes tag 2.
    /// voice, voice_time, voice_length and func_msg keep tags 3 to 6.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CSChatViewReq")]
    public class CSChatViewReq : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name=@"ChatType")]
        public enum ChatType
        {
            [global::ProtoBuf.ProtoEnum(Name=@"Text", Value=0)]
            Text = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"Voice", Value=1)]
            Voice = 1,
        }

        public CSChatViewReq() {}
        
        private string _msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private int _type;
        /// <summary>
        /// Written even when 0. With type 0 and every other member at its default, an instance
        /// serializes to the key for tag 1 followed by a zero value: two bytes, 0x08 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private byte[] _voice;
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] voice
        {
            get { return _voice; }
            set { _voice = value; }
        }
        private int _voice_time;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_time
        {
            get { return _voice_time; }
            set { _voice_time = value; }
        }
        private int _voice_length;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_length
        {
            get { return _voice_length; }
            set { _voice_length = value; }
        }
        private string _func_msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="func_msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string func_msg
        {
            get { return _func_msg; }
            set { _func_msg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Wraps exactly one ChatMessage under required tag 1. The message is nested as a
    /// length-delimited submessage, not flattened into this type's fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCChatViewPush")]
    public class SCChatViewPush : global::ProtoBuf.IExtensible
    {
        public SCChatViewPush() {}
        
        /// <summary>
        /// Starts null until it is assigned or until a reader meets tag 1, at which point
        /// protobuf-net creates the ChatMessage and assigns it here.
        /// </summary>
        private ChatMessage _msg = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ChatMessage msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Carries text or voice like the other requests, plus a target int. The layout is type at tag
    /// 1 (required), then msg 2, voice 3, voice_time 4, target 5, voice_length 6 and func_msg 7.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CSChatTalkReq")]
    public class CSChatTalkReq : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name=@"ChatType")]
        public enum ChatType
        {
            [global::ProtoBuf.ProtoEnum(Name=@"Text", Value=0)]
            Text = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"Voice", Value=1)]
            Voice = 1,
        }

        /// <summary>
        /// Names seven values, 0 through 6, for the int target member. As with ChatType, the member
        /// is an int, so the enum is used through casts: (int)ChatTarget.TeamFubenBattle is 4.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ChatTarget")]
        public enum ChatTarget
        {
            [global::ProtoBuf.ProtoEnum(Name=@"GuildWar", Value=0)]
            GuildWar = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"RealTimePvpRoom", Value=1)]
            RealTimePvpRoom = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"RealTimePvp3Room", Value=2)]
            RealTimePvp3Room = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"RealTimePvp3Team", Value=3)]
            RealTimePvp3Team = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"TeamFubenBattle", Value=4)]
            TeamFubenBattle = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"TigerVsDragonRoom", Value=5)]
            TigerVsDragonRoom = 5,
            [global::ProtoBuf.ProtoEnum(Name=@"TigerVsDragonTeam", Value=6)]
            TigerVsDragonTeam = 6,
        }

        public CSChatTalkReq() { }
        
        private string _msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private byte[] _voice;
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] voice
        {
            get { return _voice; }
            set { _voice = value; }
        }
        private int _voice_time;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_time
        {
            get { return _voice_time; }
            set { _voice_time = value; }
        }
        private int _voice_length;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_length
        {
            get { return _voice_length; }
            set { _voice_length = value; }
        }
        /// <summary>
        /// The default 0 equals ChatTarget.GuildWar, so a GuildWar target is left out of the bytes.
        /// The reader's initializer default(int) then yields 0, and the value still arrives as
        /// GuildWar. A target of 3 (RealTimePvp3Team) is written as tag 5 with value 3.
        /// </summary>
        private int _target = default(int);
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int target
        {
            get { return _target; }
            set { _target = value; }
        }
        private string _func_msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="func_msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string func_msg
        {
            get { return _func_msg; }
            set { _func_msg = value; }
        }
        /// <summary>
        /// Each request class declares its own copy of this store; unknown fields are kept per
        /// instance and re-emitted on write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same single-ChatMessage shape and tag as SCChatViewPush and SCChatTeamPush, so the three
    /// payloads are byte-compatible. Only context outside the bytes tells them apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCChatTalkPush")]
    public class SCChatTalkPush : global::ProtoBuf.IExtensible
    {
        public SCChatTalkPush() {}
        
        /// <summary>
        /// Null on construction. A serialized instance is expected to have it assigned, since the
        /// member is marked required.
        /// </summary>
        private ChatMessage _msg = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ChatMessage msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Flattens sender details and message into one record instead of nesting a ChatMessage. rid,
    /// level, icon, name and vip are required and written at any value. msg, type, voice,
    /// voice_time, voice_length, func_msg and time are optional and skipped at their defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCChatWorldPush")]
    public class SCChatWorldPush : global::ProtoBuf.IExtensible
    {
        public SCChatWorldPush() {}
        
        private long _rid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        /// <summary>
        /// Unlike msg, it has no initializer, so it is null on a newly constructed instance until
        /// it is set or read from tag 4.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// Required at tag 6, so it is written even when 0. The neighbouring type at tag 7 is
        /// dropped when it is 0.
        /// </summary>
        private int _vip;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private int _type;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private byte[] _voice;
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] voice
        {
            get { return _voice; }
            set { _voice = value; }
        }
        private int _voice_time;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_time
        {
            get { return _voice_time; }
            set { _voice_time = value; }
        }
        private int _voice_length;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_length
        {
            get { return _voice_length; }
            set { _voice_length = value; }
        }
        private string _func_msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="func_msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string func_msg
        {
            get { return _func_msg; }
            set { _func_msg = value; }
        }
        /// <summary>
        /// Optional int at tag 12, omitted when 0 and read back as 0. Field numbers 1 to 15 each
        /// need only a one-byte key, so all twelve fields here keep one-byte keys; a thirteenth
        /// field would too, but tag 16 and above would need two.
        /// </summary>
        private int _time;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same twelve fields, types, tags and required flags as SCChatWorldPush. The two classes are
    /// byte-compatible and differ only in which type the receiver chooses to deserialize into.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCChatSocialPush")]
    public class SCChatSocialPush : global::ProtoBuf.IExtensible
    {
        public SCChatSocialPush() {}
        
        private long _rid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        /// <summary>
        /// Null on a new instance, as in SCChatWorldPush, because there is no initializer. Only a
        /// set value or a decoded tag 4 fills it.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private int _vip;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private int _type;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private byte[] _voice;
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] voice
        {
            get { return _voice; }
            set { _voice = value; }
        }
        private int _voice_time;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_time
        {
            get { return _voice_time; }
            set { _voice_time = value; }
        }
        private int _voice_length;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_length
        {
            get { return _voice_length; }
            set { _voice_length = value; }
        }
        private string _func_msg = "";
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="func_msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string func_msg
        {
            get { return _func_msg; }
            set { _func_msg = value; }
        }
        private int _time;
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Single required ChatMessage at tag 1, matching SCChatViewPush and SCChatTalkPush.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCChatTeamPush")]
    public class SCChatTeamPush : global::ProtoBuf.IExtensible
    {
        public SCChatTeamPush() { }
        
        /// <summary>
        /// Starts null. When a reader meets tag 1, it builds a ChatMessage and assigns it here.
        /// </summary>
        private ChatMessage _msg = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ChatMessage msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
