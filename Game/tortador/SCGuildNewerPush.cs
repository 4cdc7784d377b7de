/*
 * SCGuildNewerPush message carrying one optional GuildMember, newer, at tag 1. The reference is
 * not pre-created, so it is null when absent. SCGuildMembersRsp uses the same GuildMember type in
 * a list.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildNewerPush")]
    public class SCGuildNewerPush : global::ProtoBuf.IExtensible
    {
        private GuildMember _newer;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GuildMember newer
        {
            get { return _newer; }
            set { _newer = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
