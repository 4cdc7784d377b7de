/*
 * Holds rank_page and rank_type as protobuf fields 1 and 2, both plain varints that read back as 0
 * when absent. A page of 0 is therefore the same on the wire as no page at all.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRankShowInfoReq")]
    public class CSRankShowInfoReq : global::ProtoBuf.IExtensible
    {
        private int _rank_page;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_page
        {
            get { return _rank_page; }
            set { _rank_page = value; }
        }
        private int _rank_type;
        /// <summary>
        /// rank_type is a raw int, so no set of allowed values is enforced by this type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_type
        {
            get { return _rank_type; }
            set { _rank_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
