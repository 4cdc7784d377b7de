/*
 * Message with int id and case_id on tags 1 and 2 and a bool is_save on tag 3.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipSaveWashReq")]
    public class CSEquipSaveWashReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _case_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int case_id
        {
            get { return _case_id; }
            set { _case_id = value; }
        }
        /// <summary>
        /// A bool with TwosComplement goes out as a varint 0 or 1. Both false and an absent field
        /// read back as false, so a receiver cannot tell false from not sent.
        /// </summary>
        private bool _is_save;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_save", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool is_save
        {
            get { return _is_save; }
            set { _is_save = value; }
        }
        /// <summary>
        /// Fields this class does not declare are kept here and written back on re-send.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
