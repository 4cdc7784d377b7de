/*
 * Protobuf message carrying a single nested GuildApplicant in field 1, the one-entry form of the
 * list in SCGuildApplicantsRsp.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildApplicantPush")]
    public class SCGuildApplicantPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null when field 1 is missing, and a null applicant is left out when writing.
        /// </summary>
        private GuildApplicant _applicant;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"applicant", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GuildApplicant applicant
        {
            get { return _applicant; }
            set { _applicant = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
