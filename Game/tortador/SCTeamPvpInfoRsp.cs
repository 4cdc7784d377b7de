/*
 * Gathers fourteen fields in one message: join, start and end times, curr_layer and curr_turn, two
 * TeamPvpMatchInfo lists, win, loss and streak counts, is_ready and is_leave flags, and an ip and
 * port pair. On decode, protobuf-net sets scalars through their setters and appends list entries
 * through the get-only list properties. Any scalar equal to zero, or false, is left off the wire
 * and cannot be told apart from a missing field. SCTeamPvpMatchPush repeats six of these names
 * under different field numbers.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamPvpInfoRsp")]
    public class SCTeamPvpInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// join_time, start_time and end_time are plain ints in fields 1, 2 and 10. Nothing here
        /// checks their order or their range.
        /// </summary>
        private int _join_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"join_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int join_time
        {
            get { return _join_time; }
            set { _join_time = value; }
        }
        private int _start_time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }
        /// <summary>
        /// curr_layer and curr_turn sit in fields 3 and 4 here, but in fields 1 and 2 in
        /// SCTeamPvpMatchPush.
        /// </summary>
        private int _curr_layer;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curr_layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curr_layer
        {
            get { return _curr_layer; }
            set { _curr_layer = value; }
        }
        private int _curr_turn;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curr_turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curr_turn
        {
            get { return _curr_turn; }
            set { _curr_turn = value; }
        }
        /// <summary>
        /// Field 5 is repeated, and each TeamPvpMatchInfo is written as its own length-delimited
        /// entry. Decoding appends entries in wire order, so the list keeps the sender's order.
        /// </summary>
        private readonly List<TeamPvpMatchInfo> _red_members = new List<TeamPvpMatchInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"red_members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TeamPvpMatchInfo> red_members
        {
            get { return _red_members; }
        }
        /// <summary>
        /// Kept apart from red_members by field number 6, so entries never mix between the two
        /// lists on decode.
        /// </summary>
        private readonly List<TeamPvpMatchInfo> _blue_members = new List<TeamPvpMatchInfo>();
        [global::ProtoBuf.ProtoMember(6, Name=@"blue_members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TeamPvpMatchInfo> blue_members
        {
            get { return _blue_members; }
        }
        /// <summary>
        /// win_num, lose_num and con_win_num are separate int fields 7 to 9. Nothing here ties one
        /// to another.
        /// </summary>
        private int _win_num;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"win_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int win_num
        {
            get { return _win_num; }
            set { _win_num = value; }
        }
        private int _lose_num;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"lose_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lose_num
        {
            get { return _lose_num; }
            set { _lose_num = value; }
        }
        private int _con_win_num;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"con_win_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int con_win_num
        {
            get { return _con_win_num; }
            set { _con_win_num = value; }
        }
        private int _end_time;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        /// <summary>
        /// A bool under TwosComplement is written as varint 1 for true. false is the default and is
        /// left off, so it reads back false.
        /// </summary>
        private bool _is_ready;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"is_ready", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool is_ready
        {
            get { return _is_ready; }
            set { _is_ready = value; }
        }
        /// <summary>
        /// Unlike is_ready, this flag is an int, so any int value round-trips, not just 0 and 1.
        /// </summary>
        private int _is_leave;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"is_leave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_leave
        {
            get { return _is_leave; }
            set { _is_leave = value; }
        }
        /// <summary>
        /// Null when field 13 is missing. Otherwise protobuf-net writes it as length-prefixed UTF-8
        /// after tag byte (13 &lt;&lt; 3) | 2 = 0x6A.
        /// </summary>
        private string _ip;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// A port of 0 is not written and cannot be told apart from an absent port. Its tag byte is
        /// (14 &lt;&lt; 3) | 0 = 0x70.
        /// </summary>
        private int _port;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
