/*
 * Carries a protobuf message with one nested DetailInfo under tag 1. It stays null if the tag was
 * not sent and is not written while null, so callers must check it before reading its contents.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaStartRsp")]
    public class SCArenaStartRsp : global::ProtoBuf.IExtensible
    {
        private DetailInfo _detailInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DetailInfo detailInfo
        {
            get { return _detailInfo; }
            set { _detailInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
