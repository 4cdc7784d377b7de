/*
 * Shows the result of a guild dungeon fight when the window opens. It reads the current dungeon
 * level from GuildSys and the stored fight account from CFightInfoSys. A successful account with a
 * reply body fills the progress bar, guild reward slots and player drop slots. Otherwise the
 * window closes and the game returns to the main city, in the case of a missing body only after an
 * error window is confirmed. Guild rewards are the stage rewards crossed since the last map
 * percent, plus the finish rewards when the city percent reaches 100. Two coroutines reveal up to
 * five icons each, one every 0.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildFubenResultRewardWindow : WindowRoot
{
    List<CSItem> playerObtainList = new List<CSItem>();
    List<CSItem> guilidObtainList = new List<CSItem> ();

    /// <summary>
    /// Set in InitWindowDetail before the account is handled; the stage and finish reward lookups
    /// read its lists, so it must be set before InitWindowPara runs.
    /// </summary>
    private GuildSys.CGuildFuBenLevel m_curLevel;

    /// <summary>
    /// Count of filled money slots ("item0" to "item3"), also used as the index of the next one.
    /// </summary>
    private int m_playerMoneyNum = 0;
    private int m_guildDropNum = 0;
    /// <summary>
    /// Index of the next player drop slot; the drop coroutine stops when it reaches 5.
    /// </summary>
    private int m_playerDropNum = 0;

    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitCamera(open);
        base.InitWindow(open, state);
        // Details load only on opening; the InitWindow(false) calls in this class close the window
        // without re-entering the fight handling.
        if (open == true)
            InitWindowDetail();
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
        if (false == CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "btn_return":
                // Closes the window, switches to the main city state, then clears the stored fight
                // type.
                InitWindow(false);
                GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
				GameRoot.GetGameSystem<CFightInfoSys> ().resetFightType ();

                break;
        }
    }

    private void InitWindowDetail()
    {
        // Must come before HandleFinishFightAccount, whose reward code reads m_curLevel.
        m_curLevel = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
        HandleFinishFightAccount();
    }

 
    private void InitWindowPara(SCGuildPworldFinishRsp msg)
    {
        // Counters restart at 0 on each fill, so slots are filled from index 0.
        m_playerMoneyNum = 0;
        m_guildDropNum = 0;
        m_playerDropNum = 0;

        // Hides the icons of five guild and five player drop slots, and below that four money
        // slots, so only slots filled by this reply show.
        for (int i = 0; i < 5; ++i)
        {
            SetActive(GetTrans(GetTrans("guild_drop_item" + i), "ico_pic"), false);
            SetActive(GetTrans(GetTrans("player_drop_item" + i), "ico_pic"), false);
        }

        Transform playerReward = GetTrans("money_root");
        Transform dropRoot = GetTrans("drop_root");

        for (int i = 0; i < 4; i++)
        {
            SetActive(GetTrans(playerReward, "item" + i), false);
        }

        // The schedule is divided by 100: 6250 becomes 62.5, which the label shows as "62.5%" and
        // the slider as 0.625.
        setAttackCityProgress(msg.curr_map_schedule / 100.00f);
        HandleGetRewardFromLevel(msg);
        List<int> needList = new List<int>();
        List<CSItem> dropItems = new List<CSItem>();

        // Copies the list, but the CSItem objects are shared, so adding to num below also changes
        // the entries in msg.dropItems.
        foreach (CSItem t in msg.dropItems)
        {
            dropItems.Add(t);
        }

        foreach (GuildPworldMapRewardItem t in msg.mapRewardItems)
        {
            int totalNum = t.num;
            ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(t.id);
            // Only map rewards of type 1 are shown; others are skipped.
            if (t.type == 1)
            {
                // Ids in the no-frame list go to money slots with matching drop amounts added; a
                // map reward of 50 plus a drop of 30 with the same id shows "x80". The id goes
                // into needList so the drop coroutine does not show it again.
                if (GameRoot.GetGameSystem<CFuBenSys>().m_noShowFrameItemIdList.Contains(t.id))
                {
                    foreach (CSItem sameDrop in msg.dropItems)
                    {
                        if (t.id == sameDrop.id)
                        {
                            totalNum += sameDrop.num;
                            needList.Add(sameDrop.id);
                        }
                    }
                    Transform itemGrid = GetTrans(playerReward, "item" + m_playerMoneyNum);
                    SetActive(itemGrid, true);
                    SetSprite(GetTrans(itemGrid, "ico"), item.icon1);
                    SetLabel(GetTrans(itemGrid, "txt_num"), "[f6b202]" + TortaDorTools.AssembleStr("x", totalNum));
                    m_playerMoneyNum ++;
                }
                else
                {
                    // Other type-1 rewards merge into the drop list: the amount is added to the
                    // first drop with the same id, or a new entry is appended.
                    bool contain = false;
                    foreach (CSItem dropItem in dropItems)
                    {
                        if (t.id == dropItem.id)
                        {
                            dropItem.num += t.num;
                            contain = true;
                            break;
                        }
                    }
                    if (!contain)
                    {
                        CSItem newDropItem = new CSItem();
                        newDropItem.id = t.id;
                        newDropItem.num = t.num;
                        dropItems.Add(newDropItem);
                    }
                }
            }
        }

        StartCoroutine(showPRewardIconEffect(dropItems, needList));
    }

    IEnumerator showPRewardIconEffect(List<CSItem> dropItems, List<int> needList)
    {
        Transform dropRoot = GetTrans("drop_root");
        foreach (CSItem t in dropItems)
        {
            // Skips drops already shown in a money slot.
            if (needList.Contains(t.id))
                continue;
            ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(t.id);
            
            Transform itemGrid = GetTrans(dropRoot, "player_drop_item" + m_playerDropNum);
            SetActive(GetTrans(itemGrid, "ico_pic"), true);
            SetSprite(GetTrans(itemGrid, "ico_pic"), item.icon);
            SetItemQulity(GetTrans(itemGrid, "quality"), item);
            SetLabel(GetTrans(itemGrid, "txt_num"), "[ffe1ad]" + t.num);
            showResultItemBornFx(itemGrid, 88);

            m_playerDropNum++;
            InitToolShowItem(itemGrid, item, false);
            // The check comes before the wait, so there is no delay after the fifth icon; each
            // earlier icon is followed by 0.5 seconds.
            if (m_playerDropNum == 5)
                break;
            yield return new WaitForSeconds(0.5f);
        }
    }

    private void setAttackCityProgress(float ratio)
    {
        SetLabel(GetTrans(GetTrans("title"), "txt_title"), TextData.GetText(400165));
        // The ratio is already a percentage, so the label shows it directly and the slider gets it
        // divided by 100.
        SetLabel(GetTrans("txt_jinduValue"), "[05d300]" + ratio + "%");
        SetSlider(GetTrans("bar_jindu"), ratio / 100.0f);
    }
    
    private void HandleFinishFightAccount()
    {
        // Only the guild dungeon type is handled; for other types the window stays as it is.
        FightType type = GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
        switch (type)
        {
            case FightType.TYPE_Guild_FuBen:
                {
                    if (GameRoot.GetGameSystem<CFightInfoSys>().isCurFightAccountSuccess())
                        onReqFubenFinishSuc(GameRoot.GetGameSystem<CFightInfoSys>().getCurFightAccountInfo());
                    else
                    {
                        InitWindow(false);
                        GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
                    }
                }
                break;
        }

        // Runs after handling in every case, so a stored account is handled once.
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
    }

    private void onReqFubenFinishSuc(SCPackage msg)
    {
        // A null account closes the window at once; a missing body instead shows an error window
        // whose OK callback closes it.
        if (msg == null)
        {
            InitWindow(false);
            GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
            return;
        }

        if (msg.body != null)
            InitWindowPara(msg.body.guildPworldFinishRsp);
        else
        {
            HandleErrorWindow.m_contentStr =TextData.GetText(61211);
            HandleErrorWindow.m_okCallBack = OnFubenFalutCallBack;

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
        }
    }

    //战报接收失败，信息不再显示
    private void OnFubenFalutCallBack(object param1 = null, object param2 = null)
    {
        InitWindow(false);
        GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
    }


    private void HandleGetRewardFromLevel(SCGuildPworldFinishRsp msg)
    {
        // The saved percents are compared with the new schedules, both on the 0 to 100 scale.
        float oldLevelPercent = GameRoot.GetGameSystem<GuildSys>().getLastAttackLevelFinishPercent();
        float oldCityPercent = GameRoot.GetGameSystem<GuildSys>().getLastAttackCityFinishPercent();

        Dictionary<int, GuildReward> items = GetStageRewardList(oldLevelPercent, msg.curr_map_schedule / 100.00f);
        List<GuildReward> finishList = HandleFinishReward(oldCityPercent, msg.curr_city_schedule / 100.00f);

        foreach (GuildReward guildReward in finishList)
        {
            // A finish reward sharing an id with a stage reward is summed through MergeReward,
            // which builds a new object and leaves the level's lists unchanged.
            if (!items.ContainsKey(guildReward.id))
                items.Add(guildReward.id, guildReward);
            else
                items[guildReward.id] = MergeReward(items[guildReward.id], guildReward.num);
        }

        StartCoroutine(showGRewardIconEffect(items));
    }

    IEnumerator showGRewardIconEffect(Dictionary<int, GuildReward> needList)
    {
        int idx = 0;
        foreach (GuildReward t in needList.Values)
        {
            ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(t.id);
            Transform dropRoot = GetTrans("reward_guild");
            Transform itemGrid = GetTrans(dropRoot, "guild_drop_item" + idx);
            SetActive(GetTrans(itemGrid, "ico_pic"), true);
            SetSprite(GetTrans(itemGrid, "ico_pic"), item.icon);
            // Shows at most five slots, one every 0.5 seconds.
            SetItemQulity(GetTrans(itemGrid, "ico_quality"), item);
            showResultItemBornFx(itemGrid, 88);
            InitToolShowItem(itemGrid, item, false);
            idx++;
            if (idx == 5)
                break;
            yield return new WaitForSeconds(0.5f);
        }
    }

    private List<GuildReward> HandleFinishReward(float oldPercent, float curPercent)
    {
        List<GuildReward> items = new List<GuildReward>();
        // True only when 100 is crossed in this fight: 90 to 100 returns the level's finish list,
        // 100 to 100 returns an empty list.
        if (oldPercent < 100 && curPercent >= 100)
        {
            items = m_curLevel.m_finishRewardList;
        }
        return items;
    }


    private Dictionary<int, GuildReward> GetStageRewardList(float oldPercent, float curPercent)
    {
        Dictionary<int, GuildReward> items = GetStageRewardListByIndex(GetIndexByPercent(oldPercent), GetIndexByPercent(curPercent));
        return items;
    }

    private Dictionary<int, GuildReward> GetStageRewardListByIndex(int FromIndex, int EndIndex)
    {
        Dictionary<int, GuildReward> items = new Dictionary<int, GuildReward>();
        // Takes stage entries from FromIndex up to EndIndex, exclusive: old 30 (index 1) to new 80
        // (index 3) gives entries 1 and 2, and staying within the same bucket gives none. Repeated
        // ids are summed.
        for (int i = FromIndex; i < EndIndex; ++i)
        {
            if (!items.ContainsKey(m_curLevel.m_stageRewardList[i].id))
                items.Add(m_curLevel.m_stageRewardList[i].id, m_curLevel.m_stageRewardList[i]);
            else
                items[m_curLevel.m_stageRewardList[i].id] = MergeReward(items[m_curLevel.m_stageRewardList[i].id], m_curLevel.m_stageRewardList[i].num);
        }
        return items;
    }

    /// <summary>
    /// Builds a new object so the rewards stored in m_curLevel keep their amounts.
    /// </summary>
    private GuildReward MergeReward(GuildReward reward, int addNum)
    {
        GuildReward merged = new GuildReward();
        merged.id = reward.id;
        merged.num = reward.num + addNum;
        return merged;
    }

    /// <summary>
    /// Counts the 25% stages passed: below 25 gives 0, 25 to under 50 gives 1, 50 to under 75 gives
    /// 2, 75 to under 100 gives 3, and 100 or more gives 4. With an exclusive end, the stage list
    /// is read up to index 3.
    /// </summary>
    private int GetIndexByPercent(float oldPercent)
    {
        int index = 0;
        if (oldPercent < 25)
            index = 0;
        else if (oldPercent < 50)
            index = 1;
        else if (oldPercent < 75)
            index = 2;
        else if (oldPercent < 100)
            index = 3;
        else
            index = 4;
        return index;
    }

}
