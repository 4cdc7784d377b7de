/// <summary>
/// 帮会PVE奖励提示界面的打开参数 (经 UITempDataPool 传给 CharmeRewardTipsWindow)
/// </summary>
public class GuildPVERewardData
{
    public int m_difficul;
    public int m_pattern;
    public int m_Rank;
    public int m_rewardType;

    /// <summary>
    /// Copies each argument unchanged into its matching field; no value is checked, so zero or
    /// negative numbers are kept as given.
    /// </summary>
    public GuildPVERewardData(int difficul, int pattern, int rank, int rewardType)
    {
        m_difficul = difficul;
        m_pattern = pattern;
        m_Rank = rank;
        m_rewardType = rewardType;
    }
}
