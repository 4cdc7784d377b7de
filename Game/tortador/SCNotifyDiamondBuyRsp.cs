/*
 * Carries two ints, productid under tag 1 and diamond_num under tag 2. Each one is omitted when it
 * is 0 and reads back as 0 when it is absent.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCNotifyDiamondBuyRsp")]
    public class SCNotifyDiamondBuyRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Varint encoded. A negative id would take ten bytes.
        /// </summary>
        private int _productid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"productid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int productid
        {
            get { return _productid; }
            set { _productid = value; }
        }
        /// <summary>
        /// Nothing here stops a negative count from being sent.
        /// </summary>
        private int _diamond_num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamond_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamond_num
        {
            get { return _diamond_num; }
            set { _diamond_num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
