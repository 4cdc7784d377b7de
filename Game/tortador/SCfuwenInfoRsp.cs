/*
 * Holds a protobuf-net response with two fuwenPosInfo lists, equipInfo under tag 1 and unequipInfo
 * under tag 2, plus a BagItem list under tag 3. Both position lists share one element type, so
 * only the tag number decides which list an entry lands in.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCfuwenInfoRsp")]
    public class SCfuwenInfoRsp : global::ProtoBuf.IExtensible
    {
        private readonly List<fuwenPosInfo> _equipInfo = new List<fuwenPosInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"equipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<fuwenPosInfo> equipInfo
        {
            get { return _equipInfo; }
        }
        private readonly List<fuwenPosInfo> _unequipInfo = new List<fuwenPosInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"unequipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<fuwenPosInfo> unequipInfo
        {
            get { return _unequipInfo; }
        }
        private readonly List<BagItem> _items = new List<BagItem>();
        [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BagItem> items
        {
            get { return _items; }
        }
        /// <summary>
        /// Unknown tags met while decoding are kept here, with storage created only when
        /// createIfMissing is true, and are written back out on re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
