/*
 * Defines a protobuf-net message whose only field is a repeated list of WashAttr messages under
 * tag 1.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipAdvanceRsp")]
    public class SCEquipAdvanceRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each WashAttr is written as a length-prefixed nested message. The get-only list is
        /// filled in place on read and is empty, never null, when none arrive.
        /// </summary>
        private readonly List<WashAttr> _wash_attr = new List<WashAttr>();
        [global::ProtoBuf.ProtoMember(1, Name=@"wash_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WashAttr> wash_attr
        {
            get { return _wash_attr; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
