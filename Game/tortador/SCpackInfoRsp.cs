/*
 * Returns two protobuf-net lists, packInfo entries under tag 1 and getPackInfo entries under tag
 * 2.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCpackInfoRsp")]
    public class SCpackInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both lists are read-only references that decoding fills by appending, so merging into an
        /// existing instance adds to whatever entries it already holds unless the caller clears
        /// them first.
        /// </summary>
        private readonly List<packInfo> _packs = new List<packInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"packs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<packInfo> packs
        {
            get { return _packs; }
        }
        private readonly List<getPackInfo> _mypacks = new List<getPackInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"mypacks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<getPackInfo> mypacks
        {
            get { return _mypacks; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
