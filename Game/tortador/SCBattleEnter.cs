/*
 * Protobuf message holding two repeated sub-message lists, units (field 1) and monsters (field 2),
 * plus a signed int end_time (field 3); protobuf-net fills the lists through their getters and the
 * int through its setter.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleEnter")]
    public class SCBattleEnter : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so deserializing appends to it and it is
        /// never null; an empty list writes nothing.
        /// </summary>
        private readonly List<UnitDetailInfo> _units = new List<UnitDetailInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<UnitDetailInfo> units
        {
            get { return _units; }
        }
        private readonly List<PVEMonster> _monsters = new List<PVEMonster>();
        [global::ProtoBuf.ProtoMember(2, Name=@"monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PVEMonster> monsters
        {
            get { return _monsters; }
        }
        private int _end_time;
        /// <summary>
        /// Written as a varint; a missing field 3 reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
