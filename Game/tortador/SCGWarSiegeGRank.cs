/*
 * Carries a list of GWarSiegeGRankItem entries as one protobuf message in repeated field 1. Fields
 * with tags this class does not declare are kept in the extension object.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeGRank")]
    public class SCGWarSiegeGRank : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Read-only and created at construction, so items is never null. Deserializing appends
        /// entries in wire order.
        /// </summary>
        private readonly List<GWarSiegeGRankItem> _items = new List<GWarSiegeGRankItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GWarSiegeGRankItem> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
