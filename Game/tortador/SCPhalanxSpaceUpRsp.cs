/*
 * Reports one space's state as five varint integers under tags 1 to 5: space_id, level, exp,
 * low_space and beast. The same type is used for the entries of SCPhalanxAutoSpaceUpRsp.results.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPhalanxSpaceUpRsp")]
    public class SCPhalanxSpaceUpRsp : global::ProtoBuf.IExtensible
    {
        private int _space_id;
        /// <summary>
        /// Key byte for tag 1 is 0x08; when absent, space_id reads as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"space_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int space_id
        {
            get { return _space_id; }
            set { _space_id = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _exp;
        /// <summary>
        /// An exp of 300 is sent as key byte 0x18 followed by the varint bytes 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _low_space;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"low_space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int low_space
        {
            get { return _low_space; }
            set { _low_space = value; }
        }
        private int _beast;
        /// <summary>
        /// Tag 5 gives key byte 0x28; because the format is plain two's complement, a negative
        /// value is written as a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"beast", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int beast
        {
            get { return _beast; }
            set { _beast = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
