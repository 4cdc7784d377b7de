/*
 * One-field message sending an int equip_id on tag 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipComposeReq")]
    public class CSEquipComposeReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Sent as a varint. A 0 and an absent field read the same, and the class checks no range.
        /// </summary>
        private int _equip_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
