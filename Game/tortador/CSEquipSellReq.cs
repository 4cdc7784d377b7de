/*
 * Message carrying only a repeated list of EquipId sub-messages on tag 1.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipSellReq")]
    public class CSEquipSellReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Despite the singular name id, this is a get-only list. Each entry is written as its own
        /// nested message, and an empty list sends nothing.
        /// </summary>
        private readonly List<EquipId> _id = new List<EquipId>();
        [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<EquipId> id
        {
            get { return _id; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
