/*
 * Shows a generic message prompt that is configured entirely through static setters before it
 * opens. Callers pick a label layout and a button layout by number, append text lines, and
 * register confirm and cancel callbacks. On open, only the chosen label group and button group are
 * made active. The lines are written into children named Cotent0, Cotent1 and so on, and any
 * leftover slots are blanked. YesBtn or OKBtn runs the confirm callback and NoBtn the cancel one,
 * and then the window closes. Closing resets all static configuration, so each opening must be set
 * up again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 简单界面，信息展示
/// 用于消息提示等
/// </summary>
public class HandleCommonShowWindow : WindowRoot
{
    /// <summary>
    /// Both callbacks are invoked with no arguments here, so p1 and p2 always arrive as their null
    /// defaults.
    /// </summary>
    public delegate void CallBack(object p1 = null, object p2 = null);

    private Transform m_labelRoot;

    private Transform m_btnRoot;

    //静态资源；
    private static LABELTYPE m_labelType = LABELTYPE.TYPE_LABEL_1;

    private static BUTTONTYPE m_btnType = BUTTONTYPE.TYPE_BTN_1;

    /// <summary>
    /// Lines to display in order; entry i goes to the child named Cotent plus i. Cleared by
    /// ResetWindow on close.
    /// </summary>
    private static List<string> info = new List<string>();

    private static CallBack m_okCallBack;

    private static CallBack m_noCallBack;

    private enum LABELTYPE
    {
        TYPE_LABEL_1 = 1,
        TYPE_LABEL_2 = 2,
    }

    private enum BUTTONTYPE
    {
        TYPE_BTN_1 = 1,
        TYPE_BTN_2 = 2,
    }

    //初始化界面函数；
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            ResetWindow();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        InitTransform();
        InitConstant();
        InitVariable();

        AddWindowEvent();
    }

    private void InitTransform()
    {
        m_labelRoot = GetTrans("LABEL_TYPE");
        m_btnRoot = GetTrans("BTN_TYPE");
    }

    //常量在window中的设置；

    private void InitConstant()
    {
    }

    //在window中的变量设置

    private void InitVariable()
    {
    }

    private void AddWindowEvent()
    {
        EventSys eventSys = EventSys.Instance;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // A click the base check rejects is ignored entirely, so no callback runs and the window
        // stays open.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        string btnName = gb.name;
        switch (btnName)
        {
            case "YesBtn":
            // YesBtn and OKBtn share the confirm path; the button layout decides which of them
            // exists on screen.
            case "OKBtn":
                ClickBtn(1);
                return;
            case "NoBtn":
                ClickBtn(2);
                return;

        }
    }

    private void ClickBtn(int btnNum)
    {
        switch (btnNum)
        {
            case 1:
                if (m_okCallBack != null)
                {
                    m_okCallBack();
                }
                break;
            case 2:
                if (m_noCallBack != null)
                {
                    m_noCallBack();
                }
                break;
        }

        // The callback runs before this close, so any static settings it changes are wiped by
        // ResetWindow immediately afterwards.
        InitWindow(false);
    }

    private void InitWindowDetail()
    {
        SetShowLabel(m_labelType);

        SetShowBtn(m_btnType);
    }

    private void SetShowLabel(LABELTYPE labelType)
    {
        SetSelectLabelType(labelType);

        SetLabelInfo(labelType);
    }

    private void SetSelectLabelType(LABELTYPE labelType)
    {
        SetActive(GetTrans(m_labelRoot, "LTYPE_1"), labelType == LABELTYPE.TYPE_LABEL_1);
        SetActive(GetTrans(m_labelRoot, "LTYPE_2"), labelType == LABELTYPE.TYPE_LABEL_2);
    }

    private void SetLabelInfo(LABELTYPE labelType)
    {
        Transform rootTrans = GetLabelTrans(labelType);

        if (rootTrans == null)
        {
            return;
        }

        Transform trans = null;
        // Fills only as many slots as both the line count and the child count allow. For example,
        // with 3 lines and 2 children, Cotent0 and Cotent1 are filled and the third line is
        // dropped.
        for (int i = 0; i < info.Count && i < rootTrans.childCount; i++)
        {
            trans = GetTrans(rootTrans, "Cotent" + i);
            SetLabel(trans, info[i]);
        }
        //--最大化到最大数目
        for (int i = info.Count; i < rootTrans.childCount; i++)
        {
            trans = GetTrans(rootTrans, "Cotent" + i);

            SetLabel(trans, "");
        }
    }

    private Transform GetLabelTrans(LABELTYPE labelType)
    {
        Transform rootTrans = null;
        switch (labelType)
        {
            case LABELTYPE.TYPE_LABEL_1:
                rootTrans = GetTrans(m_labelRoot, "LTYPE_1");
                break;
            case LABELTYPE.TYPE_LABEL_2:
                rootTrans = GetTrans(m_labelRoot, "LTYPE_2");
                break;
        }

        return rootTrans;
    }

    private void SetShowBtn(BUTTONTYPE btnType)
    {
        SetActive(GetTrans(m_btnRoot, "BTYPE_1"), btnType == BUTTONTYPE.TYPE_BTN_1);
        SetActive(GetTrans(m_btnRoot, "BTYPE_2"), btnType == BUTTONTYPE.TYPE_BTN_2);
    }

    private void ResetWindow()
    {
        // Restores the defaults, so a later opening without setup shows layout 1 with no lines and
        // no callbacks.
        m_labelType = LABELTYPE.TYPE_LABEL_1;
        m_btnType = BUTTONTYPE.TYPE_BTN_1;
        m_okCallBack = null;
        m_noCallBack = null;

        info.Clear();

    }

    //设置静态函数；用于界面的配置调用；
    public static void SetOKCallBack(CallBack okCallBack)
    {
        m_okCallBack = okCallBack;

    }

    public static void SetNoCallBack(CallBack noCallBack)
    {
        m_noCallBack = noCallBack;
    }

    public static void SetLabelType(int labelType)
    {
        // Out-of-range numbers fall back to layout 1. The upper bound is the member count, which
        // equals the highest value only because the members run 1, 2 without gaps. For example, 0
        // or 3 gives TYPE_LABEL_1, while 2 gives TYPE_LABEL_2.
        if (labelType < (int)LABELTYPE.TYPE_LABEL_1 || labelType > Enum.GetNames(typeof(LABELTYPE)).Length)
        {
            m_labelType = LABELTYPE.TYPE_LABEL_1;
            return;
        }
        m_labelType = (LABELTYPE)labelType;
    }

    public static void SetBtnType(int btnType)
    {
        // Uses the same range check as SetLabelType: only 1 or 2 are kept, and anything else
        // becomes TYPE_BTN_1.
        if (btnType < (int)BUTTONTYPE.TYPE_BTN_1 || btnType > Enum.GetNames(typeof(BUTTONTYPE)).Length)
        {
            m_btnType = BUTTONTYPE.TYPE_BTN_1;
            return;
        }
        m_btnType = (BUTTONTYPE)btnType;
    }

    /// <summary>
    /// Appends rather than replaces, so lines build up across calls until the window closes.
    /// </summary>
    public static void AddShowInfo(string stringInfo)
    {
        info.Add(stringInfo);
    }
}
