/*
 * Protobuf message carrying one nested AddExpValid in field 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildAddexpvalidPushRsp")]
    public class SCGuildAddexpvalidPushRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Stays null when field 1 is absent, and a null value is skipped on write. Check for null
        /// before reading its members.
        /// </summary>
        private AddExpValid _valid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"valid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AddExpValid valid
        {
            get { return _valid; }
            set { _valid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
