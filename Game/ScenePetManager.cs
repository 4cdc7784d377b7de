/*
 * Defines SceneObjectID, the value-equal key of the managers' m_objects dictionaries, and
 * ScenePetManager, which spawns pets. A pet is built from a prefab model and given AnimMgr, a
 * ScenePetAIController that follows a target transform, and ScenePet with its behavior tables,
 * then registered under its key. The local player's pet is resolved through the Lua systems PetSys
 * and PetSys_skill and the pet tables. ShowOrHidenPets switches every pet except the player's own
 * and remembers the state for pets created later.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

/// <summary>
/// Equality needs both rid and type, so a Mount and a Pet with the same rid are different keys.
/// Neither field may change while the object is a dictionary key, or lookups will miss it.
/// </summary>
public class SceneObjectID
{
	public long rid;
	public SceneObjectIDType type;

	public SceneObjectID(long _rid, SceneObjectIDType _type)
	{
		rid = _rid;
		type = _type;
	}

	/// <summary>
	/// Leaves rid at 0 and type at the enum's zero value; callers set both fields afterwards.
	/// </summary>
	public SceneObjectID()
	{

	}
	
	/// <summary>
	/// Adds rid to the type's integer value, so rid 10 with a type of value 3 gives 13, and an
	/// unchecked cast keeps the low 32 bits. Different ids can share a hash, and Equals then tells
	/// them apart.
	/// </summary>
	public override int GetHashCode()
	{
		return (int)(rid+(int)type);
	}
	public override bool Equals(object obj)
	{
		if (obj is SceneObjectID)
		{
			SceneObjectID tid = (SceneObjectID)obj;
			return tid.type == type && tid.rid == rid;
		}
		return false;
	}

	/// <summary>
	/// The same reference, including both null, gives true; exactly one null gives false; otherwise
	/// Equals decides. The casts to object keep the null checks from calling this operator again.
	/// </summary>
	public static bool operator ==(SceneObjectID obj, SceneObjectID obj1)
	{
		if (object.ReferenceEquals(obj, obj1)) {
			return true;
		}

		if ((object)obj == null || (object)obj1 == null) {
			return false;
		}

		return obj.Equals(obj1);
	}

	public static bool operator !=(SceneObjectID obj, SceneObjectID obj1)
	{
		return !(obj == obj1);
		
	}
}


/// <summary>
/// 宠物管理器
/// </summary>
public class ScenePetManager : SceneObjectManager
{
	/// <summary>
	/// Holds the last state passed to ShowOrHidenPets; pets created by the data overload start with
	/// it.
	/// </summary>
	private bool m_showOrHiden = true;

	public override void Init()
	{
		base.Init();

	}

	public override void Release()
	{
		base.Release();
		 
	}

	public override void AddObject(SceneObjectID key, SceneObject value)
	{
		base.AddObject(key, value);

	}

	public override void DelObject(SceneObjectID key)
	{
		base.DelObject(key);
	}

	public override void Clear()
	{
		base.Clear();
	}

	/// <summary>
	/// Creates the pets in list order and discards each result.
	/// </summary>
	public override void CreateObjects(List<SceneObjectData> objectDatas, Transform rootTrans)
	{
		foreach (SceneObjectData objectData in objectDatas)
		{
			CreateObject(objectData, rootTrans, SceneType.JuXianZhuang);
		}

	}

	/// <summary>
	/// 创建宠物
	/// </summary>
	/// <param name="objectData">宠物数据</param>
	/// <param name="rootTrans">根节点</param>
	/// <param name="targetTrans">跟随目标</param>
	public SceneObject CreateObject(SceneObjectData objectData, Transform rootTrans, Transform targetTrans, SceneType type = SceneType.JuXianZhuang)
	{
		// Requires ScenePetData. A pet id of 0 creates nothing, and an existing key returns null
		// rather than the existing pet.
		if (((ScenePetData)objectData).m_petID == 0)
		{
			return null;
		}

		SceneObjectID keyID = new SceneObjectID();
		keyID.rid = objectData.m_ID;
		
		keyID.type = objectData is ScenePetData ? (objectData as ScenePetData).m_ObjectIdType : SceneObjectIDType.Pet;
		if (m_objects.ContainsKey(keyID))
		{
			CDebug.LogWarning("already had object");
			return null;
		}

		ScenePetData data = objectData as ScenePetData;

		string prefix = "Prefab/Pet/";
		string bundle = prefix + data.m_model;
		Vector3 tpos;
		// A zero position means the scene's born point. Otherwise x and z are divided by 100, and
		// y is kept unless it is 0, in which case the born point's height is used: (250, 0, -120)
		// becomes (2.5, bornY, -1.2).
		if (data.m_pos.Equals(Vector3.zero))
		{
			tpos = SceneManager.Instance.SceneBornPoint;
		}
		else
		{
			float tdefaultY = SceneManager.Instance.SceneBornPoint.y;
			if (data.m_pos.y != 0)
			{
				tdefaultY = data.m_pos.y;
			}
			tpos = new Vector3(data.m_pos.x / 100.0f, tdefaultY, data.m_pos.z / 100.0f);
		}
		GameObject gb = CreateObject(data.m_model, data.m_ID.ToString(), rootTrans, tpos, data.m_scale, data.m_rotation);

		// Adds effects for the pet's equipment from its pet id and equipped list.
		TortaDorTools.CheckPetNeedAddFx(gb.transform, data.m_petID, data.m_equipedLs, 1f);

        gb.tag = "Enemy";

		TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");

		TortaDorTools.GetOrAddComponent<AnimMgr>(gb);


		ScenePetAIController playerController = TortaDorTools.GetOrAddComponent<ScenePetAIController>(gb);

		playerController.SetTarget(targetTrans);
		

        ScenePet tScenePlay = TortaDorTools.GetOrAddComponent<ScenePet>(gb);
        
        tScenePlay.Init(data, keyID);

		tScenePlay.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>{
		{SceneObjectBehaviorType.PetEnter, 1},
		{SceneObjectBehaviorType.PetMove, 3},
		{SceneObjectBehaviorType.PetIdle, 2},
		{SceneObjectBehaviorType.PetLeave, 1},
		});

		tScenePlay.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType> { 
			{new List<SceneObjectBehaviorType>{SceneObjectBehaviorType.PetMove},SceneObjectBehaviorType.PetIdle},
		} );

		tScenePlay.SetCanBeClicked(false);
        AddObject(keyID, tScenePlay);
		// Visibility follows the manager's remembered state, while EnableSelf follows
		// SceneManager's m_showOtherPeople.
		tScenePlay.ShowOrHidenPlayer(m_showOrHiden);

		tScenePlay.ActivationBehavior(SceneObjectBehaviorType.PetEnter,()=>{tScenePlay.AddShaderController();tScenePlay.SetCanBeClicked(false);});
		tScenePlay.EnableSelf(SceneManager.Instance.m_showOtherPeople);

		return tScenePlay;
	}

    /// <summary>
    /// 创建自己的宠物
    /// </summary>
    /// <param name="rootTrans">根节点</param>
    /// <param name="targetTrans">跟随目标</param>
	public SceneObject CreateObject(Transform rootTrans, Transform targetTrans, SceneBornType type = SceneBornType.Common)
	{
		// The followed pet id comes from PetSys. When that is 0, the current pet from PetSys_skill
		// is used, and if both are 0 no pet is made.
		LuaSystemRoot tluapetskillSys = GameRoot.Instance.GetLuaSystem("PetSys_skill");

		LuaSystemRoot tluapetSys = GameRoot.Instance.GetLuaSystem("PetSys");

		int echtid = (int)tluapetSys.GetLuaIntData("GetCurFollowPetID");
		if(echtid == 0)
			echtid = (int)tluapetskillSys.GetLuaDoubleData("GetCurPetID");
        if(echtid == 0)
        {
            return null;
        }
		// The star count picks the upgrade row, whose model field is 1-based: a value of 2 selects
		// tPetresPet.model[1].
		int techtlevel = (int)tluapetskillSys.GetLuaDoubleData("GetStarNum",echtid);
		string tname = tluapetskillSys.GetLuaStringData("GetName",echtid);
		ResourceSys tResourceSys = ResourceSys.Instance;
		ResPet tPetresPet = (ResPet)tResourceSys.GetEntry<ResPetList>(echtid);
		ResPetUpgrade tPetUpgrade = (ResPetUpgrade)tResourceSys.GetEntry<ResPetUpgradeList>(techtlevel);

		ScenePetData tsoData = new ScenePetData();
		tsoData.m_ID = CAccMgr.Instance.RID;
		tsoData.m_petName = tname;
		tsoData.m_ownerName = CAccMgr.Instance.Name;
		tsoData.m_model = tPetresPet.model[tPetUpgrade.model - 1];
		// The born point is put in m_pos, already in world units, so the non-zero branch below
		// keeps its x and z as they are.
		tsoData.m_pos = SceneManager.Instance.SceneBornPoint;
		tsoData.m_ownerRid = CAccMgr.Instance.RID;

		SceneObjectID keyID = new SceneObjectID();
		keyID.rid = CAccMgr.Instance.RID;
		//自己跟随的宠物
		keyID.type = SceneObjectIDType.Pet;
        
        // Every self pet uses one key, the account RID with the Pet type, so a second call returns
        // null while one exists.
        if (m_objects.ContainsKey(keyID))
		{
			CDebug.LogWarning("already had object");

			return null;
		}
		string prefix = "Prefab/Pet/";
		string bundle = prefix + tsoData.m_model;

		Vector3 tpos;
		if (tsoData.m_pos.Equals(Vector3.zero))
		{
			tpos = SceneManager.Instance.SceneBornPoint;
		}
		else
		{
			float tdefaultY = SceneManager.Instance.SceneBornPoint.y;
			if (tsoData.m_pos.y != 0)
			{
				tdefaultY = tsoData.m_pos.y;
			}
			tpos = new Vector3(tsoData.m_pos.x, tdefaultY, tsoData.m_pos.z);
		}

		GameObject gb = CreateObject(tsoData.m_model, tsoData.m_ID.ToString(), rootTrans, tpos, tsoData.m_scale, tsoData.m_rotation);

		// Here the equipment effects come from the Lua PetEquipSys, called with the pet id.
		WindowBaseLua.m_luaMgr.CallLuaFunction("PetEquipSys.CheckPetNeedAddFx", gb.transform, echtid, 1);

		gb.tag = "Enemy";

		TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");

		TortaDorTools.GetOrAddComponent<AnimMgr>(gb);


		ScenePetAIController playerController = TortaDorTools.GetOrAddComponent<ScenePetAIController>(gb);
		playerController.SetTarget(targetTrans);
		ISystem gameSys;
		gameSys = GameRoot.GetGameSystem<ResourceSys>();
		ScenePet tScenePlay = TortaDorTools.GetOrAddComponent<ScenePet>(gb);

		tScenePlay.Init(tsoData, keyID);


		tScenePlay.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>{
		{SceneObjectBehaviorType.PetEnter, 1},
		{SceneObjectBehaviorType.PetMove, 3},
		{SceneObjectBehaviorType.PetIdle, 2},
		{SceneObjectBehaviorType.PetLeave, 1},
		});

		tScenePlay.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType> { 
			{new List<SceneObjectBehaviorType>{SceneObjectBehaviorType.PetMove},SceneObjectBehaviorType.PetIdle},
		} );
		tScenePlay.SetCanBeClicked(false);
        // Unlike other pets, the self pet enters immediately with no callback, and its visibility
        // is not set here.
        AddObject(keyID, tScenePlay);

		tScenePlay.ActivationBehaviorImmediate(SceneObjectBehaviorType.PetEnter);
		return tScenePlay;

	}

	/// <summary>
	/// A missing id only logs a warning; any other id goes to the base DestroyObject.
	/// </summary>
	public override void DestroyObject(SceneObjectID id)
	{
		if (!m_objects.ContainsKey(id))
		{
			CDebug.LogWarning("no this object");
			return;
		}
		ReadyForDestroyObject(id);

	}

	void ReadyForDestroyObject(SceneObjectID id)
	{
		base.DestroyObject(id);
	}
	
	
	
	/// <summary>
	/// Stores the state for later pets and applies it to each ScenePet whose rid differs from the
	/// local RID. Entries must not be added or removed during the loop.
	/// </summary>
	public void ShowOrHidenPets(bool state)
	{
		m_showOrHiden = state;
		using (Dictionary<SceneObjectID, SceneObject>.Enumerator ie = m_objects.GetEnumerator())
		{
			ScenePet tScenePlay = null;
			while (ie.MoveNext())
			{
				tScenePlay = ie.Current.Value as ScenePet;
				if (tScenePlay != null && tScenePlay.GetID().rid != CAccMgr.Instance.RID)
				{
					tScenePlay.ShowOrHidenPlayer(state);
				}
			}
		}
	}

}
