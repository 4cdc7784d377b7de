/*
 * Holds a single optional bool, isItem, as field 1 of a protobuf-net message named
 * CSSnatchBuyAoidReq.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSnatchBuyAoidReq")]
    public class CSSnatchBuyAoidReq : global::ProtoBuf.IExtensible
    {
        private bool _isItem;
        /// <summary>
        /// isItem true encodes as 08 01; false is the default, may be left out, and decodes as
        /// false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool isItem
        {
            get { return _isItem; }
            set { _isItem = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
