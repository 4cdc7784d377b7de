/*
 * Protobuf message carrying an ip string and int port, an int war_end_time, and difficul and
 * pattern values. difficul, pattern, ip and port also appear in SCGuildBossEnter under different
 * tag numbers, so copying between the two types must go field by field.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildBossOpen")]
    public class SCGuildBossOpen : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A plain string, not parsed or checked here; null when field 1 is absent.
        /// </summary>
        private string _ip;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// A full int with no range check; an absent port reads as 0.
        /// </summary>
        private int _port;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }
        /// <summary>
        /// A 32-bit int, so the largest value it can carry is 2147483647.
        /// </summary>
        private int _war_end_time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"war_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int war_end_time
        {
            get { return _war_end_time; }
            set { _war_end_time = value; }
        }
        /// <summary>
        /// Tag 4 here but tag 1 in SCGuildBossEnter; pattern likewise moves from tag 2 there to tag
        /// 5 here.
        /// </summary>
        private int _difficul;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"difficul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int difficul
        {
            get { return _difficul; }
            set { _difficul = value; }
        }
        private int _pattern;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pattern", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
