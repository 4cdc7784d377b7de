using System.Text;

/// <summary>
/// One shared StringBuilder for building UI texts on the main thread. Append with clear=true
/// starts a new text.
/// </summary>
public static class CommonStringBuilder
{
    static StringBuilder m_builder = new StringBuilder(256);

    public static void Append(object value, bool clear = false)
    {
        if (clear)
        {
            m_builder.Length = 0;
        }
        m_builder.Append(value);
    }

    public static string GetString()
    {
        return m_builder.ToString();
    }

    public static int GetLength()
    {
        return m_builder.Length;
    }

    public static void Clear()
    {
        m_builder.Length = 0;
    }
}
