/*
 * Carries a protobuf message whose single field is a repeated TopthreeInfo list under tag 1.
 * Nothing here limits the list's length; it is never null and gains entries by appending during
 * deserialization.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaTopthreeInfoRsp")]
    public class SCArenaTopthreeInfoRsp : global::ProtoBuf.IExtensible
    {
        private readonly List<TopthreeInfo> _info = new List<TopthreeInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TopthreeInfo> info
        {
            get { return _info; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
