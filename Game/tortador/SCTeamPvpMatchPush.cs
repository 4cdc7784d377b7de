/*
 * Carries curr_layer, curr_turn, two TeamPvpMatchInfo lists and an ip and port pair as fields 1 to
 * 6. SCTeamPvpInfoRsp uses the same names under fields 3, 4, 5, 6, 13 and 14, so the two messages
 * are not wire-compatible. Each must be decoded with its own type.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamPvpMatchPush")]
    public class SCTeamPvpMatchPush : global::ProtoBuf.IExtensible
    {
        private int _curr_layer;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curr_layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curr_layer
        {
            get { return _curr_layer; }
            set { _curr_layer = value; }
        }
        private int _curr_turn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curr_turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curr_turn
        {
            get { return _curr_turn; }
            set { _curr_turn = value; }
        }
        /// <summary>
        /// Repeated field 3 on a readonly list. Merging more bytes into an existing instance
        /// appends to the entries already present instead of replacing them.
        /// </summary>
        private readonly List<TeamPvpMatchInfo> _red_members = new List<TeamPvpMatchInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"red_members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TeamPvpMatchInfo> red_members
        {
            get { return _red_members; }
        }
        /// <summary>
        /// Field 4 fills a separate list. The red and blue entries stay apart because they carry
        /// different field numbers.
        /// </summary>
        private readonly List<TeamPvpMatchInfo> _blue_members = new List<TeamPvpMatchInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"blue_members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TeamPvpMatchInfo> blue_members
        {
            get { return _blue_members; }
        }
        /// <summary>
        /// ip stays null if field 5 was absent. port, in field 6, then also reads 0 when it is
        /// absent.
        /// </summary>
        private string _ip;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        private int _port;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }
        /// <summary>
        /// Keeps undeclared fields so they survive a decode and re-encode through this type.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
