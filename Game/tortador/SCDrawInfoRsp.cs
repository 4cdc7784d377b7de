/*
 * Holds six optional integer fields, tags 1 through 6, that protobuf-net maps to and from the wire
 * by attribute. The class has no logic of its own, so callers read the properties after
 * deserialization.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDrawInfoRsp")]
    public class SCDrawInfoRsp : global::ProtoBuf.IExtensible
    {
        private int _goldFreeSec;
        /// <summary>
        /// TwosComplement makes each int a plain varint: small non-negative values take one or two
        /// bytes, while any negative value is sign-extended and costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goldFreeSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goldFreeSec
        {
            get { return _goldFreeSec; }
            set { _goldFreeSec = value; }
        }
        private int _diamondFreeSec;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamondFreeSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamondFreeSec
        {
            get { return _diamondFreeSec; }
            set { _diamondFreeSec = value; }
        }
        private int _goldFreeTimes;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goldFreeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goldFreeTimes
        {
            get { return _goldFreeTimes; }
            set { _goldFreeTimes = value; }
        }
        private int _cardOdd;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cardOdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cardOdd
        {
            get { return _cardOdd; }
            set { _cardOdd = value; }
        }
        private int _isDiamondDraw;
        /// <summary>
        /// Declared as int, not bool, so any integer the sender writes is kept as is; code reading
        /// it must decide what a non-zero value means.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isDiamondDraw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isDiamondDraw
        {
            get { return _isDiamondDraw; }
            set { _isDiamondDraw = value; }
        }
        private int _diamondTimes;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"diamondTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamondTimes
        {
            get { return _diamondTimes; }
            set { _diamondTimes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Fields arriving with tags this contract does not declare are kept in extensionObject,
        /// which is created lazily only when createIfMissing is true, so they survive a
        /// re-serialize.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
