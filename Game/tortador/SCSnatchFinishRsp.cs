/*
 * Protobuf-net response carrying an integer, a flag and a repeated CSItem list; the serializer
 * fills each property by tag number, and unknown tags are kept in the extension store.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSnatchFinishRsp")]
    public class SCSnatchFinishRsp : global::ProtoBuf.IExtensible
    {
        private int _reputation;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reputation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reputation
        {
            get { return _reputation; }
            set { _reputation = value; }
        }
        private bool _isGot;
        /// <summary>
        /// Sent as a varint, 0 or 1; if the field is absent the value stays false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isGot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool isGot
        {
            get { return _isGot; }
            set { _isGot = value; }
        }
        /// <summary>
        /// There is no setter, so deserializing appends to this same list. Each entry is written as
        /// its own tag-3 sub-message, and an empty list writes nothing.
        /// </summary>
        private readonly List<CSItem> _items = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
