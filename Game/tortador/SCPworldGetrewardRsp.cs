/*
 * Holds a single CSItem under tag 1 as a protobuf-net contract.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPworldGetrewardRsp")]
    public class SCPworldGetrewardRsp : global::ProtoBuf.IExtensible
    {
        private CSItem _reward;
        /// <summary>
        /// A single item, not a list; it stays null when the field is absent, so readers check for
        /// null before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSItem reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
