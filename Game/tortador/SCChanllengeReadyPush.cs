/*
 * Protobuf message with a single 64-bit signed rid as field 1, encoded as a varint.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeReadyPush")]
    public class SCChanllengeReadyPush : global::ProtoBuf.IExtensible
    {
        private long _rid;
        /// <summary>
        /// An absent rid reads back as 0; the property does no validation on set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
