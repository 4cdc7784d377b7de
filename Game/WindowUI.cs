/// <summary>
/// Kinds of character window a screen is opened as; the rank window takes its first tab from
/// them (its state 0 stands for RankWindow).
/// </summary>
public class WindowUI
{
    public enum CharWindowType
    {
        RankWindow = 2,
        RankCombatWindow,
        RankPvpWindow,
        RankCharmWindow,
        RankMatchWindow,
        RankEscortWindow,
        RankTowerWindow,
        RankRTPVPWindow,
        RankRTPVP1v1Window,
        RankGuildBossWindow,
        RankHuaShanWindow,
        RankMultiPlayerPveWindow,
    }
}
