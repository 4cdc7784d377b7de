/*
 * Success popup that shows one particle effect and closes itself. CreateWindow caches the three
 * effect roots; InitWindow hides all of them and, when opening, shows one and starts the close
 * timer.
 */
using UnityEngine;

public class JinJieChengGongWindow : WindowRoot
{
    Transform particleTrans;
    Transform fxEn;
    Transform fxTH;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1);
        base.InitWindow(open, state);

        SetActive(particleTrans, false);
        SetActive(fxEn, false);
        SetActive(fxTH, false);

        if (open)
        {
            // SMT builds pick the English or Thai effect by language, falling back to the default;
            // other builds use the default.
            if (LocalSys.Instance.IsSMT())
            {
                LangEnum lang = MultilingualSys.Instance.GetLang();
                if (lang == LangEnum.EN)
                {
                    SetActive(fxEn, true);
                }
                else if (lang == LangEnum.TH)
                {
                    SetActive(fxTH, true);
                }
                else
                {
                    SetActive(particleTrans, true);
                }
            }
            else
            {
                SetActive(particleTrans, true);
            }
            InitWindowDetail();
        }
        else
        {
            SetActive(particleTrans, false);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        particleTrans = GetTrans("particle _system_root");
        fxEn = GetTrans("particle _system_root_en");
        fxTH = GetTrans("particle _system_root_th");
    }

    protected override void OnFucus()
    {
        base.OnFucus();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        string s = gb.name;
        switch (s)
        {
            case "bg_blk":
                InitWindow(false);
                break;
        }	
    }

    void InitWindowDetail()
    {
        // Closes the window after 1.2 seconds through InitWindow(false); clicking bg_blk closes it
        // earlier.
        TimerSys.Instance.AddTimerEventByLeftTime(delegate { InitWindow(false); }, (float)1.2);
    }
}
