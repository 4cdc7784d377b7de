/// <summary>
/// 组队副本界面的文本表id
/// </summary>
public static class eTextID
{
    /// <summary>
    /// These ids run consecutively from 5101 to 5115. Each value is a row id in the text table for
    /// the team dungeon window, so changing a number changes which text is shown.
    /// </summary>
    public const int eTeamFuben_Somebody_Join = 5101;
    public const int eTeamFuben_Somebody_Quite = 5102;
    public const int eTeamFuben_Captain_Quite = 5103;
    public const int eTeamFuben_Mumber_Quite = 5104;
    public const int eTeamMainViewLeftBtnLabel = 5105;
    public const int eTeamMainViewLabelWait = 5106;
    public const int eTeamMainViewLabelWait2 = 5107;
    public const int eTeamMainViewLeftBtnLabelGo = 5108;
    public const int eTeamMainViewLeftBtnLabelRdey = 5109;
    public const int eTeamMainViewLeftBtnLabelReady1 = 5110;
    public const int eTeamMainViewLeftBtnLabelReady2 = 5111;
    public const int eTeamExitRoomSure = 5112;
    public const int eWorldInviteInColdTime = 5113;
    public const int eWorldInviteSendOk = 5114;
    public const int eTeamFubenMemBerBeKicked = 5115;
}
