/*
 * Opens a top-layer tip window except during real-time PVP, the PVP game state and the two
 * guild-war game types, and sets its tip label when the window is created.
 */
using UnityEngine;

public class HandleVictoryJumpTipsWindow : WindowRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        if (open)
        {
            // In those modes an open request returns before the camera or base setup, so the
            // window never appears; a close request always continues.
            if (RealTimePVPSys.Instance.CheckIsRTPVPState() || GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState ||
            GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity || GameState.GetGameType() == GameType.TYPE_GuildKillBoss)
            {
                return;
            }
        }

        InitCamera(open, topLayerLevelValue: 30);
            base.InitWindow(open, state);
            if (open)
            {
                InitWindowDetail();
            }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetLabel("jumptips_label", TextData.GetText(500097));
        // When IsMIRALIO is true, the label just set is set again through SetLabelVN.
        if (LocalSys.Instance.IsMIRALIO)
            SetLabelVN("jumptips_label", 500097);
    }

    /// <summary>
    /// 初始化窗体细节
    /// </summary>
    void InitWindowDetail()
    {
    }
}
