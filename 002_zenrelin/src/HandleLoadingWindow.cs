using UnityEngine;

/// <summary>
/// Loading screen. m_inLoadingDone is true while it covers the screen, so the scene may be
/// switched under it; m_loadingOver is true once it has closed.
/// </summary>
public class HandleLoadingWindow : WindowRoot
{
    public static bool m_inLoadingDone;
    public static bool m_loadingOver = true;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        if (open)
        {
            m_loadingOver = false;
        }
        else
        {
            m_inLoadingDone = false;
        }
        base.InitWindow(open, state);
        if (!open)
        {
            m_loadingOver = true;
        }
    }

    protected override void PlayOpenAnimEnd()
    {
        base.PlayOpenAnimEnd();
        m_inLoadingDone = true;
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        SetSlider(GetTrans("progress"), GameRoot.Instance.GetLoadProgress() / 100f);
    }
}
