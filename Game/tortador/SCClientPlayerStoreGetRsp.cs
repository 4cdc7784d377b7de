/*
 * Protobuf message returning a repeated list as field 1, reusing the CSClientPlayerStoreSetReq
 * type for each entry.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCClientPlayerStoreGetRsp")]
    public class SCClientPlayerStoreGetRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Get-only and never null; decoded entries are appended, and an empty list is written as
        /// no field at all.
        /// </summary>
        private readonly List<CSClientPlayerStoreSetReq> _list = new List<CSClientPlayerStoreSetReq>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSClientPlayerStoreSetReq> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
