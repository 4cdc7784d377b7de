/// <summary>
/// Keeps one float value for tables and game data.
/// </summary>
public class EvalueFloat
{
    public float m_value;

    public EvalueFloat()
    {
    }

    public EvalueFloat(float value)
    {
        m_value = value;
    }

    public static implicit operator float(EvalueFloat e)
    {
        return e.m_value;
    }

    public override string ToString()
    {
        return m_value.ToString();
    }
}
