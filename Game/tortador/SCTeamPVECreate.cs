/*
 * Wraps a single TeamPVETeamInfo as protobuf field 1, which protobuf-net reads and writes through
 * the ProtoContract and ProtoMember attributes.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamPVECreate")]
    public class SCTeamPVECreate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Stays null when field 1 is absent from the input. A null value is not written on
        /// serialization, so consumers must check it before use.
        /// </summary>
        private TeamPVETeamInfo _teamInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamPVETeamInfo teamInfo
        {
            get { return _teamInfo; }
            set { _teamInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
