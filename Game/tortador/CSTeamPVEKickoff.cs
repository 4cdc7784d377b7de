/*
 * Pairs an int teamID with a long rid as fields 1 and 2 of a protobuf-net message named
 * CSTeamPVEKickoff.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTeamPVEKickoff")]
    public class CSTeamPVEKickoff : global::ProtoBuf.IExtensible
    {
        private int _teamID;
        /// <summary>
        /// teamID is a 32-bit varint; 0 may be omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int teamID
        {
            get { return _teamID; }
            set { _teamID = value; }
        }
        private long _rid;
        /// <summary>
        /// rid is a 64-bit varint under key byte 10, so it holds values beyond the int range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
