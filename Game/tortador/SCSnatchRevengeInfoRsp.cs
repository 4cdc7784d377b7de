/*
 * Protobuf-net response holding a repeated CardInfo_one list, two integers and a repeated list of
 * plain integers. Both lists are getter-only and are filled in place by the serializer. Missing
 * scalar tags leave their fields at zero, and unknown tags go to the extension store.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSnatchRevengeInfoRsp")]
    public class SCSnatchRevengeInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each CardInfo_one is written as its own length-prefixed tag-1 entry, in list order.
        /// </summary>
        private readonly List<CardInfo_one> _cards = new List<CardInfo_one>();
        [global::ProtoBuf.ProtoMember(1, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CardInfo_one> cards
        {
            get { return _cards; }
        }
        private int _defendWeapon;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defendWeapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defendWeapon
        {
            get { return _defendWeapon; }
            set { _defendWeapon = value; }
        }
        private int _defendsecondaryWeapon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"defendsecondaryWeapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defendsecondaryWeapon
        {
            get { return _defendsecondaryWeapon; }
            set { _defendsecondaryWeapon = value; }
        }
        /// <summary>
        /// Not packed: every int is written as a separate tag-4 varint, so a list of 3 values emits
        /// three tag-and-value pairs, and each negative value takes ten bytes.
        /// </summary>
        private readonly List<int> _items = new List<int>();
        [global::ProtoBuf.ProtoMember(4, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
