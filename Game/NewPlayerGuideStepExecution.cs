/*
 * Base for guide steps that point at a UI control. Init stores the guide record and flags after
 * loading the condition data. SetIsMainCity, SetTargetWindow, SetTarget and SetTargetUIPos must
 * run in that order, because each reads the field the previous one sets. The direction and bound
 * helpers then place a floating object above or below the target. Click and drag checks use the
 * main-city flag to limit interaction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public class NewPlayerGuideStepExecution : NewPlayerGuideStepConditionData
{
    protected ResGuideID m_guideID;
    protected string m_targetName; // 指引的控件名字
    protected GameObject m_targetGO; // 指引控件对应的GameObject
    /// <summary>
    /// Window that owns the target. When it is null, SetTarget logs and leaves m_targetGO unset.
    /// </summary>
    protected WindowRoot m_targetWindow;
    protected Vector3 m_targetUIPos; // 指引控件转换为UI空间的坐标
    /// <summary>
    /// Set from param 3 by SetIsMainCity. It switches the window lookup, the position projection,
    /// the camera choice and the click and drag rules to main-city handling.
    /// </summary>
    protected bool m_isMainCity;
    public bool m_cancleMask;
    /// <summary>
    /// Only ForceEnd sets this, and nothing in this class clears it.
    /// </summary>
    protected bool m_forceEnd;
    public bool m_isButton;

    public void Init(ResGuideStepCondition rgsc, ResGuideID guideID, bool cancleMask, bool isButton)
    {
        // Loads the condition data first so that params are available before the guide-specific
        // fields are stored.
        Init(rgsc);
        m_guideID = guideID;
        m_cancleMask = cancleMask;
        m_isButton = isButton;
    }

    public virtual void Execute()
    {
    }
    public virtual void End()
    {
    }
    public virtual void ForceEnd()
    {
        m_forceEnd = true;
    }

    protected virtual void SetIsMainCity()
    {
        // Param 3 holds the window enum. The main-city flag is true only for mainCity3D_ui_window.
        m_isMainCity = GetEnumParam<TortaDorWindowEnum>(3) == TortaDorWindowEnum.mainCity3D_ui_window;
    }

    protected virtual void SetTargetWindow()
    {
        if (m_isMainCity)
        {
            // The main-city window is found by GameObject name rather than through the window
            // manager.
            m_targetWindow = GameObject.Find("mainCity3D_ui_window").GetComponent<WindowRoot>();
        }
        else
        {
            // Param 6 is the window subtype name, and null becomes an empty string before the
            // lookup.
            string windowName = GetStringParam(6);
            if (NullUtil.IsNull(windowName))
            {
                windowName = "";
            }
            m_targetWindow = TortaDorWindowMgr.Instance.GetWindowRoot(GetEnumParam<TortaDorWindowEnum>(3), windowName);
        }
        if (NullUtil.IsNull(m_targetWindow))
        {
            CDebug.LogError("no this window " + GetEnumParam<TortaDorWindowEnum>(3));
        }
    }

    protected virtual void SetTarget()
    {
        if (NullUtil.IsNull(m_targetWindow))
        {
            CDebug.LogError("targetwindow null");
            return;
        }
        // Special execute IDs take their target from NewPlayerGuideSys.GetSpecialBtn with argument
        // 2 instead of searching by name.
        if (NewPlayerGuideSys.Instance.IsExecuteIDSpecial(this.m_ID))
        {
            Transform CB_ExitBtn = NewPlayerGuideSys.Instance.GetSpecialBtn(this.m_ID, 2);
            if (NullUtil.IsNull(CB_ExitBtn))
            {
                CDebug.LogError("no this special target " + m_targetName + " " + m_ID);
                return;
            }
            m_targetGO = CB_ExitBtn.gameObject;
        }
        else
        {
            // Tries the window's own GetTrans first, then a full recursive search below the window
            // transform.
            Transform target = m_targetWindow.GetTrans(m_targetName, true);
            if (NullUtil.IsNull(target))
            {
                target = GetTrans(m_targetWindow.transform, m_targetName);
                if (NullUtil.IsNull(target))
                {
                    CDebug.LogError("no this target " + m_targetName + " " + m_ID);
                    return;
                }
            }
            m_targetGO = target.gameObject;
        }
    }

    /// <summary>
    /// Depth-first search that checks the direct children by name at each level before descending,
    /// and returns the first match or null. For Root/A/Btn and Root/B/Btn, Root/A/Btn is found
    /// first.
    /// </summary>
    public static Transform GetTrans(Transform trans, string transName)
    {
        Transform tomp = trans.FindChild(transName);
        if (!NullUtil.IsNull(tomp))
        {
            return tomp;
        }
        for (int i = 0; i < trans.childCount; i++)
        {
            tomp = GetTrans(trans.GetChild(i), transName);
            // The bool cast uses Unity's object truthiness, which is false for null or destroyed
            // transforms.
            if ((bool)tomp)
            {
                return tomp;
            }
        }
        return null;
    }

    protected virtual void SetTargetUIPos(Camera uiCam)
    {
        if (NullUtil.IsNull(m_targetGO))
        {
            CDebug.LogError("no this target " + m_targetName + " " + m_ID);
            return;
        }

        // Main-city targets sit in a 3D world seen by Camera.main, so their position is projected
        // into UI camera space and z is set to 0. Other targets are UI objects and keep their
        // world position.
        if (m_isMainCity)
        {
            m_targetUIPos = WorldPosToScreenPos(m_targetGO.transform.position, uiCam);
            m_targetUIPos = new Vector3(m_targetUIPos.x, m_targetUIPos.y, 0);
        }
        else
        {
            m_targetUIPos = m_targetGO.transform.position;
        }
    }

    public static Vector3 WorldPosToScreenPos(Vector3 pos, Camera uiCam)
    {
        // Goes through screen space: main camera world-to-screen, then UI camera screen-to-world.
        // The screen z keeps the depth from the main camera for ScreenToWorldPoint.
        Vector3 posScreen = Camera.main.WorldToScreenPoint(pos);
        return uiCam.ScreenToWorldPoint(posScreen);
    }

    protected virtual Vector3 GetFloatObjectPos(int dir, Transform floatTrans)
    {
        // Offsets the float object vertically from the target's local position by half of each
        // one's largest widget size. Dir 2 raises it, dir 1 lowers it, and any other dir leaves it
        // on the target. For example, target height 100 and float height 40 at y 0 give y 70 for
        // dir 2.
        Vector2 targetSize = GetWidgetMaxBound(m_targetGO.transform);
        Vector2 floatSize = GetWidgetMaxBound(floatTrans);
        Vector2 pos = new Vector2(m_targetGO.transform.localPosition.x, m_targetGO.transform.localPosition.y);
        if (dir == 2)
        {
            // 目标对象在屏幕上半部分
            pos = new Vector2(pos.x, pos.y + targetSize.y / 2 + floatSize.y / 2);
        }
        else if (dir == 1)
        {
            // 目标对象在屏幕下半部分
            pos = new Vector2(pos.x, pos.y - targetSize.y / 2 - floatSize.y / 2);
        }

        return new Vector3(pos.x, pos.y, m_targetGO.transform.localPosition.z);
    }

    /// <summary>
    /// Same bound as the one-argument version, but trans is set to the last widget for which
    /// Vector2Util.MaxBound returns false. The widget's own UIWidget is checked again after the
    /// GetComponentsInChildren pass.
    /// </summary>
    protected virtual Vector2 GetWidgetMaxBound(Transform widget, ref Transform trans)
    {
        UIWidget[] uiWids = widget.GetComponentsInChildren<UIWidget>();
        Vector2 size = Vector2.zero;
        for (int i = 0; i < uiWids.Length; i++)
        {
            Vector2 tom = new Vector2(uiWids[i].width, uiWids[i].height);
            if (!Vector2Util.MaxBound(size, tom, ref size))
            {
                trans = uiWids[i].transform;
            }
        }
        UIWidget uiWid = widget.GetComponent<UIWidget>();
        if (uiWid != null)
        {
            Vector2 tom = new Vector2(uiWid.width, uiWid.height);
            if (!Vector2Util.MaxBound(size, tom, ref size))
            {
                trans = widget;
            }
        }
        return size;
    }

    protected virtual Vector2 GetWidgetMaxBound(Transform widget)
    {
        // GetComponentsInChildren includes the transform itself. With no widgets the result stays
        // Vector2.zero.
        UIWidget[] uiWids = widget.GetComponentsInChildren<UIWidget>();

        Vector2 size = Vector2.zero;
        for (int i = 0; i < uiWids.Length; i++)
        {
            Vector2 tom = new Vector2(uiWids[i].width, uiWids[i].height);
            size = Vector2Util.MaxBound(size, tom);
        }
        return size;
    }

    /// <summary>
    /// Projects m_targetUIPos through the main-city DragCamera or the window's UI camera and
    /// returns its screen quadrant. A missing camera struct logs and returns 0.
    /// </summary>
    protected virtual int GetTargetrDir()
    {
        int centerW = TortaDorWindowMgr.Instance.GetScreenWidth() / 2;
        int centerH = TortaDorWindowMgr.Instance.GetScreenHeight() / 2;

        Vector3 screenPos = m_targetUIPos;
        Camera cam = null;
        if (m_isMainCity)
        {
            var mainCityDragCamera = m_targetWindow.GetTrans("DragCamera");
            cam = mainCityDragCamera.GetComponent<Camera>();
        }
        else
        {
            TortaDorWindowMgr.UICameraStruct ucs = m_targetWindow.GetCameraStruct();
            if (NullUtil.IsNull(ucs))
            {
                CDebug.LogError("no camera " + m_targetWindow.m_currentWindowEnum);
                return 0;
            }
            cam = m_targetWindow.GetCameraStruct().m_camera;
        }
        screenPos = cam.WorldToScreenPoint(m_targetUIPos);
        int dir = 0; // 1右下 2左下 3左上 4右上
        // A point exactly on a center line matches no branch and leaves dir 0. On a 1280x720
        // screen, (900, 200) falls right of 640 and below 360, giving 1.
        if (screenPos.x > centerW && screenPos.y < centerH)
        {
            dir = 1;
        }
        else if (screenPos.x < centerW && screenPos.y < centerH)
        {
            dir = 2;
        }
        else if (screenPos.x < centerW && screenPos.y > centerH)
        {
            dir = 3;
        }
        else if (screenPos.x > centerW && screenPos.y > centerH)
        {
            dir = 4;
        }

        return dir;
    }

    protected virtual int GetFloatObjectDir()
    {
        // 1下 2上 3左 4右
        int dir = GetTargetrDir();
        // Quadrants 1 and 2 (lower half) become 1 and quadrants 3 and 4 (upper half) become 2,
        // which GetFloatObjectPos reads as lower and raise. 0 passes through unchanged.
        if (dir == 1 || dir == 2)
        {
            dir = 1;
        }
        else if (dir == 3 || dir == 4)
        {
            dir = 2;
        }
        return dir;
    }

    protected void DestroyObject<T>(ref T o) where T : UnityEngine.Object
    {
        if (NullUtil.IsNull(o))
        {
            return;
        }
        // Unity's Destroy is deferred to the end of the frame. Nulling the caller's reference
        // makes repeat calls return early.
        UnityEngine.Object.Destroy(o);
        o = null;
    }

    protected void CheckClickBtnLegal()
    {
    }

    public bool CheckCanClickMainCityBuilding(string btn)
    {
        // Outside the main city any button may be clicked.
        if (!m_isMainCity)
        {
            return true;
        }
        // In the main city, names of 3 characters or fewer are rejected before trimming.
        if (btn.Length <= 3)
        {
            return false;
        }
        string tomp = btn.Remove(btn.Length - 3);
        // Drops the last 3 characters of the clicked name and the last 4 of the target name, then
        // compares. For example, "ab_btn" and "ab_icon" both become "ab_" and match.
        return tomp == m_targetName.Remove(m_targetName.Length - 4);
    }

    public bool CheckCanDragMainCity()
    {
        // Dragging is blocked whenever this step targets the main city.
        return !m_isMainCity;
    }

    public virtual bool CheckCanExecute()
    {
        // Default hooks for subclasses: execution is always allowed and no UI camera is supplied.
        return true;
    }

    public virtual UICamera GetUICamera()
    {
        return null;
    }

    public bool IsNeedAddItem()
    {
        // True only when param 0 is 1 and both string params 9 and 10 are non-empty.
        if (GetIntParam(0) == 1 && !string.IsNullOrEmpty(GetStringParam(9))
            && !string.IsNullOrEmpty(GetStringParam(10)))
        {
            return true;
        }
        return false;
    }
}
