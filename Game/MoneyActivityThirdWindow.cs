/*
 * Shows the details of the single activity level chosen in the list window and starts the fight
 * for it. On open, a coroutine shows static_root, waits about one frame, shows normal_root, and
 * then reads the selected type and level from CMoneyActivitySys. It fills the conditions, reward
 * icon and combat-power comparison from that level's entry. The fight button checks the remaining
 * attempts. It then opens card selection with SendStartFightReq as the OK callback or sends the
 * request directly, and the response prepares the fight systems and switches to the activity map.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using zenrelin;

public class MoneyActivityThirdWindow : WindowRoot
{
    /// <summary>
    /// Set to SendStartFightReq each time the window opens.
    /// </summary>
    private Action restartReq;

    public override void InitWindow(bool open = true, int state = 0)
    {
        //先初始化摄像机
        InitCamera(open, false, -1);
        base.InitWindow(open, state);
        if (open)
        {
            restartReq = SendStartFightReq;
            InitWindowDetail();
        }
    }

    /// <summary>
    /// Hides both roots that DelayShowWindow turns on.
    /// </summary>
    public override void CloseWindowDelayProcess()
    {
        SetActive(GetTrans("static_root"), false);
        SetActive(GetTrans("normal_root"), false);
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "bg_btn":
            case "btn_close":
                {
                    InitWindow(false);
                    break;
                }
            case "btn_fight":
                {
                    // The remaining attempt count; only a positive value allows a fight, and zero
                    // or less opens the error window.
                    int leftCount = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityFightTime();
                    if (leftCount > 0)
                    {

                        // When card selection applies, the start request is stored as the card
                        // window's static OK callback and sent only after the player confirms
                        // there. Gold opens that window with state 2 and experience with state 3;
                        // for any other type no window opens.
                        if (CCardSys.Instance.CheckCanSelectCard())
                        {
                            HandleCardSelectWindow.m_okBtnFunc = new HandleCardSelectWindow.CallBack(SendStartFightReq);
                            if (GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType()==ActivityType.Activity_Gold)
                            {
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 2);
                            }
                            else if (GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType() == ActivityType.Activity_Exp)
                            {
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 3);
                            }
                        }
                        else
                        {
                            SendStartFightReq();
                        }
                    }
                    else
                    {
                        // The error window reads these static strings, so they must be set before
                        // it is opened.
                        HandleErrorWindow.m_titleStr=TextData.GetText(400010);
                        HandleErrorWindow.m_contentStr=TextData.GetText(400222);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0);
                    }
                    break;
                }
        }
    }

    private void OnFalutCallBack(object param1 = null, object param2 = null)
    {

    }

    //开启界面协成
    private void InitWindowDetail()
    {
        StartCoroutine("DelayShowWindow");
    }

    /// <summary>
    /// static_root appears at once, while normal_root and its data follow about one frame later.
    /// </summary>
    IEnumerator DelayShowWindow()
    {
        SetActive(GetTrans("static_root"), true);
        yield return new WaitForSeconds(Time.deltaTime);
        SetActive(GetTrans("normal_root"), true);
        InitWindowPara();
    }

    /// <summary>
    /// Must run before setCommonPara and before any fight request, because both read m_activityInfo
    /// and m_activityType.
    /// </summary>
    private void InitWindowPara()
    {
        m_activityLevel = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityLevel();
        m_activityType = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
        m_activityInfo = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityItem((int)m_activityType, m_activityLevel);
        setCommonPara();
    }

    private void setCommonPara()
    {
        SetLabel(GetTrans("txt_title"), m_activityInfo.m_name);

        // 寻找表里对应的活动信息
        for (int i = 1; i <= 3; i++)
        {
            SetLabel(GetTrans(GetTrans("bg_left_item0" + i), "txt_info"), m_activityInfo.m_levelCondition[i - 1].information);
            ResItem tempItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_activityInfo.m_levelCondition[i - 1].id) as ResItem;
            SetSprite(GetTrans(GetTrans("bg_left_item0" + i), "ico_money"), tempItem.icon1);
            SetLabel(GetTrans(GetTrans("bg_left_item0" + i), "txt_num"), "×" + GetShowNumber(m_activityInfo.m_levelCondition[i - 1].num));
        }

        //目前只能是金币和经验
        string actityItemType = "";
        ResItem actityItem = null;
        // Each supported type picks a fixed reward item, its label text and the power-suppression
        // fight type. Any other type leaves the label empty and the icon unchanged.
        switch (m_activityType)
        {
            case ActivityType.Activity_Gold:
                {
                    actityItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(100000) as ResItem;
                    actityItemType = TextData.GetText(400223);
                    // Registers the level's recommended power against the player's current total
                    // attack power for this fight type.
                    GameRoot.GetGameSystem<CFightInfoSys>().setPowerSupressByFightType(FightType.TYPE_Activity_Money, m_activityInfo.m_CP, CombatValue.GetCurrentTotalAttackCombat());
                    break;
                }
            case ActivityType.Activity_Exp:
                {
                    actityItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(100040) as ResItem;
                    actityItemType = TextData.GetText(400224);
                    GameRoot.GetGameSystem<CFightInfoSys>().setPowerSupressByFightType(FightType.TYPE_Activity_Exp, m_activityInfo.m_CP, CombatValue.GetCurrentTotalAttackCombat());
                    break;
                }
        }
        SetLabel(GetTrans("txt_get_gold"), actityItemType);
        // Guards against an unsupported type or a reward item entry that was not found.
        if (actityItem!=null)
        {
            SetSprite(GetTrans(GetTrans("bg_frame"), "icon"), actityItem.icon);
        }
        // The batch total, energy cost, recommended power and current power are all shown from the
        // selected level's entry.
        SetLabel(GetTrans(GetTrans("txt_finish_pass"), "txt_num"), m_activityInfo.m_totalBatch);
        SetLabel(GetTrans(GetTrans("txt_power_consum"), "txt_num"), m_activityInfo.m_consume);
        SetLabel(GetTrans("txt_my_power"), TextData.GetText(3304));
        SetLabel(GetTrans("txt_introduce_power"), TextData.GetText(3303));
        SetLabel(GetTrans(GetTrans("txt_introduce_power"), "txt_num"), CFightInfoSys.Instance.GetCPStr(m_activityInfo.m_CP));
        SetLabel(GetTrans(GetTrans("txt_my_power"), "txt_num"), CombatValue.GetCurrentTotalAttackCombat());
    }

    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    #region 战斗相关

    /// <summary>
    /// Sends an activity start request whose mapID is the selected level's ID. All fight setup
    /// happens in the response callback, so nothing changes if the server does not answer.
    /// </summary>
    private void SendStartFightReq()
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        tortador.CSActivityStartReq startReq = new tortador.CSActivityStartReq();
        startReq.mapID = m_activityInfo.m_ID;
        body.activityStartReq =startReq;
        SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_ACTIVITY_START, body, delegate(tortador.SCPackage msg)
        {
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
            LoadingState.IsNeedStopBg = true;
            // The fight type is set from the window's type before the map is loaded.
            if (m_activityType == ActivityType.Activity_Gold)
            {
                GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Activity_Money);
            }
            else if (m_activityType == ActivityType.Activity_Exp)
            {
                GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Activity_Exp);
            }

            GameRoot.GetGameSystem<CFuBenSys>().savePlayerLevelBeforeFight();
            // The same random seed from the response goes to both the drop manager and the fight
            // info, so drops and the fight use one shared seed.
            GameRoot.GetGameSystem<DropItemsMgr>().setRandomSeed( msg.body.activityStartRsp.random);
            GameRoot.GetGameSystem<CFightInfoSys>().setHideMonsterList(msg.body.activityStartRsp.hideMonsters);
            GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
            GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
            GameRoot.GetGameSystem<CFightInfoSys>().setRandomSeed( msg.body.activityStartRsp.random);
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_nanzhengbeizhan_Ex);
            EventSys mEvents = GameRoot.GetGameSystem<EventSys>();

            if (mEvents != null)
            {
                // The map change is queued with the level's map name, while the level-begin event
                // is added immediately with the requested map ID.
                mEvents.AddEvent(EEventType.ChangeGameState, EGameStateType.GameState, m_activityInfo.m_mapName);
                // 战斗开始事件
                mEvents.AddEventNow(EEventType.LevelBegin, startReq.mapID, DataEyeSys.EnumLevelType.ELT_Activity);
            }
        }, null, true, false, true);
    }
    #endregion

    #region 单变量

    /// <summary>
    /// Defaults that InitWindowPara replaces with the selection each time the window opens.
    /// </summary>
    private int m_activityLevel = 1;
    private ActivityType m_activityType = ActivityType.Activity_Gold;
    private CMoneyActivitySys.CMoneyActivityItem m_activityInfo;
    #endregion
}
