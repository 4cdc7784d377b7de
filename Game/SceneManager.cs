/*
 * Owns the shared 3D view used by several activity scenes. It asks the server to enter a view,
 * stores the returned player records, builds the scene through one SceneObjectManager per object
 * type, and keeps it in step with network notices of players entering, leaving and moving. Each
 * enter reply goes through ReqEnterSceneSuc, which records m_curSceneType and dispatches through a
 * table of per-scene handlers. Those handlers register callbacks and then, directly or after a
 * game-state change, call CreateSceneItem to open UI, set the camera, build root nodes and spawn
 * self, players, NPCs, pets, mounts and FaBao followers. m_curSceneType is the shared switch read
 * almost everywhere: at 0, updates stop, and 100 to 200 marks a PveTeam running map.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LuaInterface;
using zenrelin;
using tools;
using tortador;

public class SceneManager : ISystem
{
    #region CONST_VALUE
    /// <summary>
    /// The name used to find and to create the scene root object. CreateSceneNode destroys any
    /// existing object with this name before it builds a new root, so the name must stay unique in
    /// the scene.
    /// </summary>
    private const string SCENENODENAME  = "Juxian3D_ui_window";//可以随时替换
    private const string NPCGameObjectTag = "NPC";
    /// <summary>
    /// Tag and layer name carried by other players' objects; its value is "Enemy", not "Player".
    /// UpdateInput and the UI camera mask use it as a layer name as well as a tag.
    /// </summary>
    private const string PlayerGameObjectTag = "Enemy";
    /// <summary>
    /// Tag and layer name of the local player's object. FindWithTag uses it to locate the self
    /// object in game-state scenes, and CreateSceneNode turns it into a layer bit for the UI
    /// camera.
    /// </summary>
    private const string SelfGameObjectTag = "Player";
    #endregion
    private UnityEngine.GameObject  m_sceneRootNode = null;                                 //场景对象根节点
    private Dictionary<int, EGameStateType> m_scene_stateMap = null;                        //场景状态对象
    private Dictionary<int, TortaDorWindowEnum> m_scene_UIMap = null;
    /// <summary>
    /// Dispatch table from scene key to the handler run after a successful enter. ReqEnterSceneSuc
    /// maps every running-map scene (100 to 200) onto key 100 before it looks up a handler.
    /// </summary>
    private Dictionary<int, Action<tortador.SCPackage,int>> m_onReqEnterSceneSuc = null;
    /// <summary>
    /// Filled by CreateSceneNode with one child node per object type, and cleared on Reset, Exit
    /// and every rebuild. Creation methods index it directly, so they assume CreateSceneNode has
    /// already run.
    /// </summary>
    private Dictionary<SceneObjectType, UnityEngine.GameObject> m_sceneObjectRoots = null;  //场景里角色对象、NPC对象根节点
    private Dictionary<SceneObjectType, SceneObjectManager> m_sceneObjectMgrs = null;       //场景对象管理器
    private Dictionary<SceneObjectType, List<SceneObjectData>> m_sceneDatas=null;           //场景里角色对象、NPC对象数据
    private List<SceneObjectType> m_sceneObjectMgrsKeys = null;
    /// <summary>
    /// Per-click scratch lists keyed by tag, only for the NPC and Enemy tags. UpdateInput clears
    /// and refills them on each click, so they never hold hits from an earlier click.
    /// </summary>
    private Dictionary<string, List<GameObject>> m_hitObjs = null;
    /// <summary>
    /// Zero means no scene is active; SysUpdate and SysLateUpdate return at once and Exit sets it
    /// back to 0. ReqEnterSceneSuc stores the raw scene id here, so running maps keep their own id
    /// from 100 to 200 and are not stored as 100.
    /// </summary>
    public int m_curSceneType = 0;
    public UnityEngine.Vector3 SceneBornPoint
    {
        get { return m_bornPoint; }
        set { m_bornPoint = value; }
    }
    /// <summary>
    /// Seconds gathered since the last position send. SyncSelfPosition adds deltaTime to it and
    /// fires once it reaches 2, and each enter handler resets it to 0.
    /// </summary>
    private float m_lastSyncSelfPositionTime = 0f;
    public UnityEngine.Vector3 m_worldBossNPCPoint = UnityEngine.Vector3.zero;
    public UnityEngine.Vector3 m_worldBossNPCEuler = UnityEngine.Vector3.zero;
    public float m_worldBossNPCScale = 1f;
    private float m_syncSelfPositionInterval = 1f;
    /// <summary>
    /// Position last sent by the branches that compare distances, so a move under 0.1 units since
    /// that send is not sent again.
    /// </summary>
    private Vector3 m_selfLastPos = UnityEngine.Vector3.zero;
    private bool _m_showOtherPeople = true;
    /// <summary>
    /// Forced to true in PveTeam running scenes and in scene types 6 and 7, whatever the stored
    /// flag says. A toggle in those scenes still flips the stored flag. For example, stored true in
    /// scene 6: the read returns true and the write stores false, so other people stay visible
    /// there but are hidden after moving to scene 1.
    /// </summary>
    public bool m_showOtherPeople 
    { 
        get 
        {
            if (CheckisPveTeamRunningScene() || m_curSceneType == 6 || m_curSceneType == 7)
            {
                return true;
            }
            return _m_showOtherPeople; 
        } 
        set { _m_showOtherPeople = value; } 
    }
    /// <summary>
    /// FaBao objects of other players, keyed by rid. OnFaBaoLeave destroys and removes one entry,
    /// and every rebuild of the root nodes clears the whole dictionary.
    /// </summary>
    private Dictionary<long, UnityEngine.GameObject> scenePlayerFaBaoDic = new Dictionary<long, UnityEngine.GameObject>();
	/// <summary>
	/// Set in Init. CheckInJuxianZhuan and CheckCanAutoEnterJuxianZhuan read m_curSceneType through
	/// it and not through this.
	/// </summary>
	public static SceneManager Instance;
    private UnityEngine.GameObject m_otherPlayerFabaoRoot = null;    //玩家法宝的根节点
    private UnityEngine.Vector3 m_bornPoint = UnityEngine.Vector3.zero;  //出生点
    /// <summary>
    /// While the local player is on a mount, the getter returns the parent of the stored object,
    /// which is the object the player is attached to after mounting. The setter always writes the
    /// raw stored object.
    /// </summary>
    public UnityEngine.GameObject m_selfGB
    {
        get 
        {
            if (MountSys.Instance.m_selfOnMount && _m_selfGB != null)
            {
                return _m_selfGB.transform.parent.gameObject;
            }
            return _m_selfGB; 
        }
        set { _m_selfGB = value; }
    }

    private UnityEngine.GameObject _m_selfGB = null;    //自己的对象

    /// <summary>
    /// Set by the ForbidClickObject events that the enter handlers register. While it is true,
    /// UpdateInput ignores clicks.
    /// </summary>
    private bool m_forbidClickObject = false;
    /// <summary>
    /// Spawn position of the local player from the server's enter data, in world units.
    /// CreateWorldBossSelf uses it, but only when it is not Vector3.zero, and Exit clears it.
    /// </summary>
    private UnityEngine.Vector3 m_selfPos = UnityEngine.Vector3.zero;
    public bool IsFish = false;
    /// <summary>
    /// The self SceneObject built on an existing player object in game-state scenes.
    /// InitGameStateSelf sets it to null in the other scenes, and CreteSelfMountInGameState needs
    /// it to be set.
    /// </summary>
    private SceneObject _m_selfSoInGameState = null;
    public SceneObject SelfSoInGamestate 
    { 
        get 
        { 
            return _m_selfSoInGameState; 
        }
        set { _m_selfSoInGameState = value; }
    }
    public int SelectRod { get { return m_CurRod; } set { m_CurRod = value; } }
    private int m_CurRod = 1;
    private SCFishDataRsp m_CurFishInfo = null;
    List<int> fishIDs = new List<int>();
    public List<int> FishIDS { set {fishIDs = value;} get{return fishIDs;}}
    /// <summary>
    /// Set when entering a real-time guild war. While it is true, SendPos tags each move with
    /// pvp_flag 1; OnLeaveScene sends one last flagged leave and then clears it.
    /// </summary>
    private bool m_isRTGuildWar = false;
    /// <summary>
    /// Re-entry guard for OnReqEnterJuXianZhuangSuc: once it is 1, later calls do nothing until
    /// Exit sets it back to 0.
    /// </summary>
    public int m_enterState = 0;
    
    /// <summary>
    /// Builds all lookup tables and the five object managers, then registers the handlers that stay
    /// for the whole session. It must run before any other method, because they all index these
    /// dictionaries without null checks.
    /// </summary>
    public override void Init()
    {
        base.Init();

		Instance = this;
        m_curSceneType = 0;

        m_scene_stateMap = new Dictionary<int, EGameStateType>();
        m_scene_stateMap.Add(1, EGameStateType.JuXianZhuangState);

        m_scene_UIMap = new Dictionary<int, TortaDorWindowEnum>();
        m_scene_UIMap.Add(1, TortaDorWindowEnum.juxianzhuang_ui_window);
        m_scene_UIMap.Add(2, TortaDorWindowEnum.worldbossWait_ui_window);

        // Scene key 5 reuses the JuXianZhuang handler, and key 100 stands for the whole 100 to 200
        // running-map range. Any scene passed to ReqEnterSceneSuc needs an entry here, or the
        // dictionary indexer throws KeyNotFoundException.
        m_onReqEnterSceneSuc = new Dictionary<int, Action<tortador.SCPackage ,int>>();
        m_onReqEnterSceneSuc.Add(1, new Action<tortador.SCPackage,int>(OnReqEnterJuXianZhuangSuc));
        m_onReqEnterSceneSuc.Add(2, new Action<tortador.SCPackage,int>(OnReqEnterWorldBossSuc));
        m_scene_UIMap.Add(3, TortaDorWindowEnum.guildwar_attackcity_wait_ui_window);
        m_scene_UIMap.Add(4, TortaDorWindowEnum.guildwar_battle_wait_ui_window);
        m_onReqEnterSceneSuc.Add(3, new Action<tortador.SCPackage, int>(OnReqEnterGuildWarAttackCitySuc));
        m_onReqEnterSceneSuc.Add(4, new Action<tortador.SCPackage, int>(OnReqEnterGuildWarBattleSuc));
        m_scene_UIMap.Add(5, TortaDorWindowEnum.pve_wait_ui_window);
        m_onReqEnterSceneSuc.Add(5, new Action<tortador.SCPackage, int>(OnReqEnterJuXianZhuangSuc));
        m_onReqEnterSceneSuc.Add(6, new Action<tortador.SCPackage, int>(OnReqEnterPveTeamWaitSuc));
        m_onReqEnterSceneSuc.Add(100, new Action<tortador.SCPackage, int>(OnReqEnterPveTeamRunMapSuc));
        m_onReqEnterSceneSuc.Add(7, new Action<tortador.SCPackage, int>(OnReqTigerVsDragonWaitSuc));


        //场景对象类管理器初始化
        m_sceneObjectRoots = new Dictionary<SceneObjectType, UnityEngine.GameObject>();
        m_sceneObjectMgrs = new Dictionary<SceneObjectType, SceneObjectManager>();
        SceneSelfManager selfMgr = new SceneSelfManager();
        m_sceneObjectMgrs.Add(SceneObjectType.Self, selfMgr);         //子管理器自己
        ScenePlayerManager playerMgr = new ScenePlayerManager();
        m_sceneObjectMgrs.Add(SceneObjectType.Player, playerMgr);     //子管理器玩家
        SceneNPCManager npcMgr = new SceneNPCManager();
        m_sceneObjectMgrs.Add(SceneObjectType.NPC, npcMgr);           //子管理器NPC
        ScenePetManager petMgr = new ScenePetManager();               
        m_sceneObjectMgrs.Add(SceneObjectType.Pet, petMgr);           //子管理器宠物
        SceneMountManager mountMgr = new SceneMountManager();
        m_sceneObjectMgrs.Add(SceneObjectType.Mount, mountMgr);           //子管理器坐骑
        // Each manager runs its own Init once, here. Release and ClearSceneMgr later walk the same
        // dictionary.
        foreach(var k in m_sceneObjectMgrs.Keys)
        {
            SceneObjectManager temp = m_sceneObjectMgrs[k];
            temp.Init();
        }
       
        // Every object type gets an empty data list up front, so AddSceneData, CreatePlayers and
        // DestroySceneData can index m_sceneDatas without checking for the key.
        m_sceneDatas = new Dictionary<SceneObjectType, List<SceneObjectData>>();
        List<SceneObjectData> sodSelf=new List<SceneObjectData>();
        m_sceneDatas.Add(SceneObjectType.Self, sodSelf);
        List<SceneObjectData> sodPlayer = new List<SceneObjectData>();
        m_sceneDatas.Add(SceneObjectType.Player, sodPlayer);  
        List<SceneObjectData> sodNPC = new List<SceneObjectData>();
        m_sceneDatas.Add(SceneObjectType.NPC, sodNPC);
        List<SceneObjectData> sodPet = new List<SceneObjectData>();
        m_sceneDatas.Add(SceneObjectType.Pet, sodPet);
		List<SceneObjectData> sodMount = new List<SceneObjectData>();
		m_sceneDatas.Add(SceneObjectType.Mount, sodMount);
        m_hitObjs = new Dictionary<string, List<GameObject>>();
        List<GameObject> npcObjs = new List<GameObject>();
        m_hitObjs.Add(NPCGameObjectTag, npcObjs);
        List<GameObject> playerObjs = new List<GameObject>();
        m_hitObjs.Add(PlayerGameObjectTag, playerObjs);

        // A fixed copy of the manager keys, so the per-frame loops in SysUpdate and SysLateUpdate
        // can walk it by index.
        this.m_sceneObjectMgrsKeys = new List<SceneObjectType>(m_sceneObjectMgrs.Keys);

        this.m_forbidClickObject = false;

        // Exit calls this method again after it tears a scene down.
        InitEvtHander();
    }

    /// <summary>
    /// Registers the event and network handlers that are not tied to one scene. The per-scene
    /// handlers are added by the OnReqEnter…Suc methods instead.
    /// </summary>
    private void InitEvtHander()
    {
        // When the world boss state finishes entering, the camera is set up with the world boss
        // camera forced on, and scene 2's UI is opened directly, because that path does not go
        // through CreateSceneItem.
        EventSys.Instance.AddHander(EEventType.WorldBossEnterStateDone, (eventid, p1, p2) =>
        {
            InitCamera(true);
            ShowUI(2);
        });

        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, (eventid, p1, p2) => { ResetFinishData(); });
        // Flips visibility and at once applies it to the shared root of other players' FaBao
        // objects. The getter may keep returning true in the scenes it forces visible.
        EventSys.Instance.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople, (eventid, p1, p2) =>
        {
            m_showOtherPeople = !m_showOtherPeople;
            ShowOrHideOtherFabao();
        });
        EventSys.Instance.AddHander(EEventType.TOGGLE_GamePlayWindow, (eventId, p1, p2) =>
        {
            if (GameState.GetGameType() != GameType.TYPE_WorldBoss && GameState.GetGameType() != GameType.TYPE_GuildWarAttackCity)
            {
            }
        });

        // A pet change rebuilds the local pet only in JuXianZhuangState. The next handler does the
        // same for PetSys_RefreshScenePet in PreapareCommonState.
        EventSys.Instance.AddHander(EEventType.PetChange, (eventid, p1, p2) =>
        {
            if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
            {
                UpdateSelfPet();
            }
        });
        EventSys.Instance.AddHander(EEventType.PetSys_RefreshScenePet, (eventid, p1, p2) =>
        {
            if (GameRoot.Instance.GetCurStateType() == EGameStateType.PreapareCommonState)
            {
                UpdateSelfPet();
            }
        });

        // p1 is the new mounted flag for the local player; HandleMountStausSelfChange ignores it
        // unless the game state allows mounts and a mount is equipped.
        EventSys.Instance.AddHander(EEventType.MountStatusSelfChange, (eventID, p1, p2) =>
        {
            HandleMountStausSelfChange((bool)p1);
        });
        EventSys.Instance.AddHander(EEventType.MountSelectChangeInScene, (eventID, p1, p2) =>
        {
            HandleMountSelectChange((long)p1);
        });
        // p1 is the rid that finished fishing and p2 the mounted flag to restore. The local player
        // goes through the self path and anyone else through the player path.
        EventSys.Instance.AddHander(EEventType.PlayerFishFinishUp, (eventID, p1, p2) =>
        {
            if (CAccMgr.Instance.RID == (long)p1)
            { 
                HandleMountStausSelfChange((bool)p2);
            }
            else
            {
                HandleMountStausPlayerChange((long)p1, (bool)p2);
            }
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_ClothesChangeRefresh, (eventID, p1, p2) =>
        {
            SelfClothesModeChange((int)p1);
        });
       

        // The server's view count reply is passed on unchanged as a UI_Msg_SceneViewNum event.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_VIEW_MOUNT_STATE, (msg) =>
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_SceneViewNum, msg.body.viewNumRsp.num, null);
        });

        // p1 is true when the horse should be hidden, so the mounted state is its negation. The
        // FaBao is rebuilt in every state because its follow offset depends on whether the player
        // is riding.
        EventSys.Instance.AddHander(EEventType.RideSys_HideSelfHorse, (eventID, p1, p2) =>
        {
            if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
            {
                HandleMountStausSelfChange(!(bool)p1);
            }
            ChangeFaBao();
        });

        // Team members entering are handled as if this client had received the enter reply itself,
        // with p1 as the package and p2 as the scene id.
        EventSys.Instance.AddHander(EEventType.PveTeamSys_MemberEnter, (eventID, p1, p2) =>
        {
            ReqEnterSceneSuc((SCPackage)p1, (int)p2);
        });

        EventSys.Instance.AddHander(EEventType.FaBaoSys_ChangeFaBao, (eventID, p1, p2) =>
        {
            ChangeFaBao();
        });

        // If a self FaBao object exists, hiding just deactivates it. If none exists, unhiding
        // builds one through ChangeFaBao, and hiding does nothing.
        EventSys.Instance.AddHander(EEventType.MagicWeapon_Hide_Event, (eventID, p1, p2) =>
        {           
            bool isHide = (bool)p1;
            if (m_selfFaBaoGO != null)
            {
                m_selfFaBaoGO.SetActive(!isHide);
            }
            else
            {
                if (!isHide)
                {
                    ChangeFaBao();
                }
            }
        });
    }

    /// <summary>
    /// Rebuilds the local FaBao on the self object held by the Self manager. In scenes where that
    /// manager holds no self object, so is null, and InitFaBao then skips the positioning and the
    /// follow component.
    /// </summary>
    private void ChangeFaBao()
    {
        SceneObjectID objID = new SceneObjectID();
        objID.rid = CAccMgr.Instance.RID;
        objID.type = SceneObjectIDType.Self;
        var so = m_sceneObjectMgrs[SceneObjectType.Self].GetSceneObject(objID);
        CreateSelfFabao(so);
    }

    /// <summary>
    /// Returns to the empty state: roots, data lists and hit lists are cleared and all position and
    /// world boss values are reset. The managers themselves are not cleared here; Exit does that
    /// through ClearSceneMgr.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        this.m_sceneObjectRoots.Clear();
        //销毁场景数据
        DestroySceneData();
        foreach(var v in m_hitObjs)
        {
            v.Value.Clear();
        }
        
        this.m_curSceneType = 0;
        m_syncSelfPositionInterval = 1f;
        this.m_lastSyncSelfPositionTime = 0f;
        this.m_bornPoint = UnityEngine.Vector3.zero;
        this.m_worldBossNPCPoint = UnityEngine.Vector3.zero;
        this.m_worldBossNPCEuler = UnityEngine.Vector3.zero;
        this.m_worldBossNPCScale = 1f;
        // Goes through the property setter, so the stored self object is cleared even while
        // mounted.
        this.m_selfGB = null;
        m_selfLastPos = Vector3.zero;
        m_forbidClickObject = false;
        IsFish = false;
        m_CurFishInfo = null;
    }

    /// <summary>
    /// Passes Release on to every sub-manager. The tables built in Init are kept.
    /// </summary>
    public void Release()
    {
        foreach(var k in m_sceneObjectMgrs.Keys)
        {
            SceneObjectManager sb = m_sceneObjectMgrs[k];
            sb.Release();
        }
    }
	
	/// <summary>
	/// Runs each frame while a scene is active: the timed position sync, one Update per manager in
	/// the m_sceneObjectMgrsKeys order, and then an optional auto-walk.
	/// </summary>
	public override void SysUpdate()
	{
        if (m_curSceneType == 0) return;

        SyncSelfPosition();

        for(int i = 0; i < m_sceneObjectMgrsKeys.Count; i++)
        {
            SceneObjectManager sb = m_sceneObjectMgrs[m_sceneObjectMgrsKeys[i]];
            sb.Update();
        }

        // Vector3.zero is the "no target" value. The self manager is steered toward the team
        // dungeon point each frame until ToPointPosition reports arrival, and then the target is
        // cleared so the walk stops.
        if (JuXianState.TeamFubenPosition != Vector3.zero)
        {
            SceneSelfManager selfManager = (m_sceneObjectMgrs[SceneObjectType.Self] as SceneSelfManager);
            if (selfManager.ToPointPosition(JuXianState.TeamFubenPosition))
            {
                JuXianState.TeamFubenPosition = UnityEngine.Vector3.zero;
            }
        }
		
	}

    /// <summary>
    /// Same guard and manager order as SysUpdate, but calls LateUpdate.
    /// </summary>
    public override void SysLateUpdate()
    {
        if (m_curSceneType == 0) return;
        
        for (int i = 0; i < m_sceneObjectMgrsKeys.Count; i++)
        {
            SceneObjectManager sb = m_sceneObjectMgrs[m_sceneObjectMgrsKeys[i]];
            sb.LateUpdate();
        }
    }

    private void HandleForbidClickObject(bool bForbidClickObject)
    {
        m_forbidClickObject = bForbidClickObject;
    }

    /// <summary>
    /// Casts a ray from the main camera through the pointer, against the layer named by
    /// SelfGameObjectTag only. It keeps hits tagged NPC or Enemy and clicks the first NPC hit, or
    /// the first player hit only when no NPC was hit, so NPCs win when both are under the pointer.
    /// </summary>
    void UpdateInput()
    {
        if (this.HasInput())
        {
            if (m_forbidClickObject) return;

            m_hitObjs[NPCGameObjectTag].Clear();
            m_hitObjs[PlayerGameObjectTag].Clear();
            Ray inRay = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
            // The ray is 1000 units long. The layer mask is built from the "Player" layer name.
            RaycastHit[] beHits = Physics.RaycastAll(inRay, 1000, 1 << LayerMask.NameToLayer(SelfGameObjectTag));
            for (int i = 0; i < beHits.Length; ++i)
            {
                UnityEngine.GameObject obj = beHits[i].collider.gameObject;
                if (obj.tag.Equals(NPCGameObjectTag) || obj.tag.Equals(PlayerGameObjectTag))
                {
                    m_hitObjs[obj.tag].Add(obj);
                }
            }
            if (m_hitObjs[NPCGameObjectTag].Count > 0)
            {
                this.OnObjectClicked(m_hitObjs[NPCGameObjectTag][0]);
            }
            else if (m_hitObjs[PlayerGameObjectTag].Count > 0)
            {
                this.OnObjectClicked(m_hitObjs[PlayerGameObjectTag][0]);
            }
        }
    }
    /// <summary>
    /// Objects without a SceneObject component are ignored. Subclasses can override this to change
    /// what a click does.
    /// </summary>
    protected virtual void OnObjectClicked(UnityEngine.GameObject go)
    {
        SceneObject so = go.GetComponent<SceneObject>();
        if (!NullUtil.IsNull(so)) 
            so.OnClicked();
    }

    /// <summary>
    /// True on the frame the left mouse button goes down, or when the first touch has just ended.
    /// </summary>
    bool HasInput()
    {
        if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
        {
            return true;
        }
        return false;
    }
    public void Enter(SceneType scene, bool isTrueEnter = true, Action cb = null)
    {
        Enter((int)scene, isTrueEnter, cb);
    }
    /// <summary>
    /// JuxianZhuang first fetches the area top-3 ranking and sends its enter request only in the
    /// callback, because AddTop3Player reads that ranking while the scene is built. All other
    /// scenes send the request at once.
    /// </summary>
    public void Enter(int scene, bool isTrueEnter = true, Action cb = null)
    {
        if (scene == (int)SceneType.JuxianZhuang)
        {
            RankSys.Instance.ReqAreaTop3(() => 
            {
                ReqEnterScene(scene, isTrueEnter, cb);
            });
        }
        else
        {
            ReqEnterScene(scene, isTrueEnter, cb);
        }

    }


    public void RebackView(SceneType scene)
    {
        RebackView((int)scene);
    }
    /// <summary>
    /// Asks the server to send the view of a scene again, using the current team leader from
    /// PveTeamDataMgr. The reply goes through the same ReqEnterSceneSuc and ReqEnterSceneFailed
    /// path as a normal enter.
    /// </summary>
    public void RebackView(int scene)
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.viewRebackReq = new CSActivityViewReback();
        body.viewRebackReq.screen = scene;
        body.viewRebackReq.leader = PveTeamDataMgr.Instance.MyTeamInfo.leader;
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_VIEW_REBACK, body, msg =>
        {
            ReqEnterSceneSuc(msg, scene);
        }, () =>
        {
            ReqEnterSceneFailed(scene);
        });
    }

    /// <summary>
    /// Builds the view-enter request. For each scene type, the screen field gets either the scene
    /// id itself or an id taken from the system that owns that mode.
    /// </summary>
    private void ReqEnterScene(int scene, bool isTrueEnter = true, Action cb = null)
    {
        //isTrueEnter 表示是否真的进入场景，有的时候只是通知服务器，进入某个场景，客户端不需要处理
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.viewEnterReq = new CSActivityViewEnter();
        switch (scene)
        {
            case (int)SceneType.JuxianZhuang:
            case (int)SceneType.Worldboss:
            case (int)SceneType.PvETeam:
                {
                    body.viewEnterReq.screen = scene;
                }
                break;
            // When isTrueEnter is false, screen stays unset, but no message is sent in that case
            // anyway.
            case (int)SceneType.GuildWarAttackCity:
                {
                    if (isTrueEnter)
                    {
                        body.viewEnterReq.screen = CGuildWarSys.Instance.GetRoomIndex();
                    }
                }
                break;
            case (int)SceneType.GuildWarBattle:
                {
                    body.viewEnterReq.screen = CGuildWarSys.Instance.GetBattleRoomIndex();
                    // The born position's x and z are sent as the request's x and y. The int cast
                    // happens before the multiply, so an x of 12.7 becomes 12 and then 1200.
                    body.viewEnterReq.x = (int)CGuildWarSys.Instance.GetBattleOwnBornPosByType().x * 100;
                    body.viewEnterReq.y = (int)CGuildWarSys.Instance.GetBattleOwnBornPosByType().z * 100;
                }
                break;
            case (int)SceneType.PveMap:
                {
                    body.viewEnterReq.screen = CPVESys.Instance.m_dataManager.m_sceneID;
                }
                break;
            case 7:
                {
                    body.viewEnterReq.screen = scene;
                }
                break;
            default:
                break;
        }
        // A running map uses its own scene id as screen, even though the switch above has no case
        // for it.
        if (CheckisPveTeamRunningScene(scene))
        {
            body.viewEnterReq.screen = scene;
        }

        if (isTrueEnter)
        {
            // Only a real-time guild war sets m_isRTGuildWar and the pvp flag. Later moves and the
            // leave message then carry the same flag.
            if (RealTimePVPSys.Instance.CheckIsRTGuildWar() && CGuildWarSys.Instance.GetIsISGuildWar())
            {
                m_isRTGuildWar = true;
                body.pvpGuildWarReq = new PvpGuildWar();
                body.pvpGuildWarReq.pvp_flag = 1;
            }
            CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_ENTER_VIEW, body, (tortador.SCPackage msg) =>
            {
                ReqEnterSceneSuc(msg, scene);
            }, () =>
            {
                ReqEnterSceneFailed(scene);
            });
        }
        else
        {
            // No message is sent here: the success path runs locally with a null package and then
            // cb is called. cb is called only on this branch; a real enter never invokes it.
            ReqEnterSceneSuc(null, scene);
            if (cb != null)
                cb();
        }
    }
    /// <summary>
    /// Records the scene and runs its handler. m_curSceneType keeps the raw id, while the lookup
    /// key for a running map becomes 100. For example, scene 150 stores 150 and runs
    /// OnReqEnterPveTeamRunMapSuc.
    /// </summary>
    private void ReqEnterSceneSuc(tortador.SCPackage msg, int scene)
    {
        // A repeated success for scene 7 while already in scene 7 is dropped. Repeats for any
        // other scene run their handler again.
        if (m_curSceneType == scene && m_curSceneType == 7) return;

        // Must be set before SetCurFollowSysID and the handler, since both read m_curSceneType.
        m_curSceneType = scene;
        
        if (CheckisPveTeamRunningScene())
            scene = 100;         //PveTeam的运行地图
        // The indexer throws for a scene without an entry before the null check runs, so this
        // check only guards entries that were stored as null.
        if (!NullUtil.IsNull(m_onReqEnterSceneSuc[scene]))
        {
            SetCurFollowSysID();
            m_onReqEnterSceneSuc[scene](msg,scene);
        }
        
    }
    /// <summary>
    /// Shared success path for JuxianZhuang and key 5. It stores the server's player list and
    /// registers handlers; objects are built later, when EnterStateFinish arrives and calls
    /// OnEnterScene, so creation waits for the game-state switch.
    /// </summary>
    private void OnReqEnterJuXianZhuangSuc(tortador.SCPackage msg, int scene)
    {
        // m_enterState stops a second success from registering every handler again; Exit resets
        // it.
        if (m_enterState > 0)
            return;

        m_enterState = 1;

        SaveSceneData(msg);

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.EnterStateFinish, OnEnterScene);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.JUXian_Msg_FishSceneEnable, HostStartFish);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.JuXian_Msg_ToFishPlace, SelfToFishPlace);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.ForbidClickObject, (eventid, p1, p2) =>
        {
            HandleForbidClickObject((bool)p1);
        });

        // Enter, leave, move and status notices from the server are all routed into this manager
        // while the scene is active.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, OnPlayerEnter);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, OnPlayerLeave);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_MOVE, OnPlayerMove);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_VIEW_STATUS, OnPlayerFish);
        // Only JuxianZhuang forces the JuXianZhuang state, and only PveMap switches to the prepare
        // state. Other scene ids that reach this handler start no state change here.
        switch (scene)
        {
            case (int)SceneType.JuxianZhuang:
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ChangeGameStateForce, EGameStateType.JuXianZhuangState, "juxianzhuang");
                break;
            case (int)SceneType.PveMap:
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ChangeGameState, EGameStateType.PreapareCommonState, "prepare_scene");
                break;
        }
        m_lastSyncSelfPositionTime = 0;
    }
    /// <summary>
    /// World boss scenes build their objects at once, with no wait for a game-state change. The
    /// self object is set up later, through InitGameStateSelf in ShowUI.
    /// </summary>
    private void OnReqEnterWorldBossSuc(tortador.SCPackage msg, int scene)
    {
        SaveSceneData(msg);
        CreateSceneItem(true);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.ForbidClickObject, (eventId, p1, p2) =>
        {
            HandleForbidClickObject((bool)p1);
        });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, OnPlayerEnter);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, OnPlayerLeave);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_MOVE, OnPlayerMove);
        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans, null);
        m_lastSyncSelfPositionTime = 0;
    }
    /// <summary>
    /// A null package means a notify-only enter (isTrueEnter false): no data is stored and
    /// CreateSceneItem(false) only re-announces players that already exist.
    /// </summary>
    private void OnReqEnterGuildWarAttackCitySuc(tortador.SCPackage msg, int scene)
    {
        if (msg != null)
        {
            SaveSceneData(msg);
            CreateSceneItem(true);
        }
        else
            CreateSceneItem(false);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.ForbidClickObject, (eventId, p1, p2) =>
        {
            HandleForbidClickObject((bool)p1);
        });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, OnPlayerEnter);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, OnPlayerLeave);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_MOVE, OnPlayerMove);
        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans, null);
        m_lastSyncSelfPositionTime = 0;
    }
    /// <summary>
    /// Unlike the attack-city path, a null package still builds the full scene, using whatever data
    /// is already stored.
    /// </summary>
    private void OnReqEnterGuildWarBattleSuc(tortador.SCPackage msg, int scene)
    {
        if (msg != null)
        {
            SaveSceneData(msg);
        }
        CreateSceneItem(true);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.ForbidClickObject, (eventId, p1, p2) =>
        {
            HandleForbidClickObject((bool)p1);
        });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, OnPlayerEnter);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, OnPlayerLeave);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_MOVE, OnPlayerMove);
        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans, null);
        CGuildWarSys.Instance.InSceneOverLogic();
        m_lastSyncSelfPositionTime = 0;
    }
    /// <summary>
    /// PveTeamRunMgr must be initialised before SaveSceneData, because the running-map path of
    /// SaveSceneData raises team events for it.
    /// </summary>
    private void OnReqEnterPveTeamRunMapSuc(tortador.SCPackage msg, int scene)
    {
        PveTeamRunMgr.Instance.Init();
        if (msg != null)
        {
            SaveSceneData(msg);

            // The server's own-team block is turned into a leader record and saved like any other
            // entry, so the team's leader and members appear together with the other players.
            tortador.SCActivityViewEnterNotify myTeamLeader = CPveTeamRuningMap.Instance.InitMyTeamPos(msg.body.viewEnterRsp.myTeam);
            SaveSceneData(myTeamLeader);
        }
        CreateSceneItem(true);
        
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.ForbidClickObject, (eventId, p1, p2) =>
        {
            HandleForbidClickObject((bool)p1);
        });
        // Team quit and leave events remove the given rid the same way a server leave notice does.
        EventSys.Instance.AddHander(EEventType.PveTeamSys_SelfMemberQuit, (eventid, o1, o2) =>
        {
            OnPlayerLeave((long)o1);
        });
        EventSys.Instance.AddHander(EEventType.PveTeamSys_MemberLeave, (eventid, o1, o2) =>
        {
            OnPlayerLeave((long)o1);
        });
        
        // Running maps use team-aware handlers: an enter brings in a leader with its members, a
        // leave removes them too, and echoes of the local player's own moves are dropped.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, HandlePveTeamRunPlayerEnter);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, HandlePveTeamPlayerLeave);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_MOVE, HandlePveTeamRunPlayerMove);
        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans, null);
        m_lastSyncSelfPositionTime = 0;
        // The self object is looked up by tag after the scene is built, and the
        // PveTeamSys_SelfEnterRunning event then carries the riding or standing object from
        // GetSelfGB.
        InitSelfGB();

        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_SelfEnterRunning, GetSelfGB());
    }

    /// <summary>
    /// Stores the wait-room players and registers handlers. Object creation is left to OnEnterScene
    /// after the state change below.
    /// </summary>
    private void OnReqEnterPveTeamWaitSuc(tortador.SCPackage msg, int scene)
    {
        SaveSceneData(msg);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.EnterStateFinish, OnEnterScene);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.ForbidClickObject, (eventId, p1, p2) =>
        {
            HandleForbidClickObject((bool)p1);
        });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, OnPlayerEnter);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, OnPlayerLeave);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_MOVE, OnPlayerMove);
        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans, null);
        m_lastSyncSelfPositionTime = 0;

        EventSys.Instance.AddHander(EEventType.PetSys_RefreshScenePet, (eventid, p1, p2) =>
        {
            UpdateSelfPet();
        });
        
        //仅PveTeam进行切换状态，这样可以保证和scene管理器经管数据时在同一帧
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
        {
            // Already in JuXianZhuangState, so the change has to be forced to re-enter the same
            // state; from any other state a normal change is enough.
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ChangeGameStateForce, EGameStateType.JuXianZhuangState, "pveTeamWait");
        }
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ChangeGameState, EGameStateType.JuXianZhuangState, "pveTeamWait");
        }
    }
    /// <summary>
    /// While CTigerVsDragonSys reports m_isConnectingPvpSvr, the enter is dropped and
    /// m_curSceneType is set back to 0, which also stops the per-frame sync.
    /// </summary>
    private void OnReqTigerVsDragonWaitSuc(tortador.SCPackage msg, int scene)
    {
        if(CTigerVsDragonSys.Instance.m_isConnectingPvpSvr)
        {
            m_curSceneType = 0;
            return;
        }
        if (msg != null)
        {
            SaveSceneData(msg);
        }
        CreateSceneItem(true);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, OnPlayerEnter);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, OnPlayerLeave);
        // Moves go through the running-map handler, which ignores error replies and the local
        // player's own rid before applying them.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_MOVE, HandlePveTeamRunPlayerMove);

        EventSys.Instance.AddHander(EEventType.PetSys_RefreshScenePet, (eventid, p1, p2) =>
        {
            UpdateSelfPet();
        });

        // The play window is turned on and its chat turned off; these two calls are only made for
        // this scene.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, true);
        EventSys.Instance.AddEventNow(EEventType.Msg_Set_PlayWindow_Chat_Stat, false);
        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans, null);
        m_lastSyncSelfPositionTime = 0;
    }

    /// <summary>
    /// Keeps the last fish data; a reply without fishDataRsp leaves the stored data unchanged.
    /// </summary>
    public void LoadFishDataFromeNet(tortador.SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.fishDataRsp != null)
        {
            m_CurFishInfo = msg.body.fishDataRsp;
        }
    }
    /// <summary>
    /// On SysResetEvt5AM, asks the server to re-initialise; the reply is ignored.
    /// </summary>
    private void ResetFinishData()
    {
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_REINIT, null, msg =>
        {

        });
    }
    /// <summary>
    /// True when either feature has reached its unlock level and has something pending: fishing
    /// with surplus_times above 0, or the team dungeon reporting NeedPoint. Without fish data, the
    /// fishing part is false.
    /// </summary>
    public bool CheckRedPoint()
    {
        if((CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Juxianzhuang) && m_CurFishInfo != null && m_CurFishInfo.surplus_times > 0)
            ||(CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.TeamFuben) && CTeamFuBenSys.Instance.NeedPoint))
        {
            return true;
        }
        return false;
    }

    public SCFishDataRsp GetFishData()
    {
        return m_CurFishInfo;
    }

    /// <summary>
    /// A status change first lets the rider leave the mount while keeping its path, and then
    /// switches the player's fishing state.
    /// </summary>
    private void OnPlayerFish(tortador.SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.viewStatusRsp != null)
        {
            HandleMountMoveInfoBeforeStartFish(msg.body.viewStatusRsp.rid, msg.body.viewStatusRsp.status);
            (m_sceneObjectMgrs[SceneObjectType.Player] as ScenePlayerManager).PlayerFishEnable(msg.body.viewStatusRsp.rid, msg.body.viewStatusRsp.status, 1);
        }
    }

    /// <summary>
    /// Only status 1 is handled. The mount's queued positions are copied first, because dismounting
    /// destroys the mount object; the player then walks on to the last queued point. For example, a
    /// queue of [A, B, C] sends the player on toward C.
    /// </summary>
    private void HandleMountMoveInfoBeforeStartFish(long rid, int fishStatus)
    {
        if (fishStatus == 1)
        {
            SceneObjectID objID = new SceneObjectID();
            objID.rid = rid;
            objID.type = SceneObjectIDType.Mount;
            SceneObject mountSO = m_sceneObjectMgrs[SceneObjectType.Mount].GetSceneObject(objID);
            if (mountSO == null)
            {
                return;
            }
            // Copied into a new list, so the points survive the mount being destroyed on the next
            // line.
            List<Vector3> posList = new List<Vector3>((mountSO as SceneMount).m_positions);
            HandleMountStausPlayerChange(rid, false);

            if (posList.Count > 0)
            {
                objID.type = SceneObjectIDType.Player;              //继续运动到指定坐标
                SceneObject so = m_sceneObjectMgrs[SceneObjectType.Player].GetSceneObject(objID);
                if (so == null)
                {
                    return;
                }
                (so as ScenePlayer).AddPos(posList[posList.Count - 1], false);
            }
        }
    }
    /// <summary>
    /// Gets off the mount first, because the walk to the fishing spot is planned for the man
    /// object. A zero result from ToFishPlaceLine means no point was found and nothing is sent.
    /// </summary>
    private void SelfToFishPlace(EEventType eventID, object param1, object param2)
    {
        if (MountSys.Instance.m_selfOnMount)
        {
            HandleMountStausSelfChange(false);
            MountSys.Instance.m_selfOnMount = false;
        }
        UnityEngine.Vector3 pos = UnityEngine.Vector3.zero;
        // The local player walks there, and the destination is sent to the server directly rather
        // than waiting for the two-second sync.
        pos = (m_sceneObjectMgrs[SceneObjectType.Self] as SceneSelfManager).ToFishPlaceLine();
        if (pos != UnityEngine.Vector3.zero)
        {
            this.SendPos(pos);
        }
    }

    /// <summary>
    /// param1 is the fishing state and param2 the weapon id; anything that is not an int is
    /// ignored. State 1 hides other players, pets and mounts, state 4 shows them again (pets only
    /// while the pet feature is on), and state 3 dismounts the local player.
    /// </summary>
    private void HostStartFish(EEventType eventID, object param1, object param2)
    {
        if (!(param1 is int) || !(param2 is int))
        { 
            return; 
        }
        int FishStat = (int)param1;
        int WeaponID = (int)param2;

        // Called before the state is applied, so the position is synced; the call only sends once
        // the two-second timer has run out.
        this.SyncSelfPosition();

        if (FishStat == 1)
        {
            (m_sceneObjectMgrs[SceneObjectType.Player] as ScenePlayerManager).ShowOrHidenPlayers(false);
            (m_sceneObjectMgrs[SceneObjectType.Pet] as ScenePetManager).ShowOrHidenPets(false);
            (m_sceneObjectMgrs[SceneObjectType.Mount] as SceneMountManager).ShowOrHidenMounts(false);
        }
        else if (FishStat == 4)
        {
            (m_sceneObjectMgrs[SceneObjectType.Player] as ScenePlayerManager).ShowOrHidenPlayers(true);
            // While the pet feature is switched off, pets stay hidden even after fishing ends.
            if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
            {
                (m_sceneObjectMgrs[SceneObjectType.Pet] as ScenePetManager).ShowOrHidenPets(true);
            }
            else
            {
                (m_sceneObjectMgrs[SceneObjectType.Pet] as ScenePetManager).ShowOrHidenPets(false);
            }
            (m_sceneObjectMgrs[SceneObjectType.Mount] as SceneMountManager).ShowOrHidenMounts(true);
        }
        else if(FishStat == 3)
        {
            HandleMountStausSelfChange(false);
        }
        (m_sceneObjectMgrs[SceneObjectType.Self] as SceneSelfManager).EnableSelfFishAnimation(FishStat, WeaponID);
    }

    /// <summary>
    /// Makes sure a MainCameraGB root with a child Camera exists and has a FollowCamera. It then
    /// sets the follow camera's position and angles: fixed values for JuxianZhuang and PvETeam, and
    /// the loaded map's camera for battle-type scenes.
    /// </summary>
    private void InitCamera(bool forceWorldboss = false)
    {
        // GameObject.Find returns only active objects, so an inactive MainCameraGB is not found
        // and a second one is built.
        if (GameObject.Find("MainCameraGB") == null)
        {
            GameObject go = new GameObject("MainCameraGB");
            GameObject ca = new GameObject("Main Camera");
            ca.transform.parent = go.transform;
            ca.GetOrAddComponent<Camera>();
        }
        GameObject.Find("MainCameraGB").GetOrAddComponent<FollowCamera>();

        // These fixed values are set before the map check below, so they still apply when the map
        // has no camera point.
        if (this.m_curSceneType == (int)SceneType.JuxianZhuang || this.m_curSceneType == (int)SceneType.PvETeam)
        {
            if (!forceWorldboss)
            {
                FollowCamera.m_CameraPosition = new Vector3(51, 7.8f, 91.2f);
                FollowCamera.m_CameraEulerAngles = new Vector3(41, 180, 0);
            }
        }

        // 获取地图机位点
        List<tools.MapData.ReqMapItem> reqMapItemList = new List<tools.MapData.ReqMapItem>();
        // A map without any PT_Camera point stops here, and the map's own camera values below are
        // never applied.
        GetMapItem(ref reqMapItemList, PointType.PT_Camera);
        if (reqMapItemList.Count <= 0)
        {
            return;
        }  


		// World boss, both guild war scenes, running maps and scene 7 take the camera from the
		// loaded map. The roll angle is always set to 0.
		if (this.m_curSceneType == (int)SceneType.Worldboss || forceWorldboss || 
            this.m_curSceneType == (int)SceneType.GuildWarAttackCity || this.m_curSceneType == (int)SceneType.GuildWarBattle 
            || CheckisPveTeamRunningScene() || m_curSceneType == 7)
        {
			// LoadingState.m_reqmap is the map loaded for the current scene; GetMapItem and
			// AddTop3Player read it too.
			tools.MapData.ReqMap rm = LoadingState.m_reqmap;            
            FollowCamera.m_CameraPosition = new Vector3(rm.m_CameraPosition.x, rm.m_CameraPosition.y, rm.m_CameraPosition.z);
            FollowCamera.m_CameraEulerAngles = new Vector3(rm.m_CameraEulerAngles.x, rm.m_CameraEulerAngles.y, 0);
            if (CheckisPveTeamRunningScene())
            {
                EventSys.Instance.AddEventNow(EEventType.CameraDirectMove, null);
            }
        }

    }
    /// <summary>
    /// Stores every entry of the enter reply's list. The reply must have a body and viewEnterRsp,
    /// as they are read without null checks.
    /// </summary>
    private void SaveSceneData(tortador.SCPackage msg)
    {
        foreach (var v in msg.body.viewEnterRsp.list)
        {
            SaveSceneData(v);
        }
    }

    /// <summary>
    /// On a running map, one entry is a team leader. Its members are expanded into their own player
    /// records and announced one by one, after the leader, so PveTeamRunMgr links each member to
    /// its team id.
    /// </summary>
    private void SaveSceneData(tortador.SCActivityViewEnterNotify data)
    {
        AddSceneData(data);
        if (CheckisPveTeamRunningScene(m_curSceneType) && data != null)
        {
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_LeaderEnter, data.rid, data.teamID);
            for (int i = 0; i < data.teamMembers.Count; ++i)
            {
                SCActivityViewEnterNotify memberEnterData = ScenePlayerData.TeamMembers2EnterNotify(data.teamMembers[i], data);
                this.AddSceneData(memberEnterData);
                EventSys.Instance.AddEventNow(EEventType.PveTeamSys_PlayerEnter, memberEnterData.rid, data.teamID);
            }
        }
    }

    /// <summary>
    /// Turns one server record into stored scene data. The local player's record only sets
    /// m_selfPos, and records with rid 0 are dropped. Server x and y are hundredths of a unit on
    /// the ground plane and z is height: x=1500, y=2300, z=3 gives (15, 3, 23).
    /// </summary>
    private void AddSceneData(tortador.SCActivityViewEnterNotify data)
    {
        if (data != null && data.rid == CAccMgr.Instance.RID)
        {
            m_selfPos = new UnityEngine.Vector3(((float)data.x) / 100f, data.z, ((float)data.y) / 100f);
        }
        if (data == null || data.rid == CAccMgr.Instance.RID || data.rid == 0) { return; }
        ScenePlayerData playerData = new ScenePlayerData(data);
        m_sceneDatas[SceneObjectType.Player].Add(playerData);
        // Running maps add no pet data here.
        if (!CheckisPveTeamRunningScene())           //PVETeam   在player自动添加
        {
            if (data.pet_id != 0 || data.pet != null)
            {
                if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
                {
                    ScenePetData petData = new ScenePetData(data);
                    if (petData.m_ID != 0) { m_sceneDatas[SceneObjectType.Pet].Add(petData); }
                }
            }
        }
    }

    /// <summary>
    /// A failed enter only logs a warning; m_curSceneType and every handler stay as they were.
    /// </summary>
    private void ReqEnterSceneFailed(int scene)
    {
        CDebug.LogWarning("enter scene " + scene.ToString() + " error");
    }
    /// <summary>
    /// Runs when a game state finishes entering. The scene objects are built only for the
    /// JuXianZhuang and prepare states; the state's EnterBase is then called when the current state
    /// is one of those two classes.
    /// </summary>
    private void OnEnterScene(EEventType eventId, object param1, object param2)
    {
        if ((EGameStateType)param1 == EGameStateType.JuXianZhuangState || (EGameStateType)param1 == EGameStateType.PreapareCommonState)
        {
            CreateSceneItem();
        }
        BaseGameState state = GameRoot.Instance.GetState(GameRoot.Instance.GetCurStateType());
        if (state is JuXianState || state is PrepareCommonState)
        {
            state.EnterBase();
        }
    }
    /// <summary>
    /// Builds the scene in a set order: UI, then camera, then the root nodes. CreateSceneNode looks
    /// up MainCameraGB and its Camera, so InitCamera must run first. With isTrueEnter false nothing
    /// is built, and only existing players are announced again.
    /// </summary>
    private void CreateSceneItem(bool isTrueEnter = true)
    {
        // Passing 0 makes ShowUI use m_curSceneType. ShowUI also sets up the game-state self
        // object that CreteSelfMountInGameState needs below.
        ShowUI(0);
        InitCamera();
        if (isTrueEnter)
        {
            // Each scene type then spawns its own fixed content. The player, pet and mount steps
            // after the chain run for every scene.
            CreateSceneNode();
            if (m_curSceneType == (int)SceneType.JuxianZhuang)
            {
                CreateNPCs();
                CreateSelf(SceneBornType.Common);
                AddTop3Player();
            }
            else if (m_curSceneType == (int)SceneType.PveMap)
            {
                CreateSelf(SceneBornType.Common);
            }
            else if (CheckisPveTeamRunningScene())
            {
                CPveTeamRuningMap.Instance.CreateNPC();
            }
            else if (m_curSceneType == (int)SceneType.PvETeam)
            {
                CreateSelf(SceneBornType.Common);
            }
            else if(m_curSceneType == 7)
            {
                ChangeFaBao();
                UpdateSelfPet();
            }
            // Players come before their pets, because CreatePlayerPets and OnPetEnter look up the
            // owner object to follow.
            CreatePlayers();
            if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
            {
                CreatePlayerPets();
            }
			// Mounts the self object built by InitGameStateSelf; this only applies to the scenes
			// where CheckNeedCreateSelf is true.
			CreteSelfMountInGameState();
        }
        else
        {
            // For each stored record the id type comes from the data, so top-3 display records are
            // looked up under their own type, and only objects that still exist are announced
            // again.
            for (int i = 0; i < m_sceneDatas[SceneObjectType.Player].Count; i++)
            {
                SceneObjectData sharedLinkData = m_sceneDatas[SceneObjectType.Player][i];
                SceneObjectID objId = new SceneObjectID();
                objId.rid = sharedLinkData.m_ID;
                objId.type = sharedLinkData is ScenePlayerData
                    ? (sharedLinkData as ScenePlayerData).m_ObjectIdType : SceneObjectIDType.Player;
                SceneObject sharedLink = m_sceneObjectMgrs[SceneObjectType.Player].GetSceneObject(objId);
                if (!NullUtil.IsNull(sharedLink))
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerEnterScene, sharedLink);
                }
            }
        }

        // Fired in both cases, once the scene is complete.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.EndCreateScene, null);
    }
    /// <summary>
    /// param1 is an optional bool. When it is null a leave message is sent and JuxianZhuang returns
    /// to the main city; when it is a bool, that value decides whether the message is sent.
    /// </summary>
    private void OnLeaveScene(EEventType eventID, object param1, object param2)
    {
        bool isSendMsg = true;
        if (param1 != null)
        {
            isSendMsg = (bool)param1;
        }

        // The leave message carries the pvp flag once if a real-time guild war is active, and the
        // flag is cleared at the same time.
        if (isSendMsg)
        {
            tortador.CSPackageBody body = new tortador.CSPackageBody();
            body.viewLeaveReq = new CSActivityViewLeave();
            if (m_isRTGuildWar)
            {
                m_isRTGuildWar = false;
                body.pvpGuildWarReq = new PvpGuildWar();
                body.pvpGuildWarReq.pvp_flag = 1;
            }
            CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, body, null, false, null, true, 
                false, new CNetSendOption(-1, false, 8000),false,false);
        }

        // Each scene closes its own windows, forces the local player off any mount where needed,
        // and calls Exit. JuxianZhuang keeps its scene data only when param1 was given.
        switch (this.m_curSceneType)
        {
            case (int)SceneType.JuxianZhuang:
                SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.UI_Return_City_1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, false);
                // Exit is told to go to the main city only when param1 is null; the explicit
                // ChangeState below makes that switch in the same case.
                Exit(param1 == null ? true : false, true);
                if (param1 == null)
                {
                    GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
                }
                break;
            case (int)SceneType.Worldboss:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, false);
                EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false);
                Exit(true, true);
                break;
            case (int)SceneType.GuildWarBattle:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, false);
                Exit(true, true);
                break;
            case (int)SceneType.GuildWarAttackCity:
            case (int)SceneType.PveMap:
                EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, false, 1);
                // isSendMsg is passed as NeedRemoveSceneData, so a leave without a message keeps
                // these scenes' objects.
                Exit(true, isSendMsg);
                break;
            case 7:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 1, "main_ui_window");
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "tiger_vs_dragon_wait_ui_window");
                EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false);
                Exit(true, true);
                break;
        }
        // Running maps match no case above, since their id is between 100 and 200, and are torn
        // down here instead.
        if (CheckisPveTeamRunningScene())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_wait_ui_window, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 1, "main_ui_window");
            EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false);
            Exit(true, true);
        }
    }

    public bool CheckisPveTeamRunningScene()
    {
        return CheckisPveTeamRunningScene(m_curSceneType);
    }
    /// <summary>
    /// The range is inclusive: 100 and 200 are running maps, 99 and 201 are not.
    /// </summary>
    public bool CheckisPveTeamRunningScene(int sceneID)
    {
        return sceneID >= 100 && sceneID <= 200;
    }
    /// <summary>
    /// Opens the windows for a scene type; 0 means the current scene. It then creates or clears the
    /// game-state self object and opens the scene's own window from m_scene_UIMap when one is
    /// listed.
    /// </summary>
    private void ShowUI(int type = 0)
    {
        if (type == 0) { type = m_curSceneType; }
        switch (type)
        {
            case (int)SceneType.JuxianZhuang:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.message_ui_window);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.msgeverywhere_ui_window);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 0, "main_ui_window");
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window);
                break;
            case (int)SceneType.Worldboss:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 1, "main_ui_window");
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true, 1);
                if (WorldBossSys.Instance.GetState() == WorldBossSys.EnumState.ES_Dead)
                {
                    EventSys.Instance.AddEvent(EEventType.ShowPlayerDieFx);
                }
                break;
            case (int)SceneType.GuildWarAttackCity:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 1, "main_ui_window");
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true, 1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_sec_ui_window, false);
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowBothSideGuild, false, false);
                break;
            case (int)SceneType.GuildWarBattle:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, true, CGuildWarSys.Instance.GetIsISGuildWar() ? 2 : 1);
                break;
            case (int)SceneType.PveMap:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 1, "main_ui_window");
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true, 3);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.msgeverywhere_ui_window);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_sec_ui_window, false);
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowBothSideGuild, false, false);
                break;
            case (int)SceneType.PvETeam:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.msgeverywhere_ui_window);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 101, "main_ui_window");
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true, 1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_wait_ui_window, true);
                break;
            case 7:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 101, "main_ui_window");
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.msgeverywhere_ui_window);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true, 4);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 0, "tiger_vs_dragon_wait_ui_window");
                break;
            default:
                break;
        }
        // Running maps have no case in the switch above, so their windows are opened here.
        if (CheckisPveTeamRunningScene())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.msgeverywhere_ui_window);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 101, "main_ui_window");
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true, 1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_wait_ui_window, true, 1);
        }
        // Runs on every ShowUI call, so leaving a game-state scene type also clears
        // SelfSoInGamestate.
        InitGameStateSelf();
        if (this.m_scene_UIMap.ContainsKey(type))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(m_scene_UIMap[type], RessType.RT_FightWindow, true, 0, "", null);
        }
    }
    //创建根据场景结点
    private void CreateSceneNode()
    {
        // In running maps and scene 7 the local player is forced off any mount before the scene is
        // built.
        if (CheckisPveTeamRunningScene()|| m_curSceneType == 7)
        {
            EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false);
        }
        // Any root left from an earlier build is destroyed, and the type roots are cleared, so
        // each enter starts from a fresh hierarchy.
        this.m_sceneRootNode = UnityEngine.GameObject.Find(SCENENODENAME);
        if (!NullUtil.IsNull(this.m_sceneRootNode))
        { 
            GameObject.Destroy(this.m_sceneRootNode); 
        }
        this.m_sceneObjectRoots.Clear();

        //创建场景根节点
        this.m_sceneRootNode = new UnityEngine.GameObject();
        this.m_sceneRootNode.name = SCENENODENAME;
        this.m_sceneRootNode.GetOrAddComponent<Juxian3DWindow>();
        // Needs the camera made by InitCamera; without MainCameraGB this line throws.
        UnityEngine.GameObject cameraParent = UnityEngine.GameObject.Find("MainCameraGB");
        Camera camera = cameraParent.GetComponentInChildren<Camera>();
        UICamera juxianWindowCamera = camera.gameObject.GetOrAddComponent<UICamera>();
        juxianWindowCamera.eventType = UICamera.EventType.World_3D;
        // The UI camera takes 3D world events only from the "Player" and "Enemy" layers, which
        // matches the layer used by UpdateInput's raycast.
        juxianWindowCamera.eventReceiverMask = (1 << LayerMask.NameToLayer(SelfGameObjectTag) | 1 << LayerMask.NameToLayer(PlayerGameObjectTag));
        //自己对象节点
        GameObject so = new GameObject();
        so.name = "Self";
        so.transform.parent = this.m_sceneRootNode.transform;
        so.transform.position = UnityEngine.Vector3.zero;
        this.m_sceneObjectRoots.Add(SceneObjectType.Self, so);

        //角色对象节点
        so = new GameObject();
        so.name = "Players";
        so.transform.parent = this.m_sceneRootNode.transform;
        so.transform.position = UnityEngine.Vector3.zero;
        this.m_sceneObjectRoots.Add(SceneObjectType.Player, so);

        //NPC对象节点
        so = new GameObject();
        so.name = "NPC";
        so.transform.parent = this.m_sceneRootNode.transform;
        so.transform.position = UnityEngine.Vector3.zero;
        this.m_sceneObjectRoots.Add(SceneObjectType.NPC, so);


        so = new GameObject();
        so.name = "Pet";
        so.transform.parent = this.m_sceneRootNode.transform;
        so.transform.position = UnityEngine.Vector3.zero;
        this.m_sceneObjectRoots.Add(SceneObjectType.Pet, so);
		
		so = new GameObject();
		so.name = "Mount";
		so.transform.parent = this.m_sceneRootNode.transform;
		so.transform.position = UnityEngine.Vector3.zero;
		this.m_sceneObjectRoots.Add(SceneObjectType.Mount, so);

        // The FaBao root of other players is rebuilt too, and the rid dictionary is emptied with
        // it, because the objects it held were children of the destroyed root.
        if (m_otherPlayerFabaoRoot != null)
        {
            GameObject.DestroyImmediate(m_otherPlayerFabaoRoot);
            m_otherPlayerFabaoRoot = null;
        }

        m_otherPlayerFabaoRoot = new GameObject();
        m_otherPlayerFabaoRoot.name = "otherFabaoRoot";
        scenePlayerFaBaoDic.Clear();
        // The new root starts visible or hidden according to the current m_showOtherPeople value.
        ShowOrHideOtherFabao();
    }
    //创建SelfObject
    private void CreateSelf(SceneBornType type = SceneBornType.Common)
    {
        // Builds the local player at the Self root's origin with the given born type, announces
        // it, and then adds the mount, pet and FaBao, each only when its feature or equipment is
        // on.
        SceneSelfManager mgr = m_sceneObjectMgrs[SceneObjectType.Self] as SceneSelfManager;
        SceneObject so=mgr.CreateObject(this.m_sceneObjectRoots[SceneObjectType.Self].transform, UnityEngine.Vector3.zero, type);
        
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfEnterScene, so);
        // Only an equipped mount is built here; CreateSelfMount also skips it while the horse is
        // set to hidden.
        if (MountSys.Instance.m_equipMount)
        {
            CreateSelfMount(so);
        }

        if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
        {
            CreatePet(so, SceneBornType.Common);
        }
        if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.MagicWeapon))
        {
            CreateSelfFabao(so);
        }
    }
    /// <summary>
    /// The single FaBao object of the local player. InitFaBao replaces it, and DestroySceneRootNode
    /// destroys it and sets it to null.
    /// </summary>
    private GameObject m_selfFaBaoGO = null;
    /// <summary>
    /// Loads a FaBao model by id, places it at an offset on the player object and makes it follow
    /// that object. The offset depends on whether the player rides and whether the outfit model
    /// name contains "female". Nothing happens in MainCityState or while the feature is off.
    /// </summary>
    private void InitFaBao(int fabaoID, SceneObject so, float baseFollowSpeed, float speedBonus)
    {
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.MagicWeapon) || GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState)
        {
            return;
        }

        // The previous object is only deactivated before the new one replaces the reference.
        if (m_selfFaBaoGO != null)
        {
            m_selfFaBaoGO.SetActive(false);
        }

        ResMagicWeapon res = ResourceSys.Instance.GetEntry<zenrelin.ResMagicWeaponList>(fabaoID) as ResMagicWeapon;
        m_selfFaBaoGO = (UnityEngine.GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MagicWeapon, res.model, RessStorgeType.RST_Never, false, false);
        m_selfFaBaoGO.SetActive(true);
        if (so != null)
        {
            Vector3 followPoint = Vector3.zero;
            // The riding offsets are used only when a mount is equipped, allowed in this state and
            // not hidden; in every other case the standing offsets are used.
            if (MountSys.Instance.m_equipMount && MountSys.Instance.CheckIsCanMountGameState() 
                && !MountSys.Instance.IsHideSelfHorse())
            {
                if (GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName().Contains("female"))
                {
                    followPoint = HandleMainCity3DWindow.m_fabaoPositionOfFemaleInRide;
                }
                else
                {
                    followPoint = HandleMainCity3DWindow.m_fabaoPositionOfMaleInRide;
                }
            }
            else
            {
                if (GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName().Contains("female"))
                {
                    followPoint = HandleMainCity3DWindow.m_fabaoPositionOfFemaleInStand;
                }
                else
                {
                    followPoint = HandleMainCity3DWindow.m_fabaoPositionOfMaleInStand;
                }
            }

            // TransformPoint turns the local offset into world space, so the FaBao appears at its
            // follow point at once instead of flying in from the origin.
            m_selfFaBaoGO.transform.position = so.transform.TransformPoint(followPoint);
            FollowerFaBao.AddFollowComponent(m_selfFaBaoGO, so.gameObject, baseFollowSpeed,
                                                speedBonus, followPoint, 1.0f, 0.3f);
        }
    }

    //创建players
    private void CreatePlayers()
    {
        // Spawns every stored player record under the Players root and announces it, then adds a
        // mount for real players whose horse is not hidden, and a FaBao outside running maps.
        // Top-3 display records get no mount, because only the Player id type passes.
        for (int i = 0; i < m_sceneDatas[SceneObjectType.Player].Count; i++)
        {
            SceneObjectData od = m_sceneDatas[SceneObjectType.Player][i];
            if (od != null)
            {
                SceneObject so = m_sceneObjectMgrs[SceneObjectType.Player].CreateObject(od, this.m_sceneObjectRoots[SceneObjectType.Player].transform, SceneType.JuXianZhuang);
                // A record the manager cannot build is skipped without any event.
                if (so == null) continue;
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerEnterScene, so);

                ScenePlayer playerSO=so as ScenePlayer;
                //坐骑
                if (playerSO.m_data.m_ObjectIdType == SceneObjectIDType.Player && !playerSO.m_data.m_isHideHorse)
                {
                    CreatePlayerMount(od.m_ID, so);
                }

                //法宝
                int MagicWeaponID = playerSO.GetCurrentFaBao();
                // Running maps never get other players' FaBao objects; an id of 0 means none is
                // equipped.
                if (MagicWeaponID != 0 && !CheckisPveTeamRunningScene())
                {
                    var obj = InitPlayerFabao(MagicWeaponID, playerSO);
                    if (obj != null)
                    {
                        // Only the first FaBao stored for a rid is kept in the dictionary.
                        if (!scenePlayerFaBaoDic.ContainsKey(playerSO.m_data.m_ID))
                        {
                            scenePlayerFaBaoDic.Add(playerSO.m_data.m_ID, obj);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds another player's FaBao when the feature is on. The offset is chosen from the player's
    /// avatar model name and horse flag, and the object is parented under the shared FaBao root, so
    /// ShowOrHideOtherFabao hides all of them at once.
    /// </summary>
    private GameObject InitPlayerFabao(int fabaoID, ScenePlayer player)
    {
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.MagicWeapon))
        {
            return null;
        }

        ResMagicWeapon res = ResourceSys.Instance.GetEntry<zenrelin.ResMagicWeaponList>(fabaoID) as ResMagicWeapon;
        GameObject go = null;

        go = (UnityEngine.GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MagicWeapon, res.model, RessStorgeType.RST_Never, false, false);
        if (player != null)
        {
            Vector3 followPoint = Vector3.zero;
            // m_isHideHorse decides between the riding and standing offsets, without checking
            // whether a mount object really exists.
            if (!player.m_data.m_isHideHorse)
            {
                if (CClothesSys.getClothesModelName(player.m_data.m_avatar).Contains("female"))
                {
                    followPoint = HandleMainCity3DWindow.m_fabaoPositionOfFemaleInRide;
                }
                else
                {
                    followPoint = HandleMainCity3DWindow.m_fabaoPositionOfMaleInRide;
                }
            }
            else
            {
                if (CClothesSys.getClothesModelName(player.m_data.m_avatar).Contains("female"))
                {
                    followPoint = HandleMainCity3DWindow.m_fabaoPositionOfFemaleInStand;
                }
                else
                {
                    followPoint = HandleMainCity3DWindow.m_fabaoPositionOfMaleInStand;
                }
            }

            go.transform.position = player.transform.TransformPoint(followPoint);
            // The FaBao root is made with no parent, so its root transform is itself and the FaBao
            // becomes its direct child.
            go.transform.parent = m_otherPlayerFabaoRoot.transform.root;
            FollowerFaBao.AddFollowComponent(go, player.gameObject, 6.525f, 1.0f,
                                                followPoint, 1.0f, 0.3f);
        }
        return go;

    }

    private void CreateSelfFaboInGameState()
    {

    }
    /// <summary>
    /// Builds the local FaBao once the player reaches the feature's level. The equipped id and the
    /// hidden flag come from the MagicWeaponSys Lua system; an id of 0 or the hidden flag hides any
    /// existing object.
    /// </summary>
    private void CreateSelfFabao(SceneObject selfPlayer)
    {

        if (OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.MagicWeapon) > CAccMgr.Instance.Level)
        {
            return;
        }

        //法宝
        LuaSystemRoot luaSys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
        int MagicWeaponID = luaSys.GetLuaIntData("GetUseMagicWeaponID");
        if (MagicWeaponID == 0 || luaSys.GetLuaBoolData("IsHideMW"))
        {
            if (m_selfFaBaoGO != null)
            {
                m_selfFaBaoGO.SetActive(false);
            }
            return;
        }

        if (MountSys.Instance.m_equipMount && MountSys.Instance.CheckIsCanMountGameState() 
            && !MountSys.Instance.IsHideSelfHorse())
        {
            ResHorse mountRes = MountSys.GetResHorse(MountSys.Instance.EquipMountID);
            // A horse Speed of 1500 gives a follow speed bonus of 1.5. When no horse record is
            // found, the bonus stays 1.0.
            float speedBonus = mountRes != null ? (float)mountRes.Speed / 1000.0f : 1.0f;
            InitFaBao(MagicWeaponID, selfPlayer, 6.525f, speedBonus);
        }
        else
        {
            InitFaBao(MagicWeaponID, selfPlayer, 6.525f, 1.0f);
        }
        
    }

    //创建NPCs
    private void CreateNPCs()
    {
        // Only JuxianZhuang has fixed NPCs: the HongBao NPC always, and the ChunJieHongBao NPC
        // when the ActivityData Lua system reports one.
        if (this.m_curSceneType == (int)SceneType.JuxianZhuang)
        {
            CreateNPC(SceneNPCSysType.HongBao);
            
            LuaSystemRoot luaSys = GameRoot.Instance.GetLuaSystem("ActivityData");
            bool Hasinit = luaSys.GetLuaBoolData("CheckHasChunjiehongbao");
            if (Hasinit)
            {
                CreateNPC(SceneNPCSysType.ChunJieHongBao);
            }
        }
    }
    public void CreateNPC(SceneNPCSysType type)
    {
        CreateNPC(GetNPCID(type));
    }
    /// <summary>
    /// Finds the first NPC table row whose openSystem equals the given type and returns its ID, or
    /// -1 when no row matches. World boss scenes always get 0, so they never search the table.
    /// </summary>
    private int GetNPCID(SceneNPCSysType type)
    {
        if (m_curSceneType == (int)SceneType.Worldboss)
        {
            return 0;
        }
        // The table is scanned in full on each call, and the first row that matches is taken.
        Dictionary<object, ProtoBuf.IExtensible> dict = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResNPCList>();
        foreach (KeyValuePair<object, ProtoBuf.IExtensible> kv in dict)
        {
            ResNPC res = kv.Value as ResNPC;
            if (res.openSystem == (int)type)
            {
                return res.ID;
            }
        }
        return -1;
    }
    /// <summary>
    /// A negative id is refused with a warning, and nothing is built. Otherwise the NPC is created
    /// under the NPC root, which must already exist, and announced.
    /// </summary>
    public SceneObject CreateNPC(int NPCID)
    {
        if (NPCID < 0)
        {
            CDebug.LogWarning("no this npc type");
            return null;
        }

        SceneObject mer = m_sceneObjectMgrs[SceneObjectType.NPC].CreateObject(NPCID, this.m_sceneObjectRoots[SceneObjectType.NPC].transform);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.NPCEnterScene, mer);
        return mer;
    }
    /// <summary>
    /// Adds a team leader and each member, and then sends leave events for members that
    /// PveTeamRunMgr still lists for that team but that the notice no longer contains. For example,
    /// known members [A, B, C] and a notice with [A, C] raise a leave for B.
    /// </summary>
    private void HandlePveTeamRunPlayerEnter(tortador.SCPackage msg)
    {
        if (msg == null || msg.body == null) return;
        SCActivityViewEnterNotify teamLeader = msg.body.viewEnterNotifyRsp;
        OnPlayerEnter(teamLeader);
        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_LeaderEnter, teamLeader.rid, teamLeader.teamID);
        if (teamLeader != null)
        {
            // Every member in the notice is collected here, so it can be compared with the team
            // list after the loop.
            List<long> existMemberRids = new List<long>();
            for (int i = 0; i < teamLeader.teamMembers.Count; ++i)
            {
                SCActivityViewEnterNotify memberEnterData = ScenePlayerData.TeamMembers2EnterNotify(teamLeader.teamMembers[i], teamLeader);
                this.OnPlayerEnter(memberEnterData);
                EventSys.Instance.AddEventNow(EEventType.PveTeamSys_PlayerEnter, memberEnterData.rid, teamLeader.teamID);
                existMemberRids.Add(memberEnterData.rid);
            }
            List<long> teamMembers = PveTeamRunMgr.Instance.GetMembersByTeamID(teamLeader.teamID);
            List<long> lessenRids = new List<long>();
            for(int i=0;teamMembers!=null&&i<teamMembers.Count;++i)
            {
                if (!existMemberRids.Contains(teamMembers[i])) lessenRids.Add(teamMembers[i]);
            }
            for (int i = 0; i < lessenRids.Count; ++i)
            {
                EventSys.Instance.AddEventNow(EEventType.PveTeamSys_MemberLeave, lessenRids[i]);
            }
        }
    }
    /// <summary>
    /// Entry point for the server's enter notice; a package without a body is ignored.
    /// </summary>
    public void OnPlayerEnter(tortador.SCPackage msg)
    {
        if (msg == null || msg.body == null) return;

        OnPlayerEnter(msg.body.viewEnterNotifyRsp);
    }
    /// <summary>
    /// Adds one other player: the data is stored, and the object, mount, pet and FaBao are built.
    /// Nothing happens before the Player root exists or when that rid is already in the scene, so
    /// repeated notices do not duplicate a player.
    /// </summary>
    private void OnPlayerEnter(tortador.SCActivityViewEnterNotify info)
    {
        if (info == null) return;
        if (!this.m_sceneObjectMgrs.ContainsKey(SceneObjectType.Player)
            || !this.m_sceneObjectRoots.ContainsKey(SceneObjectType.Player))
        {
            return;
        }
        if (IsPlayerInScene(info.rid))
        {
            return;
        }

        // The record is stored before the object is built, so a later CreateSceneItem(false) can
        // announce it again.
        ScenePlayerData sharedLinkData = new ScenePlayerData(info);
        m_sceneDatas[SceneObjectType.Player].Add(sharedLinkData);
        SceneObject sharedLink = m_sceneObjectMgrs[SceneObjectType.Player].CreateObject(sharedLinkData, this.m_sceneObjectRoots[SceneObjectType.Player].transform, SceneType.JuXianZhuang);
        if (!NullUtil.IsNull(sharedLink))
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerEnterScene, sharedLink);
        }
        SceneMountData mountData = new SceneMountData(info.rid);
        // horse_hided 0 means the horse is shown. The mount is attached to the player object just
        // created, which is looked up again by rid.
        if (info.horse.horse_hided == 0)
        {
            CreatePlayerMount(mountData.m_ID, m_sceneObjectMgrs[SceneObjectType.Player].GetSceneObject(new SceneObjectID(info.rid, SceneObjectIDType.Player)));
        }
        OnPetEnter(info);

        // 执行到这里显示已经ok 可以安心获取法宝信息
        ScenePlayer playerSO = sharedLink as ScenePlayer;

        // A FaBao id of 0 or below means none is equipped, and the method ends there.
        int MagicWeaponID = playerSO.GetCurrentFaBao();
        if (MagicWeaponID <= 0) { return; }

        var obj = InitPlayerFabao(MagicWeaponID, playerSO);
        if (obj != null)
        {
            if (!scenePlayerFaBaoDic.ContainsKey(info.rid))
            {
                scenePlayerFaBaoDic.Add(info.rid, obj);
            }
        }
    }

    /// <summary>
    /// Checks only the Player manager with the Player id type, so top-3 display records with the
    /// same rid are not counted.
    /// </summary>
    private bool IsPlayerInScene(long rid)
    {
        SceneObjectManager ssm = m_sceneObjectMgrs[SceneObjectType.Player];
        if (ssm == null) { return false; }
        return ssm.HasSceneObject(rid, SceneObjectIDType.Player);
    }
    /// <summary>
    /// When a team leader leaves a running map, every member listed for that leader leaves too,
    /// except the local player.
    /// </summary>
    private void HandlePveTeamPlayerLeave(tortador.SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.viewLeaveRsp == null) return;
        OnPlayerLeave(msg.body.viewLeaveRsp.rid);
        List<long> members = PveTeamRunMgr.Instance.GetMembersByLeaderRid(msg.body.viewLeaveRsp.rid);
        if (members != null)
        {
            for (int i = 0; i < members.Count; ++i)
            {
                if (members[i] != CAccMgr.Instance.RID)
                    OnPlayerLeave(members[i]);
            }
        }
    }
    private void OnPlayerLeave(tortador.SCPackage msg)
    {
        if (NullUtil.IsNull(msg.body) || NullUtil.IsNull(msg.body.viewLeaveRsp)) return;

        OnPlayerLeave(msg.body.viewLeaveRsp.rid);
    }

    /// <summary>
    /// Removes everything owned by one rid: pet, FaBao, player object and mount, and then announces
    /// the player's id. The stored data record is kept.
    /// </summary>
    private void OnPlayerLeave(long rid)
    {
        OnPetLeave(rid);
        OnFaBaoLeave(rid);
        SceneObjectID soId = new SceneObjectID();
        soId.rid = rid;
        soId.type = SceneObjectIDType.Player;
        this.m_sceneObjectMgrs[SceneObjectType.Player].DestroyObject(soId);
        SceneObjectID soId2 = new SceneObjectID();
        soId2.rid = rid;
        soId2.type = SceneObjectIDType.Mount;
        m_sceneObjectMgrs[SceneObjectType.Mount].DestroyObject(soId2);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLeaveScene, soId);
    }

    private void ShowOrHideOtherFabao()
    {
        if (m_otherPlayerFabaoRoot != null)
        {
            m_otherPlayerFabaoRoot.SetActive(m_showOtherPeople);
        }
    }

    /// <summary>
    /// Errors and echoes of the local player's own moves are dropped before the shared move
    /// handling.
    /// </summary>
    private void HandlePveTeamRunPlayerMove(tortador.SCPackage msg)
    {
        if ((int)msg.head.errno != 0) return;
        if (msg.body.viewMoveRsp.rid == CAccMgr.Instance.RID) return;
        OnPlayerMove(msg);
    }
    /// <summary>
    /// A move package with a non-zero errno is ignored. Its raw server coordinates are passed on
    /// without conversion.
    /// </summary>
    private void OnPlayerMove(SCPackage msg)
    {
        if ((int)msg.head.errno != 0)
        {
            return;
        }
        OnPlayerMove(msg.body.viewMoveRsp.rid, new Vector3((float)msg.body.viewMoveRsp.x, (float)msg.body.viewMoveRsp.y, (float)msg.body.viewMoveRsp.z));
    }
    /// <summary>
    /// Converts server move coordinates into world space and applies them. A z of 0 means no height
    /// was sent, and the scene's born height is used instead. The local rid becomes an auto-walk
    /// request; other players go to the manager that owns their current object, which is the mount
    /// when they ride.
    /// </summary>
    private void OnPlayerMove(long rid, Vector3 vector)
    {
        if (vector.z == 0)
        {
            vector.z = this.SceneBornPoint.y;
        }

        if (rid == CAccMgr.Instance.RID)
        {
            // Server (150, 325, 2) becomes world (1.5, 2, 3.25): x and y are divided by 100 and
            // become x and z, while z becomes the height.
            EventSys.Instance.AddEventNow(EEventType.Juxian_Msg_AutoToPlace, new Vector3(vector.x / 100.0f, vector.z, vector.y / 100.0f));
            return;
        }
        
        // GetObjectByRid returns the mount for a riding player, so the mount moves and carries its
        // rider.
        SceneObject so = GetObjectByRid(rid);
        if (so!=null)
        {
            m_sceneObjectMgrs[so.SceneObjectType].PlayerMove(so.GetID(), new Vector3(vector.x / 100.0f, vector.z, vector.y / 100.0f));
        }
    }
    /// <summary>
    /// Runs the branch for the current scene every two seconds. Types 1, 5 and 6 send the manager's
    /// position for the man or the mount. Types 2, 3, 4, 7 and running maps send the tagged self
    /// object's position, only after it has moved 0.1 units since the last send. Running maps send
    /// only for the team leader.
    /// </summary>
    public void SyncSelfPosition()
    {
        // The timer is not reset while the sum stays under 2 seconds, so a 0.5-second frame after
        // 1.6 seconds fires with a total of 2.1.
        if ((m_lastSyncSelfPositionTime += UnityEngine.Time.deltaTime) >= 2f)
        {
            m_lastSyncSelfPositionTime = 0;
            // These types only send when the manager reports that the self object moved.
            if (this.m_curSceneType == 1 || this.m_curSceneType == 5 || this.m_curSceneType == 6)
            {
                if (MountSys.Instance.m_selfOnMount)
                {
                    SyncMountPosition();
                }
                else
                {
                    SyncManPosition();
                }
            }
            else if (this.m_curSceneType == 2 || this.m_curSceneType == 3 || m_curSceneType == 7)
            {
                // The self object is looked up by tag only while no reference is held, which
                // avoids a search on every sync.
                if (m_selfGB == null)
                {
                    this.m_selfGB = GameObject.FindWithTag(SelfGameObjectTag);
                }

                if (m_selfGB != null && (UnityEngine.Vector3.Distance(m_selfLastPos, m_selfGB.transform.position) >= 0.1f))
                {
                    SendPos(m_selfGB.transform.position);
                    m_selfLastPos = m_selfGB.transform.position;
                }
            }
            else if (this.m_curSceneType == 4)
            {
                if (m_selfGB == null)
                {
                    this.m_selfGB = GameObject.FindWithTag(SelfGameObjectTag);
                }

                if (m_selfGB != null)
                {
                    // While the born position still needs syncing, the guild war branch sends
                    // nothing.
                    if (CGuildWarSys.Instance.GetNeedSyncBornPos())
                        return;
                    // A self object at the exact origin, or more than 30 units from the born
                    // point, is put back on the born point before any send. For example, 31 units
                    // away snaps back, while 29 units away is sent as it is.
                    if (m_selfGB.transform.position == Vector3.zero)
                    {
                        m_selfGB.transform.position = CGuildWarSys.Instance.GetBattleOwnBornPosByType();
                    }
                    else if (UnityEngine.Vector3.Magnitude(m_selfGB.transform.position - CGuildWarSys.Instance.GetBattleOwnBornPosByType()) > 30f)
                    {
                        m_selfGB.transform.position = CGuildWarSys.Instance.GetBattleOwnBornPosByType();
                    }
                    if (UnityEngine.Vector3.Distance(m_selfLastPos, m_selfGB.transform.position) >= 0.1f)
                    {
                        SendPos(m_selfGB.transform.position);
                        m_selfLastPos = m_selfGB.transform.position;
                    }
                }
            }
            else if (this.CheckisPveTeamRunningScene())
            {
                // In a running map only the team leader reports position; the other members move
                // with the leader's team.
                if (PveTeamDataMgr.Instance.IsLeader())
                {
                    if (m_selfGB == null)
                    {
                        this.m_selfGB = GameObject.FindWithTag(SelfGameObjectTag);
                    }

                    if (m_selfGB != null && (UnityEngine.Vector3.Distance(m_selfLastPos, m_selfGB.transform.position) >= 0.1f))
                    {
                        SendPos(m_selfGB.transform.position);
                        m_selfLastPos = m_selfGB.transform.position;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sends the self manager's position, but only when the manager reports movement; SyncSelfPos
    /// refreshes the stored value first.
    /// </summary>
    private void SyncManPosition()
    {
        SceneSelfManager selfManager = (SceneSelfManager)m_sceneObjectMgrs[SceneObjectType.Self];
        if (!selfManager.IsSelfMoved()) return;
        selfManager.SyncSelfPos();
        UnityEngine.Vector3 pos = selfManager.SelfData.m_pos;
        SendPos(pos);
    }

    /// <summary>
    /// The mount position is sent while the player rides. If the mount manager has no self data,
    /// the man's position is sent instead.
    /// </summary>
    private void SyncMountPosition()
    {
        SceneMountManager selfManager = (SceneMountManager)m_sceneObjectMgrs[SceneObjectType.Mount];
        if (!selfManager.IsSelfMoved()) return;
        selfManager.SyncSelfPos();
        if (selfManager.SelfData != null)
        {
            UnityEngine.Vector3 pos = selfManager.SelfData.m_pos;
            SendPos(pos);
        }
        else
        {
            SyncManPosition();
        }
    }

    /// <summary>
    /// Converts a world position into server units: x and z times 100 become x and y, and the
    /// height becomes z without scaling. For example, (1.5, 2, 3.25) is sent as x=150, y=325, z=2,
    /// the inverse of OnPlayerMove.
    /// </summary>
    public void SendPos(UnityEngine.Vector3 m_pos)
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.viewMoveReq = new CSActivityViewMove();
        // The int cast drops the fraction, so any part below 1/100 unit is lost.
        body.viewMoveReq.x = (int)(m_pos.x * 100);
        body.viewMoveReq.y = (int)(m_pos.z * 100);
        body.viewMoveReq.z = (int)(m_pos.y);
        // Guild war moves carry the pvp flag while m_isRTGuildWar is set.
        if (m_isRTGuildWar)
        {
            body.pvpGuildWarReq = new PvpGuildWar();
            body.pvpGuildWarReq.pvp_flag = 1;
        }
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_MOVE, body, null, false, null, true, 
            false, new CNetSendOption(-1, false, 8000),false,false);
    }

    /// <summary>
    /// Leaves the current scene. The scene id, the enter guard and the self position are always
    /// reset. With NeedRemoveSceneData, all data, nodes and manager objects are destroyed and this
    /// system's handles are removed from GameRoot; then the session handlers are registered again
    /// and the team run data cleared.
    /// </summary>
    public void Exit(bool isToMainCity = true, bool NeedRemoveSceneData = true)
    {
        m_selfPos = UnityEngine.Vector3.zero;
        m_enterState = 0;
        PackSys.CreateInstance().m_isNeedDelayRefresh = false;
        this.m_curSceneType = 0;
        // With NeedRemoveSceneData false, all objects and stored data stay in place; only the
        // scene id and guards are reset.
        if (NeedRemoveSceneData)
        {
            //销毁场景数据
            //销毁场景对象管理器里的资源
            DestroySceneData();
            DestroySceneRootNode();
            ClearSceneMgr();
            GameRoot.RemoveHandle(this);
        }
        m_selfGB = null;
        // Registers the Init-time handlers again after each exit.
        InitEvtHander();
        PveTeamRunMgr.Instance.Clear();
        if (this.m_curSceneType == (int)SceneType.JuxianZhuang)
        {
            if (isToMainCity)
                GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
        }
    }
    /// <summary>
    /// Empties every data list but keeps the lists, so later adds can index them at once.
    /// </summary>
    private void DestroySceneData()
    {
        foreach(var v in m_sceneDatas.Keys)
        {
            m_sceneDatas[v].Clear();
        }
    }
    /// <summary>
    /// Destroys the scene root and every FaBao object. An empty FaBao root is made again at once,
    /// because InitPlayerFabao reads m_otherPlayerFabaoRoot without a null check.
    /// </summary>
    private void DestroySceneRootNode()
    {
        GameObject.Destroy(this.m_sceneRootNode);
        this.m_sceneObjectRoots.Clear();

        if (m_otherPlayerFabaoRoot != null)
        {
            GameObject.Destroy(m_otherPlayerFabaoRoot);
            m_otherPlayerFabaoRoot = null;
        }

        m_otherPlayerFabaoRoot = new GameObject();
        m_otherPlayerFabaoRoot.name = "otherFabaoRoot";
        scenePlayerFaBaoDic.Clear();

        if (m_selfFaBaoGO != null)
        {
            GameObject.Destroy(m_selfFaBaoGO);
            m_selfFaBaoGO = null;
        }
    }
    /// <summary>
    /// Asks each manager to clear the objects it tracks.
    /// </summary>
    private void ClearSceneMgr()
    {
        foreach(var v in this.m_sceneObjectMgrs.Keys)
        {
            SceneObjectManager sb = m_sceneObjectMgrs[v];
            sb.Clear();
        }        
    }
    /// <summary>
    /// NPCs are keyed by the OtherNPC id type with the table ID in rid. A -1 from GetNPCID only
    /// logs a warning, and the destroy is still called with that id.
    /// </summary>
    public void DestroyNPC(SceneNPCSysType type)
    {
        int NPCID = this.GetNPCID(type);
        if (NPCID < 0) { CDebug.LogWarning("no this npc type"); }
        SceneObjectID id = new SceneObjectID();
        id.type = SceneObjectIDType.OtherNPC;
        id.rid = NPCID;
        this.m_sceneObjectMgrs[SceneObjectType.NPC].DestroyObject(id);
    }
    public void ShowNPC(SceneNPCSysType type,bool show)
    {
        int NPCID = this.GetNPCID(type);
        if (NPCID < 0) { CDebug.LogWarning("no this npc type"); }
        SceneObjectID id = new SceneObjectID();
        id.type = SceneObjectIDType.OtherNPC;
        id.rid = NPCID;
        this.m_sceneObjectMgrs[SceneObjectType.NPC].ShowObject(id, show);
    }
    public UnityEngine.Vector3 GetNpcPosition(SceneNPCSysType type)
    {
        int NPCID = GetNPCID(type);
        if (NPCID < 0) { CDebug.LogWarning("no this npc type"); }
        SceneObjectID id = new SceneObjectID();
        id.rid =NPCID;
        id.type = SceneObjectIDType.OtherNPC;
        return m_sceneObjectMgrs[SceneObjectType.NPC].GetObjectPosition(id);
    }
    /// <summary>
    /// Runs the action on the objects of every manager, one manager after another.
    /// </summary>
    public void ForeachSceneObjectByValue(Action<SceneObject> soa)
    {
        foreach(var k in m_sceneObjectMgrs.Keys)
        {
            SceneObjectManager som = m_sceneObjectMgrs[k];
            som.ForeachSceneObjectByValue(soa);
        }
    }
    
    public SceneNPCSysType GetNPCSysType(SceneObjectID id)
    {
        return (SceneNPCSysType)(m_sceneObjectMgrs[SceneObjectType.NPC] as SceneNPCManager).GetNPCType(id);
    }
    /// <summary>
    /// Returns the first match from any manager. Ids carry their type, so usually only one manager
    /// can match.
    /// </summary>
    public SceneObject GetSceneObject(SceneObjectID id)
    {
        foreach(var k in m_sceneObjectMgrs.Keys)
        {
            SceneObjectManager som = m_sceneObjectMgrs[k];
            SceneObject so = som.GetSceneObject(id);
            if(!NullUtil.IsNull(so))
                return so;
        }
        return null;
    }

    /// <summary>
    /// Appends the camera of each active child of the UI camera root to cs; the list is not cleared
    /// first.
    /// </summary>
    public void GetActiveUICameras(ref List<Camera> cs)
    {
        for (int i = 0; i < TortaDorWindowMgr.Instance.m_cameraRootTrans.childCount; i++)
        {
            Transform tempt = TortaDorWindowMgr.Instance.m_cameraRootTrans.GetChild(i);
            if (NullUtil.IsNull(tempt)) continue;
            if (NullUtil.IsNull(tempt) || tempt.gameObject.activeInHierarchy)
            {
                Camera c = tempt.GetComponent<Camera>();
                if (!NullUtil.IsNull(c))
                {
                    cs.Add(c);
                }
            }
        }
    }

    /// <summary>
    /// Appends the loaded map's items of one point type to rmis, which is not cleared first, and
    /// keeps the map's order.
    /// </summary>
    public static void GetMapItem(ref List<tools.MapData.ReqMapItem> rmis, PointType pt)
    {
        foreach (tools.MapData.ReqMapItem rmi in LoadingState.m_reqmap.m_mapItemList)
        {
            if (rmi.m_pointType == (int)pt)
            {
                rmis.Add(rmi);
            }
        }
    }

    public bool IsSelfNavMove()
    {
        SceneSelfManager ssm = GetManager<SceneSelfManager>();
        if (ssm != null)
        {
            return ssm.IsSelfNavMove();
        }
        return false;
    }

    /// <summary>
    /// Matches the exact runtime type only, so asking for a base class finds no manager and returns
    /// null.
    /// </summary>
    public T GetManager<T>() where T : SceneObjectManager
    {
        foreach (KeyValuePair<SceneObjectType, SceneObjectManager> kv in m_sceneObjectMgrs)
        {
            if (kv.Value.GetType() == typeof(T))
            {
                return kv.Value as T;
            }
        }
        return null;
    }
    /// <summary>
    /// Attaches SceneSelf to an existing player object and fills it from the account and equipment
    /// systems, for scenes whose player object is made outside this manager. The server's spawn
    /// point wins when one was stored; otherwise the object keeps its current position.
    /// </summary>
    public void CreateWorldBossSelf(GameObject gb)
    {
        SceneSelf so = gb.GetOrAddComponent<SceneSelf>();
        ScenePlayerData sd = new ScenePlayerData();
        sd.m_ID = CAccMgr.Instance.RID;
        sd.m_name = CAccMgr.Instance.Name;
        sd.m_model = CClothesSys.Instance.getCurClothesModelName();
        // Vector3.zero means no server spawn point was stored, since AddSceneData only sets
        // m_selfPos from the local player's record.
        if (m_selfPos == UnityEngine.Vector3.zero)
        {
            sd.m_pos = gb.transform.position;
        }
        else
        {
            sd.m_pos = m_selfPos;
            gb.transform.position = m_selfPos;
        }

        sd.m_VIP = VipSys.Instance.GetVipLv();

        CPlayerTitleSys.CTitleData equipTitleData = CPlayerTitleSys.Instance.GetCurEquipTitle();
        if (equipTitleData != null && equipTitleData.m_resData != null)
        {
            sd.m_titleID = equipTitleData.m_resData.ID;
        }
        else
        {
            sd.m_titleID = 0;
        }

        //符文BUFF
        sd.m_fuwenBufID = CFuWenSys.Instance.GetSelfFuWenDragBuffID();
        if (GuildSys.Instance.getGuildInfo() != null)
        {
            sd.m_guildName = GuildSys.Instance.getGuildInfo().name;
        }
        if (EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal) != null)
        {
            sd.m_weapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal).m_equipID.equip_id;
        }
        sd.m_avatar = CClothesSys.Instance.getCurClothesId();
        sd.m_moveSpeed = 0;
        SceneObjectID sid = new SceneObjectID();
        sid.rid = CAccMgr.Instance.RID;
        sid.type = SceneObjectIDType.Self;
        // The behaviours must be set up by the self manager before SelfEnter1 is activated.
        so.Init(sd, sid);
        SceneSelfManager selfMgr = m_sceneObjectMgrs[SceneObjectType.Self] as SceneSelfManager;
        selfMgr.InitBehaviour(so, sid);
        so.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfEnter1, null);

        // Kept so CreteSelfMountInGameState can mount this object later in the same build.
        SelfSoInGamestate = so;

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfEnterScene, so);

    }
    /// <summary>
    /// In scenes where CheckNeedCreateSelf is true, builds the self object from GameTargetManager's
    /// player, when there is one. In the other scenes the reference is cleared so nothing stale
    /// stays behind.
    /// </summary>
    private void InitGameStateSelf()
    {
        if (CheckNeedCreateSelf())
        {
            if (GameTargetManager.CreateInstance().GetPlayer() != null)
            {
                CreateWorldBossSelf(GameTargetManager.CreateInstance().GetPlayer().gameObject);
            }
        }
        else
        {
            SelfSoInGamestate = null;
        }
    }
    /// <summary>
    /// True for world boss, both guild war scenes, running maps and scene 7, the scenes whose self
    /// object comes from outside the Self manager.
    /// </summary>
    private bool CheckNeedCreateSelf()
    {
        if (this.m_curSceneType == (int)SceneType.GuildWarBattle || this.m_curSceneType == (int)SceneType.GuildWarAttackCity
               || this.m_curSceneType == (int)SceneType.Worldboss || CheckisPveTeamRunningScene() || m_curSceneType == 7)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Only mounts the game-state self object when a mount is equipped and the self object exists.
    /// </summary>
    private void CreteSelfMountInGameState()
    {
        if (MountSys.Instance.m_equipMount && SelfSoInGamestate != null && CheckNeedCreateSelf())
        {
            CreateSelfMount(SelfSoInGamestate);
        }
    }

    /// <summary>
    /// Tells MountSys which ride follow mode the scene uses. PveMap and key 5 match no branch, so
    /// they keep the previous mode.
    /// </summary>
    public void SetCurFollowSysID()
    {
        if (m_curSceneType == (int)SceneType.GuildWarAttackCity)
        {
            MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_PVP_GUILD_WAR);
        }
        else if (m_curSceneType == (int)SceneType.GuildWarBattle)
        {
            MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_GUILD_WAR_DUEL);
        }
        else if (m_curSceneType == (int)SceneType.Worldboss)
        {
            MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_WORLD_BOSS);
        }
        else if (m_curSceneType == (int)SceneType.PvETeam || CheckisPveTeamRunningScene())
        {
            MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_PveTeam);
        }
        else if (m_curSceneType == 7)
        {
            MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_TIGER_VS_DRAGON);
        }
        else if(m_curSceneType == (int)SceneType.JuxianZhuang)
        {
            MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_NONE);
        }
    }

    /// <summary>
    /// Stores display players for the top-3 ranking: type 3 entries sorted by rank fill the first
    /// three MobilePlayer map points, ordered by id. Type 4 entries, in the order received, fill
    /// points 4 to 6. With 5 points, 3 of type 3 and 3 of type 4, the type 3 entries take points 0
    /// to 2, and only two type 4 entries fit, on points 3 and 4.
    /// </summary>
    private void AddTop3Player()
    {
        SCArenaTopthreeInfoRsp top3Date = RankSys.Instance.GetTop3Data();
        if (top3Date == null)
        {
            return;
        }
        List<TopthreeInfo> Top3ArenaData = new List<TopthreeInfo>();
        List<TopthreeInfo> Top3MeiLiData = new List<TopthreeInfo>();
        for (int i = 0; i < top3Date.info.Count; i++)
        {
            if (top3Date.info[i].type == 3)
            {
                Top3ArenaData.Add(top3Date.info[i]);
            }
            if (top3Date.info[i].type == 4)
            {
                Top3MeiLiData.Add(top3Date.info[i]);
            }
        }
        // Ascending rank: rank 1 goes to the lowest-id map point.
        Top3ArenaData.Sort((x, y) => x.rank - y.rank);
        List<tools.MapData.ReqMapItem> mapItemList = new List<tools.MapData.ReqMapItem>();
        for (int i = 0; i < LoadingState.m_reqmap.m_mapItemList.Count; i++)
        {
            if (LoadingState.m_reqmap.m_mapItemList[i].m_pointType == (int)PointType.MobilePlayer)
            {
                mapItemList.Add(LoadingState.m_reqmap.m_mapItemList[i]);
            }
        }
        mapItemList.Sort((x, y) => x.m_id - y.m_id);
        // Each loop stops at whichever runs out first: three entries, the ranking entries, or free
        // map points.
        for (int i = 0; (i < 3 && i < Top3ArenaData.Count && i < mapItemList.Count); i++)
        {
            ScenePlayerData sharedLinkData = new ScenePlayerData(Top3ArenaData[i], mapItemList[i], SceneObjectIDType.ArenaNPC);
            m_sceneDatas[SceneObjectType.Player].Add(sharedLinkData);
        }
        for (int j = 0; (j < 3 && (j < Top3MeiLiData.Count) && j + 3 < mapItemList.Count); j++)
        {
            ScenePlayerData sharedLinkData = new ScenePlayerData(Top3MeiLiData[j], mapItemList[j + 3], SceneObjectIDType.MeiliNPC);
            m_sceneDatas[SceneObjectType.Player].Add(sharedLinkData);
        }
    }

    /// <summary>
    /// Rebuilds the local pet: the current one is destroyed and announced as gone, and then a new
    /// one is made for the Self manager's object. Nothing happens on running maps or while the pet
    /// feature is off.
    /// </summary>
    private void UpdateSelfPet()
    {
        // If there is no self object in the Self manager, the old pet is still destroyed, but no
        // new one is made.
        if (CheckisPveTeamRunningScene() ||!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
        {
            return;
        }

        SceneObjectID CurPetsoID = new SceneObjectID();
        CurPetsoID.rid = CAccMgr.Instance.RID;
        CurPetsoID.type = SceneObjectIDType.Pet;
        m_sceneObjectMgrs[SceneObjectType.Pet].DestroyObject(CurPetsoID);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PetLeaveScene, CurPetsoID);
        SceneObjectID CurPlayersoID = new SceneObjectID();
        CurPlayersoID.rid = CAccMgr.Instance.RID;
        CurPlayersoID.type = SceneObjectIDType.Self;
        SceneObject targetPlayer = m_sceneObjectMgrs[SceneObjectType.Self].GetSceneObject(CurPlayersoID);
        if (targetPlayer != null)
        {
			CreatePet(targetPlayer, SceneBornType.Common);
        }
    }
    /// <summary>
    /// Creates the pet of parentOB under the Pet root, which must already exist. Only a pet that
    /// was really built is announced.
    /// </summary>
    public void CreatePet(SceneObject parentOB,SceneBornType type =  SceneBornType.Common)
    {
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
        {
            return;
        }

        ScenePetManager mgr = m_sceneObjectMgrs[SceneObjectType.Pet] as ScenePetManager;
        SceneObject so = mgr.CreateObject(this.m_sceneObjectRoots[SceneObjectType.Pet].transform, parentOB.transform, type);
        if (!NullUtil.IsNull(so))
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PetEnterScene, so);
        }
    }
    /// <summary>
    /// Builds a pet for each stored pet record with a model name. The owner is looked up as a
    /// Player by the pet's rid, so the player objects must already exist.
    /// </summary>
    private void CreatePlayerPets()
    {
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
        {
            return;
        }

        if (m_sceneDatas[SceneObjectType.Pet] == null) { return; }
        for (int i = 0; i < m_sceneDatas[SceneObjectType.Pet].Count; i++)
        {
            ScenePetData od = (ScenePetData)m_sceneDatas[SceneObjectType.Pet][i];
            if (!NullUtil.IsNull(od.m_model))
            {
                if (od.m_model == "") { continue; }
                SceneObjectID sceneid = new SceneObjectID();
                sceneid.rid = od.m_ID;
                sceneid.type = SceneObjectIDType.Player;
                SceneObject so = m_sceneObjectMgrs[SceneObjectType.Player].GetSceneObject(sceneid);
                SceneObject CurPetso = (m_sceneObjectMgrs[SceneObjectType.Pet] as ScenePetManager).CreateObject(od, m_sceneObjectRoots[SceneObjectType.Pet].transform, so.transform, SceneType.JuXianZhuang);
                if (!NullUtil.IsNull(CurPetso))
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PetEnterScene, CurPetso);
                }
            }
        }
    }
    /// <summary>
    /// Adds the pet of a newly entered player. It is skipped while the feature is off, before the
    /// Pet root exists, when the notice has no pet, or when the pet has no model. The owner object
    /// must already be built, because its transform is read directly.
    /// </summary>
    private void OnPetEnter(tortador.SCActivityViewEnterNotify info)
    {
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
        {
            return;
        }

        if (!this.m_sceneObjectMgrs.ContainsKey(SceneObjectType.Pet)
            || !this.m_sceneObjectRoots.ContainsKey(SceneObjectType.Pet))
        {
            return;
        }
        if (info.pet_id == 0 && info.pet == null) { return; }
        ScenePetData petData = new ScenePetData(info);
        if (petData.m_model == null || petData.m_model == "") { return; }
        m_sceneDatas[SceneObjectType.Pet].Add(petData);
        SceneObjectID soId = new SceneObjectID();
        soId.rid = petData.m_ID;
        soId.type = SceneObjectIDType.Player;
        SceneObject so = m_sceneObjectMgrs[SceneObjectType.Player].GetSceneObject(soId);
        SceneObject petso = (m_sceneObjectMgrs[SceneObjectType.Pet] as ScenePetManager).CreateObject(petData, this.m_sceneObjectRoots[SceneObjectType.Pet].transform, so.transform, SceneType.JuXianZhuang);
        if (!NullUtil.IsNull(petso))
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PetEnterScene, petso);
        }
    }
    /// <summary>
    /// The pet is stored under its owner's rid with the Pet id type; the leave is announced even if
    /// there was no pet.
    /// </summary>
    private void OnPetLeave(long rid)
    {
        SceneObjectID objId = new SceneObjectID();
        objId.rid = rid;
        objId.type = SceneObjectIDType.Pet;
        m_sceneObjectMgrs[SceneObjectType.Pet].DestroyObject(objId);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PetLeaveScene, objId);
    }

    /// <summary>
    /// Destroys and forgets the FaBao of a rid if one is stored; otherwise does nothing.
    /// </summary>
    private void OnFaBaoLeave(long rid)
    {
        if (scenePlayerFaBaoDic.ContainsKey(rid) && scenePlayerFaBaoDic[rid] != null)
        {
            GameObject.Destroy(scenePlayerFaBaoDic[rid]);
            scenePlayerFaBaoDic.Remove(rid);
        }
    }

    /// <summary>
    /// Attaches a pet component to an existing object and fills it from fixed pet and upgrade table
    /// entries, for pets made outside the Pet manager.
    /// </summary>
    public void CreatePetSelf(GameObject gb)
    {
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
        {
            return;
        }

        int petID = 1001; int petLv = 1;
        ResourceSys rs = ResourceSys.Instance;
        ResPet resPet = (ResPet)rs.GetEntry<ResPetList>(petID);
        zenrelin.ResPetUpgrade resPetUpgrade = (zenrelin.ResPetUpgrade)rs.GetEntry<ResPetUpgradeList>(petLv);

        ScenePet so = gb.GetOrAddComponent<ScenePet>();
        ScenePetData sd = new ScenePetData();
        sd.m_ID = CAccMgr.Instance.RID;
        sd.m_ownerName = CAccMgr.Instance.Name;
        sd.m_petName = resPet.name;
        if (LocalSys.Instance.IsArab)
        {
            sd.m_petName = TextData.GetText(resPet.name);
        }
        // The upgrade's model value counts from 1, so model 1 picks element 0 of the pet's model
        // list.
        sd.m_model =  resPet.model[resPetUpgrade.model - 1];
        sd.m_pos = gb.transform.position;
        sd.m_moveSpeed = 0;
        SceneObjectID sid = new SceneObjectID();
        sid.rid = CAccMgr.Instance.RID;
        sid.type = SceneObjectIDType.Pet;
        so.Init(sd, sid);
        so.ActivationBehaviorImmediate(SceneObjectBehaviorType.PetEnter, null);
    }

	/// <summary>
	/// Creates a mount under the Mount root and attaches the rider, only when the game state allows
	/// mounts and the owner has no mount yet. The rider is marked as mounted and switched to its
	/// riding behaviour, and the mount starts its enter behaviour.
	/// </summary>
	private void CreateMount(SceneObject so, SceneMountData mountData)
	{
        if (MountSys.Instance.CheckIsCanMountGameState())
        {
            SceneMountManager mgr = m_sceneObjectMgrs[SceneObjectType.Mount] as SceneMountManager;
            SceneObjectID objID = new SceneObjectID();
            objID.rid = mountData.m_mountInfo.m_ownerRid;
            objID.type = SceneObjectIDType.Mount;
            // The mount is keyed by the owner rid, so each player has at most one mount object.
            SceneObject existSo = mgr.GetSceneObject(objID);
            //1、坐骑要创建
            //2、根节点root不能为空
            //3、人对象不能为空
            if (existSo == null && m_sceneObjectRoots[SceneObjectType.Mount] != null && so != null)
            {
                // The Mount root must already exist, since the dictionary lookup above throws when
                // the key is missing.
                existSo = mgr.CreateObject(mountData, m_sceneObjectRoots[SceneObjectType.Mount].transform, so.transform, SceneType.JuXianZhuang);
                if (existSo != null)
                {
                    // The rider and mount are linked before StartMountInScene reparents them, and
                    // the riding flags are then set. Only the local player updates MountSys's own
                    // mount state and refreshes the follow camera.
                    mountData.m_mountInfo.Init(so, existSo);
                    MountSys.StartMountInScene(existSo.gameObject, so.gameObject, m_sceneObjectRoots[SceneObjectType.Mount].transform);
                    so.MountNow = true;
                    (so as ScenePlayer).MountSo = existSo as SceneMount;
                    // The cast above assumes so is a ScenePlayer; a mount for the local player
                    // relies on SceneSelf being one.
                    if (so is SceneSelf)
                    {
                        MountSys.Instance.m_selfOnMount = true;
                        MountSys.Instance.m_curMountGB = existSo.gameObject;
                        EventSys.Instance.AddEvent(EEventType.MountFollowCameraRefresh);
                    }
                    //播放人状态动画
                    so.ActivationBehaviorImmediate(so.TransferBehaviorInMount(so.GetCurBehaviorType()), null);
                    // Scene types 2 and 3 also play the idle-in-mount animation, chosen by the
                    // mount's resource id.
                    if ((m_curSceneType == 2 || m_curSceneType == 3) && so.m_animMgr != null)
                    {
                        so.m_animMgr.PlayIdleInMount(MountSys.GetAnimalNamePre(mountData.m_mountInfo.m_resID));
                    }
                    //播放坐骑状态动画
                    existSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountEnter, null);
                }
            }
        }
	}

	/// <summary>
	/// Builds the local mount from a default SceneMountData, unless MountSys has the horse set to
	/// hidden.
	/// </summary>
	private void CreateSelfMount(SceneObject so)
	{
		SceneMountData sd=new SceneMountData();
        if (!MountSys.Instance.IsHideSelfHorse())
        {
            CreateMount(so, sd);
        }
	}

	/// <summary>
	/// Builds another player's mount only when the object is a ScenePlayer and its data has horse
	/// info.
	/// </summary>
	private void CreatePlayerMount(long rid, SceneObject so)
	{
        if (so is ScenePlayer)
        {
            if ((so as ScenePlayer).m_data.m_horseInfo != null)
            {
                SceneMountData mountData = new SceneMountData(rid, (so as ScenePlayer).m_data.m_horseInfo);
                CreateMount(so, mountData);
            }
        }
	}

    /// <summary>
    /// Returns the transform a rider goes back under after dismounting. Game-state scenes use the
    /// "AutoAdd" object, or null if none is found; the others use the Self or Player root for the
    /// rid.
    /// </summary>
    private Transform GetPlayerParentTrans(long playerRid)
    {
        SceneObjectType playerType = SceneObjectType.Self;
        if (playerRid != CAccMgr.Instance.RID)
        {
            playerType = SceneObjectType.Player;
        }
        Transform playerParentTrans = null;
        // These are the same scene types that CheckNeedCreateSelf and GetSelfSceneObject treat as
        // game-state scenes.
        if (m_curSceneType == (int)SceneType.Worldboss || m_curSceneType == (int)SceneType.GuildWarAttackCity ||
            m_curSceneType == (int)SceneType.GuildWarBattle || CheckisPveTeamRunningScene() || m_curSceneType == 7)
        {
            GameObject autoAdd = GameObject.Find("AutoAdd");
            if (autoAdd != null)
            { 
                playerParentTrans = autoAdd.transform; 
            }
        }
        else if (m_sceneObjectRoots.ContainsKey(playerType))
        {
            playerParentTrans = m_sceneObjectRoots[playerType].transform;
        }
        return playerParentTrans;
    }

    /// <summary>
    /// Finds the local player's object: from the Self manager in JuxianZhuang, PveMap and PvETeam,
    /// or by tag in game-state scenes. In any other scene it returns null.
    /// </summary>
    private SceneObject GetSelfSceneObject()
    {
        SceneObjectType type = SceneObjectType.Self;
        SceneObjectID objID = new SceneObjectID();
        objID.rid = CAccMgr.Instance.RID;
        SceneObject so = null;
        // objID.type is left at its default here, so the Self manager lookup goes by rid alone.
        if (m_curSceneType == (int)SceneType.JuxianZhuang || m_curSceneType == (int)SceneType.PveMap || m_curSceneType == (int)SceneType.PvETeam)
        {
            so = m_sceneObjectMgrs[type].GetSceneObject(objID);
        }
        else if (m_curSceneType == (int)SceneType.Worldboss || m_curSceneType == (int)SceneType.GuildWarAttackCity
            || m_curSceneType == (int)SceneType.GuildWarBattle || CheckisPveTeamRunningScene() || m_curSceneType == 7)
        {
            GameObject gb = GameObject.FindWithTag(SelfGameObjectTag);
            if (gb) { so = gb.GetComponent<SceneSelf>(); }
        }
        return so;
    }

    /// <summary>
    /// Mounts or dismounts the local player; this needs a game state that allows mounts and an
    /// equipped mount. m_selfOnMount is set to the requested value even when no player object was
    /// found.
    /// </summary>
    private void HandleMountStausSelfChange(bool isMount)
    {
        if (!MountSys.Instance.CheckIsCanMountGameState())
        {
            return;
        }
        if (!MountSys.Instance.m_equipMount) { return; }
        SceneObjectID mountObjId = new SceneObjectID();
        mountObjId.rid = CAccMgr.Instance.RID;
        mountObjId.type = SceneObjectIDType.Mount;

        SceneObject playerSO = GetSelfSceneObject();
        Transform playerRootTrans = GetPlayerParentTrans(CAccMgr.Instance.RID);
        BaseHandleMountStausChange(mountObjId, playerSO, playerRootTrans, isMount);
        MountSys.Instance.m_selfOnMount = isMount;
    }

    /// <summary>
    /// Mounts or dismounts another player, returning the rider to the Players root when getting
    /// off.
    /// </summary>
    private void HandleMountStausPlayerChange(long playerRid, bool isMount)
    {
        SceneObjectID playerObjId = new SceneObjectID();
        playerObjId.rid = playerRid;
        playerObjId.type = SceneObjectIDType.Player;

        SceneObjectID mountObjId = new SceneObjectID();
        mountObjId.rid = playerRid;
        mountObjId.type = SceneObjectIDType.Mount;
        ScenePlayerManager playerManager = m_sceneObjectMgrs[SceneObjectType.Player] as ScenePlayerManager;
        SceneObject playerSO = playerManager.GetSceneObject(playerObjId);
        Transform playerRootTrans = m_sceneObjectRoots[SceneObjectType.Player].transform;
        BaseHandleMountStausChange(mountObjId, playerSO, playerRootTrans, isMount);
    }
    /// <summary>
    /// Shared mount switch. Mounting when no mount object exists creates one. Mounting while one
    /// exists tears it down and builds it again, so a changed mount is refreshed. Dismounting tears
    /// down an existing mount and does nothing when there is none. Without a rider object, nothing
    /// happens.
    /// </summary>
    private void BaseHandleMountStausChange(SceneObjectID mountObjID, SceneObject playerSo, Transform playerRootTrans, bool isMount)
    {
        SceneMountManager mountManager = m_sceneObjectMgrs[SceneObjectType.Mount] as SceneMountManager;
        SceneObject mountSO = mountManager.GetSceneObject(mountObjID);

        if (playerSo != null)
        {
            if (isMount)
            {
                if (mountSO == null)
                {
                    CreateMountByPlayerType(mountObjID.rid, playerSo);
                    return;
                }
                // The rider is detached before the mount is destroyed, and switched to its
                // matching on-foot behaviour.
                MountSys.EndMountInScene(mountSO.gameObject, playerSo.gameObject, playerRootTrans);
                playerSo.MountNow = false;
                (playerSo as ScenePlayer).MountSo = null;
                //销毁数据
                playerSo.ActivationBehaviorImmediate(playerSo.TransferBehaviorOffMount(playerSo.GetCurBehaviorType()), null);
                mountManager.DestroyObject(mountObjID);
                CreateMountByPlayerType(mountObjID.rid, playerSo);
            }
            else
            {
                if (mountSO != null)
                {
                    MountSys.EndMountInScene(mountSO.gameObject, playerSo.gameObject, playerRootTrans);
                    playerSo.MountNow = false;
                    (playerSo as ScenePlayer).MountSo = null;
                    //销毁数据
                    playerSo.ActivationBehaviorImmediate(playerSo.TransferBehaviorOffMount(playerSo.GetCurBehaviorType()), null);
                    mountManager.DestroyObject(mountObjID);
                }
            }
        }
    }

    /// <summary>
    /// A selection change always tears down the current mount, if there is one, and builds the
    /// newly selected one, with no mounted check.
    /// </summary>
    private void HandleMountSelectChange(long playerRid)
    {
        SceneObjectID playerObjId = new SceneObjectID();
        playerObjId.rid = playerRid;
        playerObjId.type = playerRid == CAccMgr.Instance.RID ? SceneObjectIDType.Self : SceneObjectIDType.Player;

        SceneObjectID mountObjId = new SceneObjectID();
        mountObjId.rid = playerRid;
        mountObjId.type = SceneObjectIDType.Mount;
        SceneObject playerSO = null;
        if (CAccMgr.Instance.RID == playerRid)
        {
            playerSO = GetSelfSceneObject();
        }
        else
        {
            ScenePlayerManager playerManager = m_sceneObjectMgrs[SceneObjectType.Player] as ScenePlayerManager;
            playerSO = playerManager.GetSceneObject(playerObjId);
        }
        SceneMountManager mountManager = m_sceneObjectMgrs[SceneObjectType.Mount] as SceneMountManager;
        SceneObject mountSO = mountManager.GetSceneObject(mountObjId);
        Transform playerRootTrans = GetPlayerParentTrans(playerRid);
        if (playerSO != null)
        {
            if (mountSO != null)
            {
                MountSys.EndMountInScene(mountSO.gameObject, playerSO.gameObject, playerRootTrans);
                playerSO.MountNow = false;
                (playerSO as ScenePlayer).MountSo = null;
                //销毁数据
                playerSO.ActivationBehaviorImmediate(playerSO.TransferBehaviorOffMount(playerSO.GetCurBehaviorType()), null);
                mountManager.DestroyObject(mountObjId);
            }
            CreateMountByPlayerType(playerRid, playerSO);
        }
    }

    /// <summary>
    /// Builds the mount from the right data source: the local rid uses MountSys's equipped mount,
    /// any other rid uses the player's horse info.
    /// </summary>
    private void CreateMountByPlayerType(long playerRid, SceneObject playerSo)
    {
        if (CAccMgr.Instance.RID == playerRid)
        {
            CreateSelfMount(playerSo);
        }
        else
        {
            CreatePlayerMount(playerRid, playerSo);
        }
    }

    /// <summary>
    /// Type 0 in JuXianZhuangState rebuilds the local player with the new outfit at the same
    /// position. The player is dismounted first, and a mount is made again with the old facing. Pet
    /// and follow components are then pointed at the new object.
    /// </summary>
    private void SelfClothesModeChange(int type)
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState && type == 0)
        {
            if (MountSys.Instance.m_selfOnMount)
            {
                HandleMountStausSelfChange(false);
            }
            SceneSelfManager ssm = m_sceneObjectMgrs[SceneObjectType.Self] as SceneSelfManager;
            // Position and angles are read before the old object is destroyed, because the new
            // object is created from them.
            Vector3 selfPos = ssm.SelfOB.gameObject.transform.position;
            Vector3 lastEluerAngle = ssm.SelfOB.gameObject.transform.localEulerAngles;
            ssm.DestroyObject(new SceneObjectID(CAccMgr.Instance.RID, SceneObjectIDType.Self));
            SceneObject so = ssm.CreateObject(m_sceneObjectRoots[SceneObjectType.Self].transform, selfPos, SceneBornType.Common);
            if (MountSys.Instance.m_equipMount)
            {
                CreateSelfMount(so);
                SceneObjectID mountID = new SceneObjectID(CAccMgr.Instance.RID, SceneObjectIDType.Mount);
                SceneMountManager smm = m_sceneObjectMgrs[SceneObjectType.Mount] as SceneMountManager;
                SceneObject mountso = smm.GetSceneObject(mountID);
                if (mountso != null)
                {
                    // The mount carries the rider, so the old facing goes on the mount rather than
                    // on the new self object.
                    mountso.transform.localEulerAngles = lastEluerAngle;
                }
            }
            // The pet and follow components were tied to the destroyed object and are moved to the
            // new one.
            EventSys.Instance.AddEventNow(EEventType.Juxian_Msg_ChangePetFollowTarget, so.transform);
            EventSys.Instance.AddEventNow(EEventType.ChangeFollowComponentTarget, so.gameObject);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfEnterScene, so);
        }

    }

    /// <summary>
    /// Looks up the tagged self object once, through the setter.
    /// </summary>
    private void InitSelfGB()
    {
        m_selfGB = GameObject.FindWithTag(SelfGameObjectTag);
    }

    /// <summary>
    /// The object that stands for the local player: the mount while riding, or null if the mount
    /// object is missing; otherwise the stored self object without the mount redirect of the
    /// m_selfGB getter.
    /// </summary>
    public GameObject GetSelfGB()
    {
        if (MountSys.Instance.m_selfOnMount)
        {
            SceneMountManager smm = (SceneMountManager)m_sceneObjectMgrs[SceneObjectType.Mount];
            SceneObjectID mountID = new SceneObjectID();
            mountID.rid = CAccMgr.Instance.RID;
            mountID.type = SceneObjectIDType.Mount;
            SceneObject mountso = smm.GetSceneObject(mountID);
            return mountso == null ? null : mountso.gameObject;
        }
        return _m_selfGB;
    }

    /// <summary>
    /// Returns the local player's riding or standing object, or the object for any other rid (again
    /// the mount when that player rides).
    /// </summary>
    public GameObject GetPlayerByRid(long rid)
    {
        if (rid == CAccMgr.Instance.RID) return GetSelfGB();
        SceneObject target = GetObjectByRid(rid);
        return target == null ? null : target.gameObject;
    }
    /// <summary>
    /// Returns the mount instead of the player when the player has a horse with a non-zero id that
    /// is not hidden, and no guild war battle is pending, since then the mount carries the player.
    /// If that mount object is missing, the result is null, not the player.
    /// </summary>
    public SceneObject GetObjectByRid(long rid)
    {
        SceneObjectType type = SceneObjectType.Player;
        SceneObjectID objId = new SceneObjectID();
        objId.rid = rid;
        objId.type = SceneObjectIDType.Player;
        SceneObject playerSO = m_sceneObjectMgrs[type].GetSceneObject(objId);
        if (playerSO != null)
        {
            ScenePlayer scenePlayerSO = playerSO as ScenePlayer;
            if (scenePlayerSO.m_data.m_horseInfo != null && scenePlayerSO.m_data.m_horseInfo.id != 0
                &&!CGuildWarSys.Instance.CheckWaitingBattle() && !scenePlayerSO.m_data.m_isHideHorse)
            {
                type = SceneObjectType.Mount;
                objId.type = SceneObjectIDType.Mount;
            }
        }
        SceneObject target = m_sceneObjectMgrs[type].GetSceneObject(objId);
        return target;
    }

    /// <summary>
    /// True only when the game state and the stored scene type both say JuxianZhuang.
    /// </summary>
    public bool CheckInJuxianZhuan()
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState
                && Instance.m_curSceneType == (int)SceneType.JuxianZhuang)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Auto-entry is allowed from the main city. From the PvETeam wait room inside
    /// JuXianZhuangState, SelfLeaveScene is fired at once, leaving the wait room before it returns
    /// true.
    /// </summary>
    public bool CheckCanAutoEnterJuxianZhuan()
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState)
        {
            return true;
        }
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState && Instance.m_curSceneType == (int)SceneType.PvETeam)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.SelfLeaveScene);
            return true;
        }
        return false;
    }
}
