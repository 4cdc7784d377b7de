/*
 * Sends one optional int, teamID, as field 1 of a protobuf-net message named CSTeamPVEQuit.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTeamPVEQuit")]
    public class CSTeamPVEQuit : global::ProtoBuf.IExtensible
    {
        private int _teamID;
        /// <summary>
        /// teamID is a varint after key byte 08; 0 may be absent, and a negative value takes ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int teamID
        {
            get { return _teamID; }
            set { _teamID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
