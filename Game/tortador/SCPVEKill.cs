/*
 * Carries one 64-bit be_kill value under tag 1. A zero value is omitted on write and reads back as
 * 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPVEKill")]
    public class SCPVEKill : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A long varint, so it keeps values beyond the int range.
        /// </summary>
        private long _be_kill;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"be_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long be_kill
        {
            get { return _be_kill; }
            set { _be_kill = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
