/*
 * Pairs an optional integer with a repeated list of EquipId messages in a protobuf-net contract.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipAwakeRsp")]
    public class SCEquipAwakeRsp : global::ProtoBuf.IExtensible
    {
        private int _case_id;
        /// <summary>
        /// Absent on the wire means 0, the same value as an explicit zero, because non-required
        /// zero values are not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int case_id
        {
            get { return _case_id; }
            set { _case_id = value; }
        }
        /// <summary>
        /// Deserialization adds decoded EquipId entries to this existing list, so merging into an
        /// already filled instance appends rather than replaces.
        /// </summary>
        private readonly List<EquipId> _del_equips = new List<EquipId>();
        [global::ProtoBuf.ProtoMember(2, Name=@"del_equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<EquipId> del_equips
        {
            get { return _del_equips; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
