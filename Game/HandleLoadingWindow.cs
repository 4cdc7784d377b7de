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

    // The screen is taken down once the next state is fully entered.
    protected override void CreateWindow()
    {
        base.CreateWindow();
        EventSys.Instance.AddHander(EEventType.EnterStateFinish, (id, p1, p2) =>
        {
            if (m_open && !EGameStateType.LoadingState.Equals(p1))
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.loading_ui_window, false);
            }
        });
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
