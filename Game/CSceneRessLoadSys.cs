using UnityEngine;

/// <summary>
/// 场景资源: the asset bundle of the scene being entered. Scenes are not shipped as bundles here,
/// so the loaded level comes from the player itself and the bundle stays empty.
/// </summary>
public class CSceneRessLoadSys
{
    static CSceneRessLoadSys s_instance;
    string m_sceneName;

    public static CSceneRessLoadSys Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new CSceneRessLoadSys();
            }
            return s_instance;
        }
    }

    public void LoadSceneAB(string sceneName)
    {
        m_sceneName = sceneName;
        CDebug.Log("scene " + sceneName);
    }

    // sceneName: unload only when it is the loaded one.
    public void UnloadSceneAB(string sceneName = null)
    {
        if (sceneName == null || sceneName == m_sceneName)
        {
            m_sceneName = null;
        }
    }
}
