/*
 * Carries state as a protobuf-net contract: two optional nested values, friendInfo and mysticInfo;
 * a list of integers named random; a CSItem list; and a HideMonster list. The members use tags 1
 * to 5. The nested values stay null when absent, and the lists stay empty.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPworldStartRsp")]
    public class SCPworldStartRsp : global::ProtoBuf.IExtensible
    {
        private ExpeditionOpponent _friendInfo;
        /// <summary>
        /// Stays null when tag 1 is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friendInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ExpeditionOpponent friendInfo
        {
            get { return _friendInfo; }
            set { _friendInfo = value; }
        }
        private MysticInfo _mysticInfo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mysticInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MysticInfo mysticInfo
        {
            get { return _mysticInfo; }
            set { _mysticInfo = value; }
        }
        private readonly List<int> _random = new List<int>();
        /// <summary>
        /// Repeated ints without IsPacked are written with one key per element, so the values 3 and
        /// 7 go out as 0x18 0x03 0x18 0x07, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"random", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> random
        {
            get { return _random; }
        }
        private readonly List<CSItem> _mapDropItem = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(4, Name=@"mapDropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> mapDropItem
        {
            get { return _mapDropItem; }
        }
        /// <summary>
        /// Holds HideMonster entries, a different type from the CSHideMonster list in
        /// SCPworldDataRsp; it is readonly and is empty, not null, when nothing arrives.
        /// </summary>
        private readonly List<HideMonster> _hideMonsters = new List<HideMonster>();
        [global::ProtoBuf.ProtoMember(5, Name=@"hideMonsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HideMonster> hideMonsters
        {
            get { return _hideMonsters; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
