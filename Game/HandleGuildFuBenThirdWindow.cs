/*
 * Shows one stage of a guild city challenge: its title, description, rewards and progress, plus an
 * inspiration bonus the player can raise at most twice before fighting. Opening reads the touched
 * city and selected stage from GuildSys, loads the level records and the buff constants, draws
 * everything, then draws the zero-click bonus state. ClickNum is the shared state: each btn_inc
 * click that passes the item-count check raises it, changedata redraws from it, and the fight path
 * turns it into a bonus ratio for GuildSys and into the inspiredTimes of the start request. The
 * fight path checks cooldown, then remaining attempts, may show card selection first, and on the
 * server reply switches into the battle state.
 */
using UnityEngine;
using tortador;
using zenrelin;


/// <summary>
/// ///公会玩法城市挑战三级界面
/// </summary>
public class HandleGuildFuBenThirdWindow : WindowRoot
{
    private int m_curCity = 1;
    private int m_curStage = 1;
    /// <summary>
    /// Level for the current city and stage; it supplies the title, texts, rewards, progress and
    /// game type drawn here.
    /// </summary>
    private GuildSys.CGuildFuBenLevel m_cityLevelInfor;
    /// <summary>
    /// Stage 3 level of the same city, read only for its finish reward list, which is indexed by
    /// the current stage.
    /// </summary>
    private GuildSys.CGuildFuBenLevel m_cityLevelThirdIntem;

    /// <summary>
    /// Bonus shown on the left before any inspiration click, used by changedata case 0.
    /// </summary>
    private int m_buff0_addRatio;
    private int m_buff1_addRatio;
    private int m_buff2_addRatio;

    private int m_buff1_diamon;
    private int m_buff2_diamon;
    /// <summary>
    /// Inspiration purchases made during this opening, from 0 to 2; reset on each open, and
    /// changedata disables the button at 2 so it cannot go higher.
    /// </summary>
    private int ClickNum;
    private int PercentValueLeft;               //左激活表现
    private int PercentValueRight;              //右激活表现
    private int NeedDiamondNum;                 //加成寻求钻石的数量（调用第二个excel表）

    private int CanFightTime;
    /// <summary>
    /// Collider of btn_inc; changedata turns it off at two clicks and back on at zero clicks.
    /// </summary>
    private BoxCollider box;

    /// <summary>
    /// 初始化界面显示
    /// </summary>
    /// <param name="open">窗口状态:true,打开窗口,false,关闭窗口</param>
    /// <param name="state">窗口打开状态 0,正常打开,1,恢复打开 </param>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            // Closing skips the refresh, so the fields keep the last opening's values until the
            // window is opened again.
            InitWindowDetail(state);
        }

    }

    /// <summary>
    /// 创建窗口
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    /// <summary>
    /// 初始化窗口
    /// </summary>
    private void InitWindowDetail(int state)
    {

        // The collider must be fetched before initWindowPara, because changedata(0) enables it;
        // ClickNum is reset so every opening starts without inspiration.
        box = GetTrans("btn_inc").GetComponent<BoxCollider>();
        ClickNum = 0;


        //获取界面显示信息
        GetWindowInfo();

        //初始化窗口显示参数
        initWindowPara();

    }

    /// <summary>
    /// 窗口信息获取
    /// </summary>
    private void GetWindowInfo()
    {
        // City and stage must be read first, since both level lookups below depend on them.
        m_curStage = GameRoot.GetGameSystem<GuildSys>().getSelectStage();
        m_curCity = GameRoot.GetGameSystem<GuildSys>().getMainWindowTouchedCityIndex();
        m_cityLevelInfor = GameRoot.GetGameSystem<GuildSys>().getLevelByCityAndStage(m_curCity, m_curStage);
        m_cityLevelThirdIntem = GameRoot.GetGameSystem<GuildSys>().getLevelByCityAndStage(m_curCity, 3);
        // The two bonus ratios and two costs come from ConstantsData as numbers and are truncated
        // to int.
        m_buff1_addRatio = (int)ConstantsData.GetValue(220007);
        m_buff2_addRatio = (int)ConstantsData.GetValue(220008);
        m_buff1_diamon = (int)ConstantsData.GetValue(220035);
        m_buff2_diamon = (int)ConstantsData.GetValue(220036);


    }
    /// <summary>
    /// 初始化窗口显示参数
    /// </summary>
    private void initWindowPara()
    {

        // All of these read m_cityLevelInfor, so GetWindowInfo must run before them; changedata(0)
        // draws the starting bonus, preview and cost.
        ShowTitleInfo();
        ShowObtainItem();
        ShowLevelProgress();
        changedata(0);

    }


    /// <summary>
    ///  显示题头信息
    /// </summary>
    private void ShowTitleInfo()
    {
        //标题+头像
        SetLabel(GetTrans(GetTrans("title"), "txt_title"), GameRoot.GetGameSystem<GuildSys>().getWindowTitleByStage(m_cityLevelInfor.m_gameType));
        SetSprite(GetTrans("city_ico"), m_cityLevelInfor.m_icon);

        //描述信息
        SetLabel(GetTrans("txt_explainldetail1"), TextData.GetText(m_cityLevelInfor.m_attackTextID) + "\n" + TextData.GetText(m_cityLevelInfor.m_needTextID));

        // Adds the left-hand level title, worded by game type.
        SetLevelTitle(m_cityLevelInfor.m_gameType);
    }

    /// <summary>
    /// 显示第二级得物品
    /// </summary>
    private void ShowObtainItem()
    {
        // All four regular slots are hidden first so a level with fewer rewards shows no leftover
        // icons; for example, two rewards leaves only drop0 and drop1 visible.
        for (int i = 0; i < 4; i++)
        {
            SetActive(GetTrans("drop" + i), false);
        }


        for (int i = 0; i < m_cityLevelInfor.m_stageRewardList.Count; i++)
        {
            SetActive(GetTrans("drop" + i), true);
            Transform t = GetTrans("drop" + i);
            // Each reward id is looked up in ResItemsList to get the icon and the quality frame
            // for its slot.
            ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_cityLevelInfor.m_stageRewardList[i].id);
            SetSprite(GetTrans(t, "drop_icon"), resItem.icon);

            SetItemQulity(GetTrans(t, "icon_frame"), resItem);
            InitToolShowItem(t, resItem);
        }

        //这里显示的是是四个点都完成后显示的内容
        ResItem resItem2 = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_cityLevelThirdIntem.m_finishRewardList[m_curStage - 1].id);
        // drop4 shows the finish reward from the stage 3 level at index stage minus one: stage 1
        // reads entry 0 and stage 3 reads entry 2.
        SetSprite(GetTrans(GetTrans("drop4"), "drop_icon"), resItem2.icon);
        SetItemQulity(GetTrans(GetTrans("drop4"), "icon_frame"), resItem2);
        InitToolShowItem(GetTrans("drop4"), resItem2);
    }

    /// <summary>
    /// 显示通关进度
    /// </summary>
    private void ShowLevelProgress()
    {
        SetLabel(GetTrans("txt_percent"), m_cityLevelInfor.m_curFinishPercent.ToString() + "%");
        // The finish percent is shown both as text and as a slider fraction; for example, 45 gives
        // "45%" and 0.45.
        SetSlider(GetTrans("progress"), m_cityLevelInfor.m_curFinishPercent / 100f);
    }


    private void SetLevelTitle(int gameType)
    {
        // Types 1 and 2 insert only the level name into their text; type 3 also looks up the boss
        // in ResMonsterList and inserts its name; any other type leaves the label as it was.
        switch (gameType)
        {
            case 1:
                SetLabel(GetTrans(GetTrans("label"), "label_left1"), TextData.GetText(100447, m_cityLevelInfor.m_name));
                break;
            case 2:
                SetLabel(GetTrans(GetTrans("label"), "label_left1"), TextData.GetText(100448, m_cityLevelInfor.m_name));
                break;
            case 3:
                //获取Boss的名字
                ResMonster resMonster = (ResMonster)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(m_cityLevelInfor.m_BossID);
                string boss_name = resMonster.name;
                SetLabel(GetTrans(GetTrans("label"), "label_left1"), TextData.GetText(100449, m_cityLevelInfor.m_name, boss_name));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="gb"></param>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick rejects are dropped before the base handler or any button
        // logic runs.
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "btn_close":
            case "bg_ground":
                {
                    InitWindow(false);
                }
                break;
            case "btn_destroyrank":
                {
                    // Opens the rank window and passes the current stage as its open state.
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_rank_ui_window, true, m_curStage);
                }
                break;
            case "btn_fight":
                {
                    HandleFightBtnClick();
                }
                break;
            case "btn_inc":
                {
                    btn_changestate();
                }
                break;
            default:
                break;
        }
    }

    private void btn_changestate()
    {
        // ClickNum rises only when the check passes; otherwise an error window opens with text
        // 400162 and the count stays the same.
        bool IsCanBuy = JudgeCanBuyGuwu();
        if (IsCanBuy == true)
        {
            ClickNum++;
            changedata(ClickNum);
        }
        else
        {
            //提示物品不够
            HandleErrorWindow.m_contentStr = TextData.GetText(400162);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
        }

    }


    private bool JudgeCanBuyGuwu()                                  //判断是否可以进行购买鼓舞的操作
    {
        long value = PackSys.CreateInstance().GetItemByID(100030).num;
        // The required count of item 100030 grows by 30 per purchase already made: 20 for the
        // first click and 50 for the second.
        if (value >= 20 + ClickNum * 30)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Each case sets the cost, the current bonus (left) and the next bonus (right) from the click
    /// count. With buff1 = 10 and buff2 = 15, zero clicks shows +0% (+10%), one click +10% (+25%),
    /// and two clicks +25% with the preview hidden.
    /// </summary>
    private void changedata(int Number)                             //根据点击次数对数据进行
    {
        if (Number == 2)
        {
            NeedDiamondNum = m_buff1_diamon + m_buff2_diamon;
            PercentValueLeft = m_buff2_addRatio + m_buff1_addRatio;
            SetActive(GetTrans("diamond"), false);
            SetActive(GetTrans("txt_guwu1"), false);
            // At two clicks the cost and the next-step preview are hidden and the button is
            // grayed, because no further purchase is possible.
            SetGray(GetTrans("btn_inc"), true, false);

            //设置按钮为不可点击状态
            box.enabled = false;
        }
        else if (Number == 1)
        {
            NeedDiamondNum = m_buff1_diamon + m_buff2_diamon;
            PercentValueLeft = m_buff1_addRatio;
            PercentValueRight = m_buff2_addRatio + m_buff1_addRatio;
        }
        else if (Number == 0)
        {
            NeedDiamondNum = m_buff1_diamon + 0;
            PercentValueLeft = m_buff0_addRatio;
            PercentValueRight = m_buff1_addRatio;
            SetActive(GetTrans("diamond"), true);
            SetActive(GetTrans("txt_guwu1"), true);
            SetGray(GetTrans("btn_inc"), false, false);

            //设置按钮为可点击状态
            box.enabled = true;
        }
        // The labels are redrawn for any Number; values other than 0 to 2 leave the fields as they
        // were.
        guwuInfo(m_cityLevelInfor.m_gameType, PercentValueLeft, PercentValueRight, NeedDiamondNum);
    }

    private void guwuInfo(int state, int Number1, int Number2, int Number3)
    {
        // Game types 1, 2 and 3 print one, two or three bonus lines, each repeating the same
        // current and next percent; any other type writes nothing. Number3 is the cost shown
        // beside the diamond icon.
        switch (state)
        {
            case 1:
                SetLabel(GetTrans("txt_guwu0"), "[370f03]" + TextData.GetText(1102) + "+" + Number1 + "%" + "\n");
                SetLabel(GetTrans("txt_guwu1"), "[0b7200]" + "(+" + Number2 + "%" + ")");
                SetLabel(GetTrans(GetTrans("diamond"), "txt_num"), "[711500]" + Number3);
                break;
            case 2:
                SetLabel(GetTrans("txt_guwu0"), "[370f03]" + TextData.GetText(1099) + "+" + Number1 + "%" + "\n" + TextData.GetText(1063) + "+" + Number1 + "%");
                SetLabel(GetTrans("txt_guwu1"), "[0b7200]" + "(+" + Number2 + "%" + ")\n(" + "+" + Number2 + "%" + ")");
                SetLabel(GetTrans(GetTrans("diamond"), "txt_num"), "[711500]" + Number3);
                break;
            case 3:
                SetLabel(GetTrans("txt_guwu0"), "[370f03]" + TextData.GetText(1102) + "+" + Number1 + "%" + "\n" + TextData.GetText(1099) + "+" + Number1 + "%" + "\n" + TextData.GetText(1063) + "+" + Number1 + "%");
                SetLabel(GetTrans("txt_guwu1"), "[0b7200]" + "(+" + Number2 + "%" + ")\n(" + "+" + Number2 + "%" + ")\n(" + "+" + Number2 + "%" + ")");
                SetLabel(GetTrans(GetTrans("diamond"), "txt_num"), "[711500]" + Number3);
                break;

        }

    }

    /// <summary>
    /// 处理战斗按钮点击事件
    /// </summary>
    private void HandleFightBtnClick()
    {
        // The cooldown is checked before the attempt count, so a level in cooldown opens the tips
        // window even when no attempts remain.
        GameRoot.GetGameSystem<GuildSys>().CheckLevelIsNeedCDTime(m_cityLevelInfor.m_ID);

        CanFightTime = GameRoot.GetGameSystem<GuildSys>().getTodayFightTime();
        if (GameRoot.GetGameSystem<GuildSys>().CheckLevelInCD(m_cityLevelInfor.m_ID))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_tips_ui_window, true);
            return;
        }
        // Zero or negative remaining attempts shows error text 100385 and stops here.
        if (CanFightTime <= 0)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(100385);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
            return;
        }
        HandleStartGame();
    }


    /// <summary>
    /// 设置鼓舞加成后开始公会副本战斗
    /// </summary>
    private void HandleStartGame()
    {
        // Maps ClickNum to the same bonus shown on the left after that click: 0 gives 0, 1 gives
        // buff1, and 2 gives buff1 + buff2.
        int add_Ratio = 0;                                      //变量表示加成的多少
        if (ClickNum == 1)
        {
            add_Ratio = m_buff1_addRatio;
        }
        else if (ClickNum == 2)
        {
            add_Ratio = m_buff2_addRatio + m_buff1_addRatio;
        }
        // The ratio is stored in GuildSys before card selection, so it is already set whichever
        // path sends the request.
        GameRoot.GetGameSystem<GuildSys>().setBuffAddRatio(add_Ratio);
        // If cards can be chosen, the start request waits for the card window's OK callback;
        // otherwise it is sent at once.
        if (CCardSys.Instance.CheckCanSelectCard())
        {
            HandleCardSelectWindow.m_okBtnFunc = sendStartFightReq;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, (int)SYS_TIPS.TIP_GuildAct);
        }
        else
            sendStartFightReq();
    }
    private void sendStartFightReq()
    {
        CSPackageBody package = new CSPackageBody();
        CSGuildPworldStartReq guildPworldStartReq = new CSGuildPworldStartReq();
        // mapID comes from GuildSys's current fight level, not from m_cityLevelInfor;
        // inspiredTimes is ClickNum as it stands when the request is sent.
        GuildSys.CGuildFuBenLevel curlevelInfo = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
        guildPworldStartReq.mapID = curlevelInfo.m_ID;
        guildPworldStartReq.inspiredTimes = ClickNum;
        package.guildPworldStartReq = guildPworldStartReq;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_START, package,
            (SCPackage msg) =>
            {
                // Earlier fight results are cleared before the fight type and seed for this run
                // are set.
                GameRoot.GetGameSystem<CFightInfoSys>().ReSetGuildFuBenFinishPara();
                GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
                GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
                //设置副本类型为公会副本，用于战斗结算显示
                GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Guild_FuBen);

                //保存随机种子
                GameRoot.GetGameSystem<CFightInfoSys>().setRandomSeed(msg.body.guildPworldStartRsp.random);

                // The drop manager gets the same server random value as the fight info.
                GameRoot.GetGameSystem<DropItemsMgr>().setRandomSeed(msg.body.guildPworldStartRsp.random);
                GameRoot.GetGameSystem<GuildSys>().saveLastAttackLevelFinishPercent();
                //进入副本前播放界面音效
                SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
                LoadingState.IsNeedStopBg = true;
                EventSys es = GameRoot.GetGameSystem<EventSys>();     //这里不需要进行服务器通信，仅仅只需要对界面进行转换就可以了
                if (es != null)
                {
                    // The state change uses this window's level map name and is skipped when no
                    // EventSys exists.
                    es.AddEvent(EEventType.ChangeGameState, EGameStateType.GameState, m_cityLevelInfor.m_mapName);
                }

                //数据眼统计
                DataEyeSys.Instance.DataEyeBranchLineComplete(curlevelInfo.m_stage);
            }
        );
    }


}
