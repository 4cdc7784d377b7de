/*
 * Runs the end-of-level result window. After a fight it reads the stored fight account and picks a
 * victory, defeat or yunbiaoNode reward layout, then animates stars, gold, experience and dropped
 * items. InitWindowDetail is the entry point. HandleFinishFightAccount takes the server reply and
 * passes it through onReqFubenFinishSuc or onReqActivityFinishSuc to ShowVictory or ShowFail.
 * Activity replies are first converted into the SCPworldFinishRsp shape, so both fight kinds share
 * one display path. Victory stages its steps with timed Invoke calls and coroutines, and Update
 * then rolls the counters once m_isPlayAnimation is set; the button handler covers give-up,
 * revive, retry and exit.
 */
#region Using Directives

using tortador;
using zenrelin;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#endregion

/// <summary>
/// Shared fields are not reset in one place. InitWindowDetail clears the animation flags,
/// HandleFinishFightAccount resets multTime and m_vipAddItems, and ShowVictory or ShowFail zero the
/// gold counter before SaveDropData adds to it.
/// </summary>
public class HandleLevelEndWindow : WindowRoot
{

    /// <summary>
    /// Chooses the result layout. Update does nothing while this is defeat_window, and SaveDropData
    /// uses it to pick the drop root and how many drop slots it fills.
    /// </summary>
    public enum LevelEndWindowType
    {
        victory_window,
        defeat_window
    }

    /// <summary>
    /// Chooses where star-condition data comes from. Fuben reads CFuBenSys level data and tests the
    /// curr flag for completion; Activity reads the CMoneyActivitySys item and tests the status
    /// flag.
    /// </summary>
    public enum LevelEndWindowFightType
    {
        Fuben,
        Activity,
    }

    /// <summary>
    /// Starts as defeat_window, so Update stays idle until ShowVictory switches it to
    /// victory_window.
    /// </summary>
    private LevelEndWindowType m_windowType = LevelEndWindowType.defeat_window;

    private LevelEndWindowFightType m_fType = LevelEndWindowFightType.Fuben;

    /// <summary>
    /// Length in seconds of the gold and experience roll. Update computes ratio = elapsed /
    /// m_animatorTime and caps it at 1, so with 1.0 the counters reach their totals after one
    /// second.
    /// </summary>
    private float m_animatorTime = 1.0f;  //get value from table

    /// <summary>
    /// One flag per star. ShowStars clears its flag so SetLevelScore can reveal each star at most
    /// once.
    /// </summary>
    private bool[] m_showStarFlag = new bool[] { true, true, true };

    /// <summary>
    /// Merged item drops with gold and experience removed, built by SaveDropData and sorted by
    /// quality. Entry i is shown in UI slot "drop" + (i + 1) and pairs with m_levelDropListAdd[i].
    /// </summary>
    private List<CSItem> m_levelDropitemList = new List<CSItem>();

    /// <summary>
    /// Markup prefix put in front of condition texts and reward counts that are not yet marked
    /// complete. showConditionFinishAction switches a condition to the "[00FF00]" prefix once it is
    /// met.
    /// </summary>
    string conditionColorStr = "[f6b202]";

    Vector2 m_infoScrollViewScale = new Vector2(72, 72);

    /// <summary>
    /// Kept by ShowVictory so the Invoke-delayed steps (showConditionFinishAction, showThreeAction)
    /// read the same reply seconds later.
    /// </summary>
    SCPworldFinishRsp m_recVictoryMsg;

    List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    List<CScrollConstruct> m_cscList_fail = new List<CScrollConstruct>();

    /// <summary>
    /// Reward multiplier read from the Lua "ActivityData" system in HandleFinishFightAccount.
    /// showThreeAction shows the seal with "x" + multTime only when the value is above 1.
    /// </summary>
    private int multTime = 1;
    /// <summary>
    /// Item ids that ShowYunbiaoBox maps, in order, to yun_reward_item1..3. The same ids make up
    /// the zero-count placeholder award when the server award is empty.
    /// </summary>
    private int[] m_showItemId = new int[] { 100000,100100,100260};

    /// <summary>
    /// Set only by CastToFightFinishData, so it stays null for Fuben fights.
    /// HandleFinishFightAccount clears it at the start, and SaveVipAddData treats null as no VIP
    /// bonus.
    /// </summary>
    List<CSItem> m_vipAddItems;//from server

    /// <summary>
    /// Zero means the roll has not started. Update stores the current game time here on its first
    /// animated frame and measures the roll from it.
    /// </summary>
    private float m_startTime;
    private float m_levelUsedTime;
    private int m_levelGainExp;
    private int m_levelGainGold;
    private int m_levelScore;
    private float m_levelCurrentHp;
    private bool m_isPlayAnimation;
    private GameObject m_saoDangResultItem;
    private int showCustomResultIndex;
    private TortaDorScollView m_scrollView;
    private TortaDorScollView m_scrollView_fail;
    /// <summary>
    /// Read from constant 70005 in CreateWindow. When the pre-fight level is at or above it, the
    /// experience row shows exp * ratioExpToGold with a money icon instead of a level slider.
    /// </summary>
    private int playerLevelLimit;
    private int ratioExpToGold;
    /// <summary>
    /// Number of star conditions met, counted in showVictoryFirstAction. It sets how many star
    /// nodes showVictoryStarAction reveals and the last part of the string sent by
    /// TapjoyEventHandle.
    /// </summary>
    private int m_starNum;
    /// <summary>
    /// VIP bonus totals summed by SaveVipAddData from m_vipAddItems. Update adds them on top of the
    /// base totals during the second roll.
    /// </summary>
    private int m_vipExpAdd;
    private int m_vipGoldAdd;
    /// <summary>
    /// Makes ShowVipAddAcition run only on the first frame where the main roll has reached ratio 1.
    /// Later frames run the VIP roll instead.
    /// </summary>
    private bool m_bShouldVipNumRollBegin;
    /// <summary>
    /// Snapshot taken from CFuBenSys before the account is shown. Update moves the level up and
    /// carries leftover experience as the bar crosses level boundaries.
    /// </summary>
    private int m_playerLevelBeforeEnd;
    /// <summary>
    /// Experience needed to finish the level in m_playerLevelBeforeEnd. After each level-up Update
    /// reloads it from the ResPlayerList entry for the new level.
    /// </summary>
    private int m_playerUpdateExpBeforeEnd;
    /// <summary>
    /// Experience already held inside the current level before the fight. It can go negative after
    /// a level-up, when Update subtracts the previous level's requirement.
    /// </summary>
    private int m_playerLevelExpBefore;
    private FightType fightType;
    /// <summary>
    /// Item rewards from met star conditions, keyed by item id with summed counts. SaveDropData
    /// merges it into m_levelDropitemList, so it must be filled before that call.
    /// </summary>
    private Dictionary<int, int> m_starDropDic = new Dictionary<int, int>();
    /// <summary>
    /// Parallel to m_levelDropitemList: entry i holds the VIP extra count for drop i. Update adds
    /// it to the drop label during the VIP roll.
    /// </summary>
    private List<int> m_levelDropListAdd = new List<int>();
    /// <summary>
    /// float.MaxValue makes innerRatio in Update negative, so the VIP roll returns early until
    /// doVipAddNumRoll stores a real start time.
    /// </summary>
    private float m_vipRollBeginTime = float.MaxValue;
    /// <summary>
    /// The VIP roll lasts this many seconds. A 0.5 s duration with 0.25 s elapsed gives innerRatio
    /// 0.5.
    /// </summary>
    private float m_vipRollDruation = 0.5f;

    /// <summary>
    /// Detail setup runs only when opening. Closing passes through to InitCamera and the base
    /// class, and the chosen layout stays as it was.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
            InitWindowDetail(state);
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

	/// <summary>
	/// One-time setup: localised button captions, two event handlers registered on EventSys, and
	/// two constants cached for Update.
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();
        m_eventSystem = GameRoot.GetGameSystem<EventSys>();
        this.SetLabel(GetTrans(GetTrans("Again_btn"), "label"), TextData.GetText(EnumText.ET_LevelEndAgain));
        this.SetLabel(GetTrans(GetTrans("Exit_btn"), "label"), TextData.GetText(EnumText.ET_LevelEndBackMain));
        this.SetLabel(GetTrans(GetTrans("GiveUp_btn"), "label"), TextData.GetText(EnumText.ET_LevelEndGiveUp));
        this.SetLabel(GetTrans(GetTrans("Resurrection_btn"), "label"), TextData.GetText(EnumText.ET_LevelEndRes));

        // When the LevelAgain event carries false, re-enables the Exit and Again buttons that
        // sendRestartFightReq disabled. p1 must be a boxed bool or the cast throws.
        EventSys.Instance.AddHander(EEventType.LevelAgain, (id, p1, p2) =>
        {
            if (!(bool)p1)
            {
                SetClickable(GetTrans("Exit_btn"), true);
                SetGray(GetTrans("Exit_btn"), false);
                SetClickable(GetTrans("Again_btn"), true);
                SetGray(GetTrans("Again_btn"), false);
            }
        });

        // Input events are ignored while the window is closed, and only non-null OperateItem
        // values reach HandleInputController.
        EventSys.Instance.AddHander(EEventType.InputController, (id, p1, p2) =>
        {
            if (m_open)
            {
                InputControllerSys.OperateItem oi = (InputControllerSys.OperateItem)p1;
                if (oi != null)
                {
                    this.HandleInputController(oi);
                }
            }
        });

        // Both values are cast to int, so any fraction in the constant table is dropped.
        playerLevelLimit = (int)ConstantsData.GetValue(70005);
        ratioExpToGold = (int)ConstantsData.GetValue(800765);
    }

    /// <summary>
    /// state picks one of three layouts. 10086 and 1 show fixed variants of the victory window
    /// built on yunbiaoNode and return early. Any other value resets the animation state and runs
    /// the normal end-of-fight account.
    /// </summary>
    void InitWindowDetail(int state)
    {
        SetActive(GetTrans("seal"), false);
        // The 10086 path hides the normal reward rows and drops; all of its content comes from
        // ShowYunbiaoBox.
        if (state == 10086)
        {
            SetActive(GetTrans("victory_window"), true);
            SetActive(GetTrans("defeat_window"), false);
            SetActive(GetTrans("reward"), false);
            SetActive(GetTrans("btn_below"), false);
            SetActive(GetTrans("yunbiaoNode"), true);
            SetActive(GetTrans("fx_ui_shengli_01"), false);
            SetLabel(GetTrans("yunbiao_title"), TextData.GetText(100968));
            SetActive(GetTrans("drop_root"), false);
            SetActive(GetTrans("winLabel"), false);
            ShowYunbiaoBox();
            return;
        }
        else if (state == 1)
        {
            SetActive(GetTrans("victory_window"), true);
            SetActive(GetTrans("defeat_window"), false);
            SetActive(GetTrans("reward"), false);
            SetActive(GetTrans("btn_below"), false);
            SetActive(GetTrans("yunbiaoNode"), true);
            SetActive(GetTrans(GetTrans("yunbiaoNode"), "drop1"), false);
            SetActive(GetTrans(GetTrans("yunbiaoNode"), "yunbiao_reward"), false);
            SetActive(GetTrans("fx_ui_shengli_01"), false);
            SetActive(GetTrans("drop_root"), false);
            SetActive(GetTrans("winLabel"), true);
           SetLabel(GetTrans("winLabel"), TextData.GetText(173005, CSoloPvpSys.Instance.m_curInviteName));
            
            return;
        }
        else
        {
            // victory_window is turned on here and off again below. The final visibility is set
            // later by ShowVictory or ShowFail.
            SetActive(GetTrans("victory_window"), true);
            SetActive(GetTrans("reward"), true);
            SetActive(GetTrans("btn_below"), true);
            SetActive(GetTrans("yunbiaoNode"), false);
            SetActive(GetTrans("drop_root"), true);

            // Clears the roll flags so Update does not replay numbers from an earlier opening
            // before showThreeAction sets m_isPlayAnimation again.
            m_isPlayAnimation = false;
            m_vipRollBeginTime = float.MaxValue;
            m_bShouldVipNumRollBegin = false;
            SetActive(GetTrans("victory_window"), false);
            SetActive(GetTrans("defeat_window"), false);
            SetActive(GetTrans("VIP_root"), false);
            // Hides the three star-reward slots; showConditionFinishAction reveals the ones whose
            // condition has status 1.
            for (int i = 1; i <= 3; ++i)
            {
                SetActive(GetTrans("reward_item" + i), false);
            }
            // Zero makes Update take a fresh start time when the roll begins.
            m_startTime = 0;

            // Team dungeons go straight to the defeat layout without a server reply, so gold,
            // experience and drops stay hidden.
            if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            {
                ShowFail();
            }
            else
            {
                HandleFinishFightAccount();
            }
            // Runs after HandleFinishFightAccount so it sees the fightType that method stored.
            SetDataEye();
        }
    }

    /// <summary>
    /// Sends one join event per activity kind. Protect_Girl fights are split by the selected
    /// activity type, and any other fight type sends nothing.
    /// </summary>
    private void SetDataEye()
    {
        if (fightType == FightType.TYPE_Activity_Protect_Girl)
        {
            ActivityType actType = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
            if (actType == ActivityType.Activity_ProectGirlOne)
            {
                DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ProtectDaQiao);
            }
            else if (actType == ActivityType.Activity_ProectGirlTwo)
            {
                DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ProtectDiaoChan);
            }
            else if (actType == ActivityType.Activity_ProectGirlThree)
            {
                DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ProtectZhenJi);
            }
        }
        else if (fightType == FightType.TYPE_Activity_Equip)
        {
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ActivityEquip);
        }
        else if (fightType == FightType.TYPE_Activity_Exp)
        {
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ActivityExp);
        }
        else if (fightType == FightType.TYPE_Activity_Money)
        {
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ActivityMoney);
        }
    }

    /// <summary>
    /// Linear search that returns the first entry with the id. index is written only when it
    /// returns true, so callers must read it only in that case.
    /// </summary>
    private bool isContain(int item_id, ref int index)
    {
        for (int i = 0; i < m_levelDropitemList.Count; ++i)
        {
            if (m_levelDropitemList[i].id == item_id)
            {
                index = i;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Fills the yunbiaoNode reward layout from YunBiaoSys. A null or empty award is replaced by
    /// three zero-count items so the three slots still show "x0". The drop1 slot first shows the
    /// escort's showID item with count 1, and DelayShowBoxThing swaps in the first extra item after
    /// one second.
    /// </summary>
    void ShowYunbiaoBox()
    {
        YunBiaoAward award = YunBiaoSys.Instance.YunbiaoAward;
        if (award == null || award.m_list.Count == 0)
        {
            award = new YunBiaoAward();
            award.m_list = new List<CSItem>();
            award.m_extraList = new List<CSItem>();
            CSItem m_csItem = new CSItem();
            m_csItem.id = 100000;
            m_csItem.num = 0;
            award.m_list.Add(m_csItem);

            m_csItem = new CSItem();
            m_csItem.id = 100100;
            m_csItem.num = 0;
            award.m_list.Add(m_csItem);

            m_csItem = new CSItem();
            m_csItem.id = 100260;
            m_csItem.num = 0;
            award.m_list.Add(m_csItem);
        }
        YunBiaoPlayer player = YunBiaoSys.Instance.EnemyPlayer;
        // Looks up the guild entry by the enemy player's guild_level and falls back to entry 1
        // when none exists, so the escort table below always has a source.
        ResGuild resGuild = (ResGuild)ResourceSys.Instance.GetEntry<ResGuildList>(player.m_record.guild_level);
        if (resGuild == null)//没有就显示初始值
        {
            resGuild = (ResGuild)ResourceSys.Instance.GetEntry<ResGuildList>(1);
        }
        // carriage_type is 1-based: a carriage_type of 1 reads escort[0].
        ResEscort list = resGuild.escort[player.m_record.carriage_type - 1];

        // Each award entry goes to the slot whose m_showItemId matches; any other id in the list
        // is not shown.
        for (int i = 0; i < award.m_list.Count; i++)
        {
            if (m_showItemId[0] == award.m_list[i].id)
            {
                Transform gb = GetTrans("yun_reward_item1");
                InitItems(gb, award.m_list[i]);
            }else if (m_showItemId[1] == award.m_list[i].id)
            {
                Transform gb = GetTrans("yun_reward_item2");
                InitItems(gb, award.m_list[i]);
            }else if (m_showItemId[2] == award.m_list[i].id)
            {
                Transform gb = GetTrans("yun_reward_item3");
                InitItems(gb, award.m_list[i]);
            }
        }

        SetActive(GetTrans(GetTrans("yunbiaoNode"), "fx_ui_yayun_shengli"), true);
        SetActive(GetTrans(GetTrans("yunbiaoNode"), "fx_shengli"), false);


        // The escort showID item is dropped when there are no extra items, which sends drop1 into
        // the empty branch with the 400107 title.
        ResItem resItem = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(list.showID);
        if (award.m_extraList.Count == 0)
        {
            resItem = null;
        }

        Transform gb1 = GetTrans(GetTrans("yunbiaoNode"), "drop1");

        if (resItem != null)
        {
            SetActive(GetTrans(gb1, "icon"), true);
            SetSprite(GetTrans(gb1, "icon"), resItem.icon);
            SetActive(GetTrans(gb1, "icon_bg"), true);
            SetItemQulity(GetTrans(gb1, "icon_bg"), resItem);
            SetActive(GetTrans(gb1, "txt_num"), true);
            SetLabel(GetTrans(gb1, "txt_num"), 1);
            CheckGemIsCanShow(gb1, resItem, true);
            SetActive(GetTrans(gb1, "use_tips"), false);
            SetActive(GetTrans(gb1, "fx_jiesuan_huode"), true);
            InitToolShowItem(GetTrans(gb1, "bg"), resItem, false);
            SetLabel(GetTrans(gb1, "title"), TextData.GetText(400106));
        }
        else
        {
            SetActive(GetTrans(gb1, "icon"), false);
            SetLabel(GetTrans(gb1, "title"), TextData.GetText(400107));
        }

        // Starts only when extra items exist; DelayShowBoxThing reads tempList[0] without
        // checking.
        if (award.m_extraList.Count > 0)
        {
            StartCoroutine(DelayShowBoxThing(award.m_extraList));
        }

        // ShowYunbiaoBox switches fx_shengli off above, and this coroutine turns it back on one
        // second later.
        StartCoroutine(DelayShengli());
    }

    /// <summary>
    /// Label reads text 3710 + item name + ":", and the count is shown as "x" + num. The item id
    /// must exist in ResItemsList or resItem.name throws.
    /// </summary>
    void InitItems(Transform trans, CSItem item)
    {
        ResItem resItem = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(item.id);

        SetLabel(GetTrans(trans, "label"), TextData.GetText(3710) + resItem.name + ":");
        SetSprite(GetTrans(trans, "icon"), resItem.icon1);
        SetLabel(GetTrans(trans, "txt_num"), "[f6b202]" + "x" + item.num);
    }

    /// <summary>
    /// Turns on the fx_shengli effect that ShowYunbiaoBox switched off, after one second.
    /// </summary>
    IEnumerator DelayShengli()
    {
        yield return new WaitForSeconds(1f);

        SetActive(GetTrans(GetTrans("yunbiaoNode"), "fx_shengli"), true);
    }

    /// <summary>
    /// Replaces the drop1 preview with the first extra item and its real count after one second.
    /// Only tempList[0] is shown; the rest of the list is not.
    /// </summary>
    IEnumerator DelayShowBoxThing(List<CSItem> tempList)
    {
        yield return new WaitForSeconds(1f);
        YunBiaoAward award = YunBiaoSys.Instance.YunbiaoAward;
        
        Transform gb = GetTrans(GetTrans("yunbiaoNode"), "drop1");
        ResItem resItem = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(tempList[0].id);
        SetSprite(GetTrans(gb, "icon"), resItem.icon);
        SetItemQulity(GetTrans(gb, "icon_bg"), resItem);
        SetActive(GetTrans(gb, "txt_num"), true);
        SetLabel(GetTrans(gb, "txt_num"), tempList[0].num);
        CheckGemIsCanShow(gb, resItem, true);
        SetActive(GetTrans(gb, "use_tips"), false);
        // The effect is switched off and then on again in the same call.
        SetActive(GetTrans(gb, "fx_jiesuan_huode"), false);

        SetActive(GetTrans(gb, "fx_jiesuan_huode"), true);

        InitToolShowItem(GetTrans(gb, "bg"), resItem, false);
        SetActive(GetTrans(GetTrans("yunbiaoNode"), "fx_shengli"), true);
        SetLabel(GetTrans(gb, "title"), TextData.GetText(400108));
    }

    /// <summary>
    /// Merges four item sources plus m_starDropDic. Items with the gold id 100000 and experience id
    /// 100040 are added to m_levelGainGold and m_levelGainExp; any other id is added to or merged
    /// into m_levelDropitemList. For example, mapDropItem [{100000,50},{5,1}] and dropItems
    /// [{5,2},{100040,30}] give gold +50, exp +30 and a list [{5,3}]. The list is then sorted and
    /// shown slot by slot.
    /// </summary>
    void SaveDropData(SCPworldFinishRsp msg)
    {
        // Only the list is cleared. The gold and experience counters keep accumulating, so callers
        // reset them first (ShowVictory and ShowFail set gold to 0).
        m_levelDropitemList.Clear();
        int index = 0;

        List<CSItem> list_mapDropItem = msg.mapDropItem;
        List<CSItem> list_dropItems = msg.dropItems;
        List<CSItem> list_additionalItems = msg.additionalItems;

        //处理地图怪掉落的装备和物品
        for (int i = 0; i < list_mapDropItem.Count; i++)
        {
            if (list_mapDropItem[i].id == 100000)      //金币
            {
                m_levelGainGold += list_mapDropItem[i].num;
                continue;
            }
            if (list_mapDropItem[i].id == 100040)      //经验
            {
                m_levelGainExp += list_mapDropItem[i].num;
                continue;
            }
            if (!isContain(list_mapDropItem[i].id, ref index))
            {
                // The message's CSItem objects are stored directly, so merging later counts into
                // them changes those objects too.
                m_levelDropitemList.Add(list_mapDropItem[i]);
            }
            else
            {
                m_levelDropitemList[index].num += list_mapDropItem[i].num;
            }

        }
        for (int i = 0; i < list_dropItems.Count; i++)                  //处理实际获得的装备和物品
        {
            if (list_dropItems[i].id == 100000)      //金币
            {
                m_levelGainGold += list_dropItems[i].num;
                continue;
            }
            if (list_dropItems[i].id == 100040)      //经验
            {
                m_levelGainExp += list_dropItems[i].num;
                continue;
            }
            if (!isContain(list_dropItems[i].id, ref index))
            {
                m_levelDropitemList.Add(list_dropItems[i]);
            }
            else
            {
                m_levelDropitemList[index].num += list_dropItems[i].num;
            }
        }
        // additionalItems only adds to the gold and experience counters; other ids in it are not
        // shown.
        for (int i = 0; i < list_additionalItems.Count; i++)            //处理额外获得的装备和物品
        {
            if (list_additionalItems[i].id == 100040)      //经验
            {
                m_levelGainExp += list_additionalItems[i].num;
                continue;
            }

            if (list_additionalItems[i].id == 100000)      //金币
            {
                m_levelGainGold += list_additionalItems[i].num;
                continue;
            }
        }
        // hideMonsterItem may be null, and entries with id 0 are skipped.
        if (msg.hideMonsterItem != null)
        {
            for (int i = 0; i < msg.hideMonsterItem.Count; ++i)                  //处理隐藏怪掉落的装备和物品
            {
                if(msg.hideMonsterItem[i].id != 0)
                {
                    if (msg.hideMonsterItem[i].id == 100000)      //金币
                    {
                        m_levelGainGold += msg.hideMonsterItem[i].num;
                        continue;
                    }

                    if (msg.hideMonsterItem[i].id == 100040)      //经验
                    {
                        m_levelGainExp += msg.hideMonsterItem[i].num;
                        continue;
                    }

                    if (!isContain(msg.hideMonsterItem[i].id, ref index))
                    {
                        m_levelDropitemList.Add(msg.hideMonsterItem[i]);
                    }
                    else
                    {
                        m_levelDropitemList[index].num += msg.hideMonsterItem[i].num;
                    }
                }
            }
        }

        // Star-condition items are merged last, so an id that also dropped shows one combined
        // count.
        foreach (var pair in m_starDropDic)
        {
            if (!isContain(pair.Key, ref index))
            {
                CSItem item = new CSItem();
                item.id = pair.Key;
                item.num = pair.Value;
                m_levelDropitemList.Add(item);
            }
            else
            {
                m_levelDropitemList[index].num += pair.Value;
            }
        }

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        sortDropListByQuality();
        int count = 0;
        Transform parent;
        // The victory layout has 9 drop slots and the defeat layout 10.
        if (m_windowType == LevelEndWindowType.victory_window)
        {
            count = 9;
            parent = GetTrans(GetTrans("victory_window"), "drop_root");
        }
        else
        {
            count = 10;
            parent = GetTrans(GetTrans("defeat_window"), "drop_root");
        }
        SetActive(parent, true);
        // Clamps to the slot count: 12 merged items in the victory layout show only the first 9
        // after sorting.
        int showCount = m_levelDropitemList.Count > count ? count : m_levelDropitemList.Count;

        // Every slot is blanked first, including those past showCount, so slots from an earlier
        // result do not stay visible.
        for (int i = 0; i < count; i++)
        {
            Transform dropTrans = GetTrans(parent, "drop" + (i + 1));
            SetActive(GetTrans(dropTrans, "icon"), false);
            InitToolShowItem(GetTrans(dropTrans, "bg"), null, true);
            SetActive(GetTrans(dropTrans, "use_tips"), false);
            SetActive(GetTrans(dropTrans, "fx_jiesuan_huode"), false);
        }

        StartCoroutine(showRewardIcon(showCount, parent));
    }

    /// <summary>
    /// index is a count of items to show. One slot appears every 0.5 s, so three items finish after
    /// about 1.5 s. The count label is set even when the item id is not found in ResItemsList.
    /// </summary>
    IEnumerator showRewardIcon(int index, Transform dropTrans)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        for (int i = 0; i < index; i++)
        {
            ResItem resItem = (ResItem)resSys.GetEntry<ResItemsList>(m_levelDropitemList[i].id);
            Transform drop = GetTrans(dropTrans, "drop" + (i + 1));
            SetActive(GetTrans(drop, "icon"), true);
            SetLabel(GetTrans(drop, "txt_num"), "[ffe1ad]" + m_levelDropitemList[i].num);
            if (resItem != null)
            {

                SetSprite(GetTrans(drop, "icon"), resItem.icon);
                SetItemQulity(GetTrans(drop, "icon_bg"), resItem);
                InitToolShowItem(GetTrans(drop, "bg"), resItem, false);
                showResultItemBornFx(drop, 88f);
                SetActive(GetTrans(drop, "use_tips"), CCardSys.Instance.CheckItemCanEquip(resItem.ID));
                CheckGemIsCanShow(drop, resItem, true, GetTrans(drop, "icon_drop"));
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Bubble sort by descending quality. The strict &gt; comparison never swaps equal items, so
    /// items of the same quality keep their merge order. Each id must resolve in ResItemsList or
    /// the quality read throws.
    /// </summary>
    void sortDropListByQuality()
    {
        if (m_levelDropitemList.Count > 0)
        {
            ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
            CSItem tempCS;
            for (int i = 0; i < m_levelDropitemList.Count - 1; i++)
            {
                for (int j = 0; j < m_levelDropitemList.Count - i - 1; j++)
                {
                    ResItem nextRes = (ResItem)resSys.GetEntry<ResItemsList>(m_levelDropitemList[j + 1].id);
                    ResItem curRes = (ResItem)resSys.GetEntry<ResItemsList>(m_levelDropitemList[j].id);
                    if (nextRes.quality > curRes.quality)
                    {
                        tempCS = m_levelDropitemList[j];
                        m_levelDropitemList[j] = m_levelDropitemList[j + 1];
                        m_levelDropitemList[j + 1] = tempCS;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Static, so it is shared by all instances and overwritten with the localised failure text on
    /// each ShowFail call.
    /// </summary>
    private static string m_defeatText = "Use chinese will cause garbled!!!";
    /// <summary>
    /// Defeat layout with no server reply: gold, experience, Sign and drops are hidden, and only
    /// revive and give-up remain. m_showTextNum starts at 8 for GetGraduallyText.
    /// </summary>
    void ShowFail()
    {
        m_defeatText = TextData.GetText(EnumText.ET_GameFail);
        SetActive(GetTrans("defeat_window"), true);
        SetActive(GetTrans("btn_revive"), true);
        SetActive(GetTrans("time_over_title"), false);
        SetActive(GetTrans("re_title"), true);
        m_windowType = LevelEndWindowType.defeat_window;
        m_showTextNum = 8;
        SetActive(GetTrans("fail_Gain_gold"), false);
        SetActive(GetTrans("fail_Gain_exp"), false);
        SetActive(GetTrans("Sign"), false);
        SetActive(GetTrans(GetTrans("defeat_window"), "drop_root"), false);
        ShowReviveCost();
    }

    /// <summary>
    /// Defeat layout with a server reply. The star dictionary and gold are cleared before
    /// SaveDropData so only this reply's drops are counted. The experience label uses msg.exp
    /// directly rather than m_levelGainExp.
    /// </summary>
    void ShowFail(SCPworldFinishRsp msg)
    {
        m_defeatText = TextData.GetText(EnumText.ET_GameFail);
        SetActive(GetTrans("defeat_window"), true);
        SetActive(GetTrans("btn_revive"), true);
        SetActive(GetTrans("time_over_title"), false);
        SetActive(GetTrans("re_title"), true);
        SetActive(GetTrans("fail_Gain_gold"), true);
        SetActive(GetTrans("fail_Gain_exp"), true);
        SetActive(GetTrans("Sign"), true);
        SetActive(GetTrans(GetTrans("defeat_window"), "drop_root"), true);
        m_windowType = LevelEndWindowType.defeat_window;
        m_showTextNum = 8;
        m_starDropDic.Clear();
        m_levelGainGold = 0;
        SaveDropData(msg);

        int levelGainExp = msg.exp;

        SetLabel(GetTrans(GetTrans("fail_Gain_gold"), "txt_gold_title"), TextData.GetText(600011));
        SetLabel(GetTrans(GetTrans("fail_Gain_gold"), "txt_gold_value"), m_levelGainGold);
        SetLabel(GetTrans(GetTrans("fail_Gain_exp"), "txt_exp_value"), levelGainExp);
        SetLabel(GetTrans(GetTrans("Resurrection_btn"), "label"), TextData.GetText(EnumText.ET_LevelEndRes));
        SetLabelVN(GetTrans(GetTrans("fail_Gain_gold"), "txt_gold_title"), 301649);
        ShowReviveCost();
    }
    /// <summary>
    /// Sets the revive cost label and clickability. It first re-enables the Resurrection_btn
    /// collider so a disable from an earlier showing does not stick. Team dungeons read their cost
    /// from constants by remaining revives (3, 2, or 1 and below); a count above 3 leaves the label
    /// unchanged.
    /// </summary>
    public void ShowReviveCost()
    {
        Transform reviveTrans = GetTrans("btn_revive");
        Transform tipTrans = GetTrans("Resurrection_btn");
        SetGray(reviveTrans, false);
        BoxCollider collider = tipTrans.GetComponent<BoxCollider>();
        collider.enabled = true;
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            int cost = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurLevelReviveTime();
            if (cost == 3)
            {
                Transform txtTrans = GetTrans(reviveTrans, "1_re");
                SetLabel(txtTrans, (int)ConstantsData.GetValue(250011));
            }
            else if (cost == 2)
            {
                Transform txtTrans = GetTrans(reviveTrans, "1_re");
                SetLabel(txtTrans, (int)ConstantsData.GetValue(250012));
            }
            else if (cost <= 1)
            {
                Transform txtTrans = GetTrans(reviveTrans, "1_re");
                SetLabel(txtTrans, (int)ConstantsData.GetValue(250013));
            }
        }
        else
        {
            // Below level 10 the cost and icon are hidden, the caption is centred and replaced
            // with text 400109, and HandleReviveProcess skips the item check.
            if (GameRoot.GetGameSystem<CAccMgr>().Level >= 10)
            {
                int cost = GameRoot.GetGameSystem<CFuBenSys>().getSingleLevelReviveTime();
                SetActive(GetTrans(reviveTrans, "1_re"), true);
                SetActive(GetTrans(reviveTrans, "ico_re"), true);
                SetGray(GetTrans("btn_revive"), false);
                GetTrans(reviveTrans, "label").localPosition = new Vector3(-41, -2, 0);
                // With 2 revives left the cost shown is 20, with 1 left it is 40. These match the
                // 40 / cost check in HandleReviveProcess. Any other count greys the button and
                // disables its collider so it cannot be clicked.
                if (cost == 2)
                {
                    Transform txtTrans = GetTrans(reviveTrans, "1_re");
                    SetLabel(txtTrans, "20");
                }
                else if (cost == 1)
                {
                    Transform txtTrans = GetTrans(reviveTrans, "1_re");
                    SetLabel(txtTrans, "40");
                }
                else
                {
                    SetGray(GetTrans("btn_revive"), true);
                    SetActive(GetTrans(reviveTrans, "1_re"), false);
                    collider.enabled = false;
                }
            }
            else
            {
                SetActive(GetTrans(reviveTrans, "1_re"), false);
                SetActive(GetTrans(reviveTrans, "ico_re"), false);
                GetTrans(reviveTrans, "label").localPosition = new Vector3(0, -2, 0);
                SetLabel(GetTrans(GetTrans("Resurrection_btn"), "label"), TextData.GetText(400109));
            }
        }
    }

    /// <summary>
    /// Converts an activity reply into the Fuben reply shape so the same defeat display is used.
    /// </summary>
    void ShowFail(SCActivityFinishRsp msg)
    {
        ShowFail(CastToFightFinishData(msg));
    }

    void ShowVictory(SCActivityFinishRsp msg)
    {
        ShowVictory(CastToFightFinishData(msg));
    }

    /// <summary>
    /// Builds an SCPworldFinishRsp from an activity reply. For star conditions it copies items,
    /// typeID and status but not curr; the Activity branches read status, so that is enough. exp is
    /// forced to 0, and currdropItems become dropItems. As a side effect the VIP award items are
    /// stored in m_vipAddItems for SaveVipAddData.
    /// </summary>
    SCPworldFinishRsp CastToFightFinishData(SCActivityFinishRsp msg)
    {
        SCPworldFinishRsp _msg = new SCPworldFinishRsp();
        _msg.mapID = msg.mapID;
        foreach (var item in msg.starCond)
        {
            starReward starCond = new starReward();
            starCond.items = item.items;
            starCond.typeID = item.typeID;
            starCond.status = item.status;
            _msg.starCond.Add(starCond);
        }
        foreach (var item in msg.currdropItems)
        {
            _msg.dropItems.Add(item);
        }
        _msg.exp = (int)0;
        foreach (var item in msg.hideMonsterItem)
        {
            _msg.hideMonsterItem.Add(item);
        }
        foreach(var item in msg.additionalItems)
        {
            _msg.additionalItems.Add(item);
        }
        _msg.status = msg.status;
        m_vipAddItems = msg.vipawardItems;
        return _msg;
    }

    /// <summary>
    /// Starts the victory sequence. It records the reply, the current HP fraction, the reply's
    /// experience and the score, hides the counters and star nodes, then schedules the timeline:
    /// stars at 0 s, condition ticks from 0.6 s, reward tween at 2.5 s, and counters plus drops at
    /// 3 s. The Invoke calls use method names as strings, so renaming those methods stops them
    /// without a compile error.
    /// </summary>
    void ShowVictory(SCPworldFinishRsp msg)
    {
        EventSys.Instance.AddEventNow(EEventType.LevelComplete, null);
        SoundManager.instance.PlaySounds(EnumCommonSounds.ES_LevelEndVictory);
        m_recVictoryMsg = msg;

        PlayerData self = CPlayer.GetSelf();
        m_levelCurrentHp = (float)(self.m_currentHP / self.m_maxHP.m_totalValue);
        m_levelGainExp = msg.exp;
        // Gold starts from zero here and is built up by showVictoryFirstAction and then
        // SaveDropData.
        m_levelGainGold = 0;
        m_levelScore = CalculateScore();

        SetActive(GetTrans("victory_window"), true);
        SetActive(GetTrans("Gain_gold"), false);
        SetActive(GetTrans("Gain_exp"), false);
        SetActive(GetTrans("btn_below"), false);
        SetClickable(GetTrans("Exit_btn"), true);
        SetGray(GetTrans("Exit_btn"), false);
        SetActive(GetTrans(GetTrans("victory_window"), "drop_root"), false);
        SetActive(GetTrans("fx_ui_shengli_01"), false);
        for (int i = 1; i <= 3; ++i)//starnode
        {
            SetActive(GetTrans(i + "star"), false);
        }

        m_windowType = LevelEndWindowType.victory_window;

        // Runs at once, before the Invokes fire, so m_starNum and m_starDropDic are ready when
        // showVictoryStarAction and showThreeAction use them.
        showVictoryFirstAction(msg);
        Invoke("showVictoryStarAction", 0f);
        Invoke("delayShowConditionFinishAction", 0.6f);
        Invoke("showSecondAction", 2.5f);
        Invoke("showThreeAction", 3f);
        SetActive(GetTrans("defeat_window"), false);


    }
    /// <summary>
    /// Goes through the star conditions. Each met one adds its reward to experience, gold or
    /// m_starDropDic and counts a star; id 0 counts a star with no item. For example, met rewards
    /// {100040,20} and {7,1} give exp +20, dictionary {7:1} and m_starNum 2. Every condition's
    /// label is reset to its text in the not-completed colour. The level data must list at least as
    /// many conditions as starCond or the index throws.
    /// </summary>
    void showVictoryFirstAction(SCPworldFinishRsp msg)
    {
        m_starDropDic.Clear();
        //获取条件信息
        if (m_fType == LevelEndWindowFightType.Activity)
        {
            CMoneyActivitySys.CMoneyActivityItem item = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
            m_starNum = 0;
            for (int i = 0; i < msg.starCond.Count; i++)
            {
                if (msg.starCond[i].status == 1)
                {
                    if (msg.starCond[i].items.id == 100040)      //经验
                    {
                        m_levelGainExp += msg.starCond[i].items.num;
                    }
                    else if (msg.starCond[i].items.id == 100000)
                    {
                        m_levelGainGold += msg.starCond[i].items.num;
                    }
                    else if (msg.starCond[i].items.id != 0)
                    {
                        if (!m_starDropDic.ContainsKey(msg.starCond[i].items.id))
                        {
                            m_starDropDic.Add(msg.starCond[i].items.id, msg.starCond[i].items.num);
                        }
                        else
                        {
                            m_starDropDic[msg.starCond[i].items.id] += msg.starCond[i].items.num;
                        }
                    }
                    m_starNum++;
                }
                SetActive(GetTrans(GetTrans("reward_condition" + (i + 1)), "ico_finish"), false);

                SetLabel(GetTrans(GetTrans("reward_condition" + (i + 1)), "label"), conditionColorStr + item.m_levelCondition[i].information);
            }

        }
        else if (m_fType == LevelEndWindowFightType.Fuben)
        {
            CFuBenSys.CFuBenLevel fuben = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
            m_starNum = 0;
            for (int i = 0; i < msg.starCond.Count; i++)
            {
                if (msg.starCond[i].curr == 1)
                {
                    if (msg.starCond[i].items.id == 100040)      //经验
                    {
                        m_levelGainExp += msg.starCond[i].items.num;
                    }
                    else if (msg.starCond[i].items.id == 100000)
                    {
                        m_levelGainGold += msg.starCond[i].items.num;
                    }
                    else if (msg.starCond[i].items.id != 0)
                    {
                        if (!m_starDropDic.ContainsKey(msg.starCond[i].items.id))
                        {
                            m_starDropDic.Add(msg.starCond[i].items.id, msg.starCond[i].items.num);
                        }
                        else
                        {
                            m_starDropDic[msg.starCond[i].items.id] += msg.starCond[i].items.num;
                        }
                    }
                    m_starNum++;
                }
                SetActive(GetTrans(GetTrans("reward_condition" + (i + 1)), "ico_finish"), false);
                SetLabel(GetTrans(GetTrans("reward_condition" + (i + 1)), "label"), conditionColorStr + fuben.m_levelCondition[i].information);

            }

            // Only Fuben victories send this event.
            TapjoyEventHandle();
        }
    }

    /// <summary>
    /// Sends a "chapter-level-stars" string; chapter 3, level 5 with 2 stars gives "3-5-2".
    /// fubenType 1 maps to normalstage, 2 to shurastage, and any other type sends nothing.
    /// </summary>
    void TapjoyEventHandle()
    {
        int fubenType = CFuBenSys.Instance.getSelectedFBType();
        if (AppsFlyerMgr.CheckNeedAppFlyer())
        {
            string levelStr = "";
            int curChapter = CFuBenSys.Instance.getSelectedChapter();
            int curLevel = CFuBenSys.Instance.getSelectedLevel();
            levelStr = curChapter + "-" + curLevel + "-" + m_starNum;
            AppsFlyerMgr.AppsFlyerEvent apevent = AppsFlyerMgr.AppsFlyerEvent.none;
            if (fubenType == 1)
            {
                apevent = AppsFlyerMgr.AppsFlyerEvent.normalstage;
            }
            else if (fubenType == 2)
            {
                apevent = AppsFlyerMgr.AppsFlyerEvent.shurastage;
            }

            if (apevent != AppsFlyerMgr.AppsFlyerEvent.none)
            {
                AppsFlyerMgr.AFEvent(apevent, levelStr);
            }
        }
    }

    /// <summary>
    /// Thin wrapper so the coroutine can be started by an Invoke delay. Starting it by name also
    /// lets StopCoroutine with the same name stop it.
    /// </summary>
    void delayShowConditionFinishAction()
    {
        StartCoroutine("showConditionFinishAction");
    }

    /// <summary>
    /// Reveals conditions one by one, waiting 0.5 s before each. With the 0.6 s Invoke, three
    /// conditions tick at about 1.1, 1.6 and 2.1 s, before showSecondAction clears the ticks at 2.5
    /// s. In Fuben, curr == 1 ticks the condition and status decides the reward slot; in Activity,
    /// status 1 does both.
    /// </summary>
    IEnumerator showConditionFinishAction()
    {
        if (m_fType == LevelEndWindowFightType.Fuben)
        {
            SCPworldFinishRsp msg = m_recVictoryMsg;
            CFuBenSys.CFuBenLevel fuben = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
            List<bool> spBool = new List<bool>();

            for (int i = 0; i < msg.starCond.Count; i++)
            {
                yield return new WaitForSeconds(0.5f);

                if (msg.starCond[i].curr == 1)
                {
                    SetActive(GetTrans(GetTrans("reward_condition" + (i + 1)), "ico_finish"), true);
                    SetLabel(GetTrans(GetTrans("reward_condition" + (i + 1)), "label"), "[00FF00]" + fuben.m_levelCondition[i].information);
                }

                Transform rewardItem = GetTrans("reward_item" + (i + 1));
                // status 1 shows the reward slot with its icon and count; status 2 and any other
                // value hide it.
                if (msg.starCond[i].status == 1)
                {
                    spBool.Add(true);
                    SetActive(rewardItem, true);
                    ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
                    ResItem resItem = (ResItem)resSys.GetEntry<ResItemsList>(msg.starCond[i].items.id);
                    SetSprite(GetTrans(rewardItem, "icon"), resItem.icon1);
                    SetLabel(GetTrans(rewardItem, "txt_num"), conditionColorStr + msg.starCond[i].items.num);
                    //是否显示框框
                    if (!GameRoot.GetGameSystem<CFuBenSys>().m_noShowFrameItemIdList.Contains(resItem.ID))
                    {
                        SetActive(GetTrans(rewardItem, "frame"), true);
                        SetItemQulity(GetTrans(rewardItem, "frame"), resItem);
                    }
                    else
                    {
                        SetActive(GetTrans(rewardItem, "frame"), false);
                    }
                }
                //不满足时的图标
                else if (msg.starCond[i].status == 2)
                {
                    spBool.Add(true);
                    SetActive(rewardItem, false);
                }
                //无条件该副本没有对应该条件
                else
                {
                    spBool.Add(false);
                    SetActive(rewardItem, false);
                }
            }

        }
        else if (m_fType == LevelEndWindowFightType.Activity)
        {
            SCPworldFinishRsp msg = m_recVictoryMsg;
            CMoneyActivitySys.CMoneyActivityItem item = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
            List<bool> spBool = new List<bool>();
            for (int i = 0; i < msg.starCond.Count; i++)
            {
                yield return new WaitForSeconds(0.5f);
                Transform rewardItem = GetTrans("reward_item" + (i + 1));

                if (msg.starCond[i].status == 1)
                {
                    SetActive(GetTrans(GetTrans("reward_condition" + (i + 1)), "ico_finish"), true);
                    SetLabel(GetTrans(GetTrans("reward_condition" + (i + 1)), "label"), "[00FF00]" + item.m_levelCondition[i].information);

                    SetActive(rewardItem, true);
                    ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
                    ResItem resItem = (ResItem)resSys.GetEntry<ResItemsList>(msg.starCond[i].items.id);
                    // The Activity branch uses resItem.icon where the Fuben branch uses icon1.
                    SetSprite(GetTrans(rewardItem, "icon"), resItem.icon);
                    SetLabel(GetTrans(rewardItem, "txt_num"), conditionColorStr + msg.starCond[i].items.num);
                    //是否显示框框
                    if (!GameRoot.GetGameSystem<CFuBenSys>().m_noShowFrameItemIdList.Contains(resItem.ID))
                    {
                        SetActive(GetTrans(rewardItem, "frame"), true);
                        SetItemQulity(GetTrans(rewardItem, "frame"), resItem);
                    }
                    else
                    {
                        SetActive(GetTrans(rewardItem, "frame"), false);
                    }
                }
                //不满足时的图标
                else if (msg.starCond[i].status == 2)
                {
                    SetActive(rewardItem, false);
                }
                //无条件该副本没有对应该条件
                else
                {
                    SetActive(rewardItem, false);
                }
            }

        }

    }

    /// <summary>
    /// Shows one star node per met condition and schedules a fall sound for star i at 1 + 0.5 * (i
    /// - 1) s, so three stars sound at 1, 1.5 and 2 s.
    /// </summary>
    void showVictoryStarAction()
    {
        SetActive(GetTrans("fx_ui_shengli_01"), true);
        for (int i = 1; i <= m_starNum; i++)
        {
            SetActive(GetTrans(i + "star"), true);
            Invoke("PlayStarFall", 1 + 0.5f * (i - 1));
        }
    }

    /// <summary>
    /// Plays the reward tween and clears the three condition ticks shown by
    /// showConditionFinishAction.
    /// </summary>
    void showSecondAction()
    {
        PlayTweensInChildren(GetTrans("reward"));
        for (int i = 1; i <= 3; ++i)
        {
            SetActive(GetTrans(GetTrans("reward_condition" + i), "ico_finish"), false);
        }
    }

    /// <summary>
    /// Last timed step. It reveals the counters, builds and shows the drops, and sets
    /// m_isPlayAnimation so Update starts rolling. BeautyGirl game types and Activity_Equip fights
    /// get only the activity exit button; all others get Again and Exit.
    /// </summary>
    void showThreeAction()
    {
        SetActive(GetTrans("Gain_gold"), true);
        SetActive(GetTrans("Gain_exp"), true);
        // Must run before the roll: Update and SaveVipAddData read m_levelDropitemList, which this
        // call rebuilds.
        SaveDropData(m_recVictoryMsg);
        m_isPlayAnimation = true;

        SetActive(GetTrans("btn_below"), true);
        if (multTime > 1)
        {
            SetActive(GetTrans("seal"), true);
            SetLabel(GetTrans(GetTrans("seal"), "label"), "x" + multTime);
            PlayTweensInChildren(GetTrans("seal"));
        }
        else
        {
            SetActive(GetTrans("seal"), false);
        }
        if (GameState.GetGameType() == GameType.TYPE_BeautyGirl1 || GameState.GetGameType() == GameType.TYPE_BeautyGirl2 || CFightInfoSys.Instance.getFightType() == FightType.TYPE_Activity_Equip)
        {
            SetActive(GetTrans("Again_btn"), false);
            SetActive(GetTrans("Exit_btn"), false);
            SetActive(GetTrans("ActivityExit_btn"), true);
            SetLabel(GetTrans(GetTrans("ActivityExit_btn"), "label"), TextData.GetText(80010));
        }
        else
        {
            SetActive(GetTrans("Again_btn"), true);
            SetActive(GetTrans("Exit_btn"), true);
            SetActive(GetTrans("ActivityExit_btn"), false);
        }
        PlayUISound(EnumFightCommonSounds.ES_GoldRoll);
        TriggerNewPlayerGuideUIWindow();
    }

    /// <summary>
    /// Shows the VIP bonus row for Protect_Girl and Activity_Equip fights only. It maps the
    /// selected activity type to award entry 3, 4, 5 or 7; any other type leaves 0 and returns. If
    /// the player's VIP level meets the entry's vip value, the bonus totals are loaded and the roll
    /// starts; otherwise the row is shown greyed. For example, required VIP 5 with player VIP 3
    /// shows the row grey.
    /// </summary>
    private void ShowVipAddAcition()
    {
        FightType fType = GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
        if (fType != FightType.TYPE_Activity_Protect_Girl && fType != FightType.TYPE_Activity_Equip)
        {
            return;
        }
        int iconNumber = 0;
        ActivityType actType = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
        switch (actType)
        {
            case ActivityType.Activity_ProectGirlOne:
                iconNumber = 3;
                break;
            case ActivityType.Activity_ProectGirlTwo:
                iconNumber = 4;
                break;
            case ActivityType.Activity_ProectGirlThree:
                iconNumber = 5;
                break;
            case ActivityType.Activity_Equip:
                iconNumber = 7;
                break;
        }
        if (iconNumber == 0)
        {
            return;
        }
        Transform vipAdd = GetTrans("VIP_root");
        SetActive(vipAdd, true);
        int vipLevel = VipSys.Instance.GetVipLv();
        BonusItem awardItem = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum(iconNumber);
        string showVipStr = TortaDorTools.AssembleStr("v", awardItem.vip.ToString());
        string showNumStr = TortaDorTools.AssembleStr("+", awardItem.bonusValue.ToString() + "%");
        SetLabel(vipAdd.Find("vip"), showVipStr);
        SetLabel(vipAdd.Find("num"), showNumStr);

        if (awardItem.vip <= vipLevel)
        {
            SetGray(vipAdd.Find("vip"), false);
            SetGray(vipAdd.Find("num"), false);
            SetActive(vipAdd.Find("greylabel"), false);
            SaveVipAddData();
            StartCoroutine("doVipAddNumRoll");
        }
        else
        {
            SetGray(vipAdd.Find("vip"), true);
            SetGray(vipAdd.Find("num"), true);
            SetActive(vipAdd.Find("greylabel"), true);
        }

    }

    /// <summary>
    /// Sums VIP gold and experience, and builds m_levelDropListAdd aligned with
    /// m_levelDropitemList. Each drop gets the total of VIP items with the same id, or 0. When
    /// m_vipAddItems is null it returns with the totals zeroed and the per-drop list empty.
    /// </summary>
    void SaveVipAddData()
    {
        m_vipExpAdd = 0;
        m_vipGoldAdd = 0;
        m_levelDropListAdd.Clear();
        if (NullUtil.IsNull(m_vipAddItems))
        {
            return;
        }
        for (int i = 0; i < m_vipAddItems.Count; i++)
        {
            if (m_vipAddItems[i].id == 100000)
            {
                m_vipGoldAdd += m_vipAddItems[i].num;
            }
            else if (m_vipAddItems[i].id == 100040)
            {
                m_vipExpAdd += m_vipAddItems[i].num;
            }
        }
        for (int i = 0; i < m_levelDropitemList.Count; i++)
        {
            m_levelDropListAdd.Add(0);
            for (int j = 0; j < m_vipAddItems.Count; j++)
            {
                if (m_levelDropitemList[i].id == m_vipAddItems[j].id)
                {
                    m_levelDropListAdd[i] += m_vipAddItems[j].num;
                }
            }
        }
    }

    /// <summary>
    /// Waits 0.5 s, then stores the roll start time; this is what lets Update's VIP branch pass its
    /// innerRatio &lt; 0 check.
    /// </summary>
    IEnumerator doVipAddNumRoll()
    {
        yield return new WaitForSeconds(0.5f);
        m_vipRollBeginTime = GameRoot.m_gameTime;
        PlayUISound(EnumFightCommonSounds.ES_GoldRoll);
    }

    int m_showTextNum;
    /// <summary>
    /// Each call reveals one more character. With m_showTextNum at 8 and a 20-character string, the
    /// next call returns the first 9 characters, and once the count reaches the length the whole
    /// string is returned.
    /// </summary>
    string GetGraduallyText(string s)
    {
        int index = ((++m_showTextNum) >= s.Length) ? s.Length : m_showTextNum;
        return s.Substring(0, index);
    }

    /// <summary>
    /// Counter roll, run every frame only for the victory layout after m_isPlayAnimation is set.
    /// Experience and gold are shown as total * ratio. The slider shows (exp already in level +
    /// rolled exp) / exp needed.
    /// </summary>
    void Update()
    {
        if (m_windowType == LevelEndWindowType.defeat_window)
        {
            return;
        }
        
        else if (m_windowType == LevelEndWindowType.victory_window && m_isPlayAnimation)
        {

            if (m_startTime <= 0)
                m_startTime = GameRoot.m_gameTime;
            // With m_animatorTime 1.0 and 0.4 s elapsed, ratio is 0.4 and a 500 experience gain
            // shows 200.
            float ratio = (GameRoot.m_gameTime - m_startTime) / m_animatorTime;
            ratio = ratio > 1f ? 1f : ratio;
            int exp = (int)(m_levelGainExp * ratio);

            SetLabel(GetTrans(GetTrans("Gain_exp"), "txt_level"), "LV." + m_playerLevelBeforeEnd);
            Transform trans = GetTrans("Gain_exp");
            float sliderValue;

            if (fightType == FightType.TYPE_Activity_Exp)
            {
                sliderValue = (float)(m_playerLevelExpBefore + exp) / (float)m_playerUpdateExpBeforeEnd;
            }
            else
            {
                sliderValue = (float)(m_playerLevelExpBefore + exp) / (float)m_playerUpdateExpBeforeEnd;
            }

            // At or above the level limit, experience is shown as its gold equivalent (exp *
            // ratioExpToGold) and the slider is hidden.
            if (CFuBenSys.Instance.getPlayerLevelBeforeFight() >= playerLevelLimit)
            {
                SetSpriteFromSelfAtlas(GetTrans(trans, "EXP_ico"), "ico_hud_money");
                SetActive(GetTrans(trans, "txt_large_level"), true);
                SetActive(GetTrans(trans, "expSlider"), false);
                SetLabel(GetTrans(trans, "txt_exp_title"), TortaDorTools.AssembleStr(TextData.GetText(170011), "："));
                SetLabel(GetTrans(trans, "txt_large_level"), TextData.GetText(500055));
                SetLabel(GetTrans(GetTrans("Gain_exp"), "txt_exp_value"), exp * ratioExpToGold);
            }
            else
            {
                SetSpriteFromSelfAtlas(GetTrans(trans, "EXP_ico"), "ico_sys_EXP");
                SetActive(GetTrans(trans, "txt_large_level"), false);
                SetActive(GetTrans(trans, "expSlider"), true);
                SetLabel(GetTrans(trans, "txt_exp_title"), TortaDorTools.AssembleStr(TextData.GetText(400226), "："));
                SetLabel(GetTrans(GetTrans("Gain_exp"), "txt_exp_value"), exp );
                // Level-up carry: at level 10 needing 1000 with 800 already held and a 500 gain,
                // the slider reaches 1.3. Level becomes 11, the slider shows 0.3, the held
                // experience becomes -200, and the requirement is reloaded for level 11, so the
                // next frame computes (-200 + 500) / new requirement. At most one level is crossed
                // per frame.
                if (sliderValue >= 1)
                {
                    sliderValue -= 1;
                    m_playerLevelBeforeEnd++;
                    SetLabel(GetTrans(GetTrans("Gain_exp"), "txt_level"), "LV." + m_playerLevelBeforeEnd);
                    m_playerLevelExpBefore -= m_playerUpdateExpBeforeEnd;
                    m_playerUpdateExpBeforeEnd = ((ResPlayer)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlayerList>(m_playerLevelBeforeEnd)).exp;
                }
                SetSlider(GetTrans("expSlider"), sliderValue);
            }

            SetLabel(GetTrans(GetTrans("Gain_gold"), "txt_gold_value"), (int)(m_levelGainGold * ratio));
            
            // The VIP roll only applies to Protect_Girl and Activity_Equip fights.
            FightType fType = GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
            //判断vip 点数是否显示滚动
            if (fType == FightType.TYPE_Activity_Protect_Girl || fType == FightType.TYPE_Activity_Equip)
            {

                // ratio is capped at exactly 1f, so this equality holds on every frame once the
                // main roll time has passed.
                if ((ratio == 1f) && m_windowType == LevelEndWindowType.victory_window)
                {
                    if (!m_bShouldVipNumRollBegin)
                    {
                        m_bShouldVipNumRollBegin = true;
                        ShowVipAddAcition();
                    }
                    else
                    {
                        // Runs from the base totals to base + VIP bonus over m_vipRollDruation. It
                        // stays idle while m_vipRollBeginTime is still float.MaxValue.
                        float innerRatio = (GameRoot.m_gameTime - m_vipRollBeginTime) / m_vipRollDruation;
                        if (innerRatio < 0)
                        {
                            return;
                        }
                        innerRatio = innerRatio > 1f ? 1f : innerRatio;
                        exp = (int)(m_levelGainExp + m_vipExpAdd * innerRatio);

                        SetLabel(GetTrans(GetTrans("Gain_exp"), "txt_level"), "LV." + m_playerLevelBeforeEnd);

                        sliderValue = (float)(m_playerLevelExpBefore + exp) / (float)m_playerUpdateExpBeforeEnd;
                        if (CFuBenSys.Instance.getPlayerLevelBeforeFight() >= playerLevelLimit)
                        {
                            SetSpriteFromSelfAtlas(GetTrans(trans, "EXP_ico"), "ico_hud_money");
                            SetActive(GetTrans(trans, "txt_large_level"), true);
                            SetActive(GetTrans(trans, "expSlider"), false);
                            SetLabel(GetTrans(trans, "txt_exp_title"), TortaDorTools.AssembleStr(TextData.GetText(170011), "："));
                            SetLabel(GetTrans(GetTrans("Gain_exp"), "txt_exp_value"), exp  * ratioExpToGold);
                        }
                        else
                        {
                            SetSpriteFromSelfAtlas(GetTrans(trans, "EXP_ico"), "ico_sys_EXP");
                            SetActive(GetTrans(trans, "txt_large_level"), false);
                            SetActive(GetTrans(trans, "expSlider"), true);
                            SetLabel(GetTrans(trans, "txt_exp_title"), TortaDorTools.AssembleStr(TextData.GetText(400226), "："));
                            SetLabel(GetTrans(GetTrans("Gain_exp"), "txt_exp_value"), exp);
                            if (sliderValue >= 1)
                            {
                                sliderValue -= 1;
                                m_playerLevelBeforeEnd++;
                                SetLabel(GetTrans(GetTrans("Gain_exp"), "txt_level"), "LV." + m_playerLevelBeforeEnd);
                                m_playerLevelExpBefore -= m_playerUpdateExpBeforeEnd;
                                m_playerUpdateExpBeforeEnd = ((ResPlayer)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlayerList>(m_playerLevelBeforeEnd)).exp;
                            }
                            SetSlider(GetTrans("expSlider"), sliderValue);
                        }
                        
                        SetLabel(GetTrans(GetTrans("Gain_gold"), "txt_gold_value"), (int)(m_levelGainGold + m_vipGoldAdd * innerRatio));
                        Transform dropTrans = GetTrans(GetTrans("victory_window"), "drop_root");
                        // Drop labels add the VIP extra count per item. This relies on
                        // m_levelDropListAdd having one entry per drop, which SaveVipAddData
                        // provides when VIP items exist.
                        for (int i = 0; i < m_levelDropitemList.Count; i++)
                        {
                            Transform drop = GetTrans(dropTrans, "drop" + (i + 1));
                            int addDropNumber = m_levelDropitemList[i].num + (int)(m_levelDropListAdd[i] * innerRatio);
                            SetLabel(GetTrans(drop, "txt_num"), "[ffe1ad]" + addDropNumber);
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// Dispatches on the clicked GameObject's name, so renaming a button in the prefab silently
    /// disconnects its case.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) { return; }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        switch (name)
        {
            // Team dungeons ask the server to quit. Other fights return to the main city at once,
            // reset the fight type, and raise LevelFail with the player-death reason.
            case "GiveUp_btn":
                InitWindow(false);
                if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
                {
                    GameRoot.GetGameSystem<CTeamFuBenSys>().SendQuitReq();
                }
                else
                {
                    GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
                    GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
                    EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_PlayerDie);
                }
                break;
            case "Resurrection_btn":
                {
                    HandleReviveProcess();
                }
                break;
            case "Again_btn":        // 重新打
                {
                    sendRestartFightReq();
                }
                break;
            case "Exit_btn":        // 退出
                {
                    InitWindow(false);
                    GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
                    GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
                }
                break;
            case "ActivityExit_btn":        // 退出 活动
                {
                    InitWindow(false);
                    GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
                    GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
                }
                break;
        }
    }

    /// <summary>
    /// Team dungeons send no revive request from here. At level 10 and above, cost is the remaining
    /// revive count, and item 100030 must number at least 40 / cost: 20 with 2 left, 40 with 1
    /// left. A cost of 0 or less skips the check; the button's collider is disabled in that case by
    /// ShowReviveCost. Below level 10 there is no item check.
    /// </summary>
    void HandleReviveProcess()
    {
        int cost = 0;
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            return;
        }
        else
        {
            if (CAccMgr.Instance.Level >= 10)
            {
                cost = GameRoot.GetGameSystem<CFuBenSys>().getSingleLevelReviveTime();
                if (cost <= 2 && cost > 0 && PackSys.CreateInstance().GetItemByID(100030).num < 40 / (cost))
                {
                    WindowRoot.ShowTips(TextData.GetText(400110));
                    return;
                }
            }
        }
        sendReviveReq();
    }

    /// <summary>
    /// Fallback that re-enables Exit and Again 10 s after a restart request, whether or not the
    /// LevelAgain event arrives.
    /// </summary>
    IEnumerator recoveryExitBtn()
    {
        yield return new WaitForSeconds(10f);
        SetClickable(GetTrans("Exit_btn"), true);
        SetGray(GetTrans("Exit_btn"), false);
        SetClickable(GetTrans("Again_btn"), true);
        SetGray(GetTrans("Again_btn"), false);
    }

    /// <summary>
    /// Acts only while the level state is player-dead. It resurrects the player, restores the fight
    /// window and raises the same revive events as sendReviveReq, plus a time-limit event when the
    /// team activity has a time limit.
    /// </summary>
    void TeamFuBenReviveCallBack()
    {
        InitWindow(false);
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
        {
            CPlayer.GetSelf().m_player.HandlePlayerResurrect(0, false);
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true);
            EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, true);
            m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Resurrect);
            m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false);
            m_eventSystem.AddEventNow(EEventType.MoveCamera, "", false);
            if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_TeamFuBen)
            {
                if (GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().timelimit > 0)
                {
                    m_eventSystem.AddEventNow(EEventType.UI_Msg_LevelLimitTimeRevive, true);
                }
            }
        }
    }

    /// <summary>
    /// pos indexes m_showStarFlag and must be 0..2.
    /// </summary>
    void ShowStars(string ob_name, int pos)
    {
        Transform stars = GetTrans(ob_name);
        m_showStarFlag[pos] = false;
        SetActive(stars, true);
        PlayTweensInChildren(stars);
        PlayUISound(EnumCommonSounds.ES_StarFall);
    }

    void PlayStarFall()
    {
        PlayUISound(EnumCommonSounds.ES_StarFall);
    }

    /// <summary>
    /// i = (int)(ratio * 3 * m_levelScore). With score 1 and ratio 0.4, 1.2 truncates to 1 and star
    /// one shows. A star appears only when i equals 1, 2 or 3 exactly.
    /// </summary>
    void SetLevelScore(float ratio)
    {
        int i = (int)(ratio * 3 * m_levelScore);
        if (i == 1 && m_showStarFlag[0])
        {

            ShowStars("Star_one", 0);

        }
        if (i == 2 && m_showStarFlag[1])
        {

            ShowStars("Star_two", 1);

        }
        if (i == 3 && m_showStarFlag[2])
        {

            ShowStars("Star_three", 2);

        }
    }


    /// <summary>
    /// The first tier whose test passes wins. For example, m_levelCurrentHp 9.2 with
    /// m_levelUsedTime 80 passes the combined three-star test and returns 3.
    /// </summary>
    int CalculateScore()
    {
        //three stars
        if (m_levelCurrentHp >= 9.5f || m_levelUsedTime <= 40f || (m_levelCurrentHp >= 9f && m_levelUsedTime <= 90f))
        {
            return 3;
        }


        //two stars
        if (m_levelCurrentHp >= 8.5f || m_levelUsedTime <= 90f || (m_levelCurrentHp >= 7.5f && m_levelUsedTime <= 150f))
        {
            return 2;
        }
        //one star
        return 1;

    }

    /// <summary>
    /// Truncates to whole seconds and pads minutes and seconds to two digits. TimeSpan.Minutes is
    /// 0..59, so 3700 s gives "01:40".
    /// </summary>
    string SecondsToTimeString(float time)
    {
        TimeSpan ts = new TimeSpan(0, 0, (int)time);
        return (ts.Minutes > 9 ? "" : "0") + ts.Minutes + ":" + (ts.Seconds > 9 ? "" : "0") + ts.Seconds;
    }

    /// <summary>
    /// Takes a snapshot of the pre-fight level data used by Update, resets the VIP items and
    /// multiplier, then sets the multiplier by fight type. Fuben uses key 1 or 2 by selected
    /// dungeon type, Protect_Girl uses 4 and Activity_Equip uses 3. A failed account closes the
    /// window and returns to the main city. Any other fight type takes neither branch.
    /// </summary>
    void HandleFinishFightAccount()
    {
        m_playerLevelBeforeEnd = GameRoot.GetGameSystem<CFuBenSys>().getPlayerLevelBeforeFight();
        m_playerUpdateExpBeforeEnd = GameRoot.GetGameSystem<CFuBenSys>().getPlayerUpdateExpBeforeFight();
        m_playerLevelExpBefore = GameRoot.GetGameSystem<CFuBenSys>().getPlayerExpBeforeFight();

        m_vipAddItems = null;
        multTime = 1;

        fightType = GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
        if (fightType == FightType.TYPE_Fuben)
        {
            m_fType = LevelEndWindowFightType.Fuben;
            if (GameRoot.GetGameSystem<CFightInfoSys>().isCurFightAccountSuccess())
            {
                //处理翻倍
                int buildId = CFuBenSys.Instance.getSelectedFBType();
                LuaSystemRoot lsr = GameRoot.Instance.GetLuaSystem("ActivityData");
                if (buildId == 1)
                {
                    Double multiples = lsr.GetLuaDoubleData("GetMultipleByType", 1);
                    // The Lua double is truncated: 1.5 becomes 1, so no seal is shown.
                    multTime = (int)multiples;
                }
                else if (buildId == 2)
                {
                    Double multiples = lsr.GetLuaDoubleData("GetMultipleByType", 2);
                    multTime = (int)multiples;
                }
                else
                {
                    multTime = 1;
                }
                onReqFubenFinishSuc(GameRoot.GetGameSystem<CFightInfoSys>().getCurFightAccountInfo());
            }
            else
            {
                InitWindow(false);
                // 回主城
                GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
            }

        }
        else if (fightType == FightType.TYPE_Activity_Protect_Girl || fightType == FightType.TYPE_Activity_Equip)
        {
            m_fType = LevelEndWindowFightType.Activity;
            if (GameRoot.GetGameSystem<CFightInfoSys>().isCurFightAccountSuccess())
            {
                //处理翻倍
                LuaSystemRoot lsr = GameRoot.Instance.GetLuaSystem("ActivityData");
                if (fightType == FightType.TYPE_Activity_Protect_Girl)
                {
                    Double multiples = lsr.GetLuaDoubleData("GetMultipleByType", 4);
                    multTime = (int)multiples;
                }
                else if (fightType == FightType.TYPE_Activity_Equip)
                {
                    Double multiples = lsr.GetLuaDoubleData("GetMultipleByType", 3);
                    multTime = (int)multiples;
                }
                else
                {
                    multTime = 1;
                }
                onReqActivityFinishSuc(GameRoot.GetGameSystem<CFightInfoSys>().getCurFightAccountInfo());
            }
            else
            {
                InitWindow(false);
                // 回主城
                GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
            }

        }
        // Always runs, so each stored account is shown once; a second call finds it reset.
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
    }

    /// <summary>
    /// A null package closes the window and returns to the main city. Player or NPC death shows the
    /// defeat layout, and Level_Complete with status 0 shows victory. Other states and non-zero
    /// statuses show nothing here.
    /// </summary>
    void onReqFubenFinishSuc(SCPackage msg)
    {
        if (msg == null)
        {
            InitWindow(false);
            // 回主城
            GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
            return;
        }
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
        {
            ShowFail(msg.body.pworldFinishRsp);
        }
        else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            if (msg.body != null && msg.body.pworldFinishRsp.status == 0)
            {
                ShowVictory(msg.body.pworldFinishRsp);
            }
        }
    }

    /// <summary>
    /// Same routing as the Fuben version. On completion, a missing body or non-zero status opens
    /// the error window, whose OK callback returns to the main city.
    /// </summary>
    void onReqActivityFinishSuc(SCPackage msg)
    {
        if (msg == null)
        {
            InitWindow(false);
            // 回主城
            GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
            return;
        }

        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
        {
            ShowFail(msg.body.activityFinishRsp);
        }
        else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            if (msg.body != null)
            {
                if (msg.body.activityFinishRsp.status == 0)
                {
                    ShowVictory(msg.body.activityFinishRsp);
                }
                else
                {
                    HandleErrorWindow.m_contentStr = TextData.GetText(61211);
                    HandleErrorWindow.m_okCallBack = OnActivityFalutCallBack;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                }
            }
            else
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(61211);
                HandleErrorWindow.m_okCallBack = OnActivityFalutCallBack;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
            }

        }
    }

    void OnFubenFalutCallBack(object param1 = null, object param2 = null)
    {
        InitWindow(false);
        // 回主城
        GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
    }

    void OnActivityFalutCallBack(object param1 = null, object param2 = null)
    {
        InitWindow(false);
        // 回主城
        GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
    }

    /// <summary>
    /// Disables Exit and Again to block repeated clicks, starts the 10 s fallback, then runs the
    /// restart callback stored in UITempDataPool. That entry must hold an Action or the cast
    /// throws.
    /// </summary>
    void sendRestartFightReq()
    {
        SetClickable(GetTrans("Exit_btn"), false);
        SetGray(GetTrans("Exit_btn"), true);
        SetClickable(GetTrans("Again_btn"), false);
        SetGray(GetTrans("Again_btn"), true);
        StartCoroutine(recoveryExitBtn());
        FriendSys.getInstance().ResetFriendHelp();
        Action callBack = (Action)UITempDataPool.GetData(EnumUITempData.ETD_FightInfo);
        callBack.Invoke();
    }

    /// <summary>
    /// Static, created once on first revive and shared by every instance.
    /// </summary>
    static NetMsgFailCallBack m_reviveFailCallBack = null;

    /// <summary>
    /// Sends the revive request. On success it reads the displayed cost label for the purchase
    /// event before closing the window, uses up one single-player revive at level 10 and above,
    /// then restores the fight. NPC death resurrects the first NPC in
    /// CBaseGameType.m_NpcPeopleList. Player death resurrects the player and raises batch and
    /// time-limit events for the matching game and fight types.
    /// </summary>
    void sendReviveReq()
    {
        tortador.CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_PWORLD_REVIVE;
        NetMsgCallBack sucCallBack = (SCPackage msg) =>
        {
            string buyLabel = GetTrans(GetTrans("btn_revive"), "1_re").GetComponent<UILabel>().text;
            EventSys.Instance.AddEventNow(EEventType.LevelBuyResurrection, buyLabel);
            InitWindow(false);
            if (GameRoot.GetGameSystem<CAccMgr>().Level >= 10)
            {
                GameRoot.GetGameSystem<CFuBenSys>().subSingleLevelReviveTime(1);
            }
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
            {
                CBaseGameType.m_NpcPeopleList[0].SetState(Creature.CreatureGameState.CGS_Resurrect);

                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true);
                m_eventSystem.AddEventNow(EEventType.NPCMoveCamera, "", false);
            }
            else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
            {
                CPlayer.GetSelf().m_player.HandlePlayerResurrect(0, false);
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true);
                EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, true);
                m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Resurrect);
                m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false);
                m_eventSystem.AddEventNow(EEventType.MoveCamera, "", false);
                if (GameState.GetGameType() == GameType.TYPE_Blood || GameState.GetGameType() == GameType.TYPE_Expedition ||
              GameState.GetGameType() == GameType.TYPE_Defend || GameState.GetGameType() == GameType.TYPE_ActivityGold)
                {
                    m_eventSystem.AddEvent(EEventType.UI_Msg_ShowBatch, true);
                }

               
                if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
                {
                    if (GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_timeLimit > 0)
                    {
                        m_eventSystem.AddEventNow(EEventType.UI_Msg_LevelLimitTimeRevive, true);
                        m_eventSystem.AddEventNow(EEventType.FuBenResurrectRefreshCondition);
                    }
                }
                else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl)
                {
                    if (GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_timeLimit > 0)
                    {
                        m_eventSystem.AddEventNow(EEventType.UI_Msg_LevelLimitTimeRevive, true);
                    }
                }
            }
        };
        if (m_reviveFailCallBack == null)
        {
            m_reviveFailCallBack = new NetMsgFailCallBack(OnShopBuyCost);
        }
        //send operator
        SendNetRequest(cmd, null, sucCallBack, m_reviveFailCallBack, false, false, true);
    }

    /// <summary>
    /// Empty: a failed revive request takes no action here, and the window stays open.
    /// </summary>
    static void OnShopBuyCost()
    {

    }
}
