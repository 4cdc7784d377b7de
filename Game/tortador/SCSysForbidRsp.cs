/*
 * Protobuf-net response carrying only a repeated SysForbid list under tag 1; the list is built at
 * construction and filled in place when the message is read.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSysForbidRsp")]
    public class SCSysForbidRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null; an empty list means no entries arrived.
        /// </summary>
        private readonly List<SysForbid> _forbids = new List<SysForbid>();
        [global::ProtoBuf.ProtoMember(1, Name=@"forbids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SysForbid> forbids
        {
            get { return _forbids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
