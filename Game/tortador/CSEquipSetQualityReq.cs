/*
 * One-field message sending an int quality on tag 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipSetQualityReq")]
    public class CSEquipSetQualityReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Sent as a varint. The class sets no range, and 0 reads back the same as a field never
        /// sent.
        /// </summary>
        private int _quality;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
