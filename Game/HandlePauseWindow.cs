/*
 * Pause window for a running level. Opening it marks the level as paused and reads the current
 * drop list from the drop manager. Gold and experience entries are summed into two labels, other
 * items are merged by id, sorted by quality and shown in up to ten slots. Continue closes the
 * window, restores GameState.m_lastLevelStateType and sends unpause events. The exit button, and
 * three events registered in InitDic, all run ExitGame. ExitGame sends a quit message chosen by
 * fight type and then returns to the main city.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 系统菜单窗口
/// </summary>
public class HandlePauseWindow : WindowRoot
{

    private GameState.ELevelStateType m_lastState = GameState.ELevelStateType.Level_MonsterStandBy;
    /// <summary>
    /// Both totals are reset and rebuilt on each call to SaveDropData, so reopening the window does
    /// not add to the old values.
    /// </summary>
    private int m_levelGainExp;
    private int m_levelGainGold;
    private Vector2 m_infoScrollViewScale = new Vector2(72, 72);
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    private GameObject m_saoDangResultItem;

    /// <summary>
    /// Drop entries other than gold and experience, one entry per item id, filled by SaveDropData
    /// and reordered by sortDropListByQuality.
    /// </summary>
    private List<zenrelin.RateDropItem> m_levelDropitemList = new List<zenrelin.RateDropItem>();
    private int showCustomResultIndex=0;
    private TortaDorScollView m_scrollView;
    /// <summary>
    /// Mirrors the last open argument passed to InitWindow; the input-controller handler registered
    /// in CreateWindow acts only while this is true.
    /// </summary>
    private bool m_open = false;
    /// <summary>
    /// The camera is set up before the base call. The window content is built only when opening, so
    /// a close call just records m_open as false.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);

        base.InitWindow(open, state);
        m_open = open;
        if (open == true)
        {
            InitWindowDetail();
        }
    }
    void InitWindowDetail()
    {
        SetLabel(GetTrans("describe"), TextData.GetText(EnumText.ET_Pause));
        // Continue later puts back GameState.m_lastLevelStateType, so this state holds only while
        // the window is up.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Pause);

        // Hidden here and shown again in SaveDropData once the slots are filled.
        SetActive( GetTrans("drop_root"),false);
      

        showDropData();
    }

    void showDropData()
    {
        Dictionary<int, zenrelin.RateDropItem> msg = GameRoot.GetGameSystem<DropItemsMgr>().getCurrentDropList();
        SaveDropData(msg);
    }

    public void itemShow_result(Transform trans, int key_index, int index)
    {
    }
    /// <summary>
    /// Example: entries with id 100000 num 50, id 100040 num 20, and two entries with id 7 and nums
    /// 1 and 2 give gold 50, exp 20 and a list holding a single id 7 entry with num 3. Index is
    /// written only when isContain finds a match, so a stale value from an earlier item is never
    /// used.
    /// </summary>
    void SaveDropData(Dictionary<int, zenrelin.RateDropItem> rateDropItemList)
    {
        m_levelGainGold = 0;
        m_levelGainExp = 0;
        int index = 0;
        m_levelDropitemList.Clear();
        foreach (var value in rateDropItemList.Values)
        {
            if (value.id == 100000)
            {
                m_levelGainGold += value.num;
            }
            else if (value.id == 100040)
            {
                m_levelGainExp += value.num;
            }
            else if (isContain(value.id, ref index))
            {
                m_levelDropitemList[index].num += value.num;
            }
            else
            {
                m_levelDropitemList.Add(value);
            }
        }

        SetLabel(GetTrans(GetTrans("Exp"), "txt_exp_title"), TextData.GetText(600012));
        SetLabel(GetTrans(GetTrans("Exp"), "txt_exp_value"), m_levelGainExp);
        SetLabel(GetTrans(GetTrans("Gold"), "txt_gold_title"), TextData.GetText(600011));
        SetLabel(GetTrans(GetTrans("Gold"), "txt_gold_value"), m_levelGainGold);


        ResourceSys resSystem = GameRoot.GetGameSystem<ResourceSys>();
        sortDropListByQuality();
        {
            string tempStr2 = "drop";
            int maxIndex = 10;
            Transform tran_;
            Transform trans = GetTrans("drop_root");
            SetActive(trans, true);

            // Caps the shown slots at ten. With 13 merged items only the ten highest in quality
            // appear; with 4 items slots one to four are filled and five to ten are cleared.
            int childCount = m_levelDropitemList.Count > maxIndex ? maxIndex : m_levelDropitemList.Count;

            for (int i = 0; i < childCount; i++)
            {
                zenrelin.ResItem itemData = (zenrelin.ResItem)resSystem.GetEntry<zenrelin.ResItemsList>(m_levelDropitemList[i].id);
                // Slot objects are named drop1 to drop10, one-based, hence i + 1.
                tran_ = GetTrans(trans, tempStr2 + (i + 1));
                SetActive(GetTrans(tran_, "icon_drop"), true);
                SetLabel(GetTrans(tran_, "txt_num"), m_levelDropitemList[i].num);
                // When no resource entry exists for the id, the slot still shows its icon object
                // and count, but its sprite, quality frame and tooltip are left untouched.
                if (itemData != null)
                {
                    SetSprite(GetTrans(tran_, "icon_drop"), itemData.icon);
                    SetItemQulity(GetTrans(tran_, "icon_bg"), itemData);
                    InitToolShowItem(GetTrans(tran_, "bg"), itemData, false);
                    CheckGemIsCanShow(tran_, itemData, true, GetTrans(tran_, "icon_drop"));
                }
            }

            // Clears the unused slots, so items from an earlier open of the window do not stay
            // visible.
            for (int i = childCount; i < maxIndex; i++)
            {
                tran_ = GetTrans(trans, tempStr2 + (i + 1));
                SetActive(GetTrans(tran_, "icon_drop"), false);
                InitToolShowItem(GetTrans(tran_, "bg"), null, true);
            }
        }
    }



    /// <summary>
    /// Linear search that returns the first entry with the same id. The out index changes only on a
    /// match, and an empty list returns false.
    /// </summary>
    bool isContain(int item_id, ref int index)
    {
        for (int j = 0; j < m_levelDropitemList.Count; j++)
        {
            if (m_levelDropitemList[j].id == item_id)
            {
                index = j;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Bubble sort into descending quality. Neighbours swap only when the later one is strictly
    /// higher, so items of equal quality keep their order. Example: qualities 1, 3, 2 become 3, 1,
    /// 2 after the first pass and 3, 2, 1 after the second. Resource entries are looked up again on
    /// every comparison.
    /// </summary>
    void sortDropListByQuality()
    {
        zenrelin.RateDropItem temp;
        ResourceSys resSystem = GameRoot.GetGameSystem<ResourceSys>();
        if (m_levelDropitemList.Count > 0) {
            for (int i = 0; i < m_levelDropitemList.Count - 1; i++) {
                for (int j = 0; j < m_levelDropitemList.Count - i - 1; j++) {
                    zenrelin.ResItem curItem = (zenrelin.ResItem)resSystem.GetEntry<zenrelin.ResItemsList>(m_levelDropitemList[j + 1].id);//当前道具 
                    zenrelin.ResItem lastItem = (zenrelin.ResItem)resSystem.GetEntry<zenrelin.ResItemsList>(m_levelDropitemList[j].id);//前一个道具

                    if (curItem.quality > lastItem.quality) {
                        temp = m_levelDropitemList[j];
                        m_levelDropitemList[j] = m_levelDropitemList[j + 1];
                        m_levelDropitemList[j + 1] = temp;
                    }
                }
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // A click that fails CheckBtnCanClick is dropped before the base handler sees it.
        if(!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string widgetName = gb.name;

        switch (widgetName)
        {

            case "ExitButton":
                {
                    ExitGame();
                }
                break;

            case "ContinueButton":
                {
                    // Closing through InitWindow also sets m_open to false, which stops
                    // input-controller handling.
                    InitWindow(false);

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pause_ui_window, RessType.RT_FightWindow, false, 0);

                    GameState.SetLevelStateType(GameState.m_lastLevelStateType);
                    EventSys.Instance.AddEventNow(EEventType.GamePause, false);
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
                  
                }
                break;
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// The quit message has to go out before resetFightType, because sendExitNetMsg picks its
    /// branch from the current fight type. The time scale is set back to 1 at the end, so the main
    /// city does not run at a changed speed.
    /// </summary>
    void ExitGame()
    {
        sendExitNetMsg();
        InitWindow(false);
        GameRoot.GetGameSystem<DropItemsMgr>().SwitchOff();
        GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
     
        GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();

        EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_ExitLv);
        
       
        Time.timeScale = 1f;
    }
    /// <summary>
    /// Registers three events with the same effect: each one makes the pause window run the full
    /// exit path.
    /// </summary>
    public override void InitDic()
    {

        base.InitDic();

        EventSys.Instance.AddHander(EEventType.TimeUnlegalEvt, (EEventType eventID, object p1, object p2) =>
        {
            ExitGame();
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_ExitGame, (EEventType eventID, object p1, object p2) =>
        {
            ExitGame();
        });
        EventSys.Instance.AddHander(EEventType.AttUnlegalEvt, (EEventType eventID, object p1, object p2) =>
        {
            ExitGame();
        });
    }


    private static NetMsgCallBack s_guildFinishCallback;
    protected override void CreateWindow()
    {
        base.CreateWindow();

        // The handler is registered once, when the window is created, and stays in place. It does
        // nothing while the window is closed, and a payload that is not an OperateItem reaches no
        // further than the null check.
        EventSys.Instance.AddHander(EEventType.InputController, (EEventType id, object p1, object p2) =>
        {
            if (m_open) 
            {
                InputControllerSys.OperateItem item = (InputControllerSys.OperateItem)p1;
                if (item != null)
                {
                    HandleInputController(item);
                }
            }
        });
        SetLabelVN("txt_gold_title", 300146);
        SetLabelVN("txt_exp_title", 300159);
    }

    /// <summary>
    /// Branches on fight type. Guild dungeons send a finish request with boss_hp 0 and type 2,
    /// passed first through HandleBattleOver by ref. Snatch sends result 2 and YunBiao sends result
    /// 0. Every other type sends a quit request carrying the fight type as an int, and towers also
    /// call ExitFight.
    /// </summary>
    private void sendExitNetMsg()
    {
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
        {
            tortador.CSPackageBody reqMsg = new tortador.CSPackageBody();
            tortador.CSGuildPworldFinishReq req = new tortador.CSGuildPworldFinishReq();

            GuildSys.CGuildFuBenLevel singleLv = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();

            req.mapID = singleLv.m_ID;
            req.boss_hp = 0;
            req.type = 2;
            reqMsg.guildPworldFinishReq = req;
            CAttCheckSys.Instance.HandleBattleOver(ref reqMsg);
            // The callback delegate is created on first use and shared through a static field by
            // every later request.
            if (s_guildFinishCallback == null)
            {
                s_guildFinishCallback = new NetMsgCallBack(OnGuildPworldFinishRsp);
            }
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.Cs_Cmd_GuildPworldFinishReq, reqMsg, s_guildFinishCallback, null, false, false, null, true, false);
        }
        else if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Snatch)
        {
            SnatchSys.Instance.SendBattleResult(2, null, null);
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_YunBiao)
        {
            YunBiaoSys.Instance.SendBattleResult(0, null, null);
        }
        else
        {
            tortador.CSPackageBody reqMsg = new tortador.CSPackageBody();
            tortador.CSPworldQuitReq pworldQuitReq = new tortador.CSPworldQuitReq();
    
            pworldQuitReq.type = (int)GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
            reqMsg.pworldQuitReq = pworldQuitReq;

            if (s_pworldQuitCallback == null)
            {
                s_pworldQuitCallback = new NetMsgCallBack(OnPworldQuitRsp);
            }
            SendNetRequest(tortador.CS_CMD.Cs_Cmd_PworldQuitReq, reqMsg, s_pworldQuitCallback);
            if(CFightInfoSys.Instance.getFightType()== FightType.TYPE_Tower)
            {
                TowerSys.Instance.ExitFight();
            }
        }
    }

    private static NetMsgCallBack s_pworldQuitCallback;
    /// <summary>
    /// Schedule values arrive scaled by 100; for example, a curr_map_schedule of 4550 becomes 45.5.
    /// Each response also takes one off the day's remaining guild dungeon fights.
    /// </summary>
    private static void OnGuildPworldFinishRsp(tortador.SCPackage msg)
    {
        GuildSys.CGuildFuBenLevel curLv = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
        tortador.SCGuildPworldFinishRsp errorCode = msg.body.guildPworldFinishRsp;
        const float uiScale = 100.0f;
        long damage=errorCode.curr_boss_hp;

        // The 64-bit field replaces the value read from the 32-bit one just above.
        damage = errorCode.curr_boss_hp64;
        GameRoot.GetGameSystem<GuildSys>().updateGuildFuBenLevel(curLv.m_cityIndex, curLv.m_stage, errorCode.curr_map_schedule / uiScale, damage);
        GameRoot.GetGameSystem<GuildSys>().UpdateCityStatus(curLv.m_cityIndex, 1, errorCode.curr_city_schedule / uiScale);
        GameRoot.GetGameSystem<GuildSys>().SubTodayFightTime(1);
    }


    private static void OnPworldQuitRsp( tortador.SCPackage msg)
    {
    }
}
