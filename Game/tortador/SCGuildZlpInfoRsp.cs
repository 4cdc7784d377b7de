/*
 * Wraps a repeated list of ZlpInfo entries under tag 1. No other field is declared, and unknown
 * tags go to the extension object.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildZlpInfoRsp")]
    public class SCGuildZlpInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no setter. Deserializing adds each ZlpInfo to this list, so a reused instance keeps
        /// the items it already held.
        /// </summary>
        private readonly List<ZlpInfo> _items = new List<ZlpInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ZlpInfo> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
