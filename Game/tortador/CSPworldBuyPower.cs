/*
 * Wraps one int, is_fall, as protobuf field 1 written as a varint; being an int rather than a
 * bool, any value passes through unchanged.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPworldBuyPower")]
    public class CSPworldBuyPower : global::ProtoBuf.IExtensible
    {
        private int _is_fall;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_fall", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_fall
        {
            get { return _is_fall; }
            set { _is_fall = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
