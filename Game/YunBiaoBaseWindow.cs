using System.Collections.Generic;
using tortador;
using zenrelin;

/// <summary>
/// Base of the escort result windows: the horse and how often it was robbed, and the time left.
/// </summary>
public class YunBiaoBaseWindow : WindowRoot
{
    protected ResEscort m_escortHorse;
    protected List<GuildEscortRecord> m_records;
    protected int m_horseId;

    protected void InitBaseWindow(ResEscort escortHorse, List<GuildEscortRecord> records, int horseId)
    {
        m_escortHorse = escortHorse;
        m_records = records;
        m_horseId = horseId;
        ResItem horse = YunBiaoSys.Instance.GetHorseItem(horseId);
        if (horse != null)
        {
            LoadIcon(GetTrans("horse_icon"), horse.icon);
        }
        SetLabel(GetTrans("grabed_times"), records == null ? 0 : records.Count);
    }

    protected void RefreshLeftTime()
    {
        long left = YunBiaoSys.Instance.GetYunBiaoLeftTime();
        SetLabel(GetTrans("left_time"), left > 0 ? left / 60 + ":" + (left % 60).ToString("00") : "0:00");
    }
}
