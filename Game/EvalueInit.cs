/// <summary>
/// Keeps one int value for tables and game data.
/// </summary>
public class EvalueInit
{
    public int m_value;

    public EvalueInit()
    {
    }

    public EvalueInit(int value)
    {
        m_value = value;
    }

    public static implicit operator int(EvalueInit e)
    {
        return e.m_value;
    }

    public override string ToString()
    {
        return m_value.ToString();
    }
}
