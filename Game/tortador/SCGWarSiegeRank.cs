/*
 * Wraps a repeated list of GWarSiegeRankItem as protobuf field 1. This is a different item type
 * from the GWarSiegeGRankItem used by SCGWarSiegeGRank.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeRank")]
    public class SCGWarSiegeRank : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created at construction and never replaced. An empty list writes nothing, and reading a
        /// message without field 1 leaves the list empty.
        /// </summary>
        private readonly List<GWarSiegeRankItem> _items = new List<GWarSiegeRankItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GWarSiegeRankItem> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
