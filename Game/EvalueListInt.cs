using System.Collections.Generic;

/// <summary>
/// Keeps a list of int values; built from a decoded list, it holds its own copy.
/// </summary>
public class EvalueListInt
{
    public List<int> m_value = new List<int>();

    public EvalueListInt()
    {
    }

    public EvalueListInt(List<int> value)
    {
        m_value.AddRange(value);
    }
}
