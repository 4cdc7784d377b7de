/*
 * Keeps the client-side state for a tiered challenge mode whose map types each own a block of
 * MaxLevel (15) consecutive map IDs, so type t covers IDs t*15-14 through t*15. Server activity
 * data arrives through ReqExpeditionData; OnReqExpeditionDataSuc then runs ProcessNetData to
 * append the next playable map, SetCurBattleInfo to pick the current level, and CaculateState to
 * flag fully cleared types, before ReqOpponentInfo fetches that type's opponents and bosses.
 * StartLevel resets the per-battle counters that InitBoss, GetBossID and GetOppentCardMonster
 * advance while a fight runs. The ExpeditionFinish event leads into ReqFinishLevel, whose reply
 * marks the map cleared and opens the next one. Most queries read m_activityData directly, so they
 * expect a successful data pull to have happened first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using ProtoBuf;
using tortador;
using zenrelin;

public class ExpeditionSys:ISystem
{
    /// <summary>
    /// Numeric values are sent to the server as map_type and give each type's ID block: DiYu (3)
    /// owns IDs 31 to 45. None and MaxNum only bound the loop in InitMapTypeStates.
    /// </summary>
    public enum MapType
    {
        None = 0,
        Normal = 1,//通天神塔
        XiuLuo = 2,
        DiYu =3,
        WuShuang = 4,
        MaxNum = 5,
    }
    public const int RefreshBuffNeedItemNum = 10;
    public const int MaxResetTimes = 1;
    public const int MaxLevel = 15;
    public static ExpeditionSys Instance;
    public SCExpeditionDataRsp m_activityData;
    /// <summary>
    /// Opponent replies cached per map type, so SwitchDiffult can go back to a type without a new
    /// request.
    /// </summary>
    private Dictionary<MapType, SCExpeditionOpponentInfoRsp> m_oDataDic = new Dictionary<MapType, SCExpeditionOpponentInfoRsp>();//对手数据
    /// <summary>
    /// Opponent data of the current map type, kept sorted by fight value with the highest first.
    /// ReqOpponentInfo sets it to null while a request is in flight.
    /// </summary>
    public SCExpeditionOpponentInfoRsp m_oData;//对手数据
    /// <summary>
    /// Index into m_oData.opponents for the next InitBoss call. StartLevel sets it back to 0.
    /// </summary>
    private int m_bossIndex;
    public List<MonsterData> m_bossMonsters = new List<MonsterData>();

    /// <summary>
    /// Runtime ids passed to EnemyKilled during a battle, sent as opponentRids when the level ends.
    /// </summary>
    private List<int> m_killedPlayerMonsters;
    private float m_bossragefactor;

    /// <summary>
    /// Maps a card's robID to the card state ID, filled by GetOppentCardMonster. ReqFinishLevel
    /// uses it to report kills by card ID.
    /// </summary>
    private Dictionary<int, int> m_selectMonsterDic = new Dictionary<int, int>();

    /// <summary>
    /// Set when a finish is handled, so OnExpeditionFinished reports a battle only once and
    /// CheckCanEnd stops returning true. StartLevel clears it.
    /// </summary>
    private bool m_isEnd;
    /// <summary>
    /// Set when a reward request is sent. Nothing in this class clears it.
    /// </summary>
    public static bool isPlay;

    private List<CFightInfoSys.CEnemyMonsterData> m_playerMonsterNameDatas;
    private int _m_isPassCommon = 0;
    private string m_bossName;
    private bool m_isFirstPullData = true;
    private List<ExpeditionSweep> m_saoDangExpeditionList = new List<ExpeditionSweep> ();
    public int m_isPassCommon
    {
        // Buckets the highest map ID ever passed: below 15 gives 0, 15 to 29 gives 1, and 30 or
        // more gives 2. Later checks override earlier ones, so 30 gives 2. Needs m_activityData to
        // be set.
        get {
            if (m_activityData.history_passed_mapID < MaxLevel)
            {
                _m_isPassCommon = 0;
            }
            if (m_activityData.history_passed_mapID >= MaxLevel)
            {
                _m_isPassCommon = 1;
            }
            if (m_activityData.history_passed_mapID >= 30)
            {
                _m_isPassCommon = 2;
            }
            return _m_isPassCommon;
        }
        private set { ; }
    }
    public MapType m_currentMapType = MapType.Normal;
    /// <summary>
    /// Overwritten in Init from a constant table entry cast to MapType. GetMaxLevelNum multiplies
    /// it by MaxLevel.
    /// </summary>
    private MapType m_maxMapType = MapType.DiYu;
	/// <summary>
	/// 1 marks a map type whose MaxLevel maps are all cleared, 0 marks any other type.
	/// ReqOpponentInfo and SwitchDiffult read it with the indexer, so the current type must have a
	/// key.
	/// </summary>
	private Dictionary<MapType, int> m_satates = new Dictionary<MapType, int> ();
    /// <summary>
    /// Table row of the level that can be played next, taken from the highest map ID of the current
    /// type.
    /// </summary>
    public Guowuguan m_curBattleInfo { get; private set; }
    /// <summary>
    /// Counts boss lookups in GetBossID. It is set back to 0 at battle start and when the start
    /// button is pressed.
    /// </summary>
    public int getBossIndex = 0;
    /// <summary>
    /// Position in the top opponent's card list for GetOppentCardMonster.
    /// </summary>
    private int m_cardSelectInd = 0;
    /// <summary>
    /// In-type index (1 to 15) of the level that just ended, computed in OnExpeditionFinished.
    /// </summary>
    private int m_finishLevel = 0;

    public override void Init()
    {
        base.Init();
        Instance = this;
        m_killedPlayerMonsters = new List<int>();
        // OnExpeditionFinished reads param1 as a boxed bool that tells whether the battle was won.
        EventSys.Instance.AddHander(EEventType.ExpeditionFinish, OnExpeditionFinished);

        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, (eventId, param1, param2) =>
        {
            if (IsEligible())
            {
                PullExpeditionData(1);
            }
        });

        // The daily reset sets resetTimes of the current type to 1, which equals MaxResetTimes.
        // This makes ResetData show the second dialog and makes CanRedPoint use its map-count
        // check.
        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, (eventid, p1, p2) =>
        {
            ExpeditionData data = null;
            for (int i = 0; m_activityData != null && i < m_activityData.expeditions.Count; i++)
            {
                if (m_activityData.expeditions[i].map_type == (int)m_currentMapType)
                {
                    data = m_activityData.expeditions[i];
                }
            }
            if (data != null)
            {
                data.resetTimes = 1;
            }
            CheckRedPoint();
        });
        // Gives every map type from Normal to WuShuang a state of 0 before any data arrives, so
        // the indexer reads in ReqOpponentInfo do not throw.
        InitMapTypeStates();
        int value = (int)ConstantsData.GetValue(80062);
        m_maxMapType = (MapType)value;
    }

    public override void Reset()
    {
        base.Reset();
        // Reset puts the class back into first-pull mode and drops all server data.
        // m_killedPlayerMonsters and m_playerMonsterNameDatas become null until StartLevel
        // rebuilds them.
        m_isFirstPullData = true;
        m_activityData = null;
        m_oData = null;
        m_killedPlayerMonsters = null;
        m_playerMonsterNameDatas = null;
        m_currentMapType = MapType.Normal;
        m_oDataDic.Clear();
    }

    #region 活动数据处理

    //有可能会获取两次
    public void PullExpeditionData(int type, NetMsgCallBack onSend = null)
    {
        // On the first pull only, no opponent request is made when the current level is ID 15 and
        // that map is already cleared. Later pulls always follow the data request with an opponent
        // request. type is sent as-is: this class uses 1 for normal refreshes and 2 after a reset
        // is confirmed.
        if (m_isFirstPullData)
        {
            ReqExpeditionData(type, (msg1) =>
            {
                if (m_curBattleInfo.ID == MaxLevel)
                {
                    ExpeditionMap map = GetMapDataByID(m_curBattleInfo.ID);
                    if (map != null)
                    {
                        if (map.status == 1)
                        {
                            return;
                        }
                    }
                }
                ReqOpponentInfo(onSend);
            });
            // This is cleared right after the request is sent, not when the reply arrives, so a
            // second call made before the reply takes the else branch.
            m_isFirstPullData = false;
        }
        else
        {
            ReqExpeditionData(type, msg1 =>
            {
                ReqOpponentInfo(onSend);
            });
        }
       
    }

    //在新系统开启时调用
    public void OnPullExpeditionData(SCPackage msg)
    {
        // Handles activity data the server sends on its own. It runs the same processing as a
        // requested reply, then refreshes opponents and the shop, and only does so when the
        // player's level meets the opening condition.
        if (!IsEligible())
        {
            return;
        }
        OnReqExpeditionDataSuc(msg, null);
        ReqOpponentInfo();
        ReqShopData(null);
    }

    #endregion 活动数据处理

    #region 活动状态更新

    #region 游戏状态

    public void OnExpeditionFinished(EEventType eventId, object param1, object param2)
    {
        if (m_isEnd)
        {
            return;
        }
        // Same formula as CoverMapIDToIndex: for ID 20, (20-1)/15 is 1, so 20-15 gives 5.
        m_finishLevel = m_curBattleInfo.ID - (m_curBattleInfo.ID - 1)/MaxLevel*MaxLevel;
        // m_isEnd is raised before the request goes out, so a second finish event during the round
        // trip is ignored.
        bool status = (bool) (param1);
        m_isEnd = true;
        ReqFinishLevel(status, null);
    }

    #endregion 游戏状态

    #region 刷新商店数据

    private void ReqShopData(NetMsgCallBack onSend)
    {
        CSPackageBody body = new CSPackageBody();
        body.ShopPayUpdateReq = new CSShopPayUpdateReq();
        body.ShopPayUpdateReq.shopid = StoreSys.Instance.GetStoreID(StoreSys.EnumStoreType.EST_Expedtion);
        body.ShopPayUpdateReq.ispay_update = false;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_SHOP_PAYUPDATA, body, msg => OnReqShopData(msg, onSend));
    }

    private void OnReqShopData(SCPackage msg, NetMsgCallBack onSend)
    {
        // Store data is updated only on a zero errno. On an error onSend is not called.
        if (msg.head.errno == 0)
        {
            StoreSys.Instance.InitData(StoreSys.EnumStoreType.EST_Expedtion, msg.body.ShopPayUpdateRsp.shop);

            if (onSend != null)
            {
                onSend(msg);
            }
        }
    }

    #endregion 刷新商店数据

    #region 刷新活动数据

    private void ReqExpeditionData(int type, NetMsgCallBack onSend)
    {
        CSPackageBody body = new CSPackageBody();
        body.expeditionDataReq = new CSExpeditionDataReq();
        body.expeditionDataReq.type = type;
        // The server is asked for the data of the map type selected at the moment of sending.
        body.expeditionDataReq.map_type = (int)m_currentMapType;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EXPEDITION_DATA, body
            , msg => OnReqExpeditionDataSuc(msg, onSend)
            , OnReqExpeditionDataFailed);
    }

    private void OnReqExpeditionDataSuc(SCPackage msg, NetMsgCallBack onSend)
    {
        // The reply replaces all local activity data, so locally appended maps and edits are
        // rebuilt by the steps below. Their order matters: SetCurBattleInfo reads the maps that
        // ProcessNetData appends, and CaculateState reads the finished list.
        m_activityData = msg.body.expeditionDataRsp;
        ProcessNetData();
        SetCurBattleInfo();
        CaculateState();
        SoundManager.instance.PlaySounds(EnumUISounds.ES_Read);  
       EventSys.Instance.AddEvent(EEventType.UI_Msg_ResetExpeditionWindowPos, null);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshExpedition, true);

        if (onSend != null)
        {
            onSend(msg);
        }

        CheckRedPoint();
    }

    public void ResetData(NetMsgCallBack onReset)
    {
        // A reset is offered only while resetTimes is below MaxResetTimes (1). Confirming closes
        // the dialog and pulls data with type 2, and onReset runs after the following opponent
        // request finishes.
        if (GetCurrentMaps().resetTimes < MaxResetTimes)
        {
            HandleErrorWindow.m_titleStr = TextData.GetText(1114);
            HandleErrorWindow.m_contentStr = TextData.GetText(62209);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
            HandleErrorWindow.CallBack okCallBack = (p1, p2) =>
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
                PullExpeditionData(2, onReset);
            };
            HandleErrorWindow.m_okCallBack = okCallBack;
        }
        else
        {
            HandleErrorWindow.m_titleStr = TextData.GetText(1114);
            HandleErrorWindow.m_contentStr = TextData.GetText(1113);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0);
        }
    }

    private void OnReqExpeditionDataFailed()
    {

    }

    #endregion 刷新活动数据

    #region 刷新对手数据

    private void ReqOpponentInfo(NetMsgCallBack onSend = null)
    {
        // A fully cleared type has no next level to fetch opponents for, so the request is skipped
        // and onSend never runs.
        if (m_satates[m_currentMapType] == 1)
        {
            return;
        }

        CSPackageBody body = new CSPackageBody();
        body.expeditionOpponentInfoReq = new CSExpeditionOpponentInfoReq();
        // The highest map ID of the current type is the level whose opponents are requested.
        body.expeditionOpponentInfoReq.mapID = GetCanStartLevel();
        // Cleared so that readers such as GetOpponent see no opponent until the reply arrives.
        m_oData = null;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EXPEDITION_OPPONENT_INFO, body, 
            msg => OnReqOpponentInfoSuc(msg, onSend), null, false);
    }

    private void OnReqOpponentInfoSuc(SCPackage msg, NetMsgCallBack onSend)
    {
        if (msg.head.errno != 0 || msg.body == null || msg.body.expeditionOpponentInfoRsp == null)
        {
            return;
        }
        // Opponents are sorted with the strongest first, so index 0 is the main opponent used by
        // GetOpponent, InitBoss and the map face.
        SCExpeditionOpponentInfoRsp rsp = msg.body.expeditionOpponentInfoRsp;
        if (rsp != null)
            rsp.opponents.Sort(CompareOpponents);

        // The reply is filed under the map type that is current when it arrives, not when it was
        // requested.
        if (m_oDataDic.ContainsKey(m_currentMapType))
        {
            m_oDataDic[m_currentMapType] = rsp;
        }
        else
        {
            m_oDataDic.Add(m_currentMapType, rsp);
        }
        m_oData = m_oDataDic[m_currentMapType];
        // Boss monsters are rebuilt from the new boss list before the map face is chosen.
        SetMonster();

        // If the reply arrives before the map entry exists, a placeholder with status 0 is added
        // to the current type so the face can be stored on it.
        ExpeditionMap mapData = GetMapDataByID(GetCanStartLevel());
        if (mapData == null)
        {
            mapData = new ExpeditionMap();
            mapData.status = 0;
            mapData.rewardStatus = 0;
            mapData.mapID = GetCanStartLevel();
            GetCurrentMaps().maps.Add(mapData);
        }
        // The fallback below assumes at least one boss is present.
        if (m_oData.opponents.Count > 0)
        {
            mapData.face = m_oData.opponents[0].basicInfo.avtar;
        }
        else
        {
            mapData.face = m_oData.boss[0].id;//如果没头像就用boss的头像
        }

        if (onSend != null)
            onSend(msg);
    }

    private void SortMapData(ref SCExpeditionDataRsp data)
    {
        GetCurrentMaps().maps.Sort(CompareMapID);
    }

    /// <summary>
    /// Orders maps by ascending mapID, for example 17, 16, 18 becomes 16, 17, 18.
    /// </summary>
    private int CompareMapID(ExpeditionMap m1, ExpeditionMap m2)
    {
        if (m1.mapID < m2.mapID)
        {
            return -1;
        }
        else if (m1.mapID > m2.mapID)
        {
            return 1;
        }
        return 0;
    }

    #endregion 刷新对手数据

    #region 挑战请求

    private void ReqStartLevel(NetMsgCallBack onSend, Action failCB)
    {
        CSPackageBody body = new CSPackageBody();
        body.expeditionStartReq = new CSExpeditionStartReq();
        // Always starts the level held in m_curBattleInfo, whatever level button was clicked.
        body.expeditionStartReq.mapID = m_curBattleInfo.ID;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EXPEDITION_START, body
            , msg => OnReqStartSuc(msg, onSend)
            , () => OnReqStartFailed(failCB));
    }

    /// <summary>
    /// onSend is StartLevel when the call comes from OnStartBattleBtnClicked. It runs before the
    /// analytics event.
    /// </summary>
    private void OnReqStartSuc(SCPackage msg, NetMsgCallBack onSend)
    {
        if (onSend != null)
        {
            onSend(msg);
        }
        DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_guoguanzhanjiang_Ex);
    }

    private void StartLevel(SCPackage msg)
    {
        // Resets every per-battle counter and list, so boss, card and kill tracking start from
        // zero each time a level is entered.
        m_isEnd = false;
        m_bossIndex = 0;
        m_cardSelectInd = 0;
        getBossIndex = 0;
        m_selectMonsterDic.Clear();
        if (null == m_killedPlayerMonsters)
        {
            m_killedPlayerMonsters = new List<int>();
        }
        m_killedPlayerMonsters.Clear();

        if (null == m_playerMonsterNameDatas)
        {
            m_playerMonsterNameDatas = new List<CFightInfoSys.CEnemyMonsterData>();
        }
        m_playerMonsterNameDatas.Clear();

        // The boss rage factor and display name must be set before the game state changes, because
        // the battle reads them through getters.
        SetBossRageFactor();
        SetPlayerMonsterName();
        SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
        LoadingState.IsNeedStopBg = true;
        GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Activity_Expedition);
        GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
        // The state change is queued with the level's map name, while LevelBegin is sent
        // immediately.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ChangeGameState, EGameStateType.GameState, m_curBattleInfo.mapname);
        EventSys.Instance.AddEventNow(EEventType.LevelBegin, m_curBattleInfo.ID, DataEyeSys.EnumLevelType.ELT_Expedition);
    }

    private void OnReqStartFailed(Action failCB)
    {
        failCB();
    }

    //--------------------------------------------------------------

    public int GetCanStartLevel()
    {
        // Returns the highest mapID of the current type, or 0 when that type has no maps. After
        // ProcessNetData this is the open level, or the 15th map once the type is fully cleared.
        int maxLevel = 0;
        ExpeditionData data = null;
        for (int i = 0; i < m_activityData.expeditions.Count; i++)
        {
            if (m_activityData.expeditions[i].map_type == (int)m_currentMapType)
            {
                data = m_activityData.expeditions[i];
            }
        }
        if (data != null)
        {
            foreach (ExpeditionMap mapData in data.maps)
            {
                maxLevel = maxLevel > mapData.mapID ? maxLevel : mapData.mapID;
            }
        }
        return maxLevel;
    }

    public int GetCanStartLevelAllMaps()
    {
        // Searches every map type for the lowest mapID that is not cleared. It returns 0 when
        // every map is cleared or no maps exist.
        int canStartLevel = int.MaxValue;
        ExpeditionData data = null;
        for (int i = 0; i < m_activityData.expeditions.Count; i++)
        {
            data = m_activityData.expeditions[i];
            for (int j = 0; j < data.maps.Count; j++)
            {
                if (data.maps[j].status == 0 && data.maps[j].mapID < canStartLevel)
                {
                    canStartLevel = data.maps[j].mapID;
                }
            }
        }
        if (canStartLevel == int.MaxValue)
        {
            canStartLevel = 0;
        }
        return canStartLevel;
    }

    /// <summary>
    /// Turns a global map ID into its 1-based index within its type: 31 gives 31 - (30/15)*15 = 1,
    /// and 45 gives 45 - 2*15 = 15. IDs below 1 give 0.
    /// </summary>
    public int CoverMapIDToIndex(int mid)
    {
        if (mid < 1)
        {
            return 0;
        }
        return mid - ((mid - 1) / MaxLevel) * MaxLevel;
    }

    public int CoverIndexToMapID(int index)
    {
        // Inverse of CoverMapIDToIndex for the current type: XiuLuo (2) with index 3 gives 30 - 15
        // + 3 = 18.
        return (int)m_currentMapType * MaxLevel - MaxLevel + index;
    }

    private void ProcessNetData()
    {
        int currentLevel = 0;
        // Position of the highest map in the current entry. It is read only when a positive mapID
        // was found in the same pass, so the value left from an earlier entry is never used.
        int ii = -1;
        ExpeditionData data = null;
        for (int i = 0; i < m_activityData.expeditions.Count; i++)
        {
            currentLevel = 0;
            data = m_activityData.expeditions[i];
            for (int j = 0; j < data.maps.Count; ++j)
            {
                if (currentLevel < data.maps[j].mapID)
                {
                    currentLevel = data.maps[j].mapID;
                    ii = j;
                }
            }
            int index = CoverMapIDToIndex(currentLevel);
            // Adds the next map of each type in two cases: when the type has no maps, and when its
            // highest map is cleared but is not yet the 15th. Running this again adds nothing,
            // because the newest map then has status 0.
            if (currentLevel == 0 || (data.maps[ii].status == 1 && index < MaxLevel))//已经打完，所以新开一关
            {
                ExpeditionMap map = new ExpeditionMap();
                if (currentLevel == 0)
                {
                    // A type with no maps starts just before its first ID, so type 2 gives 15 and
                    // the new map is 16. In the other case, a cleared highest map of 20 adds map
                    // 21.
                    currentLevel = MaxLevel * data.map_type - MaxLevel;
                }
                map.mapID = currentLevel + 1;
                map.rewardStatus = 0;
                map.status = 0;
                data.maps.Add(map);
            }
        }
    }

    #endregion 挑战请求

    #region 关卡结束

    private void ReqFinishLevel(bool status, NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.expeditionFinishReq = new CSExpeditionFinishReq();
        body.expeditionFinishReq.mapID = m_curBattleInfo.ID;
        body.expeditionFinishReq.status = status ? 1 : 0;
        if (status)
        {
			// A win reports remaining HP as a fraction of max HP, for example 300 of 1200 gives
			// 0.25. A loss sends back the HP fraction stored from the previous win.
			body.expeditionFinishReq.hp = (float)((float)CPlayer.GetSelf().m_currentHP / (float)CPlayer.GetSelf().m_maxHP.m_totalValue);
        }
        else
        {
            body.expeditionFinishReq.hp = GetCurrentMaps().hp;
        }
        // Current rage is truncated to an int and stored as the type's unique value after a
        // successful win.
        body.expeditionFinishReq.unique = (int)CPlayer.GetSelf().m_rage.GetValue();

		Guowuguan managecopydata = (Guowuguan)GameRoot.GetGameSystem<ResourceSys> ().GetEntry<ResGuowuguanList> (m_curBattleInfo.ID);
		body.expeditionFinishReq.md5 = TortaDorTools.getFileHash(managecopydata.mapname);
		body.expeditionFinishReq.used_time = CFightInfoSys.Instance.m_finishLevelData.m_costTime;
		CFightInfoSys fight = GameRoot.GetGameSystem<CFightInfoSys> ();
		foreach (KeyValuePair<int,int> kvp in fight.m_finishLevelData.m_singleLevelKillMonsterIDs) {
			int monsterID = kvp.Value;
			// A kill whose monster came from an opponent card is reported by that card's ID, using
			// the map filled in GetOppentCardMonster. Other kills are reported by their monster
			// ID.
			if (m_selectMonsterDic.ContainsKey (kvp.Value)) {
				monsterID = m_selectMonsterDic [kvp.Value];
			}
			body.expeditionFinishReq.killMonsterIDs.Add (monsterID);
		}
        foreach (int key in m_killedPlayerMonsters)
        {
            body.expeditionFinishReq.opponentRids.Add(key);
        }

        // body is passed by ref so the battle check can change the request before it is sent.
        CAttCheckSys.Instance.HandleBattleOver(ref body);

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EXPEDITION_FINISH, body, 
            msg => OnReqFinishSuc(msg, status, body.expeditionFinishReq.hp, body.expeditionFinishReq.unique, onSend), 
            OnReqFinishFailed);
    }

    private void OnReqFinishSuc(SCPackage msg, bool status, float hp, int unique, NetMsgCallBack onSend)
    {
        // status 0 in the reply means the server accepted the result. Any other value is treated
        // like a network failure and sends the player back to the main city.
        if (msg.body.expeditionFinishRsp.status == 0)//server check level success
        {
            if (status)
            {
                if (m_curBattleInfo.ID > m_activityData.history_passed_mapID)
                {
                    m_activityData.history_passed_mapID = m_curBattleInfo.ID;
                }
                // The summon cards used in this battle are reported only after a win that the
                // server accepted.
                SendSummon();
                ExpeditionData data = GetCurrentMaps();
                data.hp = hp;
                data.unique = unique;
                bool haveFindMapData = false;
                if (data != null)
                {
                    for (int i = 0; i < data.maps.Count; i++)
                    {
                        ExpeditionMap map = data.maps[i];
                        if (map.mapID == m_curBattleInfo.ID) //find map data
                        {
                            map.status = 1;
                            haveFindMapData = true;
                            break;
                        }
                    }
                }
                // If the played map is missing from local data, it is added as cleared so
                // ProcessNetData can open the map after it.
                if (!haveFindMapData)//not found map data, add new
                {
                    ExpeditionMap map = new ExpeditionMap();
                    map.mapID = m_curBattleInfo.ID;
                    map.rewardStatus = 0;
                    map.status = 1;
                    data.maps.Add(map);
                }
                // Same order as a fresh data reply: open the next map, move the current level to
                // it, refresh the cleared flags, then fetch the new level's opponents.
                ProcessNetData();
                SetCurBattleInfo();
                CaculateState();
                ReqOpponentInfo((msg1) => { });
                SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_LevelEndVictory);
            }
            else
            {
                EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_PlayerDie);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true, 0);
                GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();   //失败重新请求掉落数据
                SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Lose); 
            }
            if (onSend != null)
                onSend(msg);
                
            NewPlayerGuideSys.Instance.CancelGuide
                (NewPlayerGuideModuleType.Module68, false);
            
            // Analytics for finished maps are sent only for wins on IDs above 15, which means
            // every type after Normal.
            if (m_curBattleInfo.ID > MaxLevel)
            {
                if (status)
                {
                    DataEyeSys.Instance.OneFinishExpeditionMap(m_curBattleInfo.ID);
                }
            }
        }else
        {
            OnReqFinishFailed();
        }
        CheckRedPoint();
    }

    /// <summary>
    /// Marks every map of the current type as cleared with its reward claimed. It raises
    /// history_passed_mapID to the last ID of the previous type: 30 for DiYu and 0 for Normal.
    /// </summary>
    private void OnSweepFinished()
    {
        int i, j;
        for (i = 0; i < m_activityData.expeditions.Count; i++)
        {
            if (m_activityData.expeditions[i].map_type == (int)m_currentMapType)
            {
                for (j = 0; j < m_activityData.expeditions[i].maps.Count; j++)
                {
                    m_activityData.expeditions[i].maps[j].status = 1;
                    m_activityData.expeditions[i].maps[j].rewardStatus = 1;
                }
                break;
            }
        }
        int tempMapId = (int)m_currentMapType * MaxLevel - MaxLevel;
        if (tempMapId > m_activityData.history_passed_mapID)
        {
            m_activityData.history_passed_mapID = tempMapId;
        }
        CaculateState();
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshExpedition,true, 1);
    }

    private void SendSummon()
    {
        CSPackageBody body = new CSPackageBody();
        body.expeditionSummonReq = new CSExpeditionSummonReq();
        body.expeditionSummonReq.map_type = (int)m_currentMapType;
        // The list is captured by the callback, so the cards added on reply are the ones that were
        // sent. They go to whichever type is current when the reply arrives.
        List<int> callCardLs = GameState.instance.m_currentGame.m_gameTool.GetCallCardIDLs();
        for (int i = 0; i < callCardLs.Count; i++)
        {
            body.expeditionSummonReq.ids.Add(callCardLs[i]);
        }
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EXPEDITION_SUMMON, body, 
            (msg) =>
            {
                for (int i = 0; i < callCardLs.Count; i++)
                {
                    GetCurrentMaps().cards.Add(callCardLs[i]);
                }
            });
    }

    private void OnReqFinishFailed()
    {
        CDebug.LogError("finish error");
        // Any finish failure, whether from the network or rejected by the server, leaves the
        // battle for the main city state.
        GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
    }

    private void RefreshSecWindow()
    {
        // Boss monsters are rebuilt for the current level before the second window opens, so it
        // shows the current bosses.
        SetMonster();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guoguanzhanjiang_sec_ui_window, true);
    }

    #endregion 关卡结束

    #region 首次通关奖励

    //错误处理用idmap id
    public void ReqReward(int level, NetMsgCallBack onSend)
    {
        // Sends a request only for a map with this ID that is cleared and whose reward has not
        // been claimed. Otherwise nothing is sent and onSend never runs. The break leaves only the
        // inner loop.
        for (int i = 0; i < m_activityData.expeditions.Count; i++)
        {
            for (int j = 0; j < m_activityData.expeditions[i].maps.Count; j++)
            {
                ExpeditionMap map = m_activityData.expeditions[i].maps[j];
                if (map.mapID == level && map.status == 1 && map.rewardStatus == 0)
                {
                    isPlay = true;
                    CSPackageBody body = new CSPackageBody();
                    body.expeditionGetRewardReq = new CSExpeditionGetRewardReq();
                    body.expeditionGetRewardReq.mapID = level;
                    CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EXPEDITION_GETREWARD, body
                        , msg => OnReqRewardSuc(msg, level, onSend)
                        , OnReqRewardFailed);
                    break;
                }
            }
        }
    }

    private void OnReqRewardSuc(SCPackage msg, int level, NetMsgCallBack onSend)
    {
        // The reward is marked as claimed locally in every type's list that holds a map with this
        // ID.
        for (int i = 0; i < m_activityData.expeditions.Count; i++)
        {
            for (int j = 0; j < m_activityData.expeditions[i].maps.Count; j++)
            {
                ExpeditionMap map = m_activityData.expeditions[i].maps[j];
                if (map.mapID == level)
                {
                    map.rewardStatus = 1;
                    break;
                }
            }
        }
        List<RewardItem> rewardList = new List<RewardItem>();

		if (msg.body.expeditionGetRewardRsp.general > 0) {
			rewardList.Add (new RewardItem (100070, msg.body.expeditionGetRewardRsp.general, 0));
          }
		// Additional items with ID 100000 are added to the glod amount. For example, glod 500 plus
		// an additional entry of 50 shows a single entry of 550.
		if (msg.body.expeditionGetRewardRsp.glod > 0) {
			int glod = msg.body.expeditionGetRewardRsp.glod;
			for (int i = 0; i < msg.body.expeditionGetRewardRsp.additionalItems.Count; i++) {
				if (msg.body.expeditionGetRewardRsp.additionalItems [i].id == 100000) {
					glod += msg.body.expeditionGetRewardRsp.additionalItems [i].num;
				}
			}
			rewardList.Add (new RewardItem (100000, glod, 0));
            }
		foreach (CSItem item in msg.body.expeditionGetRewardRsp.items) {
			rewardList.Add (new RewardItem (item.id, item.num, 0));
           		 }
		// VIP items are not added as new entries. Each one sets m_addNum, replacing any earlier
		// value, on every listed reward with the same id, and a VIP item with no matching id is
		// not shown.
		for (int i = 0; i < msg.body.expeditionGetRewardRsp.vipawardItems.Count; i++) {
			CSItem rewardItem = msg.body.expeditionGetRewardRsp.vipawardItems [i];
               for (int j = 0; j < rewardList.Count; j++)
                {
					if (rewardItem.id == rewardList [j].m_id) {
						rewardList [j].m_addNum = rewardItem.num;
                    }
                }
            }
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(TextData.GetText(3403), rewardList));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, -2);

        if (onSend != null)
            onSend(msg);
    }

    private void OnReqRewardFailed()
    {
        CDebug.LogError("req reward error");
    }

    #endregion 首次通关奖励

    #region 刷新Buff

    public void ReqRefreshBuff(NetMsgCallBack onSend)
    {
        CSPackageBody body = new CSPackageBody();
        body.expeditionRefreshBuffReq = new CSExpeditionRefreshBuffReq();
        body.expeditionRefreshBuffReq.mapID = m_curBattleInfo.ID;
		CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EXPEDITION_REFRESH_BUFF, body
            , msg => OnReqRefreshBuffSuc(msg, onSend)
            , OnReqRefreshBuffFailed);
    }

    private void OnReqRefreshBuffSuc(SCPackage msg, NetMsgCallBack onSend)
    {
        // A reply that arrives while no opponent data is loaded is dropped, and onSend is not
        // called.
        if (m_oData == null)
        {
            return;
        }
        
        m_oData.buff = msg.body.expeditionRefreshBuffRsp.buff;
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshExpedition,false);

        if (onSend != null)
            onSend(msg);
    }

    private void OnReqRefreshBuffFailed()
    {
        CDebug.LogError("refresh buff error");
    }

    #endregion 刷新Buff

    #endregion 活动状态更新


    public void EnemyKilled(int id)
    {
        // Ids collected here are sent as opponentRids in ReqFinishLevel. The list is created in
        // Init and StartLevel but set to null in Reset.
        m_killedPlayerMonsters.Add(id);
    }

    public int GetDamageBonus()
    {
        // Damage bonus from the table row of the current level.
        return m_curBattleInfo.uniqueDamage;
    }

    public ExpeditionOpponent GetOpponent()
    {
        if (!NullUtil.IsNull(m_oData) && m_oData.opponents.Count > 0)
        {
            return m_oData.opponents[0];
        }
        return null;
    }

    public List<int> GetWingAndClothesAddBuffID()
    {
        List<int> temp = new List<int>();
        // Returns an empty list, not null, when there is no opponent. Otherwise the wing and
        // clothes buffs come from the strongest opponent's gear.
        if (NullUtil.IsNull(m_oData) || m_oData.opponents.Count <= 0)
        {
            return temp;
        }
        var wingid = new ResWingID(m_oData.opponents[0].detailInfo.wing.lev, m_oData.opponents[0].detailInfo.wing.adv);
        return CClothesSys.Instance.GetWingAndClothesAddBuffID(m_oData.opponents[0].detailInfo.avatar.pos_lev, m_oData.opponents[0].detailInfo.allAvatars, wingid);
    }
    

    /// <summary>
    /// Sorts in descending order of fight value: fights of 500 and 800 come out as 800, 500.
    /// </summary>
    private int CompareOpponents(ExpeditionOpponent o1, ExpeditionOpponent o2)
    {
        if (o1.basicInfo.fight > o2.basicInfo.fight)
        {
            return -1;
        }
        else if (o1.basicInfo.fight < o2.basicInfo.fight)
        {
            return 1;;
        }
        return 0;
    }

    public int GetItemNum()
    {
        StoreSys.Store store = StoreSys.Instance.GetStoreByType(StoreSys.EnumStoreType.EST_Expedtion);
        // Uses the first coin id of the shop's currency list. Expects both the store and the bag
        // item to exist.
        BagItem item = PackSys.CreateInstance().GetItemByID(store.m_shop.coinid[0]);
        return item.num;
    }

    public void InitBoss(Transform boss, int mid)
    {
        // Each call builds the next opponent in fight order onto the given boss transform. It logs
        // an error and stops once every opponent has been used.
        if (m_oData == null || m_oData.opponents.Count <= m_bossIndex)
        {
            CDebug.LogError("boss index error");
            return;
        }

        ExpeditionOpponent opponent = m_oData.opponents[m_bossIndex];
        EquipData weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, opponent.detailInfo);
        PlayerData data = CAttributeDataMgr.AddDefenderAttribute(opponent.basicInfo, opponent.detailInfo);
        PlayerMonsterData monsterData = new PlayerMonsterData(data, true);
        monsterData.m_ID = opponent.rid;
        GameObject obj = boss.gameObject;
        Transform meshRenderer = TortaDorUITools.GetTrans(obj.transform, "MeshRenderer");
        TortaDorTools.GetOrAddComponent<ShaderController>(meshRenderer.gameObject);
        obj.AddComponent<AnimMgr>();
        CPlayerMonster playerMonster = obj.AddComponent<CPlayerMonster>();
        playerMonster.m_sex = CClothesSys.Instance.GetSexByAvatar(opponent.basicInfo.avtar);
        playerMonster.Init(monsterData);
        playerMonster.SetWeapon(weapon);

        MonsterComboSkill comboSkill = obj.AddComponent<MonsterComboSkill>();
        // The skill random seed is built from the opponent's level, rid and fight, so the same
        // opponent always gets the same three skills. The level passed in is capped at 100.
        RandomSeed seed = new RandomSeed();
        seed.seed.Add(opponent.basicInfo.level);
        seed.seed.Add((int)opponent.rid);
        seed.seed.Add(opponent.basicInfo.fight);

        EZRandom ranDom = new EZRandom(seed);
        var skills = EzRandomRobot.GenTutorialSkills(weapon.m_tableData.set, 3, Mathf.Min(100, opponent.basicInfo.level), ranDom);
        comboSkill.Init(skills, data);

        obj.AddComponent<PlayerMonsterAIController>();

        ResAvatar avatarRes = (ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(opponent.basicInfo.avtar);
        GameStateTool tool = GameState.instance.m_currentGame.m_gameTool;
        tool.InitPlayerMonsterWeanponCtrl(obj, opponent.detailInfo, avatarRes.sex);
        m_playerMonsterNameDatas.Add(GameState.instance.m_currentGame.m_gameTool.InitPlayerMonsterHeadData(playerMonster, 
            opponent.basicInfo, opponent.detailInfo, false));
        GameState.instance.m_currentGame.m_gameTool.InitPlayerMonsterBuff(boss, opponent.detailInfo, opponent.rid, opponent.basicInfo.name);
        // Moves to the next opponent for the next boss spawned in this battle.
        m_bossIndex++;
    }

    public List<CFightInfoSys.CEnemyMonsterData> GetPlayerMonsterNameDatas()
    {
        return m_playerMonsterNameDatas;
    }

    public int GetMonsterLevelOff()
    {
        // Counts how far the current level is from 15: ID 10 gives 5, and ID 20 gives -5.
        return MaxLevel - m_curBattleInfo.ID;
    }

    public int GetMaxLevelNum()
    {
        // The highest map ID that can exist: with m_maxMapType of DiYu (3) this is 45.
        return (int) m_maxMapType*MaxLevel;
    }

    private void SetPlayerMonsterName()
    {
        // Uses the strongest opponent's name. With no opponent it falls back to the first boss
        // monster, which needs m_bossMonsters to be non-empty.
        ExpeditionOpponent opponent = GetOpponent();
        if (NullUtil.IsNull(opponent))
        {
            m_bossName = m_bossMonsters[0].m_name;
        }else
        {
            m_bossName = opponent.basicInfo.name;
        }
    }

    public string GetPlayerMonsterName()
    {
        return m_bossName;
    }

    public List<MonsterData> GetPlayerMonster()
    {
        return m_bossMonsters;
    }

    public int GetCurLevel()
    {
        return m_curBattleInfo.ID;
    }

    public SCExpeditionDataRsp GetActivityData()
    {
        return m_activityData;
    }

    #region 关卡奖励显示

    /// <summary>
    /// Loads the map file named in the level's table row from the map resource path and
    /// deserializes it with protobuf-net.
    /// </summary>
    private static tools.MapData.ReqMap GetReqMap(int level)
    {
        Guowuguan mapCfg = (Guowuguan)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGuowuguanList>(level);
        string filename = mapCfg.mapname;
        string path = TortaDorTools.GetResPath(UpdateType.MapFile, filename, "");
        byte[] bin = TortaDorTools.ReadFile(path);
        MemoryStream stream = new MemoryStream(bin);
        tools.MapData.ReqMap map = ProtoBuf.Serializer.Deserialize<tools.MapData.ReqMap>(stream);
        return map;
    }

    /// <summary>
    /// Static so it can be called with a list owned elsewhere. It returns null, leaving ms
    /// untouched, when the instance or opponent data is missing. When the map has more boss points
    /// than the server sent bosses, it returns null with ms partly filled.
    /// </summary>
    public static List<MonsterData> GetBossMonster(ref List<MonsterData> ms, int level)
    {
        ExpeditionSys instance = ExpeditionSys.Instance;
        if (instance == null || instance.m_oData == null)
        {
            return null;
        }
        tools.MapData.ReqMap map = GetReqMap(level);
        // bossIndex is not advanced inside the loop, so every boss point takes the id of the first
        // entry in m_oData.boss.
        int bossIndex = 0;
        for (int i = 0; i < map.m_mapItemList.Count; ++i)
        {
            tools.MapData.ReqMapItem item = map.m_mapItemList[i];
            if (item.m_pointType == (int)EnumBattlePalneType.MonsterPoint) //怪物
            {
                MonsterData monsterData = new MonsterData(item.m_id, item.m_level, item);
                // Only boss-quality monster points are added to ms. Each keeps the level and
                // position of its map point, with the monster id replaced by the server's boss id.
                if (monsterData.m_quality >= (int) EnumMonsterQuality.boss) //boss品质
                {
                    monsterData = null;
                    if (instance.m_oData == null || instance.m_oData.boss.Count <= bossIndex)
                    {
                        CDebug.LogError("expedition boss error");
                        return null;
                    }
                    int bossID = instance.m_oData.boss[bossIndex].id;
                    monsterData = new MonsterData(bossID, item.m_level, item);
                    ms.Add(monsterData);
                }
            }
        }
        // The result is sorted by ascending max HP, so the weakest boss comes first.
        ms.Sort(delegate(MonsterData m1, MonsterData m2)
        {
            return ((m1.m_maxHP.m_totalValue > m2.m_maxHP.m_totalValue) ?
            1 : ((m1.m_maxHP.m_totalValue < m2.m_maxHP.m_totalValue) ? -1 : 0));
        });
        return ms;
    }

    public void SetMonster()
    {
        if (NullUtil.IsNull(m_bossMonsters))
        {
            m_bossMonsters = new List<MonsterData>();
        }
        m_bossMonsters.Clear();
        // The result goes into m_bossMonsters through the ref argument. The returned list is not
        // used here.
        GetBossMonster(ref m_bossMonsters, m_curBattleInfo.ID);
    }

    private void SetBossRageFactor()
    {
        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, IExtensible> dic = rs.GetTable<ResMonsterModelList>();
        // Takes the rage factor of the first boss-quality model in the table's enumeration order.
        // If the table has none, the previous value stays.
        foreach (var pair in dic)
        {
            ResMosterModelID modelID = (ResMosterModelID)pair.Key;
            if (modelID.quality >= (int) EnumMonsterQuality.boss)
            {
                ResMonsterModel data = (ResMonsterModel)pair.Value;
                m_bossragefactor = data.angerC;
                break;
            }
        }
    }

    public int GetBossID(int batch, int pass)
    {
        if (m_oData == null)
        {
            return 0;
        }
        // Keeps the bosses that match this batch and pass. Normal takes them in list order, and
        // other types take them from the end. With [a, b, c], the first call gives a on Normal and
        // c on the others, and the second call gives b on both.
        List<int> useBoss = new List<int>();
        for (int i = 0; i < m_oData.boss.Count; i++)
        {
            if (m_oData.boss[i].batch == batch && m_oData.boss[i].pass == pass)
            {
                useBoss.Add(m_oData.boss[i].id);
            }
        }
        if (useBoss.Count > getBossIndex)
        {
            int actBossIndex = getBossIndex;
            if (m_currentMapType != MapType.Normal)
            {
                actBossIndex = useBoss.Count - getBossIndex - 1;
            }
            // The counter is shared by all batch and pass pairs until it is reset at battle start.
            // Once it reaches the match count, 0 is returned.
            getBossIndex++;
            return useBoss[actBossIndex];
        }
        return 0;
    }

    #endregion 关卡奖励显示

    #region 卡牌生成怪物

    public int GetOppentCardMonster()
    {
        int monsterid = 0;
        ExpeditionOpponent opponent = GetOpponent();
        if (opponent != null && m_cardSelectInd < opponent.detailInfo.cards.Count)
        {
            ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
            // The card index advances even when the card has no table row, so that card is skipped
            // and 0 is returned.
            CardState data = rs.GetEntry<ResCardStateList>(opponent.detailInfo.cards[m_cardSelectInd++].id) as CardState;
            if (data != null)
            {
                monsterid = data.robID;
                // Only the first card for a given robID is recorded, so duplicates are reported
                // with the first card's ID.
                if (!m_selectMonsterDic.ContainsKey(data.robID))
                {
                    m_selectMonsterDic.Add(data.robID, data.ID);
                }
            }
        }
        return monsterid;
    }

    #endregion 卡牌生成怪物

    #region 怪物属性

    public float GetBossRageFactor()
    {
        return m_bossragefactor;
    }

    #endregion 怪物属性
    
    #region 红点系统

    //判断主界面 是否有奖励可领
    private bool CanChooseLevel()
    {
        // True when any map of any type is cleared but its reward has not been claimed.
        for (int i = 0; i < m_activityData.expeditions.Count; i++)
        {
            for (int j = 0; j < m_activityData.expeditions[i].maps.Count; j++)
            {
                if (m_activityData.expeditions[i].maps[j].rewardStatus == 0
                        && m_activityData.expeditions[i].maps[j].status == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }
    private bool CanChooseLevelByType(int mapType)
    {
        for (int i = 0; i < m_activityData.expeditions.Count; i++)
        {
            if (m_activityData.expeditions[i].map_type == mapType)
            {
                for (int j = 0; j < m_activityData.expeditions[i].maps.Count; j++)
                {
                    if (m_activityData.expeditions[i].maps[j].rewardStatus == 0
                            && m_activityData.expeditions[i].maps[j].status == 1)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    private bool CheckCanStartLevel()
    {
        // A stored HP fraction of 0 or less blocks starting a level. A type with no data reads as
        // 0 through the empty ExpeditionData.
        return (GetCurrentMaps().hp > 0f);
    }

    /// <summary>
    /// Searches every type, which works because each type's map IDs fall in their own block.
    /// </summary>
    public ExpeditionMap GetMapDataByID(int level)
    {
        for (int i = 0; i < m_activityData.expeditions.Count; i++)
        {
            for (int j = 0; j < m_activityData.expeditions[i].maps.Count; j++)
            {
                ExpeditionMap map = m_activityData.expeditions[i].maps[j];
                if (map.mapID == level)
                {
                    return map;
                }
            }
        }
        return null;
    }
    //判断主界面 
    public void CheckRedPoint()
    {
        // Sends the red-point result for this function to the main city.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Guoguanzhanjiang, CanRedPoint());
    }

    //判断主界面 
    public bool CanRedPoint()
    {
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Guoguanzhanjiang))
        {
           
            // Above the opening level, a red point shows while a reset is still available.
            // Otherwise it shows when at most 7 maps of the current type are cleared and HP is
            // left.
            if (GetCurrentMaps().resetTimes < MaxResetTimes)
            {
                return true;
            }
            else
            {
                int maxMapCount = GetCurrentMaps().maps.Count;
                int num = 0;
                for (int i = 0; i < maxMapCount; i++)
                {
                    ExpeditionMap data = GetCurrentMaps().maps[i];
                    if (data.status == 1)
                    {
                        ++num;
                    }
                }

                if (num <= 7 && GetCurrentMaps().hp > 0)
                {
                    return true;
                }
            }

          
        }
        return false;
    }
    #endregion 红点系统

    #region 界面交互
    public void OnLevelBtnClicked(int level)
    {
		// Only the button of the current level responds. An unclaimed reward in the current type
		// must be collected before the level window opens, and no HP left shows an error instead.
		if (level != m_curBattleInfo.ID) {
			return;
		}

        if (CanChooseLevelByType((int)m_currentMapType))
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(62210);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,RessType.RT_CommonWindow, true, 0);
        }
        else if (CheckCanStartLevel())
        {
            RefreshSecWindow();
        }
        else
        {
            HandleErrorWindow.m_contentID = 1112;
            HandleErrorWindow.m_yesTextID = 51;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0);
        }
    }

    public void OnStartBattleBtnClicked(Action failCB)
    {
        // The boss counter is cleared before any start path, including when the card selection
        // window opens first.
        getBossIndex = 0;
        if (CheckCanStartLevel())
        {
            if (CCardSys.Instance.CheckCanSelectCard())
            {
                HandleCardSelectWindow.CallBack cb = () =>
                {
                    ReqStartLevel((msg) => StartLevel(msg), failCB);
                };
                HandleCardSelectWindow.m_okBtnFunc = cb;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 6);
            }
            else
            {
                ReqStartLevel((msg) => StartLevel(msg), failCB);
            }
        }
        else
        {
            HandleErrorWindow.m_contentID = 1112;
            HandleErrorWindow.m_yesTextID = 51;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0);
        }
    }
    #endregion

    public bool IsEligible()
    {
        return CAccMgr.Instance.Level >=
               OpenFunctionAdvanceSys.Instance.GetConditionLevelByID((int)EnumFunction.ExpeditionOpenType);
    }

    public int GetBattleTime()
    {
        return m_curBattleInfo.timelimit;
    }

    public string GetBattltName()
    {
        return m_curBattleInfo.name;
    }


    public bool ChackIsActivityEnd()
    {
       return  CheckCanEnd();    
    }

    #region 怪物击杀

    public bool CheckCanEnd()
    {
        if (CheckIsEnd())
        {
            return false;
        }
        else
        {
            // True only while the battle is still running and the kill count has reached the
            // number of monster points.
            return GetEnemyLeftNum()==0;
        }
    }

    public bool CheckIsEnd()
    {
        return m_isEnd;
    }

    public int GetEnemyLeftNum()
    {
        int alliNum = 0;
        // Counts points of type 1 or 13 on the loaded map as enemies, then subtracts the entries
        // in the kill dictionary. The result can be negative if more kills than points were
        // recorded.
        tools.MapData.ReqMap map = LoadingState.m_reqmap;
        for (int i = 0; i < map.m_mapItemList.Count; i++)
        {
            tools.MapData.ReqMapItem point = map.m_mapItemList[i];
            if (point.m_pointType == 1||point.m_pointType==13)//怪物
            {
                alliNum++;
            }
        }
        Dictionary<int, int> finishSingleMapKillDic = GameRoot.GetGameSystem<CFightInfoSys>().m_finishLevelData.m_singleLevelKillMonsterIDs;
        int count = finishSingleMapKillDic.Count;
        return alliNum - count;
    }

    public int GetCurBuff()
    {
        if (m_oData == null)
        {
            return 0;
        }
        return m_oData.buff;
    }

    public int GetMapID()
    {
        if (m_oData == null)
        {
            return 0;
        }
        return m_oData.mapID;
    }

    #endregion 怪物击杀

    public string GetBattleName()
    {
        return m_curBattleInfo.name;
    }

    public void SetCurBattleInfo()
    {
        // The table row for the highest map of the current type. The row for ID 0 is requested
        // when the type has no maps.
        int id = GetCanStartLevel();
        m_curBattleInfo = (Guowuguan)ResourceSys.Instance.GetEntry<ResGuowuguanList>(id);
    }

    public int GetCurFinishedLevel()
    {
        return m_finishLevel;
    }

    public void saveSaoDangExpeditionData(SCExpeditionSweepRsp msg)
    {
        m_saoDangExpeditionList.Clear ();
        // The sweep list is replaced with the reply's list, and a normal data pull then refreshes
        // maps and opponents.
        m_saoDangExpeditionList = msg.sweepList;
        PullExpeditionData (1, null);
    }

    public List<ExpeditionSweep> getSaoDangExpeditionList()
    {
        return m_saoDangExpeditionList;
    }

    public int getMaxLevel()
    {
        return MaxLevel;
    }

	public void InitMapTypeStates()
	{
		if (m_satates == null) {
			m_satates = new Dictionary<MapType, int> ();
		}
		m_satates.Clear ();
		// Gives keys Normal through WuShuang a state of 0. None is skipped and MaxNum ends the
		// loop.
		for (MapType i = MapType.None; i < MapType.MaxNum; i++) {
            if (i == MapType.None) { continue; }
			m_satates.Add (i, 0);
		}
	}

	public void CaculateState()
	{
		for (int i = 0; i < m_activityData.expeditions.Count; i++)
		{
			ExpeditionData data = m_activityData.expeditions [i];
			MapType type = (MapType)data.map_type;
			int count = data.maps.Count;
			int resultState = 1;
			// A type counts as cleared (1) only when it has at least MaxLevel maps and none of
			// them has status 0. Fewer maps, or any open map, gives 0.
			if (count < MaxLevel) {
				resultState = 0;
			} else {
                
				for (int j = 0; j < data.maps.Count; j++) {
					if (data.maps[j].status == 0) {
						resultState = 0;
						break;
					}
				}
			}
			// The indexer adds a key for any map_type the server sends, including types outside
			// the enum range.
			m_satates [type] = resultState;
		}
	}

    public float GetCurrentHP()
    {
        return GetCurrentMaps().hp;
    }

    public float GetCurrentUnique()
    {
        return GetCurrentMaps().unique;
    }

    public int GetCurrentResetTimes()
    {
        return GetCurrentMaps().resetTimes;
    }

    public ExpeditionData GetCurrentMaps()
    {
        // Returns the entry of the current type. When there is none, it returns a new empty
        // ExpeditionData, so writes to it are not kept in m_activityData.
        if (m_activityData != null)
        {
            for (int i = 0; i < m_activityData.expeditions.Count; i++)
            {
                if (m_activityData.expeditions[i].map_type == (int)m_currentMapType)
                {
                    return m_activityData.expeditions[i];
                }
            }
        }
        return new ExpeditionData();
    }

    public List<int> GetCurrentCards(SCExpeditionDataRsp data)
    {
        // The data argument is not read. Cards come from the current type's entry.
        return GetCurrentMaps().cards;
    }

    public void SwitchDiffult(MapType ty, Action cb)
    {
        // The type is switched before any request, so later replies are filed under the new type.
        // Cached opponent data is reused at once.
        m_currentMapType = ty;
        if (m_oDataDic.ContainsKey(ty) && m_oDataDic[ty] != null)
        {
            m_oData = m_oDataDic[ty];
            SetMonster();
            if (cb != null) { cb(); }
        }
        else
        {
            // For a fully cleared type with no cache, no request is made and m_oData keeps its
            // earlier value. cb still runs.
            if (m_satates[ty] == 1)
            {
                if (cb != null) { cb(); }
                return;
            }
            ReqOpponentInfo((msg1) =>
            {
                if (cb != null) { cb(); }
            });
        }
    }

}
