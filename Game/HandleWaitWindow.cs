/// <summary>
/// The wait screen. Opened with a state above 0 it closes itself after that many seconds (as
/// GameRoot.LoginSDKCallBack tells for its 3); opened with 0 it stays until it is closed.
/// </summary>
public class HandleWaitWindow : WindowRoot
{
    int m_seconds;

    public override void InitWindow(bool open = true, int state = 0)
    {
        m_seconds = 0;
        base.InitWindow(open, state);
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        if (m_selfOpenState > 0 && ++m_seconds >= m_selfOpenState)
        {
            InitWindow(false);
        }
    }
}
