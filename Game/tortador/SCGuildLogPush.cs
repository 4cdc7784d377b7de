/*
 * SCGuildLogPush message wrapping one optional GuildLog at tag 1. Unlike the list fields
 * elsewhere, this reference is not pre-created, so it stays null when the sender omits it.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildLogPush")]
    public class SCGuildLogPush : global::ProtoBuf.IExtensible
    {
        private GuildLog _item;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GuildLog item
        {
            get { return _item; }
            set { _item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
