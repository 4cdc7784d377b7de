/*
 * Carries four integer values as varint fields 1 to 4: rid, reason, leader and passwd.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamPVEQuitNotify")]
    public class SCTeamPVEQuitNotify : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero is the default, and with IsRequired false protobuf-net leaves out zero-valued
        /// members. A sent 0 and a missing field therefore decode the same way.
        /// </summary>
        private long _rid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        /// <summary>
        /// Negative numbers under TwosComplement take ten varint bytes. For example, reason = -1
        /// costs ten bytes plus its tag, while reason = 1 costs one.
        /// </summary>
        private int _reason;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        /// <summary>
        /// A long like rid, so values beyond the int range survive the round trip. It has its own
        /// field number 3 and does not reuse rid.
        /// </summary>
        private long _leader;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long leader
        {
            get { return _leader; }
            set { _leader = value; }
        }
        /// <summary>
        /// An int field, so only 32-bit values fit. A value of 0 is not written.
        /// </summary>
        private int _passwd;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"passwd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int passwd
        {
            get { return _passwd; }
            set { _passwd = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
