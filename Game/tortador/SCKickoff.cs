/*
 * Carries only an int why_id under tag 1. A why_id of 0 is omitted on write, so an empty payload
 * reads as 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCKickoff")]
    public class SCKickoff : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A varint, so values from 0 to 127 take a single byte.
        /// </summary>
        private int _why_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"why_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int why_id
        {
            get { return _why_id; }
            set { _why_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
