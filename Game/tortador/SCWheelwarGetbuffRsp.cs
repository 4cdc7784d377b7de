/*
 * Carries a single buff int as field 1, the same name SCWheelwarDataRsp holds in field 7.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCWheelwarGetbuffRsp")]
    public class SCWheelwarGetbuffRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag byte 0x08. A buff of 0 is not written, so receivers get 0 whether it was sent or
        /// not.
        /// </summary>
        private int _buff;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buff
        {
            get { return _buff; }
            set { _buff = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
