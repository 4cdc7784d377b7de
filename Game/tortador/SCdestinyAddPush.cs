/*
 * Carries a repeated list of destinyPosInfo entries as field 1. protobuf-net appends them to the
 * readonly list in wire order.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCdestinyAddPush")]
    public class SCdestinyAddPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null. An empty list writes nothing, and merging appends to entries already
        /// present.
        /// </summary>
        private readonly List<destinyPosInfo> _destiny_info = new List<destinyPosInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"destiny_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<destinyPosInfo> destiny_info
        {
            get { return _destiny_info; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
