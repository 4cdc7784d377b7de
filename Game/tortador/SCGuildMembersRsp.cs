/*
 * SCGuildMembersRsp message whose only field is a repeated GuildMember list at tag 1. The list
 * exists from construction, so a reply with no members decodes to an empty list rather than null.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildMembersRsp")]
    public class SCGuildMembersRsp : global::ProtoBuf.IExtensible
    {
        private readonly List<GuildMember> _members = new List<GuildMember>();
        [global::ProtoBuf.ProtoMember(1, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildMember> members
        {
            get { return _members; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
