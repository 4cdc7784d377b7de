/*
 * Groups two 64-bit hp values, two schedule counters and two repeated lists, CSItem and
 * GuildPworldMapRewardItem, under tags 1 to 6. Each scalar is a varint keyed by its tag. Each list
 * is filled item by item on read, and the lists have no setters.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPworldFinishRsp")]
    public class SCGuildPworldFinishRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 and tag 6 (curr_boss_hp below) are separate longs, each read and written on its
        /// own. Sending one leaves the other at 0 on the reader's side.
        /// </summary>
        private long _curr_boss_hp64;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curr_boss_hp64", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long curr_boss_hp64
        {
            get { return _curr_boss_hp64; }
            set { _curr_boss_hp64 = value; }
        }
        private int _curr_map_schedule;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curr_map_schedule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curr_map_schedule
        {
            get { return _curr_map_schedule; }
            set { _curr_map_schedule = value; }
        }
        private int _curr_city_schedule;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curr_city_schedule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curr_city_schedule
        {
            get { return _curr_city_schedule; }
            set { _curr_city_schedule = value; }
        }
        /// <summary>
        /// Each CSItem goes on the wire as its own tag-4 entry, in list order. Reading into a
        /// reused instance appends to the items already here.
        /// </summary>
        private readonly List<CSItem> _dropItems = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(4, Name=@"dropItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> dropItems
        {
            get { return _dropItems; }
        }
        /// <summary>
        /// Works like dropItems but under tag 5. It is never null and starts empty.
        /// </summary>
        private readonly List<GuildPworldMapRewardItem> _mapRewardItems = new List<GuildPworldMapRewardItem>();
        [global::ProtoBuf.ProtoMember(5, Name=@"mapRewardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildPworldMapRewardItem> mapRewardItems
        {
            get { return _mapRewardItems; }
        }
        /// <summary>
        /// A long sent as a varint: 300 takes two bytes, and a negative value takes ten.
        /// </summary>
        private long _curr_boss_hp;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"curr_boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long curr_boss_hp
        {
            get { return _curr_boss_hp; }
            set { _curr_boss_hp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
