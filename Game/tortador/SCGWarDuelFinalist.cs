/*
 * A protobuf-net message with one repeated field holding GWarDuelFinalistItem messages under tag
 * 1.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarDuelFinalist")]
    public class SCGWarDuelFinalist : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is filled in place during deserialization and stays empty, not null, when the
        /// sender includes no entries; order is kept as received.
        /// </summary>
        private readonly List<GWarDuelFinalistItem> _finalist = new List<GWarDuelFinalistItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"finalist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GWarDuelFinalistItem> finalist
        {
            get { return _finalist; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
