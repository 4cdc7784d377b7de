/*
 * Carries a single int, gettime, as varint field 1. A zero is omitted and reads back as 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTitleActiveRsp")]
    public class SCTitleActiveRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A 32-bit int, so the sender must keep the value within int range. A negative value takes
        /// ten bytes on the wire.
        /// </summary>
        private int _gettime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gettime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gettime
        {
            get { return _gettime; }
            set { _gettime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
