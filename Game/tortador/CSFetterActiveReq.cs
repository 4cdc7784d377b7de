/*
 * Message wrapping one FetterInfo sub-message on tag 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSFetterActiveReq")]
    public class CSFetterActiveReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written as a length-delimited nested message. A null is left out and reads back as null,
        /// so code handling the request must allow for a missing value.
        /// </summary>
        private FetterInfo _active_fetter;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"active_fetter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FetterInfo active_fetter
        {
            get { return _active_fetter; }
            set { _active_fetter = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
