using UnityEngine;

/// <summary>
/// Game log. Errors and warnings always go to the Unity log; plain logs only once OpenLog(true).
/// </summary>
public static class CDebug
{
    static bool m_open = false;

    public static void OpenLog(bool open)
    {
        m_open = open;
    }

    public static void Log(object msg)
    {
        if (m_open)
        {
            Debug.Log(msg);
        }
    }

    public static void LogWarning(object msg)
    {
        Debug.LogWarning(msg);
    }

    public static void LogError(object msg)
    {
        Debug.LogError(msg);
    }
}
