/*
 * Runs the team dungeon lobby window. It lets the player pick an equip or pet type and a
 * difficulty, shows the rewards and recommended level, lists open rooms held by CTeamFuBenSys, and
 * creates or joins rooms through network requests. InitWindow opens it only in JuXianZhuangState
 * or on the way into it. InitWindowDetail then restores the stored fight type and runs the
 * matching handler, which refreshes the buttons, rewards and difficulty list, clears the room list
 * and requests a fresh one. Difficulty i maps to the activity entry at the type's start index plus
 * i, and the room list is re-requested every 60 UpdatePerSecond calls.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using tortador;
using zenrelin;

/*
 * 组队列表界面
 */
public class TeamFubenMainWindow : TopBarRoot
{
    /// <summary>
    /// Set to the opened window in InitWindowDetail so the static RefreshTeamData and
    /// InviteJoinTeam can reach it.
    /// </summary>
    static TeamFubenMainWindow m_istance = null;
    /// <summary>
    /// Created on the first RefreshScrollView call and reused after that.
    /// </summary>
    TortaDorLimitScrollView m_teamScrollView;
    List<Transform> m_trans;
    /// <summary>
    /// Counts UpdatePerSecond calls since the last room list request; the refresh and same-server
    /// buttons reset it to 0.
    /// </summary>
    int m_delayPull;
    /// <summary>
    /// Set true on the open path of InitWindow and false on the close path.
    /// </summary>
    public static bool IsOpen = false;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // Function switch 100 decides whether four or five difficulties are shown;
        // m_fubenDiffcultNum bounds the loop in RefreshFubenList, so with 4 the fifth button is
        // never touched there.
        if (!FunctionSwitchSys.Instance.GetFunctionSwitch(100))
        {
            m_fubenDiffcultNum = 4;
            SetActive(GetTrans("btn_diffcult5"), false);
            SetActive(GetTrans("btn_locked_diffcult5"), false);
        }
        else
        {
            m_fubenDiffcultNum = 5;
            SetActive(GetTrans("btn_diffcult5"), true);
            SetActive(GetTrans("btn_locked_diffcult5"), true);
        }

        // The window only really opens in JuXianZhuangState or while moving into it; in any other
        // state the else branch forces base.InitWindow(false) whatever open asked for.
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState || GameRoot.Instance.GetWillStateType() == EGameStateType.JuXianZhuangState)
        {
            InitCamera(open, true, true, false);
            base.InitWindow(open, state);
            if (open)
            {
                InitTopBar();
                InitWindowDetail();
                IsOpen = true;
                // While this window is open the state's chat window is hidden and the joystick is
                // disabled; the close branch restores both.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, false);
                EventSys.Instance.AddEventNow(EEventType.Juxian_Msg_JoystickEnable, false);
            }
            else
            {
                // The chat window is shown again two frames later, and only if the game is still
                // in JuXianZhuangState at that point, so it does not reappear after leaving the
                // state.
                TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                    {
                        if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
                        {
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, true);
                        }
                    }, 2);
                EventSys.Instance.AddEventNow(EEventType.Juxian_Msg_JoystickEnable, true);
                IsOpen = false;
                // The static m_type goes back to 0 each time the window closes through this path.
                m_type = 0;
            }
        }
        else
        {
            InitCamera(false, true, true, false);
            base.InitWindow(false, state);
        }

        // Runs on both the open and close paths, so the fifth difficulty labels are set even when
        // the window stays closed.
        SetLabel(GetTrans("btn_diffcult5/btn_title"), TextData.GetText(100207));
        SetLabel(GetTrans("btn_locked_diffcult5/btn_title"), TextData.GetText(100207));

        // With switch 1101 off, both fifth difficulty buttons are hidden and the selected activity
        // is forced. This runs after InitWindowDetail, so the forced id is used by later refreshes
        // and requests rather than the one just drawn.
        if (!FunctionSwitchSys.Instance.GetFunctionSwitch(1101))
        {
            SetActive(GetTrans("btn_locked_diffcult5"), false);
            SetActive(GetTrans("btn_diffcult5"), false);
            CTeamFuBenSys.Instance.SetSelectActivityID(10604);
        }
    }

    IEnumerator<WaitForSeconds> DelayOpenJuxianzhuang()
    {
        yield return new WaitForSeconds(0.01f);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, true);
    }

    void InitWindowDetail()
    {
        // Must be set before anything else so static callers can reach this window as soon as it
        // is open.
        m_istance = this;
        SetTypeBtnTitle();
        // Runs the full handler for the stored type, which ends with a room list request. A type
        // that is neither Equip nor Pet skips that refresh.
        if (CTeamFuBenSys.Instance.GetFightType() == TeamFubenType.Equip)
        {
            HandleClickEquipBtn();
        }
        else if (CTeamFuBenSys.Instance.GetFightType() == TeamFubenType.Pet)
        {
            HandleClickPetBtn();
        }
        RefreshFightTime();
        UpdateSameServerBtn();

        SetLabelForce("btn_diffcult5/btn_title", 100207, true);
        SetLabelVN("btn_locked_diffcult5/btn_title", 100207, true);
    }

    void UpdateSameServerBtn()
    {
        // The ico_sel child under btn_sameserver mirrors the static m_bShowSameServer flag.
        Transform whiteSel = GetTrans(GetTrans("btn_sameserver"), "ico_sel");
        SetActive(whiteSel, m_bShowSameServer);
    }

    void SetTypeBtnTitle()
    {
        Transform equipTitle = GetTrans(GetTrans("btn_equip"), "btn_title");
        Transform petTitle = GetTrans(GetTrans("btn_pet"), "btn_title");
        SetLabel(equipTitle, TextData.GetText(5161));
        SetLabel(petTitle, TextData.GetText(5162));
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        // The first pet difficulty is entry start+1, so the pet button is grayed while the account
        // level is below that entry's levellimit. If the entry is missing, the gray state is left
        // as it is.
        int idx = CTeamFuBenSys.Instance.GetStartIDIndexByType(TeamFubenType.Pet) + 1;
        Activity actEntry = sys.GetEntry<ResActivityList>(idx) as Activity;
        if (actEntry != null)
        {
            SetGray(GetTrans("btn_pet"), CAccMgr.Instance.Level < actEntry.levellimit, true);
        }
        SetLabel(GetTrans(GetTrans("btn_refresh"), "btn_title"), TextData.GetText(5177));
        SetLabel(GetTrans(GetTrans("btn_sameserver"), "nopo_label"), TextData.GetText(5176));
    }

    void RefreshTypeBtnPressStatus()
    {
        Transform equipPress = GetTrans(GetTrans("btn_equip"), "btn_press");
        Transform petPress = GetTrans(GetTrans("btn_pet"), "btn_press");
        // Exactly one of the two press highlights is shown; any type other than Equip highlights
        // pet.
        if (CTeamFuBenSys.Instance.GetFightType() == TeamFubenType.Equip)
        {
            SetActive(equipPress, true);
            SetActive(petPress, false);
        }
        else
        {
            SetActive(equipPress, false);
            SetActive(petPress, true);
        }
    }

    void RefreshFubenList()
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        TeamFubenType ft = CTeamFuBenSys.Instance.GetFightType();
        int idx = CTeamFuBenSys.Instance.GetStartIDIndexByType(ft);
        // Difficulty i reads entry idx+i. For example, with start index S, difficulty 3 reads S+3.
        // A missing entry hides both buttons, an entry at or under the player's level makes the
        // button clickable, and an entry above the level shows the locked overlay.
        for (int i = 1; i <= m_fubenDiffcultNum; i++)
        {
            Activity actEntry = sys.GetEntry<ResActivityList>(i + idx) as Activity;
            if (actEntry == null)
            {
                SetActive(GetTrans("btn_locked_diffcult" + i), false);
                SetActive(GetTrans("btn_diffcult" + i), false);
                continue;
            }
            else if (actEntry.levellimit <= CAccMgr.Instance.Level)
            {
                SetClickable(GetTrans("btn_diffcult" + i), true);
                SetActive(GetTrans(GetTrans("btn_diffcult" + i), "btn_title"), true);
                // The press highlight appears only on the button whose entry id equals the
                // selected activity id, so SetSelectActivityID must run before this refresh.
                SetActive(GetTrans(GetTrans("btn_diffcult" + i), "btn_press"), i + idx == CTeamFuBenSys.Instance.GetSelectActivityID());
                SetActive(GetTrans("btn_locked_diffcult" + i), false);
            }
            else
            {
                SetActive(GetTrans("btn_locked_diffcult" + i), true);
                SetClickable(GetTrans("btn_diffcult" + i), false);
                SetActive(GetTrans(GetTrans("btn_diffcult" + i), "btn_press"), false);
                SetActive(GetTrans(GetTrans("btn_diffcult" + i), "btn_title"), false);
            }
        }

        // Re-applied after the loop so the fifth difficulty titles keep this text whatever the
        // loop did to those buttons.
        SetLabel(GetTrans("btn_diffcult5/btn_title"), TextData.GetText(100207));
        SetLabel(GetTrans("btn_locked_diffcult5/btn_title"), TextData.GetText(100207));
    }

    void RefreshRewards()
    {
        int times = 0;
        if (CTeamFuBenSys.Instance.m_roomList != null)
        {
            times = CTeamFuBenSys.Instance.m_roomList.times;
        }

        Transform timeTrans = GetTrans("time");
        // Shows remaining attempts as limit minus used, over the limit. For example, a limit of 5
        // with times 2 gives "3/5". With no room list yet, times stays 0, so the full count is
        // shown.
        SetLabel(timeTrans, TextData.GetText(5141) + (ConstantsData.GetValue(250002) - times) + "/" + ConstantsData.GetValue(250002));
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        Activity actEntry = sys.GetEntry<ResActivityList>(CTeamFuBenSys.Instance.GetSelectActivityID()) as Activity;
        if (actEntry == null)
        {
            // With no entry for the selected activity, the window closes itself and none of the
            // reward or level labels are filled.
            InitWindow(false);
            return;
        }
        // There are three fixed slots, item1 to item3. Entries with fewer items hide the unused
        // slots, and items past the third are not shown.
        for (int i = 0; i < 3; i++)
        {
            if (i < actEntry.item.Count)
            {
                InitItem(GetTrans("item" + (i + 1)), sys.GetEntry<ResItemsList>(actEntry.item[i].id) as ResItem);
            }
            else
            {
                SetActive(GetTrans("item" + (i + 1)), false);
            }
        }
        string strLevel = "  Lv." + actEntry.levellimit + TextData.GetText(400310); ;
        // The level range ends one below the next entry's level limit. For example, levellimit 30
        // with the next entry at 40 gives "Lv.30 - Lv.39". When there is no next entry, the label
        // is the single level followed by text 400310.
        Activity nextActEntry = sys.GetEntry<ResActivityList>(CTeamFuBenSys.Instance.GetSelectActivityID() + 1) as Activity;
        if (nextActEntry != null)
        {
            strLevel = "  Lv." + actEntry.levellimit + " - Lv." + (nextActEntry.levellimit - 1);
        }
        SetLabel(GetTrans("tuijian_level_label"), strLevel);
        SetLabel(GetTrans(GetTrans("reward3"), "txt"), actEntry.mapinformation);
        SetLabel(GetTrans("fuben_title"), actEntry.name);
    }

    void InitItem(Transform trans, ResItem item)
    {
        SetActive(trans, true);
        SetActive(GetTrans(trans, "icon"), true);
        // Fills one reward slot: shows it, sets the icon sprite and quality frame, then hands the
        // slot to the gem check and tooltip setup.
        SetSprite(GetTrans(trans, "icon"), item.icon);
        SetQulity(GetTrans(trans, "quality"), item.quality);
        CheckGemIsCanShow(trans, item);
        InitToolShowItem(trans, item);
    }

    /// <summary>
    /// Throttles the create callback: while Value is above zero, further confirmations are ignored,
    /// and each accepted one sets it to 2.
    /// </summary>
    private TimeValue timeVaue = new TimeValue();
    private int m_fubenDiffcultNum = 5;

    public static void RefreshTeamData()
    {
        // Does nothing unless a window instance exists and the base class reports it open.
        if (m_istance == null || !m_istance.m_open) return;

        if (m_istance != null)
        {
            m_istance.RefreshFightTime();
            m_istance.RefreshScrollView();
        }
    }

    /// <summary>
    /// Lets other code join the room with this id through the open window; without an instance the
    /// call is dropped.
    /// </summary>
    public static void InviteJoinTeam(int rid)
    {
        if (m_istance != null)
        {
            m_istance.JoinTeam(rid);
        }
    }

    public void RefreshFightTime()
    {
        int times = 0;
        if (CTeamFuBenSys.Instance.m_roomList != null)
        {
            times = CTeamFuBenSys.Instance.m_roomList.times;
        }
        Transform timeTrans = GetTrans("time");
        SetLabel(timeTrans, TextData.GetText(5141) + (ConstantsData.GetValue(250002) - times) + "/" + ConstantsData.GetValue(250002));
    }

    void RefreshScrollView(bool isResetPosition = false)
    {
        // The scroll view is built once, with the TeamItem prefab and 649x104 cells, then reused
        // on later refreshes.
        if (m_teamScrollView == null)
        {
            m_teamScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("scroll_view_root").gameObject);
            m_teamScrollView.Init(GetTrans("scroll_view_root"), ResourceMgr.InitAsset(RessType.RT_UIItem, "TeamItem", RessStorgeType.RST_Never) as GameObject, null, null, null, new Vector2(649f, 104f), new Vector2(1f, 5), LimitScrollViewDirection.SVD_Vertical, true);
        }

        // With no list or no rooms, the nopo_label placeholder replaces the scroll view. This is
        // the state right after ClearRoomList, before a response arrives.
        if (CTeamFuBenSys.Instance.m_roomList == null || (CTeamFuBenSys.Instance.m_roomList.rooms.Count == 0))
        {
            SetActive(GetTrans("nopo_label"), true);
            SetActive(m_teamScrollView.transform, false);
            return;
        }

        SetActive(m_teamScrollView.transform, true);
        SetActive(GetTrans("nopo_label"), false);

        // The item callback is registered again on each refresh. It reads m_roomList when a row is
        // drawn, so rows show whatever list is current, and the index guard skips cells past its
        // end.
        m_teamScrollView.SetInitItemCall((trans, index) =>
        {
            if (index < CTeamFuBenSys.Instance.m_roomList.rooms.Count)
            {
                // Row objects are renamed TeamItem<index> so click handling can recover the room
                // index from the name.
                trans.name = "TeamItem" + index;
                TWorldRoom component = CTeamFuBenSys.Instance.m_roomList.rooms[index];

                //头像
                SetSprite(GetTrans(trans, "ico"), GetHeadByAvatar(component.avatar));
                //玩家ID
                SetLabel(GetTrans(trans, "label"), TextData.GetText(5139) + component.rid);
                //战斗力
                SetLabel(GetTrans(trans, "zdl"), TextData.GetText(3182) + ":" + component.fight);

                //固定文字
                if (MultilingualSys.Instance.IsNotZN())
                {
                    // Outside Chinese, the note gets an "x " prefix. Arabic, Turkish and Russian
                    // then overwrite it with their own text, because that check runs second.
                    SetLabel(GetTrans(trans, "doubleNote"), "x " + TextData.GetText(2204));
                }
                if (LocalSys.Instance.IsArab || LocalSys.Instance.IsTurkey || LocalSys.Instance.IsRussia())
                {
                    SetLabel(GetTrans(trans, "doubleNote"), TextData.GetText(501119));
                }

                //玩家昵称
                string strZoneName = "";
                if (component.zname != null)
                {
                    // Keeps only the zone name text before its first space or hyphen. For example,
                    // "S12 Name" becomes "-S12" after the player name.
                    strZoneName = "-" + component.zname.Replace(' ', '-').Split('-')[0];
                }
                SetLabel(GetTrans(trans, "name"), component.name + strZoneName);

                //玩家等级
                SetLabel(GetTrans(trans, "lv_label"), component.level);

                //玩家的双倍奖励
                Transform t = GetTrans(trans, "doubleNote");
                SetActive(t, false);
                // The note stays hidden unless the room's reward_times is above 1; its text child
                // shows that count.
                if (component.reward_times > 1)
                {
                    SetActive(t, true);
                    SetLabel(GetTrans(t, "text"), component.reward_times.ToString());
                }

                // Status is checked before member count, so a room with status 2 shows as fighting
                // even when it also has two members.
                if (component.status == 2)
                {
                    //战斗中
                    SetActive(GetTrans(trans, "unfull"), false);
                    SetActive(GetTrans(trans, "full"), false);
                    SetActive(GetTrans(trans, "fighting"), true);
                    SetActive(GetTrans(trans, "joinbtn"), false);
                }
                else if (component.member_num == 2)
                {
                    //满员
                    SetActive(GetTrans(trans, "full"), true);
                    SetActive(GetTrans(trans, "unfull"), true);
                    SetLabel(GetTrans(trans, "unfull"), TextData.GetText(5103) + "2/2");
                    SetActive(GetTrans(trans, "joinbtn"), false);
                    SetActive(GetTrans(trans, "fighting"), false);
                }
                else
                {
                    //未满员
                    SetActive(GetTrans(trans, "full"), false);
                    SetActive(GetTrans(trans, "joinbtn"), true);
                    SetActive(GetTrans(trans, "unfull"), true);
                    SetActive(GetTrans(trans, "fighting"), false);
                    SetLabel(GetTrans(trans, "unfull"), TextData.GetText(5103) + "1/2");
                }
            }
        });
        // Passing true resets the scroll position; SelectFuben does this once the new list has
        // arrived.
        m_teamScrollView.InitItemCount(CTeamFuBenSys.Instance.m_roomList.rooms.Count, isResetPosition);
    }

    void HandleClickPetBtn()
    {
        // The order matters: the press state, rewards and difficulty buttons read the selection;
        // the list is cleared so the placeholder shows; then the request goes out for the current
        // activity's map level.
        RefreshTypeBtnPressStatus();
        RefreshRewards();
        RefreshFubenList();
        CTeamFuBenSys.Instance.ClearRoomList();
        RefreshScrollView();
        CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
    }

    void HandleClickEquipBtn()
    {
        RefreshTypeBtnPressStatus();
        RefreshRewards();
        RefreshFubenList();
        CTeamFuBenSys.Instance.ClearRoomList();
        RefreshScrollView();
        CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Row clicks only set name and isJoin inside the switch and are handled after it; every
        // other case is handled entirely inside the switch.
        base.HandleWidgetClick(gb);
        string name = gb.name;
        int index = -1;
        bool isJoin = false;
        switch (name)
        {
            case "btn_creat":
                //创建房间
                if (CTeamFuBenSys.Instance.m_roomList == null || (CTeamFuBenSys.Instance.m_roomList != null && CTeamFuBenSys.Instance.m_roomList.times == ConstantsData.GetValue(250002)))
                {
                    WindowRoot.ShowTips(TextData.GetText(5140));
                    return;
                }
                CallBack createCallBack = (time, daimond) =>
                    {
                        // This confirmation callback receives the chosen reward multiplier and its
                        // diamond cost, which is checked against the diamonds held.
                        if (timeVaue.Value > 0) return;
                        timeVaue.Value = 2;
                        if (daimond > PackSys.CreateInstance().GetDiamond())
                        {
                            WindowRoot.ShowTips(TextData.GetText(400110));
                            return;
                        }
                        CSPackageBody body = new CSPackageBody();//创建房间
                        body.tworldRoomCreateReq = new CSTWorldRoomCreate();
                        Activity actEntry = ResourceSys.Instance.GetEntry<ResActivityList>(CTeamFuBenSys.Instance.GetSelectActivityID()) as Activity;
                        // The selected activity is read when the callback runs, so a difficulty
                        // change made while the tips window is open is what gets created.
                        if (actEntry == null) return;
                        body.tworldRoomCreateReq.world_id = actEntry.maplevel;
                        body.tworldRoomCreateReq.reward_times = time;
                        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_CREATE, body, (msg) =>
                            {
                                if (msg.body.tworldRoomCreateRsp != null)
                                {
                                    WindowRoot.ShowTips(TextData.GetText(400311));
                                    // No join response comes back for a room this player created,
                                    // so m_joinRoom is built here with the new room id and the
                                    // player's own RID as leader before the team window opens.
                                    CTeamFuBenSys.Instance.m_joinRoom = new SCTWorldRoomJoin();
                                    CTeamFuBenSys.Instance.m_joinRoom.rid = msg.body.tworldRoomCreateRsp.rid;
                                    CTeamFuBenSys.Instance.m_joinRoom.leader = (int)CAccMgr.Instance.RID;
                                    CTeamFuBenSys.Instance.m_rewardsTimes = time;
                                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window, true);
                                }
                                else
                                {
                                    WindowRoot.ShowTips(TextData.GetText(5136));
                                }
                            });
                    };
                // The callback is handed to HandleTeamTipsWindow through its static field before
                // that window opens; the time and diamond values it passes in become reward_times
                // and the cost check.
                HandleTeamTipsWindow.m_okCallBack = createCallBack;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.team_tips_ui_window, true);
                break;
            case "btn_join":
                //加入房间
                if (CTeamFuBenSys.Instance.m_roomList == null || (CTeamFuBenSys.Instance.m_roomList != null && CTeamFuBenSys.Instance.m_roomList.times == ConstantsData.GetValue(250002)))
                {
                    WindowRoot.ShowTips(TextData.GetText(5140));
                    return;
                }
                // The button is grayed while the request is in flight and restored in both the
                // response and failure callbacks.
                SetGray(gb.transform, true, false);
                CSPackageBody body1 = new CSPackageBody();
                body1.tworldRoomJoinReq = new CSTWorldRoomJoin();
                body1.tworldRoomJoinReq.wid = CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel;
                // This sends rid 0 instead of a room id; JoinTeam sends the id of the room that
                // was picked.
                body1.tworldRoomJoinReq.rid = 0;
                body1.tworldRoomJoinReq.is_same_server = m_bShowSameServer ? 1 : 0;

                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN, body1, (msg) =>
                    {
                        if (msg.body.tworldRoomJoinRsp != null)
                        {
                            CTeamFuBenSys.Instance.m_rewardsTimes = msg.body.tworldRoomJoinRsp.reward_times;
                            CTeamFuBenSys.Instance.m_joinRoom = msg.body.tworldRoomJoinRsp;
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window, true, 1);
                        }
                        else
                        {
                            WindowRoot.ShowTips(TextData.GetText(5136));
                        }
                        SetGray(gb.transform, false, false);
                    }, () =>
                    {
                        SetGray(gb.transform, false, false);
                    }
                );
                break;
            case "joinbtn":
                // joinbtn and ico are children of a row, so the row name TeamItem<index> is looked
                // up and handled after the switch.
                name = GetParTransName(gb, "TeamItem");
                isJoin = true;
                break;
            case "ico":
                name = GetParTransName(gb, "TeamItem");
                break;
            case "btn_diffcult1":
            case "btn_locked_diffcult1":
                SelectFuben(1);
                break;
            case "btn_locked_diffcult2":
            case "btn_diffcult2":
                SelectFuben(2);
                break;
            case "btn_locked_diffcult3":
            case "btn_diffcult3":
                SelectFuben(3);
                break;
            case "btn_diffcult4":
            case "btn_locked_diffcult4":
                SelectFuben(4);
                break;
            case "btn_diffcult5":
            case "btn_locked_diffcult5":
                SelectFuben(5);
                break;
            case "btn_equip":
                // Nothing happens when the type is already selected. Otherwise SetBestActivityID
                // resets the selection before the handler reads it.
                if (CTeamFuBenSys.Instance.GetFightType() != TeamFubenType.Equip)
                {
                    CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Equip);
                    CTeamFuBenSys.Instance.SetBestActivityID();
                    HandleClickEquipBtn();
                }
                break;
            case "btn_refresh":
                //刷新排行榜
                m_delayPull = 0;
                CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
                break;
            case "btn_pet":
                if (CTeamFuBenSys.Instance.GetFightType() != TeamFubenType.Pet)
                {
                    CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Pet);
                    CTeamFuBenSys.Instance.SetBestActivityID();
                    HandleClickPetBtn();
                }
                break;
            case "btn_sameserver":
                // The flag is flipped before the request is sent, so the refresh already uses the
                // new filter. The flag is then saved as the string "true" or "false" in the
                // server-side client config, and a failed save is only logged.
                m_bShowSameServer = !m_bShowSameServer;
                m_delayPull = 0;
                CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
                UpdateSameServerBtn();

                string strShowAllServer = m_bShowSameServer ? "true" : "false";
                CSvrConfigSys.Instance.SetSvrData(CSvrConfigSys.EnumClientStoreType.enumClientStore_TeamShowAllServer, strShowAllServer,
                    (msg) =>
                    {
                    },
                    false,
                    (msg) =>
                    {
                        CDebug.LogError("push TeamFuBenMainWindow.m_bShowAllServer data failed");
                    }
                );
                break;
        }

        if (name.Contains("TeamItem"))
        {
            // "TeamItem" is eight characters long, so Substring(8) leaves the index. For example,
            // "TeamItem12" gives 12.
            int.TryParse(name.Substring(8), out index);
            if (index == -1) return;
            if (isJoin)
            {
                // The list may have been replaced since the row was drawn, so the index is checked
                // against the current room count before it is used.
                if (index >= CTeamFuBenSys.Instance.m_roomList.rooms.Count)
                {
                    WindowRoot.ShowTips(TextData.GetText(5135));
                    return;
                }
                JoinTeam(CTeamFuBenSys.Instance.m_roomList.rooms[index].rid);
            }
            else
            {
                if (index >= CTeamFuBenSys.Instance.m_roomList.rooms.Count)
                {
                    WindowRoot.ShowTips(TextData.GetText(5135));
                    return;
                }
                // Clicking the avatar opens the room leader's info, passing the room's zone id.
                LookInfo(CTeamFuBenSys.Instance.m_roomList.rooms[index].leader, CTeamFuBenSys.Instance.m_roomList.rooms[index].zid);
            }
        }
    }

    void SelectFuben(int index)
    {
        TeamFubenType ft = CTeamFuBenSys.Instance.GetFightType();
        int startIDIndex = CTeamFuBenSys.Instance.GetStartIDIndexByType(ft);
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        // Looks up entry start+index for the current type. A level-locked difficulty shows the
        // required level and keeps the old selection.
        Activity actEntry = sys.GetEntry<ResActivityList>(startIDIndex + index) as Activity;
        if (actEntry.levellimit > CAccMgr.Instance.Level)
        {
            WindowRoot.ShowTips(actEntry.levellimit + TextData.GetText(400312));
            return;
        }

        CSPackageBody body = new CSPackageBody();
        body.tworldRoomListReq = new CSTWorldRoomList();
        body.tworldRoomListReq.world_id = actEntry.maplevel;
        if (m_bShowSameServer)
        {
            body.tworldRoomListReq.is_same_server = 1;
        }
        else
        {
            body.tworldRoomListReq.is_same_server = 0;
        }
        // The selection is stored before the refreshes, because the reward panel and the press
        // highlight both read it.
        CTeamFuBenSys.Instance.SetSelectActivityID(startIDIndex + index);
        RefreshRewards();
        RefreshFubenList();
        CTeamFuBenSys.Instance.ClearRoomList();
        RefreshScrollView();
        // This room list request carries the is_same_server filter. Its response redraws the list
        // and resets the scroll position.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_ROOM_LIST, body, (msg) =>
        {
            RefreshScrollView(true);
        });
    }

    void JoinTeam(long index)
    {
        // Uses the same attempt-limit gate as the create and join buttons.
        if (CTeamFuBenSys.Instance.m_roomList == null || (CTeamFuBenSys.Instance.m_roomList != null && CTeamFuBenSys.Instance.m_roomList.times == ConstantsData.GetValue(250002)))
        {
            WindowRoot.ShowTips(TextData.GetText(5140));
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.tworldRoomJoinReq = new CSTWorldRoomJoin();
        body.tworldRoomJoinReq.rid = index;
        body.tworldRoomJoinReq.wid= CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel;
        // The join request carries the room id, the selected activity's map level and the current
        // same-server filter.
        body.tworldRoomJoinReq.is_same_server = m_bShowSameServer ? 1 : 0;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN, body, (msg) =>
        {
            if (msg.body.tworldRoomJoinRsp != null)
            {
                CTeamFuBenSys.Instance.m_joinRoom = msg.body.tworldRoomJoinRsp;
                CTeamFuBenSys.Instance.m_rewardsTimes = msg.body.tworldRoomJoinRsp.reward_times;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window, true, 1);
            }
            else
            {
                WindowRoot.ShowTips(TextData.GetText(5136));
            }
        },
        () =>
        {
            // If the join request fails, the room list is requested again so the rows reflect the
            // server's current rooms.
            CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
        }
        );
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        m_delayPull++;
        // Once the counter reaches 60 calls since the last reset, the room list is pulled again
        // and the count starts over.
        if (m_delayPull >= (60 * 1))
        {
            m_delayPull = 0;
            CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
        }
    }

    void LookInfo(long index, int zid = 0)
    {
        // Opens the PVP info window for the given player id and zone, passing 0 as the first
        // argument.
        PVPSys sys = GameRoot.GetGameSystem<PVPSys>();
        sys.OpenPvpInfoWin(0, index, zid);
    }

    /// <summary>
    /// Static, so the filter is shared by every window instance and kept after the window closes;
    /// it starts as true.
    /// </summary>
    private static bool bShowSameServer = true;
    public static bool m_bShowSameServer
    {
        get
        {
            return bShowSameServer;
        }
        set
        {
            bShowSameServer = value;
        }
    }
    /// <summary>
    /// Static and public; this window only ever resets it to 0 when closing.
    /// </summary>
    public static int m_type = 0;
}
