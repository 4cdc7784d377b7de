/*
 * Schedules and plays a creature's skills. When m_currentSkill is set, AddAttackInfoList or
 * AddRepeatedInfoList turns its hit windows into CAttackedInfo entries, and AddAttackEffect queues
 * its effects, sounds, camera work, warnings, moves, buffs and summons, each stamped with
 * GameRoot.m_gameTime. Each unpaused Update recomputes super armor, runs area damage tests for
 * open windows and fires queued items whose elapsed time has come. Area tests pick targets through
 * ChooseTargetList and call DoSkillDamage, which claims a window through GetAttInfoAndRemove and
 * adds a clone to the target's AttInfoList. ClearAttack drops the skill and, unless a skill item
 * or trap is live, empties the queues.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

/// <summary>
/// 敌人执行战斗的地方
/// </summary>
public class FightLogic : TortaDorMonoBehaviour
{
    private const string M_SKILL_PREFAB_PATH = "Prefab/SkillItem/";

    /// <summary>
    /// When true, area tests pass every chosen target to DoSkillDamage with no shape test, spawned
    /// effects take their layer from m_PVPTeamID, position moves are ignored, and a
    /// PlayerController on the other team takes its sound sex from PVPSys.
    /// </summary>
    public bool m_isPVP = false;
    /// <summary>
    /// The camp is read through m_currentCampType; the base class only exposes it and leaves
    /// setting m_mineCampType to whatever assigns that protected field.
    /// </summary>
    public enum EnumCampType
    {
        ECT_None = 0,
        ECT_Player,
        ECT_Enemy
    }

    /// <summary>
    /// These values are matched against CFx.m_position in UpdateAttackEffect. None and Self detach
    /// the effect where the caster stands, Follow keeps it parented, Bone parents it to a named
    /// child, the two lock types move it onto the current target, and TargetForward sets it 3 units
    /// ahead.
    /// </summary>
    private enum FxPosType
    {
        FPT_None = 0,
        FPT_Follow, 
        FPT_Self,
        FPT_Bone,
        FPT_SkillLockTarget,
        FPT_SkillRandomLockTarget,
        FPT_TargetForward
    }

    /// <summary>
    /// These values are matched against PositionMove.m_targetType by HandlePosMove while a move
    /// window is open and by ClearMoveInfo when it ends; TargetCenter has no case in ClearMoveInfo,
    /// so only the shared target fields reset at window end apply to it.
    /// </summary>
    protected enum PosMoveType
    {
        PST_NONE = 0,
        PST_Target,
        PST_TargetCenter,
        PST_TargetBack,
        PST_FollowHero
    }

    //伤害判断类型
    public enum DamageJudgmentType
    {
        /// <summary>
        /// Weapon windows are skipped by the area tests in UpdateCheckFight; they stay in
        /// m_currAttInfoList until their end time and can be claimed through GetAttInfoAndRemove
        /// when DoSkillDamage is called with the matching skill id.
        /// </summary>
        DJT_Weapon = 0, //根据武器判断
        DJT_Circle, //根据范围
        DJT_Sector, //根据扇形
        DJT_Rectangle, //根据矩形
        /// <summary>
        /// SkillItem, Trap and Wind choose which controller CreateFXByDamageJudgmentType puts on a
        /// spawned effect, while Circle, Sector and Rectangle select a shape test in
        /// UpdateSkillDamage.
        /// </summary>
        DJT_SkillItem, //技能自身碰撞
        DJT_Trap,           //陷阱类型
        DJT_Wind
    }

    public enum SkillType
    {
        X = 0,
        Skill1,
        Skill2,
        Skill3,
        CallCard,
        Dodge,
        Peerless,
        DefaultSkill,
        QTE,
        Resurrect,
        SwitchWeapon1,
        SwitchWeapon2
    }

    /// <summary>
    /// Matched against Warning.m_warningType in HandleWarning; WS_NONE and any unknown value fall
    /// through the switch and spawn nothing.
    /// </summary>
    protected enum WarningType 
    {
        WS_NONE = 0,
        WS_Rectangle,
        WS_Line,
        WS_Circle
    }

    /// <summary>
    /// Only read when m_isPVP is set: self targets the monster list and puts effects on the Player
    /// layer, while any other team puts effects on the Enemy layer.
    /// </summary>
    public PVPTeam m_PVPTeamID = PVPTeam.self;

    /// <summary>
    /// Backing store for the virtual m_currAttack property; CreateFXByDamageJudgmentType reads
    /// m_triggerSkillLevel from it for trap and wind colliders and passes 0 when it is null.
    /// </summary>
    protected CCombo _m_currAttack = null;

    public Transform weaponTransform;
    public AnimMgr m_animMgr;//动画设置
    /// <summary>
    /// Filled lazily by the m_creature getter; a failed GetComponent leaves it null, so the lookup
    /// is tried again on the next read.
    /// </summary>
    private Creature _m_creature = null;	//我自身creature组件
    /// <summary>
    /// The skill whose lists AddAttackInfoList and AddAttackEffect expand. It must be set before
    /// either is called; ClearAttack nulls it, and UpdateSuperArmor then drops the PvE, PvP and 3v3
    /// armor flags on the next frame.
    /// </summary>
    public CSkill m_currentSkill = null;	//当前播放的技能

    /// <summary>
    /// Public backing field of m_currentTrans; the property fills it with this object's transform
    /// on first read when it is still null.
    /// </summary>
    public Transform _m_currentTrans = null;//自己

    /// <summary>
    /// Read only through m_currentCampType.
    /// </summary>
    protected EnumCampType m_mineCampType;
    /// <summary>
    /// Camera move and bullet time are single slots rather than queues, so a later skill's
    /// AddAttackEffect replaces whatever was pending from the one before.
    /// </summary>
    protected CameraMove m_needCameraMove;
    protected BulletTime m_needBulletTime;

    /// <summary>
    /// Each queue below holds entries with their own skill start time; UpdateAttackEffect subtracts
    /// that stamp from GameRoot.m_gameTime and compares the result with the entry's configured
    /// times. Most of them hold the skill's own objects, re-stamped on each cast.
    /// </summary>
    protected List<CFx> m_needPlayAttackFXList = new List<CFx>();
    /// <summary>
    /// Live controllers spawned for the current skill. RemoveEndFx drops one, and ClearCurrentFX
    /// stops some of them and empties the list; ClearAttack keeps the other queues while any entry
    /// here is a SkillItemCtrl or TrapFxController.
    /// </summary>
    protected List<AttackItemCtrl> m_currentFX = new List<AttackItemCtrl>();
    protected List<CSound> m_needPlaySoundList = new List<CSound>();
    protected List<ShakeCamera> m_needShakeCameraList = new List<ShakeCamera>();
    protected List<WeaponAnim> m_needWeaponAnimList = new List<WeaponAnim>();
    protected List<MeshDisappear> m_needMeshDisappearList = new List<MeshDisappear>();
    protected List<SceneDisappear> m_needSceneDisappearList = new List<SceneDisappear>();
    protected List<BuffTrigger> m_needTriggerBuffList = new List<BuffTrigger>();
    protected List<Warning> m_needWarningList = new List<Warning>();
    protected List<PositionMove> m_needPositionMoveList = new List<PositionMove>();
    protected List<SkillWeaponAnim> m_needSkillWeaponAnim = new List<SkillWeaponAnim>();
    protected List<CallEnemy> m_needCallEnemyList = new List<CallEnemy>();
    /// <summary>
    /// Live summon count per CallEnemy id: HandleSkillCallEnemy adds one per spawn, the
    /// MonsterCallDeath handler subtracts one and removes the key at zero, and CanCallThisTypeEnemy
    /// compares the count with a maximum.
    /// </summary>
    public Dictionary<int, int> m_hasCalledEnemyDic = new Dictionary<int, int>();
    /// <summary>
    /// Spawn time of each summoned creature, recorded once per creature; DeleteFirstTimeEnemy scans
    /// it for the smallest value to pick the oldest summon.
    /// </summary>
    public Dictionary<Creature, float> calledEnemyTimeDic = new Dictionary<Creature, float>();

    //连击技能的临时判断Key
    protected string m_pressAttackKey = "";
    /// <summary>
    /// Virtual so subclasses can redirect where the current combo lives; this class only reads it
    /// in CreateFXByDamageJudgmentType.
    /// </summary>
    protected virtual CCombo m_currAttack
    {
        get
        {
            return _m_currAttack;
        }
        set
        {
            _m_currAttack = value;
        }
    }

    public Creature m_creature
    {
        get
        {
            if(_m_creature == null)
            {
                _m_creature = GetComponent<Creature>();
            }
            return _m_creature;
        }
        set
        {
            _m_creature = value;
        }
    }
    public Transform m_currentTrans
    {
        get
        {
            // Uses Unity's overloaded comparison, so after the component is destroyed the getter
            // does not touch transform and returns whatever was cached.
            if (_m_currentTrans == null && this != null)
            {
                _m_currentTrans = transform;
            }
            return _m_currentTrans;
        }
        set
        {
            _m_currentTrans = value;
        }
    }

    private AnimatorStateInfo m_stateInfo;
    private bool m_clearFx = false;
    /// <summary>
    /// Pending hit windows: the Add methods append one entry per window copy, UpdateCheckFight
    /// removes each once elapsed time passes its end, and ClearAttack empties it unless a skill
    /// item or trap is still live.
    /// </summary>
    public List<CAttackedInfo> m_currAttInfoList = new List<CAttackedInfo>();//当前技能的人物攻击信息
    /// <summary>
    /// Used by AddAttackEffect to rename effects: when it is 2, names starting with male are
    /// rewritten to female. It starts at 1 and is overwritten from CAccMgr in Start when that
    /// instance exists.
    /// </summary>
    private int m_playerSex = 1;
    /// <summary>
    /// The three armor flags are written by UpdateSuperArmor every frame and by the
    /// m_isSkillInterrupt setter; code outside this class can only read them.
    /// </summary>
    public bool m_isPvpSuperArmor
    {
        get;
        private set;
    }
    public bool m_isNormalSuperArmor
    {
        get;
        private set;
    }

    public bool m_isRTPVPSuperArmor
    {
        get;
        private set;
    }
    /// <summary>
    /// Write-only: setting true clears both armor flags, setting false raises both; the 3v3 armor
    /// flag is untouched.
    /// </summary>
    public bool m_isSkillInterrupt
    {
        set
        {
            m_isPvpSuperArmor = !value;
            m_isNormalSuperArmor = !value;
        }
    }

    /// <summary>
    /// Start caches components, initialises AttackItemCtrl children already on the object, reads
    /// the account sex, runs the base Start and only then registers event handlers, and registers
    /// none when m_eventSystem is null.
    /// </summary>
    protected void Start()
    {
        m_animMgr = gameObject.GetComponent<AnimMgr>();
        m_creature = gameObject.GetComponent<Creature>();
        m_currentTrans = transform;
        InitAttackItem();

        if (CAccMgr.Instance != null)
        {
            m_playerSex = CAccMgr.Instance.Sex;
        }
        base.Start();
        if (m_eventSystem != null)
        {
            // The first event argument is cast to int and used as the summon id whose live count
            // drops by one.
            m_eventSystem.AddHander(EEventType.MonsterCallDeath, (eventid, p1, p2) =>
            {
                HandleMonsterCallDeath((int)p1);
            });

            // A MeshDisappear event calls HandleMeshDisappear with true and type 1.
            m_eventSystem.AddHander(EEventType.MeshDisappear, (eventId, p1, p2) =>
            {
                HandleMeshDisappear(true,1);
            });

            // The clear is treated as non-death, so live skill items or traps keep the queued
            // windows and effects.
            m_eventSystem.AddHander(EEventType.HideAttackEffect, (eventId, p1, p2) =>
            {
                ClearAttack(false);
            });
        }
    }

    public EnumCampType m_currentCampType
    {
        get
        {
            return m_mineCampType;
        }
    }

    protected void Update()
    {
        // While the level is paused nothing advances, but GameRoot.m_gameTime keeps being read
        // afterwards, so pending windows are judged against elapsed time rather than frames once
        // play resumes.
        GameState.ELevelStateType levelState = GameState.GetLevelStateType();
        if (GameState.ELevelStateType.Level_Pause == levelState)
        {
            return;
        }
        // Armor is updated before the hit checks, so a damage pass in the same frame already sees
        // this frame's armor state.
        UpdateSuperArmor();
        UpdateCheckFight();
        UpdateAttackEffect();
    }

    /// <summary>
    /// Recomputes the armor flags every frame from the animation time, so they hold only while the
    /// animation clock is inside the configured windows; both ends count as inside.
    /// </summary>
    protected void UpdateSuperArmor()
    {
        if(m_currentSkill!=null)
        {
            // Charge skills leave the flags as they last were, so armor set before charging
            // persists for the whole charge.
            if(m_currentSkill.m_chargeSkillType)
            {
                return;
            }
            // Both ends are inclusive: with m_superArmorTime (0.2, 0.8), an animation time of 0.5
            // or 0.8 gives armor and 0.81 does not.
            m_isNormalSuperArmor = IsInTime(m_animMgr.m_playAnimTime, m_currentSkill.m_superArmorTime.x, m_currentSkill.m_superArmorTime.y);
            m_isPvpSuperArmor = IsInTime(m_animMgr.m_playAnimTime, m_currentSkill.m_pvpSuperArmorTime.x, m_currentSkill.m_pvpSuperArmorTime.y);
            // Outside 3v3 the 3v3 flag is not recomputed here and keeps its last value until a
            // frame with no skill clears it.
            if (RealTimePVPSys.Instance.CheckIs3V3())
            {
                m_isRTPVPSuperArmor = IsInTime(m_animMgr.m_playAnimTime, m_currentSkill.m_rtpvpLargeSuperArmorTime.x, m_currentSkill.m_rtpvpLargeSuperArmorTime.y);
            }
        }
        else
        {
            // With no skill the setter clears both PvE and PvP armor; the 3v3 flag is not covered
            // by that setter and is cleared on its own.
            m_isSkillInterrupt = true;
            m_isRTPVPSuperArmor = false;
        }
    }

    protected void OnDestroy()
    {
        base.OnDestroy();
    }
    

    /// <summary>
    /// Empty hook for subclasses; nothing in this class calls it.
    /// </summary>
    public virtual void Init()
    {
    }

    /// <summary>
    /// Gives every AttackItemCtrl under this transform, the object itself included, default
    /// settings: destroy time -1, no movement, no buffs, skill id 0 and damage radius 1.
    /// </summary>
    public void InitAttackItem()
    {
        AttackItemCtrl[] atcs = m_currentTrans.GetComponentsInChildren<AttackItemCtrl>();
        for (int i = 0; i < atcs.Length; ++i )
        {
            InitAttackItemCrtl(atcs[i], -1, 0, 0, null, 0, false, null, false, 1);
        }
    }
    
    /// <summary>
    /// Empty virtual hook; nothing in this class calls it.
    /// </summary>
    protected virtual void HandlePause(bool isPause)
    {
    }

    /// <summary>
    /// Default attack builds the hit windows and effects with a charge percent of 0.
    /// </summary>
    protected virtual void PlayAttack()
    {
        AddAttackInfoList();
    }

    /// <summary>
    /// 处理技能的循环播放
    /// </summary>
    /// <param name="combo"></param>
    /// <param name="animLength"></param>
    /// <param name="skillPercent"></param>
    protected void AddRepeatedInfoList(CCombo combo, float animLength, float skillPercent = 0)
    {
        // The copy count comes from duration / animLength, rounded up by the j < test: duration
        // 2.0 and animLength 0.75 give 2.67, so j runs 0, 1, 2. A window 0.1–0.3 then yields
        // 0.1–0.3, 0.85–1.05 and 1.6–1.8. Duration is read from combo.m_skill while the windows
        // come from m_currentSkill, and m_repeatTime is not used here.
        float duration = combo.m_skill.m_duration;
        // This guard checks m_currentSkill for null, but the loop below reads it unconditionally,
        // so callers must set the skill first.
        if (m_currentSkill != null && m_currentSkill.m_attckedInfoList.Count > 0)//普通技能
        {
            // Triggered attack buffs are handled once per cast, before any window is queued, and
            // only when the skill has at least one window.
            m_creature.HandleTriggeredAttackBuff();
        }
        for (int i = 0; i < m_currentSkill.m_attckedInfoList.Count; i++)
        {
            CAttackedInfo oriAttackInfo = m_currentSkill.m_attckedInfoList[i];
            for (int j = 0; j < duration / animLength; j++)
            {
                CAttackedInfo newAttackInfo = new CAttackedInfo();
                // Every copy shares one start stamp; the loop offset is carried in m_attackTime
                // instead.
                newAttackInfo.m_SkillStartPlayTime = GameRoot.m_gameTime;
                newAttackInfo.m_AttackerCreatureData = m_creature.m_creatureData;
                newAttackInfo.m_attackTime = new Vector2(oriAttackInfo.m_attackTime.x + j * animLength, oriAttackInfo.m_attackTime.y + j * animLength);
                newAttackInfo.m_attInfo = m_currentSkill.m_attckedInfoList[i].m_attInfo;
                newAttackInfo.m_skillId = m_currentSkill.m_id;
                newAttackInfo.m_isChargeSkillDamage = m_currentSkill.m_isChargeSkillDamage;
                // The charge percent is stored on each window copy as given, with 0 as the default
                // for skills that are not charged.
                newAttackInfo.m_chargeSkillDamagePercent = skillPercent;

                newAttackInfo.m_AttackerCreature = m_creature;
                // The key is skill id, window index and loop index, e.g. "1001_0_2", so copies of
                // the same window stay distinguishable.
                newAttackInfo.m_key = m_currentSkill.m_id + "_" + i + "_" + j;

                m_currAttInfoList.Add(newAttackInfo);
            }
        }
        // Effects, sounds and weapon animations are repeated with the same duration and animLength
        // so they stay in step with the repeated hit windows.
        AddAttackEffect(duration, animLength);
    }

    /// <summary>
    /// 添加攻击信息的地方
    /// </summary>
    protected void AddAttackInfoList(float chargetPercent = 0)
    {
        // Without a skill nothing is queued, including the effects that AddAttackEffect would add.
        if (m_currentSkill == null)
        {
            return;
        }
        if (m_currentSkill.m_attckedInfoList.Count > 0)//普通技能
        {
            m_creature.HandleTriggeredAttackBuff();
        }
        
        for (int i = 0; i < m_currentSkill.m_attckedInfoList.Count; i++)
        {
            CAttackedInfo oriAttackInfo = m_currentSkill.m_attckedInfoList[i];
            // A window that does not repeat is kept only when its end is above 0, so an unset (0,
            // 0) window is skipped, while its key still uses its index i.
            if (oriAttackInfo.m_repeatTime == 0)
            {
                if (oriAttackInfo.m_attackTime.y > 0)
                {
                    CAttackedInfo newAttackInfo = new CAttackedInfo();
                    newAttackInfo.m_SkillStartPlayTime = GameRoot.m_gameTime;
                    newAttackInfo.m_AttackerCreatureData = m_creature.m_creatureData;

                    newAttackInfo.m_attackTime = oriAttackInfo.m_attackTime;
                    newAttackInfo.m_attInfo = oriAttackInfo.m_attInfo;
                    newAttackInfo.m_skillId = m_currentSkill.m_id;
                    newAttackInfo.m_isChargeSkillDamage = m_currentSkill.m_isChargeSkillDamage;
                    newAttackInfo.m_chargeSkillDamagePercent = chargetPercent;

                    newAttackInfo.m_AttackerCreature = m_creature;
                    // Single windows use loop index 0, e.g. "1001_2_0" for the third window of
                    // skill 1001.
                    newAttackInfo.m_key = m_currentSkill.m_id + "_" + i + "_0";
                    m_currAttInfoList.Add(newAttackInfo);
                }
            }
            else
            {
                // Each repeat starts where the previous one ends: window 0.2–0.5 with m_repeatTime
                // 3 gives 0.2–0.5, 0.5–0.8 and 0.8–1.1.
                for (int j = 0; j <= oriAttackInfo.m_repeatTime - 1; j++)
                {
                    CAttackedInfo newAttackInfo = new CAttackedInfo();
                    newAttackInfo.m_SkillStartPlayTime = GameRoot.m_gameTime;
                    newAttackInfo.m_AttackerCreatureData = m_creature.m_creatureData;
                    float attackTimeInterval = oriAttackInfo.m_attackTime.y - oriAttackInfo.m_attackTime.x;
                    newAttackInfo.m_attackTime = new Vector2(oriAttackInfo.m_attackTime.x + j * attackTimeInterval, oriAttackInfo.m_attackTime.y + j * attackTimeInterval);
                    newAttackInfo.m_attInfo = oriAttackInfo.m_attInfo;
                    newAttackInfo.m_skillId = m_currentSkill.m_id;
                    newAttackInfo.m_isChargeSkillDamage = m_currentSkill.m_isChargeSkillDamage;
                    newAttackInfo.m_chargeSkillDamagePercent = chargetPercent;
                    newAttackInfo.m_AttackerCreature = m_creature;
                    newAttackInfo.m_key = m_currentSkill.m_id + "_" + i + "_" + j;
                    m_currAttInfoList.Add(newAttackInfo);
                }
            }
        }
        // AddAttackEffect runs with its defaults of 1 and 1, so each repeating effect, sound and
        // weapon animation is queued once.
        AddAttackEffect();
    }


    /// <summary>
    /// 判断是不是在数值范围之内
    /// </summary>
    /// <param name="t"></param>
    /// <param name="Start"></param>
    /// <param name="end"></param>
    /// <returns></returns>
    public bool IsInTime(float t, float Start, float end)
    {
        // Returns true only for Start <= t <= end, both ends included; when Start is greater than
        // end it returns false for any t.
        if (t >= Start && t <= end)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
	
    
    /// <summary>
    /// 拿到属性实例并移除列表，该方法暂时为了怪物技能通过AttackItem分配属性时使用，不考虑deal吸收属性,动态设置不同技能攻击属性
    /// </summary>
    /// <param name="defenserCreature"></param>
    /// <returns></returns>
    public CAttackedInfo GetAttInfoAndRemove(CreatureData defenserCreatureData, int skillId)
    {
        // Despite the name, the window stays in the list; the defender is recorded on it so the
        // same defender cannot claim that window again, while other defenders still can. The first
        // open window in list order with the same skill id wins. With windows 0–0.3 and 0.3–0.6
        // and elapsed time 0.3, a defender first gets the earlier one and, on a second call, the
        // later one.
        for (int i = 0; i < m_currAttInfoList.Count; i++)
        {
            CAttackedInfo tmpInfo = m_currAttInfoList[i];
            if (!tmpInfo.m_DefenserCreatureDataList.Contains(defenserCreatureData))
            {
                // Elapsed time since the skill started, compared with the window in seconds.
                float subTime = GameRoot.m_gameTime - tmpInfo.m_SkillStartPlayTime; //动画播放时间
                // The skill id must match, so windows of an earlier skill still in the list cannot
                // be claimed by hits reported for a newer one.
                if (IsInTime(subTime, tmpInfo.m_attackTime.x, tmpInfo.m_attackTime.y) && tmpInfo.m_skillId == skillId)
                {
                    tmpInfo.m_DefenserCreatureDataList.Add(defenserCreatureData);
                    return tmpInfo;
                }
            }
        }
        return null;
    }
	
	/// <summary>
	/// 更新属性中心
	/// </summary>
	public CSkill GetCurrrentSkill()
	{
		// Returns the field as it is, null included.
		if(m_currentSkill != null)
            return m_currentSkill;
        else
            return null;
	}

    /// <summary>
    /// 判断
    /// </summary>
    protected void UpdateCheckFight()
    {
        // Early exit for the common case of no pending windows.
        if (m_currAttInfoList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < m_currAttInfoList.Count; i++)
        {
            CAttackedInfo tmpInfo = m_currAttInfoList[i];
            float subTime = GameRoot.m_gameTime - tmpInfo.m_SkillStartPlayTime; //动画播放时间
            // During peerless time non-player attackers push their start time forward by each
            // frame's delta, which freezes their windows until it ends.
            if(!(this is PlayerController) && m_creature.m_isPeerlessTime)
            {
                tmpInfo.m_SkillStartPlayTime += UnityEngine.Time.deltaTime;
                m_currAttInfoList[i] = tmpInfo;
            }
            else
            {
                // A window past its end is dropped; the IsInTime test below then fails for it
                // because its time is already beyond the end.
                if (subTime > tmpInfo.m_attackTime.y)
                {
                    m_currAttInfoList.RemoveAt(i);
                    i--;
                }
                if (IsInTime(subTime, tmpInfo.m_attackTime.x, tmpInfo.m_attackTime.y))
                {
                    // The shape test runs on every frame the window is open; one hit per defender
                    // per window is enforced later by GetAttInfoAndRemove's defender list.
                    if(tmpInfo.m_attInfo.m_damageScopeType != (int)DamageJudgmentType.DJT_Weapon)
                    {
                        UpdateSkillDamage(tmpInfo.m_attInfo.m_damageScopeType,tmpInfo.m_attInfo.m_damageScopeParam1,tmpInfo.m_attInfo.m_damageScopeParam2,tmpInfo.m_skillId);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds a weapon animation from outside; AddAttackEffect clears this list when the next skill
    /// has skill weapon animations of its own.
    /// </summary>
    public void AddWeaponAnim (SkillWeaponAnim anim)
    {
        m_needSkillWeaponAnim.Add(anim);
    }
	
    /// <summary>
    /// Queues everything the current skill schedules besides hit windows, stamped with the current
    /// game time. Defaults of 1 and 1 give exactly one copy of repeating items.
    /// </summary>
    private void AddAttackEffect(float duration = 1, float animLength=1)
    {
        for (int i = 0; i < m_currentSkill.m_cfx.Count; i++)
        {
            // The text before the first underscore is taken as a sex prefix; names without an
            // underscore give the whole name as the prefix and are left alone.
            string[] findarr = Regex.Split(m_currentSkill.m_cfx[i].m_fxName, "_");
            if (findarr.Length > 0)
            {
                string sex = findarr[0];
                //同理，假如技能自己特效也定制的话，那么策划要区分该特效属于male还是female
                //即fem_skill1
                //就是性别+下划线+原有名字
                //假如不加以判断的话，女角色执行男角色的技能，那么显示的特效是男特效，这里需要加以判断
                if(sex == "male" && m_playerSex ==2)
                {
                    // For "male_skill1" the prefix is 4 characters, so the substring keeps
                    // "_skill1" and the result is "female_skill1". The new name is written into
                    // the skill's own CFx and stays for later casts.
                    m_currentSkill.m_cfx[i].m_fxName = "female" + m_currentSkill.m_cfx[i].m_fxName.Substring(sex.Length, m_currentSkill.m_cfx[i].m_fxName.Length - sex.Length);
                }
            }

            // This is the skill's own CFx instance; non-repeating effects are queued and modified
            // directly rather than copied.
            CFx newFx = m_currentSkill.m_cfx[i];
            newFx.m_isChargeSkillFx = m_currentSkill.m_chargeSkillType;//是充能技能吗
            newFx.m_SkillStartPlayTime = GameRoot.m_gameTime;//技能开始播放时间
            // Repeating effects are copied duration / animLength times, rounded up, each shifted
            // by j * animLength; with the defaults of 1 and 1 that is one copy.
            if(newFx.m_isRepeat)
            {
                for(int j = 0; j<duration/animLength; j++)
                {
                    CFx newFx2 = new CFx();
                    newFx2.m_fxName = newFx.m_fxName;
                    newFx2.m_SkillStartPlayTime = newFx.m_SkillStartPlayTime;
                    newFx2.m_position = newFx.m_position;
                    newFx2.m_isRepeat = true;
                    newFx2.m_time = new Vector2(newFx.m_time.x + j * animLength, newFx.m_time.y + j * animLength);
                    newFx2.m_triggerBuffIdList = newFx.m_triggerBuffIdList;
                    newFx2.m_isChargeSkillFx = m_currentSkill.m_chargeSkillType;
                    newFx2.m_boneName = newFx.m_boneName;
                    // Charge-skill effects get an end of float.MaxValue so they never expire by
                    // time and stay queued until cleared.
                    if(newFx2.m_isChargeSkillFx)
                    {
                        newFx2.m_time.y = float.MaxValue;
                    }
                    m_needPlayAttackFXList.Add( newFx2 );
                }
            }
            else
            {
                if(newFx.m_isChargeSkillFx)
                {
                    newFx.m_time.y = float.MaxValue;
                }
                m_needPlayAttackFXList.Add( newFx );
            }
        }

        for (int i = 0; i < m_currentSkill.m_sound.Count; i++)
        {
            // oriSound is the skill's own entry; its start stamp is overwritten here on every
            // cast, and the repeat copies below take that stamp.
            CSound oriSound = m_currentSkill.m_sound[i];
            //找到目标声音ID

            CSound tmpSound = new CSound();
            oriSound.m_SkillStartPlayTime = GameRoot.m_gameTime;
            // A numeric sound name is an id into the battle sound table; a sound is chosen there
            // by chance and by sex, while any other name is played as given.
            if (TortaDorTools.IsNumString(oriSound.m_soundName))
            {
                int soundId = Int32.Parse(oriSound.m_soundName);
                ResBattleSound soundResList = (ResBattleSound)ResourceSys.Instance.GetEntry<ResBattleSoundList>(soundId);
                // One generator serves the play roll and the candidate pick for this sound entry.
                System.Random ra = new System.Random();
                // Next(101) yields 0 to 100, and the sound plays when the roll is below PlayRate,
                // so PlayRate 50 plays on 50 of 101 rolls.
                int n = ra.Next(101);
                if (n < soundResList.PlayRate)
                {
                    // The account sex is the default; player-monster AI, friend players and
                    // real-time PvP players override it from their own data.
                    int sex = CAccMgr.Instance.Sex;
                    if (this is PlayerMonsterAIController && m_creature is CPlayerMonster)
                    {
                        sex = (m_creature as CPlayerMonster).m_sex;
                    }
                    else if (this is FriendPlayerCtrl)
                    {
                        sex = (this as FriendPlayerCtrl).m_cfriend.m_sex;
                    }
                    else if (this is RTPVPPlayerController)
                    {
                        CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_creature.m_rid);
                        if (data != null)
                        {
                            sex = CClothesSys.Instance.GetSexByAvatar(data.m_basicInfo.avtar);
                        }
                    }
                    List<string> soundCandidates = new List<string>();
                    // Sex 1 picks from the male list and any other value from the female list; an
                    // empty list leaves the name unset, so the entry is skipped below.
                    if (sex == 1)
                    {
                        soundCandidates = soundResList.MaleSound;
                        if (soundCandidates.Count != 0)
                        {
                            int m = ra.Next(soundCandidates.Count);
                            tmpSound.m_soundName = soundCandidates[m];
                            tmpSound.m_beginTime = oriSound.m_beginTime;
                            tmpSound.m_SkillStartPlayTime = GameRoot.m_gameTime;
                        }
                    }
                    else
                    {
                        soundCandidates = soundResList.FemaleSound;
                        if (soundCandidates.Count != 0)
                        {
                            int m = ra.Next(soundCandidates.Count);
                            tmpSound.m_soundName = soundCandidates[m];
                            tmpSound.m_beginTime = oriSound.m_beginTime;
                            tmpSound.m_SkillStartPlayTime = GameRoot.m_gameTime;
                        }
                    }
                }
                // A failed roll or an empty candidate list leaves the name empty, and the entry is
                // skipped entirely, including its repeats.
                if (string.IsNullOrEmpty(tmpSound.m_soundName))
                {
                    continue;
                }
            }

            // m_isRepeat is an int here; only 1 counts as repeating.
            if (m_currentSkill.m_sound[i].m_isRepeat == 1)
            {
                if (TortaDorTools.IsNumString(m_currentSkill.m_sound[i].m_soundName))
                {
                    // Offsets start from the drawn sound's begin time: begin 0.2 with duration 1.5
                    // and animLength 0.5 gives copies at 0.2, 0.7 and 1.2.
                    for (int j = 0; j < duration / animLength; j++)
                    {
                        CSound tmpSound2 = new CSound();
                        tmpSound2.m_SkillStartPlayTime = oriSound.m_SkillStartPlayTime;
                        // Repeated copies of a table sound all reuse the one name drawn above
                        // rather than drawing again per loop.
                        tmpSound2.m_beginTime = tmpSound.m_beginTime + j * animLength;
                        tmpSound2.m_soundName = tmpSound.m_soundName;
                        m_needPlaySoundList.Add(tmpSound2);
                    }
                }
                else
                {
                    for (int j = 0; j < duration / animLength; j++)
                    {
                        CSound tmpSound2 = new CSound();
                        tmpSound2.m_SkillStartPlayTime = oriSound.m_SkillStartPlayTime;
                        tmpSound2.m_beginTime = oriSound.m_beginTime + j * animLength;
                        tmpSound2.m_soundName = oriSound.m_soundName;
                        m_needPlaySoundList.Add(tmpSound2);
                    }
                }
            }
            else
            {
                // A table sound queues the freshly built tmpSound, while a named sound queues the
                // skill's own CSound object.
                if (TortaDorTools.IsNumString(oriSound.m_soundName))
                {
                    m_needPlaySoundList.Add(tmpSound);
                }
                else
                {
                    m_needPlaySoundList.Add(oriSound);
                }
            }
        }

        // Camera shakes, weapon animations, mesh and scene hiding, warnings, moves and summons
        // below queue the skill's own objects with a new start stamp, so two casts in a row share
        // the same instance.
        for (int i = 0; i < m_currentSkill.m_shakeCameraList.Count; i++)
        {
            ShakeCamera oriShake = m_currentSkill.m_shakeCameraList[i];
            oriShake.m_SkillStartPlayTime = GameRoot.m_gameTime;		
            m_needShakeCameraList.Add(oriShake);
        }
        for (int i = 0; i < m_currentSkill.m_weaponAnimList.Count; i++)
        {
            WeaponAnim oriWeaponAnim = m_currentSkill.m_weaponAnimList[i];
            oriWeaponAnim.m_SkillStartPlayTime = GameRoot.m_gameTime;		
            m_needWeaponAnimList.Add(oriWeaponAnim);
        }
        // m_hasMove is reset so the drag event in UpdateAttackEffect fires once for this cast.
        if(m_currentSkill.m_cameraMove != null)
        {
            m_needCameraMove = m_currentSkill.m_cameraMove;
            m_needCameraMove.m_SkillStartPlayTime = GameRoot.m_gameTime;
            m_needCameraMove.m_hasMove = false;
        }
        if(m_currentSkill.m_bulletTime != null)
        {
            m_needBulletTime = m_currentSkill.m_bulletTime;
            m_needBulletTime.m_SkillStartPlayTime = GameRoot.m_gameTime;
        }
        for (int i = 0; i < m_currentSkill.m_meshDisappearList.Count; i++) 
        {
            MeshDisappear oriMesh = m_currentSkill.m_meshDisappearList[i];
            oriMesh.m_SkillStartPlayTime = GameRoot.m_gameTime;		
            m_needMeshDisappearList.Add(oriMesh);
        }
        for (int i = 0; i < m_currentSkill.m_sceneDisappearList.Count; i++)
        {
            SceneDisappear oriScene = m_currentSkill.m_sceneDisappearList[i];
            oriScene.m_skillStartPlayTime = GameRoot.m_gameTime;
            m_needSceneDisappearList.Add(oriScene);
        }
        // Buffs are queued without a time and are fired on the next effect update.
        for (int i = 0; i < m_currentSkill.m_buffID.Count; i++)
        {
            BuffTrigger tmpBuffTrigger = new BuffTrigger();
            tmpBuffTrigger.m_buffId = m_currentSkill.m_buffID[i];
            m_needTriggerBuffList.Add(tmpBuffTrigger);
        }
        for (int i = 0; i < m_currentSkill.m_warningList.Count; i++)
        {
            Warning oriWarning = m_currentSkill.m_warningList[i];
            oriWarning.m_skillStartPlayTime = GameRoot.m_gameTime;
            m_needWarningList.Add(oriWarning);
        }
        for (int i = 0; i < m_currentSkill.m_positionMoveList.Count; i++)
        {
            PositionMove oriPosMove = m_currentSkill.m_positionMoveList[i];
            oriPosMove.m_skillStartPlayTime = GameRoot.m_gameTime;
            m_needPositionMoveList.Add(oriPosMove);
        }

        // Clearing on the first item means a skill with skill weapon animations drops any still
        // pending, including ones added through AddWeaponAnim, while a skill with none leaves them
        // in place.
        for (int i = 0; i < m_currentSkill.m_skillWeaponAnim.Count; i++)
        {
            if (i == 0)
            {
                m_needSkillWeaponAnim.Clear();
            }
            SkillWeaponAnim oriAnim = m_currentSkill.m_skillWeaponAnim[i];
            oriAnim.m_skillStartPlayTime = GameRoot.m_gameTime;
            oriAnim.m_isChargeSkill = m_currentSkill.m_chargeSkillType;
            // repeatNum is a float, so j < 2.5 gives three copies, the same rounding as the other
            // repeat loops.
            float repeatNum = duration / animLength;
            if (oriAnim.m_isRepeat)
            {
                for (int j = 0; j < repeatNum; j++)
                {
                    SkillWeaponAnim tmpAnim = new SkillWeaponAnim();
                    tmpAnim.m_skillStartPlayTime = oriAnim.m_skillStartPlayTime;
                    tmpAnim.m_startTime = oriAnim.m_startTime + j * animLength;
                    tmpAnim.m_animName = oriAnim.m_animName;
                    tmpAnim.m_isChargeSkill = m_currentSkill.m_chargeSkillType;
                    m_needSkillWeaponAnim.Add(tmpAnim);
                }  
            }            
            else
            {
                m_needSkillWeaponAnim.Add(oriAnim);
            }
        }

        //召唤技技能判断逻辑
        for(int i=0; i<m_currentSkill.m_callEnemyList.Count;i++)
        {
            // Each summon entry waits in m_needCallEnemyList until its m_startTime has elapsed,
            // then HandleSkillCallEnemy spawns it.
            CallEnemy calledEnemy = m_currentSkill.m_callEnemyList[i];
            calledEnemy.m_skillStartPlayTime = GameRoot.m_gameTime;
            m_needCallEnemyList.Add(calledEnemy);
        }

        //删除buff列表
        if (m_creature is CMonster)
        {
            // For monsters, initial buffs that this creature caused itself through another skill,
            // that is a nonzero trigger id different from the current one, are removed, so buffs
            // tied to the previous skill do not carry over; i-- keeps the index on the next entry
            // after a removal.
            for (int i = 0; i < m_creature.m_initBuffList.Count; i++)
            {
                CBuff tmpBuff = m_creature.m_initBuffList[i].m_buff;
                if ((tmpBuff.m_triggerSkillId != m_currentSkill.m_id) && (m_creature.m_initBuffList[i].m_fromCreature == m_creature) && tmpBuff.m_triggerSkillId != 0)
                {
                    m_creature.m_initBuffList.Remove(m_creature.m_initBuffList[i]);
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// 技能攻击播放
    /// </summary>
    protected void UpdateAttackEffect()
    {
        // Each effect spawns once in the first frame inside its window; entries whose prefab
        // failed to load stay queued until their window ends.
        for (int i = 0; i < m_needPlayAttackFXList.Count; i++)
        {
            CFx curCfx = m_needPlayAttackFXList[i];
            float subTime = GameRoot.m_gameTime - curCfx.m_SkillStartPlayTime; //动画播放时间
            // Effect, sound, shake, camera and bullet-time stamps move on by fixedDeltaTime per
            // frame during peerless time, while hit windows in UpdateCheckFight use deltaTime.
            if(!(this is PlayerController) && m_creature.m_isPeerlessTime)
            {
                curCfx.m_SkillStartPlayTime += UnityEngine.Time.fixedDeltaTime;
                m_needPlayAttackFXList[i] = curCfx;
            }
            else
            {
                // The entry is removed once its end has passed, and the IsInTime test below then
                // fails because elapsed time is beyond the end.
                if (subTime > curCfx.m_time.y)
                {
                    m_needPlayAttackFXList.RemoveAt(i);
                    i--;
                }
                if (IsInTime(subTime, curCfx.m_time.x, curCfx.m_time.y))
                {
                    // In real-time PvP effects of friendly players are not spawned, but the entry
                    // is still removed from the queue.
                    if (!(this is RTPVPPlayerController && RealTimePVPSys.Instance.m_data.CheckIsFriend(m_creature.m_rid)))
                    {
                        string PrefabPath = curCfx.m_fxName;
                        GameObject go = null;
                        // Hostile real-time PvP players first try a variant prefab with the
                        // "_enemy" suffix and fall back to the plain name.
                        if (this is RTPVPPlayerController && !RealTimePVPSys.Instance.m_data.CheckIsFriend(m_creature.m_rid))
                        {
                            go = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, PrefabPath + "_enemy", RessStorgeType.RST_Never, false, false) as GameObject;
                        }
                        if (go == null)
                        {
                            go = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, PrefabPath, RessStorgeType.RST_Never, false, false) as GameObject;          
                        }
						
						// An effect with this exact prefab name is activated early and given a
						// fixed box collider centre and size before the usual setup.
						if(PrefabPath == "shijieboss_skill01")
						{
							TortaDorTools.SetActive(go, true);
							BoxCollider boxCollider = go.GetComponentInChildren<BoxCollider>();
							if(boxCollider != null)
							{
								boxCollider.center = new Vector3(0.07f, -2.59f, -0.05f);
								boxCollider.size = new Vector3(16f, 19.46f, 9.06f);
							}
						}
						
                        if (go != null)
                        {
                            Transform tarTrans = go.transform;
                            // Parenting and zeroing first puts the effect on the caster; the None
                            // and Self cases later detach it, which keeps that world position, so
                            // the effect stays where the caster stood.
                            tarTrans.parent = m_currentTrans;
                            tarTrans.localPosition = Vector3.zero;
                            tarTrans.localEulerAngles = Vector3.zero;
                            // The layer decides which side the effect's colliders can hit; the
                            // branches are tested in order and the first match wins.
                            if (m_isPVP)
                            {
                                //pvp里layer和tag的修改
                                int layerId = m_currentTrans.gameObject.layer;
                                if (m_PVPTeamID == PVPTeam.self)
                                {
                                    layerId = LayerMask.NameToLayer("Player");
                                }
                                else
                                {
                                    layerId = LayerMask.NameToLayer("Enemy");
                                }
                                NGUITools.SetLayer(go, layerId);
                            }
                            else if (this is CardAIController)
                            {
                                NGUITools.SetLayer(go, LayerMask.NameToLayer("Weapon"));
                            }
                            else if (this is AIController || this is PVEMonsterController)
                            {
                                //防止设置掉捕捉特效的layer
                                if(go.layer!=LayerMask.NameToLayer("NoneIngore"))
                                {
                                    NGUITools.SetLayer(go, LayerMask.NameToLayer("Enemy"));
                                }
                            }
                            else if (this is PlayerMonsterAIController && (GameState.m_currentGameType == GameType.TYPE_Snatch 
                                || GameState.m_currentGameType == GameType.TYPE_GuildWarAttackCity || GameState.m_currentGameType == GameType.TYPE_GuildWarBattle
                                || GameState.m_currentGameType == GameType.TYPE_Expedition))
                            {
                                NGUITools.SetLayer(go, LayerMask.NameToLayer("Enemy"));
                            }
                            else if (this is PlayerMonsterAIController && GameState.m_currentGameType == GameType.TYPE_YunBiao)
                            {
                                NGUITools.SetLayer(go, gameObject.layer);
                            }
                            else if (this is RTPVPPlayerController && !RealTimePVPSys.Instance.m_data.CheckIsFriend(m_creature.m_rid))
                            {
                                NGUITools.SetLayer(go, gameObject.layer);
                            }
                            else
                            {
                                NGUITools.SetLayer(go, LayerMask.NameToLayer("Player"));
                            }
                            //脱离父物体
                            switch (curCfx.m_position)
                            {
                                // Detached effects no longer follow the caster and keep the world
                                // pose set when they were parented.
                                case (int)FxPosType.FPT_None:
                                case (int)FxPosType.FPT_Self:
                                    {
                                        tarTrans.parent = null;
                                    }
                                    break;
                                // Follow keeps the parent set above, so the effect moves with the
                                // caster.
                                case (int)FxPosType.FPT_Follow:
                                    {
                                        tarTrans.parent = m_currentTrans;
                                    }
                                    break;
                                // If the named bone is not found, GetTrans's result becomes the
                                // parent as is and the local pose is zeroed against it.
                                case (int)FxPosType.FPT_Bone:
                                    {
                                        tarTrans.parent = TortaDorUITools.GetTrans(m_currentTrans, curCfx.m_boneName);
                                        tarTrans.localPosition = Vector3.zero;
                                        tarTrans.localEulerAngles = Vector3.zero;
                                    }
                                    break;
                                case (int)FxPosType.FPT_SkillLockTarget:
                                    {
                                        HandleLockTarget(tarTrans, (int)FxPosType.FPT_SkillLockTarget);
                                    }
                                    break;
                                case (int)FxPosType.FPT_SkillRandomLockTarget:
                                    {
                                        // Random lock places the effect up to 3 units from the
                                        // target on the ground plane.
                                        HandleLockTarget(tarTrans, (int)FxPosType.FPT_SkillRandomLockTarget, 3);
                                    }
                                    break;
                                case (int)FxPosType.FPT_TargetForward:
                                    {
                                        tarTrans.parent = null;
                                        // Placed 3 units in front of the caster in world space,
                                        // since the parent was just cleared.
                                        tarTrans.localPosition = m_currentTrans.position + m_currentTrans.forward * 3;
                                        tarTrans.localEulerAngles = Vector3.zero;
                                    }
                                    break;
                            }

                            // An optional child named RoundAreaRandomFx gets its component added
                            // if missing and initialised before the effect is shown.
                            Transform t = TortaDorUITools.GetTrans(go.transform, "RoundAreaRandomFx");
                            if (t != null)
                            {
                                RoundAreaRandomFx roundAreaRandomFx = TortaDorTools.GetOrAddComponent<RoundAreaRandomFx>(t.gameObject);
                                roundAreaRandomFx.Init();
                            }

                            TortaDorTools.SetActive(go, true);
                            // Skills with hit windows choose their controller by the first
                            // window's damage type; skills without get a plain AttackItemCtrl with
                            // skill id passed through.
                            if (m_currentSkill != null  && m_currentSkill.m_attckedInfoList.Count != 0)  //根据伤害范围类型得到对应的控制脚本
                            {
                                CreateFXByDamageJudgmentType(go, curCfx, m_currentSkill);
                            }
                            else if (m_currentSkill != null)      //默认处理
                            {
                                AttackItemCtrl control = TortaDorTools.GetOrAddComponent<AttackItemCtrl>(go); 
                                BoxCollider[] bCs = go.GetComponentsInChildren<BoxCollider>();
                                for (int  j = 0; bCs != null && j < bCs.Length; j++)
                                {
                                    AttackCollision AC = TortaDorTools.GetOrAddComponent<AttackCollision>(bCs[j].gameObject);
                                    AC.Init(curCfx.m_isDisappear);
                                }
                                // The destroy time is the effect's window length: m_time (0.2,
                                // 1.0) gives 0.8.
                                InitAttackItemCrtl(control, curCfx.m_time.y - curCfx.m_time.x, curCfx.m_position, curCfx.m_isDisappear, null, m_currentSkill.m_id, false, null, false, 1);
                                m_currentFX.Add(control);
                            }
                            else
                            {
                                TortaDorUITools.SetActive(go.transform, false);
                            }
                        }
                        else
                        {
                            // When the prefab failed to load, the entry stays queued and is
                            // retried next frame until its window ends.
                            continue;
                        }
                    } 
                    // Reached after a spawn or when a friendly real-time PvP player's effect is
                    // skipped; both cases take the entry off the queue.
                    m_needPlayAttackFXList.RemoveAt(i);
                    i--;
                }
            }
        }

        // A sound plays in the first frame within 0.1 s after its begin time: begin 0.5 plays in a
        // frame landing between 0.5 and 0.6, and a frame that first arrives after 0.6 drops it
        // unplayed.
        for (int i = 0; i < m_needPlaySoundList.Count; i++)
        {
            CSound curSound = m_needPlaySoundList[i];
            float subTime = GameRoot.m_gameTime - curSound.m_SkillStartPlayTime; //动画播放时间
            if (!(this is PlayerController) && m_creature.m_isPeerlessTime)
            {
                curSound.m_SkillStartPlayTime += UnityEngine.Time.fixedDeltaTime;
                m_needPlaySoundList[i] = curSound;
            }
            else if (subTime > curSound.m_beginTime + 0.1f)
            {
                m_needPlaySoundList.RemoveAt(i);
                i--;
            }
            else if (IsInTime(subTime, curSound.m_beginTime, curSound.m_beginTime + 0.1f))
            {
                // The first matching controller type decides which sex voice is played; other
                // controllers use PlayGameStateSound's defaults.
                if (m_creature is CPlayerMonster)
                {
                    SoundManager.instance.PlayGameStateSound(curSound.m_soundName, (m_creature as CPlayerMonster).m_sex);
                }
                else if (this is FriendPlayerCtrl)
                {
                    int sex = (this as FriendPlayerCtrl).m_cfriend.m_sex;
                    SoundManager.instance.PlayGameStateSound(curSound.m_soundName, sex);
                }
                else if (this is PlayerController)
                {
                    int sex = 1;
                    // Outside PvP, or on the player's own team, the account sex is used; the
                    // opposing PvP player's sex comes from PVPSys.
                    if (!m_isPVP || m_PVPTeamID == PVPTeam.self)
                    {
                        sex = CAccMgr.Instance.Sex;
                    }
                    else
                    {
                        sex = GameRoot.GetGameSystem<PVPSys>().getPVPPlayerSex();
                    }
                    SoundManager.instance.PlayGameStateSound(curSound.m_soundName, sex);
                }
                else if (this is RTPVPPlayerController)
                {
                    CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_creature.m_rid);
                    if (data != null)
                    {
                        if (data.m_isSelf)
                        {
                            SoundManager.instance.PlayGameStateSound(curSound.m_soundName, CAccMgr.Instance.Sex);
                        }
                        else
                        {
                            // Other real-time PvP players pass false and this transform to
                            // PlayGameStateSound, unlike the player's own sounds; no sound plays
                            // when no data is found for the rid.
                            SoundManager.instance.PlayGameStateSound(curSound.m_soundName, CClothesSys.Instance.GetSexByAvatar(data.m_basicInfo.avtar),false,m_currentTrans);
                        }
                    }
                }
                else
                {
                    SoundManager.instance.PlayGameStateSound(curSound.m_soundName);
                }
                m_needPlaySoundList.RemoveAt(i);
                i--;

            }
        }

        // Camera shake, camera drag and slow motion are skipped entirely in real-time PvP.
        if(!RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            for (int i = 0; i < m_needShakeCameraList.Count; i++)
            {
                ShakeCamera curShake = m_needShakeCameraList[i];
                float subTime = GameRoot.m_gameTime - curShake.m_SkillStartPlayTime;
                if (!(this is PlayerController) && m_creature.m_isPeerlessTime)
                {
                    curShake.m_SkillStartPlayTime += UnityEngine.Time.fixedDeltaTime;
                    m_needShakeCameraList[i] = curShake;
                }
                else if (subTime > curShake.m_time.y)
                {
                    m_needShakeCameraList.RemoveAt(i);
                    i--;
                }
                else if (IsInTime(subTime, curShake.m_time.x, curShake.m_time.x + 0.1f))
                {
                    // The shake event is sent on every frame within 0.1 s of m_time.x, carrying
                    // the length y - x: time (0.3, 0.8) sends a 0.5 shake each frame from 0.3 to
                    // 0.4, and the entry is removed after 0.8.
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ShakeCamera, (curShake.m_time.y - curShake.m_time.x), curShake.m_value); 
                }
            }
            //拖拉镜头控制
            if (m_needCameraMove != null)
            {
                if (!(this is PlayerController) && m_creature.m_isPeerlessTime)
                {
                    m_needCameraMove.m_SkillStartPlayTime += UnityEngine.Time.fixedDeltaTime;
                }
                else
                {
                    float subTime = GameRoot.m_gameTime - m_needCameraMove.m_SkillStartPlayTime;
                    // The drag is restored once elapsed time reaches m_time.y and sent only once
                    // while inside the window, guarded by m_hasMove.
                    if (subTime >= m_needCameraMove.m_time.y)
                    {
                        m_needCameraMove = null;
                        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, (int)DragDirection.EnRestore, 0f);
                    }
                    else if (!m_needCameraMove.m_hasMove && IsInTime(subTime, m_needCameraMove.m_time.x, m_needCameraMove.m_time.y))
                    {
                        m_needCameraMove.m_hasMove = true;
                        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, (int)DragDirection.EnDrag, m_needCameraMove.m_distanceLerp);
                    }
                }
            }
            //慢动作控制
            if(m_needBulletTime!=null)
            {
                // Bullet time is applied only by PlayerController; for other controllers the slot
                // is only pushed forward during peerless time.
                if(!(this is PlayerController) && m_creature.m_isPeerlessTime)
                {
                    m_needBulletTime.m_SkillStartPlayTime += UnityEngine.Time.fixedDeltaTime;
                }
                else if(this is PlayerController)
                {
                    float subTime = GameRoot.m_gameTime - m_needBulletTime.m_SkillStartPlayTime;
                    if(subTime >= m_needBulletTime.m_time.y)
                    {
                        // Time scale is reset to 1 when the window ends; ClearAttack resets it for
                        // the player too.
                        UnityEngine.Time.timeScale = 1;
                        m_needBulletTime = null;
                    }
                    else if(IsInTime(subTime,m_needBulletTime.m_time.x,m_needBulletTime.m_time.y))
                    {
                        // The time scale is written on every frame inside the window.
                        UnityEngine.Time.timeScale = m_needBulletTime.m_timeScale;
                    }
                }
            }
        }
        

        for (int i = 0; i < m_needWeaponAnimList.Count; i++)
        {
            WeaponAnim curAnim = m_needWeaponAnimList[i];
            float subTime = GameRoot.m_gameTime - curAnim.m_SkillStartPlayTime;
            // Weapon animations fire once as soon as their start time has passed, passing the
            // whole time range on.
            if (subTime > curAnim.m_time.x)
            {
                //最终判断在animMgr中执行
                m_eventSystem.AddEventNow(EEventType.WeaponAnim, curAnim.m_time, curAnim.m_state);
                m_needWeaponAnimList.RemoveAt(i);
                i--;
            }
        }

        for (int i = 0; i < m_needMeshDisappearList.Count; i++)
        {
            // Entries are not paused by peerless time. HandleMeshDisappear with false hides the
            // weapon nodes, banner and name nodes and true shows them again.
            MeshDisappear curMesh = m_needMeshDisappearList[i];
            float subTime = GameRoot.m_gameTime - curMesh.m_SkillStartPlayTime;
            // Each mesh entry sends false while within 0.1 s of its start and true once its end is
            // reached.
            if (subTime >= m_needMeshDisappearList[i].m_time.y)
            {
                HandleMeshDisappear(true, m_needMeshDisappearList[i].m_type);
                m_needMeshDisappearList.RemoveAt(i);
                i--;
            }
            else if (IsInTime(subTime, m_needMeshDisappearList[i].m_time.x, m_needMeshDisappearList[i].m_time.x + 0.1f))
            {
                HandleMeshDisappear(false, m_needMeshDisappearList[i].m_type);
            }
        }

        for (int i = 0; i < m_needSceneDisappearList.Count; i++)
        {
            // Scene culling sends a start event on each frame within 0.1 s of its start and an end
            // event once m_time.y is reached.
            SceneDisappear curScene = m_needSceneDisappearList[i];
            float subTime = GameRoot.m_gameTime - curScene.m_skillStartPlayTime;
            if (subTime >= m_needSceneDisappearList[i].m_time.y)
            {
                m_eventSystem.AddEventNow(EEventType.CullingCameraEnd, null, null);
                m_needSceneDisappearList.RemoveAt(i);
                i--;
            }
            else if (IsInTime(subTime, m_needSceneDisappearList[i].m_time.x, m_needSceneDisappearList[i].m_time.x + 0.1f))
            {
                m_eventSystem.AddEventNow(EEventType.CullingCameraStart, null, null);
            }
        }

        // The i--, i++ step keeps i at 0 and each pass removes the head, so this drains every
        // queued buff in one frame.
        for (int i = 0; i < m_needTriggerBuffList.Count; i--, i++)
        {
            // Each queued buff is built from its id and tagged with the current skill id; without
            // a creature or skill it is taken off the queue without firing.
            CBuff triggerBuff = new CBuff(m_needTriggerBuffList[i].m_buffId);
            if (m_creature != null && m_currentSkill != null)
            {
                triggerBuff.m_triggerSkillId = m_currentSkill.m_id;
                BuffData tmpResultData = new BuffData(m_creature, m_creature, triggerBuff, null, BuffCauseType.None, 0, false, BuffData.EnumCenterType.ECT_FromCreature);
                m_eventSystem.AddEventNow(EEventType.BuffTrigger, tmpResultData, null);
            }
            m_needTriggerBuffList.Remove(m_needTriggerBuffList[i]);
        }

        //Warning处理
        for (int i = 0; i < m_needWarningList.Count; i++)
        {
            // A warning fires in the first frame after its start time, strictly later, and is then
            // removed; HandleWarning gets its start and end times to derive the duration.
            Warning warning = m_needWarningList[i];
            float subTime = GameRoot.m_gameTime - warning.m_skillStartPlayTime;
            // Warnings with target 3 are left here; they are placed by HandleLockTarget on the
            // locked effect.
            if (subTime > m_needWarningList[i].m_warningStartTime && m_needWarningList[i].m_warningTarget != 3)
            {
                HandleWarning(m_needWarningList[i].m_warningTarget, m_needWarningList[i].m_warningType, m_needWarningList[i].m_scaleX,
                              m_needWarningList[i].m_scaleY, m_needWarningList[i].m_warningStartTime, m_needWarningList[i].m_warningEndTime);
                m_needWarningList.Remove(m_needWarningList[i]);
                i--;
            }
        }

        // The move handler runs on every frame inside the window, both ends included, so teleport
        // moves can place the caster repeatedly: a window 0.3–0.6 moves on each frame in that
        // span.
        for (int i = 0; i < m_needPositionMoveList.Count; i++)
        {
            PositionMove posMove = m_needPositionMoveList[i];
            float curTime = GameRoot.m_gameTime - posMove.m_skillStartPlayTime;
            if (IsInTime(curTime, m_needPositionMoveList[i].m_startTime, m_needPositionMoveList[i].m_endTime))
            {
                HandlePosMove(m_needPositionMoveList[i].m_targetType);
            }
            // Ending a move clears the shared target and position for every move type, then
            // ClearMoveInfo per type.
            if(curTime > m_needPositionMoveList[i].m_endTime)
            {
                m_posMoveTargetPos = Vector3.zero;
                m_posMoveTarget = null;
                m_eventSystem.AddEventNow(EEventType.MonsterSkillPosMoveEnd, m_creature, null);
                ClearMoveInfo(m_needPositionMoveList[i].m_targetType);
                m_needPositionMoveList.Remove(m_needPositionMoveList[i]);
                i--;
            }
        }

        // Each skill weapon animation fires once, as soon as its start time is reached, with the
        // charge flag stored when it was queued.
        for (int i = 0; i < m_needSkillWeaponAnim.Count; i++)
        {
            SkillWeaponAnim curAnim = m_needSkillWeaponAnim[i];
            float subTime = GameRoot.m_gameTime - curAnim.m_skillStartPlayTime;

            // After firing, a loop-lock skill also asks to change its target for each weapon
            // animation played.
            if (subTime >= m_needSkillWeaponAnim[i].m_startTime)
            {
                WeaponController.WeaponAnimInfo newInfo = new WeaponController.WeaponAnimInfo(m_needSkillWeaponAnim[i].m_animName, m_creature);
                m_eventSystem.AddEventNow(EEventType.SkillWeaponAnim, newInfo, m_needSkillWeaponAnim[i].m_isChargeSkill);
                m_needSkillWeaponAnim.RemoveAt(i);
                //连线控制
                if(m_currentSkill!=null && m_currentSkill.m_isLoopSkillLockTarget)
                {
                    m_eventSystem.AddEventNow(EEventType.ChangeSkillTarget, null, null);
                }
                i--;
            }
        }

        //召唤技技能播放逻辑
        for (int i=0; i<m_needCallEnemyList.Count; i++)
        {
            // Each summon is spawned once when its start time is reached and then taken off the
            // queue.
            CallEnemy curCalledEnemy = m_needCallEnemyList[i];
            float subTime = GameRoot.m_gameTime - curCalledEnemy.m_skillStartPlayTime;
            if (subTime >= m_needCallEnemyList[i].m_startTime)
            {
                //根据calledEnemy来显示怪物
                HandleSkillCallEnemy(curCalledEnemy.m_id, curCalledEnemy.m_startPos, curCalledEnemy);
                m_needCallEnemyList.Remove(m_needCallEnemyList[i]);
                i--;
            }
        }
    }

    //判定技能特效中是否存在一个技能（某项技能特效属性中可以加入技能ID）
    bool HasSameNameSkillFx(List<CFx> skillFx, string name)
    {
        // Exact, case-sensitive name comparison over the skill's effect list; an empty list gives
        // false.
        for (int i = 0; i < skillFx.Count; i++)
        {
            if (skillFx[i].m_fxName == name)
            {
                return true;
            }
        }

        return false;
    }
    #region 召唤技相关函数
    //处理死亡召唤物对template的加减法处理
    void HandleMonsterCallDeath(int id)
    {
        // Ids with no entry are ignored, so a death reported twice cannot drive the count below
        // zero.
        if (m_hasCalledEnemyDic.ContainsKey(id))
        {
            m_hasCalledEnemyDic[id] -= 1;
            if(m_hasCalledEnemyDic[id]==0)
            {
                m_hasCalledEnemyDic.Remove(id);
            }
        }
    }

    /// <summary>
    /// 判断在场的指定敌人是否大于最大值
    /// </summary>
    /// <param name="enemyId"></param>
    /// <param name="maxSkill"></param>
    /// <returns></returns>
    public bool CanCallThisTypeEnemy(int id,int maxNum)
    {
        // True while the live count is at most maxNum: with maxNum 2 a count of 2 passes and 3
        // fails. HandleSkillCallEnemy checks after adding the new summon, so the third summon with
        // maxNum 2 triggers DeleteFirstTimeEnemy.
        if(m_hasCalledEnemyDic.ContainsKey(id))
        {
            if(m_hasCalledEnemyDic[id]<=maxNum)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 召唤物最早概念，按时间排序
    /// </summary>
    public void DeleteFirstTimeEnemy()
    {
        // Linear scan for the smallest spawn time; on ties the first entry enumerated wins, and an
        // empty dictionary sends the event with a null creature. The entry itself is not removed
        // here.
        float minTime = float.PositiveInfinity;
        Creature callEnemy = null;
        foreach(KeyValuePair<Creature,float> dic in calledEnemyTimeDic)
        {
            if(dic.Value<minTime)
            {
                minTime = dic.Value;
                callEnemy = dic.Key;
            }
        }
        EventSys.Instance.AddEventNow(EEventType.HideCallEnemy, callEnemy, null);
    }

    //处理召唤蛤时 召唤的逻辑判断
    public void HandleSkillCallEnemy(int enemyId, int enemyPos,CallEnemy callEnemy)
	{
        // Without caster data or a CallEnemy entry nothing is spawned and no count changes.
        if (m_creature == null || m_creature.m_creatureData == null || callEnemy == null)
		{
			return ;
		}
		// The summon's stats are built at the caster's level.
		MonsterData calledEnemyData = new MonsterData(enemyId, m_creature.m_creatureData.m_level);
        GameObject calledEnemy = ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, calledEnemyData.m_modelPath, RessStorgeType.RST_Never,calledEnemyData.m_type == 2) as GameObject;
        if (calledEnemy == null)
		{
			return ;
		}
		calledEnemy.SetActive(true);
		AnimMgr am =  TortaDorTools.GetOrAddComponent<AnimMgr>(calledEnemy);
        Transform trans = TortaDorUITools.GetTrans(calledEnemy.transform, "MeshRenderer");
        // The transparency shader is started only for models with a child named MeshRenderer.
        if (trans != null)
        {
            ShaderController sc = TortaDorTools.GetOrAddComponent<ShaderController>(calledEnemy);
            sc.StartTransparent(false);
        }
        //怪物脚本的绑定
        switch(calledEnemyData.m_aiType)
        {
            // aiType 1 adds melee AI, 2 ranged AI with movement enabled and 3 boss AI; any other
            // value adds no AI controller.
            case 1:
                {
                    MeleeAIController controller = TortaDorTools.GetOrAddComponent<MeleeAIController>(calledEnemy);
                }
                break;
            case 2:
                {
                    RangedAIController controller = TortaDorTools.GetOrAddComponent<RangedAIController>(calledEnemy);
                    controller.m_isCanNotMove = false;
                }
                break;
            case 3:
                {
                    BossAIController controller = TortaDorTools.GetOrAddComponent<BossAIController>(calledEnemy);
                }
                break;
        }
		// The summon copies the caster's pass, batch and type and is registered with
		// GameTargetManager using the same pass and batch, so target lookups treat it as the
		// caster's side.
		CMonster cmonster = TortaDorTools.GetOrAddComponent<CMonster>(calledEnemy);
		Creature creature = TortaDorTools.GetOrAddComponent<Creature>(calledEnemy);
        
		//注入通ID
		creature.pass = m_creature.pass;
		creature.batch = m_creature.batch;
		creature.type = m_creature.type;
		Transform t = calledEnemy.transform;
		GameTargerData mData = new GameTargerData();
        //注入阵营ID
        mData.pass = m_creature.pass;
        mData.batch = m_creature.batch;
		mData.m_creature = creature;
		GameTargetManager.CreateInstance().insert(mData);
		
        // InitGBPosition gives the default position, which the switch below may replace before the
        // random offset is added.
        GameState.instance.m_currentGame.m_gameTool.InitGBPosition(calledEnemy);
		//主角召唤角色的各种位置信息，先实现基础，其他后期在配置中加入
        switch (enemyPos)
        {
            // Position 0 puts the summon on the caster's current target; with no controller or
            // target it keeps the position from InitGBPosition.
            case 0:
                {
                    AIController heroController = m_currentTrans.GetComponent<AIController>();
                    if (heroController != null)
                    {
                        GameObject heroTarget = heroController.GetCurTarget();
                        if (heroTarget != null)
                        {
                            t.position = heroTarget.transform.position;
                        }
                    }
                    else
                    {
                        PVEMonsterController pveMController = m_currentTrans.GetComponent<PVEMonsterController>();
                        if(pveMController!=null)
                        {
                            Creature heroTarget = pveMController.GetTarget();
                            if(heroTarget!=null)
                            {
                                t.position = heroTarget.transform.position;
                            }
                        }
                    }
                }
                break;
            // Position 1 starts on the caster; any value other than 0 or 1 keeps the
            // InitGBPosition result.
            case 1:
                {
                    t.position = m_currentTrans.position;
                }
                break;
        }
        // A random offset up to 3 units on the ground plane keeps several summons from stacking.
        Vector2 randomPos = Vector2.zero + UnityEngine.Random.insideUnitCircle * 3;
        t.position = t.position + new Vector3(randomPos.x, 0, randomPos.y);
        // Init runs after placement, with the caster's pass and batch, and the entry's duration
        // and type.
        cmonster.Init(calledEnemyData, m_creature.pass, m_creature.batch,true,callEnemy.m_duration, callEnemy.m_type);
        // The CallEnemy entry is the skill's own object, so these two references point at the
        // latest summon made from it.
        callEnemy.m_parentCreature = m_creature;
        callEnemy.m_currentCreature = creature;
        //加入字典
        if(m_hasCalledEnemyDic.ContainsKey(callEnemy.m_id))
        {
            // The count is keyed by the CallEnemy entry's id.
            m_hasCalledEnemyDic[callEnemy.m_id] += 1;
        }
        else
        {
            m_hasCalledEnemyDic.Add(callEnemy.m_id,1);
        }
        //加入时间字典
        if(!calledEnemyTimeDic.ContainsKey(creature))
        {
            // The first spawn time is kept for a creature already in the dictionary.
            calledEnemyTimeDic.Add(creature, GameRoot.m_gameTime);
        }
        //判断是否为boss 是的话加入技能通知
        if(calledEnemyData.m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            // Summons at or above the boss quality threshold are also registered as bosses.
            GameTargetManager.CreateInstance().AddBoss(cmonster);
        }
        //全局召唤数量有上限时移除最早的召唤物
        if(!CanCallThisTypeEnemy(enemyId,callEnemy.m_maxNum))
        {
            // Over the limit, the oldest summon of any kind in calledEnemyTimeDic is asked to hide
            // through the HideCallEnemy event.
            DeleteFirstTimeEnemy();     
        }
    }
    #endregion
    
    //处理锁定目标型的技能表现
    void HandleLockTarget(Transform trans,int type, float radius=1)
    {
        // The target comes from an AIController on this object or, failing that, a
        // PVEMonsterController; with neither, or no target, the effect stays where it was put.
        GameObject tmpTarget = null;
        AIController ai = m_currentTrans.GetComponent<AIController>();
        if (ai != null)
        {
            tmpTarget = ai.GetCurTarget();
        }
        else
        {
            PVEMonsterController pveMsucre = m_currentTrans.GetComponent<PVEMonsterController>();
            if(pveMsucre!=null)
            {
                Creature tmpCreature = pveMsucre.GetTarget();
                if(tmpCreature!=null)
                {
                    tmpTarget = tmpCreature.gameObject;
                }
            }
        }
        if(tmpTarget==null)
        {
            return;
        }
        // Detached so the effect keeps the target's position and does not follow the caster.
        trans.parent = null;
        trans.position = tmpTarget.transform.position;

        if(type == (int)FxPosType.FPT_SkillRandomLockTarget)
        {
            Vector2 randomPos = Vector2.zero + UnityEngine.Random.insideUnitCircle * radius;
            trans.position = trans.position + new Vector3(randomPos.x, 0, randomPos.y);
        }

        //预警锁定
        for (int j = 0; m_needWarningList != null && j < m_needWarningList.Count; j--, j++)
        {
            // The j--, j++ step keeps j at 0, so every pending warning, including ones whose start
            // time has not come, is placed now with this effect's transform and taken off the
            // queue.
            HandleWarning(m_needWarningList[j].m_warningTarget, m_needWarningList[j].m_warningType, m_needWarningList[j].m_scaleX,
                       m_needWarningList[j].m_scaleY, m_needWarningList[j].m_warningStartTime, m_needWarningList[j].m_warningEndTime, trans);
            m_needWarningList.Remove(m_needWarningList[j]);
        }
    }
    /// <summary>
    /// 位置移动事件
    /// </summary>
    private Vector3 m_posMoveTargetPos = Vector3.zero;
    /// <summary>
    /// Position moves do nothing in PvP.
    /// </summary>
    private void HandlePosMove(int targetType)
    {
        // The PvP check comes first, so no move type runs and the shared move target stays unset
        // during PvP.
        if (m_isPVP)
        {
            return;
        }

        switch(targetType)
        {
            case (int)PosMoveType.PST_Target:
                {
                    HandlePosMoveTarget();
                }
                break;
            case (int)PosMoveType.PST_TargetCenter:
                {
                    HandlePosMoveTargetCenter();
                }
                break;
            case (int)PosMoveType.PST_TargetBack:
                {
                    HandlePosMoveTargetBack();
                }
                break;
            case (int)PosMoveType.PST_FollowHero:
                {
                    HandleFollowHero();
                }
                break;
        }  
    }
    /// <summary>
    /// Cached controller for FollowHero moves; ClearMoveInfo resets it when a FollowHero window
    /// ends.
    /// </summary>
    private AIController m_followHeroCont = null;
    /// <summary>
    /// Each frame of the window this AI turns level toward its current target and moves forward by
    /// m_moveSpeed * fixedDeltaTime: speed 5 with a step of 0.02 gives 0.1 units per frame.
    /// </summary>
    private void HandleFollowHero()
    {
        if(this is AIController)
        {
            if(m_followHeroCont ==null)
            {
                m_followHeroCont = m_currentTrans.GetComponent<AIController>();
            }
            if(m_followHeroCont == null)
            {
                return;
            }
            m_posMoveTarget = m_followHeroCont.GetCurTarget();
            if (m_posMoveTarget == null)
            {
                return;
            }
            SetQuaterniton(transform.position, m_posMoveTarget.transform.position);
            m_currentTrans.rotation = m_creature.m_quaternion;
            if (m_currentSkill != null)
            {
                Vector3 velocity = m_currentTrans.TransformDirection(Vector3.forward * m_currentSkill.m_moveSpeed);
                m_creature.HandleMove(velocity * Time.fixedDeltaTime);
            }
        }
    }
    /// <summary>
    /// Height is ignored so the turn stays level; near-zero distances are skipped because
    /// LookRotation needs a nonzero direction.
    /// </summary>
    protected void SetQuaterniton(Vector3 fromVect, Vector3 toVect)
    {
        fromVect.y = 0;
        toVect.y = 0;

        // A squared distance of 0.00001 is about 0.003 units; closer points keep the previous
        // facing.
        if ((toVect - fromVect).sqrMagnitude > 0.00001f)
        {
            m_creature.m_quaternion = Quaternion.LookRotation(toVect - fromVect);
        }
    }

    /// <summary>
    /// Teleports onto the object GetCenterTargetObject returns within the skill's distance, on
    /// every frame the window is open; a player looks among monster targets and a monster among
    /// player targets.
    /// </summary>
    private void HandlePosMoveTargetCenter()
    {
        CAutoFocusTarget autoTarget = null;
        if (m_creature.type == PointType.PT_Player)
        {
            autoTarget = CAutoFocusTarget.m_monsterTarget;
        }
        else if (m_creature.type == PointType.PT_Monster)
        {
            autoTarget = CAutoFocusTarget.m_playerTarget;
        }
        if (m_currentSkill != null)
        {
            GameObject go = autoTarget.GetCenterTargetObject(m_currentTrans, m_currentSkill.m_skillDistance);
            if (go != null)
            {
                m_currentTrans.position = go.transform.position;
            }
        }
    }
    /// <summary>
    /// Captures the current target and its position once and announces the move start; with no
    /// target, nothing is set and the handlers try again next frame.
    /// </summary>
    private void CheckMoveTarget()
    {
        if(this is AIController)
        {
            m_posMoveTarget = (this as AIController).GetCurTarget();
        }
        else if(this is PVEMonsterController)
        {
            Creature tmpTarget = (this as PVEMonsterController).GetTarget();
            if(tmpTarget!=null)
            {
                m_posMoveTarget = tmpTarget.gameObject;
            }
        }
        if(m_posMoveTarget!=null)
        {
            m_posMoveTargetPos = m_posMoveTarget.transform.position;
            m_eventSystem.AddEventNow(EEventType.MonsterSkillPosMoveStart, m_creature, null);
        }
    }
    /// <summary>
    /// The target position is taken once on the first call. If a ColliderBox lies within 1 unit of
    /// it, the point is pulled 1 unit toward this creature and tried again next frame.
    /// </summary>
    private void HandlePosMoveTarget()
    {
        if(this is AIController || this is PVEMonsterController)
        {
            if (m_posMoveTarget == null)
            {
                CheckMoveTarget();
            }
            if (m_posMoveTarget != null)
            {
                // A ColliderBox within 1 unit blocks the teleport: with the target point at (10,
                // 0, 0) and this creature at the origin, the point becomes (9, 0, 0) and is tested
                // again next frame.
                Collider[] colliders = Physics.OverlapSphere(m_posMoveTargetPos, 1);
                bool canMove = false;
                for (int j = 0; j < colliders.Length; j++)
                {
                    if (colliders[j].tag == "ColliderBox")
                    {
                        canMove = true;
                    }
                }
                if (!canMove)
                {
                    m_currentTrans.position = m_posMoveTargetPos;
                }
                else
                {
                    //靠近目标中心会引起瞬移误差，如果碰到碰撞体则调整目标点
                    Vector3 dir = m_posMoveTargetPos - transform.position;
                    m_posMoveTargetPos = m_posMoveTargetPos - dir.normalized;
                }
            }
        }
        
    }
    /// <summary>
    /// Tries to land 1 unit behind the target facing it; if that spot is blocked,
    /// RandomSelectTargetPos tries other spots.
    /// </summary>
    private void HandlePosMoveTargetBack()
    {
        if (this is AIController || this is PVEMonsterController)
        {
            if (m_posMoveTarget == null)
            {
                CheckMoveTarget();
                if (m_posMoveTarget != null)
                {
                    // Behind means one unit against the target's facing: a target at (0, 0, 5)
                    // facing +z gives (0, 0, 4).
                    m_posMoveTargetPos = m_posMoveTarget.transform.position - m_posMoveTarget.transform.forward;
                    m_eventSystem.AddEventNow(EEventType.MonsterSkillPosMoveStart, m_creature, null);
                }
            }

            if (m_posMoveTarget != null)
            {
                // CanMoveToTargetPos returns true when the spot is blocked, so false here means
                // the teleport happens.
                bool canMove = CanMoveToTargetPos(m_posMoveTargetPos);
                if (!canMove)
                {
                    m_currentTrans.position = m_posMoveTargetPos;
                    m_currentTrans.LookAt(m_posMoveTarget.transform.position);
                }
                else
                {
                    RandomSelectTargetPos(m_posMoveTarget.transform, m_currentTrans);
                }
            }
        }
    }
    //BOSS技能瞬移逻辑A
    private void RandomSelectTargetPos(Transform targetTrans, Transform currentTrans)
    {
        // First tries the spot 1 unit in front of the target and lands there facing it if that
        // spot is clear. Otherwise it takes the point 1 unit short of the target on the line from
        // this creature, then lands either there facing the target or on the target's own
        // position.
        if (targetTrans == null || currentTrans == null)
        {
            return;
        }

        m_posMoveTargetPos = m_posMoveTarget.transform.position + m_posMoveTarget.transform.forward;
        if(!CanMoveToTargetPos(m_posMoveTargetPos))
        {
            m_currentTrans.position = m_posMoveTargetPos;
            m_currentTrans.LookAt(m_posMoveTarget.transform.position);
            return;
        }
        else
        {
            Vector3 dir = m_posMoveTarget.transform.position - transform.position;
            m_posMoveTargetPos = m_posMoveTarget.transform.position - dir.normalized;
            if(CanMoveToTargetPos(m_posMoveTargetPos))
            {
                m_currentTrans.position = m_posMoveTargetPos;
                m_currentTrans.LookAt(m_posMoveTarget.transform.position);
                return ;
            }
            else
            {
                m_currentTrans.position = m_posMoveTarget.transform.position;
                return;
            }
        }  
    }
    //检测位置是否可以移动到
    private bool CanMoveToTargetPos(Vector3 targetPos)
    {
        // A 3-unit sphere counts as blocked when any collider in it is tagged ColliderBox or sits
        // on the Door layer; true means blocked.
        Collider[] colliders = Physics.OverlapSphere(targetPos, 3);
        for (int i = 0; i < colliders.Length; i++)
        {
            if (colliders[i].CompareTag("ColliderBox") 
                ||colliders[i].gameObject.layer == LayerMask.NameToLayer("Door"))
            {
                //碰撞到碰撞器则不移动
                return true;
            }
        }
        return false;
    }
    private void ClearMoveInfo(int type)
    {
        // Target and TargetBack clear the saved target and position, FollowHero clears the cached
        // controller, and other types need no cleanup here.
        switch(type)
        {
            case (int)PosMoveType.PST_Target:
            {
                m_posMoveTargetPos = Vector3.zero;
                m_posMoveTarget = null;
            }
                break;
            case (int)PosMoveType.PST_TargetBack:
                {
                    m_posMoveTargetPos = Vector3.zero;
                    m_posMoveTarget = null;
                }
                break;
            case (int)PosMoveType.PST_FollowHero:
                {
                    m_followHeroCont = null;
                }
                break;
        }
    }
    private GameObject m_posMoveTarget = null;

    /// <summary>
    /// target 0 is the caster, 1 the current target, 3 the transform passed in. Any other value, or
    /// no target found, leaves tmpTarget null.
    /// </summary>
    private void HandleWarning(int target, int type, float scaleX, float scaleY, float warningStartTime, float warningEndTime, Transform targetTrans = null)
    {
        // Target 1 is read from an AIController or a PVEMonsterController; for other controllers
        // it finds nothing and no warning is shown.
        Vector3 pos = Vector3.zero;
        Vector3 scale = Vector3.one;
        Transform tmpTarget = null;
        if (target == 0)
        {
            tmpTarget = m_currentTrans;
        }
        else if (target == 1)
        {
            if (this is AIController)
            {
                AIController ai = m_currentTrans.GetComponent<AIController>();
                GameObject curTarget = ai.GetCurTarget();
                if (curTarget != null)
                {
                    tmpTarget = curTarget.transform;
                }
            }
            else if (this is PVEMonsterController)
            {
                PVEMonsterController controller = this as PVEMonsterController;
                Creature tmpCreature = controller.GetTarget();
                if (tmpCreature != null)
                {
                    tmpTarget = tmpCreature.transform;
                }
            }
        }
        else if (target == 3)
        {
            if (this is AIController || this is PVEMonsterController)
            {
                tmpTarget = targetTrans;
            }
        }
        if (tmpTarget == null)
        {
            return;
        }
        switch (type)
        {
            case (int)WarningType.WS_Rectangle:
                {
                    // The rectangle takes x and height from the target but z from the caster.
                    pos = new Vector3(tmpTarget.position.x, tmpTarget.position.y + 0.1f, m_currentTrans.position.z);
                    // The rectangle's x scale is scaleX and its z scale scaleY, with the target's
                    // rotation: scaleX 2 and scaleY 6 give a 2-wide, 6-long area.
                    scale = new Vector3(scaleX, 1, scaleY);
                    InitWarningObject(pos, tmpTarget.rotation, scale, "Warning_Rectangle", warningEndTime-warningStartTime);
                }
                break;
            case (int)WarningType.WS_Circle:
                {
                    pos = new Vector3(tmpTarget.position.x, tmpTarget.position.y + 0.1f, tmpTarget.position.z);
                    scale = new Vector3(scaleX, scaleX, scaleX);
                    // The circle is scaled uniformly by scaleX and shifted scaleY units along the
                    // target's forward in InitWarningObject.
                    InitWarningObject(pos, tmpTarget.rotation, scale, "Warning_Circle", warningEndTime - warningStartTime, tmpTarget, scaleY);
                }
                break;
            case (int)WarningType.WS_Line:
                {
                    // The line sits 1.7 units up and 1 unit ahead of the target and is stretched
                    // along its forward axis by scaleX.
                    pos = new Vector3(tmpTarget.position.x, tmpTarget.position.y + 1.7f, tmpTarget.position.z)
                        + tmpTarget.forward;
                    // Only the z scale is set, so the line is scaleX long along the target's
                    // facing.
                    scale = new Vector3(1, 1, scaleX);
                    InitWarningObject(pos, tmpTarget.rotation, scale, "Warning_Line", warningEndTime - warningStartTime);
                }
                break;
        }
    }
    /// <summary>
    /// The duration passed to WarningController is end minus start: a warning from 0.5 to 1.5 lasts
    /// 1.0.
    /// </summary>
    private void InitWarningObject(Vector3 pos, Quaternion rot, Vector3 scale, string warningName, float duration, Transform offSetTrans = null, float offSet = 0)
    {
        GameObject warningObject = ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, warningName, RessStorgeType.RST_Never, false, false) as GameObject;
        if (offSetTrans != null)
        {
            // For circles scaleY is used as a forward offset, not a scale.
            pos += offSetTrans.forward * offSet;
        }
        warningObject.transform.position = pos;
        warningObject.transform.rotation = rot;
        warningObject.transform.localScale = scale;
        TortaDorTools.SetActive(warningObject, true);
        WarningController warning = TortaDorTools.GetOrAddComponent<WarningController>(warningObject);
        warning.Init(duration,m_creature);
     
    }

    /// <summary>
    /// 技能武器判断条件判断
    /// </summary>
    public void CheckWeaponMeshRendener()
    {
        // Passes true, which shows the weapon nodes again.
        HandleMeshDisappear(true, (int)ShaderController.MeshDisappearType.Weapon);
    }
    //处理范围性的消失
    public void HandleMeshDisappear(bool isDisappear, int type)
    {
        // Null entries in the highlight list are skipped; the others receive the flag and type as
        // given.
        for (int i = 0; i < m_creature.m_highLightList.Count; i++)
        {
            if (m_creature.m_highLightList[i] != null)
            {
                m_creature.m_highLightList[i].HandleSkinnedMeshRenderer(isDisappear, type);
            }
        }
        //隐藏banner
        if(type == (int)ShaderController.MeshDisappearType.ModelWeapon)
        {
            // Only ModelWeapon toggles the banner and name nodes; true shows them and false hides
            // them.
            Transform bannerTrans = TortaDorUITools.GetTrans(m_currentTrans, "BannerPos");
            if(bannerTrans!=null)
            {
                NGUITools.SetActive(bannerTrans.gameObject, isDisappear);
            }
            Transform nameTrans = TortaDorUITools.GetTrans(m_currentTrans, "Root_node");
            if (nameTrans != null)
            {
                NGUITools.SetActive(nameTrans.gameObject, isDisappear);
            }
        }
        // Weapon nodes are left alone while the creature is in either strop state or during a
        // cutscene.
        if (m_creature.CreatureState != Creature.CreatureGameState.CGS_Strop 
                && m_creature.CreatureState != Creature.CreatureGameState.CGS_Strop_Start && GameState.GetGameType() != GameType.TYPE_CutScene)
        {
            ShowWeaponNode(isDisappear);
        }
    }

    private void ShowWeaponNode(bool showWeapon)
    {
        // Weapon nodes are read from the global player object, but the weapon manager from this
        // object.
        if (m_creature != null &&(m_creature is CPlayer))
        {
            Creature hero = GameTargetManager.CreateInstance().GetPlayer();
            if (hero == null)
            {
                return;
            }
            Transform trans = hero.transform;
            Transform weaponNodeRight = TortaDorUITools.GetTrans(trans, "weaponNodeRight");
            Transform weaponNodeLeft = TortaDorUITools.GetTrans(trans, "weaponNodeLeft");
            //获取武器自身脚本，隐藏武器黑框
            ChangeControllerMgr weaponMgr = transform.GetComponent<ChangeControllerMgr>();
            if (weaponMgr == null)
            {
                return;
            }
            // Only the sides whose weapon has a prefab are toggled; with no current weapon,
            // neither node changes.
            WeaponObject curWeapon = weaponMgr.GetCurrentUseWeaponObject();

            if (curWeapon!=null && curWeapon.m_weaponLeftPrefab != null && weaponNodeLeft != null)
            {
                NGUITools.SetActive(weaponNodeLeft.gameObject, showWeapon);
            }
            if (curWeapon!=null&&curWeapon.m_weaponRightPrefab != null && weaponNodeRight != null)
            {
                NGUITools.SetActive(weaponNodeRight.gameObject, showWeapon);
            } 
        }
    }
    //处理Effect的清理
    public void RemoveEndFx(AttackItemCtrl fx)
    {
        // Removes the controller from tracking only; the effect object itself is left as is.
        if (m_currentFX.Contains(fx))
        {
            m_currentFX.Remove(fx);
        }
    }
	
	//提前清理除通用特效以外的所有特效
    public void ClearCurrentFX()
    {
        // Stops particles only for controllers flagged to vanish after death that are neither
        // skill items nor traps, yet the whole list is cleared, so skill items and traps are no
        // longer tracked afterwards.
        for (int i = 0; i < m_currentFX.Count; i++)
        {
            if (m_currentFX[i].m_isDisapperrAfterDie && !(m_currentFX[i] is SkillItemCtrl) && !(m_currentFX[i] is TrapFxController))
            {
                m_currentFX[i].SetActiveParticle(false);
            }
        }
        m_currentFX.Clear();
    }
    
    /// <summary>
    /// 技能伤害判断更新
    /// </summary>
    protected void UpdateSkillDamage(int type,float param1,float param2,int skillid)
    {
        // For circles param1 is the radius; for rectangles param1 is the width and param2 the
        // length; Weapon and the controller-based types have no case and do nothing here.
        switch (type)
        {
            case (int)DamageJudgmentType.DJT_Circle:           //圆形范围类
                {
                    HandleCircleSkillDamage(m_currentTrans,param1,param2,skillid);
                }
                break;
            // param2 is the full sector angle and is halved because the test compares against the
            // angle from forward: 90 becomes 45 on each side.
            case (int)DamageJudgmentType.DJT_Sector:           //扇形
                {
                    HandleSectorSkillDamage(m_currentTrans, param1, param2 * 0.5f, skillid);
                }
                break;
            case (int)DamageJudgmentType.DJT_Rectangle:       //矩形
                {
                    HandleRectangleSkillDamage(m_currentTrans.position, param1, param2, skillid);
                }
                break;
        }
    }
    /// <summary>
    /// 敌我对立关系在此获取，以往直接使用ChooseTargetList()带来怪物目标选取为我方的BUG
    /// </summary>
    /// <returns></returns>
    protected virtual List<GameObject> ChooseTargetList()
    {
        List<GameObject> targets = new List<GameObject>();

        // && binds tighter than ||, so each test reads as two alternatives. Branches are tried in
        // order and the first match wins: the player side targets monsters, while the enemy side
        // targets players.
        if (!m_isPVP && this is PlayerController || m_isPVP && m_creature.m_fightLogic.m_PVPTeamID == PVPTeam.self)
        {
            targets = CAutoFocusTarget.m_monsterTarget.GetTargetList();
        }
        else if (m_creature.type == PointType.PT_NPC)
        {
            targets = CAutoFocusTarget.m_monsterTarget.GetTargetList();
        }
        else if (this is PlayerMonsterCardAIController)
        {
            // Card AI of this kind supplies its own list and skips the shared target finders.
            return (this as PlayerMonsterCardAIController).GetTargetList();
        }
        //卡牌AI也需要特殊区分
        else if(this is CardAIController && !(this is PVPCardAIController))
        {
            targets = CAutoFocusTarget.m_monsterTarget.GetTargetList();
        }
        else if (!m_isPVP && this is AIController || m_isPVP && m_creature.m_fightLogic.m_PVPTeamID == PVPTeam.enemy)
        {
            //陷阱属性英雄和怪物都会受到影响
            if(this is TrapAIController)
            {
                // Trap AI in the enemy branch is given both player and monster targets, so traps
                // damage either side.
                targets.AddRange(CAutoFocusTarget.m_playerTarget.GetTargetList());
                targets.AddRange(CAutoFocusTarget.m_monsterTarget.GetTargetList());
            }
            else
            {
                targets = CAutoFocusTarget.m_playerTarget.GetTargetList();
            }
        }
        else if (m_creature is CPlayerMonster)
        {
            targets = CAutoFocusTarget.m_playerTarget.GetTargetList();
        }
        else if(GameState.GetGameType() == GameType.TYPE_GuildWarBattle && m_creature is CPlayerMonster)
        {
            targets = CAutoFocusTarget.m_playerTarget.GetTargetList();
        }
        else if(m_creature is CRTMonster)
        {
            targets = CAutoFocusTarget.m_playerTarget.GetTargetList();
            targets.AddRange(CAutoFocusTarget.m_friendTarget.GetTargetList());
        }
        return targets;
    }

    //矩形区域范围判断伤害
    protected void HandleRectangleSkillDamage(Vector3 positoin,float width,float length, int skillId)
    {
        // In PvP every chosen target is passed on without a shape test; repeat hits are still held
        // back by the window's defender list.
        List<GameObject> targets = ChooseTargetList();
        if (targets == null)
        {
            return;
        }
        //先以人物为初始点，向两个方向发生改变计算point
        Quaternion quat = base.transform.rotation;
        // The near corners sit half the width to each side of the caster: width 4 puts them 2
        // units left and right along the rotated axes.
        Vector3 left = m_currentTrans.position + quat * Vector3.left * width * 0.5f;
        Vector3 right = m_currentTrans.position + quat * Vector3.right * width * 0.5f;
        foreach (GameObject target in targets)
        {
            if (m_isPVP)
            {
                Creature hitCreature = target.GetComponent<Creature>();
                DoSkillDamage(hitCreature, target, m_currentTrans.localEulerAngles, m_currentTrans.localPosition, null, skillId);
            }
            else
            {
                //考虑到玩家跑动中受击较难，于是增加判定范围和玩家半径和
                CharacterController cc = target.GetComponent<CharacterController>();
                float targetRadius = 0;
                if (cc != null)
                {
                    // The radius is scaled by the target's z scale so larger models are hit
                    // earlier.
                    targetRadius = cc.radius * target.transform.localScale.z; //z轴代表人物大小
                }
                // The far edge is extended by the target's collider radius times its z scale:
                // length 5, radius 0.5 and scale 2 reach 6 units ahead.
                Vector3 leftSecond = left + quat * Vector3.forward * (length + targetRadius);
                Vector3 rightSecond = right + quat * Vector3.forward * (length + targetRadius);

                if (isINRect(target.transform.position, leftSecond, rightSecond, right, left))
                {
                    Creature hitCreature = target.GetComponent<Creature>();
                    DoSkillDamage(hitCreature, target, m_currentTrans.localEulerAngles, m_currentTrans.localPosition, null, skillId);
                }
            }
        }
    }


    //用户判断矩形碰撞体
    float Multiply(float p1x, float p1y, float p2x, float p2y, float p0x, float p0y)
    {
        // This is the 2D cross product of (p1 - p0) and (p2 - p0); its sign tells which side of
        // the line through p0 the point lies on.
        return ((p1x - p0x) * (p2y - p0y) - (p2x - p0x) * (p1y - p0y));
    }
    /// <summary>
    /// 判断是不是矩形区域的碰撞
    /// </summary>
    /// <param name="point"></param>
    /// <param name="v0"></param>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <param name="v3"></param>
    /// <returns></returns>
    public bool isINRect(Vector3 point, Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3)
    {
        // Only x and z are used, so height is ignored. A point is inside when it lies between both
        // pairs of opposite edges, edges included. With v0 (-1, 2), v1 (1, 2), v2 (1, 0) and v3
        // (-1, 0), point (0, 1) gives products -4 and -4 and is inside, while (0, 3) gives 12 for
        // the top and bottom edges and is outside.
        float x = point.x;
        float y = point.z;

        float x1 = v0.x;
        float y1 = v0.z;

        float x2 = v1.x;
        float y2 = v1.z;

        float x3 = v2.x;
        float y3 = v2.z;

        float x4 = v3.x;
        float y4 = v3.z;

        if (Multiply(x, y, x1, y1, x2, y2) * Multiply(x, y, x4, y4, x3, y3) <= 0 && Multiply(x, y, x4, y4, x1, y1) * Multiply(x, y, x3, y3, x2, y2) <= 0)
        {
            return (true);
        }
        return false;
    }

    //技能伤害判断
    public void HandleCircleSkillDamage(Transform attTrans, float radius, float angle, int skillid = 0)
    {
        List<GameObject> targets = ChooseTargetList();
        if (targets == null)
        {
            return;
        }
        // Without a transform no target is tested, even in PvP.
        if (m_currentTrans != null)
        {
            foreach (GameObject target in targets)
            {
                if (m_isPVP)
                {
                    Creature hitCreature = target.GetComponent<Creature>();
                    DoSkillDamage(hitCreature, target, m_currentTrans.localEulerAngles, m_currentTrans.localPosition, null, skillid);
                }
                else
                {
                    float dis = TortaDorTools.Get2MonsterDis(attTrans, target.transform);
                    // Distance is strictly below radius, so a target exactly at the radius is not
                    // hit.
                    if (dis < radius)
                    {
                        Creature hitCreature = target.GetComponent<Creature>();
                        DoSkillDamage(hitCreature, target, m_currentTrans.localEulerAngles, m_currentTrans.localPosition, null, skillid);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 扇形顿帧削弱判断
    /// </summary>
    /// <param name="attTrans"></param>
    /// <param name="radius"></param>
    /// <param name="angle"></param>
    private void HandleSectorSkillDamage(Transform attTrans, float radius, float angle, int skillId)
    {
        List<GameObject> targets = ChooseTargetList();
        if (targets == null)
        {
            return;
        }

        foreach (GameObject target in targets)
        {
            if (m_isPVP)
            {
                Creature hitCreature = target.GetComponent<Creature>();
                DoSkillDamage(hitCreature, target, m_currentTrans.localEulerAngles, m_currentTrans.localPosition, null, skillId);
            }
            else
            {
                float dis = TortaDorTools.Get2MonsterDis(attTrans, target.transform);
                if (dis < radius)
                {
                    // The angle is measured in 3D between the caster's forward and the direction
                    // to the target, and must be strictly below the half angle: a 90 degree sector
                    // with radius 5 hits a target 3 units away at 40 degrees but not one at 45.
                    Vector3 dest = target.transform.position - m_currentTrans.position;
                    Vector3 forward = m_currentTrans.forward;
                    float ang = Vector3.Angle(dest, forward);
                    if (ang < angle)
                    {
                        Creature hitCreature = target.GetComponent<Creature>();
                        DoSkillDamage(hitCreature, target, m_currentTrans.localEulerAngles, m_currentTrans.localPosition, null, skillId);
                    }
                }
            }
        }
    }
    

    /// <summary>
    /// 技能伤害
    /// </summary>
    /// <param name="hitCreature"></param>
    /// <param name="?"></param>
    /// <param name="type">技能伤害类型</param>
    public bool DoSkillDamage(Creature hitCreature, GameObject target, Vector3 rotate,Vector3 pos, Transform rotateTran=null , int skillID=0)
    {
        // Returns true only when a window was claimed and a clone was added to the target.
        if (m_currentTrans == null || target == null)
        {
            return false;
        }

        // Claiming records the defender on the shared window, so later calls for the same defender
        // and window return null.
        CAttackedInfo att = GetAttInfoAndRemove(hitCreature.m_creatureData, skillID);     //拿到原版攻击info数据
        if (att != null)//为了防止其他武器攻击到自己怎么办？
        {
            
            CAttackedInfo newAtt = att.Clone();
            // Direction from yaw in degrees: 90 gives (1, 0, 0), 0 gives (0, 0, 1).
            float hitAngle = rotate.y * Mathf.Deg2Rad;
            Vector3 hitDir = new Vector3(Mathf.Sin(hitAngle), 0, Mathf.Cos(hitAngle));
            newAtt.m_attackDir = hitDir;

            // The direction from attacker to defender is normalised and uses the live world
            // positions, unlike the attack and pull directions, which use the yaw and position
            // passed in.
            newAtt.m_dirFromAttToDefenser = (target.transform.position - m_currentTrans.position).normalized;

            // Targets already within 0.5 of the point 2 units ahead get no pull; others are pulled
            // toward that point shifted up to 1 unit at random.
            Vector3 desPos = pos + (hitDir.normalized) * 2;
            if (Vector3.Magnitude(desPos - target.transform.position) < 0.5f)
            {
                newAtt.m_adsorptionDir = Vector3.zero;
            }
            else
            {
                Vector2 randomPos = Vector2.zero + UnityEngine.Random.insideUnitCircle * 1;
                desPos.x = desPos.x + randomPos.x;
                desPos.z = desPos.z + randomPos.y;
                hitDir = desPos - target.transform.position;
                newAtt.m_adsorptionDir = hitDir;
            }
            if(rotateTran!=null)
            {
                newAtt.m_rotateTran = rotateTran;
            }
            // The clone goes to the defender's AttInfoList, which the defender side reads; the
            // shared window keeps only the defender record.
            hitCreature.AttInfoList.Add(newAtt);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Effects are matched to controllers by the damage type of the first hit window; Trap and Wind
    /// use sphere colliders and that window's param1 as damage radius, SkillItem uses box colliders
    /// including inactive ones, and every other type uses plain attack collisions.
    /// </summary>
    private void CreateFXByDamageJudgmentType(GameObject gb, CFx cfx, CSkill curSkill)
    {
        // The controller type comes from the skill's first hit window only.
        int type = curSkill.m_attckedInfoList[0].m_attInfo.m_damageScopeType;
        switch (type)
        {
            case (int)DamageJudgmentType.DJT_Trap:             //处理close子弹类型
                {
                    TrapFxController tempAttackItemCtrl = null;
                    // Only the first sphere collider gets a TrapFxCollider, but once the
                    // controller exists it is initialised and added to m_currentFX once for each
                    // sphere collider in the loop.
                    SphereCollider[] sphereColliders = gb.GetComponentsInChildren<SphereCollider>();
                    for (int j = 0; sphereColliders != null && j < sphereColliders.Length; j++)
                    {
                        if (tempAttackItemCtrl == null && HasSameNameSkillFx(curSkill.m_cfx, cfx.m_fxName))
                        {
                            tempAttackItemCtrl = TortaDorTools.GetOrAddComponent<TrapFxController>(gb);
                            TrapFxCollider trapFxCollider = TortaDorTools.GetOrAddComponent<TrapFxCollider>(sphereColliders[j].gameObject);
							if (!NullUtil.IsNull(m_currAttack))
                            {
                                trapFxCollider.Init(m_creature, cfx.m_triggerBuffIdList, cfx.m_fxName, m_currAttack.m_triggerSkillLevel, curSkill.m_attckedInfoList[0], GetCurrentClientKey());
                            }
                            else
                            {
                                trapFxCollider.Init(m_creature, cfx.m_triggerBuffIdList, cfx.m_fxName, 0, curSkill.m_attckedInfoList[0], GetCurrentClientKey());
                            }
                        }
                        if (tempAttackItemCtrl != null)
                        {
                            InitAttackItemCrtl(tempAttackItemCtrl, cfx.m_time.y - cfx.m_time.x, cfx.m_position, cfx.m_isDisappear, cfx.m_triggerBuffIdList, curSkill.m_id, cfx.m_isThroughResist, null, false, curSkill.m_attckedInfoList[0].m_attInfo.m_damageScopeParam1);
                            m_currentFX.Add(tempAttackItemCtrl);
                        }
                    }
                }
                break;
            case (int)DamageJudgmentType.DJT_SkillItem:         //处理技能实物类型的dps
                {
                    SkillItemCtrl tempSkillItemCtrl = null;
                    // Inactive colliders are included, so colliders switched off on a previous use
                    // are found and switched on.
                    BoxCollider[] bCs = gb.GetComponentsInChildren<BoxCollider>(true);
                    for (int j = 0; bCs != null && j < bCs.Length; j++)
                    {
                        if (tempSkillItemCtrl == null && HasSameNameSkillFx(curSkill.m_cfx, cfx.m_fxName))
                        {
                            //这里有两种改法，一是强制实例化而不是缓存 二是修改缓存技能碰撞体的协同机制（丢弃）
                            tempSkillItemCtrl = TortaDorTools.GetOrAddComponent<SkillItemCtrl>(gb);
                            TortaDorTools.SetActive(bCs[j].gameObject, true);
                            TortaDorTools.GetOrAddComponent<SkillCollision>(bCs[j].gameObject);
                            bCs[j].gameObject.GetComponent<SkillCollision>().Init(m_creature, cfx.m_triggerBuffIdList);
                            // In PvP skills with id from 11200 up to below 11300 get their box
                            // enlarged to 8 x 2 x 8.
                            if(m_isPVP&&(curSkill.m_id>=11200 &&(m_currentSkill.m_id<11300)))
                            {
                                bCs[j].size = new Vector3(8,2,8);
                            }
                        }
                    }
                    if (tempSkillItemCtrl != null)
                    {
                        InitAttackItemCrtl(tempSkillItemCtrl, cfx.m_time.y - cfx.m_time.x, cfx.m_position, cfx.m_isDisappear, null, curSkill.m_id, cfx.m_isThroughResist, null, false, 1);
                        m_currentFX.Add(tempSkillItemCtrl);
                    }
                    else
                    {
                        // Without a matching effect name the object still gets a controller,
                        // initialised with skill id 0 and left out of m_currentFX.
                        AttackItemCtrl control = TortaDorTools.GetOrAddComponent<AttackItemCtrl>(gb);
                        if (control != null)
                        {
                            // Without a matching skill item the effect gets a plain controller
                            // with no skill id, so it is not tied to any hit window.
                            InitAttackItemCrtl(control, cfx.m_time.y - cfx.m_time.x, 0, 0, null, 0, false, null, false, 1);
                        }
                    }
                }
                break;
            case (int)DamageJudgmentType.DJT_Wind:
                {
                    WindFxController tempAttackItemCtrl = null;
                    SphereCollider[] sphereColliders = gb.GetComponentsInChildren<SphereCollider>();
                    for (int j = 0; sphereColliders != null && j < sphereColliders.Length; j++)
                    {
                        if (tempAttackItemCtrl == null && HasSameNameSkillFx(curSkill.m_cfx, cfx.m_fxName))
                        {
                            tempAttackItemCtrl = TortaDorTools.GetOrAddComponent<WindFxController>(gb);
                            WindFxCollider trapFxCollider = TortaDorTools.GetOrAddComponent<WindFxCollider>(sphereColliders[j].gameObject);
                            if (!NullUtil.IsNull(m_currAttack))
                            {
                                trapFxCollider.Init(m_creature, cfx.m_triggerBuffIdList, cfx.m_fxName, m_currAttack.m_triggerSkillLevel, curSkill.m_attckedInfoList[0], GetCurrentClientKey());
                            }
                            else
                            {
                                trapFxCollider.Init(m_creature, cfx.m_triggerBuffIdList, cfx.m_fxName, 0, curSkill.m_attckedInfoList[0], GetCurrentClientKey());
                            }
                        }
                        if (tempAttackItemCtrl != null)
                        {
                            InitAttackItemCrtl(tempAttackItemCtrl, cfx.m_time.y - cfx.m_time.x, cfx.m_position, cfx.m_isDisappear, cfx.m_triggerBuffIdList, curSkill.m_id, cfx.m_isThroughResist, null, false, curSkill.m_attckedInfoList[0].m_attInfo.m_damageScopeParam1);
                            m_currentFX.Add(tempAttackItemCtrl);
                        }
                    }
                }
                break;
            default:
                {
                    // Every box collider gets an AttackCollision told whether the effect
                    // disappears on hit, and the controller is initialised with the skill id and
                    // the effect's buffs.
                    AttackItemCtrl control = TortaDorTools.GetOrAddComponent<AttackItemCtrl>(gb);
                    BoxCollider[] bCs = gb.GetComponentsInChildren<BoxCollider>();
                    for (int j = 0; bCs != null && j < bCs.Length; j++)
                    {
                       AttackCollision AC = TortaDorTools.GetOrAddComponent<AttackCollision>(bCs[j].gameObject);
                       AC.Init(cfx.m_isDisappear);     
                    }
                    InitAttackItemCrtl(control, cfx.m_time.y - cfx.m_time.x, cfx.m_position, cfx.m_isDisappear, cfx.m_triggerBuffIdList, curSkill.m_id,false);
                    m_currentFX.Add(control);
                }
                break;
        }
    }
	
	/// <summary>
	/// Every controller in this class is initialised through this hook, with this FightLogic passed
	/// as owner, so subclasses can change how spawned controllers are set up.
	/// </summary>
	protected virtual void InitAttackItemCrtl(AttackItemCtrl atc, float destoryTime = -1.0f, int moveType = 0, int destoryAfterHit = 0, List<int> buffIdList = null, int skillid=0, bool throughResist = false, Creature buffCreature = null, bool isChargeSkillFx = false, float damgeRadius=1)
	{
		atc.Init(this, destoryTime, moveType, destoryAfterHit, buffIdList, skillid, throughResist, buffCreature, isChargeSkillFx, damgeRadius);
	}

    //获取当前共鸣的key防止误判断伤害其他key
    protected virtual int GetCurrentClientKey()
    {
        // Key 0 is passed to trap and wind colliders unless a subclass returns its own key.
        return 0;
    }

    /// <summary>
    /// 清理技能动画和技能生成物
    /// </summary>
    public virtual void ClearAttack(bool isDeath=false)
    {
        // Dropping the skill first means UpdateSuperArmor clears the armor flags on the next frame
        // even when the queues below are kept.
        m_currentSkill = null;
        bool canClear = true;
        if (!isDeath)
        {
            // Only a non-death clear can keep the queues, and only while a skill item or trap
            // controller is live; a death clear empties them.
            for (int i = 0; i < m_currentFX.Count; i++)
            {
				if(m_currentFX[i] is SkillItemCtrl)
				{
					canClear = false;
				}
                else if (m_currentFX[i] is TrapFxController)
                {
                    canClear = false;
                }
            }
        }
        if (canClear)
        {
            m_currAttInfoList.Clear();
            m_needPlayAttackFXList.Clear();
            m_needPlaySoundList.Clear();
            m_needShakeCameraList.Clear();
            m_needMeshDisappearList.Clear();
            m_needSceneDisappearList.Clear();
            m_needPositionMoveList.Clear();
            m_needSkillWeaponAnim.Clear();
            m_needWarningList.Clear();
            m_needTriggerBuffList.Clear();
        }
        // Effects are cleared whether or not the queues were, so a kept trap or skill item is no
        // longer tracked in m_currentFX.
        ClearCurrentFX();
        if (this is PlayerController)
        {
            // Only the player restores the camera and time scale and resets charging.
            m_needCameraMove = null;
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, (int)DragDirection.EnRestore, 0f);
            m_needBulletTime = null;//清理掉技能
            UnityEngine.Time.timeScale = 1.0f;//取消杀戮控时
            PlayerController controller = this as PlayerController;
            if (controller != null)
            {
                controller.ResetChargetState();
            }

            CheckWeaponMeshRendener();
        }
		//剧情中需要使主角恢复
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            // In cutscenes only non-player creatures get their weapon and model shown again;
            // outside cutscenes every creature does.
            if (!(this is PlayerController))
            {
                HandleMeshDisappear(true, (int)ShaderController.MeshDisappearType.Weapon);
                HandleMeshDisappear(true, (int)ShaderController.MeshDisappearType.ModelWeapon);
            }
        }
        else
        {
            HandleMeshDisappear(true, (int)ShaderController.MeshDisappearType.Weapon);
            HandleMeshDisappear(true, (int)ShaderController.MeshDisappearType.ModelWeapon);
        }
    }
}
