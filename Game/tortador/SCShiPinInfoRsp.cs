/*
 * Returns a ShiPinInfo list under tag 1 as a protobuf-net contract; SCShiPinStrengthRsp carries a
 * single entry of the same type instead.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCShiPinInfoRsp")]
    public class SCShiPinInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Fixed readonly list that the deserializer appends to in wire order; it is empty when
        /// nothing arrives.
        /// </summary>
        private readonly List<ShiPinInfo> _infos = new List<ShiPinInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ShiPinInfo> infos
        {
            get { return _infos; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
