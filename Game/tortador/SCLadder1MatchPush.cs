/*
 * Bundles a bool flag, a string ip, two ints (port and direction), two nested messages (Opponent
 * and DetailInfo) and a string mapfile under tags 1 to 7. A reference field that is null is not
 * written, and a missing one reads back as null. Because of this, the basicInfo, detailInfo, ip
 * and mapfile fields all need null checks after reading.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLadder1MatchPush")]
    public class SCLadder1MatchPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A bool sent as a varint: true is written as 1, while false is the default, so it is left
        /// off the wire and reads back as false.
        /// </summary>
        private bool _flag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        /// <summary>
        /// A length-prefixed string. A null value is never written.
        /// </summary>
        private string _ip;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// A plain int varint. Nothing in this class checks its range.
        /// </summary>
        private int _port;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }
        private int _direction;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        /// <summary>
        /// A nested message embedded with a length prefix. When tag 5 is present, protobuf-net
        /// builds an Opponent from it; otherwise the field stays null.
        /// </summary>
        private Opponent _basicInfo;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"basicInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Opponent basicInfo
        {
            get { return _basicInfo; }
            set { _basicInfo = value; }
        }
        /// <summary>
        /// Works like basicInfo, but with tag 6 and type DetailInfo.
        /// </summary>
        private DetailInfo _detailInfo;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DetailInfo detailInfo
        {
            get { return _detailInfo; }
            set { _detailInfo = value; }
        }
        /// <summary>
        /// Tag 7 string. It is null when absent.
        /// </summary>
        private string _mapfile;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"mapfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapfile
        {
            get { return _mapfile; }
            set { _mapfile = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
