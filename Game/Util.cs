using UnityEngine;

/// <summary>
/// Log calls for Lua scripts (through WrapSys) and for C# logs tagged by the module they concern.
/// </summary>
public class Util
{
    public enum LogModel
    {
        GoogleIab,
    }

    public static void Log(string str)
    {
        Debug.Log(str);
    }

    public static void LogError(string str)
    {
        Debug.LogError(str);
    }

    public static void LogWarning(string str)
    {
        Debug.LogWarning(str);
    }

    public static void XLogError(string str, LogModel model)
    {
        Debug.LogError("[" + model + "] " + str);
    }
}
