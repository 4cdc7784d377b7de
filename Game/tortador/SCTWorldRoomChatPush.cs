/*
 * Protobuf-net push message pairing a long id with a text message under tags 1 and 2, plus the
 * extension store.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldRoomChatPush")]
    public class SCTWorldRoomChatPush : global::ProtoBuf.IExtensible
    {
        private long _rid;
        /// <summary>
        /// Long varint; an absent field leaves zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private string _msg;
        /// <summary>
        /// Length-prefixed UTF-8 string; it is null rather than empty when tag 2 is missing, so
        /// guard before calling string methods.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
