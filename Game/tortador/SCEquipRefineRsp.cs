/*
 * Four optional integer fields, tags 1 to 4, make up this protobuf-net message. The class only
 * stores them, so any meaning is applied by whoever reads the properties.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipRefineRsp")]
    public class SCEquipRefineRsp : global::ProtoBuf.IExtensible
    {
        private int _exp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _is_success;
        /// <summary>
        /// Typed int rather than bool, so values other than 0 and 1 pass through unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_success", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_success
        {
            get { return _is_success; }
            set { _is_success = value; }
        }
        private int _case_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int case_id
        {
            get { return _case_id; }
            set { _case_id = value; }
        }
        private int _timeout;
        /// <summary>
        /// A value of 0 is never written, so a reader sees 0 both when the sender set zero and when
        /// it left the field out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps unknown tags so they can be written back out.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
