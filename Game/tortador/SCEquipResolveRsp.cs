/*
 * Holds two repeated nested-message lists for protobuf-net: UEquip under tag 1 and BagItem under
 * tag 2.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipResolveRsp")]
    public class SCEquipResolveRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both lists are readonly fields initialised at construction, so they are never null and
        /// the serializer adds into them.
        /// </summary>
        private readonly List<UEquip> _equips = new List<UEquip>();
        [global::ProtoBuf.ProtoMember(1, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<UEquip> equips
        {
            get { return _equips; }
        }
        private readonly List<BagItem> _items = new List<BagItem>();
        /// <summary>
        /// The list for tag 2 is independent of tag 1; no count or index ties its entries to those
        /// in equips.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BagItem> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
