/*
 * Wraps repeated GuildApplicant entries in field 1, each written as a length-prefixed nested
 * message.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildApplicantsRsp")]
    public class SCGuildApplicantsRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null and never replaced. Deserializing into an instance that already holds entries
        /// appends to them rather than clearing them.
        /// </summary>
        private readonly List<GuildApplicant> _applicants = new List<GuildApplicant>();
        [global::ProtoBuf.ProtoMember(1, Name=@"applicants", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildApplicant> applicants
        {
            get { return _applicants; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
