/*
 * Returns a soulinfo list under tag 1 as a protobuf-net contract.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCShopRongluRsp")]
    public class SCShopRongluRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and getter-only, so entries are appended in wire order and the list is empty,
        /// never null, when none arrive.
        /// </summary>
        private readonly List<soulinfo> _soulinfos = new List<soulinfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"soulinfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<soulinfo> soulinfos
        {
            get { return _soulinfos; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
