/*
 * Wraps one int, itemid, for protobuf-net serialization under field number 1; peers match the
 * field by that number, not by its name.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildZlpSqReq")]
    public class CSGuildZlpSqReq : global::ProtoBuf.IExtensible
    {
        private int _itemid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        /// <summary>
        /// Starts null; GetExtensionObject allocates it only when createIfMissing is true, so an
        /// instance with no unknown fields keeps it null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
