/*
 * Declares the tortador protobuf-net enums: four push kinds and the rank kinds. RankEnum gives
 * most rank numbers two names, a TYPE_ member and an RE_ alias bound to it, so both spellings
 * compare equal and serialize to the same number.
 */
using ProtoBuf;

namespace tortador
{
	[global::ProtoBuf.ProtoContract(Name = @"PUSH_TYPE")]
	public enum PUSH_TYPE
	{
		
		/// <summary>
		/// Values run 1 through 4; 0 has no member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"hh_dacan", Value = 1)]
		hh_dacan = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"hh_yexiao", Value = 2)]
		hh_yexiao = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"gcjj", Value = 3)]
		gcjj = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"gh_zhan", Value = 4)]
		gh_zhan = 4
	}

	[global::ProtoBuf.ProtoContract(Name = @"RankEnum")]
	public enum RankEnum 
	{
		/// <summary>
		/// TYPE_ numbers skip 6 and 13 through 24, which have no member at all.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_LEVEL", Value = 1)]
		TYPE_LEVEL = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_FIGHT", Value = 2)]
		TYPE_FIGHT = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_ARENA", Value = 3)]
		TYPE_ARENA = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_CHARM", Value = 4)]
		TYPE_CHARM = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_WHEELWAR", Value = 5)]
		TYPE_WHEELWAR = 5,
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_GUILD_ESCORT", Value = 7)]
		TYPE_GUILD_ESCORT = 7,
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_TOWER", Value = 8)]
		TYPE_TOWER = 8,
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_BATTLE", Value = 9)]
		TYPE_BATTLE = 9,
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_LADDER1", Value = 10)]
		TYPE_LADDER1 = 10,
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_LADDER1_STAGE", Value = 11)]
		TYPE_LADDER1_STAGE = 11,
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_GUILD_BOSS", Value = 12)]
		TYPE_GUILD_BOSS = 12,
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_TEAM_PVE", Value = 25)]
		TYPE_TEAM_PVE = 25,
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_EXPEDITION", Value = 26)]
		TYPE_EXPEDITION = 26,
		// The rank window's tabs (HandleRankWindow) ask by these names: each is its kind's number; 31 and 34 are no list's.
		[global::ProtoBuf.ProtoEnum(Name = @"RE_RankCharm", Value = 4)]
		RE_RankCharm = TYPE_CHARM,
		/// <summary>
		/// Each alias's ProtoEnum Value is its own literal equal to the TYPE_ member it copies,
		/// e.g. RE_RankEscort = TYPE_GUILD_ESCORT = 7 with Value = 7, so renumbering a TYPE_ member
		/// means editing the alias's Value as well. Since two names share each such number,
		/// ToString on that value may return either name; compare values, not strings.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"RE_RankEscort", Value = 7)]
		RE_RankEscort = TYPE_GUILD_ESCORT,
		[global::ProtoBuf.ProtoEnum(Name = @"RE_RankFight", Value = 2)]
		RE_RankFight = TYPE_FIGHT,
		[global::ProtoBuf.ProtoEnum(Name = @"RE_RankGuildBoss", Value = 12)]
		RE_RankGuildBoss = TYPE_GUILD_BOSS,
		/// <summary>
		/// Enum.IsDefined is true for 31 and 34 only through these two aliases.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"RE_RankGuildMekePoint", Value = 31)]
		RE_RankGuildMekePoint = 31,
		[global::ProtoBuf.ProtoEnum(Name = @"RE_RankLevel", Value = 1)]
		RE_RankLevel = TYPE_LEVEL,
		[global::ProtoBuf.ProtoEnum(Name = @"RE_RankMatch", Value = 5)]
		RE_RankMatch = TYPE_WHEELWAR,
		[global::ProtoBuf.ProtoEnum(Name = @"RE_RankMultiPlayerPveGuild", Value = 34)]
		RE_RankMultiPlayerPveGuild = 34,
		[global::ProtoBuf.ProtoEnum(Name = @"RE_RankPvp", Value = 3)]
		RE_RankPvp = TYPE_ARENA,
		[global::ProtoBuf.ProtoEnum(Name = @"RE_RankRtpvp", Value = 9)]
		RE_RankRtpvp = TYPE_BATTLE,
		[global::ProtoBuf.ProtoEnum(Name = @"RE_RankRtpvp1v1", Value = 10)]
		RE_RankRtpvp1v1 = TYPE_LADDER1,
		[global::ProtoBuf.ProtoEnum(Name = @"RE_RankTower", Value = 8)]
		RE_RankTower = TYPE_TOWER,
	}
}
