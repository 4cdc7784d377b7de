/*
 * Carries one TeamPVEMember as field 1. Unlike the team messages beside it, it holds a single
 * member, not a whole TeamPVETeamInfo.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamPVEJoinNotify")]
    public class SCTeamPVEJoinNotify : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null when field 1 is missing. When it is set, the nested member is written
        /// length-prefixed after tag byte 0x0A.
        /// </summary>
        private TeamPVEMember _member;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamPVEMember member
        {
            get { return _member; }
            set { _member = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
