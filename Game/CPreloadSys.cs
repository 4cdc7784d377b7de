/*
 * Gathers and loads the assets a battle scene needs before it starts, and queues per-opponent
 * loads during real-time PVP. PreLoadGameScene is the entry point: it resets the working lists,
 * settles the game type, fills m_monsterDic with per-monster model, effect and sound names, then
 * adds monster, player, friend and common assets to m_preloadAssetsLs through AddPreloadAsset,
 * which drops duplicate resource keys, and finally initializes every collected asset in one pass
 * before setting the done flag. When no CRTPVPLoadItem is passed, weapon and hero models are
 * initialized as soon as they are found, and sounds are always handed straight to the
 * SoundManager, bypassing that list. For real-time PVP, AddRTPVPLoadItem builds a CRTPVPLoadItem
 * with its own asset list, and SysUpdate drains that queue one item at a time through asynchronous
 * loads.
 */
using System;
using System.Collections.Generic;
using tools.MapData;
using UnityEngine;
using tools;
using tortador;
using zenrelin;

public class CPreloadSys : ISystem
{
    /// <summary>
    /// Assigned in Init, so it stays null until Init has run.
    /// </summary>
    public static CPreloadSys Instance;
    /// <summary>
    /// Backs m_preloadDone; false from the start of PreLoadGameScene until its batch load finishes,
    /// and stays false if that method returns early for a missing map request.
    /// </summary>
    private bool _m_preloadDone = false;
    private List<string> m_needLoadFXNameLs = new List<string>();
    private Dictionary<RessType, List<string>> m_heroDefendenceDic = new Dictionary<RessType, List<string>>();
    /// <summary>
    /// Monster resources grouped by load bucket, then by monster ID. Map-point buckets use pass *
    /// 100 + batch (pass 2, batch 3 gives 203); fight-card monsters go to 102, and cutscene and
    /// real-time PVP monsters to 0. Rebuilt by InitMonster on every PreLoadGameScene.
    /// </summary>
    private Dictionary<int, Dictionary<int, CMosterRess>> m_monsterDic = new Dictionary<int, Dictionary<int, CMosterRess>>();
    /// <summary>
    /// Assets collected for the single batch load at the end of PreLoadGameScene; AddPreloadAsset
    /// keeps at most one entry per resource key.
    /// </summary>
    private List<CABItemLoad> m_preloadAssetsLs = new List<CABItemLoad>();

    /// <summary>
    /// Fight UI items initialized by InitUI.
    /// </summary>
    public string[] UIItemArrary = new string[] {"DamageLabel", "monsterHP1", "monsterHP2", "monsterChatItem",
    "pick_label", "level_name_title", "PlayerDamageLabel", "cardCreatureDamageLabel", "drop_tip"};

    /// <summary>
    /// Effects preloaded by PreloadCommonFx in every game type except cutscenes, which use
    /// m_cutsceneFXNameArray instead.
    /// </summary>
    public string[] m_commonFXNameArray = new string[] { "hit_effect", "hit_death", "fx_chushen_01", "boss_xuanyun", "fx_fujiangchuxian", "fx_qte_tishi_juese_01", "fx_inscene",
        "fx_jinengdianji_ui", "fx_gongjidianji_ui", "fujiangzhaohuan", "fx_toushiche", "fx_toushiche_baozha", "fx_juma_baozha", "16jingtou_jian3", "fx_xiaoguai_kuangbao", "fx_boss_kuangbao", "fx_boss_wumian",
        "fx_boss_MOmian",
        };

    private string[] m_cutsceneFXNameArray = new string[] { "hit_effect", "hit_death", "fx_chushen_01", "fx_toushiche", "fx_toushiche_baozha", "wanjianqifa",
        "jian"
       };
    /// <summary>
    /// Map elements added together with the common effects; cutscenes skip them.
    /// </summary>
    public string[] m_commonSmallOB = new string[] { "DropItem", "DropGold", "arrow1", "arrow2", "Warning_Rectangle", "Warning_Circle", "Warning_Line", "fx_youjunquan" };
    /// <summary>
    /// Set by PreLoadGameScene from the map request (or to PVP in the PVP state) and read by InitUI
    /// and several preload helpers; InitMonster's branches, the player-effect switch and SysUpdate
    /// read GameState.GetGameType() instead.
    /// </summary>
    private GameType m_currentGameType;
    /// <summary>
    /// One monster's model name plus the deduplicated effect and sound names that
    /// GetMonsterRessByID collected from its attacks.
    /// </summary>
    class CMosterRess
    {
        public int m_id;
        public string m_modelName;
        public List<string> m_fxNameLs;
        public List<string> m_soudsNameLs;

        public CMosterRess(int id, string modelName, List<string> fxNameLs, List<string> soudsNameLs)
        {
            m_id = id;
            m_modelName = modelName;
            m_fxNameLs = fxNameLs;
            m_soudsNameLs = soudsNameLs;
        }
    }

    /// <summary>
    /// FIFO queue of real-time PVP loads; CheckLoadRTPVPRess works only on the head item and
    /// removes it once finished. Cleared by PreLoadGameScene.
    /// </summary>
    private List<CRTPVPLoadItem> m_rtPVPLoadItemLs = new List<CRTPVPLoadItem>();
    /// <summary>
    /// Collects one real-time PVP player's assets so they load asynchronously as one batch, then
    /// reports back through m_loadDoneCallBack.
    /// </summary>
    public class CRTPVPLoadItem
    {
        public long m_rid = 0;
        public Action m_loadDoneCallBack = null;

        public int m_loadingState = -1;  //-1:未loading 0:正在loading 1:加载完成
        public List<CABItemLoad> m_needLoadItemLs = new List<CABItemLoad>();

        public CRTPVPLoadItem(long rid, Action loadDoneCallBack)
        {
            m_rid = rid;
            m_loadDoneCallBack = loadDoneCallBack;
            m_loadingState = -1;
            m_needLoadItemLs.Clear();
        }

        /// <summary>
        /// Marks the item busy and starts the async load of all queued assets. The callback runs
        /// before the state becomes 1, so CheckLoadRTPVPRess only removes the item after the caller
        /// has been notified.
        /// </summary>
        public void BeginLoad()
        {
            m_loadingState = 0;
            CABLoadSys.Instance.StartLoadAync(m_needLoadItemLs, delegate()
            {
                if (m_loadDoneCallBack != null)
                {
                    m_loadDoneCallBack();
                }
                m_loadingState = 1;
            });
        }
        /// <summary>
        /// Queues an asset unless one with the same type and name is already queued; for a
        /// duplicate the store type of the first call is kept.
        /// </summary>
        public void AddItem(string name, RessType ressType, RessStorgeType storeType)
        {
            RessKey ressKey = new RessKey(ressType, name);
            CABItemLoad item = m_needLoadItemLs.Find(delegate(CABItemLoad findValue)
            {
                return findValue.m_ressKey.Equals(ressKey);
            });
            if (item == null)
            {
                m_needLoadItemLs.Add(new CABItemLoad(ressKey, storeType));
            }
        }
    }

    /// <summary>
    /// Publishes this instance through Instance after the base setup.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;
    }

    /// <summary>
    /// Advances the real-time PVP load queue on each update, but only while the current game type
    /// is real-time PVP; in other modes queued items wait.
    /// </summary>
    public override void SysUpdate()
    {
        base.SysUpdate();
        if (GameState.GetGameType() == GameType.TYPE_RTPVP)
        {
            CheckLoadRTPVPRess();
        }
    }

    /// <summary>
    /// True only once PreLoadGameScene has initialized all collected assets; the player sounds
    /// requested by PreLoadPlayerSounds(101) are handed over after the flag is set.
    /// </summary>
    public bool m_preloadDone
    {
        get
        {
            return _m_preloadDone;
        }
    }

    /// <summary>
    /// Sets up the fight windows for m_currentGameType, so PreLoadGameScene should have set the
    /// type first. World boss passes 1 where other modes pass 0, and cutscenes only register the
    /// play window instead of setting its status. The pause window, the fight UI items and ten
    /// DamageLabel instances follow in every mode.
    /// </summary>
    public void InitUI()
    {
        // play_ui_window
        if (m_currentGameType == GameType.TYPE_WorldBoss)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 1, "");
        } 
        else if (m_currentGameType == GameType.TYPE_Snatch)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "");
        }
        else if (m_currentGameType == GameType.TYPE_CutScene)
        {
            TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow);
        }
       else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0, "");
        }

        EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowPlayUIWindow, false);

        // pause_ui_window
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.pause_ui_window, RessType.RT_FightWindow);

        for (int i = 0; i < UIItemArrary.Length; i++)
        {
            ResourceMgr.InitAsset(RessType.RT_FightUIItem, UIItemArrary[i]);
        }

        // Instantiates ten DamageLabel copies and activates each, then deactivates all ten in a
        // second pass, so they exist inactive when InitUI returns; only the local array reference
        // is dropped.
        GameObject[] DamageLabelObjArry = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            DamageLabelObjArry[i] = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "DamageLabel");
            DamageLabelObjArry[i].SetActive(true);
        }
        for (int i = 0; i < 10; i++)
        {
            DamageLabelObjArry[i].SetActive(false);
        }

        DamageLabelObjArry = null;
    }

    /// <summary>
    /// Adds an asset to m_preloadAssetsLs unless an equal RessKey (type plus name) is already
    /// there; a later duplicate with a different store type is ignored. The linear Find makes each
    /// call scan the whole list.
    /// </summary>
    void AddPreloadAsset(string name, RessType ressType, RessStorgeType storeType)
    {
        RessKey ressKey = new RessKey(ressType, name);
        CABItemLoad item = m_preloadAssetsLs.Find(delegate(CABItemLoad findValue)
        {
            return findValue.m_ressKey.Equals(ressKey);
        });
        if(item == null)
        {
            m_preloadAssetsLs.Add(new CABItemLoad(ressKey, storeType));
        }
    }

    /// <summary>
    /// Order matters here: InitMonster must fill m_monsterDic before the two monster steps read it,
    /// and all gathering steps must finish before the loop that initializes m_preloadAssetsLs.
    /// </summary>
    public void PreLoadGameScene()
    {
        TortaDorTools.LogCampTime("Preload GameScene");
        m_needLoadFXNameLs.Clear();
        m_heroDefendenceDic.Clear();
        m_preloadAssetsLs.Clear();
        m_rtPVPLoadItemLs.Clear();

        _m_preloadDone = false;

        ReqMap reqMap = LoadingState.m_reqmap;
        // In the PVP state the map request may be missing, so the type is forced to PVP first,
        // which lets the method continue without one.
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState)
        {
            m_currentGameType = GameType.TYPE_PVP;
        }
        // Without a map request, every non-PVP mode stops here with m_preloadDone still false and
        // nothing loaded.
        if (reqMap == null || reqMap.m_mapItemList == null)
        {
            if (m_currentGameType != GameType.TYPE_PVP)
            {
                return;
            }
        }
      
        // When a map request exists, the first map item's game type overrides the value set above,
        // so the list must hold at least one item.
        if(reqMap != null && reqMap.m_mapItemList != null)
        {
            m_currentGameType = (GameType)reqMap.m_mapItemList[0].m_GameType;
        }

        // Builds m_monsterDic; the next two calls add monster models (with effects and sounds,
        // limited in cutscenes) and the models that plot entries need.
        InitMonster();
        PreLoadEnterNeedMonster();
        PreLoadPlotNeedMonster();

        // Chooses player-effect preloading by GameState.GetGameType(), not by m_currentGameType.
        switch (GameState.GetGameType())
        {
            case GameType.TYPE_PVP:
                PreloadPvpPlayerFX();
                break;
            case GameType.TYPE_RTPVP:
                PreLoadRTPVPPlayerFX();
				break;
            default:
                PreloadPlayerFX();
                break;
        }

        // Common effects, friend assets and table data are gathered after the player's assets but
        // still before the batch load below.
        PreloadCommonFx();
        PreLoadFriendFx();
        PreLoadResourceData();

        TortaDorTools.LogCampTime("Preload Ress");
        // Initializes the collected assets in insertion order, each with the store type recorded
        // when it was first added.
        for (int i = 0; i < m_preloadAssetsLs.Count; i++)
        {
            ResourceMgr.InitAsset(m_preloadAssetsLs[i].m_ressKey.m_type, m_preloadAssetsLs[i].m_ressKey.m_ressName, m_preloadAssetsLs[i].m_ressStore);
        }
        TortaDorTools.LogCampTime("Preload Ress");

        _m_preloadDone = true;
        TortaDorTools.LogCampTime("Preload GameScene");

        // Runs after the done flag is set; with isInit false it hands the names of battle sound
        // entry 101 to the SoundManager.
        PreLoadPlayerSounds(101, false);
    }
    /// <summary>
    /// Requests entry 0 from eight configuration tables through ResourceSys and discards the
    /// results.
    /// </summary>
    private void PreLoadResourceData()
    {
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResRateDropList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResLevelCorrectList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterModelList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterDropList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuffList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBossHPList>(0);
    }
    /// <summary>
    /// Walks every bucket of m_monsterDic. Models are always added; effects and sounds are added
    /// outside cutscenes, and in a cutscene only for monster IDs 19010 and 22001, which InitMonster
    /// puts into bucket 0 there. Sounds go straight to the SoundManager with RST_Never rather than
    /// through m_preloadAssetsLs.
    /// </summary>
    void PreLoadEnterNeedMonster()
    {
        foreach (var iter in m_monsterDic)
        {
            Dictionary<int, CMosterRess> monsterDic = iter.Value;
            foreach (var iter2 in monsterDic)
            {
                CMosterRess monsterRess = iter2.Value;
                AddPreloadAsset(monsterRess.m_modelName, RessType.RT_MonsterPrefab, ResourceMgr.GetCacheStoreType());
                if (m_currentGameType != GameType.TYPE_CutScene || (monsterRess.m_id == 19010 || monsterRess.m_id == 22001))
                {
                    for (int nameIndex = 0; nameIndex < monsterRess.m_fxNameLs.Count; nameIndex++)
                    {
                        AddPreloadAsset(monsterRess.m_fxNameLs[nameIndex], RessType.RT_SkillItem, ResourceMgr.GetCacheStoreType());
                    }
                }
            }

            foreach (var iter2 in monsterDic)
            {
                CMosterRess monsterRess = iter2.Value;
                if (m_currentGameType != GameType.TYPE_CutScene || (monsterRess.m_id == 19010 || monsterRess.m_id == 22001))
                {
                    SoundManager.instance.PreLoadGameStateSounds(monsterRess.m_soudsNameLs, -1, RessStorgeType.RST_Never);
                }
            }
        }
    }
    /// <summary>
    /// Adds the model of each monster that plot entries need and registers it in CMonsterCache with
    /// a null effect list; their effects and sounds are not collected. Each ID is expected to
    /// resolve to a ResMonster entry.
    /// </summary>
    void PreLoadPlotNeedMonster()
    {
        List<int> monsterLs = CPlotSys.Instance.GetPlotEnterNeedMonsterIDLs();
        for (int i = 0; i < monsterLs.Count; i++)
        {
            ResMonster resMonster = (ResMonster)ResourceSys.Instance.GetEntry<ResMonsterList>(monsterLs[i]);
            AddPreloadAsset(resMonster.modelPath, RessType.RT_MonsterPrefab, ResourceMgr.GetCacheStoreType());
            CMonsterCache.Instance.AddCache(resMonster.modelPath, null);
        }
    }
    /// <summary>
    /// Builds one monster's record from MonsterData(monsterID, 1): the death voice first, then, for
    /// each attack skill, cast effects, cast sounds, hit effects and hit sounds, skipping names
    /// already listed. Side effects: quality 5 or higher stores the ID in UITempDataPool as
    /// ETD_PlotBossID, and the model with its effect list is registered in CMonsterCache.
    /// </summary>
    private CMosterRess GetMonsterRessByID(int monsterID)
    {
        List<string> tempFxLs = new List<string>();
        List<string> tempSoundLs = new List<string>();
        MonsterData data = new MonsterData(monsterID, 1);
        if (data.m_quality >= 5)
        {
            UITempDataPool.InsetData(EnumUITempData.ETD_PlotBossID, data.m_ID);
        }
        string modelPath = data.m_modelPath;
        if (!tempSoundLs.Contains(data.m_deadVoise))
        {
            tempSoundLs.Add(data.m_deadVoise);
        }
        for (int attIndex = 0; attIndex < data.m_attackList.Count; attIndex++)
        {
            CSkill tempSkill = new CSkill(data.m_attackList[attIndex].m_skill.m_id);
            for (int fxIndex = 0; fxIndex < tempSkill.m_cfx.Count; fxIndex++)
            {
                if (!tempFxLs.Contains(tempSkill.m_cfx[fxIndex].m_fxName))
                {
                    tempFxLs.Add(tempSkill.m_cfx[fxIndex].m_fxName);
                }
            }
            for (int soundIndex = 0; soundIndex < tempSkill.m_sound.Count; soundIndex++)
            {
                if (!tempSoundLs.Contains(tempSkill.m_sound[soundIndex].m_soundName))
                {
                    tempSoundLs.Add(tempSkill.m_sound[soundIndex].m_soundName);
                }
            }
            for (int attIndex2 = 0; attIndex2 < tempSkill.m_attckedInfoList.Count; attIndex2++)
            {
                if (!tempFxLs.Contains(tempSkill.m_attckedInfoList[attIndex2].m_attInfo.m_hitFx))
                {
                    tempFxLs.Add(tempSkill.m_attckedInfoList[attIndex2].m_attInfo.m_hitFx);
                }
            }
            for (int sIndex = 0; sIndex < tempSkill.m_hitSoundNameLs.Count; sIndex++)
            {
                if (!tempSoundLs.Contains(tempSkill.m_hitSoundNameLs[sIndex]))
                {
                    tempSoundLs.Add(tempSkill.m_hitSoundNameLs[sIndex]);
                }
            }
        }
        CMonsterCache.Instance.AddCache(modelPath, tempFxLs);
        return new CMosterRess(monsterID, modelPath, tempFxLs, tempSoundLs);
    }
    /// <summary>
    /// Rebuilds m_monsterDic for the mode from GameState.GetGameType(). Map-driven modes keep
    /// points of types 1, 4, 10, 12, 14 and 18 and bucket them by pass * 100 + batch; snatch, team
    /// dungeons, PVP and real-time PVP use their own helpers. Every mode then adds the player's own
    /// fight cards to bucket 102.
    /// </summary>
    private void InitMonster()
    {
        m_monsterDic.Clear();
        ReqMap reqMap = LoadingState.m_reqmap;
        if (GameState.GetGameType() == GameType.TYPE_Snatch)
        {
            InitSnatchMonster(reqMap);
        }
        else if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            InitTeamFubenMonster();
        }
        else if (GameState.GetGameType() == GameType.TYPE_PVP)
        {
            InitPvpMonster();
        }
        else if (GameState.GetGameType() == GameType.TYPE_RTPVP)
        {
            InitPVEMonster(reqMap);
        }
        else if (reqMap != null)
        {
            for (int mapIndex = 0; mapIndex < reqMap.m_mapItemList.Count; mapIndex++)
            {
                ReqMapItem mapItem = reqMap.m_mapItemList[mapIndex];
                if (mapItem.m_pointType == 1 || mapItem.m_pointType == 14 || mapItem.m_pointType == 18
                    || mapItem.m_pointType == 12 || mapItem.m_pointType == 10 || mapItem.m_pointType == 4)
                {
                    AddMonsterLoad(mapItem.m_pass * 100 + mapItem.m_batch, mapItem.m_id);
                }
            }
        }
        for (int i = 0; i < CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self).Count; i++)
        {
            CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self)[i]);
            AddMonsterLoad(102,
                           card.m_monsterID);
        }
        // Uses m_currentGameType, unlike the branches above, so it relies on PreLoadGameScene
        // having set the type.
        if (m_currentGameType == GameType.TYPE_CutScene)
        {
            AddMonsterLoad(0, 19010);
            AddMonsterLoad(0, 22001);
        }

    }
    /// <summary>
    /// Same point filter and bucket key as the default branch, except map IDs 19006 to 19008 are
    /// replaced by the rob ID of the matching enemy card from SnatchSys; such a point is skipped
    /// when SnatchSys has no card for it. reqMap must not be null.
    /// </summary>
    private void InitSnatchMonster(ReqMap reqMap)
    {
        for (int mapIndex = 0; mapIndex < reqMap.m_mapItemList.Count; mapIndex++)
        {
            ReqMapItem mapItem = reqMap.m_mapItemList[mapIndex];
            if (mapItem.m_pointType == 1 || mapItem.m_pointType == 14 || mapItem.m_pointType == 18
                || mapItem.m_pointType == 12 || mapItem.m_pointType == 10 || mapItem.m_pointType == 4)
            {
                int loadID = 0;
                if (mapItem.m_id >= 19006 && mapItem.m_id <= 19008)
                {
                    tortador.CardInfo_one card = SnatchSys.Instance.GetEnemyRankNRole(mapItem.m_id);
                    if (card == null)
                    {
                        continue;
                    }
                    CCardSys.CCard robCard = CCardSys.Instance.GetEnemyCard(card.id);
                    loadID = robCard.m_robId;
                }
                else
                {
                    loadID = mapItem.m_id;
                }
                AddMonsterLoad(mapItem.m_pass * 100 + mapItem.m_batch, loadID);
            }
        }
    }
    /// <summary>
    /// Loads passes 1 and 2 with ten batches each, into buckets 100 to 109 and 200 to 209.
    /// </summary>
    private void InitTeamFubenMonster()
    {
        AddTeamFubenMonster(1);
        AddTeamFubenMonster(2);
    }
    /// <summary>
    /// One index runs over both teams: with 3 own and 2 enemy cards, indices 0 to 2 read own cards
    /// and 3 to 4 read enemy cards 0 and 1. Own cards come from the enabled cards, enemy ones from
    /// GetEnemyCard; all go to bucket 102.
    /// </summary>
    private void InitPvpMonster()
    {
        CCardSys.CCard card = null;
        int selfCount = CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self).Count;
        int otherCount = CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.enemy).Count;
        for (int cardIndex = 0; cardIndex < selfCount + otherCount; cardIndex++)
        {
            if (cardIndex < selfCount)
            {
                card = CCardSys.Instance.GetEnableCardByID(CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self)[cardIndex]);
            }
            else
            {
                card = CCardSys.Instance.GetEnemyCard(CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.enemy)[cardIndex - selfCount]);
            }

            AddMonsterLoad(102, card.m_monsterID);
        }
    }
    /// <summary>
    /// Real-time PVP keeps only points of type 1 and puts them all in bucket 0, without using pass
    /// or batch.
    /// </summary>
    private void InitPVEMonster(ReqMap reqMap)
    {
        for (int mapIndex = 0; mapIndex < reqMap.m_mapItemList.Count; mapIndex++)
        {
            ReqMapItem mapItem = reqMap.m_mapItemList[mapIndex];
            if (mapItem.m_pointType == 1)
            {
                AddMonsterLoad(0, mapItem.m_id);
            }
        }
    }
    /// <summary>
    /// Creates the bucket on first use, then adds each ID not already in it. An ID already in this
    /// bucket is not rebuilt, but the same ID in another bucket gets its own record.
    /// </summary>
    void AddMonsterLoad(int loadPatch, List<int> idLs)
    {
        if (!m_monsterDic.ContainsKey(loadPatch))
        {
            m_monsterDic.Add(loadPatch, new Dictionary<int, CMosterRess>());
        }
        Dictionary<int, CMosterRess> dic = m_monsterDic[loadPatch];
        for (int idIndex = 0; idIndex < idLs.Count; idIndex++)
        {
            int id = idLs[idIndex];
            if (!dic.ContainsKey(id))
            {
                dic.Add(id, GetMonsterRessByID(id));
            }
        }
        m_monsterDic[loadPatch] = dic;
    }
    /// <summary>
    /// Single-ID form of the overload above, with the same per-bucket deduplication.
    /// </summary>
    void AddMonsterLoad(int loadPatch, int id)
    {
        if (!m_monsterDic.ContainsKey(loadPatch))
        {
            m_monsterDic.Add(loadPatch, new Dictionary<int, CMosterRess>());
        }
        Dictionary<int, CMosterRess> dic = m_monsterDic[loadPatch];
        if (!dic.ContainsKey(id))
        {
            dic.Add(id, GetMonsterRessByID(id));
        }
        m_monsterDic[loadPatch] = dic;
    }

    /// <summary>
    /// Preloads the local player's main and secondary weapons when EquipSys reports them available,
    /// passing the current clothes ID as avatar and no skill list, so skills come from PSkillSys's
    /// own weapon list. Cutscenes also collect the tutorial skills of equipment 809000's set with
    /// RST_Never.
    /// </summary>
    void PreloadPlayerFX()
    {
        EquipData wp1 = EquipSys.Instance.GetMainWeapon();
        if (EquipSys.CheckEquipAvailable(wp1))
        {
            PreLoadWeapon(wp1.m_equipID.equip_id, null, CClothesSys.Instance.getCurClothesId(), ResourceMgr.GetCacheStoreType(), null, wp1.m_UseWeaponAvatarID);
        }
        EquipData wp2 = EquipSys.Instance.GetSecondaryWeapon();
        if (EquipSys.CheckEquipAvailable(wp2))
        {
            PreLoadWeapon(wp2.m_equipID.equip_id, null, CClothesSys.Instance.getCurClothesId(), ResourceMgr.GetCacheStoreType(), null, wp2.m_UseWeaponAvatarID);
        }

        if (m_currentGameType == GameType.TYPE_CutScene)
        {
            ResItem equipConfig = EquipSys.GetEquipConfig(809000);
            if (equipConfig != null)
            {
                PreloadPlayerFX(equipConfig.set, PSkillSys.Instance.GenTutorialSkills(equipConfig.set),  RessStorgeType.RST_Never, -1, null);
            }
        }
       
    }
    /// <summary>
    /// PVP loads the local main weapon as above plus the enemy's main weapon with the enemy's own
    /// skill list and avatar, kept with RST_Never; secondary weapons are not loaded here.
    /// </summary>
    void PreloadPvpPlayerFX()
    {
        EquipData wp1 = EquipSys.Instance.GetMainWeapon();
        if (EquipSys.CheckEquipAvailable(wp1))
        {
            PreLoadWeapon(wp1.m_equipID.equip_id, null, CClothesSys.Instance.getCurClothesId(), ResourceMgr.GetCacheStoreType(), null, wp1.m_UseWeaponAvatarID);
        }
        PVPSys.EnemyInfo enemyInfo = GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo();
        EquipData ptWeapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, enemyInfo.data);
        if (EquipSys.CheckEquipAvailable(ptWeapon))
        {
            PreLoadWeapon(ptWeapon.m_equipID.equip_id, enemyInfo.data.mainweaponSkills, enemyInfo.base_data.avtar, RessStorgeType.RST_Never, null, ptWeapon.m_UseWeaponAvatarID);
        }
    }
    /// <summary>
    /// Loads the models and weapons of the players in the real-time PVP data immediately (no load
    /// item), then the local player's weapons through PreloadPlayerFX().
    /// </summary>
    void PreLoadRTPVPPlayerFX()
    {
        if (RealTimePVPSys.Instance.m_data != null)
        {
            List<CRTPVPPlayerData> players = RealTimePVPSys.Instance.m_data.GetCurrentPlayers(false, true);
            for (int playerIndex = 0; players != null && playerIndex < players.Count; playerIndex++)
            {
                PreloadRTPVPPlayer(players[playerIndex].m_basicInfo, players[playerIndex].m_detailInfo);
            }
        }
        PreloadPlayerFX();
    }

    /// <summary>
    /// Loads an asset at once when no load item is given; otherwise only queues it on the item for
    /// its later async batch.
    /// </summary>
    void LoadAsset(RessType rt, string ressName, RessStorgeType storeType, CRTPVPLoadItem loadItem = null)
    {
        if (loadItem == null)
        {
            ResourceMgr.InitAsset(rt, ressName, storeType);
        }
        else
        {
            loadItem.AddItem(ressName, rt, storeType);
        }
    }
    /// <summary>
    /// Preloads a weapon's skill effects and sounds, then its models and controller asset. With a
    /// null skill list the skills come from PSkillSys's current weapons; otherwise a temporary
    /// skill tree is built from the given list for the weapon's set. The sex used for sounds is
    /// derived from the avatar.
    /// </summary>
    void PreLoadWeapon(int weaponID, List<SkillInfo> skillInfoLs, int avatar, RessStorgeType storeType = RessStorgeType.RST_Never, CRTPVPLoadItem loadItem = null, int weaponAvatarID = 0)
    {
        int set = EquipSys.GetEquipConfig(weaponID).set;
        if (skillInfoLs == null)
        {
            PreloadPlayerFX(set, null, storeType, CClothesSys.Instance.GetSexByAvatar(avatar), loadItem);
        }
        else
        {
            List<PSkillSys.PSkillTree> skillTreeLs = new List<PSkillSys.PSkillTree>();
            PSkillSys.Instance.InitSkillWithSkillList(skillTreeLs, skillInfoLs, set);
            PreloadPlayerFX(set, skillTreeLs, storeType, CClothesSys.Instance.GetSexByAvatar(avatar), loadItem);
        }

        ResItem resItem = EquipSys.GetEquipConfig(weaponID);
        string controllerName = "";
        string modelR = "";
        string modelL = "";
        // model[0] fills modelR and model[1] fills modelL; a weapon avatar entry replaces either
        // one when its own entry is non-empty.
        if (resItem.model.Count > 0 && !String.IsNullOrEmpty(resItem.model[0]))
        {
            modelR = resItem.model[0];
        }
        if (resItem.model.Count > 1 && !String.IsNullOrEmpty(resItem.model[1]))
        {
            modelL = resItem.model[1];
        }
        ResWeaponAvatar weaponAvatar = ResourceSys.Instance.GetEntry<ResWeaponAvatarList>(weaponAvatarID) as ResWeaponAvatar;
        if (weaponAvatar != null)
        {
            if (weaponAvatar.model.Count > 0 && !String.IsNullOrEmpty(weaponAvatar.model[0]))
            {
                modelR = weaponAvatar.model[0];
            }
            if (weaponAvatar.model.Count > 1 && !String.IsNullOrEmpty(weaponAvatar.model[1]))
            {
                modelL = weaponAvatar.model[1];
            }
        }
        // Weapon models and the controller always use RST_Never, whatever storeType was passed.
        if (!String.IsNullOrEmpty(modelR))
        {
            LoadAsset(RessType.RT_Weanpon, modelR, RessStorgeType.RST_Never, loadItem);
            // The controller name is the text before the first underscore of the base item's model
            // name, even when an avatar model replaced it; "abc_01" gives "abc". When both models
            // exist, the model[1] prefix wins.
            controllerName = resItem.model.Count > 0 ? resItem.model[0].Split('_')[0] : controllerName;
        }
        if (!String.IsNullOrEmpty(modelL))
        {
            LoadAsset(RessType.RT_Weanpon, modelL, RessStorgeType.RST_Never, loadItem);
            controllerName = resItem.model.Count > 1 ? resItem.model[1].Split('_')[0] : controllerName;
        }
        if (!String.IsNullOrEmpty(controllerName))
        {
            LoadAsset(RessType.RT_WeanponController, controllerName, RessStorgeType.RST_Never, loadItem);
        }
    }

    /// <summary>
    /// Loads the clothes model for the avatar when CClothesSys returns a non-empty name.
    /// </summary>
    void PreLoadModelAndWing(int avatar, int winLv, int wingAdv, bool winHide, CRTPVPLoadItem loadItem = null)
    {
        string modelName = CClothesSys.getClothesModelName(avatar);
        if (!String.IsNullOrEmpty(modelName))
        {
            LoadAsset(RessType.RT_Hero, modelName, RessStorgeType.RST_Never, loadItem);
        }

    }

    /// <summary>
    /// Loads one player's model and both weapons with that player's own skill lists; with a load
    /// item, models and effects are queued on it, while sounds still go straight to the
    /// SoundManager.
    /// </summary>
    void PreloadRTPVPPlayer(tortador.Opponent basicInfo, DetailInfo detailInfo, CRTPVPLoadItem loadItem = null)
    {
         
        PreLoadModelAndWing(basicInfo.avtar, detailInfo.wing.lev, detailInfo.wing.adv, detailInfo.wing.hide, loadItem);

        EquipData wp1 = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, detailInfo);
        if (EquipSys.CheckEquipAvailable(wp1))
        {
            PreLoadWeapon(wp1.m_equipID.equip_id, detailInfo.mainweaponSkills, basicInfo.avtar, RessStorgeType.RST_Never, loadItem, wp1.m_UseWeaponAvatarID);
        }
        EquipData wp2 = EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, detailInfo);
        if (EquipSys.CheckEquipAvailable(wp2))
        {
            PreLoadWeapon(wp2.m_equipID.equip_id, detailInfo.secondaryweaponSkills, basicInfo.avtar, RessStorgeType.RST_Never, loadItem, wp2.m_UseWeaponAvatarID);
        }
    }
    /// <summary>
    /// Appends the effects and sounds of the combo chain bound to one weapon and key, following
    /// m_nextAttack until null and skipping names already listed. The combo comes from skillList
    /// (by weapon and key in cutscenes, by skill list otherwise) or, without a list, from
    /// PSkillSys's weapon list. A null skill means nothing is added.
    /// </summary>
    void InitFXLs(ref List<string> ls, ref List<string> soundsLs, PSkillSys.PSkill skill, int weaponKey, string key, List<PSkillSys.PSkillTree> skillList = null, bool isCutScene = false)
    {
        if (skill != null)
        {
            CCombo combo = null;
            if (isCutScene)
            {
                combo = CComboMgr.GetComboByWeaponAndKey(skillList, weaponKey, key, 0, "self", false);
            }
            else
            {
                if (skillList != null)
                {
                    combo = CComboMgr.GetComboBySkillLs(skillList, weaponKey, key);
                }
                else
                {
                    combo = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponKey, key, 0, "self", false);
                }

            }



            if (combo != null)
            {
                do
                {
                    for (int cfxIndex = 0; cfxIndex < combo.m_skill.m_cfx.Count; cfxIndex++)
                    {
                        if (!ls.Contains(combo.m_skill.m_cfx[cfxIndex].m_fxName))
                        {
                            ls.Add(combo.m_skill.m_cfx[cfxIndex].m_fxName);
                        }
                    }
                    for (int soundIndex = 0; soundIndex < combo.m_skill.m_sound.Count; soundIndex++)
                    {
                        if (!soundsLs.Contains(combo.m_skill.m_sound[soundIndex].m_soundName))
                        {
                            string soundName = combo.m_skill.m_sound[soundIndex].m_soundName;
                            // Numeric sound names refer to a battle sound entry and are expanded
                            // into its female and male names; other names are added as they are.
                            if (TortaDorTools.IsNumString(soundName))
                            {
                                AddSoundToList(soundName, ref soundsLs);
                            }
                            else
                            {
                                soundsLs.Add(soundName);
                            }
                        }

                    }
                    for (int soundIndex = 0; soundIndex < combo.m_skill.m_hitSoundNameLs.Count; soundIndex++)
                    {
                        if (!soundsLs.Contains(combo.m_skill.m_hitSoundNameLs[soundIndex]))
                        {
                            soundsLs.Add(combo.m_skill.m_hitSoundNameLs[soundIndex]);
                        }
                    }


                    combo = combo.m_nextAttack;
                } while (combo != null);
            }

            // Key X also collects the combo returned for the fourth argument 5f, always from
            // PSkillSys's own weapon list, even when skillList was given.
            if (key == "X")
            {
                CCombo QskillCombo = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponKey, key, 5f, "self", false);
                if (QskillCombo != null)
                {
                    for (int cfxIndex = 0; cfxIndex < QskillCombo.m_skill.m_cfx.Count; cfxIndex++)
                    {
                        if (!ls.Contains(QskillCombo.m_skill.m_cfx[cfxIndex].m_fxName))
                        {
                            ls.Add(QskillCombo.m_skill.m_cfx[cfxIndex].m_fxName);
                        }
                    }
                    for (int soundIndex = 0; soundIndex < QskillCombo.m_skill.m_sound.Count; soundIndex++)
                    {

                        string soundName = QskillCombo.m_skill.m_sound[soundIndex].m_soundName;

                        if (TortaDorTools.IsNumString (soundName))
                        {
                            AddSoundToList(soundName, ref soundsLs);
                        }
                        else
                        {
                            soundsLs.Add(soundName);
                        }


                    }
                    for (int soundIndex = 0; soundIndex < QskillCombo.m_skill.m_hitSoundNameLs.Count; soundIndex++)
                    {
                        if (!soundsLs.Contains(QskillCombo.m_skill.m_hitSoundNameLs[soundIndex]))
                        {
                            soundsLs.Add(QskillCombo.m_skill.m_hitSoundNameLs[soundIndex]);
                        }
                    }
                }


            }
        }
    }

    /// <summary>
    /// Parses name as a battle sound ID, so it must be numeric and the entry must exist, then
    /// appends the entry's female names followed by its male names. Names that are themselves
    /// numeric are dropped, not expanded further, and names are appended without a duplicate check.
    /// </summary>
    public void  AddSoundToList(string name,ref  List<string> soundsLs)
    {
        int id = int.Parse(name);
        ResBattleSound resSound = (ResBattleSound)ResourceSys.Instance.GetEntry<ResBattleSoundList>(id);

        for (int soundIndex = 0; soundIndex < resSound.FemaleSound.Count; soundIndex++)
        {
            string s = resSound.FemaleSound[soundIndex];
            if (!TortaDorTools.IsNumString(s))
            {
                soundsLs.Add(s);
            }
          
        }
        for (int soundIndex = 0; soundIndex < resSound.MaleSound.Count; soundIndex++)
        {
            string s = resSound.MaleSound[soundIndex];
            if (!TortaDorTools.IsNumString(s))
            {
                soundsLs.Add(s);
            }
             
        }
    }

    /// <summary>
    /// Collects effects and sounds for the ten keys 1 to 9 and X of one weapon set; keys 4 and 8
    /// are looked up with weapon set 0. Without a skill tree, key 5 takes the dodge skill and key 8
    /// the QTE skill. Effects go to m_preloadAssetsLs, or to loadItem when given, with storeType;
    /// sounds go straight to the SoundManager with the cache store type, using the account sex when
    /// sex is -1.
    /// </summary>
    public void PreloadPlayerFX(int weaponSet, List<PSkillSys.PSkillTree> skillTree = null, RessStorgeType storeType = RessStorgeType.RST_Never, int sex = -1, CRTPVPLoadItem loadItem = null)
    {
        List<string> KeyLs = new List<string>();
        for (int keyIndex = 1;keyIndex<= 9; keyIndex++)
        {
            KeyLs.Add( keyIndex.ToString());
        }
        KeyLs.Add("X");

        List<string> fxLs = new List<string>();
        List<string> soundsLs = new List<string>();

        for (int keyIndex = 0; keyIndex < KeyLs.Count;++keyIndex)
        {
            string key = KeyLs[keyIndex];
            int dealWeanponSetWhithKey = 0;

            if (key == "8" || key == "10" || key == "4")
            {
                dealWeanponSetWhithKey = 0;
            }
            else
            {
                dealWeanponSetWhithKey = weaponSet;
            }
            PSkillSys.PSkill skill = null;
            if (skillTree != null)
            {
                skill = PSkillSys.Instance.GetSkillByWeaponAndKey(skillTree, dealWeanponSetWhithKey, KeyLs[keyIndex]);
            }
            else
            {
                if (KeyLs[keyIndex] == "5")
                {
                    skill = PSkillSys.Instance.m_dodgeSkill.data;
                }
                else if (KeyLs[keyIndex] == "8")
                {
                    skill = PSkillSys.Instance.m_qteSkill.data;
                }
                else
                {
                    skill = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, dealWeanponSetWhithKey, KeyLs[keyIndex]);
                }

            }
            if (skill != null)
            {
                if (skillTree != null)
                {
                    // With a skill tree, the cutscene flag comes from GameState.m_currentGameType.
                    InitFXLs(ref fxLs, ref soundsLs, skill, dealWeanponSetWhithKey, KeyLs[keyIndex], skillTree, GameState.m_currentGameType == GameType.TYPE_CutScene);
                }
                else
                {
                    InitFXLs(ref fxLs, ref soundsLs, skill, dealWeanponSetWhithKey, KeyLs[keyIndex]);
                }
            }
        }
        if (loadItem == null)
        {
            for (int fxIndex = 0; fxIndex < fxLs.Count; fxIndex++)
            {
                AddPreloadAsset(fxLs[fxIndex], RessType.RT_SkillItem, storeType);
            }
        }
        else
        {
            for (int fxIndex = 0; fxIndex < fxLs.Count; fxIndex++)
            {
                loadItem.AddItem(fxLs[fxIndex], RessType.RT_SkillItem, storeType);
            }
        }
        if (sex == -1)
        {
            sex = CAccMgr.Instance.Sex;
        }
        SoundManager.instance.PreLoadGameStateSounds(soundsLs, sex, ResourceMgr.GetCacheStoreType());
    }
    /// <summary>
    /// Does nothing without a current friend. A mystery friend supplies weapon and avatar directly
    /// and leaves skillLs as an empty list, not null, so PreLoadWeapon takes its skill-list branch
    /// with no skills, and the weapon avatar ID stays 0. Otherwise the expedition opponent's main
    /// weapon, skills and weapon avatar ID are used. Everything loads immediately.
    /// </summary>
    void PreLoadFriendFx()
    {
        if (FriendSys.getInstance().GetCurrentFriend() == null)
        {
            return;
        }
        int weaponID = 0;
        int avatar = 0;
        int groupID = 0;
        List<SkillInfo> skillLs = new List<SkillInfo>();
        if (FriendSys.getInstance().IsMisteryOnfight())
        {
            MysticInfo info = (MysticInfo)FriendSys.getInstance().GetCurrentFriend();
            weaponID = info.weapon;
            avatar = info.avatar;
            PreLoadModelAndWing(avatar, info.wing_lev, info.wing_adv, info.wing_hide, null);
        }
        else
        {
            ExpeditionOpponent info = (ExpeditionOpponent)FriendSys.getInstance().GetCurrentFriend();
            EquipData mainWp = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, info.detailInfo);
            weaponID = mainWp.m_equipID.equip_id;
            avatar = info.basicInfo.avtar;
            skillLs = info.detailInfo.mainweaponSkills;
            groupID = mainWp.m_UseWeaponAvatarID;
            PreLoadModelAndWing(avatar, info.detailInfo.wing.lev, info.detailInfo.wing.adv, info.detailInfo.wing.hide, null);
        }
        PreLoadWeapon(weaponID, skillLs, avatar, RessStorgeType.RST_Never, null, groupID);
    }

    /// <summary>
    /// Cutscenes load only the cutscene effect list; other modes load the common effects and the
    /// small map elements, each group bracketed by matching LogCampTime calls. Common sounds follow
    /// in every mode.
    /// </summary>
    void PreloadCommonFx()
    {
        if (m_currentGameType == GameType.TYPE_CutScene)
        {
            TortaDorTools.LogCampTime("cutsceneFX");
            for (int fxIndex = 0; fxIndex < m_cutsceneFXNameArray.Length; fxIndex++)
            {
                AddPreloadAsset(m_cutsceneFXNameArray[fxIndex], RessType.RT_SkillItem, ResourceMgr.GetCacheStoreType());
            }
            TortaDorTools.LogCampTime("cutsceneFX");
        }
        else
        {
            TortaDorTools.LogCampTime("commonFX");
            for (int fxIndex = 0; fxIndex < m_commonFXNameArray.Length; fxIndex++)
            {
                AddPreloadAsset(m_commonFXNameArray[fxIndex], RessType.RT_SkillItem, ResourceMgr.GetCacheStoreType());
            }
            TortaDorTools.LogCampTime("commonFX");
            TortaDorTools.LogCampTime("commonSmallOB");
            for (int ssIndex = 0; ssIndex < m_commonSmallOB.Length; ssIndex++)
            {
                AddPreloadAsset(m_commonSmallOB[ssIndex], RessType.RT_MapElement, ResourceMgr.GetCacheStoreType());
            }
            TortaDorTools.LogCampTime("commonSmallOB");
        }
        PreLoadCommonSounds();
    }

    /// <summary>
    /// Hands a fixed set of sound names to the SoundManager with sex -1 and the cache store type.
    /// </summary>
    void PreLoadCommonSounds()
    {
        List<string> s = new List<string>();
        s.Add("hit_effect");
        s.Add("scene_dropitem");
        s.Add("scene_dropmoney");
        s.Add("scene_pickitem");
        s.Add("scene_pickmoney");
        s.Add("male_hited");
        s.Add("Battle_Monster_Trap_Bomb_1");
        s.Add("Battle_Monster_Trap_Bomb_2");
        SoundManager.instance.PreLoadGameStateSounds(s, -1, ResourceMgr.GetCacheStoreType());

    }

    /// <summary>
    /// Gathers the female then male names of one battle sound entry; a missing entry or null lists
    /// add nothing. With isInit true the list is built but not handed to the SoundManager.
    /// </summary>
    public void PreLoadPlayerSounds(int soundId, bool isInit= false)
    {
        List<string> s = new List<string>();
        ResBattleSound resSound = (ResBattleSound)ResourceSys.Instance.GetEntry<ResBattleSoundList>(soundId);
        if (resSound != null)
        {
            if (!NullUtil.IsNull(resSound.FemaleSound))
            {
                s.AddRange(resSound.FemaleSound);
            }
            if (!NullUtil.IsNull(resSound.MaleSound))
            {
                s.AddRange(resSound.MaleSound);
            }
            if (!isInit)
            {
                SoundManager.instance.PreLoadPlaySoundSounds(s, -1, ResourceMgr.GetCacheStoreType());
            }
            
        }
    }

    /// <summary>
    /// Batch b of pass p goes to bucket p * 100 + b, with monsters from CTeamFuBenSys index (p - 1)
    /// * 10 + b: pass 2, batch 3 gives bucket 203 and index 13.
    /// </summary>
    void AddTeamFubenMonster(int pass)
    {
        for (int batch = 0; batch < 10; batch++)
        {
            AddMonsterLoad(pass * 100 + batch, GameRoot.GetGameSystem<CTeamFuBenSys>().GetMosnterByBatch((pass - 1) * 10 + batch));
        }
    }

    public void PreLoadNextPass(int pass)
    {
    }


    #region  RTPVP LoadRess

    /// <summary>
    /// Works on the head of the queue only: state 0 waits, state 1 removes it and checks the next
    /// one at once, state -1 starts it. So at most one item loads at a time, and finished items are
    /// cleared within the same update.
    /// </summary>
    void CheckLoadRTPVPRess()
    {
        if (m_rtPVPLoadItemLs != null && m_rtPVPLoadItemLs.Count > 0)
        {
            if (m_rtPVPLoadItemLs[0].m_loadingState == 0)
            {
                return;
            }
            else if (m_rtPVPLoadItemLs[0].m_loadingState == 1)
            {
                m_rtPVPLoadItemLs.RemoveAt(0);
                CheckLoadRTPVPRess();
            }
            else if (m_rtPVPLoadItemLs[0].m_loadingState == -1)
            {
                m_rtPVPLoadItemLs[0].BeginLoad();
            }
        }
    }

    /// <summary>
    /// Queues one opponent's model and weapons for an async load; the callback fires when that load
    /// finishes. Loading starts on a later SysUpdate in real-time PVP, after earlier items are
    /// done, while skill sounds are handed to the SoundManager right away.
    /// </summary>
    public void AddRTPVPLoadItem(tortador.Opponent basicInfo, DetailInfo detailInfo, System.Action loadDoneCallBack)
    {
        CRTPVPLoadItem loadItem = new CRTPVPLoadItem(basicInfo.rid, loadDoneCallBack);
        PreloadRTPVPPlayer(basicInfo, detailInfo, loadItem);
        m_rtPVPLoadItemLs.Add(loadItem);
    }

    #endregion
}
