/*
 * Sends a list of card ids as repeated field 1 in protobuf-net's unpacked form, with one tag for
 * each element.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSWheelwarSetcardReq")]
    public class CSWheelwarSetcardReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is read-only, so callers fill it with Add, and deserialization appends to it.
        /// For example, cardIDs {4, 9} arrive as the bytes 08 04 08 09.
        /// </summary>
        private readonly List<int> _cardIDs = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"cardIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> cardIDs
        {
            get { return _cardIDs; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
