/*
 * Protobuf message with one signed int, pay_coin, as field 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDiamondCheckRsp")]
    public class SCDiamondCheckRsp : global::ProtoBuf.IExtensible
    {
        private int _pay_coin;
        /// <summary>
        /// Encoded as a varint: 100 takes one byte and 1000 takes two, while a negative value takes
        /// ten; a missing field reads as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pay_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pay_coin
        {
            get { return _pay_coin; }
            set { _pay_coin = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
