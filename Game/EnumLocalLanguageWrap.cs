/*
 * Exposes EnumLocalLanguage to Lua by name through Register, and lets scripts turn a number back
 * into the enum with IntToEnum. Non-numeric input reads as 0, and numbers matching no listed
 * member pass through unchecked.
 */
using System;
using LuaInterface;

public class EnumLocalLanguageWrap {
    private static LuaEnum[] enums = {
		new LuaEnum("kr",EnumLocalLanguage.kr),
		new LuaEnum("vi",EnumLocalLanguage.vi),
		new LuaEnum("tw",EnumLocalLanguage.tw),
		new LuaEnum("zn",EnumLocalLanguage.zn),
		new LuaEnum("en",EnumLocalLanguage.en),
		new LuaEnum("th",EnumLocalLanguage.th),
	};

	public static void Register(IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "EnumLocalLanguage", enums);
        LuaScriptMgr.RegisterFunc(L, "EnumLocalLanguage", new LuaCSFunction(IntToEnum), "IntToEnum");
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        int intV = (int)LuaDLL.lua_tonumber(L, 1);
        EnumLocalLanguage retVal = (EnumLocalLanguage)intV;
        LuaScriptMgr.PushEnum(L, retVal);
        return 1;
    }
}
