/*
 * Protobuf-net push message carrying fourteen tagged values: ints, bools, one string, a long id
 * and a repeated Equiped list. Reading fills each property by tag. Any absent scalar stays at zero
 * or false, and an absent string stays null. The equiped list is getter-only and is appended to.
 * Unknown tags are kept in the extension store, so they are written back out on re-serialize.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldLoadedPush")]
    public class SCTWorldLoadedPush : global::ProtoBuf.IExtensible
    {
        private int _weapon;
        /// <summary>
        /// Int fields like this use two's-complement varints: values 0 to 127 fit in one byte,
        /// while negatives take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weapon
        {
            get { return _weapon; }
            set { _weapon = value; }
        }
        private int _wing_lev;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wing_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wing_lev
        {
            get { return _wing_lev; }
            set { _wing_lev = value; }
        }
        private int _wing_adv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wing_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wing_adv
        {
            get { return _wing_adv; }
            set { _wing_adv = value; }
        }
        private bool _wing_hide;
        /// <summary>
        /// Bool as a varint, 0 or 1; an absent field leaves false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wing_hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool wing_hide
        {
            get { return _wing_hide; }
            set { _wing_hide = value; }
        }
        private int _pet_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }
        private string _pet_name;
        /// <summary>
        /// Length-prefixed UTF-8 string; it stays null, not empty, when tag 6 is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pet_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string pet_name
        {
            get { return _pet_name; }
            set { _pet_name = value; }
        }
        private long _rid;
        /// <summary>
        /// Long id sent as a varint of up to ten bytes; the same name rid is also a long in the
        /// room messages of this namespace.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _title;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int title
        {
            get { return _title; }
            set { _title = value; }
        }
        private int _pet_level;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"pet_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_level
        {
            get { return _pet_level; }
            set { _pet_level = value; }
        }
        private int _pet_starlevel;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"pet_starlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_starlevel
        {
            get { return _pet_starlevel; }
            set { _pet_starlevel = value; }
        }
        /// <summary>
        /// Getter-only list: deserializing appends Equiped entries, one length-prefixed tag-11
        /// message each, so a reused instance needs Clear first.
        /// </summary>
        private readonly List<Equiped> _equiped = new List<Equiped>();
        [global::ProtoBuf.ProtoMember(11, Name=@"equiped", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Equiped> equiped
        {
            get { return _equiped; }
        }
        private int _fuwen_suit;
        /// <summary>
        /// Tag 12 follows the list at tag 11; tag numbers, not declaration order, decide how fields
        /// match on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"fuwen_suit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fuwen_suit
        {
            get { return _fuwen_suit; }
            set { _fuwen_suit = value; }
        }
        private int _weapon_avatar;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"weapon_avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weapon_avatar
        {
            get { return _weapon_avatar; }
            set { _weapon_avatar = value; }
        }
        private bool _pet_is_rename;
        /// <summary>
        /// Like wing_hide, a missing tag 14 reads as false, the same as an explicit false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"pet_is_rename", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool pet_is_rename
        {
            get { return _pet_is_rename; }
            set { _pet_is_rename = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface member, reachable only through an IExtensible reference. With
        /// createIfMissing true it creates the store on the first call; with false it returns
        /// whatever exists, possibly null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
