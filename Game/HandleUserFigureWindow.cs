/*
 * A profile window: each open refills its labels with the account's ID, experience, name and VIP
 * level. Clicks either close the window or open the VIP window.
 */
using UnityEngine;

public class HandleUserFigureWindow : WindowRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        // Labels are filled only when opening, so closing never touches account data.
        if(open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick rejects return before the base handler or any switch case
        // runs.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        
        string widgetName = gb.name;
        switch (widgetName)
        {
            case "btn_close":
                // Closing goes back through InitWindow with open false, which skips
                // InitWindowDetail.
                InitWindow(false);
                break;
            case "btn_vip":
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, true);
                break;
            }
        }
    }

    private void InitWindowDetail()
    {
        // Markup prefix that colours only the three menu captions below.
        string strText = "[ffe1ad]";
        SetLabel(GetTrans("label_rename"), strText+TextData.GetText(EnumText.ET_FigureChangeName));
        SetLabel(GetTrans("label_setting"), strText + TextData.GetText(EnumText.ET_FigureSystemSetting));
        SetLabel(GetTrans("label_vip"), strText + TextData.GetText(EnumText.ET_FigureVipPrivilege));
        SetLabel(GetTrans("id1"), TextData.GetText(EnumText.ID, GameRoot.GetGameSystem<CAccMgr>().RID.ToString()));
        // Shows current over required experience, e.g. 120 and 500 give "120/500".
        SetLabel(GetTrans("exp"),TextData.GetText(EnumText.EXP,GameRoot.GetGameSystem<CAccMgr>().Exp.ToString()+"/"+CAccMgr.Instance.GetNeedEXPByLv()));
        SetLabel(GetTrans("name"),GameRoot.GetGameSystem<CAccMgr>().Name.ToString());
        SetLabel(GetTrans("level_v"), TortaDorTools.AssembleStr("VIP", GameRoot.GetGameSystem<VipSys>().GetVipLv().ToString()));
    }
}
