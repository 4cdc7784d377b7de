/*
 * Carries a protobuf message with five int scalars (tags 1 to 5) and two repeated lists, opponent
 * and records (tags 6 and 7). The scalars are independent varints that default to 0. The lists are
 * getter-only and created with the object, so protobuf-net fills them by appending.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaDataRsp")]
    public class SCArenaDataRsp : global::ProtoBuf.IExtensible
    {
        private int _buy_times;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buy_times
        {
            get { return _buy_times; }
            set { _buy_times = value; }
        }
        private int _historyRank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"historyRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int historyRank
        {
            get { return _historyRank; }
            set { _historyRank = value; }
        }
        private int _times;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }
        private int _currRank;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"currRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currRank
        {
            get { return _currRank; }
            set { _currRank = value; }
        }
        /// <summary>
        /// CDTime is a plain int whose unit this class does not fix. Like the other scalars, it
        /// reads as 0 when tag 5 is absent.
        /// </summary>
        private int _CDTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"CDTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CDTime
        {
            get { return _CDTime; }
            set { _CDTime = value; }
        }
        /// <summary>
        /// Each Opponent entry is its own length-prefixed record under tag 6, written in list order
        /// and read back in that same order. Deserializing into an instance that already holds
        /// entries appends to them instead of replacing them.
        /// </summary>
        private readonly List<Opponent> _opponent = new List<Opponent>();
        [global::ProtoBuf.ProtoMember(6, Name=@"opponent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Opponent> opponent
        {
            get { return _opponent; }
        }
        /// <summary>
        /// records follows the same rule under tag 7. An empty list writes nothing, and a reader
        /// then gets an empty list, never null.
        /// </summary>
        private readonly List<Record> _records = new List<Record>();
        [global::ProtoBuf.ProtoMember(7, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Record> records
        {
            get { return _records; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
