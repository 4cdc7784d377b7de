using System;
using System.Collections.Generic;
using tortador;

/// <summary>
/// Rank lists: one page per rank type kept from the last answer, the player's own ranks and the
/// arena/charm top three shown as statues in the hub.
/// </summary>
public class RankSys : ISystem
{
    public static RankSys Instance;
    public Dictionary<RankEnum, check_rank> m_selfRankDic = new Dictionary<RankEnum, check_rank>();
    Dictionary<RankEnum, SCRankShowInfoRsp> m_rankDataDic = new Dictionary<RankEnum, SCRankShowInfoRsp>();
    SCArenaTopthreeInfoRsp m_top3Data;

    public override void Init()
    {
        Instance = this;
        base.Init();
    }

    public override void Reset()
    {
        m_selfRankDic.Clear();
        m_rankDataDic.Clear();
        m_top3Data = null;
    }

    /// <summary>
    /// Opens the rank window on the tab of the rank type; a type with no tab opens the level tab.
    /// </summary>
    public void OpenRankWindow(RankEnum type)
    {
        WindowUI.CharWindowType state;
        switch (type)
        {
            case RankEnum.TYPE_FIGHT: state = WindowUI.CharWindowType.RankCombatWindow; break;
            case RankEnum.TYPE_ARENA: state = WindowUI.CharWindowType.RankPvpWindow; break;
            case RankEnum.TYPE_CHARM: state = WindowUI.CharWindowType.RankCharmWindow; break;
            case RankEnum.TYPE_WHEELWAR: state = WindowUI.CharWindowType.RankMatchWindow; break;
            case RankEnum.TYPE_GUILD_ESCORT: state = WindowUI.CharWindowType.RankEscortWindow; break;
            case RankEnum.TYPE_TOWER: state = WindowUI.CharWindowType.RankTowerWindow; break;
            case RankEnum.TYPE_BATTLE: state = WindowUI.CharWindowType.RankRTPVPWindow; break;
            case RankEnum.TYPE_LADDER1: state = WindowUI.CharWindowType.RankRTPVP1v1Window; break;
            case RankEnum.TYPE_GUILD_BOSS: state = WindowUI.CharWindowType.RankGuildBossWindow; break;
            case RankEnum.TYPE_TEAM_PVE: state = WindowUI.CharWindowType.RankMultiPlayerPveWindow; break;
            default: state = WindowUI.CharWindowType.RankWindow; break;
        }
        // The window draws its first tab from the stored data (HandleRankWindow.InitRankItem), so it is asked first.
        ReqRankData(type, () =>
        {
            UITempDataPool.InsetData(EnumUITempData.ETD_RankData, GetDataByType(type));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rank_ui_window, RessType.RT_Window, true, (int)state);
        });
    }

    /// <summary>
    /// First page of one rank type; cb runs once the answer is stored.
    /// </summary>
    public void ReqRankData(RankEnum type, Action cb)
    {
        CSPackageBody body = new CSPackageBody();
        body.RankShowInfoReq = new CSRankShowInfoReq();
        body.RankShowInfoReq.rank_page = 1;
        body.RankShowInfoReq.rank_type = (int)type;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_RANK_SHOWINFO, body, (SCPackage msg) =>
        {
            m_rankDataDic[type] = msg.body.RankShowInfoRsp;
            if (cb != null)
            {
                cb();
            }
        });
    }

    public SCRankShowInfoRsp GetDataByType(RankEnum type)
    {
        SCRankShowInfoRsp data;
        m_rankDataDic.TryGetValue(type, out data);
        return data;
    }

    public void UpdateSelfRank(Action cb)
    {
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GET_RANKINFO, new CSPackageBody(), (SCPackage msg) =>
        {
            m_selfRankDic.Clear();
            SCRankInfoRsp rsp = msg.body.rankInfoRsp;
            if (rsp != null && rsp.ranks != null)
            {
                for (int i = 0; i < rsp.ranks.r_check.Count; i++)
                {
                    m_selfRankDic[(RankEnum)rsp.ranks.r_check[i].r_type] = rsp.ranks.r_check[i];
                }
            }
            if (cb != null)
            {
                cb();
            }
        });
    }

    /// <summary>
    /// The hub's top three; cb runs even when the request fails, so entering the hub goes on.
    /// </summary>
    public void ReqAreaTop3(Action cb)
    {
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_TOPTHREE_INFO, new CSPackageBody(), (SCPackage msg) =>
        {
            m_top3Data = msg.body.arenaTopthreeInfoRsp;
            cb();
        }, () => cb());
    }

    public SCArenaTopthreeInfoRsp GetTop3Data()
    {
        return m_top3Data;
    }
}
