/*
 * Drives the team PVE waiting and running screen: team and task tabs in a collapsible left panel,
 * joystick visibility, the start countdown, the auto-move banner, the mail and task red dots, and
 * the back button. CreateWindow runs one-time setup: it caches transforms, tweens and the tab
 * group, and registers event handlers that call back into this window. InitWindow stores m_state
 * and, when opening, calls InitWindowDetail. That method lays out the screen for waiting (0) or
 * running (any other value) using the objects CreateWindow cached. Tab selection lives in
 * m_btnGroup, and the panel's collapsed state lives in m_bShowLeftRoot. UpdatePerSecond then
 * refreshes the countdown and the mail label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;

public class HandlePveTeamWaitWindow : WindowRoot
{
    /// <summary>
    /// These prefixes name the prefabs and also match clicked widgets through Contains. Team rows
    /// are renamed to this prefix plus their index, so each row's click maps back to this name.
    /// </summary>
    private const string m_teamItemName = "pve_team_team_item";
    private const string m_taskItemName = "pve_team_task_item";

    /// <summary>
    /// InitDiffTrans shows these only when m_state is 1, and shows m_WaitTrans only when m_state is
    /// 0.
    /// </summary>
    private List<Transform> m_RunTrans = new List<Transform>();
    private List<Transform> m_WaitTrans = new List<Transform>();
    private int m_state = 0;//0 wait, 1 run
    /// <summary>
    /// Cell size handed to the scroll construct for each team row.
    /// </summary>
    private Vector2 m_teamitemScale = new Vector2(218f, 48f);
    /// <summary>
    /// Built on the first ShowTeamTab call and reused afterwards; later calls only reset the row
    /// count.
    /// </summary>
    private TortaDorScollView m_teamScrollView = null;
    GameObject m_teamItemObj = null;
    private TortaDorSelectCardCtrl m_selectCardCtrl = new TortaDorSelectCardCtrl();
    private TortaDorSceneNameCtrl m_sceneNameCtrl = new TortaDorSceneNameCtrl();
    private Transform m_teamScrollTrans = null;
    private Transform m_taskScrollTrans = null;
    /// <summary>
    /// Cleared by hide_btn and set by show_btn. UpdateLeftRootState shows either the panel or
    /// show_btn based on it, and UpdateTeamStatus redraws a tab only while it is true.
    /// </summary>
    private bool m_bShowLeftRoot = true;
    private TortaDorButtonGroup m_btnGroup = null;

    /// <summary>
    /// Refreshed by UpdateTeamStatus and read every second by UpdatePerSecond for the countdown
    /// label.
    /// </summary>
    private string m_diffultStr = "";

    /// <summary>
    /// Both tweens are disabled on open and restarted only by HandleBegin.
    /// </summary>
    private TweenScale m_timeRootTween = null;
    private TweenAlpha m_beginTitleTween = null;

    /// <summary>
    /// The state is stored before InitWindowDetail runs, so every branch sees the new value.
    /// Calling with open false skips the detail setup; HandleBackBtn uses this to close the window.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 2, false);
        base.InitWindow(open, state);
        m_state = state;
        if (open)
        {
            InitWindowDetail();
        }
    }

    private void InitWindowDetail()
    {
        // Wait/run roots are toggled first; the later steps only adjust widgets inside them.
        InitDiffTrans();
        UpdateTeamStatus();
        // While waiting, the card selector and joystick are set up and the auto-move banner is
        // hidden. While running, the banner is shown only to non-leaders.
        if (m_state == 0)
        {
            m_selectCardCtrl.InitSelectCardRoot(this, CCardSys.CardTeamType.ECCT_PveTeam, true);
            InitJoyStick();
            HandleAutoMove(false);
        }
        else
        {
            HandleAutoMove(!PveTeamDataMgr.Instance.IsLeader());
        }
        m_sceneNameCtrl.Init(this);
        InitJoyStickShow();

        InitStaticLabel();
        // Stopped so the intro animations play only when a GotoWaitDoor event with a positive
        // difficulty arrives.
        m_timeRootTween.enabled = false;
        m_beginTitleTween.enabled = false;
        SetActive(GetTrans("stageTips"), false);

        CheckRedPointOfTaskBtn();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Pins topLeft to the screen's upper-left corner, taking the centre as origin; for a
        // 1280x720 screen this gives (-640, 360, 0).
        GetTrans("topLeft").localPosition = new Vector3(-TortaDorWindowMgr.Instance.GetScreenWidth()/2, TortaDorWindowMgr.Instance.GetScreenHeight()/2, 0);
        SetActive(GetTrans("virtualScreen"), false);
        m_teamItemObj = ResourceMgr.InitAsset(RessType.RT_UIItem, m_teamItemName, RessStorgeType.RST_Never) as GameObject;

        m_taskScrollTrans = GetTrans("taskScrollView");
        m_teamScrollTrans = GetTrans("teamScrollView");
        SetLabel(GetTrans(m_teamScrollTrans, "name_label2"), TextData.GetText(193178));

        m_WaitTrans.Add(GetTrans("waitBtnsRoot"));
        m_WaitTrans.Add(GetTrans("selectCardRoot"));

        m_btnGroup = new TortaDorButtonGroup(GetTrans("tabRoot"), true, false);

        m_timeRootTween = GetTrans("timeRoot").GetComponent<TweenScale>();
        m_beginTitleTween = GetTrans("stageTips").GetComponent<TweenAlpha>();

        // These handlers capture this window and stay registered with EventSys. Only the task-info
        // refresh checks m_open first.
        EventSys.Instance.AddHander(EEventType.PveTeamSys_UpdateTaskInfo, (EEventType eventid, System.Object o1, System.Object o2) =>
        {
            if (m_open)
            {
                UpdateTeamStatus();
            }
        });
        // p1 must box a TortaDorWindowEnum, and p2 must be a string or null.
        EventSys.Instance.AddHander(EEventType.OpenNewWin, (EEventType eventid, System.Object p1, System.Object p2) =>
        {
            HandleWindowOpen(true, (TortaDorWindowEnum)p1, (string)p2);
        });
        EventSys.Instance.AddHander(EEventType.CloseWin, (EEventType eventid, System.Object p1, System.Object p2) =>
        {
            HandleWindowOpen(false, (TortaDorWindowEnum)p1, (string)p2);
        });
        EventSys.Instance.AddHander(EEventType.PveTeamSys_SelfBeLeader, (EEventType eventid, System.Object o1, System.Object o2) =>
        {
            HandleSelfBeLeader();
        });
        // o1 must box a bool, or the cast throws.
        EventSys.Instance.AddHander(EEventType.PveTeamSys_AutoMove, (EEventType eventid, System.Object o1, System.Object o2) =>
        {
            HandleAutoMove((bool)o1);
        });
        EventSys.Instance.AddHander(EEventType.Juxian_Msg_AutoToPlace, (EEventType eventid, System.Object o1, System.Object o2) =>
        {
            HandleAutoMove(true);
        });
        // o1 carries the difficulty. HandleBackBtn raises this event with 0, which HandleBegin
        // ignores; HandleClickTask raises it with the team's difficulty.
        EventSys.Instance.AddHander(EEventType.PveTeamSys_GotoWaitDoor, (EEventType eventid, System.Object o1, System.Object o2) =>
        {
            HandleBegin((int)o1);
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_InPveTeamWaitUiWindow, (EEventType eventId, System.Object param1, System.Object param2)=>
        {
            CheckRedPointOfTaskBtn();
        });
    }

    private void InitStaticLabel()
    {
        SetLabel(GetTrans("team_chkbtn"), TextData.GetText(193101));
        SetLabel(GetTrans("task_chkbtn"), TextData.GetText(193102));
        SetLabel(GetTrans("rank_btn"), TextData.GetText(193148));
        SetLabel(GetTrans("war_btn"), TextData.GetText(193147));
        SetLabel(GetTrans("task_btn"), TextData.GetText(2204));
        SetLabel(GetTrans("back_btn"), TextData.GetText(1202));

        SetLabel(GetTrans("team_chkbtn"), TextData.GetText(193101));
        SetLabelVN("team_chkbtn", 193101, true);
    }

    /// <summary>
    /// Clicks failing CheckBtnCanClick are dropped, and so is a click on the tab that is already
    /// selected. The card selector and the base class see the click before the name dispatch below.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;

        if (m_btnGroup.GetLastClick() == gb.transform)
        {
            return;
        }
        m_selectCardCtrl.HandleWidgetClick(gb);
        base.HandleWidgetClick(gb);

        string widgetName = gb.name;
        // Indexed names collapse to their prefix; for example "pve_team_team_item3" becomes
        // m_teamItemName.
        if (widgetName.Contains(m_taskItemName))
        {
            widgetName = m_taskItemName;
        }
        if (widgetName.Contains(m_teamItemName))
        {
            widgetName = m_teamItemName;
        }
        switch (widgetName)
        {
            case "back_btn":
                {
                    HandleBackBtn();
                }
                break;
            case "mail_btn":
                {
                    if (WindowRoot.CheckHasOpenID(48))
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Email_ui_window, true);
                    }
                }
                break;
            case "task_btn":
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_ui_window, true);
                }
                break;
            case "team_chkbtn":
            case "task_chkbtn":
                {
                    HandleBtnGroupClick(gb);
                }
                break;
            // A team row and the war button share ClickWarBtn.
            case m_teamItemName: //my team
            case "war_btn"://战局
                {
                    ClickWarBtn();
                }
                break;
            case "hide_btn":
                {
                    // The flag changes first so that UpdateLeftRootState(true) can swap the panel
                    // for show_btn.
                    m_bShowLeftRoot = false;
                    UpdateLeftRootState(true);
                }
                break;
            case "show_btn":
                {
                    m_bShowLeftRoot = true;
                    UpdateLeftRootState(true);
                }
                break;
            case m_taskItemName:
                {
                    HandleClickTask();
                }
                break;
            case "rank_btn":
                {
                    RankSys.Instance.OpenRankWindow(tortador.RankEnum.TYPE_TEAM_PVE);
                }
                break;
        }
    }

    /// <summary>
    /// cb closes this window, raises SelfLeaveScene and requests to quit the team when one exists.
    /// </summary>
    private void HandleBackBtn()
    {
        System.Action cb = () =>
            {
                InitWindow(false, 0);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.SelfLeaveScene, null);
                if (PveTeamDataMgr.Instance.HasTeam())
                {
                    PveTeamDataMgr.Instance.ReqQuitTeam();
                }
            };
        // While waiting, the exit is immediate. It also returns to the main city, resets the team
        // chat, closes play_ui_window and destroys its object if it is still active.
        if (m_state == 0)
        {
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_GotoWaitDoor, 0);
            cb();
            GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
            CChatSys.Instance.ReSetTeamChatType();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, false);
            GameObject pi = GameObject.Find("play_ui_window");
            if (pi != null && pi.activeSelf)
            {
                UnityEngine.GameObject.Destroy(pi);
            }
        }
        else
        {
            // While running, exit needs confirmation. OK runs cb and then enters the wait scene.
            // The no callback is cleared so a handler left over from another use of this shared
            // dialog does not fire.
            HandleErrorWindow.m_contentStr = TextData.GetText(193180);
            HandleErrorWindow.m_okCallBack = (p1, p2) =>
            {
                cb();
                PveTeamSys.Instance.EnterWaitScene();
            };
            HandleErrorWindow.m_noCallBack = null;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
        }
    }

    protected override void UpdatePerSecond()
    {
        // The countdown is visible only while a positive start time exists. Its label combines the
        // cached difficulty with the start-time string.
        if (PveTeamDataMgr.Instance.m_startTime > 0)
        {
            SetActive(GetTrans("countdown"), true);
            SetLabel(GetTrans("activityBeginTime"), TextData.GetText(193140, m_diffultStr, PveTeamDataMgr.Instance.GetStartTimeStr()));
        }
        else
        {
            SetActive(GetTrans("countdown"), false);
        }

        UpdateCheckNewMail();
    }

    private void ClickWarBtn()
    {
        if (PveTeamDataMgr.Instance.HasTeam())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_myteam_ui_window, true);
        }//战局
        else
        {
            // The team main window opens only from the callback of the team-list request, not
            // right away.
            PveTeamDataMgr.Instance.ReqTeamList(0, () =>
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_teammain_ui_window, true);
            });//teammain
        }
    }

    protected void OnDestroy()
    {
        base.OnDestroy();
        // The scene-name controller set up in InitWindowDetail is released after the base
        // teardown.
        m_sceneNameCtrl.OnDestroy();
    }

    private void InitDiffTrans()
    {
        for (int i = 0; i < m_WaitTrans.Count; ++i)
        {
            SetActive(m_WaitTrans[i], m_state == 0);
        }
        for (int i = 0; i < m_RunTrans.Count; ++i)
        {
            SetActive(m_RunTrans[i], m_state == 1);
        }
    }

    /// <summary>
    /// Without a team, the panel and show_btn are hidden. With a team, the task tab button appears
    /// only when there are tasks to show, and the panel is restored.
    /// </summary>
    public void UpdateTeamStatus()
    {
        Transform tLeftrRoot = GetTrans("leftRoot");
        if (!PveTeamDataMgr.Instance.HasTeam())
        {
            UpdateLeftRootState(false);
        }
        else
        {
            SetActive(GetTrans("task_chkbtn"), PveTeamTaskData.Instance.GetShowTaskNum() > 0);
            UpdateLeftRootState(true);

            SetLabel(GetTrans("team_chkbtn"), TextData.GetText(193101));
            // Any selection other than the team tab, including the task tab, redraws the task tab.
            // UpdateLeftRootState(true) above has already forced a default selection if none
            // existed.
            if (m_bShowLeftRoot)
            {
                if (m_btnGroup.GetLastClick() == GetTrans("team_chkbtn"))
                    ShowTeamTab();
                else
                    ShowTaskTab();
            }
        }
        // The difficulty string is refreshed whether or not a team exists.
        m_diffultStr = PveTeamDataMgr.Instance.GetDiffculityStr();
    }

    private void ShowTeamTab()
    {
        SetActive(m_teamScrollTrans, true);
        SetActive(m_taskScrollTrans, false);
        List<TeamPVEMember> teamInfo = PveTeamDataMgr.Instance.GetMembersExceptSelf();
        if (m_teamScrollView == null)
        {
            CScrollConstruct scl = new CScrollConstruct(m_teamItemObj, m_teamitemScale, 1,
                delegate(Transform trans, int keyIndex, int index)
                {
                    // With no other members, the single row shows the "wu" placeholder text and
                    // hides the "you" content.
                    if (teamInfo.Count == 0)
                    {
                        SetActive(GetTrans(trans, "you"), false);
                        SetActive(GetTrans(trans, "wu"), true);
                        SetLabel(GetTrans(trans, "wu"), TextData.GetText(193193));
                        return;
                    }

                    SetActive(GetTrans(trans, "you"), true);
                    SetActive(GetTrans(trans, "wu"), false);
                    // This rename lets HandleWidgetClick route the row's click to ClickWarBtn.
                    trans.name = m_teamItemName + index;
                    // Rows past the member list keep their content widgets but get no data.
                    if(index >= teamInfo.Count)
                        return;
                    TeamPVEMember member = teamInfo[index];
                    SetSprite(GetTrans(trans, "icon_1"), GetHeadByAvatar(member.avatar));
                    string nameFormat = TextData.GetText(193190);
                    // IsSMT uses a fixed name/level format in place of text entry 193190.
                    if (MultilingualSys.Instance.IsSMT)
                    {
                        nameFormat = "#STR0# lv.#STR1#";
                    }
                    SetLabel(GetTrans(trans, "name_label"), TextData.GetText(nameFormat, member.name, member.level.ToString())); 
                    SetLabel(GetTrans(trans, "name_label2"), TextData.GetText(193191, member.fight.ToString()));
                }
            );
            List<CScrollConstruct> sclList = new List<CScrollConstruct>();
            sclList.Clear();
            sclList.Add(scl);
            m_teamScrollView = new TortaDorScollView(m_teamScrollTrans, sclList, ScrollViewDirection.SVD_Vertical);
            m_teamScrollView.m_hasShowd = false;
        }
        // The row count is at least 1, so an empty team still draws its placeholder row: 0 members
        // give 1 row, and 3 members give 3 rows.
        int scrollItemCount = teamInfo.Count;
        List<CScrollGet> scgList = new List<CScrollGet>();
        scgList.Clear();
        //空的也要算一行
        scgList.Add(new CScrollGet(0, Mathf.Max(1, scrollItemCount), null));
        m_teamScrollView.GetScrollView(scgList);
        m_teamScrollView.SetCanDrag(false);
    }

    private void ShowTaskTab()
    {
        SetActive(m_taskScrollTrans, true);
        SetActive(m_teamScrollTrans, false);
        InitTaskItem(GetTrans(m_taskItemName));
    }

    /// <summary>
    /// Returns without changes when there is no current task. With exactly one task shown, it gives
    /// the title plus fixed text while waiting, or the description filled with the running map's
    /// NPC name while running. With several tasks, it shows difficulty, index and total (for
    /// example task 2 of 5) and the title.
    /// </summary>
    private void InitTaskItem(Transform trans)
    {
        PveTeamTaskData.PveTeamTaskItem task = PveTeamTaskData.Instance.GetCurrentTask();
        if (task == null)
            return;
        if (PveTeamTaskData.Instance.GetShowTaskNum() == 1)
        {
            SetLabel(GetTrans(trans, "label"), task.m_title);
            if (m_state == 0)
            {
                SetLabel(GetTrans(trans, "label2"), TextData.GetText(193167));
            }
            else
            {
                SetLabel(GetTrans(trans, "label2"), TextData.GetText(task.m_desc, CPveTeamRuningMap.Instance.m_npcName));
            }
        }
        else
        {
            SetLabel(GetTrans(trans, "label"), TextData.GetText(193141, PveTeamDataMgr.Instance.GetDiffculityStr(), task.m_index.ToString(), PveTeamTaskData.Instance.m_taskNum.ToString()));
            SetLabel(GetTrans(trans, "label2"), TextData.GetText(193186, task.m_title));
        }
    }

    /// <summary>
    /// The tab is redrawn only when ClickButton reports a change. force is passed when the code
    /// selects a default tab rather than the user.
    /// </summary>
    private void HandleBtnGroupClick(GameObject gb, bool force = false)
    {
        if (m_btnGroup.ClickButton(gb.transform, force))
        {
            switch (gb.name)
            {
                case "team_chkbtn":
                    {
                        ShowTeamTab();
                    }
                    break;
                case "task_chkbtn":
                    {
                        ShowTaskTab();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Passing false hides both the panel and show_btn whatever the flag says. Otherwise exactly
    /// one of them shows. If no tab has been chosen yet, the team tab becomes the default while
    /// waiting, and the task tab otherwise.
    /// </summary>
    private void UpdateLeftRootState(bool bShow)
    {
        Transform tLeftRoot = GetTrans("leftRoot");
        Transform tShowBtn = GetTrans("show_btn");
        if (!bShow)
        {
            SetActive(tLeftRoot, false);
            SetActive(tShowBtn, false);
            return;
        }
        SetActive(tLeftRoot, m_bShowLeftRoot);
        SetActive(tShowBtn, !m_bShowLeftRoot);

        if (m_btnGroup.GetLastClick() == null)
        {
            if (m_state == 0)
            {
                HandleBtnGroupClick(GetTrans("team_chkbtn").gameObject, true);
            }
            else
            {
                HandleBtnGroupClick(GetTrans("task_chkbtn").gameObject, true);
            }
        }
    }

    private void InitJoyStickShow()
    {
        // While running, the move joystick is hidden for everyone, and joystickBtn is kept only
        // for the leader. HandleSelfBeLeader reruns this when leadership changes.
        if (m_state == 1)
        {
            SetActive(GetTrans("Move Joystick"), false);
            if (PveTeamDataMgr.Instance.IsLeader())
            {
                SetActive(GetTrans("joystickBtn"), true);
                SetActive(GetTrans("joystickInfo"), false);
            }
            else
            {
                SetActive(GetTrans("joystickBtn"), false);
                SetActive(GetTrans("joystickInfo"), false);
            }
        }
        else
        {
            SetActive(GetTrans("Move Joystick"), true);
            SetActive(GetTrans("joystickBtn"), true);
            SetActive(GetTrans("joystickInfo"), true);
        }
    }

    /// <summary>
    /// Returns true only for the Lua main_ui_window and the four listed windows; every other window
    /// returns false.
    /// </summary>
    protected override bool CheckNeedHideJoy(TortaDorWindowEnum windowEnum, string luaWindowName)
    {
        bool bShow = false;
        if (windowEnum == TortaDorWindowEnum.luaWindow)
        {
            if (luaWindowName == "main_ui_window")
            {
                bShow = true;
            }
        }
        else
        {
            switch (windowEnum)
            {
                case TortaDorWindowEnum.main_chat_ui_window:
                case TortaDorWindowEnum.msgeverywhere_ui_window:
                case TortaDorWindowEnum.err_tips_ui_window:
                case TortaDorWindowEnum.new_weapon_get_ui_window:
                    bShow = true;
                    break;
            }
        }
        return bShow;
    }

    /// <summary>
    /// Team rows are redrawn only when the team tab is the current selection.
    /// </summary>
    private void HandleSelfBeLeader()
    {
        InitJoyStickShow();
        if (m_btnGroup.GetLastClick() == GetTrans("team_chkbtn"))
        {
            ShowTeamTab();
        }
    }

    private void UpdateCheckNewMail()
    {
        // The red dot and the mail label text switch together on the email red-point check.
        if (CEmailSys.Instance.checkRedPoint())
        {
            SetActive(GetTrans("mainNew"), true);
            SetLabel(GetTrans("mailLabel"), TextData.GetText(140001));
        }
        else
        {
            SetLabel(GetTrans("mailLabel"), TextData.GetText(140000));
            SetActive(GetTrans("mainNew"), false);
        }
        
    }

    /// <summary>
    /// For EN and TH, textn is right-pivoted at x = 46, and text2 gets text 193115 at unit scale.
    /// text1 and text3 through text8 are hidden. Other languages only hide textn.
    /// </summary>
    private void HandleAutoMove(bool auto)
    {
        SetActive(GetTrans("activityRunning"), auto);
        var pm2 = GetTrans("activityRunning/textn");
        if (MultilingualSys.Instance.GetLang() == LangEnum.EN|| MultilingualSys.Instance.GetLang() == LangEnum.TH)
        {
            if(pm2 != null)
            {
                pm2.GetComponent<UILabel>().pivot = UIWidget.Pivot.Right;
                pm2.localPosition = new Vector3(46.0f, 0);
                SetActive(pm2, true);
            }
            for (int i = 1; i <= 8; i++)
            {
                if (i == 2)
                {
                    // The countdown's active state is saved, forced on for the text2 update, then
                    // restored, so its visible state does not change.
                    bool isActive = GetTrans("countdown").gameObject.activeSelf;
                    if (!isActive)
                    {
                        SetActive(GetTrans("countdown"), true);
                    }

                    SetLabel(GetTrans("activityRunning/text2"), TextData.GetText(193115));
                    GetTrans("activityRunning/text2").localScale = new Vector3(1f, 1f);

                    if (!isActive)
                    {
                        SetActive(GetTrans("countdown"), false);
                    }
                }
                else
                {
                    SetActive(GetTrans("activityRunning/text" + i), false);
                }
                  
            }

        }
        else
        {
            if (pm2 != null)
            {
                SetActive(pm2, false);
            }
        }
        
    }

    private void HandleClickTask()
    {
        // While waiting, the event goes through the handler registered in CreateWindow to
        // HandleBegin, with the team's difficulty. While running, the running map advances
        // instead.
        if (m_state == 0)
        {
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_GotoWaitDoor, PveTeamDataMgr.Instance.MyTeamInfo.difficul);
        }
        else if (m_state == 1)
        {
            CPveTeamRuningMap.Instance.RunningToNext();
        }
    }

    private void HandleBegin(int diff)
    {
        // A zero or negative difficulty does nothing. A positive one restarts both tweens from
        // their start and shows the stage tip text for the difficulty.
        if (diff > 0)
        {
            m_timeRootTween.ResetToBeginning();
            m_timeRootTween.enabled = true;
            SetActive(GetTrans("stageTips"), true);
            SetLabel(GetTrans("stageTips"), TextData.GetText(193185, PveTeamDataMgr.Instance.GetDiffculityStr()));
            m_beginTitleTween.ResetToBeginning();
            m_beginTitleTween.enabled = true;
        }
    }

    private void CheckRedPointOfTaskBtn()
    {
        // The dot follows TaskSys. It is rechecked on open and on each
        // UI_Msg_InPveTeamWaitUiWindow event.
        SetActive(GetTrans("taskBtn_new"), TaskSys.Instance.CheckHasNewTask());
    }
}
