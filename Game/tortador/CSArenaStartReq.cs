/*
 * Sends a 64-bit rid and an int rank as varints. Either value is omitted when 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSArenaStartReq")]
    public class CSArenaStartReq : global::ProtoBuf.IExtensible
    {
        private long _rid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        /// <summary>
        /// A negative rank is sign-extended, so -1 costs ten bytes after the tag 0x10.
        /// </summary>
        private int _rank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
