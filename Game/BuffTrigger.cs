/// <summary>
/// Pairs a buff id with a buff level that defaults to 1.
/// </summary>
public class BuffTrigger
{
    public int m_buffId;
    public int m_buffLevel = 1;
}
