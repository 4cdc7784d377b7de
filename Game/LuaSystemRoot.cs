using System.Collections;
using LuaInterface;

/// <summary>
/// A game system written in Lua. GameRoot adds one per name; the Lua table of that name (loaded
/// from the Lua file of that name) holds its Init, Update, Reset and Release and the functions
/// the C# side reads through the GetLua*Data calls.
/// </summary>
public class LuaSystemRoot : SystemBaseLua
{
    public string SystemName;
    public CLuaCallBackMgr m_luaCallBackMgr = new CLuaCallBackMgr();

    public override void Init()
    {
        WindowBaseLua.LoadLua(SystemName);
        CallIfExists("Init");
    }

    void Update()
    {
        CallIfExists("Update");
    }

    public override void Reset()
    {
        CallIfExists("Reset");
    }

    public override void Release()
    {
        CallIfExists("Release");
        base.Release();
    }

    // The life-cycle functions are optional in a Lua system, so a missing one is not logged.
    void CallIfExists(string func)
    {
        LuaFunction f = m_luaMgr == null ? null : m_luaMgr.GetLuaFunction(SystemName + "." + func);
        if (f != null)
        {
            f.Call();
            f.Dispose();
        }
    }

    object GetFirst(string func, object[] args)
    {
        object[] ret = m_luaMgr.CallLuaFunction(SystemName + "." + func, args);
        return ret.Length > 0 ? ret[0] : null;
    }

    public void CallLuaFunc(string func, params object[] args)
    {
        m_luaMgr.CallLuaFunction(SystemName + "." + func, args);
    }

    public Hashtable GetLuaTableData(string func, params object[] args)
    {
        return GetLuaTableData(GetFirst(func, args) as LuaTable);
    }

    public double GetLuaDoubleData(string func, params object[] args)
    {
        object ret = GetFirst(func, args);
        return ret is double ? (double)ret : 0;
    }

    public int GetLuaIntData(string func, params object[] args)
    {
        return (int)GetLuaDoubleData(func, args);
    }

    public bool GetLuaBoolData(string func, params object[] args)
    {
        object ret = GetFirst(func, args);
        return ret is bool && (bool)ret;
    }

    public string GetLuaStringData(string func, params object[] args)
    {
        object ret = GetFirst(func, args);
        return ret == null ? null : ret.ToString();
    }
}
