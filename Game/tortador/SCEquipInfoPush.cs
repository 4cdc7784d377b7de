/*
 * Declares a protobuf-net contract whose single repeated field, tag 1, holds UEquip messages.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipInfoPush")]
    public class SCEquipInfoPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Entries keep wire order and each is decoded as a nested message. An empty list is sent
        /// as nothing at all, so empty and missing look alike.
        /// </summary>
        private readonly List<UEquip> _unequips = new List<UEquip>();
        [global::ProtoBuf.ProtoMember(1, Name=@"unequips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<UEquip> unequips
        {
            get { return _unequips; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
