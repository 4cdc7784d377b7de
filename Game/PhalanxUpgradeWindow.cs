using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// Raising a formation slot (phalanx_upgrade_ui_window), opened by the formation window's upgradeBtn1
/// for the slot the server marks (PhalanxSys.GetCanUpgradePos): the slot's level and bonus and the
/// cost held/needed; "upgradeBtn" raises it and the window redraws on the reply, closing once no
/// slot is marked (the formation levels up instead).
/// </summary>
public class PhalanxUpgradeWindow : WindowRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "upgradeBtn":
                PhalanxSys.Instance.LevelUpPhalanxPos(delegate (SCPackage msg)
                {
                    InitWindowDetail();
                });
                break;
            case "close_btn":
                InitWindow(false, CLOSE_STATE);
                break;
        }
    }

    private void InitWindowDetail()
    {
        phalanxSpace space = PhalanxSys.Instance.GetCanUpgradePos();
        if (space == null)
        {
            InitWindow(false, CLOSE_STATE);
            return;
        }
        ResPhalanxSpace config = PhalanxSys.GetPhalanxPosConfig(space.level);
        SetLabel(GetTrans("level"), space.level);
        // The addition is in tenths of a percent, as the formation window shows it.
        SetLabel(GetTrans("num"), "+" + (config.addition * 0.1f) + "%");
        int needNum = PhalanxSys.Instance.GetNeedItemCount();
        int hasNum = PhalanxSys.Instance.GetHasNeedItemCount();
        SetLabel(GetTrans("cost"), (hasNum >= needNum ? "[05d300]" : "[ff0e0e]") + hasNum + "/" + needNum);
    }
}
