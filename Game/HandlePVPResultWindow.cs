/*
 * Shows the end-of-battle result panel, with the state passed to InitWindow choosing the content:
 * 10 for an expedition win, 100 for a team dungeon, 101 for a guild war, and any other value for
 * an arena fight, where 1 means a win. InitWindowDetail fills the panel from the matching game
 * system. The state is kept in m_sta so the exit button can take the matching way out. For an
 * arena fight the exit can first turn the same panel into a best-rank award view instead of
 * leaving. Reward rows have two slots that are filled from the front, and skipped entries hide
 * slots from the end.
 */
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class HandlePVPResultWindow : WindowRoot
{
    /// <summary>
    /// State from the last InitWindow call, read by OnClickExitBtn. Closing through
    /// InitWindow(false, 0) resets it to 0.
    /// </summary>
    private int m_sta;
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.m_sta = state;
        this.InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            this.InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Creating this panel sets the status of the pvp play window to false.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_play_ui_window, RessType.RT_FightWindow, false);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!this.CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string clickedName = gb.name;
        if (clickedName == null)
        {
            return;
        }
        // Only "Exit_btn" does anything. Every other widget name returns here.
        if (!(clickedName == "Exit_btn"))
        {
            return;
        }
        this.OnClickExitBtn();
    }

    /// <summary>
    /// 10 returns to the main city and closes. 100 only sends the team dungeon quit request and
    /// leaves the panel open here. 101 returns to the guild war wait area, requests the personal
    /// rank with 1, and closes.
    /// </summary>
    private void OnClickExitBtn()
    {
        if (this.m_sta == 10)
        {
            GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
            this.InitWindow(false, 0);
        }
        else if (this.m_sta == 100)
        {
            GameRoot.GetGameSystem<CTeamFuBenSys>().SendQuitReq();
        }
        else if (m_sta == 101)
        { 
            GameRoot.GetGameSystem<CGuildWarSys>().ReturnToWaitArea();
            GameRoot.GetGameSystem<CGuildWarSys>().JustShowCityWarPersonRankReq(1);
            this.InitWindow(false, 0);
        }
        else
        {
            SCArenaBestRankChangePush SCArenaPush = GameRoot.GetGameSystem<PVPSys>().GetAwardInfo();

            int rankNow = GameRoot.GetGameSystem<PVPSys>().m_data[0].currRank;

            PVPSys.EnemyInfo Enemy = GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo();

            // Arena: the panel leaves for the main city when there is no best-rank award push, or
            // when the current rank is smaller than the opponent's. Otherwise the panel is reused:
            // the seals and win view are hidden, and break_record shows the current rank, the gain
            // (bestRank 120 and currRank 95 give 25) and the award amount. The award info is
            // cleared after that.
            bool rankChange = rankNow < Enemy.base_data.rank;
            if (SCArenaPush == null || rankChange)
            {
                GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
                this.InitWindow(false, 0);
            }
            else
            {
                this.SetActive(this.GetTrans("seal1"), false);
                this.SetActive(this.GetTrans("seal2"), false);
                this.SetActive(this.GetTrans("win"), false);
                this.SetActive(this.GetTrans("break_record"), true);
                this.SetLabel(this.GetTrans("award_desc"), TextData.GetText(EnumText.ET_AWARD_RANK, new string[]
                {
                SCArenaPush.currRank.ToString(),
                (SCArenaPush.bestRank - SCArenaPush.currRank).ToString()
                }));
                this.SetLabel(this.GetTrans("award_diamond"), SCArenaPush.item.num);
                GameRoot.GetGameSystem<PVPSys>().ClearAwardInfo();
            }
        }
    }

    private void InitWindowDetail(int state)
    {
        if (state == 10)
        {
            // Expedition: only the victory view, with a finished-level line in the first award
            // slot. Its item fields and the second slot are hidden, and the description names the
            // player's monster from ExpeditionSys. LevelComplete is raised after the panel is
            // filled.
            this.SetActive(this.GetTrans("victory"), true);
            this.SetActive(this.GetTrans("win"), true);
            this.SetActive(this.GetTrans("teamfuben_root"), false);
            this.SetActive(this.GetTrans("break_record"), false);
            this.SetActive(this.GetTrans("defeat"), false);
            this.SetActive(this.GetTrans("new_correct"), false);
            this.SetActive(this.GetTrans("win_award_0"), true);
            this.SetActive(this.GetTrans(this.GetTrans("win_award_0"), "describe_0"), false);
            this.SetActive(this.GetTrans(this.GetTrans("win_award_0"), "win_item_0"), false);
            this.SetActive(this.GetTrans(this.GetTrans("win_award_0"), "win_item_icon_0"), false);
            this.SetActive(this.GetTrans(this.GetTrans("win_award_0"), "ggzj_label"), true);
            this.SetActive(this.GetTrans("win_award_1"), false);
            this.SetActive(this.GetTrans("win_desc"), true);
            this.SetActive(this.GetTrans("win_guildwar_desc"), false);
            ExpeditionSys Instance = ExpeditionSys.Instance;
            this.SetLabel(this.GetTrans("win_desc"), TextData.GetText(EnumText.ET_WIN_WORLD, new string[]
            {
            Instance.GetPlayerMonsterName()
            }));
            this.SetLabel(this.GetTrans(this.GetTrans("win_award_0"), "ggzj_label"), TextData.GetText(3322, new string[]
            {
            Instance.GetCurFinishedLevel().ToString()
            }));
            EventSys.Instance.AddEventNow(EEventType.LevelComplete, null, null);


        }
        else if (state == 100)
        {
            HandleShowTeamFuBenWindow();
        }
        else if (state == 101)//guildwar
        {
            SetActive(GetTrans("victory"), false);
            SetActive(GetTrans("defeat"), false);
            SetActive(GetTrans("teamfuben_root"), false);
            SetActive(GetTrans("break_record"), false);

            // Guild war: the guild's city rank picks the result. -1 shows defeat with "0". 1 to 16
            // shows victory with the rank. Any other value, such as 0 or above 16, shows defeat
            // with the rank itself. The text ids depend on GetIsISGuildWar, and all award slots
            // stay hidden.
            int rank = CGuildWarSys.Instance.GetCityRankByGid(GuildSys.Instance.GetSelfGuildID());
            if (rank == -1)
            {
                SetActive(GetTrans("defeat"), true);
                SetLabel(GetTrans("lose_desc"), TextData.GetText(CGuildWarSys.Instance.GetIsISGuildWar() ? 190038 : 160052, new string[1] { "0" }));
                SetActive(GetTrans("lose_award_0"), false);
                SetActive(GetTrans("lose_award_1"), false);
            }
            else if (rank > 0 && rank <= 16)
            {
                SetActive(GetTrans("victory"), true);
                SetActive(GetTrans("win"), true);
                SetActive(GetTrans("win_desc"), false);
                SetActive(GetTrans("win_guildwar_desc"), true);
                SetLabel(GetTrans("win_guildwar_desc"), TextData.GetText(CGuildWarSys.Instance.GetIsISGuildWar() ? 190037 : 160051, new string[1] { rank.ToString() }));
                SetActive(GetTrans("new_correct"), false);
                SetActive(GetTrans("win_award_0"), false);
                SetActive(GetTrans("win_award_1"), false);
            }
            else
            {
                SetActive(GetTrans("defeat"), true);
                SetLabel(GetTrans("lose_desc"), TextData.GetText(CGuildWarSys.Instance.GetIsISGuildWar() ? 190038 : 160052, new string[1] { rank.ToString() }));
                SetActive(GetTrans("lose_award_0"), false);
                SetActive(GetTrans("lose_award_1"), false);
            }
        }
        else
        {
            this.SetActive(this.GetTrans(this.GetTrans("win_award_0"), "ggzj_label"), false);
            PVPSys PVPSys = GameRoot.GetGameSystem<PVPSys>();
            PVPSys.EnemyInfo Enemy = PVPSys.GetEnemyInfo();
            ResourceSys ResourceSys = GameRoot.GetGameSystem<ResourceSys>();
            // Arena: the prize table entry is chosen by the player's level, and the buff items and
            // multiplier are read before any slot is filled.
            Arenaprize1 Arenaprize = (Arenaprize1)ResourceSys.GetEntry<ResArenaprize1List>(CPlayer.GetSelf().m_level);
            List<CSItem> buffItems = PVPSys.GetBuffItems();
            LuaSystemRoot luaSys = GameRoot.Instance.GetLuaSystem("ActivityData");
            double tempArenaMultiple = luaSys.GetLuaDoubleData("GetMultipleByType", 6);
            // The Lua multiplier for type 6 is truncated to int only to decide and label the
            // seals: 2.0 shows "x2" on both, while 1.5 hides them. Amounts further down are scaled
            // by the untruncated double, so 30 at 1.5 shows 45.
            int arenaMultiple = (int)tempArenaMultiple;
            if (arenaMultiple > 1)
            {
                SetActive(GetTrans("seal1"), true);
                SetActive(GetTrans("seal2"), true);
                SetLabel(GetTrans(GetTrans("seal1"), "label"), TortaDorTools.AssembleStr(new object[] { "x", arenaMultiple }));
                SetLabel(GetTrans(GetTrans("seal2"), "label"), TortaDorTools.AssembleStr(new object[] { "x", arenaMultiple }));
                PlayTweensInChildren(GetTrans("seal1"), true);
                PlayTweensInChildren(GetTrans("seal2"), true);
            }
            else
            {
                SetActive(GetTrans("seal1"), false);
                SetActive(GetTrans("seal2"), false);
            }
            SoundManager.instance.PlaySounds(EnumCommonSounds.ES_LevelEndVictory);
            List<zenrelin.Item> prizeItems;
            // State 1 uses winitem. Every other arena state uses loseitem.
            if (state == 1)
            {
                prizeItems = Arenaprize.winitem;
            }
            else
            {
                prizeItems = Arenaprize.loseitem;
            }
            // Buff items are added into that list in place for display, and taken back out once the
            // rewards have been shown so the table entry keeps its original amounts.
            foreach (CSItem buffItem in buffItems)
            {
                foreach (zenrelin.Item prizeItem in prizeItems)
                {
                    if (prizeItem.id == buffItem.id)
                    {
                        // Every prize entry with the buff's id is raised, so duplicate ids all
                        // receive the buff amount.
                        prizeItem.num += buffItem.num;
                    }
                }
            }
            if (state == 1)
            {
                this.SetActive(this.GetTrans("victory"), true);
                this.SetActive(this.GetTrans("win"), true);
                this.SetActive(this.GetTrans("teamfuben_root"), false);
                this.SetActive(this.GetTrans("break_record"), false);
                this.SetActive(this.GetTrans("defeat"), false);
                int entryIndex = 0;
                // Fills win_award_0 and win_award_1 from the first two prize entries, with i as
                // the last filled slot. An entry with a positive amount takes the next slot. A
                // skipped entry hides slot 2-(entryIndex-i). Example: amounts 0 and 5 hide slot 1
                // at step 0, then fill slot 0 with entry 1. With both amounts 0, slot 1 and then
                // slot 0 are hidden.
                for (int i = -1; entryIndex < 2; entryIndex++)
                {
                    if (prizeItems.Count > entryIndex && prizeItems[entryIndex].num > 0)
                    {
                        ResItem resitem = (ResItem)ResourceSys.GetEntry<ResItemsList>(prizeItems[entryIndex].id);
                        i++;
                        this.SetActive(this.GetTrans("win_award_" + i), true);
                        this.SetLabel(this.GetTrans("win_item_" + i), (int)(prizeItems[entryIndex].num * tempArenaMultiple));
                        // icon1 is used whenever HasIcon1 reports one for the item. Otherwise the
                        // plain icon is used.
                        if (this.HasIcon1(resitem.ID))
                        {
                            this.SetSprite(this.GetTrans("win_item_icon_" + i), resitem.icon1);
                        }
                        else
                        {
                            this.SetSprite(this.GetTrans("win_item_icon_" + i), resitem.icon);
                        }
                        continue;
                    }
                    if (i < entryIndex)
                    {
                        this.SetActive(this.GetTrans("win_award_" + (2 - (entryIndex - i))), false);
                    }
                }
                this.SetLabel(this.GetTrans("win_desc"), TextData.GetText(EnumText.ET_WIN_WORLD, new string[] { Enemy.base_data.name }));
                int rankNow = GameRoot.GetGameSystem<PVPSys>().m_data[0].currRank;
                // After a win, a current rank greater than the opponent's shows rankChange with
                // the opponent's rank. Otherwise text 61805 is shown.
                if (rankNow > Enemy.base_data.rank)
                {
                    this.SetActive(this.GetTrans("rankChange"), true);
                    this.SetActive(this.GetTrans("rankNoChange"), false);
                    this.SetLabel(this.GetTrans("win_rank"), Enemy.base_data.rank);
                }
                else
                {
                    this.SetActive(this.GetTrans("rankChange"), false);
                    this.SetActive(this.GetTrans("rankNoChange"), true);
                    this.SetLabel(this.GetTrans("rankNoChange"), TextData.GetText(61805));
                }
                EventSys.Instance.AddEventNow(EEventType.LevelComplete, null, null);
            }
            else
            {
                this.SetActive(this.GetTrans("victory"), false);
                this.SetActive(this.GetTrans("defeat"), true);
                int entryIndex = 0;
                // The loss uses the same slot scheme, but an amount of zero still takes a slot and
                // only negative amounts are skipped. After a fill, j equals entryIndex, so the
                // hide step runs only for skipped entries.
                for (int j = -1; entryIndex < 2; entryIndex++)
                {
                    if (prizeItems.Count > entryIndex && prizeItems[entryIndex].num >= 0)
                    {
                        ResItem resitem = (ResItem)ResourceSys.GetEntry<ResItemsList>(prizeItems[entryIndex].id);
                        j++;
                        this.SetActive(this.GetTrans("lose_award_" + j), true);
                        this.SetLabel(this.GetTrans("lose_item_" + j), (int)(prizeItems[entryIndex].num * tempArenaMultiple));
                        if (this.HasIcon1(resitem.ID))
                        {
                            this.SetSprite(this.GetTrans("lose_item_icon_" + j), resitem.icon1);
                        }
                        else
                        {
                            this.SetSprite(this.GetTrans("lose_item_icon_" + j), resitem.icon);
                        }
                    }
                    if (j < entryIndex)
                    {
                        this.SetActive(this.GetTrans("lose_award_" + (2 - (entryIndex - j))), false);
                    }
                }
                this.SetLabel(this.GetTrans("lose_desc"), TextData.GetText(EnumText.ET_LOSE_WORLD, new string[] { Enemy.base_data.name }));
                int rankNow = GameRoot.GetGameSystem<PVPSys>().m_data[0].currRank;
                // Same comparison as the win: rankNoChange_de with text 61805 shows only when the
                // current rank is not greater than the opponent's.
                if (rankNow > Enemy.base_data.rank)
                {
                    this.SetActive(this.GetTrans("rankNoChange_de"), false);
                }
                else
                {
                    this.SetActive(this.GetTrans("rankNoChange_de"), true);
                    this.SetLabel(this.GetTrans("rankNoChange_de"), TextData.GetText(61805));
                }
            }
            // Runs for both win and loss, after every displayed amount has been read from the
            // list.
            foreach (CSItem buffItem in buffItems)
            {
                foreach (zenrelin.Item prizeItem in prizeItems)
                {
                    if (prizeItem.id == buffItem.id)
                    {
                        prizeItem.num -= buffItem.num;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Team dungeon: the victory view with the team root, and text 5154 filled with the activity
    /// name and own score. Own rewards use the same two-slot scheme as the arena win, with the item
    /// name shown before each amount.
    /// </summary>
    private void HandleShowTeamFuBenWindow()
    {
        SetActive(GetTrans("victory"), true);
        SetActive(GetTrans("win"), false);
        SetActive(GetTrans("defeat"), false);
        SetActive(GetTrans("teamfuben_root"), true);
        SetActive(GetTrans("win_desc"), true);
        SetActive(GetTrans("win_guildwar_desc"), false);
        var score = GameRoot.GetGameSystem<CTeamFuBenSys>().GetScoreData().m_ownScore;
        SetLabel(GetTrans(GetTrans("teamfuben_root"), "win_desc"), TextData.GetText(5154, new string[] { GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().name, score.ToString() }));

        SoundManager.instance.PlaySounds(EnumCommonSounds.ES_LevelEndVictory);

        //自己
        var ownRootTrans = GetTrans("win_own");
        var friendRootTrans = GetTrans("win_friend");
        var resSys = GameRoot.GetGameSystem<ResourceSys>();
        var ownPrizeList = GameRoot.GetGameSystem<CTeamFuBenSys>().getOwnPrizeList();
        for (int i = 0, lastSlot = -1; i < 2; i++)
        {
            if (ownPrizeList.Count > i && ownPrizeList[i].num > 0)
            {
                var resitem = (ResItem)resSys.GetEntry<ResItemsList>(ownPrizeList[i].id);
                lastSlot++;
                SetActive(GetTrans(ownRootTrans, "win_award_" + lastSlot), true);
                SetLabel(GetTrans(ownRootTrans, "win_item_" + lastSlot), ownPrizeList[i].num);
                SetLabel(GetTrans(ownRootTrans, "describe_" + lastSlot), TortaDorTools.AssembleStr(new object[] { resitem.name, "：" }));
                if (HasIcon1(resitem.ID))
                {
                    SetSprite(GetTrans(ownRootTrans, "win_item_icon_" + lastSlot), resitem.icon1);
                }
                else
                {
                    SetSprite(GetTrans(ownRootTrans, "win_item_icon_" + lastSlot), resitem.icon);
                }
                continue;
            }
            if (lastSlot < i)
            {
                SetActive(GetTrans(ownRootTrans, "win_award_" + (2 - (i - lastSlot))), false);
            }
        }
        SetLabel(GetTrans(ownRootTrans, "txt_point"), GameRoot.GetGameSystem<CTeamFuBenSys>().GetScoreData().m_ownScore);

        // With no friend role info, or the friend not loaded, the own panel is centered at the
        // origin and the friend panel is hidden. Otherwise the own panel moves to x -252, and the
        // friend panel shows the friend score, title 5178 and the friend's rewards in the same
        // slot scheme.
        if (GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo() == null || !CTeamFuBenSys.Instance.m_friendIsLoad)
        {
            ownRootTrans.localPosition = Vector3.zero;
            SetActive(friendRootTrans, false);
        }
        else
        {
            ownRootTrans.localPosition = new Vector3(-252, 0, 0);
            SetActive(friendRootTrans, true);
            SetLabel(GetTrans(friendRootTrans, "txt_point"), GameRoot.GetGameSystem<CTeamFuBenSys>().GetScoreData().m_friendScore);
            SetLabel(GetTrans(friendRootTrans, "txt_title"), TextData.GetText(5178));

            var friendPrizeList = GameRoot.GetGameSystem<CTeamFuBenSys>().getFriendPrizeList();

            for (int i = 0, lastSlot = -1; i < 2; i++)
            {
                if (friendPrizeList.Count > i && friendPrizeList[i].num > 0)
                {
                    var resitem = (ResItem)resSys.GetEntry<ResItemsList>(friendPrizeList[i].id);
                    lastSlot++;
                    SetActive(GetTrans(friendRootTrans, "win_award_" + lastSlot), true);
                    SetLabel(GetTrans(friendRootTrans, "describe_" + lastSlot), TortaDorTools.AssembleStr(new object[] { resitem.name, "：" }));
                    SetLabel(GetTrans(friendRootTrans, "win_item_" + lastSlot), friendPrizeList[i].num);
                    if (HasIcon1(resitem.ID))
                    {
                        SetSprite(GetTrans(friendRootTrans, "win_item_icon_" + lastSlot), resitem.icon1);
                    }
                    else
                    {
                        SetSprite(GetTrans(friendRootTrans, "win_item_icon_" + lastSlot), resitem.icon);
                    }
                    continue;
                }
                if (lastSlot < i)
                {
                    SetActive(GetTrans(friendRootTrans, "win_award_" + (2 - (i - lastSlot))), false);
                }
            }
        }
    }
}
