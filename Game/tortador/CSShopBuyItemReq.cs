/*
 * Packs three optional ints, index, shopid and itemid, into a protobuf-net message named
 * CSShopBuyItemReq under tags 1, 2 and 3; undeclared fields are kept in extensionObject.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSShopBuyItemReq")]
    public class CSShopBuyItemReq : global::ProtoBuf.IExtensible
    {
        private int _index;
        /// <summary>
        /// Zero is the unset value here: an index of 0 may be omitted, so a receiver cannot tell 0
        /// from absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private int _shopid;
        /// <summary>
        /// A shopid of 300 takes two varint bytes, AC 02, after the key byte 10; values from 0 to
        /// 127 take one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shopid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shopid
        {
            get { return _shopid; }
            set { _shopid = value; }
        }
        private int _itemid;
        /// <summary>
        /// Tag numbers, not property order, fix the wire layout, so renumbering breaks
        /// compatibility with existing peers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
