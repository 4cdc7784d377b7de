/// <summary>
/// 资源键: the type and name of an asset; equal keys name the same asset.
/// </summary>
public class RessKey
{
    public RessType m_type;
    public string m_ressName;

    public RessKey(RessType type, string ressName)
    {
        m_type = type;
        m_ressName = ressName;
    }

    public override bool Equals(object obj)
    {
        RessKey rk = obj as RessKey;
        return rk != null && rk.m_type == m_type && rk.m_ressName == m_ressName;
    }

    public override int GetHashCode()
    {
        return ((int)m_type * 397) ^ (m_ressName == null ? 0 : m_ressName.GetHashCode());
    }
}
