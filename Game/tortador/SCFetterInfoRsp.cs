/*
 * Declares a protobuf-net message with one repeated field of FetterInfo messages under tag 1.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFetterInfoRsp")]
    public class SCFetterInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Entries arrive in wire order and are appended to this existing list; the list can be
        /// cleared but not replaced.
        /// </summary>
        private readonly List<FetterInfo> _fetters = new List<FetterInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"fetters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FetterInfo> fetters
        {
            get { return _fetters; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
