/*
 * Protobuf message pairing a 64-bit rid and an int key with two value slots, a string svalue and
 * an int ivalue. Both slots are optional on the wire, and nothing in this class links key to
 * either slot.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildAttributePush")]
    public class SCGuildAttributePush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A long varint; absence and zero both read back as 0.
        /// </summary>
        private long _rid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        /// <summary>
        /// Sent as a raw int; this class defines no set of valid keys.
        /// </summary>
        private int _key;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// Null unless sent. An empty string is still written as a zero-length field, while null is
        /// skipped, so the two arrive differently.
        /// </summary>
        private string _svalue;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"svalue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string svalue
        {
            get { return _svalue; }
            set { _svalue = value; }
        }
        /// <summary>
        /// Reads back as 0 when absent, the same as a sent 0.
        /// </summary>
        private int _ivalue;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ivalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ivalue
        {
            get { return _ivalue; }
            set { _ivalue = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
