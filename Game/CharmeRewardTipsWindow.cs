/*
 * Shows a popup that lists the reward items for one ranking or reward type, filling up to four
 * item slots under a cached root transform. The static tipsType picks the branch in
 * InitWindowDetail, and the int state passed on open is read as a rank, a table key or an index,
 * depending on the branch. Rank-based branches look up a bracket through GetRTPVPPriceItem and
 * scale each amount by CAccMgr.Instance.Level. Every branch ends by hiding the unused slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
using tortador;

public class CharmeRewardTipsWindow : WindowRoot
{
    /// <summary>
    /// NONE and any value without a case in InitWindowDetail leave the labels and slots as they
    /// were.
    /// </summary>
    public enum TipsType
    {
        NONE=0,

        RANK_CHARM,

        RANK_ESCORT,

        RANK_RTPVP,

        RANK_RTPVP1v1,

        RANK_CHARM_PRIVATE,

        PVE_RANKREWARD,

        RANK_GUILDPVE,

        RANK_PveTeam,

        RANK_ZJTEAM

    }

    /// <summary>
    /// Static, so callers must set it before opening the window. It keeps its value across opens.
    /// </summary>
    public static TipsType tipsType;

    /// <summary>
    /// Set on each open. It is a rank, a table key or an index, depending on tipsType.
    /// SetPVETeamRankParam decrements it in place.
    /// </summary>
    int m_state;

    Transform m_itemRoot;

    /// <summary>
    /// m_state and the content are only refreshed when opening. Passing false just closes through
    /// the base class.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            this.m_state = state;

            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // Caches m_itemRoot, which every populate method uses as the parent for its title, note
        // and item slots.
        InitTrans();
    }

    void InitTrans()
    {
        m_itemRoot = GetTrans("1ItemRoot");
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) { return; }

        base.HandleWidgetClick(gb);

        string clickedName = gb.name;

        switch (clickedName)
        {
            // The backdrop and the OK button both close the window.
            case "bg_blk":
            case "okBtn":
                InitWindow(false);
            break;
        }
    }

    void InitWindowDetail()
    {
        switch (tipsType)
        {
            case TipsType.RANK_CHARM:setCommonPara();
                break;

            case TipsType.RANK_ESCORT:setEscortPara();
                break;

            case TipsType.RANK_RTPVP:setRTPvpPara();
                break;

            case TipsType.RANK_RTPVP1v1:setRTPvp1v1Para();
                break;

            case TipsType.RANK_CHARM_PRIVATE:setCharmPrivatePara();
                break;

            case TipsType.PVE_RANKREWARD: setGuildPVEInfoWindowReward();
                break;

            case TipsType.RANK_GUILDPVE: setPVERankParam();
                break;

            case TipsType.RANK_PveTeam: SetPVETeamRankParam();
                break;

            case TipsType.RANK_ZJTEAM: SetZJTeammRankParam();
                break;
        
        }
    }

    void setCommonPara()
    {
        // Here m_state is used directly as the key into the flowers prize table.
        // setCharmPrivatePara reads the same table through an index lookup instead.
        ResFlowersPrize res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFlowersPrizeList>(m_state) as ResFlowersPrize;
        if (res == null)
        {
            return;
        }

        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(1230));
        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(1231));

        for (int i = 0; i < res.guildprizeitem.Count; i++)
        {
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), res.guildprizeitem[i].id, res.guildprizeitem[i].num);
        }

        // Uses guildprizeitem, while the private charm branch shows prizeitem from the same entry
        // type.
        SetNoUseTransItemFalse(res.guildprizeitem.Count);
    }

    void setCharmPrivatePara()
    {
        // Maps m_state, treated as a position, to the flowers prize entry id.
        int id = CSendFlowersSys.Instance.getFlowerPrizeRankIdByIndex(m_state);

        ResFlowersPrize res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFlowersPrizeList>(id) as ResFlowersPrize;
        if (res == null)
        {
            return;
        }

        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(3736));
        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(3737));

        for (int i = 0; i < res.prizeitem.Count; i++)
        {
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), res.prizeitem[i].id, res.prizeitem[i].num);
        }

        SetNoUseTransItemFalse(res.prizeitem.Count);
    }

    void setEscortPara()
    {
        Escortprize res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEscortprizeList>(m_state) as Escortprize;
        if (res == null)
        {
            return;
        }

        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(100946));
        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(100947));

        for (int i = 0; i < res.prizeitem.Count; i++)
        {
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), res.prizeitem[i].id, res.prizeitem[i].num);
        }

        SetNoUseTransItemFalse(res.prizeitem.Count);
    }

    /// <summary>
    /// Finds the reward bracket for ID.type that covers ID.rank, choosing the first entry whose
    /// rank is at least the requested one. For example, with type 1 entries at ranks 1, 5 and 10
    /// enumerated in that order, a request for rank 3 returns the rank-5 entry. A rank above every
    /// bracket, such as 12, returns null.
    /// </summary>
    ResBattlePrize GetRTPVPPriceItem(BattlePrizeID ID)
    {
        ResBattlePrize firstMatch = null, lastMatch = null;

        var tables=GameRoot.GetGameSystem<ResourceSys>().GetTable<ResBattlePrizeList>();

        foreach (KeyValuePair<object, ProtoBuf.IExtensible> kvp in tables)
        {

            BattlePrizeID prizeid = (BattlePrizeID)kvp.Key;

            ResBattlePrize val = (ResBattlePrize)kvp.Value;

            // The result depends on the table's enumeration order. Only the first match is kept in
            // firstMatch.
            if (ID.type == prizeid.type && ID.rank <= prizeid.rank)
            {
                if (firstMatch == null)
                {
                    firstMatch = val;
                }

                lastMatch = val;
            }
        }

        if (firstMatch == null) firstMatch = lastMatch;

        return firstMatch;
    }

    void setRTPvpPara()
    {
        BattlePrizeID ID = new BattlePrizeID();

        ID.type = 1;

        ID.rank = m_state;

        ResBattlePrize res = GetRTPVPPriceItem(ID);

        if (NullUtil.IsNull(res))
        {
            return;
        }

        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(182107));

        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(182118));


        for (int i = 0; i < res.prizeitem.Count; i++)
        {
            // The shown amount is the base num plus efficient times CAccMgr.Instance.Level. For
            // example, num 100, efficient 5 and Level 20 show 200.
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), res.prizeitem[i].id, res.prizeitem[i].num+ res.prizeitem[i].efficient*CAccMgr.Instance.Level);
        }

        SetNoUseTransItemFalse(res.prizeitem.Count);
    }

    void setRTPvp1v1Para()
    {
        BattlePrizeID ID = new BattlePrizeID();

        ID.type = 3;

        ID.rank = m_state;

        ResBattlePrize res = GetRTPVPPriceItem(ID);

        if (NullUtil.IsNull(res))
        {
            return;
        }

        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(187093));

        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(182118));

        for (int i = 0; i < res.prizeitem.Count; i++)
        {
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), res.prizeitem[i].id, res.prizeitem[i].num+ res.prizeitem[i].efficient * CAccMgr.Instance.Level);
        }

        SetNoUseTransItemFalse(res.prizeitem.Count);
    }

    void setGuildPVEInfoWindowReward()
    {
        // The opener must put a GuildPVERewardData into the temp pool under this key. Without it,
        // nothing is filled in.
        GuildPVERewardData tempData = (GuildPVERewardData)UITempDataPool.GetData(EnumUITempData.ETD_GuildPVEInfoOpenReward);
        if (tempData == null)
        {
            return;
        }

        // The reward table is keyed by the combination of difficulty, pattern and rank, not by a
        // single id.
        GuildPVERewardHead head = new GuildPVERewardHead();
        head.difficul = tempData.m_difficul;
        head.pattern = tempData.m_pattern;
        head.Rank = tempData.m_Rank;
        ResGuildPVEReward res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGuildPVERewardList>(head) as ResGuildPVEReward;
        if (res == null)
        {
            return;
        }

        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(189305));
        // This branch has no note text, so the label is cleared.
        SetLabel(GetTrans(m_itemRoot, "note"), "");

        // A reward type of 1 shows the boss rewards and 2 shows the regular rewards. Any other
        // value sets only the title and note.
        if (tempData.m_rewardType == 1)
        {
            for (int i = 0; i < res.BossReward.Count; i++)
            {
                SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), res.BossReward[i].id, res.BossReward[i].num);
            }

            SetNoUseTransItemFalse(res.BossReward.Count);
        }

        else if (tempData.m_rewardType == 2)
        {
            for (int i = 0; i < res.Reward.Count; i++)
            {
                SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), res.Reward[i].id, res.Reward[i].num);
            }

            SetNoUseTransItemFalse(res.Reward.Count);
        }
    }

    void setPVERankParam()
    {
        BattlePrizeID ID = new BattlePrizeID();

        ID.type = 5;

        ID.rank = m_state;

        ResBattlePrize res = GetRTPVPPriceItem(ID);

        if (NullUtil.IsNull(res))
        {
            return;
        }

        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(189305));

        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(182118));

        for (int i = 0; i < res.prizeitem.Count; i++)
        {
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), res.prizeitem[i].id, res.prizeitem[i].num + res.prizeitem[i].efficient * CAccMgr.Instance.Level);
        }

        SetNoUseTransItemFalse(res.prizeitem.Count);
    }

    /// <summary>
    /// Shows one slot as an icon plus a "name X count" label. The slot is activated first so that
    /// it reappears after a previous hide. It is hidden again if the item id is not in the items
    /// table.
    /// </summary>
    void SetTransItem(Transform trans, int itemID, int itemNum)
    {
        SetActive(trans, true);

        ResItem _resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(itemID) as ResItem;
        if (_resItem == null) { SetActive(trans, false); return; }

        Transform icoTran = GetTrans(trans, "ico"); Transform nameTran = GetTrans(trans, "num");
        SetSprite(icoTran, _resItem.icon);

        SetLabel(nameTran, TortaDorTools.AssembleStr(_resItem.name, " ", "X", GetShowNumber(itemNum)));

        CheckGemIsCanShow(trans, _resItem, true, icoTran); 

        InitToolShowItem(icoTran, _resItem); 
    }

    /// <summary>
    /// Hides the slots after the last used one, up to item4. For example, 2 rewards hide item3 and
    /// item4, and 0 rewards hide all four.
    /// </summary>
    void SetNoUseTransItemFalse(int useItemNum)
    {
        for (int i = (useItemNum + 1); i <= 4; i++)
        {
            SetActive(GetTrans(m_itemRoot, "item" + i), false);
        }
    }

    /// <summary>
    /// Unlike the other branches, this one closes the window on any lookup failure rather than
    /// leaving it partly filled.
    /// </summary>
    void SetPVETeamRankParam()
    {
        System.Object data = UITempDataPool.GetData(EnumUITempData.ETD_RankData);
        if (data == null)
        {
            InitWindow(false);

            return;
        }

        SCRankShowInfoRsp info= (SCRankShowInfoRsp)data;

        List<RankInfo> infos = info.infos;

        // Sorts the pooled response list in place by ascending rank, so position in the list
        // equals leaderboard order.
        infos.Sort((RankInfo x, RankInfo y) => { return x.rank - y.rank; });

        // Converts m_state from a 1-based rank to a 0-based list index.
        m_state--;

        if (infos.Count<=m_state)
        {
            InitWindow(false);

            return;

        }

        // The reward rank is the entry's position among entries with the same difficulty. For
        // example, if the sorted difficulties are 2, 1, 2, 2 and m_state was 4, index 3 has
        // difficulty 2. Two earlier entries share it, so count becomes 3, and the lookup uses type
        // 11 with rank 3.
        int diff = infos[m_state].difficul;

        int count = 1;

        for (int i=0;i<m_state; i++)
        {
            if (infos[i].difficul==diff)
            {
                count++;

            }
        }

        BattlePrizeID ID = new BattlePrizeID();

        // Each difficulty has its own bracket type, offset from 9.
        ID.type = 9+infos[m_state].difficul;

        ID.rank = count;

        ResBattlePrize res = GetRTPVPPriceItem(ID);

        if (NullUtil.IsNull(res))
        {
            InitWindow(false);

            return;
        }

        SetLabel(GetTrans(m_itemRoot, "title"), TextData.GetText(193175));

        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(182118));

        for (int i = 0; i < res.prizeitem.Count; i++)
        {
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), res.prizeitem[i].id, res.prizeitem[i].num + res.prizeitem[i].efficient * CAccMgr.Instance.Level);
        }

        SetNoUseTransItemFalse(res.prizeitem.Count);

    }

    void SetZJTeammRankParam()
    {
        BattlePrizeID ID = new BattlePrizeID();

        // Uses the same bracket lookup as the other rank branches, but with its own type and text
        // ids.
        ID.type = 21;

        ID.rank = m_state;

        ResBattlePrize res = GetRTPVPPriceItem(ID);

        if (NullUtil.IsNull(res))
        {
            return;
        }

        SetLabel(GetTrans(m_itemRoot, "title"),TextData.GetText(108211));

        SetLabel(GetTrans(m_itemRoot, "note"), TextData.GetText(108212));

        for (int i = 0; i < res.prizeitem.Count; i++)
        {
            SetTransItem(GetTrans(m_itemRoot, "item" + (i + 1)), res.prizeitem[i].id, res.prizeitem[i].num + res.prizeitem[i].efficient * CAccMgr.Instance.Level);
        }

        SetNoUseTransItemFalse(res.prizeitem.Count);
    }
}
