/*
 * Holds two repeated destinyPosInfo lists, equip_info in field 1 and bag_info in field 2. Entries
 * are kept apart by field number.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCdestinyInfoRsp")]
    public class SCdestinyInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Appended in wire order and never null. An empty list leaves field 1 off the wire.
        /// </summary>
        private readonly List<destinyPosInfo> _equip_info = new List<destinyPosInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"equip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<destinyPosInfo> equip_info
        {
            get { return _equip_info; }
        }
        /// <summary>
        /// The same element type as equip_info. Only field number 2 decides which list a decoded
        /// entry goes into.
        /// </summary>
        private readonly List<destinyPosInfo> _bag_info = new List<destinyPosInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"bag_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<destinyPosInfo> bag_info
        {
            get { return _bag_info; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
