/*
 * Mixes five int fields (rank, point, is_get_reward, is_join, total_record) with a buff int and
 * two repeated lists of battleRecord and CardInfo_one. Scalars are set through setters and list
 * items are appended to readonly lists in wire order. Zero ints are left off the wire. Nothing in
 * this type ties total_record to the count of battleRecords.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCWheelwarDataRsp")]
    public class SCWheelwarDataRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// rank and point are independent ints in fields 1 and 2. Negative values cost ten bytes
        /// each.
        /// </summary>
        private int _rank;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private int _point;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int point
        {
            get { return _point; }
            set { _point = value; }
        }
        /// <summary>
        /// is_get_reward and is_join are ints rather than bools, so any int value round-trips.
        /// </summary>
        private int _is_get_reward;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_get_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_get_reward
        {
            get { return _is_get_reward; }
            set { _is_get_reward = value; }
        }
        private int _is_join;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_join", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_join
        {
            get { return _is_join; }
            set { _is_join = value; }
        }
        private int _total_record;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"total_record", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total_record
        {
            get { return _total_record; }
            set { _total_record = value; }
        }
        /// <summary>
        /// Repeated field 6, appended on decode and never null. An empty list is not written.
        /// </summary>
        private readonly List<battleRecord> _battleRecords = new List<battleRecord>();
        [global::ProtoBuf.ProtoMember(6, Name=@"battleRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<battleRecord> battleRecords
        {
            get { return _battleRecords; }
        }
        /// <summary>
        /// buff sits in field 7 here, and in field 1 of SCWheelwarGetbuffRsp.
        /// </summary>
        private int _buff;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buff
        {
            get { return _buff; }
            set { _buff = value; }
        }
        /// <summary>
        /// Repeated field 8 of CardInfo_one entries, decoded in wire order into this readonly list.
        /// </summary>
        private readonly List<CardInfo_one> _cards = new List<CardInfo_one>();
        [global::ProtoBuf.ProtoMember(8, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CardInfo_one> cards
        {
            get { return _cards; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
