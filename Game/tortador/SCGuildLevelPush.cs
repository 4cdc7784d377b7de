/*
 * SCGuildLevelPush message carrying three optional int32 values, level, exp and week_exp, at tags
 * 1 to 3. They match the exp and week_exp fields of SCGuildInfoRsp by name but not by tag, so each
 * message must be decoded with its own class. A missing field reads as 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildLevelPush")]
    public class SCGuildLevelPush : global::ProtoBuf.IExtensible
    {
        private int _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _exp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// Tag 3, encoded as an int32 varint, so a negative value would take ten bytes.
        /// </summary>
        private int _week_exp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"week_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int week_exp
        {
            get { return _week_exp; }
            set { _week_exp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
