/*
 * Runs Lua chunks through a new LuaScriptMgr stored in WindowBaseLua.m_luaMgr and reads the values
 * they return on the C# side. The second test drives a Lua table through a LuaSystemRoot
 * component, and its SystemName picks which table. Each test replaces the shared manager first, so
 * globals defined by one test do not carry into the next.
 */
using LuaInterface;
using tortador;
using UnityEngine;
using Xunit;

public class LuaTests
{
    [Fact]
    public void LuaChunkCallsRegisteredWrapsAndResultsReadBack()
    {
        WindowBaseLua.m_luaMgr = new LuaScriptMgr();
        // DoString returns the chunk's results in order as an object array. IntToEnum(0) yields
        // COMMON_SUCCESS, and tostring on an enum value gives its member name.
        object[] r = WindowBaseLua.m_luaMgr.DoString(
            "local e = tortador.CS_ERRNO.IntToEnum(0)\n" +
            "local req = tortador.CSClientLuaReq.New()\n" +
            "req.cmd = 'invite_fk'\n" +
            "return e, e == tortador.CS_ERRNO.COMMON_SUCCESS, tostring(tortador.CS_CMD.CS_LOGIC_CMD_GET_ACC), req, req.cmd");
        Assert.Equal(CS_ERRNO.COMMON_SUCCESS, r[0]);
        Assert.Equal(true, r[1]);
        Assert.Equal("CS_LOGIC_CMD_GET_ACC", r[2]);
        Assert.Equal("invite_fk", ((CSClientLuaReq)r[3]).cmd);
        Assert.Equal("invite_fk", r[4]);

        // Calling a wrapped New with an argument it does not take raises LuaException instead of
        // returning nil.
        var err = Assert.Throws<LuaException>(() => WindowBaseLua.m_luaMgr.DoString("tortador.CSClientLuaReq.New(1)"));
        Assert.Contains("invalid arguments to method: CSClientLuaReq.New", err.Message);
    }

    [Fact]
    public void LuaSystemRootReachesItsLuaTable()
    {
        WindowBaseLua.m_luaMgr = new LuaScriptMgr();
        WindowBaseLua.m_luaMgr.DoString(
            "TestSys = {}\n" +
            "function TestSys.Init() TestSys.base = 40 end\n" +
            "function TestSys.GetCurFollowPetID(add) return TestSys.base + add end\n" +
            "function TestSys.GetPetEquipTable() return { {id = 7}, name = 'pet' } end\n" +
            "function TestSys.SetName(n) TestSys.name = n end\n" +
            "function TestSys.GetName() return TestSys.name end");
        LuaSystemRoot sys = new GameObject("TestSys").AddComponent<LuaSystemRoot>();
        sys.SystemName = "TestSys";
        // Init runs TestSys.Init, which sets base to 40, so GetCurFollowPetID(2) returns 40 + 2 =
        // 42.
        sys.Init();

        Assert.Equal(42, sys.GetLuaIntData("GetCurFollowPetID", 2));
        System.Collections.Hashtable t = sys.GetLuaTableData("GetPetEquipTable");
        // Lua array keys come back as strings ("1") and Lua numbers come back as doubles, hence
        // 7.0.
        Assert.Equal(7.0, ((System.Collections.Hashtable)t["1"])["id"]);
        Assert.Equal("pet", t["name"]);
        sys.CallLuaFunc("SetName", "cat");
        Assert.Equal("cat", sys.GetLuaStringData("GetName"));
        // A function the table lacks reads as false instead of throwing.
        Assert.False(sys.GetLuaBoolData("Missing"));
    }
}
