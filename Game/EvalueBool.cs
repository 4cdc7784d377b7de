/// <summary>
/// Keeps one bool value for tables and game data.
/// </summary>
public class EvalueBool
{
    public bool m_value;

    public EvalueBool()
    {
    }

    public EvalueBool(bool value)
    {
        m_value = value;
    }

    public static implicit operator bool(EvalueBool e)
    {
        return e.m_value;
    }

    public override string ToString()
    {
        return m_value.ToString();
    }
}
