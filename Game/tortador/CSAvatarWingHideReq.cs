/*
 * Wire message holding one flag, hide, at tag 1. True is written as varint 1, while false equals
 * the default and writes nothing, so the receiver cannot tell it from an absent flag.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAvatarWingHideReq")]
    public class CSAvatarWingHideReq : global::ProtoBuf.IExtensible
    {
        private bool _hide;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool hide
        {
            get { return _hide; }
            set { _hide = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
