/*
 * A protobuf-net message made of one repeated field: a list of EquipItem messages under tag 1.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipGetPush")]
    public class SCEquipGetPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created with the object and exposed without a setter, so it is empty rather
        /// than null when no items arrive.
        /// </summary>
        private readonly List<EquipItem> _items = new List<EquipItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<EquipItem> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
