/*
 * Carries a login token reply. Each member is written under its field number, and the names in the
 * attributes play no part in the binary form. Numbers are plain varints and strings are
 * length-prefixed. Integers that are 0 and strings that are null are left out on write, and on
 * read an absent field keeps its default.
 */
namespace login
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLoginTockenRsp")]
    public class SCLoginTockenRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// ulong with TwosComplement is a plain varint: a value below 128 takes one byte after the
        /// tag, and a value of 2^63 or more takes ten.
        /// </summary>
        private ulong _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// The uint varints take one to five bytes; 300, for example, is written as the two bytes
        /// 0xAC 0x02.
        /// </summary>
        private uint _ts;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ts
        {
            get { return _ts; }
            set { _ts = value; }
        }
        private uint _ver;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ver
        {
            get { return _ver; }
            set { _ver = value; }
        }
        private uint _tokenIdx;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tokenIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint tokenIdx
        {
            get { return _tokenIdx; }
            set { _tokenIdx = value; }
        }
        /// <summary>
        /// The string fields have no initializer, so they stay null when the field is absent, and a
        /// null string is not written; the tag for field 5 is (5 &lt;&lt; 3) | 2 = 42.
        /// </summary>
        private string _token;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        private string _openid;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string openid
        {
            get { return _openid; }
            set { _openid = value; }
        }
        /// <summary>
        /// Created only on request when createIfMissing is true, this holds fields with numbers
        /// this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
