/*
 * Protobuf message of eleven optional fields: five signed integers type, rid, icon, level and vip,
 * three strings name, msg and func_msg, a byte array voice, and two ints voice_time and
 * voice_length. Each is a plain get/set property that protobuf-net fills by tag number; absent
 * numeric fields stay 0, and absent string or byte fields stay null.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChatPrivatePush")]
    public class SCChatPrivatePush : global::ProtoBuf.IExtensible
    {
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private long _rid;
        /// <summary>
        /// rid is the only 64-bit field here; the other numeric fields are 32-bit ints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private string _name;
        /// <summary>
        /// Strings are written as UTF-8 length-delimited fields; a null name is simply left out, so
        /// readers must handle null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _vip;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private string _msg;
        /// <summary>
        /// msg and func_msg are independent fields 7 and 8; either may be null while the other is
        /// set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private string _func_msg;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"func_msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string func_msg
        {
            get { return _func_msg; }
            set { _func_msg = value; }
        }
        private byte[] _voice;
        /// <summary>
        /// The setter keeps the array reference, so changing its contents after assignment changes
        /// what will be serialized; null means field 9 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] voice
        {
            get { return _voice; }
            set { _voice = value; }
        }
        private int _voice_time;
        /// <summary>
        /// voice_time and voice_length are separate ints with no check that either matches the
        /// length of voice.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_time
        {
            get { return _voice_time; }
            set { _voice_time = value; }
        }
        private int _voice_length;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int voice_length
        {
            get { return _voice_length; }
            set { _voice_length = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
