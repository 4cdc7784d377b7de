/*
 * Holds three optional ints, teamID, difficul and passwd, as fields 1 to 3 of a protobuf-net
 * message named CSTeamPVEJoin, keeping undeclared fields in extensionObject.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTeamPVEJoin")]
    public class CSTeamPVEJoin : global::ProtoBuf.IExtensible
    {
        private int _teamID;
        /// <summary>
        /// teamID 7 encodes as 08 07; 0 may be absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int teamID
        {
            get { return _teamID; }
            set { _teamID = value; }
        }
        private int _difficul;
        /// <summary>
        /// difficul uses key byte 10, the same tag and type as in CSTeamPVEList but a different
        /// number than in CSTeamPVECreate, where it is tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"difficul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int difficul
        {
            get { return _difficul; }
            set { _difficul = value; }
        }
        private int _passwd;
        /// <summary>
        /// passwd is a plain int varint under key byte 18, so a passwd of 0 cannot be told apart
        /// from no passwd.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"passwd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
