/*
 * Builds the objects of a loaded level from its map request items. InitReqMapItem groups the items
 * of LoadingState.m_reqmap by point type into m_reqMapItemDic. Each Init method then walks one
 * group, instantiates prefabs through ResourceMgr, adds controller and creature components, and
 * places the result with InitGBPosition under the root made by InitAutoAddRoot. That root and the
 * no-argument InitReqMapItem, which also caches the event system, must come before the spawn
 * methods; InitPortal and initStropTriggerBox fill lookups that initDoor reads. Monsters take
 * level, difficulty and HP from the current game or fight type and share InitMonsterCommom; the
 * player, a helper friend, enemy players with buffs, pets and magic weapon followers are built
 * here too.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using tools.MapData;
using tortador;
using zenrelin;

/// <summary>
/// This class handles creation of all the objects in the game.
/// </summary>
public class GameStateTool
{
	/// <summary>
	/// Map items grouped by point type, each list in map order. It is rebuilt by InitReqMapItem and
	/// read by the Init methods that walk one point type through ContainsKey plus an index loop, so
	/// a type absent from the map gives zero iterations.
	/// </summary>
	private Dictionary<PointType, List<ReqMapItem>> m_reqMapItemDic = new Dictionary<PointType, List<ReqMapItem>>();
	/// <summary>
	/// The local player's pet. InitPet reads its position and destroys it before creating the
	/// replacement.
	/// </summary>
	private GameObject m_selfPetGo;
	/// <summary>
	/// The local player's magic weapon follower. InitFaBao destroys it before deciding whether to
	/// build a new one.
	/// </summary>
	private GameObject m_selfFaBaoGO;
	

	/// <summary>
	/// Card ids the self team has called, each stored once. GetCallCardIDLs hands out this same
	/// list, and Clear leaves it untouched.
	/// </summary>
	public List<int> m_hasCallCardIDLs = new List<int>();
	/// <summary>
	/// The key is the pass after a level-1 portal's pass (item.m_pass + 1) and the value is the
	/// portal item's id. CheckPortal tests the key, so a door in pass 4 learns of a portal placed
	/// in pass 3.
	/// </summary>
	public Dictionary<int, int> m_portalDic = new Dictionary<int, int>();
	/// <summary>
	/// Strop trigger transforms keyed by pass * 1000 + batch, e.g. pass 3 batch 2 gives 3002. Only
	/// the first trigger per key is kept.
	/// </summary>
	public Dictionary<int, Transform> m_isHaveStropTrigger = new Dictionary<int, Transform>();
	/// <summary>
	/// Line point lists keyed by pass * 100 + batch, e.g. pass 3 batch 2 gives 302. This key scheme
	/// differs from the strop trigger one, so a key built for one dictionary can't be used in the
	/// other.
	/// </summary>
	public Dictionary<int, List<Transform> > LinePointDic = new Dictionary<int, List<Transform> >();

	/// <summary>
	/// Cached by the no-argument InitReqMapItem. InitMonsterCommom, CheckPlotTrigger,
	/// CheckShowBossHP and InitCutScenePlayer post through it, so that call has to come first.
	/// </summary>
	private EventSys m_eventSys;

	public void Clear()
	{
		// Resets the three per-level lookups filled by initLinePoint, initStropTriggerBox and
		// InitPortal. The grouped map items and the called card list are kept.
		LinePointDic.Clear ();
		m_isHaveStropTrigger.Clear ();
		m_portalDic.Clear ();
	}

	/// <summary>
	/// Inits the request map item.
	/// </summary>
	public void InitReqMapItem()
	{
		// Caching the event system here is why this overload must run before any method that posts
		// through m_eventSys.
		m_eventSys = EventSys.Instance;
		ReqMap reqmap = LoadingState.m_reqmap;
		// Regroups the map that LoadingState holds for the level being entered, replacing the
		// previous grouping.
		InitReqMapItem(reqmap, ref m_reqMapItemDic);

		// When a real-time PVP system exists, it learns whether this map contains any safe area
		// door item, and the flag is set to false when it doesn't.
		if (RealTimePVPSys.Instance != null)
		{
			if(m_reqMapItemDic.ContainsKey(PointType.PT_RTPVPSafeAreaDoor))
			{
				RealTimePVPSys.Instance.m_data.SetHasSafeArea(true);
			}
			else
			{
				RealTimePVPSys.Instance.m_data.SetHasSafeArea(false);
			}
		}
	}

	/// <summary>
	/// Inits the request map item.
	/// </summary>
	/// <param name="reqMap">The req map.</param>
	/// <param name="reqMapItemDic">The req map item dic.</param>
	public void InitReqMapItem(ReqMap reqMap, ref Dictionary<PointType, List<ReqMapItem>> reqMapItemDic)
	{
		// Cleared first so a repeated call rebuilds the grouping instead of appending to the last
		// map's items. A null reqMap leaves the dictionary empty, because the loop condition tests
		// for null before reading the list.
		reqMapItemDic.Clear();
		
		
		for (int i = 0; reqMap != null && i < reqMap.m_mapItemList.Count; ++i)
		{
			// Each item is appended to the list for its point type, keeping map order within a
			// type. For example, items of types Monster, Door, Monster give Monster -> [first,
			// third] and Door -> [second].
			ReqMapItem item = reqMap.m_mapItemList[i];
			List<ReqMapItem> tempList = null;
			if(reqMapItemDic.ContainsKey((PointType)item.m_pointType))
			{
				tempList = reqMapItemDic[(PointType)item.m_pointType];
			}
			else
			{
				tempList = new List<ReqMapItem>();
				reqMapItemDic.Add((PointType)item.m_pointType, tempList);
			}
			tempList.Add(item);
			reqMapItemDic[(PointType)item.m_pointType] = tempList;
		}
	}
	
	public void HandCallCard(int card_id, Creature fromCreature)
	{
		// The caller's PVP team decides which callable card list is checked, which side the
		// summoned creature joins and whether the call is recorded.
		PVPTeam team = fromCreature.m_fightLogic.m_PVPTeamID;
		CCardSys.CCard cc = null;
		//check can call or not
		if(CCardSys.Instance.GetCanCallCardLs(team).Contains(card_id))
		{
			// Nothing happens unless the card id is in that team's callable list. On success the
			// succeed event is posted at once, before the creature exists.
			EventSys.Instance.AddEventNow(EEventType.CardCallSucc);
			cc = CCardSys.Instance.GetEnableCardByID(card_id);
			
			//call creature
			//buff damage
			//傀儡术
			GameObject reobj = InitMonsterCommom( new MonsterData(cc.m_monsterID, CAccMgr.Instance.Level, cc),
				                                  null, false, 0 , team,
			                             		   fromCreature.m_creatureData.m_cardBuffDamage.m_totalValue);
			// InitMonsterCommom above received no map item, index 0, the account level and the
			// caller's total card buff damage. The new creature now remembers the creature that
			// summoned it.
			Creature re = reobj.GetComponent<Creature>();
			re.m_cardOwnerCreature = fromCreature;
			
			//card call
			CCardSys.Instance.HandleCallCardCreature(team, card_id);
			// The card system is told about the call before the buff system applies the summon
			// buffs for the same card.
			CBuffSys.Instance.HandleSummonCardBuff(fromCreature, cc);


            // Only self-team calls are recorded, and each card id at most once, however often it
            // is called.
            if (team == PVPTeam.self)
            {
                if(!m_hasCallCardIDLs.Contains(card_id))
                {
                    m_hasCallCardIDLs.Add(card_id);
                }
            }
		}
	}

	public List<int> GetCallCardIDLs()
	{
		// Returns the live list rather than a copy, so callers see later additions and share any
		// change they make.
		return m_hasCallCardIDLs;
	}
	
	//for monsters		use monsterData and reqMapItem
    //for hide monsters no reqMapItem
    //for trap							reqMapItem		monsterData != null
	//for beautyGirl, cut scene player.		reqMapItem		monsterData == null
	/// <summary>
	/// Inits the creture.
	/// </summary>
	/// <param name="gb">Gb.</param>
	/// <param name="reqMapItem">Req map item.</param>
	/// <param name="monsterData">Monster data.</param>
	/// <param name="type">Type.</param>
	public void InitCreture(GameObject gb, ReqMapItem reqMapItem, MonsterData monsterData, PointType type = PointType.PT_NONE)
	{
		// Reads the Creature component the caller has already added, such as CMonster,
		// CTrapCreature or CPlayer.
		Creature cc = TortaDorTools.GetComponent<Creature>(gb);
		// PT_NONE means the point type comes from the map item. The player passes PT_Player
		// explicitly to override it.
		if(type == PointType.PT_NONE)
		{
			cc.type = (PointType)reqMapItem.m_pointType;
		}
		else
		{
			cc.type = type;
		}
		// Batch, pass and cut-scene batch tie the creature to one wave of the level.
		cc.batch = reqMapItem.m_batch;
		cc.pass = reqMapItem.m_pass;
		cc.m_cutSceneBatch = reqMapItem.m_cutSceneBatch;

		// The creature is registered with GameTargetManager under the same batch and pass before
		// it is placed.
		GameTargerData gtd = new GameTargerData();
		gtd.m_creature = cc;
		gtd.batch = reqMapItem.m_batch;
		gtd.pass = reqMapItem.m_pass;
		GameTargetManager.CreateInstance().insert(gtd);

		// Always places with ground snapping, and scales by monsterData.m_modelScale when monster
		// data is given.
		InitGBPosition(gb, reqMapItem, true, monsterData);
	}

    /// <summary>
    /// Inits the GB position.
    /// </summary>
    /// <param name="gb">Gb.</param>
    public void InitGBPosition(GameObject gb)
    {
        // For objects without a map item, such as pets. Assigning the parent keeps the object's
        // world position, so only its height changes when it is snapped to ground.
        Transform trans = gb.transform;
        
        trans.parent = m_autoAddGBRoot.transform;
        
        SetGBPosition(trans);
    }
	/// <summary>
	/// Inits the GB position.
	/// </summary>
	/// <param name="gb">Gb.</param>
	/// <param name="reqMapItem">Req map item.</param>
	/// <param name="is_adapt">If set to <c>true</c> is_adapt.</param>
	public void InitGBPosition(GameObject gb, ReqMapItem reqMapItem, bool is_adapt = true, MonsterData monsterData = null)
	{
		// Requires InitAutoAddRoot to have run, since the object is parented under
		// m_autoAddGBRoot.
		Transform trans = gb.transform;

		trans.parent = m_autoAddGBRoot.transform;
		trans.position = new Vector3(reqMapItem.m_position.x, reqMapItem.m_position.y, reqMapItem.m_position.z);
		if(monsterData == null)
		{
			trans.localScale = new Vector3(reqMapItem.m_scale.x, reqMapItem.m_scale.y, reqMapItem.m_scale.z); 
		}
		else
		{
			// Model scale multiplies the map scale. For example, map scale (1,1,1) with
			// m_modelScale 1.5 gives (1.5,1.5,1.5).
			trans.localScale = new Vector3(reqMapItem.m_scale.x, reqMapItem.m_scale.y, reqMapItem.m_scale.z) * monsterData.m_modelScale; 
		}
		CPVESys.Instance.PVEDebug("怪物初始位置", reqMapItem.m_position.x, reqMapItem.m_position.y, reqMapItem.m_position.z, "怪物初始朝向" , reqMapItem.m_rotation.x , reqMapItem.m_rotation.y ,reqMapItem.m_rotation.z);
		trans.localEulerAngles = new Vector3(reqMapItem.m_rotation.x, reqMapItem.m_rotation.y, reqMapItem.m_rotation.z);
		// Callers pass false for triggers, line points, crows and the world boss reposition, so
		// those keep the exact map height.
		if(!is_adapt)
		{
			return;
		}

        SetGBPosition(trans);
	}

    private void SetGBPosition(Transform trans)
    {
        // Casts straight down from 30 units above the object, over 100 units, against the Ground
        // layer only. Ground is therefore found from 30 above to 70 below; at y = 5 the ray spans
        // y = 35 down to y = -65.
        Ray ray = new Ray( trans.position + new Vector3( 0 , 30 , 0 ) , new Vector3( 0 , -1 , 0 )) ;

        RaycastHit hit = new RaycastHit();
        if( Physics.Raycast( ray , out hit , 100.0f , 1 << LayerMask.NameToLayer("Ground") ) ) 
        {
            
            // On a hit only y changes, to the hit height. On a miss the position stays as placed.
            Vector3 pos = trans.position;
            pos.y = hit.point.y;
            trans.position = pos;
        }
    }

	/// <summary>
	/// Parent of every object placed by InitGBPosition, so destroying it removes them all.
	/// </summary>
	private GameObject m_autoAddGBRoot = null;
	/// <summary>
	/// Inits the auto add root.
	/// </summary>
	public void InitAutoAddRoot()
	{
		//init auto add gb root
		if( m_autoAddGBRoot != null )
		{
			// The previous root, and then any object still named AutoAdd, are destroyed
			// immediately, so the new root below is the only object with that name.
			GameObject.DestroyImmediate( m_autoAddGBRoot );
		}
		m_autoAddGBRoot = GameObject.Find("AutoAdd");
		if(m_autoAddGBRoot != null)
		{
			GameObject.DestroyImmediate(m_autoAddGBRoot);
		}
		// A new empty root. InitGBPosition relies on it existing.
		m_autoAddGBRoot = new GameObject();
		m_autoAddGBRoot.name = "AutoAdd";
	}
	/// <summary>
	/// Gets the auto add root.
	/// </summary>
	/// <returns>The auto add root.</returns>
	public GameObject GetAutoAddRoot()
	{
		return m_autoAddGBRoot;
	}

	/// <summary>
	/// Inits the friend.
	/// </summary>
	/// <param name="bossCreature">Boss creature.</param>
	public void InitFriend(Creature bossCreature)
	{
		//check has online friend
		if(FriendSys.getInstance().GetCurrentFriend() == null)
		{
			// No helper friend is spawned without a current friend entry or without a boss to
			// stand beside.
			return;
		}
		//for local debug
		if(bossCreature == null)
		{
			return;
		}
		
		// The look comes from one of two record types. A mystic entry gives avatar, weapon and
		// wing fields directly. An expedition opponent also supplies the rune effect and weapon
		// avatar data, so those two stay empty for mystic friends.
		GameObject obj;

		//get model name , weanpon , wing
		string name = "";
		int weaponID = 0;
		int wingID = -1;
		int wingLev = -1;
		bool wingHide = false;
        string fuWenFxName = "";
        Dictionary<int, int> dicWeanpon = new Dictionary<int, int>();
		// The current friend is cast to the record type chosen by IsMisteryOnfight. The name and
		// sex block further down repeats the same test and cast.
		if(FriendSys.getInstance().IsMisteryOnfight())
		{
			tortador.MysticInfo item = (tortador.MysticInfo)FriendSys.getInstance().GetCurrentFriend();
			name = CClothesSys.getClothesModelName(item.avatar);
            
			weaponID = item.weapon;
			wingID = item.wing_adv;
			wingLev = item.wing_lev;
			wingHide = item.wing_hide;
		}
		else
		{
			tortador.ExpeditionOpponent expState = (tortador.ExpeditionOpponent)FriendSys.getInstance().GetCurrentFriend();
			name = CClothesSys.getClothesModelName(expState.basicInfo.avtar);
			EquipData eq = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, expState.detailInfo);
			weaponID = eq.m_equipID.equip_id;
			wingID = expState.detailInfo.wing.curr_lev;
			wingLev = expState.detailInfo.wing.lev;
			wingHide = expState.detailInfo.wing.hide;
            fuWenFxName = CFuWenSys.CheckDragBuffFxName(expState.detailInfo);
            

            //weanpon avatar
            dicWeanpon = WeaponAvatarSys.Instance.GetWearDicDetailInfo(expState.detailInfo);
		}
		// The hero prefab for the avatar's model is loaded with never-cache storage.
		obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, name, RessStorgeType.RST_Never, false, false);
		
		//other param
		obj.name = "FriendPlayer";
		// The mesh child gets a ShaderController and the root an AnimMgr before the friend
		// controller and creature scripts are set up.
		Transform trans = TortaDorUITools.GetTrans(obj.transform, "MeshRenderer");
		TortaDorTools.GetOrAddComponent<ShaderController>(trans.gameObject);
		TortaDorTools.GetOrAddComponent<AnimMgr>(obj);
		
        trans = obj.transform;
        // Parented under the auto-add root like the other spawned objects, so it goes away with
        // that root.
        trans.parent = m_autoAddGBRoot.transform;
        trans.localScale = Vector3.one;
		//the friend must be follow the creature monster and face to it
		//so rotation to monster dir
		Transform monsterTran = bossCreature.transform;
		// Direction the boss faces on the ground plane, taken from its yaw. Yaw 90 gives sin 1 and
		// cos 0, so (1,0,0); the friend is placed the configured follow distance from the boss
		// along that direction.
		float _angle = monsterTran.localEulerAngles.y * Mathf.Deg2Rad;
		Vector3 _v = new Vector3(Mathf.Sin(_angle), 0, Mathf.Cos(_angle));
		//move to target
		Vector3 _pos = monsterTran.position + _v.normalized * ConstantsData.GetValue(EnumConstants.EC_CardCreatureFollowDis);
		trans.position = _pos;

		// Yaw minus 180 turns the friend back toward the boss; boss yaw 90 gives friend yaw -90.
		// Rebuilding the rotation from this yaw alone drops any pitch or roll.
		trans.localEulerAngles = new Vector3(0, monsterTran.localEulerAngles.y - 180, 0);

		Quaternion q = Quaternion.Euler(0, trans.localEulerAngles.y , 0);
		trans.localRotation = q;
		FriendPlayerCtrl mCtrl = TortaDorTools.GetOrAddComponent<FriendPlayerCtrl>(obj);
		CFriend meScrpt = TortaDorTools.GetOrAddComponent<CFriend>(obj);
		// Each friend gets its own camera animator object, bound to the friend's transform.
		GameObject go1 = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, "CameraAnimatorMgr", RessStorgeType.RST_Never, false, false);
		MoveCameraEvent moveCam = go1.AddComponent<MoveCameraEvent>();
		moveCam.Init(obj.transform);
		meScrpt.Init();
		mCtrl.InitFriendInScene();
		//clothes
		ChangeControllerMgr mChangeMgr = TortaDorTools.GetOrAddComponent<ChangeControllerMgr>(obj);
		mChangeMgr.m_isSelf = false;
		mChangeMgr.m_wingAdv = wingID;
		mChangeMgr.m_wingLev = wingLev;
		mChangeMgr.m_wingHide = wingHide;
        mChangeMgr.m_fuwenDragFxName = fuWenFxName;
		// A weapon record with level 0 is built from the id alone. If the friend wears a weapon
		// avatar for that weapon's set, the avatar id is put on the record.
		EquipData weapon = new EquipData(weaponID, 0);
		
		//apply weapon avatar
		if (weapon.m_tableData != null && dicWeanpon.ContainsKey(weapon.m_tableData.set))
		{
			weapon.m_UseWeaponAvatarID = dicWeanpon[weapon.m_tableData.set];
		}
		mChangeMgr.m_weapon = weapon;
		
		ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
		string guildName = "";
		// Mystic friends keep this default display name and no guild, VIP or title. Expedition
		// opponents overwrite all of these below.
		string playerName = TextData.GetText(400460);
		int vipLevel = 0;
		int titleID = 0;
		bool hideTitle = false;
		if(FriendSys.getInstance().IsMisteryOnfight())
		{
			tortador.MysticInfo misInfo = (tortador.MysticInfo)FriendSys.getInstance().GetCurrentFriend();
			ResAvatar reAvatar = (ResAvatar)resourceSys.GetEntry<ResAvatarList>(misInfo.avatar);
			if (reAvatar != null)
			{
				mChangeMgr.RoleSex = reAvatar.sex;
			}
		}
		else
		{
			tortador.ExpeditionOpponent expState = (tortador.ExpeditionOpponent)FriendSys.getInstance().GetCurrentFriend();
			ResAvatar reAvatar = (ResAvatar)resourceSys.GetEntry<ResAvatarList>(expState.basicInfo.avtar);
			if (reAvatar != null)
			{
				mChangeMgr.RoleSex = reAvatar.sex;
			}
			
			guildName = expState.basicInfo.guildName;
			playerName = expState.basicInfo.name;
			vipLevel = expState.basicInfo.vip;
			if(expState.detailInfo.titleInfo != null)
			{
				titleID = expState.detailInfo.titleInfo.current;
				// A title counts as hidden only when hide equals 1.
				hideTitle = expState.detailInfo.titleInfo.hide == 1;
			}
		}
		// Init runs only after wings, weapon, rune effect and sex have all been set.
		mChangeMgr.Init();
		
		//display for msg
		CFightInfoSys.CEnemyMonsterData temp = new CFightInfoSys.CEnemyMonsterData();
		temp.m_nameTrans = null;
		temp.m_creature = meScrpt;
		temp.m_name = playerName;
		temp.m_guildName = guildName;
		temp.m_VIPLevel = vipLevel;
		temp.m_titleID = titleID;
		temp.m_hideTitle = hideTitle;
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AddPlayerMonsterHeadData, temp);
	}

	/// <summary>
	/// Inits the guiyu object.
	/// </summary>
	public void InitGuiyuObject()
	{
		// Spawns three trigger kinds from the map. Each is told its id, trigger type, pass, batch
		// and trigger time, and is placed without ground snapping so it keeps the authored height.
		GameObject obj = null;
		int i;
		ReqMapItem item;
		for(i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_GuiyuStarisTrigger) && i < m_reqMapItemDic[PointType.PT_GuiyuStarisTrigger].Count; i++)
		{
			item = m_reqMapItemDic[PointType.PT_GuiyuStarisTrigger][i];
			//add
			obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "guiyuloutitriggerbox", RessStorgeType.RST_Never, false, false);
			StarisTriggerCollider ctl = TortaDorTools.GetOrAddComponent<StarisTriggerCollider>(obj);
			ctl.Init(item.m_id, item.m_triggerType, item.m_pass, item.m_batch, item.m_triggerTime);
			InitGBPosition(obj, item, false);
		}
		
		for(i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_GuiyuElevaltorTrigger) && i < m_reqMapItemDic[PointType.PT_GuiyuElevaltorTrigger].Count; i++)
		{
			item = m_reqMapItemDic[PointType.PT_GuiyuElevaltorTrigger][i];
			
			//add
			obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "guiyuElevaltortirgger", RessStorgeType.RST_Never, false, false);
			SceneTriggerObjectBinder ctl = TortaDorTools.GetOrAddComponent<SceneTriggerObjectBinder>(obj);
			ctl.Init(item.m_id, item.m_triggerType, item.m_pass, item.m_batch, item.m_triggerTime);
			InitGBPosition(obj, item, false);
		}
		
		//		add thunder trigger
		bool hasThunder = false;
		// Any thunder trigger sets hasThunder, so the storm effect below is created once however
		// many triggers there are.
		for(i = 0; m_reqMapItemDic.ContainsKey(PointType.RT_ThunderTrigger) && i < m_reqMapItemDic[PointType.RT_ThunderTrigger].Count; i++)
		{
			item = m_reqMapItemDic[PointType.RT_ThunderTrigger][i];
			
			//add
			obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Thundertirgger", RessStorgeType.RST_Never, false, false);
			ThunderTriggerCollider ctl = TortaDorTools.GetOrAddComponent<ThunderTriggerCollider>(obj);
			ctl.Init(item.m_id, item.m_triggerType, item.m_pass, item.m_batch, item.m_triggerTime);
			InitGBPosition(obj, item, false);
			
			hasThunder = true;
		}
		
		//add thunder trigger
		if(hasThunder)
		{
			// The storm effect is attached to the main camera at zero local offset and rotation so
			// it moves with the view. Without a main camera it stays where it was loaded.
			obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "thunderStorm", RessStorgeType.RST_Never, false, false);
			if(obj != null)
			{	
				if(Camera.main != null)
				{
					obj.transform.parent = Camera.main.transform;
					obj.transform.localPosition = Vector3.zero;
					obj.transform.localEulerAngles = Vector3.zero;
					obj.name = "thunderStorm";
				}
			}
		}
	}

	/// <summary>
	/// Check whether have portal in the specific pass.
	/// </summary>
	/// <returns><c>true</c>, if portal is created, <c>false</c> otherwise.</returns>
	/// <param name="pass">Pass.</param>
	public bool CheckPortal(int pass)
	{
		// True when InitPortal found a level-1 portal in the previous pass, because it stores
		// item.m_pass + 1 as the key.
		if(m_portalDic.ContainsKey(pass))
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Inits portal.
	/// </summary>
	public void InitPortal()
	{
		// m_portalDic is filled only here, so initDoor has to run after this to flag its doors.
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_Portal) && i < m_reqMapItemDic[PointType.PT_Portal].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_Portal][i];

			GameObject obj = null;
			// Level-1 portals record themselves for the next pass and use the guiyu model. Any
			// other level uses the plain model and isn't recorded.
			if(item.m_level == 1)
			{
				//safearea portal , no portal effect
				if (!m_portalDic.ContainsKey(item.m_pass + 1))
				{
					m_portalDic.Add(item.m_pass + 1, item.m_id);
				}
				obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Portal_guiyu", RessStorgeType.RST_Never, false, false);
			}
			else
			{
				obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Portal", RessStorgeType.RST_Never, false, false);
			}
			// Placed with ground snapping before the portal script is attached.
			InitGBPosition(obj, item);

            // The portal script goes on the first collider found among the children, including
            // inactive ones.
            CPortal portal = TortaDorTools.GetOrAddComponent<CPortal>( obj.GetComponentInChildren<Collider>(true).gameObject );
			portal.Init(item.m_portalData, 1.0f, item.m_pass, item.m_level);

            // Only portals with a target are handed to the mode that owns them: world boss, guild
            // war attack city or team dungeon. The team dungeon also enables the root BoxCollider
            // when there is one.
            if (GameState.GetGameType() == GameType.TYPE_WorldBoss && item.m_portalData.m_hasPortalTarget )                      //world boss inturn portal
            {
                WorldBossSys.Instance.InitPortal(portal);
            }
            else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity && item.m_portalData.m_hasPortalTarget )
            {
                CGuildWarSys.Instance.InitPortal(portal);   
            }
            else if (GameState.GetGameType() == GameType.TYPE_TeamFuBen && item.m_portalData.m_hasPortalTarget )
            {
                CTeamFuBenSys.Instance.InitPortal(portal, item.m_portalData.m_id);
				BoxCollider ctrl = obj.GetComponent<BoxCollider>();
				if(ctrl != null)
				{
					ctrl.enabled = true;
				}
            }
		}
	}
	
	/// <summary>
	/// Inits the world boss NPC.
	/// </summary>
	public void InitWorldBossNPC()
	{
		// Only the world boss mode reads this NPC point.
		if (GameState.GetGameType() != GameType.TYPE_WorldBoss)
			return;

		// Each item overwrites the scene manager's point, angles and scale, so with several items
		// the last one wins. The scale takes only the x component.
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_WorldBossNPC) && i < m_reqMapItemDic[PointType.PT_WorldBossNPC].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_WorldBossNPC][i];
						
			SceneManager.Instance.m_worldBossNPCPoint = new Vector3(item.m_position.x, item.m_position.y, item.m_position.z) ;
			SceneManager.Instance.m_worldBossNPCEuler = new Vector3(item.m_rotation.x, item.m_rotation.y, item.m_rotation.z) ;
			SceneManager.Instance.m_worldBossNPCScale = (float)item.m_scale.x; 
		}
	}

	/// <summary>
	/// Check whether has trigger by pass and batch.
	/// </summary>
	/// <returns><c>true</c>, if strop trigger by pass and batch was checked, <c>false</c> otherwise.</returns>
	/// <param name="pass">Pass.</param>
	/// <param name="batch">Batch.</param>
	public bool CheckStropTriggerByPassAndBatch(int pass , int batch)
	{
		// Uses the same key as initStropTriggerBox: pass 3 batch 2 gives 3002. Keys stay distinct
		// only while batches are below 1000.
		int key = pass*1000+batch;
		if(m_isHaveStropTrigger.ContainsKey(key))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Gets the strop trigger tran by pass and batch.
	/// </summary>
	/// <returns>The strop trigger tran by pass and batch.</returns>
	/// <param name="pass">Pass.</param>
	/// <param name="batch">Batch.</param>
	public Transform getStropTriggerTransByPassAndBatch(int pass , int batch)
	{
		// Returns null when no trigger was registered for that pass and batch.
		if(CheckStropTriggerByPassAndBatch(pass, batch))
		{
			return m_isHaveStropTrigger[pass * 1000 + batch];
		}
		return null;
	}
	
	/// <summary>
	/// Inits the strop trigger box.
	/// </summary>
	public void initStropTriggerBox()
	{
		// Must run before initDoor, which flags doors whose pass and batch have a trigger.
		GameObject obj = null;
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_StropTriggerBox) && i < m_reqMapItemDic[PointType.PT_StropTriggerBox].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_StropTriggerBox][i];
			
			obj = (GameObject)ResourceMgr.GetInstantiateAsset( RessType.RT_MapElement , "StropTriggerBox", RessStorgeType.RST_Never, false, false );
			obj.name = "StropTriggerBox";
			// The prefab's own BoxCollider is switched to a trigger.
			obj.GetComponent<BoxCollider>().isTrigger = true;

			StropTriggerBoxColider ctrl = TortaDorTools.GetOrAddComponent<StropTriggerBoxColider>(obj);
			ctrl.InitPara(item.m_pass, item.m_batch);
			
			// Placed at the exact map height, without ground snapping.
			InitGBPosition(obj, item, false);
			// A second box for the same pass and batch is still created and placed, but only the
			// first one is recorded.
			if(!m_isHaveStropTrigger.ContainsKey(item.m_pass * 1000 + item.m_batch))
			{
				m_isHaveStropTrigger.Add(item.m_pass * 1000 + item.m_batch, obj.transform);
			}
		}
	}
	/// <summary>
	/// Inits the strop door flag.
	/// </summary>
	public void initStropDoorFlag()
	{
		// Queues one flag update event for each registered strop trigger, so initStropTriggerBox
		// must have run first.
		foreach(Transform t in m_isHaveStropTrigger.Values)
		{
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateStropFlag , t.gameObject);
		}
	}


	/// <summary>
	/// Gets the new line point by pass batch.
	/// </summary>
	/// <returns>The new line point by pass batch.</returns>
	/// <param name="pass">Pass.</param>
	/// <param name="batch">Batch.</param>
	public List<Transform> getLinePointByPassBatch(int pass , int batch)
	{
		// Uses the key pass * 100 + batch, as initLinePoint does; pass 2 batch 5 gives 205. A new
		// empty list is returned when nothing is stored, so callers never get null.
		int key = pass*100 + batch;
		if(LinePointDic.ContainsKey(key))
		{
			return LinePointDic[key];
		}
		return new List<Transform>();
	}

	/// <summary>
	/// Inits the line point.
	/// </summary>
	public void initLinePoint()
	{
		GameObject obj = null;
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_LinePoint) && i < m_reqMapItemDic[PointType.PT_LinePoint].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_LinePoint][i];
			
			// Line points are bare empty objects that only carry a position.
			obj = new GameObject();
			obj.name = "LinePoint_" + item.m_pass + "_" + item.m_batch;
			
			InitGBPosition(obj, item, false);
			// After placement at map height, each point is lowered by 2.4 units.
			obj.transform.position += new Vector3(0 , -2.4f , 0);
			// Points that share a pass and batch are collected in one list, in map order.
			int key = item.m_pass*100+item.m_batch;
			if(LinePointDic.ContainsKey(key))
			{
				LinePointDic[key].Add(obj.transform);
			}
			else
			{
				LinePointDic[key] = new List<Transform>();
				LinePointDic[key].Add(obj.transform);
			}
		}
	}
	
	
	/// <summary>
	/// Inits the beauty girl level broken.
	/// </summary>
	public void initBeautyGirlLevelBroken()
	{
		// Clears the previous list first, so repeated calls don't keep earlier entries.
		GameTargetManager.CreateInstance().ClearBeautyGirlBroken();
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_BeautyGirlBroken) && i < m_reqMapItemDic[PointType.PT_BeautyGirlBroken].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_BeautyGirlBroken][i];
			
			GameObject obj = null;
			MonsterData md;
			// In BeautyGirl1 the level comes from the current money activity item. In every other
			// mode it comes from the map item.
			if (GameState.GetGameType() == GameType.TYPE_BeautyGirl1)
			{
				CMoneyActivitySys.CMoneyActivityItem data = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
				md = new MonsterData(item.m_id, data.m_monsterLevel);
			}
			else 
			{
				md = new MonsterData(item.m_id, item.m_level);
			}
			// The model is loaded as a map element, not as a monster prefab.
			obj = (GameObject)ResourceMgr.GetInstantiateAsset( RessType.RT_MapElement , md.m_modelPath, RessStorgeType.RST_Never, false, false );
			obj.name = "BeautyGrilBroken_" + md.m_ID + "_" + item.m_pass + "_" + item.m_batch;
			CBeautyGrilBroken cc = TortaDorTools.GetOrAddComponent<CBeautyGrilBroken>(obj);
			Transform trans = TortaDorUITools.GetTrans(obj.transform, "MeshRenderer");
			if(trans != null)
			{
				TortaDorTools.GetOrAddComponent<ShaderController>(trans.gameObject);
			}
			TortaDorTools.GetOrAddComponent<AnimMgr>(obj);
			TortaDorTools.GetOrAddComponent<BeautyGrilBrokenAIController>(obj);
			// Init runs before InitCreture registers and places the object. Only then is the
			// object added to GameTargetManager's broken list.
			cc.Init(md, item.m_pass, item.m_batch);
			InitCreture(obj, item, md);
			GameTargetManager.CreateInstance().AddBeautyGirlBroken(cc);
		}
	}
	/// <summary>
	/// Inits the beauty girl tomb stone.
	/// </summary>
	public void initBeautyGirlTombStone()
	{
		// Only monster items whose data has aiType 10 are spawned here. InitMonster skips aiType
		// 10 and 13, so these come only from this method.
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_Monster) && i < m_reqMapItemDic[PointType.PT_Monster].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_Monster][i];
			
			MonsterData md;
			// The protect-girl activity takes its level from the current activity item with
			// difficulty 1. Other fight types use the map level.
			if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl)
			{
				CMoneyActivitySys.CMoneyActivityItem data = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
				md = new MonsterData(item.m_id, data.m_monsterLevel, item, 1);
			}
			else
			{
				md = new MonsterData(item.m_id, item.m_level, item);
			}
			if(md.m_aiType == 10)
			{
				InitMonsterCommom(md, item, false, i);
			}
		}
	}
	/// <summary>
	/// Inits the guild fu ben city door.
	/// </summary>
	public void initGuildFuBenCityDoor()
	{
		// Spawns only the first monster item whose data reaches boss quality with aiType 13, then
		// returns.
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_Monster) && i < m_reqMapItemDic[PointType.PT_Monster].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_Monster][i];

			MonsterData md;
			if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
			{
				GuildSys.CGuildFuBenLevel lelevd = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
				md = new MonsterData(item.m_id, lelevd.m_monsterLevel, item, 1);
				// In a guild dungeon the door's max HP and its current HP come from the guild
				// level's boss HP and remaining HP, so it doesn't start at full health.
				md.m_maxHP.m_totalValue = lelevd.m_BossHP;				//set before get hp
				md.m_currentHP = lelevd.m_BossRemainHP;
			}
			else
			{
				md = new MonsterData(item.m_id, item.m_level, item);
			}

			if(md.m_quality >= Constants.BOSS_MIN_QUALITY && md.m_aiType == 13)
			{
				InitMonsterCommom(md, item, false, i);
				return;
			}
		}
	}
	/// <summary>
	/// Inits the guild fu ben tou shi che.
	/// </summary>
	public void initGuildFuBenTouShiChe()
	{
		//init touShiChe npc---------
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_NPC) && i < m_reqMapItemDic[PointType.PT_NPC].Count; i++)
		{
			// Every NPC item becomes a TouShiCheAttackCityCreature at level 1 with the selected
			// dungeon difficulty. Each is flagged as an NPC and given its own camera animator.
			ReqMapItem item = m_reqMapItemDic[PointType.PT_NPC][i];
			
			GameObject obj = null;
			
			MonsterData md;
			md = new MonsterData(item.m_id, 1, item, GameRoot.GetGameSystem<CFuBenSys>().m_selectDiffcult);
			
			md.SetNpcFlag(true);
			
			obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab , md.m_modelPath, RessStorgeType.RST_Never, false, false);
			
			obj.SetActive(true);
			obj.name = "NPC_" + md.m_ID + "_" + md.m_quality + "_" + md.m_level + "_" + i;
			TouShiCheAttackCityCreature cc = TortaDorTools.GetOrAddComponent<TouShiCheAttackCityCreature>(obj);
			//add
			TortaDorTools.GetOrAddComponent<AnimMgr>(obj);
			Transform trans = TortaDorUITools.GetTrans(obj.transform, "MeshRenderer");
			TortaDorTools.GetOrAddComponent<ShaderController>(trans.gameObject);
			TortaDorTools.GetOrAddComponent<TouShiCheAttackCityAIController>(obj);
			
			// Attack components go on the Bon_Weapon child only when that child already has a
			// BoxCollider.
			Transform tWeaponTrans = TortaDorUITools.GetTrans(obj.transform, "Bon_Weapon");
			if(tWeaponTrans != null )
			{
				BoxCollider boxColl = TortaDorTools.GetComponent<BoxCollider>(tWeaponTrans.gameObject);
				if (boxColl != null) {
					TortaDorTools.GetOrAddComponent<AttackItemCtrl>(tWeaponTrans.gameObject);
					TortaDorTools.GetOrAddComponent<AttackCollision>(tWeaponTrans.gameObject);
				}
			}
			
			// Placed without monster data, so the map scale is used as is.
			InitCreture(obj, item, null);

		//camere follow
			GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, "CameraAnimatorMgr", RessStorgeType.RST_Never, false, false);
			NPCMoveCameraEvent moveCam = go.AddComponent<NPCMoveCameraEvent>();
			moveCam.Init(obj.transform);

			cc.Init(md);
			//修改normal基础态 改大一些
			obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			obj.tag = "NPC";
		}
		
		//init monster
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_Monster) && i < m_reqMapItemDic[PointType.PT_Monster].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_Monster][i];

			// Every monster item in this loop uses the guild level's monster level, difficulty 1
			// and boss HP. Only items of boss quality are then spawned.
			GuildSys.CGuildFuBenLevel lelevd = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
			MonsterData md;
			md = new MonsterData(item.m_id, lelevd.m_monsterLevel, item, 1);				//param difficulty 1
			md.m_maxHP.m_totalValue = lelevd.m_BossHP;				//set before get hp
			md.m_currentHP = lelevd.m_BossRemainHP;

			if(md.m_quality >= Constants.BOSS_MIN_QUALITY)
			{
				InitMonsterCommom(md, item, false, i);
			}
		}
	}
	/// <summary>
	/// Inits the guild fu ben boss.
	/// </summary>
	public void initGuildFuBenBoss()
	{
		// Spawns every boss-quality monster item. Unlike the city door method, it neither stops at
		// the first one nor checks aiType.
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_Monster) && i < m_reqMapItemDic[PointType.PT_Monster].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_Monster][i];

			MonsterData md;
			if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
			{
				GuildSys.CGuildFuBenLevel lelevd = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
				md = new MonsterData(item.m_id, lelevd.m_monsterLevel, item, 1);
				md.m_maxHP.m_totalValue = lelevd.m_BossHP;				//set before get hp
				md.m_currentHP = lelevd.m_BossRemainHP;
			}
			else
			{
				md = new MonsterData(item.m_id, item.m_level, item);
			}
			if(md.m_quality >= Constants.BOSS_MIN_QUALITY)
			{
				InitMonsterCommom(md, item, false, i);
			}
		}
	}
	
	/// <summary>
	/// Inits the monster commom.
	/// </summary>
	/// <returns>The monster commom.</returns>
	/// <param name="monsterData">Monster data.</param>
	/// <param name="reqMapItem">Req map item.</param>
	/// <param name="isHide">If set to <c>true</c> is hide.</param>
	/// <param name="index">Index.</param>
	/// <param name="team_id">Team_id.</param>
	/// <param name="buffCardDamage">Buff card damage.</param>
	public virtual GameObject InitMonsterCommom(MonsterData monsterData, ReqMapItem reqMapItem, bool isHide, int index , PVPTeam team_id = PVPTeam.self, float buffCardDamage = 1.0f)
	{
		// Shared builder for map monsters, traps, doors and summoned card creatures. It returns
		// the object, or null when the prefab fails to load. The loader's fourth flag is true only
		// for m_type 2.
		GameObject obj = null;
		obj = (GameObject)ResourceMgr.GetInstantiateAsset( RessType.RT_MonsterPrefab , monsterData.m_modelPath, RessStorgeType.RST_Never , monsterData.m_type == 2, false);
        // In a PVE team run the object's shadow is replaced.
        if(PveTeamSys.Instance.CheckISPveTeam())
        {
            CPveTeamRuningMap.Instance.ReplaceShadow(obj);
        }

		if(obj == null )
		{
			return obj;
		}
		// Names follow Monster_id_quality_level_index; id 1001, quality 3, level 20, index 4 gives
		// Monster_1001_3_20_4. Hidden monsters end in _hide_ plus the current pass instead of the
		// index.
		StringBuilder sb = new StringBuilder("Monster_");
		
		obj.SetActive(true);
		if(isHide)
		{
			sb.Append(monsterData.m_ID);
			sb.Append("_");
			sb.Append(monsterData.m_quality);
			sb.Append("_");
			sb.Append(monsterData.m_level);
			sb.Append("_hide_");
			sb.Append(GameState.instance.m_state.pass);
			obj.name = sb.ToString();
		}
		else
		{
			sb.Append(monsterData.m_ID);
			sb.Append("_");
			sb.Append(monsterData.m_quality);
			sb.Append("_");
			sb.Append(monsterData.m_level);
			sb.Append("_");
			sb.Append(index);
			obj.name = sb.ToString();
		}
		
		TortaDorTools.GetOrAddComponent<AnimMgr>(obj);
		
		// Every collider on the object and its children is switched on. Pets do the opposite.
		Collider[] cols = obj.GetComponentsInChildren<Collider>();
		
		for(int n = 0; n < cols.Length; ++n )
		{
			cols[n].enabled = true;
		}
		
		Transform tWeaponTran = TortaDorUITools.GetTrans(obj.transform, "Bon_Weapon");
		if(tWeaponTran != null)
		{
			BoxCollider boxColl = TortaDorTools.GetComponent<BoxCollider>(tWeaponTran.gameObject);
			if (boxColl != null) {
				TortaDorTools.GetOrAddComponent<AttackItemCtrl>(tWeaponTran.gameObject);
				TortaDorTools.GetOrAddComponent<AttackCollision>(tWeaponTran.gameObject);
			}

		}
		
		// In the guild destroy mode, a boss-quality door with aiType 13 calls
		// StartTransparent(false) on the MeshRenderer of up to three Citygate_Attackdoor parts,
		// numbered 1 to 3.
		if(GameState.GetGameType() == GameType.TYPE_GuildDestroy && monsterData.m_quality >= Constants.BOSS_MIN_QUALITY && monsterData.m_aiType == 13)
		{
			for(int x = 1; x <= 3; x++)
			{
				Transform tMeshTran = TortaDorUITools.GetTrans(obj.transform, "Citygate_Attackdoor" + x);
				if(tMeshTran != null)
				{
					Transform tRender = TortaDorUITools.GetTrans(tMeshTran, "MeshRenderer");
					
					if(tRender != null)
					{
						ShaderController meScrpt = TortaDorTools.GetOrAddComponent<ShaderController>(tRender.gameObject);
						meScrpt.StartTransparent(false);
					}
				}
			}
		}
		{
			{
				// The MeshRenderer child gets StartTransparent(false). An aiType 10 model without
				// one uses its fyt_stone_hushi_01 child instead.
				Transform tMeshRenderTran = TortaDorUITools.GetTrans(obj.transform, "MeshRenderer");
				if(tMeshRenderTran != null)
				{

					ShaderController meScrpt = TortaDorTools.GetOrAddComponent<ShaderController>(tMeshRenderTran.gameObject);
					meScrpt.StartTransparent(false);

				}
				else if(monsterData.m_aiType == 10)
				{
					tMeshRenderTran = TortaDorUITools.GetTrans(obj.transform, "fyt_stone_hushi_01");
					
					if(tMeshRenderTran != null)
					{
						ShaderController meScrpt = TortaDorTools.GetOrAddComponent<ShaderController>(tMeshRenderTran.gameObject);
						meScrpt.StartTransparent(false);	
					}
				}
				// m_aiType picks the AI controller. A value without a case gets no controller from
				// this switch.
				switch(monsterData.m_aiType)
				{
					case 1:
						MeleeAIController tMEAI = TortaDorTools.GetOrAddComponent<MeleeAIController>(obj);
						break;
						
					case 2:
						RangedAIController tRangedAI = TortaDorTools.GetOrAddComponent<RangedAIController>(obj);
						tRangedAI.m_isCanNotMove = false;
						break;
						
					case 3:
						BossAIController tbossAI = TortaDorTools.GetOrAddComponent<BossAIController>(obj);
						break;
						
					case 4:
						HiddenAIController tHidden = TortaDorTools.GetOrAddComponent<HiddenAIController>(obj);
						break;
						
					// Card creatures pick a controller by mode. Real-time PVP gets one kind;
					// snatch gets the PVP card controller with team self and its list index; any
					// other mode gets the plain card controller. A head icon event then carries
					// the card id.
					case 5:
						//create obstacle and friend creature
						if(RealTimePVPSys.Instance.CheckIsRTPVPState())
						{
							TortaDorTools.GetOrAddComponent<RTPVPCardAIController>(obj);
						}
						else if(GameState.GetGameType() == GameType.TYPE_Snatch)
						{
							TortaDorTools.GetOrAddComponent<PVPCardAIController>(obj).SetTeam(PVPTeam.self);
							TortaDorTools.GetOrAddComponent<PVPCardAIController>(obj).list_index = index;
						}
						else
						{
							TortaDorTools.GetOrAddComponent<CardAIController>(obj);
						}
						CCardCreture cardC  = TortaDorTools.GetOrAddComponent<CCardCreture>(obj);
						m_eventSys.AddEventNow(EEventType.UI_Msg_AddCardCallHeadIconInFight, cardC, monsterData.m_cardData.m_id);
						
						break;
						
					case 6: //wood target
						WoodTargetAIController tWoodTarget = TortaDorTools.GetOrAddComponent<WoodTargetAIController>(obj);
						tWoodTarget.InitPara();
						break;
						
					// Traps register and place themselves here and are tagged Enemy. Both branches
					// after the switch exclude aiType 7, so this setup isn't done twice.
					case 7://trap
						
						TrapAIController tTRAI = TortaDorTools.GetOrAddComponent<TrapAIController>(obj);
						CTrapCreature cTrap = TortaDorTools.GetOrAddComponent<CTrapCreature>(obj);
						InitCreture(obj, reqMapItem, monsterData);
						cTrap.Init(monsterData, reqMapItem.m_trapType);
						obj.tag = "Enemy";
						break;
					// Stone throwers start their effect and announce themselves to the cut scene
					// with the fixed value 4.
					case 8:	//stone throwerAIController;
						StoneThrowerAIController tST = TortaDorTools.GetOrAddComponent<StoneThrowerAIController>(obj);
						tST.InitStoneThrowerFx();
						m_eventSys.AddEventNow(EEventType.CutSceneTargetTransrom, 4, obj);
						break;
						
						
					case 10:
						SealTombStoneAIController sealTombAI = TortaDorTools.GetOrAddComponent<SealTombStoneAIController>(obj);
						break;
						
					// Both door kinds get the BeautyGrilBroken controller.
					case 11:		//shanzhai door
					case 13:		//guild fu ben city door
						
						BeautyGrilBrokenAIController ctrl = TortaDorTools.GetOrAddComponent<BeautyGrilBrokenAIController>(obj);
						
						break;
						
					case 12://bow5
						// The same controller as case 2, but with m_isCanNotMove set to true.
						RangedAIController tRangedAIFix = TortaDorTools.GetOrAddComponent<RangedAIController>(obj);
						tRangedAIFix.m_isCanNotMove = true;
						break;
						
					case 14:
						TortaDorTools.GetOrAddComponent<SaboteursAIController>(obj);
						break;
				}
				// In cut scenes, a creature with a nonzero cut-scene batch is announced under that
				// batch. Stone throwers (aiType 8) are excluded, since case 8 already sent one
				// with the value 4.
				if(GameState.GetGameType() == GameType.TYPE_CutScene && reqMapItem.m_cutSceneBatch != 0 && monsterData.m_aiType != 8)		//creature stone no move
				{
					m_eventSys.AddEventNow(EEventType.CutSceneTargetTransrom, reqMapItem.m_cutSceneBatch, obj);
				}
				
				
				
				// Card creatures (m_type 2) get CCardCreture with team self and the CardCreature
				// tag. InitCreture isn't called on this branch, so no map position is applied here
				// unless aiType is 7.
				if(monsterData.m_type == 2)		//creature
				{
					CCardCreture cc = TortaDorTools.GetOrAddComponent<CCardCreture>(obj);
					cc.Init(monsterData , PVPTeam.self);
					obj.tag = "CardCreature";
					// Scale becomes the model scale alone; 1.2 gives (1.2,1.2,1.2).
					obj.transform.localScale = Vector3.one * monsterData.m_modelScale;		//transform.localscale = 1 2D
					
					// The summoner's card buff damage, 1.0 by default, is stored on the monster
					// data after the creature's Init.
					monsterData.m_cardBuffDamage.m_buffEffecValue = buffCardDamage;
				}
				else if(monsterData.m_aiType != 11  && monsterData.m_aiType != 7)		//not door & not trap
				{
					// Ordinary monsters: CMonster is added, registered and placed through
					// InitCreture, then initialised with pass and batch.
					CMonster cc = TortaDorTools.GetOrAddComponent<CMonster>(obj);
					InitCreture(obj, reqMapItem, monsterData);
					cc.Init(monsterData, reqMapItem.m_pass, reqMapItem.m_batch);
					// m_destroyIcon 1 queues a door flag update for this creature.
					if(monsterData.m_destroyIcon == 1)
					{
						GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateDoorFlag, cc);
					}
					//ai set
					if ( monsterData.m_quality >= 5 )			//boss
					{
						// Quality 5 and above counts as a boss here. It is tagged Boss, its id is
						// stored under ETD_PlotBossID and it is added to GameTargetManager; then
						// the HP bar and plot check runs and QTE is switched off.
						obj.tag = "Boss";
						UITempDataPool.InsetData(EnumUITempData.ETD_PlotBossID, monsterData.m_ID);
						GameTargetManager.CreateInstance().AddBoss(cc);
						
						CheckNeedShowBossHPAndPlot();
						
						CQTESys.Instance.SetQTEState(false);
					}
					else
					{
						obj.tag = "Enemy";
					}
					
					if(monsterData.m_aiType == 10)		//石碑
					{
						CBaseGameType.m_sealTombStoneList.Add(cc);
					}

					// Quality 6 bosses go to the world boss system after being moved back to the
					// exact map height. In any other mode they go to the guild war system.
					if(monsterData.m_quality == 6)
					{
						if(GameState.GetGameType() == GameType.TYPE_WorldBoss)
						{
							InitGBPosition(obj, reqMapItem, false, monsterData);	//init pos with monster config
							WorldBossSys.Instance.InitBossData(obj.GetComponent<CMonster>(), reqMapItem);
						}
						else
						{
							CGuildWarSys.Instance.InitBossData(obj.GetComponent<CMonster>());
						}
					}
				}
				else if(monsterData.m_aiType != 7)
				{
					//door CSZDoorCreature
					ShanZhaiDoorCreature cc = TortaDorTools.GetOrAddComponent<ShanZhaiDoorCreature>(obj);
					// Reached only for non-card aiType 11. ShanZhaiDoorCreature is initialised
					// before InitCreture places it, the reverse of the CMonster order.
					cc.Init(monsterData, reqMapItem.m_pass, reqMapItem.m_batch);
					InitCreture(obj, reqMapItem, monsterData);
					if(monsterData.m_destroyIcon == 1)
					{
						GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateDoorFlag, cc);
					}
				}
				// Every object built by this method is returned here, traps included.
				return obj;
		
			}
		}
	}
	
	/// <summary>
	/// Checks the plot trigger.
	/// </summary>
	public void CheckPlotTrigger()
	{
		// The boss-appear plot trigger and the friend help event fire only while exactly one boss
		// is registered, so a second boss in the same level doesn't repeat them.
		if (GameTargetManager.CreateInstance().GetBoss().Count == 1)
		{
			m_eventSys.AddEventNow(EEventType.CheckPlotTrigger, CPlotSys.PlotTriggerType.PTT_BossAppear);
			m_eventSys.AddEvent(EEventType.FriendHelpFightAppear, true, GameTargetManager.CreateInstance().GetBoss()[0]);
		}
	}
	/// <summary>
	/// Checks the show boss H.
	/// </summary>
	public void CheckShowBossHP()
	{
		if (GameState.m_curBossTotalNum == 1)			//this Boss only one when multy boss in inturn should be only one
		{
			m_eventSys.AddEventNow(EEventType.UI_Msg_ShowBossHP, new BossHPClass(BossHPDataType.FromCreature, true));
		}
	}
	
	/// <summary>
	/// 检查是否需要显示boss界面以及剧情
	/// </summary>
	public void  CheckNeedShowBossHPAndPlot()
	{
		// Guard does nothing on batch 1 and otherwise runs the plot check and then HP. The
		// activity and guild modes only show HP. Blood, Defend and Convoy show HP and then run the
		// plot check. Any other mode does neither.
		GameType type = GameState.GetGameType();
		switch(type)
		{
			case GameType.TYPE_Guard:
				if (GameState.instance.m_state.batch == 1)
					return;
				CheckPlotTrigger();
				CheckShowBossHP();
				break;
			case GameType.TYPE_ActivityGold:
			case GameType.TYPE_ActivityExp:
			case GameType.TYPE_BeautyGirl1:
			case GameType.TYPE_GuildDestroy:
			case GameType.TYPE_GuildAttackCity:
				//limit defender is 1 2015-12-15
				//否则上面判断不出boss死亡
			case GameType.TYPE_GuildKillBoss:
				CheckShowBossHP();
				break;
			case GameType.TYPE_Blood:      //防御和护送计算boss血量要开启战斗boss才会出现，提前移出去就算出的不对
			case GameType.TYPE_Defend:
			case GameType.TYPE_Convoy:
			CheckShowBossHP();
			CheckPlotTrigger();
			break;
			
		}
	}
	
	/// <summary>
	/// Inits the NPC pass door.
	/// </summary>
	public void initNPCPassDoor()
	{
		// flag starts at 100, so only doors in passes below 100 can become the first door. Among
		// doors with equal passes the earlier item keeps it, because the test is strict.
		int flag = 100;
		GameObject go1 = null;
		//find nearest door set as first door , start set gate arrow up
		CNPCPassDoor doorFirst = null;
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_NPCPassDoor) && i < m_reqMapItemDic[PointType.PT_NPCPassDoor].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_NPCPassDoor][i];
			
			go1 = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Door", RessStorgeType.RST_Never, false, false);
			go1.name = "NPCPassDoor";
			CNPCPassDoor passDoor = TortaDorTools.GetOrAddComponent<CNPCPassDoor>(go1);
			//hide useless
			TortaDorUITools.SetActive(TortaDorUITools.GetTrans(go1.transform, "Fx_Fence_close"), false);
			TortaDorUITools.SetActive(TortaDorUITools.GetTrans(go1.transform, "Cube"), false);
			TortaDorUITools.SetActive(TortaDorUITools.GetTrans(go1.transform, "Cube1"), false);
			TortaDorUITools.SetActive(TortaDorUITools.GetTrans(go1.transform, "Cube2"), false);
			go1.transform.GetComponent<BoxCollider>().isTrigger = true;
			TortaDorTools.GetOrAddComponent<NPCPassDoorColider>(go1);
			
			if(item.m_pass < flag)
			{
				flag = item.m_pass;
				doorFirst = passDoor;
			}
			
			// Pass data is filled in before the door is registered with GameTargetManager, placed,
			// and added to the dungeon system.
			passDoor.m_data.batch = item.m_batch;
			passDoor.m_data.pass = item.m_pass;
			passDoor.m_data.level = item.m_level;			//0 for gate1 1 for gate4
			GameTargetManager.CreateInstance().AddNPCPassDoor(passDoor);
			InitGBPosition(go1, item);
			GameRoot.GetGameSystem<CFuBenSys>().addNPCPassDoor(passDoor);
		}
		
		//控制镖师大门箭头显示
		if (GameState.GetGameType() == GameType.TYPE_Convoy && doorFirst != null)
		{
			// Only Convoy marks the lowest-pass door as the first one.
			doorFirst.m_isFristDoor = true;
		}
	}
	
	
	/// <summary>
	/// Inits the dynamic barrier.
	/// </summary>
	public void initDynamicBarrier()
	{
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_DynamicBarrier) && i < m_reqMapItemDic[PointType.PT_DynamicBarrier].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_DynamicBarrier][i];
			GameObject obj = null;
			// m_level 0 to 6 selects the barrier prefab and the object name.
			switch(item.m_level)
			{
				case 0:
					obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "DynamicBarrier", RessStorgeType.RST_Never, false, false);
					obj.name = "DynamicBarrier";
					break;
				case 1:
					obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "DynamicBarrier_bridge", RessStorgeType.RST_Never, false, false);
					obj.name = "DynamicBarrier_bridge";
					break;
				case 2:
					obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "junmalan_01", RessStorgeType.RST_Never, false, false);
					obj.name = "DynamicBarrier_box";
					break;
				case 3:
					obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "box_01", RessStorgeType.RST_Never, false, false);
					obj.name = "DynamicBarrier_junmalan";
					break;
				case 4:
					obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Mutong", RessStorgeType.RST_Never, false, false);
					obj.name = "DynamicBarrier_junmalan";
					break;
				case 5:
					obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "caoduo", RessStorgeType.RST_Never, false, false);
					obj.name = "DynamicBarrier_caoduo";
					break;
				case 6:
					obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Poche", RessStorgeType.RST_Never, false, false);
					obj.name = "DynamicBarrier_Poche";
					break;
			}
			// Placed with ground snapping.
			InitGBPosition(obj, item);
		}
	}

	/// <summary>
	/// Set the player's HP and Rage to new data
	/// </summary>
	public IEnumerator SetPlayerHP()
	{
		// Waits for the end of the frame before writing the player's values.
		yield return new WaitForEndOfFrame();
		ExpeditionData ed = ExpeditionSys.Instance.GetCurrentMaps();
		// Current HP is the stored fraction of max, truncated; hp 0.5 with max 8000 gives 4000.
		// Rage takes the stored unique value.
		CPlayer.GetSelf().m_currentHP = (int)(ed.hp * CPlayer.GetSelf().m_maxHP.m_totalValue);
		CPlayer.GetSelf().m_rage.SetValue(ed.unique);
	}

	/// <summary>
	/// Inits the broken.
	/// </summary>
	/// <returns>The broken.</returns>
	public List<Transform> InitBroken()
	{
		// Only CBroken objects go into the returned list. NoBoneCreatureBroken objects aren't
		// returned.
		List<Transform> returnVal = new List<Transform>();
		for( int i = 0 ; m_reqMapItemDic.ContainsKey(PointType.PT_Broken) && i < m_reqMapItemDic[PointType.PT_Broken].Count ; ++i )
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_Broken][i];
			GameObject obj = null;
			MonsterData md = new MonsterData(item.m_id , item.m_level );
			obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement , md.m_modelPath, RessStorgeType.RST_Never, false, false);
			obj.name = "Broken_" + md.m_ID + "_" + md.m_quality + "_" + md.m_level;
			// aiType 9 with type 1 becomes a NoBoneCreatureBroken. The exception is a dungeon
			// fight in chapter 1 whose level data is open: there the model is loaded and named but
			// gets no components.
			if(md.m_aiType == 9 && md.m_type == 1)
			{
				if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() != FightType.TYPE_Fuben || GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightChapter() != 1 || !GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_isOpen)
				{
					Transform trans = TortaDorUITools.GetTrans(obj.transform, "MeshRenderer");
					if(trans != null)
					{
						TortaDorTools.GetOrAddComponent<ShaderController>(trans.gameObject);
					}
					TortaDorTools.GetOrAddComponent<AnimMgr>(obj);
					
					NoBoneCreatureBroken cc = TortaDorTools.GetOrAddComponent<NoBoneCreatureBroken>(obj);
					TortaDorTools.GetOrAddComponent<BeautyGrilBrokenAIController>(obj);
					
					cc.Init(md, item.m_pass, item.m_batch);
					
					InitCreture(obj, item, md);
					
					if(md.m_destroyIcon == 1)
					{
						//initExpeditionDoorFlag
						GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateDoorFlag, cc);
					}
				}
			}
			else
			{
				// Every other broken item gets BrokenAIController and CBroken, is placed by
				// InitCreture and is returned.
				TortaDorTools.GetOrAddComponent<AnimMgr>(obj);
				TortaDorTools.GetOrAddComponent<BrokenAIController>(obj);
				CBroken cc = TortaDorTools.GetOrAddComponent<CBroken>(obj);
				cc.Init(md);
				InitCreture(obj, item, md);
				returnVal.Add(obj.transform);
				
				if(md.m_destroyIcon == 1)
				{
					//initExpeditionDoorFlag
					GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateDoorFlag, cc);
				}
			}
		}
		return returnVal;
	}

	/// <summary>
	/// Inits the stone throw.
	/// </summary>
	public void InitStoneThrow()
	{
		// Stone throwers come from their own point type at the map level. They get
		// CStoneThrowCreature and, unlike aiType 8 monsters, send no cut-scene event.
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_StoneThrower) && i < m_reqMapItemDic[PointType.PT_StoneThrower].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_StoneThrower][i];
			GameObject obj = null;
			MonsterData md = new MonsterData(item.m_id , item.m_level );
			obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab , md.m_modelPath, RessStorgeType.RST_Never, false, false);
			obj.name = "StoneThrow_" + md.m_ID + md.m_level;
			CStoneThrowCreature cc = TortaDorTools.GetOrAddComponent<CStoneThrowCreature>(obj);
			TortaDorTools.GetOrAddComponent<AnimMgr>(obj);
			StoneThrowerAIController tST = TortaDorTools.GetOrAddComponent<StoneThrowerAIController>(obj);
			tST.InitStoneThrowerFx();
			cc.Init(md);
			InitCreture(obj, item, md);
		}
	}

	/// <summary>
	/// Inits the cut scene trigger door.
	/// </summary>
	public void InitCutSceneTriggerDoor()
	{
		// Each cut-scene door carries its item's cut-scene batch and is placed with ground
		// snapping.
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_CutSceneDoor) && i < m_reqMapItemDic[PointType.PT_CutSceneDoor].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_CutSceneDoor][i];
			GameObject obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement , "CutSceneDoor", RessStorgeType.RST_Never, false, false);
			CutSceneDoorCtl cc = TortaDorTools.GetOrAddComponent<CutSceneDoorCtl>(obj);
			cc.Init(item.m_cutSceneBatch);
			InitGBPosition(obj, item);
		}
	}
	/// <summary>
	/// Inits the crow.
	/// </summary>
	public void InitCrow()
	{
		// Walks the whole map list rather than the grouped dictionary. Crows stay at the exact map
		// height.
		ReqMap reqmap = LoadingState.m_reqmap;
		for(int i = 0; i < reqmap.m_mapItemList.Count; i++)
		{
			ReqMapItem item = reqmap.m_mapItemList[i];
			if(item.m_pointType == (int)PointType.PT_Crow)
			{
				GameObject obj = null;
				obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement , "npc@wuya", RessStorgeType.RST_Never, false, false);
				obj.name = "crow";
				
				// CCrow goes on the first BoxCollider found on the object or its children. Without
				// one, the crow gets no CCrow.
				BoxCollider boxColl = obj.GetComponentInChildren<BoxCollider>();
				if(boxColl != null)
				{
					TortaDorTools.GetOrAddComponent<CCrow>(boxColl.gameObject);
				}
				
				InitGBPosition(obj, item, false);
			}
		}
	}

	/// <summary>
	/// Inits the door.
	/// </summary>
	public void initDoor()
	{
		// Also walks the whole map list. It reads m_isHaveStropTrigger and m_portalDic, so
		// initStropTriggerBox and InitPortal must run first.
		ReqMap reqmap = LoadingState.m_reqmap;
		int flag = 100;
		GameObject obj = null;
		//find nearest door set as first door start set gate arrow up
		CDoor doorFirst = null;
		for(int i = 0; i < reqmap.m_mapItemList.Count; i++)
		{
			ReqMapItem item = reqmap.m_mapItemList[i];
			if(item.m_pointType == (int)PointType.PT_Door)
			{
				// m_level picks the prefab: 1 BossDoor, 0 Door, 2 DoorRight, 3 Door_guiyu, 4
				// BossDoor_guiyu.
				if(item.m_level == 1)
				{
					obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement , "BossDoor", RessStorgeType.RST_Never, false, false);
					obj.name = "BossDoor";
				}
				else if (item.m_level == 0)
				{
					obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement , "Door", RessStorgeType.RST_Never, false, false);
					obj.name = "Door";
				}
				else if (item.m_level == 2)
				{
					obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement , "DoorRight", RessStorgeType.RST_Never, false, false);
					obj.name = "Door";
				}
				else if (item.m_level == 3)
				{
					obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement , "Door_guiyu", RessStorgeType.RST_Never, false, false);
					obj.name = "Door_ext";
				}
				else if (item.m_level == 4)
				{
					obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement , "BossDoor_guiyu", RessStorgeType.RST_Never, false, false);
					obj.name = "BossDoor_ext";
				}
				// The Cube and Cube2 children get a DoorCollider, and Cube1 gets one only if it
				// exists.
				CDoor cc = TortaDorTools.GetOrAddComponent<CDoor>(obj);
				TortaDorTools.GetOrAddComponent<DoorCollider>(TortaDorUITools.GetTrans(obj.transform, "Cube").gameObject);
				if(TortaDorUITools.GetTrans(obj.transform, "Cube1")!=null)
				{
					TortaDorTools.GetOrAddComponent<DoorCollider>(TortaDorUITools.GetTrans(obj.transform, "Cube1").gameObject);
				}
				TortaDorTools.GetOrAddComponent<DoorCollider>(TortaDorUITools.GetTrans(obj.transform, "Cube2").gameObject);
				
				if(item.m_pass < flag)
				{
					flag = item.m_pass;
					doorFirst = cc;
				}
				
				cc.m_data.batch = item.m_batch;
				cc.m_data.pass = item.m_pass;
				// DoorRight (level 2) is stored as level 0 in the door data.
				cc.m_data.level = (item.m_level == 2 ? 0 :item.m_level);			//0 for gate1 1 for gate4
				if(CheckStropTriggerByPassAndBatch(item.m_pass, item.m_batch))
				{
					cc.m_isHaveStropTrigger = true;
				}
				// True when a level-1 portal sits in the previous pass.
				if(CheckPortal(item.m_pass))
				{
					cc.m_isHasPortal = true;
				}
				// The flag is set when the next pass has an aiType 11 monster and this door's
				// batch is its pass's highest batch. For example, a door at pass 2 batch 3 is
				// flagged when pass 3 has such a monster and 3 is pass 2's maximum batch.
				if(CheckShanZaiDoorByPassAndBatch(item.m_pass + 1) && GameTargetManager.CreateInstance().GetMaxBatch(item.m_pass) == item.m_batch )
				{
					cc.m_isHaveShanZaiDoorInNextPass = true;
				}
				// Registered with GameTargetManager, then placed with ground snapping.
				GameTargetManager.CreateInstance().AddDoor(cc);
				InitGBPosition(obj, item);
			}
		}
		//控制镖师大门箭头显示
		if (GameState.GetGameType() == GameType.TYPE_Convoy && doorFirst != null)
		{
			doorFirst.m_isFristDoor = true;
		}
	}
	/// <summary>
	/// Check the  door  have a portal in the next pass level
	/// return door not this pass 
	/// </summary>
	/// <returns><c>true</c>, if shan zai door by pass and batch was checked, <c>false</c> otherwise.</returns>
	/// <param name="pass">Pass.</param>
	/// <param name="batch">Batch.</param>
	public bool CheckShanZaiDoorByPassAndBatch(int pass, int batch)
	{
		// Builds MonsterData for each monster item at that pass and batch until one has aiType 11.
		ReqMap reqmap = LoadingState.m_reqmap;
		for(int i=0;i < reqmap.m_mapItemList.Count;i++)
		{
			ReqMapItem item = reqmap.m_mapItemList[i];
			if (item.m_pointType == (int)PointType.PT_Monster && item.m_pass == pass && item.m_batch == batch)
			{
				MonsterData md = new MonsterData(item.m_id , item.m_level , item );
				if(md.m_aiType == 11)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	
	/// <summary>
	///  check the pass have shanzai door
	/// </summary>
	/// <returns><c>true</c>, if shan zai door by pass and batch was checked, <c>false</c> otherwise.</returns>
	/// <param name="pass">Pass.</param>
	public bool CheckShanZaiDoorByPassAndBatch(int pass)
	{
		// The same scan as the two-argument overload, but any batch of the pass matches. initDoor
		// uses this one.
		ReqMap reqmap = LoadingState.m_reqmap;
		for(int i=0;i < reqmap.m_mapItemList.Count;i++)
		{
			ReqMapItem item = reqmap.m_mapItemList[i];
			if (item.m_pointType == (int)PointType.PT_Monster && item.m_pass == pass )
			{
				MonsterData md = new MonsterData(item.m_id , item.m_level , item );
				if(md.m_aiType == 11)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	
	/// <summary>
	/// Inits the cut scene player.
	/// </summary>
	/// <param name="pass">Pass.</param>
	public void InitCutScenePlayer(int pass = 0)
	{
		// Only items of the given pass, 0 by default, are built.
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_PlayerCutScene) && i < m_reqMapItemDic[PointType.PT_PlayerCutScene].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_PlayerCutScene][i];
			GameObject obj = null;
			
			if(item.m_pass == pass)
			{
				MonsterData md = new MonsterData(item.m_id , item.m_level );
				string modelPath = "";
				// The _cutscene suffix is added once: hero_a becomes hero_a_cutscene, while a path
				// already containing it is used as is.
				if(!md.m_modelPath.Contains("_cutscene"))
				{
					modelPath = md.m_modelPath + "_cutscene";
				}
				else
				{
					modelPath = md.m_modelPath;
				}
				obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab , modelPath, RessStorgeType.RST_Never, false, false);
				obj.name = "CutSceneCreature_" + md.m_ID;
				CCutSceneCreature cc = TortaDorTools.GetOrAddComponent<CCutSceneCreature>(obj);
				TortaDorTools.GetOrAddComponent<AnimMgr>(obj);
				TortaDorTools.GetOrAddComponent<PlayerCutSceneAIController>(obj);
				cc.Init(md);
				InitCreture(obj, item, md);
				
				// Cut-scene batches 7 to 13 are announced under their own number. Other batches
				// send no event.
				switch(item.m_cutSceneBatch)
				{
					case 7:
						m_eventSys.AddEventNow(EEventType.CutSceneTargetTransrom, 7, obj);
						break;
					case 8:
						m_eventSys.AddEventNow(EEventType.CutSceneTargetTransrom, 8, obj);
						break;
					case 12:
						m_eventSys.AddEventNow(EEventType.CutSceneTargetTransrom, 12, obj);
						break;
					case 10:
						m_eventSys.AddEventNow(EEventType.CutSceneTargetTransrom, 10, obj);
						break;
					case 11:
						m_eventSys.AddEventNow(EEventType.CutSceneTargetTransrom, 11, obj);
						break;
					case 9:
						m_eventSys.AddEventNow(EEventType.CutSceneTargetTransrom, 9, obj);
						break;
					case 13:
						m_eventSys.AddEventNow(EEventType.CutSceneTargetTransrom, 13, obj);
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// Inits the cut scene monster.
	/// </summary>
	public void InitCutSceneMonster()
	{
		// Difficulty comes from the dungeon selection. Only monster items of the current pass and
		// batch are spawned, each named with its index in the monster group.
		int diff = GameRoot.GetGameSystem<CFuBenSys>().getSelectDiffcult();
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_Monster) && i < m_reqMapItemDic[PointType.PT_Monster].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_Monster][i];
			if(GameState.instance.m_state.batch == item.m_batch && GameState.instance.m_state.pass == item.m_pass)
			{
				MonsterData md = new MonsterData(item.m_id , item.m_level , item , diff);
				InitMonsterCommom(md, item, false, i);
			}
		}
	}

	/// <summary>
	/// Inits the monster.
	/// </summary>
	public void InitMonster()
	{
		// Spawns the current wave: monsters, traps, NPC fighters and player monsters whose pass
		// and batch match the game state.
		int diff = GameRoot.GetGameSystem<CFuBenSys>().getSelectDiffcult();
		ReqMap reqmap = LoadingState.m_reqmap;
		for(int i = 0; i < reqmap.m_mapItemList.Count; i++)
		{
			ReqMapItem item = reqmap.m_mapItemList[i];
			if(GameState.instance.m_state.batch == item.m_batch && GameState.instance.m_state.pass == item.m_pass)
			{
				if (item.m_pointType == (int)PointType.PT_Monster || item.m_pointType == (int)PointType.PT_Trap)
				{

					MonsterData md = null;
					
					// Expedition replaces boss-quality (5 and above) monsters with an id from the
					// expedition system. When no id is found, the item is logged and skipped,
					// which also skips the InitHideMonster call for it.
					if(GameState.GetGameType() == GameType.TYPE_Expedition)
					{
						int mid = item.m_id;
						ExpeditionSys es = ExpeditionSys.Instance;
						int offset = es.GetMonsterLevelOff();
						ResMonster _monster = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResMonsterList>(item.m_id) as ResMonster;
						if(ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.Normal)
						{
							if(_monster.quality >= 5)
							{
								int _id = es.GetBossID(GameState.instance.m_state.batch,GameState.instance.m_state.pass);
								if(_id ==0)
								{
									CDebug.LogError("get expedition boss id error");
									continue;
								}
								else
									mid = _id;
							}
						}
						else if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.XiuLuo || ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.DiYu)
						{
							// In XiuLuo and DiYu maps with an opponent, the opponent's card
							// monster id is tried first and the boss id second.
							ExpeditionOpponent eo = es.GetOpponent();
							if(eo == null)
							{
								if(_monster.quality >= 5)
								{
									int _id = es.GetBossID(GameState.instance.m_state.batch,GameState.instance.m_state.pass);
									if(_id ==0)
									{
										CDebug.LogError("get expedition boss id error");
										continue;
									}
									else
										mid = _id;
								}
							}
							else		//in expedition
							{
								if(_monster.quality >= 5)
								{
									int _id = es.GetOppentCardMonster();
									if(_id !=0)
										mid = _id;
									else
									{
										_id = es.GetBossID(GameState.instance.m_state.batch, GameState.instance.m_state.pass);
										if(_id !=0)
											mid = _id;
										else
										{
											CDebug.LogError("get expedition boss id error");
											continue;
										}
									}
								}
							}
						}

						
						// Level is the account level minus the offset plus a configured bonus,
						// capped at a configured maximum. Account 50, offset 5 and bonus 2 give
						// 47, which stays 47 unless the cap is lower.
						int lvl = CAccMgr.Instance.Level - offset + (int)ConstantsData.GetValue(EnumConstants.EC_ExpedtionMonsetLv);
						int maxLvl = (int)ConstantsData.GetValue(80063);
						lvl = lvl > maxLvl ? maxLvl : lvl; 
						md = new MonsterData(mid, lvl, item, (int)ConstantsData.GetValue(EnumConstants.EC_ExpedtionMonsterDiff));
						
						
						// Max HP is scaled by a configured base minus the level gap times a
						// configured step; a gap of 3 gives base - 3 * step. Current HP is then
						// set to the full scaled value.
						md.m_maxHP.m_totalValue *= (ConstantsData.GetValue(800601) - 1.0f * (CAccMgr.Instance.Level - lvl) * ConstantsData.GetValue(800600) );
						md.m_currentHP = (long)md.m_maxHP.m_totalValue;
					}
					else if(GameState.GetGameType() == GameType.TYPE_Snatch)
					{
						// Ids 19006 to 19008 inclusive stand for the enemy's ranked roles. If the
						// enemy has no role for the id, the item is skipped. Otherwise a monster
						// is built from the role's rob card at the enemy's level and given its
						// attributes.
						if (item.m_id < 19006 || item.m_id > 19008)
						{
							md = new MonsterData(item.m_id , item.m_level , item , diff);
						}else
						{
							tortador.CardInfo_one rankRole = SnatchSys.Instance.GetEnemyRankNRole(item.m_id);
							if(rankRole == null)
							{
								continue;
							}

							CCardSys.CCard rankCard = CCardSys.Instance.GetEnemyCard(rankRole.id);
							SnatchPlayerInfo curPlayer = SnatchSys.Instance.CurEnemy;
							md = new MonsterData(rankCard.m_robId , curPlayer.record.level , item , 1);
							SnatchSys.Instance.InitMonsterAttribute(md, rankRole, rankCard.m_robId,curPlayer.record.level   );
						}
					}
					else if(GameState.GetGameType() == GameType.TYPE_WorldBoss)
					{
						md = new MonsterData(item.m_id, WorldBossSys.Instance.GetWorldBossLv(), item);
					}
					else if(GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
					{
						md = new MonsterData(item.m_id,CGuildWarSys.Instance.GetAttackCityBossLv(), item, CGuildWarSys.Instance.GetAttackCityBossDiffcult());
					}
					else if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
					{
						md = new MonsterData(item.m_id, 1, item);
					}
					else if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
					{
						CFuBenSys.CFuBenLevel lelevd = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
						// Dungeon fights take the monster level from the current level data and
						// use the selected difficulty.
						md = new MonsterData(item.m_id, lelevd.m_monsterLevel, item , diff);
						
					}
					else if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
					{
						GuildSys.CGuildFuBenLevel lelevd = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
						md = new MonsterData(item.m_id, lelevd.m_monsterLevel, item , 1);				//param difficulty 1
						// Only boss-quality monsters take the guild level's max and remaining HP.
						if(md.m_quality >= Constants.BOSS_MIN_QUALITY)
						{
							md.m_maxHP.m_totalValue = lelevd.m_BossHP;				//set before get hp
							md.m_currentHP = lelevd.m_BossRemainHP;
						}
					}
					else if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Exp || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Money || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Equip)
					{
						CMoneyActivitySys.CMoneyActivityItem data = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
						md = new MonsterData(item.m_id, data.m_monsterLevel, item, data.m_difficulty);
					}else if(GameState.GetGameType() == GameType.TYPE_Tower)		//new
					{

						// Tower swaps the id. Monsters are chosen by the original's quality, which
						// also yields an HP factor, and traps by a trap id. An id of 0 skips the
						// item.
						ResMonster re = ResourceSys.Instance.GetEntry<ResMonsterList>(item.m_id) as ResMonster;
						ResMosterModelID temp = new ResMosterModelID();
						int id = 0;
						float hpPer = 0;
						if(item.m_pointType == (int)PointType.PT_Monster)
							id = TowerSys.Instance.GetMonsterID(re.quality, ref temp,ref hpPer);
						else if(item.m_pointType == (int)PointType.PT_Trap)
							id = TowerSys.Instance.GetTrapID(ref temp);
						if(id == 0)
						{
							continue;
						}
						md = new MonsterData(id , temp.level , item , temp.mainlandDifficulty);
						if(item.m_pointType == (int)PointType.PT_Monster)
						{
							// Only monsters get their HP scaled; factor 0.8 on 10000 gives 8000.
							md.m_maxHP.m_totalValue *= hpPer;
							md.m_currentHP = (long)md.m_maxHP.m_totalValue;
						}
					}
					else
					{
						md = new MonsterData(item.m_id, item.m_level, item , 1);				//param difficulty 1
					}
					// aiType 10 and 13 are built by the tombstone and city door methods and never
					// here.
					if(md.m_aiType == 10 || md.m_aiType == 13) continue;
					// In guild kill boss mode, once any boss is registered, reaching another
					// boss-quality monster ends the whole method. Later items, and their hide
					// monsters, are then not processed.
					if(md.m_quality >= Constants.BOSS_MIN_QUALITY && GameTargetManager.CreateInstance().GetBoss().Count > 0 && GameState.GetGameType() == GameType.TYPE_GuildKillBoss)
					{
						return;
					}

					InitMonsterCommom(md, item, false, i);
				}
				else if(item.m_pointType == (int)PointType.PT_NPC_Fight || item.m_pointType == (int)PointType.PT_PlayerMonster)
				{
					// NPC fighters and player monsters are built from opponent data instead of
					// monster data.
					InitPlayerMonster(item);
				}
			}
			// Runs for every item, even outside the current wave. InitHideMonster does its own
			// type and wave check.
			InitHideMonster(item);
		}
	}

	/// <summary>
	/// Inits the monster.
	/// </summary>
	/// <param name="pass">Pass.</param>
	/// <param name="batch">Batch.</param>
	public void InitMonster(int pass , int batch)
	{
		// Spawns monsters and traps of the given pass and batch with the selected difficulty.
		// There is no expedition, tower or other mode handling, no aiType filter, and no hide or
		// player monsters.
		ReqMap reqmap = LoadingState.m_reqmap;
		int diff = GameRoot.GetGameSystem<CFuBenSys>().getSelectDiffcult();
		for(int i = 0; i < reqmap.m_mapItemList.Count; i++)
		{
			ReqMapItem item = reqmap.m_mapItemList[i];
			if(batch == item.m_batch && pass == item.m_pass)
			{
				if (item.m_pointType == (int)PointType.PT_Monster || item.m_pointType == (int)PointType.PT_Trap)
				{
					MonsterData md = null;
					if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
					{
						GuildSys.CGuildFuBenLevel lelevd = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
						md = new MonsterData(item.m_id, lelevd.m_monsterLevel, item , diff);
					}
					else
					{
							md = new MonsterData(item.m_id, item.m_level, item , diff);
					}

					InitMonsterCommom(md, item, false, i);
				}
			}
		}
	}
	
	/// <summary>
	/// Inits the npc.
	/// </summary>
	public void initNPC()
	{
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_NPC) && i < m_reqMapItemDic[PointType.PT_NPC].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.PT_NPC][i];
			
			GameObject obj = null;
			
			MonsterData md;
			// NPC level comes from the dungeon level in dungeon fights and from the map item
			// otherwise. Difficulty is always the dungeon selection.
			if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
			{
				CFuBenSys.CFuBenLevel lelevd = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
				md = new MonsterData(item.m_id, lelevd.m_monsterLevel, item , GameRoot.GetGameSystem<CFuBenSys>().m_selectDiffcult);
			}
			else
			{
				md = new MonsterData(item.m_id, item.m_level, item , GameRoot.GetGameSystem<CFuBenSys>().m_selectDiffcult);
			}
			
			md.SetNpcFlag(true);
			
			obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab , md.m_modelPath, RessStorgeType.RST_Never, false, false);
			NGUITools.SetLayer(obj, 8);
			obj.SetActive(true);
			obj.name = "NPC_" + md.m_ID + "_" + md.m_quality + "_" + md.m_level + "_" + i;

			// In both BeautyGirl modes the first NPC item becomes the BeautyGirl with an attached
			// effect, and the method returns, so later NPC items are not built.
			if(GameState.GetGameType() == GameType.TYPE_BeautyGirl1 || GameState.GetGameType() == GameType.TYPE_BeautyGirl2)
			{
				InitGBPosition(obj, item);
				obj.name = "BeautyGirl";

				TortaDorTools.GetOrAddComponent<AnimMgr>(obj);
				obj.tag = "NPC";
				GameObject effObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement , "fx_fengying_diaochang", RessStorgeType.RST_Never, false, false);
				effObj.transform.parent = obj.transform;
				effObj.transform.localScale = Vector3.one;
				effObj.transform.localPosition = Vector3.zero;
				return;
			}
			else
			{
				CNpcPeople cc = TortaDorTools.GetOrAddComponent<CNpcPeople>(obj);
				//add
				TortaDorTools.GetOrAddComponent<AnimMgr>(obj);
				Transform trans = TortaDorUITools.GetTrans(obj.transform, "MeshRenderer");
				TortaDorTools.GetOrAddComponent<ShaderController>(trans.gameObject);
				TortaDorTools.GetOrAddComponent<NpcAIController>(obj);
				
				Transform tWeaponTrans = TortaDorUITools.GetTrans(obj.transform, "Bon_Weapon");
				if(tWeaponTrans != null)
				{
					BoxCollider boxColl = TortaDorTools.GetComponent<BoxCollider>(tWeaponTrans.gameObject);
					if (boxColl != null) {
						TortaDorTools.GetOrAddComponent<AttackItemCtrl>(tWeaponTrans.gameObject);
						TortaDorTools.GetOrAddComponent<AttackCollision>(tWeaponTrans.gameObject);
					}
				}
				
				// Placed without monster data, so the map scale is used without a model scale.
				InitCreture(obj, item, null);

				//camere follow
				GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, "CameraAnimatorMgr", RessStorgeType.RST_Never, false, false);
				NPCMoveCameraEvent moveCam = go.AddComponent<NPCMoveCameraEvent>();
				moveCam.Init(obj.transform);

				cc.Init(md);
				obj.tag = "NPC";
			}
		}
	}

	/// <summary>
	/// Inits the hide monster.
	/// </summary>
	/// <param name="reqMapItem">Req map item.</param>
	public void InitHideMonster(ReqMapItem reqMapItem)
	{
		// Only surprise box items of the current pass and batch qualify. Every hide list entry of
		// that pass and batch with a nonzero id spawns at this item, with a hidden name and index
		// 0.
		if(reqMapItem.m_pointType == (int)PointType.PT_SuprisedBoxMonster && GameState.instance.m_state.batch == reqMapItem.m_batch && GameState.instance.m_state.pass == reqMapItem.m_pass)
		{
			List<HideMonster> hideList = GameRoot.GetGameSystem<CFightInfoSys>().getHideMonsterList();
			for(int i = 0; i < hideList.Count; i++)
			{
				if(hideList[i].pass == GameState.instance.m_state.pass && hideList[i].batch == GameState.instance.m_state.batch && hideList[i].id != 0)
				{

					MonsterData md;
					if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
					{
						CFuBenSys.CFuBenLevel lelevd = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
						md = new MonsterData(hideList[i].id, lelevd.m_monsterLevel, reqMapItem , GameRoot.GetGameSystem<CFuBenSys>().m_selectDiffcult);
					}
					else
					{
						md = new MonsterData(hideList[i].id, reqMapItem.m_level, reqMapItem, GameRoot.GetGameSystem<CFuBenSys>().m_selectDiffcult);
					}
					InitMonsterCommom(md, reqMapItem, true, 0);
				}
			}
		}
	}
	/// <summary>
	/// Inits the player monster.
	/// </summary>
	/// <param name="rmi">Rmi.</param>
	public void InitPlayerMonster(ReqMapItem rmi)
	{
		GameObject obj = null;
		// The prefab comes from the opponent's avatar in expedition, snatch or YunBiao. The mode's
		// own system sets it up before it is tagged, activated and placed.
		if(GameState.GetGameType() == GameType.TYPE_Expedition)
		{
			ExpeditionSys es = ExpeditionSys.Instance;
			ExpeditionOpponent op = es.GetOpponent();
			// Expedition without an opponent logs an error and returns without spawning.
			if(NullUtil.IsNull(op))
			{
				CDebug.LogError("no opponent");
				return;
			}
			ResAvatar res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(op.basicInfo.avtar) as ResAvatar;
			obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero , res.prefeb , RessStorgeType.RST_Never, false, false);
			es.InitBoss(obj.transform , rmi.m_id);
			// Expedition objects are named after the opponent's role id.
			obj.name = op.basicInfo.rid.ToString();
		}
		else if(GameState.GetGameType() == GameType.TYPE_Snatch)
		{
			ResAvatar res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(SnatchSys.Instance.CurEnemy.record.avatar) as ResAvatar;
			//->avatar
			obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero , res.prefeb, RessStorgeType.RST_Never, false, false);
			SnatchSys.Instance.InitPlayerMonster(obj.transform);
		}else if(GameState.GetGameType() == GameType.TYPE_YunBiao)
		{
			ResAvatar res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(YunBiaoSys.Instance.EnemyAvatar) as ResAvatar;
			//->avatar
			obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero , res.prefeb, RessStorgeType.RST_Never, false, false);
			YunBiaoSys.Instance.InitPlayerMonster(obj.transform);
		}

		obj.tag = "Enemy";
		obj.SetActive(true);
		// Placed through InitCreture without monster data.
		InitCreture(obj, rmi, null);
	}

	/// <summary>
	/// Inits the player monster head data.
	/// </summary>
	/// <returns>The player monster head data.</returns>
	/// <param name="creature">Creature.</param>
	/// <param name="basic">Basic.</param>
	/// <param name="detailInfo">Detail info.</param>
	public CFightInfoSys.CEnemyMonsterData InitPlayerMonsterHeadData(Creature creature, tortador.Opponent basic, tortador.DetailInfo detailInfo, bool addEvent = true)
	{
		CFightInfoSys.CEnemyMonsterData temp = new CFightInfoSys.CEnemyMonsterData();
		temp.m_nameTrans = null;
		temp.m_creature = creature;
		temp.m_name = basic.name;
		temp.m_guildName = basic.guildName;
		// The VIP level is shown only for a positive role id, and is 0 otherwise.
		temp.m_VIPLevel = (basic.rid > 0 ? basic.vip : 0);
		if(detailInfo.titleInfo != null)
		{
			temp.m_titleID = detailInfo.titleInfo.current;
			temp.m_hideTitle = detailInfo.titleInfo.hide == 1;
		}
		// Passing addEvent false builds the data without posting it.
		if(addEvent)
		{
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AddPlayerMonsterHeadData, temp);
		}
		return temp;
	}
	
	/// <summary>
	/// Inits the player monster wean pon ctrl.
	/// </summary>
	/// <param name="gb">Gb.</param>
	/// <param name="detailInfo">Detail info.</param>
	/// <param name="sex">Sex.</param>
	public void InitPlayerMonsterWeanponCtrl(GameObject gb, tortador.DetailInfo detailInfo, int sex)
	{
		// Sets up another player's look: wings, clothes hole level and clothes id, rune effect,
		// sex and main weapon. Init runs only after all of these are set.
		ChangeControllerMgr mChangeMgr = TortaDorTools.GetOrAddComponent<ChangeControllerMgr>(gb);
		mChangeMgr.m_isSelf = false;
		mChangeMgr.m_wingAdv = detailInfo.wing.curr_lev;
		mChangeMgr.m_wingLev = detailInfo.wing.lev;
		mChangeMgr.m_wingHide = detailInfo.wing.hide;
		mChangeMgr.m_clothesHoleLevel = detailInfo.avatar.pos_lev;
		mChangeMgr.m_elseClothesId = detailInfo.avatar.id;
        mChangeMgr.m_fuwenDragFxName = CFuWenSys.CheckDragBuffFxName(detailInfo);

        mChangeMgr.RoleSex = sex;
		EquipData weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, detailInfo);
		//apply weapon avatar
		Dictionary<int, int> dicWeapon = WeaponAvatarSys.Instance.GetWearDicDetailInfo(detailInfo);
		// If the player wears a weapon avatar for the weapon's set, that avatar id is put on the
		// weapon.
		if (weapon.m_tableData != null && dicWeapon.ContainsKey(weapon.m_tableData.set))
		{
			weapon.m_UseWeaponAvatarID = dicWeapon[weapon.m_tableData.set];
		}

		mChangeMgr.m_weapon = weapon;
		mChangeMgr.Init();
	}
	
	/// <summary>
	/// Inits the player monster buff.
	/// </summary>
	/// <param name="trans">Trans.</param>
	/// <param name="detailInfo">Detail info.</param>
	/// <param name="rid">Rid.</param>
	/// <param name="name">Name.</param>
	public void InitPlayerMonsterBuff(Transform trans, tortador.DetailInfo detailInfo, long rid, string name)
	{
		// Adds every buff source in the detail info to the creature on trans. The sources are the
		// equipment suit, equipment slots 1 to 10, wings and clothes holes, card stars, wake-up
		// and burn soul, phalanx, pet, horse, titles and magic weapon, followed by the resurrect
		// buff.
		Creature cc = trans.GetComponent<Creature>();
		zenrelin.ResEquipSuitBuff data = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(detailInfo);

		// The suit buff is applied only when the suit entry has an ID.
		if (data.ID != null)
		{
			CBuffSys.Instance.AddBuffToBuffSys(data.addbuff, cc, BuffCauseType.None, 0);
			List<int> suitBuffIdList = new List<int>();
			suitBuffIdList.Add(data.addbuff);
		}
		//add equip buff
		for(int i = 1; i <= 10; i++)
		{
			// Equip positions 1 through 10 are read by casting the index to EquipPos. Empty slots
			// and items without a buff are skipped.
			EquipData eq = EquipSys.GetEquipFromDetailInfo((EquipPos)i, detailInfo);
			if(eq != null && eq.m_tableData != null && eq.m_tableData.buff != null)
			{
				CBuffSys.Instance.AddBuffToBuffSys(eq.m_tableData.buff, cc, BuffCauseType.None, 0);
			}
		}
		
		//add wing buff & clothes hole buff
		List<int> buffIDList = CClothesSys.Instance.GetWingAndClothesAddBuffID(detailInfo);
		if(buffIDList != null)
		{
			CBuffSys.Instance.AddBuffToBuffSys(buffIDList, cc, BuffCauseType.None, 0);
		}
		
		
		//cards add levelUP buff
		List<tortador.CardInfo_one> cards = detailInfo.cards;
		// Each card adds the buffs of its star skills for every star from 1 to star_level;
		// star_level 3 looks up stars 1, 2 and 3.
		foreach(CardInfo_one item in cards)
		{
			for(int i2=1; i2 <= item.star_level; i2++)
			{
				CardStar starUp = (CardStar)ResourceSys.Instance.GetEntry<ResCardStarUpList>(new CardStarID(item.id, i2) );
				if(starUp != null)
				{
					for(int x = 0; x < starUp.skill.Count; x++)
					{
						CardSkill re = CCardSys.Instance.GetResCardSkill(starUp.skill[x]);
						CBuffSys.Instance.AddBuffToBuffSys(re.buff, cc,BuffCauseType.None , 0);
					}
				}
			}
			
			
			//crad wakeUp buff
			List<int> wakeUPRe = CCardSys.Instance.GetOtherCardWakeUPSkillList(item.id, item.jiang_type);
			foreach(int skillID in wakeUPRe)
			{
				CardSkill re2 = CCardSys.Instance.GetResCardSkill(skillID);
				//buff
				CBuffSys.Instance.AddBuffToBuffSys(re2.buff, cc,BuffCauseType.None , 0);
			}
			
			//card burnSoul buff
			//soul_level	soul_type soul_adv
			List<int> burnRe = new List<int>();
			// Burn soul skills use soul_adv at soul level 10, soul_adv - 1 when soul_adv is above
			// 1, and none otherwise. For example, soul_level 7 with soul_adv 3 uses 2.
			if(item.soul_level == 10)
			{
				burnRe = CCardSys.Instance.BaseGetCardBurnSoulSkillList(item.id, item.soul_type, item.soul_adv );
			}
			else if(item.soul_adv > 1)				//已经寄存未突破
			{
				burnRe = CCardSys.Instance.BaseGetCardBurnSoulSkillList(item.id, item.soul_type, item.soul_adv - 1);	//需要突破
			}
			foreach(int skillID in burnRe)
			{
				CardSkill re2 = CCardSys.Instance.GetResCardSkill(skillID);
				//buff
				CBuffSys.Instance.AddBuffToBuffSys(re2.buff, cc,BuffCauseType.None , 0);
			}
		}
		
		
		
		//add phalanx buff
		{
			List<int> ls = new List<int>();
			PhalanxSys.Instance.GetBuffs(detailInfo, ref ls);
			if (ls != null)
			{
				CBuffSys.Instance.AddBuffToBuffSys(ls, cc, BuffCauseType.None, 0);
			}
		}
		
		//add pet buff - pet& compenion
		{
			//pet
			if ( FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet) )
			{
				// Pet and horse buffs are added only when those features are switched on. A horse
				// skill id of -1 means there is no horse buff.
				List<int> re = MountSys.Instance.GetOtherPetSkills(cc , detailInfo.pet , rid, name);
				CBuffSys.Instance.BuffPetInit(cc , re);
			}
			
			//addhorsebuff
			{
				if(FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Ride))
				{
					int useHorseBuffID = -1;
					//have and show
					useHorseBuffID = MountSys.Instance.GetOtherHorseSkillID(detailInfo.horses);
					if(useHorseBuffID != -1)
					{
						CBuffSys.Instance.BuffRideInit(cc , useHorseBuffID);
					}
				}
			}
			//TitleBuff
			{
				List<int> temp = CPlayerTitleSys.GetTitleBufListOther(detailInfo);
				CBuffSys.Instance.AddBuffToBuffSys(temp, cc, BuffCauseType.None, 0);
			}
			
			//fabao
			{

				// Magic weapon buffs need fabao data holding at least one weapon. The weapon
				// picked by ChooseUseMagicWeapon is then found by ID.
				if(detailInfo.fabao != null)
				{
					if (detailInfo.fabao.fabaos.Count > 0)			//active
					{
						LuaSystemRoot sys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
						tortador.FabaoInfo useFabao = null;
						int id = ChooseUseMagicWeapon(detailInfo);
						for(int x = 0; x < detailInfo.fabao.fabaos.Count; x++)
						{
							//显示使用
							if(id == detailInfo.fabao.fabaos[x].ID)
							{
								useFabao = detailInfo.fabao.fabaos[x];
							}
						}
						if(useFabao != null)
						{
							List<int> temp = new List<int>();
							for(int i = 0; i < useFabao.equips.Count; i++)
							{
								temp.Add(useFabao.equips[i].ID);
							}
							// The Lua table maps the string keys 1 to Count to numbers held as
							// doubles, each cast to an int buff id. Keys 1 and 2 give two buff
							// ids, in that order.
							Hashtable mwData = sys.GetLuaTableData("GetTargetMagicWeaponBuffList" ,useFabao.ID, useFabao.level, temp);		//k i v buuffid
							List<int> k = new List<int>();
							for(int i = 1; i <= mwData.Count; i++)
							{
								k.Add((int)(double)mwData[i.ToString()]);
							}
							
							CBuffSys.Instance.BuffMagicWeaponInit(cc, k);
						}
					}
				}
																		
			}
			//squads
			if(cc != null)	
				cc.InitResurrectBuff();			//龙魂祝福
		}
	}
	
	/// <summary>
	/// Chooses the use magic weapon.
	/// </summary>
	/// <returns>The use magic weapon.</returns>
	/// <param name="data">Data.</param>
	public static int ChooseUseMagicWeapon(tortador.DetailInfo data)
	{
		// Starts from the dressed weapon. If the Lua system exists and a sys_info entry matches
		// its current system id with a nonzero fabao_id, that id is used instead; with several
		// matches the last one wins.
		int id = data.fabao.cur_dress;
		LuaSystemRoot sys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
		if(sys != null)
		{
			int curSysId = sys.GetLuaIntData("GetCurUseSysID");		//0 do not use 1 shanhe 2 tianxiaid
			if(data.fabao.sys_info != null)
			{
				for(int i = 0; i<data.fabao.sys_info.Count; i++)
				{
					tortador.FabaoSysFollows item = data.fabao.sys_info[i];
					if(curSysId == item.sys_id)
					{
						if(item.fabao_id != 0)			//options have no fab
						{
							id = item.fabao_id;
						}
					}
				}
			}
		}
		return id;
	}
	
	/// <summary>
	/// Inits the RTPVP safe area door.
	/// </summary>
	public void InitRTPVPSafeAreaDoor()
	{
		// Each safe area door item gets a door placed with ground snapping, with CSafeAreaDoor on
		// its child named collider.
		if (m_reqMapItemDic.ContainsKey(PointType.PT_RTPVPSafeAreaDoor))
		{
			for(int i = 0; i < m_reqMapItemDic[PointType.PT_RTPVPSafeAreaDoor].Count; i++)
			{
				GameObject obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement , "RTPVP_DOOR", RessStorgeType.RST_Never, false, false);
				InitGBPosition(obj, m_reqMapItemDic[PointType.PT_RTPVPSafeAreaDoor][i]);
				TortaDorTools.GetOrAddComponent<CSafeAreaDoor>(TortaDorUITools.GetTrans(obj.transform, "collider").gameObject);
			}
		}
	}
	
	/// <summary>
	/// The local player object, rebuilt by InitPlayerByMapItem, which destroys the old one first.
	/// </summary>
	private GameObject m_playerGB = null;
	/// <summary>
	/// Inits the player.
	/// </summary>
	/// <returns>The player.</returns>
	public CPlayer initPlayer()
	{
		// The current game decides which map item is the player's spawn point. Without one, no
		// player is built and null is returned.
		ReqMapItem item = GameState.instance.m_currentGame.GetPlayerMapItem(m_reqMapItemDic);
		if (item != null)
		{
			return InitPlayerByMapItem(item);
		}
		return null;
	}

	/// <summary>
	/// Inits the pve team doors and portals.
	/// </summary>
	public void InitPveTeamDoor()
	{
		// The door model comes from the PVE entry for the map's difficulty. A map entry with ID 0
		// becomes a wait door and any other ID a portal. Only in PVE team mode are they handed to
		// the running map, with portals keyed by map ID.
		for(int i = 0; m_reqMapItemDic.ContainsKey(PointType.RT_PveTeamDoor) && i < m_reqMapItemDic[PointType.RT_PveTeamDoor].Count; i++)
		{
			ReqMapItem item = m_reqMapItemDic[PointType.RT_PveTeamDoor][i];
			ResPveTeamMap mapRes = ResourceSys.Instance.GetEntry<ResPveTeamMapList>(item.m_id) as ResPveTeamMap;
			ResPve pveRes = ResourceSys.Instance.GetEntry<ResPveList>(mapRes.difficulty) as ResPve;
			GameObject obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement , pveRes.doormodel, RessStorgeType.RST_Never, false, false);
			InitGBPosition(obj, item);
			if(mapRes.ID == 0)
			{
				CPveTeamWaitDoor waitDoor = TortaDorTools.GetOrAddComponent<CPveTeamWaitDoor>(obj.GetComponentInChildren<Collider>(true).gameObject);
				if(GameState.GetGameType() == GameType.TYPE_PveTeam)
				{
					CPveTeamRuningMap.Instance.AddChangMapPortal(waitDoor);
				}
			}
			else
			{
				CPortal portal = TortaDorTools.GetOrAddComponent<CPortal>(obj.GetComponentInChildren<Collider>(true).gameObject);
				portal.Init(item.m_portalData, 1.0f, item.m_pass, item.m_level);
				if(GameState.GetGameType() == GameType.TYPE_PveTeam)
				{
					CPveTeamRuningMap.Instance.AddPortal(mapRes.ID, portal);
				}
			}
		}
	}

	/// <summary>
	/// Inits the player by map item.
	/// </summary>
	/// <returns>The player by map item.</returns>
	/// <param name="reqMapItem">Req map item.</param>
	private CPlayer InitPlayerByMapItem(ReqMapItem reqMapItem)
	{
		// The previous player object is destroyed immediately, so the new one is the only object
		// named Player.
		if( m_playerGB != null )
		{
			GameObject.DestroyImmediate( m_playerGB );
			m_playerGB = null;
		}
		
		string name = GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName();
		// Cut scenes use a fixed model and never-cache storage. Other modes use the current
		// clothes model with the cache type ResourceMgr reports.
		if (GameState.GetGameType() == GameType.TYPE_CutScene)
			name = "whitebrother_mo_01";

		if (GameState.GetGameType() == GameType.TYPE_CutScene)
			m_playerGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero , name, RessStorgeType.RST_Never, false, false);
		else m_playerGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero , name, ResourceMgr.GetCacheStoreType(), false, false);
		
		m_playerGB.name = "Player";


		Transform trans = TortaDorUITools.GetTrans(m_playerGB.transform, "MeshRenderer");
		TortaDorTools.GetOrAddComponent<ShaderController>(trans.gameObject);
		TortaDorTools.GetOrAddComponent<AnimMgr>(m_playerGB);

		TortaDorTools.GetOrAddComponent<PlayerController>(m_playerGB);
		// CPlayer is initialised and handed to auto attack before InitCreture registers and places
		// it as PT_Player.
		CPlayer pt = TortaDorTools.GetOrAddComponent<CPlayer>(m_playerGB);
		pt.Init(true);
		AutoAttackSys.instance.ReInit(pt);
			
		InitCreture(m_playerGB, reqMapItem, null, PointType.PT_Player);
		
		ChangeControllerMgr mChangeMgr = TortaDorTools.GetOrAddComponent<ChangeControllerMgr>(m_playerGB);
		// The clothes manager gets the account's sex before Init.
		mChangeMgr.RoleSex = CAccMgr.Instance.Sex;
		mChangeMgr.Init();

		
		//camera
		GameObject go1 = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero , "CameraAnimatorMgr", RessStorgeType.RST_Never, false, false);
		MoveCameraEvent moveCam = go1.AddComponent<MoveCameraEvent>();
		moveCam.Init(m_playerGB.transform);

		// Guild dungeons and guild war attack city turn on the guild inspire for the player.
		if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
		{
			//register for event to add more hp
			GameRoot.GetGameSystem<GuildSys>().EnableGuildInspire(pt);
		}
		else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
		{
			CGuildWarSys.Instance.EnableGuildInspire(pt);
		}
		return pt;
	}
	
	//new pet logic
	/// <summary>
	/// Inits the pet.
	/// </summary>
	public void InitPet()
	{
		//check function
		if(!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
		{
			return;
		}
		
		// The old pet's position is kept so the new pet can start there. The old pet is
		// deactivated at once and then destroyed with Destroy.
		Vector3 pos = Vector3.zero;
		if(m_selfPetGo != null)
		{
			pos = m_selfPetGo.transform.position;
			m_selfPetGo.SetActive(false);
			GameObject.Destroy(m_selfPetGo);
		}
		
		LuaSystemRoot luaPetSkillMgr = GameRoot.Instance.GetLuaSystem("PetSys_skill");
		LuaSystemRoot luaPetMgr = GameRoot.Instance.GetLuaSystem("PetSys");
		// A pet id of 0 means there is no follow pet, and nothing more is built.
		int followPet = luaPetMgr.GetLuaIntData("GetCurFollowPetID");
		
		//no use
		if(followPet == 0)
		{
			return;
		}
		// The star level comes back as a double and is truncated to an int.
		int starLevel = (int)luaPetSkillMgr.GetLuaDoubleData("GetStarNum", followPet);
		
		string petName = luaPetSkillMgr.GetLuaStringData("GetName", followPet);
		
		Creature gp = GameTargetManager.CreateInstance().GetPlayer();
		// The pet is built only while a player is registered, with owner type 0, and the Lua equip
		// effect check runs on it.
		if(gp != null)
		{
			m_selfPetGo = InitPet(followPet, starLevel , gp.gameObject, CAccMgr.Instance.RID, petName, CAccMgr.Instance.Name, 0);
			WindowBaseLua.m_luaMgr.CallLuaFunction("PetEquipSys.CheckPetNeedAddFx",m_selfPetGo.transform,followPet,1);
			
			// InitPos is called only for a nonzero saved position, so a fresh pet with no
			// predecessor doesn't get it.
			if(pos != Vector3.zero)
			{
				PetAIController pac = TortaDorTools.GetOrAddComponent<PetAIController>(m_selfPetGo);
				pac.InitPos(pos);
			}
		}
	}

	/// <summary>
	/// Inits the pet.
	/// </summary>
	/// <returns>The pet.</returns>
	/// <param name="ID">I.</param>
	/// <param name="starLevel">Star level.</param>
	/// <param name="targetGB">Target GB.</param>
	/// <param name="roleID">Role I.</param>
	/// <param name="petName">Pet name.</param>
	/// <param name="ownerName">Owner name.</param>
	/// <param name="ownerType">Owner type.</param>
	/// <param name="equiped">Equiped.</param>
	public GameObject InitPet(int ID, int starLevel, GameObject targetGB, long roleID, string petName, string ownerName, int ownerType = 1,List<tortador.Equiped> equiped = null)
	{
		//check function
		if(!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
		{
			return null;
		}
		
		// Builds pet data from the id, star level and role id. Returns null when the feature is
		// off or the prefab fails to load.
		PetData data = new PetData();
		data.InitData(ID , starLevel , roleID);
		GameObject obj = null;
		
		obj = (GameObject)ResourceMgr.GetInstantiateAsset( RessType.RT_Pet , data.m_modelPath, RessStorgeType.RST_Never, false, false);
		
		if(obj == null)
		{
			return null;
		}
		
		// Names follow Pet_id_quality_level, e.g. Pet_12_4_30.
		StringBuilder sb = new StringBuilder("Pet_");
		
		obj.SetActive(true);
		sb.Append(data.m_ID);
		sb.Append("_");
		sb.Append(data.m_quality);
		sb.Append("_");
		sb.Append(data.m_level);
		
		obj.name = sb.ToString();
		
		TortaDorTools.GetOrAddComponent<AnimMgr>(obj);
		
		// Every collider on the pet and its children is switched off, the reverse of
		// InitMonsterCommom.
		Collider[] cols = obj.GetComponentsInChildren<Collider>();
		
		for(int n = 0; n < cols.Length; ++n )
		{
			cols[n].enabled = false;
		}
		Transform trans = TortaDorUITools.GetTrans(obj.transform, "MeshRenderer");
		if(trans != null)
		{
			ShaderController meScrpt = TortaDorTools.GetOrAddComponent<ShaderController>(trans.gameObject);
			meScrpt.StartTransparent(false);
		}
		
		// Keeps its loaded position, is reparented under the auto-add root and is snapped to
		// ground.
		InitGBPosition(obj);

		PetAIController pac = TortaDorTools.GetOrAddComponent<PetAIController>(obj);
		pac.InitTarget(targetGB);
		CPet cc = TortaDorTools.GetOrAddComponent<CPet>(obj);
		cc.Init(data);
		// A head display carrying the owner's name and owner type is posted only in world boss and
		// the two guild war modes.
		if ( GameState.GetGameType() == GameType.TYPE_WorldBoss
		    || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity
		    || GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
		{
			CFightInfoSys.CEnemyMonsterData temp = new CFightInfoSys.CEnemyMonsterData();
			temp.m_nameTrans = null;
			temp.m_creature = cc;
			temp.m_name = petName;
			temp.m_petOwnerType = ownerType;
			temp.m_ownerName = ownerName;
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AddPlayerMonsterHeadData, temp);
		}
		
		if(equiped!=null)
			TortaDorTools.CheckPetNeedAddFx(obj.transform , ID , equiped);
		
		return obj;
	}
	
	/// <summary>
	/// Inits the fa bao.
	/// </summary>
	public void InitFaBao()
	{
		//check function
		if(!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.MagicWeapon))
		{
			return;
		}
		
		// The previous follower is removed before the feature and Lua checks, so an unused or
		// hidden weapon leaves no follower behind.
		if(m_selfFaBaoGO != null)
		{
			m_selfFaBaoGO.SetActive(false);
			GameObject.Destroy(m_selfFaBaoGO);
		}
		
		LuaSystemRoot luaMysticMgr = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
		// An id of 0 or the hidden flag returns without building a follower.
		int useID = luaMysticMgr.GetLuaIntData("GetUseMagicWeaponID");
		//no use
		if(useID == 0 || luaMysticMgr.GetLuaBoolData("IsHideMW"))
		{
			return;
		}
		
		ResMagicWeapon re = ResourceSys.Instance.GetEntry<ResMagicWeaponList>(useID) as ResMagicWeapon;
		m_selfFaBaoGO = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MagicWeapon , re.model, RessStorgeType.RST_Never, false, false);
		
		Creature gp = GameTargetManager.CreateInstance().GetPlayer();
		if(gp != null)
		{
			Vector3 _pos = Vector3.zero;
			float speed = 1;
			// Riding offsets and horse speed apply only with an equipped, visible mount in world
			// boss. Speed is Speed / 1000, so 1500 gives 1.5, or 1.0 when there is no horse data.
			if(MountSys.Instance.m_equipMount && !MountSys.Instance.IsHideSelfHorse() && GameState.GetGameType() == GameType.TYPE_WorldBoss)
			{
				// The female or male offset is chosen by whether the clothes model name contains
				// female.
				if(GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName().Contains("female") )
				{
					_pos = HandleMainCity3DWindow.m_fabaoPositionOfFemaleInRide;
				}
				else
				{
					_pos = HandleMainCity3DWindow.m_fabaoPositionOfMaleInRide;
				}
				
				SceneMountData md = new SceneMountData();
				ResHorse horse = MountSys.GetResHorse(MountSys.Instance.EquipMountID);
				speed = horse!=null ? horse.Speed / 1000f : 1.0f;
			}
			else
			{
				if(GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName().Contains("female") )
				{
					_pos = HandleMainCity3DWindow.m_fabaoPositionOfFemaleInStand;
				}
				else
				{
					_pos =  HandleMainCity3DWindow.m_fabaoPositionOfMaleInStand;
				}
			}
			// The offset is local to the player. TransformPoint turns it into the world start
			// position, and the same offset is passed to the follow component.
			m_selfFaBaoGO.transform.position = gp.transform.TransformPoint(_pos);
			FollowerFaBao.AddFollowComponent(m_selfFaBaoGO, gp.gameObject, 6.525f, speed ,_pos);
		}
	}

	/// <summary>
	/// Inits the fa bao.
	/// </summary>
	/// <returns>The fa bao.</returns>
	/// <param name="data">Data.</param>
	/// <param name="targetObjcet">Target objcet.</param>
	public GameObject InitFaBao(tortador.DetailInfo data, GameObject targetObjcet)
	{
		// Builds another player's dressed magic weapon next to targetObjcet, or returns null when
		// the detail info has no fabao data.
		if(data.fabao == null)
		{
			return null;
		}
		int id = data.fabao.cur_dress;
		ResMagicWeapon re = ResourceSys.Instance.GetEntry<ResMagicWeaponList>(id) as ResMagicWeapon;
		GameObject obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MagicWeapon , re.model, RessStorgeType.RST_Never, false, false);
		
		GameTargetManager.CreateInstance().GetPlayer();
		Vector3 pos = Vector3.zero;
		// horse_hided equal to 1 selects the riding offsets, anything else the standing offsets.
		// The female offset is used when the avatar's model name contains female.
		if(data.horses.horse_hided == 1)
		{
			if(CClothesSys.getClothesModelName(data.avatar.id).Contains("female") )
			{
				pos = HandleMainCity3DWindow.m_fabaoPositionOfFemaleInRide;
			}
			else
			{
				pos = HandleMainCity3DWindow.m_fabaoPositionOfMaleInRide;
			}
		}
		else
		{
			if(CClothesSys.getClothesModelName(data.avatar.id).Contains("female") )
			{
				pos = HandleMainCity3DWindow.m_fabaoPositionOfFemaleInStand;
			}
			else
			{
				pos =  HandleMainCity3DWindow.m_fabaoPositionOfMaleInStand;
			}
		}
		obj.transform.position = targetObjcet.transform.TransformPoint(pos);
		
		// Follow speed is fixed at 1 here.
		FollowerFaBao.AddFollowComponent(obj, targetObjcet, 6.525f ,1, pos);
		
		return obj;
	}
}
