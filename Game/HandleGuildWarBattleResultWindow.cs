/*
 * Shows the final guild-war battle result with a countdown that closes it automatically. Callers
 * set the static fields before opening: content text, countdown length, OK lockout seconds and a
 * callback. Opening closes the round-result window, shows victory or defeat from state, fills the
 * two result slots by team side, and starts WaitTimer once per second. Either an OK click after
 * the lockout or the end of the countdown closes the window and runs the callback once, while a
 * battle-guild-info event refreshes the scores live.
 */
using UnityEngine;
using System;

public class HandleGuildWarBattleResultWindow : WindowRoot
{
    Transform m_okBtnTitleTrans;
    Transform m_contentTrans;

    /// <summary>
    /// These static fields are shared by all instances and persist between openings; this class
    /// clears only m_okFunc.
    /// </summary>
    public static string m_contentStr = "";
    public static int m_closeSec = 15;
    public static System.Action m_okFunc = null;
    /// <summary>
    /// Seconds during which OK is ignored; WaitTimer counts it down and nothing here resets it, so
    /// callers set it before each opening.
    /// </summary>
    public static int m_delayCloseSec = 0;
    int m_curSec = 0;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail(state);
        }
        else
        {
            CancelInvoke();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_contentTrans = GetTrans("txt_content");
        m_okBtnTitleTrans = GetTrans("txt_ok_title");

        //添加事件监听
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateBattleGuildInfo, (EEventType eventId, object p1, object p2) =>
        {
            // Own scores are green and enemy scores red; the own score goes in the own slot when
            // the own side is ES_TeamOne and is swapped otherwise, matching InitWindowDetail.
            CGuildWarSys.GuildBattleInfo ownInfo = CGuildWarSys.Instance.GetOwnGuildInfo();

            if (ownInfo != null)
            {
                if (CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
                {
                    SetLabel(GetTrans("txt_own_point"), "[05d300]" + CGuildWarSys.Instance.GetOwnGuildInfo().m_score);
                }
                else
                {
                    SetLabel(GetTrans("txt_enemy_point"), "[05d300]" + CGuildWarSys.Instance.GetOwnGuildInfo().m_score);
                }
            }

            CGuildWarSys.GuildBattleInfo     enemyInfo = CGuildWarSys.Instance.GetEnemyGuildInfo();


            if (enemyInfo != null)
            {
                
                    if (CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
                    {
                        SetLabel(GetTrans("txt_enemy_point"), "[ff0e0e]" + enemyInfo.m_score);
                    }
                    else
                    {
                        SetLabel(GetTrans("txt_own_point"), "[ff0e0e]" + enemyInfo.m_score);
                    }
                
            }
        });

        SetLabelVN("content/txt2", 510013, true);
    }

    void InitWindowDetail(int state)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_round_result_ui_window, RessType.RT_FightWindow, false);

        // Cancelling first keeps a reopening from stacking a second repeating timer; the first
        // tick comes after 1 s.
        CancelInvoke();
        m_curSec = m_closeSec;
        InvokeRepeating("WaitTimer", 1, 1);


        // The button label is text 400177, the remaining seconds, then ")".
        SetLabel(m_okBtnTitleTrans, TextData.GetText(400177) + m_curSec + ")");
        SetLabel(m_contentTrans, m_contentStr);

        SetActive(GetTrans("fx_shengli_yanhua"), false);
        // State 0 is victory with fireworks; any other state is defeat.
        if (state == 0)
        {
            SetActive(GetTrans("victory"), true);
            SetActive(GetTrans("defeat"), false);
            SetActive(GetTrans("fx_shengli_yanhua"), true);
        }
        else
        {
            SetActive(GetTrans("victory"), false);
            SetActive(GetTrans("defeat"), true);
        }

        // The result1/txt_own_* slot holds the team-one guild and result2/txt_enemy_* holds the
        // other, so when the own side is not team one the own guild appears in the enemy slot.
        if (CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
        {
            SetActive(GetTrans("result1"), true);
            SetLabel(GetTrans("txt_own_name"), "[f6b202]" + GuildSys.Instance.GetGuildName());
            SetLabel(GetTrans("txt_own_point"), "[05d300]" + CGuildWarSys.Instance.GetOwnGuildInfo().m_score);

            CGuildWarSys.GuildBattleInfo enemyInfo = CGuildWarSys.Instance.GetEnemyGuildInfo();

            if (enemyInfo != null)
            {
                SetActive(GetTrans("result2"), true);
                SetLabel(GetTrans("txt_enemy_name"), "[f6b202]" + enemyInfo.m_guildName);
                SetLabel(GetTrans("txt_enemy_point"), "[ff0e0e]" + enemyInfo.m_score);
            }
            else
            {
                SetActive(GetTrans("result2"), false);
            }
        }
        else
        {
            SetActive(GetTrans("result2"), true);
            SetLabel(GetTrans("txt_enemy_name"), "[f6b202]" + GuildSys.Instance.GetGuildName());
            SetLabel(GetTrans("txt_enemy_point"), "[05d300]" + CGuildWarSys.Instance.GetOwnGuildInfo().m_score);

            CGuildWarSys.GuildBattleInfo enemyInfo = CGuildWarSys.Instance.GetEnemyGuildInfo();

            if (enemyInfo != null)
            {
                SetActive(GetTrans("result1"), true);
                SetLabel(GetTrans("txt_own_name"), "[f6b202]" + enemyInfo.m_guildName);
                SetLabel(GetTrans("txt_own_point"), "[ff0e0e]" + enemyInfo.m_score);
            }
            else
            {
                SetActive(GetTrans("result1"), false);
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        string strTrimName = gb.name;
        switch (strTrimName)
        {
            case "btn_ok":
                {
                    // OK is ignored while lockout seconds remain; otherwise the callback runs
                    // before closing and is cleared, so it runs only once.
                    if (m_delayCloseSec <= 0)
                    {
                        if (m_okFunc != null)
                        {
                            m_okFunc();
                            m_okFunc = null;
                        }
                        InitWindow(false);
                    }
                }
                break;
        }
    }

    void WaitTimer()
    {
        // With m_closeSec 15, the label shows 15 at opening and 14 down to 0 over 15 ticks; the
        // 16th tick closes the window, which cancels the timer, then runs and clears the callback.
        // The lockout drops by one per tick.
        m_curSec--;

        if (m_delayCloseSec > 0)
        {
            m_delayCloseSec--;
        }

        if (m_curSec >= 0)
        {
            SetLabel(m_okBtnTitleTrans, TextData.GetText(400177) + m_curSec + ")");
        }
        else
        {
            InitWindow(false);
            if (m_okFunc != null)
            {
                m_okFunc();
            }
            m_okFunc = null;
        }
    }
}
