using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 图集加载: UI atlases by name, loaded once from TortaDorUI/Atlas/.
/// </summary>
public class CUIRessLoadSys
{
    static CUIRessLoadSys s_instance;
    Dictionary<string, UIAtlas> m_atlas = new Dictionary<string, UIAtlas>();

    public static CUIRessLoadSys Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new CUIRessLoadSys();
            }
            return s_instance;
        }
    }

    public UIAtlas GetUIAtlas(string name)
    {
        UIAtlas atlas;
        if (!m_atlas.TryGetValue(name, out atlas) || atlas == null)
        {
            GameObject go = ResourceMgr.Load("TortaDorUI/Atlas/" + name) as GameObject;
            atlas = go != null ? go.GetComponent<UIAtlas>() : null;
            m_atlas[name] = atlas;
        }
        return atlas;
    }
}
