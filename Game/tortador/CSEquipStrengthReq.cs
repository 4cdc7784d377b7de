/*
 * Message with int equip_id and case_id on tags 1 and 2, plus two repeated lists: BagItem
 * sub-messages on tag 3 and EquipId sub-messages on tag 4.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipStrengthReq")]
    public class CSEquipStrengthReq : global::ProtoBuf.IExtensible
    {
        private int _equip_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }
        private int _case_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int case_id
        {
            get { return _case_id; }
            set { _case_id = value; }
        }
        /// <summary>
        /// The list is get-only and never null, so callers Add entries. On read, protobuf-net
        /// appends to this list, so decoding into a reused object keeps the earlier items.
        /// </summary>
        private readonly List<BagItem> _items = new List<BagItem>();
        [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BagItem> items
        {
            get { return _items; }
        }
        /// <summary>
        /// Handled the same way as items. The two lists are independent, and either may be empty,
        /// in which case nothing is sent for that tag.
        /// </summary>
        private readonly List<EquipId> _equips = new List<EquipId>();
        [global::ProtoBuf.ProtoMember(4, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<EquipId> equips
        {
            get { return _equips; }
        }
        /// <summary>
        /// Stores fields this class does not declare, so they survive a read and re-send.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
