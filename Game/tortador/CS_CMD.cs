/*
 * Defines the numeric command codes that client and server exchange, as one enum whose members
 * each carry a ProtoEnum attribute holding the member's name and its wire number. Codes are
 * grouped by feature into blocks keyed by their leading digits, and most blocks count up by one
 * from a base such as 20001 or 280001, though several have gaps or members declared out of numeric
 * order. After the feature blocks come second names that reuse existing numbers by naming the
 * original member, mixed with standalone codes in the 900000 range. There is no behaviour, shared
 * state or call order here; the one rule is that every number must match what the other side
 * expects.
 */
namespace tortador
{
    /// <summary>
    /// Protobuf-net sends each member as its Value number, so both client and server must agree on
    /// every number here. Declaration order and the C# member name do not affect the bytes on the
    /// wire. The ProtoContract Name sets the type's name in the schema, so it should stay as it is
    /// even if the C# type is renamed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CS_CMD")]
    public enum CS_CMD
    {
        /// <summary>
        /// The lowest code is 10000, and no member has the value 0. As a result, default(CS_CMD)
        /// matches no named member, and Enum.IsDefined returns false for it. Code that checks for
        /// an unset command should test the number, not expect a name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GET_ACC", Value=10000)]
        CS_LOGIC_CMD_GET_ACC = 10000,
        /// <summary>
        /// Within each feature block the numbers go up by one from a base, as with 10000, 10001,
        /// 10002 here. To add a code, take the next unused number in its block and give the Value
        /// attribute the same number as the initializer.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NEW_USER", Value=10001)]
        CS_LOGIC_CMD_NEW_USER = 10001,
        /// <summary>
        /// 10002 continues the base block by one. No later member reuses this number, so a received
        /// 10002 maps back to this single name, and Enum.GetName or ToString on it can only return
        /// this member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ROUTER_GET", Value=10002)]
        CS_LOGIC_CMD_ROUTER_GET = 10002,
        /// <summary>
        /// HEARTBEAT holds 10003. Every value in the 10000 and 11000 blocks is below 16384, so when
        /// carried in a protobuf varint field it takes two bytes. Every block from 20001 upward
        /// needs three bytes, because 16384 is the smallest value that no longer fits in two.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_HEARTBEAT", Value=10003)]
        CS_LOGIC_CMD_HEARTBEAT = 10003,
        /// <summary>
        /// 10004 follows 10003 with no gap. The base block runs unbroken from 10000 to 10016, which
        /// is seventeen codes, and none of them has a second name further down.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CONNECT_SERVER", Value=10004)]
        CS_LOGIC_CMD_CONNECT_SERVER = 10004,
        /// <summary>
        /// KICKOFF at 10005 and CS_LOGIC_CMD_TEAM_PVE_KICKOFF at 540105 share a word but not a
        /// number. They are distinct codes, and comparing the two members yields false.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_KICKOFF", Value=10005)]
        CS_LOGIC_CMD_KICKOFF = 10005,
        /// <summary>
        /// 10006 and 10007 sit next to each other and have no second names. A handler table keyed
        /// by CS_CMD therefore needs a separate entry for each one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_LOG", Value=10006)]
        CS_LOGIC_CMD_CLIENT_LOG = 10006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_INFO", Value=10007)]
        CS_LOGIC_CMD_CLIENT_INFO = 10007,
        /// <summary>
        /// RENAME at 10008 is separate from CS_LOGIC_CMD_GUILD_RENAME at 280039. Only the number
        /// identifies the command, so the matching words in their names link nothing.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_RENAME", Value=10008)]
        CS_LOGIC_CMD_RENAME = 10008,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHANGE_CODE", Value=10009)]
        CS_LOGIC_CMD_CHANGE_CODE = 10009,
        /// <summary>
        /// CS_LOGIC_CMD_INFO holds 10010. It has no numeric link to the many members ending in INFO
        /// in later blocks, such as 280007 or 380002, because only the value is sent.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_INFO", Value=10010)]
        CS_LOGIC_CMD_INFO = 10010,
        /// <summary>
        /// 10011 is the only code in the base block whose name mentions a level change. Like its
        /// neighbours, its number is fixed by the initializer and the matching Value attribute, and
        /// the two must stay equal.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ROLE_LEVEL_CHANGE", Value=10011)]
        CS_LOGIC_CMD_ROLE_LEVEL_CHANGE = 10011,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CWS_INFO", Value=10012)]
        CS_LOGIC_CMD_CWS_INFO = 10012,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ONLINE_REWARD", Value=10013)]
        CS_LOGIC_CMD_ONLINE_REWARD = 10013,
        /// <summary>
        /// 10014 has no second name. If a second name for this code is ever added, it must point at
        /// this member rather than repeat the literal, as the second names near the end of the enum
        /// do.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SYS_FORBID", Value=10014)]
        CS_LOGIC_CMD_SYS_FORBID = 10014,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_RESET_MODEL", Value=10015)]
        CS_LOGIC_CMD_RESET_MODEL = 10015,
        /// <summary>
        /// 10016 is the highest code in the base block. The next number in use is 11001, so 10017
        /// through 11000 are unassigned.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DYNAMIC_SHEET", Value=10016)]
        CS_LOGIC_CMD_DYNAMIC_SHEET = 10016,
        /// <summary>
        /// This block starts at 11001 rather than continuing 10017 onward. The gap is part of the
        /// numbering and must not be filled with numbers already used on the other side.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ROLE_IS_ONLINE", Value=11001)]
        CS_LOGIC_CMD_ROLE_IS_ONLINE = 11001,
        /// <summary>
        /// 11002 lies in the small 11000 block. It is unrelated to the 220001 block of NOTICE
        /// members, and neither block names the other.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NOTICE_CLIENT", Value=11002)]
        CS_LOGIC_CMD_NOTICE_CLIENT = 11002,
        /// <summary>
        /// 11003 closes the 11000 block. The next code in numeric order is 20001, BAG_DATA_REQ, so
        /// a sort by value, such as the one Enum.GetValues performs, moves straight from this
        /// member into the bag codes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BIND", Value=11003)]
        CS_LOGIC_CMD_BIND = 11003,
        /// <summary>
        /// The bag block covers 20001 to 20009 with every number used, although 20005 is written
        /// out of order below. Four of its numbers, 20004, 20005, 20007 and 20009, also have second
        /// names near the end of the enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_DATA_REQ", Value=20001)]
        CS_LOGIC_CMD_BAG_DATA_REQ = 20001,
        /// <summary>
        /// BAG_SELL_REQ at 20002 is a separate code from the batch sell at 20005 and from
        /// CS_LOGIC_CMD_EQUIP_SELL at 460007. Each sell path keeps its own number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_SELL_REQ", Value=20002)]
        CS_LOGIC_CMD_BAG_SELL_REQ = 20002,
        /// <summary>
        /// This 20005 is declared before 20003 and 20004. Only the number matters, so reordering
        /// members is harmless. However, each number must stay unique, because two members sharing
        /// a value would map to the same wire code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_BATCH_SELL_REQ", Value=20005)]
        CS_LOGIC_CMD_BAG_BATCH_SELL_REQ = 20005,
        /// <summary>
        /// 20003 lies numerically between 20002 and 20004 even though BATCH_SELL at 20005 is
        /// written above it. Enum.GetValues returns members sorted by value, so it lists this
        /// member third in the bag block, whatever the source order.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_CHANGE_PUSH", Value=20003)]
        CS_LOGIC_CMD_BAG_CHANGE_PUSH = 20003,
        /// <summary>
        /// 20004 is also reached through EQMT_BAG_COMPOSE_REQ and MSG_BAG_CMD_COMPOSE_REQ near the
        /// end of the enum. Three names share this number, and which one ToString returns for 20004
        /// is not specified.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_COMPOSE", Value=20004)]
        CS_LOGIC_CMD_BAG_COMPOSE = 20004,
        /// <summary>
        /// 20006 has no second name. It is the only bag code between the two compose codes, 20004
        /// and 20008, that stands alone in this way.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_SEND_ITEM", Value=20006)]
        CS_LOGIC_CMD_BAG_SEND_ITEM = 20006,
        /// <summary>
        /// This number carries four names: this one, plus CGBAGGIFTUSEREQ, CMDBagUseBagGiftReq and
        /// CS_LOGIC_CMD_BAGGIFT_USE further down. All four compare equal, so a switch over CS_CMD
        /// may use only one of them as a case label; listing two of them is a duplicate-case
        /// compile error.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_GIFT_USE", Value=20007)]
        CS_LOGIC_CMD_BAG_GIFT_USE = 20007,
        /// <summary>
        /// MULTI_COMPOSE at 20008 and COMPOSE at 20004 are different codes. Only 20004 has second
        /// names, so the two kinds of compose cannot be told apart by name alone once aliases are
        /// involved.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_MULTI_COMPOSE", Value=20008)]
        CS_LOGIC_CMD_BAG_MULTI_COMPOSE = 20008,
        /// <summary>
        /// 20009 is the highest bag code, and EQMT_BAG_AUTOCOMPOSE_REQ near the end is a second
        /// name for it. A value of 20009 read back from the wire may print under either name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAG_AUTO_COMPOSE", Value=20009)]
        CS_LOGIC_CMD_BAG_AUTO_COMPOSE = 20009,
        /// <summary>
        /// The card codes are written starting at 30007 rather than at the block base. A handler
        /// keyed on CS_CMD must not assume the card block starts at 30001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_WEAR", Value=30007)]
        CS_LOGIC_CMD_CARD_WEAR = 30007,
        /// <summary>
        /// 30008 follows 30007. It shares the word ADV with CS_LOGIC_CMD_SKILL_ADV at 60007, but
        /// the two are separate codes in separate blocks.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_ADV", Value=30008)]
        CS_LOGIC_CMD_CARD_ADV = 30008,
        /// <summary>
        /// 30009 has the second name CS_LOGIC_CMD_CARD_STARUP, which differs only by a missing
        /// underscore. Both names parse to the same value, so Enum.Parse accepts either spelling.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_STAR_UP", Value=30009)]
        CS_LOGIC_CMD_CARD_STAR_UP = 30009,
        /// <summary>
        /// 30012 is also named CS_CMD_CARD_CHANGE_TEAM_MEMBER near the end. The Name strings
        /// differ, and each must keep its exact spelling, because protobuf-net compares that string
        /// when mapping by name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_CHANGETEAMMEMBER", Value=30012)]
        CS_LOGIC_CMD_CARD_CHANGETEAMMEMBER = 30012,
        /// <summary>
        /// 30013 has two second names, CS_CARD_DATA_ONE_REQ and CS_LOGIC_CMD_GET_CARDDATA_ONE, so
        /// three members compare equal at this value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_DATA_ONE", Value=30013)]
        CS_LOGIC_CMD_CARD_DATA_ONE = 30013,
        /// <summary>
        /// 30002 is declared after 30013, and the card block has gaps at 30001, 30003 to 30006,
        /// 30010 and 30011. Numbers in those gaps are not defined here, so do not reuse them
        /// without agreement from the server side.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_SUMMON", Value=30002)]
        CS_LOGIC_CMD_CARD_SUMMON = 30002,
        /// <summary>
        /// 30014 resumes the run directly after 30013, which is written just above the out-of-order
        /// 30002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_ZHULING", Value=30014)]
        CS_LOGIC_CMD_CARD_ZHULING = 30014,
        /// <summary>
        /// 30015 has no second name. The card block from here up to 30018 is contiguous in both
        /// number and declaration order.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_MJTANG", Value=30015)]
        CS_LOGIC_CMD_CARD_MJTANG = 30015,
        /// <summary>
        /// 30016 is also named CS_CMD_CARD_BURN_SOUL_CHOICE. The three BURN_SOUL codes take 30016,
        /// 30017 and 30018 in order.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_BURN_SOUL_CHOICE", Value=30016)]
        CS_LOGIC_CMD_CARD_BURN_SOUL_CHOICE = 30016,
        /// <summary>
        /// 30017 sits between the two BURN_SOUL codes that have second names, and has none of its
        /// own.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_BURN_SOUL_UP", Value=30017)]
        CS_LOGIC_CMD_CARD_BURN_SOUL_UP = 30017,
        /// <summary>
        /// 30018 is the highest card code, and it has the second name CS_CARD_BURN_SOUL_SWITCH_REQ.
        /// Nothing uses the 30019 to 40000 range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_BURN_SOUL_SWITCH", Value=30018)]
        CS_LOGIC_CMD_CARD_BURN_SOUL_SWITCH = 30018,
        /// <summary>
        /// 40001 is the only code in the 40000 block. CS_LOGIC_CMD_GM near the end is a second name
        /// for it, so either name yields 40001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GM_EXECUTE", Value=40001)]
        CS_LOGIC_CMD_GM_EXECUTE = 40001,
        /// <summary>
        /// The PWORLD block runs from 50001 to 50010 in declaration order with no gaps. Three of
        /// its codes, 50004, 50008 and 50009, have second names.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_DATA", Value=50001)]
        CS_LOGIC_CMD_PWORLD_DATA = 50001,
        /// <summary>
        /// 50002 and 50003 are adjacent codes with no second names, so each needs its own handler
        /// entry.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_START", Value=50002)]
        CS_LOGIC_CMD_PWORLD_START = 50002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_FINISH", Value=50003)]
        CS_LOGIC_CMD_PWORLD_FINISH = 50003,
        /// <summary>
        /// 50004 is also named CS_CMD_PWORLD_GETREWARD_REQ. Both names serialize to 50004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_GETREWARD", Value=50004)]
        CS_LOGIC_CMD_PWORLD_GETREWARD = 50004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_SWEEP", Value=50005)]
        CS_LOGIC_CMD_PWORLD_SWEEP = 50005,
        /// <summary>
        /// BUY_POWER at 50006 is separate from CS_LOGIC_CMD_SNATCH_BUY_POWER at 390009. The names
        /// overlap but the numbers do not.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_BUY_POWER", Value=50006)]
        CS_LOGIC_CMD_PWORLD_BUY_POWER = 50006,
        /// <summary>
        /// 50007 has no second name. Other revive codes live in other blocks, such as 490004 and
        /// 540119, and none of them is linked to this one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_REVIVE", Value=50007)]
        CS_LOGIC_CMD_PWORLD_REVIVE = 50007,
        /// <summary>
        /// 50008 is also named CS_CMD_PWORLD_PAUSE_REQ near the end of the enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_PAUSE", Value=50008)]
        CS_LOGIC_CMD_PWORLD_PAUSE = 50008,
        /// <summary>
        /// 50009 has the mixed-case second name Cs_Cmd_PworldQuitReq. Name strings are case
        /// sensitive as written, so that casing must be kept exactly.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_QUIT", Value=50009)]
        CS_LOGIC_CMD_PWORLD_QUIT = 50009,
        /// <summary>
        /// 50010 is the highest PWORLD code. The next number in use is 60001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PWORLD_BUY_SWEEP_TIMES", Value=50010)]
        CS_LOGIC_CMD_PWORLD_BUY_SWEEP_TIMES = 50010,
        /// <summary>
        /// The skill block runs from 60001 to 60007 without gaps and mixes CS_ and SC_ prefixes.
        /// The prefix plays no part in the number assigned.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SKILL_SYN", Value=60001)]
        CS_LOGIC_CMD_SKILL_SYN = 60001,
        /// <summary>
        /// 60002 sits between two codes that have no second names. Only 60005 in this block has
        /// one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SKILL_LEVUP", Value=60002)]
        CS_LOGIC_CMD_SKILL_LEVUP = 60002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SKILL_NEW", Value=60003)]
        CS_LOGIC_CMD_SKILL_NEW = 60003,
        /// <summary>
        /// 60004 keeps the spelling UPDATAUI in both the member name and the Name string. Changing
        /// the C# name alone leaves the wire mapping unchanged, because the attribute still holds
        /// the old text.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SKILL_UPDATAUI", Value=60004)]
        CS_LOGIC_CMD_SKILL_UPDATAUI = 60004,
        /// <summary>
        /// 60005 is also named CS_CMD_SKILL_BUYPOINT near the end of the enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SKILL_BUYPOINT", Value=60005)]
        CS_LOGIC_CMD_SKILL_BUYPOINT = 60005,
        /// <summary>
        /// This member starts with SC_ while its neighbours start with CS_. Each Name string copies
        /// its member name character for character. If the C# name is changed, the Name attribute
        /// must stay as it is, because that string is what protobuf-net uses when mapping by name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_SKILL_NEWSKILL", Value=60006)]
        SC_LOGIC_CMD_SKILL_NEWSKILL = 60006,
        /// <summary>
        /// 60007 closes the skill block. SKILL_ADV here and CARD_ADV at 30008 are separate codes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SKILL_ADV", Value=60007)]
        CS_LOGIC_CMD_SKILL_ADV = 60007,
        /// <summary>
        /// The 70000 block holds only 70001 and 70002. Neither has a second name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHIPIN_STRENGT", Value=70001)]
        CS_LOGIC_CMD_SHIPIN_STRENGT = 70001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHIPIN_INFO", Value=70002)]
        CS_LOGIC_CMD_SHIPIN_INFO = 70002,
        /// <summary>
        /// The arena block runs from 80001 to 80009 with no gaps. None of its codes has a second
        /// name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_DATA", Value=80001)]
        CS_LOGIC_CMD_ARENA_DATA = 80001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_OPPONENT_INFO", Value=80002)]
        CS_LOGIC_CMD_ARENA_OPPONENT_INFO = 80002,
        /// <summary>
        /// ARENA_START at 80003 and ARENA_FINISH at 80004 are consecutive numbers, the same
        /// start-then-finish order used in the 190000 and 290000 blocks.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_START", Value=80003)]
        CS_LOGIC_CMD_ARENA_START = 80003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_FINISH", Value=80004)]
        CS_LOGIC_CMD_ARENA_FINISH = 80004,
        /// <summary>
        /// 80005 is a push code placed in the middle of the arena requests rather than after them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_BESTRANK_CHANGE_PUSH", Value=80005)]
        CS_LOGIC_CMD_ARENA_BESTRANK_CHANGE_PUSH = 80005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_RESET_CD", Value=80006)]
        CS_LOGIC_CMD_ARENA_RESET_CD = 80006,
        /// <summary>
        /// 80007 follows the reset code at 80006. Other buy-times codes, such as 480002 and 490005,
        /// are separate codes with their own numbers.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_BUY_TIMES", Value=80007)]
        CS_LOGIC_CMD_ARENA_BUY_TIMES = 80007,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARENA_TOPTHREE_INFO", Value=80008)]
        CS_LOGIC_CMD_ARENA_TOPTHREE_INFO = 80008,
        /// <summary>
        /// GET_RANKINFO has no ARENA in its name but holds 80009, inside the arena block. It is not
        /// part of the 90000 RANK block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GET_RANKINFO", Value=80009)]
        CS_LOGIC_CMD_GET_RANKINFO = 80009,
        /// <summary>
        /// 90001 is also named CS_CMD_rankShowInfoReq, with lower-case letters in its Name string.
        /// The name-based mapping relies on that casing.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_RANK_SHOWINFO", Value=90001)]
        CS_LOGIC_CMD_RANK_SHOWINFO = 90001,
        /// <summary>
        /// 90002 closes the two-code 90000 block. The next number in use is 100001, the first
        /// six-digit code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_RANK_ROLEINFO", Value=90002)]
        CS_LOGIC_CMD_RANK_ROLEINFO = 90002,
        /// <summary>
        /// From here, block bases step by 10000 from 100000. As before, declaration order does not
        /// always follow that numeric order.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHAKEMONEY_UIINFO", Value=100001)]
        CS_LOGIC_CMD_SHAKEMONEY_UIINFO = 100001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHAKEMONEY_SHAKE", Value=100002)]
        CS_LOGIC_CMD_SHAKEMONEY_SHAKE = 100002,
        /// <summary>
        /// 110001 is also named CMD_DRAW_INFO near the end of the enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DRAW_INFO", Value=110001)]
        CS_LOGIC_CMD_DRAW_INFO = 110001,
        /// <summary>
        /// 110002 carries two second names, CMD_DRAW_DO and CS_CMD_DRAW_DO, so three members
        /// compare equal at this value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DRAW_DO", Value=110002)]
        CS_LOGIC_CMD_DRAW_DO = 110002,
        /// <summary>
        /// 110003 is the push in the draw block and has no second name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DRAW_PUSH", Value=110003)]
        CS_LOGIC_CMD_DRAW_PUSH = 110003,
        /// <summary>
        /// The activity block runs from 120001 to 120005 with no gaps.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ACTIVITY_DATA", Value=120001)]
        CS_LOGIC_CMD_ACTIVITY_DATA = 120001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ACTIVITY_START", Value=120002)]
        CS_LOGIC_CMD_ACTIVITY_START = 120002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ACTIVITY_FINISH", Value=120003)]
        CS_LOGIC_CMD_ACTIVITY_FINISH = 120003,
        /// <summary>
        /// 120004 has two second names, CS_LOGIC_CMD_GET_ACTIVITY_CDTIME and
        /// _MID_CS_ACTIVITY_GET_CD_TIME. The second begins with an underscore, which is legal for a
        /// C# identifier and is kept as written in its Name string.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ACTIVITY_GET_CD_TIME", Value=120004)]
        CS_LOGIC_CMD_ACTIVITY_GET_CD_TIME = 120004,
        /// <summary>
        /// 120005 closes the activity block. Sweep codes in other blocks, such as 50005 and 190008,
        /// are separate numbers.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ACTIVITY_SWEEP", Value=120005)]
        CS_LOGIC_CMD_ACTIVITY_SWEEP = 120005,
        /// <summary>
        /// 130001 is also named CS_LOGIC_CMD_CHARGEINFO_REQ. The next code in this block is 130003,
        /// so 130002 is undefined.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_UIINFO", Value=130001)]
        CS_LOGIC_CMD_DIAMOND_UIINFO = 130001,
        /// <summary>
        /// 130003 follows the skipped 130002. Members from here run unbroken up to 130012.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_BUY_PID", Value=130003)]
        CS_LOGIC_CMD_DIAMOND_BUY_PID = 130003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_REBUY", Value=130004)]
        CS_LOGIC_CMD_DIAMOND_REBUY = 130004,
        /// <summary>
        /// 130005 and 130006 sit between the order codes and have no second names.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_CHECK", Value=130005)]
        CS_LOGIC_CMD_DIAMOND_CHECK = 130005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_NOTIFY", Value=130006)]
        CS_LOGIC_CMD_DIAMOND_NOTIFY = 130006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_ORDER", Value=130007)]
        CS_LOGIC_CMD_DIAMOND_ORDER = 130007,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_VIP", Value=130008)]
        CS_LOGIC_CMD_DIAMOND_VIP = 130008,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_REPEATE", Value=130009)]
        CS_LOGIC_CMD_DIAMOND_REPEATE = 130009,
        /// <summary>
        /// 130010 is also named CS_LOGIC_CMD_DIAMOND_BUY_CB_LOG near the end of the enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_CB_LOG", Value=130010)]
        CS_LOGIC_CMD_DIAMOND_CB_LOG = 130010,
        /// <summary>
        /// 130011 and 130012 use a PLAYER_ prefix but still belong to the 130000 block, as their
        /// numbers show.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PLAYER_CAN_BUY", Value=130011)]
        CS_LOGIC_CMD_PLAYER_CAN_BUY = 130011,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PLAYER_ORDER", Value=130012)]
        CS_LOGIC_CMD_PLAYER_ORDER = 130012,
        /// <summary>
        /// The mail block holds only 140001 to 140003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MAIL_INFOS", Value=140001)]
        CS_LOGIC_CMD_MAIL_INFOS = 140001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MAIL_NEW", Value=140002)]
        CS_LOGIC_CMD_MAIL_NEW = 140002,
        /// <summary>
        /// The Name string READED must keep this spelling, as it is the key protobuf-net uses for
        /// name mapping.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MAIL_READED", Value=140003)]
        CS_LOGIC_CMD_MAIL_READED = 140003,
        /// <summary>
        /// 150001 is also named CS_LOGIC_CMD_TASK_INFO_GET. The task block runs from 150001 to
        /// 150005.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_INFO", Value=150001)]
        CS_LOGIC_CMD_TASK_INFO = 150001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_COMMIT", Value=150002)]
        CS_LOGIC_CMD_TASK_COMMIT = 150002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_CHANGE", Value=150003)]
        CS_LOGIC_CMD_TASK_CHANGE = 150003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_FINISH", Value=150004)]
        CS_LOGIC_CMD_TASK_FINISH = 150004,
        /// <summary>
        /// 150005 is the last task code. The next number in use is 160000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_ACTIVE_REWARD", Value=150005)]
        CS_LOGIC_CMD_TASK_ACTIVE_REWARD = 150005,
        /// <summary>
        /// The chat block starts at 160000, the only block whose first value ends in 0. The push
        /// codes then jump to 160011 and 160021.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_INFO", Value=160000)]
        CS_LOGIC_CMD_CHAT_INFO = 160000,
        /// <summary>
        /// 160001 is also named CMD_CS_CHAT_WORLD_REQ. Its push, 160011, is ten higher.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_WORLD", Value=160001)]
        CS_LOGIC_CMD_CHAT_WORLD = 160001,
        /// <summary>
        /// 160002 is also named CMD_CS_CHAT_SOCIALTY_REQ. Its push at 160012 is named SOCIATY, with
        /// a different spelling from this member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_SOCIAL", Value=160002)]
        CS_LOGIC_CMD_CHAT_SOCIAL = 160002,
        /// <summary>
        /// 160003 pairs with the push at 160013.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_TEAM", Value=160003)]
        CS_LOGIC_CMD_CHAT_TEAM = 160003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_PRIVATE", Value=160004)]
        CS_LOGIC_CMD_CHAT_PRIVATE = 160004,
        /// <summary>
        /// The push codes sit ten above their request codes here: 160001 pairs with 160011 and
        /// 160004 with 160014. Keep to that offset when adding a channel.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_WORLD_PUSH", Value=160011)]
        CS_LOGIC_CMD_CHAT_WORLD_PUSH = 160011,
        /// <summary>
        /// 160012 is 160002 plus ten. Its Name string spells SOCIATY, and that spelling must be
        /// kept even though the request member uses SOCIAL.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_SOCIATY_PUSH", Value=160012)]
        CS_LOGIC_CMD_CHAT_SOCIATY_PUSH = 160012,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_TEAM_PUSH", Value=160013)]
        CS_LOGIC_CMD_CHAT_TEAM_PUSH = 160013,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_PRIVATE_PUSH", Value=160014)]
        CS_LOGIC_CMD_CHAT_PRIVATE_PUSH = 160014,
        /// <summary>
        /// VIEW at 160015 and VIEW_PUSH at 160016 sit one apart, not ten apart like the channel
        /// pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_VIEW", Value=160015)]
        CS_LOGIC_CMD_CHAT_VIEW = 160015,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_VIEW_PUSH", Value=160016)]
        CS_LOGIC_CMD_CHAT_VIEW_PUSH = 160016,
        /// <summary>
        /// No member sits ten below 160021 as its request, because 160011 already belongs to
        /// WORLD_PUSH.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_SYSTEM_PUSH", Value=160021)]
        CS_LOGIC_CMD_CHAT_SYSTEM_PUSH = 160021,
        /// <summary>
        /// TALK at 160022 and its push at 160023 are one apart. The push uses the SC_ prefix.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_TALK", Value=160022)]
        CS_LOGIC_CMD_CHAT_TALK = 160022,
        /// <summary>
        /// 160023 is the only SC_ member in the chat block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_CHAT_TALK_PUSH", Value=160023)]
        SC_LOGIC_CMD_CHAT_TALK_PUSH = 160023,
        /// <summary>
        /// 160024 to 160026 are pushes with no matching request codes in this enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_3V3_WAR_PUSH", Value=160024)]
        CS_LOGIC_CMD_CHAT_3V3_WAR_PUSH = 160024,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_3V3_TEAM_PUSH", Value=160025)]
        CS_LOGIC_CMD_CHAT_3V3_TEAM_PUSH = 160025,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_TEAM_PVP_WAR_PUSH", Value=160026)]
        CS_LOGIC_CMD_CHAT_TEAM_PVP_WAR_PUSH = 160026,
        /// <summary>
        /// The shop block runs from 170001 to 170005.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHOP_SHOPINFO", Value=170001)]
        CS_LOGIC_CMD_SHOP_SHOPINFO = 170001,
        /// <summary>
        /// 170002 has three second names: CMD_SHOP_UPDATEREQ, CS_CMD_SHOP_PAYUPDATE_REQ and
        /// CS_LOGIC_CMD_SHOP_PAY_UPDATE. All four names compare equal.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHOP_PAYUPDATA", Value=170002)]
        CS_LOGIC_CMD_SHOP_PAYUPDATA = 170002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHOP_BUYITEM", Value=170003)]
        CS_LOGIC_CMD_SHOP_BUYITEM = 170003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHOP_SPECIALSHOP", Value=170004)]
        CS_LOGIC_CMD_SHOP_SPECIALSHOP = 170004,
        /// <summary>
        /// 170005 closes the shop block, and its name is kept as written in the Name string.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHOP_RONGLUINFO", Value=170005)]
        CS_LOGIC_CMD_SHOP_RONGLUINFO = 170005,
        /// <summary>
        /// The 180000 block holds only 180001 and 180002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CRASH_UPDATE", Value=180001)]
        CS_LOGIC_CMD_CRASH_UPDATE = 180001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_LOAD_UPDATE", Value=180002)]
        CS_LOGIC_CMD_LOAD_UPDATE = 180002,
        /// <summary>
        /// The expedition block runs from 190001 to 190008 with no gaps.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_DATA", Value=190001)]
        CS_LOGIC_CMD_EXPEDITION_DATA = 190001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_OPPONENT_INFO", Value=190002)]
        CS_LOGIC_CMD_EXPEDITION_OPPONENT_INFO = 190002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_START", Value=190003)]
        CS_LOGIC_CMD_EXPEDITION_START = 190003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_FINISH", Value=190004)]
        CS_LOGIC_CMD_EXPEDITION_FINISH = 190004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_REFRESH_BUFF", Value=190005)]
        CS_LOGIC_CMD_EXPEDITION_REFRESH_BUFF = 190005,
        /// <summary>
        /// 190006 is also named CS_LOGIC_CMD_EXPEDITION_GETREWARD, which differs only by a missing
        /// underscore.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_GET_REWARD", Value=190006)]
        CS_LOGIC_CMD_EXPEDITION_GET_REWARD = 190006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_SUMMON", Value=190007)]
        CS_LOGIC_CMD_EXPEDITION_SUMMON = 190007,
        /// <summary>
        /// 190008 is also named CMD_EXPEDITION_SWEEP_REQ near the end of the enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_SWEEP", Value=190008)]
        CS_LOGIC_CMD_EXPEDITION_SWEEP = 190008,
        /// <summary>
        /// The 200000 block runs unbroken from 200001 to 200017, mixing AVATAR, WING and DESTINY
        /// names under one base.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_SET", Value=200001)]
        CS_LOGIC_CMD_AVATAR_SET = 200001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_GET", Value=200002)]
        CS_LOGIC_CMD_AVATAR_GET = 200002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_BUY", Value=200003)]
        CS_LOGIC_CMD_AVATAR_BUY = 200003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_STRENGTH", Value=200004)]
        CS_LOGIC_CMD_AVATAR_STRENGTH = 200004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_NOTIFY_GET", Value=200005)]
        CS_LOGIC_CMD_AVATAR_NOTIFY_GET = 200005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_ACTIVE", Value=200006)]
        CS_LOGIC_CMD_AVATAR_ACTIVE = 200006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_WING_HIDE", Value=200007)]
        CS_LOGIC_CMD_AVATAR_WING_HIDE = 200007,
        /// <summary>
        /// WING codes take 200008 to 200010 inside the avatar block, not a block of their own.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WING_ENGRAVING", Value=200008)]
        CS_LOGIC_CMD_WING_ENGRAVING = 200008,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WING_SETCURRLEV", Value=200009)]
        CS_LOGIC_CMD_WING_SETCURRLEV = 200009,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WING_UNENGRAVING", Value=200010)]
        CS_LOGIC_CMD_WING_UNENGRAVING = 200010,
        /// <summary>
        /// 200011 is the first SC_ member in this block. The DESTINY codes run from 200011 to
        /// 200015.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_DESTINY_ADD", Value=200011)]
        SC_LOGIC_CMD_DESTINY_ADD = 200011,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DESTINY_DATA", Value=200012)]
        CS_LOGIC_CMD_DESTINY_DATA = 200012,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DESTINY_COMPOSE", Value=200013)]
        CS_LOGIC_CMD_DESTINY_COMPOSE = 200013,
        /// <summary>
        /// 200014 is the second SC_ DESTINY code. The CS_ and SC_ codes in this group are
        /// interleaved rather than paired one after another.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_DESTINY_DEL", Value=200014)]
        SC_LOGIC_CMD_DESTINY_DEL = 200014,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DESTINY_COMPOSES", Value=200015)]
        CS_LOGIC_CMD_DESTINY_COMPOSES = 200015,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_STARUP", Value=200016)]
        CS_LOGIC_CMD_AVATAR_STARUP = 200016,
        /// <summary>
        /// 200017 is the highest code in the 200000 block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_AVATAR_REPEAT_GET", Value=200017)]
        CS_LOGIC_CMD_AVATAR_REPEAT_GET = 200017,
        /// <summary>
        /// The 210000 block sits between 200000 and 230000. Blocks are not declared in numeric
        /// order, so finding a free number needs a search of the whole enum, not just the
        /// neighbouring lines.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_LUA", Value=210001)]
        CS_LOGIC_CMD_CLIENT_LUA = 210001,
        /// <summary>
        /// 210002 closes the two-code 210000 block. 210001 is also named CS_CMD_CLIENT_LUA_REQ.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_NOTIFY", Value=210002)]
        CS_LOGIC_CMD_CLIENT_NOTIFY = 210002,
        /// <summary>
        /// The red envelope block runs from 230001 to 230006.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_REDENVELOPE_GRAB", Value=230001)]
        CS_LOGIC_CMD_REDENVELOPE_GRAB = 230001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_REDENVELOPE_DATA", Value=230002)]
        CS_LOGIC_CMD_REDENVELOPE_DATA = 230002,
        /// <summary>
        /// 230003 and 230004 are a NO_ and HAS_ pair. 230005 and 230006 repeat that pattern for the
        /// FREE variants.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NO_REDENVELOPE", Value=230003)]
        CS_LOGIC_CMD_NO_REDENVELOPE = 230003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_HAS_REDENVELOPE", Value=230004)]
        CS_LOGIC_CMD_HAS_REDENVELOPE = 230004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NO_FREE_REDENVELOPE", Value=230005)]
        CS_LOGIC_CMD_NO_FREE_REDENVELOPE = 230005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_HAS_FREE_REDENVELOPE", Value=230006)]
        CS_LOGIC_CMD_HAS_FREE_REDENVELOPE = 230006,
        /// <summary>
        /// The 220001 block is declared after the 230001 block. Declaration order does not change
        /// serialization.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NOTICE_INFO", Value=220001)]
        CS_LOGIC_CMD_NOTICE_INFO = 220001,
        /// <summary>
        /// 220002 is also named SC_LOGIC_CMD_VERSION near the end of the enum, despite that name's
        /// SC_ prefix.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NOTICE_VERSION_PUSH", Value=220002)]
        CS_LOGIC_CMD_NOTICE_VERSION_PUSH = 220002,
        /// <summary>
        /// 220003 is also named SC_LOGIC_CUSTOMERSERVICETAG.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NOTICE_CUSTOMER_PUSH", Value=220003)]
        CS_LOGIC_CMD_NOTICE_CUSTOMER_PUSH = 220003,
        /// <summary>
        /// 220004 closes the 220000 block. The view block at 240001 comes next in the source.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_NOTICE_CUSTOMER_READ", Value=220004)]
        CS_LOGIC_CMD_NOTICE_CUSTOMER_READ = 220004,
        /// <summary>
        /// The view block runs from 240001 to 240007 and then to 240009.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ENTER_VIEW", Value=240001)]
        CS_LOGIC_CMD_ENTER_VIEW = 240001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_LEAVE_VIEW", Value=240002)]
        CS_LOGIC_CMD_LEAVE_VIEW = 240002,
        /// <summary>
        /// CS_LOGIC_CMD_MOVE at 240003 is separate from CS_CHANLLENGE_MOVE at 472003 and
        /// SC_LOGIC_CMD_PVE_MOVE at 540002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MOVE", Value=240003)]
        CS_LOGIC_CMD_MOVE = 240003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ENTER_NOTIFY", Value=240004)]
        CS_LOGIC_CMD_ENTER_NOTIFY = 240004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VIEW_STATUS", Value=240005)]
        CS_LOGIC_CMD_VIEW_STATUS = 240005,
        /// <summary>
        /// 240006 has no second name. CS_LOGIC_CMD_VIEW_MOUNT_STATE at 900078 is a separate number,
        /// even though it shares the word VIEW.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VIEW_NUM", Value=240006)]
        CS_LOGIC_CMD_VIEW_NUM = 240006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MEMBER_ENTER_NOTIFY", Value=240007)]
        CS_LOGIC_CMD_MEMBER_ENTER_NOTIFY = 240007,
        /// <summary>
        /// The view block skips 240008 and goes from 240007 to 240009.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VIEW_REBACK", Value=240009)]
        CS_LOGIC_CMD_VIEW_REBACK = 240009,
        /// <summary>
        /// The friends block runs from 250001 to 250011, then resumes at 250021.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_INFO", Value=250001)]
        CS_LOGIC_CMD_FRIENDS_INFO = 250001,
        /// <summary>
        /// 250002 has two second names, CS_CMD_FRIENDS_ADD_REQ and TORTADOR_FRIENDADD.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_ADD", Value=250002)]
        CS_LOGIC_CMD_FRIENDS_ADD = 250002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_INVITE", Value=250003)]
        CS_LOGIC_CMD_FRIENDS_INVITE = 250003,
        /// <summary>
        /// RESPOND at 250004 and ADDED at 250005 are separate codes with no second names.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_RESPOND", Value=250004)]
        CS_LOGIC_CMD_FRIENDS_RESPOND = 250004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_ADDED", Value=250005)]
        CS_LOGIC_CMD_FRIENDS_ADDED = 250005,
        /// <summary>
        /// DEL at 250006 and DELETED at 250007 are adjacent but distinct codes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_DEL", Value=250006)]
        CS_LOGIC_CMD_FRIENDS_DEL = 250006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_DELETED", Value=250007)]
        CS_LOGIC_CMD_FRIENDS_DELETED = 250007,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_SEARCH", Value=250008)]
        CS_LOGIC_CMD_FRIENDS_SEARCH = 250008,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_RANDOM", Value=250009)]
        CS_LOGIC_CMD_FRIENDS_RANDOM = 250009,
        /// <summary>
        /// 250010 is also named CS_CMD_FRIENDONLINE. It is separate from the online push at 250023.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_ONLINES", Value=250010)]
        CS_LOGIC_CMD_FRIENDS_ONLINES = 250010,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_ATTR_PUSH", Value=250011)]
        CS_LOGIC_CMD_FRIENDS_ATTR_PUSH = 250011,
        /// <summary>
        /// The friend blocking codes restart at 250021 after 250011, leaving 250012 to 250020
        /// undefined.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_BLACK", Value=250021)]
        CS_LOGIC_CMD_FRIENDS_BLACK = 250021,
        /// <summary>
        /// 250022 follows BLACK at 250021, which is also named CMD_FRIENDSBLACK_REQ. UNBLACK has no
        /// second name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FRIENDS_UNBLACK", Value=250022)]
        CS_LOGIC_CMD_FRIENDS_UNBLACK = 250022,
        /// <summary>
        /// 250023 is the only SC_ member in the friends block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_FRIENDS_ONLINE_PUSH", Value=250023)]
        SC_LOGIC_CMD_FRIENDS_ONLINE_PUSH = 250023,
        /// <summary>
        /// The 260000 block holds only 260001 and 260002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FETTER_CLIENT", Value=260001)]
        CS_LOGIC_CMD_FETTER_CLIENT = 260001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FETTER_ACTIVE", Value=260002)]
        CS_LOGIC_CMD_FETTER_ACTIVE = 260002,
        /// <summary>
        /// The 270000 block holds four codes, with two SET/GET pairs at 270001/270002 and
        /// 270003/270004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_STORE_SET", Value=270001)]
        CS_LOGIC_CMD_CLIENT_STORE_SET = 270001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_STORE_GET", Value=270002)]
        CS_LOGIC_CMD_CLIENT_STORE_GET = 270002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_PLAYER_STORE_SET", Value=270003)]
        CS_LOGIC_CMD_CLIENT_PLAYER_STORE_SET = 270003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CLIENT_PLAYER_STORE_GET", Value=270004)]
        CS_LOGIC_CMD_CLIENT_PLAYER_STORE_GET = 270004,
        /// <summary>
        /// The guild block runs unbroken from 280001 to 280040. 280001 is also named
        /// CS_CMD_guildListReq, with lower-case letters in its Name string.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_LIST", Value=280001)]
        CS_LOGIC_CMD_GUILD_LIST = 280001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_CREATE", Value=280002)]
        CS_LOGIC_CMD_GUILD_CREATE = 280002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_APPLY", Value=280003)]
        CS_LOGIC_CMD_GUILD_APPLY = 280003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PREVIEW", Value=280004)]
        CS_LOGIC_CMD_GUILD_PREVIEW = 280004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_SEARCH", Value=280005)]
        CS_LOGIC_CMD_GUILD_SEARCH = 280005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ONE_KEY_ADD", Value=280006)]
        CS_LOGIC_CMD_GUILD_ONE_KEY_ADD = 280006,
        /// <summary>
        /// 280007 has no second name. CS_LOGIC_CMD_GUILD_BOSS_INFO at 530001 is a separate code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_INFO", Value=280007)]
        CS_LOGIC_CMD_GUILD_INFO = 280007,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_MEMBERS", Value=280008)]
        CS_LOGIC_CMD_GUILD_MEMBERS = 280008,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_APPLICANTS", Value=280009)]
        CS_LOGIC_CMD_GUILD_APPLICANTS = 280009,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ACCEPT", Value=280010)]
        CS_LOGIC_CMD_GUILD_ACCEPT = 280010,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_REJECT_ALL", Value=280011)]
        CS_LOGIC_CMD_GUILD_REJECT_ALL = 280011,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_SET_ADD_CONDITION", Value=280012)]
        CS_LOGIC_CMD_GUILD_SET_ADD_CONDITION = 280012,
        /// <summary>
        /// DISSOLVE at 280013 and DISSOLVE_PUSH at 280024 are eleven apart; the guild block puts
        /// most of its pushes after its requests.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DISSOLVE", Value=280013)]
        CS_LOGIC_CMD_GUILD_DISSOLVE = 280013,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_QUIT", Value=280014)]
        CS_LOGIC_CMD_GUILD_QUIT = 280014,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_SET_NOTICE", Value=280015)]
        CS_LOGIC_CMD_GUILD_SET_NOTICE = 280015,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_KICK_MEMBER", Value=280016)]
        CS_LOGIC_CMD_GUILD_KICK_MEMBER = 280016,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_TRANSFER", Value=280017)]
        CS_LOGIC_CMD_GUILD_TRANSFER = 280017,
        /// <summary>
        /// The Name string spells PROMOT and must keep that spelling.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PROMOT", Value=280018)]
        CS_LOGIC_CMD_GUILD_PROMOT = 280018,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_RECRUIT", Value=280019)]
        CS_LOGIC_CMD_GUILD_RECRUIT = 280019,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_READ_LOG", Value=280020)]
        CS_LOGIC_CMD_GUILD_READ_LOG = 280020,
        /// <summary>
        /// 280021 is separate from the GUILD_MINE codes at 370001 to 370003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_MINE_INFO", Value=280021)]
        CS_LOGIC_CMD_GUILD_MINE_INFO = 280021,
        /// <summary>
        /// RECRUIT_PUSH at 280022 follows RECRUIT at 280019, with two other codes between them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_RECRUIT_PUSH", Value=280022)]
        CS_LOGIC_CMD_GUILD_RECRUIT_PUSH = 280022,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_NEWER_PUSH", Value=280023)]
        CS_LOGIC_CMD_GUILD_NEWER_PUSH = 280023,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DISSOLVE_PUSH", Value=280024)]
        CS_LOGIC_CMD_GUILD_DISSOLVE_PUSH = 280024,
        /// <summary>
        /// 280025 ends in FLUSHED, while 280034 ends in DELETED. They are separate codes with no
        /// second names.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_APPLICANT_FLUSHED", Value=280025)]
        CS_LOGIC_CMD_GUILD_APPLICANT_FLUSHED = 280025,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_AUDIT_PUSH", Value=280026)]
        CS_LOGIC_CMD_GUILD_AUDIT_PUSH = 280026,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_QUIT_PUSH", Value=280027)]
        CS_LOGIC_CMD_GUILD_QUIT_PUSH = 280027,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_NOTICE_PUSH", Value=280028)]
        CS_LOGIC_CMD_GUILD_NOTICE_PUSH = 280028,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_KICKED_PUSH", Value=280029)]
        CS_LOGIC_CMD_GUILD_KICKED_PUSH = 280029,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_TRANSFER_PUSH", Value=280030)]
        CS_LOGIC_CMD_GUILD_TRANSFER_PUSH = 280030,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ATTRIBUTE_PUSH", Value=280031)]
        CS_LOGIC_CMD_GUILD_ATTRIBUTE_PUSH = 280031,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_LEVEL_PUSH", Value=280032)]
        CS_LOGIC_CMD_GUILD_LEVEL_PUSH = 280032,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_APPLICANT_PUSH", Value=280033)]
        CS_LOGIC_CMD_GUILD_APPLICANT_PUSH = 280033,
        /// <summary>
        /// 280034 is another applicant code, distinct from 280025 and 280033.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_APPLICANT_DELETED", Value=280034)]
        CS_LOGIC_CMD_GUILD_APPLICANT_DELETED = 280034,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_LOG_PUSH", Value=280035)]
        CS_LOGIC_CMD_GUILD_LOG_PUSH = 280035,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_APPLY_INFO", Value=280036)]
        CS_LOGIC_CMD_GUILD_APPLY_INFO = 280036,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ADD_EXP_VALID", Value=280037)]
        CS_LOGIC_CMD_GUILD_ADD_EXP_VALID = 280037,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ADD_EXP_VALID_PUSH", Value=280038)]
        CS_LOGIC_CMD_GUILD_ADD_EXP_VALID_PUSH = 280038,
        /// <summary>
        /// RENAME at 280039 and RENAME_PUSH at 280040 close the guild block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_RENAME", Value=280039)]
        CS_LOGIC_CMD_GUILD_RENAME = 280039,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_RENAME_PUSH", Value=280040)]
        CS_LOGIC_CMD_GUILD_RENAME_PUSH = 280040,
        /// <summary>
        /// The fishing block runs from 290001 to 290008.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_DATA", Value=290001)]
        CS_LOGIC_CMD_FISH_DATA = 290001,
        /// <summary>
        /// 290002 is also named CS_LOGIC_CMD_FISH_START_EX near the end.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_START", Value=290002)]
        CS_LOGIC_CMD_FISH_START = 290002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_FINISH", Value=290003)]
        CS_LOGIC_CMD_FISH_FINISH = 290003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_REFRESH_TARGET", Value=290004)]
        CS_LOGIC_CMD_FISH_REFRESH_TARGET = 290004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_BUY_FISH_ROD", Value=290005)]
        CS_LOGIC_CMD_FISH_BUY_FISH_ROD = 290005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_BUY_BAIT", Value=290006)]
        CS_LOGIC_CMD_FISH_BUY_BAIT = 290006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_GET_REWARD", Value=290007)]
        CS_LOGIC_CMD_FISH_GET_REWARD = 290007,
        /// <summary>
        /// 290008 is also named CS_LOGIC_CMD_FISH_SWEEPDATA. CS_CMD_FISH_GET at 900027 is a
        /// separate number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_SWEEP", Value=290008)]
        CS_LOGIC_CMD_FISH_SWEEP = 290008,
        /// <summary>
        /// The 300000 block holds only 300001 and 300002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARTIFACT_INFO", Value=300001)]
        CS_LOGIC_CMD_ARTIFACT_INFO = 300001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ARTIFACT_REFINING", Value=300002)]
        CS_LOGIC_CMD_ARTIFACT_REFINING = 300002,
        /// <summary>
        /// The WHEELWAR codes start at 310001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_DATA", Value=310001)]
        CS_LOGIC_CMD_WHEELWAR_DATA = 310001,
        /// <summary>
        /// 310002 is separate from CS_LOGIC_CMD_PHALANX_SET_CARD at 430004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_SET_CARD", Value=310002)]
        CS_LOGIC_CMD_WHEELWAR_SET_CARD = 310002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_GET_REWARD", Value=310003)]
        CS_LOGIC_CMD_WHEELWAR_GET_REWARD = 310003,
        /// <summary>
        /// 310004 is not defined; the wheelwar codes go from 310003 to 310005.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_GET_BUFF", Value=310005)]
        CS_LOGIC_CMD_WHEELWAR_GET_BUFF = 310005,
        /// <summary>
        /// 310006 follows 310005. The run then continues to 310008.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_FINISH", Value=310006)]
        CS_LOGIC_CMD_WHEELWAR_FINISH = 310006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_SAVE_RECORD", Value=310007)]
        CS_LOGIC_CMD_WHEELWAR_SAVE_RECORD = 310007,
        /// <summary>
        /// 310008 is the highest WHEELWAR code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WHEELWAR_LOGIN", Value=310008)]
        CS_LOGIC_CMD_WHEELWAR_LOGIN = 310008,
        /// <summary>
        /// 320001 is the only code in the 320000 block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DATAEYE_INFO", Value=320001)]
        CS_LOGIC_CMD_DATAEYE_INFO = 320001,
        /// <summary>
        /// The world boss block runs unbroken from 330001 to 330010.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_INFO", Value=330001)]
        CS_LOGIC_CMD_WORLDBOSS_INFO = 330001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_DAMAGE", Value=330002)]
        CS_LOGIC_CMD_WORLDBOSS_DAMAGE = 330002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_NOTIFYRANK", Value=330003)]
        CS_LOGIC_CMD_WORLDBOSS_NOTIFYRANK = 330003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_DEAD", Value=330004)]
        CS_LOGIC_CMD_WORLDBOSS_DEAD = 330004,
        /// <summary>
        /// 330005 keeps its name as written in the Name string.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_FUHUO", Value=330005)]
        CS_LOGIC_CMD_WORLDBOSS_FUHUO = 330005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_END", Value=330006)]
        CS_LOGIC_CMD_WORLDBOSS_END = 330006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_HPSYN", Value=330007)]
        CS_LOGIC_CMD_WORLDBOSS_HPSYN = 330007,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_TOPRANK", Value=330008)]
        CS_LOGIC_CMD_WORLDBOSS_TOPRANK = 330008,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_START", Value=330009)]
        CS_LOGIC_CMD_WORLDBOSS_START = 330009,
        /// <summary>
        /// 330010 closes the world boss block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WORLDBOSS_ENTERORLEAVE", Value=330010)]
        CS_LOGIC_CMD_WORLDBOSS_ENTERORLEAVE = 330010,
        /// <summary>
        /// The guild dice block runs from 340001 to 340006.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DICE_DATA", Value=340001)]
        CS_LOGIC_CMD_GUILD_DICE_DATA = 340001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DICE_START", Value=340002)]
        CS_LOGIC_CMD_GUILD_DICE_START = 340002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DICE_GET_REWARD", Value=340003)]
        CS_LOGIC_CMD_GUILD_DICE_GET_REWARD = 340003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DICE_BUY_TIMES", Value=340004)]
        CS_LOGIC_CMD_GUILD_DICE_BUY_TIMES = 340004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DICE_LEVEL_CHANGE_PUSH", Value=340005)]
        CS_LOGIC_CMD_GUILD_DICE_LEVEL_CHANGE_PUSH = 340005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_DICE_GIFT_TIMES", Value=340006)]
        CS_LOGIC_CMD_GUILD_DICE_GIFT_TIMES = 340006,
        /// <summary>
        /// 350001 is also named CS_LOGIC_CMD_GUILD_PWORLD_GET_DATA. This block runs from 350001 to
        /// 350009.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_DATA", Value=350001)]
        CS_LOGIC_CMD_GUILD_PWORLD_DATA = 350001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_OPEN_CITY", Value=350002)]
        CS_LOGIC_CMD_GUILD_PWORLD_OPEN_CITY = 350002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_START", Value=350003)]
        CS_LOGIC_CMD_GUILD_PWORLD_START = 350003,
        /// <summary>
        /// 350004 is also named Cs_Cmd_GuildPworldFinishReq, with mixed case that must be kept.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_FINISH", Value=350004)]
        CS_LOGIC_CMD_GUILD_PWORLD_FINISH = 350004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_BUY_TIMES", Value=350005)]
        CS_LOGIC_CMD_GUILD_PWORLD_BUY_TIMES = 350005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_RANK", Value=350006)]
        CS_LOGIC_CMD_GUILD_PWORLD_RANK = 350006,
        /// <summary>
        /// 350007 to 350009 are pushes written after the requests.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_SCHEDULE_PUSH", Value=350007)]
        CS_LOGIC_CMD_GUILD_PWORLD_SCHEDULE_PUSH = 350007,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_RESET_CITY_PUSH", Value=350008)]
        CS_LOGIC_CMD_GUILD_PWORLD_RESET_CITY_PUSH = 350008,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_START_PUSH", Value=350009)]
        CS_LOGIC_CMD_GUILD_PWORLD_START_PUSH = 350009,
        /// <summary>
        /// The 360000 block holds four codes, 360001 to 360004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ZLP_INFO", Value=360001)]
        CS_LOGIC_CMD_GUILD_ZLP_INFO = 360001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ZLP_REQ", Value=360002)]
        CS_LOGIC_CMD_GUILD_ZLP_REQ = 360002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ZLP_FEN", Value=360003)]
        CS_LOGIC_CMD_GUILD_ZLP_FEN = 360003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ZLP_NOTIFY", Value=360004)]
        CS_LOGIC_CMD_GUILD_ZLP_NOTIFY = 360004,
        /// <summary>
        /// The guild mine block holds 370001 to 370003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_MINE_DATA", Value=370001)]
        CS_LOGIC_CMD_GUILD_MINE_DATA = 370001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_MINE_START", Value=370002)]
        CS_LOGIC_CMD_GUILD_MINE_START = 370002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_MINE_COLORFULSTONE_PUSH", Value=370003)]
        CS_LOGIC_CMD_GUILD_MINE_COLORFULSTONE_PUSH = 370003,
        /// <summary>
        /// Gem codes start at 380001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_COMPOUND", Value=380001)]
        CS_LOGIC_CMD_GEM_COMPOUND = 380001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_INFO", Value=380002)]
        CS_LOGIC_CMD_GEM_INFO = 380002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_EQUIP", Value=380003)]
        CS_LOGIC_CMD_GEM_EQUIP = 380003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_UNEQUIP", Value=380004)]
        CS_LOGIC_CMD_GEM_UNEQUIP = 380004,
        /// <summary>
        /// 380005 and 380006 each name a hole, as their names show; neither has a second name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_OPEN_HOLE", Value=380005)]
        CS_LOGIC_CMD_GEM_OPEN_HOLE = 380005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_COMPOUND_HOLE", Value=380006)]
        CS_LOGIC_CMD_GEM_COMPOUND_HOLE = 380006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_COMPOUND_AUTO", Value=380007)]
        CS_LOGIC_CMD_GEM_COMPOUND_AUTO = 380007,
        /// <summary>
        /// The gem block jumps from 380007 to 380012.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GEM_OPEN_PAGE", Value=380012)]
        CS_LOGIC_CMD_GEM_OPEN_PAGE = 380012,
        /// <summary>
        /// The snatch block runs from 390001 to 390009 with no gaps.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_INFO", Value=390001)]
        CS_LOGIC_CMD_SNATCH_INFO = 390001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_SEARCH", Value=390002)]
        CS_LOGIC_CMD_SNATCH_SEARCH = 390002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_START", Value=390003)]
        CS_LOGIC_CMD_SNATCH_START = 390003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_FINISH", Value=390004)]
        CS_LOGIC_CMD_SNATCH_FINISH = 390004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_DEL_RECORD", Value=390005)]
        CS_LOGIC_CMD_SNATCH_DEL_RECORD = 390005,
        /// <summary>
        /// 390006 has no second name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_BUY_AVOID", Value=390006)]
        CS_LOGIC_CMD_SNATCH_BUY_AVOID = 390006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_REVENGE_INFO", Value=390007)]
        CS_LOGIC_CMD_SNATCH_REVENGE_INFO = 390007,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_SWEEP", Value=390008)]
        CS_LOGIC_CMD_SNATCH_SWEEP = 390008,
        /// <summary>
        /// 390009 is separate from the PWORLD buy-power code at 50006.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SNATCH_BUY_POWER", Value=390009)]
        CS_LOGIC_CMD_SNATCH_BUY_POWER = 390009,
        /// <summary>
        /// 410001 is the only guide code. No member falls in the 400000 to 409999 range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUIDE_REWARD", Value=410001)]
        CS_LOGIC_CMD_GUIDE_REWARD = 410001,
        /// <summary>
        /// The flowers block runs from 420001 to 420004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SENDFLOWERS_DATA", Value=420001)]
        CS_LOGIC_CMD_SENDFLOWERS_DATA = 420001,
        /// <summary>
        /// 420002 is also named CS_CMD_SENDFLOWERS_SEND_REQ.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SENDFLOWERS_SEND", Value=420002)]
        CS_LOGIC_CMD_SENDFLOWERS_SEND = 420002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SENDFLOWERS_RECEIVE_PUSH", Value=420003)]
        CS_LOGIC_CMD_SENDFLOWERS_RECEIVE_PUSH = 420003,
        /// <summary>
        /// 420004 has three second names: CMD_SENDFLOWERSOPPRECEIVE_REQ,
        /// CS_CMD_SENDFLOWERS_OPPRECEIVE_REQ and CS_LOGIC_CMD_FLOWER_SENDFLOWERS_OPPRECEIVE.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SENDFLOWERS_OPP_RECEIVE", Value=420004)]
        CS_LOGIC_CMD_SENDFLOWERS_OPP_RECEIVE = 420004,
        /// <summary>
        /// The phalanx block runs from 430001 to 430005.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PHALANX_DATA", Value=430001)]
        CS_LOGIC_CMD_PHALANX_DATA = 430001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PHALANX_LEVEL_UP", Value=430002)]
        CS_LOGIC_CMD_PHALANX_LEVEL_UP = 430002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PHALANX_SPACE_UP", Value=430003)]
        CS_LOGIC_CMD_PHALANX_SPACE_UP = 430003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PHALANX_SET_CARD", Value=430004)]
        CS_LOGIC_CMD_PHALANX_SET_CARD = 430004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PHALANX_AUTO_SPACE_UP", Value=430005)]
        CS_LOGIC_CMD_PHALANX_AUTO_SPACE_UP = 430005,
        /// <summary>
        /// The TWORLD room codes start at 440001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_ROOM_LIST", Value=440001)]
        CS_LOGIC_CMD_TWORLD_ROOM_LIST = 440001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_CREATE", Value=440002)]
        CS_LOGIC_CMD_TWORLD_CREATE = 440002,
        /// <summary>
        /// The room codes skip the even numbers 440003 and 440005. From 440006 onward, each request
        /// is followed by its push at the next number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_JOIN", Value=440004)]
        CS_LOGIC_CMD_TWORLD_JOIN = 440004,
        /// <summary>
        /// 440006 is the push for JOIN at 440004. The numbers 440003 and 440005 are undefined.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_JOIN_PUSH", Value=440006)]
        CS_LOGIC_CMD_TWORLD_JOIN_PUSH = 440006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_LEAVE", Value=440007)]
        CS_LOGIC_CMD_TWORLD_LEAVE = 440007,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_LEAVE_PUSH", Value=440008)]
        CS_LOGIC_CMD_TWORLD_LEAVE_PUSH = 440008,
        /// <summary>
        /// KICK at 440009 has no push member, so INVITE takes 440010 and the request/push pairs
        /// continue with even requests and odd pushes up to 440021.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_KICK", Value=440009)]
        CS_LOGIC_CMD_TWORLD_KICK = 440009,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_INVITE", Value=440010)]
        CS_LOGIC_CMD_TWORLD_INVITE = 440010,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_INVITE_PUSH", Value=440011)]
        CS_LOGIC_CMD_TWORLD_INVITE_PUSH = 440011,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_REPLY", Value=440012)]
        CS_LOGIC_CMD_TWORLD_REPLY = 440012,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_REPLY_PUSH", Value=440013)]
        CS_LOGIC_CMD_TWORLD_REPLY_PUSH = 440013,
        /// <summary>
        /// 440014 is also named CS_LOGIC_CMD_TWORLD_WORLD_INVITE near the end.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_INVITE_WORLD", Value=440014)]
        CS_LOGIC_CMD_TWORLD_INVITE_WORLD = 440014,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_INVITE_WORLD_PUSH", Value=440015)]
        CS_LOGIC_CMD_TWORLD_INVITE_WORLD_PUSH = 440015,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_READY", Value=440016)]
        CS_LOGIC_CMD_TWORLD_READY = 440016,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_READY_PUSH", Value=440017)]
        CS_LOGIC_CMD_TWORLD_READY_PUSH = 440017,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_CHAT", Value=440018)]
        CS_LOGIC_CMD_TWORLD_CHAT = 440018,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_CHAT_PUSH", Value=440019)]
        CS_LOGIC_CMD_TWORLD_CHAT_PUSH = 440019,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_ADD_REWARD", Value=440020)]
        CS_LOGIC_CMD_TWORLD_ADD_REWARD = 440020,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_ADD_REWARD_PUSH", Value=440021)]
        CS_LOGIC_CMD_TWORLD_ADD_REWARD_PUSH = 440021,
        /// <summary>
        /// Here the push takes the lower number, 440022, and the request takes 440023, the reverse
        /// of the order used by the pairs just above.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_CHAT_VIOCE_PUSH", Value=440022)]
        CS_LOGIC_CMD_TWORLD_CHAT_VIOCE_PUSH = 440022,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_CHAT_VIOCE", Value=440023)]
        CS_LOGIC_CMD_TWORLD_CHAT_VIOCE = 440023,
        /// <summary>
        /// The battle phase of this block restarts at 440030, leaving 440024 to 440029 unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_START", Value=440030)]
        CS_LOGIC_CMD_TWORLD_START = 440030,
        /// <summary>
        /// From 440030, each request is again followed by its push at the next number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_START_PUSH", Value=440031)]
        CS_LOGIC_CMD_TWORLD_START_PUSH = 440031,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_LOADED", Value=440032)]
        CS_LOGIC_CMD_TWORLD_LOADED = 440032,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_LOADED_PUSH", Value=440033)]
        CS_LOGIC_CMD_TWORLD_LOADED_PUSH = 440033,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_SYNC", Value=440034)]
        CS_LOGIC_CMD_TWORLD_SYNC = 440034,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_SYNC_PUSH", Value=440035)]
        CS_LOGIC_CMD_TWORLD_SYNC_PUSH = 440035,
        /// <summary>
        /// RELIVE at 440036 and QUIT at 440037 have no push members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_RELIVE", Value=440036)]
        CS_LOGIC_CMD_TWORLD_RELIVE = 440036,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_QUIT", Value=440037)]
        CS_LOGIC_CMD_TWORLD_QUIT = 440037,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_LOADING_TIMEOUT", Value=440038)]
        CS_LOGIC_CMD_TWORLD_LOADING_TIMEOUT = 440038,
        /// <summary>
        /// 440039 is the highest TWORLD code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_LOADING_TIMEOUT_PUSH", Value=440039)]
        CS_LOGIC_CMD_TWORLD_LOADING_TIMEOUT_PUSH = 440039,
        /// <summary>
        /// The siege codes start at 450001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_ENTER", Value=450001)]
        CS_LOGIC_CMD_GWAR_SIEGE_ENTER = 450001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_LEAVE", Value=450002)]
        CS_LOGIC_CMD_GWAR_SIEGE_LEAVE = 450002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE", Value=450003)]
        CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE = 450003,
        /// <summary>
        /// This 450011 is declared between 450003 and 450004. It keeps its own number whatever its
        /// position in the source.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE_PUSH", Value=450011)]
        CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE_PUSH = 450011,
        /// <summary>
        /// 450004 resumes the siege run after the out-of-order 450011.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_START", Value=450004)]
        CS_LOGIC_CMD_GWAR_SIEGE_START = 450004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_SYNC", Value=450005)]
        CS_LOGIC_CMD_GWAR_SIEGE_SYNC = 450005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_DEAD", Value=450006)]
        CS_LOGIC_CMD_GWAR_SIEGE_DEAD = 450006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_RELIVE", Value=450007)]
        CS_LOGIC_CMD_GWAR_SIEGE_RELIVE = 450007,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_VICTORY", Value=450008)]
        CS_LOGIC_CMD_GWAR_SIEGE_VICTORY = 450008,
        /// <summary>
        /// 450009 is also named CMD_CG_REQ_GWAR_SIEGE_RANK.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_RANK", Value=450009)]
        CS_LOGIC_CMD_GWAR_SIEGE_RANK = 450009,
        /// <summary>
        /// 450010 is also named CMD_CG_REQ_GWAR_SIEGEG_RANK. That second name contains SIEGEG, and
        /// the spelling is part of its Name string.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_GRANK", Value=450010)]
        CS_LOGIC_CMD_GWAR_SIEGE_GRANK = 450010,
        /// <summary>
        /// GTOP takes 450012, after the inspire push at 450011.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_GTOP", Value=450012)]
        CS_LOGIC_CMD_GWAR_SIEGE_GTOP = 450012,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_ROLE_NUM", Value=450013)]
        CS_LOGIC_CMD_GWAR_SIEGE_ROLE_NUM = 450013,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_UI_ENTER", Value=450014)]
        CS_LOGIC_CMD_GWAR_SIEGE_UI_ENTER = 450014,
        /// <summary>
        /// 450015 is the highest siege code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_SIEGE_HARM_TIMES", Value=450015)]
        CS_LOGIC_CMD_GWAR_SIEGE_HARM_TIMES = 450015,
        /// <summary>
        /// The duel codes use the 450100 range inside the same 450000 block as the siege codes.
        /// Siege codes must stay below 450101 so the two sets never collide.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_GUILDS", Value=450101)]
        CS_LOGIC_CMD_GWAR_DUEL_GUILDS = 450101,
        /// <summary>
        /// The duel codes run from 450101 to 450108.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_CAN_ENTER", Value=450102)]
        CS_LOGIC_CMD_GWAR_DUEL_CAN_ENTER = 450102,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_ENTER", Value=450103)]
        CS_LOGIC_CMD_GWAR_DUEL_ENTER = 450103,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_LEAVE", Value=450104)]
        CS_LOGIC_CMD_GWAR_DUEL_LEAVE = 450104,
        /// <summary>
        /// 450105 is also named CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENTS.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENT", Value=450105)]
        CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENT = 450105,
        /// <summary>
        /// 450106 is also named CS_LOGIC_CMD_GWAR_DUEL_FIGHT_OVER. This member's own Name string
        /// spells FIGTH and must keep that spelling.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_FIGTH_OVER", Value=450106)]
        CS_LOGIC_CMD_GWAR_DUEL_FIGTH_OVER = 450106,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_FIGTH_PUSH", Value=450107)]
        CS_LOGIC_CMD_GWAR_DUEL_FIGTH_PUSH = 450107,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_ROUND_RST", Value=450108)]
        CS_LOGIC_CMD_GWAR_DUEL_ROUND_RST = 450108,
        /// <summary>
        /// The duel codes continue at 450121 after 450108.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_STATUS", Value=450121)]
        CS_LOGIC_CMD_GWAR_DUEL_STATUS = 450121,
        /// <summary>
        /// 450122 is also named CMD_CG_REQ_GWAR_DUEL_RESULT.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_RESULT", Value=450122)]
        CS_LOGIC_CMD_GWAR_DUEL_RESULT = 450122,
        /// <summary>
        /// 450123 is also named CMD_CG_REQ_GWAR_DUEL_PAIRS. The two Name strings spell PARIS and
        /// PAIRS, and both must stay as written.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_PARIS", Value=450123)]
        CS_LOGIC_CMD_GWAR_DUEL_PARIS = 450123,
        /// <summary>
        /// 450124 has no DUEL in its name but sits in the duel range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_GM_TIME", Value=450124)]
        CS_LOGIC_CMD_GWAR_GM_TIME = 450124,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_CLIENT_UI", Value=450125)]
        CS_LOGIC_CMD_GWAR_CLIENT_UI = 450125,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_ROLE_NUM", Value=450126)]
        CS_LOGIC_CMD_GWAR_DUEL_ROLE_NUM = 450126,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_UI_ENTER", Value=450127)]
        CS_LOGIC_CMD_GWAR_DUEL_UI_ENTER = 450127,
        /// <summary>
        /// 450128 is the highest duel code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_END_PUSH", Value=450128)]
        CS_LOGIC_CMD_GWAR_DUEL_END_PUSH = 450128,
        /// <summary>
        /// 451001 starts a separate block next to 450000. The guild war codes therefore span two
        /// ten-thousand ranges.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_GWAR_UI_ENTER", Value=451001)]
        CS_LOGIC_CMD_PVP_GWAR_UI_ENTER = 451001,
        /// <summary>
        /// The 451000 block runs from 451001 to 451004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_GWAR_GUESS_ASK", Value=451002)]
        CS_LOGIC_CMD_PVP_GWAR_GUESS_ASK = 451002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_GWAR_GUESS_INFO", Value=451003)]
        CS_LOGIC_CMD_PVP_GWAR_GUESS_INFO = 451003,
        /// <summary>
        /// 451004 closes the 451000 block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_GWAR_RESULT_PUSH", Value=451004)]
        CS_LOGIC_CMD_PVP_GWAR_RESULT_PUSH = 451004,
        /// <summary>
        /// The equip block runs unbroken from 460001 to 460024.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_DATA", Value=460001)]
        CS_LOGIC_CMD_EQUIP_DATA = 460001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_STRENGTH", Value=460002)]
        CS_LOGIC_CMD_EQUIP_STRENGTH = 460002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_AWAKE", Value=460003)]
        CS_LOGIC_CMD_EQUIP_AWAKE = 460003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_CLOTH", Value=460004)]
        CS_LOGIC_CMD_EQUIP_CLOTH = 460004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_COMPOSE", Value=460005)]
        CS_LOGIC_CMD_EQUIP_COMPOSE = 460005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_ACTIVE", Value=460006)]
        CS_LOGIC_CMD_EQUIP_ACTIVE = 460006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_SELL", Value=460007)]
        CS_LOGIC_CMD_EQUIP_SELL = 460007,
        /// <summary>
        /// 460008 is an SC_ member in the middle of the CS_ equip codes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_EQUIP_GET_PUSH", Value=460008)]
        SC_LOGIC_CMD_EQUIP_GET_PUSH = 460008,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_SWAP_WEAPON", Value=460009)]
        CS_LOGIC_CMD_EQUIP_SWAP_WEAPON = 460009,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_DOWN", Value=460010)]
        CS_LOGIC_CMD_EQUIP_DOWN = 460010,
        /// <summary>
        /// 460011 is a WEAPON code placed inside the equip block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WEAPON_DISCOUNT", Value=460011)]
        CS_LOGIC_CMD_WEAPON_DISCOUNT = 460011,
        /// <summary>
        /// 460012 is the second SC_ member in the equip block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_EQUIP_INFO_PUSH", Value=460012)]
        SC_LOGIC_CMD_EQUIP_INFO_PUSH = 460012,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_SELL_QUALITY", Value=460013)]
        CS_LOGIC_CMD_EQUIP_SELL_QUALITY = 460013,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_STRENGTH_QUALITY", Value=460014)]
        CS_LOGIC_CMD_EQUIP_STRENGTH_QUALITY = 460014,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_RESOLVE", Value=460015)]
        CS_LOGIC_CMD_EQUIP_RESOLVE = 460015,
        /// <summary>
        /// 460016 is also named CS_CMD_EQUIP_REFINE.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_REFINE", Value=460016)]
        CS_LOGIC_CMD_EQUIP_REFINE = 460016,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_WASH", Value=460017)]
        CS_LOGIC_CMD_EQUIP_WASH = 460017,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_AUTO_WASH", Value=460018)]
        CS_LOGIC_CMD_EQUIP_AUTO_WASH = 460018,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_SAVE_WASH", Value=460019)]
        CS_LOGIC_CMD_EQUIP_SAVE_WASH = 460019,
        /// <summary>
        /// 460020 is also named CS_LOGIC_CMD_EQUIP_ADVANCE_EQUIP.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_ADVANCE", Value=460020)]
        CS_LOGIC_CMD_EQUIP_ADVANCE = 460020,
        /// <summary>
        /// The weapon avatar codes use 460021 to 460024. SC_LOGIC_CMD_WEAPON_REQ at 900091 is a
        /// separate number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WEAPON_AVATAR_DATA", Value=460021)]
        CS_LOGIC_CMD_WEAPON_AVATAR_DATA = 460021,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WEAPON_AVATAR_SET", Value=460022)]
        CS_LOGIC_CMD_WEAPON_AVATAR_SET = 460022,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WEAPON_AVATAR_CHECK", Value=460023)]
        CS_LOGIC_CMD_WEAPON_AVATAR_CHECK = 460023,
        /// <summary>
        /// 460024 closes the equip block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_WEAPON_AVATAR_CHANGE_PUSH", Value=460024)]
        CS_LOGIC_CMD_WEAPON_AVATAR_CHANGE_PUSH = 460024,
        /// <summary>
        /// The 471000, 472000, 473000, 474000 and 475000 blocks are each separate protocol groups
        /// inside the 470000 range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_CHANLLENGE", Value=471001)]
        CS_LOGIC_CMD_PVP_CHANLLENGE = 471001,
        /// <summary>
        /// 471001 is also named CS_LOGIC_CMD_PVP_CHANLLENGE_REQ. The Name strings spell CHANLLENGE.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_CHANLLENGE_PUSH", Value=471002)]
        CS_LOGIC_CMD_PVP_CHANLLENGE_PUSH = 471002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_CHANLLENGE_REPLY", Value=471003)]
        CS_LOGIC_CMD_PVP_CHANLLENGE_REPLY = 471003,
        /// <summary>
        /// ACCEPTED at 471004 and REJECTED at 471005 are distinct codes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_CHANLLENGE_ACCEPTED", Value=471004)]
        CS_LOGIC_CMD_PVP_CHANLLENGE_ACCEPTED = 471004,
        /// <summary>
        /// 471005 closes the 471000 block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_CHANLLENGE_REJECTED", Value=471005)]
        CS_LOGIC_CMD_PVP_CHANLLENGE_REJECTED = 471005,
        /// <summary>
        /// These members have no LOGIC_CMD in their names. Their Name strings still match the
        /// member names exactly, and the spelling in every Name string must be kept, because the
        /// string itself is what gets compared.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_SYNC", Value=472001)]
        CS_CHANLLENGE_SYNC = 472001,
        /// <summary>
        /// 472002 is the push for CS_CHANLLENGE_SYNC at 472001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_SYNC_PUSH", Value=472002)]
        CS_CHANLLENGE_SYNC_PUSH = 472002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_MOVE", Value=472003)]
        CS_CHANLLENGE_MOVE = 472003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_MOVE_PUSH", Value=472004)]
        CS_CHANLLENGE_MOVE_PUSH = 472004,
        /// <summary>
        /// 472005 is the input code, and its push takes 472006.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_INPUT", Value=472005)]
        CS_CHANLLENGE_INPUT = 472005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_INPUT_PUSH", Value=472006)]
        CS_CHANLLENGE_INPUT_PUSH = 472006,
        /// <summary>
        /// 472007 is paired with the SC_ member at 472008.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_WAR_INFO", Value=472007)]
        CS_CHANLLENGE_WAR_INFO = 472007,
        /// <summary>
        /// Request and push members in this block alternate between the CS_ and SC_ prefixes at
        /// consecutive numbers, as with 472007 and 472008.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_CHANLLENGE_WAR_INFO", Value=472008)]
        SC_CHANLLENGE_WAR_INFO = 472008,
        /// <summary>
        /// CS_ at 472009 and SC_ at 472010 are a request/response pair.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_READY", Value=472009)]
        CS_CHANLLENGE_READY = 472009,
        [global::ProtoBuf.ProtoEnum(Name=@"SC_CHANLLENGE_READY", Value=472010)]
        SC_CHANLLENGE_READY = 472010,
        /// <summary>
        /// From 472011, pushes again use the CS_ prefix and the word PUSH.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_BUFF", Value=472011)]
        CS_CHANLLENGE_BUFF = 472011,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_BUFF_PUSH", Value=472012)]
        CS_CHANLLENGE_BUFF_PUSH = 472012,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE", Value=472013)]
        CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE = 472013,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH", Value=472014)]
        CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH = 472014,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_BUFF_CHANGE_ATTR", Value=472015)]
        CS_CHANLLENGE_BUFF_CHANGE_ATTR = 472015,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_BUFF_CHANGE_ATTR_PUSH", Value=472016)]
        CS_CHANLLENGE_BUFF_CHANGE_ATTR_PUSH = 472016,
        /// <summary>
        /// QUIT at 472017 is followed by its push at 472018.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_QUIT", Value=472017)]
        CS_CHANLLENGE_QUIT = 472017,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_QUIT_PUSH", Value=472018)]
        CS_CHANLLENGE_QUIT_PUSH = 472018,
        /// <summary>
        /// RESULT at 472019 has no push member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_RESULT", Value=472019)]
        CS_CHANLLENGE_RESULT = 472019,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_COUNTER", Value=472020)]
        CS_CHANLLENGE_COUNTER = 472020,
        /// <summary>
        /// 472021 is the highest CHANLLENGE code in the 472000 block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CHANLLENGE_COUNTER_PUSH", Value=472021)]
        CS_CHANLLENGE_COUNTER_PUSH = 472021,
        /// <summary>
        /// The battle block starts at 473000, ending in 000 rather than 001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_INFO", Value=473000)]
        CS_LOGIC_CMD_BATTLE_INFO = 473000,
        /// <summary>
        /// 473001 follows BATTLE_INFO at 473000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_START_BATTLE", Value=473001)]
        CS_LOGIC_CMD_BATTLE_START_BATTLE = 473001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_CREATE", Value=473002)]
        CS_LOGIC_CMD_BATTLE_ROOM_CREATE = 473002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_INVITE_FRIENDS", Value=473003)]
        CS_LOGIC_CMD_BATTLE_INVITE_FRIENDS = 473003,
        /// <summary>
        /// SC_ at 473004 pairs with CS_ at 473003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_INVITE_FRIENDS", Value=473004)]
        SC_LOGIC_CMD_BATTLE_INVITE_FRIENDS = 473004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_INVITE_GUILD", Value=473005)]
        CS_LOGIC_CMD_BATTLE_INVITE_GUILD = 473005,
        /// <summary>
        /// SC_ at 473006 pairs with CS_ at 473005.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_INVITE_GUILD", Value=473006)]
        SC_LOGIC_CMD_BATTLE_INVITE_GUILD = 473006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_JOIN", Value=473007)]
        CS_LOGIC_CMD_BATTLE_ROOM_JOIN = 473007,
        /// <summary>
        /// SC_ at 473008 pairs with CS_ at 473007.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_ROOM_JOIN", Value=473008)]
        SC_LOGIC_CMD_BATTLE_ROOM_JOIN = 473008,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_QUITE", Value=473009)]
        CS_LOGIC_CMD_BATTLE_ROOM_QUITE = 473009,
        /// <summary>
        /// The Name strings spell QUITE and must keep that spelling.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_ROOM_QUITE", Value=473010)]
        SC_LOGIC_CMD_BATTLE_ROOM_QUITE = 473010,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_DISSOLVE", Value=473011)]
        CS_LOGIC_CMD_BATTLE_ROOM_DISSOLVE = 473011,
        /// <summary>
        /// SC_ at 473012 pairs with CS_ at 473011.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_ROOM_DISSOLVE", Value=473012)]
        SC_LOGIC_CMD_BATTLE_ROOM_DISSOLVE = 473012,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_READY", Value=473013)]
        CS_LOGIC_CMD_BATTLE_ROOM_READY = 473013,
        /// <summary>
        /// SC_ at 473014 pairs with CS_ at 473013.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_ROOM_READY", Value=473014)]
        SC_LOGIC_CMD_BATTLE_ROOM_READY = 473014,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_START", Value=473015)]
        CS_LOGIC_CMD_BATTLE_ROOM_START = 473015,
        /// <summary>
        /// SC_ at 473016 pairs with CS_ at 473015.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_ROOM_START", Value=473016)]
        SC_LOGIC_CMD_BATTLE_ROOM_START = 473016,
        /// <summary>
        /// 473017 has no SC_ pair, so INVITE_WORLD takes 473018 and its SC_ partner takes 473019.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_RECONNECT", Value=473017)]
        CS_LOGIC_CMD_BATTLE_RECONNECT = 473017,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_INVITE_WORLD", Value=473018)]
        CS_LOGIC_CMD_BATTLE_INVITE_WORLD = 473018,
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_INVITE_WORLD", Value=473019)]
        SC_LOGIC_CMD_BATTLE_INVITE_WORLD = 473019,
        /// <summary>
        /// 473020 has no SC_ pair.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BATTLE_ROOM_TICK", Value=473020)]
        CS_LOGIC_CMD_BATTLE_ROOM_TICK = 473020,
        /// <summary>
        /// 473021 and 473022 are SC_ pushes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_START_PUSH", Value=473021)]
        SC_LOGIC_CMD_BATTLE_START_PUSH = 473021,
        /// <summary>
        /// 473022 closes the run that starts at 473000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BATTLE_OVER_PUSH", Value=473022)]
        SC_LOGIC_CMD_BATTLE_OVER_PUSH = 473022,
        /// <summary>
        /// The team PvP codes start at 473050 within the 473000 block, and 473051 and 473052 are
        /// not defined.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVP_INFO", Value=473050)]
        CS_LOGIC_CMD_TEAM_PVP_INFO = 473050,
        /// <summary>
        /// The team PVP codes use 473053 to 473057.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TEAM_PVP_MATCH_PUSH", Value=473053)]
        SC_LOGIC_CMD_TEAM_PVP_MATCH_PUSH = 473053,
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TEAM_PVP_FINISH_PUSH", Value=473054)]
        SC_LOGIC_CMD_TEAM_PVP_FINISH_PUSH = 473054,
        /// <summary>
        /// 473055 is a push with the CS_ prefix.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVP_INFO_WAR_END_PUSH", Value=473055)]
        CS_LOGIC_CMD_TEAM_PVP_INFO_WAR_END_PUSH = 473055,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVP_GM_ENTER_PUSH", Value=473056)]
        CS_LOGIC_CMD_TEAM_PVP_GM_ENTER_PUSH = 473056,
        /// <summary>
        /// 473057 is the highest team PVP code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TEAM_PVP_ROLE_LEAVE_PUSH", Value=473057)]
        SC_LOGIC_CMD_TEAM_PVP_ROLE_LEAVE_PUSH = 473057,
        /// <summary>
        /// 474001 is also named CS_PVP_CMD_BATTLE_ENTER. CS_BATTLE_LEAVE at 900017 is a separate
        /// number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_BATTLE_ENTER", Value=474001)]
        CS_BATTLE_ENTER = 474001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_BATTLE_ENTER_PUSH", Value=474002)]
        CS_BATTLE_ENTER_PUSH = 474002,
        /// <summary>
        /// 474003 is an SC_ member in the 474000 block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_PVP_CMD_BATTLE_KILL", Value=474003)]
        SC_PVP_CMD_BATTLE_KILL = 474003,
        /// <summary>
        /// CS_ at 474004 and SC_ at 474005 are a pair.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_PVP_CMD_BATTLE_RELIVE", Value=474004)]
        CS_PVP_CMD_BATTLE_RELIVE = 474004,
        [global::ProtoBuf.ProtoEnum(Name=@"SC_PVP_CMD_BATTLE_RELIVE", Value=474005)]
        SC_PVP_CMD_BATTLE_RELIVE = 474005,
        /// <summary>
        /// 474006 is a result push.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_PVP_CMD_BATTLE_RESULT_PUSH", Value=474006)]
        SC_PVP_CMD_BATTLE_RESULT_PUSH = 474006,
        /// <summary>
        /// 474007 is also named CS_BATTLE_SET_STATUS.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_PVP_CMD_BATTLE_SET_STATUS", Value=474007)]
        CS_PVP_CMD_BATTLE_SET_STATUS = 474007,
        /// <summary>
        /// 474009 is declared before 474008. The numbers, not their position, decide what is sent.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_PVP_CMD_BATTLE_SET_STATUS", Value=474009)]
        SC_PVP_CMD_BATTLE_SET_STATUS = 474009,
        /// <summary>
        /// 474008 is written after 474009.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_PVP_CMD_BATTLE_COUNT_DOWN", Value=474008)]
        SC_PVP_CMD_BATTLE_COUNT_DOWN = 474008,
        /// <summary>
        /// The ladder codes in this group use the 475000 range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_LADDER_1_DATA", Value=475001)]
        CS_LOGIC_CMD_LADDER_1_DATA = 475001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_LADDER_1_BUY_MULTIPLE", Value=575002)]
        CS_LOGIC_CMD_LADDER_1_BUY_MULTIPLE = 575002,
        /// <summary>
        /// 475003 is the ladder match code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_LADDER_1_MATCH", Value=475003)]
        CS_LOGIC_CMD_LADDER_1_MATCH = 475003,
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_LADDER_1_MATCH_PUSH", Value=475004)]
        SC_LOGIC_CMD_LADDER_1_MATCH_PUSH = 475004,
        /// <summary>
        /// 475005 is the cancel code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_LADDER_1_MATCH_CANCEL", Value=475005)]
        CS_LOGIC_CMD_LADDER_1_MATCH_CANCEL = 475005,
        /// <summary>
        /// 475006 is the ladder result push.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_LADDER_1_RESULT_PUSH", Value=475006)]
        SC_LOGIC_CMD_LADDER_1_RESULT_PUSH = 475006,
        /// <summary>
        /// The guild escort block runs from 480001 to 480013.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_DATA", Value=480001)]
        CS_LOGIC_CMD_GUILD_ESCORT_DATA = 480001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_BUY_TIMES", Value=480002)]
        CS_LOGIC_CMD_GUILD_ESCORT_BUY_TIMES = 480002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_CARRIAGE_INFO", Value=480003)]
        CS_LOGIC_CMD_GUILD_ESCORT_CARRIAGE_INFO = 480003,
        /// <summary>
        /// 480004 is a push.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_RECORD_PUSH", Value=480004)]
        CS_LOGIC_CMD_GUILD_ESCORT_RECORD_PUSH = 480004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_START", Value=480005)]
        CS_LOGIC_CMD_GUILD_ESCORT_START = 480005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_FINISH", Value=480006)]
        CS_LOGIC_CMD_GUILD_ESCORT_FINISH = 480006,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_REFRESH_CARRIAGE", Value=480007)]
        CS_LOGIC_CMD_GUILD_ESCORT_REFRESH_CARRIAGE = 480007,
        /// <summary>
        /// GRAB_START at 480008 and GRAB_FINISH at 480009 are a pair.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_GRAB_START", Value=480008)]
        CS_LOGIC_CMD_GUILD_ESCORT_GRAB_START = 480008,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_GRAB_FINISH", Value=480009)]
        CS_LOGIC_CMD_GUILD_ESCORT_GRAB_FINISH = 480009,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_GET_REWARD", Value=480010)]
        CS_LOGIC_CMD_GUILD_ESCORT_GET_REWARD = 480010,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_ONLINE_DATA", Value=480011)]
        CS_LOGIC_CMD_GUILD_ESCORT_ONLINE_DATA = 480011,
        /// <summary>
        /// 480012 is also named CS_LOGIC_CMD_GUILD_ESCORT_BUY_ESCORTTIMES.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_BUY_ESCORT_TIMES", Value=480012)]
        CS_LOGIC_CMD_GUILD_ESCORT_BUY_ESCORT_TIMES = 480012,
        /// <summary>
        /// 480013 closes the guild escort block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_IS_GRABBED", Value=480013)]
        CS_LOGIC_CMD_GUILD_ESCORT_IS_GRABBED = 480013,
        /// <summary>
        /// The tower block runs from 490001 to 490007.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_DATA", Value=490001)]
        CS_LOGIC_CMD_TOWER_DATA = 490001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_START", Value=490002)]
        CS_LOGIC_CMD_TOWER_START = 490002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_FINISH", Value=490003)]
        CS_LOGIC_CMD_TOWER_FINISH = 490003,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_REVIVE", Value=490004)]
        CS_LOGIC_CMD_TOWER_REVIVE = 490004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_BUY_TIMES", Value=490005)]
        CS_LOGIC_CMD_TOWER_BUY_TIMES = 490005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_RESET_LAYER", Value=490006)]
        CS_LOGIC_CMD_TOWER_RESET_LAYER = 490006,
        /// <summary>
        /// 490007 closes the tower block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TOWER_SWEEP", Value=490007)]
        CS_LOGIC_CMD_TOWER_SWEEP = 490007,
        /// <summary>
        /// The package block runs from 510001 to 510004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PACKAGE_DATA", Value=510001)]
        CS_LOGIC_CMD_PACKAGE_DATA = 510001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PACKAGE_OPEN", Value=510002)]
        CS_LOGIC_CMD_PACKAGE_OPEN = 510002,
        /// <summary>
        /// 510003 and 510004 are SC_ members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PACKAGE_PUSH", Value=510003)]
        SC_LOGIC_CMD_PACKAGE_PUSH = 510003,
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PACKAGE_INFO_PUSH", Value=510004)]
        SC_LOGIC_CMD_PACKAGE_INFO_PUSH = 510004,
        /// <summary>
        /// The 600000 block has only SC_ members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TURNTABLE_SHOWINFO", Value=600001)]
        SC_LOGIC_CMD_TURNTABLE_SHOWINFO = 600001,
        /// <summary>
        /// 600002 is the highest code in the 600000 block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TURNTABLE_PROGRESSIVE", Value=600002)]
        SC_LOGIC_CMD_TURNTABLE_PROGRESSIVE = 600002,
        /// <summary>
        /// 700001 is also named CS_REQ_ROLE_ATKCHECK.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ROLECHECK_ATK", Value=700001)]
        CS_LOGIC_CMD_ROLECHECK_ATK = 700001,
        /// <summary>
        /// SVIP codes take 700002 and 700003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SVIP_REQ_CODE", Value=700002)]
        CS_LOGIC_CMD_SVIP_REQ_CODE = 700002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SVIP_CHECK_CODE", Value=700003)]
        CS_LOGIC_CMD_SVIP_CHECK_CODE = 700003,
        /// <summary>
        /// The 800000 block is declared before the 520000 block. Numeric order and declaration
        /// order differ here as well.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_EQUIP_UP", Value=800001)]
        CS_LOGIC_CMD_FUWEN_EQUIP_UP = 800001,
        /// <summary>
        /// The FUWEN codes run from 800001 to 800008.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_EQUIP_DOWN", Value=800002)]
        CS_LOGIC_CMD_FUWEN_EQUIP_DOWN = 800002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_STRENGTH", Value=800003)]
        CS_LOGIC_CMD_FUWEN_STRENGTH = 800003,
        /// <summary>
        /// 800004 is the FUWEN data code. The *_REQ members at 900056 to 900059 are separate
        /// numbers.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_DATA", Value=800004)]
        CS_LOGIC_CMD_FUWEN_DATA = 800004,
        /// <summary>
        /// 800005 and 800006 are SC_ members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_FUWEN_ADD", Value=800005)]
        SC_LOGIC_CMD_FUWEN_ADD = 800005,
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_FUWEN_DEL", Value=800006)]
        SC_LOGIC_CMD_FUWEN_DEL = 800006,
        /// <summary>
        /// 800007 and 800008 are an equip/unequip pair.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_ASC_ORDER_EQU", Value=800007)]
        CS_LOGIC_CMD_FUWEN_ASC_ORDER_EQU = 800007,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_ASC_ORDER_UNEQU", Value=800008)]
        CS_LOGIC_CMD_FUWEN_ASC_ORDER_UNEQU = 800008,
        /// <summary>
        /// Titles resume the 500000 range at 520001, after the 800000 block in the source.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TITLE_DATA", Value=520001)]
        CS_LOGIC_CMD_TITLE_DATA = 520001,
        /// <summary>
        /// 520002 is also named CS_CMD_TITLE_ACTIVE_REQ.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TITLE_ACTIVE", Value=520002)]
        CS_LOGIC_CMD_TITLE_ACTIVE = 520002,
        /// <summary>
        /// 520003 is also named CS_CMD_TITLE_SET_REQ.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TITLE_SET", Value=520003)]
        CS_LOGIC_CMD_TITLE_SET = 520003,
        /// <summary>
        /// 520004 closes the title block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TITLE_HIDE", Value=520004)]
        CS_LOGIC_CMD_TITLE_HIDE = 520004,
        /// <summary>
        /// The guild boss codes run from 530001 to 530011, plus 530100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_INFO", Value=530001)]
        CS_LOGIC_CMD_GUILD_BOSS_INFO = 530001,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_GROUP", Value=530002)]
        CS_LOGIC_CMD_GUILD_BOSS_GROUP = 530002,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_SET_DIFFICUL", Value=530003)]
        CS_LOGIC_CMD_GUILD_BOSS_SET_DIFFICUL = 530003,
        /// <summary>
        /// 530004 is the SC_ pair for 530003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_GUILD_BOSS_DIFFICUL", Value=530004)]
        SC_LOGIC_CMD_GUILD_BOSS_DIFFICUL = 530004,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_ENTER", Value=530005)]
        CS_LOGIC_CMD_GUILD_BOSS_ENTER = 530005,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_OPEN", Value=530006)]
        CS_LOGIC_CMD_GUILD_BOSS_OPEN = 530006,
        /// <summary>
        /// 530007 is the SC_ pair for 530006.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_GUILD_BOSS_OPEN", Value=530007)]
        SC_LOGIC_CMD_GUILD_BOSS_OPEN = 530007,
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_GUILD_BOSS_PRE_END", Value=530008)]
        SC_LOGIC_CMD_GUILD_BOSS_PRE_END = 530008,
        /// <summary>
        /// 530008 to 530010 are SC_ pushes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_GUILD_BOSS_OVER", Value=530009)]
        SC_LOGIC_CMD_GUILD_BOSS_OVER = 530009,
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_GUILD_BOSS_SYNC", Value=530010)]
        SC_LOGIC_CMD_GUILD_BOSS_SYNC = 530010,
        /// <summary>
        /// 530011 is the highest contiguous guild boss code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_CLEAR_DEAD", Value=530011)]
        CS_LOGIC_CMD_GUILD_BOSS_CLEAR_DEAD = 530011,
        /// <summary>
        /// 530100 is far from the other guild boss codes, which end at 530011. Numbers between them
        /// are not defined.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_GUILD_BOSS_LOAD", Value=530100)]
        SC_LOGIC_CMD_GUILD_BOSS_LOAD = 530100,
        /// <summary>
        /// PVE codes start at 540001, and the enter variants are 540001 and 540011.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVE_ENTERS", Value=540001)]
        CS_LOGIC_CMD_PVE_ENTERS = 540001,
        /// <summary>
        /// This is declared after 540001 but holds 540011. 540005, 540009, 540010 and 540012 are
        /// not defined.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVE_ENTER", Value=540011)]
        CS_LOGIC_CMD_PVE_ENTER = 540011,
        /// <summary>
        /// 540002 is the SC_ move code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_MOVE", Value=540002)]
        SC_LOGIC_CMD_PVE_MOVE = 540002,
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_SKILL", Value=540003)]
        SC_LOGIC_CMD_PVE_SKILL = 540003,
        /// <summary>
        /// 540004 is also named CS_PVP_CMD_PVE_HRAM_SELF. The Name string spells HRAM.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVE_HARM", Value=540004)]
        CS_LOGIC_CMD_PVE_HARM = 540004,
        /// <summary>
        /// 540006 is the SC_ partner for 540004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_HARM", Value=540006)]
        SC_LOGIC_CMD_PVE_HARM = 540006,
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_MAKE_MONSTER", Value=540007)]
        SC_LOGIC_CMD_PVE_MAKE_MONSTER = 540007,
        /// <summary>
        /// The Name string spells GURD and must keep that spelling.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_GURD", Value=540008)]
        SC_LOGIC_CMD_PVE_GURD = 540008,
        /// <summary>
        /// 540013 is also named CS_PVP_CMD_PVE_SKILL_MOVE.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVE_SKILL_MOVE", Value=540013)]
        CS_LOGIC_CMD_PVE_SKILL_MOVE = 540013,
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_CRAZY", Value=540014)]
        SC_LOGIC_CMD_PVE_CRAZY = 540014,
        /// <summary>
        /// 540015 is the highest PVE code below 540100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_PVE_KILL", Value=540015)]
        SC_LOGIC_CMD_PVE_KILL = 540015,
        /// <summary>
        /// The 560000 block is declared in the middle of the 540000 codes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_RESOURCE_CALL_BACK_DATA", Value=560001)]
        CS_LOGIC_CMD_RESOURCE_CALL_BACK_DATA = 560001,
        /// <summary>
        /// 560002 closes the 560000 block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_RESOURCE_CALL_BACK_ASK", Value=560002)]
        CS_LOGIC_CMD_RESOURCE_CALL_BACK_ASK = 560002,
        /// <summary>
        /// The team PVE codes use 540100 and above inside the same 540000 block as the PVE codes.
        /// Those below must stay under 540100 to keep every number unique.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_CREATE", Value=540100)]
        CS_LOGIC_CMD_TEAM_PVE_CREATE = 540100,
        /// <summary>
        /// 540101 follows 540100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_JOIN", Value=540101)]
        CS_LOGIC_CMD_TEAM_PVE_JOIN = 540101,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_READY", Value=540102)]
        CS_LOGIC_CMD_TEAM_PVE_READY = 540102,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_START", Value=540103)]
        CS_LOGIC_CMD_TEAM_PVE_START = 540103,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_REBACK", Value=540104)]
        CS_LOGIC_CMD_TEAM_PVE_REBACK = 540104,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_KICKOFF", Value=540105)]
        CS_LOGIC_CMD_TEAM_PVE_KICKOFF = 540105,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_QUIT", Value=540106)]
        CS_LOGIC_CMD_TEAM_PVE_QUIT = 540106,
        /// <summary>
        /// 540107 is a notify code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_QUIT_NOTIFY", Value=540107)]
        CS_LOGIC_CMD_TEAM_PVE_QUIT_NOTIFY = 540107,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_JOIN_NOTIFY", Value=540108)]
        CS_LOGIC_CMD_TEAM_PVE_JOIN_NOTIFY = 540108,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_LIST", Value=540109)]
        CS_LOGIC_CMD_TEAM_PVE_LIST = 540109,
        /// <summary>
        /// 540110 and 540111 are notify codes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_READY_NOTIFY", Value=540110)]
        CS_LOGIC_CMD_TEAM_PVE_READY_NOTIFY = 540110,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_START_NOTIFY", Value=540111)]
        CS_LOGIC_CMD_TEAM_PVE_START_NOTIFY = 540111,
        /// <summary>
        /// 540112 is a task result notify.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_TASK_RESULT_NOTIFY", Value=540112)]
        CS_LOGIC_CMD_TEAM_PVE_TASK_RESULT_NOTIFY = 540112,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_TASK_START", Value=540113)]
        CS_LOGIC_CMD_TEAM_PVE_TASK_START = 540113,
        /// <summary>
        /// 540114 is a task start notify.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_TASK_START_NOTIFY", Value=540114)]
        CS_LOGIC_CMD_TEAM_PVE_TASK_START_NOTIFY = 540114,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_PERSON_SYNC", Value=540115)]
        CS_LOGIC_CMD_TEAM_PVE_PERSON_SYNC = 540115,
        /// <summary>
        /// 540116 is a person sync notify.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_PERSON_SYNC_NOTIFY", Value=540116)]
        CS_LOGIC_CMD_TEAM_PVE_PERSON_SYNC_NOTIFY = 540116,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_PERSON_REVIVE", Value=540117)]
        CS_LOGIC_CMD_TEAM_PVE_PERSON_REVIVE = 540117,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_FINISHED", Value=540118)]
        CS_LOGIC_CMD_TEAM_PVE_FINISHED = 540118,
        /// <summary>
        /// 540119 is a team revive code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_REVIVE", Value=540119)]
        CS_LOGIC_CMD_TEAM_PVE_REVIVE = 540119,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_INFO", Value=540120)]
        CS_LOGIC_CMD_TEAM_PVE_INFO = 540120,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_TASK_REBACK", Value=540121)]
        CS_LOGIC_CMD_TEAM_PVE_TASK_REBACK = 540121,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_PERSON_GET", Value=540122)]
        CS_LOGIC_CMD_TEAM_PVE_PERSON_GET = 540122,
        /// <summary>
        /// 540123 is an SC_ member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_TEAM_PVE_BOSS_SYNC", Value=540123)]
        SC_LOGIC_CMD_TEAM_PVE_BOSS_SYNC = 540123,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_MEMBER_SYNC", Value=540124)]
        CS_LOGIC_CMD_TEAM_PVE_MEMBER_SYNC = 540124,
        /// <summary>
        /// 540125 is the leader heartbeat code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_LEADER_HEARTBEAT", Value=540125)]
        CS_LOGIC_CMD_TEAM_PVE_LEADER_HEARTBEAT = 540125,
        /// <summary>
        /// 540126 is also named CS_LOGIC_CMD_PVE_TEAM_LOCK.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_LOCK", Value=540126)]
        CS_LOGIC_CMD_TEAM_PVE_LOCK = 540126,
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_INVITE", Value=540127)]
        CS_LOGIC_CMD_TEAM_PVE_INVITE = 540127,
        /// <summary>
        /// 540128 is a push.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_INVITE_PUSH", Value=540128)]
        CS_LOGIC_CMD_TEAM_PVE_INVITE_PUSH = 540128,
        /// <summary>
        /// This is the last member and has no trailing comma, so appending a member needs a comma
        /// added here first.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TEAM_PVE_UNLOCK", Value=540129)]
        CS_LOGIC_CMD_TEAM_PVE_UNLOCK = 540129,
        /// <summary>
        /// From here, most members are second names. Each initializer refers to the original
        /// member, while the Value attribute repeats the number as a literal. If the original
        /// member is renumbered, the initializer follows it but Value=20007 does not, so the two
        /// would disagree.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CGBAGGIFTUSEREQ", Value=20007)]
        CGBAGGIFTUSEREQ = CS_LOGIC_CMD_BAG_GIFT_USE,
        /// <summary>
        /// Enum.Parse with this name returns 20007.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMDBagUseBagGiftReq", Value=20007)]
        CMDBagUseBagGiftReq = CS_LOGIC_CMD_BAG_GIFT_USE,
        /// <summary>
        /// 900003 belongs to no other member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_CG_REQ_GWAR_DUEL_FINALIST", Value=900003)]
        CMD_CG_REQ_GWAR_DUEL_FINALIST = 900003,
        /// <summary>
        /// This equals 450123.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_CG_REQ_GWAR_DUEL_PAIRS", Value=450123)]
        CMD_CG_REQ_GWAR_DUEL_PAIRS = CS_LOGIC_CMD_GWAR_DUEL_PARIS,
        /// <summary>
        /// This equals 450122.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_CG_REQ_GWAR_DUEL_RESULT", Value=450122)]
        CMD_CG_REQ_GWAR_DUEL_RESULT = CS_LOGIC_CMD_GWAR_DUEL_RESULT,
        /// <summary>
        /// This equals 450121.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_CG_REQ_GWAR_DUEL_STATUS", Value=450121)]
        CMD_CG_REQ_GWAR_DUEL_STATUS = CS_LOGIC_CMD_GWAR_DUEL_STATUS,
        /// <summary>
        /// This equals 450010.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_CG_REQ_GWAR_SIEGEG_RANK", Value=450010)]
        CMD_CG_REQ_GWAR_SIEGEG_RANK = CS_LOGIC_CMD_GWAR_SIEGE_GRANK,
        /// <summary>
        /// This equals 450009.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_CG_REQ_GWAR_SIEGE_RANK", Value=450009)]
        CMD_CG_REQ_GWAR_SIEGE_RANK = CS_LOGIC_CMD_GWAR_SIEGE_RANK,
        /// <summary>
        /// This equals 160002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_CS_CHAT_SOCIALTY_REQ", Value=160002)]
        CMD_CS_CHAT_SOCIALTY_REQ = CS_LOGIC_CMD_CHAT_SOCIAL,
        /// <summary>
        /// This equals 160001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_CS_CHAT_WORLD_REQ", Value=160001)]
        CMD_CS_CHAT_WORLD_REQ = CS_LOGIC_CMD_CHAT_WORLD,
        /// <summary>
        /// This equals 110002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_DRAW_DO", Value=110002)]
        CMD_DRAW_DO = CS_LOGIC_CMD_DRAW_DO,
        /// <summary>
        /// This equals 110001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_DRAW_INFO", Value=110001)]
        CMD_DRAW_INFO = CS_LOGIC_CMD_DRAW_INFO,
        /// <summary>
        /// This equals 190008.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_EXPEDITION_SWEEP_REQ", Value=190008)]
        CMD_EXPEDITION_SWEEP_REQ = CS_LOGIC_CMD_EXPEDITION_SWEEP,
        /// <summary>
        /// This equals 250021.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_FRIENDSBLACK_REQ", Value=250021)]
        CMD_FRIENDSBLACK_REQ = CS_LOGIC_CMD_FRIENDS_BLACK,
        /// <summary>
        /// This equals 420004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_SENDFLOWERSOPPRECEIVE_REQ", Value=420004)]
        CMD_SENDFLOWERSOPPRECEIVE_REQ = CS_LOGIC_CMD_SENDFLOWERS_OPP_RECEIVE,
        /// <summary>
        /// This equals 170002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CMD_SHOP_UPDATEREQ", Value=170002)]
        CMD_SHOP_UPDATEREQ = CS_LOGIC_CMD_SHOP_PAYUPDATA,
        /// <summary>
        /// 900017 is a separate number from 474001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_BATTLE_LEAVE", Value=900017)]
        CS_BATTLE_LEAVE = 900017,
        /// <summary>
        /// This equals 474007.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_BATTLE_SET_STATUS", Value=474007)]
        CS_BATTLE_SET_STATUS = CS_PVP_CMD_BATTLE_SET_STATUS,
        /// <summary>
        /// This equals 30018.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CARD_BURN_SOUL_SWITCH_REQ", Value=30018)]
        CS_CARD_BURN_SOUL_SWITCH_REQ = CS_LOGIC_CMD_CARD_BURN_SOUL_SWITCH,
        /// <summary>
        /// This equals 30013.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CARD_DATA_ONE_REQ", Value=30013)]
        CS_CARD_DATA_ONE_REQ = CS_LOGIC_CMD_CARD_DATA_ONE,
        /// <summary>
        /// This equals 20005.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_BAG_BATCH_SELL", Value=20005)]
        CS_CMD_BAG_BATCH_SELL = CS_LOGIC_CMD_BAG_BATCH_SELL_REQ,
        /// <summary>
        /// This equals 30016.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_CARD_BURN_SOUL_CHOICE", Value=30016)]
        CS_CMD_CARD_BURN_SOUL_CHOICE = CS_LOGIC_CMD_CARD_BURN_SOUL_CHOICE,
        /// <summary>
        /// This equals 30012.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_CARD_CHANGE_TEAM_MEMBER", Value=30012)]
        CS_CMD_CARD_CHANGE_TEAM_MEMBER = CS_LOGIC_CMD_CARD_CHANGETEAMMEMBER,
        /// <summary>
        /// This equals 210001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_CLIENT_LUA_REQ", Value=210001)]
        CS_CMD_CLIENT_LUA_REQ = CS_LOGIC_CMD_CLIENT_LUA,
        /// <summary>
        /// This equals 110002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_DRAW_DO", Value=110002)]
        CS_CMD_DRAW_DO = CS_LOGIC_CMD_DRAW_DO,
        /// <summary>
        /// This equals 460016.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_EQUIP_REFINE", Value=460016)]
        CS_CMD_EQUIP_REFINE = CS_LOGIC_CMD_EQUIP_REFINE,
        /// <summary>
        /// 900027 is a separate number from the fishing block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_FISH_GET", Value=900027)]
        CS_CMD_FISH_GET = 900027,
        /// <summary>
        /// This equals 250010.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_FRIENDONLINE", Value=250010)]
        CS_CMD_FRIENDONLINE = CS_LOGIC_CMD_FRIENDS_ONLINES,
        /// <summary>
        /// This equals 250002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_FRIENDS_ADD_REQ", Value=250002)]
        CS_CMD_FRIENDS_ADD_REQ = CS_LOGIC_CMD_FRIENDS_ADD,
        /// <summary>
        /// 900030 is a standalone code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_GOLDTREE_UIINFO", Value=900030)]
        CS_CMD_GOLDTREE_UIINFO = 900030,
        /// <summary>
        /// 900031 is a standalone code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_PLAYER_RMB_INFO", Value=900031)]
        CS_CMD_PLAYER_RMB_INFO = 900031,
        /// <summary>
        /// This equals 50004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_PWORLD_GETREWARD_REQ", Value=50004)]
        CS_CMD_PWORLD_GETREWARD_REQ = CS_LOGIC_CMD_PWORLD_GETREWARD,
        /// <summary>
        /// This equals 50008.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_PWORLD_PAUSE_REQ", Value=50008)]
        CS_CMD_PWORLD_PAUSE_REQ = CS_LOGIC_CMD_PWORLD_PAUSE,
        /// <summary>
        /// 900034 is a standalone code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_READMESSAGERES", Value=900034)]
        CS_CMD_READMESSAGERES = 900034,
        /// <summary>
        /// This equals 11001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_ROLE_ISONLINE", Value=11001)]
        CS_CMD_ROLE_ISONLINE = CS_LOGIC_CMD_ROLE_IS_ONLINE,
        /// <summary>
        /// This equals 420004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_SENDFLOWERS_OPPRECEIVE_REQ", Value=420004)]
        CS_CMD_SENDFLOWERS_OPPRECEIVE_REQ = CS_LOGIC_CMD_SENDFLOWERS_OPP_RECEIVE,
        /// <summary>
        /// This equals 420002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_SENDFLOWERS_SEND_REQ", Value=420002)]
        CS_CMD_SENDFLOWERS_SEND_REQ = CS_LOGIC_CMD_SENDFLOWERS_SEND,
        /// <summary>
        /// This equals 170002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_SHOP_PAYUPDATE_REQ", Value=170002)]
        CS_CMD_SHOP_PAYUPDATE_REQ = CS_LOGIC_CMD_SHOP_PAYUPDATA,
        /// <summary>
        /// This equals 60005.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_SKILL_BUYPOINT", Value=60005)]
        CS_CMD_SKILL_BUYPOINT = CS_LOGIC_CMD_SKILL_BUYPOINT,
        /// <summary>
        /// This equals 520002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_TITLE_ACTIVE_REQ", Value=520002)]
        CS_CMD_TITLE_ACTIVE_REQ = CS_LOGIC_CMD_TITLE_ACTIVE,
        /// <summary>
        /// This equals 520001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_TITLE_INFO_REQ", Value=520001)]
        CS_CMD_TITLE_INFO_REQ = CS_LOGIC_CMD_TITLE_DATA,
        /// <summary>
        /// This equals 520003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_TITLE_SET_REQ", Value=520003)]
        CS_CMD_TITLE_SET_REQ = CS_LOGIC_CMD_TITLE_SET,
        /// <summary>
        /// This equals 280001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_guildListReq", Value=280001)]
        CS_CMD_guildListReq = CS_LOGIC_CMD_GUILD_LIST,
        /// <summary>
        /// This equals 90001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_CMD_rankShowInfoReq", Value=90001)]
        CS_CMD_rankShowInfoReq = CS_LOGIC_CMD_RANK_SHOWINFO,
        /// <summary>
        /// This equals 160000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ALLCHAT_DATA_REQ", Value=160000)]
        CS_LOGIC_CMD_ALLCHAT_DATA_REQ = CS_LOGIC_CMD_CHAT_INFO,
        /// <summary>
        /// This equals 20007.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_BAGGIFT_USE", Value=20007)]
        CS_LOGIC_CMD_BAGGIFT_USE = CS_LOGIC_CMD_BAG_GIFT_USE,
        /// <summary>
        /// This equals 30009.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CARD_STARUP", Value=30009)]
        CS_LOGIC_CMD_CARD_STARUP = CS_LOGIC_CMD_CARD_STAR_UP,
        /// <summary>
        /// This equals 130001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHARGEINFO_REQ", Value=130001)]
        CS_LOGIC_CMD_CHARGEINFO_REQ = CS_LOGIC_CMD_DIAMOND_UIINFO,
        /// <summary>
        /// 900049 is a separate number from the chat block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_CHAT_REQ", Value=900049)]
        CS_LOGIC_CMD_CHAT_REQ = 900049,
        /// <summary>
        /// This equals 130010.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_DIAMOND_BUY_CB_LOG", Value=130010)]
        CS_LOGIC_CMD_DIAMOND_BUY_CB_LOG = CS_LOGIC_CMD_DIAMOND_CB_LOG,
        /// <summary>
        /// This equals 460020.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EQUIP_ADVANCE_EQUIP", Value=460020)]
        CS_LOGIC_CMD_EQUIP_ADVANCE_EQUIP = CS_LOGIC_CMD_EQUIP_ADVANCE,
        /// <summary>
        /// This equals 190006.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_EXPEDITION_GETREWARD", Value=190006)]
        CS_LOGIC_CMD_EXPEDITION_GETREWARD = CS_LOGIC_CMD_EXPEDITION_GET_REWARD,
        /// <summary>
        /// This equals 290002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_START_EX", Value=290002)]
        CS_LOGIC_CMD_FISH_START_EX = CS_LOGIC_CMD_FISH_START,
        /// <summary>
        /// This equals 290008.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FISH_SWEEPDATA", Value=290008)]
        CS_LOGIC_CMD_FISH_SWEEPDATA = CS_LOGIC_CMD_FISH_SWEEP,
        /// <summary>
        /// This equals 420004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FLOWER_SENDFLOWERS_OPPRECEIVE", Value=420004)]
        CS_LOGIC_CMD_FLOWER_SENDFLOWERS_OPPRECEIVE = CS_LOGIC_CMD_SENDFLOWERS_OPP_RECEIVE,
        /// <summary>
        /// 900056 is a separate number from 800002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_EQUIP_DOWN_REQ", Value=900056)]
        CS_LOGIC_CMD_FUWEN_EQUIP_DOWN_REQ = 900056,
        /// <summary>
        /// 900057 is a separate number from 800001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_EQUIP_UP_REQ", Value=900057)]
        CS_LOGIC_CMD_FUWEN_EQUIP_UP_REQ = 900057,
        /// <summary>
        /// 900058 is a separate number from 800004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_INFO_REQ", Value=900058)]
        CS_LOGIC_CMD_FUWEN_INFO_REQ = 900058,
        /// <summary>
        /// 900059 is a separate number from 800003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_FUWEN_STRENGTH_REQ", Value=900059)]
        CS_LOGIC_CMD_FUWEN_STRENGTH_REQ = 900059,
        /// <summary>
        /// This equals 120004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GET_ACTIVITY_CDTIME", Value=120004)]
        CS_LOGIC_CMD_GET_ACTIVITY_CDTIME = CS_LOGIC_CMD_ACTIVITY_GET_CD_TIME,
        /// <summary>
        /// This equals 30013.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GET_CARDDATA_ONE", Value=30013)]
        CS_LOGIC_CMD_GET_CARDDATA_ONE = CS_LOGIC_CMD_CARD_DATA_ONE,
        /// <summary>
        /// This equals 40001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GM", Value=40001)]
        CS_LOGIC_CMD_GM = CS_LOGIC_CMD_GM_EXECUTE,
        /// <summary>
        /// This equals 480012.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_ESCORT_BUY_ESCORTTIMES", Value=480012)]
        CS_LOGIC_CMD_GUILD_ESCORT_BUY_ESCORTTIMES = CS_LOGIC_CMD_GUILD_ESCORT_BUY_ESCORT_TIMES,
        /// <summary>
        /// This equals 350001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_PWORLD_GET_DATA", Value=350001)]
        CS_LOGIC_CMD_GUILD_PWORLD_GET_DATA = CS_LOGIC_CMD_GUILD_PWORLD_DATA,
        /// <summary>
        /// This equals 450106.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_FIGHT_OVER", Value=450106)]
        CS_LOGIC_CMD_GWAR_DUEL_FIGHT_OVER = CS_LOGIC_CMD_GWAR_DUEL_FIGTH_OVER,
        /// <summary>
        /// This equals 450105.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENTS", Value=450105)]
        CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENTS = CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENT,
        /// <summary>
        /// 900067 is a standalone code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MALL_BUY", Value=900067)]
        CS_LOGIC_CMD_MALL_BUY = 900067,
        /// <summary>
        /// 900068 is a standalone code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_MALL_INFO", Value=900068)]
        CS_LOGIC_CMD_MALL_INFO = 900068,
        /// <summary>
        /// This equals 540126.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVE_TEAM_LOCK", Value=540126)]
        CS_LOGIC_CMD_PVE_TEAM_LOCK = CS_LOGIC_CMD_TEAM_PVE_LOCK,
        /// <summary>
        /// This equals 540129.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVE_TEAM_UNLOCK", Value=540129)]
        CS_LOGIC_CMD_PVE_TEAM_UNLOCK = CS_LOGIC_CMD_TEAM_PVE_UNLOCK,
        /// <summary>
        /// This equals 471001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_PVP_CHANLLENGE_REQ", Value=471001)]
        CS_LOGIC_CMD_PVP_CHANLLENGE_REQ = CS_LOGIC_CMD_PVP_CHANLLENGE,
        /// <summary>
        /// 900072 is a standalone code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_RECHARGE", Value=900072)]
        CS_LOGIC_CMD_RECHARGE = 900072,
        /// <summary>
        /// 900073 is a standalone code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_REINIT", Value=900073)]
        CS_LOGIC_CMD_REINIT = 900073,
        /// <summary>
        /// This equals 11001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_ROLEISONLINE", Value=11001)]
        CS_LOGIC_CMD_ROLEISONLINE = CS_LOGIC_CMD_ROLE_IS_ONLINE,
        /// <summary>
        /// This equals 170002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_SHOP_PAY_UPDATE", Value=170002)]
        CS_LOGIC_CMD_SHOP_PAY_UPDATE = CS_LOGIC_CMD_SHOP_PAYUPDATA,
        /// <summary>
        /// This equals 150001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TASK_INFO_GET", Value=150001)]
        CS_LOGIC_CMD_TASK_INFO_GET = CS_LOGIC_CMD_TASK_INFO,
        /// <summary>
        /// This equals 440014.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_TWORLD_WORLD_INVITE", Value=440014)]
        CS_LOGIC_CMD_TWORLD_WORLD_INVITE = CS_LOGIC_CMD_TWORLD_INVITE_WORLD,
        /// <summary>
        /// 900078 is a separate number from the 240000 view block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_VIEW_MOUNT_STATE", Value=900078)]
        CS_LOGIC_CMD_VIEW_MOUNT_STATE = 900078,
        /// <summary>
        /// This equals 700001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_ROLE_ATKCHECK", Value=700001)]
        CS_REQ_ROLE_ATKCHECK = CS_LOGIC_CMD_ROLECHECK_ATK,
        /// <summary>
        /// This equals 350004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Cs_Cmd_GuildPworldFinishReq", Value=350004)]
        Cs_Cmd_GuildPworldFinishReq = CS_LOGIC_CMD_GUILD_PWORLD_FINISH,
        /// <summary>
        /// This equals 50009.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Cs_Cmd_PworldQuitReq", Value=50009)]
        Cs_Cmd_PworldQuitReq = CS_LOGIC_CMD_PWORLD_QUIT,
        /// <summary>
        /// 900082 is a separate number from the CHANLLENGE codes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ENU_CS_CHALLENGE_START", Value=900082)]
        ENU_CS_CHALLENGE_START = 900082,
        /// <summary>
        /// This equals 20009.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"EQMT_BAG_AUTOCOMPOSE_REQ", Value=20009)]
        EQMT_BAG_AUTOCOMPOSE_REQ = CS_LOGIC_CMD_BAG_AUTO_COMPOSE,
        /// <summary>
        /// This equals 20004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"EQMT_BAG_COMPOSE_REQ", Value=20004)]
        EQMT_BAG_COMPOSE_REQ = CS_LOGIC_CMD_BAG_COMPOSE,
        /// <summary>
        /// This equals 20004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MSG_BAG_CMD_COMPOSE_REQ", Value=20004)]
        MSG_BAG_CMD_COMPOSE_REQ = CS_LOGIC_CMD_BAG_COMPOSE,
        /// <summary>
        /// 900086 is a separate number from 30007.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MSG_WEAR", Value=900086)]
        MSG_WEAR = 900086,
        /// <summary>
        /// 900087 is a separate number from the 472000 block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_CHANLLENGE_PLAYER_RAGE", Value=900087)]
        SC_CHANLLENGE_PLAYER_RAGE = 900087,
        /// <summary>
        /// 900088 is a standalone code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_BG_NOTICE_TEAM_PVP_INFO_RSP", Value=900088)]
        SC_LOGIC_CMD_BG_NOTICE_TEAM_PVP_INFO_RSP = 900088,
        /// <summary>
        /// 900089 is a standalone code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_LIMIT_SYS", Value=900089)]
        SC_LOGIC_CMD_LIMIT_SYS = 900089,
        /// <summary>
        /// This equals 220002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_VERSION", Value=220002)]
        SC_LOGIC_CMD_VERSION = CS_LOGIC_CMD_NOTICE_VERSION_PUSH,
        /// <summary>
        /// 900091 is a standalone code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_WEAPON_REQ", Value=900091)]
        SC_LOGIC_CMD_WEAPON_REQ = 900091,
        /// <summary>
        /// 900092 is a standalone code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CMD_WORLDFISH_DATA", Value=900092)]
        SC_LOGIC_CMD_WORLDFISH_DATA = 900092,
        /// <summary>
        /// This equals 220003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_LOGIC_CUSTOMERSERVICETAG", Value=220003)]
        SC_LOGIC_CUSTOMERSERVICETAG = CS_LOGIC_CMD_NOTICE_CUSTOMER_PUSH,
        /// <summary>
        /// 900094 is a standalone code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SC_PVP_CMD_BATTLE_PLAYER_RAGE_PUSH", Value=900094)]
        SC_PVP_CMD_BATTLE_PLAYER_RAGE_PUSH = 900094,
        /// <summary>
        /// This equals 250002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"TORTADOR_FRIENDADD", Value=250002)]
        TORTADOR_FRIENDADD = CS_LOGIC_CMD_FRIENDS_ADD,
        /// <summary>
        /// This equals 120004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"_MID_CS_ACTIVITY_GET_CD_TIME", Value=120004)]
        _MID_CS_ACTIVITY_GET_CD_TIME = CS_LOGIC_CMD_ACTIVITY_GET_CD_TIME,
        /// <summary>
        /// 900097 is a separate number from the 530000 block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_GUILD_BOSS_QUIT", Value=900097)]
        CS_LOGIC_CMD_GUILD_BOSS_QUIT = 900097,
        /// <summary>
        /// 900098 is the highest value in the enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_LOGIC_CMD_INIT_NET", Value=900098)]
        CS_LOGIC_CMD_INIT_NET = 900098,
        /// <summary>
        /// This equals 474001.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_PVP_CMD_BATTLE_ENTER", Value=474001)]
        CS_PVP_CMD_BATTLE_ENTER = CS_BATTLE_ENTER,
        /// <summary>
        /// This equals 540004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_PVP_CMD_PVE_HRAM_SELF", Value=540004)]
        CS_PVP_CMD_PVE_HRAM_SELF = CS_LOGIC_CMD_PVE_HARM,
        /// <summary>
        /// This equals 540013. It is the final member and has no trailing comma.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CS_PVP_CMD_PVE_SKILL_MOVE", Value=540013)]
        CS_PVP_CMD_PVE_SKILL_MOVE = CS_LOGIC_CMD_PVE_SKILL_MOVE
    }
}
