/*
 * Protobuf-net push message carrying a long trid, an int world_id, a name, a long rid and two more
 * ints, level and vip, under tags 1 to 6. Missing fields decode to zero or null, and unknown tags
 * are kept in the extension store.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldRoomInviteWorldPush")]
    public class SCTWorldRoomInviteWorldPush : global::ProtoBuf.IExtensible
    {
        private long _trid;
        /// <summary>
        /// Here trid is tag 1 and name is tag 3, while SCTWorldRoomInvitePush puts them at tags 3
        /// and 2, so the bytes of one message do not decode as the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"trid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long trid
        {
            get { return _trid; }
            set { _trid = value; }
        }
        private int _world_id;
        /// <summary>
        /// Int field; a missing tag 2 reads as zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"world_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int world_id
        {
            get { return _world_id; }
            set { _world_id = value; }
        }
        private string _name;
        /// <summary>
        /// Length-prefixed UTF-8 string, null when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private long _rid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _vip;
        /// <summary>
        /// level and vip are plain ints with no range checks in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
