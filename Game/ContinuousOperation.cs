
/// <summary>
/// Continuous operation with a friend, a feature of another version: this one has no such
/// invitation, so there is never a friend's answer and no report.
/// </summary>
public class ContinuousOperation
{
    public static ContinuousOperation Instance = new ContinuousOperation();

    public CAmityPlayerInfoRes GetAmityPlayerRes()
    {
        return null;
    }

    public void ShowContinuousOperationEndReportView(ContinuousType type, int reportType)
    {
    }

    public bool GetTongZhiReport()
    {
        return false;
    }
}
