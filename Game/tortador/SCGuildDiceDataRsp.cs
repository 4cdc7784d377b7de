/*
 * Describes the SCGuildDiceDataRsp protobuf-net message: seven optional int32 values tagged 1 to
 * 7, followed by three repeated int32 lists tagged 8 to 10. Scalars left off the wire stay 0 after
 * reading. The lists are read by appending into the instances created at construction, so they are
 * never null. Tag numbers, not property names, identify fields in the binary form, and field
 * numbers the class does not know are kept in the extension object.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildDiceDataRsp")]
    public class SCGuildDiceDataRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing store for tag 1. TwosComplement is a plain varint, so values from 0 to 127 take
        /// one byte and a negative value takes ten.
        /// </summary>
        private int _gift_times;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gift_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gift_times
        {
            get { return _gift_times; }
            set { _gift_times = value; }
        }
        private int _times;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }
        private int _surplus_times;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"surplus_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int surplus_times
        {
            get { return _surplus_times; }
            set { _surplus_times = value; }
        }
        private int _layer;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int layer
        {
            get { return _layer; }
            set { _layer = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _fate;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fate
        {
            get { return _fate; }
            set { _fate = value; }
        }
        private int _currGrid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"currGrid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currGrid
        {
            get { return _currGrid; }
            set { _currGrid = value; }
        }
        /// <summary>
        /// Readonly with no setter, so the serializer fills this same instance. Deserializing into
        /// an object that already holds entries appends to them rather than replacing them,
        /// following protobuf merge rules for repeated fields.
        /// </summary>
        private readonly List<int> _rewardStatus = new List<int>();
        [global::ProtoBuf.ProtoMember(8, Name=@"rewardStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> rewardStatus
        {
            get { return _rewardStatus; }
        }
        private readonly List<int> _diceGridInfos = new List<int>();
        [global::ProtoBuf.ProtoMember(9, Name=@"diceGridInfos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> diceGridInfos
        {
            get { return _diceGridInfos; }
        }
        private readonly List<int> _diceGridRewardStatus = new List<int>();
        [global::ProtoBuf.ProtoMember(10, Name=@"diceGridRewardStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> diceGridRewardStatus
        {
            get { return _diceGridRewardStatus; }
        }
        /// <summary>
        /// Holds fields with unknown tag numbers so they survive a read and a later re-write. It is
        /// created only when GetExtensionObject is called with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
