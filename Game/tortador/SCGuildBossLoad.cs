/*
 * Protobuf message with one varint int, enter, in field 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildBossLoad")]
    public class SCGuildBossLoad : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A raw int with no meaning attached in this class. Zero is omitted on write, and absence
        /// reads as 0.
        /// </summary>
        private int _enter;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int enter
        {
            get { return _enter; }
            set { _enter = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
