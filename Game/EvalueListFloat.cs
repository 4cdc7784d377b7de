using System.Collections.Generic;

/// <summary>
/// Keeps a list of float values; built from a decoded list, it holds its own copy.
/// </summary>
public class EvalueListFloat
{
    public List<float> m_value = new List<float>();

    public EvalueListFloat()
    {
    }

    public EvalueListFloat(List<float> value)
    {
        m_value.AddRange(value);
    }
}
