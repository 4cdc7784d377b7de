/*
 * Carries a protobuf message with two int ranks, currRank and bestRank (tags 1 and 2), and a
 * nested CSItem under tag 3. The ranks are separate fields: nothing here compares them or keeps
 * one within the other.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaBestRankChangePush")]
    public class SCArenaBestRankChangePush : global::ProtoBuf.IExtensible
    {
        private int _currRank;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"currRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currRank
        {
            get { return _currRank; }
            set { _currRank = value; }
        }
        private int _bestRank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bestRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bestRank
        {
            get { return _bestRank; }
            set { _bestRank = value; }
        }
        /// <summary>
        /// item is null unless tag 3 was received or a caller set it, and a null item is not
        /// written, so readers must check it before use.
        /// </summary>
        private CSItem _item;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSItem item
        {
            get { return _item; }
            set { _item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
