/*
 * SCGuildEscortDataRsp protobuf-net message carrying nineteen fields: optional int32, int64,
 * string and bool scalars, mixed with five repeated lists of GuildRankInfo, GuildEscortRecord and
 * CarriageInfo. Numeric and bool fields missing from the wire read as 0 or false, the string stays
 * null, and every list is created at construction and filled by appending. Two lists share the
 * GuildEscortRecord type and two share CarriageInfo, so only the tag number separates them;
 * swapping tags would send entries to the wrong list without any error.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildEscortDataRsp")]
    public class SCGuildEscortDataRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1. This is separate from buy_escort_times at tag 13, so the two must not be confused
        /// when mapping values.
        /// </summary>
        private int _buy_times;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buy_times
        {
            get { return _buy_times; }
            set { _buy_times = value; }
        }
        /// <summary>
        /// Repeated field at tag 2 whose elements are GuildRankInfo messages. With no setter, a
        /// reply that lists none leaves it empty rather than null.
        /// </summary>
        private readonly List<GuildRankInfo> _guildRankInfo = new List<GuildRankInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"guildRankInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildRankInfo> guildRankInfo
        {
            get { return _guildRankInfo; }
        }
        private int _carriage_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"carriage_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int carriage_type
        {
            get { return _carriage_type; }
            set { _carriage_type = value; }
        }
        private int _grabed_times;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"grabed_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grabed_times
        {
            get { return _grabed_times; }
            set { _grabed_times = value; }
        }
        /// <summary>
        /// guildRecords at tag 5 and ownRecords at tag 6 both hold GuildEscortRecord entries; each
        /// entry is decoded into its own list only by its tag.
        /// </summary>
        private readonly List<GuildEscortRecord> _guildRecords = new List<GuildEscortRecord>();
        [global::ProtoBuf.ProtoMember(5, Name=@"guildRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildEscortRecord> guildRecords
        {
            get { return _guildRecords; }
        }
        private readonly List<GuildEscortRecord> _ownRecords = new List<GuildEscortRecord>();
        [global::ProtoBuf.ProtoMember(6, Name=@"ownRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildEscortRecord> ownRecords
        {
            get { return _ownRecords; }
        }
        private int _rest_protect_time;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rest_protect_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rest_protect_time
        {
            get { return _rest_protect_time; }
            set { _rest_protect_time = value; }
        }
        /// <summary>
        /// is_reward is an int at tag 8, not a bool, so any integer a sender puts here is kept as
        /// is.
        /// </summary>
        private int _is_reward;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"is_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_reward
        {
            get { return _is_reward; }
            set { _is_reward = value; }
        }
        private int _surplus_escort_times;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"surplus_escort_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int surplus_escort_times
        {
            get { return _surplus_escort_times; }
            set { _surplus_escort_times = value; }
        }
        /// <summary>
        /// Tag 10 is the only int64 in this message. As a varint it takes up to ten bytes, and an
        /// absent value reads as 0.
        /// </summary>
        private long _escort_starttime;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"escort_starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escort_starttime
        {
            get { return _escort_starttime; }
            set { _escort_starttime = value; }
        }
        /// <summary>
        /// carriageInfo at tag 11 and grabberInfos at tag 16 both use CarriageInfo; decoding
        /// appends entries in the order they arrive within each list.
        /// </summary>
        private readonly List<CarriageInfo> _carriageInfo = new List<CarriageInfo>();
        [global::ProtoBuf.ProtoMember(11, Name=@"carriageInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CarriageInfo> carriageInfo
        {
            get { return _carriageInfo; }
        }
        private int _surplus_grab_times;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"surplus_grab_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int surplus_grab_times
        {
            get { return _surplus_grab_times; }
            set { _surplus_grab_times = value; }
        }
        private int _buy_escort_times;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"buy_escort_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buy_escort_times
        {
            get { return _buy_escort_times; }
            set { _buy_escort_times = value; }
        }
        private int _guild_level;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"guild_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int guild_level
        {
            get { return _guild_level; }
            set { _guild_level = value; }
        }
        /// <summary>
        /// Tag 15 string. When absent it stays null rather than empty, so readers must check for
        /// null before using it.
        /// </summary>
        private string _start_guildName;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"start_guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string start_guildName
        {
            get { return _start_guildName; }
            set { _start_guildName = value; }
        }
        private readonly List<CarriageInfo> _grabberInfos = new List<CarriageInfo>();
        [global::ProtoBuf.ProtoMember(16, Name=@"grabberInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CarriageInfo> grabberInfos
        {
            get { return _grabberInfos; }
        }
        /// <summary>
        /// Tag 17 bool, encoded as a varint 0 or 1; an absent value reads as false.
        /// </summary>
        private bool _insurance;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"insurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool insurance
        {
            get { return _insurance; }
            set { _insurance = value; }
        }
        /// <summary>
        /// escort_times at tag 18 and grab_times at tag 19 are plain int32 counts that read as 0
        /// when omitted.
        /// </summary>
        private int _escort_times;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"escort_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int escort_times
        {
            get { return _escort_times; }
            set { _escort_times = value; }
        }
        private int _grab_times;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"grab_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grab_times
        {
            get { return _grab_times; }
            set { _grab_times = value; }
        }
        /// <summary>
        /// Receives tags outside 1 to 19 so they are written back unchanged if this object is
        /// serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
