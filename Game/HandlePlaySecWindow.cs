/*
 * Drives an in-battle overlay window that, depending on the state passed to InitWindow, shows
 * either a guild-war attack-ratio panel or a PVE panel with countdowns, a top-three ranking, the
 * player's own rank and a revive prompt. CreateWindow looks up the transforms and registers
 * event-bus handlers. Every handler except the chat one ignores events while m_open is false, and
 * otherwise passes its payload to the Init/Update methods that set labels and visibility. The rank
 * view depends on m_isOpenRank and m_rankType, which button clicks change. Quit and revive clicks
 * go through the shared error window: its static content and OK callback are set before it is
 * shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandlePlaySecWindow : WindowRoot
{
    /// <summary>
    /// Holds the open flag from the last InitWindow call, so events that arrive while the window is
    /// closed leave the UI alone.
    /// </summary>
    bool m_open = false;
    public enum windowType
    {
        None,
        PVE,
        guildWar_attackCity,
    }
    /// <summary>
    /// Cast from InitWindow's int state: 0 is None, which shows neither root; 1 is PVE; 2 is guild
    /// war.
    /// </summary>
    windowType m_state = windowType.None;

    // top_root
    Transform m_topRootTrans;
    Transform m_leftRootTrans;
    CFightChatItem m_fightChatItem;
    /// <summary>
    /// Two top-message slots that AddTopMsg fills in turn.
    /// </summary>
    List<Transform> m_topMsgTransList = new List<Transform>();
    /// <summary>
    /// Starts at -1 so that the first AddTopMsg lands on slot 0.
    /// </summary>
    int m_curMsgIndex = -1;

    Transform m_guildWarRoot;//公会战正在攻打城池窗体

    Transform m_pveRootTrans;//精英秘境窗体
    Transform m_pveRankRootTrans;//排行
    Transform m_pveSelfRankItemTrans;//自己的排行
    Transform m_pveRankItem1Trans;//排行一第一名
    Transform m_pveRankItem2Trans;//排行二第二名
    Transform m_pveRankItem3Trans;//排行三第三名
    Transform m_pveCountDownRootTrans;//计时器
    Transform m_pveCountDown_BossTrans;//计时器boss
    Transform m_pveCountDown_DefenderTrans;//计时器守护者
    Transform m_pveRankBtnTrans;//展开关闭排行按钮
    Transform m_pveRankTypeBossBtnTrans;//击杀boss按钮
    Transform m_pveRankTypeKeeperBtnTrans;//守护npc按钮

    //Revive
    Transform m_btnReviveTrans;
    Transform m_reviveRootTrans;
    Transform m_reviveWaitTimeTrans;
    Transform m_reviveRemainTimeTrans;


    /// <summary>
    /// Rank panel state that the buttons change; InitPVERoot resets it to closed and to the Boss
    /// list each time PVE opens.
    /// </summary>
    bool m_isOpenRank = false;
    PVEDataManager.RankType m_rankType = PVEDataManager.RankType.Boss;
    /// <summary>
    /// Camera and base setup run on both open and close, and m_open and m_state are stored on every
    /// call. The panels are only reset when opening, so closing leaves them as they were.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        m_open = open;
        m_state = (windowType)state;

        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The handlers use transforms that are assigned below, but they only touch them once
        // m_open is true.
        AddEventHandlers();

        m_topRootTrans = GetTrans("top_root");
        m_leftRootTrans = GetTrans("left_root");

        m_guildWarRoot = GetTrans(m_leftRootTrans, "guildwar_attackRatio");


        m_topMsgTransList.Add(GetTrans(m_topRootTrans, "top_msg1"));
        m_topMsgTransList.Add(GetTrans(m_topRootTrans, "top_msg2"));

        m_pveRootTrans = GetTrans("pve_root");
        float maxWidth = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
        Transform rightTrans = GetTrans(m_pveRootTrans, "right_root");
        // Sets right_root's x to half the maximum UI width and keeps its y and z; for example, a
        // width of 1600 gives x = 800.
        rightTrans.localPosition = new Vector3(maxWidth / 2, rightTrans.localPosition.y, rightTrans.localPosition.z);
        m_pveRankRootTrans = GetTrans(m_pveRootTrans, "rank_root");
        m_pveSelfRankItemTrans = GetTrans(m_pveRootTrans, "self_rank_item");
        m_pveRankItem1Trans = GetTrans(m_pveRootTrans, "rank_item1");
        m_pveRankItem2Trans = GetTrans(m_pveRootTrans, "rank_item2");
        m_pveRankItem3Trans = GetTrans(m_pveRootTrans, "rank_item3");
        m_pveCountDownRootTrans = GetTrans(m_pveRootTrans, "time_count_root");
        m_pveCountDown_BossTrans = GetTrans(m_pveCountDownRootTrans, "boss_root");
        m_pveCountDown_DefenderTrans = GetTrans(m_pveCountDownRootTrans, "defender_root");
        m_pveRankBtnTrans = GetTrans(m_pveRootTrans, "rank_btn");
        m_pveRankTypeBossBtnTrans = GetTrans(m_pveRootTrans, "boss_btn");
        m_pveRankTypeKeeperBtnTrans = GetTrans(m_pveRootTrans, "keeper_btn");

        //revive
        m_reviveRootTrans = GetTrans("revive_root");
        m_btnReviveTrans = GetTrans("btn_revive");
        m_reviveWaitTimeTrans = GetTrans(m_reviveRootTrans, "txt_time");
        m_reviveRemainTimeTrans = GetTrans(m_reviveRootTrans, "txt_remain_revivetime");

        // Both countdowns are made active here, but InitCountDownRoot hides them again when PVE
        // opens; they come back only through the countdown events.
        SetActive(m_pveCountDown_BossTrans, true);
        SetActive(m_pveCountDown_DefenderTrans, true);

        SetLabel(GetTrans(m_pveCountDown_BossTrans, "label"), TextData.GetText(189235));
        SetLabel(GetTrans(m_pveCountDown_DefenderTrans, "label"), TextData.GetText(189236));

        SetLabel(GetTrans(m_pveRankTypeBossBtnTrans, "label_back"), TextData.GetText(189230));
        SetLabel(GetTrans(m_pveRankTypeKeeperBtnTrans, "label_back"), TextData.GetText(189231));

        m_fightChatItem = new CFightChatItem(GetTrans(GetTrans("chat_root"), "root"), true);
        // Sets the label through SetLabelVN first, then overwrites it with plain text when
        // IsOverSea is true.
        SetLabelVN("rank_btn/label_back", 300099);
        if (LocalSys.Instance.IsOverSea())
            SetLabel(GetTrans("rank_btn/label_back"), TextData.GetText(300099));
    }

    /// <summary>
    /// 注册事件处理接口.
    /// </summary>
    public void AddEventHandlers()
    {
        // Casts p1 to a string and p2 to an int directly, so any other payload type throws.
        // UpdateGuildWarAttackRatioItem ignores both values and recomputes the text from
        // CGuildWarSys.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_RefreshAttackCityHarmRatio, (eventID, p1, p2) =>
        {
            if (m_open)
            {
                string p1_ = (string)p1;
                int p2_ = (int)p2;
                UpdateGuildWarAttackRatioItem(p1_, p2_);
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVERank, (eventID, p1, p2) =>
        {
            if (m_open)
            {
                InitRankView();
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVEBossCountDown, (eventID, p1, p2) =>
        {
            if (m_open)
            {
                // Puts the boss label back to its normal text, because the end-countdown handler
                // below can replace it on the same panel.
                SetLabel(GetTrans(m_pveCountDown_BossTrans, "label"), TextData.GetText(189235));
                InitBossCountDown((bool)p1, (int)p2);
            }
        });

        // The end-of-PVE countdown reuses the boss countdown panel. When p1 is true the label text
        // is swapped; when p1 is false the panel is hidden and the label is left as it was.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVEEndCountDown, (eventID, p1, p2) =>
        {
            if (m_open)
            {
                if ((bool)p1)
                {
                    SetLabel(GetTrans(m_pveCountDown_BossTrans, "label"), TextData.GetText(189309));
                }

                InitBossCountDown((bool)p1, (int)p2);
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVEDefenderCountDown, (eventID, p1, p2) =>
        {
            if (m_open)
            {
                InitDefenderCountDown((bool)p1, (int)p2);
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVETopMsg, (eventID, p1, p2) =>
        {
            if (m_open)
            {
                AddTopMsg((string)p1);
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVEReviveTime, (eventID, p1, p2) =>
        {
            if (m_open)
            {
                InitReviveTimeLabel((bool)p1, (int)p2);
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_NOPVEReviveTime, (eventID, p1, p2) =>
        {
            if (m_open)
            {
                InitReviveRootNoReviveTime();
            }
        });

        // Does not check m_open, so chat keeps updating while the window is closed; the null check
        // covers events that arrive before m_fightChatItem exists.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshPlayWindowChat, (eventid, p1, p2) =>
        {
            // An explicit cast turns a null p1 into null, and the next line skips it.
            CChatSys.ChatMessageItem msgItem = (CChatSys.ChatMessageItem)p1;
            if (msgItem != null && m_fightChatItem != null)
                m_fightChatItem.UpdateChatMsg(msgItem);
        });
    }

    /// <summary>
    /// 初始化窗体细节
    /// </summary>
    void InitWindowDetail()
    {
        // Visibility runs first so that only the root matching m_state is shown; None hides both
        // roots and does nothing more.
        InitAllRootTransStatus();
        switch (m_state)
        {
            case windowType.guildWar_attackCity:
                InitGuildWarAttackRatioItem();
                break;
            case windowType.PVE:
                InitPVERoot();
                break;
            default:
                break;
        }
    }



    void InitAllRootTransStatus()
    {
        //关闭所有根界面
        SetActive(m_guildWarRoot, m_state == windowType.guildWar_attackCity);
        SetActive(m_pveRootTrans, m_state == windowType.PVE);
    }

    /// <summary>
    /// 添加上方信息
    /// </summary>
    void AddTopMsg(string text)
    {
        CPVESys.Instance.PVEDebug("AddTopMsg ", text);
        // The index goes 0, 1, 0, 1 and so on: it is incremented and wraps back to 0 once it
        // passes 1.
        m_curMsgIndex++;
        if (m_curMsgIndex > 1)
        {
            m_curMsgIndex = 0;
        }
        // Guards against a list with fewer than two slots, in which case the message is dropped.
        if (m_topMsgTransList.Count > m_curMsgIndex)
        {
            Transform tempTransform = m_topMsgTransList[m_curMsgIndex];
            SetActive(tempTransform, true);
            SetLabel(GetTrans(tempTransform, "label"), text);
            PlayTweensSelf(tempTransform, true);

            //添加回调
            UITweener tempUITweener = tempTransform.GetComponent<UITweener>();
            if (null != tempUITweener)
            {
                // The callbacks are cleared before one is added, so reusing a slot does not stack
                // callbacks; each finished tween hides its own slot.
                tempUITweener.onFinished.Clear();
                tempUITweener.onFinished.Add(new EventDelegate(() =>
                {
                    SetActive(tempTransform, false);
                }));
            }
        }
    }

    #region 其他玩家-btn点击事件回调
    /// <summary>
    /// Dispatches on the clicked GameObject's name; any other name gets only the base handling.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "btn_quit":
                OnQuitClick();
                break;
            case "rank_btn":
                OnRankClick();
                break;
            case "boss_btn":
                OnBossRankClick();
                break;
            case "keeper_btn":
                OnDefendRankClick();
                break;
            case "btn_open_chat":
                OnOpenChatClick();
                break;
            case "btn_revive":
                OnReviveBtnClick();
                break;


        }
    }


    void OnReviveBtnClick()
    {
        // Builds the confirmation text from two text entries with REVIVE_COST between them.
        HandleErrorWindow.m_contentStr = TortaDorTools.AssembleStr(TextData.GetText(400170), CPVESys.Instance.m_dataManager.REVIVE_COST, TextData.GetText(400171));
        HandleErrorWindow.m_okCallBack = (p1, p2) =>
        {
            // The item count is checked against REVIVE_COST when OK is pressed, not when the
            // dialog opens. If there are enough items, PVEBattleRevive is posted with 3 and 2;
            // otherwise a tip is shown.
            if (PackSys.CreateInstance().GetItemByID(100030).num >= CPVESys.Instance.m_dataManager.REVIVE_COST)
            {
                EventSys.Instance.AddEvent(EEventType.PVEBattleRevive, 3, 2);
            }
            else
            {
                ShowTips(TextData.GetText(400110));
            }

        };
        // The dialog is shown only after its static content and callback are set, because the
        // error window reads them.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
    }


    void OnQuitClick()
    {
        // The quit prompt's text ID comes from whichever game is current.
        HandleErrorWindow.m_contentID = GameState.instance.m_currentGame.GetQuitTextID();
        HandleErrorWindow.m_okCallBack = (p1, p2) =>
        {
            // This window closes before the exit event is posted.
            InitWindow(false, 0);
            //发送UI退出游戏事件
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ExitGame, null);
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
    }

    void OnRankClick()
    {
        // Toggles the panel; InitRankRoot then updates the arrow icons and the list together.
        m_isOpenRank = !m_isOpenRank;
        InitRankRoot();
    }
    void OnBossRankClick()
    {
        // Clicking the type that is already selected does nothing, so the list is not rebuilt.
        if (m_rankType != PVEDataManager.RankType.Boss)
        {
            m_rankType = PVEDataManager.RankType.Boss;
            InitRankView();
        }
    }
    void OnDefendRankClick()
    {
        if (m_rankType != PVEDataManager.RankType.Guard)
        {
            m_rankType = PVEDataManager.RankType.Guard;
            InitRankView();
        }
    }

    void OnOpenChatClick()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true, 0);
    }

    #endregion


    /// <summary>
    /// 初始化公会战战线数据
    /// </summary>
    void InitGuildWarAttackRatioItem()
    {
        Transform labelTrans = GetTrans(m_guildWarRoot, "label");
        // The label shows (AttackRatio - 1) * 100 cut to an int; for example, 1.25 shows 25, and
        // 1.257 also shows 25.
        SetLabel(labelTrans, TextData.GetText(92111, ((int)((CGuildWarSys.Instance.AttackRatio - 1) * 100)).ToString()));

        UITweener[] tempUITweeners = m_guildWarRoot.GetComponents<UITweener>();
        if (null == tempUITweeners)
        {
            return;
        }

        // Each tween is reset and disabled so that the panel stays still until
        // UpdateGuildWarAttackRatioItem plays it. This loop and the top-message hiding below run
        // only when the array is not null.
        for (int i = 0; i < (int)tempUITweeners.Length; i++)
        {
            tempUITweeners[i].ResetToBeginning();
            tempUITweeners[i].enabled = false;
        }

        //关闭上方信息
        for (int i = 0; i < m_topMsgTransList.Count; i++)
        {
            SetActive(m_topMsgTransList[i], false);
        }
    }

    /// <summary>
    /// 更新伤害比
    /// </summary>
    void UpdateGuildWarAttackRatioItem(string guildName, int reason)
    {
        Transform labelTrans = GetTrans(m_guildWarRoot, "label");
        SetLabel(labelTrans, TextData.GetText(92111, ((int)((CGuildWarSys.Instance.AttackRatio - 1) * 100)).ToString()));

        // Replays the tweens that InitGuildWarAttackRatioItem reset.
        PlayTweensSelf(m_guildWarRoot, true);
    }



    #region PVE相关
    void InitPVERoot()
    {
        m_isOpenRank = false;
        m_rankType = PVEDataManager.RankType.Boss;
        // Both countdowns start hidden until their events arrive, and the rank panel starts closed
        // on the Boss list.
        InitCountDownRoot();
        InitRankRoot();
        InitReviveState();
    }

    /// <summary>
    /// 初始化排行根
    /// </summary>
    void InitRankRoot()
    {
        InitRankBtn();
        InitRankView();
    }
    /// <summary>
    /// 初始化排行按钮
    /// </summary>
    void InitRankBtn()
    {
        // The two arrow icons always show opposite states.
        SetActive(GetTrans(m_pveRankBtnTrans, "ico_up"), m_isOpenRank);
        SetActive(GetTrans(m_pveRankBtnTrans, "ico_down"), !m_isOpenRank);
    }

    /// <summary>
    /// 初始化排行榜视窗
    /// </summary>
    void InitRankView()
    {
        // While the panel is closed only the root is hidden; rank update events do nothing until
        // the panel is reopened.
        SetActive(m_pveRankRootTrans, m_isOpenRank);
        if (m_isOpenRank)
        {
            bool isbossType = m_rankType == PVEDataManager.RankType.Boss;

            SetActive(GetTrans(m_pveRankTypeBossBtnTrans, "select"), isbossType);
            SetActive(GetTrans(m_pveRankTypeKeeperBtnTrans, "select"), !isbossType);

            List<WorldBossSys.CWbRank> rankItems = CPVESys.Instance.m_dataManager.GetRealTimeRankDataByType(m_rankType);
            // At most three entries are shown; for example, with 2 entries rank_item1 and
            // rank_item2 are filled and rank_item3 is hidden.
            int rankItemCounts = rankItems.Count > 3 ? 3 : rankItems.Count;

            List<Transform> itemTrans = new List<Transform>()
            {
                 m_pveRankItem1Trans,
                 m_pveRankItem2Trans,
                 m_pveRankItem3Trans,
            };

            for (int i = 0; i < rankItemCounts; i++)
            {
                InitRankItem(rankItems[i], itemTrans[i]);
            }

            for (int i = rankItemCounts; i < itemTrans.Count; i++)
            {
                SetActive(itemTrans[i], false);
            }

            // The search covers the whole list, not just the top three, matching the account RID;
            // it gives null when the player is absent, which shows the no-rank text.
            WorldBossSys.CWbRank findItem = rankItems.Find(delegate (WorldBossSys.CWbRank item)
            {
                return item.m_rid == CAccMgr.Instance.RID;
            });

            InitSelfRankItem(findItem);
        }
    }
    void InitSelfRankItem(WorldBossSys.CWbRank item)
    {
        Transform itemTrans = GetTrans(m_pveSelfRankItemTrans, "rank_item");

        if (item != null)
        {
            SetActive(itemTrans, true);
            SetActive(GetTrans(m_pveSelfRankItemTrans, "selfNoRankDesc"), false);
            InitRankItem(item, itemTrans);
        }
        else
        {
            SetActive(itemTrans, false);
            SetActive(GetTrans(m_pveSelfRankItemTrans, "selfNoRankDesc"), true);
            SetLabel(GetTrans(m_pveSelfRankItemTrans, "selfNoRankDesc"), TextData.GetText(189307));
        }
    }
    void InitRankItem(WorldBossSys.CWbRank item, Transform trans)
    {
        SetActive(trans, true);

        SetLabel(GetTrans(trans, "name"), item.m_name);
        SetLabel(GetTrans(trans, "rank"), item.m_rank);
        SetLabel(GetTrans(trans, "ratio"), item.m_damageStr);
    }

    /// <summary>
    /// 初始化倒计时根
    /// </summary>
    void InitCountDownRoot()
    {
        SetActive(m_pveCountDown_BossTrans, false);
        SetActive(m_pveCountDown_DefenderTrans, false);
    }

    void InitBossCountDown(bool isShow, int remainTime)
    {
        SetActive(m_pveCountDown_BossTrans, isShow);
        // remainTime is in seconds; the time label is updated even when isShow hides the panel.
        string bossRemainTimeStr = TortaDorTools.GetSecToShortStr(remainTime);
        SetLabel(GetTrans(m_pveCountDown_BossTrans, "time"), bossRemainTimeStr);
    }
    void InitDefenderCountDown(bool isShow, int remainTime)
    {
        SetActive(m_pveCountDown_DefenderTrans, isShow);
        string defenderRemainTimeStr = TortaDorTools.GetSecToShortStr(remainTime);
        SetLabel(GetTrans(m_pveCountDown_DefenderTrans, "time"), defenderRemainTimeStr);
    }

    void InitReviveState()
    {
        // Dead with no revives left shows the no-revive panel. Dead with revives left keeps the
        // panel as it is until a revive-time event arrives. Any other state hides it.
        if (CPVESys.Instance.GetSelfState() == WorldBossSys.EnumState.ES_Dead)
        {
            if (CPVESys.Instance.m_dataManager.GetCanReviveTime() <= 0)
            {
                InitReviveRootNoReviveTime();
            }
        }
        else
        {
            SetActive(m_reviveRootTrans, false);

        }
    }


    void InitReviveTimeLabel(bool isActive, int remainTime)
    {
        // When isActive is false the panel is only hidden and its labels are left as they were.
        SetActive(m_reviveRootTrans, isActive);
        if (isActive)
        {
            ShowBtnReviveTips();

            SetLabel(m_reviveWaitTimeTrans, TextData.GetText(160005, TortaDorTools.GetSecToStr(remainTime)));
            int reviveTime = CPVESys.Instance.m_dataManager.GetCanReviveTime();
            string cColor = "[ff0e0e]";
            // With a revive count above 0 the button is enabled and the count gets one color tag;
            // at 0 or below the button is grayed and the count gets the other tag.
            if (reviveTime > 0)
            {
                SetGray(m_btnReviveTrans, false, true);
                cColor = "[05d300]";
            }
            else
            {
                SetGray(m_btnReviveTrans, true, true);
            }
            SetLabel(m_reviveRemainTimeTrans, cColor + TextData.GetText(189310, reviveTime.ToString()));
        }
    }


    void InitReviveRootNoReviveTime()
    {
        SetActive(m_reviveRootTrans, true);
        // The button is always grayed here, but the color of the count label still follows the
        // revive count.
        SetGray(m_btnReviveTrans, true, true);
        SetLabel(m_reviveWaitTimeTrans, TextData.GetText(189311));
        ShowBtnReviveTips();

        int reviveTime = CPVESys.Instance.m_dataManager.GetCanReviveTime();
        string cColor = "[ff0e0e]";
        if (reviveTime > 0)
        {
            cColor = "[05d300]";
        }
        SetLabel(m_reviveRemainTimeTrans, cColor + TextData.GetText(189310, reviveTime.ToString()));
    }

    void ShowBtnReviveTips()
    {
        // The button text is REVIVE_COST followed by text entry 400169.
        SetLabel(GetTrans(m_btnReviveTrans, "txt_num"), CPVESys.Instance.m_dataManager.REVIVE_COST + TextData.GetText(400169));
    }

    #endregion

}
