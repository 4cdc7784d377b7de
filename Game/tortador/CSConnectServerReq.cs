/*
 * Wire message with an int sid at tag 1, the flags is_reconnect and is_pre at tags 2 and 3, and an
 * int ver at tag 4, all optional varints.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSConnectServerReq")]
    public class CSConnectServerReq : global::ProtoBuf.IExtensible
    {
        private int _sid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        /// <summary>
        /// Flags are sent as varint 1 when true and not at all when false, so a message with both
        /// flags false carries only the ints.
        /// </summary>
        private bool _is_reconnect;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_reconnect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool is_reconnect
        {
            get { return _is_reconnect; }
            set { _is_reconnect = value; }
        }
        private bool _is_pre;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_pre", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool is_pre
        {
            get { return _is_pre; }
            set { _is_pre = value; }
        }
        /// <summary>
        /// ver is also skipped at 0. For sid 7, ver 3 and both flags false, the body holds only
        /// tags 1 and 4.
        /// </summary>
        private int _ver;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ver
        {
            get { return _ver; }
            set { _ver = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
