/*
 * Groups seven optional scalar fields, two 64-bit and five 32-bit, into one protobuf-net message.
 * The class only stores them, and tags 1 to 7 define the wire layout shared with the other side.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeEnter")]
    public class SCGWarSiegeEnter : global::ProtoBuf.IExtensible
    {
        private long _boss_hp;
        /// <summary>
        /// A long with TwosComplement is a plain varint: a value of 1,000,000,000,000 takes six
        /// bytes, and the full 64-bit range fits where an int would overflow.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long boss_hp
        {
            get { return _boss_hp; }
            set { _boss_hp = value; }
        }
        private long _win_time;
        /// <summary>
        /// Also 64-bit; narrowing either of these two to int would no longer hold values above
        /// 2,147,483,647.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"win_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long win_time
        {
            get { return _win_time; }
            set { _win_time = value; }
        }
        private int _guild_inspire;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_inspire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int guild_inspire
        {
            get { return _guild_inspire; }
            set { _guild_inspire = value; }
        }
        private int _dead_time;
        /// <summary>
        /// The five int fields from here down default to 0 and are not written when 0, so absence
        /// and zero read the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dead_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dead_time
        {
            get { return _dead_time; }
            set { _dead_time = value; }
        }
        private int _relive_times;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"relive_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int relive_times
        {
            get { return _relive_times; }
            set { _relive_times = value; }
        }
        private int _screen;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"screen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int screen
        {
            get { return _screen; }
            set { _screen = value; }
        }
        private int _add_harm_times;
        /// <summary>
        /// Tag 7 is the last declared. Adding a field needs a new, unused tag number, so that
        /// readers built on this contract skip it into their extension store.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"add_harm_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_harm_times
        {
            get { return _add_harm_times; }
            set { _add_harm_times = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
