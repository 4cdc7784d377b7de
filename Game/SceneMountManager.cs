/*
 * Keeps the scene's mounts in the inherited m_objects dictionary, keyed by SceneObjectID.
 * CreateObject builds a mount from SceneMountData through MountSys, adds components and behavior
 * tables, registers it and then plays its enter behavior. The local player's mount is looked up by
 * the account RID with the Mount type. Movement arrives through PlayerMove, and ShowOrHidenMounts
 * switches every mount except the player's own.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using LitJson;

/// <summary>
/// 坐骑管理器
/// </summary>
public class SceneMountManager : SceneObjectManager
{
    /// <summary>
    /// Holds the last state passed to ShowOrHidenMounts and starts as true.
    /// </summary>
    private bool m_showOrHiden = true;
	/// <summary>
	/// Looks up the local player's mount by the account RID and the Mount type. It returns null
	/// when there is no entry, and it expects the stored value to be a SceneMount.
	/// </summary>
	public SceneMountData SelfData
	{
		get
		{
			SceneObjectID keyID = new SceneObjectID();
			keyID.rid = CAccMgr.Instance.RID;
			keyID.type = SceneObjectIDType.Mount;
			if (!m_objects.ContainsKey(keyID))
			{
				return null;
			}
			return (m_objects[keyID] as SceneMount).m_data;
		}
	}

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
	/// Returns false when the local player's mount has no entry or its entry is null; otherwise
	/// SceneMount.IsMoved gives the answer.
	/// </summary>
	public bool IsSelfMoved()
	{
		SceneObjectID keyID = new SceneObjectID();
		keyID.rid = CAccMgr.Instance.RID;
		keyID.type = SceneObjectIDType.Mount;

		if (!m_objects.ContainsKey(keyID) || m_objects[keyID] == null)
		{
			return false;
		}

		return (m_objects[keyID] as SceneMount).IsMoved();
	}

	/// <summary>
	/// Does nothing when the local player has no mount entry.
	/// </summary>
	public void SyncSelfPos()
	{
		SceneObjectID keyID = new SceneObjectID();
		keyID.rid = CAccMgr.Instance.RID;
		keyID.type = SceneObjectIDType.Mount;
		if (!m_objects.ContainsKey(keyID))
		{
			return;
		}

		(m_objects[keyID] as SceneMount).SyncPos();
	}

	/// <summary>
	/// Passes a movement position to the mount with this id; unknown ids and null entries are
	/// ignored.
	/// </summary>
	public override void PlayerMove(SceneObjectID id, Vector3 pos)
	{
		if (!m_objects.ContainsKey(id))
		{
			return;
		}

		SceneMount tSceneMount = (SceneMount)m_objects[id];
		if (tSceneMount != null)
		{

			// The second AddPos argument is true only while CPveTeamRuningMap reports the running
			// map.
			if (CPveTeamRuningMap.Instance.CheckInRunningMap())
			{
				tSceneMount.AddPos(pos,true);
				return;
			}

			tSceneMount.AddPos(pos, false);
		}
	}

	/// <summary>
	/// 创建坐骑对象
	/// </summary>
	public SceneObject CreateObject(SceneObjectData objectData, Transform rootTrans, Transform targetTrans, SceneType type = SceneType.JuXianZhuang)
	{
		// The cast means objectData must be a SceneMountData. A resource id of 0 creates no mount
		// and returns null.
		SceneMountData data = (SceneMountData)objectData;

		if (data.m_mountInfo.m_resID == 0 )
		{
			return null;
		}
		
		SceneObjectID keyID = new SceneObjectID();
		keyID.rid = objectData.m_ID;
		keyID.type = objectData is SceneMountData ? (objectData as SceneMountData).m_ObjectIdType : SceneObjectIDType.Mount;

		// A live entry under the same key is returned unchanged, so a repeated call builds nothing
		// new. A null entry is removed and the mount is rebuilt.
		if (m_objects.ContainsKey(keyID))
		{
			CDebug.LogWarning("already had object");

			SceneObject prevObject = m_objects[keyID];
			if (prevObject == null)
			{
				m_objects.Remove(keyID);
			}
			else
			{
				return prevObject;
			}
		}
		SceneMountData dataSceneMountData = (objectData as SceneMountData);
		// MountSys builds the model from the resource id, advance value, owner and targetTrans's
		// GameObject. Without a resulting GameObject the method returns null and registers
		// nothing.
		MountSys.CMountInfo info = MountSys.CreateMountObject(dataSceneMountData.m_mountInfo.m_resID,
											  dataSceneMountData.m_mountInfo.m_adv,
											  dataSceneMountData.m_mountInfo.m_ownerRid,
											  targetTrans.gameObject);

		GameObject gb = info.m_selfGB;
		if (gb == null)
		{
			return null;
		}

		CharacterController characterCtrl = gb.GetComponent<CharacterController>();
		if (characterCtrl != null)
		{
			characterCtrl.enabled = true;
		}


		CapsuleCollider CapsuleColliderCtrl = gb.GetComponent<CapsuleCollider>();
		
		if (CapsuleColliderCtrl != null)
		{
			CapsuleColliderCtrl.enabled = true;
		}
		
		gb.tag = "Enemy";

		TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");
		
		TortaDorTools.GetOrAddComponent<ShaderController>(gb);
		TortaDorTools.GetOrAddComponent<AnimMgr>(gb);
		SceneMount tSceneMount = TortaDorTools.GetOrAddComponent<SceneMount>(gb);


		tSceneMount.Init(data, keyID);
		// Sets a slot count for each mount behavior and one transition entry that maps MountMove
		// to MountIdle.
		tSceneMount.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>{
		{SceneObjectBehaviorType.MountEnter, 1},
		{SceneObjectBehaviorType.MountMove, 4},
		{SceneObjectBehaviorType.MountIdle, 3},
		{SceneObjectBehaviorType.MountLeave, 1},
		{SceneObjectBehaviorType.MountStandBy, 2},
		});


		tSceneMount.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType> { 
			{new List<SceneObjectBehaviorType>{SceneObjectBehaviorType.MountMove},SceneObjectBehaviorType.MountIdle},
		} );
		tSceneMount.SetCanBeClicked(false);

		// The mount is registered before visibility and the enter behavior are applied, so it is
		// already in m_objects while MountEnter plays.
		AddObject(keyID, tSceneMount);

		tSceneMount.ShowOrHidenMount(SceneManager.Instance.m_showOtherPeople);

		// The shader controller is added in the MountEnter callback, and clicking stays off there
		// too.
		tSceneMount.ActivationBehavior(SceneObjectBehaviorType.MountEnter,()=>{tSceneMount.AddShaderController();tSceneMount.SetCanBeClicked(false);});
		tSceneMount.EnableSelf(SceneManager.Instance.m_showOtherPeople);
		return tSceneMount;
	}


	/// <summary>
	/// 创建自己的坐骑
	/// </summary>
	public SceneObject CreateObject(Transform rootTrans, Transform targetTrans, SceneBornType type = SceneBornType.Common)
	{
		// Builds the local player's mount from a new SceneMountData and returns whatever the data
		// overload returns.
		SceneMountData data = new SceneMountData();
		SceneObject tSceneMount = CreateObject(data, rootTrans, targetTrans, SceneType.JuXianZhuang);
		return tSceneMount;
	}

	public override void DestroyObject(SceneObjectID id)
	{
		if (!m_objects.ContainsKey(id))
		{
			CDebug.LogWarning("no this object");
			return;
		}
		ReadyForReleaseObject(id);
	}

	/// <summary>
	/// Releases the object, drops its key and deactivates its GameObject rather than destroying it.
	/// A null entry returns early and stays in the dictionary.
	/// </summary>
	void ReadyForReleaseObject(SceneObjectID id)
	{
		SceneObject tobj = m_objects[id];
		if (tobj == null)
		{
			return;
		}
		tobj.Release();
		m_objects.Remove(id);
		if (tobj.gameObject != null)
		{
			tobj.gameObject.SetActive(false);
		}
		
	}

	
	
	/// <summary>
	/// Applies the state to every SceneMount whose rid differs from the account RID. The loop must
	/// not add or remove entries, because a Dictionary enumerator throws once the dictionary
	/// changes.
	/// </summary>
	public void ShowOrHidenMounts(bool state)
	{
		m_showOrHiden = state;
		using (Dictionary<SceneObjectID, SceneObject>.Enumerator ie = m_objects.GetEnumerator())
		{
			SceneMount tScenePlay = null;
			while (ie.MoveNext())
			{
				tScenePlay = ie.Current.Value as SceneMount;
				if (tScenePlay != null && tScenePlay.GetID().rid != CAccMgr.Instance.RID)
				{
					tScenePlay.ShowOrHidenMount(state);
				}
			}
		}
	}

}
