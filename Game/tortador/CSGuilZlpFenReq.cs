/*
 * A protobuf-net contract pairing two integers, itemid and rid, as fields 1 and 2, plus storage
 * for unrecognised fields.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuilZlpFenReq")]
    public class CSGuilZlpFenReq : global::ProtoBuf.IExtensible
    {
        private int _itemid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        private int _rid;
        /// <summary>
        /// Field 2 is a TwosComplement varint, so a negative rid takes ten bytes: -1 encodes as 10
        /// followed by nine FF bytes and 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
