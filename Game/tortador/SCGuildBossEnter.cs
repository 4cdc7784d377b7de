/*
 * Protobuf message with thirteen optional fields: the current difficul and pattern, last_difficul
 * and last_pattern, a nested SCGuildBossGroup lastInfo, several int timing fields, an ip string
 * with an int port, relive_times and a bool is_in_war. Any field the sender leaves out reads as 0,
 * false or null. lastInfo reuses the message type that holds the boss and gurd harm ranks and hit
 * points.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildBossEnter")]
    public class SCGuildBossEnter : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A raw int; this class attaches no range or meaning to it, and absence reads as 0.
        /// </summary>
        private int _difficul;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"difficul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int difficul
        {
            get { return _difficul; }
            set { _difficul = value; }
        }
        /// <summary>
        /// Like difficul, a bare int; zero is not written.
        /// </summary>
        private int _pattern;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pattern", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }
        /// <summary>
        /// Together with last_pattern at tag 4, this mirrors difficul and pattern at tags 1 and 2.
        /// </summary>
        private int _last_difficul;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_difficul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_difficul
        {
            get { return _last_difficul; }
            set { _last_difficul = value; }
        }
        private int _last_pattern;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_pattern", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_pattern
        {
            get { return _last_pattern; }
            set { _last_pattern = value; }
        }
        /// <summary>
        /// Null when field 5 is absent. When present, its lists are never null, because
        /// SCGuildBossGroup creates them up front.
        /// </summary>
        private SCGuildBossGroup _lastInfo;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SCGuildBossGroup lastInfo
        {
            get { return _lastInfo; }
            set { _lastInfo = value; }
        }
        /// <summary>
        /// A raw int with no meaning defined here; zero is not written.
        /// </summary>
        private int _screen;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"screen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int screen
        {
            get { return _screen; }
            set { _screen = value; }
        }
        /// <summary>
        /// A 32-bit int, unlike the long time fields in the siege messages, so the largest value it
        /// can hold is 2147483647.
        /// </summary>
        private int _end_time;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        /// <summary>
        /// Kept as a plain string with no parsing or checks in this class; null when not sent.
        /// </summary>
        private string _ip;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// Stored in a full int with no range check, so values outside 0 to 65535 pass through
        /// unchanged.
        /// </summary>
        private int _port;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }
        /// <summary>
        /// Also an int, and this class does not check how it orders against end_time.
        /// </summary>
        private int _pre_end_time;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"pre_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pre_end_time
        {
            get { return _pre_end_time; }
            set { _pre_end_time = value; }
        }
        /// <summary>
        /// An int like the other time fields; absence reads as 0.
        /// </summary>
        private int _dead_time;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"dead_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dead_time
        {
            get { return _dead_time; }
            set { _dead_time = value; }
        }
        /// <summary>
        /// A raw count with no upper bound enforced here.
        /// </summary>
        private int _relive_times;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"relive_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int relive_times
        {
            get { return _relive_times; }
            set { _relive_times = value; }
        }
        /// <summary>
        /// A bool written as a varint 0 or 1. False is omitted, so an absent field and false read
        /// the same.
        /// </summary>
        private bool _is_in_war;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"is_in_war", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool is_in_war
        {
            get { return _is_in_war; }
            set { _is_in_war = value; }
        }
        /// <summary>
        /// Keeps any field whose tag is not 1 to 13, so those fields are written back when the
        /// message is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
