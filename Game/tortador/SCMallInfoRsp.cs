/*
 * Wraps a repeated list of mallItem entries under tag 1, the only declared field.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCMallInfoRsp")]
    public class SCMallInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only, so the reader appends to it. An empty list writes nothing, and the list is
        /// never null.
        /// </summary>
        private readonly List<mallItem> _items = new List<mallItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<mallItem> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
