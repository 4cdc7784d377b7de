/*
 * Gathers two optional integers and five repeated fields, three of nested messages and two of
 * integers, into one protobuf-net message. Every list is get-only and filled in place, while the
 * integers have setters.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipInfoRsp")]
    public class SCEquipInfoRsp : global::ProtoBuf.IExtensible
    {
        private int _strength_quality;
        /// <summary>
        /// Tags 1 and 2 fix where these values sit on the wire; both fall back to 0 when the sender
        /// omits them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"strength_quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int strength_quality
        {
            get { return _strength_quality; }
            set { _strength_quality = value; }
        }
        private int _sell_quality;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sell_quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sell_quality
        {
            get { return _sell_quality; }
            set { _sell_quality = value; }
        }
        /// <summary>
        /// Equip, OriginEquip and UEquip entries under tags 3 to 5 are each length-prefixed nested
        /// messages, and no ordering or uniqueness is enforced here.
        /// </summary>
        private readonly List<Equip> _equips = new List<Equip>();
        [global::ProtoBuf.ProtoMember(3, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Equip> equips
        {
            get { return _equips; }
        }
        private readonly List<OriginEquip> _o_equips = new List<OriginEquip>();
        [global::ProtoBuf.ProtoMember(4, Name=@"o_equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<OriginEquip> o_equips
        {
            get { return _o_equips; }
        }
        private readonly List<UEquip> _unequips = new List<UEquip>();
        [global::ProtoBuf.ProtoMember(5, Name=@"unequips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<UEquip> unequips
        {
            get { return _unequips; }
        }
        private readonly List<int> _active_weapon = new List<int>();
        /// <summary>
        /// Repeated ints without IsPacked are written as one tag-and-varint pair per element, so
        /// each entry costs at least two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"active_weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> active_weapon
        {
            get { return _active_weapon; }
        }
        private readonly List<int> _swaps = new List<int>();
        /// <summary>
        /// Duplicates are kept as received; nothing here removes or sorts entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name=@"swaps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> swaps
        {
            get { return _swaps; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
