/*
 * Carries a protobuf message with two nested messages: a DetailInfo under tag 1 and an Opponent
 * under tag 2, the same type SCArenaDataRsp lists. Either one is null when its tag was not sent,
 * and null members are skipped on write, so check each before use.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaOpponentInfoRsp")]
    public class SCArenaOpponentInfoRsp : global::ProtoBuf.IExtensible
    {
        private DetailInfo _detailInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DetailInfo detailInfo
        {
            get { return _detailInfo; }
            set { _detailInfo = value; }
        }
        private Opponent _basicInfo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"basicInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Opponent basicInfo
        {
            get { return _basicInfo; }
            set { _basicInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
