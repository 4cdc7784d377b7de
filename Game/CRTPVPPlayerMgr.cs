/*
 * Keeps the roster of players in a real-time PVP scene and builds their scene objects. Players are
 * stored by rid in one dictionary, and a second dictionary lists the rids in each group. The
 * friend, enemy and all-player queries walk those group lists and look each rid up in the roster.
 * Born positions are keyed by a player's index and transfer points by group. Callers add players
 * with AddSelf or AddPlayer, then call InitRTPVPPlayer per rid, which needs the player's born
 * position to be registered with AddMapPosition first.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class CRTPVPPlayerMgr
{
	//key:rid
	private Dictionary<long, CRTPVPPlayerData> m_playersDic = new Dictionary<long, CRTPVPPlayerData>();
	//key:group
	private Dictionary<CRTPVPPlayerData.EnumPvpGroup,List<long> > m_groupDic = new Dictionary<CRTPVPPlayerData.EnumPvpGroup, List<long>>();

	/// <summary>
	/// Born positions keyed by a player's m_index rather than by rid. Reset does not clear this
	/// dictionary, so registered positions survive a reset.
	/// </summary>
	public Dictionary<int, tools.MapData.ReqMapItem> m_mapPosition = new Dictionary<int, tools.MapData.ReqMapItem>();
	/// <summary>
	/// Transfer points keyed by item id. InitRTPVPPlayer and UpdateSelfData look them up with the
	/// player's group cast to int.
	/// </summary>
	private Dictionary<int, tools.MapData.ReqMapItem> m_transferDic = new Dictionary<int, tools.MapData.ReqMapItem>();

	private int m_selfIndex;

	public bool m_hasSafeArea{get;private set;}
	public CRTPVPPlayerData.EnumPvpGroup m_selfGroup {get;private set;}

	/// <summary>
	/// Clears the roster, the group lists and the transfer points, and forgets the local player's
	/// group. Until AddSelf runs again, friend and enemy queries compare against EPG_None.
	/// </summary>
	public void Reset()
	{
		m_playersDic.Clear();
		m_groupDic.Clear();
		m_hasSafeArea = false;
		m_transferDic.Clear();
		m_selfIndex = 0;
		m_selfGroup = CRTPVPPlayerData.EnumPvpGroup.EPG_None;
	}

	public void Init(float minCoef, float maxCoef, float currentCoef)
	{
		Reset();
	}
	/// <summary>
	/// Any type not listed, as well as Solo, gives the same "RTPVP" map name.
	/// </summary>
	public string GetMapNameByType(RealTimePVPSys.EnumRTPVPType rtpt)
	{
		switch (rtpt)
		{
			case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
				return "RTPVP";
			case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
				return "Battle_PVP";
            case RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE:
                return "pve_fight_scene";
            default:
				return "RTPVP";
		}
	}
	/// <summary>
	/// Removing an unknown rid changes nothing. After a removal the group lists are rebuilt from
	/// the remaining players instead of being edited, so no list keeps the removed rid.
	/// </summary>
	public void RemovePlayer(long rid)
	{
		//去除位置信息
		if (m_playersDic.ContainsKey(rid))
		{
			m_playersDic.Remove(rid);
			if (m_groupDic.Count > 0)
			{
				m_groupDic.Clear();
				foreach (var pair in m_playersDic)
				{
					AddGroupDic(pair.Value, pair.Key);
				}
			}
		}
	}
	/// <summary>
	/// A second add for the same rid replaces the stored data. The rid is then put into the group
	/// list of the new data's group.
	/// </summary>
	private void AddPlayerData(CRTPVPPlayerData pd, long rid)
	{
		TortaDorTools.PvpDebug(rid, pd.m_index);
		//位置信息
		if (m_playersDic.ContainsKey(rid))
		{
			m_playersDic.Remove(rid);
		}
		m_playersDic.Add(rid, pd);

		AddGroupDic(pd, rid);

		return;
	}
	/// <summary>
	/// Reuses the existing list for the group when there is one, so the remove and re-add keep the
	/// same list object. A rid that is already listed is not added twice.
	/// </summary>
	private void AddGroupDic(CRTPVPPlayerData pd, long rid)
	{
		List<long> ridLs = new List<long>();
		if (m_groupDic.ContainsKey(pd.m_group))
		{
			ridLs = m_groupDic[pd.m_group];
			m_groupDic.Remove(pd.m_group);
		}
		if (!ridLs.Contains(rid))
		{
			ridLs.Add(rid);
		}
		m_groupDic.Add(pd.m_group, ridLs);
	}

	/// <summary>
	/// Stores the local player under the account rid. It also records m_selfGroup, which every
	/// friend and enemy query and the tagging in InitRTPVPPlayer compare against, so it should run
	/// before those calls.
	/// </summary>
	public void AddSelf(int team, int index, List<BattleStatus> baLs = null, string zname = "", int nRage = 0)
	{
		CRTPVPPlayerData playerData = new CRTPVPPlayerData(team, index, baLs, false, zname, nRage);
		AddPlayerData(playerData, CAccMgr.Instance.RID);
		m_selfIndex = playerData.m_index;
		m_selfGroup = playerData.m_group;
	}

	/// <summary>
	/// In PVE team boss mode the index passed in is replaced by the one PveTeamDataMgr gives for
	/// the rid. If the rid is the local account's, the call is handed to AddSelf, which ignores bi,
	/// di, newIn and ready.
	/// </summary>
	public void AddPlayer(Opponent bi, DetailInfo di, int team, int index, int newIn = 1, List<BattleStatus> baLs = null, bool ready = false, string zname = "", int nRage = 0)
	{
		if (RealTimePVPSys.Instance.CheckIsPveTeamBoss())
		{
			index = PveTeamDataMgr.Instance.GetIndexByRid(bi.rid);
		}
		if (bi.rid == CAccMgr.Instance.RID)
		{
			AddSelf(team, index, baLs, zname, nRage);
			return;
		}
		CRTPVPPlayerData playerData = new CRTPVPPlayerData(bi, di, team, index, newIn, baLs, ready, zname, nRage);
		AddPlayerData(playerData, bi.rid);

		return;
	}
	/// <summary>
	/// The rage value comes from the first counter entry whose id is 1, and stays 0 when there is
	/// none. A null list adds nothing.
	/// </summary>
	public void AddPlayer(List<UnitDetailInfo> units)
	{
		for (int i = 0; units != null && i < units.Count; i++)
		{
			UnitDetailInfo one = units[i];
			int nrage = 0;
			for (int j = 0; one.counter != null && j < one.counter.Count; j++)
			{
				if (one.counter[j].id == 1)
				{
					nrage = one.counter[j].count;
					break;
				}
			}
			AddPlayer(one.basicInfo, one.detailInfo, one.team, one.index, 1, one.status, one.is_ready, one.zname, nrage);
		}

		return;
	}

	public CRTPVPPlayerData GetPlayerByRid(long rid)
	{
		if (m_playersDic.ContainsKey(rid))
		{
			return m_playersDic[rid];
		}
		return null;
	}

	/// <summary>
	/// The local player's creature is kept in m_player and every other player's in m_rtPlayer, so
	/// the choice depends on m_isSelf. An unknown rid gives null.
	/// </summary>
	public Creature GetCreatureByRid(long rid)
	{
		CRTPVPPlayerData playerData = GetPlayerByRid(rid);

		if (playerData != null)
		{
			if(playerData.m_isSelf)
			{
				return playerData.m_player;
			}
			else
			{
				return playerData.m_rtPlayer;
			}
		}

		return null;
	}

	/// <summary>
	/// Follows the same rule as GetCreatureByRid: m_playerController for the local player and
	/// m_rtplayerController for everyone else.
	/// </summary>
	public PlayerControllerBase GetPlayerCtrlByRid(long rid)
	{
		CRTPVPPlayerData playerData = GetPlayerByRid(rid);

		if (playerData != null)
		{
			if(playerData.m_isSelf)
			{
				return playerData.m_playerController;
			}
			else
			{
				return playerData.m_rtplayerController;
			}
		}

		return null;	
	}	

	/// <summary>
	/// The local player is left out unless includeSelf is set. Players in the safe area are left
	/// out unless includeSafeArea is set.
	/// </summary>
	public List<CRTPVPPlayerData> GetCurrentPlayers(bool includeSelf, bool includeSafeArea)
	{
		List<CRTPVPPlayerData> playerLs = new List<CRTPVPPlayerData>();

		foreach (var tPair in m_playersDic)
		{
			if (tPair.Key != CAccMgr.Instance.RID || includeSelf)
			{
				if(includeSafeArea || !tPair.Value.m_isInSafeArea)
				{
					playerLs.Add(tPair.Value);
				}
			}
		}
		return playerLs;
	}
	/// <summary>
	/// Goes through the group's rid list in order and skips rids with no roster entry. An unknown
	/// group gives an empty list.
	/// </summary>
	public List<CRTPVPPlayerData> GetPlayerDataLsByGroup(CRTPVPPlayerData.EnumPvpGroup group, bool includeSafeArea)
	{
		List<CRTPVPPlayerData> playerDataLs = new List<CRTPVPPlayerData>();
		if (m_groupDic.ContainsKey(group))
		{
			List<long> playerRidLs = m_groupDic[group];
			for (int i = 0; playerRidLs != null && i < playerRidLs.Count; i++)
			{
				if (m_playersDic.ContainsKey(playerRidLs[i]))
				{
					if(includeSafeArea || !m_playersDic[playerRidLs[i]].m_isInSafeArea)
					{
						playerDataLs.Add(m_playersDic[playerRidLs[i]]);
					}
				}
			}
		}
		return playerDataLs;
	}
	/// <summary>
	/// Works like GetPlayerDataLsByGroup for m_selfGroup, except the local player's own rid is
	/// skipped.
	/// </summary>
	public List<CRTPVPPlayerData> GetFriendPlayerDataLs(bool includeSafeArea)
	{
		List<CRTPVPPlayerData> playerDataLs = new List<CRTPVPPlayerData>();
		if (m_groupDic.ContainsKey(m_selfGroup))
		{
			List<long> playerRidLs = m_groupDic[m_selfGroup];
			for (int i = 0; playerRidLs != null && i < playerRidLs.Count; i++)
			{
				if(playerRidLs[i] != CAccMgr.Instance.RID)
				{
					if (m_playersDic.ContainsKey(playerRidLs[i]))
					{
						if(includeSafeArea || !m_playersDic[playerRidLs[i]].m_isInSafeArea)
						{
							playerDataLs.Add(m_playersDic[playerRidLs[i]]);
						}
					}
				}
			}
		}
		return playerDataLs;
	}

	/// <summary>
	/// GetPlayerDataLsByGroup has already applied the safe-area filter, so the check repeated here
	/// removes nothing more. A player is skipped when the creature matching its m_isSelf flag is
	/// null.
	/// </summary>
	public List<Creature> GetCreatureLsByGroup(CRTPVPPlayerData.EnumPvpGroup group, bool includeSafeArea)
	{
		List<CRTPVPPlayerData> playerDataLs = GetPlayerDataLsByGroup(group, includeSafeArea);
		List<Creature> creatureLs = new List<Creature>();

		for(int i = 0;playerDataLs != null && i < playerDataLs.Count;i++)
		{
			if(playerDataLs[i].m_rtPlayer != null && !playerDataLs[i].m_isSelf)
			{
				if(includeSafeArea || !playerDataLs[i].m_isInSafeArea)
				{
					creatureLs.Add(playerDataLs[i].m_rtPlayer);
				}
				continue;
			}
			if(playerDataLs[i].m_player != null && playerDataLs[i].m_isSelf)
			{
				if(includeSafeArea || !playerDataLs[i].m_isInSafeArea)
				{
					creatureLs.Add(playerDataLs[i].m_player);
				}
				continue;				
			}
		}
		return creatureLs;
	}

	/// <summary>
	/// Every group key other than the given one counts as an enemy group. For each player, the
	/// creature chosen matches m_isSelf, as in GetCreatureByRid.
	/// </summary>
	public List<Creature> GetEnemyCreatureLsByGroup(CRTPVPPlayerData.EnumPvpGroup group, bool includeSafeArea)
	{
		List<Creature> creatureLs = new List<Creature>();
		foreach(var tPair in m_groupDic)
		{
			if(tPair.Key != group)
			{
				for(int i = 0;i < tPair.Value.Count;i++)
				{
					if (m_playersDic.ContainsKey(tPair.Value[i]))
					{
						if(m_playersDic[tPair.Value[i]].m_isSelf && m_playersDic[tPair.Value[i]].m_player != null)
						{
							if(includeSafeArea || !m_playersDic[tPair.Value[i]].m_isInSafeArea)
							{
								creatureLs.Add(m_playersDic[tPair.Value[i]].m_player);
								continue;						
							}
						}
						if(!m_playersDic[tPair.Value[i]].m_isSelf && m_playersDic[tPair.Value[i]].m_rtPlayer != null)
						{
							if(includeSafeArea || !m_playersDic[tPair.Value[i]].m_isInSafeArea)
							{
								creatureLs.Add(m_playersDic[tPair.Value[i]].m_rtPlayer);
								continue;						
							}
						}
					}
				}
			}
		}

		return creatureLs;
	}
	public List<Creature> GetEnemyCreatureLs(bool includeSafeArea)
	{
		return GetEnemyCreatureLsByGroup(m_selfGroup, includeSafeArea);
	}

	/// <summary>
	/// Reads only m_rtplayerController. For the local player this differs from GetPlayerCtrlByRid,
	/// which returns m_playerController.
	/// </summary>
	public List<PlayerControllerBase> GetPlayerCtrlLsByGroup(CRTPVPPlayerData.EnumPvpGroup group, bool includeSafeArea)
	{
		List<CRTPVPPlayerData> playerDataLs = GetPlayerDataLsByGroup(group, includeSafeArea);
		List<PlayerControllerBase> creatureLs = new List<PlayerControllerBase>();

		for(int i = 0;playerDataLs != null && i < playerDataLs.Count;i++)
		{
			if(playerDataLs[i].m_rtplayerController != null)
			{
				if(includeSafeArea || !playerDataLs[i].m_isInSafeArea)
				{
					creatureLs.Add(playerDataLs[i].m_rtplayerController);
				}
			}
		}
		return creatureLs;
	}
	
	/// <summary>
	/// Players whose m_gb has not been set yet, for example before InitRTPVPPlayer, are skipped.
	/// </summary>
	public List<GameObject> GetGBLsByGroup(CRTPVPPlayerData.EnumPvpGroup group, bool includeSafeArea)
	{
		List<CRTPVPPlayerData> playerDataLs = GetPlayerDataLsByGroup(group, includeSafeArea);
		List<GameObject> gbLs = new List<GameObject>();
		for(int i = 0; playerDataLs != null && i < playerDataLs.Count;i++)
		{
			if(playerDataLs[i].m_gb != null)
			{
				if(includeSafeArea || !playerDataLs[i].m_isInSafeArea)
				{
					gbLs.Add(playerDataLs[i].m_gb);
				}
			}
		}
		return gbLs;
	}

	/// <summary>
	/// Same walk as GetEnemyCreatureLsByGroup, but it collects each player's root GameObject
	/// whatever its m_isSelf flag.
	/// </summary>
	public List<GameObject> GetEnemyGBLsByGroup(CRTPVPPlayerData.EnumPvpGroup group, bool includeSafeArea)
	{
		List<GameObject> gbLs = new List<GameObject>();
		foreach(var tPair in m_groupDic)
		{
			if(tPair.Key != group)
			{
				for(int i = 0;i < tPair.Value.Count;i++)
				{
					if (m_playersDic.ContainsKey(tPair.Value[i]) && m_playersDic[tPair.Value[i]].m_gb != null)
					{
						if(includeSafeArea || !m_playersDic[tPair.Value[i]].m_isInSafeArea)
						{
							gbLs.Add(m_playersDic[tPair.Value[i]].m_gb);
						}
					}
				}
			}
		}

		return gbLs;
	}

	public List<GameObject> GetEnemyGBLs(bool includeSafeArea)
	{
		return GetEnemyGBLsByGroup(m_selfGroup, includeSafeArea);
	}

	public List<GameObject> GetFriendGBLs(bool includeSafeArea)
	{
		return GetGBLsByGroup(m_selfGroup, includeSafeArea);
	}
	
	/// <summary>
	/// Walks the group lists instead of m_playersDic, so a player appears here only through its
	/// group entry.
	/// </summary>
	public List<GameObject> GetAllGBLs(bool includeSafeArea)
	{
		List<GameObject> gbLs = new List<GameObject>();
		foreach(var tPair in m_groupDic)
		{
			for(int i = 0;i < tPair.Value.Count;i++)
			{
				if (m_playersDic.ContainsKey(tPair.Value[i]) && m_playersDic[tPair.Value[i]].m_gb != null)
				{
					if(includeSafeArea || !m_playersDic[tPair.Value[i]].m_isInSafeArea)
					{
						gbLs.Add(m_playersDic[tPair.Value[i]].m_gb);
					}
				}
			}
		}
		return gbLs;
	}

	/// <summary>
	/// Keyed by rmi.m_id. An existing entry with the same id is replaced.
	/// </summary>
	public void AddMapPosition(tools.MapData.ReqMapItem rmi)
	{
		if (m_mapPosition.ContainsKey(rmi.m_id))
		{
			m_mapPosition.Remove(rmi.m_id);
		}
		m_mapPosition.Add(rmi.m_id, rmi);
		return;
	}

	public void AddTransferPoint(tools.MapData.ReqMapItem rmi)
	{
		if (m_transferDic.ContainsKey(rmi.m_id))
		{
			m_transferDic.Remove(rmi.m_id);
		}
		m_transferDic.Add(rmi.m_id, rmi);
		return;
	}

	public tools.MapData.ReqMapItem GetTransferPoint(int id)
	{
		if (m_transferDic.ContainsKey(id))
		{
			return m_transferDic[id];
		}
		return null;
	}

	/// <summary>
	/// Finds the position in two steps: rid to the player's m_index, then m_index to m_mapPosition.
	/// It returns null when either lookup misses.
	/// </summary>
	public tools.MapData.ReqMapItem GetMapPositon(long rid)
	{
		foreach(var pair in m_playersDic)
		{
			Debug.LogError(pair.Key + pair.Value.m_index);
		}
		if (m_playersDic.ContainsKey(rid))
		{
			CRTPVPPlayerData playerData = m_playersDic[rid];
			if(playerData == null)
			{
				return null;
			}
			if (m_mapPosition.ContainsKey(playerData.m_index))
			{
				return m_mapPosition[playerData.m_index];
			}
		}
		return null;
	}
	
	/// <summary>
	/// True only for rids added with AddSelf or AddPlayer and not removed since.
	/// </summary>
	public bool CheckHasPlayer(long rid)
	{
		return m_playersDic.ContainsKey(rid);
	}

	/// <summary>
	/// 根据数据创建gameobject
	/// </summary>
	/// <param name="rid"></param>
	public void InitRTPVPPlayer(long rid)
	{
		//是否存在
		if (m_playersDic.ContainsKey(rid))
		{
			// Builds or refreshes the scene object of a remote player whose data is already in the
			// roster. An unknown rid does nothing.
			CRTPVPPlayerData pvpPlayerData = m_playersDic[rid];
			bool isChangeModel = false;
			if (pvpPlayerData == null)
			{
				return;
			}


			// The create event is raised before the avatar config and prefab checks, so listeners
			// get it even when one of the early returns below is taken.
			EventSys.Instance.AddEventNow(EEventType.RTPVP_CreatePlayer, pvpPlayerData,null);

			// 是否已初始化
			if (pvpPlayerData.m_rtPlayer != null)
			{
				// An existing m_rtPlayer marks a model change. In that case the creature is
				// updated with UpdateData instead of Init, and the init callback is not fired.
				isChangeModel = true;
			}

			ResAvatar resCfgAvatar = ResourceSys.Instance.GetEntry<ResAvatarList>(pvpPlayerData.m_basicInfo.avtar) as ResAvatar;
			if (resCfgAvatar == null)
			{
				return;
			}



			GameObject gb = pvpPlayerData.m_gb;
			bool hasInit = true;
			//如果不存在，则需要创建
			if (gb == null)
			{
				hasInit = false;
				// An existing m_gb is reused. Otherwise the avatar's prefab is instantiated and
				// hasInit is set to false, which later lets the pet and fabao be created for the
				// new object.
				gb = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, resCfgAvatar.prefeb, RessStorgeType.RST_Never, false, false) as GameObject;
				if (gb == null)
				{
					return;
				}
			}

			// 位置
			tools.MapData.ReqMapItem bornItem = m_mapPosition[pvpPlayerData.m_index];
			GameState gameState = GameRoot.Instance.GetState(EGameStateType.GameState) as GameState;
			gameState.m_currentGame.m_gameTool.InitGBPosition(gb, bornItem, true, null);
			
			// A server position that is not zero overrides the born position. The direction index
			// is turned into a heading in steps of 22.5 degrees, so direction 4 gives a y angle of
			// 90 degrees.
			if(pvpPlayerData.m_svrPos != Vector3.zero)
			{
				gb.transform.position = pvpPlayerData.m_svrPos;
				gb.transform.eulerAngles = RealTimePVPSys.Instance.m_move.GetEulerAnglesByDirection(pvpPlayerData.m_direction);
			}


			// Players in the local player's group go into the friend focus list. All others go
			// into the monster focus list and get the "Enemy" tag.
			if (pvpPlayerData.m_group == m_selfGroup)
			{
				CAutoFocusTarget.m_friendTarget.Add(gb);
				gb.tag = "Untagged";
			}
			else
			{
				CAutoFocusTarget.m_monsterTarget.Add(gb);
				gb.tag = "Enemy";
			}
			
			//属性
			PlayerData playerData = CAttributeDataMgr.AddAttackerAttrbute(pvpPlayerData.m_basicInfo, pvpPlayerData.m_detailInfo);
			if (playerData == null)
			{
				return;
			}
			RTPVPPlayerData p = new RTPVPPlayerData(playerData);
			p.m_ID = pvpPlayerData.m_basicInfo.rid;
			//武器
			EquipData weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, pvpPlayerData.m_detailInfo);

			Dictionary<int, int> wDic = WeaponAvatarSys.Instance.GetWearDicDetailInfo(pvpPlayerData.m_detailInfo);

			// When the player wears a weapon avatar for the main weapon's set, that avatar id
			// replaces the weapon's look.
			if (weapon.m_tableData != null && wDic.ContainsKey(weapon.m_tableData.set))
			{
				weapon.m_UseWeaponAvatarID = wDic[weapon.m_tableData.set];
			}			

			// GetOrAddComponent lets a second call on the same object reuse the components that
			// are already there instead of adding duplicates.
			Transform meshTrans = TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");
			TortaDorTools.GetOrAddComponent<ShaderController>(meshTrans.gameObject);
			TortaDorTools.GetOrAddComponent<AnimMgr>(gb);
			RTPVPPlayerController controller = TortaDorTools.GetOrAddComponent<RTPVPPlayerController>(gb);
			CRTPVPPlayer cRTPVPPlayer = TortaDorTools.GetOrAddComponent<CRTPVPPlayer>(gb);
			cRTPVPPlayer.m_sex = CClothesSys.Instance.GetSexByAvatar(pvpPlayerData.m_basicInfo.avtar);
			if (isChangeModel)
			{
				cRTPVPPlayer.UpdateData(p);
				CComboMgr.RemoveComboByName(pvpPlayerData.m_basicInfo.name);
			}
			else
			{
				cRTPVPPlayer.Init(p);
			}


			cRTPVPPlayer.SetWeapon(weapon);
			tools.MapData.ReqMapItem rmi = null;
			// Transfer points are looked up with the group's enum value used as the id, and rmi
			// stays null when there is none.
			if (m_transferDic.ContainsKey((int)pvpPlayerData.m_group))
			{
				rmi = m_transferDic[(int)pvpPlayerData.m_group];
			}
			pvpPlayerData.InitPlayer(cRTPVPPlayer, controller, gb, rmi);
			if (RealTimePVPSys.Instance.m_otherPeopleInitCallBack != null && !isChangeModel)
			{
				RealTimePVPSys.Instance.m_otherPeopleInitCallBack(cRTPVPPlayer.m_creatureData);
			}

			ChangeControllerMgr comp = gb.GetComponent<ChangeControllerMgr>();
			if (comp != null)
			{
                // Destroying the old ChangeControllerMgr right away means the GetOrAddComponent
                // below makes a fresh one when the weapon needs an update. Otherwise the existing
                // one is set up again.
                if (pvpPlayerData.m_needUpdateWeapon)
                {
                    comp.Remove();
                    GameObject.DestroyImmediate(comp);//fuwen
                }
			}
			
			ChangeControllerMgr changeCtrl = TortaDorTools.GetOrAddComponent<ChangeControllerMgr>(gb);
			changeCtrl.m_isSelf = false;

			changeCtrl.m_weapon = weapon;
			changeCtrl.RoleSex = resCfgAvatar.sex;
			changeCtrl.m_wingAdv = pvpPlayerData.m_detailInfo.wing.curr_lev;
			changeCtrl.m_wingLev = pvpPlayerData.m_detailInfo.wing.lev;
			// The system-wide hide setting wins. Only when it is off does the player's own wing
			// hide flag apply.
			changeCtrl.m_wingHide = RealTimePVPSys.Instance.CheckHideWind() ? true : pvpPlayerData.m_detailInfo.wing.hide;
			changeCtrl.m_weaponType = pvpPlayerData.GetPlayerStatus(RealTimePVPSys.EnumPlayerStatus.EPS_WeaponChange);

			changeCtrl.m_fuwenDragFxName = CFuWenSys.CheckDragBuffFxName(pvpPlayerData.m_detailInfo);

			changeCtrl.Init();

			GameState curGameState = GameRoot.Instance.GetState(EGameStateType.GameState) as GameState;
			// Pet and fabao are created only when the GameObject was instantiated in this call, so
			// a model change does not spawn them again.
			if (curGameState != null && false == hasInit)
			{
				CBaseGameType gameType = curGameState.GetCurGameTypeInstance();
				//pet
				if (pvpPlayerData.m_detailInfo.pet != null && gameType.CheckNeedInitPet())
				{
					// Every pet entry whose id matches the chosen follow pet is spawned, and
					// m_petGameObject keeps the last one.
					int petID = GetPvpPlayerPetFollowPet(pvpPlayerData.m_detailInfo.pet);
					foreach (PetInfo onePetInfo in pvpPlayerData.m_detailInfo.pet.pets)
					{
						if (onePetInfo.petID == petID && curGameState != null)
						{
							GameObject petGameObject = gameType.m_gameTool.InitPet(petID, onePetInfo.starlevel,cRTPVPPlayer.gameObject, pvpPlayerData.m_basicInfo.rid, onePetInfo.name, pvpPlayerData.m_basicInfo.name, 1, onePetInfo.equiped);
							pvpPlayerData.m_petGameObject = petGameObject;
						}
					}
				}

				// fabao
				if (pvpPlayerData.m_detailInfo.fabao != null && gameType.CheckNeedInitFabao())
				{
					int fabaoDress = pvpPlayerData.m_detailInfo.fabao.cur_dress;
					// A cur_dress of 0 means no fabao is created.
					if (fabaoDress != 0)
					{
						pvpPlayerData.m_fabaoGameObject = gameType.m_gameTool.InitFaBao(pvpPlayerData.m_detailInfo, cRTPVPPlayer.gameObject);
					}
				}
			}
			gb.SetActive(true);
			// Stores the same data object back under its key. The entry already exists, so the
			// dictionary's size does not change.
			m_playersDic[rid] = pvpPlayerData;
		}

		return;
	}
	
	/// <summary>
	/// A sys_follow entry for the current follow system id takes priority. For example, if the
	/// system id is 3 and there is an entry with sys_id 3 and pet_id 12, the result is 12. Without
	/// such an entry the result falls back to follow_pet.
	/// </summary>
	public int GetPvpPlayerPetFollowPet(PetsInfo pet)
	{
		int sysId = MountSys.Instance.GetPetFollowSysID();
		int petId = -1;
		for (int i = 0; i < pet.sys_follow.Count; ++i)
		{
			if (pet.sys_follow[i].sys_id == sysId)
			{
				petId = pet.sys_follow[i].pet_id;
				break;
			}
		}
		if (petId == -1)
		{
			petId = pet.follow_pet;
		}

		return petId;
	}

	/// <summary>
	/// Links the local player's live objects to its roster entry. Nothing happens until AddSelf has
	/// stored that entry.
	/// </summary>
	public void UpdateSelfData(CPlayer player, PlayerController pctr, GameObject gb)
	{
		if (m_playersDic.ContainsKey(CAccMgr.Instance.RID))
		{
			CRTPVPPlayerData playerData = m_playersDic[CAccMgr.Instance.RID];
			tools.MapData.ReqMapItem rmi = null;
			if (m_transferDic.ContainsKey((int)playerData.m_group))
			{
				rmi = m_transferDic[(int)playerData.m_group];
			}
			playerData.InitPlayer(player, pctr, gb, rmi);
			m_playersDic[CAccMgr.Instance.RID] = playerData;

			ChangeControllerMgr comp = gb.GetComponent<ChangeControllerMgr>();
			if (comp != null)
			{
				comp.m_weaponType = playerData.GetPlayerStatus(RealTimePVPSys.EnumPlayerStatus.EPS_WeaponChange);
			}
		}

		return;
	}

	/// <summary>
	/// Restores the creature to full HP and puts it in the resurrect state, found by rid as in
	/// GetCreatureByRid. Revive type 4 also sends the player back to its born position, but only
	/// when one is registered for its index.
	/// </summary>
	public void HandleRevive(long rid, int type)
	{
		Creature creature = GetCreatureByRid(rid);
		if (creature != null)
		{

			creature.m_creatureData.m_currentHP = (long)creature.m_creatureData.m_maxHP.m_totalValue;//直接回满血
			creature.CreatureState = Creature.CreatureGameState.CGS_Resurrect;
            if (creature.m_characterController != null)
            {
                creature.m_characterController.enabled = true;
            }
			if (creature.m_animMgr != null)
			{
				creature.m_animMgr.PlayDeathEnd = null;
			}
		}

		if (type == 4)
		{
			CRTPVPPlayerData data = GetPlayerByRid(rid);
			if (data != null && data.m_gb != null)
			{
				if (m_mapPosition.ContainsKey(data.m_index))
				{
					data.ResetToBornPos(true);
				}

			}
		}

		//更新本地基础属性
		if (rid == CAccMgr.Instance.RID)
		{
			EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, true);
		}
		return;
	}

	public void SetHasSafeArea(bool has)
	{
		m_hasSafeArea = has;
	}
	
	public bool CheckSelfCanAttack()
	{
		return CheckCanAttack(CAccMgr.Instance.RID);
	}

	/// <summary>
	/// An unknown rid is not in the safe area, so CheckCanAttack returns true for it.
	/// </summary>
	public bool CheckIsInSafeArea(long rid)
	{
		return m_playersDic.ContainsKey(rid) && m_playersDic[rid].m_isInSafeArea;
	}
	public bool CheckCanAttack(long rid)
	{
		if(CheckIsInSafeArea(rid))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Unknown rids are never friends. The local player counts as its own friend, because its group
	/// is m_selfGroup.
	/// </summary>
	public bool CheckIsFriend(long rid)
	{
		CRTPVPPlayerData tmpPlayerData = GetPlayerByRid(rid);
		if (tmpPlayerData != null && tmpPlayerData.m_group == m_selfGroup)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the live dictionary itself, so a caller that changes it changes the manager's
	/// roster, while the group lists are not updated.
	/// </summary>
	public Dictionary<long, CRTPVPPlayerData> GetScenePlayerInfoDic()
	{
		return m_playersDic;
	}

	public void UpdateSelfRTPVPAttr()
	{
		CAttributeDataMgr.AddSelfAttribute(true);
	}
}
