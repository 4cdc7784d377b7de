/*
 * Carries a repeated list of soulstone messages as field 1 of a protobuf-net contract named
 * CSShopRongluReq.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSShopRongluReq")]
    public class CSShopRongluReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Always present and readonly, so callers fill soulstones in place; each entry is written
        /// as its own length-prefixed submessage, and an empty list adds no bytes.
        /// </summary>
        private readonly List<soulstone> _soulstones = new List<soulstone>();
        [global::ProtoBuf.ProtoMember(1, Name=@"soulstones", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<soulstone> soulstones
        {
            get { return _soulstones; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
