using UnityEngine;

/// <summary>
/// Net and exception log. Levels above 200 also log each exception's stack.
/// </summary>
public static class NetLog
{
    static int m_level = 0;

    public static void SetNetLogLevel(int level)
    {
        m_level = level;
    }

    public static void LogException(System.Exception e)
    {
        if (m_level > 200)
        {
            Debug.LogError(e.ToString());
        }
        else
        {
            Debug.LogError(e.Message);
        }
    }
}
