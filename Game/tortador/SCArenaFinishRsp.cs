/*
 * Carries a protobuf message whose only field is a repeated CSItem list under tag 1. The list is
 * created with the object, is never null, is empty when no items were sent, and is filled by
 * appending during deserialization.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaFinishRsp")]
    public class SCArenaFinishRsp : global::ProtoBuf.IExtensible
    {
        private readonly List<CSItem> _additionalItems = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"additionalItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> additionalItems
        {
            get { return _additionalItems; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
