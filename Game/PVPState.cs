/*
 * Sets up and tears down a one-on-one PVP fight scene in which both heroes, and any pets, magic
 * weapons and summoned cards, are built from prefabs and driven by AI controllers. Init registers
 * event handlers once, while Enter rebuilds the scene each time: it loads data, sounds, the scene
 * and the UI, spawns the self hero before the enemy, then reveals them through two chained
 * coroutines. initPlayer scales each hero's max HP from the ratio of the two sides' combat values,
 * and Leave undoes that scaling along with the buffs, sounds and frame rate. Card summons arrive
 * as UI_Msg_CallCard events and are placed through InitMonsterCommom. The fixed position tables
 * are shared by index: slot 0 is the self side, 1 the enemy, 2 a self card and 3 an enemy card.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using tortador;
using zenrelin;
using tools;

/*
 * PVP状态类
 */
public class PVPState : BaseGameState
{
    /// <summary>
    /// World positions per slot, read by InitGBPosition for heroes and by InitMonsterCommom for
    /// cards; slots 2 and 3 are used only by summoned cards.
    /// </summary>
    public Vector3[] player_pos =
    {
        new Vector3(54.85f,15.98f,45.98f),
        new Vector3(57.81f,16.03f,46.03f),
		new Vector3(55.04f,15.99f,47.6f),
		new Vector3(57.5f,16.0f,48.44f)
    };

    /// <summary>
    /// Local Euler angles per slot; InitGBPosition applies these to pets as well, since it has no
    /// separate pet rotation table.
    /// </summary>
    public Vector3[] player_rot =
    {
        new Vector3(0, 90, 0),
        new Vector3(0, -90, 0),
		new Vector3(0, 80, 1),
		new Vector3(0, -150, 0)
    };

    public Vector3[] player_sca =
    {
        new Vector3(1, 1, 1),
        new Vector3(1, 1, 1),
		new Vector3(1, 1, 1),
		new Vector3(1, 1, 1)
    };

    /// <summary>
    /// Pet spawn points for slots 0 and 1; InitPet also hands the same point to the pet AI as its
    /// home position.
    /// </summary>
    public Vector3[] pet_pos =
    {
        new Vector3(53.75f,16.3f, 43.81f),
        new Vector3(59.352f,16.03f,43.81f),
		new Vector3(55.04f,15.99f,47.6f),
		new Vector3(57.5f,16.0f,48.44f)
    };
    /// <summary>
    /// Only indexes 0 (self) and 1 (enemy) are read, by InitFaBao.
    /// </summary>
    public Vector3[] fabao_pos =
    {
        new Vector3(53.3f, 16.91f, 43.81f),
        new Vector3(59.352f,16.91f,43.81f),
		new Vector3(55.04f,15.99f,47.6f),
		new Vector3(57.5f,16.0f,48.44f)
    };

    /// <summary>
    /// Fight UI item names preloaded one by one in InitUI.
    /// </summary>
    private string[] UIItemArrary = new string[]
            {
                "DamageLabel",
                "monsterHP1",
                "monsterHP2"
            };

    /// <summary>
    /// Set by initPlayer; HandCallCard and the self-side InitPet read it, so the self hero must be
    /// spawned before either runs.
    /// </summary>
    public GameObject m_self = null;
    public GameObject m_enemy = null;
    private Transform m_playerTrans;

    /// <summary>
    /// Cleared by the first CheckPVPSummonCardCD call for the enemy and set again by InitData on
    /// each Enter, which gives the enemy one summon per fight.
    /// </summary>
    public bool m_isEnemySummonCardAvailable = true;    // 是否可以召唤卡牌

    #region BaseProperty
    private GameObject m_autoAddGBRoot;
    #endregion

    /// <summary>
    /// Used as the list index of the next summoned card, both in its object name and on its
    /// PVPCardAIController.
    /// </summary>
    private int m_summonCardIndex = 0;
    /// <summary>
    /// HandCallCard stores the game time of the enemy's next possible summon here.
    /// </summary>
    private float m_enemySummonCardCD = 0;
    public GameObject m_currEnemyCardGB;

    /// <summary>
    /// 场景初始化(清场之前)
    /// </summary>
    public override void Init()
    {
        //监听插入砸场动画准备完毕的消息
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PlayerPVPInSceneOver, (eventid, p1, p2) =>
        {
            // Raises BuffStart once the entrance animation reports it has finished.
            InsceneOver();
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_CallCard, (eventId, p1, p2) =>
        {
            // The handler stays registered after leaving this state, so call-card events raised in
            // other states are ignored here.
            if (GameRoot.Instance.GetCurStateType() != EGameStateType.PVPState)
            {
                return;
            }
            // p1 carries the card id and p2 the creature that sends the summon.
            HandCallCard((int)p1, (Creature)p2);  //1表示卡牌id 2表示召唤发出的线程对象
        });
    }

    /// <summary>
    /// 场景进入
    /// </summary>
    public override void Enter()
    {
        GC.Collect();

        // The in-scene animation flag is set before the scene is built, and the countdown flag
        // further down, after the heroes exist.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InsceneAnim, true);

        //destroy when enter insence
        if (GetAutoAddRoot() != null)
        {
            // On a later entry the root object left from the previous fight is destroyed before
            // InitGameScene runs InitAutoAddRoot again.
            UnityEngine.Object.Destroy(GetAutoAddRoot());
        }

        CCardSys.Instance.InitEnemyCard();

        // 初始化数据
        InitData();
        // 初始化声音 
        InitSounds();
        // 初始化游戏场景
        InitGameScene();

        m_progressValue = 0.8f;

        m_progressValue = 0.9f;
        // 初始化界面
        InitUI();

        m_progressValue = 1.0f;
        Time.timeScale = 1.0f;

        //init buff
        CBuffSys.Instance.InitBuff();

        Application.targetFrameRate = GameRoot.ms_gameFPS;

        // Starts the reveal sequence: after 1 s PlayerInScene is raised, and 0.1 s after that the
        // self hero's children are shown again.
        StartCoroutine("DelayShowInsecne");

        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.MoveCamera, "body_jinchang_pvp", true);

        // Resolves to the self hero, which initPlayer names "Player", so this lookup has to come
        // after InitGameScene; its children are hidden until DelayShowPlayer runs.
        m_playerTrans = GameObject.Find("Player").transform;
        SetPlayerAcitve(m_playerTrans, false);

        //set level state
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_CountDown, true);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_play_ui_window, RessType.RT_FightWindow, true, 0);

        base.Enter();
        m_progressValue = 1.0f;
    }

    IEnumerator DelayShowInsecne()
    {
        yield return new WaitForSeconds(1.0f);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.PlayerInScene, null);
       
        // Chained here so the hero reappears only after the entrance event has fired.
        StartCoroutine("DelayShowPlayer");
    }

    IEnumerator DelayShowPlayer()
    {
        yield return new WaitForSeconds(0.10f);
        SetPlayerAcitve(m_playerTrans, true);
        SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Inscene);
    }

    /// <summary>
    /// Toggles every direct child except the one named "CameraAnimatorMgr(Clone)", which keeps the
    /// camera animator running while the hero model is hidden.
    /// </summary>
    void SetPlayerAcitve(Transform trans, bool isActive)
    {

        for (int i = 0; i < trans.childCount; i++)
        {
            Transform cur_child = trans.GetChild(i);
            if (cur_child.name != "CameraAnimatorMgr(Clone)")
            {
                cur_child.gameObject.SetActive(isActive);
            }
        }
    }

    private void InitData()
    {
        m_isEnemySummonCardAvailable = true;
    }

    private void InsceneOver()
    {
        // Logs the game time at which the entrance animation finished.
        CDebug.LogError("PVPState InsceneOver time=" + GameRoot.m_gameTime);
        EventSys sys = GameRoot.GetGameSystem<EventSys>();
        sys.AddEventNow(EEventType.BuffStart);
    }


    public override void Leave()
    {
        base.Leave();

        // initPlayer changes the self hero's max HP scale for this fight, so it is put back to 1
        // on leaving.
        CPlayer.GetSelf().m_maxHP.m_totalScale = 1;

        CCardSys.Instance.ClearEnemyCard();

        //clear sound
        SoundManager.instance.UnloadSounds();

        //clear fps
        Application.targetFrameRate = GameRoot.ms_uiFPS;

        // Reverts the trigger setting that initPlayer applied to the self hero's collider.
        m_self.GetComponent<CapsuleCollider>().isTrigger = false;

        //clear buff
        CBuffSys.Instance.ClearBuff();

        EventSys sys = GameRoot.GetGameSystem<EventSys>();
        sys.AddEventNow(EEventType.BuffClearFightLeave);
    }

    public override EGameStateType GetStateType()
    {
        return EGameStateType.PVPState;
    }

    private void InitGameScene()
    {
        //init camera script
        TortaDorTools.GetOrAddComponent<FollowCamera>(GameObject.Find("MainCameraGB"));
        // Fixed camera pose for the PVP arena, applied after FollowCamera is made sure to exist on
        // MainCameraGB.
        FollowCamera.m_CameraPosition = new Vector3(54.85f, 21.6f, 39.43f);
        FollowCamera.m_CameraEulerAngles = new Vector3(34.3f, 0, 0);

        // 初始化场景;
        PreLoadGameScene();

        //allaccount
        GameTargetManager.CreateInstance().clear();

        // 初始化AutoRoot
        InitAutoAddRoot();

        // 初始化目标库
        CAutoFocusTarget.m_monsterTarget.Clear();
        // The target lists are emptied before the heroes are added, so entries from an earlier
        // scene do not stay in them.
        CAutoFocusTarget.m_playerTarget.Clear();
        CAutoFocusTarget.m_friendTarget.Clear();
        CAutoFocusTarget.m_friendIncludeSelfTarget.Clear();


        // The self hero has to be built first: its pet reads m_self, and it consumes
        // PVPSys.m_needWin before the enemy call can see it.
        initPlayer("Prefab/Player/Hero/", PVPTeam.self);
        initPlayer("Prefab/Player/Hero/", PVPTeam.enemy);

    }

    private void PrintAttribute(string text, CreatureData data)
    {
        // Writes one CreatureData's total attributes to the error log under the given label.
        CDebug.LogError(text + " m_maxHP" + data.m_maxHP.m_totalValue + " m_physicalAttack"
            + data.m_physicalAttack.m_totalValue + " m_physicalDefense" + data.m_physicalDefense.m_totalValue
            + " m_magicDefense" + data.m_magicDefense.m_totalValue + " m_hit" + data.m_hit.m_totalValue
            + " m_dodge" + data.m_dodge.m_totalValue + " m_crit" + data.m_crit.m_totalValue);
    }
	
	/// <summary>
	/// Returns the default clothes model unless a better one is found: the current clothes model
	/// for self, or the prefab of the enemy's avatar entry when it exists.
	/// </summary>
	private string GetAvatarPrefab(bool is_self)
	{
		string prefab_path = GameRoot.DefalutClothesName;
        if (is_self)
        {
            //principle
            prefab_path = GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName();
        }
        else
        {
            PVPSys pvp_sys = GameRoot.GetGameSystem<PVPSys>();
            PVPSys.EnemyInfo search = pvp_sys.GetEnemyInfo();
            int avtar_id = search.base_data.avtar;
            ResAvatar res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(avtar_id) as ResAvatar;
            if (res != null)
            {
                prefab_path = res.prefeb;
            }
        }
		
		return prefab_path;
	}

    // 初始化人物{
    private void initPlayer(string path, PVPTeam team_id)
    {
        GameObject player = null; ;
        bool is_self = team_id == PVPTeam.self;
        // The enemy's instance uses RST_Never storage, while the self hero uses whatever store
        // type ResourceMgr currently reports as its cache type.
        RessStorgeType Player_DelType = RessStorgeType.RST_Never;
        if (is_self)
        {
            Player_DelType = ResourceMgr.GetCacheStoreType();
        }
        // A friendly or hostile ring effect, attached at the hero's local origin.
        string fx_path = is_self ? "fx_youjunquan" : "fx_direnquan";
        path = path + GetAvatarPrefab(is_self);
        player = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero,
            GetAvatarPrefab(is_self), Player_DelType) as GameObject;
        player.name = is_self ? "Player" : "Enemy";
        player.layer = LayerMask.NameToLayer(is_self ? "Player" : "Enemy");
        GameObject jingling_fx_youjunquan = ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, fx_path) as GameObject;
        jingling_fx_youjunquan.transform.parent = player.transform;
        jingling_fx_youjunquan.transform.localPosition = Vector3.zero;
        // 删除不要的脚本
        UnityEngine.Object.Destroy(player.GetComponent<PlayerController>());


        //principle
        Transform shader_trans = TortaDorUITools.GetTrans(player.transform, "MeshRenderer"); // 获取MeshRenderer节点
        // A ShaderController goes on the "MeshRenderer" child, and the player controller was
        // removed just before, so input does not drive the hero.
        TortaDorTools.GetOrAddComponent<ShaderController>(shader_trans.gameObject);        // 材质控制器
        // 动画播放控制器，添加到GameObject上（自己写的）
        AnimMgr anim_ctrl = player.AddComponent<AnimMgr>();

        PVPSys pvp_sys = GameRoot.GetGameSystem<PVPSys>();
        PVPSys.EnemyInfo search = pvp_sys.GetEnemyInfo();


        //init controller info
        CPlayer script_player = player.AddComponent<CPlayer>();

        PVPAIController pvp_ai = TortaDorTools.GetOrAddComponent<PVPAIController>(player);
        // Both heroes get AI control; the level is the account level for self and the enemy's
        // base_data level otherwise.
        pvp_ai.Init(team_id, team_id == PVPTeam.self ? CAccMgr.Instance.Level : search.base_data.level);

        ChangeControllerMgr change_ctrl = TortaDorTools.GetOrAddComponent<ChangeControllerMgr>(player);
        // The wing, avatar and rune values below are always read from the enemy info, and m_isSelf
        // gets its real value only further down, before Init.
        change_ctrl.m_isSelf = false;
        change_ctrl.m_wingAdv = search.data.wing.curr_lev;
        change_ctrl.m_wingLev = search.data.wing.lev;
        change_ctrl.m_wingHide = search.data.wing.hide;
        change_ctrl.m_clothesHoleLevel = search.data.avatar.pos_lev;
        change_ctrl.m_elseClothesId = search.data.avatar.id;
        //fuwen
        change_ctrl.m_fuwenDragFxName = CFuWenSys.CheckDragBuffFxName(search.data);
        if (team_id == PVPTeam.self)
        {
            change_ctrl.RoleSex = CAccMgr.Instance.Sex;
        }
        else
        {
            ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
            ResAvatar res = sys.GetEntry<ResAvatarList>(search.base_data.avtar) as ResAvatar;
            if (res != null)
            {
                change_ctrl.RoleSex = res.sex;
            }
        }
        change_ctrl.m_isSelf = is_self;

        //inital weapon id
        if (is_self)
        {
            change_ctrl.m_weapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
        }
        else
        {
            change_ctrl.m_weapon = GameRoot.GetGameSystem<PVPSys>().GetEnemyWeapon();
        }

        change_ctrl.Init();

        // Both heroes' colliders become triggers here; Leave turns the self hero's back off.
        TortaDorTools.GetOrAddComponent<CapsuleCollider>(player).isTrigger = true;

        // 初始化人物
        script_player.Init(is_self);
        script_player.type = is_self ? PointType.PVP_SelfTeam : PointType.PVP_EnemyTeam;

        if (is_self)
        {
            // The self hero's attributes come from AddSelfAttribute, while the enemy's
            // CreatureData is built from the enemy's base_data and data.
            CAttributeDataMgr.AddSelfAttribute(true);
        }
        else
        {
            //attr
            script_player.m_creatureData = CAttributeDataMgr.AddDefenderAttribute(
                search.base_data, search.data);
        }

        ResScoreSuppress res_coefficient;

        //cal win3v3 
        int my_all_combat_value = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat)
            + CombatValue.GetCurrentFightCardTeamCombat();
        int his_combat_value = 0;


        if (PVPSys.m_needWin)
        {
            // The flag is cleared on first use, so only the first initPlayer call after it was set
            // derives the opponent value from constant 50016; later calls take the enemy's
            // recorded fight value.
            PVPSys.m_needWin = false;
            his_combat_value = (int)(my_all_combat_value / ConstantsData.GetValue(50016));
        }
        else
        {
            his_combat_value = search.base_data.fight;
        }

        // Uses the higher of the two levels, e.g. 45 against 50 looks up the score suppress entry
        // for level 50.
        int curr_level = (CAccMgr.Instance.Level > search.base_data.level ? CAccMgr.Instance.Level : search.base_data.level);
        res_coefficient = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResScoreSuppressList>(curr_level) as ResScoreSuppress;

        int coefficient = res_coefficient.Hpcoef;

        if (is_self)
        {
            // Scale = clamped ratio raised to constant 50014, times Hpcoef; each side puts its own
            // combat value on top, so the stronger side gets the larger scale. For example, with
            // exponent e, a ratio of 2 gives 2^e × Hpcoef.
            script_player.m_creatureData.m_maxHP.m_totalScale = Mathf.Pow(GetRotio(my_all_combat_value, his_combat_value),
                ConstantsData.GetValue(50014)) * coefficient;
        }
        else
        {
            script_player.m_creatureData.m_maxHP.m_totalScale = Mathf.Pow(GetRotio(his_combat_value, my_all_combat_value),
                ConstantsData.GetValue(50014)) * coefficient;
        }

        //reset physic hp
        script_player.m_creatureData.m_currentHP = (long)script_player.m_creatureData.m_maxHP.m_totalValue;

        // 注册物体到目标库中
        GameTargerData target_data = new GameTargerData();
        target_data.m_creature = script_player;

        GameTargetManager.CreateInstance().insert(target_data);

        // Heroes take slot 0 or 1 and are snapped to the ground.
        InitGBPosition(player, is_self ? 0 : 1, true);
        if (is_self)
        {
            m_self = player;

            // The self hero is registered as player and friendly target, and the enemy hero as
            // monster target, for auto-focus lookups.
            CAutoFocusTarget.m_playerTarget.Add(player);
            CAutoFocusTarget.m_friendIncludeSelfTarget.Add(player);
            //camera

            GameObject move_camera = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, "CameraAnimatorMgr") as GameObject;
            // A camera animator instance is created for the self hero only and bound to its
            // transform.
            var move_camera_evet = move_camera.AddComponent<MoveCameraEvent>();
            move_camera_evet.Init(player.transform);
        }
        else
        {
            m_enemy = player;

            CAutoFocusTarget.m_monsterTarget.Add(player);
        }

        if (is_self)
        {
            InitPet(true);
            // Only the self side chooses the magic weapon through Lua; the enemy's comes from its
            // fabao data below.
            InitFaBao(); //魔法武器（只能自己的才能选）
        }
        else
        {
            //check pet
            int follow_pet = 0;
            for (int i = 0; i < search.data.pet.sys_follow.Count; i++)
            {
                // No break, so if several PVP follow entries exist, the last one wins.
                if (search.data.pet.sys_follow[i].sys_id == (int)PetSysType.PSET_PVP)
                {
                    follow_pet = search.data.pet.sys_follow[i].pet_id;
                }
            }

            if (follow_pet == 0)
            {
                // Falls back to the general follow pet when no PVP-specific one is set; 0 means no
                // pet.
                follow_pet = search.data.pet.follow_pet;
            }

            if (follow_pet != 0)
            {
                foreach (PetInfo info in search.data.pet.pets)
                {
                    // The first pet entry with that ID supplies the star level and equipment.
                    if (info.petID == follow_pet)
                    {
                        InitPet(false, follow_pet, info.starlevel, search.base_data.rid, info.equiped);
                        break;
                    }
                }
            }
            int fabaoID;
            if (search.data.fabao != null)
            {
                fabaoID = search.data.fabao.cur_dress;
                InitFaBao(fabaoID, false);
            }
        }
    }

    /// <summary>
    /// Divides the first value by the second and clamps the result into [constant 180007, constant
    /// 180008]; e.g. 12000 against 8000 gives 1.5 before clamping. A zero second value gives
    /// infinity when the first is positive, which then clamps to the maximum.
    /// </summary>
    private float GetRotio(int combat_value1, int combat_value2)
    {
        float rotio = 1;

        float min = ConstantsData.GetValue(180007);
        float max = ConstantsData.GetValue(180008);
        rotio = combat_value1 / (float)combat_value2;

        if (rotio < min)
        {
            rotio = min;
        }
        if (rotio > max)
        {
            rotio = max;
        }

        return rotio;
    }


    private void InitGBPosition(GameObject gb, int index, bool is_adapt = true, bool isPet = false)
    {
        Transform gbTrans = gb.transform;
        // Everything placed here is parented under the AutoAdd root, which Enter destroys on
        // re-entry.
        gbTrans.parent = m_autoAddGBRoot.transform;

        if (isPet)
        {
            gbTrans.position = pet_pos[index];
        }
        else
        {
            gbTrans.position = player_pos[index];
        }

        // Scale and rotation always come from the player tables, even for pets.
        gbTrans.localScale = player_sca[index];
        gbTrans.localEulerAngles = player_rot[index];

        if (!is_adapt)
        {
            return;
        }

        //根据点的位置适应地面高度
        Ray ray = new Ray(gbTrans.position + new Vector3(0, 30, 0), new Vector3(0, -1, 0));
        RaycastHit groundHit = new RaycastHit();
        if (Physics.Raycast(ray, out groundHit, 100, 1 << LayerMask.NameToLayer("Ground")))
        {
            Vector3 temp = gbTrans.position;
            temp.y = groundHit.point.y;
            gbTrans.position = temp;
        }
    }

    private void InitAutoAddRoot()
    {
        // Reuses an existing scene object named "AutoAdd" when there is one, and creates an empty
        // one otherwise.
        m_autoAddGBRoot = GameObject.Find("AutoAdd");
        if (m_autoAddGBRoot == null)
        {
            m_autoAddGBRoot = new GameObject();
            m_autoAddGBRoot.name = "AutoAdd";
        }
    }

    public GameObject GetAutoAddRoot()
    {
        return m_autoAddGBRoot;
    }

    private void InitSounds()
    {
        //get sounds that be used in this state
        SoundManager.instance.InitSounds(EnumSceneType.EST_BattleScene);
    }


    private void InitUI()
    {
        // Both the play and result windows are registered up front with RST_Never storage.
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.pvp_play_ui_window, RessType.RT_FightWindow, RessStorgeType.RST_Never);
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.pvp_result_ui_window, RessType.RT_FightWindow, RessStorgeType.RST_Never);

        //init assetbundle
        for (int i = 0; i < UIItemArrary.Length; i++)
        {
            ResourceMgr.InitAsset(RessType.RT_FightUIItem, UIItemArrary[i]);
        }
    }

    private void PreLoadGameScene()
    {
        CPreloadSys.Instance.PreLoadGameScene();
    }

    private GameObject InitMonsterCommom(MonsterData monsterData, tools.MapData.ReqMapItem reqMapItem, bool isHide, int index, PVPTeam team_id)
    {
        GameObject enemy = null;

        // The last argument tells the loader whether the monster is a card type.
        enemy = ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monsterData.m_modelPath,
             RessStorgeType.RST_Never, monsterData.m_type == (int)MonsterType.MT_Card) as GameObject;

        enemy.SetActive(true);
        enemy.name = "Monster_" + monsterData.m_ID + "_" + monsterData.m_quality + "_" + monsterData.m_level + "_" + index;

        int IDX;
        if (team_id == PVPTeam.self)
        {
            // Summoned cards use slot 2 for self and 3 for the enemy; only the enemy's card is
            // recorded as the current enemy card object.
            IDX = 2;
        }
        else
        {
            IDX = 3;
            SetCurrEnemyCardGB(enemy);
        }

        enemy.transform.position = player_pos[IDX];
        enemy.transform.localScale = player_sca[IDX];
        enemy.transform.localEulerAngles = player_rot[IDX];

        TortaDorTools.GetOrAddComponent<AnimMgr>(enemy);

        //Add DamageMgr
        Transform weapon_bone_trans = TortaDorUITools.GetTrans(enemy.transform, "Bon_Weapon");
        if (weapon_bone_trans != null)
        {
            // Attack components are added only when the weapon bone exists and already has a
            // BoxCollider.
            BoxCollider weapon_bone_collider = TortaDorTools.GetComponent<BoxCollider>(weapon_bone_trans.gameObject);
            if (weapon_bone_collider != null)
            {
                TortaDorTools.GetOrAddComponent<AttackItemCtrl>(weapon_bone_trans.gameObject);
                TortaDorTools.GetOrAddComponent<AttackCollision>(weapon_bone_trans.gameObject);
            }
        }
        //没办法把typ放到MapMonsterData中，因此作下面的判断

        if (monsterData.m_type == (int)MonsterType.MT_Card)
        {
            CCardCreture cardCreture = TortaDorTools.GetOrAddComponent<CCardCreture>(enemy);
            cardCreture.Init(monsterData, team_id);

            // Card creatures get the "CardCreature" tag in place of the prefab's own tag.
            enemy.tag = "CardCreature"; //override tag
        }

        PVPCardAIController ai_controller = TortaDorTools.GetOrAddComponent<PVPCardAIController>(enemy);
        if (ai_controller != null)
        {
            ai_controller.SetTeam(team_id);
            ai_controller.list_index = index;
        }

        //principle
        Transform shader_trans = TortaDorUITools.GetTrans(enemy.transform, "MeshRenderer"); // 获取MeshRenderer节点
        if (shader_trans != null)
        {
            TortaDorTools.GetOrAddComponent<ShaderController>(shader_trans.gameObject);        // 材质控制器
        }
        return enemy;
    }

    public void SetSummonCardIndex(int index)
    {
        m_summonCardIndex = index;
    }

    public void SetCurrEnemyCardGB(GameObject gb)
    {
        m_currEnemyCardGB = gb;
    }

    /*
     * 监听召唤卡牌的消息
    */
    private void HandCallCard(int card_id, Creature fromCreature)
    {
        //发起方
        PVPTeam fromTeam = fromCreature.m_fightLogic.m_PVPTeamID;

        CCardSys.CCard cardLoop = null;
        Creature toCreature = null;
        // The card must be in the sending team's callable list; otherwise the event is dropped
        // silently.
        if (CCardSys.Instance.GetCanCallCardLs(fromTeam).Contains(card_id))
        {
            if (fromTeam == PVPTeam.self)
            {
                cardLoop = CCardSys.Instance.GetEnableCardByID(card_id);
                // toCreature is the sending team's hero, which receives the summon buff below.
                toCreature = m_self.GetComponent<Creature>();
            }
            else
            {
                cardLoop = CCardSys.Instance.GetEnemyCard(card_id);
                toCreature = m_enemy.GetComponent<Creature>();
            }
            if (cardLoop != null)
            {
                GameObject callCard = InitMonsterCommom(new MonsterData(cardLoop.m_monsterID, 1, cardLoop), null, false, m_summonCardIndex, fromTeam);
                Creature callCardScript = callCard.GetComponent<Creature>();
                // The summoned card remembers the creature that called it.
                callCardScript.m_cardOwnerCreature = fromCreature;

                //in ccardsys
                CCardSys.Instance.HandleCallCardCreature(fromTeam, card_id);

                CBuffSys.Instance.HandleSummonCardBuff(toCreature, cardLoop);

                SoundManager.instance.PlaySounds(EnumFightCommonSounds.UI_Summon_Lieutenant_1);

                if (fromTeam == PVPTeam.self)
                {
                    // Self summons stop here; only enemy summons set the cooldown.
                    return;
                }

                // Next allowed time = now + constant 50010 + a random 2 to 5 seconds.
                m_enemySummonCardCD = GameRoot.m_gameTime + ConstantsData.GetValue(50010) + UnityEngine.Random.Range(2f, 5f);
            }
            else
            {
                CDebug.LogError("[PVPSTATE] summon card failed! Get null card!");
            }
        }
    }

    /// <summary>
    /// Always false for self. For the enemy it returns true once and then false, until InitData
    /// resets the flag on the next Enter.
    /// </summary>
    public bool CheckPVPSummonCardCD(PVPTeam team)
    {
        if (team == PVPTeam.self)
        {
            return false;
        }

        if (m_isEnemySummonCardAvailable == true)
        {
            m_isEnemySummonCardAvailable = false;
            return true;
        }

        return false;
    }

    #region 跟随宠物

    #region methods
    public void InitPet(bool isSelf)
    {
        LuaSystemRoot petSys_skill = GameRoot.Instance.GetLuaSystem("PetSys_skill");
        LuaSystemRoot petSys = GameRoot.Instance.GetLuaSystem("PetSys");
        // The follow pet ID comes from the Lua PetSys; 0 means no pet is following.
        int petID = petSys.GetLuaIntData("GetCurFollowPetID");

        if (petID == 0) return;

        // The star count comes back from Lua as a double and is truncated to an int.
        int star = (int)petSys_skill.GetLuaDoubleData("GetStarNum", new object[] { petID });

        // Uses the own account's role ID; null equipment here, because equipment effects are
        // applied through Lua afterwards.
        GameObject petGo = InitPet(isSelf, petID, star, CAccMgr.Instance.RID, null);
        if (petGo != null)
        {
            WindowBaseLua.m_luaMgr.CallLuaFunction("PetEquipSys.CheckPetNeedAddFx", new object[] { petGo.transform, petID, 1 });
        }
    }

    public GameObject InitPet(bool isSelf, int ID, int starLevel, long roleID, List<Equiped> equiped = null)
    {
        PetData myPetData = new PetData();
        myPetData.InitData(ID, starLevel, roleID);

        GameObject petGo = null;
        petGo = ResourceMgr.GetInstantiateAsset(RessType.RT_Pet, myPetData.m_modelPath, RessStorgeType.RST_Never) as GameObject;
        // Returns null when the pet model cannot be instantiated; both callers handle that.
        if (petGo == null) return null;

        StringBuilder sb = new StringBuilder("Pet_");
        petGo.SetActive(true);
        sb.Append(myPetData.m_ID);
        sb.Append("_");
        sb.Append(myPetData.m_quality);
        sb.Append("_");
        sb.Append(myPetData.m_level);
        petGo.name = sb.ToString();

        TortaDorTools.GetOrAddComponent<AnimMgr>(petGo);

        Collider[] cs = petGo.GetComponentsInChildren<Collider>();
        // Every collider on the pet and its children is disabled.
        foreach (Collider c in cs)
        {
            c.enabled = false;
        }

        //principle
        Transform shaderTrans = TortaDorUITools.GetTrans(petGo.transform, "MeshRenderer"); // 获取MeshRenderer节点
        if (shaderTrans != null)
        {
            ShaderController sc = TortaDorTools.GetOrAddComponent<ShaderController>(shaderTrans.gameObject);
            sc.StartTransparent(false);
        }

        // Slot 0 or 1 with the pet table and a ground snap.
        InitGBPosition(petGo, isSelf ? 0 : 1, true, true);

        PetAIController ai_controller = TortaDorTools.GetOrAddComponent<PetAIController>(petGo);
        if (ai_controller != null)
        {
            GameObject btarget_go = null;
            if (isSelf)
                btarget_go = m_self;
            else
                btarget_go = m_enemy;


            if (btarget_go != null)
            {
                // The pet AI follows its own side's hero, so that hero must already be stored in
                // m_self or m_enemy.
                ai_controller.InitTarget(btarget_go);
            }

            ai_controller.InitPos(pet_pos[isSelf ? 0 : 1]);
        }

        CPet cPetScript = TortaDorTools.GetOrAddComponent<CPet>(petGo);
        cPetScript.Init(myPetData);

        // Equipment effects are applied here only when an equipment list is passed.
        if (equiped != null)
            TortaDorTools.CheckPetNeedAddFx(petGo.transform, ID, equiped);
        return petGo;
    }
    #endregion
    #endregion


    #region  魔法武器
    private GameObject m_selfFaBaoGO = null;
    private GameObject m_enemyFaBaoGo = null;
    public void InitFaBao(int fabaoID = 0, bool isSelf = true)
    {
        // Does nothing while the magic weapon function switch is off.
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.MagicWeapon))
        {
            //如果关闭，直接返回
            return;
        }
        LuaSystemRoot sys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
        if (isSelf)
        {
            // For self the argument is ignored and the ID in use is read from Lua.
            fabaoID = sys.GetLuaIntData("GetUseMagicWeaponID");

            if (m_selfFaBaoGO != null)
            {
                // Hidden at once, since Destroy only takes effect at the end of the frame;
                // afterwards Unity's null check treats the destroyed reference as null.
                m_selfFaBaoGO.SetActive(false);
                UnityEngine.Object.Destroy(m_selfFaBaoGO);
            }
        }
        else
        {
            if (m_enemyFaBaoGo != null)
            {
                m_enemyFaBaoGo.SetActive(false);
                UnityEngine.Object.Destroy(m_enemyFaBaoGo);
            }
        }

        // No object when the ID is 0, or when the self weapon is set to hidden; the enemy's weapon
        // has no hide check.
        if (fabaoID == 0 || (sys.GetLuaBoolData("IsHideMW") && isSelf == true))
        {
            return;
        }
        ResMagicWeapon res = ResourceSys.Instance.GetEntry<ResMagicWeaponList>(fabaoID) as ResMagicWeapon;
        GameObject netObj = ResourceMgr.GetInstantiateAsset(RessType.RT_MagicWeapon, res.model) as GameObject;
        if (isSelf)
        {
            m_selfFaBaoGO = netObj;
            // Self goes to fabao_pos[0] and the enemy to fabao_pos[1], without the ground snap
            // used for heroes and pets.
            m_selfFaBaoGO.transform.position = fabao_pos[0];
        }
        else
        {
            m_enemyFaBaoGo = netObj;
            m_enemyFaBaoGo.transform.position = fabao_pos[1];
        }
    }

    #endregion
}
/** end */
