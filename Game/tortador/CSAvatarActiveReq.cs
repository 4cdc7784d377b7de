/*
 * Wire message carrying one int, id, at protobuf tag 1. protobuf-net writes it as a varint and
 * omits it when zero, so a zero id and an absent one decode alike.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAvatarActiveReq")]
    public class CSAvatarActiveReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
