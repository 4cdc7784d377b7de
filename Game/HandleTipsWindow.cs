/*
 * Shows a text message: each opening copies the tips message from CFightInfoSys into txt_info, and
 * a click on bg_blk closes the window.
 */
using UnityEngine;
using tortador;

public class HandleTipsWindow : WindowRoot
{
    string m_showMsg;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        string gbName = gb.name;
        switch (gbName)
        {
            case "bg_blk":
                InitWindow(false);
                break;
            default:
                break;
        }
    }

    void InitWindowDetail()
    {
        // The message is read on every opening, so it has to be set in CFightInfoSys before the
        // window opens.
        m_showMsg = GameRoot.GetGameSystem<CFightInfoSys>().m_tipsMsg;
        SetLabel(GetTrans("txt_info"), m_showMsg);
    }
}
