
/// <summary>
/// One attribute's total read as a float, whether the creature keeps it as float or double.
/// </summary>
public class CBaseAttribute
{
    public float m_totalValue;

    public static implicit operator CBaseAttribute(CreatureData.CreatureValue<float> value)
    {
        return new CBaseAttribute { m_totalValue = value.m_totalValue };
    }

    public static implicit operator CBaseAttribute(CreatureData.CreatureValue<double> value)
    {
        return new CBaseAttribute { m_totalValue = (float)value.m_totalValue };
    }
}
