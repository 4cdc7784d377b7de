/*
 * Protobuf message with a single 64-bit varint, time, in field 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeVictory")]
    public class SCGWarSiegeVictory : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero is not written and absence reads back as 0. Negative values take ten bytes on the
        /// wire.
        /// </summary>
        private long _time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
