/*
 * Confirms entry into the activity level chosen in the previous window and starts its fight. On
 * open, a coroutine shows the static part at once and the rest one frame-time later. It then reads
 * the selected type and level from CMoneyActivitySys and fills the remaining count, three clear
 * conditions and power figures. The fight button needs attempts left. It either opens the card
 * selection window with sendStartFightReq as that window's OK action, or calls sendStartFightReq
 * directly. The start response configures the fight and drop systems, closes this window and posts
 * the state change and level begin events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

//确定进入活动副本
public class ProtectGirlActivityThirdWindow : WindowRoot
{
    #region UI Styles
    
    #endregion

    #region UI Variables
    private System.Action restartReq;
    #endregion

    #region Data
    /// <summary>
    /// The 1-based level picked in the second window, refreshed on every open in InitWindowPara.
    /// </summary>
    private int m_activityLevel = 1;                      //当前选择的活动难度，1,2,3

    private ActivityType m_activityType;                 //活动类型
    /// <summary>
    /// Resolved in InitWindowPara before any label is set. setCommonPara and sendStartFightReq read
    /// its id, name, counts and conditions.
    /// </summary>
    private CMoneyActivitySys.CMoneyActivityItem m_activityInfo;     //选择的当前的活动信息
    #endregion

    //交互类型
    public override void InitWindow(bool open = true, int state = 0)
    {
        //初始化摄像机
        InitCamera(open, false);

        //调用父类进行初始化
        base.InitWindow(open, state);

        //判断开启or关闭
        if (open)
        {
            restartReq = sendStartFightReq;

            //初始化窗体界面
            InitWindowDetail();
        }
    }

    //关闭窗体窗体处理
    public override void CloseWindowDelayProcess()
    {
        // Hides both roots so the next open shows static_root first and normal_root only after the
        // delay.
        SetActive(GetTrans("static_root"), false);
        SetActive(GetTrans("normal_root"), false);
    }
    public override void ClearEventHandler()//加载前，清除所有事件
    {
        base.ClearEventHandler();
    }
    //创建窗体
    protected override void CreateWindow()
    {
        //调用父类进行初始化
        base.CreateWindow();
    }
    
    protected override void HandleWidgetClick(GameObject gb)
    {
        //将按钮缩小
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        string strName = gb.name;
        switch (strName)
        {
            case "bg_btn":
            case "btn_close":
                InitWindow(false);
                return;
            case "btn_fight":
                // With zero attempts or fewer, the error window is shown and no fight starts.
                int curActivityFightTime = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityFightTime();
                if (curActivityFightTime > 0)
                {
                    // When card selection is available, the fight starts from that window's OK
                    // button, which is set to sendStartFightReq here.
                    if (CCardSys.Instance.CheckCanSelectCard())
                    {
                        HandleCardSelectWindow.m_okBtnFunc = sendStartFightReq;
                        // Maps the activity type to the state passed to the card window; any type
                        // other than 3, 4, 5 or 7 keeps 4.
                        int tempLevelType = 4;
                        switch (m_activityInfo.m_type)
                        {
                            case 3:
                                tempLevelType = 4;//上古遗迹
                                break;
                            case 4:
                                tempLevelType = 8;//魔界神殿
                                break;
                            case 5:
                                tempLevelType = 9;//公会试炼
                                break;
                            case 7:
                                tempLevelType = 14;//神兵熔炉
                                break;
                            default:
                                break;
                        }
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, tempLevelType);
                    }
                    else
                    {
                        //直接开打
                        sendStartFightReq();
                    }
                }
                else
                {
                    // The error window reads these static strings when it opens, so they are set
                    // before SetWindowStatus.
                    HandleErrorWindow.m_titleStr = TextData.GetText(TEXT.ARENA_125);
                    HandleErrorWindow.m_contentStr = TextData.GetText(TEXT.BEAUTYACTIVITY_THIRD_2);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window);
                }
                break;
        }
    }

    private void OnFalutCallBack(object param1 = null, object param2 = null)
    { }

    //普通初始化
    void InitWindowDetail()
    {
        StartCoroutine("DelayShowWindow");
    }

    IEnumerator DelayShowWindow()
    {
        // static_root appears at once; normal_root and the data follow after one frame-time.
        SetActive(GetTrans("static_root"), true);
        yield return new WaitForSeconds(Time.deltaTime);
        SetActive(GetTrans("normal_root"), true);
        InitWindowPara();
    }

    void InitWindowPara()
    {
        // Reads the level and type stored by the second window, then fetches the matching entry
        // that setCommonPara depends on.
        m_activityLevel = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityLevel();
        m_activityType = (ActivityType)GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
        m_activityInfo = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityItem((int)m_activityType, m_activityLevel);

        setCommonPara();
    }
    void setCommonPara()
    {
        //剩余次数---总次数减去挑战次数
        int curDayActivityTime = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityFightTime();
        SetLabel(GetTrans("txt_remain_time"), TextData.GetText(TEXT.REMAIN_TIMES) + curDayActivityTime + "/" + m_activityInfo.m_totalTime);

        //标题名字
        SetLabel(GetTrans("txt_title"), m_activityInfo.m_name);

        //左侧通关条件
        for (int i = 1; i <= 3; i++)
        {
            //描述--展示的文字
            SetLabel(GetTrans(GetTrans("bg_left_item0" + i), "txt_info"), m_activityInfo.m_levelCondition[i - 1].information);
            // The loop reads conditions 0 to 2, so the entry needs at least three conditions; each
            // one fills the bg_left_item01 to 03 nodes.
            ResItem conditionItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_activityInfo.m_levelCondition[i - 1].id);

            //图标
            Transform grid_icon = GetTrans(GetTrans("bg_left_item0" + i), "ico_money");
            SetSprite(grid_icon, conditionItem.icon1);

            //文字--"×数量"
            SetLabel(GetTrans(GetTrans("bg_left_item0" + i), "txt_num"), "×" + (m_activityInfo.m_levelCondition[i - 1].num));

            //边框
            if (!GameRoot.GetGameSystem<CFuBenSys>().m_noShowFrameItemIdList.Contains(conditionItem.ID))
            {
                // Items listed in m_noShowFrameItemIdList are shown without a quality frame.
                SetActive(GetTrans(grid_icon, "frame"), true);
                SetItemQulity(GetTrans(grid_icon, "frame"), conditionItem);
            }
            else
            {
                SetActive(GetTrans(grid_icon, "frame"), false);
            }
        }

        SetLabel(GetTrans("txt_get_gold"), TextData.GetText(TEXT.SHOP));

        //未开放活动--已置隐藏
        SetActive(GetTrans("txt_finish_pass"), false);

        //右侧  隐藏
        //动态加载Res中的活动表
        Activity activityConfig = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(m_activityInfo.m_ID);
        //物品表动态加载--右部最后一个count数量
        ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>((int)(activityConfig.item[activityConfig.item.Count - 1].id));

        //战力
        GameRoot.GetGameSystem<CFightInfoSys>().setPowerSupressByFightType(FightType.TYPE_Activity_Protect_Girl, m_activityInfo.m_CP, CombatValue.GetCurrentTotalAttackCombat());

        //通关次数--通关次数为活动里面设置的次数，活动关卡不会再新开通
        SetLabel(GetTrans(GetTrans("txt_finish_pass"), "txt_num"), m_activityInfo.m_totalBatch);
        //挑战消耗
        SetLabel(GetTrans(GetTrans("txt_power_consum"), "txt_num"), m_activityInfo.m_consume);     //根据表格取值

        //自己当前总战力
        SetLabel(GetTrans(GetTrans("txt_my_power"), "txt_num"), CombatValue.GetCurrentTotalAttackCombat());
        //活动建议战力
        SetLabel(GetTrans(GetTrans("txt_introduce_power"), "txt_num"), CFightInfoSys.Instance.GetCPStr(m_activityInfo.m_CP));

        //含义设定--一个写死的文字
        SetLabel(GetTrans("txt_my_power"), TextData.GetText(TEXT.BEURTI_STRING_70));
        // The txt_num children above hold the values; these two calls set the parents' own fixed
        // captions.
        SetLabel(GetTrans("txt_introduce_power"), TextData.GetText(TEXT.BEURTI_STRING_69));
    }

    //释放滑动管理对象
    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Called both directly and as the card window's OK action, so it relies only on m_activityInfo
    /// and m_activityType set at open.
    /// </summary>
    private void sendStartFightReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSActivityStartReq startReq = new CSActivityStartReq();
        // The request carries only the activity entry's id as the map id.
        startReq.mapID = m_activityInfo.m_ID;
        body.activityStartReq = startReq;

        // The callback runs on the start response and switches the game into the fight.
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_ACTIVITY_START, body, (SCPackage msg) =>
        {
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
            //存储当前进入战斗时的玩家等级
            GameRoot.GetGameSystem<CFuBenSys>().savePlayerLevelBeforeFight();

            //根据不同的活动类型进入不同的战斗场景
            if (m_activityType == ActivityType.Activity_Equip)
            {
                //装备副本
                GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Activity_Equip);
            }
            else
            {
                //女神副本
                GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Activity_Protect_Girl);
            }

            // The same server random value seeds both the drops here and the fight info below.
            GameRoot.GetGameSystem<DropItemsMgr>().setRandomSeed(msg.body.activityStartRsp.random);

            // The fight state is reset here, after the hidden monster list from the response is
            // applied.
            GameRoot.GetGameSystem<CFightInfoSys>().setHideMonsterList(msg.body.activityStartRsp.hideMonsters);
            GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
            GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
            GameRoot.GetGameSystem<CFightInfoSys>().setRandomSeed(msg.body.activityStartRsp.random);
            // DataEye（进入女神副本）
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_jiumei_Ex);

            //关闭当前窗口
            InitWindow(false);

            // Events are posted only when the event system exists. The level begin event reuses
            // the map id from the request built above.
            EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
            if (eventSys != null)
            {
                //数据监控--离开当前界面，进入下一个界面
                eventSys.AddEvent(EEventType.ChangeGameState, EGameStateType.GameState, m_activityInfo.m_mapName);
                eventSys.AddEventNow(EEventType.LevelBegin, startReq.mapID, DataEyeSys.EnumLevelType.ELT_Activity);
            }
        }, null, true, false, true);
    }
}
