/*
 * Carries a page number and a list of int ids as one protobuf message. The using directive lets
 * the list be declared without the full namespace.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GemPage")]
    public class GemPage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// ids is not marked packed, so each element is written with its own key byte 0x08. A page
        /// with no ids writes nothing for tag 1 and reads back an empty list.
        /// </summary>
        private readonly List<int> _ids = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> ids
        {
            get { return _ids; }
        }
        private int _page;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
