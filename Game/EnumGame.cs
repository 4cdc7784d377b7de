/// <summary>
/// Integer-backed enums and one parameterless delegate name game states, ride-follow contexts,
/// sounds, button groups and similar choices; no logic runs here, so meaning rests on the numeric
/// values, and several lists skip or share numbers.
/// </summary>
public enum EGameStateType
{
	StateNone = 0,
	/// <summary>
	/// Shares 0 with StateNone, so both compare equal and LoginState is 1.
	/// </summary>
	Null = 0,
	LoginState,
	SelectCharState,
	GameState,
	PVPState,
	LoadingState,
	MainCityState,
	JuXianZhuangState,
	CreateCharacterState,
	GuildWarLastWeekRankState,
	PreapareCommonState,
}

public enum ERideFollowSys
{
	HORSE_NONE = 0,
	HORSE_PWORLD,
	HORSE_TOWER,
	HORSE_LADDER,
	HORSE_BATTLE,
	HORSE_ARENA_DEFEND,
	HORSE_GOLDNESS1,
	HORSE_GOLDNESS2,
	HORSE_GOLDNESS3,
	HORSE_ACTIVITY_MAGIC,
	HORSE_ACTIVITY_HAN,
	HORSE_ACTIVITY_GOLDBAG,
	HORSE_EXPEDITION,
	HORSE_PVP_GUILD_WAR,
	HORSE_GUILD_WAR_DUEL,
	HORSE_GUILD_WAR_SIEGE,
	HORSE_GUILD_ESCORT,
	HORSE_GUILD_GRAB,
	HORSE_GUILD_BOSS,
	HORSE_SNATCH,
	HORSE_WORLD_BOSS,
	HORSE_ARENA_ATTACK,
	HORSE_PveTeam,
	/// <summary>
	/// Set to 24, leaving 23 unused after HORSE_PveTeam at 22.
	/// </summary>
	HORSE_TIGER_VS_DRAGON = 24,
}

public enum ERideState
{
	SHOW = 0,
	HIDE,
}

public enum TortaDorTimeStrEnum
{
	TimerStr_DHMS = 0,
}

public enum EmotionType
{
	/// <summary>
	/// Starts at 1, so PIXEL_20 is 2 and a default 0 matches no member.
	/// </summary>
	PIXEL_30 = 1,
	PIXEL_20,
}

public delegate void EmptyCallBack();

public enum EnterType
{
	Type_Pack = 0,
	Type_Card,
}

public enum EnumBgMusic
{
	EB_UIScene = 0,
	EB_BattleScene,
}

public enum EnumBtnGroup
{
	EBG_CombatValue = 0,
	EBG_PvPValue,
	EBG_LvValue,
	EBG_CharmValue,
	EBG_TagMatchValue,
	EBG_EscortValue = 7,
	EBG_TowerValue,
	EBG_RTPVPValue,
	EBG_RTPVP1v1Value,
	EBG_GuildPVEValue = 12,
	EBG_GuildPVETeam,
	EBG_GuildZJValue,
	/// <summary>
	/// Gaps at 5, 6 and 11 make EGB_Num 15, not the twelve members before it.
	/// </summary>
	EGB_Num,
}

public enum EnumCommonSounds
{
	ES_BtnClick = 0,
	ES_Copy_Enter_1,
	UI_Return_City_1,
	UI_Countdown_1,
	UI_duobao_fanka,
	ES_StarFall,
	ES_LevelEndVictory,
	/// <summary>
	/// Equals 6, the count of sounds listed before it.
	/// </summary>
	ES_Num,
}

public enum EnumCutSceneType
{
	CutScene_BGM_0 = 0,
	CutScene_BGM_1,
	CutScene_BGM_2,
	CutScene_BGM_3,
	CutScene_BGM_4,
}

public enum EnumFightCommonSounds
{
	ES_Attacked = 0,
	ES_Inscene,
	ES_Death,
	ES_Victory,
	ES_Lose,
	ES_Rage,
	ES_DropItem,
	ES_DropMoney,
	ES_PickItem,
	ES_PickMoney,
	ES_CrowFly,
	ES_Warning,
	ES_GoldRoll,
	ES_FemaleDeath,
	ES_FemaleAttacked,
	UI_Summon_Lieutenant_1,
	UI_Portal_Tranfer,
	ES_TrapStandUp,
	UI_JuShiToRoad,
	UI_HuoYanSound,
	UI_huanjing_xiayiceng,
	UI_xiayiceng,
	Gun_Explode,
	Gun_Burn,
	EBPS_1xue,
	EBPS_2sha,
	EBPS_3sha,
	EBPS_4ha,
	EBPS_5sha,
	EBPS_3lian,
	EBPS_4lian,
	EBPS_5lian,
	EBPS_6lian,
	EBPS_7lian,
	EBPS_8lian,
	EBPS_9lian,
	EBPS_10lian,
	ES_Num,
	/// <summary>
	/// At 38, past ES_Num (37), so a range ending at ES_Num excludes it.
	/// </summary>
	male_hited = 38,
}
