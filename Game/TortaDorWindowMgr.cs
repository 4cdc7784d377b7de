using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Opens, closes and finds the screens. Each window is keyed by its name: the enum name, or the
/// Lua window name for TortaDorWindowEnum.luaWindow. A window is created once from its prefab
/// (ResourceMgr) and its script is added from the class named for it in windows.txt, read from
/// Application.streamingAssetsPath; a window not listed there gets a plain WindowRoot.
/// </summary>
public class TortaDorWindowMgr : TortaDorMonoBehaviour
{
    public class UICameraStruct
    {
        public Camera m_camera;
        public UICamera m_uicamera;
        public int m_depth;
    }

    public enum CameraChoose
    {
        OnlyBox = 1,
    }

    public enum CameraType
    {
        TeachCamera,
    }

    public enum LAYERENUM
    {
        CUTSCENE = 4,
    }

    public enum CutSceneTriggerType
    {
        Click,
    }

    public delegate void WindowStateDelegate(TortaDorWindowEnum windowEnum, bool open, int state);

    const string WINDOW_DATA_FILE = "windows.txt";
    const int UI_HEIGHT = 640;
    // Layers 20..31 are lent to windows that render models with their own camera.
    const int FIRST_FREE_LAYER = 20;
    const int LAST_FREE_LAYER = 31;
    const int CAMERA_DEPTH_STEP = 2;

    static TortaDorWindowMgr ms_instance;

    public Transform m_uiRootTrans;
    public Transform m_cameraRootTrans;
    public bool m_hasInitWinMgrDone = false;
    public bool m_returnToMainCity = false;
    public bool m_isRecovering = false;
    public WindowStateDelegate WindowStateListener;

    Camera m_mainCamera;
    int m_nextDepth = 10;
    Dictionary<string, Type> m_windowTypeDic;
    Dictionary<string, WindowRoot> m_windowDic = new Dictionary<string, WindowRoot>();
    // Open windows in opening order; the last one is the current window.
    List<WindowRoot> m_openWindowList = new List<WindowRoot>();
    // Windows to reopen by RecoveryWindow, in order.
    List<KeyValuePair<TortaDorWindowEnum, int>> m_recoveryList = new List<KeyValuePair<TortaDorWindowEnum, int>>();
    // Windows created for RST_Always storage (the loading and wait windows) outlive a level.
    HashSet<string> m_alwaysWindowSet = new HashSet<string>();
    Dictionary<string, Action> m_openWinFunctionDic = new Dictionary<string, Action>();
    List<int> m_usedLayerList = new List<int>();
    List<string> m_logList = new List<string>();

    /// <summary>
    /// The manager lives on the UIRoot object. The first use creates it when the scene has none.
    /// </summary>
    public static TortaDorWindowMgr Instance
    {
        get
        {
            if (ms_instance == null)
            {
                GameObject root = new GameObject("UIRoot");
                root.AddComponent<TortaDorWindowMgr>();
            }
            return ms_instance;
        }
    }

    void Awake()
    {
        ms_instance = this;
        DontDestroyOnLoad(gameObject);
        m_uiRootTrans = transform;
        GameObject camRoot = new GameObject("CameraRoot");
        m_cameraRootTrans = camRoot.transform;
        m_cameraRootTrans.parent = m_uiRootTrans;
        m_mainCamera = CreateCamera("MainUICamera", 0).m_camera;
        LoadWindowTypes();
    }

    protected override void Start()
    {
        base.Start();
        m_hasInitWinMgrDone = true;
    }

    void LoadWindowTypes()
    {
        m_windowTypeDic = new Dictionary<string, Type>();
        string path = Path.Combine(Application.streamingAssetsPath, WINDOW_DATA_FILE);
        if (!File.Exists(path))
        {
            Debug.LogError("TortaDorWindowMgr: no window list at " + path);
            return;
        }
        foreach (string line in File.ReadAllLines(path))
        {
            string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2 || parts[0].StartsWith("#"))
            {
                continue;
            }
            Type t = typeof(WindowRoot).Assembly.GetType(parts[1]);
            if (t == null || !typeof(WindowRoot).IsAssignableFrom(t))
            {
                Debug.LogError("TortaDorWindowMgr: unknown window class " + parts[1]);
                continue;
            }
            m_windowTypeDic[parts[0]] = t;
        }
    }

    public UICameraStruct CreateCamera(string camName, int depth)
    {
        GameObject go = new GameObject(camName);
        go.transform.parent = m_cameraRootTrans;
        UICameraStruct cs = new UICameraStruct();
        cs.m_camera = go.AddComponent<Camera>();
        cs.m_uicamera = go.AddComponent<UICamera>();
        if (depth < 0)
        {
            depth = m_nextDepth;
            m_nextDepth += CAMERA_DEPTH_STEP;
        }
        cs.m_depth = depth;
        cs.m_camera.depth = depth;
        return cs;
    }

    static string GetWindowName(TortaDorWindowEnum windowEnum, string luaWindowName)
    {
        if (windowEnum == TortaDorWindowEnum.luaWindow && !string.IsNullOrEmpty(luaWindowName))
        {
            return luaWindowName;
        }
        return windowEnum.ToString();
    }

    /// <summary>
    /// Creates the window once, without opening it. Returns false when the prefab is missing.
    /// </summary>
    public bool InitWindowDic(TortaDorWindowEnum windowEnum, RessType ressType = RessType.RT_Window, RessStorgeType ressStorgeType = RessStorgeType.RST_Never, string luaWindowName = "")
    {
        string name = GetWindowName(windowEnum, luaWindowName);
        WindowRoot win;
        if (m_windowDic.TryGetValue(name, out win) && !NullUtil.IsNull(win))
        {
            return true;
        }
        // Kept by the window manager: not among the copies a battle's clear tool destroys.
        GameObject go = ResourceMgr.GetInstantiateAsset(ressType, name, ressStorgeType, false, true) as GameObject;
        if (go == null)
        {
            Debug.LogError("TortaDorWindowMgr: no prefab for window " + name);
            return false;
        }
        go.name = name;
        go.transform.parent = m_uiRootTrans;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        Type t;
        if (!m_windowTypeDic.TryGetValue(name, out t))
        {
            t = windowEnum == TortaDorWindowEnum.luaWindow ? typeof(WindowBaseLua) : typeof(WindowRoot);
        }
        go.SetActive(false);
        win = (WindowRoot)go.AddComponent(t);
        win.m_currentWindowEnum = windowEnum;
        win.m_ressType = ressType;
        win.m_luaWindowName = windowEnum == TortaDorWindowEnum.luaWindow ? luaWindowName : "";
        win.m_currentTrans = go.transform;
        m_windowDic[name] = win;
        if (ressStorgeType == RessStorgeType.RST_Always)
        {
            m_alwaysWindowSet.Add(name);
        }
        win.CreateWindowByMgr();
        return true;
    }

    public void SetWindowStatus(TortaDorWindowEnum windowEnum, bool status, int showID = 0, string luaWindowName = "")
    {
        WindowRoot win = GetWindowRoot(windowEnum, luaWindowName);
        RessType ressType = win != null ? win.m_ressType : RessType.RT_Window;
        SetWindowStatus(windowEnum, ressType, status, showID, luaWindowName, null);
    }

    public void SetWindowStatus(TortaDorWindowEnum windowEnum, bool status, RessType ressType)
    {
        SetWindowStatus(windowEnum, ressType, status);
    }

    public void SetWindowStatus(TortaDorWindowEnum windowEnum, RessType ressType = RessType.RT_Window, bool open = true, int state = 0, string luaWindowName = "", Action cb = null)
    {
        WindowRoot win;
        if (open)
        {
            if (!InitWindowDic(windowEnum, ressType, RessStorgeType.RST_Never, luaWindowName))
            {
                return;
            }
            win = GetWindowRoot(windowEnum, luaWindowName);
            win.InitWindow(true, state);
            if (cb != null)
            {
                cb();
            }
        }
        else
        {
            win = GetWindowRoot(windowEnum, luaWindowName);
            if (win != null && win.m_open)
            {
                win.InitWindow(false, state);
            }
        }
    }

    public void SetWindowStatusForLua(TortaDorWindowEnum windowEnum, RessType ressType, bool open = true, int state = 0, string luaWindowName = "")
    {
        SetWindowStatus(windowEnum, ressType, open, state, luaWindowName, null);
    }

    /// <summary>
    /// Called by WindowRoot.InitWindow whenever a window opens or closes, so that a window that
    /// closes itself leaves the open list too.
    /// </summary>
    public void OnWindowStatusChanged(WindowRoot win, bool open, int state)
    {
        bool wasTop = m_openWindowList.Count > 0 && m_openWindowList[m_openWindowList.Count - 1] == win;
        m_openWindowList.Remove(win);
        if (open)
        {
            m_openWindowList.Add(win);
            if (EventSys.Instance != null)
            {
                EventSys.Instance.AddEventNow(EEventType.OpenNewWin, win.m_currentWindowEnum, win.m_luaWindowName);
            }
            string name = GetWindowName(win.m_currentWindowEnum, win.m_luaWindowName);
            Action func;
            if (m_openWinFunctionDic.TryGetValue(name, out func))
            {
                m_openWinFunctionDic.Remove(name);
                func();
            }
        }
        else if (wasTop && m_openWindowList.Count > 0)
        {
            m_openWindowList[m_openWindowList.Count - 1].OnFucusByMgr();
        }
        if (!open)
        {
            if (EventSys.Instance != null)
            {
                EventSys.Instance.AddEventNow(EEventType.CloseWin, win.m_currentWindowEnum, win.m_luaWindowName);
            }
            PopupWindowManager.getinstance().OnWindowClosed(win.m_currentWindowEnum);
        }
        if (WindowStateListener != null)
        {
            WindowStateListener(win.m_currentWindowEnum, open, state);
        }
    }

    public WindowRoot GetWindowRoot(TortaDorWindowEnum windowEnum, string luaWindowName = "")
    {
        WindowRoot win;
        if (m_windowDic.TryGetValue(GetWindowName(windowEnum, luaWindowName), out win) && !NullUtil.IsNull(win))
        {
            return win;
        }
        return null;
    }

    public bool CheckWindowOpen(TortaDorWindowEnum windowEnum, string luaWindowName = "")
    {
        WindowRoot win = GetWindowRoot(windowEnum, luaWindowName);
        return win != null && win.m_open;
    }

    public bool CheckCurrWindowRoot(string windowName)
    {
        WindowRoot win = GetCurWindowRoot();
        return win != null && GetWindowName(win.m_currentWindowEnum, win.m_luaWindowName) == windowName;
    }

    public WindowRoot GetCurWindowRoot()
    {
        for (int i = m_openWindowList.Count - 1; i >= 0; i--)
        {
            if (!NullUtil.IsNull(m_openWindowList[i]))
            {
                return m_openWindowList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The top open window; isMainCity tells whether it is the main city menu, isPopWindow
    /// whether it is a window drawn over others (after FULL_WINDOW_SPLIT).
    /// </summary>
    public WindowRoot GetCurWindowRoot(ref bool isMainCity, ref bool isPopWindow, int skip)
    {
        WindowRoot win = GetCurWindowRoot();
        isMainCity = win != null && win.m_currentWindowEnum == TortaDorWindowEnum.luaWindow && win.m_luaWindowName == "main_ui_window";
        isPopWindow = win != null && win.m_currentWindowEnum > TortaDorWindowEnum.FULL_WINDOW_SPLIT;
        return win;
    }

    /// <summary>
    /// The top open window that takes controller input: any but the always-on overlays.
    /// </summary>
    public WindowRoot GetCurWindowForInputController()
    {
        for (int i = m_openWindowList.Count - 1; i >= 0; i--)
        {
            WindowRoot win = m_openWindowList[i];
            if (!NullUtil.IsNull(win) && win.m_handleMouseClick)
            {
                return win;
            }
        }
        return null;
    }

    public void AddOpenWinFunction(TortaDorWindowEnum windowEnum, string luaWindowName, Action func)
    {
        m_openWinFunctionDic[GetWindowName(windowEnum, luaWindowName)] = func;
    }

    public void InsertOpenWindow(TortaDorWindowEnum windowEnum, int state = 0)
    {
        m_recoveryList.Add(new KeyValuePair<TortaDorWindowEnum, int>(windowEnum, state));
    }

    public void ClearOpenedWindowList()
    {
        m_recoveryList.Clear();
    }

    /// <summary>
    /// Reopens the windows recorded with InsertOpenWindow, then forgets them.
    /// </summary>
    public void RecoveryWindow()
    {
        m_isRecovering = true;
        List<KeyValuePair<TortaDorWindowEnum, int>> list = new List<KeyValuePair<TortaDorWindowEnum, int>>(m_recoveryList);
        m_recoveryList.Clear();
        foreach (KeyValuePair<TortaDorWindowEnum, int> kv in list)
        {
            SetWindowStatus(kv.Key, true, kv.Value);
        }
        m_isRecovering = false;
    }

    /// <summary>
    /// Closes every full-screen window (those before FULL_WINDOW_SPLIT) over the main city.
    /// </summary>
    public void ReturnToMainCity()
    {
        m_returnToMainCity = true;
        for (int i = m_openWindowList.Count - 1; i >= 0; i--)
        {
            if (i >= m_openWindowList.Count)
            {
                continue;
            }
            WindowRoot win = m_openWindowList[i];
            if (!NullUtil.IsNull(win) && win.m_currentWindowEnum > TortaDorWindowEnum.None && win.m_currentWindowEnum < TortaDorWindowEnum.FULL_WINDOW_SPLIT)
            {
                win.InitWindow(false, WindowRoot.CLOSE_STATE);
            }
        }
        m_returnToMainCity = false;
    }

    /// <summary>
    /// Called as a state's level is left: closes the open windows but those kept for RST_Always,
    /// as ResourceMgr.Clear keeps only RST_Always items past a level.
    /// </summary>
    public void CloseLevelWindows()
    {
        foreach (WindowRoot win in m_openWindowList.ToArray())
        {
            if (!NullUtil.IsNull(win) && win.m_open && !m_alwaysWindowSet.Contains(GetWindowName(win.m_currentWindowEnum, win.m_luaWindowName)))
            {
                win.InitWindow(false, WindowRoot.CLOSE_STATE);
            }
        }
    }

    public void RemoveOpenWindow(TortaDorWindowEnum windowEnum, string luaWindowName)
    {
        WindowRoot win = GetWindowRoot(windowEnum, luaWindowName);
        if (win != null)
        {
            m_openWindowList.Remove(win);
        }
    }

    public void RemoveWindow(TortaDorWindowEnum windowEnum, string luaWindowName = "")
    {
        DestroyWindow(GetWindowName(windowEnum, luaWindowName));
    }

    void DestroyWindow(string name)
    {
        WindowRoot win;
        if (!m_windowDic.TryGetValue(name, out win))
        {
            return;
        }
        m_windowDic.Remove(name);
        m_openWindowList.Remove(win);
        if (!NullUtil.IsNull(win))
        {
            win.ClearEventHandler();
            win.DestroyCamera();
            Destroy(win.gameObject);
        }
    }

    /// <summary>
    /// Destroys the closed windows whose names are not in keepList.
    /// </summary>
    public void RemoveWindows(List<string> keepList)
    {
        foreach (string name in new List<string>(m_windowDic.Keys))
        {
            WindowRoot win = m_windowDic[name];
            if (!keepList.Contains(name) && (NullUtil.IsNull(win) || !win.m_open))
            {
                DestroyWindow(name);
            }
        }
    }

    /// <summary>
    /// Destroys every window, open or not, whose name is not in keepList.
    /// </summary>
    public void ClearAllWindow(List<string> keepList)
    {
        foreach (string name in new List<string>(m_windowDic.Keys))
        {
            if (!keepList.Contains(name))
            {
                DestroyWindow(name);
            }
        }
    }

    public void DestroyUnActiveWindow()
    {
        RemoveWindows(new List<string>());
    }

    public void DestoryUpdateUI()
    {
        RemoveWindow(TortaDorWindowEnum.update_ui_window);
    }

    public void InitWaitWindow()
    {
        InitWindowDic(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, RessStorgeType.RST_Always);
    }

    public int getUnusedLayer(int type, Transform winTrans, Camera cam = null)
    {
        for (int layer = FIRST_FREE_LAYER; layer <= LAST_FREE_LAYER; layer++)
        {
            if (!m_usedLayerList.Contains(layer))
            {
                m_usedLayerList.Add(layer);
                return layer;
            }
        }
        return LAST_FREE_LAYER;
    }

    public int getUnusedLayer(CameraChoose type, Transform winTrans)
    {
        return getUnusedLayer((int)type, winTrans);
    }

    public void RevertUnusedLayer(int layer)
    {
        m_usedLayerList.Remove(layer);
    }

    public void RecoverUsedLayer(int layer)
    {
        m_usedLayerList.Remove(layer);
    }

    public Camera GetMainWindowCamera()
    {
        return m_mainCamera;
    }

    public int GetScreenWidth()
    {
        return Screen.width;
    }

    public int GetScreenHeight()
    {
        return Screen.height;
    }

    /// <summary>
    /// Screen width in UI units, the UI being laid out for a fixed height.
    /// </summary>
    public int GetScreenUIMaxScreenWidth()
    {
        return Screen.height == 0 ? 0 : Screen.width * UI_HEIGHT / Screen.height;
    }

    /// <summary>
    /// The side margin kept free for a notched screen; none on this player.
    /// </summary>
    public int GetIphoneXOffset()
    {
        return 0;
    }

    public void Log(string msg)
    {
        m_logList.Add(msg);
        Debug.Log(msg);
    }

    public void ClearLog()
    {
        m_logList.Clear();
    }
}
