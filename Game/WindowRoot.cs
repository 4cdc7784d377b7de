/*
 * Gives every screen a shared life cycle and a set of helpers for its parts. CreateWindowByMgr
 * runs its body once: it sets the root transform, makes the window's camera, then calls
 * CreateWindow and InitDic. InitWindow calls it first, so opening a window that was never created
 * still creates it. Opening activates the object, restarts the per-second timer and tells the
 * manager. Closing turns the camera off, runs CloseWindowDelayProcess, hides the object and tells
 * the manager only if the window was open. Static fields such as the last click and the effect
 * sizes are shared by all windows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using tortador;
using zenrelin;

/// <summary>
/// Base of every screen. TortaDorWindowMgr creates the window once (CreateWindow, then InitDic)
/// and opens and closes it through InitWindow(open, state); a window may also close itself with
/// InitWindow(false). The helpers below find the window's parts by path under m_currentTrans and
/// set the NGUI widgets on them.
/// </summary>
public class WindowRoot : TortaDorMonoBehaviour
{
    /// <summary>
    /// Callback for ShowAttLabelFly; it is called right after the copies start, not when they
    /// finish.
    /// </summary>
    public delegate void FLYFINFUNC();

    /// <summary>
    /// One star of a pet or mount: shown or not, and its sprite.
    /// </summary>
    public class StarShow
    {
        public bool m_isShow;
        public string m_spriteName;

        public StarShow(bool isShow, string spriteName)
        {
            m_isShow = isShow;
            m_spriteName = spriteName;
        }
    }

    /// <summary>
    /// CLOSE_STATE is the state GoAhead passes to InitWindow(false, ...) when it closes its own
    /// window.
    /// </summary>
    public const int CLOSE_STATE = -1;
    public const int SYS_AUTO_CLOSE_STATE = -2;
    /// <summary>
    /// Seconds within which a second click on the same object is refused by CheckBtnCanClick.
    /// </summary>
    const float CLICK_INTERVAL = 0.3f;

    /// <summary>
    /// TriggerNewPlayerGuideBtn compares a clicked name with m_needClickBtnName. Both fields are
    /// static, so one value covers every window.
    /// </summary>
    public static string m_needClickBtnName = "";
    public static TortaDorWindowEnum m_needClickWindow = TortaDorWindowEnum.None;
    // NGUI colour codes per quality, quality 1 first: white, green, blue, purple, orange, red.
    public static string[] m_qualityColor = new string[] { "[ffffff]", "[3fd93f]", "[3fa3ff]", "[d23fff]", "[ff9c00]", "[ff3f3f]" };
    public static int s_argc1;
    public const string TextColor_little_title = "[ffe1ad]";
    public const string TextColor_green_num = "[3fd93f]";
    public const string TextColor_yellow_num = "[ffd800]";
    public const string TextColor_red_num = "[ff3f3f]";
    public static bool m_hasWaitCall;
    /// <summary>
    /// Shared by all windows, so a repeat tap on the same object is refused whichever window checks
    /// it. The start value of -1, with no last object, lets the first click through.
    /// </summary>
    static float ms_lastClickTime = -1f;
    static GameObject ms_lastClickObj;
    /// <summary>
    /// Each effect's scale when first seen, kept so AutoSizeParticle scales from it and repeated
    /// calls do not compound; entries stay until ClearFXSizeDic.
    /// </summary>
    static Dictionary<GameObject, Vector3> ms_fxSizeDic = new Dictionary<GameObject, Vector3>();

    public TortaDorWindowEnum m_currentWindowEnum;
    public string m_luaWindowName = "";
    public RessType m_ressType;
    /// <summary>
    /// True from InitWindow(true) to InitWindow(false); Update ticks UpdatePerSecond only while it
    /// is set.
    /// </summary>
    public bool m_open;
    /// <summary>
    /// The state of the last opening; a close leaves it as it was.
    /// </summary>
    public int m_selfOpenState;
    public bool m_handleMouseClick = true;
    public TortaDorWindowMgr.UICameraStruct m_cameraStruct;
    public bool m_hideSelfWing;
    public Dictionary<Transform, Transform> m_petCameraTransDic = new Dictionary<Transform, Transform>();
    /// <summary>
    /// Root that the path helpers search under; CreateWindowByMgr sets it to this object's
    /// transform when nothing set it before.
    /// </summary>
    public Transform m_currentTrans;
    public ResourceSys m_resourceSys;
    public int m_layer;
    public bool m_needPlayWinAnim = true;
    // The window opens with a scale tween; a window clears it before base.CreateWindow.
    protected bool has_scale = true;
    public ResEquipSuitBuffID m_curEquipSuitBuffID;
    protected EasyJoystick m_joystick;
    // The event system, as the window took it in CreateWindow.
    // True from the end of the open animation until the window closes.
    protected bool m_playOpenAnimEnd;

    /// <summary>
    /// Makes CreateWindowByMgr run its body once per script instance.
    /// </summary>
    protected bool m_hasCreated;
    /// <summary>
    /// Time of the last UpdatePerSecond tick, reset on each opening so the first tick comes about a
    /// second later.
    /// </summary>
    float m_lastSecondTime;
    /// <summary>
    /// Resource names this window loaded, with their types; ClearUseRes hands each pair to
    /// ResourceMgr.Remove and empties the map. A name added twice keeps only its last type.
    /// </summary>
    Dictionary<string, RessType> m_useResDic = new Dictionary<string, RessType>();
    /// <summary>
    /// Filled by AddScrollView and AddLimitScrollView, each view once, so SetScrollViewCanDrag
    /// reaches them all.
    /// </summary>
    List<TortaDorScollView> m_scrollViewList = new List<TortaDorScollView>();
    List<TortaDorLimitScrollView> m_limitScrollViewList = new List<TortaDorLimitScrollView>();
    /// <summary>
    /// Widgets that take one click per opening; m_clickedMutexList records which were clicked and
    /// is cleared each time the window opens.
    /// </summary>
    List<GameObject> m_mutexWidgetList = new List<GameObject>();
    List<GameObject> m_clickedMutexList = new List<GameObject>();

    #region life cycle

    /// <summary>
    /// Called once by TortaDorWindowMgr after the script is added to the window object.
    /// </summary>
    public void CreateWindowByMgr()
    {
        // Lets both the manager and InitWindow call this; only the first call creates.
        if (m_hasCreated)
        {
            return;
        }
        m_hasCreated = true;
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }
        m_resourceSys = ResourceSys.Instance;
        // CreateWindow may read the window's camera (anchors take it), so the camera is made first,
        // off until the window's InitCamera turns it on.
        InitCamera(true);
        InitCamera(false);
        // CreateWindow runs before InitDic, so InitDic can use what a subclass built there.
        CreateWindow();
        InitDic();
    }

    protected virtual void CreateWindow()
    {
    }

    public virtual void InitDic()
    {
    }

    /// <summary>
    /// Opens (open true) or closes the window. state is the caller's mode for the window, kept in
    /// m_selfOpenState.
    /// </summary>
    public virtual void InitWindow(bool open = true, int state = 0)
    {
        // Creating here lets a window open without the manager's create step; on later calls this
        // returns at once.
        CreateWindowByMgr();
        // The state before this call, so closing a window that was not open is not reported to the
        // manager.
        bool wasOpen = m_open;
        m_open = open;
        if (open)
        {
            // state is stored only on opening; a close leaves m_selfOpenState at the opening's
            // value.
            m_selfOpenState = state;
            // Clearing this lets every mutex widget take one click again in this opening.
            m_clickedMutexList.Clear();
            gameObject.SetActive(true);
            // Restarting the timer here puts the first UpdatePerSecond of this opening one second
            // after the open.
            m_lastSecondTime = Time.time;
            TortaDorWindowMgr.Instance.OnWindowStatusChanged(this, true, state);
            // Called directly, so m_playOpenAnimEnd turns true within this call unless a subclass
            // overrides PlayOpenAnimEnd.
            PlayOpenAnimEnd();
        }
        else
        {
            // The camera is turned off before the object is hidden; it is kept, and
            // InitCamera(true) turns it on again.
            if (m_cameraStruct != null && m_cameraStruct.m_camera != null)
            {
                m_cameraStruct.m_camera.enabled = false;
            }
            // Runs before the object is hidden, while the window's children are still active.
            CloseWindowDelayProcess();
            // Unity's null test is false once the object was destroyed, so the hide is skipped,
            // but the manager is still told and PlayCloseAnimEnd still runs.
            if (this != null && gameObject != null)
            {
                gameObject.SetActive(false);
            }
            if (wasOpen)
            {
                TortaDorWindowMgr.Instance.OnWindowStatusChanged(this, false, state);
            }
            PlayCloseAnimEnd();
        }
    }

    public virtual void CloseWindowDelayProcess()
    {
    }

    protected virtual void PlayOpenAnimEnd()
    {
        m_playOpenAnimEnd = true;
    }

    protected virtual void PlayCloseAnimEnd()
    {
        m_playOpenAnimEnd = false;
    }

    protected static LuaScriptMgr m_luaMgr
    {
        get { return WindowBaseLua.m_luaMgr; }
    }

    /// <summary>
    /// Called when the window becomes the top window again.
    /// </summary>
    protected virtual void OnFucus()
    {
    }

    public void OnFucusByMgr()
    {
        OnFucus();
    }

    public virtual void ClearEventHandler()
    {
    }

    public virtual void ClearTempData()
    {
    }

    protected virtual void UpdatePerSecond()
    {
    }

    protected override void Update()
    {
        base.Update();
        // Ticks at most once per frame and does not catch up: a 2.5 s frame gap gives one call,
        // and the next comes a second after it.
        if (m_open && Time.time - m_lastSecondTime >= 1f)
        {
            m_lastSecondTime = Time.time;
            UpdatePerSecond();
        }
    }

    protected virtual bool CheckNeedHideJoy(TortaDorWindowEnum windowEnum, string luaWindowName)
    {
        return false;
    }

    public virtual void SetScrollViewCanDrag(bool canDrag)
    {
        // Entries pass Unity's null test, so views destroyed since they were registered are
        // skipped.
        foreach (TortaDorScollView sv in m_scrollViewList)
        {
            if (sv != null)
            {
                sv.SetCanDrag(canDrag);
            }
        }
        foreach (TortaDorLimitScrollView sv in m_limitScrollViewList)
        {
            if (sv != null)
            {
                sv.SetCanDrag(canDrag);
            }
        }
    }

    public void AddScrollView(TortaDorScollView sv)
    {
        if (!m_scrollViewList.Contains(sv))
        {
            m_scrollViewList.Add(sv);
        }
    }

    public void AddLimitScrollView(TortaDorLimitScrollView sv)
    {
        if (!m_limitScrollViewList.Contains(sv))
        {
            m_limitScrollViewList.Add(sv);
        }
    }

    public void AddUseRes(string ressName, RessType ressType)
    {
        m_useResDic[ressName] = ressType;
    }

    public void ClearUseRes()
    {
        foreach (KeyValuePair<string, RessType> kv in m_useResDic)
        {
            ResourceMgr.Remove(kv.Value, kv.Key);
        }
        m_useResDic.Clear();
    }

    public int GetLayer()
    {
        return m_layer;
    }

    #endregion

    #region camera

    /// <summary>
    /// Turns the window's UI camera on (open) or off. The camera is made when the window is created, drawn
    /// over the cameras made before it; topLayerLevelValue, when not negative, is its depth.
    /// </summary>
    public void InitCamera(bool open = true, bool isOthorgonal = false, float topLayerLevelValue = -1, bool isOnlyTopCamera = false)
    {
        // Closing only disables the camera; it neither destroys it nor changes its depth.
        if (!open)
        {
            if (m_cameraStruct != null && m_cameraStruct.m_camera != null)
            {
                m_cameraStruct.m_camera.enabled = false;
            }
            return;
        }
        // The first call makes the camera through the manager, passing -1 when no depth was given;
        // later calls change depth only for a value of 0 or more. Example: 2.5 stores 2 in m_depth
        // but gives the camera depth 2.5.
        if (m_cameraStruct == null)
        {
            m_cameraStruct = TortaDorWindowMgr.Instance.CreateCamera(name + "_camera", (int)topLayerLevelValue);
        }
        else if (topLayerLevelValue >= 0)
        {
            m_cameraStruct.m_depth = (int)topLayerLevelValue;
            m_cameraStruct.m_camera.depth = topLayerLevelValue;
        }
        // Set on every opening, so the plain call InitCamera() leaves the camera perspective.
        m_cameraStruct.m_camera.orthographic = isOthorgonal;
        m_cameraStruct.m_camera.enabled = true;
        m_cameraStruct.m_uicamera.enabled = true;
    }

    /// <summary>
    /// Maps is_attach to the orthographic flag and null_pos to isOnlyTopCamera of the main
    /// InitCamera.
    /// </summary>
    public void InitCamera(bool open, bool is_attach, bool is_cut, bool null_pos = false, float topLayerLevelValue = -1)
    {
        InitCamera(open, is_attach, topLayerLevelValue, null_pos);
    }

    public TortaDorWindowMgr.UICameraStruct GetCameraStruct()
    {
        return m_cameraStruct;
    }

    /// <summary>
    /// After this, InitCamera(true) makes a new camera through the manager, since the struct is
    /// cleared.
    /// </summary>
    public void DestroyCamera()
    {
        if (m_cameraStruct != null && m_cameraStruct.m_camera != null)
        {
            Destroy(m_cameraStruct.m_camera.gameObject);
        }
        m_cameraStruct = null;
    }

    public Vector3 WorldToScreenPos(Vector3 worldPos)
    {
        return WorldToScreenPos(worldPos, Camera.main);
    }

    /// <summary>
    /// A world position seen by cam, as a position under this window's UI camera.
    /// </summary>
    public Vector3 WorldToScreenPos(Vector3 worldPos, Camera cam)
    {
        if (cam == null || m_cameraStruct == null || m_cameraStruct.m_camera == null)
        {
            return Vector3.zero;
        }
        // The world point is put on screen by cam, then that pixel is turned back into a world
        // point by the UI camera; z is dropped so the result lies in the UI plane.
        Vector3 screenPos = cam.WorldToScreenPoint(worldPos);
        Vector3 pos = m_cameraStruct.m_camera.ScreenToWorldPoint(screenPos);
        pos.z = 0;
        return pos;
    }

    public Vector2 TransformScreenSize(int width, int height)
    {
        // Ratio of the UI width to the screen width in pixels, with the divisor at least 1.
        // Example: UI width 1136 on a 2272-pixel screen gives 0.5, so 200×100 pixels becomes
        // 100×50.
        float rate = (float)TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() / Mathf.Max(1, TortaDorWindowMgr.Instance.GetScreenWidth());
        return new Vector2(width * rate, height * rate);
    }

    public float GetTrueWindowWidth()
    {
        return TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
    }

    #endregion

    #region finding parts

    /// <summary>
    /// Searches under m_currentTrans, or under this object's transform while m_currentTrans is not
    /// set.
    /// </summary>
    public Transform GetTrans(string path, string unused = null)
    {
        return GetTrans(m_currentTrans != null ? m_currentTrans : transform, path);
    }

    public Transform GetTrans(string path, bool includeInactive)
    {
        return GetTrans(path);
    }

    /// <summary>
    /// The part at path under root, each path segment searched at any depth. A part the loaded
    /// window lacks is asked of root.Find, which gives it on a window whose prefab is missing.
    /// </summary>
    public Transform GetTrans(Transform root, string path, string unused = null)
    {
        Transform t = TortaDorUITools.GetTrans(root, path);
        // Falls back to Find only when the tool found nothing and both root and path are given; a
        // null root or path returns the tool's result as it is.
        return t != null || root == null || path == null ? t : root.Find(path);
    }

    /// <summary>
    /// The descendants of root whose names contain part, depth first.
    /// </summary>
    public List<Transform> GetTransByContainName(string part, Transform root)
    {
        // Recursion adds a child before its own descendants, so matches come depth first in
        // pre-order. The match is case-sensitive, and an empty part matches every descendant.
        List<Transform> list = new List<Transform>();
        for (int i = 0; root != null && i < root.childCount; i++)
        {
            Transform c = root.GetChild(i);
            if (c.name.Contains(part))
            {
                list.Add(c);
            }
            list.AddRange(GetTransByContainName(part, c));
        }
        return list;
    }

    public string GetParTransName(GameObject go, string parentName)
    {
        return go == null ? "" : TortaDorTools.GetParTransName(go, parentName);
    }

    public static Transform InstantiateAsset(RessType ressType, string ressName)
    {
        GameObject go = ResourceMgr.GetInstantiateAsset(ressType, ressName) as GameObject;
        return go == null ? null : go.transform;
    }

    public void SetParentAndReset(Transform trans, Transform parent)
    {
        TortaDorUITools.SetParent(parent, trans);
    }

    public List<Transform> sortTransChildsByName(Transform trans)
    {
        return TortaDorUITools.sortTransChildsByName(trans);
    }

    #endregion

    #region active and layer

    /// <summary>
    /// Every SetActive form ends in the tool's SetActive and does nothing for null.
    /// </summary>
    public void SetActive(Transform trans, bool active = true)
    {
        if (trans != null)
        {
            TortaDorUITools.SetActive(trans, active);
        }
    }

    public void SetActive(GameObject go, bool active = true)
    {
        if (go != null)
        {
            SetActive(go.transform, active);
        }
    }

    /// <summary>
    /// Resolves path under the window root; a path not found changes nothing.
    /// </summary>
    public void SetActive(string path, bool active)
    {
        SetActive(GetTrans(path), active);
    }

    public void SetAllActive(Transform trans)
    {
        if (trans == null)
        {
            return;
        }
        // Walks the whole subtree depth first, activating each object on the way down.
        trans.gameObject.SetActive(true);
        for (int i = 0; i < trans.childCount; i++)
        {
            SetAllActive(trans.GetChild(i));
        }
    }

    public void SetVisible(Transform trans, bool visible)
    {
        SetActive(trans, visible);
    }

    public void SetButtomActive(Transform trans, bool isActive)
    {
        SetActive(trans, isActive);
        SetClickable(trans, isActive);
    }

    /// <summary>
    /// Shows the child named childName and hides its siblings (or only shows it when hideOthers
    /// is false).
    /// </summary>
    public void ShowChild(Transform trans, List<string> childNames, bool hideOthers = true)
    {
        for (int i = 0; trans != null && i < trans.childCount; i++)
        {
            Transform c = trans.GetChild(i);
            // Names are matched exactly against the list, so several children may be shown at
            // once, including children that share a name.
            if (childNames.Contains(c.name))
            {
                SetActive(c, true);
            }
            else if (hideOthers)
            {
                SetActive(c, false);
            }
        }
    }

    /// <summary>
    /// Every child named exactly childName is shown, not only the first; a null trans changes
    /// nothing.
    /// </summary>
    public void ShowChild(Transform trans, string childName, bool hideOthers = true)
    {
        if (trans == null)
        {
            return;
        }
        for (int i = 0; i < trans.childCount; i++)
        {
            Transform c = trans.GetChild(i);
            if (c.name == childName)
            {
                SetActive(c, true);
            }
            else if (hideOthers)
            {
                SetActive(c, false);
            }
        }
    }

    public void OpenTransDelayTime(Transform trans, float time)
    {
        // Hidden at once and shown after time seconds of scaled game time by a coroutine on this
        // window. Unity stops that coroutine if the window object is deactivated first, and the
        // part then stays hidden.
        SetActive(trans, false);
        StartCoroutine(OpenTransLater(trans, time));
    }

    IEnumerator OpenTransLater(Transform trans, float time)
    {
        yield return new WaitForSeconds(time);
        SetActive(trans, true);
    }

    /// <summary>
    /// Sets the layer on trans and on every descendant, active or not.
    /// </summary>
    public void SetLayer(Transform trans, int layer)
    {
        if (trans == null)
        {
            return;
        }
        trans.gameObject.layer = layer;
        for (int i = 0; i < trans.childCount; i++)
        {
            SetLayer(trans.GetChild(i), layer);
        }
    }

    public void SetChildTransQueue(Transform trans, int queue)
    {
        // Includes inactive renderers. Reading Renderer.material gives each renderer its own
        // material instance, so the queue changes only these renderers and not others that share
        // the asset.
        foreach (Renderer r in trans.GetComponentsInChildren<Renderer>(true))
        {
            if (r.material != null)
            {
                r.material.renderQueue = queue;
            }
        }
    }

    #endregion

    #region labels

    static string FormatText(string text, string[] args)
    {
        // The text comes back unchanged when there are no args, so a text with braces and no args
        // never reaches string.Format.
        if (text == null || args == null || args.Length == 0)
        {
            return text;
        }
        // Example: "{0}/{1}" with "3" and "5" gives "3/5".
        return string.Format(text, args);
    }

    public void SetLabel(Transform trans, string text, params string[] args)
    {
        // A null text becomes the empty string before it reaches the tool.
        TortaDorUITools.SetLabel(trans, FormatText(text, args) ?? "");
    }

    public void SetLabel(UILabel label, string text)
    {
        TortaDorUITools.SetLabel(label, text);
    }

    public T GetComponent<T>(Transform trans) where T : Component
    {
        return trans == null ? null : trans.GetComponent<T>();
    }

    /// <summary>
    /// Any value is shown through ToString, so counts and other numbers pass straight in; null
    /// shows as empty.
    /// </summary>
    public void SetLabel(Transform trans, object value = null)
    {
        SetLabel(trans, value == null ? "" : value.ToString());
    }

    public void SetLabel(string path, string text)
    {
        SetLabel(GetTrans(path), text);
    }

    public void SetLabel(string path, int textId, params string[] args)
    {
        // The id is looked up with TextData.GetText and then filled with args the same way as a
        // plain text.
        SetLabel(GetTrans(path), FormatText(TextData.GetText(textId), args));
    }

    public void SetLabelVN(string path, int textId, bool force = false, params string[] args)
    {
        SetLabel(path, textId, args);
    }

    public void SetLabelVN(Transform trans, string text, bool force = false, params string[] args)
    {
        SetLabel(trans, text, args);
    }

    public void SetLabelVN(Transform trans, int textId, bool force = false, params string[] args)
    {
        SetLabel(trans, FormatText(TextData.GetText(textId), args));
    }

    public void SetLabelForce(string path, int textId, bool force = false, params string[] args)
    {
        SetLabel(path, textId, args);
    }

    public void SetLabelForce(Transform trans, string text, bool force = false, params string[] args)
    {
        SetLabel(trans, text, args);
    }

    public void SetLabelSelfActive(Transform trans, string text)
    {
        // Hidden when the text is null or empty, shown otherwise; the label is written either way.
        SetActive(trans, !string.IsNullOrEmpty(text));
        SetLabel(trans, text);
    }

    public void SetArabicLabel(Transform trans, bool isArabic)
    {
        UILabel label = trans == null ? null : trans.GetComponent<UILabel>();
        // With isArabic, the label's current text is passed through the tool's SetLabel again;
        // otherwise nothing changes.
        if (label != null && isArabic)
        {
            TortaDorUITools.SetLabel(trans, label.text);
        }
    }

    public void SetTweenLabel(Transform trans, string text, bool playTween = true, bool resetTween = false)
    {
        SetLabel(trans, text);
        if (playTween)
        {
            // Plays forward only the tweens on the label object itself, not those on its children.
            PlayTweensSelf(trans, true);
        }
    }

    public static void SetLabelGradient(Transform trans, Color top, Color bottom)
    {
        UILabel label = trans == null ? null : trans.GetComponent<UILabel>();
        if (label != null)
        {
            label.applyGradient = true;
            label.gradientTop = top;
            label.gradientBottom = bottom;
        }
    }

    public Vector2 GetLableSize(Transform trans)
    {
        UILabel label = trans == null ? null : trans.GetComponent<UILabel>();
        // printedSize is the size of the text as laid out; zero when there is no label.
        return label == null ? Vector2.zero : label.printedSize;
    }

    public void AddInputChangeSetLable(Transform trans)
    {
        AddInputChangeDelegate(trans, null);
    }

    public void AddInputChangeDelegate(Transform trans, Action<string> onChange)
    {
        UIInput input = trans == null ? null : trans.GetComponent<UIInput>();
        if (input == null)
        {
            return;
        }
        // The handler reads input.value on each change and hands it to onChange. Every call adds
        // one more handler, and with a null onChange the added handler calls nothing.
        EventDelegate.Add(input.onChange, delegate
        {
            if (onChange != null)
            {
                onChange(input.value);
            }
        });
    }

    public void SetInputStartLabel(Transform trans, string text)
    {
        UIInput input = trans == null ? null : trans.GetComponent<UIInput>();
        if (input != null)
        {
            input.value = text;
        }
    }

    public string RemoveColorStr(string str)
    {
        // Strips NGUI colour codes, meaning six hex digits in brackets and the closing [-].
        // Example: "[ff0000]5[-] left" gives "5 left"; other bracket codes such as [b] stay.
        return string.IsNullOrEmpty(str) ? str : System.Text.RegularExpressions.Regex.Replace(str, @"\[[0-9a-fA-F]{6}\]|\[-\]", "");
    }

    public string RemoveColorStr_New(string str)
    {
        return RemoveColorStr(str);
    }

    #endregion

    #region sprites and widgets

    public void SetSprite(Transform trans, string spriteName)
    {
        if (trans != null)
        {
            TortaDorUITools.SetSprite(trans, spriteName);
        }
    }

    public void SetSpriteFromSelfAtlas(Transform trans, string spriteName)
    {
        SetSprite(trans, spriteName);
    }

    public void LoadIcon(Transform trans, string iconName)
    {
        TortaDorUITools.LoadIcon(trans, iconName);
    }

    public void setSmallIcon(Transform trans, string iconName)
    {
        SetSprite(trans, iconName);
    }

    public void SetMWPartIcon(Transform trans, string iconName)
    {
        SetSprite(trans, iconName);
    }

    public void ResetMWPartIcon(Transform trans)
    {
        SetSprite(trans, "");
    }

    public void SetFillSprite(Transform trans, float amount)
    {
        TortaDorUITools.SetFillSprite(trans, amount);
    }

    public void SetSlider(Transform trans, float value)
    {
        UISlider slider = trans == null ? null : trans.GetComponent<UISlider>();
        if (slider != null)
        {
            slider.value = value;
        }
    }

    public void SetTexture(Transform trans, string texName)
    {
        // Loads the texture by name as a UI texture asset; when nothing loads as a Texture, the
        // UITexture is set to null.
        SetTexture(trans, ResourceMgr.GetInstantiateAsset(RessType.RT_UITexture2D, texName) as Texture);
    }

    public void SetTexture(Transform trans, Texture tex, bool makePixelPerfect = false)
    {
        UITexture ut = trans == null ? null : trans.GetComponent<UITexture>();
        if (ut != null)
        {
            ut.mainTexture = tex;
        }
    }

    public void SetColor(Transform trans, Color color)
    {
        TortaDorUITools.SetWidgetColor(trans, color);
    }

    public Color GetColor(float r, float g, float b)
    {
        // Takes 0–255 channel values: (255, 128, 0) gives about (1, 0.5, 0) with alpha 1.
        return new Color(r / 255f, g / 255f, b / 255f);
    }

    public void SetIconColor(Transform trans, int color)
    {
        TortaDorUITools.SetIconColor(trans, color);
    }

    public void SetMWPartColor(Transform trans, int color)
    {
        SetIconColor(trans, color);
    }

    public void SetMWPartColor(Transform trans, GemColor color)
    {
        // The GemColor goes to the same icon colour helper as its int value.
        SetIconColor(trans, (int)color);
    }

    public void SetFxColor(Transform trans, int quality)
    {
        SetIconColor(trans, quality);
    }

    public void SetGemColor(Transform trans, int color, ResItem item)
    {
        TortaDorUITools.SetGemColor(trans, color, item);
    }

    public void ResetSpriteSize(Transform trans, int size)
    {
        ResetSpriteSize(trans, new Vector2(size, size));
    }

    public void ResetSpriteSize(Transform trans, Vector2 size)
    {
        UIWidget w = trans == null ? null : trans.GetComponent<UIWidget>();
        if (w != null)
        {
            // Fractions are cut off by the int cast: 99.9 gives 99.
            w.width = (int)size.x;
            w.height = (int)size.y;
        }
    }

    /// <summary>
    /// Grey (and not clickable) when isGray; the widget colours are dimmed.
    /// </summary>
    public void SetGray(UIWidget widget, bool isGray = true)
    {
        if (widget != null)
        {
            // Greys only the widget's own object, with includeChildren false, and passes true for
            // isButtonEnable.
            SetGray(widget.transform, isGray, true, false);
        }
    }

    public void SetGray(Transform trans, bool isGray = true, bool isButtonEnable = true, bool includeChildren = true)
    {
        TortaDorUITools.SetGray(trans, isGray, isButtonEnable, includeChildren);
    }

    public bool IsGray(Transform trans)
    {
        UIWidget w = trans == null ? null : trans.GetComponent<UIWidget>();
        // Only a widget whose colour is exactly Color.gray counts, so grey set any other way reads
        // false.
        return w != null && w.color == Color.gray;
    }

    public void SetBlack(Transform trans, bool isBlack)
    {
        SetColor(trans, isBlack ? Color.black : Color.white);
    }

    public void SetClickable(Transform trans, bool clickable)
    {
        if (trans == null)
        {
            return;
        }
        // Clicks are turned on or off through the object's Collider only; an object without one is
        // left as it is.
        Collider col = trans.GetComponent<Collider>();
        if (col != null)
        {
            col.enabled = clickable;
        }
    }

    public void SetTransBoxColider(Transform trans, bool isEnable)
    {
        SetClickable(trans, isEnable);
    }

    public void Settouched(Transform trans, bool touched = true)
    {
        SetClickable(trans, touched);
    }

    public void SetUntouched(Transform trans, bool untouched = true)
    {
        // untouched true disables the collider, the reverse of Settouched.
        SetClickable(trans, !untouched);
    }

    public void SetRedPoint(Transform trans, bool show)
    {
        SetActive(GetTrans(trans, "redPoint"), show);
    }

    public void SetMiddle(Transform trans, Vector2 offset, int axis)
    {
        if (trans == null)
        {
            return;
        }
        Vector3 p = trans.localPosition;
        // Axis 0 sets x to offset.x and moves y by offset.y; any other axis moves x by offset.x
        // and sets y to offset.y. Example: position (10, 20) with offset (5, 3) and axis 0 gives
        // (5, 23).
        trans.localPosition = axis == 0 ? new Vector3(offset.x, p.y + offset.y, p.z) : new Vector3(p.x + offset.x, offset.y, p.z);
    }

    public Vector4 GetBoardDistance(Transform trans)
    {
        UIWidget w = trans == null ? null : trans.GetComponent<UIWidget>();
        if (w == null)
        {
            return Vector4.zero;
        }
        // Gaps from the widget's edges to the screen edges as (left, top, right, bottom), with a
        // fixed half height of 320 and the widget's local position taken as relative to the screen
        // centre. Example: half width 568 and a 100×50 widget at (0, 0) give (518, 295, 518, 295).
        float halfW = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() / 2f;
        float halfH = 320f;
        Vector3 p = trans.localPosition;
        return new Vector4(halfW + p.x - w.width / 2f, halfH - p.y - w.height / 2f, halfW - p.x - w.width / 2f, halfH + p.y - w.height / 2f);
    }

    /// <summary>
    /// The corners of a widget in relativeTo's space (the widget's own when null), as
    /// (left, top, right, bottom).
    /// </summary>
    public static Vector4 GetWidgetBounds(UIWidget widget, Transform relativeTo)
    {
        Transform t = widget.transform;
        // The widget's position is treated as its centre; with relativeTo null that centre is
        // zero. Example: a 100×40 widget centred at (10, 0) in relativeTo gives (-40, 20, 60,
        // -20).
        Vector3 p = relativeTo == null ? Vector3.zero : relativeTo.InverseTransformPoint(t.position);
        float w = widget.width, h = widget.height;
        return new Vector4(p.x - w / 2, p.y + h / 2, p.x + w / 2, p.y - h / 2);
    }

    /// <summary>
    /// Stretches bg round the content widget, leaving border (left, top, right, bottom).
    /// </summary>
    public static void AutoSetBgScale(Transform bg, Transform content, Vector4 border, bool keepWidth = true)
    {
        UIWidget b = bg == null ? null : bg.GetComponent<UIWidget>();
        UIWidget c = content == null ? null : content.GetComponent<UIWidget>();
        if (b == null || c == null)
        {
            return;
        }
        // With keepWidth, the default, only the height changes. Example: content 200×60 with
        // border (10, 8, 10, 12) gives height 80, and without keepWidth also width 220.
        if (!keepWidth)
        {
            b.width = (int)(c.width + border.x + border.z);
        }
        b.height = (int)(c.height + border.y + border.w);
    }

    public float FloatInLimit(float val, float minVal, float maxVal)
    {
        return Mathf.Clamp(val, minVal, maxVal);
    }

    #endregion

    #region scale and layout

    public Vector3 SelfAdaptScale(Transform trans, AdaptType left = AdaptType.none, AdaptType right = AdaptType.none, AdaptType top = AdaptType.none, AdaptType bottom = AdaptType.none)
    {
        // Returns trans's current local scale, or one for null; nothing is changed.
        return trans == null ? Vector3.one : trans.localScale;
    }

    public void SelfAdaptItem(Transform trans, int width)
    {
        UIWidget w = trans == null ? null : trans.GetComponent<UIWidget>();
        if (w != null)
        {
            w.width = width;
        }
    }

    /// <summary>
    /// Lays the active children of trans in a row from startX, step apart.
    /// </summary>
    public void AdaptChildPosition(Transform trans, int startX, int step, int y)
    {
        // int.MaxValue per row keeps every child on one line, so the line step of 0 never applies.
        AdaptChildPositionLimitMaxNum(trans, startX, step, y, int.MaxValue, 0);
    }

    public void AdaptChildPositionLimitMaxNum(Transform trans, int startX, int step, int y, int maxNum, int lineStep)
    {
        int n = 0;
        for (int i = 0; i < trans.childCount; i++)
        {
            Transform c = trans.GetChild(i);
            if (!c.gameObject.activeSelf)
            {
                continue;
            }
            // n counts active children only, so hidden ones leave no gap, and each row holds
            // maxNum. Example: startX 0, step 100, y 0, maxNum 3, lineStep 80 put the fifth active
            // child (n 4) at (100, -80).
            c.localPosition = new Vector3(startX + (n % maxNum) * step, y - (n / maxNum) * lineStep, 0);
            n++;
        }
    }

    public static void AutoSizeParticle(GameObject go, float scale)
    {
        if (go == null)
        {
            return;
        }
        Vector3 size;
        // The first call records the current scale as the base, and later calls scale that base: 2
        // then 3 gives three times the first size, not six.
        if (!ms_fxSizeDic.TryGetValue(go, out size))
        {
            size = go.transform.localScale;
            ms_fxSizeDic[go] = size;
        }
        go.transform.localScale = size * scale;
    }

    public void ScaleParticle(GameObject go, Vector3 scale)
    {
        go.transform.localScale = scale;
    }

    /// <summary>
    /// After clearing, the next AutoSizeParticle takes each effect's present scale as its new base.
    /// </summary>
    public static void ClearFXSizeDic()
    {
        ms_fxSizeDic.Clear();
    }

    #endregion

    #region tweens

    public void PlayTweensInChildren(Transform trans, bool forward = true)
    {
        if (trans == null)
        {
            return;
        }
        // Includes tweens on trans itself and on inactive children.
        foreach (UITweener t in trans.GetComponentsInChildren<UITweener>(true))
        {
            t.Play(forward);
        }
    }

    public void PlayTweensSelf(Transform trans, bool forward)
    {
        if (trans == null)
        {
            return;
        }
        // Only the tweens on trans itself, not on its children.
        foreach (UITweener t in trans.GetComponents<UITweener>())
        {
            t.Play(forward);
        }
    }

    public void PlayAndStopTweens(Transform trans, bool play)
    {
        foreach (UITweener t in trans.GetComponentsInChildren<UITweener>(true))
        {
            // Playing restarts every tween from its start; stopping only disables them where they
            // stand, without a reset.
            if (play)
            {
                t.ResetToBeginning();
                t.PlayForward();
            }
            else
            {
                t.enabled = false;
            }
        }
    }

    public void PlayTweenAnim(Transform trans)
    {
        PlayTweensInChildren(trans, true);
    }

    public void ResetTweenAnim(Transform trans)
    {
        foreach (UITweener t in trans.GetComponentsInChildren<UITweener>(true))
        {
            t.ResetToBeginning();
        }
    }

    public void EnableTween(Transform trans, bool enable)
    {
        foreach (UITweener t in trans.GetComponents<UITweener>())
        {
            t.enabled = enable;
        }
    }

    public void PlayTweenAlpha(Transform trans, float from, float to, double duration)
    {
        // TweenAlpha.Begin sets the target and duration; from is set after it, so the fade starts
        // at from and not at the current alpha.
        TweenAlpha.Begin(trans.gameObject, (float)duration, to).from = from;
    }

    public void SetDesAndPlayTweenRotation(Transform trans, Vector3 to)
    {
        TweenRotation tr = trans.GetComponent<TweenRotation>();
        if (tr != null)
        {
            // Starts from the current angles each time, so repeated calls turn from wherever the
            // last one left off.
            tr.from = trans.localEulerAngles;
            tr.to = to;
            tr.ResetToBeginning();
            tr.PlayForward();
        }
    }

    /// <summary>
    /// Shows each text on a copy of the first child of root, one after another, then calls cb.
    /// </summary>
    public void ShowAttLabelFly(Transform root, List<string> texts, FLYFINFUNC cb = null)
    {
        if (root != null && root.childCount > 0 && texts != null)
        {
            // The first child is the template. Each copy is shown, labelled, tweened and destroyed
            // after one second, all in this frame, so the texts run together and cb runs before
            // any of them ends.
            Transform model = root.GetChild(0);
            foreach (string text in texts)
            {
                GameObject go = (GameObject)Instantiate(model.gameObject);
                go.transform.parent = root;
                SetActive(go.transform, true);
                SetLabel(go.transform, text);
                PlayTweensInChildren(go.transform, true);
                Destroy(go, 1f);
            }
        }
        // cb runs even when nothing was shown, as with a null root, no template child or null
        // texts.
        if (cb != null)
        {
            cb();
        }
    }

    public void ShowAttLabelFly(Transform root, string[] texts, FLYFINFUNC cb = null)
    {
        ShowAttLabelFly(root, new List<string>(texts), cb);
    }

    public void ShowAttLabelFlyForLua(Transform root, FLYFINFUNC cb)
    {
        // An empty list shows nothing, so this only runs cb.
        ShowAttLabelFly(root, new List<string>(), cb);
    }

    #endregion

    #region clicks

    protected virtual void HandleWidgetClick(GameObject gb)
    {
        // An override that does not call the base loses this helpBtn handling.
        if (gb != null && gb.name == "helpBtn")
        {
            ShowHelpInfoWindow();
        }
    }

    protected virtual void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
    }

    protected virtual void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
    }

    /// <summary>
    /// False for a second click on the same button less than CLICK_INTERVAL after the first;
    /// is_refreshTime false neither takes the click nor is refused by the one taken, so a base
    /// window's check (the top bar's) passes the tap its subclass took.
    /// </summary>
    protected virtual bool CheckBtnCanClick(GameObject go, bool is_refreshTime = true)
    {
        if (go == null)
        {
            return false;
        }
        // realtimeSinceStartup keeps counting while the game is paused or time-scaled.
        float now = Time.realtimeSinceStartup;
        // The now >= last test means a clock reading below the stored time never refuses. Example:
        // the same button at 10.0 s and 10.2 s is refused the second time.
        if (is_refreshTime && go == ms_lastClickObj && now - ms_lastClickTime < CLICK_INTERVAL && now >= ms_lastClickTime)
        {
            return false;
        }
        // A mutex widget is refused from its second click in an opening onward, even after the
        // interval; m_clickedMutexList is cleared only when the window opens.
        if (m_mutexWidgetList.Contains(go))
        {
            if (m_clickedMutexList.Contains(go))
            {
                return false;
            }
            m_clickedMutexList.Add(go);
        }
        if (is_refreshTime)
        {
            // A refused click does not restart the interval: clicks at 10.0, 10.2 and 10.31 s give
            // pass, refuse, pass.
            ms_lastClickTime = now;
            ms_lastClickObj = go;
        }
        return true;
    }

    protected bool CheckBtnCanClick(GameObject go, bool _playSound, bool is_refreshTime = true)
    {
        bool can = CheckBtnCanClick(go, is_refreshTime);
        if (can && _playSound)
        {
            // The click sound plays only for an accepted click.
            PlayUISound(EnumUISounds.ES_NormalClick);
        }
        return can;
    }

    /// <summary>
    /// A game pad press on button m_btnName of this window acts as a click on it.
    /// </summary>
    protected void HandleInputController(InputControllerSys.OperateItem item)
    {
        // The button is found by name under the window root and handled as a plain click, without
        // the double-click check.
        Transform btn = item == null ? null : GetTrans(item.m_btnName);
        if (btn != null)
        {
            HandleWidgetClick(btn.gameObject);
        }
    }

    public bool CheckBtnCanClickForLua(GameObject go, bool isPlayEffe)
    {
        // isPlayEffe chooses whether the click sound plays; this check always updates the shared
        // click record.
        return CheckBtnCanClick(go, isPlayEffe, true);
    }

    public static bool ClickPointInCollider(string name)
    {
        // Compares only the hovered object's name, so any object with that name counts.
        return UICamera.hoveredObject != null && UICamera.hoveredObject.name == name;
    }

    /// <summary>
    /// The widget at path takes one click per opening of the window.
    /// </summary>
    public void AddMutexWidget(string path)
    {
        Transform t = GetTrans(path);
        // The path is resolved when added; a path not found is ignored, and the same object is
        // registered once.
        if (t != null && !m_mutexWidgetList.Contains(t.gameObject))
        {
            m_mutexWidgetList.Add(t.gameObject);
        }
    }

    public void InitInvisibleBtn(Transform trans, bool showOthers)
    {
        SetActive(GetTrans(trans, "open"), showOthers);
        SetActive(GetTrans(trans, "close"), !showOthers);
    }

    /// <summary>
    /// Tells the new player guide that the button it waits for was clicked.
    /// </summary>
    public void TriggerNewPlayerGuideBtn(string btnName)
    {
        // Needs both the name match and the guide's ClickButton condition; the window enum's name
        // goes with the click as text.
        if (m_needClickBtnName == btnName && NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ClickButton))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ClickButton, btnName, m_currentWindowEnum.ToString());
        }
    }

    public void TriggerNewPlayerGuideUIWindow()
    {
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.UIWindow))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.UIWindow, "1", m_currentWindowEnum.ToString(), m_luaWindowName);
        }
    }

    #endregion

    public void AddEvent(EEventType eventId, object param1 = null, object param2 = null)
    {
        EventSys.Instance.AddEvent(eventId, param1, param2);
    }

    #region sounds

    public void PlayUISound(EnumUISounds sound)
    {
        SoundManager.instance.PlaySounds(sound);
    }

    public void PlayUISound(EnumCommonSounds sound)
    {
        SoundManager.instance.PlaySounds(sound);
    }

    public void PlayUISound(EnumFightCommonSounds sound)
    {
        SoundManager.instance.PlaySounds(sound);
    }

    public void PlayerDelayUISound(EnumUISounds sound)
    {
        SoundManager.instance.PlayDelaySounds(sound);
    }

    #endregion

    #region tips and other windows

    /// <summary>
    /// Shows msg in the floating tip window.
    /// </summary>
    public static void ShowTips(string msg = "")
    {
        // The message is handed over through a static field that the tip window reads, set before
        // the window is asked to open.
        HandleErrTipsWindow.m_contentStr = msg;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
    }

    public static void ShowTips(int textId)
    {
        ShowTips(TextData.GetText(textId));
    }

    public static void GenTipsIndependently(string msg)
    {
        ShowTips(msg);
    }

    public static void ShowRewardWindow(string title, string content)
    {
        // Title and content are handed over the same way, through static fields of the error
        // window.
        HandleErrorWindow.m_titleStr = title;
        HandleErrorWindow.m_contentStr = content;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0);
    }

    protected virtual void ShowHelpInfoWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true, 0);
    }

    public void ShowResGuideWindow(int resId)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ResourceGuide_ui_window, true, resId);
    }

    public void ShowActRewardWindow(int chanlType, int colatend)
    {
        // chanlType becomes the state the window opens with.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.act_pop_ui_window, true, chanlType);
    }

    public void SwitchPlayerItemWindow(PlayerWindowSwitchType type)
    {
        // The switch type becomes the state the weapon window opens with.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, (int)type);
    }

    /// <summary>
    /// Another window opened or closed over this one: the joystick is hidden meanwhile, unless
    /// CheckNeedHideJoy lists that window as one the joystick stays under.
    /// </summary>
    public void HandleWindowOpen(bool open, TortaDorWindowEnum windowEnum, string luaWindowName)
    {
        // With the base CheckNeedHideJoy always false, every opening of another window hides the
        // joystick and every closing shows it again, whatever state it had before.
        if (!CheckNeedHideJoy(windowEnum, luaWindowName))
        {
            SetActive(GetTrans("joystick"), !open);
        }
    }

    /// <summary>
    /// A tab window of the role window opening opens the role window too, on tab type.
    /// </summary>
    public void CheckRoleBaseOpen(bool open, int type)
    {
        // A role window that is already open is left as it is, so its tab is not switched to type.
        if (open && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.role_base_ui_window))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.role_base_ui_window, true, type);
        }
    }

    /// <summary>
    /// A currency that is short: the guide window for it, the charge window for diamonds.
    /// </summary>
    public static void HandleDiamondNotEngough()
    {
        DiamondChargeWindow.OpenDiamondChargeWindow();
    }

    public static void HandleCoinNotEngough()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window, true, 0);
    }

    /// <summary>
    /// The stamina purchase, as the windows' own HandleAddWood opens it: the not-enough window for
    /// stamina (100010) opens BuyDiamond_ui_window.
    /// </summary>
    public void HandleAddWood()
    {
        // The lack item id goes to the not-enough window as its open state.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, (int)CMoneyNotEnoughSys.LackItemIds.physical_power);
    }

    void ShowResGuideByConst(EnumConstants ec)
    {
        // The constant's value is cast to an int resource id and opens the resource guide on it.
        ShowResGuideWindow((int)ConstantsData.GetValue(ec));
    }

    public void HandleArenaCoinNotEnough() { ShowResGuideByConst(EnumConstants.EC_ArenaCoinID); }

    public void HandleExceptionCoinNotEnough() { ShowResGuideByConst(EnumConstants.EC_ExpeditionCoinID); }

    public void HandleGuildMedalNotEnough() { ShowResGuideByConst(EnumConstants.EC_GuildMedalID); }

    public void HandlePetalNotEnough() { ShowResGuideByConst(EnumConstants.EC_Petal); }

    public void HandleZhuanpanJifenNotEnough() { ShowResGuideByConst(EnumConstants.EC_ZhuanpanJifen); }

    public void HandleRTPvpRongYuNotEnough() { ShowResGuideByConst(EnumConstants.EC_RTPvpServer); }

    public void HandleRTPvp1V1LadderNotEnough() { ShowResGuideByConst(EnumConstants.EC_RTPvp1V1Server); }

    public void HandleCardMeterialCurrencyNotEnough() { ShowResGuideByConst(EnumConstants.EC_CardMeterialCurrency); }

    public void HandleDuoBaoJifenNotEnough() { ShowResGuideByConst(EnumConstants.EC_DuoBaoJiFen); }

    public bool CheckResIsLack(int resId, int needNum)
    {
        // A missing bag entry counts as lacking, even when needNum is 0.
        BagItem item = PackSys.CreateInstance().GetItemByID(resId);
        return item == null || item.num < needNum;
    }

    public static bool CheckHasOpen(EnumFunctionID id)
    {
        // Open once the account level reaches the function's condition level; an equal level
        // counts as open.
        return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(id);
    }

    public static bool CheckHasOpenID(int id)
    {
        return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(id);
    }

    /// <summary>
    /// A way's destination by its completeType, opened as the game opens it elsewhere: 1 the charge page (recharge),
    /// 27 the guild's boxes (the treasure tower), 28 the guild shop; other types open nothing.
    /// </summary>
    public void GoAhead(int completeType, int param1 = 0, int param2 = 0, bool closeSelf = true)
    {
        CDebug.Log("GoAhead " + completeType + " " + param1 + " " + param2);
        if (completeType == 1)
        {
            DiamondChargeWindow.OpenDiamondChargeWindow();
        }
        else if (completeType == 27 || completeType == 28)
        {
            GuildSys.Instance.ShowGuildMenuItemWindow(completeType == 27 ? GuildMenuType.TreasureTower : GuildMenuType.Shop);
        }
        // The window closes itself with CLOSE_STATE after any type, even one that opened nothing,
        // unless closeSelf is false.
        if (closeSelf)
        {
            InitWindow(false, CLOSE_STATE);
        }
    }

    #endregion

    #region net

    public static void SendNetRequest(CS_CMD cmd, CSPackageBody body, NetMsgCallBack callBack = null, NetMsgFailCallBack failCallBack = null, bool isWaiting = true, bool bressMsg = false, bool useFailOption = true)
    {
        // The flags reach CNetSys in its own order: the op slot is null and useFailOption goes
        // last.
        CNetSys.Instance.SendNetMsg(cmd, body, callBack, failCallBack, isWaiting, bressMsg, null, useFailOption);
    }

    public static void SendNetRequest_op(CS_CMD cmd, CSPackageBody body, NetMsgCallBack callBack, NetMsgFailCallBack failCallBack, bool useSendOpton, bool delaySend, bool useFailOption, CNetSendOption op)
    {
        // useSendOpton and delaySend take the places of isWaiting and bressMsg in the same CNetSys
        // call.
        CNetSys.Instance.SendNetMsg(cmd, body, callBack, failCallBack, useSendOpton, delaySend, op, useFailOption);
    }

    /// <summary>
    /// As SendNetRequest, but a failure hands the reply's error code to failCallBack.
    /// </summary>
    public static void SendNetRequest_GetCode(CS_CMD cmd, CSPackageBody body, NetMsgCallBack callBack, NetMsgSPCallBackLua failCallBack = null, bool canAbandon = true, bool is_cbk_after_error_window = false, bool needPopErrWindow = true)
    {
        NetMsgSpecialFailCallBack fail = null;
        if (failCallBack != null)
        {
            // Wrapped so failCallBack receives only msg.head.errno; with no callback, null is
            // passed.
            fail = msg => failCallBack(msg.head.errno);
        }
        // Passes true for is_special_cbk, the slot that NetRequest leaves to its caller.
        CNetSys.Instance.SendNetMsg(cmd, body, callBack, true, fail, canAbandon, is_cbk_after_error_window, null, needPopErrWindow);
    }

    /// <summary>
    /// Closes the blocking wait window.
    /// </summary>
    public static void CloseModalPanle()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
    }

    public static void NetRequest(CS_CMD cmd, CSPackageBody body, NetMsgCallBack callBack, bool is_special_cbk, NetMsgSpecialFailCallBack failCallBack, bool canAbandon = true, bool is_cbk_after_error_window = false, CNetSendOption op = null, bool needPopErrWindow = true)
    {
        // Passes every argument straight through, so this is the form that sets all of them.
        CNetSys.Instance.SendNetMsg(cmd, body, callBack, is_special_cbk, failCallBack, canAbandon, is_cbk_after_error_window, op, needPopErrWindow);
    }

    #endregion

    #region quality and text

    public static string GetqulityColor(int quality)
    {
        // Quality 1 picks the first colour; values below 1 clamp to white and above 6 to red.
        // Example: 4 gives purple.
        return m_qualityColor[Mathf.Clamp(quality - 1, 0, m_qualityColor.Length - 1)];
    }

    public static string GetqulityColorText(int quality)
    {
        // Trims the brackets, so quality 2 gives "3fd93f".
        return GetqulityColor(quality).Trim('[', ']');
    }

    public static string GetQualityColorByQuality(int quality)
    {
        return GetqulityColor(quality);
    }

    public static Vector2 GetQualityByAdvLevel(int advLevel)
    {
        return TortaDorUITools.GetQualityByAdvLevel(advLevel);
    }

    public string GetStrColor(int rank)
    {
        // Rank 1 gives quality 5 (orange), 2 purple and 3 blue, and ranks above 3 white. Rank 0 or
        // less gives 6 or more, which clamps to red.
        return GetqulityColor(rank <= 3 ? 6 - rank : 1);
    }

    /// <summary>
    /// The frame sprite of a quality, named "quality_N".
    /// </summary>
    public void SetQulity(Transform trans, int quality)
    {
        TortaDorUITools.SetQulity(trans, quality);
    }

    public void SetItemQulity(Transform trans, ResItem item)
    {
        TortaDorUITools.SetItemQulity(trans, item);
    }

    public void SetItemOwnLable(Transform trans, int num)
    {
        SetLabel(trans, num);
    }

    public void SetPrice(Transform trans, int price, int haveNum)
    {
        // The price turns red only when the amount held is below it.
        SetLabel(trans, (haveNum < price ? "[ff0000]" : "") + price);
    }

    public string GetShowNumber(int num)
    {
        return GetShowNumberByLong(num);
    }

    /// <summary>
    /// Large numbers in thousands ("12K") from 100000 on.
    /// </summary>
    public string GetShowNumberByLong(long num)
    {
        // Divides by 1000 with integer truncation from 100000 on: 99999 shows as 99999 and 123456
        // as "123K".
        return num >= 100000 ? (num / 1000) + "K" : num.ToString();
    }

    public string GetShowNumberDetail(int num)
    {
        // N0 groups thousands by the current culture with no decimals: 1234567 gives "1,234,567"
        // under an English culture.
        return num.ToString("N0");
    }

    public string GetCardStar(int star)
    {
        // A star count of zero or less gives an empty string.
        return new string('*', Mathf.Max(0, star));
    }

    public static string GetEquipStarText(int star)
    {
        return new string('*', Mathf.Max(0, star));
    }

    /// <summary>
    /// Stars 1 to 5 of a pet or mount level: every five levels the stars start again one sprite
    /// tier up ("ico_fujiang_star1", "ico_fujiang_star2", ...), the stars not yet reached keeping
    /// the tier below.
    /// </summary>
    public Dictionary<int, StarShow> GetPetStarLevel(int level)
    {
        Dictionary<int, StarShow> dic = new Dictionary<int, StarShow>();
        // Example, level 7: tier 1 and count 2, so stars 1–2 use "ico_fujiang_star2" and stars 3–5
        // "ico_fujiang_star1". Level 5: tier 0 and count 5, so all five use star1. Level 0 or
        // less: nothing is shown and each sprite name ends in 0.
        int tier = level > 0 ? (level - 1) / 5 : 0;
        int count = level > 0 ? (level - 1) % 5 + 1 : 0;
        for (int i = 1; i <= 5; i++)
        {
            bool reached = i <= count;
            // Keys run 1 to 5; a star past count is shown only from the second tier on, with the
            // sprite one tier below the reached stars.
            dic[i] = new StarShow(reached || tier > 0, "ico_fujiang_star" + (reached ? tier + 1 : tier));
        }
        return dic;
    }

    public void SetStar(Transform starRoot, Transform starModel, int star)
    {
        TortaDorUITools.SetStar(starRoot, starModel, star);
    }

    public static string GetItemTypeText(ITEM_TYPE type)
    {
        return type.ToString();
    }

    public static string GetEquipTypeText(EquipPos pos, EquipWeaponType type)
    {
        return pos.ToString();
    }

    public string GetTimeStrByStamp(int time, int type)
    {
        // time is Unix seconds shown in the device's local time zone. Type 0 gives the date with
        // hours and minutes; any other type gives the clock time with seconds. Example: 3600 with
        // type 1 gives 01:00:00 in a UTC zone.
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(time).ToLocalTime();
        return type == 0 ? dt.ToString("yyyy-MM-dd HH:mm") : dt.ToString("HH:mm:ss");
    }

    public string timeNumberToChinese(string time)
    {
        return time;
    }

    public static string GetServerName()
    {
        // getCurZoneNode is read twice; the result is empty when there is no current zone.
        return CNetSys.Instance.getCurZoneNode() == null ? "" : CNetSys.Instance.getCurZoneNode().name;
    }

    public string GetFormatGuildNameStr()
    {
        return GuildSys.Instance.GetGuildName();
    }

    public bool HasIcon1(int id)
    {
        return false;
    }

    public int GetChapterHard(int difficult)
    {
        return difficult;
    }

    #endregion

    #region item, card and model frames

    /// <summary>
    /// Fills an item frame: a click on it opens the tooltip window for the item, placed by the
    /// frame (and its scroll view). isClear (an empty slot) or no object takes the click away.
    /// </summary>
    CToolTipsItem InitToolTips(Transform trans, TipsEnum type, object ob, bool isClear, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null)
    {
        CToolTipsItem tip = new CToolTipsItem();
        tip.m_itemTips = type;
        tip.m_ob = ob;
        tip.m_showTrans = trans;
        tip.m_scrollView = sv;
        tip.m_limitScrollview = lsv;
        // An EquipData gives its table row and strengthen level, and a ResItem gives only the row
        // with level 0. Any other object leaves name, icon and quality unset.
        ResItem res = ob is EquipData ? ((EquipData)ob).m_tableData : ob as ResItem;
        if (res != null)
        {
            tip.m_name = res.name;
            tip.m_icon = res.icon;
            tip.m_quility = res.quality;
            tip.m_level = ob is EquipData ? ((EquipData)ob).m_strengthLv : 0;
        }
        if (trans != null)
        {
            // The handler replaces any earlier onClick on the frame and is cleared for an empty
            // slot or a null object. It holds this tip, so changes callers make to the returned
            // tip, as the wing and pet equip helpers do, show in the tooltip.
            UIEventListener.Get(trans.gameObject).onClick = isClear || ob == null ? null : (UIEventListener.VoidDelegate)delegate(GameObject go)
            {
                // The item goes to CItemTipMgr before the tooltip window opens.
                CItemTipMgr.Instance.SetToolTipsItem(tip);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ToolTips_ui_window, true, 0);
            };
        }
        return tip;
    }

    public void InitToolShowItem(Transform trans, object item = null, bool isClear = false, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null)
    {
        // Icon and quality frame are filled only for a ResItem; the click is set up for any
        // object.
        ResItem res = item as ResItem;
        if (res != null)
        {
            LoadIcon(GetTrans(trans, "icon"), res.icon);
            SetItemQulity(GetTrans(trans, "quality"), res);
        }
        InitToolTips(trans, TipsEnum.TE_Item, item, isClear, sv, lsv);
    }

    public void InitToolShowItemClick(Transform trans, object item, object equip = null, bool isClear = false, TortaDorScollView sv = null, TipsEnum type = TipsEnum.TE_Item, TortaDorLimitScrollView lsv = null)
    {
        InitToolShowItem(trans, item, isClear, sv, lsv);
    }

    public void InitToolShowItemClick(Transform trans, object item, bool isClear, TortaDorScollView sv, TortaDorLimitScrollView lsv)
    {
        InitToolShowItem(trans, item, isClear, sv, lsv);
    }

    public void InitToolShowItemForLua(Transform trans, ResItem item, bool isClear, TortaDorLimitScrollView lsv) { InitToolShowItem(trans, item, isClear, null, lsv); }

    public void InitToolShowItemForLua(Transform trans, ResItem item, bool isClear, TortaDorScollView sv) { InitToolShowItem(trans, item, isClear, sv); }

    public void InitToolShowItemForLua1(Transform trans, ResItem item, bool isClear) { InitToolShowItem(trans, item, isClear); }

    public void InitToolShowItemForLua2(Transform trans, ResItem item, bool isClear, TortaDorLimitScrollView lsv) { InitToolShowItem(trans, item, isClear, null, lsv); }

    public void InitToolShowCard(Transform trans, object card, bool isClear = false, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null) { InitToolTips(trans, TipsEnum.TE_Card, card, isClear, sv, lsv); }

    public void InitToolShowCardItem(Transform trans, object card, bool isClear = false, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null) { InitToolTips(trans, TipsEnum.TE_Card, card, isClear, sv, lsv); }

    public void InitToolShowCardForLua(Transform trans, CardState card, bool isClear, TortaDorScollView sv) { InitToolShowCardItem(trans, card, isClear, sv); }

    public void InitToolShowCardForLua1(Transform trans, CardState card, bool isClear) { InitToolShowCardItem(trans, card, isClear); }

    public void InitToolShowCardForLua2(Transform trans, CardState card, bool isClear, TortaDorLimitScrollView lsv) { InitToolShowCardItem(trans, card, isClear, null, lsv); }

    public void InitToolShowCardSkill(Transform trans, object skill, bool isClear = false) { InitToolTips(trans, TipsEnum.TE_CardSkill, skill, isClear); }

    public void InitToolShowPet(Transform trans, object pet, bool isClear = false, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null) { InitToolTips(trans, TipsEnum.TE_Pet, pet, isClear, sv, lsv); }

    public void InitToolShowPetSkill(Transform trans, int skillId, bool isClear = false) { InitToolTips(trans, TipsEnum.TE_PetSkill, skillId, isClear); }

    public void InitToolShowRideSkill(Transform trans, int skillId, bool isClear = false) { InitToolTips(trans, TipsEnum.TE_RideSkill, skillId, isClear); }

    public void InitToolShowShipin(Transform trans, Weapon weapon, bool isClear = false) { InitToolTips(trans, TipsEnum.TE_ShiPing, weapon, isClear); }

    public void InitToolShowWing(Transform trans, ResWingItem wing, object wingInfo, bool isClear = false)
    {
        CToolTipsItem tip = InitToolTips(trans, TipsEnum.TE_Wing, wing, isClear);
        tip.m_wingInfo = wingInfo as WingInfo;
        if (wing != null)
        {
            // Name, icon and quality come from the wing row's own fields, with icon0 as the icon.
            tip.m_name = wing.name;
            tip.m_icon = wing.icon0;
            tip.m_quility = wing.quality;
        }
    }

    public void InitToolShowAvatarForLua(Transform trans, object avatar, bool isClear, TortaDorScollView sv) { InitAvatarTipsItem(trans, avatar, isClear, sv); }

    public void InitToolShowAvatarForLua1(Transform trans, object avatar, bool isClear) { InitAvatarTipsItem(trans, avatar, isClear); }

    public void InitToolShowAvatarForLua2(Transform trans, object avatar, bool isClear, TortaDorLimitScrollView lsv) { InitAvatarTipsItem(trans, avatar, isClear, null, lsv); }

    public void InitAvatarTipsItem(Transform trans, object avatar, bool isClear = false, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null) { InitToolTips(trans, TipsEnum.TE_Avatar, avatar, isClear, sv, lsv); }

    public void InitAvatarSysTipsItem(Transform trans, CsysDataItem data, bool isClear = false, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null) { InitToolTips(trans, TipsEnum.TE_AvatarSys, data, isClear, sv, lsv); }

    public void InitFishRodsTipsItem(Transform trans, object rod, bool isClear = false, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null) { InitToolTips(trans, TipsEnum.TE_FishRod, rod, isClear, sv, lsv); }

    public void InitFishTaskTipsItem(Transform trans, object task, bool isClear = false, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null) { InitToolTips(trans, TipsEnum.TE_Fish, task, isClear, sv, lsv); }

    public void InitToolShowPetEquip(Transform trans, object item = null, int petID = 0, UpgradeMsg upgrade = null, bool isClear = false, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null)
    {
        CToolTipsItem tip = InitToolTips(trans, TipsEnum.TE_PetEquip, item, isClear, sv, lsv);
        tip.m_petID = petID;
        tip.m_petEquipUpgrade = upgrade;
    }

    public void InitToolTipsEquip(Transform trans, object equip, object fuwenInfo, bool isClear = false, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null)
    {
        CToolTipsItem tip = InitToolTips(trans, TipsEnum.TE_Equip, equip, isClear, sv, lsv);
        tip.m_fuwenItemInfo = fuwenInfo as CFuWenInfoItem;
    }

    public void InitToolTipsFuWen(Transform trans, object fuwen, object fuwenInfo = null, bool isClear = false, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null)
    {
        CToolTipsItem tip = InitToolTips(trans, TipsEnum.TE_FuWen, fuwen, isClear, sv, lsv);
        tip.m_fuwenItemInfo = fuwenInfo as CFuWenInfoItem;
    }

    public void InitToolTipsOthersSign(Transform trans, object item, object signInfo, bool isClear = false, TortaDorScollView sv = null, TortaDorLimitScrollView lsv = null)
    {
        CToolTipsItem tip = InitToolTips(trans, TipsEnum.TE_OthersSign, item, isClear, sv, lsv);
        tip.m_wingSignItemInfo = signInfo as CWingSignInfoItem;
    }

    public void InitToolTipsMagicWeaponSkill(Transform trans, int skillId, int level, int p3, int p4, int p5, int p6, int p7)
    {
        InitToolTips(trans, TipsEnum.TE_MWSkill, skillId, false);
    }

    /// <summary>
    /// Shows the gem mark of an item frame: iconTrans (or the frame's "ico") is shown only for
    /// a gem item.
    /// </summary>
    public void CheckGemIsCanShow(Transform trans, ResItem item = null, bool isShowFx = true, Transform iconTrans = null)
    {
        TortaDorUITools.CheckGemIsCanShow(trans, item, isShowFx, iconTrans);
    }

    public void ShowGemFxByLevel(Transform trans, int gemLevel, float size, ResItem item)
    {
        TortaDorUITools.ShowGemFxByLevel(trans, gemLevel, size, item);
    }

    public void AddFXForEquip(Transform trans, int strengthLv, int quality, float scaleAdd = 1f, int offset = 0)
    {
        // The equip effect shows only for a strengthened item of quality 4 or more.
        SetActive(GetTrans(trans, "fx_equip"), strengthLv > 0 && quality >= 4);
    }

    public void InitCard(Transform trans, int cardId, int starLevel, int depth = 0)
    {
        LoadIcon(GetTrans(trans, "icon"), cardId.ToString());
        // The card id itself is the icon name, and the star label holds one '*' per star.
        SetLabel(GetTrans(trans, "star"), GetCardStar(starLevel));
    }

    public void InitCard(Transform trans, CCardSys.CCard card, int depth)
    {
        if (card != null)
        {
            InitCard(trans, card.m_id, card.m_starLevel, depth);
        }
    }

    public void InitCard(Transform trans, CCardSys.CCard card, int index, int depth)
    {
        InitCard(trans, card, depth);
    }

    public void InitCard(Transform trans, SCLadder1MatchPush push, int depth)
    {
        SetActive(trans, push != null);
    }

    public void InitSelectCard(Transform trans, int cardId, int starLevel, int depth)
    {
        InitCard(trans, cardId, starLevel, depth);
    }

    public void InitCardWakeUpEffect(Transform trans, int wakeUpSort, float modelSize, int layer = EnumMaterialsLayer.EML_ui)
    {
        SetActive(GetTrans(trans, "fx_wake"), wakeUpSort > 0);
    }

    public string GetItemDesc(ResItem item)
    {
        return item == null ? "" : item.describe;
    }

    public string GetGemDesc(ResItem item)
    {
        return GetItemDesc(item);
    }

    public string GetAvatarDesc(Avatar avatar)
    {
        // The avatar's id is looked up in the ResAvatarList table; no avatar or no entry gives
        // empty text.
        ResAvatar res = avatar == null ? null : (ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(avatar.id);
        return res == null ? "" : res.name;
    }

    public string GetAvatarSysDesc(Opponent basic, DetailInfo detail)
    {
        return detail == null || detail.avatar == null ? "" : GetAvatarDesc(detail.avatar);
    }

    public string GetCardDesc(CCardSys.CCard card)
    {
        return card == null ? "" : card.m_describ;
    }

    public string GetPetDesc(CPetInfoItem pet)
    {
        return pet == null ? "" : pet.describe;
    }

    public string GetWeaponDesc(Weapon weapon)
    {
        return weapon == null ? "" : weapon.describ;
    }

    public string GetWingItemDesc(ResWingItem wing)
    {
        return wing == null ? "" : wing.describe;
    }

    public string GetPetEquipExt(ResItem item, int petID)
    {
        return item == null ? "" : item.describe;
    }

    /// <summary>
    /// One line per attribute that the buffs add.
    /// </summary>
    public List<string> GetBuffArrayDesc(List<int> buffIds)
    {
        List<string> list = new List<string>();
        // The buffs' attributes are combined into one table and turned into text, which is split
        // back into lines with the empty ones dropped.
        string text = TortaDorUITools.GetBuffAttributeShowStr(CBuffAttrCalculate.GetBuffAttrTable(buffIds));
        foreach (string line in text.Split('\n'))
        {
            if (line.Length > 0)
            {
                list.Add(line);
            }
        }
        return list;
    }

    public string GetItemPPLabel(ResItem item, int pos = 0, int p3 = 0)
    {
        return item == null ? "" : item.name;
    }

    public string GetWeaponPPLabel(EquipData equip, int pos)
    {
        return equip == null ? "" : equip.m_tableData.name;
    }

    public string GetHeadByAvatar(int avatar)
    {
        return "head_" + avatar;
    }

    public void SetWeaponLevel(EquipData equip, Transform trans)
    {
        // Shows "+5" for strengthen level 5 and empty text with no equip.
        SetLabel(GetTrans(trans, "level"), equip == null ? "" : "+" + equip.m_strengthLv);
    }

    public void SetVipLevelUI(Transform bg, Transform num, int vip)
    {
        // The vip background hides at level 0 while the number is still written.
        SetActive(bg, vip > 0);
        SetLabel(num, vip);
    }

    public void SetPlayerWindowTabRedPoint()
    {
    }

    public void PlayDropItemAnim(Transform trans, ResItem item, int num = 1, Action cb = null)
    {
        SetActive(trans, true);
        InitToolShowItem(trans, item, false);
        SetLabel(GetTrans(trans, "num"), num);
        PlayTweensInChildren(trans, true);
        // cb runs at once, before the tweens finish.
        if (cb != null)
        {
            cb();
        }
    }

    public void PlayDropCardAnim(Transform trans, CardState card, int index)
    {
        SetActive(trans, true);
        InitToolShowCardItem(trans, card, false);
        PlayTweensInChildren(trans, true);
    }

    public void PlayDropAnim(Transform trans, int combo, Action<Transform> seed, Action finProcess)
    {
        if (seed != null)
        {
            // seed runs on trans and then finProcess runs, both within this call.
            seed(trans);
        }
        if (finProcess != null)
        {
            finProcess();
        }
    }

    public void showResultItemBornFx(Transform grid, float size)
    {
        PlayTweensInChildren(grid, true);
    }

    #endregion

    #region 3D models in windows

    public CDragRotate AddCardDragRotation(Transform trans, int cardId)
    {
        // GetOrAddComponent keeps one CDragRotate per object, so repeated calls do not stack.
        return TortaDorTools.GetOrAddComponent<CDragRotate>(trans.gameObject);
    }

    public void AddDragRotation(Transform trans, bool b1, int id, bool b2, bool b3)
    {
        TortaDorTools.GetOrAddComponent<CDragRotate>(trans.gameObject);
    }

    public void AddDragRoatationObject(Transform trans)
    {
        TortaDorTools.GetOrAddComponent<CDragRotate>(trans.gameObject);
    }

    public void AddMountDragRotation(Transform trans, Transform player, int horseId, Camera cam = null, int layer = -1, bool b = false)
    {
        TortaDorTools.GetOrAddComponent<CDragRotate>(trans.gameObject);
    }

    public void AddMountDragRotation(Transform trans, Transform player, int horseId, bool b)
    {
        AddMountDragRotation(trans, player, horseId, null, -1, b);
    }

    public void AddPetDragRotation(Transform trans, int petId, bool b = true)
    {
        TortaDorTools.GetOrAddComponent<CDragRotate>(trans.gameObject);
    }

    public void AddMoiuntDragRotationMagicWeapon(Transform trans, int id)
    {
        TortaDorTools.GetOrAddComponent<CDragRotate>(trans.gameObject);
    }

    public void InitMagicWeaponUIModel(Transform root, int mwId, float scale, float posz, float rotY = 0f)
    {
        SetActive(root, true);
    }

    public void InitPetPrefab(string modelPath, Transform root, float p3, int petId, float rotY)
    {
        // Puts layer 0 and uses p3 as the model size.
        InitPetPrefab(modelPath, root, 0, p3, petId, rotY);
    }

    /// <summary>
    /// Puts a copy of the pet model under root.
    /// </summary>
    public void InitPetPrefab(string modelPath, Transform root, int layer, float modelSize, int petId, float rotY)
    {
        GameObject go = ResourceMgr.GetInstantiateAsset(RessType.RT_Pet, modelPath) as GameObject;
        if (go == null || root == null)
        {
            return;
        }
        // Parented under root, then sized uniformly by modelSize and turned rotY degrees about the
        // vertical axis.
        SetParentAndReset(go.transform, root);
        go.transform.localScale = Vector3.one * modelSize;
        go.transform.localRotation = Quaternion.Euler(0, rotY, 0);
    }

    /// <summary>
    /// Puts a copy of the player model under root (the window's "PlayerControl" when null).
    /// </summary>
    public Playerprefab InitPlayerPrefab(EquipData weapon, string resName, Transform root, int sex, RessStorgeType storeType, ResEquipSuitBuff suitBuff)
    {
        Playerprefab pre = new Playerprefab();
        pre.m_player = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, resName, storeType) as GameObject;
        if (pre.m_player != null)
        {
            // A null root falls back to the window's PlayerControl part; when loading failed, the
            // returned holder has m_player null.
            SetParentAndReset(pre.m_player.transform, root != null ? root : GetTrans("PlayerControl"));
        }
        return pre;
    }

    /// <summary>
    /// Gives the player's Animator the controller of the named controller asset.
    /// </summary>
    public void InitAnimatorController(Transform player, string controllerName)
    {
        // The controller asset is loaded only to borrow its Animator's controller and is then
        // destroyed; the first Animator found in the player's hierarchy receives it.
        GameObject ctrlObj = ResourceMgr.GetInstantiateAsset(RessType.RT_WeanponController, controllerName) as GameObject;
        if (ctrlObj == null || player == null)
        {
            return;
        }
        Animator src = ctrlObj.GetComponent<Animator>();
        Animator dst = player.GetComponentInChildren<Animator>();
        if (src != null && dst != null)
        {
            dst.runtimeAnimatorController = src.runtimeAnimatorController;
        }
        GameObject.Destroy(ctrlObj);
    }

    public GameObject InitWeaponObject(string model, Transform player, string nodeName, float scale, int layer = -1, bool b = false)
    {
        GameObject go = ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, model) as GameObject;
        Transform node = GetTrans(player, nodeName);
        if (go != null && node != null)
        {
            SetParentAndReset(go.transform, node);
            // Parented to the node found by name under the player, then scaled uniformly; the
            // object is returned even when no node was found.
            go.transform.localScale = Vector3.one * scale;
        }
        return go;
    }

    public void InitJoyStick()
    {
        // m_joystick is passed by reference so the tool can set it.
        TortaDorUITools.InitJoyStick(m_currentTrans, ref m_joystick);
    }

    /// <summary>
    /// Keeps the window camera off for one frame, while a just-opened window lays itself out.
    /// </summary>
    protected IEnumerator YieldResetCameraEnbaled()
    {
        // Disabled for one frame, then set to whether the window is still open, so a window closed
        // in between stays dark.
        if (m_cameraStruct == null)
        {
            yield break;
        }
        m_cameraStruct.m_camera.enabled = false;
        yield return null;
        m_cameraStruct.m_camera.enabled = m_open;
    }

    /// <summary>
    /// Fills the side strips that cover the screen beyond the UI's design width.
    /// </summary>
    public void AddShipeiDiTU()
    {
        InitBg();
    }

    /// <summary>
    /// Stretches the window's "bg" to the screen width in UI units.
    /// </summary>
    public void InitBg()
    {
        Transform bg = GetTrans("bg");
        UIWidget w = bg == null ? null : bg.GetComponent<UIWidget>();
        if (w != null)
        {
            // Only widens: a bg already wider than the UI width keeps its width.
            w.width = Mathf.Max(w.width, TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth());
        }
    }

    public void ShowPeople(string avatarName)
    {
        // Looks for avatarName under PlayerControl and shows it; other parts stay as they are.
        SetActive(GetTrans(GetTrans("PlayerControl"), avatarName), true);
    }

    public void ShowWing(Transform player, ResWingItem wing, float scale, bool b = true, int posLev = 0)
    {
        // The wing part shows only with wing data and m_hideSelfWing off.
        SetActive(GetTrans(player, "wing"), wing != null && !m_hideSelfWing);
    }

    public void ShowWingByDetailInfo(Transform player, DetailInfo info)
    {
        SetActive(GetTrans(player, "wing"), info != null && !m_hideSelfWing);
    }

    public void ShowMyWing(Transform player)
    {
        SetActive(GetTrans(player, "wing"), !m_hideSelfWing);
    }

    public void HideWing(Transform player)
    {
        SetActive(GetTrans(player, "wing"), false);
    }

    public void ShowWingFX(Transform trans, int id, int level, float scale)
    {
        SetActive(GetTrans(trans, "fx_wing"), level > 0);
    }

    public void ShowClothesFX(Transform trans, int id, float scale = 1f)
    {
        SetActive(GetTrans(trans, "fx_clothes"), id > 0);
    }

    public static void ViewPlayer(Transform root, Transform player, int career, string name, int level)
    {
        if (player != null && root != null)
        {
            // Only reparents; a null root or player changes nothing.
            player.parent = root;
        }
    }

    public void HideOrShowName(bool show, Dictionary<SceneObjectID, SceneObjectLabel> labels)
    {
        if (labels == null)
        {
            return;
        }
        foreach (KeyValuePair<SceneObjectID, SceneObjectLabel> kv in labels)
        {
            // Each label's m_nameTrans is cast to Transform before it is shown or hidden.
            SetActive((Transform)kv.Value.m_nameTrans, show);
        }
    }

    public void HideOrShowNameBase(bool show, SceneObject so, Transform nameTrans)
    {
        SetActive(nameTrans, show);
    }

    public void ShowTeachRoot(TeachType type)
    {
        SetActive(GetTrans("teach_root"), true);
    }

    #endregion
}
