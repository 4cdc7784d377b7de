/*
 * Keeps the client-side registry of real-time PVE monsters, keyed by server monster id, and turns
 * entries into spawned scene objects. Server monster lists enter through AddMonster or
 * UpdateMonsterInfo as MonsterInfo records. InitMapPos must load the map's spawn points before
 * InitRTMonster runs, because InitRTMonster claims a point through GetDefendPos or GetMapPos. It
 * then instantiates the prefab, attaches a controller and a CRTMonster, and stores the scene
 * objects back on the record. The query methods read the same dictionary and count a monster only
 * while its creature exists and is not in the death state.
 */
using UnityEngine;
using tortador;
using System.Collections.Generic;
using tools;
using MapData = tools.MapData;

public class CRTMonsterMgr  {

    /// <summary>
    /// Selects the spawn-point group in m_mapPosDic; the numeric value (Boss 0, Defener 1) also
    /// feeds the thousands digit of the used-position key in GetMapPos.
    /// </summary>
    public enum RTMonsterType {
        Boss,
        Defener,
    }

    /// <summary>
    /// Per-monster record: server stats plus, once spawned, the claimed map point and the
    /// GameObject, Creature and FightLogic set through Init.
    /// </summary>
    public class MonsterInfo {
        public int m_resID;
        public MapData.ReqMapItem m_mapItem;
        public int m_key;
        public GameObject m_gb;
        /// <summary>
        /// Stays Vector3.zero when the server sent no position; InitRTMonster reads zero as "no
        /// server position" and falls back to a configured spawn point.
        /// </summary>
        public Vector3 m_svrPos = Vector3.zero;
        public Creature m_creature;
        public FightLogic m_fightlogic;
        public long m_currentHP;
        public long m_totalHP;
        public int m_guardNum;
        public int m_hurtWeaponSet;
        public int m_isCrazy;

        public MonsterInfo(int key, int id) {
            m_key = key;
            m_resID = id;
        }

        /// <summary>
        /// Copies a server monster snapshot; scene references stay null until Init is called.
        /// </summary>
        public MonsterInfo(tortador.PVEMonster monster) {
            m_key = monster.mid;
            m_resID = monster.cid;
            m_currentHP = monster.hp;
            m_totalHP = monster.max_hp;
            m_guardNum = monster.gurd;
            m_isCrazy = monster.crazy;

            if (monster.pos != null) {
                m_svrPos = new Vector3(monster.pos.x, monster.pos.y, monster.pos.z);
            }
            m_hurtWeaponSet = monster.sp_weapon;
        }

        /// <summary>
        /// Attaches the spawned scene objects; InitRTMonster calls it after building the monster,
        /// and UpdateMonsterInfo calls it again so a refreshed record keeps them.
        /// </summary>
        public void Init(GameObject gb, Creature creature, FightLogic logic) {
            m_gb = gb;
            m_creature = creature;
            m_fightlogic = logic;
        }
    }

    /// <summary>
    /// Server monster id to record; the single source for every lookup and list in this class.
    /// </summary>
    Dictionary<int, MonsterInfo> m_monsterDic = new Dictionary<int, MonsterInfo>();
    /// <summary>
    /// Spawn points grouped first by monster kind and then by batch number, filled by InitMapPos.
    /// </summary>
    Dictionary<RTMonsterType, Dictionary<int, List<MapData.ReqMapItem>>> m_mapPosDic = new Dictionary<RTMonsterType, Dictionary<int, List<MapData.ReqMapItem>>>();
    /// <summary>
    /// Encoded keys of spawn points already handed out, so two monsters never get the same point
    /// until the list is cleared.
    /// </summary>
    List<int> m_usePosIndexList = new List<int>();

    /// <summary>
    /// Clears the monsters and frees all claimed spawn points but keeps the loaded map points.
    /// </summary>
    public void Reset() {
        m_monsterDic.Clear();
        ReSetUsePosIndexList();
    }

    public void ResetMapPosDic() {
        m_mapPosDic.Clear();
        ReSetUsePosIndexList();
    }

    public void ReSetUsePosIndexList() {
        m_usePosIndexList.Clear();
    }

    /// <summary>
    /// Replaces any existing record under the same key instead of throwing on a duplicate.
    /// </summary>
    public void AddMonster(int key, MonsterInfo info) {
        if (m_monsterDic.ContainsKey(key)) {
            m_monsterDic.Remove(key);
        }
        m_monsterDic.Add(key, info);
    }

    /// <summary>
    /// A null list adds nothing; each server monster is stored under its own mid.
    /// </summary>
    public void AddMonster(List<tortador.PVEMonster> monsters) {
        for (int i = 0; monsters != null && i < monsters.Count; ++i) {
            tortador.PVEMonster monster = monsters[i];
            MonsterInfo m = new MonsterInfo(monster);
            AddMonster(m.m_key, m);
        }
    }

    public bool CheckHasMonster(int key)
    {
        if (m_monsterDic.ContainsKey(key))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds a fresh record from the new server data and carries the old GameObject, creature and
    /// controller over. Unknown keys are ignored.
    /// </summary>
    public void UpdateMonsterInfo(int key, tortador.PVEMonster pveMonster) {
        if (m_monsterDic.ContainsKey(key)) {
            MonsterInfo monsterInfo = m_monsterDic[key];
            m_monsterDic[key] = new MonsterInfo(pveMonster);
            m_monsterDic[key].Init(monsterInfo.m_gb, monsterInfo.m_creature, monsterInfo.m_fightlogic);
        }
    }

    public void UpdateMonsterInfo(int key, int guardRemainNum) {
        if (m_monsterDic.ContainsKey(key)) {
            m_monsterDic[key].m_guardNum = guardRemainNum;
        }
    }

    /// <summary>
    /// Returns a new list, so callers may change it without touching the dictionary.
    /// </summary>
    public List<MonsterInfo> GetAllMonsterInfoList() {
        List<MonsterInfo> monsterList = new List<MonsterInfo>();
        foreach (KeyValuePair<int, MonsterInfo> item in m_monsterDic) {
            monsterList.Add(item.Value);
        }
        return monsterList;
    }

    public List<Creature> GetMonsterCretureList() {
        List<Creature> creatures = new List<Creature>();

        foreach (MonsterInfo monsterInfo in m_monsterDic.Values) {
            if (monsterInfo.m_creature != null && monsterInfo.m_creature.CreatureState != Creature.CreatureGameState.CGS_Death) {
                creatures.Add(monsterInfo.m_creature);
            }
        }

        return creatures;
    }

    public List<GameObject> GetMonsterObjectList() {
        List<GameObject> monsters = new List<GameObject>();

        foreach (MonsterInfo monsterInfo in m_monsterDic.Values) {
            if (monsterInfo.m_creature != null && monsterInfo.m_creature.CreatureState != Creature.CreatureGameState.CGS_Death) {
                monsters.Add(monsterInfo.m_creature.gameObject);
            }
        }

        return monsters;
    }

    public Creature GetMonsterCretureByKey(int key) {
        if (m_monsterDic.ContainsKey(key) && m_monsterDic[key].m_creature != null) {
            return m_monsterDic[key].m_creature;
        }
        return null;
    }

    /// <summary>
    /// Uses the PVE system's current boss resource ids; a monster counts only if its resource id is
    /// in that list and its creature is alive.
    /// </summary>
    public List<Creature> GetBossCreture() {
        List<Creature> creatures = new List<Creature>();
        List<int> bossIDList = CPVESys.Instance.GetCurBossIDList();
        foreach (MonsterInfo monsterInfo in m_monsterDic.Values) {
            if (bossIDList.Contains(monsterInfo.m_resID)) {
                if (monsterInfo.m_creature != null && monsterInfo.m_creature.CreatureState != Creature.CreatureGameState.CGS_Death) {
                    creatures.Add(monsterInfo.m_creature);
                }
            }

        }
        return creatures;
    }

    /// <summary>
    /// Returns the guard count of the first boss record with a positive count, or 0 when none has
    /// one.
    /// </summary>
    public int GetEndGuardAliveNum() {
        List<int> bossIDList = CPVESys.Instance.GetCurBossIDList();
        foreach (MonsterInfo monsterInfo in m_monsterDic.Values) {
            if (bossIDList.Contains(monsterInfo.m_resID)) {
                if (monsterInfo.m_guardNum > 0) {
                    return monsterInfo.m_guardNum;
                }
            }

        }
        return 0;
    }

    /// <summary>
    /// Matches monsters against the single guard resource id from the PVE data manager and keeps
    /// the live ones.
    /// </summary>
    public List<Creature> GetAliveGuardCreture() {
        List<Creature> creatures = new List<Creature>();

        int curGuardResID = CPVESys.Instance.m_dataManager.GetCurGuardResID();
        foreach (MonsterInfo monsterInfo in m_monsterDic.Values) {
            if (curGuardResID == monsterInfo.m_resID) {
                if (monsterInfo.m_creature != null && monsterInfo.m_creature.CreatureState != Creature.CreatureGameState.CGS_Death) {
                    creatures.Add(monsterInfo.m_creature);
                }
            }
        }
        return creatures;
    }

    public MonsterInfo GetMonsterInfoByKey(int key) {
        if (m_monsterDic.ContainsKey(key)) {
            return m_monsterDic[key];
        }
        return null;
    }

    /// <summary>
    /// The boss test depends on the active mode: real-time PVE asks the PVE system, the team-boss
    /// mode asks the current war, and any other mode reports no boss.
    /// </summary>
    bool CheckISBoss(int id)
    {
        if (RealTimePVPSys.Instance.CheckIsRTPVE())
        {
            return CPVESys.Instance.CheckIsBoss(id);
        }
        if (RealTimePVPSys.Instance.CheckIsPveTeamBoss())
        {
            return CPveTeamRuningMap.Instance.m_currentWar.CheckisBoos(id);
        }
        return false;
    }


    /// <summary>
    /// Spawns the monster for a registered key; returns null for unknown keys or when no spawn
    /// point can be claimed. A monster that already has a creature is returned unchanged.
    /// </summary>
    public MonsterInfo InitRTMonster(int key) {
        if (m_monsterDic.ContainsKey(key)) {
            CPVESys.Instance.PVEDebug("开始创建怪物", key);
            MonsterInfo m = m_monsterDic[key];
            if (m == null) return null;
            if (m.m_creature != null) return m;
            // A spawn point is claimed only once per record; a retry after a failed load reuses
            // it.
            if (m.m_mapItem == null) {
                if (CheckISBoss(m.m_resID)) {
                    if (RealTimePVPSys.Instance.CheckIsRTPVE())
                    {
                        // Bosses use the batch equal to the number of current bosses, e.g. two
                        // bosses select boss points with m_batch 2, taking sort 0 or the next free
                        // one.
                        m.m_mapItem = GetMapPos(RTMonsterType.Boss, CPVESys.Instance.m_dataManager.GetCurBossIDList().Count, 0);
                    }
                    else
                    {
                        m.m_mapItem = GetMapPos(RTMonsterType.Boss, CPveTeamRuningMap.Instance.m_currentWar.GetBossNum(), 0);
                    }
                } else {
                    if (m.m_svrPos != Vector3.zero) {
                        // Prefers the batch-1 defender point at the server position; if none
                        // matches, the next free batch-1 defender point is taken.
                        m.m_mapItem = GetDefendPos(RTMonsterType.Defener, m.m_svrPos, 1) ?? GetMapPos(RTMonsterType.Defener, 1, 0);
                    } else {
                        m.m_mapItem = GetMapPos(RTMonsterType.Defener, 1, 0);
                    }
                }
                if (m.m_mapItem == null) {
                    return null;
                }
            }

            // Defaults used if neither branch overrides them; bossAddvalue 1.0 leaves attack
            // unchanged.
            int level = 1;
            int difficult = 1;
            float bossAddvalue = 1.0f;
            int monsterpower = 1;
            // Team-boss mode takes level and power from the current team task and difficulty from
            // the player's team; otherwise the guild PVE level config gives separate boss and
            // guard values.
            if (RealTimePVPSys.Instance.CheckIsPveTeamBoss())
            {
                PveTeamTaskData.PveTeamTaskItem teamtaskdata = PveTeamTaskData.Instance.GetCurrentTask();
                level = teamtaskdata.m_taskData.monsterlevel;
                difficult = PveTeamDataMgr.Instance.MyTeamInfo.difficul;
                bossAddvalue = 1.0f;
                monsterpower = teamtaskdata.m_taskData.fightPower;
            }
            else
            {
                zenrelin.ResGuildPVELevel resGuildPVELevel = CPVESys.Instance.GetCurResGuildPVELevelInfo();
                if (CheckISBoss(m.m_resID))
                {
                    level = resGuildPVELevel.Boss.level;
                    difficult = resGuildPVELevel.Boss.mainlandDifficulty;
                }
                else
                {
                    level = resGuildPVELevel.Gurd.level;
                    difficult = resGuildPVELevel.Gurd.mainlandDifficulty;
                }
                bossAddvalue = resGuildPVELevel.BossAttack * Constants.VALUE_RATIO;
                monsterpower = resGuildPVELevel.fightPower;
            }
            MonsterData monsterData = new MonsterData(m.m_resID, level, m.m_mapItem, difficult);
            monsterData.m_physicalAttack.m_originalValue *= bossAddvalue;
            GameObject monsterGB = null;
            monsterGB = ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monsterData.m_modelPath, RessStorgeType.RST_Never, true, false) as GameObject;
            // If the prefab fails to load, the record is returned without a creature, and a later
            // call can retry.
            if (null != monsterGB) {
                monsterGB.GetOrAddComponent<AnimMgr>();
                Collider[] monsterColliders = monsterGB.GetComponentsInChildren<Collider>();
                // Every collider under the prefab is switched on so it can take hits.
                foreach (Collider c in monsterColliders) {
                    c.enabled = true;
                }

                Transform Bon_WeaponTs = TortaDorUITools.GetTrans(monsterGB.transform, "Bon_Weapon");
                // The weapon bone gets attack components only if it carries a BoxCollider.
                if (Bon_WeaponTs != null) {
                    BoxCollider Bon_WeaponBc = TortaDorTools.GetComponent<BoxCollider>(Bon_WeaponTs.gameObject);
                    if (Bon_WeaponBc != null) {
                        Bon_WeaponTs.gameObject.GetOrAddComponent<AttackItemCtrl>();
                        Bon_WeaponTs.gameObject.GetOrAddComponent<AttackCollision>();
                    }
                }

                Transform MeshRendererTs = TortaDorUITools.GetTrans(monsterGB.transform, "MeshRenderer");
                if (MeshRendererTs != null) {
                    ShaderController sc1=MeshRendererTs.gameObject.GetOrAddComponent<ShaderController>();
                    sc1.StartTransparent(false);
                }

                FightLogic monsterController = null;

                // Bosses get the PVE monster controller in any mode; non-bosses get the guard AI
                // in real-time PVE and the hidden AI otherwise.
                if (CheckISBoss(m.m_resID))
                {
                    monsterController = monsterGB.GetOrAddComponent<PVEMonsterController>();
                }
                else if (RealTimePVPSys.Instance.CheckIsRTPVE())
                {
                     monsterController = monsterGB.GetOrAddComponent<PVEGuardAIController>();
                }
                else
                {
                    monsterController = monsterGB.GetOrAddComponent<HiddenAIController>();
                }

                CRTMonster monsterCreature = monsterGB.GetOrAddComponent<CRTMonster>();



                monsterCreature.Init(m.m_key, monsterData, monsterpower, m.m_hurtWeaponSet, m.m_mapItem.m_pass, m.m_mapItem.m_batch, false);
                // The server max HP overwrites the max HP derived from the monster data.
                monsterCreature.m_creatureData.m_maxHP.m_totalValue = m.m_totalHP;
                GameState gs = (GameState)GameRoot.Instance.GetState(EGameStateType.GameState);
                // Places the object on the claimed map point first; a non-zero server position
                // then overrides only the position.
                gs.m_currentGame.m_gameTool.InitGBPosition(monsterGB, m.m_mapItem);
                if (m.m_svrPos != Vector3.zero) {
                    monsterGB.transform.position = m.m_svrPos;
                }

                monsterGB.tag = "Enemy";
                m.Init(monsterGB, monsterCreature, monsterController);
                m_monsterDic[key] = m;
                CPVESys.Instance.PVEDebug("创建怪物创建成功", key);
            }
            return m_monsterDic[key];
        }
        return null;
    }

    /// <summary>
    /// Appends a point to its kind and batch list, creating the inner dictionary and list on first
    /// use.
    /// </summary>
    private void AddMapPos(RTMonsterType type, int batch, MapData.ReqMapItem item) {
        if (m_mapPosDic.ContainsKey(type)) {
            if (m_mapPosDic[type].ContainsKey(batch)) {
                m_mapPosDic[type][batch].Add(item);
            } else {
                List<MapData.ReqMapItem> itemList = new List<MapData.ReqMapItem>();
                itemList.Add(item);
                m_mapPosDic[type].Add(batch, itemList);
            }
        } else {
            Dictionary<int, List<MapData.ReqMapItem>> dic = new Dictionary<int, List<MapData.ReqMapItem>>();
            List<MapData.ReqMapItem> itemList = new List<MapData.ReqMapItem>();
            itemList.Add(item);
            dic.Add(batch, itemList);
            m_mapPosDic.Add(type, dic);
        }
    }

    /// <summary>
    /// Returns the first unclaimed point at index sort or later in the batch list and marks it
    /// used. The key is type*1000 + batch*100 + sort, e.g. Defener, batch 1, sort 0 gives 1100.
    /// Once sort reaches the list length it returns null. The key stays unique only while batch is
    /// below 10 and sort below 100.
    /// </summary>
    public MapData.ReqMapItem GetMapPos(RTMonsterType type, int batch, int sort) {
        MapData.ReqMapItem reqMapItem = null;
        if (m_mapPosDic.ContainsKey(type) && m_mapPosDic[type].ContainsKey(batch) && m_mapPosDic[type][batch].Count > sort) {
            int indexKey = (int)type * 1000 + batch * 100 + sort;
            if (!m_usePosIndexList.Contains(indexKey)) {
                reqMapItem = m_mapPosDic[type][batch][sort];
                m_usePosIndexList.Add(indexKey);
            } else {
                return GetMapPos(type, batch, sort + 1);
            }
        }
        return reqMapItem;
    }

    /// <summary>
    /// Compares each axis after truncating the difference to int, so gaps under one unit on every
    /// axis count as a match; the last matching point wins. Points found here are not marked in the
    /// used list.
    /// </summary>
    public MapData.ReqMapItem GetDefendPos(RTMonsterType type, Vector3 svrPos, int batch) {
        MapData.ReqMapItem reqMapItem = null;
        if (m_mapPosDic.ContainsKey(type) && m_mapPosDic[type].ContainsKey(batch)) {
            foreach (MapData.ReqMapItem item in m_mapPosDic[type][batch]) {
                int x = (int)(item.m_position.x - svrPos.x);
                int y = (int)(item.m_position.y - svrPos.y);
                int z = (int)(item.m_position.z - svrPos.z);

                if ((x == 0) && y == 0 && (z == 0)) {
                    reqMapItem = item;
                }
            }
        }
        return reqMapItem;
    }

    /// <summary>
    /// Counts live spawned monsters with the given resource id; records without a creature are
    /// skipped.
    /// </summary>
    public int GetAliveMonsterNum(int monsterID) {
        int aliveNum = 0;
        foreach (MonsterInfo mInfo in m_monsterDic.Values) {
            if (mInfo.m_resID == monsterID) {
                if (mInfo.m_creature != null) {
                    if (mInfo.m_creature != null && mInfo.m_creature.CreatureState != Creature.CreatureGameState.CGS_Death) {
                        aliveNum++;
                    }
                }
            }
        }
        return aliveNum;
    }

    /// <summary>
    /// Rebuilds all spawn points from the map and clears claimed points. Boss points go under Boss
    /// and column points under Defener, each grouped by its own m_batch. Other point types are
    /// ignored.
    /// </summary>
    public void InitMapPos(Dictionary<PointType, List<MapData.ReqMapItem>> reqMapItemDic) {
        ResetMapPosDic();
        if (reqMapItemDic.ContainsKey(PointType.PT_RTPVEBoss)) {
            List<MapData.ReqMapItem> itemList = reqMapItemDic[PointType.PT_RTPVEBoss];
            for (int i = 0; i < itemList.Count; ++i) {
                AddMapPos(RTMonsterType.Boss, itemList[i].m_batch, itemList[i]);
            }
        }

        if (reqMapItemDic.ContainsKey(PointType.PT_RTPVEColumn)) {
            List<MapData.ReqMapItem> itemList = reqMapItemDic[PointType.PT_RTPVEColumn];
            for (int i = 0; i < itemList.Count; ++i) {
                AddMapPos(RTMonsterType.Defener, itemList[i].m_batch, itemList[i]);
            }
        }
    }
}
