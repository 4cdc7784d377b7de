/*
 * Message pairing an EquipId sub-message on tag 1 with an int pos on tag 2.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipEquipsReq")]
    public class CSEquipEquipsReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nested message: a null is left out and reads back as null. This happens independently of
        /// pos, which the class never ties to it.
        /// </summary>
        private EquipId _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public EquipId id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Sent as a varint, so 0 reads the same as unset.
        /// </summary>
        private int _pos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
