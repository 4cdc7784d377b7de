/*
 * Bundles three ints, mall_id, item_num and type, as protobuf fields 1 to 3; each is a plain
 * varint and each is 0 when absent. CSPackageBody holds one of these in its mallDiamondBuyReq
 * property at field 12002.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSMallDiamondBuyReq")]
    public class CSMallDiamondBuyReq : global::ProtoBuf.IExtensible
    {
        private int _mall_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mall_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mall_id
        {
            get { return _mall_id; }
            set { _mall_id = value; }
        }
        private int _item_num;
        /// <summary>
        /// item_num is not validated here; 0 or a negative value is serialized as given, with
        /// negatives taking ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }
        private int _type;
        /// <summary>
        /// type is a raw int rather than an enum, so any value passes through unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
