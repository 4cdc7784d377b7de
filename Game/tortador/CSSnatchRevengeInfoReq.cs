/*
 * Carries one optional int, rid, as field 1 of a protobuf-net message named
 * CSSnatchRevengeInfoReq.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSnatchRevengeInfoReq")]
    public class CSSnatchRevengeInfoReq : global::ProtoBuf.IExtensible
    {
        private int _rid;
        /// <summary>
        /// rid is a 32-bit int in this message; it is varint-encoded, and a value of 0 may be left
        /// off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
