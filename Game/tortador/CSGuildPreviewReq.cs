/*
 * A protobuf-net message pairing gid on field 1 with zid on field 2, each an optional integer,
 * plus IExtensible pass-through.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildPreviewReq")]
    public class CSGuildPreviewReq : global::ProtoBuf.IExtensible
    {
        private int _gid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gid
        {
            get { return _gid; }
            set { _gid = value; }
        }
        private int _zid;
        /// <summary>
        /// Field 2 has tag byte 10. gid 5 and zid 3 encode as 08 05 10 03, and either pair drops
        /// out when its value is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int zid
        {
            get { return _zid; }
            set { _zid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
