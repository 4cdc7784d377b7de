/*
 * Activation-code dialog: the owner assigns the two callbacks, the close button calls the close
 * callback, and the confirm button passes the typed code to the exchange callback or shows a tip
 * when the field is empty. ClearInputCode and ClearDelegate let the owner reset the field and
 * detach itself.
 */
using System;
using UnityEngine;

public class HandlePortraitActiveCodeWindow : WindowRoot
{
    public System.Action m_onCloseBtnClicked;
    public System.Action<string> m_onExchangeBtnClicked;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }
    
    private void SetUIElement()
    {
        
    }


    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        // Dispatch is by GameObject name, so the prefab's button names must match these strings.
        switch (gb.name)
        {
            case "btn_close":
                OnCloseClick();
                break;
            case "btn_sure":
                OnExchangeClick();
                break;
         }
    }

    private void OnCloseClick()
    {
        if (!NullUtil.IsNull(m_onCloseBtnClicked))
        {
            m_onCloseBtnClicked();
        }
    }

    private void OnExchangeClick()
    {
        // Without an exchange callback the click does nothing, not even the empty-input tip.
        if (!NullUtil.IsNull(m_onExchangeBtnClicked))
        {
            UIInput tmpInput = GetTrans("input_code").GetComponent<UIInput>();
            // Only an exactly empty string is refused; spaces are passed on.
            if (tmpInput.value != "")
            { 
                m_onExchangeBtnClicked(tmpInput.value);
            }
            else
            {
                ShowTips(TextData.GetText(400564));
            }
        }
    }

    public void ClearInputCode()
    {
        UIInput tmpInput = GetTrans("input_code").GetComponent<UIInput>();
        tmpInput.value = "";
    }


    public void ClearDelegate()
    {
        m_onCloseBtnClicked = null;
        m_onExchangeBtnClicked = null;
    }
}
