/*
 * Edits guild recruitment settings, namely a minimum combat value typed into an input and an auto
 * toggle. The owner fills in the current values through RefreshWindow and subscribes to
 * m_onSaveClicked. Save parses the input and hands the number and the toggle state to that
 * callback without closing the window, while the close button or a background tap only hides it.
 * CreateWindow has to run before RefreshWindow or Save, because it looks up m_input and m_toggle.
 */
using System;
using UnityEngine;

/// <summary>  
/// 公会招募设置界面
/// </summary>  
public class HandleGuildRecruitWindow : WindowRoot
{
    /// <summary>
    /// Receives the parsed minimum combat (0 when the input is blank) and the toggle state.
    /// </summary>
    public System.Action<int, bool> m_onSaveClicked;

    private Transform m_input;
    private Transform m_toggle;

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
        m_input = GetTrans("input");
        // 加入输入框自适应大小
        AddInputChangeSetLable(m_input.transform);
        UIInput uiInput = m_input.GetComponent<UIInput>();
        if (NullUtil.IsNull(uiInput))
        {
            return;
        }

        // Placeholder text shown while the input is empty.
        uiInput.defaultText = TextData.GetText(EnumText.ET_Guild358);

        m_toggle = GetTrans("checkbox");
    }

    public void RefreshWindow(int combatValue, bool canAuto)
    {
        UIInput uiInput = m_input.GetComponent<UIInput>();
        if (NullUtil.IsNull(uiInput))
        {
            return;
        }

        // A value of 0 or below leaves the input untouched, so an empty input keeps showing its
        // placeholder.
        if (combatValue > 0)
        {
            uiInput.value = combatValue.ToString();
        }

        UIToggle uiToggle = m_toggle.GetComponent<UIToggle>();
        if (NullUtil.IsNull(uiToggle))
        {
            return;
        }

        uiToggle.value = canAuto; 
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
            case "btn_close":
            case "bg_blk":
                {
                    InitWindow(false);
                    break;
                }
            case "saveBtn":
                {
                    OnSaveClicked();
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    private void OnSaveClicked()
    {
        if (!NullUtil.IsNull(m_onSaveClicked))
        {
            UIInput uiInput = m_input.GetComponent<UIInput>();
            if (NullUtil.IsNull(uiInput))
            {
                return;
            }

            UIToggle uiToggle = m_toggle.GetComponent<UIToggle>();
            if (NullUtil.IsNull(uiToggle))
            {
                return;
            }

            string va = uiInput.value;
            int minCombat;
            // A blank input saves as 0, while text that does not parse, such as "12a", ends the
            // save silently without calling the callback.
            if (va.Equals(""))
            {
                minCombat = 0;
            }
            else if (!int.TryParse(va, out minCombat))
            {
                return;
            }

            m_onSaveClicked( minCombat, uiToggle.value);
        }
    }

    public void ClearDelegate()
    {
        // Drops the owner's subscription so a later save reaches no callback.
        m_onSaveClicked = null;  
    }
}
