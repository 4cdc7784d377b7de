/*
 * Holds one repeated field, tag 1, of GWarDuelResultItem messages for protobuf-net serialization.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarDuelResult")]
    public class SCGWarDuelResult : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No setter exists, so merging a second payload into the same instance adds its entries
        /// after the existing ones instead of replacing them.
        /// </summary>
        private readonly List<GWarDuelResultItem> _result = new List<GWarDuelResultItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GWarDuelResultItem> result
        {
            get { return _result; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
