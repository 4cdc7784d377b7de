/*
 * Keeps client state for a timed match mode: each owned card's power and streak, the cards chosen
 * to join, the day's power buff, rank and points, and battle records. saveNetData rebuilds this
 * state from a server reply. Records whose scheduled time has already passed go straight into the
 * history and per-card text, and the rest are queued in m_showRecordInfo. Update then reveals
 * queued records during the 1800-second window after m_startTimeValue. Card-setting events replace
 * m_lastJoinMatchCardList and send it to the server. The finish message, depending on its flag,
 * either starts the reveal or clears the match state.
 */
using System;
using System.Collections.Generic;
using tortador;
using UnityEngine;
using ProtoBuf;
using zenrelin;

public class CTagMatchSys : ISystem
{
    #region class
    /// <summary>
    /// One row per owned card, used for ranking cards and choosing which join. m_power holds the
    /// card's combat value, possibly raised by the day's buff, and m_fightRecord holds the latest
    /// record count reported for the card.
    /// </summary>
    public class CMatchCardRecord
    {
        public int m_cardID;
        public int m_fightRecord;
        public int m_power;
        /// <summary>
        /// A record of -1 means no fight has been recorded yet; ClearSysInfo resets every row to
        /// the same value. The card must be known to CCardSys, because its combat value is read
        /// from there.
        /// </summary>
        public CMatchCardRecord(int cardID, int record = -1)
        {
            m_cardID = cardID;
            m_fightRecord = record;
            m_power = GameRoot.GetGameSystem<CCardSys>().GetEnableCardByID(cardID).m_combatValue;
        }
        /// <summary>
        /// Builds a row from a card entry in a server reply, taking the feat count as the starting
        /// fight record.
        /// </summary>
        public CMatchCardRecord(wheelCardInfo cardInfo)
        {
            m_cardID = cardInfo.id;
            m_fightRecord = cardInfo.feat;
            m_power = GameRoot.GetGameSystem<CCardSys>().GetEnableCardByID(m_cardID).m_combatValue;
        }
    };
    /// <summary>
    /// One battle result, built from the server's battleRecord. m_recordShowSeq sets when the
    /// result is revealed during the match window, m_textId picks the text template, and
    /// m_cardSort, when above zero, picks a wake-up name for the opponent card.
    /// </summary>
    public class CMatchFightRecord
    {
        public int m_textId;
        public string m_opponentName;
        public int m_ownCardId;
        public int m_opponentCardId;
        public int m_opponentCardQuality;
        public int m_record;
        public int m_obtainPoint;
        public int m_ownCardHP;
        public int m_opponentRecord;
        public int m_recordShowSeq;
        public int m_cardSort;

        public CMatchFightRecord(battleRecord record)
        {
            m_obtainPoint = record.point;
            m_textId = record.textID;
            m_record = record.succ_num;
            m_ownCardId = record.owncardid;
            m_opponentCardId = record.opponentcardid;
            m_opponentCardQuality = record.opp_adv_level;
            m_ownCardHP = record.hp;
            m_opponentName = record.opponentName;
            m_opponentRecord = record.opp_succ_num;
            m_recordShowSeq = record.seq;
            m_cardSort = record.opp_jiang_type;
        }

        public CMatchFightRecord()
        {
            
        }
    };
    #endregion

    /// <summary>
    /// Set in Init from the game system registry. The event handlers go through it rather than
    /// through this.
    /// </summary>
    public static CTagMatchSys Instance;

    public bool m_isStartTagMatch = false;

    /// <summary>
    /// The ranking list. The sort helpers reorder it in place, and it is rebuilt from the owned
    /// cards on every saveNetData.
    /// </summary>
    public List<CMatchCardRecord> m_matchCardInfo = new List<CMatchCardRecord>();
    public List<CMatchFightRecord> m_fightRecordInfo = new List<CMatchFightRecord>();
    /// <summary>
    /// Records received from the server that are not due yet. selectShowRecordToShow moves them
    /// into m_fightRecordInfo once their scheduled time passes.
    /// </summary>
    public List<CMatchFightRecord> m_showRecordInfo = new List<CMatchFightRecord>();
    /// <summary>
    /// Filled by CheckIsAllJoinRedPoint with the cards that are not in the join list.
    /// </summary>
    public List<CMatchCardRecord> m_remainCardInfo = new List<CMatchCardRecord>();

    public bool m_isRegister = false;
    public int m_matchPoint = 0;
    public int m_matchRank = 0;
    /// <summary>
    /// Compared against 1; the value comes straight from the server's is_get_reward field.
    /// </summary>
    public int m_isCanGetReward = 0;
    public int m_showRecordIndex = 0;
    public bool m_isNetRequested = false;

    public ResTagMatchBuffItem m_todayAddBuff;
    private List<CCardSys.CCard> m_enableCardList;

    /// <summary>
    /// Display strings keyed by the id of the player's own card, with one string appended per
    /// record in arrival order.
    /// </summary>
    public Dictionary<int, List<string>> m_fightRecordStrDic = new Dictionary<int, List<string>>();

    /// <summary>
    /// Card ids chosen to join the match. getLastJoinMatchCardList sorts this list in place and
    /// returns it, so callers work on the stored list itself.
    /// </summary>
    public List<int> m_lastJoinMatchCardList = new List<int>();

    //added for serv time show on battle
    public bool m_isInWarShowRecord = false;
    /// <summary>
    /// Match start as seconds since midnight of the server date. All window checks compare against
    /// this value plus or minus 1800.
    /// </summary>
    public int m_startTimeValue = 0;
    public int m_broadTime = 0;
    /// <summary>
    /// Total sequence count from the server. A record's reveal time is seq / m_totalTimeSum of the
    /// 1800-second window.
    /// </summary>
    public int m_totalTimeSum = 0;
    private float m_curTimeSum = 0;
    /// <summary>
    /// Interval between reveal passes in Update. A value of -1 or below disables the passes.
    /// </summary>
    private float m_showRecordTimeDelta = -1;
    public bool m_startServeComputeRecord = false;
    /// <summary>
    /// Set once the buff request has been answered, so sendTagMatchTodayBuffReq asks only once
    /// until Reset clears it.
    /// </summary>
    public bool m_isSendTodayBuffBeforeMatch = false;

    public override void Init()
    {
        Instance = GameRoot.GetGameSystem<CTagMatchSys>();
        base.Init();
        // Registering here means finish messages are handled from startup, before any data request
        // is made.
        RegistNewFightInfoComing();

        // Reads the start time from a constant table entry and stores the broadcast time 30
        // seconds later.
        m_startTimeValue = (int) ConstantsData.GetValue(80018);
        m_broadTime = m_startTimeValue + 30;

        // Both handlers ignore events whose first parameter is not 0.
        EventSys.Instance.AddHander(EEventType.OneKeySetCard, OnOneKeySetCard);
        EventSys.Instance.AddHander(EEventType.SaveSetCard, OnSaveCard);
    }

    public override void Reset()
    {
        base.Reset();
        m_isStartTagMatch = false;
        this.m_matchCardInfo.Clear();
        this.m_fightRecordInfo.Clear();
        this.m_showRecordInfo.Clear();
        this.m_fightRecordStrDic.Clear();
        this.m_isRegister = false;
        this.m_matchPoint = 0;
        this.m_isCanGetReward = 0;
        m_showRecordIndex = 0;
        this.m_isNetRequested = false;
        m_todayAddBuff = null;
        this.m_lastJoinMatchCardList.Clear();
        m_startTimeValue = 0;
        m_broadTime = 0;
        m_totalTimeSum = 0;
        m_startServeComputeRecord = false;
        m_isSendTodayBuffBeforeMatch = false;
    }

    private void TestSys()
    {
        this.m_matchRank = 1;
        this.m_matchPoint = 10000;
        m_todayAddBuff = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTagMatchBuffList>(1) as ResTagMatchBuffItem;
        CMatchFightRecord tempRecord = new CMatchFightRecord();
        tempRecord.m_obtainPoint = (10);
        tempRecord.m_textId = 5001;
        tempRecord.m_record = 3;
        tempRecord.m_ownCardId = 101;
        tempRecord.m_opponentCardId = 101;
        tempRecord.m_opponentCardQuality = 1;
        tempRecord.m_ownCardHP = 100;
        tempRecord.m_opponentName = TextData.GetText(400580);

        this.AddMatchFightRecord(tempRecord);
        this.AddMatchFightRecord(tempRecord);
        this.AddMatchFightRecord(tempRecord);
    }

    /// <summary>
    /// Rebuilds the ranking list from the cards CCardSys reports as owned, skipping null entries.
    /// Powers come in without the day's buff, so HandleTodayAddBuff must run afterwards, as it does
    /// in saveNetData.
    /// </summary>
    public void initCardInfo()
    {
        this.m_matchCardInfo.Clear();
        this.m_enableCardList = GameRoot.GetGameSystem<CCardSys>().getOwnCardList();

        for (int i = 0; i < this.m_enableCardList.Count; ++i)
        {
            if (this.m_enableCardList[i] == null) continue;

            this.m_matchCardInfo.Add(new CMatchCardRecord(this.m_enableCardList[i].m_id));
        }
    }

    /// <summary>
    /// Adds a row only for a card id not yet in the list. The buff is applied to the new row, and
    /// the list is re-sorted so the card takes its place by power. Existing rows are left alone.
    /// </summary>
    public void updateCardInfo(int cardId)
    {
        CMatchCardRecord cardRecord = this.m_matchCardInfo.Find((CMatchCardRecord record) =>
        {
            return record.m_cardID == cardId;
        });

        if (cardRecord == null)
        {
            //add new card
            this.m_matchCardInfo.Add(new CMatchCardRecord(cardId));
            HandleSingleCardTodayBuff(this.m_matchCardInfo[this.m_matchCardInfo.Count - 1]);

            this.SortMatchCardListByPower();
        }

    }

    /// <summary>
    /// Syncs rows with m_enableCardList from the last initCardInfo. A missing card gets a new row,
    /// and an existing row gets its current combat value. Nothing happens before initCardInfo has
    /// run at least once.
    /// </summary>
    public void RefreshCardPower()
    {
        if (m_enableCardList != null)
        {
            for (int i = 0; i < m_enableCardList.Count; i++)
            {
                CMatchCardRecord record = m_matchCardInfo.Find(delegate(CTagMatchSys.CMatchCardRecord item)
                {
                    return item.m_cardID == m_enableCardList[i].m_id;
                });

                if (record == null)
                {
                    CMatchCardRecord newRecord = new CMatchCardRecord(m_enableCardList[i].m_id);

                    HandleSingleCardTodayBuff(newRecord);

                    m_matchCardInfo.Add(newRecord);
                }
                else
                {
                    // Power is reset to the base combat value before the buff is reapplied,
                    // because the buff multiplies whatever m_power already holds and would
                    // otherwise stack.
                    record.m_power = m_enableCardList[i].m_combatValue;
                    HandleSingleCardTodayBuff(record);
                }
            }
        }
    }

    /// <summary>
    /// With a null msg this only rebuilds cards, applies the buff and sorts. With a reply it also
    /// replaces history, rank, points, registration and the join list.
    /// </summary>
    public void saveNetData(SCWheelwarDataRsp msg = null)
    {
        this.initCardInfo();

        if (msg != null)
        {
            this.m_fightRecordInfo.Clear();
            this.m_lastJoinMatchCardList.Clear();
            this.m_fightRecordStrDic.Clear();

            this.m_matchRank = msg.rank;
            this.m_matchPoint = msg.point;
            this.m_isCanGetReward = msg.is_get_reward;
            this.m_isRegister = (msg.is_join == 1);
            // The main-city refresh event is raised only once system init is done, so a reply that
            // arrives during startup does not raise it.
            if(GameRoot.Instance.m_initSysDone)
            {
                EventSys.Instance.AddEvent(EEventType.UI_Msg_InMainCityWindow, null, null);
            }


            // This must be set before checkCurShowRecordIndex, which divides by it to schedule
            // each record.
            this.m_totalTimeSum = msg.total_record;
            // The index is how many records are already due. Records before it are shown now, and
            // records from it onward wait for Update.
            m_showRecordIndex = this.checkCurShowRecordIndex(msg.battleRecords);

            if (msg.buff > 0)
            {
                this.m_todayAddBuff = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTagMatchBuffList>(msg.buff) as ResTagMatchBuffItem;
            }

            // If every record is already due, no timed reveal is needed, and the in-war flag turns
            // off.
            if (m_showRecordIndex == msg.battleRecords.Count)
            {
                m_isInWarShowRecord = false;
            }
            else
            {
                m_isInWarShowRecord = true;
            }

            if (m_isInWarShowRecord == true)
            {
                // Due records are added in order, and each owning card's streak is set from the
                // record. When a card has several records, its last one wins.
                for (int i = 0; i < m_showRecordIndex; ++i)
                {
                    this.m_fightRecordInfo.Add(new CMatchFightRecord(msg.battleRecords[i]));
                    this.AddFightRecordStrList(m_fightRecordInfo[m_fightRecordInfo.Count - 1]);

                    for (int j = 0; j < m_matchCardInfo.Count; ++j)
                    {
                        if (m_matchCardInfo[j].m_cardID == m_fightRecordInfo[m_fightRecordInfo.Count - 1].m_ownCardId)
                        {
                            m_matchCardInfo[j].m_fightRecord = msg.battleRecords[i].succ_num;
                        }
                    }
                }

                this.m_showRecordInfo.Clear();
                for (int i = m_showRecordIndex; i < msg.battleRecords.Count; ++i)
                {
                    m_showRecordInfo.Add(new CMatchFightRecord(msg.battleRecords[i]));
                }

                // Only reply cards the player still owns enter the join list. Unknown ids are
                // dropped, because later sorting looks each id up in m_matchCardInfo.
                foreach (var item in msg.cards)
                {
                    CMatchCardRecord record = m_matchCardInfo.Find(delegate(CTagMatchSys.CMatchCardRecord cardRecord)
                    {
                        return cardRecord.m_cardID == item.id;
                    });

                    if (record != null)
                    {
                        this.m_lastJoinMatchCardList.Add(item.id);
                    }
                }
            }
            else
            {
                foreach (var item in msg.battleRecords)
                {
                    this.m_fightRecordInfo.Add(new CMatchFightRecord(item));
                    this.AddFightRecordStrList(m_fightRecordInfo[m_fightRecordInfo.Count - 1]);
                }

                foreach (var item in msg.cards)
                {
                    CMatchCardRecord record = m_matchCardInfo.Find(delegate(CTagMatchSys.CMatchCardRecord cardRecord)
                    {
                        return cardRecord.m_cardID == item.id;
                    });

                    if (record != null)
                    {
                        this.m_lastJoinMatchCardList.Add(item.id);
                    }
                }
            }
            
        }

        m_isNetRequested = true;
        this.HandleTodayAddBuff();
        SortMatchCardListByPower();

        // Spreads reveal passes evenly over the window. For example, total_record = 60 gives a
        // pass every 1800 / 60 = 30 seconds of frame time.
        if (m_isInWarShowRecord && msg != null)
        {
            setShowRecordTimeDelta(1800f / msg.total_record);
        }
    }


    private void RegistNewFightInfoComing()
    {
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_WHEELWAR_FINISH,AddNewFightInfoItem);
    }

    /// <summary>
    /// A start message turns the timed reveal on and the server-compute flag off. Any other flag
    /// value turns the server-compute flag on, clears the records, and refreshes the main window.
    /// </summary>
    private void AddNewFightInfoItem(SCPackage msg)
    {
        if (msg.body != null && msg.body.wheelwarFinishRsp != null)
        {
            // 0 结束 ；1 开始
            if (msg.body.wheelwarFinishRsp.flag == 1)
            {
                setInWarFlag(true);
                setStartServeComputeRecord(false);
                EventSys.Instance.AddEvent(EEventType.UI_Msg_TagMatchStarOrEnd);
            }
            else
            {
                setStartServeComputeRecord(true);

                ClearSysInfo();

                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_TagMatchMainWindowRefresh, null);
            }
            
        }
    }
    
    /// <summary>
    /// Resetting m_isNetRequested makes isNotNeedRequestNetData return false, so the next view asks
    /// the server again. The card rows stay, but their streaks go back to -1.
    /// </summary>
    public void ClearSysInfo()
    {
        m_fightRecordInfo.Clear();
        m_fightRecordStrDic.Clear();
        m_matchRank = 0;
        for (int i = 0; i < m_matchCardInfo.Count; ++i)
        {
            m_matchCardInfo[i].m_fightRecord = -1;
        }
        m_isNetRequested = false;
    }


    /// <summary>
    /// Applies the buff to every row, so it must run on freshly built base powers, as saveNetData
    /// does after initCardInfo.
    /// </summary>
    private void HandleTodayAddBuff()
    {
        if (this.m_todayAddBuff == null)
        {
            return;
        }

        for (int i = 0; i < this.m_matchCardInfo.Count; ++i)
        {
            HandleSingleCardTodayBuff(this.m_matchCardInfo[i]);
        }
    }

    // only have one effect of power
    private void HandleSingleCardTodayBuff(CMatchCardRecord cardRecord)
    {
        if (this.m_todayAddBuff == null)
        {
            return;
        }

        switch (this.m_todayAddBuff.type)
        {
            case 1:
                {
                    if (this.m_todayAddBuff.cond_1 == cardRecord.m_cardID)
                    {
                        cardRecord.m_power = (int)(cardRecord.m_power * (1 + this.m_todayAddBuff.cond_2 / 1000f));
                    }
                }
                break;
            case 2:
                {
                    if (this.m_todayAddBuff.cond_1 == GameRoot.GetGameSystem<CCardSys>().GetEnableCardByID(cardRecord.m_cardID).m_country)
                    {
                        cardRecord.m_power = (int)(cardRecord.m_power * (1 + this.m_todayAddBuff.cond_2 / 1000f));
                    }
                }
                break;
            case 3:
                {
                    if (this.m_todayAddBuff.cond_1 == GameRoot.GetGameSystem<CCardSys>().GetEnableCardByID(cardRecord.m_cardID).m_sex)
                    {
                        cardRecord.m_power = (int)(cardRecord.m_power * (1 + this.m_todayAddBuff.cond_2 / 1000f));
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Orders by fight record (highest first), then power (highest first), then card id (highest
    /// first).
    /// </summary>
    private void SortMatchCardListByRecord()
    {
        this.m_matchCardInfo.Sort(delegate(CTagMatchSys.CMatchCardRecord x, CTagMatchSys.CMatchCardRecord y)
        {
            return (x.m_fightRecord == y.m_fightRecord) ?
                ((x.m_power == y.m_power) ?
                (-x.m_cardID + y.m_cardID) : (-x.m_power + y.m_power)) : (-x.m_fightRecord + y.m_fightRecord);
        });
    }

    /// <summary>
    /// Orders by power (highest first), then fight record, then card id, all in descending order.
    /// HandleAutoSelectJoin relies on this order to pick the strongest cards.
    /// </summary>
    private void SortMatchCardListByPower()
    {
        this.m_matchCardInfo.Sort(delegate(CTagMatchSys.CMatchCardRecord x, CTagMatchSys.CMatchCardRecord y)
        {
            return (x.m_power == y.m_power) ?
                ((x.m_fightRecord == y.m_fightRecord) ?
                (-x.m_cardID + y.m_cardID) : (-x.m_fightRecord + y.m_fightRecord)) : (-x.m_power + y.m_power);
        });
    }

    /// <summary>
    /// Uses the same order as SortMatchCardListByPower, but on a list the caller supplies.
    /// </summary>
    private void SortCardListByPower(List<CMatchCardRecord> CardInfoList)
    {
        CardInfoList.Sort(delegate(CMatchCardRecord x, CMatchCardRecord y)
        {
            return (x.m_power == y.m_power) ?
                ((x.m_fightRecord == y.m_fightRecord) ?
                (-x.m_cardID + y.m_cardID) : (-x.m_fightRecord + y.m_fightRecord)) : (-x.m_power + y.m_power);
        });
    }

    /// <summary>
    /// Returns the first row with the id, or null if no row has it.
    /// </summary>
    public CMatchCardRecord getMatchCardByID(int cardID)
    {
        for (int i = 0; i < m_matchCardInfo.Count; ++i)
        {
            if (m_matchCardInfo[i].m_cardID == cardID)
            {
                return m_matchCardInfo[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Takes the top 10 cards by power, or every card if there are fewer, and makes them the join
    /// list. For example, 14 owned cards yield the 10 strongest, while 6 cards yield all 6.
    /// </summary>
    public List<CMatchCardRecord> HandleAutoSelectJoin()
    {
        this.SortMatchCardListByPower();
        int selectLen = (m_matchCardInfo.Count > 10) ? 10 : m_matchCardInfo.Count;
        List<CMatchCardRecord> outputList = new List<CMatchCardRecord>();
        this.m_lastJoinMatchCardList.Clear();
        for (int i = 0; i < selectLen; ++i)
        {
            outputList.Add(this.m_matchCardInfo[i]);
            m_lastJoinMatchCardList.Add(m_matchCardInfo[i].m_cardID);
        }

        return outputList;
    }

    /// <summary>
    /// Removes zero ids in place, moving the index forward only when nothing was removed, so
    /// back-to-back zeros are all dropped. It then sorts by fight record, power and id, each in
    /// descending order.
    /// </summary>
    public List<int> getLastJoinMatchCardList()
    {
        for (int i = 0; i < m_lastJoinMatchCardList.Count; )
        {
            if (m_lastJoinMatchCardList[i] == 0)
            {
                m_lastJoinMatchCardList.RemoveAt(i);
            }
            else
            {
                i += 1;
            }
        }

        m_lastJoinMatchCardList.Sort(delegate(int x, int y)
        {
            CMatchCardRecord xCardRecord = getMatchCardByID(x);
            CMatchCardRecord yCardRecord = getMatchCardByID(y);
            if (xCardRecord.m_fightRecord != yCardRecord.m_fightRecord)
            {
                return -xCardRecord.m_fightRecord + yCardRecord.m_fightRecord;
            }
            else if (xCardRecord.m_power != yCardRecord.m_power)
            {
                return -xCardRecord.m_power + yCardRecord.m_power;
            }
            else
            {
                return -xCardRecord.m_cardID + yCardRecord.m_cardID;
            }
        });

        return m_lastJoinMatchCardList;
    }

    public void AddJoinMatchCardList(int cardId)
    {
        m_lastJoinMatchCardList.Add(cardId);
    }

    public void setJoinMatchCardList(List<int> joinCardList)
    {
        m_lastJoinMatchCardList.Clear();
        for (int i = 0; i < joinCardList.Count; ++i)
        {
            m_lastJoinMatchCardList.Add(joinCardList[i]);
        }
    }

    /// <summary>
    /// Compares against m_enableCardList, so it needs initCardInfo to have run first.
    /// </summary>
    public bool CheckIsAllSelectJoin( int curSelectListLen)
    {
        if ( curSelectListLen < m_enableCardList.Count)
            return false;

        return true;
    }

    public List<CMatchFightRecord> getMatchFightRecord()
    {
        return this.m_fightRecordInfo;
    }

    public void AddMatchFightRecord(CMatchFightRecord fightRecord)
    {
        m_fightRecordInfo.Add(fightRecord);
    }

    public bool isNotNeedRequestNetData()
    {
        return this.m_isNetRequested;
    }

    /// <summary>
    /// A rank of zero or below means no rank, which gives an empty prize list. Otherwise the prize
    /// row is picked through GetRandAwardIndex.
    /// </summary>
    public List<TagMatchPrizeItem> getPrizeListByRank(int rank)
    {
        if (rank > 0)
        {
            int index = GetRandAwardIndex(rank);

            Chelunzhanaward item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResChelunzhanawardList>(index) as Chelunzhanaward;
            return item.prizeitem;
        }

        return new List<TagMatchPrizeItem>();
    }

    /// <summary>
    /// Walks the award table in the order its dictionary yields entries, and returns the first ID
    /// at or above the rank. If none is, it returns the last ID seen. For example, with IDs 1, 3
    /// and 10, rank 5 gives 10, and rank 20 also gives 10. An empty table gives 0.
    /// </summary>
    public int GetRandAwardIndex(int rank)
    {
        ResourceSys mgr = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, IExtensible> tableDict = mgr.GetTable<ResChelunzhanawardList>();

        int lastIndex = 0;

        foreach (var item in tableDict)
        {
            if (rank <= (item.Value as Chelunzhanaward).ID)
            {
                return (item.Value as Chelunzhanaward).ID;
            }
            lastIndex = (item.Value as Chelunzhanaward).ID;
        }

        return lastIndex;
    }

    public void setInWarFlag(bool isInWar)
    {
        m_isInWarShowRecord = isInWar;
    }

    public List<CMatchFightRecord> getShowFightRecord()
    {
        return m_showRecordInfo;
    }

    public void RemoveShowFightRecord(CMatchFightRecord record)
    {
        m_showRecordInfo.Remove(record);
    }

    /// <summary>
    /// Sets the streak on every row with the id. Ids with no row are ignored.
    /// </summary>
    public void updateCardFightRecordByID(int id,int num)
    {
        for (int i = 0; i < m_matchCardInfo.Count; ++i)
        {
            if (m_matchCardInfo[i].m_cardID == id)
            {
                m_matchCardInfo[i].m_fightRecord = num;
            }
        }
    }

    public void setShowRecordTimeDelta(float timeDelta)
    {
        m_showRecordTimeDelta = timeDelta;
    }

    public float getShowRecordTimeDelta()
    {
        return m_showRecordTimeDelta;
    }

    public bool getIsInWarShowRecord()
    {
        return m_isInWarShowRecord;
    }

    /// <summary>
    /// Must be called each frame. Time of day comes from the server date in seconds since midnight.
    /// Inside the window from m_startTimeValue to +1800, frame time is accumulated, and each time
    /// it passes m_showRecordTimeDelta a reveal pass runs and the sum restarts.
    /// </summary>
    public void Update()
    {
        if (m_isInWarShowRecord == true)
        {
            System.DateTime curServeDate = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
            int nowTime = curServeDate.Hour * 3600 + curServeDate.Minute * 60 + curServeDate.Second;
            if (nowTime > m_startTimeValue && nowTime - m_startTimeValue < 1800)
            {
                if (m_isInWarShowRecord == true && m_showRecordTimeDelta > 0)
                {
                    m_curTimeSum += Time.deltaTime;
                    if (m_curTimeSum > m_showRecordTimeDelta)
                    {
                        m_curTimeSum = 0;
                        this.selectShowRecordToShow(nowTime);
                    }
                }
            }
            else if (nowTime >= m_startTimeValue + 1800)
            {
                m_isInWarShowRecord = false;
                m_showRecordTimeDelta = -1;
            }
        }
    }

    /// <summary>
    /// Due records are first collected into a separate list and then moved. Removing them from
    /// m_showRecordInfo while indexing through it would skip entries.
    /// </summary>
    private void selectShowRecordToShow(int nowTime)
    {
        List<CMatchFightRecord> outputArray = new List<CMatchFightRecord>();
        if (m_showRecordInfo.Count > 0)
        {
            for (int j = 0; j < m_showRecordInfo.Count; ++j)
            {
                // Scheduled time is start + seq / total * 1800. For example, start 72000, seq 30
                // and total 60 give 72000 + 900 = 72900. Records with seq 0 or below are never
                // revealed here.
                int serveShowTime = (int)((m_showRecordInfo[j].m_recordShowSeq * 1.0f / m_totalTimeSum) * 1800) + m_startTimeValue;
                if (nowTime >= serveShowTime && m_showRecordInfo[j].m_recordShowSeq > 0)
                {
                    outputArray.Add(m_showRecordInfo[j]);
                }
            }

            for (int j = 0; j < outputArray.Count; ++j)
            {
                m_fightRecordInfo.Add(outputArray[j]);
                this.AddFightRecordStrList(m_fightRecordInfo[m_fightRecordInfo.Count - 1]);
                // The event carries the index of the new entry in m_fightRecordInfo, so listeners
                // can read just that record.
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_TagMatchNewRecordComing, (m_fightRecordInfo.Count - 1));
                updateCardFightRecordByID(outputArray[j].m_ownCardId, outputArray[j].m_record);
                RemoveShowFightRecord(outputArray[j]);
            }
        }
    }

    /// <summary>
    /// Returns how many leading records are due, from 0 up to the list count. Before the start
    /// time, or with no total, every record counts as due.
    /// </summary>
    private int checkCurShowRecordIndex(List<battleRecord> recordList)
    {
        System.DateTime curServeDate = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        int nowTime = curServeDate.Hour * 3600 + curServeDate.Minute * 60 + curServeDate.Second;
        int result = -1;
        if (nowTime < m_startTimeValue)
        {
            return recordList.Count;
        }

        if (m_totalTimeSum <= 0)
        {
            return recordList.Count;
        }

        // The result ends as the highest index whose scheduled time has passed. For example, seq
        // 10, 20 and 30 with total 30 give times start+600, +1200 and +1800; at start+700 the
        // result is 0, and the method returns 1.
        for (int i = 0; i < recordList.Count; ++i)
        {
            int serveShowTime = (int)((recordList[i].seq * 1.0f / m_totalTimeSum) * 1800) + m_startTimeValue;
            if (nowTime >= serveShowTime && result < i + 1)
            {
                result = i;
            }
        }

        // After the window has ended, an index of 0 or below is raised to the last record, so the
        // method returns the full count. For an empty list this gives 0.
        if (result <= 0 && nowTime >= m_startTimeValue + 1800)
        {
            result = recordList.Count - 1;
        }

        // Clamps the result so the returned count never exceeds the list size.
        if (result + 1 > recordList.Count)
        {
            result = recordList.Count - 1;
        }

        return result + 1;
    }

    public bool getStartServeComputeRecord()
    {
        return m_startServeComputeRecord;
    }

    public void setStartServeComputeRecord(bool isStart)
    {
        m_startServeComputeRecord = isStart;
    }

    public string GetqulityColor(int qulity)
    {
        return WindowRoot.GetqulityColor(qulity);
    }

    /// <summary>
    /// Builds the text for one record. It returns an empty string when the own card is unknown or
    /// the opponent card id is 0. Text ids 1 to 4 pick win, loss, draw or streak-reward templates.
    /// Any other id also gives an empty string. Each card name is wrapped as quality colour + name
    /// + a fixed closing tag.
    /// </summary>
    public string IntegrateFightRecordToOutput(CMatchFightRecord fightRecord)
    {
        string resultString = "";
        CCardSys.CCard tempCard = GameRoot.GetGameSystem<CCardSys>().GetEnableCardByID(fightRecord.m_ownCardId);
        if (tempCard == null)
        {
            CDebug.LogError("own card is null");
            return resultString;
        }

        if (fightRecord.m_opponentCardId == 0)
        {
            CDebug.LogError("opponent card id is 0");
            return resultString;
        }

        CardState tempOpponentCard = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(fightRecord.m_opponentCardId) as CardState;

        //当没有名字的时候就用状态卡的名字代替
        string tempOpponetCardName = tempOpponentCard.name;
        // A positive m_cardSort, together with the opponent card id, looks up a wake-up entry, and
        // its name replaces the state card's name when found.
        if (fightRecord.m_cardSort > 0)
        {
            var tempWakeUpCard = ResourceSys.Instance.GetEntry<ResCardWakeUpList>(new CardWakeUpID(fightRecord.m_opponentCardId, fightRecord.m_cardSort)) as ResCardWakeUp;
            if (tempWakeUpCard != null)
            {
                tempOpponetCardName = tempWakeUpCard.name;
            }
        }

        switch (fightRecord.m_textId)
        {
            //赢
            case 1:
                int tempTxtIdWin = 5001;
                resultString = TextData.GetText(tempTxtIdWin, GetqulityColor(tempCard.m_advLevel) + tempCard.m_name + "[ffe1ad]",
                        fightRecord.m_opponentName, GetqulityColor(fightRecord.m_opponentCardQuality) + tempOpponetCardName + "[ffe1ad]",
                        fightRecord.m_record.ToString(), fightRecord.m_obtainPoint.ToString(), fightRecord.m_ownCardHP.ToString());
                break;
            // 输
            case 2:
                int tempTxtIdFail = 5002;
                resultString = TextData.GetText(tempTxtIdFail, GetqulityColor(tempCard.m_advLevel) + tempCard.m_name + "[ffe1ad]",
                        fightRecord.m_opponentName, GetqulityColor(fightRecord.m_opponentCardQuality) + tempOpponetCardName + "[ffe1ad]");
                break;
            //平局
            case 3:
                int tempTxtIdDraw = 5003;
                resultString = TextData.GetText(tempTxtIdDraw, GetqulityColor(tempCard.m_advLevel) + tempCard.m_name + "[ffe1ad]",
                        fightRecord.m_opponentName, GetqulityColor(fightRecord.m_opponentCardQuality) + tempOpponetCardName + "[ffe1ad]",
                        fightRecord.m_opponentRecord.ToString(), fightRecord.m_obtainPoint.ToString());
                break;
            //领取连胜奖励
            case 4:
                int tempTxtWinningStreak = 5006;
                resultString = TextData.GetText(tempTxtWinningStreak, GetqulityColor(tempCard.m_advLevel) + tempCard.m_name + "[ffe1ad]",
                        fightRecord.m_opponentName, GetqulityColor(fightRecord.m_opponentCardQuality) + tempOpponetCardName + "[ffe1ad]",
                        fightRecord.m_obtainPoint.ToString(), fightRecord.m_record.ToString());
                break;
        }

        return resultString;
    }

    public List<string> getFightRecordStrListByCardID(int cardID)
    {
        if (m_fightRecordStrDic.ContainsKey(cardID))
        {
            return m_fightRecordStrDic[cardID];
        }
        else
        {
            return new List<string>();
        }
    }

    /// <summary>
    /// Appends the record's text under the own card's id and sets that card's streak to the
    /// record's count. Callers rely on this so that the card list reflects new results.
    /// </summary>
    public void AddFightRecordStrList(CMatchFightRecord fightRecord)
    {
        if (!this.m_fightRecordStrDic.ContainsKey(fightRecord.m_ownCardId))
        {
            List<string> list = new List<string>();
            list.Add(this.IntegrateFightRecordToOutput(fightRecord));
            this.m_fightRecordStrDic.Add(fightRecord.m_ownCardId, list);
        }
        else
        {
            this.m_fightRecordStrDic[fightRecord.m_ownCardId].Add(this.IntegrateFightRecordToOutput(fightRecord));
        }


        //同时更新下连胜情况
        CMatchCardRecord cardRecord = this.m_matchCardInfo.Find((CMatchCardRecord item) =>
        {
            return item.m_cardID == fightRecord.m_ownCardId;
        });

        if (cardRecord != null)
        {
            cardRecord.m_fightRecord = fightRecord.m_record;
        }

    }

    /// <summary>
    /// The flag is set only when a non-null reply arrives. A failed request can therefore be
    /// retried, while a successful one blocks further requests until Reset. A buff of 0 leaves the
    /// current buff unchanged.
    /// </summary>
    public void sendTagMatchTodayBuffReq()
    {
        if (m_isSendTodayBuffBeforeMatch == true)
        {
            return;
        }

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WHEELWAR_GET_BUFF, null,
            delegate(SCPackage msg)
            {
                if (msg != null)
                {
                    if (msg.body.wheelwarGetbuffRsp.buff > 0)
                    {
                        m_todayAddBuff = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTagMatchBuffList>(
                            msg.body.wheelwarGetbuffRsp.buff) as ResTagMatchBuffItem;
                    }
                    m_isSendTodayBuffBeforeMatch = true;
                }
            }, null);
    }

    public bool checkIsRegister()
    {
        return this.m_isRegister;
    }

    /// <summary>
    /// Returns true when a reward can be claimed, when the player is not registered, or when
    /// CheckIsAllJoinRedPoint finds an unfilled or weaker lineup.
    /// </summary>
    public bool checkCanSignOfTag()
    {
        if (this.m_isCanGetReward == 1 || (!m_isRegister))
        {
            return true;
        }
        else
        {
            if (this.CheckIsAllJoinRedPoint() == true)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 车轮战主界面显示判定条件
    /// </summary>
    /// <returns>是否满足主界面显示</returns>
    public bool CheckShowMainIcon()
    {
        // Below the level needed for open function 35 the icon is hidden, whatever the match
        // state.
        if(CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(35))
        {
            return false;
        }
        return m_isCanGetReward == 1 || (!m_isRegister);
    }
    /// <summary>
    /// 是否有未设置的卡
    /// </summary>
    /// <returns> true 有未设置的卡</returns>
    public bool CheckIsAllJoinRedPoint()
    {
        // With fewer than 10 chosen and fewer chosen than owned, a slot is free. With 10 or more
        // chosen, the check flags any unchosen card stronger than the tenth strongest chosen card.
        // For example, a chosen tenth at 1500 and an unchosen card at 1600 give true.
        if (this.m_lastJoinMatchCardList.Count < this.m_matchCardInfo.Count && this.m_lastJoinMatchCardList.Count < 10)
        {
            return true;
        }
        else if (this.m_lastJoinMatchCardList.Count >= 10)
        {
            //找出未上阵卡牌
            m_remainCardInfo.Clear();
            for (int i = 0; i < m_matchCardInfo.Count; ++i)
            {
                if (m_lastJoinMatchCardList.Contains(m_matchCardInfo[i].m_cardID) == false)
                {
                    m_remainCardInfo.Add(m_matchCardInfo[i]);
                }
            }

            //得到上阵卡牌比较列表
            List<CMatchCardRecord> tempSaveList = new List<CMatchCardRecord>();
            for (int i = 0; i < m_lastJoinMatchCardList.Count; ++i)
            {
                tempSaveList.Add(this.getMatchCardByID(m_lastJoinMatchCardList[i]));
            }

            SortCardListByPower(tempSaveList);
            //比较
            for (int i = 0; i < m_remainCardInfo.Count; ++i)
            {
                if (m_remainCardInfo[i].m_power > tempSaveList[9].m_power)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// param2 must be a list of card ids; it replaces the join list through the shared instance.
    /// </summary>
    void OnSaveCard(EEventType eventId, object param1, object param2)
    {
        int eventType = (int)param1;
        if (eventType != 0)
        {
            return;
        }

        CTagMatchSys.Instance.getLastJoinMatchCardList().Clear();
        var setCardList = param2 as List<int>;
        for (int i = 0; i < setCardList.Count; ++i)
        {
            CTagMatchSys.Instance.AddJoinMatchCardList(setCardList[i]);
        }

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_TagMatchRefreshCardJoin, null, null);


        // If the new list leaves a slot free (under both the enabled card count and 10), a confirm
        // window is shown, and the request is sent only from its OK callback. Otherwise the
        // request is sent at once.
        if (setCardList.Count < GameRoot.GetGameSystem<CCardSys>().GetEnableCardList().Count && setCardList.Count < 10)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(5007);
            HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
            {
                this.sendTagMatchSetCardReq();
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_handleRedPointOfTag);
            };

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1, "");
        }
        else
        {
            this.sendTagMatchSetCardReq();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_handleRedPointOfTag);
        }
    }

    /// <summary>
    /// Picks the top 10 cards by power, refreshes the join UI, and sends the new lineup.
    /// </summary>
    void OnOneKeySetCard(EEventType eventId, object param1, object param2)
    {
        int eventType = (int)param1;
        if (eventType != 0)
        {
            return;
        }

        GameRoot.GetGameSystem<CTagMatchSys>().HandleAutoSelectJoin();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_TagMatchRefreshCardJoin, null, null);
        this.sendTagMatchSetCardReq();
    }

    /// <summary>
    /// Sends the join list as it stands after getLastJoinMatchCardList has dropped zeros and
    /// re-sorted it. The reply closes the secondary window.
    /// </summary>
    void sendTagMatchSetCardReq()
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        tortador.CSWheelwarSetcardReq setCardReq = new tortador.CSWheelwarSetcardReq();
        var cardIdArray = GameRoot.GetGameSystem<CTagMatchSys>().getLastJoinMatchCardList();
        for (int i = 0; i < cardIdArray.Count; ++i)
        {
            setCardReq.cardIDs.Add(cardIdArray[i]);
        }
        body.wheelwarSetcardReq = setCardReq;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_WHEELWAR_SET_CARD, body,
            (SCPackage msg) =>
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chelunzhan_sec_ui_window, false,0,"");
            });
    }

    /// <summary>
    /// Returns the seconds left until start during the 1800 seconds before it, and 0 during the
    /// 1800 seconds after it. Below the unlock level, or outside both ranges, it returns 1000000.
    /// </summary>
    public int LeftBeginDoubleTime()
    {
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(35))
        {
            return 1000000;
        }

        System.DateTime curServeDate = TimerSys.Instance.GetCurrentDate();
        int nowTime = curServeDate.Hour * 3600 + curServeDate.Minute * 60 + curServeDate.Second;
        if (nowTime >= m_startTimeValue - 1800 && nowTime <= m_startTimeValue)
        {
            return m_startTimeValue - nowTime;
        }
        else if (nowTime > m_startTimeValue && nowTime <= m_startTimeValue + 1800)
        {
            return 0;
        }

        return 1000000;
    }
}
