/*
 * Runs the guild PVE waiting and battle screen. Before a fight it shows the previous fight's
 * ranking and, for some guild jobs, the start and difficulty buttons; during a fight it shows a
 * live top-three ranking, boss HP, countdowns and a revive panel. CreateWindow caches the
 * transforms once, and the Init methods work on those cached fields. InitWindow(open) then resets
 * the screen and picks the last-rank or live view from CPVESys.CheckIsInFight. After that,
 * EventSys messages registered in AddEventHandlers refresh single parts, most of them only while
 * m_open is true. UpdatePerSecond ticks a start countdown driven by m_countDownTime and
 * m_isPVEStart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;

/// <summary>
/// Calls the base versions of InitWindow, CreateWindow, AddEventHandlers and HandleWidgetClick
/// first. UpdatePerSecond and CheckNeedHideJoy replace the base behaviour without calling it. It
/// relies on inherited members such as m_nameRoot, m_waitTimeTrans, m_currentTrans, InitCardRoot
/// and CleanWindowDetial.
/// </summary>
public class HandlePVEWaitWindow : GuildWarWaitRoot
{
    /// <summary>
    /// Cell size passed to TortaDorScollView for every item of the last-fight ranking list.
    /// </summary>
    Vector2 m_rankItemScale = new Vector2(284, 35);
    Transform m_reviveRootTrans;
    Transform m_btnReviveTrans;

    Transform m_reviveWaitTimeTrans;
    Transform m_reviveRemainTimeTrans;

    TortaDorScollView m_rankScrollView;
    GameObject m_rankItemGb;

    Transform m_lastRankRootTrans;
    Transform m_levelNameTrans;
    Transform m_pveLastRankTypeBossBtnTrans;
    Transform m_pveLastRankTypeKeeperBtnTrans;
    Transform m_lastSelfRankItemTrans;

    Transform m_realTimeRankRootTrans;
    Transform m_realTimeRankViewRootTrans;
    Transform m_realTimeSelfRankItemTrans;
    Transform m_realTimeRankItem1Trans;
    Transform m_realTimeRankItem2Trans;
    Transform m_realTimeRankItem3Trans;
    Transform m_realTimeRankTypeBossBtnTrans;
    Transform m_realTimeRankTypeKeeperBtnTrans;
    Transform m_RankBtnTrans;

    Transform m_realTimeBossInfoRootTrans;
    Transform m_bossHPRootTrans;
    Transform m_countDown_BossTrans;
    Transform m_countDown_DefenderTrans;
    Transform m_num_DefenderTrans;
    Transform m_resetRootTrans;

    Transform m_changeDiffcultBtnTrans;

    /// <summary>
    /// Mirrors the open flag of the latest InitWindow call; the PVE event handlers do nothing while
    /// it is false.
    /// </summary>
    bool m_open = false;
    /// <summary>
    /// True while the live ranking list is expanded; OnRankBtnClick toggles it and InitRealTimeRoot
    /// collapses it.
    /// </summary>
    bool m_isOpenRank = false;
    /// <summary>
    /// One rank type shared by the last-fight view and the live view, so switching tabs in one view
    /// carries over to the other. It is not set here, so it starts at the enum's default value.
    /// </summary>
    private PVEDataManager.RankType m_rankType;

    /// <summary>
    /// Seconds left on the start countdown; -1 means no countdown is running. The PVEHideLastRank
    /// handler sets it to 3 and UpdateCountDown counts it down.
    /// </summary>
    private int m_countDownTime = -1;
    EasyJoystick m_joyStick;
    Transform m_mj;

    /// <summary>
    /// Opening runs InitWindowDetail, which rebuilds every panel from CPVESys data; closing hands
    /// off to the inherited CleanWindowDetial.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up with the same open flag before the base window logic runs.
        base.InitCamera(open, false, 2, false);
        base.InitWindow(open, state);

        m_open = open;
        if (open == true)
        {
            InitWindowDetail();
        }
        else
        {
            CleanWindowDetial();
        }
    }

    /// <summary>
    /// Caches every transform the other methods use, positions the right anchor and fills the fixed
    /// labels, so it has to run before any Init or event handler touches these fields.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        // The right anchor sits half the maximum UI width from the centre: at +offX/2 normally and
        // at -offX/2 when IsArab is set. With a width of 1136 that gives x = 568 or -568.
        float offX = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
        if (LocalSys.Instance.IsArab)
        {
            GetTrans("anchor_right").localPosition = new Vector3(-(offX / 2.0f), GetTrans("anchor_right").localPosition.y, GetTrans("anchor_right").localPosition.z);
        }
        else
        {
            GetTrans("anchor_right").localPosition = new Vector3(offX / 2.0f, GetTrans("anchor_right").localPosition.y, GetTrans("anchor_right").localPosition.z);
        }

        m_nameRoot = GetTrans("nameroot");
        // This inherited field points at the txt_time label under reset_root; InitResetTimeLabel
        // writes the reset countdown into it.
        m_waitTimeTrans = GetTrans(GetTrans("reset_root"), "txt_time");
        m_reviveRootTrans = GetTrans("revive_root");
        m_btnReviveTrans = GetTrans("btn_revive");

        m_reviveWaitTimeTrans = GetTrans(m_reviveRootTrans, "txt_time");
        m_reviveRemainTimeTrans = GetTrans(m_reviveRootTrans, "txt_remain_revivetime");

        Transform itemRoot = GetTrans("item_root");
        m_rankItemGb = GetTrans(itemRoot, "rankItem").gameObject;

        m_lastRankRootTrans = GetTrans("last_rank_root");
        // These roots are switched on once here; ResetWindowStatus and the Init methods later hide
        // or show them according to the fight state.
        SetActive(m_lastRankRootTrans, true);
        m_levelNameTrans = GetTrans("levelname");
        m_pveLastRankTypeBossBtnTrans = GetTrans("last_boss_btn");
        m_pveLastRankTypeKeeperBtnTrans = GetTrans("last_keeper_btn");
        m_lastSelfRankItemTrans = GetTrans("last_self_rank_item");

        m_realTimeRankRootTrans = GetTrans("realTime_rank_root");
        SetActive(m_realTimeRankRootTrans, true);
        m_realTimeRankViewRootTrans = GetTrans(m_realTimeRankRootTrans, "view_root");
        SetActive(m_realTimeRankViewRootTrans, true);
        m_realTimeSelfRankItemTrans = GetTrans("self_rank_item");
        m_realTimeRankItem1Trans = GetTrans(m_realTimeRankRootTrans, "rank_item1");
        m_realTimeRankItem2Trans = GetTrans(m_realTimeRankRootTrans, "rank_item2");
        m_realTimeRankItem3Trans = GetTrans(m_realTimeRankRootTrans, "rank_item3");
        m_realTimeRankTypeBossBtnTrans = GetTrans("boss_btn");
        m_realTimeRankTypeKeeperBtnTrans = GetTrans("keeper_btn");
        m_RankBtnTrans = GetTrans(m_realTimeRankRootTrans, "rank_btn");

        m_realTimeBossInfoRootTrans = GetTrans("bossinfo_root");
        SetActive(m_realTimeBossInfoRootTrans, true);
        m_bossHPRootTrans = GetTrans(m_realTimeBossInfoRootTrans, "boss_hp_root");
        m_countDown_BossTrans = GetTrans(m_realTimeBossInfoRootTrans, "label_kb");
        m_countDown_DefenderTrans = GetTrans(m_realTimeBossInfoRootTrans, "label_shz");
        m_num_DefenderTrans = GetTrans(m_realTimeBossInfoRootTrans, "label_zz");
        m_resetRootTrans = GetTrans(m_realTimeBossInfoRootTrans, "reset_root");

        m_changeDiffcultBtnTrans = GetTrans("changelv_btn");

        // The joystick is built before the labels, so the later joystick event handlers find
        // m_joyStick set.
        InitJoyStick();

        SetStaticText();
        if (LocalSys.Instance.IsArab)
        {
            // off is the width beyond 1136, so the level name moves right by the same amount. For
            // example, a width of 1236 gives off = 100 and x = 1436; a width of exactly 1136 gives
            // x = 1336.
            float off = (float)TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() - 1136;
            Vector3 levelNamePos = GetTrans("levelname").localPosition;
            levelNamePos.x = 1336 + off;
            GetTrans("levelname").localPosition = levelNamePos;
        }
    }

    /// <summary>
    /// Fills the labels whose text does not depend on fight data: the table headers of both ranking
    /// views, the tab buttons and the fixed button captions. rankTime gets a placeholder here that
    /// InitLastRankView overwrites with the fight details.
    /// </summary>
    private void SetStaticText()
    {
        Transform lastTimeTrans = GetTrans("rankTime");
        SetLabel(lastTimeTrans, TextData.GetText(189229));
        SetLabel(GetTrans(lastTimeTrans, "titleRank"), TextData.GetText(189216));
        SetLabel(GetTrans(lastTimeTrans, "titleName"), TextData.GetText(189217));
        SetLabel(GetTrans(lastTimeTrans, "titleDamage"), TextData.GetText(189218));
        SetLabel(GetTrans(m_pveLastRankTypeBossBtnTrans, "label_back"), TextData.GetText(189230));
        SetLabel(GetTrans(m_pveLastRankTypeKeeperBtnTrans, "label_back"), TextData.GetText(189231));
        SetLabel(GetTrans(GetTrans("switch_btn"), "label_back"), TextData.GetText(189226));
        SetLabel(GetTrans(GetTrans("begin_btn"), "label_back"), TextData.GetText(189225));

        Transform realTimeTitle = GetTrans(m_realTimeRankRootTrans, "title");
        SetLabel(GetTrans(realTimeTitle, "titleRank"), TextData.GetText(189216));
        SetLabel(GetTrans(realTimeTitle, "titleName"), TextData.GetText(189217));
        SetLabel(GetTrans(realTimeTitle, "titleDamage"), TextData.GetText(189218));
        SetLabel(GetTrans(m_realTimeRankTypeBossBtnTrans, "label_back"), TextData.GetText(189230));
        SetLabel(GetTrans(m_realTimeRankTypeKeeperBtnTrans, "label_back"), TextData.GetText(189231));
        SetLabel(GetTrans(m_RankBtnTrans, "label_back"), TextData.GetText(189234));

        SetLabel(m_countDown_BossTrans, TextData.GetText(189235));
        SetLabel(m_countDown_DefenderTrans, TextData.GetText(189236));
        SetLabel(m_num_DefenderTrans, TextData.GetText(189237));
    }

    /// <summary>
    /// The payloads are unboxed with direct casts such as (bool)p1, (int)p2 or (double)p2, so each
    /// sender must box exactly that type, or the cast throws InvalidCastException.
    /// </summary>
    public override void AddEventHandlers()
    {
        base.AddEventHandlers();
        // The joystick handlers and the window open and close handlers are not gated on m_open, so
        // they also act while this window is closed.
        EventSys.Instance.AddHander(EEventType.UI_Msg_EasyTouchAlpha, delegate (EEventType eventId, object p1, object p2)
        {
            HandleJoyStickAlpha((int)p1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_HideJoysticButton, delegate (EEventType eventId, object p1, object p2)
        {
            if (m_joyStick != null)
            {
                m_joyStick.enable = (bool)p1;
            }
        });


        // Opening or closing any other window passes that window's enum and Lua name to the
        // inherited HandleWindowOpen, which can use CheckNeedHideJoy below.
        EventSys.Instance.AddHander(EEventType.OpenNewWin, delegate (EEventType eventid, object p1, object p2)
        {
            HandleWindowOpen(true, (TortaDorWindowEnum)p1, (string)p2);
        });
        EventSys.Instance.AddHander(EEventType.CloseWin, delegate (EEventType eventid, object p1, object p2)
        {
            HandleWindowOpen(false, (TortaDorWindowEnum)p1, (string)p2);
        });

        // The reset countdown lives inside the boss info root, so that root is forced visible
        // before the label is set or hidden.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVEResetTime, delegate (EEventType eventID, object p1, object p2)
        {
            if (m_open)
            {
                SetActive(m_realTimeBossInfoRootTrans, true);
                InitResetTimeLabel((bool)p1, (int)p2);
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVEReviveTime, delegate (EEventType eventID, object p1, object p2)
        {
            if (m_open)
            {
                InitReviveTimeLabel((bool)p1, (int)p2);
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_NOPVEReviveTime, delegate (EEventType eventID, object p1, object p2)
        {
            if (m_open)
            {
                InitReviveRootNoReviveTime();
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVEBossHP, delegate (EEventType eventID, object p1, object p2)
        {
            if (m_open)
            {
                SetActive(m_realTimeBossInfoRootTrans, true);
                InitBossHP();
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVERank, delegate (EEventType eventID, object p1, object p2)
        {
            if (m_open)
            {
                InitRealTimeRootCommon();
            }
        });

        // The boss countdown and the end countdown share one label: each handler first writes its
        // own header text, then InitBossCountDown shows or hides it with the remaining seconds.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVEBossCountDown, delegate (EEventType eventID, object p1, object p2)
        {
            if (m_open)
            {
                SetActive(m_realTimeBossInfoRootTrans, (bool)p1);
                SetLabel(m_countDown_BossTrans, TextData.GetText(189235));
                InitBossCountDown((bool)p1, (int)p2);
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVEEndCountDown, delegate (EEventType eventID, object p1, object p2)
        {
            if (m_open)
            {
                SetActive(m_realTimeBossInfoRootTrans, (bool)p1);
                SetLabel(m_countDown_BossTrans, TextData.GetText(189309));
                InitBossCountDown((bool)p1, (int)p2);
            }
        });

        // Shows or hides the defender countdown and the remaining-guard count together from the
        // same flag.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVEDefenderCountDown, delegate (EEventType eventID, object p1, object p2)
        {
            if (m_open)
            {
                SetActive(m_realTimeBossInfoRootTrans, (bool)p1);
                InitDefenderCountDown((bool)p1, (int)p2);
                InitGuardRemainNum((bool)p1);
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVEBossSelect, delegate (EEventType eventID, object p1, object p2)
        {
            if (m_open)
            {
                InitLevelName();
            }
        });

        // p2 carries the selected model as a double; InitChangeDiffcult uses it only when it is
        // positive, so a value of 0 or less falls back to the stored model.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_UpdatePVEDiffAndPattern, delegate (EEventType eventID, object p1, object p2)
        {
            if (m_open)
            {
                InitChangeDiffcult((double)p2);
                InitLevelName();
            }
        });

        // Marks the fight as started. It hides the start button, shows count_root, sets the
        // countdown to 3 and resets the live view to the collapsed Boss ranking. p1 decides
        // whether the last-rank root stays visible.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_PVEHideLastRank, delegate (EEventType eventID, object p1, object p2)
        {
            if (m_open)
            {
                SetActive(m_lastRankRootTrans, (bool)p1);
                SetActive(GetTrans("begin_btn"),false);
                m_isPVEStart = true;
                SetActive(GetTrans("count_root"), true);
                m_countDownTime = 3;
                InitRealTimeRoot();
            }
        });

        // Updates the viewer count even when the window is closed, because it is not gated on
        // m_open.
        EventSys.Instance.AddHander(EEventType.UI_Msg_SceneViewNum, delegate (EEventType eventID, object p1, object p2)
        {
            SetLabel(GetTrans("label_viewnum"), TextData.GetText(189320, new string[] { p1.ToString()}));

        });
    }

    /// <summary>
    /// ResetWindowStatus runs first so that every fight panel starts hidden. The revive panel and
    /// the card root are then rebuilt, and exactly one of the two ranking views is built, chosen by
    /// whether CPVESys reports a fight in progress.
    /// </summary>
    private void InitWindowDetail()
    {
        ResetWindowStatus();
        InitReviveState();
        InitCardRoot();

        if (CPVESys.Instance.CheckIsInFight() == false)
        {
            InitLastRankRoot();
        }
        else
        {
            InitRealTimeRoot();
        }
    }

    /// <summary>
    /// The default of -1 means the stored m_selettModel is used; a positive argument overrides it.
    /// A model of 1 gets one caption, and any other value gets the other. For example,
    /// InitChangeDiffcult(2.0) shows the second caption even if the stored model is 1.
    /// </summary>
    private void InitChangeDiffcult(double selectModel=-1)
    {
        int model = CPVESys.Instance.m_dataManager.m_selettModel;
        if (selectModel > 0) model = (int)selectModel;
        if (model == 1)
        {
            SetLabel(GetTrans(m_changeDiffcultBtnTrans, "label_back"), TextData.GetText(189228));

        }
        else
        {
            SetLabel(GetTrans(m_changeDiffcultBtnTrans, "label_back"), TextData.GetText(189227));
        }
    }

    /// <summary>
    /// The callback passed to the UI tool starts YieldMG, which turns the Move Joystick object off
    /// at the end of one frame and back on at the end of the next, so it goes through a full
    /// disable and enable cycle.
    /// </summary>
    private void InitJoyStick()
    {
        TortaDorUITools.InitJoyStick(m_currentTrans, ref m_joyStick, delegate ()
        {
            StartCoroutine(YieldMG());
        });
    }

    IEnumerator YieldMG()
    {
        yield return new WaitForEndOfFrame();
        SetActive(GetTrans("Move Joystick"), false);
        yield return new WaitForEndOfFrame();
        SetActive(GetTrans("Move Joystick"), true);
    }
    /// <summary>
    /// Type 0 dims the joystick background sprite and the touch colour to 0.65 alpha, and type 1
    /// restores full alpha; any other value leaves both unchanged.
    /// </summary>
    private void HandleJoyStickAlpha(int type)
    {
        // JoyStick
        Transform joycontroll = GetTrans("joystickBtn");
        Transform m_tmp = TortaDorUITools.GetTrans(joycontroll, "btn_bg");
        if (type == 0)
        {
            if (m_tmp != null)
            {
                UISprite sprite = m_tmp.GetComponent<UISprite>();
                sprite.alpha = 0.65f;
            }
            m_joyStick.touchColor = new Color(1f, 1f, 1f, 0.65f);
        }
        else if (type == 1)
        {
            if (m_tmp != null)
            {
                UISprite sprite = m_tmp.GetComponent<UISprite>();
                sprite.alpha = 1f;
            }

            m_joyStick.touchColor = new Color(1f, 1f, 1f, 1f);
        }
    }
    /// <summary>
    /// Returns true for this window itself, the Lua main_ui_window and the listed tip, chat,
    /// message and sweep windows; every other window gives false.
    /// </summary>
    protected override bool CheckNeedHideJoy(TortaDorWindowEnum windowEnum, string luaWindowName)
    {
        if (windowEnum == m_currentWindowEnum || luaWindowName == "main_ui_window" || 
            windowEnum == TortaDorWindowEnum.err_tips_ui_window || windowEnum == TortaDorWindowEnum.juxianzhuang_chat_ui_window)
        {
            return true;
        }
        else if (windowEnum == TortaDorWindowEnum.message_ui_window || 
            windowEnum == TortaDorWindowEnum.msgeverywhere_ui_window)
        {
            return true;
        }
        else if (windowEnum == TortaDorWindowEnum.fuben_saodang_ui_window)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Hides the revive panel, boss HP, the three countdown labels, the reset timer, the boss info
    /// root and the start countdown. It then decides the guild-officer buttons through
    /// CheckOpenSpecialBtnRoot.
    /// </summary>
    public void ResetWindowStatus()
    {
        SetActive(m_reviveRootTrans, false);
        SetActive(m_bossHPRootTrans, false);
        // These lookups reach the same label_kb, label_shz and label_zz objects that CreateWindow
        // cached in the m_countDown and m_num fields.
        SetActive(GetTrans(m_realTimeBossInfoRootTrans, "label_kb"), false);
        SetActive(GetTrans(m_realTimeBossInfoRootTrans, "label_shz"), false);
        SetActive(GetTrans(m_realTimeBossInfoRootTrans, "label_zz"), false);
        SetActive(m_resetRootTrans, false);
        SetActive(m_realTimeBossInfoRootTrans, false);
        SetActive(GetTrans("count_root"), false);
        CheckOpenSpecialBtnRoot();
    }

    /// <summary>
    /// The start and difficulty buttons appear only when the guild job is 1 or 2 and no fight is
    /// running. Every other case, including a job of 1 or 2 during a fight, falls through and hides
    /// both.
    /// </summary>
    public void CheckOpenSpecialBtnRoot()
    {
        GuildMineInfo info = GameRoot.GetGameSystem<GuildSys>().getGuildMineInfo();
        if (info.job == 1 || info.job == 2)
        {
            if (CPVESys.Instance.CheckIsInFight() == false)
            {
                SetActive(GetTrans("special_btn_root"), true);
                SetActive(GetTrans("begin_btn"), true);
                InitChangeDiffcult();
                return;
            }
        }
        SetActive(GetTrans("begin_btn"), false);
        SetActive(GetTrans("special_btn_root"), false);
    }

    /// <summary>
    /// When isActive is false the reset root is only hidden and the label keeps its old text.
    /// </summary>
    public void InitResetTimeLabel(bool isActive, int remainTime)
    {
        SetActive(m_resetRootTrans, isActive);
        if (isActive == true)
        {
            SetLabel(m_waitTimeTrans, TextData.GetText(189258, new string[] { TortaDorTools.GetSecToStr(remainTime) }));
        }
    }

    /// <summary>
    /// A dead player with no revives left gets the no-revive panel. A dead player with revives left
    /// keeps the panel in its current state until a revive-time event arrives, and a player who is
    /// not dead has the panel hidden.
    /// </summary>
    void InitReviveState()
    {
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

    /// <summary>
    /// When active, it shows the revive wait time and the cost, then grays the revive button if no
    /// revives remain. The remaining count is prefixed with one colour tag when it is 0 or less and
    /// with another when it is above 0.
    /// </summary>
    void InitReviveTimeLabel(bool isActive, int remainTime)
    {
        SetActive(m_reviveRootTrans, isActive);
        if (isActive == true)
        {
            ShowBtnReviveTips();
            SetLabel(m_reviveWaitTimeTrans, TextData.GetText(160005, new string[] { TortaDorTools.GetSecToStr(remainTime) }));
            int remainReviveTime = CPVESys.Instance.m_dataManager.GetCanReviveTime();
            string colorStr = "[ff0e0e]";
            if (remainReviveTime > 0)
            {
                SetGray(m_btnReviveTrans, false, true);
                colorStr = "[05d300]";
            }
            else
            {
                SetGray(m_btnReviveTrans, true, true);
            }
            SetLabel(m_reviveRemainTimeTrans, colorStr + TextData.GetText(189310, new string[] { remainReviveTime.ToString() }));
        }
    }

    /// <summary>
    /// Used when waiting cannot lead to a revive: the button is always grayed here, whatever count
    /// is then shown with the same colour rule as InitReviveTimeLabel.
    /// </summary>
    void InitReviveRootNoReviveTime()
    {
        SetActive(m_reviveRootTrans, true);
        SetGray(m_btnReviveTrans, true, true);
        SetLabel(m_reviveWaitTimeTrans, TextData.GetText(189311));
        ShowBtnReviveTips();
        int remainReviveTime = CPVESys.Instance.m_dataManager.GetCanReviveTime();
        string colorStr = "[ff0e0e]";
        if (remainReviveTime > 0) colorStr = "[05d300]";
        SetLabel(m_reviveRemainTimeTrans, colorStr + TextData.GetText(189310, new string[] { remainReviveTime.ToString() }));
    }

    /// <summary>
    /// The cost number is placed directly before the text, with no separator added here.
    /// </summary>
    public void ShowBtnReviveTips()
    {
        SetLabel(GetTrans(m_btnReviveTrans, "txt_num"), CPVESys.Instance.m_dataManager.REVIVE_COST + TextData.GetText(400169));
    }

    /// <summary>
    /// Shows the last-fight view in place of the live one, then fills the level name, the tab
    /// highlight and the list.
    /// </summary>
    private void InitLastRankRoot()
    {
        SetActive(m_realTimeRankRootTrans, false);
        SetActive(m_lastRankRootTrans, true);

        InitLevelName();
        SetLastBtnStatusByType();
        InitLastRankView();
    }

    /// <summary>
    /// A selected difficulty of 0 means no level is chosen: the start button is grayed and
    /// unclickable and the difficulty line is hidden. Otherwise the button is enabled, the group
    /// name is shown if CPVESys finds one, and the difficulty text and model caption are picked by
    /// m_selettModel == 1.
    /// </summary>
    private void InitLevelName()
    {
        if (CPVESys.Instance.m_dataManager.m_selectDiffcult == 0)
        {
            SetLabel(m_levelNameTrans, TextData.GetText(189298));
            SetActive(GetTrans(m_levelNameTrans, "txt_diffcult"), false);
            SetGray(GetTrans("begin_btn"), true);
            SetClickable(GetTrans("begin_btn"), false);
        }
        else
        {
            SetGray(GetTrans("begin_btn"), false);
            SetClickable(GetTrans("begin_btn"), true);
            zenrelin.ResGuildPVEGroup resPVEGroup = CPVESys.Instance.GetCurResGuildPVEGroupInfo();
            if (resPVEGroup != null)
            {
                SetLabel(m_levelNameTrans, resPVEGroup.name);
            }
            SetActive(GetTrans(m_levelNameTrans, "txt_diffcult"), true);
            if (CPVESys.Instance.m_dataManager.m_selettModel == 1)
            {
                SetLabel(GetTrans(m_levelNameTrans, "txt_diffcult"), TextData.GetText(189232, new string[] { CPVESys.Instance.m_dataManager.m_selectDiffcult.ToString() }));
                SetLabel(GetTrans(GetTrans("changelv_btn"), "label_back"), TextData.GetText(189228));
            }
            else
            {
                SetLabel(GetTrans(m_levelNameTrans, "txt_diffcult"), TextData.GetText(189233, new string[] { CPVESys.Instance.m_dataManager.m_selectDiffcult.ToString() }));
                SetLabel(GetTrans(GetTrans("changelv_btn"), "label_back"), TextData.GetText(189227));
            }
        }
    }

    /// <summary>
    /// Exactly one tab shows its select marker: Boss when m_rankType is Boss, the keeper tab for
    /// any other type.
    /// </summary>
    private void SetLastBtnStatusByType()
    {
        bool isBossType = (m_rankType == PVEDataManager.RankType.Boss);
        SetActive(GetTrans(m_pveLastRankTypeKeeperBtnTrans, "select"), !isBossType);
        SetActive(GetTrans(m_pveLastRankTypeBossBtnTrans, "select"), isBossType);
    }

    /// <summary>
    /// The header shows the last fight's difficulty and model only when both are non-zero;
    /// otherwise a no-record text is shown. A model of 1 picks one model name and any other
    /// non-zero value picks the other.
    /// </summary>
    private void InitLastRankView(bool repostion = true)
    {
        if (CPVESys.Instance.m_dataManager.m_lastFightDiffcult != 0 && CPVESys.Instance.m_dataManager.m_lastFightModel != 0)
        {
            SetLabel(GetTrans("rankTime"), TextData.GetText(189229, new string[] { CPVESys.Instance.m_dataManager.m_lastFightDiffcult.ToString(), (CPVESys.Instance.m_dataManager.m_lastFightModel == 1) ? TextData.GetText(189223) : TextData.GetText(189224) }));
        }
        else
        {
            SetLabel(GetTrans("rankTime"), TextData.GetText(189308));
        }
        // The scroll view is built on first use and reused afterwards, so later calls only ask it
        // for the number of items this rank list needs.
        if (m_rankScrollView == null)
                m_rankScrollView = new TortaDorScollView(GetTrans("last_scroll_view_root"), m_rankItemGb, m_rankItemScale, ScrollViewDirection.SVD_Vertical, 1, 0);
        
        List<WorldBossSys.CWbRank> rankList = CPVESys.Instance.GetLastRankDataByType(m_rankType);
        // The list returned holds one item transform per rank entry. The loop indexes rankList[i] with
        // the same i, so both lists are walked in step.
        List<Transform> itemTransList = m_rankScrollView.GetScrollView(rankList.Count,repostion);
        for (int i = 0; i < itemTransList.Count; i++)
        {
            InitLastRankItem(itemTransList[i], rankList[i], m_rankItemGb.name + "_" +i);
        }
        // Finds the local player's entry by matching m_rid to CAccMgr.Instance.RID; Find returns
        // null when the player is not ranked, and InitSelfRankItem then shows the unranked text.
        WorldBossSys.CWbRank findItem = rankList.Find(delegate (WorldBossSys.CWbRank item)
        {
            return item.m_rid == CAccMgr.Instance.RID;
        });
        InitSelfRankItem(findItem, m_lastSelfRankItemTrans);
    }

    /// <summary>
    /// Each pooled item is renamed to the prefab name plus its index, for example rankItem_0,
    /// rankItem_1, and then filled like any other rank row.
    /// </summary>
    private void InitLastRankItem(Transform trans, WorldBossSys.CWbRank rank,string transName)
    {
        trans.name = transName;
        InitRankItem(rank, trans);
    }

    /// <summary>
    /// The up icon shows while the list is expanded and the down icon while it is collapsed.
    /// </summary>
    private void InitRankBtn()
    {
        SetActive(GetTrans(m_RankBtnTrans, "ico_up"), m_isOpenRank);
        SetActive(GetTrans(m_RankBtnTrans, "ico_down"), !m_isOpenRank);
    }

    private void SetRealTimeBtnStatusByType()
    {
        bool isBossType = (m_rankType == PVEDataManager.RankType.Boss);
        SetActive(GetTrans(m_realTimeRankTypeKeeperBtnTrans, "select"), !isBossType);
        SetActive(GetTrans(m_realTimeRankTypeBossBtnTrans, "select"), isBossType);
    }

    /// <summary>
    /// Hides the whole list while collapsed. When expanded, it fills at most three fixed rows from
    /// the live rank data and hides the unused rows, then fills the player's own row.
    /// </summary>
    private void InitRealTimeRankView()
    {
        SetActive(m_realTimeRankViewRootTrans, m_isOpenRank);
        if (m_isOpenRank == true)
        {
            bool isBossType = (m_rankType == PVEDataManager.RankType.Boss);
            SetActive(GetTrans(m_realTimeRankTypeBossBtnTrans, "select"), isBossType);
            SetActive(GetTrans(m_realTimeRankTypeKeeperBtnTrans, "select"), !isBossType);
            List<WorldBossSys.CWbRank> rankList = CPVESys.Instance.m_dataManager.GetRealTimeRankDataByType(m_rankType);
            // The count is capped at the three fixed rows. For example, two entries fill rows 1
            // and 2, and the second loop hides row 3.
            int count = (rankList.Count > 3) ? 3 : rankList.Count;
            List<UnityEngine.Transform> itemList = new List<UnityEngine.Transform>();
            itemList.Add(m_realTimeRankItem1Trans);
            itemList.Add(m_realTimeRankItem2Trans);
            itemList.Add(m_realTimeRankItem3Trans);
            for (int i = 0; i < count; i++)
            {
                InitRankItem(rankList[i], itemList[i]);
            }
            for (int j = count; j < itemList.Count; j++)
            {
                SetActive(itemList[j], false);
            }
            WorldBossSys.CWbRank findItem = rankList.Find(delegate (WorldBossSys.CWbRank item)
            {
                return item.m_rid == CAccMgr.Instance.RID;
            });
            InitSelfRankItem(findItem, m_realTimeSelfRankItemTrans);
        }
    }

    /// <summary>
    /// A null entry hides the rank row and shows the unranked description; a found entry does the
    /// reverse and fills the row.
    /// </summary>
    private void InitSelfRankItem(WorldBossSys.CWbRank item, Transform trans)
    {
        Transform selfRankTrans = GetTrans(trans, "rank_item");
        if (item != null)
        {
            SetActive(selfRankTrans, true);
            SetActive(GetTrans(trans, "selfNoRankDesc"), false);
            InitRankItem(item, selfRankTrans);
        }
        else
        {
            SetActive(selfRankTrans, false);
            SetActive(GetTrans(trans, "selfNoRankDesc"), true);
            SetLabel(GetTrans(trans, "selfNoRankDesc"), TextData.GetText(189307));
        }
    }

    /// <summary>
    /// Fills name, rank and damage text. The optional bg child is shown only for odd ranks, so
    /// ranks 1, 3 and 5 get a background and 2 and 4 do not, which stripes alternate rows.
    /// </summary>
    private void InitRankItem(WorldBossSys.CWbRank item, Transform trans)
    {
        SetActive(trans, true);
        SetLabel(GetTrans(trans, "name"), item.m_name);
        SetLabel(GetTrans(trans, "rank"), item.m_rank);
        SetLabel(GetTrans(trans, "ratio"), item.m_damageStr);
        Transform bg = GetTrans(trans, "bg");
        if (bg != null)
        {
            if (item.m_rank % 2 == 1)
            {
                SetActive(bg, true);
            }
            else
            {
                SetActive(bg, false);
            }
        }
    }

    /// <summary>
    /// Shared by the fight-start path and the live rank update event: it shows the live root, hides
    /// the last-fight root and the start button, and refreshes the toggle icon, the tabs and the
    /// list using the current m_isOpenRank and m_rankType.
    /// </summary>
    private void InitRealTimeRootCommon()
    {
        SetActive(m_realTimeRankRootTrans, true);
        SetActive(m_lastRankRootTrans, false);
        SetActive(GetTrans("begin_btn"), false);
        InitRankBtn();
        SetRealTimeBtnStatusByType();
        InitRealTimeRankView();
    }

    private void InitRealTimeRoot()
    {
        // Opening the live ranking collapses the list on the Boss ranking; a live rank update keeps
        // the player's open or Guard choice.
        m_isOpenRank = false;
        m_rankType = PVEDataManager.RankType.Boss;
        InitRealTimeRootCommon();
        InitCountDownRoot();
    }

    /// <summary>
    /// Hides the boss and defender countdowns, the guard count and the boss HP, leaving them to
    /// their update events to show.
    /// </summary>
    private void InitCountDownRoot()
    {

        SetActive(m_countDown_BossTrans, false);
        SetActive(m_countDown_DefenderTrans, false);
        SetActive(m_num_DefenderTrans, false);


        SetActive(m_bossHPRootTrans, false);
    }

    /// <summary>
    /// The remaining seconds are written even when isShow is false, so the label already holds
    /// current text the next time it is shown.
    /// </summary>
    private void InitBossCountDown(bool isShow, int remainTime)
    {
        SetActive(m_countDown_BossTrans, isShow);
        string timeText = TortaDorTools.GetSecToShortStr(remainTime);
        SetLabel(GetTrans(m_countDown_BossTrans, "kb_time"), timeText);
    }

    private void InitDefenderCountDown(bool isShow, int remainTime)
    {
        SetActive(m_countDown_DefenderTrans, isShow);
        string timeText = TortaDorTools.GetSecToShortStr(remainTime);
        SetLabel(GetTrans(m_countDown_DefenderTrans, "defender_time"), timeText);
    }

    /// <summary>
    /// The guard count text is refreshed only when the label is shown.
    /// </summary>
    private void InitGuardRemainNum(bool isShow)
    {
        SetActive(m_num_DefenderTrans, isShow);
        if (isShow)
            SetLabel(GetTrans(m_num_DefenderTrans, "remain_num"), CPVESys.Instance.GetGuardAliveNumStr());
    }

    /// <summary>
    /// The HP bar fill comes from CPVESys.GetCurrentHPRate and the number text from
    /// GetCurrentHPStr; the boss name is set only when group info exists, otherwise the previous
    /// name stays.
    /// </summary>
    private void InitBossHP()
    {
        SetActive(m_bossHPRootTrans, true);
        zenrelin.ResGuildPVEGroup resPVEGroup = CPVESys.Instance.GetCurResGuildPVEGroupInfo();
        if (resPVEGroup != null)
        {
            SetLabel(GetTrans(m_bossHPRootTrans, "name"), resPVEGroup.name);
        }
        SetLabel(GetTrans(m_bossHPRootTrans, "num"), CPVESys.Instance.GetCurrentHPStr());
        SetFillSprite(GetTrans(m_bossHPRootTrans, "hp"), CPVESys.Instance.GetCurrentHPRate());
    }
    /// <summary>
    /// The OK callback is stored in a static field before the card select window opens, so that
    /// window can call it: it plays a sound, rebuilds the card root and closes the selector.
    /// </summary>
    public override void HandleClickFujiang()
    {
        HandleCardSelectWindow.m_okBtnFunc = delegate ()
        {
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
            InitCardRoot();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false, (int)0, "");
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, RessType.RT_Window, true, 21, "");
    }

    /// <summary>
    /// Returns the card team stored under key 21, or a new empty list when there is none. The
    /// stored list is returned by reference, so a caller that edits it also changes CCardSys's
    /// data.
    /// </summary>
    public override List<int> GetCardList()
    {
        List<int> cardList = new List<int>();
        if (CCardSys.Instance.m_cardTeamList.ContainsKey(21))
        {
            cardList = CCardSys.Instance.m_cardTeamList[21];
        }
        return cardList;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // While CGuildWarSys reports the player dead, only the revive button, the back button and
        // widgets whose name contains fujiang react; every other click is dropped before the base
        // handler runs.
        if(CGuildWarSys.Instance.GetState() == CGuildWarSys.EnumState.ES_Dead && gb.name!= "btn_revive" && !gb.name.Contains("fujiang") && gb.name!= "back_btn")
        {
            return;
        }
        // CheckBtnCanClick can block the click before the base handler and the switch below run.
        if (CheckBtnCanClick(gb, false) == false)
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string gbName = gb.name;
        switch (gbName)
        {
            case "back_btn":
                OnBackBtnClick();
                break;

            case "btn_revive":
                OnReviveBtnClick();
                break;

            case "begin_btn":
                OnBeginBtnClick();
                break;

            case "switch_btn":
                OnSwitchBtnClick();
                break;

            case "changelv_btn":
                OnChangeDiffcultClick();
                break;

            case "last_boss_btn":
                OnLastBossBtnClick();
                break;

            case "last_keeper_btn":
                OnLastKeeperBtnClick();
                break;

            case "boss_btn":
                OnBossBtnClick();
                break;

            case "keeper_btn":
                OnKeeperBtnClick();
                break;

            case "rank_btn":
                OnRankBtnClick();
                break;
        }
    }

    private void OnBackBtnClick()
    {
        CPVESys.Instance.LeavePrepareScene();
    }

    /// <summary>
    /// Opens a confirmation showing the revive cost. Confirming posts a PVEBattleRevive event only
    /// if the player holds at least REVIVE_COST of item 100030; otherwise a tip is shown. The item
    /// count is checked at confirm time, not when the dialog opens.
    /// </summary>
    private void OnReviveBtnClick()
    {
        HandleErrorWindow.m_contentStr = TortaDorTools.AssembleStr(new object[] { TextData.GetText(400170), CPVESys.Instance.m_dataManager.REVIVE_COST, TextData.GetText(400171) });
        HandleErrorWindow.m_okCallBack = ((obj,obj2) => {

            if (PackSys.CreateInstance().GetItemByID(100030).num >= CPVESys.Instance.m_dataManager.REVIVE_COST)
            {
                EventSys.Instance.AddEvent(EEventType.PVEBattleRevive, 3, 1);
            }
            else
            {
                WindowRoot.ShowTips(TextData.GetText(400110));
            }

        });
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1, "");
    }

    /// <summary>
    /// When CPVESys refuses to open the battle, an error tip is shown. Otherwise the button stays
    /// grayed while the request is pending. On success the start button, the officer buttons and
    /// the last-fight ranking are hidden; on failure only the gray is removed.
    /// </summary>
    private void OnBeginBtnClick()
    {
        if (CPVESys.Instance.CheckCanOpenBattle() == false)
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(189213);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, (int)0, "");
        }
        else
        {
            SetGray(GetTrans("begin_btn"), true, true);
            CPVESys.Instance.SendOpenBattleReq(() => {
                SetGray(GetTrans("begin_btn"), false, true);
                SetActive(GetTrans("begin_btn"),false);

                SetActive(GetTrans("special_btn_root"), false);
                SetActive(m_lastRankRootTrans, false);
            }, 
                () => {
                    SetGray(GetTrans("begin_btn"), false, true);
                });
        }
    }

    /// <summary>
    /// Opens the difficulty select window through the Lua guildBossSys with argument 1.
    /// </summary>
    private void OnSwitchBtnClick()
    {
        LuaSystemRoot guildBossSys = GameRoot.Instance.GetLuaSystem("guildBossSys");
        guildBossSys.CallLuaFunc("OpenGuildPVESelectDiffWindow", 1);
    }

    /// <summary>
    /// Needs a chosen difficulty, otherwise it only shows a tip. It asks to switch to the other
    /// model: a current model of 2 requests 1, and any other value, including 1, requests 2. The
    /// request is sent with the current difficulty only after the player confirms.
    /// </summary>
    private void OnChangeDiffcultClick()
    {
        if (CPVESys.Instance.m_dataManager.m_selectDiffcult == 0)
        {
            WindowRoot.ShowTips(189255);
            return;
        }
        int textId = 189253;
        int wantModle = 2;
        if (CPVESys.Instance.m_dataManager.m_selettModel == 2)
        {
            textId = 189254;
            wantModle = 1;
        }
        HandleErrorWindow.m_contentStr = TextData.GetText(textId);
        HandleErrorWindow.m_okCallBack = ((obj, obj2) =>
        {
            CPVESys.Instance.SendBossSelectReq(CPVESys.Instance.m_dataManager.m_selectDiffcult, wantModle);
        });
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, (int)1, "");
    }

    /// <summary>
    /// Clicking the tab that is already selected does nothing; otherwise the type changes and the
    /// last-fight list is rebuilt. The keeper tab and the two live-view tabs below follow the same
    /// pattern.
    /// </summary>
    private void OnLastBossBtnClick()
    {
        if (m_rankType != PVEDataManager.RankType.Boss)
        {
            m_rankType = PVEDataManager.RankType.Boss;
            SetLastBtnStatusByType();
            InitLastRankView();

        }
    }

    private void OnLastKeeperBtnClick()
    {
        if (m_rankType != PVEDataManager.RankType.Guard)
        {
            m_rankType = PVEDataManager.RankType.Guard;
            SetLastBtnStatusByType();
            InitLastRankView();
        }
    }

    private void OnBossBtnClick()
    {
        if (m_rankType != PVEDataManager.RankType.Boss)
        {
            m_rankType = PVEDataManager.RankType.Boss;
            SetRealTimeBtnStatusByType();
            InitRealTimeRankView();
        }
    }

    private void OnKeeperBtnClick()
    {
        if (m_rankType != PVEDataManager.RankType.Guard)
        {
            m_rankType = PVEDataManager.RankType.Guard;
            SetRealTimeBtnStatusByType();
            InitRealTimeRankView();
        }
    }

    /// <summary>
    /// Toggles the live list and redraws it; the list's content is rebuilt on every expand.
    /// </summary>
    private void OnRankBtnClick()
    {
        m_isOpenRank = !m_isOpenRank;
        InitRankBtn();
        InitRealTimeRankView();
    }

    /// <summary>
    /// Set when the fight-start event arrives; once set, UpdatePerSecond calls UpdateCountDown
    /// every second, which does nothing while m_countDownTime is -1.
    /// </summary>
    bool m_isPVEStart = false;

    protected override void UpdatePerSecond()
    {
        if (m_isPVEStart == true)
        {
            UpdateCountDown();
        }
    }

    /// <summary>
    /// Restarts every UITweener on the transform from its beginning and plays it forward, so each
    /// countdown number repeats its animation.
    /// </summary>
    void SetTweenActive(Transform trans)
    {

        var arr = trans.GetComponents<UITweener>();

        for(int i = 0; i < arr.Length; i++)
        {
            arr[i].ResetToBeginning();
            arr[i].Play(true);
        }
    }

    /// <summary>
    /// Starting from 3, the first three ticks show 3, 2 and 1, each with a tween and a sound. The
    /// fourth tick finds 0, hides count_root, sets the value back to -1 and clears the data
    /// manager's m_isPlayBeginCountDown flag.
    /// </summary>
    private void UpdateCountDown()
    {
        if (m_countDownTime != -1)
        {
            if (m_countDownTime > 0)
            {
                Transform numTrans = GetTrans(GetTrans("count_root"), "num");
                // The post-decrement shows the current value first and lowers it afterwards, which
                // is why 3 is displayed before the value reaches 2.
                SetLabel(numTrans,m_countDownTime--);
                SetTweenActive(numTrans);
                PlayUISound(EnumCommonSounds.UI_Countdown_1);
            }
            else
            {
                m_countDownTime = -1;
                SetActive(GetTrans("count_root"), false);
                CPVESys.Instance.m_dataManager.m_isPlayBeginCountDown = false;
                
            }
        }
    }
}
