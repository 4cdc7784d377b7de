/*
 * Edits a guild announcement in a small dialog. The caller fills the text box through
 * RefreshWindow and registers m_onConfirmClicked. Confirming passes the current input text to that
 * callback and leaves the window open. Cancel or close only hides the window.
 */
using System;
using UnityEngine;
public class HandleGuildAnnounceWindow : WindowRoot
{
    public Action<string> m_onConfirmClicked;
    private Transform m_input;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base window opens or closes, so it follows the same open
        // flag.
        base.InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            // Button captions are refreshed on every open, not only once at creation.
            this.InitWindowDetail();
        }
    }

    private void InitWindowDetail()
    {
        base.SetLabel(this.GetTrans(this.GetTrans("confirmBtn"), "label"), TextData.GetText(1023));
        base.SetLabel(this.GetTrans(this.GetTrans("cancelBtn"), "label"), TextData.GetText(1024));
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        this.SetUIElement();
    }

    private void SetUIElement()
    {
        // The input transform is cached once at creation; RefreshWindow and OnConfirmClicked both
        // depend on it.
        this.m_input = this.GetTrans("input");
        base.AddInputChangeSetLable(this.m_input);
        base.SetLabelVN("confirmBtn/label", 51, true, new string[0]);
    }

    /// <summary>
    /// Does nothing if the input object has no UIInput component.
    /// </summary>
    public void RefreshWindow(string announce)
    {
        UIInput component = this.m_input.GetComponent<UIInput>();
        if (NullUtil.IsNull(component))
        {
            return;
        }
        component.value = announce;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!base.CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        if (name != null)
        {
            // cancelBtn, btn_close and bg_blk all close the dialog, and confirmBtn reaches
            // OnConfirmClicked below; any other name is ignored.
            if (!(name == "cancelBtn") && !(name == "btn_close") && !(name == "bg_blk"))
            {
                if (!(name == "confirmBtn"))
                {
                    return;
                }
            }
            else
            {
                this.OnCancelClicked();
                return;
            }
            this.OnConfirmClicked();
        }
    }

    private void OnCancelClicked()
    {
        this.InitWindow(false, 0);
    }

    private void OnConfirmClicked()
    {
        // With no callback set, confirming does nothing.
        if (!NullUtil.IsNull(this.m_onConfirmClicked))
        {
            UIInput component = this.m_input.GetComponent<UIInput>();
            if (NullUtil.IsNull(component))
            {
                return;
            }
            this.m_onConfirmClicked.Invoke(component.value);
        }
    }

    /// <summary>
    /// Drops the confirm callback so a later confirm click does nothing.
    /// </summary>
    public void ClearDelegate()
    {
        this.m_onConfirmClicked = null;
    }
}
