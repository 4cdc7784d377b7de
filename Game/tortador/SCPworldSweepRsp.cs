/*
 * Returns a list of Sweep entries under tag 1 as a protobuf-net contract.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPworldSweepRsp")]
    public class SCPworldSweepRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The deserializer adds each Sweep to this fixed list in wire order; the list is empty
        /// when nothing is sent.
        /// </summary>
        private readonly List<Sweep> _items = new List<Sweep>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Sweep> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
