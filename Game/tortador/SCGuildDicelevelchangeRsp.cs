/*
 * SCGuildDicelevelchangeRsp message with two optional int32 fields, new_level at tag 1 and
 * new_fate at tag 2. Each reads back as 0 when left off the wire, and unknown tags go to the
 * extension object.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildDicelevelchangeRsp")]
    public class SCGuildDicelevelchangeRsp : global::ProtoBuf.IExtensible
    {
        private int _new_level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int new_level
        {
            get { return _new_level; }
            set { _new_level = value; }
        }
        /// <summary>
        /// Tag 2 must keep this number for peers to match the field; renaming only the property
        /// leaves the binary encoding unchanged.
        /// </summary>
        private int _new_fate;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_fate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int new_fate
        {
            get { return _new_fate; }
            set { _new_fate = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
