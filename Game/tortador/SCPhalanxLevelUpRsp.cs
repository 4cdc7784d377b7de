/*
 * Carries two varint integers as a protobuf-net contract: level under tag 1 and low_space under
 * tag 2.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPhalanxLevelUpRsp")]
    public class SCPhalanxLevelUpRsp : global::ProtoBuf.IExtensible
    {
        private int _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _low_space;
        /// <summary>
        /// Tag 2 with wire type 0 gives key byte 0x10; the property reads 0 when the field was not
        /// sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"low_space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int low_space
        {
            get { return _low_space; }
            set { _low_space = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Stores fields outside the contract so they are kept across a read and a re-write; the
        /// store is created only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
