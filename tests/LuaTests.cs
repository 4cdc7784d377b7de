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

        var err = Assert.Throws<LuaException>(() => WindowBaseLua.m_luaMgr.DoString("tortador.CSClientLuaReq.New(1)"));
        Assert.Contains("invalid arguments to method: CSClientLuaReq.New", err.Message);
    }

    [Fact]
    public void LuaSystemRootReachesItsLuaTable()
    {
        WindowBaseLua.m_luaMgr = new LuaScriptMgr();
        WindowBaseLua.m_luaMgr.DoString(
            "PetSys = {}\n" +
            "function PetSys.Init() PetSys.base = 40 end\n" +
            "function PetSys.GetCurFollowPetID(add) return PetSys.base + add end\n" +
            "function PetSys.GetPetEquipTable() return { {id = 7}, name = 'pet' } end\n" +
            "function PetSys.SetName(n) PetSys.name = n end\n" +
            "function PetSys.GetName() return PetSys.name end");
        LuaSystemRoot sys = new GameObject("PetSys").AddComponent<LuaSystemRoot>();
        sys.SystemName = "PetSys";
        sys.Init();

        Assert.Equal(42, sys.GetLuaIntData("GetCurFollowPetID", 2));
        System.Collections.Hashtable t = sys.GetLuaTableData("GetPetEquipTable");
        Assert.Equal(7.0, ((System.Collections.Hashtable)t["1"])["id"]);
        Assert.Equal("pet", t["name"]);
        sys.CallLuaFunc("SetName", "cat");
        Assert.Equal("cat", sys.GetLuaStringData("GetName"));
        Assert.False(sys.GetLuaBoolData("Missing"));
    }
}
