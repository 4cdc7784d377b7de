using UnityEngine;

/// <summary>
/// 资源容器: holds a loaded asset; SaveClone swaps in a private copy to be changed in place.
/// </summary>
public class OBContainer
{
    public Object m_object;
    Object m_clone;

    public OBContainer(Object ob)
    {
        m_object = ob;
    }

    public void SaveClone()
    {
        if (m_clone == null && m_object != null)
        {
            m_clone = Object.Instantiate(m_object);
            m_clone.name = m_object.name;
            GameObject go = m_clone as GameObject;
            if (go != null)
            {
                go.SetActive(false);
                Object.DontDestroyOnLoad(go);
            }
            m_object = m_clone;
        }
    }

    public void Destory()
    {
        if (m_clone != null)
        {
            Object.Destroy(m_clone);
            m_clone = null;
        }
        m_object = null;
    }
}
