using System.Collections.Generic;

/// <summary>
/// 资源使用记录: the resource paths loaded since the last SendLog, reported in the client log.
/// </summary>
public class ResourceChecker
{
    static HashSet<string> m_usedRes = new HashSet<string>();

    public static void LogUsedRes(string path)
    {
        lock (m_usedRes)
        {
            m_usedRes.Add(path);
        }
    }

    public static void SendLog()
    {
        string[] paths;
        lock (m_usedRes)
        {
            paths = new string[m_usedRes.Count];
            m_usedRes.CopyTo(paths);
            m_usedRes.Clear();
        }
        if (paths.Length > 0 && CNetSys.Instance != null)
        {
            CNetSys.Instance.SendImportantLog("[UsedRes] " + string.Join(",", paths));
        }
    }
}
