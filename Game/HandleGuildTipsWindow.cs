/*
 * Shows a guild prompt with a title, content and one of two button layouts chosen by RefreshView's
 * type. In type 1, the confirm button or the close button runs m_onConfirm1Clicked and closes the
 * window. In type 2, the confirm and cancel buttons only raise their callbacks and leave the
 * window open, and the close button hides it without any callback. windowType keeps the last type
 * passed to RefreshView and starts at 1.
 */
using System;
using UnityEngine; 

/// <summary>  
/// 公会提示界面
/// </summary>  
public class HandleGuildTipsWindow : WindowRoot
{
    public System.Action m_onConfirm1Clicked;
    public System.Action m_onConfirm2Clicked;
    public System.Action m_onCancelClicked;

    /// <summary>
    /// 窗口类型
    /// 1为默认样式，点击确定后执行确认与关闭界面操作，点击背景板关闭界面
    /// 2为需要点击取消关闭界面操作
    /// </summary>
    private int windowType = 1;

    /// <summary>
    /// btn1 and btn2 are shown or hidden as a whole by RefreshView to match the type.
    /// </summary>
    private Transform m_btn1;
    private Transform m_btn2;
    private Transform m_title;
    private Transform m_content;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
    }

    protected override void CreateWindow()
    {
        //获取到窗体自身  
        base.CreateWindow();

        SetUIElement();
    }

    private void SetUIElement()
    {
        m_btn1 = GetTrans("btn1");
        m_btn2 = GetTrans("btn2");

        m_title = GetTrans(GetTrans("title"), "label");
        m_content = GetTrans("content"); 
    }

    /// <summary>
    /// A type other than 1 or 2 hides both button groups, yet it is stored, so clicks then behave
    /// as in type 2: background taps are ignored and the close button calls nothing.
    /// </summary>
    public void RefreshView(string title, string content, int type = 1)
    {
        SetActive(m_btn1, type == 1);
        SetActive(m_btn2, type == 2);

        SetLabel(m_title, title);
        SetLabel(m_content, content);
        windowType = type;
    }

    //界面逻辑
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string objName = gb.name;
        switch (objName)
        {
            // In type 1 the close button counts as confirmation, so the callback runs before the
            // window closes.
            case "btn_close":
                {
                    if (windowType == 1)
                    {
                        OnConfirm1Clicked();
                    }
                    InitWindow(false);
                    break;
                }
            case "bg_blk":
                {
                    // Tapping the background closes type 1 without calling any callback. Type 2
                    // stays open for its confirm or cancel button.
                    if (windowType == 1)
                    {
                        InitWindow(false);
                    }
                    break;
                }
            case "confirm1Btn":
                {
                    OnConfirm1Clicked();
                    InitWindow(false);
                    break;
                }
            // Neither confirm2 nor cancel closes the window, so the subscriber must do it if
            // needed.
            case "confirm2Btn":
                {
                    OnConfirm2Clicked();
                    break;
                }
            case "cancelBtn":
                {
                    OnCancelClicked();
                    break;
                }
            default:
                {
                    break;
                }
        }
    }
    private void OnConfirm1Clicked()
    {
        if (!NullUtil.IsNull(m_onConfirm1Clicked))
        {
            m_onConfirm1Clicked();
        }
    }

    private void OnConfirm2Clicked()
    {
        if (!NullUtil.IsNull(m_onConfirm2Clicked))
        {
            m_onConfirm2Clicked();
        }
    }

    private void OnCancelClicked()
    {
        if (!NullUtil.IsNull(m_onCancelClicked))
        {
            m_onCancelClicked();
        }
    }

    /// <summary>
    /// Drops all three subscriptions so later button presses call nothing.
    /// </summary>
    public void ClearDelegate()
    {
        m_onConfirm1Clicked = null;
        m_onConfirm2Clicked = null;
        m_onCancelClicked = null;
    }
}
