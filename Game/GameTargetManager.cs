/*
 * Keeps a registry of game targets in one shared instance made by CreateInstance: creatures stored
 * under an increasing integer key, plus lists of doors, NPC pass doors, bosses, dynamic barriers,
 * m_beautyGrilBroken objects and pets. Creatures enter through insert, which assigns the key.
 * Lookups walk m_playerDataKeys in insertion order and read m_playerData, so those two collections
 * must change together. Doors and NPC pass doors are matched by pass and batch numbers. Several
 * counters read the loaded map request in LoadingState.m_reqmap rather than live objects, and some
 * lookups read the current pass and game type from GameRoot's GameState.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tools;
using tools.MapData;
//Game中目标管理
public class GameTargetManager {

	/// <summary>
	/// Shared instance; CreateInstance builds it on the first call and returns the same object on
	/// later calls.
	/// </summary>
	public static GameTargetManager _instance = null;
	static string ms_lock = "lock";
	/// <summary>
	/// Counter that insert hands out as each creature's key. Neither init nor clear resets it, so
	/// keys keep rising: after three inserts the next key is 3, even if the maps were cleared in
	/// between.
	/// </summary>
	static int key = 0;
	bool _ignoreCurrPass = false;
	public  Dictionary<int, GameTargerData> m_playerData = new Dictionary<int, GameTargerData>();
    /// <summary>
    /// Keys of m_playerData in insertion order. Every lookup walks this list and indexes the
    /// dictionary with it, so a key left here without a dictionary entry would throw
    /// KeyNotFoundException.
    /// </summary>
    List<int> m_playerDataKeys = new List<int>();
	public List<CDoor> m_DoorMsg = new List<CDoor>();
	public List<Creature> m_bossList = new List<Creature>();
	public List<GameObject> m_DynamicBarrier = new List<GameObject>();
	public List<CNPCPassDoor> m_NPCPassDoorList = new List<CNPCPassDoor>();
    public List<CBeautyGrilBroken> m_beautyGrilBroken = new List<CBeautyGrilBroken>();
    public List<CPet> m_petList = new List<CPet>();
    /// <summary>
    /// Pass seen by the last CheckNeedClearBroken call that got past the ignore check; compared
    /// with the current pass to end an ignore period.
    /// </summary>
    int n_prePass = 1;
	int m_maxPass;
	private GameTargetManager () {}
    /// <summary>
    /// init runs only when the instance is first created.
    /// </summary>
    public static GameTargetManager CreateInstance()
	{
        if (_instance == null)
		{
            _instance = new GameTargetManager();
            _instance.init();
            return _instance;
        }
		return _instance;
	}
    /// <summary>
    /// While true, CheckNeedClearBroken returns false until the current pass differs from
    /// n_prePass.
    /// </summary>
    public bool m_ignoreCurrPass
    {
        get { return _ignoreCurrPass; }
        set
        {
            _ignoreCurrPass = value;
        }
    }

	/// <summary>
	/// Resets creature data, keys and pets only; the door, boss, barrier and m_beautyGrilBroken
	/// lists and the static key counter keep their contents.
	/// </summary>
	public void init()
	{
        if (m_playerData == null)
        {
            m_playerData = new Dictionary<int, GameTargerData>();
        }
        m_playerData.Clear();
        m_playerDataKeys.Clear();
        m_petList.Clear();
	}

	public void AddDoor(CDoor door)
    {
		m_DoorMsg.Add (door);
	}

    public void AddBeautyGirlBroken(CBeautyGrilBroken broken)
    {
        m_beautyGrilBroken.Add(broken);
	}
	//清除帷幔
    public void RemoveBeautyGrilBroken(CBeautyGrilBroken broken)
    {
        m_beautyGrilBroken.Remove(broken);
    }

    public void ClearBeautyGirlBroken()
    {
        m_beautyGrilBroken.Clear();
	}

    public List<CBeautyGrilBroken> getBeautyGirlBroken()
    {
        return m_beautyGrilBroken;
    }

    /// <summary>
    /// Yields exactly one value: the door with the lowest batch below 99 on the matching pass, or
    /// null if none matches. Convoy games match the current pass, other game types the previous
    /// one. Example: in a non-convoy game on pass 3, doors on pass 2 with batches 3 and 1 give the
    /// batch 1 door. On a tie, the first door in list order is kept.
    /// </summary>
    public IEnumerable<CDoor> GetCurrentDoor()
    {
        GameState state = (GameState)GameRoot.Instance.GetState(EGameStateType.GameState);
        CDoor closest = null;
        int realCloser = 99;
        for (int i = 0; i < m_DoorMsg.Count; i++) {
            if (GameState.GetGameType() == GameType.TYPE_Convoy)
            {
                if (m_DoorMsg[i].m_data.pass == state.m_state.pass
                    && m_DoorMsg[i].m_data.batch < realCloser)
                {
                    closest = m_DoorMsg[i];
                    realCloser = m_DoorMsg[i].m_data.batch;
                }
            }
            else
            {
                if (m_DoorMsg[i].m_data.pass == state.m_state.pass - 1
                    && m_DoorMsg[i].m_data.batch < realCloser)
                {
                    closest = m_DoorMsg[i];
                    realCloser = m_DoorMsg[i].m_data.batch;
                }
            }
        }

        yield return closest;
    }

    /// <summary>
    /// Same lowest-batch rule for NPC pass doors, but always on the current pass, whatever the game
    /// type.
    /// </summary>
    public CNPCPassDoor GetCurrentNPCPassDoor()
    {
        GameState state = (GameState)GameRoot.Instance.GetState(EGameStateType.GameState);
        CNPCPassDoor closest = null;
        int realCloser = 99;
        for (int i = 0; i < m_NPCPassDoorList.Count; i++)
        {
            if (m_NPCPassDoorList[i].m_data.pass == state.m_state.pass
                && m_NPCPassDoorList[i].m_data.batch < realCloser)
            {
                closest = m_NPCPassDoorList[i];
                realCloser = m_NPCPassDoorList[i].m_data.batch;
            }
        }
        return closest;
    }

    /// <summary>
    /// Returns the NPC pass door on door's pass that holds that pass's highest batch, or null. The
    /// maximum is recomputed through GetNPCPassDoorMaxBatch on each iteration, and when several
    /// doors share it the last in list order wins.
    /// </summary>
    public CNPCPassDoor GetCurPassMaxBatchNPCPassDoor(CNPCPassDoor door)
    {
        CNPCPassDoor closest = null;
        for (int i = 0; i < m_NPCPassDoorList.Count; i++)
        {
            if (m_NPCPassDoorList[i].m_data.pass == door.m_data.pass
                && m_NPCPassDoorList[i].m_data.batch == GetNPCPassDoorMaxBatch(door.m_data.pass))
            {
                closest = m_NPCPassDoorList[i];
            }
        }
        return closest;
    }

    /// <summary>
    /// Door counterpart of GetCurPassMaxBatchNPCPassDoor, using GetDoorMaxBatch.
    /// </summary>
    public CDoor GetCurPassMaxBatchDoor(CDoor door)
    {
        CDoor closest = null;
        for (int i = 0; i < m_DoorMsg.Count; i++)
        {
            if (m_DoorMsg[i].m_data.pass == door.m_data.pass
            && m_DoorMsg[i].m_data.batch == GetDoorMaxBatch(door.m_data.pass))
            {
                closest = m_DoorMsg[i];
            }
        }
        return closest;
    }

    /// <summary>
    /// When several doors share the pass and batch, only the last one in the list is removed.
    /// </summary>
    public void RemoveDoor(int pass, int batch)
    {
        CDoor closest = null;
        CDoor door;
        for (int i = 0; i < m_DoorMsg.Count; i++)
        {
            door = m_DoorMsg[i];
            if (door.m_data.pass == pass && door.m_data.batch == batch)
            {
                closest = door;
            }
        }
        m_DoorMsg.Remove(closest);
    }

    public bool HasDoor(int pass, int batch)
    {
        for (int i = 0; i < m_DoorMsg.Count; i++)
        {
            CDoor door = m_DoorMsg[i];
            if(door.m_data.pass == pass && door.m_data.batch == batch)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same rule as RemoveDoor: the last matching NPC pass door is removed.
    /// </summary>
    public void RemoveNPCPassDoor(int pass, int batch)
    {
        CNPCPassDoor closest = null;
        foreach (CNPCPassDoor door in m_NPCPassDoorList)
        {
            if (door.m_data.pass == pass 
                && door.m_data.batch == batch)
            {
                closest = door;
            }
        }
        m_NPCPassDoorList.Remove(closest);
    }

    public void AddNPCPassDoor(CNPCPassDoor door)
    {
        m_NPCPassDoorList.Add(door);
    }

	public void AddDynamicBarrier(GameObject gb)
	{
		m_DynamicBarrier.Add (gb);
	}

	/// <summary>
	/// Null bosses are ignored; bosses are stored in the list as Creature.
	/// </summary>
	public void AddBoss(CMonster boss)
	{
		if(boss != null){
			m_bossList.Add(boss);
		}
	}

    public List<Creature> GetBoss()
	{
		return m_bossList;
	}

	public void RemoveBoss(CMonster boss)
	{
		if (boss != null) {
			m_bossList.Remove (boss);
		}
	}

	/// <summary>
	/// Writes the same key into the dictionary, the key list and mapItem.m_creature.key, which is
	/// what Find(int) and erase later match on. The object passed in is returned.
	/// </summary>
	public GameTargerData insert(GameTargerData mapItem)
	{
		m_playerData.Add (key, mapItem);
        m_playerDataKeys.Add(key);
		mapItem.m_creature.key = key;
		key++;
		return mapItem;
	}

	/// <summary>
	/// First PT_Player creature in insertion order, or null.
	/// </summary>
	public Creature GetPlayer()
	{
        for (int i = 0; i < m_playerDataKeys.Count; ++i)
		{
            GameTargerData pair = m_playerData[m_playerDataKeys[i]];
			if (pair.m_creature.type == PointType.PT_Player)
			{
				return pair.m_creature;
			}
		}
		return null;
	}

	/// <summary>
	/// First PT_NPC creature in insertion order, or null.
	/// </summary>
	public Creature GetNPC()
	{
		for (int i = 0; i < m_playerDataKeys.Count; ++i)
		{
			GameTargerData pair = m_playerData[m_playerDataKeys[i]];
			if (pair.m_creature.type == PointType.PT_NPC)
			{
				return pair.m_creature;
			}
		}
		return null;
	}

	/// <summary>
	/// Highest m_pass among map request items of point type 1 or 13; 0 when there are none.
	/// </summary>
	public int GetMaxPass()
	{
		int maxPass = 0;
		ReqMapItem mapItem;
		for (int i = 0; i < LoadingState.m_reqmap.m_mapItemList.Count; i++) {
			mapItem = LoadingState.m_reqmap.m_mapItemList [i];
			if (mapItem.m_pointType == 1 || mapItem.m_pointType == 13)
            {
				if (mapItem.m_pass > maxPass)
                {
					maxPass = mapItem.m_pass;
				}
			}
		}
		return maxPass;
	} 
	
	//读取怪物信息 计算当前关卡的最大值
	public int GetMaxBatch(int pass)
    {
		int maxBatch = 0;
		ReqMapItem mapItem;
		for (int i = 0; i < LoadingState.m_reqmap.m_mapItemList.Count; i++) {
			mapItem = LoadingState.m_reqmap.m_mapItemList [i];
			if (mapItem.m_pass == pass && mapItem.m_batch > maxBatch)
            {
				maxBatch = mapItem.m_batch;
			}
		}
		return maxBatch;
	} 

	/// <summary>
	/// Reads only the doors registered in m_DoorMsg, not map data; returns 0 when the pass has no
	/// doors.
	/// </summary>
	public int GetDoorMaxBatch(int pass)
	{
		int maxBatch = 0;
		foreach (CDoor door in m_DoorMsg)
		{
			if (door.m_data.pass == pass && door.m_data.batch > maxBatch)
			{
				maxBatch = door.m_data.batch;
			}
		}
		return maxBatch;
	} 

	public int GetNPCPassDoorMaxBatch(int pass)
	{
		int maxBatch = 0;
		foreach (CNPCPassDoor npc in m_NPCPassDoorList)
		{
			if (npc.m_data.pass == pass && npc.m_data.batch > maxBatch)
			{
				maxBatch = npc.m_data.batch;
			}
		}
		return maxBatch;
	}

	//通过坐标信息查找
	public IEnumerable<GameTargerData> Find(PointType type, int pass, int batch)
	{
        for (int i = 0; i < m_playerDataKeys.Count; ++i)
		{
            GameTargerData pair = m_playerData[m_playerDataKeys[i]];
			if (pair == null || pair.m_creature == null) continue;
			if (pair.m_creature.type == type && pair.pass == pass && pair.batch == batch)
			{
                if (pair.m_creature.type == PointType.PT_Monster)
                {
                    if (pair.m_creature is CPlayerMonster)
                    {
                        continue;
                    }
                    if (pair.m_creature is CMonster)
                    {
                        CMonster target = (CMonster)pair.m_creature;
                        if (target.m_monsterData.m_quality >= 5 && (GameState.GetGameType() == GameType.TYPE_FuBen || GameState.GetGameType() == GameType.TYPE_Convoy))
                        {
                            continue;
                        }
                    }
                }
				yield return pair;
			}
		}
	}
    /// <summary>
    /// 获取某批怪怪物数量
    /// </summary>
    /// <param name="type"></param>
    /// <param name="pass"></param>
    /// <param name="batch"></param>
    /// <returns></returns>
    public int getMonsterNum(PointType type, int pass, int batch)
    {
        int num = 0;
        for (int i = 0; i < m_playerDataKeys.Count; ++i)
        {
            GameTargerData pair = m_playerData[m_playerDataKeys[i]];
            if (pair.m_creature.type == type && pair.pass == pass && pair.batch == batch && pair.m_creature.type == PointType.PT_Monster)
            {
                num++;
                if (pair.m_creature is CPlayerMonster)
                {
                    continue;
                }
                if (pair.m_creature is CMonster)
                {
                    CMonster target = (CMonster)pair.m_creature;
                    if (target.m_monsterData.m_quality >= 5 && GameState.GetGameType() != GameType.TYPE_FuBen && GameState.GetGameType() != GameType.TYPE_Convoy)
                    {
                        continue;
                    }
                }
            }
        }
        return num;
    }	
    /// <summary>
    /// Counts every creature of the given type across all passes and batches, with no quality
    /// filter.
    /// </summary>
    public int getMonsterRemainNum(PointType type)
    {
        int num = 0;
        for (int i = 0; i < m_playerDataKeys.Count; ++i)
        {
            GameTargerData pair = m_playerData[m_playerDataKeys[i]];
            if (pair.m_creature.type == type )
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Counts as the batch overload does, but over every batch of the pass.
    /// </summary>
    public int getMonsterNum(PointType type, int pass)
    {
        int num = 0;
        for (int i = 0; i < m_playerDataKeys.Count; ++i)
        {
            GameTargerData pair = m_playerData[m_playerDataKeys[i]];
            if (pair.m_creature.type == type && pair.pass == pass && pair.m_creature.type == PointType.PT_Monster)
            {
                num++;
                if (pair.m_creature is CPlayerMonster)
                {
                    continue;
                }
                if (pair.m_creature is CMonster)
                {
                    CMonster target = (CMonster)pair.m_creature;
                    if (target.m_monsterData.m_quality >= 5 && GameState.GetGameType() != GameType.TYPE_FuBen && GameState.GetGameType() != GameType.TYPE_Convoy)
                    {
                        continue;
                    }
                }
            }
        }
        return num;
    }

	/// <summary>
	/// Unlike the three-argument Find, this has no null check and no CPlayerMonster case; only the
	/// quality filter for FuBen and Convoy applies.
	/// </summary>
	public IEnumerable<GameTargerData> Find(PointType type, int pass)
	{
		for (int i = 0; i < m_playerDataKeys.Count; ++i)
		{
            GameTargerData pair = m_playerData[m_playerDataKeys[i]];
			
			if (pair.m_creature.type == type && pair.pass == pass)
			{
                if (pair.m_creature.type == PointType.PT_Monster && pair.m_creature is CMonster)
                {
                    CMonster target = (CMonster)pair.m_creature;
                    if (target.m_monsterData.m_quality >= 5 && (GameState.GetGameType() == GameType.TYPE_FuBen || GameState.GetGameType() == GameType.TYPE_Convoy))
                    {
                        continue;
                    }
                }
				yield return pair;
			}
		}
	}
	
	//通过key信息查找
	public IEnumerable<GameTargerData> Find(int key)
	{
		for (int i = 0; i < m_playerDataKeys.Count; ++i)
		{
			GameTargerData pair = m_playerData [m_playerDataKeys [i]];
			
			if (pair.m_creature.key == key)
			{
                if (pair.m_creature.type == PointType.PT_Monster && pair.m_creature is CMonster)
                {
                    CMonster target = (CMonster)pair.m_creature;
                    if (target.m_monsterData.m_quality >= 5 && (GameState.GetGameType() == GameType.TYPE_FuBen || GameState.GetGameType() == GameType.TYPE_Convoy))
                    {
                        continue;
                    }
                }
                CDebug.Log("pair.key == " + pair.m_creature.key);
				yield return pair;
			}
		}
	}

	//通过key信息查找一跳地图信息
	public GameTargerData erase(int key)
	{
		if (key == -1) return null;
		for (int i = 0; i < m_playerDataKeys.Count; ++i)
		{
			GameTargerData pair = m_playerData[m_playerDataKeys[i]];
			if (pair.m_creature.type != PointType.PT_Player && pair.m_creature.key == key)
			{
				m_playerData.Remove(key);
                m_playerDataKeys.Remove(key);
				return pair;
			}
		}
		return null;
	}
	
	/// <summary>
	/// The answer comes from the first door that matches the pass and batch; false when no such
	/// door exists.
	/// </summary>
	public bool  GetIsPassed(int pass,int batch)
	{
		for(int i=0; i<m_DoorMsg.Count; i++)
		{
			if(m_DoorMsg[i].m_data.pass == pass && m_DoorMsg[i].m_data.batch == batch)
			{
				if(m_DoorMsg[i].GetIsPassed())
				{
					return true;
				}
				return false;
			}
		}
		return false;
	}


	/// <summary>
	/// 获取当前pass当前batch怪物数量
	/// </summary>
	/// <returns>怪物数量</returns>
	/// <param name="pass">通关数</param>
	/// <param name="batch">通关批次</param>
	public int getMosnterNumOfOneBatch(int pass,int batch)
	{
		ReqMap reqmap = LoadingState.m_reqmap;
		int monsterNum = 0;
		for (int i = 0; i < reqmap.m_mapItemList.Count; i++) {
			ReqMapItem mapItem = reqmap.m_mapItemList[i];
			if (mapItem.m_pointType == 1 || mapItem.m_pointType == 9)
			{
				if(batch == mapItem.m_batch && pass == mapItem.m_pass){
					monsterNum ++;
				}
			}
		}

		return monsterNum;
	}

	/// <summary>
	/// 获取各种陷阱的数量
	/// </summary>
	public Dictionary<int,int> getTrapNum()
	{
		ReqMap reqmap = LoadingState.m_reqmap;
		Dictionary<int,int> trapsNum = new Dictionary<int,int> ();
		for (int i = 0; i < reqmap.m_mapItemList.Count; i++) {
			ReqMapItem mapItem = reqmap.m_mapItemList[i];
			if (mapItem.m_pointType == 12) {
				if(trapsNum.ContainsKey(mapItem.m_id)){
					trapsNum[mapItem.m_id] ++; 
				}else {
					trapsNum.Add(mapItem.m_id,1);
				}
			}
		}
		return trapsNum;
	}


	//是否需要清除帷幔
	public bool CheckNeedClearBroken(bool isAuto)
	{
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen) return false;

        GameState state = GameRoot.Instance.GetState(EGameStateType.GameState) as GameState;
        int pass = state.getCurrentState().pass;
		if (m_ignoreCurrPass)
        {
			// The flag is cleared once the pass changes, but this call still returns false; the
			// next call goes on to the check.
			if (n_prePass != pass)
            {
				m_ignoreCurrPass = false;
			}
			return false;
		}
		n_prePass = pass;
		// Manual checks look at the previous pass, so pass 3 checks pass 2; pass 0 stays 0.
		if (pass > 0 && !isAuto)
        {
			pass -= 1;
		}
		if (AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None)
        {
			IEnumerator<GameTargerData> result = CreateInstance().Find(PointType.PT_Broken, pass).GetEnumerator();
			return result.MoveNext();
		}
		return false;
	}
	
	/// <summary>
	/// m_DynamicBarrier, m_beautyGrilBroken and the static key counter are left as they are.
	/// </summary>
	public void clear()
	{		
		m_playerData.Clear ();
        m_playerDataKeys.Clear();
		m_DoorMsg.Clear ();
		m_bossList.Clear ();
		m_NPCPassDoorList.Clear ();
        m_petList.Clear();
	}
    //清除怪物类型
    public void ClearMonster()
    {
        List<int> newDatas = new List<int>();

        for (int i = 0; i < m_playerDataKeys.Count; ++i)
        {
            GameTargerData pair = m_playerData[m_playerDataKeys[i]];
            if (pair.m_creature.type != PointType.PT_Monster)
            {
                newDatas.Add(m_playerDataKeys[i]);
            }
        }
        m_playerDataKeys.Clear();
        m_playerDataKeys = newDatas;
    }

    //吉祥物管理
    public void AddPet(CPet pet)
    {
        m_petList.Add(pet);
    }

    public void RemovePet(CPet pet)
    {
        m_petList.Remove(pet);
    }

    public void ClearPet()
    {
        m_petList.Clear();
    }

    /// <summary>
    /// Returns the first pet whose PetData master role id equals roleID, or null. Each pet's
    /// m_creatureData must be PetData, or the cast throws InvalidCastException.
    /// </summary>
    public CPet GetPet(long roleID)
    {
        foreach (CPet pet in m_petList)
        {
            if (((PetData)pet.m_creatureData).m_masterRoleID == roleID)
            {
                return pet;
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the pet whose master is creature.m_rid, then removes it from the list and destroys its
    /// GameObject. RemovePet(CPet), by contrast, only removes the pet from the list.
    /// </summary>
    public void RemovePet(Creature creature)
    {
        CPet pet = GetPet(creature.m_rid);
        if (pet != null)
        {
            m_petList.Remove(pet);
            GameObject.Destroy(pet.gameObject);
        }
    }

}
