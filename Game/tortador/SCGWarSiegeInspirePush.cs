/*
 * Protobuf message holding a single varint int, inspire, in field 1, plus storage for unknown
 * fields.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeInspirePush")]
    public class SCGWarSiegeInspirePush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero is omitted on the wire because IsRequired is false, so a missing field and an
        /// explicit 0 read back the same.
        /// </summary>
        private int _inspire;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inspire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int inspire
        {
            get { return _inspire; }
            set { _inspire = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
