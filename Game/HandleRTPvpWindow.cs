/*
 * Drives the wait screen shown before a real-time PVP fight starts. Handlers registered in InitDic
 * move it through phases: a self-ready countdown on waitRoot, then, once the enemy is ready, a
 * 3-to-0 countdown on count_root that fires the battle-start events and closes the window. An
 * enemy action while open skips straight to the battle start. UpdatePerSecond runs a timeout; if
 * it expires while the window is open, it closes the window, shows an error dialog whose OK exits
 * the game, and closes the PVP connection.
 */
using UnityEngine;
using tortador;

public class HandleRTPvpWindow : WindowRoot 
{
    int m_colseLeftTime = 20;

    int m_selfReadTime = 10;

    int m_battleTime = 3;

    TweenScale m_countTimeTween = null;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
            // Reloaded on every open, so the timeout restarts from the configured value.
            m_colseLeftTime = (int)ConstantsData.GetValue(809088);
        }
        else
        {
            // Stopping both repeating timers on close keeps them from updating labels or starting
            // a battle afterwards.
            CancelInvoke("UpdateSeftReadTime");
            CancelInvoke("UpdateBattleBeginTime");
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    public override void InitDic()
    {
        base.InitDic();

        m_countTimeTween = GetTrans("countTime").GetComponent<TweenScale>();

        EventSys.Instance.AddHander(EEventType.RTSOLO_SelfReadyDone, (eventid, p1, p2) =>
            {
                HandleSelfReadyDone();
            }
            );
        EventSys.Instance.AddHander(EEventType.RTSOLO_EnemyReadyDone, (eventid, p1, p2) =>
            {
                HandleEnemyReadyDone();
            }
            );

        EventSys.Instance.AddHander(EEventType.RTPVP_CloseConnect, (eventid, o1, o2) =>
            {
                InitWindow(false);
            }
            );

        EventSys.Instance.AddHander(EEventType.RTSOLO_EnemyAction, (eventid, o1, o2) =>
            {
                HandleEnemyAction();
            }
            );
    }

    void InitWindowDetail()
    {
        SetActive(GetTrans("count_root"), false);
        SetActive(GetTrans("waitRoot"), true);
        SetLabel(GetTrans("waitRoot"), TextData.GetText(173009));
    }

    void HandleSelfReadyDone()
    {
        m_selfReadTime = 10;

        ShowWait(true);

        CancelInvoke("UpdateSeftReadTime");
        SetLabel(GetTrans("waitRoot"), TextData.GetText(173009, m_selfReadTime.ToString()));

        // The first tick comes after 0.1 s, then one each second; from 10 the label reads 10, 9, …
        // 0 over 11 ticks.
        InvokeRepeating("UpdateSeftReadTime", 0.1f, 1.0f);
    }

    void UpdateSeftReadTime()
    {
        ShowWait(true);

        SetLabel(GetTrans("waitRoot"), TextData.GetText(173009, m_selfReadTime.ToString()));

        m_selfReadTime--;

        // Clamped so the counter stays at 0 once the countdown ends.
        if (m_selfReadTime < 0)
        {
            m_selfReadTime = 0;
            CancelInvoke("UpdateSeftReadTime");
        }
    }

    void HandleEnemyReadyDone()
    {
        m_battleTime = 3;

        ShowCountDown(true);

        CancelInvoke("UpdateBattleBeginTime");
        CancelInvoke("UpdateSeftReadTime");

        SetLabel(GetTrans("countTime"), m_battleTime);

        // The initial label shows without the tween; each later tick resets and re-enables it, so
        // every number plays the scale effect.
        m_countTimeTween.enabled = false;
        InvokeRepeating("UpdateBattleBeginTime", 0.1f, 1.0f);
    }

    void UpdateBattleBeginTime()
    {
        ShowCountDown(true);

        SetLabel(GetTrans("countTime"), m_battleTime);

        m_countTimeTween.ResetToBeginning();
        m_countTimeTween.enabled = true;

        m_battleTime--;

        // Ticks show 3, 2, 1, 0; on the fourth tick the counter reaches -1, which stops the timer,
        // starts the battle and closes the window.
        if (m_battleTime < 0)
        {
            CancelInvoke("UpdateBattleBeginTime");
            ShowCountDown(false);
            HandleBattleBegin();
            InitWindow(false);
        }
    }

    void HandleBattleBegin()
    {
        EventSys.Instance.AddEventNow(EEventType.RTPVP_BattleBegin);
        // RTPVP_BattleBegin is dispatched at once; the time-limit message depends on the fight
        // type, and BattleField and RTPVE send none.
        switch (RealTimePVPSys.Instance.m_currentRTPTPType)
        {
            case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
                EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)CSoloPvpSys.Instance.GetSingleChallengeTime(), 0);
                break;

            case RealTimePVPSys.EnumRTPVPType.ERPT_RTGuildWar:
                // Guild war passes the turn time minus 3.
                EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (CGuildWarSys.Instance.GetISGWPkWarATurnTime()-3));
                break;
                case RealTimePVPSys.EnumRTPVPType.ERPT_TianTi:
                EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)CTianTiSys.Instance.GetSingleChallengeTime());
                break;
				
			case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
				break;
				
				case RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE:
				break;
        }
    }

    /// <summary>
    /// 显示倒计时的窗口
    /// </summary>
    void ShowCountDown(bool show)
    {
        SetActive(GetTrans("count_root"), show);
        SetActive(GetTrans("waitRoot"), !show);
    }

    void ShowWait(bool show)
    {
        SetActive(GetTrans("count_root"), !show);
        SetActive(GetTrans("waitRoot"), show);
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        m_colseLeftTime --;

        // The timeout only acts while open; with a configured value N it fires on the tick where
        // the counter reaches -1.
        if (m_open && m_colseLeftTime < 0)
        {
            InitWindow(false);

            HandleErrorWindow.m_contentStr = TextData.GetText(173011);
            HandleErrorWindow.m_noCallBack = null;
            // The OK callback is built once and reused on later timeouts.
            if (m_temp1 ==null) m_temp1 =(p1, p2) => 
                { 
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame); 
                };

            HandleErrorWindow.m_okCallBack = m_temp1;

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);

            // A challenge-start request with an empty body is sent before CloseConnect, and its
            // reply is ignored.
            RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.ENU_CS_CHALLENGE_START, new CSPackageBody(),
                (SCPackage) =>
                {
                },
                null ,null ,false);

            RealTimePVPSys.Instance.CloseConnect();
        }
    }
    HandleErrorWindow.CallBack m_temp1 = null;

    void HandleEnemyAction()
    {
        // Only acts while open, so an enemy action after the countdown has finished does not start
        // the battle again.
        if (m_open)
        {
            HandleBattleBegin();
            InitWindow(false);
        }
    }
}
