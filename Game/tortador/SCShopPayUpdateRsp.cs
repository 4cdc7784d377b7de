/*
 * Carries one ShopInfo value under tag 1 as a protobuf-net contract.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCShopPayUpdateRsp")]
    public class SCShopPayUpdateRsp : global::ProtoBuf.IExtensible
    {
        private ShopInfo _shop;
        /// <summary>
        /// Stays null when the field is absent, so readers check it before use; it is written with
        /// key byte 0x0A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ShopInfo shop
        {
            get { return _shop; }
            set { _shop = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
