using System.Collections;
using LuaInterface;

/// <summary>
/// Base of the game systems written in Lua, and the C# side's helpers for reading Lua results.
/// </summary>
public class SystemBaseLua : ISystem
{
    public static LuaScriptMgr m_luaMgr
    {
        get { return WindowBaseLua.m_luaMgr; }
    }

    /// <summary>
    /// A Lua table as a Hashtable: keys as strings ("1", "2", ... for arrays), nested tables as
    /// Hashtables, numbers as double. Null for a null table.
    /// </summary>
    public static Hashtable GetLuaTableData(LuaTable table)
    {
        if (table == null)
        {
            return null;
        }
        Hashtable data = new Hashtable();
        foreach (DictionaryEntry entry in table)
        {
            LuaTable sub = entry.Value as LuaTable;
            data[entry.Key.ToString()] = sub != null ? GetLuaTableData(sub) : entry.Value;
        }
        return data;
    }

    /// <summary>
    /// Calls "Table.func" and reads its first result as a bool; false when Lua gives none.
    /// </summary>
    public static bool GetLuaBoolStatic(string funcPath, params object[] args)
    {
        object[] ret = m_luaMgr.CallLuaFunction(funcPath, args);
        return ret.Length > 0 && ret[0] is bool && (bool)ret[0];
    }
}
