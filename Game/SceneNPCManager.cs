/*
 * Creates NPC scene objects and tracks them in the inherited m_objects dictionary. CreateObject
 * takes an id: 0 builds a statue of the world boss's last first-place player from WorldBossSys
 * data, and any other id reads its NPC table row. Both paths spawn a model, add AnimMgr and
 * SceneNPC, set behavior tables and register the object under its SceneObjectID. GetNPCType reads
 * back the type of a registered NPC.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

/// <summary>
/// NPC管理器
/// </summary>
public class SceneNPCManager : SceneObjectManager
{
	public override void Init()
	{
		base.Init();
		
	}

	public override void Release()
	{
		base.Release();
	}

	public override void Clear()
	{
		base.Clear();
	}

	/// <summary>
	/// 创建NPC对象
	/// </summary>
	/// <param name="id">NPC id</param>
	/// <param name="rootTrans">根节点</param>
	/// <returns>NPC对象</returns>
	public override SceneObject CreateObject(long id, Transform rootTrans)
	{
        SceneNPCData data = null;
		Vector3 pos = new Vector3();
		SceneObjectID keyID = new SceneObjectID();
		keyID.rid = id;
		// Id 0 is the world-boss case. Its data, scale and position come from WorldBossSys and
		// SceneManager, and it uses the WorldBossFirst key type.
		if (id == 0)
		{
			WorldBossSys.CACPlayer cACPlayer = WorldBossSys.Instance.GetLastFirstPlayer();
			data = new SceneNPCData(id, cACPlayer.m_name, cACPlayer.m_avatar, SceneManager.Instance.m_worldBossNPCScale, cACPlayer.m_vipLevel, cACPlayer.m_guildName, cACPlayer.m_titleID, cACPlayer.m_hideTitle);
            pos = SceneManager.Instance.m_worldBossNPCPoint;
            keyID.type = SceneObjectIDType.WorldBossFirst;
        }
        else
        {
			ResourceSys _resSys = GameRoot.GetGameSystem<ResourceSys>();
            // Other ids read their ResNPCList entry. data.m_pos is local to rootTrans and is
            // turned into a world position, and the key type is OtherNPC.
            ResNPC tresNpc = (ResNPC)_resSys.GetEntry<ResNPCList>((double)id);
            data = new SceneNPCData(tresNpc);

            pos = rootTrans.TransformPoint(data.m_pos);
            keyID.type = SceneObjectIDType.OtherNPC;

        }
        // A duplicate key logs a warning and returns null, leaving the existing object untouched.
        if (m_objects.ContainsKey(keyID))
        {
            CDebug.LogWarning("already had object");
            return null;
        }

		// The model gets a uniform scale from data.m_scale, so 1.5 gives (1.5, 1.5, 1.5), and zero
		// rotation.
		GameObject gb = CreateObject(data.m_model, data.m_ID.ToString(), rootTrans, pos, data.m_scale * Vector3.one, Vector3.zero);
		if (NullUtil.IsNull(gb))
		{
            CDebug.LogError("create npc failed "+id);
            return null;
        }

        gb.tag = "NPC";
        gb.layer = LayerMask.NameToLayer("Player");

        TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");
        TortaDorTools.GetOrAddComponent<AnimMgr>(gb);
        SceneNPC sn = TortaDorTools.GetOrAddComponent<SceneNPC>(gb);

        sn.Init(data, keyID);

        // NPC 101 stands with NPCStand1 where other NPCs use PlayerIdle1; apart from that the slot
        // and transition tables match.
        if (id == 101)
        {
            sn.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>{
            {SceneObjectBehaviorType.PlayerEnter1, 1},
            {SceneObjectBehaviorType.NPCStand1, 2},
            {SceneObjectBehaviorType.PlayerLeave1, 1},
            });

            sn.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType> { 
            {new List<SceneObjectBehaviorType>{SceneObjectBehaviorType.PlayerEnter1, SceneObjectBehaviorType.NPCStand1},SceneObjectBehaviorType.NPCStand1},
            {new List<SceneObjectBehaviorType>{SceneObjectBehaviorType.PlayerEnter1, SceneObjectBehaviorType.NPCStand1},SceneObjectBehaviorType.PlayerLeave1},
            });
        }
        else
        {
            sn.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>{
            {SceneObjectBehaviorType.PlayerEnter1, 1},
            {SceneObjectBehaviorType.PlayerIdle1, 2},
            {SceneObjectBehaviorType.PlayerLeave1, 1},
            });

            sn.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType> { 
            {new List<SceneObjectBehaviorType>{SceneObjectBehaviorType.PlayerEnter1, SceneObjectBehaviorType.PlayerIdle1},SceneObjectBehaviorType.PlayerIdle1},
            {new List<SceneObjectBehaviorType>{SceneObjectBehaviorType.PlayerEnter1, SceneObjectBehaviorType.PlayerIdle1},SceneObjectBehaviorType.PlayerLeave1},
            });
        }

        // Clicking stays off until the PlayerEnter1 callback turns it on.
        sn.SetCanBeClicked(false);
		sn.ActivationBehavior(SceneObjectBehaviorType.PlayerEnter1,()=>{sn.AddShaderController();sn.SetCanBeClicked(true);});
		
        // The key is read back through GetID after Init has received keyID.
        AddObject(sn.GetID(), sn);
        // The world-boss statue is set up only after it has been registered.
        if (id == 0)
            InitWorldBossNPC(gb);
        return sn;
	}

    /// <summary>
    /// Turns the statue to the configured angles and copies the player's weapon, sex, wing and
    /// clothing fields into ChangeControllerMgr. Only then does it call Init, followed by
    /// HandStatue.
    /// </summary>
    void InitWorldBossNPC(GameObject gb)
    {
        gb.transform.localEulerAngles = SceneManager.Instance.m_worldBossNPCEuler;
        WorldBossSys.CACPlayer cACPlayer = WorldBossSys.Instance.GetLastFirstPlayer();
        ChangeControllerMgr changeCtrl = TortaDorTools.GetOrAddComponent<ChangeControllerMgr>(gb);

        changeCtrl.m_weapon = cACPlayer.m_weapon;
        changeCtrl.m_isInScene = true;
        changeCtrl.m_isSelf = false;
        changeCtrl.RoleSex = cACPlayer.m_sex;
        changeCtrl.m_wingAdv = cACPlayer.m_wingAdv;
        changeCtrl.m_wingLev = cACPlayer.m_wingLev;
        changeCtrl.m_wingHide = cACPlayer.m_wingHide;

        changeCtrl.m_clothesHoleLevel = cACPlayer.m_clothesHoleLevel;
        changeCtrl.m_elseClothesId = cACPlayer.m_avatarID;


        changeCtrl.Init();
        HandStatue(gb);
    }

	public override void DestroyObject(SceneObjectID id)
	{
		base.DestroyObject(id);
	}

	/// <summary>
	/// Returns 0 for an id that is not registered, otherwise the SceneNPC's GetSys value.
	/// </summary>
	public int GetNPCType(SceneObjectID id)
	{
		if(!m_objects.ContainsKey(id))
		{
			return 0;
		}
		
		SceneNPC tsceneNPC = m_objects[id] as SceneNPC;

		return tsceneNPC.GetSys();
	}
}
