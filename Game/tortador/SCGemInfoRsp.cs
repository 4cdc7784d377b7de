/*
 * Protobuf message wrapping a repeated list of GemPage in field 1. Each entry is written as a
 * length-prefixed nested message.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGemInfoRsp")]
    public class SCGemInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null. Entries are appended as they are read, which keeps wire order.
        /// </summary>
        private readonly List<GemPage> _pages = new List<GemPage>();
        [global::ProtoBuf.ProtoMember(1, Name=@"pages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GemPage> pages
        {
            get { return _pages; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
