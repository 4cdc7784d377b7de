/*
 * Builds and swaps a character's main-hand and off-hand weapon visuals. InitWeapon chooses the
 * equipment: another player's m_weapon or a fist, the fist in cut scenes, or EquipSys's equipped
 * items for the local player. InitWeaponObject fills one WeaponObject per slot with instantiated
 * models, animator overrides and the weapon set. m_weaponType picks which slot becomes
 * m_currentObject, and InitCurrentWeapon hooks that slot's controller into the character animator
 * and parents its models onto the hand nodes. ChangeWeapon toggles between the two prepared slots
 * in combat, reports the switch in real-time PVP, and refreshes skills and buffs for the local
 * player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

/// <summary>
/// One weapon slot's visuals: the two instantiated models, the character override controller, which
/// slot it is, and its weapon set.
/// </summary>
public class WeaponObject
{
    public GameObject m_weaponRightPrefab;

    public GameObject m_weaponLeftPrefab;

    public AnimatorOverrideController m_weaponOverController;

    public ObjectChangeController.WeaponType m_weaponType;

    /// <summary>
    /// Starts one below WeaponClass.Default and keeps that value until InitWeaponObject assigns a
    /// set.
    /// </summary>
    public int m_set = (int)WeaponClass.Default - 1;
}

public class WeaponChangeController : ObjectChangeController
{
    /// <summary>
    /// Model used in cut scenes; split on '_', its first part "knife" also names the animator
    /// controllers ("wc_male_knife", "male_knife").
    /// </summary>
    private const string CUT_SCENE_WEAPONNAME = "knife_80";

    public PlayerControllerBase m_playerContrller;

    public bool m_isInScene;

    public bool m_isSelf = true;            // 是否是角色自身

	public	int RoleSex = 1;					// 角色性别(1=male 2=female)

    private long m_playerId;

    public EquipData m_weapon;

    public bool m_isWorldBossNPC;

    private int _m_weaponType;
    /// <summary>
    /// Assigning a different value rebuilds all weapons through InitWeapon; assigning the same
    /// value does nothing. 0 selects the main slot, any other value the off-hand slot.
    /// </summary>
    public int m_weaponType
    {
        get 
        { 
            return _m_weaponType; 
        }
        set
        {
            int oldValue = _m_weaponType;
            _m_weaponType = value;
            if (oldValue != _m_weaponType)
                InitWeapon();
        }
    }
	public override void Init()
	{
        base.Init();
	}

    //激活控制器
    public override void ActivateController()
    {
        InitWeapon();
    }

    //取消激活控制器
    public override void CancelController()
    {
        ChangeState(m_currentObject, false);
    }

    //激活武器
    public override void ActivateWeapon()
    {
        ChangeState(m_currentObject, true);
        UpFishGrodOrWeaponState(m_currentObject);
    }

    //禁用武器
    public override void DisableWeapon()
    {
        ChangeState(m_currentObject, false);
    }

    /// <summary>
    /// Chooses the equipment, builds both slots, picks the current one and applies it. It returns
    /// early, leaving m_currentObject unchanged, when the main weapon is unusable or real-time PVP
    /// data for another player is missing.
    /// </summary>
    public override void InitWeapon()
    {
        EquipData mainWeapon = null;
        EquipData offhandWeapon = null;

        // In PVPState the locally equipped off-hand is not built; the off-hand slot then falls
        // back to a fist below if it is selected.
        bool isPvPState = GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState;

        if (!m_isSelf)
        {
            if (m_weapon == null)
            {
                mainWeapon = new EquipData((int)EquipID.EI_FIST);
            }
            else
            {
                mainWeapon = m_weapon;
            }
        }
        else
        {
            if(GameState.m_currentGameType == GameType.TYPE_CutScene)
                mainWeapon = new EquipData((int)EquipID.EI_FIST, 0, 20);
            else
            {
                mainWeapon = EquipSys.Instance.GetMainWeapon();
                offhandWeapon = EquipSys.Instance.GetSecondaryWeapon();
            }

            // Cleared on each rebuild for the local player and set to true below only when a fist
            // replaces a missing off-hand.
            UITempDataPool.InsetData(EnumUITempData.ETD_OffhandUseDefaultWeapon, false.ToString());
        }

        // An unusable main weapon aborts the whole rebuild.
        if (!EquipSys.CheckEquipAvailable(mainWeapon))
        {
            return;
        }

        if (EquipSys.CheckEquipAvailable(mainWeapon))
            InitWeaponObject(mainWeapon, m_mainWeaponObject, WeaponType.MainWeapon);

        if (!isPvPState && EquipSys.CheckEquipAvailable(offhandWeapon))
        {
            InitWeaponObject(offhandWeapon, m_offhandWeaponObject, WeaponType.OffHandWeapon);
        }

        // For other players in real-time PVP, the off-hand is rebuilt from that player's detail
        // info, with the avatar worn for its set taken from the wear dictionary.
        if (m_playerContrller != null && m_playerContrller.m_creature != null && RealTimePVPSys.Instance.CheckIsRTPVPState() && m_playerContrller.m_creature.m_rid != CAccMgr.Instance.RID)
        {
            CRTPVPPlayerData Data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_playerContrller.m_creature.m_rid);
            if (Data == null)
            {
                return;
            }
            offhandWeapon = EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, Data.m_detailInfo);
            if (offhandWeapon != null)
            {
                Dictionary<int, int> dic = WeaponAvatarSys.Instance.GetWearDicDetailInfo(Data.m_detailInfo);
                if (offhandWeapon.m_tableData != null && dic.ContainsKey(offhandWeapon.m_tableData.set))
                    offhandWeapon.m_UseWeaponAvatarID = dic[offhandWeapon.m_tableData.set];
                InitWeaponObject(offhandWeapon, m_offhandWeaponObject, WeaponType.OffHandWeapon);
            }
        }

        // Slot choice follows m_weaponType; for the off-hand, a bare fist is built when no usable
        // off-hand exists, so m_offhandWeaponObject always has content before becoming current.
        if (m_weaponType == 0)
        {
            m_currentObject = m_mainWeaponObject;
        }
        else
        {
            if (!EquipSys.CheckEquipAvailable(offhandWeapon))
            {
                InitWeaponObject(new EquipData((int)EquipID.EI_FIST), m_offhandWeaponObject, WeaponType.OffHandWeapon);

                if (m_isSelf)
                    UITempDataPool.InsetData(EnumUITempData.ETD_OffhandUseDefaultWeapon, true.ToString());
            }

            m_currentObject = m_offhandWeaponObject;
        }
        // Must follow the assignment of m_currentObject, because it reads that slot's controller
        // and prefabs.
        InitCurrentWeapon();

        // Attack items and highlights are refreshed here only for other players outside a scene
        // and outside the listed game modes.
        if (m_playerContrller != null && m_playerContrller.m_creature != null && !m_isInScene && GameState.GetGameType() != GameType.TYPE_PVP && GameState.GetGameType() != GameType.TYPE_Snatch && GameState.GetGameType() != GameType.TYPE_TeamFuBen && GameState.GetGameType() != GameType.TYPE_GuildWarBattle
             && GameState.GetGameType() != GameType.TYPE_Expedition && !m_isSelf && GameState.GetGameType() != GameType.TYPE_YunBiao)
        {
            m_playerContrller.InitAttackItem();
            m_playerContrller.m_creature.InitHighLightList();
        }
    }

    /// <summary>
    /// Instantiates one slot's models and controllers. Assets use the cache storage type only when
    /// the weapon is the one equipped by EquipSys in that slot; anything else is never kept.
    /// </summary>
    private void InitWeaponObject(EquipData weapon, WeaponObject weaponObject, WeaponType weaponType)
    {
        GameObject weaponObj = null;
        GameObject greaveObj = null;
        Animator wanimator = null;
        Animator ganimator = null;
        string[] controlType = new string[0];
        string animatorName = "";

        RessStorgeType storgeType = RessStorgeType.RST_Never;

        if (weaponType == WeaponType.MainWeapon
            && EquipSys.Instance.GetMainWeapon() != null
            && EquipSys.Instance.GetMainWeapon().m_equipID.equip_id == weapon.m_equipID.equip_id)
        {
            storgeType = ResourceMgr.GetCacheStoreType();
        }
        else if (weaponType == WeaponType.OffHandWeapon
            && EquipSys.Instance.GetSecondaryWeapon() != null
            && EquipSys.Instance.GetSecondaryWeapon().m_equipID.equip_id == weapon.m_equipID.equip_id)
        {
            storgeType = ResourceMgr.GetCacheStoreType();
        }
        else
        {
            storgeType = RessStorgeType.RST_Never;
        }

        // Recorded before any asset work, so ChangeWeapon can tell the slots apart even when no
        // model loads.
        weaponObject.m_weaponType = weaponType;

        // Used for node scaling only in the female main-weapon branch below, where it is
        // overwritten by the table's femaleModelScale.
        int scale = 1000;

        if (GameState.m_currentGameType == GameType.TYPE_CutScene)
        {
            weaponObject.m_set = (int)WeaponClass.DefaultAI;

            weaponObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, CUT_SCENE_WEAPONNAME, storgeType, true, false);
            NGUITools.SetActive(weaponObj, true);
            wanimator = weaponObj.GetComponentInChildren<Animator>();
            InitWeaponScripts(weaponObj, wanimator, weaponObject.m_set);
            weaponObject.m_weaponRightPrefab = weaponObj;

            controlType = CUT_SCENE_WEAPONNAME.Split('_');
        }
        else
        {
            // Read before the availability check, so weapon.m_tableData must be non-null here.
            weaponObject.m_set = weapon.m_tableData.set;

            if (EquipSys.CheckEquipAvailable(weapon))
            {
                string modelRight = "";
                string modelLeft = "";
                // Table model names come first and non-empty avatar model names replace them. The
                // first name (modelRight) is loaded into m_weaponLeftPrefab and the second into
                // m_weaponRightPrefab.
                if(weapon.m_tableData.model.Count > 0 && !weapon.m_tableData.model[0].Equals(""))
                {
                    modelRight = weapon.m_tableData.model[0];
                }

                if (weapon.m_tableData.model.Count > 1 && !weapon.m_tableData.model[1].Equals(""))
                {
                    modelLeft = weapon.m_tableData.model[1];
                }

                ResWeaponAvatar avatar = ResourceSys.Instance.GetEntry<ResWeaponAvatarList>(weapon.m_UseWeaponAvatarID) as ResWeaponAvatar;
                if (avatar != null)
                {
                    scale = avatar.femaleModelScaleX;
                    if (avatar.model.Count > 0 && !string.IsNullOrEmpty(avatar.model[0]))
                    {
                        modelRight = avatar.model[0];
                    }

                    if (avatar.model.Count > 1 && !string.IsNullOrEmpty(avatar.model[1]))
                    {
                        modelLeft = avatar.model[1];
                    }
                }
              
                if (!string.IsNullOrEmpty(modelRight))
                {
                    greaveObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, modelRight, storgeType, true, m_isSelf);
                    NGUITools.SetActive(greaveObj, true);
                    ganimator = greaveObj.GetComponentInChildren<Animator>();
                    InitWeaponScripts(greaveObj, ganimator, weaponObject.m_set);
                    weaponObject.m_weaponLeftPrefab = greaveObj;

                    // The control type comes from the table model name, not the avatar's. If a
                    // second table model exists, it overrides this below, e.g. "abc_7" gives "abc"
                    // and then "wc_male_abc" and "male_abc".
                    controlType = weapon.m_tableData.model.Count > 0 ? weapon.m_tableData.model[0].Split('_') : controlType;
                    HideWeaponEffect(greaveObj);
                    // Models are built hidden with effects toggled; ChangeWeaponActive shows them
                    // when the slot becomes current.
                    NGUITools.SetActive(greaveObj, false);
                }
                else
                {
                    weaponObject.m_weaponLeftPrefab = null;
                }

                // Checks the table's second model, so an avatar that alone supplies a second model
                // still gets no right prefab.
                if (weapon.m_tableData.model.Count > 1 && !weapon.m_tableData.model[1].Equals(""))
                {
                    if (GameState.m_currentGameType == GameType.TYPE_CutScene)
                    {
                        modelLeft = CUT_SCENE_WEAPONNAME;
                    }
                    weaponObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, modelLeft, storgeType, true, m_isSelf);
                    NGUITools.SetActive(weaponObj, true);
                    wanimator = weaponObj.GetComponentInChildren<Animator>();
                    InitWeaponScripts(weaponObj, wanimator, weaponObject.m_set);
                    weaponObject.m_weaponRightPrefab = weaponObj;

                    controlType = weapon.m_tableData.model[1].Split('_');
                    HideWeaponEffect(weaponObj);
                    NGUITools.SetActive(weaponObj, false);
                }
                else
                {
                    weaponObject.m_weaponRightPrefab = null;
                }
            }
        }

        // For female main weapons, both hand nodes are looked up again and rescaled by
        // femaleModelScale times Constants.VALUE_RATIO.
        if (RoleSex == 2 && weaponType == WeaponType.MainWeapon)
        {
            scale = weapon.m_tableData.femaleModelScale;
            m_weaponNodeRightTrans = TortaDorUITools.GetTrans(transform, "weaponNodeRight");
            m_weaponNodeLeftTrans = TortaDorUITools.GetTrans(transform, "weaponNodeLeft");
            if (m_weaponNodeRightTrans != null)
                m_weaponNodeRightTrans.localScale = m_weaponNodeLeftScale * scale * Constants.VALUE_RATIO;
            if (m_weaponNodeLeftTrans != null)
                m_weaponNodeLeftTrans.localScale = m_weaponNodeRightScale * scale * Constants.VALUE_RATIO;
        }

        // With no model name there is no control type, so no controllers are built and
        // m_weaponOverController keeps whatever it held before.
        if (controlType.Length == 0) return;

		string animatorControlType = controlType[0];

        // Any RoleSex other than 1 uses the female controllers.
        if (RoleSex == 1)
            animatorControlType = "wc_male_" + animatorControlType;
        else
            animatorControlType = "wc_female_" + animatorControlType;		
		
		// One shared override of the weapon controller drives every "WeaponAnimNode"-tagged
		// animator in both models; the holder is destroyed as soon as the override holds its
		// controller.
		GameObject animatorcObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_WeaponAnimController, animatorControlType, storgeType);
		if (animatorcObj != null)
		{
			Animator anim = animatorcObj.GetComponent<Animator>();
			AnimatorOverrideController overideController = new AnimatorOverrideController();
			overideController.runtimeAnimatorController = anim.runtimeAnimatorController;
			GameObject.Destroy(animatorcObj);
			if (weaponObj != null)
			{
				Animator[] nodeRes = weaponObj.GetComponentsInChildren<Animator>();
				for (int i = 0; i < nodeRes.Length; ++i)
				{
					if (nodeRes[i].gameObject.tag == "WeaponAnimNode")
					{
						nodeRes[i].runtimeAnimatorController = overideController;
					}
				}
			}
			if (greaveObj != null)
			{
				Animator[] nodeRes = greaveObj.GetComponentsInChildren<Animator>();
				for (int i = 0; i < nodeRes.Length; ++i)
				{
					if (nodeRes[i].gameObject.tag == "WeaponAnimNode")
					{
						nodeRes[i].runtimeAnimatorController = overideController;
					}
				}
			}
		}	

		if (controlType.Length != 0)
		{
            animatorName = controlType[0];
			
			if (RoleSex == 1)
				animatorName = "male_" + animatorName;
			else
				animatorName = "female_" + animatorName;
			
			// The character-side controller for this slot; ChangeWeapon and InitCurrentWeapon
			// later put it on m_animMgr's animator.
			GameObject weaponAnimatorcObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_WeanponController, animatorName, storgeType);
			
			Animator weaponAnim = weaponAnimatorcObj.GetComponent<Animator>();
			AnimatorOverrideController weaponOverideController = new AnimatorOverrideController();
			weaponOverideController.runtimeAnimatorController = weaponAnim.runtimeAnimatorController;
			
			weaponObject.m_weaponOverController = weaponOverideController;		

			GameObject.Destroy(weaponAnimatorcObj);
		}
    }

    /// <summary>
    /// Searches inactive children too; particle objects are hidden in 3v3 real-time PVP and shown
    /// otherwise.
    /// </summary>
    void HideWeaponEffect(GameObject gb)
    {
        if (gb != null)
        {
            ParticleSystem[] particels = gb.GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; particels != null && i < particels.Length; ++i)    // PVP战虎兄弟隐藏特效
            {
                ParticleSystem ps = particels[i];
                ps.gameObject.SetActive(!RealTimePVPSys.Instance.CheckIs3V3() && true);
            }
        }
    }
    /// <summary>
    /// Adds a WeaponController only when the model has an Animator. The ShaderController goes on
    /// the "WeaponRenderer" child when it exists, and on the model root otherwise.
    /// </summary>
    private void InitWeaponScripts(GameObject weaponObj, Animator anim, int weaponSet)
    {
        if (anim != null)
        {
            WeaponController wpController = weaponObj.GetOrAddComponent<WeaponController>();
            wpController.Init(weaponSet, m_isSelf, m_playerContrller, m_animMgr);
        }

		Transform trans_weaponRenderer = TortaDorUITools.GetTrans(weaponObj.transform, "WeaponRenderer");
		if(trans_weaponRenderer != null)
		{
        	ShaderController sc = trans_weaponRenderer.gameObject.GetOrAddComponent<ShaderController>();
		}
		else
		{
			ShaderController sc = weaponObj.GetOrAddComponent<ShaderController>();
		}
		
    }

    public void ChangeWeapon(long rid)
    {
        // Events for other creatures are ignored; with no player controller every rid passes, and
        // later steps that need it are skipped.
        if (m_playerContrller != null && rid != m_playerContrller.m_creature.m_rid)
            return;

        // Needs both prepared slots and a current one; the switch is skipped if InitWeapon never
        // completed.
        if (m_currentObject != null && m_mainWeaponObject != null && m_offhandWeaponObject != null)
        {
            // The status reported to real-time PVP reflects the slot held before the switch.
            if (RealTimePVPSys.Instance.CheckIsRTPVPState() && rid == CAccMgr.Instance.RID)
            {
                if (m_currentObject.m_weaponType == WeaponType.MainWeapon)
                {
                    RealTimePVPSys.Instance.ReqSetStatus(RealTimePVPSys.EnumPlayerStatus.EPS_WeaponChange, (int)EnumRTPVPStatus.ERS_weapon);
                }
                else if (m_currentObject.m_weaponType == WeaponType.OffHandWeapon)
                {
                    RealTimePVPSys.Instance.ReqSetStatus(RealTimePVPSys.EnumPlayerStatus.EPS_WeaponChange, (int)EnumRTPVPStatus.ERS_offhandweapon);
                }
            }

            // Toggles to the other slot; the slot's m_weaponType decides the direction.
            if (m_currentObject.m_weaponType == WeaponType.MainWeapon)
            {
                ChangeWeaponActive(m_offhandWeaponObject);
            }
            else if (m_currentObject.m_weaponType == WeaponType.OffHandWeapon)
            {
                ChangeWeaponActive(m_mainWeaponObject);
            }

            // Re-applies the new slot's controller and parents its models onto the hand nodes.
            InitCurrentWeapon();
            if (!m_isInScene && m_playerContrller != null)
            {
                m_playerContrller.m_creature.m_fightLogic.InitAttackItem();
                m_playerContrller.m_creature.InitHighLightList();
            }

            if (!m_isInScene)
            {
                // Looks up the combo for key "11" on the new weapon set; only the local player's
                // switch sends the UI message.
                CCombo chCombo = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, m_currentObject.m_set, "11",0f, "self");
                if (chCombo != null)
                {
                    if (rid == CAccMgr.Instance.RID)
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ChangeWeapon2);
                }

                if (m_playerContrller != null)
                {
                    m_playerContrller.m_creature.InitPlayerDefaultSkill(m_playerContrller.m_creature);
                    m_playerContrller.m_creature.HandleTriggerBuff();
                }
            }

            // Records the current secondary weapon set for fight info whenever it is non-zero, for
            // any rid that reaches here.
            int curSecWeapon = EquipSys.Instance.GetCurSecondaryWeaponSet();
            if(curSecWeapon != 0)
                GameRoot.GetGameSystem<CFightInfoSys>().addUsedWeaponID(curSecWeapon);

            // 重置状态
            if (rid == CAccMgr.Instance.RID)
            {
                // Local-player-only follow-up: the equipment system records the battle switch and
                // player buffs are re-initialised.
                EquipSys.Instance.SwitchWeaponInBattle();

                EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, false);
            }
        }
    }

    /// <summary>
    /// Hides both models of the old slot, makes curObj current, and shows its models; null prefabs
    /// are skipped on both sides.
    /// </summary>
    private void ChangeWeaponActive(WeaponObject curObj)
    {
        if (m_currentObject.m_weaponLeftPrefab != null)
            m_currentObject.m_weaponLeftPrefab.SetActive(false);
        if (m_currentObject.m_weaponRightPrefab != null)
            m_currentObject.m_weaponRightPrefab.SetActive(false);

        m_currentObject = curObj;

        if (m_currentObject.m_weaponLeftPrefab != null)
            m_currentObject.m_weaponLeftPrefab.SetActive(true);
        if (m_currentObject.m_weaponRightPrefab != null)
            m_currentObject.m_weaponRightPrefab.SetActive(true);
    }

    /// <summary>
    /// Puts the current slot's override controller on the character animator and looks up the hand
    /// nodes again. It activates only the nodes that will receive a model, clears old weapon
    /// transforms, then parents the current models onto the nodes.
    /// </summary>
    private void InitCurrentWeapon()
    {
        m_animMgr.m_animator.runtimeAnimatorController = m_currentObject.m_weaponOverController;
        m_weaponNodeRightTrans = TortaDorUITools.GetTrans(transform, "weaponNodeRight");
        m_weaponNodeLeftTrans = TortaDorUITools.GetTrans(transform, "weaponNodeLeft");

        if (m_currentObject.m_weaponLeftPrefab != null)
        {
            TortaDorUITools.SetActive(m_weaponNodeLeftTrans, true);
        }
        if (m_currentObject.m_weaponRightPrefab != null)
        {
            TortaDorUITools.SetActive(m_weaponNodeRightTrans, true);
        }

        ClearWeaponTrans();

        if (m_currentObject.m_weaponLeftPrefab != null)
        {
            InitCurrentWeaponTrans(m_currentObject.m_weaponLeftPrefab.transform, m_weaponNodeLeftTrans);
        }
        if (m_currentObject.m_weaponRightPrefab != null)
        {
            InitCurrentWeaponTrans(m_currentObject.m_weaponRightPrefab.transform, m_weaponNodeRightTrans);
        }

		// The player controller's weapon index and highlights are updated for the local player,
		// for non-player creatures in PVPState, and for anyone in real-time PVP. This happens only
		// outside a scene, or in Tiger-vs-Dragon mode.
		if (m_isSelf || 
			(GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState && ((Creature)transform.GetComponent<Creature>()).type != PointType.PT_Player) ||
			RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
            if (!m_isInScene || RealTimePVPSys.Instance.CheckIsTigerVsDragon())//如果是战虎兄弟 场景中的NPC买武器时就需要更新技能列表
            {
				if(m_playerContrller != null)
				{
					m_playerContrller.CurrentWeaponIndex = m_currentObject.m_set;		// 设置其他玩家武器绘制创建完成设置武器
					m_playerContrller.m_creature.InitHighLightList();
				}
			}
		}

    }
}
