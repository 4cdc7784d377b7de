/*
 * Client-side singleton that keeps the phalanx snapshot received from the server and mirrors each
 * change the player makes: phalanx level-ups, space upgrades (single and automatic), and card
 * placement. After each server response it recomputes its derived values in a fixed order:
 * set-bonus state, position count, combat value, total space level, then red-point checks. The
 * suit table is grouped by card level in SetStateTableData at Init and Reset. SetCurState uses
 * that grouping to count the placed cards at each level and to choose, for each column, the
 * highest suit whose card count is met. The fitted suits then feed the buff lists, the combat
 * value and the three UI text lists. Events for player level-up, one-key placement, saving a
 * layout and card advancement start requests or recomputation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
public class PhalanxSys : ISystem
{
    /// <summary>
    /// Assigned in Init, so it stays null until Init has run.
    /// </summary>
    public static PhalanxSys Instance;
    /// <summary>
    /// Last snapshot from the server; null before the first successful data response and after
    /// Reset. Most getters read it without a null check, so call them only after data has been
    /// pulled.
    /// </summary>
    private tortador.SCPhalanxDataRsp m_data;
    /// <summary>
    /// Cached largest ID in the phalanx table; 0 means not yet computed, and GetMaxPhalanxLevel
    /// fills it lazily.
    /// </summary>
    private int m_maxLevel;
    /// <summary>
    /// place_count of the config for the current phalanx level, taken from the table rather than
    /// from spaces.Count.
    /// </summary>
    private int m_curPhalanxPosCount;
    /// <summary>
    /// One StateInfo per column, rebuilt in place by SetCurState and sorted with fitted columns
    /// first.
    /// </summary>
    private List<StateInfo> m_curState;
    /// <summary>
    /// Number of fitted columns, recounted only inside SetCurCombatValue.
    /// </summary>
    private int m_fitStateNum;
    /// <summary>
    /// One entry per distinct card_level in the suit table, in ascending level order.
    /// </summary>
    private List<StateAuxInfo> m_stateAuxInfo;
    private int m_levelNum;
    /// <summary>
    /// Number of suits at the lowest card level; SetCurState adds it to a suit ID to get the next
    /// suit ID.
    /// </summary>
    private int m_cardCountNum;
    private float m_combatValue;
    private int m_curAllPosLevel;
    private int m_needItemCount;
    /// <summary>
    /// Largest suit ID at the highest card level; SetCurState never sets m_nextState above it.
    /// </summary>
    private int MAX_STATE_ID;
    //----一维：状态；二维：状态下每一行的下标
    private List<List<PhalanxText>> m_phalanxText;
    /// <summary>
    /// Set to true only at the end of a successful, eligible data response; Reset clears it.
    /// </summary>
    public bool m_hasPulledData;
    /// <summary>
    /// place_count at the top phalanx level multiplied by the row count of the space table. For
    /// example, 6 places and 10 rows give 60, which the red-point checks compare with the summed
    /// space levels.
    /// </summary>
    private int PHALANX_MAX_LEVEL;
    /// <summary>
    /// Row count of the space table, used as the highest level a single space can reach.
    /// </summary>
    private int POS_MAX_LEVEL;
    //属性辅助信息
    public class StateAuxInfo
    {
        /// <summary>
        /// The card_level shared by every suit in this entry.
        /// </summary>
        public int m_lv;
        /// <summary>
        /// Count of placed cards whose m_advLevel is at least m_lv; it is zeroed and recounted on
        /// every SetCurState call.
        /// </summary>
        public int m_fitNum;
        /// <summary>
        /// Suit IDs at this level, sorted in descending order; position i in this list supplies
        /// candidate column i in SetCurState.
        /// </summary>
        public List<int> m_ID;
        public StateAuxInfo()
        {
            m_ID = new System.Collections.Generic.List<int>();
        }
    }
    /// <summary>
    /// Only current after SetCurCombatValue has run.
    /// </summary>
    public int M_FitStateNum
    {
        get
        {
            return m_fitStateNum;
        }
    }
    public List<StateAuxInfo> M_StateAuxInfo
    {
        get
        {
            return m_stateAuxInfo;
        }
    }

    //阵法状态信息
    public class StateInfo
    {
        public int m_curState;      //属性状态ID
        public bool m_isFit;		//是否符合状态
        public int m_fitNum;        //状态对应的属性卡牌个数
        /// <summary>
        /// Equals m_curState plus m_cardCountNum; it falls back to m_curState when that sum would
        /// pass MAX_STATE_ID.
        /// </summary>
        public int m_nextState;     //下一个属性状态ID

        public int m_nextFitNum;    //下一个属性状态卡牌个数
    }
    /// <summary>
    /// The suit grouping is built before the handlers are registered, so SetCurState always has
    /// m_stateAuxInfo to work with. Every player level-up re-requests data once the opening level
    /// is reached.
    /// </summary>
    public override void Init()
    {
        Instance = this;
        base.Init();
        SetStateTableData();
        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, (EEventType eventId, object p1, object p2) =>
        {
            if (IsEligible())
            {
                ReqPhalanxData();
            }
        });
        EventSys.Instance.AddHander(EEventType.OneKeySetCard, OnOneKeySetCard);
        EventSys.Instance.AddHander(EEventType.SaveSetCard, OnSaveCard);
        EventSys.Instance.AddHander(EEventType.CardAdvSuc, OnAdvCard);
    }
    public bool IsEligible()
    {
        int openLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Phalanx);
        return CAccMgr.Instance.Level >= openLevel;
    }
    /// <summary>
    /// Clears everything derived from the server but rebuilds the suit grouping, because
    /// SetCurState iterates it and indexes its first entry.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_data = null;
        m_maxLevel = 0;
        m_curPhalanxPosCount = 0;
        m_curState = null;
        m_stateAuxInfo = null;
        SetStateTableData();
        m_combatValue = 0;
        m_curAllPosLevel = 0;
        m_needItemCount = 0;
        m_hasPulledData = false;
        PHALANX_MAX_LEVEL = 0;
        POS_MAX_LEVEL = 0;
    }
    #region -----------------------------------------------------服务器发送消息--------------------------------------
    /// <summary>
    /// On success, OnReqPhalanxData runs before onSend, so the callback sees the refreshed state;
    /// on failure only an error is logged.
    /// </summary>
    public void ReqPhalanxData(NetMsgCallBack onSend = null)
    {
        tortador.CSPackageBody phalanxDataReq = new tortador.CSPackageBody();
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_DATA, phalanxDataReq, (tortador.SCPackage msg) =>
        {
            OnReqPhalanxData(msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, () =>
            {
                OnReqPhalanxDataFailed();
            });
    }
    public void OnReqPhalanxData(tortador.SCPackage msg)
    {
        // Below the opening level the response is dropped, so m_data stays null and the null
        // guards elsewhere return early.
        if (!IsEligible())
        {
            return;
        }
        if (msg == null || msg.body == null || msg.body.phalanxDataRsp == null)
        {
            CDebug.LogError("req phalanx data error");
            return;
        }
        m_data = msg.body.phalanxDataRsp;
        // The order matters: SetCurPhalanxPosCount bounds the loop in SetCurCombatValue, and
        // SetCurState must run first so the combat value can add the fitted suits' bonus.
        SetCurState(m_data, ref m_curState);
        SetCurPhalanxPosCount();
        SetCurCombatValue();
        SetCurAllPosLevel();
        CheckRedPoint();
        m_hasPulledData = true;
        // Both max-level values depend only on config tables, so they are refreshed here on every
        // data pull.
        SetPhalanxAllMaxLevel();
        SetPosMaxLevel();
    }
    private void OnReqPhalanxDataFailed()
    {
        CDebug.LogError("req phalanx data error");
    }
    /// <summary>
    /// Sends the current level, so m_data must already be loaded; only a success callback is
    /// registered.
    /// </summary>
    public void LevelUpPhalanx(NetMsgCallBack onSend = null)
    {
        tortador.CSPackageBody phalanxLevelUpReq = new tortador.CSPackageBody();
        phalanxLevelUpReq.phalanxLevelUpReq = new tortador.CSPhalanxLevelUpReq();
        phalanxLevelUpReq.phalanxLevelUpReq.level = m_data.level;
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_LEVEL_UP, phalanxLevelUpReq, (tortador.SCPackage msg) =>
        {
            OnLevelUpPhalanx(msg, onSend);
        });
    }
    private void OnLevelUpPhalanx(tortador.SCPackage msg, NetMsgCallBack onSend)
    {
        // On a nonzero errno, onSend is not invoked.
        if (msg.head.errno != 0)
        {
            return;
        }
        m_data.level = msg.body.phalanxLevelUpRsp.level;
        m_data.low_space = msg.body.phalanxLevelUpRsp.low_space;
        // Mirrors the new space locally instead of re-pulling the list: it appends an empty space
        // at level 1 with card id 0, so the list grows by one per phalanx level-up.
        tortador.phalanxSpace space = new tortador.phalanxSpace();
        space.card = new tortador.CardInfo_one();
        space.card.id = 0;
        space.exp = 0;
        space.level = 1;
        m_data.spaces.Add(space);
        SetCurState(m_data, ref m_curState);
        SetCurPhalanxPosCount();
        SetCurCombatValue();
        SetCurAllPosLevel();
        CheckRedPoint();
        if (onSend != null)
        {
            onSend(msg);
        }
    }
    /// <summary>
    /// Upgrades the space at the 1-based index low_space. GetCanUpgradePos returns null when
    /// low_space is 0 or less, so call this only when a space is waiting to be upgraded.
    /// </summary>
    public void LevelUpPhalanxPos(NetMsgCallBack onSend = null, NetMsgFailCallBack onSendFailed = null, bool needPopError = true)
    {
        tortador.phalanxSpace space = GetCanUpgradePos();
        tortador.CSPackageBody cSPackageBody = new tortador.CSPackageBody();
        cSPackageBody.phalanxSpaceUpReq = new tortador.CSPhalanxSpaceUpReq();
        cSPackageBody.phalanxSpaceUpReq.level = space.level;
        cSPackageBody.phalanxSpaceUpReq.space_id = m_data.low_space;
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_SPACE_UP, cSPackageBody, (tortador.SCPackage msg) =>
        {
            OnLevelUpPhalanxPos(msg, onSend);
        }, onSendFailed, false, false, null, needPopError);
    }
    private void OnLevelUpPhalanxPos(tortador.SCPackage msg, NetMsgCallBack onSend)
    {
        // Unlike OnLevelUpPhalanx, onSend is still called on error, so callers must check
        // msg.head.errno themselves.
        if (msg.head.errno != 0)
        {
            CDebug.LogError("LevelUpPhalanxPos error");
            if (onSend != null)
            {
                onSend(msg);
            }
            return;
        }
        if (m_data.spaces.Count < msg.body.phalanxSpaceUpRsp.space_id)
        {
            CDebug.LogError("LevelUpPhalanxPos error");
        }
        // space_id is 1-based, so space 3 is stored at index 2.
        m_data.spaces[msg.body.phalanxSpaceUpRsp.space_id - 1].level = msg.body.phalanxSpaceUpRsp.level;
        m_data.spaces[msg.body.phalanxSpaceUpRsp.space_id - 1].exp = msg.body.phalanxSpaceUpRsp.exp;
        // A low_space of 0 means no space is waiting; the next upgrade is then the phalanx level
        // itself, as CheckRedPointPhalanx and SetNeedItemCount assume.
        m_data.low_space = msg.body.phalanxSpaceUpRsp.low_space;
        // beast is the value that GetCurSoul returns.
        m_data.beast = msg.body.phalanxSpaceUpRsp.beast;
        SetCurPhalanxPosCount();
        SetCurState(m_data, ref m_curState);
        SetCurCombatValue();
        SetCurAllPosLevel();
        CheckRedPoint();
        if (onSend != null)
        {
            onSend(msg);
        }
        // Raised after onSend, so listeners run after the caller's own callback.
        EventSys.Instance.AddEvent(EEventType.UpgradePhalanxPosSuc, null, null);
    }
    /// <summary>
    /// When no space can be upgraded, it refreshes the data, reports failure through onSendFailed,
    /// and resets the upgrade window if that window is open. On success it only forwards the
    /// message; local state is updated through OnReqAutoLevelUpPahalanxPos.
    /// </summary>
    public void ReqAutoLevelUpPhalanxPos(NetMsgCallBack onSend, NetMsgFailCallBack onSendFailed = null)
    {
        tortador.phalanxSpace space = GetCanUpgradePos();
        if (space == null)
        {
            ReqPhalanxData();
            if (onSendFailed != null)
            {
                onSendFailed();
            }
            if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.phalanx_upgrade_ui_window))
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.phalanx_upgrade_ui_window, true);
            }
            return;
        }
        tortador.CSPackageBody cSPackageBody = new tortador.CSPackageBody();
        cSPackageBody.phalanxSpaceUpReq = new tortador.CSPhalanxSpaceUpReq();
        cSPackageBody.phalanxSpaceUpReq.level = space.level;
        cSPackageBody.phalanxSpaceUpReq.space_id = m_data.low_space;
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_AUTO_SPACE_UP, cSPackageBody, (tortador.SCPackage msg) =>
        {
            if (onSend != null)
            {
                onSend(msg);
            }
        }, onSendFailed);
    }
    /// <summary>
    /// Applies one space-up result and then runs the same refresh sequence as a single upgrade.
    /// </summary>
    public void OnReqAutoLevelUpPahalanxPos(tortador.SCPhalanxSpaceUpRsp result)
    {
        m_data.spaces[result.space_id - 1].level = result.level;
        m_data.spaces[result.space_id - 1].exp = result.exp;
        m_data.low_space = result.low_space;
        m_data.beast = result.beast;
        SetCurPhalanxPosCount();
        SetCurState(m_data, ref m_curState);
        SetCurCombatValue();
        SetCurAllPosLevel();
        CheckRedPoint();
        EventSys.Instance.AddEvent(EEventType.UpgradePhalanxPosSuc, null, null);
    }
    /// <summary>
    /// Applies each result in order. low_space and beast are overwritten each time, so they end
    /// with the last result's values. For example, results for space 2 then space 3 leave low_space
    /// as reported for space 3. Derived values are recomputed once, after the loop.
    /// </summary>
    private void OnReqAutoLevelUpPahalanxPos(tortador.SCPackage msg)
    {
        for (int i = 0; i < msg.body.phalanxAutoSpaceUpRsp.results.Count; i++)
        {
            tortador.SCPhalanxSpaceUpRsp result = msg.body.phalanxAutoSpaceUpRsp.results[i];
            m_data.spaces[result.space_id - 1].level = result.level;
            m_data.spaces[result.space_id - 1].exp = result.exp;
            m_data.low_space = result.low_space;
            m_data.beast = result.beast;
        }
        SetCurPhalanxPosCount();
        SetCurState(m_data, ref m_curState);
        SetCurCombatValue();
        SetCurAllPosLevel();
        CheckRedPoint();
        EventSys.Instance.AddEvent(EEventType.UpgradePhalanxPosSuc, null, null);
    }
    /// <summary>
    /// 更换阵法卡牌
    /// </summary>
    /// <param name="cards">卡牌</param>
    public void ChangePhalanxCard(ref List<tortador.setCardArgs> cards, NetMsgCallBack onSend = null)
    {
        tortador.CSPackageBody phalanxDataReq = new tortador.CSPackageBody();
        phalanxDataReq.phalanxSetCardReq = new tortador.CSPhalanxSetCardReq();
        for (int i = 0; i < cards.Count; i++)
        {
            phalanxDataReq.phalanxSetCardReq.sets.Add(cards[i]);
        }
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_PHALANX_SET_CARD, phalanxDataReq, (tortador.SCPackage msg) =>
        {
            OnChangePhalanxCard(msg, onSend);
        });
    }
    private void OnChangePhalanxCard(tortador.SCPackage msg, NetMsgCallBack onSend)
    {
        if (msg.head.errno != 0)
        {
            CDebug.LogError("ChangePhalanxCard error");
            return;
        }
        // The server's space list replaces the local one entirely, so levels and cards both come
        // from the response. The position count is not refreshed because the phalanx level does
        // not change.
        m_data.spaces.Clear();
        for (int i = 0; i < msg.body.phalanxSetCardRsp.spaces.Count; i++)
        {
            m_data.spaces.Add(msg.body.phalanxSetCardRsp.spaces[i]);
        }
        SetCurState(m_data, ref m_curState);
        SetCurCombatValue();
        SetCurAllPosLevel();
        CheckRedPoint();
        if (onSend != null)
        {
            onSend(msg);
        }
        // The window is closed after onSend, followed by the change event and an analytics join
        // event.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chelunzhan_sec_ui_window, false);
        EventSys.Instance.AddEvent(EEventType.ChangePhalanxCard, null, null);
        DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_zhenfa_Ex);
    }
    #endregion
    #region -----------------------------阵法表----------------------
    //获得最高阵法等级
    public int GetMaxPhalanxLevel()
    {
        if (m_maxLevel <= 0)
        {
            SetMaxPhalanxLevel();
        }
        return m_maxLevel;
    }
    /// <summary>
    /// Keeps a running maximum in m_maxLevel without clearing it first, so it gives a correct
    /// result only when the field starts at 0, which the caller ensures.
    /// </summary>
    private void SetMaxPhalanxLevel()
    {
        Dictionary<object, IExtensible> dic = ResourceSys.Instance.GetTable<zenrelin.ResPhalanxList>();
        foreach (var pair in dic)
        {
            zenrelin.ResPhalanx phalanx = pair.Value as zenrelin.ResPhalanx;
            if (phalanx.ID > m_maxLevel)
            {
                m_maxLevel = phalanx.ID;
            }
        }
    }
    //获当前阵法等级
    public int GetCurPhalanxLevel()
    {
        if (m_data == null)
        {
            return 1;
        }
        return m_data.level;
    }
    //当前阵法对应配置表
    public zenrelin.ResPhalanx GetCurPhalanx()
    {
        return GetPhalanxConfig(GetCurPhalanxLevel());
    }
    #endregion
    #region ------------------------阵位表-----------------
    //获得阵位
    public tortador.phalanxSpace GetPhalanxPos(int pos)
    {
        if (m_data.spaces.Count < pos)
        {
            return null;
        }
        return m_data.spaces[pos - 1];
    }
    //获得当前阵位数
    public int GetCurPhalanxPosCount()
    {
        return m_curPhalanxPosCount;
    }
    /// <summary>
    /// Uses the configured place_count for the current level, not the number of spaces in the list.
    /// </summary>
    private void SetCurPhalanxPosCount()
    {
        zenrelin.ResPhalanx phalanx = GetPhalanxConfig(GetCurPhalanxLevel());
        m_curPhalanxPosCount = phalanx.place_count;
    }
    //获得阵位最大等级
    private void SetPosMaxLevel()
    {
        Dictionary<object, IExtensible> dic = ResourceSys.Instance.GetTable<zenrelin.ResPhalanxSpaceList>();
        POS_MAX_LEVEL = dic.Count;
    }
    public int GetPosMaxLevel()
    {
        return POS_MAX_LEVEL;
    }
    //获得阵法总的满级条件
    private void SetPhalanxAllMaxLevel()
    {
        // Uses the top phalanx level's place_count, not the current one, so the value is a fixed
        // ceiling for the whole phalanx.
        zenrelin.ResPhalanx phalanx = GetPhalanxConfig(GetMaxPhalanxLevel());
        Dictionary<object, IExtensible> dic = ResourceSys.Instance.GetTable<zenrelin.ResPhalanxSpaceList>();
        PHALANX_MAX_LEVEL = phalanx.place_count * dic.Count;
    }
    public int GetPhalanxAllMaxlevel()
    {
        return PHALANX_MAX_LEVEL;
    }
    //获得当前阵位卡牌数
    public int GetCurCardCount()
    {
        int count = 0;
        for (int i = 0; i < m_data.spaces.Count; i++)
        {
            if (m_data.spaces[i].card != null)
            {
                count++;
            }
        }
        return count;
    }
    //获得可以升级的阵位
    public tortador.phalanxSpace GetCanUpgradePos()
    {
        if (m_data.low_space <= 0)
        {
            return null;
        }
        return m_data.spaces[m_data.low_space - 1];
    }
    #endregion
    #region ---------------------阵法状态---------------------------------
    /// <summary>
    /// Rebuilds the state on each call and returns the shared m_curState list itself.
    /// </summary>
    public List<StateInfo> GetCurState()
    {
        SetCurState(m_data, ref m_curState);
        return m_curState;
    }
    //生成state表格数据
    private void SetStateTableData()
    {
        m_stateAuxInfo = new System.Collections.Generic.List<StateAuxInfo>();
        Dictionary<object, IExtensible> dic = ResourceSys.Instance.GetTable<zenrelin.ResPhalanxSuitsList>();
        //查找有多少个品质，每种品质对应的ID,
        Dictionary<int, List<zenrelin.ResPhalanxSuits>> mapLv2Cards = new System.Collections.Generic.Dictionary<int, List<zenrelin.ResPhalanxSuits>>();
        foreach (var pair in dic)
        {
            zenrelin.ResPhalanxSuits ps = pair.Value as zenrelin.ResPhalanxSuits;
            if (mapLv2Cards.ContainsKey(ps.card_level))
            {
                mapLv2Cards[ps.card_level].Add(ps);
            }
            else
            {
                List<zenrelin.ResPhalanxSuits> ls = new System.Collections.Generic.List<zenrelin.ResPhalanxSuits>();
                ls.Add(ps);
                mapLv2Cards.Add(ps.card_level, ls);
            }
        }
        m_levelNum = mapLv2Cards.Count;
        //按等级排序
        List<int> lsskey = new System.Collections.Generic.List<int>();
        foreach (var key in mapLv2Cards.Keys)
        {
            lsskey.Add(key);
        }
        // Ascending level order, so index 0 of m_stateAuxInfo is always the lowest level.
        lsskey.Sort((int k1, int k2) => { return k1 - k2; });
        int totalLevel = lsskey.Count;
        m_cardCountNum = mapLv2Cards[lsskey[0]].Count;
        for (int i = 0; i < totalLevel; i++)//存放卡牌星数
        {
            StateAuxInfo state = new StateAuxInfo();
            int curLevelKey = lsskey[i];
            state.m_lv = curLevelKey;
            for (int j = 0; j < mapLv2Cards[curLevelKey].Count; j++)
            {
                state.m_ID.Add(mapLv2Cards[curLevelKey][j].ID);
            }
            // Descending, so m_ID[0] is the largest ID at that level; for the last level, that
            // value becomes MAX_STATE_ID.
            state.m_ID.Sort((int ID1, int ID2) => { return ID2 - ID1; });
            m_stateAuxInfo.Add(state);
            if (i == totalLevel - 1)
            {
                MAX_STATE_ID = state.m_ID[0];
            }
        }
    }
    //获得某个卡牌符合的状态
    private void SetFitState(CCardSys.CCard card)
    {
        for (int i = 0; i < m_stateAuxInfo.Count; i++)
        {
            StateAuxInfo auxInfo = m_stateAuxInfo[i];
            if (card.m_advLevel >= auxInfo.m_lv)
            {
                auxInfo.m_fitNum++;
            }
        }
    }
    //设置下一个属性的卡牌个数
    private void SetFitNextState(tortador.SCPhalanxDataRsp pdr, ref List<StateInfo> curState)
    {
        for (int i = 0; i < curState.Count; i++)
        {
            curState[i].m_nextFitNum = 0;
        }
        for (int i = 0; i < pdr.spaces.Count; i++)
        {
            tortador.phalanxSpace space = pdr.spaces[i];
            if (space.card != null && space.card.id != 0)
            {
                CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(space.card.id);
                if (card == null)
                {
                    CDebug.LogError("no this card " + space.card.id);
                    continue;
                }
                for (int j = 0; j < curState.Count; j++)
                {
                    StateInfo info = curState[j];
                    int shouldFitLv = info.m_curState;
                    if (info.m_isFit)
                    {
                        shouldFitLv = info.m_nextState;
                    }
                    zenrelin.ResPhalanxSuits phalanxSuits = GetPhalanxSuitConfig(shouldFitLv);
                    if (card.m_advLevel >= phalanxSuits.card_level)
                    {
                        info.m_nextFitNum++;
                    }
                }
            }
        }
    }
    public List<StateAuxInfo> GetAuxStateInfo()
    {
        return m_stateAuxInfo;
    }
    /// <summary>
    /// When isSelf is true, cards come from the player's own collection; when false, a CCard is
    /// built from the space data of another player, and the sort and UI text steps are skipped.
    /// </summary>
    private void SetCurState(tortador.SCPhalanxDataRsp pdr, ref List<StateInfo> curState, bool isSelf = true)
    {
        if (pdr == null)
        {
            return;
        }
        if (curState == null)
        {
            curState = new List<StateInfo>();
        }
        else
        {
            curState.Clear();
        }
        //清除
        for (int i = 0; i < m_stateAuxInfo.Count; i++)
        {
            m_stateAuxInfo[i].m_fitNum = 0;
        }
        //查找符合卡牌品质状态的的卡牌数
        for (int i = 0; i < pdr.spaces.Count; i++)
        {
            tortador.phalanxSpace space = pdr.spaces[i];
            if (space.card != null && space.card.id != 0)
            {
                CCardSys.CCard card = null;
                if (isSelf)
                {
                    card = CCardSys.Instance.GetEnableCardByID(space.card.id);
                }
                else
                {
                    card = new CCardSys.CCard(space.card);
                }
                if (card == null)
                {
                    CDebug.LogError("no this card " + space.card.id);
                    continue;
                }
                SetFitState(card);
            }
        }
        //查找当前状态
        for (int i = 0; i < m_stateAuxInfo.Count; i++)
        {
            bool isFit = false;
            StateInfo state = new StateInfo();
            for (int j = m_stateAuxInfo.Count - 1; j >= 0; j--)
            {
                StateAuxInfo info = m_stateAuxInfo[j];
                if (i < info.m_ID.Count)
                {
                    int stateID = info.m_ID[i];
                    zenrelin.ResPhalanxSuits phalanxSuits = GetPhalanxSuitConfig(stateID);
                    // Overwritten on each level checked, so an unfitted column ends with the
                    // lowest level's count.
                    state.m_fitNum = info.m_fitNum;
                    if (info.m_fitNum >= phalanxSuits.card_count)
                    {
                        isFit = true;
                        state.m_curState = stateID;
                        state.m_isFit = isFit;
                        break;
                    }
                }
            }
            // An unfitted column shows the lowest level's suit at the same position as its target.
            if (!isFit && i < m_stateAuxInfo[0].m_ID.Count)
            {
                state.m_curState = m_stateAuxInfo[0].m_ID[i];
            }
            //设置下个属性的卡牌个数
            state.m_nextState = state.m_curState + m_cardCountNum;
            if (state.m_nextState > MAX_STATE_ID)
            {
                state.m_nextState = state.m_curState;
            }
            curState.Add(state);
        }
        SetFitNextState(pdr, ref curState);
        if (isSelf)
        {
            // Fitted columns come first; within each group, columns are ordered by their current
            // suit's card_count in ascending order.
            curState.Sort((StateInfo s1, StateInfo s2) =>
            {
                if (s1.m_isFit && !s2.m_isFit)
                {
                    return -1;
                }
                else if (!s1.m_isFit && s2.m_isFit)
                {
                    return 1;
                }
                else
                {
                    zenrelin.ResPhalanxSuits ps1 = GetPhalanxSuitConfig(s1.m_curState);
                    zenrelin.ResPhalanxSuits ps2 = GetPhalanxSuitConfig(s2.m_curState);
                    return ps1.card_count - ps2.card_count;
                }
            });
            SetPhalanxStateText();
        }
    }
    /// <summary>
    /// Each cell holds three strings: a name line with progress, a quality line, and the buff
    /// remarks.
    /// </summary>
    public class PhalanxText
    {
        public List<string> m_text;
        public PhalanxText()
        {
            m_text = new List<string>();
        }
    }
    //设置阵法状态文字信息
    public void SetPhalanxStateText()
    {
        if (m_phalanxText == null)
        {
            m_phalanxText = new List<List<PhalanxText>>();
        }
        m_phalanxText.Clear();
        List<PhalanxText> text1 = new System.Collections.Generic.List<PhalanxText>();
        SetPhalanxStateText1(ref text1);
        m_phalanxText.Add(text1);
        List<PhalanxText> text2 = new List<PhalanxText>();
        SetPhalanxStateText2(ref text2);
        m_phalanxText.Add(text2);
        List<PhalanxText> text3 = new List<PhalanxText>();
        SetPhalanxStateText3(ref text3);
        m_phalanxText.Add(text3);
    }
    private void SetPhalanxStateText1(ref List<PhalanxText> phalanxTexts)
    {
        bool hasSuits = false;
        for (int i = 0; i < m_curState.Count; i++)
        {
            StateInfo info = m_curState[i];
            if (info.m_isFit)
            {
                hasSuits = true;
                break;
            }
        }
        // The placeholder still adds three strings so that consumers can always read three entries
        // per cell.
        if (!hasSuits)
        {
            PhalanxText cell = new PhalanxText();
            cell.m_text.Add(TextData.GetText(EnumText.ET_Phalanx10));
            cell.m_text.Add("");
            cell.m_text.Add("");
            phalanxTexts.Add(cell);
            return;
        }
        for (int i = 0; i < m_curState.Count; i++)
        {
            PhalanxText item = new PhalanxText();
            StateInfo info = m_curState[i];
            if (!info.m_isFit)
            {
                continue;
            }
            int curState = info.m_curState;
            zenrelin.ResPhalanxSuits phalanxSuits = GetPhalanxSuitConfig(curState);
            string strColor = WindowRoot.GetqulityColor(phalanxSuits.card_level);

            // Fitted suits always show full progress, count over count.
            string sta = TortaDorTools.AssembleStr(strColor + phalanxSuits.name, "[05d300](" + phalanxSuits.card_count + "/" + phalanxSuits.card_count + ")");
            item.m_text.Add(sta);
            string qulity = strColor + TextData.GetText(EnumText.ET_Phalanx11, phalanxSuits.card_count.ToString(), WindowRoot.GetqulityColorText(phalanxSuits.card_level));
            item.m_text.Add(qulity);
            string attribute = "[ffe1ad]";
            for (int j = 0; j < phalanxSuits.buff.Count; j++)
            {
                zenrelin.ResBuff buff = ResourceSys.Instance.GetEntry<zenrelin.ResBuffList>(phalanxSuits.buff[j]) as zenrelin.ResBuff;
                attribute += buff.remark + "\n";
            }
            item.m_text.Add(attribute);
            phalanxTexts.Add(item);
        }
    }
    private void SetPhalanxStateText2(ref List<PhalanxText> phalanxTexts)
    {
        bool hasSuits = false;
        for (int i = 0; i < m_curState.Count; i++)
        {
            StateInfo info = m_curState[i];
            if (info.m_isFit)
            {
                hasSuits = true;
                break;
            }
        }
        // Same placeholder as list 0, keeping the three-string cell shape.
        if (!hasSuits)
        {
            PhalanxText cell = new PhalanxText();
            cell.m_text.Add(TextData.GetText(EnumText.ET_Phalanx10));
            cell.m_text.Add("");
            cell.m_text.Add("");
            phalanxTexts.Add(cell);
            return;
        }
        //有符合状态的
        for (int i = 0; i < m_curState.Count; i++)
        {
            PhalanxText item = new PhalanxText();
            StateInfo info = m_curState[i];
            if (!info.m_isFit)
            {
                continue;
            }
            int curState = info.m_curState;
            zenrelin.ResPhalanxSuits phalanxSuits = GetPhalanxSuitConfig(curState);
            string strColor = WindowRoot.GetqulityColor(phalanxSuits.card_level);

            string sta = strColor + phalanxSuits.name + "[05d300](" + phalanxSuits.card_count + "/" + phalanxSuits.card_count + ")";
            item.m_text.Add(sta);
            string qulity = strColor + TextData.GetText(EnumText.ET_Phalanx11, phalanxSuits.card_count.ToString(), WindowRoot.GetqulityColorText(phalanxSuits.card_level));
            item.m_text.Add(qulity);
            string attribute = "[ffe1ad]";
            for (int j = 0; j < phalanxSuits.buff.Count; j++)
            {
                zenrelin.ResBuff buff = ResourceSys.Instance.GetEntry<zenrelin.ResBuffList>(phalanxSuits.buff[j]) as zenrelin.ResBuff;
                attribute += buff.remark + "\n";
            }
            item.m_text.Add(attribute);
            phalanxTexts.Add(item);
        }
    }
    /// <summary>
    /// Shows the next suit for fitted columns and the current suit for the others, with progress
    /// taken from m_nextFitNum. For example, 2 matching cards against a card_count of 4 show (2/4)
    /// with the other color prefix; 4 or more show (4/4).
    /// </summary>
    private void SetPhalanxStateText3(ref List<PhalanxText> phalanxTexts)
    {
        for (int i = 0; i < m_curState.Count; i++)
        {
            PhalanxText item = new PhalanxText();
            StateInfo info = m_curState[i];
            int curState;
            if (info.m_isFit)
            {
                curState = info.m_nextState;
            }
            else
            {
                curState = info.m_curState;
            }
            zenrelin.ResPhalanxSuits phalanxSuits = GetPhalanxSuitConfig(curState);
            string strColor = WindowRoot.GetqulityColor(phalanxSuits.card_level);
            string sta = strColor + phalanxSuits.name;
            if (info.m_nextFitNum >= phalanxSuits.card_count)
            {
                sta = sta + "[05d300](" + phalanxSuits.card_count + "/" + phalanxSuits.card_count + ")";
            }
            else
            {
                sta = sta + "[ff0e0e](" + info.m_nextFitNum + "/" + phalanxSuits.card_count + ")";
            }
            item.m_text.Add(sta);

            string qulity = strColor + TextData.GetText(EnumText.ET_Phalanx11, phalanxSuits.card_count.ToString(), WindowRoot.GetqulityColorText(phalanxSuits.card_level));
            item.m_text.Add(qulity);
            string attribute = "[ffe1ad]";
            for (int j = 0; j < phalanxSuits.buff.Count; j++)
            {
                zenrelin.ResBuff buff = ResourceSys.Instance.GetEntry<zenrelin.ResBuffList>(phalanxSuits.buff[j]) as zenrelin.ResBuff;
                // Missing buff entries are skipped, so a cell may have fewer remark lines than
                // buff IDs.
                if (buff != null)
                {
                    attribute += buff.remark + "\n";
                }
            }
            item.m_text.Add(attribute);
            phalanxTexts.Add(item);
        }
    }
    /// <summary>
    /// type must be 0, 1 or 2, matching the order in which SetPhalanxStateText adds the lists.
    /// </summary>
    public List<PhalanxText> GetPhalanxText(int type)
    {
        return m_phalanxText[type];
    }
    #endregion
    #region -----------------------------------事件操作---------------------------------
    private void OnOneKeySetCard(EEventType eventId, object param1, object param2)
    {
        // Only tag 1 is handled; param1 must be a boxed int.
        int tag = (int)param1;
        if (tag != 1)
        {
            return;
        }
        List<CCardSys.CCard> cards = CCardSys.Instance.GetEnableCardList(0, true);
        zenrelin.ResPhalanx phalanx = GetPhalanxConfig(GetCurPhalanxLevel());
        List<tortador.setCardArgs> setCards = new List<tortador.setCardArgs>();
        // Fills the configured number of spaces with cards in the order of the enabled card list.
        // Example: 5 places and 3 cards put cards in spaces 1-3 and card id 0 in spaces 4 and 5.
        for (int i = 0; i < phalanx.place_count; i++)
        {
            tortador.setCardArgs args = new tortador.setCardArgs();
            if (i >= cards.Count)
            {
                args.card_id = 0;
                args.space_id = i + 1;
            }
            else
            {
                args.card_id = cards[i].m_id;
                args.space_id = i + 1;
            }
            setCards.Add(args);
        }
        ChangePhalanxCard(ref setCards);
        // The sound plays as soon as the request is sent, not when the response arrives.
        SoundManager.instance.PlaySounds(EnumUISounds.UI_zhenfa_shangzhen);
    }
    private void OnSaveCard(EEventType eventId, object param1, object param2)
    {
        int tag = (int)param1;
        if (tag != 1)
        {
            return;
        }
        // param2 lists card IDs in space order; missing positions are sent as 0, and extra IDs
        // beyond the position count are ignored.
        List<int> ls = param2 as List<int>;
        List<tortador.setCardArgs> setCards = new List<tortador.setCardArgs>();
        int count = GetCurPhalanxPosCount();
        for (int i = 0; i < count; i++)
        {
            tortador.setCardArgs args = new tortador.setCardArgs();
            if (ls.Count > i)
            {
                args.card_id = ls[i];
            }
            else
            {
                args.card_id = 0;
            }
            args.space_id = i + 1;
            setCards.Add(args);
        }
        ChangePhalanxCard(ref setCards);
    }
    /// <summary>
    /// Advancing a card changes its m_advLevel and combat value, so the suit fit and the combat
    /// total are recomputed; space levels are not affected.
    /// </summary>
    private void OnAdvCard(EEventType eventId, object param1, object param2)
    {
        SetCurState(m_data, ref m_curState);
        SetCurCombatValue();
        CheckRedPoint();
    }
    #endregion
    #region ---------------------------------------------阵法战斗力，增值时间需要---------------------------------------
    /// <summary>
    /// Sums three parts: each placed card's combat times its space's addition times 0.001 (10000 ×
    /// 150 × 0.001 = 1500), the combat of each fitted suit, and the phalanx level's own combat. The
    /// change event is raised only when the total differs and needSendEvent is true.
    /// </summary>
    private void SetCurCombatValue(bool needSendEvent = true)
    {
        if (m_data == null)
        {
            return;
        }
        float oldValue = m_combatValue;
        m_combatValue = 0;
        int curCount = GetCurPhalanxPosCount();
        for (int i = 0; i < curCount; i++)
        {
            tortador.phalanxSpace space = GetPhalanxPos(i + 1);
            if (space != null && space.card != null && space.card.id != 0)
            {
                CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(space.card.id);
                if (card != null)
                {
                    zenrelin.ResPhalanxSpace spaceConfig = GetPhalanxPosConfig(space.level);
                    m_combatValue += (float)card.m_combatValue * (float)spaceConfig.addition * 0.001f;
                }
            }
        }
        if (m_curState != null)
        {
            m_fitStateNum = 0;
            for (int i = 0; i < m_curState.Count; i++)
            {
                StateInfo info = m_curState[i];
                if (info.m_isFit)
                {
                    m_fitStateNum++;
                    zenrelin.ResPhalanxSuits curS = GetPhalanxSuitConfig(info.m_curState);
                    if (curS != null)
                    {
                        m_combatValue += curS.combat;//这里增加多少通过不同属性索引来的
                    }
                }
            }
        }
        zenrelin.ResPhalanx phalanx = GetPhalanxConfig(m_data.level);
        m_combatValue += phalanx.combat;
        if (needSendEvent)
        {
            if (oldValue != m_combatValue)
            {
                EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null, null);
            }
        }
    }
    /// <summary>
    /// Returns 0 before data arrives or below the opening level; otherwise it recomputes without
    /// raising the change event.
    /// </summary>
    public float GetCurCombatValue()
    {
        if (m_data == null)
        {
            return 0;
        }
        int openLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Phalanx);
        if (CAccMgr.Instance.Level < openLevel)
        {
            return 0;
        }
        SetCurCombatValue(false);
        return m_combatValue;
    }
    #endregion
    #region -------------------------------阵法灵力-...........................
    public int GetCurSoul()
    {
        return m_data.beast;
    }
    //获得当前阵位总等级
    private void SetCurAllPosLevel()
    {
        m_curAllPosLevel = 0;
        for (int i = 0; i < m_data.spaces.Count; i++)
        {
            m_curAllPosLevel += m_data.spaces[i].level;
        }
    }
    public int GetCurAllPosLevel()
    {
        return m_curAllPosLevel;
    }
    //获得升级阵法位、阵法需要道具数量
    private void SetNeedItemCount()
    {
        if (GetCanUpgradePos() == null)
        {
            zenrelin.ResPhalanx phalanx = GetPhalanxConfig(m_data.level);
            m_needItemCount = phalanx.costnum;
        }
        else
        {
            tortador.phalanxSpace space = GetCanUpgradePos();
            zenrelin.ResPhalanxSpace spaceConfig = GetPhalanxPosConfig(space.level);
            m_needItemCount = spaceConfig.cost;
        }
    }
    public int GetNeedItemCount()
    {
        SetNeedItemCount();
        return m_needItemCount;
    }
    /// <summary>
    /// Uses the same branch as SetNeedItemCount to choose the item ID (costid or prop) and returns
    /// 0 when the bag has none of it.
    /// </summary>
    public int GetHasNeedItemCount()
    {
        if (GetCanUpgradePos() == null)
        {
            zenrelin.ResPhalanx phalanx = GetPhalanxConfig(m_data.level);
            tortador.BagItem item = PackSys.CreateInstance().GetItemByID(phalanx.costid);
            if (item == null)
            {
                return 0;
            }
            return item.num;
        }
        else
        {
            zenrelin.ResPhalanxSpace spaceConfig = GetPhalanxPosConfig(GetCanUpgradePos().level);
            tortador.BagItem item = PackSys.CreateInstance().GetItemByID(spaceConfig.prop);
            if (item == null)
            {
                return 0;
            }
            return item.num;
        }
    }
    #endregion
    #region -------------------------------------阵法属性加成---------------------------------
    /// <summary>
    /// Appends to the list without clearing it, so the caller passes a non-null list, possibly
    /// already holding buffs.
    /// </summary>
    public void GetBuffs(ref List<int> buffs)
    {
        if (!IsEligible())
        {
            return;
        }
        if (m_curState == null)
        {
            return;
        }
        for (int i = 0; i < m_curState.Count; i++)
        {
            if (m_curState[i].m_isFit)
            {
                zenrelin.ResPhalanxSuits phalanxSuits = GetPhalanxSuitConfig(m_curState[i].m_curState);
                buffs.AddRange(phalanxSuits.buff);
            }
        }
    }
    /// <summary>
    /// Builds a temporary state from another player's data with isSelf set to false. If phalanxData
    /// is null, SetCurState returns early, the list stays empty and no buffs are added.
    /// </summary>
    public void GetBuffs(tortador.DetailInfo di, ref List<int> buffs)
    {
        List<StateInfo> curState = new List<StateInfo>();
        SetCurState(di.phalanxData, ref curState, false);
        for (int i = 0; i < curState.Count; i++)
        {
            if (curState[i].m_isFit)
            {
                zenrelin.ResPhalanxSuits phalanxSuits = GetPhalanxSuitConfig(curState[i].m_curState);
                buffs.AddRange(phalanxSuits.buff);
            }
        }
    }
    #endregion
    #region -------------------------红点--------------------------
    /// <summary>
    /// Returns true for an empty space list; a card id of 0 counts as an empty space.
    /// </summary>
    public bool IsAllPosHaveCard()
    {
        for (int i = 0; i < m_data.spaces.Count; i++)
        {
            tortador.phalanxSpace space = m_data.spaces[i];
            if (space.card == null || space.card.id == 0)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Only checks the first place_count spaces.
    /// </summary>
    private bool HasCardInPhalanx(int id)
    {
        int curCount = GetCurPhalanxPosCount();
        for (int i = 0; i < curCount; i++)
        {
            tortador.phalanxSpace space = GetPhalanxPos(i + 1);
            if (space != null && space.card != null && space.card.id == id)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Checks run in a fixed order and stop at the first one that holds: a better card, an empty
    /// space that could be filled, a phalanx upgrade, then a space upgrade.
    /// </summary>
    public bool CheckRedPoint()
    {
        if (m_data == null)
        {
            return false;
        }
        if (CheckRedPointHasBetterCard())
        {
            return true;
        }
        if (CheckRedPointHasPos())
        {
            return true;
        }
        if (CheckRedPointPhalanx())
        {
            return true;
        }
        if (CheckRedPointPhalanxPos())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Takes the highest combat value among cards not placed in the phalanx and signals when any
    /// placed card is weaker. Example: a free card at 900 and a placed card at 700 give true.
    /// </summary>
    public bool CheckRedPointHasBetterCard()
    {
        if (IsAllPosHaveCard())
        {
            List<CCardSys.CCard> cardlList = CCardSys.Instance.GetEnableCardList(0, false);
            int maxCVal = 0;
            for (int i = 0; i < cardlList.Count; i++)
            {
                if (!HasCardInPhalanx(cardlList[i].m_id))
                {
                    int cVal = cardlList[i].m_combatValue;
                    maxCVal = maxCVal > cVal ? maxCVal : cVal;
                }
            }
            int curCount = GetCurPhalanxPosCount();
            for (int i = 0; i < curCount; i++)
            {
                tortador.phalanxSpace space = GetPhalanxPos(i + 1);
                if (space != null && space.card != null && space.card.id != 0)
                {
                    CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(space.card.id);
                    if (card != null && card.m_combatValue < maxCVal)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    public bool CheckRedPointHasPos()
    {
        if (!IsAllPosHaveCard())
        {
            // True when a space is empty and the player owns more enabled cards than
            // GetCurCardCount counts.
            if (CCardSys.Instance.GetEnableCardList(0, false).Count > GetCurCardCount())
            {
                return true;
            }
        }
        return false;
    }
    //是否可以升级阵法
    public bool CheckRedPointPhalanx()
    {
        // Equality with the ceiling means every space is at maximum, so nothing can be upgraded.
        if (GetCurAllPosLevel() == GetPhalanxAllMaxlevel())
        {
            return false;
        }
        // With no space waiting, the phalanx itself is the upgrade target, and it needs costnum
        // units of item costid.
        if (m_data.low_space == 0)
        {
            int curPLevel = GetCurPhalanxLevel();
            zenrelin.ResPhalanx phalanx = GetPhalanxConfig(curPLevel);
            tortador.BagItem item = PackSys.CreateInstance().GetItemByID(phalanx.costid);
            return item != null && item.num >= phalanx.costnum;
        }
        return false;
    }
    //是否可以升级阵位
    public bool CheckRedPointPhalanxPos()
    {
        if (GetCurAllPosLevel() == GetPhalanxAllMaxlevel())
        {
            return false;
        }
        // Otherwise the waiting space needs cost units of item prop, as configured for its current
        // level.
        if (m_data.low_space != 0)
        {
            tortador.phalanxSpace space = GetCanUpgradePos();
            zenrelin.ResPhalanxSpace spaceConfig = GetPhalanxPosConfig(space.level);
            tortador.BagItem item = PackSys.CreateInstance().GetItemByID(spaceConfig.prop);
            return item != null && item.num >= spaceConfig.cost;
        }
        return false;
    }
    #endregion
    #region ------------------------------获得资源表-----------------
    /// <summary>
    /// All three lookups log an error and return null for an unknown ID; most callers dereference
    /// the result directly.
    /// </summary>
    public static zenrelin.ResPhalanxSpace GetPhalanxPosConfig(int id)
    {
        IExtensible ex = ResourceSys.Instance.GetEntry<zenrelin.ResPhalanxSpaceList>(id);
        if (ex == null)
        {
            CDebug.LogError("no this phalanx pos " + id);
            return null;
        }
        return ex as zenrelin.ResPhalanxSpace;
    }
    public static zenrelin.ResPhalanx GetPhalanxConfig(int id)
    {
        IExtensible ex = ResourceSys.Instance.GetEntry<zenrelin.ResPhalanxList>(id);
        if (ex == null)
        {
            CDebug.LogError("no this phalanx " + id);
            return null;
        }
        return ex as zenrelin.ResPhalanx;
    }
    public static zenrelin.ResPhalanxSuits GetPhalanxSuitConfig(int id)
    {
        IExtensible ex = ResourceSys.Instance.GetEntry<zenrelin.ResPhalanxSuitsList>(id);
        if (ex == null)
        {
            CDebug.LogError("no this phalanx suit " + id);
            return null;
        }
        return ex as zenrelin.ResPhalanxSuits;
    }
    #endregion
    //获得阵法中的卡牌列表
    public List<int> GetUsedCardLs()
    {
        List<int> ls = new List<int>();
        if (m_data != null)
        {
            for (int i = 0; i < m_data.spaces.Count; i++)
            {
                if (m_data.spaces[i].card != null)
                {
                    ls.Add(m_data.spaces[i].card.id);
                }
            }
        }
        return ls;
    }

    /// <summary>
    /// For example, a need of 5 with 7 in the bag returns true; an equal amount also passes.
    /// </summary>
    public bool CheckBookEnough()
    {
        if (GetNeedItemCount() <= GetHasNeedItemCount())
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
