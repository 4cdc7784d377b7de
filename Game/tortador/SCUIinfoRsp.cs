/*
 * Carries one int, rest_shake_count, as varint field 1. A value of 0 is not written.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCUIinfoRsp")]
    public class SCUIinfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag byte (1 &lt;&lt; 3) | 0 = 0x08. A count of 300 is then written as the two varint
        /// bytes 0xAC 0x02.
        /// </summary>
        private int _rest_shake_count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rest_shake_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rest_shake_count
        {
            get { return _rest_shake_count; }
            set { _rest_shake_count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
