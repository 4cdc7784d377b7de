/*
 * Carries a protobuf message with one int, avatarID, under tag 1, written as a varint. When tag 1
 * is absent avatarID stays 0, and undeclared tags are kept in the extension object.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAvatarRepeatgetRsp")]
    public class SCAvatarRepeatgetRsp : global::ProtoBuf.IExtensible
    {
        private int _avatarID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatarID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int avatarID
        {
            get { return _avatarID; }
            set { _avatarID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
