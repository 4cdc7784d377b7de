/*
 * Request message of four int fields on tags 1 to 4, each serialized by protobuf-net as a varint.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDrawDoReq")]
    public class CSDrawDoReq : global::ProtoBuf.IExtensible
    {
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// isFree, isBatch and isQuan are ints, not bools, so any value passes through unchanged,
        /// not just 0 or 1. The class enforces no range, and a 0 looks the same as an absent field
        /// after reading.
        /// </summary>
        private int _isFree;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isFree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isFree
        {
            get { return _isFree; }
            set { _isFree = value; }
        }
        private int _isBatch;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isBatch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isBatch
        {
            get { return _isBatch; }
            set { _isBatch = value; }
        }
        private int _isQuan;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isQuan", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isQuan
        {
            get { return _isQuan; }
            set { _isQuan = value; }
        }
        /// <summary>
        /// Fields this class does not declare are stored here, so they survive being read and
        /// re-sent.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
