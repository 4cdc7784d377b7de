/*
 * Protobuf message with a 64-bit rid (field 1) and an int type (field 2), both signed varints
 * exposed as plain get/set properties.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleRelivePush")]
    public class SCBattleRelivePush : global::ProtoBuf.IExtensible
    {
        private long _rid;
        /// <summary>
        /// When field 1 is absent, rid stays 0, so 0 cannot be told apart from a missing value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _type;
        /// <summary>
        /// Held as a bare int; no range check is made on set or on read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
