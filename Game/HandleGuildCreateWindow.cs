/*
 * Shows a guild-creation dialog: a name input plus gold and diamond payment buttons with their
 * amounts. Each payment button passes the typed name and a currency code to m_onCreateClicked, 1
 * for gold and 2 for diamond. The window does not close itself after a payment click. The amount
 * labels are looked up in InitUI, which runs only when the window opens, so RefreshWindow must
 * come after InitWindow(true).
 */
using System;
using UnityEngine;
public class HandleGuildCreateWindow : WindowRoot
{
    public Action<string, int> m_onCreateClicked;
    private Transform m_input;
    private Transform m_goldNum;
    private Transform m_diamondNum;

    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            this.InitUI();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        this.SetUIElement();
    }

    private void SetUIElement()
    {
        // The input is found under body/content and cached once at window creation.
        this.m_input = this.GetTrans(this.GetTrans(this.GetTrans("body"), "content"), "input");
        base.AddInputChangeSetLable(this.m_input.transform);
    }

    private void InitUI()
    {
        // If the input has no UIInput component, the method returns before m_goldNum and
        // m_diamondNum are set, so a later RefreshWindow has no label targets.
        UIInput component = this.m_input.GetComponent<UIInput>();
        if (NullUtil.IsNull(component))
        {
            return;
        }
        component.defaultText = TextData.GetText(EnumText.ET_GuildNameText);
        this.m_goldNum = this.GetTrans(this.GetTrans(this.GetTrans("gold"), "btn_gold"), "num");
        this.m_diamondNum = this.GetTrans(this.GetTrans(this.GetTrans("diamond"), "btn_diamond"), "num");
    }

    /// <summary>
    /// The diamond count is shown as the raw number. The gold count first goes through
    /// GetShowNumber, which may format it differently.
    /// </summary>
    public void RefreshWindow(int gold, int diamond)
    {
        this.SetLabel(this.m_diamondNum, diamond);
        this.SetLabel(this.m_goldNum, base.GetShowNumber(gold));
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!base.CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name;
        if ((name = gb.name) != null)
        {
            // btn_diamond goes to OnDiamondClicked, btn_gold falls through to OnGoldClicked, back
            // and btn_close hide the window, and any other name is ignored.
            if (!(name == "btn_diamond"))
            {
                if (!(name == "btn_gold"))
                {
                    if (name == "back" || name == "btn_close")
                    {
                        this.InitWindow(false, 0);
                        return;
                    }
                    return;
                }
            }
            else
            {
                this.OnDiamondClicked();
                return;
            }
            this.OnGoldClicked();
        }
    }

    private void OnDiamondClicked()
    {
        // Both the callback and the cached input must exist. The typed name is passed unchecked,
        // empty or not, with currency code 2.
        if (!NullUtil.IsNull(this.m_onCreateClicked) && !NullUtil.IsNull(this.m_input))
        {
            UIInput component = this.m_input.GetComponent<UIInput>();
            if (NullUtil.IsNull(component))
            {
                return;
            }
            this.m_onCreateClicked.Invoke(component.value, 2);
        }
    }

    private void OnGoldClicked()
    {
        if (!NullUtil.IsNull(this.m_onCreateClicked) && !NullUtil.IsNull(this.m_input))
        {
            UIInput component = this.m_input.GetComponent<UIInput>();
            if (NullUtil.IsNull(component))
            {
                return;
            }
            // The same path as the diamond handler, but with currency code 1.
            this.m_onCreateClicked.Invoke(component.value, 1);
        }
    }

    public void ClearDelegate()
    {
        this.m_onCreateClicked = null;
    }
}
