/*
 * Protobuf message pairing two harm rank lists of GuildBossHarmRankItem with two 64-bit hit point
 * values: boss_harm_rank with boss_hp, and gurd_harm_rank with gurd_hp. SCGuildBossEnter nests it
 * as lastInfo.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildBossGroup")]
    public class SCGuildBossGroup : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same item type as gurd_harm_rank. The two lists are kept apart only by their tags, 1 and
        /// 3.
        /// </summary>
        private readonly List<GuildBossHarmRankItem> _boss_harm_rank = new List<GuildBossHarmRankItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"boss_harm_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildBossHarmRankItem> boss_harm_rank
        {
            get { return _boss_harm_rank; }
        }
        /// <summary>
        /// A long, so values beyond the int range fit; absence reads as 0.
        /// </summary>
        private long _boss_hp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long boss_hp
        {
            get { return _boss_hp; }
            set { _boss_hp = value; }
        }
        /// <summary>
        /// Never null, and appended to in wire order when read.
        /// </summary>
        private readonly List<GuildBossHarmRankItem> _gurd_harm_rank = new List<GuildBossHarmRankItem>();
        [global::ProtoBuf.ProtoMember(3, Name=@"gurd_harm_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildBossHarmRankItem> gurd_harm_rank
        {
            get { return _gurd_harm_rank; }
        }
        /// <summary>
        /// Zero is not written, so a reader cannot tell a zero gurd_hp from one that was left out.
        /// </summary>
        private long _gurd_hp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gurd_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gurd_hp
        {
            get { return _gurd_hp; }
            set { _gurd_hp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
