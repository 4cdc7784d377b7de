/*
 * Makes EnumFunctionID usable from Lua. A static array names each member for scripts, and Register
 * publishes it as library EnumFunctionID along with an IntToEnum function. IntToEnum casts a Lua
 * number back to an EnumFunctionID so scripts can move between stored numbers and typed values.
 */
using System;
using LuaInterface;

public class EnumFunctionIDWrap {
    /// <summary>
    /// Lua sees the quoted strings, which repeat the member names as written, so scripts must use
    /// these exact spellings. A member not listed here has no name in Lua, though IntToEnum can
    /// still return it from its number.
    /// </summary>
    private static LuaEnum[] enums = {
		new LuaEnum("SkillSystem",EnumFunctionID.SkillSystem),
		new LuaEnum("FubenSystem",EnumFunctionID.FubenSystem),
		new LuaEnum("WeaponSystem",EnumFunctionID.WeaponSystem),
		new LuaEnum("EquipSystem",EnumFunctionID.EquipSystem),
		new LuaEnum("JubaogeSystem",EnumFunctionID.JubaogeSystem),
		new LuaEnum("Fujiang1System",EnumFunctionID.Fujiang1System),
		new LuaEnum("TaskSystem",EnumFunctionID.TaskSystem),
		new LuaEnum("WushuangSkill",EnumFunctionID.WushuangSkill),
		new LuaEnum("StrongEquip",EnumFunctionID.StrongEquip),
		new LuaEnum("SemiAutomaticComba",EnumFunctionID.SemiAutomaticComba),
		new LuaEnum("FullyAutomaticCombat",EnumFunctionID.FullyAutomaticCombat),
		new LuaEnum("ArenaSystem",EnumFunctionID.ArenaSystem),
		new LuaEnum("OperatingAnnouncement",EnumFunctionID.OperatingAnnouncement),
		new LuaEnum("WeaponCompound",EnumFunctionID.WeaponCompound),
		new LuaEnum("Fujiang2",EnumFunctionID.Fujiang2),
		new LuaEnum("SignInSystem",EnumFunctionID.SignInSystem),
		new LuaEnum("FriendSystem",EnumFunctionID.FriendSystem),
		new LuaEnum("ChatSystem",EnumFunctionID.ChatSystem),
		new LuaEnum("NorthStation",EnumFunctionID.NorthStation),
		new LuaEnum("SecondWeapon",EnumFunctionID.SecondWeapon),
		new LuaEnum("Juxianzhuang",EnumFunctionID.Juxianzhuang),
		new LuaEnum("Fujiang3",EnumFunctionID.Fujiang3),
		new LuaEnum("XiuluoMode",EnumFunctionID.XiuluoMode),
		new LuaEnum("StoreLv2",EnumFunctionID.StoreLv2),
		new LuaEnum("StoreLv3",EnumFunctionID.StoreLv3),
		new LuaEnum("StoreLv4",EnumFunctionID.StoreLv4),
		new LuaEnum("Store",EnumFunctionID.Store),
		new LuaEnum("Rescue",EnumFunctionID.Rescue),
		new LuaEnum("Guoguanzhanjiang",EnumFunctionID.Guoguanzhanjiang),
		new LuaEnum("StrongWeapon",EnumFunctionID.StrongWeapon),
		new LuaEnum("GongHuiSystem",EnumFunctionID.GongHuiSystem),
		new LuaEnum("WorldBoss",EnumFunctionID.WorldBoss),
		new LuaEnum("ShenShou",EnumFunctionID.ShenShou),
		new LuaEnum("BaoShi",EnumFunctionID.BaoShi),
		new LuaEnum("CheLunZhan",EnumFunctionID.CheLunZhan),
		new LuaEnum("SnatchOpenFun",EnumFunctionID.SnatchOpenFun),
		new LuaEnum("TeamFuben",EnumFunctionID.TeamFuben),
		new LuaEnum("SendFlower",EnumFunctionID.SendFlower),
		new LuaEnum("QingYuan",EnumFunctionID.QingYuan),
		new LuaEnum("Phalanx",EnumFunctionID.Phalanx),
		new LuaEnum("Rank",EnumFunctionID.Rank),
		new LuaEnum("Wing",EnumFunctionID.Wing),
		new LuaEnum("Clothes",EnumFunctionID.Clothes),
		new LuaEnum("JubaogeDiamond",EnumFunctionID.JubaogeDiamond),
		new LuaEnum("Fish",EnumFunctionID.Fish),
		new LuaEnum("GuildYayun",EnumFunctionID.GuildYayun),
		new LuaEnum("Mail",EnumFunctionID.Mail),
		new LuaEnum("Tower",EnumFunctionID.Tower),
		new LuaEnum("Pet",EnumFunctionID.Pet),
		new LuaEnum("RTPVPKServer",EnumFunctionID.RTPVPKServer),
		new LuaEnum("FuWen",EnumFunctionID.FuWen),
		new LuaEnum("RTPVP1v1PKServer",EnumFunctionID.RTPVP1v1PKServer),
		new LuaEnum("WingSign",EnumFunctionID.WingSign),
		new LuaEnum("EquipRefine",EnumFunctionID.EquipRefine),
		new LuaEnum("Ride",EnumFunctionID.Ride),
		new LuaEnum("EquipWash",EnumFunctionID.EquipWash),
		new LuaEnum("PveTeam",EnumFunctionID.PveTeam),
		new LuaEnum("MagicWeapon",EnumFunctionID.MagicWeapon),
		new LuaEnum("TigerVsDraon",EnumFunctionID.TigerVsDraon),
	};

	public static void Register(IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "EnumFunctionID", enums);
        // Installed after the name table and under the same library name, it gives scripts a way
        // back from a stored number to the typed value.
        LuaScriptMgr.RegisterFunc(L, "EnumFunctionID", new LuaCSFunction(IntToEnum), "IntToEnum");
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // A non-numeric or missing argument reads as 0, and a fraction truncates toward zero, so
        // 12.9 becomes 12.
        int intV = (int)LuaDLL.lua_tonumber(L, 1);
        // There is no range check here: a number that matches no listed member still becomes an
        // EnumFunctionID value and is pushed as it is.
        EnumFunctionID retVal = (EnumFunctionID)intV;
        LuaScriptMgr.PushEnum(L, retVal);
        // Exactly one value was pushed, so one result is reported to Lua.
        return 1;
    }
}
