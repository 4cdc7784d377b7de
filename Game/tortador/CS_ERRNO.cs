#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace tortador {
  
  #region Enums
  /// <summary>
  /// The contract Name is the name protobuf-net uses for this enum when it describes the contract,
  /// for example in a .proto schema it emits. Renaming the C# type alone leaves that name as
  /// written here. The enum has no explicit base type, so each value is stored as an int, and every
  /// Value from -2 to 1050101 fits easily. An int that matches no member still casts to CS_ERRNO
  /// without error, so Enum.IsDefined is how to tell a listed code from an unlisted one.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"CS_ERRNO")]
  public enum CS_ERRNO {
			
    /// <summary>
    /// COMMON_NO_RSP and COMMON_ERROR are the only negative members. protobuf writes an int32 enum
    /// as a varint of its 64-bit sign-extended form, so each costs ten bytes where 0 to 127 cost
    /// one. For example, -1 is written as nine 0xFF bytes and then 0x01, and -2 as 0xFE, eight 0xFF
    /// bytes, then 0x01. Enum.GetValues sorts by unsigned magnitude, so these two come last in its
    /// result, -2 before -1, after 1050101.
    /// </summary>
    [pb::ProtoEnum(Name=@"COMMON_NO_RSP", Value=-2)]
    COMMON_NO_RSP = -2,
			
    [pb::ProtoEnum(Name=@"COMMON_ERROR", Value=-1)]
    COMMON_ERROR = -1,
			
    /// <summary>
    /// Zero is what default(CS_ERRNO) and any unassigned enum field or array slot of this type
    /// hold, so a result that was never set cannot be told apart from COMMON_SUCCESS. A new member
    /// must not take 0, or it would share this value and its ToString could return either name.
    /// </summary>
    [pb::ProtoEnum(Name=@"COMMON_SUCCESS", Value=0)]
    COMMON_SUCCESS = 0,
			
    /// <summary>
    /// The COMMON_ block runs from 1 to 9 with no gaps, and each of these values fits in a single
    /// varint byte. A reader that switches on these codes gets COMMON_UNDEFINED as a real member at
    /// 1, which is separate from the unnamed result of casting an unlisted number.
    /// </summary>
    [pb::ProtoEnum(Name=@"COMMON_UNDEFINED", Value=1)]
    COMMON_UNDEFINED = 1,
			
    [pb::ProtoEnum(Name=@"COMMON_USER_OFFLINE", Value=2)]
    COMMON_USER_OFFLINE = 2,
			
    [pb::ProtoEnum(Name=@"COMMON_SEND_TO_CLIENT_FAIL", Value=3)]
    COMMON_SEND_TO_CLIENT_FAIL = 3,
			
    /// <summary>
    /// The two DISPATCHER members, 4 and 5, sit inside the COMMON_ block and use the same prefix.
    /// Any range check written as 1 to 9 for "COMMON_ codes" includes them.
    /// </summary>
    [pb::ProtoEnum(Name=@"COMMON_DISPATCHER_NO_SUCH_CMD", Value=4)]
    COMMON_DISPATCHER_NO_SUCH_CMD = 4,
			
    [pb::ProtoEnum(Name=@"COMMON_DISPATCHER_PCALL_ERROR", Value=5)]
    COMMON_DISPATCHER_PCALL_ERROR = 5,
			
    [pb::ProtoEnum(Name=@"COMMON_CLIENT_TIMEOUT", Value=6)]
    COMMON_CLIENT_TIMEOUT = 6,
			
    [pb::ProtoEnum(Name=@"COMMON_SERVER_RSP_NULL", Value=7)]
    COMMON_SERVER_RSP_NULL = 7,
			
    [pb::ProtoEnum(Name=@"COMMON_ROUTER_WAITING", Value=8)]
    COMMON_ROUTER_WAITING = 8,
			
    [pb::ProtoEnum(Name=@"COMMON_SERVER_TIME_ERROR", Value=9)]
    COMMON_SERVER_TIME_ERROR = 9,
			
    /// <summary>
    /// The ERRNO_ codes start at 10, straight after COMMON_SERVER_TIME_ERROR at 9. The first run,
    /// 10 through 18, is the only ERRNO_ group small enough to cost one varint byte, because
    /// everything after it is above 50000.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_NAME_ALREADY_USE", Value=10)]
    ERRNO_NAME_ALREADY_USE = 10,
			
    [pb::ProtoEnum(Name=@"ERRNO_NAME_INVALID", Value=11)]
    ERRNO_NAME_INVALID = 11,
			
    [pb::ProtoEnum(Name=@"ERRNO_BE_BAN", Value=12)]
    ERRNO_BE_BAN = 12,
			
    [pb::ProtoEnum(Name=@"ERRNO_RENAME_CDTIME_LESS", Value=13)]
    ERRNO_RENAME_CDTIME_LESS = 13,
			
    [pb::ProtoEnum(Name=@"ERRNO_ONLINE_TIME_LESS", Value=14)]
    ERRNO_ONLINE_TIME_LESS = 14,
			
    [pb::ProtoEnum(Name=@"ERRNO_ROLE_NOT_EXIST", Value=15)]
    ERRNO_ROLE_NOT_EXIST = 15,
			
    [pb::ProtoEnum(Name=@"ERRNO_VERSION_LOW", Value=16)]
    ERRNO_VERSION_LOW = 16,
			
    [pb::ProtoEnum(Name=@"ERRNO_ZONE_NOT_EXIST", Value=17)]
    ERRNO_ZONE_NOT_EXIST = 17,
			
    /// <summary>
    /// ERRNO_CMD_REPEATED is 18 and ERRNO_CMD_REPEAT further down is 61026. These are two separate
    /// values despite the near-identical names, so code that matches on one does not catch the
    /// other.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_CMD_REPEATED", Value=18)]
    ERRNO_CMD_REPEATED = 18,
			
    /// <summary>
    /// From here on the values are five digits or more. Any value from 16384 to 2097151 takes three
    /// varint bytes, so 51007 costs three bytes, while 18 above costs one.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_NOT_IN_WHITELIST", Value=51007)]
    ERRNO_NOT_IN_WHITELIST = 51007,
			
    [pb::ProtoEnum(Name=@"ERRNO_NOT_USE_PLUG", Value=51008)]
    ERRNO_NOT_USE_PLUG = 51008,
			
    /// <summary>
    /// ERRNO_SYSTEM_NOT_READY is 62107 but is declared ahead of the 61000 block. Declaration order
    /// has no effect on the wire or on equality, only the Value does. Numerically it falls between
    /// the chat codes at 62006 and the expedition codes at 62201.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_SYSTEM_NOT_READY", Value=62107)]
    ERRNO_SYSTEM_NOT_READY = 62107,
			
    /// <summary>
    /// The block from 61000 to 61031 skips 61007, 61024 and 61029. Casting one of those numbers
    /// gives an unnamed CS_ERRNO whose ToString returns the digits, such as "61007", rather than a
    /// member name.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_LEVEL_LESS", Value=61000)]
    ERRNO_LEVEL_LESS = 61000,
			
    [pb::ProtoEnum(Name=@"ERRNO_GOLD_LESS", Value=61001)]
    ERRNO_GOLD_LESS = 61001,
			
    [pb::ProtoEnum(Name=@"ERRNO_DIAMOND_LESS", Value=61002)]
    ERRNO_DIAMOND_LESS = 61002,
			
    [pb::ProtoEnum(Name=@"ERRNO_ITEM_LESS", Value=61003)]
    ERRNO_ITEM_LESS = 61003,
			
    [pb::ProtoEnum(Name=@"ERRNO_NICKNAME_USED", Value=61004)]
    ERRNO_NICKNAME_USED = 61004,
			
    /// <summary>
    /// ERRNO_NO_CREATE_USER (61005) and ERRNO_HAS_CREATED_USER (61006) are adjacent values with
    /// opposite names. Adding or subtracting one from a code is never a meaningful operation on
    /// this enum.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_NO_CREATE_USER", Value=61005)]
    ERRNO_NO_CREATE_USER = 61005,
			
    [pb::ProtoEnum(Name=@"ERRNO_HAS_CREATED_USER", Value=61006)]
    ERRNO_HAS_CREATED_USER = 61006,
			
    [pb::ProtoEnum(Name=@"ERRNO_HAS_OWN_HERO", Value=61008)]
    ERRNO_HAS_OWN_HERO = 61008,
			
    [pb::ProtoEnum(Name=@"ERRNO_NOT_OWN_HERO", Value=61009)]
    ERRNO_NOT_OWN_HERO = 61009,
			
    [pb::ProtoEnum(Name=@"ERRNO_SKILL_LEVEL_FULL", Value=61010)]
    ERRNO_SKILL_LEVEL_FULL = 61010,
			
    [pb::ProtoEnum(Name=@"ERRNO_SKILL_ACROSS_LEVEL", Value=61011)]
    ERRNO_SKILL_ACROSS_LEVEL = 61011,
			
    [pb::ProtoEnum(Name=@"ERRNO_BUY_ITEM_COND_LIMIT", Value=61012)]
    ERRNO_BUY_ITEM_COND_LIMIT = 61012,
			
    [pb::ProtoEnum(Name=@"ERRNO_SKILL_HAS_STUDY", Value=61013)]
    ERRNO_SKILL_HAS_STUDY = 61013,
			
    [pb::ProtoEnum(Name=@"ERRNO_ITEM_COND_UNMATCH", Value=61014)]
    ERRNO_ITEM_COND_UNMATCH = 61014,
			
    [pb::ProtoEnum(Name=@"ERRNO_ITEM_BUYTIMES_LIMIT", Value=61015)]
    ERRNO_ITEM_BUYTIMES_LIMIT = 61015,
			
    [pb::ProtoEnum(Name=@"ERRNO_TASK_UNFINISH", Value=61016)]
    ERRNO_TASK_UNFINISH = 61016,
			
    [pb::ProtoEnum(Name=@"ERRNO_POWER_LESS", Value=61017)]
    ERRNO_POWER_LESS = 61017,
			
    [pb::ProtoEnum(Name=@"ERRNO_NOT_FILE", Value=61018)]
    ERRNO_NOT_FILE = 61018,
			
    [pb::ProtoEnum(Name=@"ERRNO_GENERAL_LESS", Value=61019)]
    ERRNO_GENERAL_LESS = 61019,
			
    [pb::ProtoEnum(Name=@"ERRNO_VIP_LEVEL_LESS", Value=61020)]
    ERRNO_VIP_LEVEL_LESS = 61020,
			
    [pb::ProtoEnum(Name=@"ERRNO_CMD_ORDER", Value=61021)]
    ERRNO_CMD_ORDER = 61021,
			
    [pb::ProtoEnum(Name=@"ERRNO_MAPFILE", Value=61022)]
    ERRNO_MAPFILE = 61022,
			
    [pb::ProtoEnum(Name=@"ERRNO_ITEM_NOT_EXIST", Value=61023)]
    ERRNO_ITEM_NOT_EXIST = 61023,
			
    /// <summary>
    /// ERRNO_PLAYER_DAMAGE_ERROR takes 61025 after the unused 61024. The next member,
    /// ERRNO_CMD_REPEAT, is the 61026 code mentioned at ERRNO_CMD_REPEATED.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_PLAYER_DAMAGE_ERROR", Value=61025)]
    ERRNO_PLAYER_DAMAGE_ERROR = 61025,
			
    [pb::ProtoEnum(Name=@"ERRNO_CMD_REPEAT", Value=61026)]
    ERRNO_CMD_REPEAT = 61026,
			
    [pb::ProtoEnum(Name=@"ERRNO_NOT_ALLOW_IN_GWAR", Value=61027)]
    ERRNO_NOT_ALLOW_IN_GWAR = 61027,
			
    [pb::ProtoEnum(Name=@"ERRNO_NOT_DEADED", Value=61028)]
    ERRNO_NOT_DEADED = 61028,
			
    [pb::ProtoEnum(Name=@"ERRNO_NOT_ALLOW_IN_PVP_GWAR", Value=61030)]
    ERRNO_NOT_ALLOW_IN_PVP_GWAR = 61030,
			
    [pb::ProtoEnum(Name=@"ERRNO_FIGHT_LESS", Value=61031)]
    ERRNO_FIGHT_LESS = 61031,
			
    /// <summary>
    /// The CARD codes form their own hundred, from 61101 to 61119, with no gaps.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_CARD_TEAM_FLOAT", Value=61101)]
    ERRNO_CARD_TEAM_FLOAT = 61101,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_IN_TEAM", Value=61102)]
    ERRNO_CARD_IN_TEAM = 61102,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_NOT_IN_TEAM", Value=61103)]
    ERRNO_CARD_NOT_IN_TEAM = 61103,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_NOT_OWNED", Value=61104)]
    ERRNO_CARD_NOT_OWNED = 61104,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_HAVE_OWNED", Value=61105)]
    ERRNO_CARD_HAVE_OWNED = 61105,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_CANNT_WEAR", Value=61106)]
    ERRNO_CARD_CANNT_WEAR = 61106,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_CANNT_ADV", Value=61107)]
    ERRNO_CARD_CANNT_ADV = 61107,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_CANNT_SKILL_UP", Value=61108)]
    ERRNO_CARD_CANNT_SKILL_UP = 61108,
			
    /// <summary>
    /// ERRNO_CARD_HAS_NO_SKILL (61110) is declared before ERRNO_CARD_STARUP_OVERMAX (61109).
    /// Enum.GetValues and a sorted listing put 61109 first, so code that walks the members in value
    /// order sees a different order from this source.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_CARD_HAS_NO_SKILL", Value=61110)]
    ERRNO_CARD_HAS_NO_SKILL = 61110,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_STARUP_OVERMAX", Value=61109)]
    ERRNO_CARD_STARUP_OVERMAX = 61109,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_ADV_OVERMAX", Value=61111)]
    ERRNO_CARD_ADV_OVERMAX = 61111,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_NOT_FIVE_START", Value=61112)]
    ERRNO_CARD_NOT_FIVE_START = 61112,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_NOT_CT_CARD", Value=61113)]
    ERRNO_CARD_NOT_CT_CARD = 61113,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_CANNT_SOUL_CHOICE", Value=61114)]
    ERRNO_CARD_CANNT_SOUL_CHOICE = 61114,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_HAS_SOUL_CHOICE", Value=61115)]
    ERRNO_CARD_HAS_SOUL_CHOICE = 61115,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_CANNT_SOUL_UP", Value=61116)]
    ERRNO_CARD_CANNT_SOUL_UP = 61116,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_SOUL_UP_MAX", Value=61117)]
    ERRNO_CARD_SOUL_UP_MAX = 61117,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_CANNT_SOUL_SWITCH", Value=61118)]
    ERRNO_CARD_CANNT_SOUL_SWITCH = 61118,
			
    [pb::ProtoEnum(Name=@"ERRNO_CARD_SOUL_CHOICE_ERROR", Value=61119)]
    ERRNO_CARD_SOUL_CHOICE_ERROR = 61119,
			
    /// <summary>
    /// The PWORLD codes run from 61201 to 61220, with no members at 61208, 61209, 61216 or 61217.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_CHALLENGETIMES_LIMIT", Value=61201)]
    ERRNO_PWORLD_CHALLENGETIMES_LIMIT = 61201,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_DIFFICULT_LIMIT", Value=61202)]
    ERRNO_PWORLD_DIFFICULT_LIMIT = 61202,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_NOT_GET_ALL_STAR", Value=61203)]
    ERRNO_PWORLD_NOT_GET_ALL_STAR = 61203,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_ALREADY_GET_REWARD", Value=61204)]
    ERRNO_PWORLD_ALREADY_GET_REWARD = 61204,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_NOT_THREE_STAR", Value=61205)]
    ERRNO_PWORLD_NOT_THREE_STAR = 61205,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_REVIVE_TIMES_LIMIT", Value=61206)]
    ERRNO_PWORLD_REVIVE_TIMES_LIMIT = 61206,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_STAR_NUM_LIMIT", Value=61207)]
    ERRNO_PWORLD_STAR_NUM_LIMIT = 61207,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_DIFFICULT_MAP_LIMIT", Value=61210)]
    ERRNO_PWORLD_DIFFICULT_MAP_LIMIT = 61210,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_FINISH_CHECK_FAILED", Value=61211)]
    ERRNO_PWORLD_FINISH_CHECK_FAILED = 61211,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_SWEEP_TICKETS_LIMIT", Value=61212)]
    ERRNO_PWORLD_SWEEP_TICKETS_LIMIT = 61212,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_HAS_SWEEP_TIMES", Value=61213)]
    ERRNO_PWORLD_HAS_SWEEP_TIMES = 61213,
			
    /// <summary>
    /// The two FIRST_CHAPTER names are long but carry no special treatment. Like every member,
    /// their Name string repeats the C# identifier exactly, so Enum.Parse on either spelling gives
    /// the same value.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_FIRST_CHAPTER_SIMPLE_MAP_LIMIT", Value=61214)]
    ERRNO_PWORLD_FIRST_CHAPTER_SIMPLE_MAP_LIMIT = 61214,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_FIRST_CHAPTER_COMPLEX_MAP_LIMIT", Value=61215)]
    ERRNO_PWORLD_FIRST_CHAPTER_COMPLEX_MAP_LIMIT = 61215,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_FINISH_TIME_CHECK_FAILED", Value=61218)]
    ERRNO_PWORLD_FINISH_TIME_CHECK_FAILED = 61218,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_PAUSE_NO_TYPE", Value=61219)]
    ERRNO_PWORLD_PAUSE_NO_TYPE = 61219,
			
    [pb::ProtoEnum(Name=@"ERRNO_PWORLD_NOT_FALL", Value=61220)]
    ERRNO_PWORLD_NOT_FALL = 61220,
			
    /// <summary>
    /// ERRNO_SKILL_LACKPOINT and ERRNO_SKILL_LACKMONEY take their own hundred, 61301 and 61302.
    /// They are separate from the earlier SKILL members at 61010, 61011 and 61013.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_SKILL_LACKPOINT", Value=61301)]
    ERRNO_SKILL_LACKPOINT = 61301,
			
    [pb::ProtoEnum(Name=@"ERRNO_SKILL_LACKMONEY", Value=61302)]
    ERRNO_SKILL_LACKMONEY = 61302,
			
    /// <summary>
    /// ERRNO_WEAPON_DISCOUNT_CHANGED is 61409 but is declared ahead of 61401 to 61404. The two
    /// WEAPON_AVATAR codes then jump to 61450 and 61451, so this hundred has members at 61401 to
    /// 61404, 61409, 61450 and 61451 only.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_WEAPON_DISCOUNT_CHANGED", Value=61409)]
    ERRNO_WEAPON_DISCOUNT_CHANGED = 61409,
			
    [pb::ProtoEnum(Name=@"ERRNO_SHIPIN_NOT_OWN", Value=61401)]
    ERRNO_SHIPIN_NOT_OWN = 61401,
			
    [pb::ProtoEnum(Name=@"ERRNO_EQUIP_STAR_LOW", Value=61402)]
    ERRNO_EQUIP_STAR_LOW = 61402,
			
    [pb::ProtoEnum(Name=@"ERRNO_EQUIP_QUALITY_LOW", Value=61403)]
    ERRNO_EQUIP_QUALITY_LOW = 61403,
			
    /// <summary>
    /// This member uses the prefix ERRNOR_, and its Name string does too. Enum.Parse is case- and
    /// spelling-sensitive by default, so a lookup must use ERRNOR_EQUIP_REFINE_MAX_LEVEL exactly.
    /// The prefix has no numeric meaning: 61404 sits in the middle of ERRNO_ codes.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNOR_EQUIP_REFINE_MAX_LEVEL", Value=61404)]
    ERRNOR_EQUIP_REFINE_MAX_LEVEL = 61404,
			
    [pb::ProtoEnum(Name=@"ERRNO_WEAPON_AVATAR_NOT_ACTIVE", Value=61450)]
    ERRNO_WEAPON_AVATAR_NOT_ACTIVE = 61450,
			
    [pb::ProtoEnum(Name=@"ERRNO_WEAPON_AVATAR_TYPE_NOT_ACTIVE", Value=61451)]
    ERRNO_WEAPON_AVATAR_TYPE_NOT_ACTIVE = 61451,
			
    /// <summary>
    /// The ARENA codes fill 61501 to 61506 without gaps.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_ARENA_FAILURE_RANK", Value=61501)]
    ERRNO_ARENA_FAILURE_RANK = 61501,
			
    [pb::ProtoEnum(Name=@"ERRNO_ARENA_CHALLENGETIMES_LIMIT", Value=61502)]
    ERRNO_ARENA_CHALLENGETIMES_LIMIT = 61502,
			
    [pb::ProtoEnum(Name=@"ERRNO_ARENA_ALREADY_BEGIN_CHALLENGE", Value=61503)]
    ERRNO_ARENA_ALREADY_BEGIN_CHALLENGE = 61503,
			
    [pb::ProtoEnum(Name=@"ERRNO_ARENA_CDTIME_LESS", Value=61504)]
    ERRNO_ARENA_CDTIME_LESS = 61504,
			
    [pb::ProtoEnum(Name=@"ERRNO_ARENA_OPEN_LEVEL_LESS", Value=61505)]
    ERRNO_ARENA_OPEN_LEVEL_LESS = 61505,
			
    [pb::ProtoEnum(Name=@"ERRNO_ARENA_SWEEP_MAPID_LIMIT", Value=61506)]
    ERRNO_ARENA_SWEEP_MAPID_LIMIT = 61506,
			
    /// <summary>
    /// ERRNO_TIMES_LIMIT has no subsystem word in its name. It shares the 61600 hundred only with
    /// ERRNO_SHAKEMONEY_OVERTIMES at 61602.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_TIMES_LIMIT", Value=61601)]
    ERRNO_TIMES_LIMIT = 61601,
			
    [pb::ProtoEnum(Name=@"ERRNO_SHAKEMONEY_OVERTIMES", Value=61602)]
    ERRNO_SHAKEMONEY_OVERTIMES = 61602,
			
    /// <summary>
    /// The two DRAW codes are 61701 and 61702, and the ACTIVITY codes that follow are 61801 to
    /// 61804. Each group keeps to its own hundred.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_DRAW_NO_FREE_SEC", Value=61701)]
    ERRNO_DRAW_NO_FREE_SEC = 61701,
			
    [pb::ProtoEnum(Name=@"ERRNO_DRAW_NO_FREE_TIMES", Value=61702)]
    ERRNO_DRAW_NO_FREE_TIMES = 61702,
			
    [pb::ProtoEnum(Name=@"ERRNO_ACTIVITY_DAY_LIMIT", Value=61801)]
    ERRNO_ACTIVITY_DAY_LIMIT = 61801,
			
    [pb::ProtoEnum(Name=@"ERRNO_ACTIVITY_TIMES_LIMIT", Value=61802)]
    ERRNO_ACTIVITY_TIMES_LIMIT = 61802,
			
    [pb::ProtoEnum(Name=@"ERRNO_ACTIVITY_FINISH_CHECK_FAILED", Value=61803)]
    ERRNO_ACTIVITY_FINISH_CHECK_FAILED = 61803,
			
    [pb::ProtoEnum(Name=@"ERRNO_ACTIVITY_SWEEP_TIMES_LIMIT", Value=61804)]
    ERRNO_ACTIVITY_SWEEP_TIMES_LIMIT = 61804,
			
    /// <summary>
    /// The TASK codes from 61901 to 61907 are separate from ERRNO_TASK_UNFINISH at 61016. Code that
    /// checks for a task-related failure by range needs to include both places.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_TASK_ACCEPT_LEVEL", Value=61901)]
    ERRNO_TASK_ACCEPT_LEVEL = 61901,
			
    [pb::ProtoEnum(Name=@"ERRNO_TASK_ACCEPT_PRETASK", Value=61902)]
    ERRNO_TASK_ACCEPT_PRETASK = 61902,
			
    [pb::ProtoEnum(Name=@"ERRNO_TASK_NO_TASK", Value=61903)]
    ERRNO_TASK_NO_TASK = 61903,
			
    [pb::ProtoEnum(Name=@"ERRNO_TASK_NO_ACCEPT", Value=61904)]
    ERRNO_TASK_NO_ACCEPT = 61904,
			
    [pb::ProtoEnum(Name=@"ERRNO_TASK_NO_FINISH", Value=61905)]
    ERRNO_TASK_NO_FINISH = 61905,
			
    [pb::ProtoEnum(Name=@"ERRNO_TASK_ALREADY_FINISH", Value=61906)]
    ERRNO_TASK_ALREADY_FINISH = 61906,
			
    [pb::ProtoEnum(Name=@"ERRNO_TASK_REWARD_ALREADY_PICK", Value=61907)]
    ERRNO_TASK_REWARD_ALREADY_PICK = 61907,
			
    /// <summary>
    /// The CHAT codes are 62001 to 62006 with no member at 62005. A cast of 62005 is unnamed.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_CHAT_TOO_OFTEN", Value=62001)]
    ERRNO_CHAT_TOO_OFTEN = 62001,
			
    [pb::ProtoEnum(Name=@"ERRNO_CHAT_NO_SOCIATY", Value=62002)]
    ERRNO_CHAT_NO_SOCIATY = 62002,
			
    [pb::ProtoEnum(Name=@"ERRNO_CHAT_NO_TEAM", Value=62003)]
    ERRNO_CHAT_NO_TEAM = 62003,
			
    [pb::ProtoEnum(Name=@"ERRNO_CHAT_NOT_ONLINE", Value=62004)]
    ERRNO_CHAT_NOT_ONLINE = 62004,
			
    [pb::ProtoEnum(Name=@"ERRNO_CHAT_SILENT", Value=62006)]
    ERRNO_CHAT_SILENT = 62006,
			
    /// <summary>
    /// The EXPEDITION codes run from 62201 to 62215, but 62207 to 62210 have no member, so the jump
    /// from ERRNO_EXPEDITION_ALREADY_GETREWARD (62206) to ERRNO_EXPEDITION_GETREWARD_UNDO (62211)
    /// skips four values.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_EXPEDITION_RESETTIMES_LIMIT", Value=62201)]
    ERRNO_EXPEDITION_RESETTIMES_LIMIT = 62201,
			
    [pb::ProtoEnum(Name=@"ERRNO_EXPEDITION_HP_LIMIT", Value=62202)]
    ERRNO_EXPEDITION_HP_LIMIT = 62202,
			
    [pb::ProtoEnum(Name=@"ERRNO_EXPEDITION_CHALLENGED_ALREADY", Value=62203)]
    ERRNO_EXPEDITION_CHALLENGED_ALREADY = 62203,
			
    [pb::ProtoEnum(Name=@"ERRNO_EXPEDITION_FINISH_CHECK_FAILED", Value=62204)]
    ERRNO_EXPEDITION_FINISH_CHECK_FAILED = 62204,
			
    [pb::ProtoEnum(Name=@"ERRNO_EXPEDITION_GETREWARD_LIMIT", Value=62205)]
    ERRNO_EXPEDITION_GETREWARD_LIMIT = 62205,
			
    [pb::ProtoEnum(Name=@"ERRNO_EXPEDITION_ALREADY_GETREWARD", Value=62206)]
    ERRNO_EXPEDITION_ALREADY_GETREWARD = 62206,
			
    [pb::ProtoEnum(Name=@"ERRNO_EXPEDITION_GETREWARD_UNDO", Value=62211)]
    ERRNO_EXPEDITION_GETREWARD_UNDO = 62211,
			
    [pb::ProtoEnum(Name=@"ERRNO_EXPEDITION_ALREADY_SUMMON", Value=62212)]
    ERRNO_EXPEDITION_ALREADY_SUMMON = 62212,
			
    [pb::ProtoEnum(Name=@"ERRNO_EXPEDITION_SWEEP_MAPID_LESS", Value=62213)]
    ERRNO_EXPEDITION_SWEEP_MAPID_LESS = 62213,
			
    [pb::ProtoEnum(Name=@"ERRNO_EXPEDITION_SWEEP_MAPID_ERROR", Value=62214)]
    ERRNO_EXPEDITION_SWEEP_MAPID_ERROR = 62214,
			
    [pb::ProtoEnum(Name=@"ERRNO_EXPEDITION_LAST_DIFFICULT_LIMIT", Value=62215)]
    ERRNO_EXPEDITION_LAST_DIFFICULT_LIMIT = 62215,
			
    /// <summary>
    /// The REDENVELOPE group at 62301 to 62304 includes ERRNO_HAS_PICK at 62303, whose name lacks
    /// the group word. Only the number ties it to this block.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_REDENVELOPE_TIMES_LIMIT", Value=62301)]
    ERRNO_REDENVELOPE_TIMES_LIMIT = 62301,
			
    [pb::ProtoEnum(Name=@"ERRNO_REDENVELOPE_LESS", Value=62302)]
    ERRNO_REDENVELOPE_LESS = 62302,
			
    [pb::ProtoEnum(Name=@"ERRNO_HAS_PICK", Value=62303)]
    ERRNO_HAS_PICK = 62303,
			
    [pb::ProtoEnum(Name=@"ERRNO_REDENVELOPE_EMPTY", Value=62304)]
    ERRNO_REDENVELOPE_EMPTY = 62304,
			
    /// <summary>
    /// The AVATAR hundred, 64001 to 64017, mixes members whose names start with AVATAR, DESTINY,
    /// ITEM, ONEWING and NOT_FIND. Two of them, 64014 and 64015, use the ERRNOR_ prefix.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_AVATAR_NOT_BUY", Value=64001)]
    ERRNO_AVATAR_NOT_BUY = 64001,
			
    [pb::ProtoEnum(Name=@"ERRNO_AVATAR_ALREADY_BUY", Value=64002)]
    ERRNO_AVATAR_ALREADY_BUY = 64002,
			
    [pb::ProtoEnum(Name=@"ERRNO_AVATAR_TYPE_WRONG", Value=64003)]
    ERRNO_AVATAR_TYPE_WRONG = 64003,
			
    [pb::ProtoEnum(Name=@"ERRNO_AVATAR_POS_VIP_LESS", Value=64004)]
    ERRNO_AVATAR_POS_VIP_LESS = 64004,
			
    [pb::ProtoEnum(Name=@"ERRNO_AVATAR_WING_VIP_LESS", Value=64005)]
    ERRNO_AVATAR_WING_VIP_LESS = 64005,
			
    [pb::ProtoEnum(Name=@"ERRNO_AVATAR_WING_EXP_LESS", Value=64006)]
    ERRNO_AVATAR_WING_EXP_LESS = 64006,
			
    [pb::ProtoEnum(Name=@"ERRNO_AVATAR_WING_NEED_ADV", Value=64007)]
    ERRNO_AVATAR_WING_NEED_ADV = 64007,
			
    [pb::ProtoEnum(Name=@"ERRNO_TOTAL_DESTINY_MAX", Value=64008)]
    ERRNO_TOTAL_DESTINY_MAX = 64008,
			
    [pb::ProtoEnum(Name=@"ERRNO_NOT_FIND", Value=64009)]
    ERRNO_NOT_FIND = 64009,
			
    [pb::ProtoEnum(Name=@"ERRNO_NOT_FIND_INTABLE", Value=64010)]
    ERRNO_NOT_FIND_INTABLE = 64010,
			
    [pb::ProtoEnum(Name=@"ERRNO_ITEM_ID_WRONG", Value=64011)]
    ERRNO_ITEM_ID_WRONG = 64011,
			
    [pb::ProtoEnum(Name=@"ERRNO_ITEM_NUM_WRONG", Value=64012)]
    ERRNO_ITEM_NUM_WRONG = 64012,
			
    [pb::ProtoEnum(Name=@"ERRNO_ONEWING_DESTINY_MAX", Value=64013)]
    ERRNO_ONEWING_DESTINY_MAX = 64013,
			
    [pb::ProtoEnum(Name=@"ERRNOR_AVATAR_MAX_LEVEL", Value=64014)]
    ERRNOR_AVATAR_MAX_LEVEL = 64014,
			
    [pb::ProtoEnum(Name=@"ERRNOR_AVATAR_STARUP_NOT_ALLOWED", Value=64015)]
    ERRNOR_AVATAR_STARUP_NOT_ALLOWED = 64015,
			
    /// <summary>
    /// ERRNO_DESTINY_NOT_FIND_INTABLE (64016) and ERRNO_DESTINY_NOT_FIND (64017) are distinct from
    /// ERRNO_NOT_FIND_INTABLE (64010) and ERRNO_NOT_FIND (64009) above. Each pair keeps its own
    /// numbers.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_DESTINY_NOT_FIND_INTABLE", Value=64016)]
    ERRNO_DESTINY_NOT_FIND_INTABLE = 64016,
			
    [pb::ProtoEnum(Name=@"ERRNO_DESTINY_NOT_FIND", Value=64017)]
    ERRNO_DESTINY_NOT_FIND = 64017,
			
    /// <summary>
    /// ERRNO_CLIENT_LUA_NO_SUCH_CMD (65001) and ERRNO_SIGN_TODAY_NOMORE (66001) each stand alone in
    /// their thousand.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_CLIENT_LUA_NO_SUCH_CMD", Value=65001)]
    ERRNO_CLIENT_LUA_NO_SUCH_CMD = 65001,
			
    [pb::ProtoEnum(Name=@"ERRNO_SIGN_TODAY_NOMORE", Value=66001)]
    ERRNO_SIGN_TODAY_NOMORE = 66001,
			
    /// <summary>
    /// The FRIENDS codes switch to the ERROR_ prefix, which both the member names and Name strings
    /// use. So this enum has three prefix spellings, ERRNO_, ERRNOR_ and ERROR_, and none of them
    /// follows from the number.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERROR_FRIENDS_NOT_EXIST", Value=66101)]
    ERROR_FRIENDS_NOT_EXIST = 66101,
			
    [pb::ProtoEnum(Name=@"ERROR_FRIENDS_NO_ROLE", Value=66102)]
    ERROR_FRIENDS_NO_ROLE = 66102,
			
    [pb::ProtoEnum(Name=@"ERROR_FRIENDS_AREADY_FRIEND", Value=66103)]
    ERROR_FRIENDS_AREADY_FRIEND = 66103,
			
    [pb::ProtoEnum(Name=@"ERROR_FRIENDS_NUM_LIMIT", Value=66104)]
    ERROR_FRIENDS_NUM_LIMIT = 66104,
			
    [pb::ProtoEnum(Name=@"ERROR_FRIENDS_ADD_SELF", Value=66105)]
    ERROR_FRIENDS_ADD_SELF = 66105,
			
    /// <summary>
    /// ERROR_FRIENDS_RESOND_NONE is spelled this way in both the identifier and the Name. Keeping
    /// the two identical keeps Enum.Parse and the schema name matching the same text.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERROR_FRIENDS_RESOND_NONE", Value=66106)]
    ERROR_FRIENDS_RESOND_NONE = 66106,
			
    [pb::ProtoEnum(Name=@"ERROR_FRIENDS_TARGET_NUM_LIMIT", Value=66107)]
    ERROR_FRIENDS_TARGET_NUM_LIMIT = 66107,
			
    [pb::ProtoEnum(Name=@"ERROR_FRIENDS_ASSISTED", Value=66108)]
    ERROR_FRIENDS_ASSISTED = 66108,
			
    [pb::ProtoEnum(Name=@"ERROR_FRIENDS_INVITED", Value=66109)]
    ERROR_FRIENDS_INVITED = 66109,
			
    [pb::ProtoEnum(Name=@"ERROR_FRIENDS_BE_INVITED", Value=66110)]
    ERROR_FRIENDS_BE_INVITED = 66110,
			
    /// <summary>
    /// The FETTER codes use 66401 to 66403, and the SENDFLOWERS codes after them use 67001 to
    /// 67003.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERROR_FETTER_ISNOTOWN", Value=66401)]
    ERROR_FETTER_ISNOTOWN = 66401,
			
    [pb::ProtoEnum(Name=@"ERROR_FETTER_LEVELLESS", Value=66402)]
    ERROR_FETTER_LEVELLESS = 66402,
			
    [pb::ProtoEnum(Name=@"ERROR_FETTER_STARLESS", Value=66403)]
    ERROR_FETTER_STARLESS = 66403,
			
    [pb::ProtoEnum(Name=@"ERROR_SENDFLOWERS_SENDEDTODAY", Value=67001)]
    ERROR_SENDFLOWERS_SENDEDTODAY = 67001,
			
    [pb::ProtoEnum(Name=@"ERROR_SENDFLOWERS_SEND_OWN", Value=67002)]
    ERROR_SENDFLOWERS_SEND_OWN = 67002,
			
    [pb::ProtoEnum(Name=@"ERROR_SENDFLOWERS_OPP_LEVEL_LESS", Value=67003)]
    ERROR_SENDFLOWERS_OPP_LEVEL_LESS = 67003,
			
    /// <summary>
    /// The ERROR_GUILD_ block covers 68001 to 68017 with no gaps. Guild-named members also appear
    /// as ERRNO_GUILD_ at 71001 to 72016 and as ERRNOR_GUILD_ESCORT_ at 93001 to 93016, so no
    /// single prefix or range covers them all.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERROR_GUILD_NOT_EXIST", Value=68001)]
    ERROR_GUILD_NOT_EXIST = 68001,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_ALREADY_MEMBER", Value=68002)]
    ERROR_GUILD_ALREADY_MEMBER = 68002,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_NO_INVITE", Value=68003)]
    ERROR_GUILD_NO_INVITE = 68003,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_MEMBER_FLOAT", Value=68004)]
    ERROR_GUILD_MEMBER_FLOAT = 68004,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_APPLY_AGAIN", Value=68005)]
    ERROR_GUILD_APPLY_AGAIN = 68005,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_NOT_MEMBER", Value=68006)]
    ERROR_GUILD_NOT_MEMBER = 68006,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_PRIVILLEGE_LIMITE", Value=68007)]
    ERROR_GUILD_PRIVILLEGE_LIMITE = 68007,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_NEEDNOT_LEADER", Value=68008)]
    ERROR_GUILD_NEEDNOT_LEADER = 68008,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_JOB_INVILID", Value=68009)]
    ERROR_GUILD_JOB_INVILID = 68009,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_GENERAL_FLOAT", Value=68010)]
    ERROR_GUILD_GENERAL_FLOAT = 68010,
			
    /// <summary>
    /// ERROR_GUILD_RECRUIt_INTERVAL mixes cases in the identifier and Name, and Enum.Parse matches
    /// it only with that exact lower-case t unless asked to ignore case.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERROR_GUILD_RECRUIt_INTERVAL", Value=68011)]
    ERROR_GUILD_RECRUIt_INTERVAL = 68011,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_NEWER_FIGHT", Value=68012)]
    ERROR_GUILD_NEWER_FIGHT = 68012,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_NAME_DUPLICATION", Value=68013)]
    ERROR_GUILD_NAME_DUPLICATION = 68013,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_HAVE_GUILD", Value=68014)]
    ERROR_GUILD_HAVE_GUILD = 68014,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_HAVE_NO_GUILD", Value=68015)]
    ERROR_GUILD_HAVE_NO_GUILD = 68015,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_IS_TRAITOR", Value=68016)]
    ERROR_GUILD_IS_TRAITOR = 68016,
			
    [pb::ProtoEnum(Name=@"ERROR_GUILD_LEVEL_LACK", Value=68017)]
    ERROR_GUILD_LEVEL_LACK = 68017,
			
    /// <summary>
    /// The FISH codes are 69001 to 69010, and 69001 and 69002 are separate members with similar
    /// names: ERRNO_FISH_TIMES_LIMIT and ERRNO_FISH_NO_TIMES.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_FISH_TIMES_LIMIT", Value=69001)]
    ERRNO_FISH_TIMES_LIMIT = 69001,
			
    [pb::ProtoEnum(Name=@"ERRNO_FISH_NO_TIMES", Value=69002)]
    ERRNO_FISH_NO_TIMES = 69002,
			
    [pb::ProtoEnum(Name=@"ERRNO_FISH_REFRESH_TARGET", Value=69003)]
    ERRNO_FISH_REFRESH_TARGET = 69003,
			
    [pb::ProtoEnum(Name=@"ERRNO_FISH_TARGET_FINISHED", Value=69004)]
    ERRNO_FISH_TARGET_FINISHED = 69004,
			
    [pb::ProtoEnum(Name=@"ERRNO_FISH_BUY_BAIT_TIMES_LIMIT", Value=69005)]
    ERRNO_FISH_BUY_BAIT_TIMES_LIMIT = 69005,
			
    [pb::ProtoEnum(Name=@"ERRNO_FISH_ROD_LOCK", Value=69006)]
    ERRNO_FISH_ROD_LOCK = 69006,
			
    [pb::ProtoEnum(Name=@"ERRNO_FISH_ROD_UNLOCK", Value=69007)]
    ERRNO_FISH_ROD_UNLOCK = 69007,
			
    [pb::ProtoEnum(Name=@"ERRNO_FISH_NOT_FINISH_TARGET", Value=69008)]
    ERRNO_FISH_NOT_FINISH_TARGET = 69008,
			
    [pb::ProtoEnum(Name=@"ERRNO_FISH_NOT_GET_REWARD", Value=69009)]
    ERRNO_FISH_NOT_GET_REWARD = 69009,
			
    [pb::ProtoEnum(Name=@"ERRNO_FISH_BUY_BAIT_TIMES_LESS", Value=69010)]
    ERRNO_FISH_BUY_BAIT_TIMES_LESS = 69010,
			
    /// <summary>
    /// The WHEELWAR codes fill 70001 to 70004, and the GUILD_DICE codes after them fill 71001 to
    /// 71005.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_WHEELWAR_CARD_LESS", Value=70001)]
    ERRNO_WHEELWAR_CARD_LESS = 70001,
			
    [pb::ProtoEnum(Name=@"ERRNO_WHEELWAR_CARD_LIMIT", Value=70002)]
    ERRNO_WHEELWAR_CARD_LIMIT = 70002,
			
    [pb::ProtoEnum(Name=@"ERRNO_WHEELWAR_GET_REWARD_LIMIT", Value=70003)]
    ERRNO_WHEELWAR_GET_REWARD_LIMIT = 70003,
			
    [pb::ProtoEnum(Name=@"ERRNO_WHEELWAR_HAS_REWARD_NO_JOIN", Value=70004)]
    ERRNO_WHEELWAR_HAS_REWARD_NO_JOIN = 70004,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_DICE_BUY_TIMES_LESS", Value=71001)]
    ERRNO_GUILD_DICE_BUY_TIMES_LESS = 71001,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_DICE_GET_REWARD_ALREADY", Value=71002)]
    ERRNO_GUILD_DICE_GET_REWARD_ALREADY = 71002,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_DICE_GET_REWARD_LIMIT", Value=71003)]
    ERRNO_GUILD_DICE_GET_REWARD_LIMIT = 71003,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_DICE_SURPLUS_TIMES_LESS", Value=71004)]
    ERRNO_GUILD_DICE_SURPLUS_TIMES_LESS = 71004,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_DICE_PASS_ALL_MAPS", Value=71005)]
    ERRNO_GUILD_DICE_PASS_ALL_MAPS = 71005,
			
    /// <summary>
    /// The GUILD_PWORLD codes run from 72001 to 72009, then jump to 72012 and 72014. 72010 and
    /// 72011 have no member.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_PWORLD_MAP_PASS_ALREADY", Value=72001)]
    ERRNO_GUILD_PWORLD_MAP_PASS_ALREADY = 72001,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_PWORLD_MAP_CHALLENGE_ALREADY", Value=72002)]
    ERRNO_GUILD_PWORLD_MAP_CHALLENGE_ALREADY = 72002,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_PWORLD_CITY_PASS_ALREADY", Value=72003)]
    ERRNO_GUILD_PWORLD_CITY_PASS_ALREADY = 72003,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_PWORLD_BUY_CHALLENGE_TIMES_LIMIT", Value=72004)]
    ERRNO_GUILD_PWORLD_BUY_CHALLENGE_TIMES_LIMIT = 72004,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_PWORLD_BUY_INSPIRE_TIMES_LIMIT", Value=72005)]
    ERRNO_GUILD_PWORLD_BUY_INSPIRE_TIMES_LIMIT = 72005,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_PWORLD_CHALLENGEING", Value=72006)]
    ERRNO_GUILD_PWORLD_CHALLENGEING = 72006,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_PWORLD_TWO_CITY_CHALLENGEING", Value=72007)]
    ERRNO_GUILD_PWORLD_TWO_CITY_CHALLENGEING = 72007,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_PWORLD_CITY_CLOSE", Value=72008)]
    ERRNO_GUILD_PWORLD_CITY_CLOSE = 72008,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_PWORLD_TIMES_LESS", Value=72009)]
    ERRNO_GUILD_PWORLD_TIMES_LESS = 72009,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_PWORLD_RESET_TIMES_LESS", Value=72012)]
    ERRNO_GUILD_PWORLD_RESET_TIMES_LESS = 72012,
			
    /// <summary>
    /// ERRNO_NOT_ALLOW_IN_GUILD_PWORLD is 72016 but is declared before 72013, 72014 and 72015. In
    /// value order the sequence is 72012, 72013 (GUILD_MINE), 72014, 72015 (GUILD_GOD), 72016, and
    /// two of those names lack PWORLD even though they share the range.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_NOT_ALLOW_IN_GUILD_PWORLD", Value=72016)]
    ERRNO_NOT_ALLOW_IN_GUILD_PWORLD = 72016,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_MINE_TIMES_LESS", Value=72013)]
    ERRNO_GUILD_MINE_TIMES_LESS = 72013,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_PWORLD_TIMEOUT", Value=72014)]
    ERRNO_GUILD_PWORLD_TIMEOUT = 72014,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUILD_GOD_TIMES_LESS", Value=72015)]
    ERRNO_GUILD_GOD_TIMES_LESS = 72015,
			
    /// <summary>
    /// The GIFT_BAG codes take 73001 to 73006. The first three include CODE in the name and the
    /// last three don't.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERROR_GIFT_BAG_CODE_NOT_EXIST", Value=73001)]
    ERROR_GIFT_BAG_CODE_NOT_EXIST = 73001,
			
    [pb::ProtoEnum(Name=@"ERROR_GIFT_BAG_CODE_EXCHANGED", Value=73002)]
    ERROR_GIFT_BAG_CODE_EXCHANGED = 73002,
			
    [pb::ProtoEnum(Name=@"ERROR_GIFT_BAG_CODE_CHANNEL_ERROR", Value=73003)]
    ERROR_GIFT_BAG_CODE_CHANNEL_ERROR = 73003,
			
    [pb::ProtoEnum(Name=@"ERROR_GIFT_BAG_NOT_EXIST", Value=73004)]
    ERROR_GIFT_BAG_NOT_EXIST = 73004,
			
    [pb::ProtoEnum(Name=@"ERROR_GIFT_BAG_TIMEOUT", Value=73005)]
    ERROR_GIFT_BAG_TIMEOUT = 73005,
			
    [pb::ProtoEnum(Name=@"ERROR_GIFT_BAG_EXCHANGED", Value=73006)]
    ERROR_GIFT_BAG_EXCHANGED = 73006,
			
    /// <summary>
    /// The SNATCH codes are 74001 to 74005. ERRNO_GUIDE_ALREADY_REWARDED alone takes 75001.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_SNATCH_OPPONENT_ONLINE", Value=74001)]
    ERRNO_SNATCH_OPPONENT_ONLINE = 74001,
			
    [pb::ProtoEnum(Name=@"ERRNO_SNATCH_OPPONENT_REFRESH_TIME", Value=74002)]
    ERRNO_SNATCH_OPPONENT_REFRESH_TIME = 74002,
			
    [pb::ProtoEnum(Name=@"ERRNO_SNATCH_OPPONENT_ITEM_LESS", Value=74003)]
    ERRNO_SNATCH_OPPONENT_ITEM_LESS = 74003,
			
    [pb::ProtoEnum(Name=@"ERRNO_SNATCH_ITEM_LESS", Value=74004)]
    ERRNO_SNATCH_ITEM_LESS = 74004,
			
    [pb::ProtoEnum(Name=@"ERRNO_SNATCH_POWER_LESS", Value=74005)]
    ERRNO_SNATCH_POWER_LESS = 74005,
			
    [pb::ProtoEnum(Name=@"ERRNO_GUIDE_ALREADY_REWARDED", Value=75001)]
    ERRNO_GUIDE_ALREADY_REWARDED = 75001,
			
    /// <summary>
    /// The PHALANX codes fill 76001 to 76006. INCRECT is the spelling in both identifier and Name
    /// for 76001 and 76003.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_PHALANX_LEVEL_INCRECT", Value=76001)]
    ERRNO_PHALANX_LEVEL_INCRECT = 76001,
			
    [pb::ProtoEnum(Name=@"ERRNO_PHALANX_LEVEL_LESS", Value=76002)]
    ERRNO_PHALANX_LEVEL_LESS = 76002,
			
    [pb::ProtoEnum(Name=@"ERRNO_PHALANX_SPACE_INCRECT", Value=76003)]
    ERRNO_PHALANX_SPACE_INCRECT = 76003,
			
    [pb::ProtoEnum(Name=@"ERRNO_PHALANX_SPACE_LESS", Value=76004)]
    ERRNO_PHALANX_SPACE_LESS = 76004,
			
    [pb::ProtoEnum(Name=@"ERRNO_PHALANX_PROP_LESS", Value=76005)]
    ERRNO_PHALANX_PROP_LESS = 76005,
			
    [pb::ProtoEnum(Name=@"ERRNO_PHALANX_CARD_LESS", Value=76006)]
    ERRNO_PHALANX_CARD_LESS = 76006,
			
    /// <summary>
    /// The TWORLD codes are 77001 to 77014 with no gaps, the longest unbroken run after the 61000
    /// and 68000 blocks.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_NO_TEAM", Value=77001)]
    ERRNO_TWORLD_NO_TEAM = 77001,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_TEAM_FULL", Value=77002)]
    ERRNO_TWORLD_TEAM_FULL = 77002,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_TEAM_STARTED", Value=77003)]
    ERRNO_TWORLD_TEAM_STARTED = 77003,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_NOT_MEMBER", Value=77004)]
    ERRNO_TWORLD_NOT_MEMBER = 77004,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_NOT_LEADER", Value=77005)]
    ERRNO_TWORLD_NOT_LEADER = 77005,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_HAVE_TEAM", Value=77006)]
    ERRNO_TWORLD_HAVE_TEAM = 77006,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_REWARD_FULL", Value=77007)]
    ERRNO_TWORLD_REWARD_FULL = 77007,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_NO_SUIT_TEAM", Value=77008)]
    ERRNO_TWORLD_NO_SUIT_TEAM = 77008,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_NOT_ALL_READY", Value=77009)]
    ERRNO_TWORLD_NOT_ALL_READY = 77009,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_NOT_START", Value=77010)]
    ERRNO_TWORLD_NOT_START = 77010,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_CANNT_RELIVE", Value=77011)]
    ERRNO_TWORLD_CANNT_RELIVE = 77011,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_NO_TIMES", Value=77012)]
    ERRNO_TWORLD_NO_TIMES = 77012,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_RESET_REWARD", Value=77013)]
    ERRNO_TWORLD_RESET_REWARD = 77013,
			
    [pb::ProtoEnum(Name=@"ERRNO_TWORLD_NOT_ALLOW_JOIN", Value=77014)]
    ERRNO_TWORLD_NOT_ALLOW_JOIN = 77014,
			
    /// <summary>
    /// The PAY codes are only 78001 and 78002. The name of the second is used as it stands.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_PAY_ORDER_ERROR", Value=78001)]
    ERRNO_PAY_ORDER_ERROR = 78001,
			
    [pb::ProtoEnum(Name=@"ERRNO_PAY_36", Value=78002)]
    ERRNO_PAY_36 = 78002,
			
    /// <summary>
    /// The GM_ACTIVITY codes run from 79001 to 79020 but skip 79013 and 79014, so
    /// ERRNO_GM_ACTIVITY_NOT_ACTIVATE (79012) is followed directly by 79015.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_EXCHANGE_LIMIT", Value=79001)]
    ERRNO_GM_ACTIVITY_EXCHANGE_LIMIT = 79001,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_EXCHANGE_SLIMIT", Value=79002)]
    ERRNO_GM_ACTIVITY_EXCHANGE_SLIMIT = 79002,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_EXCHANGE_ITEM", Value=79003)]
    ERRNO_GM_ACTIVITY_EXCHANGE_ITEM = 79003,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_RANK_EXCLUDED", Value=79004)]
    ERRNO_GM_ACTIVITY_RANK_EXCLUDED = 79004,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_REWARD_ALREADY_PICED", Value=79005)]
    ERRNO_GM_ACTIVITY_REWARD_ALREADY_PICED = 79005,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_REWARD_FIGHT_LESS", Value=79006)]
    ERRNO_GM_ACTIVITY_REWARD_FIGHT_LESS = 79006,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_REWARD_CHARGE_LESS", Value=79007)]
    ERRNO_GM_ACTIVITY_REWARD_CHARGE_LESS = 79007,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_REWARD_ONLINE_DAYS_LESS", Value=79008)]
    ERRNO_GM_ACTIVITY_REWARD_ONLINE_DAYS_LESS = 79008,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_REWARD_BASE_NOT_BUY", Value=79009)]
    ERRNO_GM_ACTIVITY_REWARD_BASE_NOT_BUY = 79009,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_COND_NOT_REACHED", Value=79010)]
    ERRNO_GM_ACTIVITY_COND_NOT_REACHED = 79010,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_WRONG_CONF", Value=79011)]
    ERRNO_GM_ACTIVITY_WRONG_CONF = 79011,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_NOT_ACTIVATE", Value=79012)]
    ERRNO_GM_ACTIVITY_NOT_ACTIVATE = 79012,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_EQUIP_STAT_LESS", Value=79015)]
    ERRNO_GM_ACTIVITY_EQUIP_STAT_LESS = 79015,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_POWER_CONSUME_LESS", Value=79016)]
    ERRNO_GM_ACTIVITY_POWER_CONSUME_LESS = 79016,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_SNATCH_NUM_FINISHED", Value=79017)]
    ERRNO_GM_ACTIVITY_SNATCH_NUM_FINISHED = 79017,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_CARNIVAL_NO_BUBBLE", Value=79018)]
    ERRNO_GM_ACTIVITY_CARNIVAL_NO_BUBBLE = 79018,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_CARNIVAL_BUBBLE_NO_DEAD", Value=79019)]
    ERRNO_GM_ACTIVITY_CARNIVAL_BUBBLE_NO_DEAD = 79019,
			
    [pb::ProtoEnum(Name=@"ERRNO_GM_ACTIVITY_BUYTIMES_LIMITED", Value=79020)]
    ERRNO_GM_ACTIVITY_BUYTIMES_LIMITED = 79020,
			
    /// <summary>
    /// The SHOP codes take 80001 to 80003. After them the DIAMOND codes use 90001, then 91002 to
    /// 91006, with no member at 91001.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_SHOP_NOT_UPDATETIME", Value=80001)]
    ERRNO_SHOP_NOT_UPDATETIME = 80001,
			
    [pb::ProtoEnum(Name=@"ERRNO_SHOP_NOT_OWN_ID", Value=80002)]
    ERRNO_SHOP_NOT_OWN_ID = 80002,
			
    [pb::ProtoEnum(Name=@"ERRNO_SHOP_LEVEL_LESS", Value=80003)]
    ERRNO_SHOP_LEVEL_LESS = 80003,
			
    [pb::ProtoEnum(Name=@"ERRNO_DIAMOND_REAPEAT_BUY", Value=90001)]
    ERRNO_DIAMOND_REAPEAT_BUY = 90001,
			
    [pb::ProtoEnum(Name=@"ERRNO_DIAMOND_ALREADY_HAVE_YUEKA", Value=91002)]
    ERRNO_DIAMOND_ALREADY_HAVE_YUEKA = 91002,
			
    [pb::ProtoEnum(Name=@"ERRNO_DIAMOND_ALREADY_HAVE_ZHIZUNKA", Value=91003)]
    ERRNO_DIAMOND_ALREADY_HAVE_ZHIZUNKA = 91003,
			
    [pb::ProtoEnum(Name=@"ERRNO_DIAMOND_IOS_BUY_FAIL", Value=91004)]
    ERRNO_DIAMOND_IOS_BUY_FAIL = 91004,
			
    [pb::ProtoEnum(Name=@"ERRNO_PLAYER_CAN_NOT_BUY", Value=91005)]
    ERRNO_PLAYER_CAN_NOT_BUY = 91005,
			
    [pb::ProtoEnum(Name=@"ERRNO_PAYID_IS_NOT_RIGHT", Value=91006)]
    ERRNO_PAYID_IS_NOT_RIGHT = 91006,
			
    /// <summary>
    /// The GWAR-related codes split into three hundreds: SIEGE at 92001 to 92006, DUEL at 92101 to
    /// 92107 and PVP_GWAR at 92201 to 92204. Each sub-block starts at 01.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_SIEGE_NOT_ENTER", Value=92001)]
    ERRNO_GWAR_SIEGE_NOT_ENTER = 92001,
			
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_SIEGE_INSPIRE_MAX", Value=92002)]
    ERRNO_GWAR_SIEGE_INSPIRE_MAX = 92002,
			
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_SIEGE_DEADED", Value=92003)]
    ERRNO_GWAR_SIEGE_DEADED = 92003,
			
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_SIEGE_NOT_START", Value=92004)]
    ERRNO_GWAR_SIEGE_NOT_START = 92004,
			
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_SIEGE_NOT_END", Value=92005)]
    ERRNO_GWAR_SIEGE_NOT_END = 92005,
			
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_SIEGE_NOT_JOIN", Value=92006)]
    ERRNO_GWAR_SIEGE_NOT_JOIN = 92006,
			
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_DUEL_NOT_FINALIST", Value=92101)]
    ERRNO_GWAR_DUEL_NOT_FINALIST = 92101,
			
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_DUEL_ROUND_ERROR", Value=92102)]
    ERRNO_GWAR_DUEL_ROUND_ERROR = 92102,
			
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_DUEL_ROUND_UNDERWAY", Value=92103)]
    ERRNO_GWAR_DUEL_ROUND_UNDERWAY = 92103,
			
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_DUEL_TURN_UNDERWAY", Value=92104)]
    ERRNO_GWAR_DUEL_TURN_UNDERWAY = 92104,
			
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_DUEL_UNDERWAY", Value=92105)]
    ERRNO_GWAR_DUEL_UNDERWAY = 92105,
			
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_DUEL_FIGHT_NOT_START", Value=92106)]
    ERRNO_GWAR_DUEL_FIGHT_NOT_START = 92106,
			
    [pb::ProtoEnum(Name=@"ERRNO_GWAR_DUEL_FIGHT_OVER", Value=92107)]
    ERRNO_GWAR_DUEL_FIGHT_OVER = 92107,
			
    [pb::ProtoEnum(Name=@"ERRNO_PVP_GWAR_GUESS_ASK_ERROR", Value=92201)]
    ERRNO_PVP_GWAR_GUESS_ASK_ERROR = 92201,
			
    [pb::ProtoEnum(Name=@"ERRNO_PVP_GWAR_GUESS_WRONG_TIME", Value=92202)]
    ERRNO_PVP_GWAR_GUESS_WRONG_TIME = 92202,
			
    [pb::ProtoEnum(Name=@"ERRNO_PVP_GWAR_GUESS_ALEARDY", Value=92203)]
    ERRNO_PVP_GWAR_GUESS_ALEARDY = 92203,
			
    [pb::ProtoEnum(Name=@"ERRNO_PVP_GWAR_GM_START_AREADY", Value=92204)]
    ERRNO_PVP_GWAR_GM_START_AREADY = 92204,
			
    /// <summary>
    /// The GUILD_ESCORT codes use the ERRNOR_ prefix throughout and fill 93001 to 93016 without
    /// gaps.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_NO_CARRIAGE", Value=93001)]
    ERRNOR_GUILD_ESCORT_NO_CARRIAGE = 93001,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_HAS_REWARD", Value=93002)]
    ERRNOR_GUILD_ESCORT_HAS_REWARD = 93002,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_ESCORTING", Value=93003)]
    ERRNOR_GUILD_ESCORT_ESCORTING = 93003,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_TIMES_LIMIT", Value=93004)]
    ERRNOR_GUILD_ESCORT_TIMES_LIMIT = 93004,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_GRAB_TIMES_LIMIT", Value=93005)]
    ERRNOR_GUILD_ESCORT_GRAB_TIMES_LIMIT = 93005,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_GRABBED_TIMES_LIMIT", Value=93006)]
    ERRNOR_GUILD_ESCORT_GRABBED_TIMES_LIMIT = 93006,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_OPP_NO_ESCORTING", Value=93007)]
    ERRNOR_GUILD_ESCORT_OPP_NO_ESCORTING = 93007,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_GRABBING", Value=93008)]
    ERRNOR_GUILD_ESCORT_GRABBING = 93008,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_OPP_GRABBED", Value=93009)]
    ERRNOR_GUILD_ESCORT_OPP_GRABBED = 93009,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_OPP_PROTECTING", Value=93010)]
    ERRNOR_GUILD_ESCORT_OPP_PROTECTING = 93010,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_QUICK_GRAB_LIMIT", Value=93011)]
    ERRNOR_GUILD_ESCORT_QUICK_GRAB_LIMIT = 93011,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_BEST_CARRIAGE", Value=93012)]
    ERRNOR_GUILD_ESCORT_BEST_CARRIAGE = 93012,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_NO_REWARD", Value=93013)]
    ERRNOR_GUILD_ESCORT_NO_REWARD = 93013,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_NO_ESCORTING", Value=93014)]
    ERRNOR_GUILD_ESCORT_NO_ESCORTING = 93014,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_SAME_GID", Value=93015)]
    ERRNOR_GUILD_ESCORT_SAME_GID = 93015,
			
    [pb::ProtoEnum(Name=@"ERRNOR_GUILD_ESCORT_GRABBING_NO_ESCORT", Value=93016)]
    ERRNOR_GUILD_ESCORT_GRABBING_NO_ESCORT = 93016,
			
    /// <summary>
    /// The TOWER codes (94001 to 94004) and the PET codes after them (95001 to 95016) also use the
    /// ERRNOR_ prefix.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNOR_TOWER_LAYER_ERROR", Value=94001)]
    ERRNOR_TOWER_LAYER_ERROR = 94001,
			
    [pb::ProtoEnum(Name=@"ERRNOR_TOWER_RESET_TIMES_LIMIT", Value=94002)]
    ERRNOR_TOWER_RESET_TIMES_LIMIT = 94002,
			
    [pb::ProtoEnum(Name=@"ERRNOR_TOWER_HIGHEST_LAYER", Value=94003)]
    ERRNOR_TOWER_HIGHEST_LAYER = 94003,
			
    [pb::ProtoEnum(Name=@"ERRNOR_TOWER_TYPE_LIMIT", Value=94004)]
    ERRNOR_TOWER_TYPE_LIMIT = 94004,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_ALREADY_ACTIVE", Value=95001)]
    ERRNOR_PET_ALREADY_ACTIVE = 95001,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_NOT_ACTIVE", Value=95002)]
    ERRNOR_PET_NOT_ACTIVE = 95002,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_STARLEVEL_LESS", Value=95003)]
    ERRNOR_PET_STARLEVEL_LESS = 95003,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_STAR_UP_FAILLUCK", Value=95004)]
    ERRNOR_PET_STAR_UP_FAILLUCK = 95004,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_STAR_UP_FAIL", Value=95005)]
    ERRNOR_PET_STAR_UP_FAIL = 95005,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_LEVEL_BIGGER_THAN_ROLE", Value=95006)]
    ERRNOR_PET_LEVEL_BIGGER_THAN_ROLE = 95006,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_MAX_LEVEL", Value=95007)]
    ERRNOR_PET_MAX_LEVEL = 95007,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_STARLEVEL_LIMIT", Value=95008)]
    ERRNOR_PET_STARLEVEL_LIMIT = 95008,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_LEVEL_LESS", Value=95009)]
    ERRNOR_PET_LEVEL_LESS = 95009,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_SYS_FOLLOW", Value=95010)]
    ERRNOR_PET_SYS_FOLLOW = 95010,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_POS_NOT_ACTIVE", Value=95011)]
    ERRNOR_PET_POS_NOT_ACTIVE = 95011,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_EQUIP_NOT_EXIST", Value=95012)]
    ERRNOR_PET_EQUIP_NOT_EXIST = 95012,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_ARMED_SAME_EQUIP", Value=95013)]
    ERRNOR_PET_ARMED_SAME_EQUIP = 95013,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_EQUIP_NUM_LESS", Value=95014)]
    ERRNOR_PET_EQUIP_NUM_LESS = 95014,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_EQUIP_LEVEL_LIMITED", Value=95015)]
    ERRNOR_PET_EQUIP_LEVEL_LIMITED = 95015,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PET_ITEM_LESS", Value=95016)]
    ERRNOR_PET_ITEM_LESS = 95016,
			
    /// <summary>
    /// The PVP codes are 96001 to 96005. CHANLLENGE is spelled this way in identifiers and Names
    /// from 96101 to 96108, and ERRNO_ATK_ERROR alone takes 97001.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_PVP_DOOR_ERROR", Value=96001)]
    ERRNO_PVP_DOOR_ERROR = 96001,
			
    [pb::ProtoEnum(Name=@"ERRNO_PVP_INVITE_TIMEOUT", Value=96002)]
    ERRNO_PVP_INVITE_TIMEOUT = 96002,
			
    [pb::ProtoEnum(Name=@"ERRNO_PVP_INVITE_NONE", Value=96003)]
    ERRNO_PVP_INVITE_NONE = 96003,
			
    [pb::ProtoEnum(Name=@"ERRNO_PVP_INVITE_IN_BEINVITE", Value=96004)]
    ERRNO_PVP_INVITE_IN_BEINVITE = 96004,
			
    [pb::ProtoEnum(Name=@"ERRNO_PVP_INVITE_AGAIN", Value=96005)]
    ERRNO_PVP_INVITE_AGAIN = 96005,
			
    [pb::ProtoEnum(Name=@"ERRNO_CHANLLENGE_PLAYER_NO_FIGHT", Value=96101)]
    ERRNO_CHANLLENGE_PLAYER_NO_FIGHT = 96101,
			
    [pb::ProtoEnum(Name=@"ERRNO_CHANLLENGE_READY_TIMEOUT", Value=96102)]
    ERRNO_CHANLLENGE_READY_TIMEOUT = 96102,
			
    [pb::ProtoEnum(Name=@"ERRNO_CHANLLENGE_DEAD", Value=96103)]
    ERRNO_CHANLLENGE_DEAD = 96103,
			
    [pb::ProtoEnum(Name=@"ERRNO_CHANLLENGE_TARGET_ERROR", Value=96104)]
    ERRNO_CHANLLENGE_TARGET_ERROR = 96104,
			
    [pb::ProtoEnum(Name=@"ERRNO_CHANLLENGE_ENDED", Value=96105)]
    ERRNO_CHANLLENGE_ENDED = 96105,
			
    [pb::ProtoEnum(Name=@"ERRNO_CHANLLENGE_NO_END", Value=96106)]
    ERRNO_CHANLLENGE_NO_END = 96106,
			
    [pb::ProtoEnum(Name=@"ERRNO_CHANLLENGE_IN_BATTLE", Value=96107)]
    ERRNO_CHANLLENGE_IN_BATTLE = 96107,
			
    [pb::ProtoEnum(Name=@"ERRNO_CHANLLENGE_NOT_READY", Value=96108)]
    ERRNO_CHANLLENGE_NOT_READY = 96108,
			
    [pb::ProtoEnum(Name=@"ERRNO_ATK_ERROR", Value=97001)]
    ERRNO_ATK_ERROR = 97001,
			
    /// <summary>
    /// The BATTLE codes start as five-digit values, 98001 to 98006.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_BATTLE_IN_ROOM", Value=98001)]
    ERRNO_BATTLE_IN_ROOM = 98001,
			
    [pb::ProtoEnum(Name=@"ERRNO_BATTLE_NO_ROOM", Value=98002)]
    ERRNO_BATTLE_NO_ROOM = 98002,
			
    [pb::ProtoEnum(Name=@"ERRNO_BATTLE_ROOM_NOT_EXIST", Value=98003)]
    ERRNO_BATTLE_ROOM_NOT_EXIST = 98003,
			
    [pb::ProtoEnum(Name=@"ERRNO_BATTLE_NOT_ALL_READY", Value=98004)]
    ERRNO_BATTLE_NOT_ALL_READY = 98004,
			
    [pb::ProtoEnum(Name=@"ERRNO_BATTLE_ROOM_FULL", Value=98005)]
    ERRNO_BATTLE_ROOM_FULL = 98005,
			
    [pb::ProtoEnum(Name=@"ERRNO_BATTLE_CLOSED", Value=98006)]
    ERRNO_BATTLE_CLOSED = 98006,
			
    /// <summary>
    /// From here the BATTLE and TEAM_PVP codes jump to six digits, 980011 to 980019. They are not
    /// next to 98006, and 98007 upward has no member. Each still costs three varint bytes, since
    /// 980011 is below 2097152.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_BATTLE_IN_WAR", Value=980011)]
    ERRNO_BATTLE_IN_WAR = 980011,
			
    [pb::ProtoEnum(Name=@"ERRNO_BATTLE_NOT_IN_WAR", Value=980012)]
    ERRNO_BATTLE_NOT_IN_WAR = 980012,
			
    [pb::ProtoEnum(Name=@"ERRNO_BATTLE_SERVER_BUSY", Value=980013)]
    ERRNO_BATTLE_SERVER_BUSY = 980013,
			
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVP_FIGHT_START", Value=980014)]
    ERRNO_TEAM_PVP_FIGHT_START = 980014,
			
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVP_ROOM_INVALID", Value=980015)]
    ERRNO_TEAM_PVP_ROOM_INVALID = 980015,
			
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVP_CLOSED", Value=980016)]
    ERRNO_TEAM_PVP_CLOSED = 980016,
			
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVP_ALEARDY_LEAVE", Value=980017)]
    ERRNO_TEAM_PVP_ALEARDY_LEAVE = 980017,
			
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVP_ROOM_FIGHT_START", Value=980018)]
    ERRNO_TEAM_PVP_ROOM_FIGHT_START = 980018,
			
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVP_ROOM_FIGHTING", Value=980019)]
    ERRNO_TEAM_PVP_ROOM_FIGHTING = 980019,
			
    /// <summary>
    /// ERRNO_SVIP_LEVEL_WRONG is 981001, but the RECALL codes declared after it, 99001 to 99009,
    /// are smaller, so in value order RECALL comes before the 980011 BATTLE codes.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_SVIP_LEVEL_WRONG", Value=981001)]
    ERRNO_SVIP_LEVEL_WRONG = 981001,
			
    [pb::ProtoEnum(Name=@"ERRNO_RECALL_OVERTIME", Value=99001)]
    ERRNO_RECALL_OVERTIME = 99001,
			
    [pb::ProtoEnum(Name=@"ERRNO_RECALL_NOT_BEGIN", Value=99002)]
    ERRNO_RECALL_NOT_BEGIN = 99002,
			
    [pb::ProtoEnum(Name=@"ERRNO_RECALL_A_LEVEL_LESS", Value=99003)]
    ERRNO_RECALL_A_LEVEL_LESS = 99003,
			
    [pb::ProtoEnum(Name=@"ERRNO_RECALL_B_LEVEL_LESS", Value=99004)]
    ERRNO_RECALL_B_LEVEL_LESS = 99004,
			
    [pb::ProtoEnum(Name=@"ERRNO_RECALL_A_COMBO_LOGIN", Value=99005)]
    ERRNO_RECALL_A_COMBO_LOGIN = 99005,
			
    [pb::ProtoEnum(Name=@"ERRNO_RECALL_B_COMBO_LOGIN", Value=99006)]
    ERRNO_RECALL_B_COMBO_LOGIN = 99006,
			
    [pb::ProtoEnum(Name=@"ERRNO_RECALL_B_BE_CALLED", Value=99007)]
    ERRNO_RECALL_B_BE_CALLED = 99007,
			
    [pb::ProtoEnum(Name=@"ERRNO_RECALL_A_CALL_TIMES", Value=99008)]
    ERRNO_RECALL_A_CALL_TIMES = 99008,
			
    [pb::ProtoEnum(Name=@"ERRNO_RECALL_B_NOT_LOSE", Value=99009)]
    ERRNO_RECALL_B_NOT_LOSE = 99009,
			
    /// <summary>
    /// The LADDER1 codes run from 982001 to 982008 with no member at 982006.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_LADDER1_MATCHING", Value=982001)]
    ERRNO_LADDER1_MATCHING = 982001,
			
    [pb::ProtoEnum(Name=@"ERRNO_LADDER1_STARTING", Value=982002)]
    ERRNO_LADDER1_STARTING = 982002,
			
    [pb::ProtoEnum(Name=@"ERRNO_LADDER1_MATCH_TIMEOUT", Value=982003)]
    ERRNO_LADDER1_MATCH_TIMEOUT = 982003,
			
    [pb::ProtoEnum(Name=@"ERRNO_LADDER1_NO_MATCHING", Value=982004)]
    ERRNO_LADDER1_NO_MATCHING = 982004,
			
    [pb::ProtoEnum(Name=@"ERRNO_LADDER1_MULTIPLE_TIME", Value=982005)]
    ERRNO_LADDER1_MULTIPLE_TIME = 982005,
			
    [pb::ProtoEnum(Name=@"ERRNO_LADDER1_NOT_START_TIME", Value=982007)]
    ERRNO_LADDER1_NOT_START_TIME = 982007,
			
    [pb::ProtoEnum(Name=@"ERRNO_LADDER1_IN_PVP3", Value=982008)]
    ERRNO_LADDER1_IN_PVP3 = 982008,
			
    /// <summary>
    /// The GBOSS codes are the first seven-digit values, 1000001 to 1000012. Even 1000001 is below
    /// 2097152, so it takes three varint bytes, the same as 51007. So across this enum no positive
    /// value costs more than three bytes, and only the two negatives cost ten.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_GBOSS_FIGHTING", Value=1000001)]
    ERRNO_GBOSS_FIGHTING = 1000001,
			
    [pb::ProtoEnum(Name=@"ERRNO_GBOSS_MAX_NUM", Value=1000002)]
    ERRNO_GBOSS_MAX_NUM = 1000002,
			
    [pb::ProtoEnum(Name=@"ERRNO_GBOSS_ENTER_DEAD", Value=1000003)]
    ERRNO_GBOSS_ENTER_DEAD = 1000003,
			
    [pb::ProtoEnum(Name=@"ERRNO_GBOSS_CANNT_SELECT", Value=1000004)]
    ERRNO_GBOSS_CANNT_SELECT = 1000004,
			
    [pb::ProtoEnum(Name=@"ERRNO_GBOSS_NO_FIGHTING", Value=1000005)]
    ERRNO_GBOSS_NO_FIGHTING = 1000005,
			
    [pb::ProtoEnum(Name=@"ERRNO_GBOSS_TIMES_LACK", Value=1000006)]
    ERRNO_GBOSS_TIMES_LACK = 1000006,
			
    [pb::ProtoEnum(Name=@"ERRNO_GBOSS_NO_SELECT", Value=1000007)]
    ERRNO_GBOSS_NO_SELECT = 1000007,
			
    [pb::ProtoEnum(Name=@"ERRNO_GBOSS_WEEK_PASSED", Value=1000008)]
    ERRNO_GBOSS_WEEK_PASSED = 1000008,
			
    [pb::ProtoEnum(Name=@"ERRNO_GBOSS_ROLE_TIMES", Value=1000009)]
    ERRNO_GBOSS_ROLE_TIMES = 1000009,
			
    [pb::ProtoEnum(Name=@"ERRNO_GBOSS_DEAD_TIMES", Value=1000010)]
    ERRNO_GBOSS_DEAD_TIMES = 1000010,
			
    [pb::ProtoEnum(Name=@"ERRNO_GBOSS_DISSOLVE_IN_WAR", Value=1000011)]
    ERRNO_GBOSS_DISSOLVE_IN_WAR = 1000011,
			
    [pb::ProtoEnum(Name=@"ERRNO_GBOSS_NOT_IN_TIME", Value=1000012)]
    ERRNO_GBOSS_NOT_IN_TIME = 1000012,
			
    /// <summary>
    /// ERRNO_PVE_IN_WAR stands alone at 1010001. The HORSE codes after it use 1020001 to 1020006.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_PVE_IN_WAR", Value=1010001)]
    ERRNO_PVE_IN_WAR = 1010001,
			
    [pb::ProtoEnum(Name=@"ERRNO_HORSE_EXIST", Value=1020001)]
    ERRNO_HORSE_EXIST = 1020001,
			
    [pb::ProtoEnum(Name=@"ERRNO_HORSE_NOT_EXIST", Value=1020002)]
    ERRNO_HORSE_NOT_EXIST = 1020002,
			
    [pb::ProtoEnum(Name=@"ERRNO_HORSE_STAR_LESS", Value=1020003)]
    ERRNO_HORSE_STAR_LESS = 1020003,
			
    [pb::ProtoEnum(Name=@"ERRNO_HORSE_EQUIP_LESS", Value=1020004)]
    ERRNO_HORSE_EQUIP_LESS = 1020004,
			
    [pb::ProtoEnum(Name=@"ERRNO_HORSE_ALREADY_MAX", Value=1020005)]
    ERRNO_HORSE_ALREADY_MAX = 1020005,
			
    [pb::ProtoEnum(Name=@"ERRNO_HORSE_SYS_FOLLOW", Value=1020006)]
    ERRNO_HORSE_SYS_FOLLOW = 1020006,
			
    /// <summary>
    /// The RESOURCE_CALLBACK codes take 1030001 and 1030002. The EQUIP_WASH codes take 1040001 and
    /// 1040002, separate from the EQUIP codes at 61402 and 61403.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_RESOURCE_CALLBACK_TIMES_LIMIT", Value=1030001)]
    ERRNO_RESOURCE_CALLBACK_TIMES_LIMIT = 1030001,
			
    [pb::ProtoEnum(Name=@"ERRNO_RESOURCE_CALLBACK_SYS_LIMIT", Value=1030002)]
    ERRNO_RESOURCE_CALLBACK_SYS_LIMIT = 1030002,
			
    [pb::ProtoEnum(Name=@"ERRNO_EQUIP_WASH_LOCKED_TOO_MANY", Value=1040001)]
    ERRNO_EQUIP_WASH_LOCKED_TOO_MANY = 1040001,
			
    [pb::ProtoEnum(Name=@"ERRNO_EQUIP_WASH_IS_ADVANCED", Value=1040002)]
    ERRNO_EQUIP_WASH_IS_ADVANCED = 1040002,
			
    /// <summary>
    /// The TEAM_PVE codes run from 1040100 to 1040106, inside the same ten-thousand as EQUIP_WASH.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVE_TEAM_NOT_EXIST", Value=1040100)]
    ERRNO_TEAM_PVE_TEAM_NOT_EXIST = 1040100,
			
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVE_NOT_IN_TEAM", Value=1040101)]
    ERRNO_TEAM_PVE_NOT_IN_TEAM = 1040101,
			
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVE_NOT_TEAM", Value=1040102)]
    ERRNO_TEAM_PVE_NOT_TEAM = 1040102,
			
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVE_TEAM_FULL", Value=1040103)]
    ERRNO_TEAM_PVE_TEAM_FULL = 1040103,
			
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVE_TEAM_ALREADY_START", Value=1040104)]
    ERRNO_TEAM_PVE_TEAM_ALREADY_START = 1040104,
			
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVE_TEAM_PASSWD_WRONG", Value=1040105)]
    ERRNO_TEAM_PVE_TEAM_PASSWD_WRONG = 1040105,
			
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVE_TEAM_INVITER_WRONG", Value=1040106)]
    ERRNO_TEAM_PVE_TEAM_INVITER_WRONG = 1040106,
			
    /// <summary>
    /// ERRNO_TEAM_PVE_TEAM_PASSWD_REQUIRED is declared with the TEAM_PVE group but its value is
    /// 193209. In value order it stands alone between ERRNO_RECALL_B_NOT_LOSE (99009) and
    /// ERRNO_BATTLE_IN_WAR (980011), so a range check on 1040100 to 1040106 does not include it.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNO_TEAM_PVE_TEAM_PASSWD_REQUIRED", Value=193209)]
    ERRNO_TEAM_PVE_TEAM_PASSWD_REQUIRED = 193209,
			
    /// <summary>
    /// The FABAO codes, with PEIJIAN at 1050005 and 1050006, take 1050001 to 1050008 under the
    /// ERRNOR_ prefix.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNOR_FABAO_ALREADY_ACTIVE", Value=1050001)]
    ERRNOR_FABAO_ALREADY_ACTIVE = 1050001,
			
    [pb::ProtoEnum(Name=@"ERRNOR_FABAO_NOT_ACTIVE", Value=1050002)]
    ERRNOR_FABAO_NOT_ACTIVE = 1050002,
			
    [pb::ProtoEnum(Name=@"ERRNOR_FABAO_MAX_LEVEL", Value=1050003)]
    ERRNOR_FABAO_MAX_LEVEL = 1050003,
			
    [pb::ProtoEnum(Name=@"ERRNOR_FABAO_LEVEL_LESS", Value=1050004)]
    ERRNOR_FABAO_LEVEL_LESS = 1050004,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PEIJIAN_ALREADY_EQUIPED", Value=1050005)]
    ERRNOR_PEIJIAN_ALREADY_EQUIPED = 1050005,
			
    [pb::ProtoEnum(Name=@"ERRNOR_PEIJIAN_MAX_LEVEL", Value=1050006)]
    ERRNOR_PEIJIAN_MAX_LEVEL = 1050006,
			
    [pb::ProtoEnum(Name=@"ERRNOR_FABAO_NOT_EXIST", Value=1050007)]
    ERRNOR_FABAO_NOT_EXIST = 1050007,
			
    [pb::ProtoEnum(Name=@"ERRNOR_FABAO_ALREADY_EXIST", Value=1050008)]
    ERRNOR_FABAO_ALREADY_EXIST = 1050008,
			
    /// <summary>
    /// The GEM codes start a new hundred at 1050100.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNOR_GEM_MAX_LEVEL", Value=1050100)]
    ERRNOR_GEM_MAX_LEVEL = 1050100,
			
    /// <summary>
    /// ERRNOR_GEM_NUM_LIMIT is both the last member declared and, at 1050101, the largest value. It
    /// has no trailing comma, so a member added after it needs a comma on this line first.
    /// </summary>
    [pb::ProtoEnum(Name=@"ERRNOR_GEM_NUM_LIMIT", Value=1050101)]
    ERRNOR_GEM_NUM_LIMIT = 1050101
  }
  
  #endregion
  
}

#pragma warning restore 1591, 0612
#endregion
