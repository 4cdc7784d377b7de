/*
 * Protobuf message wrapping one CardInfo_one sub-message as field 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCardSummonRsp")]
    public class SCCardSummonRsp : global::ProtoBuf.IExtensible
    {
        private CardInfo_one _card;
        /// <summary>
        /// Stays null when field 1 is absent, so code reading card needs a null check; when present
        /// it is written length-delimited.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CardInfo_one card
        {
            get { return _card; }
            set { _card = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
