using System;

/// <summary>
/// Keeps one numeric value of type T (float or double) for creature attributes.
/// </summary>
public class EvalueData<T>
{
    public TortaDorNumber<T> m_value = new TortaDorNumber<T>(default(T));

    public EvalueData()
    {
    }

    public EvalueData(object value)
    {
        m_value = new TortaDorNumber<T>((T)Convert.ChangeType(value, typeof(T)));
    }
}
