/*
 * Carries results as a protobuf-net contract: a starReward list, the status and mapID integers,
 * four separate CSItem lists under tags 4 to 7, and an exp integer under tag 8. The lists are
 * created with the object and appended to by the deserializer. The integers read 0 when they are
 * not sent.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPworldFinishRsp")]
    public class SCPworldFinishRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only and readonly, so deserialization adds to this list rather than assigning a
        /// new one.
        /// </summary>
        private readonly List<starReward> _starCond = new List<starReward>();
        [global::ProtoBuf.ProtoMember(1, Name=@"starCond", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<starReward> starCond
        {
            get { return _starCond; }
        }
        private int _status;
        /// <summary>
        /// Key byte 0x10 for tag 2; when absent, status is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _mapID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mapID
        {
            get { return _mapID; }
            set { _mapID = value; }
        }
        /// <summary>
        /// mapDropItem, dropItems, additionalItems and hideMonsterItem all hold CSItem entries, but
        /// their tags keep them apart, so an item sent under tag 5 never lands in mapDropItem.
        /// </summary>
        private readonly List<CSItem> _mapDropItem = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(4, Name=@"mapDropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> mapDropItem
        {
            get { return _mapDropItem; }
        }
        private readonly List<CSItem> _dropItems = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(5, Name=@"dropItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> dropItems
        {
            get { return _dropItems; }
        }
        private readonly List<CSItem> _additionalItems = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(6, Name=@"additionalItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> additionalItems
        {
            get { return _additionalItems; }
        }
        private readonly List<CSItem> _hideMonsterItem = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(7, Name=@"hideMonsterItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> hideMonsterItem
        {
            get { return _hideMonsterItem; }
        }
        private int _exp;
        /// <summary>
        /// Tag 8 gives key byte 0x40; an exp of 150 is sent as 0x40 0x96 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
