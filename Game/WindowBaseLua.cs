using System.Collections.Generic;
using System.IO;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Base of the windows written in Lua, and the one LuaScriptMgr of the game (made by
/// CLoadThread.BeginLoad) with the helpers that load Lua files and read Lua results.
/// </summary>
public class WindowBaseLua : WindowRoot
{
    public static LuaScriptMgr m_luaMgr;
    static HashSet<string> m_loadedFiles = new HashSet<string>();
    static LuaScriptMgr m_loadedBy;

    /// <summary>
    /// Runs Lua/fileName.lua once per LuaScriptMgr, from the downloaded files or else the packaged
    /// ones. A missing file is logged and skipped.
    /// </summary>
    public static void LoadLua(string fileName)
    {
        if (m_loadedBy != m_luaMgr)
        {
            m_loadedFiles.Clear();
            m_loadedBy = m_luaMgr;
        }
        if (m_loadedFiles.Contains(fileName))
        {
            return;
        }
        foreach (string root in new string[] { Application.persistentDataPath, Application.streamingAssetsPath })
        {
            string path = root + "/Lua/" + fileName + ".lua";
            if (File.Exists(path))
            {
                m_luaMgr.DoString(File.ReadAllText(path));
                m_loadedFiles.Add(fileName);
                return;
            }
        }
        Debug.LogWarning("Lua file not found: " + fileName);
    }

    /// <summary>
    /// The first result of luaName.funcName(args) as T; default(T) when Lua gives none.
    /// isSys tells a Lua system's table from a Lua window's; both are global tables of that name.
    /// </summary>
    public static T GetValueFrom<T>(string luaName, string funcName, bool isSys = false, params object[] args)
    {
        object[] ret = m_luaMgr.CallLuaFunction(luaName + "." + funcName, args);
        return LuaFunction.First<T>(ret);
    }

    public static bool GetValueFrom(string luaName, string funcName, bool isSys, params object[] args)
    {
        return GetValueFrom<bool>(luaName, funcName, isSys, args);
    }
}
