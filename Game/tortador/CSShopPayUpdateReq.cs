/*
 * Pairs an int shopid with a bool ispay_update in a protobuf-net message named CSShopPayUpdateReq,
 * as fields 1 and 2.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSShopPayUpdateReq")]
    public class CSShopPayUpdateReq : global::ProtoBuf.IExtensible
    {
        private int _shopid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shopid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shopid
        {
            get { return _shopid; }
            set { _shopid = value; }
        }
        private bool _ispay_update;
        /// <summary>
        /// ispay_update is a 0 or 1 varint; false may be omitted and reads back as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ispay_update", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool ispay_update
        {
            get { return _ispay_update; }
            set { _ispay_update = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps any undeclared fields so that re-serializing the object writes them out again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
