/*
 * Carries a single int status under tag 1. A status of 0 is not written, so an empty payload reads
 * back as 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPworldOpencityRsp")]
    public class SCGuildPworldOpencityRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Encoded as a varint, so negative values are sign-extended to ten bytes.
        /// </summary>
        private int _status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
