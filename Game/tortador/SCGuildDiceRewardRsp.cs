/*
 * Carries a single repeated CSItem field at tag 1 in the SCGuildDiceRewardRsp message. The list is
 * created up front and filled in place, so a reply with no items yields an empty list, not null.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildDiceRewardRsp")]
    public class SCGuildDiceRewardRsp : global::ProtoBuf.IExtensible
    {
        private readonly List<CSItem> _items = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
