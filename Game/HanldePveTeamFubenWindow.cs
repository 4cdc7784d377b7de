/*
 * Runs the in-fight HUD for a team PVE instance: stage title and progress, remaining time, team
 * score, up to four teammate panels, a chat line and score-milestone tips. CreateWindow registers
 * event handlers; sync, death, resurrect and peerless events then update the panels during the
 * fight. Opening resets the state, loads the current task and war end time, picks the state child
 * named after m_selfOpenState and lays it out. In state 1 a personal-war countdown, ticked by
 * UpdatePerSecond, ends in StartPersonWar, which turns on auto attack and the joystick.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using tortador;

public class HanldePveTeamFubenWindow : WindowRoot 
{
    /// <summary>
    /// -1 means no baseline yet; otherwise it holds the last score bucket (total score divided by
    /// constant 810934) that was recorded or shown.
    /// </summary>
    int m_poptipsScore = -1;
    /// <summary>
    /// War start time plus the task time limit, set in InitWarInfo; UpdateTime counts down to it.
    /// </summary>
    long m_warEndTime = 0;
    /// <summary>
    /// Seconds left before the personal war starts in state 1; 0 means no countdown is running.
    /// </summary>
    int m_personWarCountTime = 0;
    
    Transform m_currentStateTrans = null;
    CFightChatItem m_fightChatItem = null;

    TweenAlpha m_scoreTipsTween = null;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
        else 
        {
            // HandPeerlessEnd must run before m_currentStateTrans is cleared, because it shows the
            // point label inside that child; it also undoes hiding left by an unfinished peerless
            // phase.
            HandPeerlessEnd();
            m_currentStateTrans = null;
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_eventSystem = GameRoot.GetGameSystem<EventSys>();
        m_eventSystem.AddHander(EEventType.PveTeamSys_SyncTeammates, (eventId, p1, p2) =>
            {
                SyncTeammates((List<CPveTeamBaseWar.CMemberData>)p1);
            }
            );
        // SyncLevelStatus has an empty body, so this event changes nothing on screen.
        m_eventSystem.AddHander(EEventType.PveTeamSys_SyncLevelStatus, (eventId, p1, p2) =>
            {
                SyncLevelStatus((SCTeamPVEPersonSyncNotify)p1);
            }
            );
        m_eventSystem.AddHander(EEventType.PveTeamSys_SyncPerson, (eventId, p1, p2) =>
            {
                UpdateScore();
            }
            );
        m_eventSystem.AddHander(EEventType.PlayerDie, (eventid, o1, o2) =>
            {
                HandlePlayerDie();
            }
            );
        m_eventSystem.AddHander(EEventType.PlayerResurrect, (eventid, o1, o2) =>
            {
                HandlePlayerRess();
            }
            );
        m_eventSystem.AddHander(EEventType.UI_Msg_PeerlessBegin, (eventId, p1, p2) =>
            {
                HandPeerless();
            }
            );
        m_eventSystem.AddHander(EEventType.UI_Msg_PeerlessEnd, (eventId, p1, p2) =>
            {
                HandPeerlessEnd();
            }
            );

        //聊天窗口
        m_fightChatItem = new CFightChatItem(GetTrans(GetTrans("chat_root"), "chat_item"));

        m_eventSystem.AddHander(EEventType.UI_Msg_RefreshPlayWindowChat, (eventid, p1, p2) =>
            {
                // Chat lines are ignored when Constants.IsSmallTw is set; a null message is
                // skipped as well.
                if (Constants.IsSmallTw) return;

                CChatSys.ChatMessageItem chatInfo = (CChatSys.ChatMessageItem)p1;
                if (chatInfo != null && m_fightChatItem != null) m_fightChatItem.UpdateChatMsg(chatInfo);
            }
            );

        //队友头顶名字插入 
        InitTeammateNameCards();

        m_scoreTipsTween = GetTrans("toptext").GetComponent<TweenAlpha>();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick return before the base handler and the switch run.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "exitbtn":
                {
                    HandleExitBtn();
                    break;
                }

            case "btn_open_chat":
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true);
                    break;
                }
        }
    }

    HandleErrorWindow.CallBack m_temp1 = null;

    void HandleExitBtn()
    {
        HandleErrorWindow.m_contentStr = TextData.GetText(193180);

        // The confirm callback is built once; on OK it asks to quit the team, then moves to the
        // wait scene.
        if (m_temp1 == null) m_temp1 = (p1, p2) =>
            {
                PveTeamDataMgr.Instance.ReqQuitTeam();
                PveTeamSys.Instance.EnterWaitScene();
            };

        HandleErrorWindow.m_okCallBack = m_temp1;
        HandleErrorWindow.m_noCallBack = null;

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
    }

    void InitWindowDetail()
    {
        m_cameraStruct.m_uicamera.allowMultiTouch = true;

        //队友
        for (int i = 1; i <= 4; i++)
        {
            SetActive(GetTrans(GetTrans("topleft"), ("teammate_" + i)), false);
        }

        // Resetting to -1 makes the next CheckPopScoreTips only record a baseline, so score
        // already held on open pops no tip.
        m_poptipsScore = -1;
        // Hides all four teammate slots and clears the cached list; through UpdateScore it also
        // refreshes score and time.
        SyncTeammates(null);

        // Order matters: InitWarInfo sets m_currentTask and InitStateRoot sets
        // m_currentStateTrans, and InitInfo reads both.
        InitWarInfo();
        InitStateRoot();
        InitInfo();
        
        SetActive(GetTrans(GetTrans("chat_root"), "record"), false);

        CChatSys.Instance.ShowChatContent_ContainEmotion(GetTrans(GetTrans("chat_root"), "chat_item"), "", "", 20, EmotionType.PIXEL_20);
    }

    void InitStateRoot()
    {
        // Only the child whose name equals m_selfOpenState as text (for state 1, "1") is shown and
        // stored; if none matches, the field stays null.
        for (int i = 0; i < GetTrans("stateRoot").childCount; i ++)
        {
            if (GetTrans("stateRoot").GetChild(i).name == m_selfOpenState.ToString())
            {
                m_currentStateTrans = GetTrans("stateRoot").GetChild(i);
                SetActive(GetTrans("stateRoot").GetChild(i), true);
            }
            else
            { 
                SetActive(GetTrans("stateRoot").GetChild(i), false);
            }
        }
    }

    /// <summary>
    /// 不同的状态
    /// </summary>
    void InitInfo()
    {
        switch (m_selfOpenState)
        { 
            case 1:
                {
                    // A player returning to a running war skips the countdown and starts the
                    // personal war at once.
                    if (CPveTeamRuningMap.Instance.m_currentWar.m_isRebackToWar)
                    {
                        StartPersonWar();
                    }
                    else {
                        SetActive(GetTrans("topRight"), false);
                        SetActive(GetTrans("chat_root"), false);
                        SetActive(GetTrans("topleft"), false);

                        SetActive(GetTrans(m_currentStateTrans, "point"), false);
                        SetActive(GetTrans(m_currentStateTrans, "countDown"), true);

                        // Otherwise the HUD panels stay hidden while a countdown of constant
                        // 810929 seconds runs in UpdateCountTime.
                        m_personWarCountTime = (int)ConstantsData.GetValue(810929);
                        SetLabel(GetTrans(m_currentStateTrans, "countTime"), m_personWarCountTime.ToString());
                    }

                    SetActive(GetTrans(m_currentStateTrans, "toptext"), false);
                    //个人战任务提示
                    var tween = GetTrans("stageTips").GetComponent<TweenAlpha>();
                    if (tween != null)
                    {
                        tween.ResetToBeginning();
                        tween.enabled = true;
                    }
                    // Non-Chinese builds fill a bare placeholder with the task title instead of
                    // using text 193182.
                    if (MultilingualSys.Instance.IsNotZN())
                    {
                        SetLabel(GetTrans(GetTrans("stageTips"), "number"), TextData.GetText("#STR0#",m_currentTask.m_title));
                    }
                    else
                    {
                        SetLabel(GetTrans(GetTrans("stageTips"), "number"), TextData.GetText(193182, m_currentTask.m_title)); 
                    }
                    SetLabel(GetTrans(GetTrans("stageTips"), "target"), TextData.GetText(193192, m_currentTask.m_taskData.score.ToString()));

                    break;
                }
            

            // State 2 has no countdown and shows all three panels at once.
            case 2:
                {
                    SetActive(GetTrans("topRight"), true);
                    SetActive(GetTrans("chat_root"), true);
                    SetActive(GetTrans("topleft"), true);
                    break;
                }
        }
    }

    /// <summary>
    /// Last teammate list received, kept so HandPeerlessEnd can redraw the slots after a peerless
    /// phase.
    /// </summary>
    List<CPveTeamBaseWar.CMemberData> m_temp = null;
    
    void SyncTeammates(List<CPveTeamBaseWar.CMemberData> body)
    {
        m_temp = body;
        var rootTrans = GetTrans("topleft");
        //队友
        for (int i = 1; i <= 4; i ++)
        {
            // Slot i shows entry i-1; with two members, slots 1 and 2 show and 3 and 4 hide, and
            // entries past the fourth are not shown.
            if (body == null || i > body.Count)
            {
                SetActive(GetTrans(rootTrans, ("teammate_" + i)), false);
            }
            else {
                SetActive(GetTrans(rootTrans, ("teammate_" + i)), true);
                SyncOneTeammate(GetTrans(rootTrans, ("teammate_" + i)), body[i - 1]);
            }
        }

        UpdateScore();
    }

    void SyncLevelStatus(SCTeamPVEPersonSyncNotify body)
    { 
    }

    void SyncOneTeammate(Transform root, CPveTeamBaseWar.CMemberData teammate)
    {
        SetActive(root, true);

        //lv
        SetLabel(GetTrans(root, "lv_label"), teammate.m_data.level);
        //name
        SetLabel(GetTrans(root, "name"), teammate.m_data.name);
        //head
        LoadIcon(GetTrans(root, "heroIocn"), GetHeadByAvatar(teammate.m_data.avatar));
        //hpvalue
        SetFillSprite(GetTrans(root, "HPValue"), teammate.m_hpRate);
        //状态
        SetGray(GetTrans(root, "may_gray"), teammate.m_stat == 1 || teammate.m_stat == 2, false); 
        // Status 1 shows the death marker and 2 the offline marker; either one grays the panel,
        // and any other value clears both markers.
        SetActive(GetTrans(root, "offline"), teammate.m_stat == 2);
        SetActive(GetTrans(root, "death"), teammate.m_stat == 1);
    }

    
    /// <summary>
    /// 初始化队友头顶名字
    /// </summary>
    void InitTeammateNameCards()
    {
        var cardTrans = GetTrans("teammate_name_item/name_card");
        var teammateRoot = GetTrans("topleft");
        Transform nameCardTran = null;
        GameObject namecardGo = null;

        // Without the template, no name cards are created.
        if (cardTrans == null) return;

        for (int i = 1; i <= 4; i ++)
        {
            // One clone per slot is parented under teammate_i at unit scale and zero local
            // position, so it shows and hides with that slot.
            namecardGo = (GameObject)UnityEngine.GameObject.Instantiate(cardTrans.gameObject);
            if (namecardGo != null)
            {
                nameCardTran = GetTrans(teammateRoot, "teammate_" + i);

                namecardGo.name = "teammate_name_" + i;
                namecardGo.transform.parent = nameCardTran;
                namecardGo.transform.localScale = Vector3.one;
                namecardGo.transform.localPosition  = Vector3.zero;
            }
            else Debug.LogError("copy <teammate_name_item/name_card> failed!!!");
        }

        SetActive(cardTrans, false);
    }

    PveTeamTaskData.PveTeamTaskItem m_currentTask = null;

    /// <summary>
    /// 战斗信息
    /// </summary>
    void InitWarInfo()
    {
        m_currentTask = PveTeamTaskData.Instance.GetCurrentWar();
        
        // IsSMT builds use an inline template and others use text 193168; both take difficulty,
        // task index and task count.
        if (MultilingualSys.Instance.IsSMT)
        {
            SetLabel(GetTrans("instructions/number"), TextData.GetText("[ffe1ad]#STR0#：#STR1#/#STR2#",
                PveTeamDataMgr.Instance.GetDiffculityStr(), m_currentTask.m_index.ToString(), PveTeamTaskData.Instance.m_taskNum.ToString()));
        }
        else
        {
            SetLabel(GetTrans("instructions/number"), TextData.GetText(193168,
                PveTeamDataMgr.Instance.GetDiffculityStr(), m_currentTask.m_index.ToString(), PveTeamTaskData.Instance.m_taskNum.ToString()));
        }
        
        SetLabel(GetTrans("battle"), m_currentTask.m_title);
        // With no running war, an error is logged and the previous end time is kept.
        if (CPveTeamRuningMap.Instance.m_currentWar != null)
        {
            //战斗时限
            m_warEndTime = CPveTeamRuningMap.Instance.m_currentWar.m_warStartTime + m_currentTask.m_taskData.timelimit;
        }
        else
        {
            Debug.LogError("current war is null");
        }

        UpdateScore();
    }

    /// <summary>
    /// 更新时间和分数
    /// </summary>
    void UpdateScore()
    {
        //总分
        SetLabel(GetTrans("score"), CPveTeamRuningMap.Instance.GetScoreStr());
        //时间
        UpdateTime();

        SetOwnScore();
    }

    void UpdateTime()
    {
        // The interval to the end time is negated to give the seconds left; past the end it is
        // clamped, so the label stops at zero.
        long leftTime = -TortaDorTools.GetTimeInterval(m_warEndTime);

        if (leftTime <= 0) leftTime = 0;

        SetLabel(GetTrans("time"), TextData.GetText(193117, TortaDorTools.GetTimeStrMinSec(leftTime)));
    }

    protected override void UpdatePerSecond() 
    {
        base.UpdatePerSecond();

        UpdateTime();

        UpdateCountTime();
    }

    void UpdateCountTime()
    {
        // Runs only in state 1 while a countdown is active; from 5 the ticks show 4, 3, 2, 1, and
        // the fifth tick starts the war and shows 0.
        if (m_selfOpenState == 1 && m_personWarCountTime > 0)
        {
            m_personWarCountTime--;

            if (m_personWarCountTime <= 0)
            {
                StartPersonWar();
            }
            else
            {
                // Each countdown second re-sends the joystick event with false, keeping it off
                // until StartPersonWar sends true.
                EventSys.Instance.AddEvent(EEventType.UI_Msg_HandeJoyStickStat, false, true);
            }

            SetLabel(GetTrans(m_currentStateTrans, "countTime"), m_personWarCountTime.ToString());
        }
    }

    /// <summary>
    /// 开始个人战
    /// </summary>
    void StartPersonWar()
    {
        SetActive(GetTrans(m_currentStateTrans, "point"), true);

        SetActive(GetTrans("topRight"), true);
        SetActive(GetTrans("chat_root"), true);
        SetActive(GetTrans("topleft"), true);
        // All teammate slots hide and the cached list is cleared until the next sync event.
        SyncTeammates(null);

        SetActive(GetTrans(m_currentStateTrans, "countDown"), false);

        // The personal war runs on auto attack with player control off; it also opens the fight
        // window and sets the normal level state.
        AutoAttackSys.instance.SetCurrentATT(AutoAttackSys.AutoAttackType.AAT_Auto);
        AutoAttackSys.instance.m_isPlayerCtrl = false;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true);
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);

        m_personWarCountTime = 0;

        EventSys.Instance.AddEvent(EEventType.UI_Msg_HandeJoyStickStat, true, true);

        CheckPopScoreTips();
    }

    /// <summary>
    /// 设置自己分数
    /// </summary>
    void SetOwnScore()
    {
        // The own score shows only in state 1 with a running war, and each update also checks for
        // a score tip.
        if (m_selfOpenState == 1 && CPveTeamRuningMap.Instance.m_currentWar != null)
        {
            SetLabel(GetTrans(m_currentStateTrans, "point"), CPveTeamRuningMap.Instance.m_currentWar.GetOwnScore());

            CheckPopScoreTips();
        }
    }

    /// <summary>
    /// 自己死了
    /// </summary>
    void HandlePlayerDie()
    {
        // Dying hides the own-score label in state 1; HandlePlayerRess shows it again.
        if (m_selfOpenState == 1)
        {
            SetActive(GetTrans(m_currentStateTrans, "point"), false);
        }
    }

    void HandlePlayerRess()
    {
        if (m_selfOpenState == 1)
        {
            SetActive(GetTrans(m_currentStateTrans, "point"), true);
        }
    }

    void HandPeerless()
    {
        // A peerless phase hides the point label and the three HUD panels; HandPeerlessEnd
        // reverses this and redraws teammates from m_temp.
        if (m_selfOpenState == 1)
        {
            SetActive(GetTrans(m_currentStateTrans, "point"), false);
        }

        SetActive(GetTrans("topRight"), false);
        SetActive(GetTrans("chat_root"), false);
        SetActive(GetTrans("topleft"), false);
    }

    void HandPeerlessEnd()
    {
        if (m_selfOpenState == 1)
        {
            SetActive(GetTrans(m_currentStateTrans, "point"), true);
        }

        SetActive(GetTrans("topRight"), true);
        SetActive(GetTrans("chat_root"), true);
        SetActive(GetTrans("topleft"), true);
        SyncTeammates(m_temp);
    }

    void CheckPopScoreTips()
    {
        // With a step of 100, a total of 250 gives bucket 2. The first call only stores the
        // bucket; later a tip pops only when the bucket rises, e.g. to 3 at 310, so updates within
        // one bucket show nothing.
        int select = CPveTeamRuningMap.Instance.m_currentWar.GetTotalScore() / (int)ConstantsData.GetValue(810934);
        if (m_poptipsScore == -1)
        {
            m_poptipsScore = select;
            return;
        }

        if (select > m_poptipsScore)
        {
            m_poptipsScore = select;

            SetActive(GetTrans("toptext"), true);
            m_scoreTipsTween.ResetToBeginning();
            m_scoreTipsTween.enabled = true;

			string v1 = TextData.GetText(193183, CPveTeamRuningMap.Instance.m_currentWar.GetTotalScore().ToString(), m_currentTask.m_taskData.score.ToString());
			
			// Once the total reaches the task target, one color code in the text is swapped for
			// another to mark the goal as met.
			if (CPveTeamRuningMap.Instance.m_currentWar.GetTotalScore() >= m_currentTask.m_taskData.score)
			{
				v1 = v1.Replace("ef1515", "05d300");
			}

            SetLabel(GetTrans("toptext"), v1);
        }
    }
}
