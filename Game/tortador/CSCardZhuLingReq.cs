/*
 * Wire message pairing an int, cid, at tag 1 with a flag, wakeup, at tag 2, both optional varints.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCardZhuLingReq")]
    public class CSCardZhuLingReq : global::ProtoBuf.IExtensible
    {
        private int _cid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// True is written as varint 1. False equals the default and is not written, so it cannot
        /// be told apart from an unset flag.
        /// </summary>
        private bool _wakeup;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wakeup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool wakeup
        {
            get { return _wakeup; }
            set { _wakeup = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
