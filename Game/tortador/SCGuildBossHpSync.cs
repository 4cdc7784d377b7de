/*
 * Protobuf message carrying a repeated list of GuildBossHpSync entries, an int gurd_num, two int
 * times (begin_time and song_time), and the same boss and gurd harm rank lists found in
 * SCGuildBossGroup. Here those lists sit at tags 5 and 6 instead of 1 and 3. This class holds no
 * boss_hp or gurd_hp fields of its own.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildBossHpSync")]
    public class SCGuildBossHpSync : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each entry is a nested GuildBossHpSync message, a different type from this class despite
        /// the similar name. The list is never null.
        /// </summary>
        private readonly List<GuildBossHpSync> _monsters = new List<GuildBossHpSync>();
        [global::ProtoBuf.ProtoMember(1, Name=@"monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildBossHpSync> monsters
        {
            get { return _monsters; }
        }
        /// <summary>
        /// Zero is omitted, and absence reads as 0.
        /// </summary>
        private int _gurd_num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gurd_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gurd_num
        {
            get { return _gurd_num; }
            set { _gurd_num = value; }
        }
        /// <summary>
        /// A 32-bit int, so values above 2147483647 do not fit.
        /// </summary>
        private int _begin_time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int begin_time
        {
            get { return _begin_time; }
            set { _begin_time = value; }
        }
        /// <summary>
        /// Also a 32-bit int. This class does not relate it to begin_time.
        /// </summary>
        private int _song_time;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"song_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int song_time
        {
            get { return _song_time; }
            set { _song_time = value; }
        }
        /// <summary>
        /// Tag 5 here versus tag 1 in SCGuildBossGroup, so the two messages cannot be decoded as
        /// each other.
        /// </summary>
        private readonly List<GuildBossHarmRankItem> _boss_harm_rank = new List<GuildBossHarmRankItem>();
        [global::ProtoBuf.ProtoMember(5, Name=@"boss_harm_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildBossHarmRankItem> boss_harm_rank
        {
            get { return _boss_harm_rank; }
        }
        /// <summary>
        /// Tag 6 here versus tag 3 in SCGuildBossGroup. It is appended to in wire order when read.
        /// </summary>
        private readonly List<GuildBossHarmRankItem> _gurd_harm_rank = new List<GuildBossHarmRankItem>();
        [global::ProtoBuf.ProtoMember(6, Name=@"gurd_harm_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildBossHarmRankItem> gurd_harm_rank
        {
            get { return _gurd_harm_rank; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
