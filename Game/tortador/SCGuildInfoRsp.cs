/*
 * SCGuildInfoRsp protobuf-net message with fifteen optional scalar fields: three strings (name,
 * notice, leader_name), one int64 (leader) and eleven int32 values, including id at the last tag,
 * 15. Strings missing from the wire stay null and numbers stay 0, so a reply that omits id reads
 * as id 0. There are no lists or nested messages, so each read simply overwrites the fields it
 * finds.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildInfoRsp")]
    public class SCGuildInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 string, written as length-prefixed UTF-8; it stays null when the sender omits it.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private string _notice;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        private int _newer_fight;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"newer_fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int newer_fight
        {
            get { return _newer_fight; }
            set { _newer_fight = value; }
        }
        /// <summary>
        /// recruit_time is an int32 at tag 5. With varint encoding, values below 128 need one byte
        /// and values up to 2147483647 need up to five.
        /// </summary>
        private int _recruit_time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"recruit_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recruit_time
        {
            get { return _recruit_time; }
            set { _recruit_time = value; }
        }
        private int _member_num;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int member_num
        {
            get { return _member_num; }
            set { _member_num = value; }
        }
        /// <summary>
        /// leader is the only int64 in this message, at tag 7. Unlike the int32 fields, it holds
        /// values beyond 2147483647 without overflow.
        /// </summary>
        private long _leader;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long leader
        {
            get { return _leader; }
            set { _leader = value; }
        }
        private int _leader_avatar;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"leader_avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leader_avatar
        {
            get { return _leader_avatar; }
            set { _leader_avatar = value; }
        }
        private int _leader_level;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"leader_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leader_level
        {
            get { return _leader_level; }
            set { _leader_level = value; }
        }
        private string _leader_name;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leader_name
        {
            get { return _leader_name; }
            set { _leader_name = value; }
        }
        /// <summary>
        /// audit is an int at tag 11, not a bool, so values other than 0 and 1 pass through
        /// unchanged.
        /// </summary>
        private int _audit;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"audit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int audit
        {
            get { return _audit; }
            set { _audit = value; }
        }
        /// <summary>
        /// exp at tag 12 and week_exp at tag 13 are separate int32 fields; the same pair appears in
        /// SCGuildLevelPush at tags 2 and 3.
        /// </summary>
        private int _exp;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _week_exp;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"week_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int week_exp
        {
            get { return _week_exp; }
            set { _week_exp = value; }
        }
        private int _rank;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// id uses tag 15, the last one. Protobuf encodes the key for tags 1 to 15 in one byte, so
        /// this field costs no more than tag 1.
        /// </summary>
        private int _id;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Stores fields whose tags this class does not declare; it is allocated only on demand.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
