/// <summary>
/// Keeps one long value for tables and game data.
/// </summary>
public class EvalueLone
{
    public long m_value;

    public EvalueLone()
    {
    }

    public EvalueLone(long value)
    {
        m_value = value;
    }

    public static implicit operator long(EvalueLone e)
    {
        return e.m_value;
    }

    public override string ToString()
    {
        return m_value.ToString();
    }
}
