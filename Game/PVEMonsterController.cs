/*
 * Drives a monster's fight behaviour in a server-synchronised PVE mode, replays a networked
 * player's inputs as attacks, and holds a small door/time record. Each frame, the monster first
 * clears a skill whose animation has stopped. If behaviour is allowed, it then plays one queued
 * server skill, keeps attacking while a current skill is set, and runs a small state machine that
 * switches between idling near its target and walking toward it. Server skill and move messages
 * switch that machine to ControllBySvr and set the target and facing directly. The player
 * controller turns each network input into either an event or a CCombo under the key "X", which
 * its UpdateAttack plays on the next Update.
 */
using System;
using System.Collections.Generic;
using tortador;
using UnityEngine;

/// <summary>
/// Skills here come only from m_skillDic, which Init fills from the monster data's attack list plus
/// one extra hit skill, and they are picked by server messages rather than chosen locally.
/// </summary>
public class PVEMonsterController : FightLogic
{
    /// <summary>
    /// Fraction of the follow distance at which following stops. With a follow distance of 5,
    /// HandleFollowTarget returns to Idle at a gap of 4 or less, while HandleInputIdle only starts
    /// following above 5, so the state does not flicker at a single threshold.
    /// </summary>
    protected const float SAFE_DISTANCE = 0.8f;

    protected MonsterData m_monsterData;
    protected Creature m_targetCreature;
    /// <summary>
    /// True while the object sits on the SkillIngoreBlock layer, so that the push-out in
    /// HandleIngoreBlock runs once, on the switch back, and not on every restore.
    /// </summary>
    private bool m_isIngoreBlock;
    /// <summary>
    /// Layer captured in Init and written back whenever ignore-block ends.
    /// </summary>
    private int m_layer;
    /// <summary>
    /// Index from the last server skill message, sent back in the PVEBossSkillEnd event when the
    /// animation stops.
    /// </summary>
    public int m_skillTag;

    /// <summary>
    /// Defaults to None, under which UpdateInputState makes no movement decision until
    /// ChangeInputState is called.
    /// </summary>
    private InputAIState m_inputState;

    public enum InputAIState
    {
        None,
        Idle,
        ControllBySvr,
        ControllBySelf
    }

    /// <summary>
    /// Keyed by skill id. Dictionary.Add throws on a repeated key, so two attack entries with the
    /// same id, or an attack sharing the hit skill's id, make Init throw.
    /// </summary>
    protected Dictionary<int, CSkill> m_skillDic = new Dictionary<int, CSkill>();
    /// <summary>
    /// UpdateSyncSkill takes entries from the front, one per frame and only while no skill is
    /// playing, so queued skills run strictly one after another.
    /// </summary>
    public List<SCPVESkill> m_syncUseSkillList = new List<SCPVESkill>();

    // Use this for initialization
    private void Start()
    {
        base.Start();

        // Init reads m_creature and the object's current layer, so it runs after the base setup.
        Init();
    }

    protected void Init()
    {
        // An explicit cast, so creature data that is not MonsterData raises InvalidCastException
        // here.
        m_monsterData = (MonsterData)m_creature.m_creatureData;
        // Clearing first lets Init run again without duplicate-key errors from the earlier fill.
        m_skillDic.Clear();
        for (int i = 0; i < m_monsterData.m_attackList.Count; i++)
        {
            MonsterData.AISkill attackInfo = m_monsterData.m_attackList[i];
            m_skillDic.Add(attackInfo.m_skill.m_id, attackInfo.m_skill);
        }
        int hitSkillID = (int) ConstantsData.GetValue(810027);
        m_skillDic.Add(hitSkillID, new CSkill(hitSkillID, 0));

        m_targetCreature = null;

        // Captured before the SetEnemyIngoreBlock(false) call below, so that restore writes back
        // the layer the object already has.
        m_layer = gameObject.layer;
        SetEnemyIngoreBlock(false);
        // With the flag false, a later restore does not run the push-out until a skill has
        // actually switched ignore-block on.
        m_isIngoreBlock = false;
        m_skillTag = 0;
    }

    /// <summary>
    /// Returns false for uncontrollable, invincible or QTE monsters and in the listed level states.
    /// Only the level states also force the creature to Idle.
    /// </summary>
    private bool CanBehaviour()
    {
        if (m_creature.DontControlState())
        {
            return false;
        }
        if (m_creature.GetInvincilbe())
        {
            return false;
        }
        // These level states force Idle and block behaviour.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            return false;
        }
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_QTE)
        {
            return false;
        }
        return true;
    }

    protected void Update()
    {
        base.Update();
        // This runs before the behaviour check, so a finished animation is still cleared while the
        // monster is blocked.
        UpdateResetAttack();
        if (CanBehaviour())
        {
            // Dequeuing before UpdateAttack lets a newly synced skill start playing in the same
            // frame.
            UpdateSyncSkill();
            UpdateAttack();
            
            UpdateInputState();
        }
    }

    private void UpdateSyncSkill()
    {
        // Example: with three queued messages, the second is taken only after UpdateResetAttack
        // has cleared the first skill.
        if (m_syncUseSkillList.Count > 0 && m_currentSkill == null)
        {
            SCPVESkill skillInfo = m_syncUseSkillList[0];
            m_syncUseSkillList.RemoveAt(0);
            SyncSkill(skillInfo);
        }
    }

    public void AddSyncSkill(SCPVESkill skillInfo)
    {
    }
    public void SyncSkill(SCPVESkill skillInfo)
    {
        // Once under server control, UpdateInputState does nothing until something switches the
        // state back.
        ChangeInputState(InputAIState.ControllBySvr);
        Creature targetCreature = RealTimePVPSys.Instance.m_data.GetCreatureByRid(skillInfo.target);

        CRTMonster monster = this.m_creature as CRTMonster;
        //怪物使用技能
        if (targetCreature != null)
        {
            SetCurTarget(targetCreature);
            // An id of 0 only forces Idle and leaves any previous skill in place. An id missing
            // from m_skillDic clears the skill, so nothing is played.
            setCurrentSkill(skillInfo.sid);
            m_skillTag = skillInfo.sindex;

            // The rotation is stored rather than applied; CanGoToNext slerps the transform toward
            // it every frame.
            m_creature.m_quaternion = RealTimePVPSys.Instance.m_move.GetAttackRotation(m_currentTrans, m_targetCreature.gameObject);
            if (m_currentSkill != null && m_currentSkill.m_skillDistance < Vector3.Magnitude(m_currentTrans.position - m_targetCreature.transform.position))
            {
                return;
            }
        }
        else
        {
            ResetTarget();
            //没有目标 通过自己的朝向来处理
            SetQuaterniton(m_currentTrans.position,
                new Vector3(skillInfo.curPosition.x, m_currentTrans.position.y, skillInfo.curPosition.z));
            monster.SyncPos(skillInfo.curPosition, false);
        }
    }

    public void SyncMove(SCPVEMove moveInfo)
    {
        // Server moves also override the self-driven follow logic.
        ChangeInputState(InputAIState.ControllBySvr);
        Creature targetCreature = RealTimePVPSys.Instance.m_data.GetCreatureByRid(moveInfo.target);
        if (targetCreature != null)
        {
            SetCurTarget(targetCreature);
        }
        else
        {
            ResetTarget();
        }
        CRTMonster monster = this.m_creature as CRTMonster;
        CPVESys.Instance.PVEDebug("服务端同步位置", moveInfo.mid, moveInfo.nextPosition.x, m_currentTrans.position.y, moveInfo.nextPosition.z);
        // As in SyncSkill, the y value is replaced by the monster's own height so the facing has
        // no tilt.
        SetQuaterniton(m_currentTrans.position,
                new Vector3(moveInfo.nextPosition.x, m_currentTrans.position.y, moveInfo.nextPosition.z));
        monster.SyncPos(moveInfo.curPosition, moveInfo.nextPosition, false);
    }

    private void SetCurTarget(Creature creature)
    {
        m_targetCreature = creature;
    }

    private void ResetTarget()
    {
        m_targetCreature = null;
    }

    public Creature GetTarget()
    {
        return m_targetCreature;
    }

    private void UpdateResetAttack()
    {
        // Dead or paused monsters keep their skill state untouched.
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Death ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            return;
        }
        // In collapse, strop or kneel states the running skill is neither cleared nor does its
        // layer get restored.
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Collapse ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop || 
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Kneel)
        {
            return;
        }
        if (m_animMgr != null)
        {
            // When the animation manager reports a stop, the monster returns to Idle, drops its
            // skill and stops every coroutine on this component. It then raises the end event with
            // its id, skill tag and position.
            if (m_animMgr.IsStop())
            {
                m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                m_currentSkill = null;
                StopAllCoroutines();

                EventSys.Instance.AddEventNow(EEventType.PVEBossSkillEnd, new PVEBossSkillMoveInfo(m_creature.m_rid, m_skillTag, m_currentTrans.position), null);
            }

            if (m_animMgr.m_animator != null)
            {
                AnimatorStateInfo stateInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
                // A non-looping clip past 90% of its normalized time restores the normal layer
                // shortly before it ends. For example, 0.95 means 95% of the first play.
                if (!stateInfo.loop && stateInfo.normalizedTime > 0.9f)
                {
                    SetEnemyIngoreBlock(false);
                }
            }
        }
    }

    protected void UpdateAttack()
    {
        // CanGoToNext also turns the monster toward its target, so facing keeps updating even when
        // the attack is blocked.
        if (!CanGoToNext())
        {
            return;
        }
        if (m_currentSkill != null)
        {
            PlayAttack();
        }
    }

    protected virtual bool CanGoToNext()
    {
        bool canGo = true;
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
        {
            canGo = false;
        }
        // The monster stays inactive until the game clock reaches its stand-up time.
        if (GameRoot.m_gameTime < m_creature.m_standUpBehaviourTime)
        {
            canGo = false;
        }

        if (canGo == false)
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }
        if (m_targetCreature != null)
        {
            SetQuaterniton(m_currentTrans.position, m_targetCreature.transform.position);
            // With t = deltaTime × 25, a 60 fps frame gives t ≈ 0.42, closing about 42% of the
            // remaining angle. Below 25 fps, t exceeds 1, which Slerp clamps, so the rotation
            // snaps.
            m_currentTrans.rotation = Quaternion.Slerp(m_currentTrans.rotation, m_creature.m_quaternion, Time.deltaTime * 25);
        }
        return canGo;
    }

    private void setCurrentSkill(int skillIndex)
    {
        // Zero means no skill: the state becomes Idle and m_currentSkill is left as it was.
        if(skillIndex == 0)
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            return;
        }

        if (m_skillDic.ContainsKey(skillIndex))
        {
            m_currentSkill = m_skillDic[skillIndex];
        }
        else
        {
            // Clearing on an unknown id makes UpdateAttack skip playing until another skill is
            // set.
            m_currentSkill = null;
            
            return;
        }
        
    }

    /// <summary>
    /// Called by UpdateAttack on every frame a current skill exists, until UpdateResetAttack clears
    /// it on animation stop.
    /// </summary>
    protected override void PlayAttack()
    {
        if (m_targetCreature != null)
        {
            // Sets the rotation directly, overriding the gradual slerp done in CanGoToNext.
            m_currentTrans.rotation = RealTimePVPSys.Instance.m_move.GetAttackRotation(m_currentTrans, m_targetCreature.gameObject);
        }
        // This only switches ignore-block on. Switching it off happens in UpdateResetAttack near
        // the end of the clip.
        if (m_currentSkill != null && m_currentSkill.m_ingoreBlock)
        {
            SetEnemyIngoreBlock(m_currentSkill.m_ingoreBlock);
        }
        if (m_currentSkill != null)
        {
            m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);     
        }
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
        base.PlayAttack();
    }

    /// <summary>
    /// True moves the object to the SkillIngoreBlock layer. False restores the saved layer and runs
    /// the push-out only if ignore-block had been on.
    /// </summary>
    protected void SetEnemyIngoreBlock(bool isIngoreBlock)
    {
        if (isIngoreBlock)
        {
            m_isIngoreBlock = isIngoreBlock;
            m_currentTrans.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
        }
        else
        {
            m_currentTrans.gameObject.layer = m_layer;
            if (m_isIngoreBlock)
            {
                m_isIngoreBlock = isIngoreBlock;
                HandleIngoreBlock();
            }
        }
    }
    /// <summary>
    /// Separates the monster from players after ignore-block ends. If any collider within 1 unit is
    /// tagged ColliderBox, nothing moves. Otherwise, each Player-layer collider with a
    /// CharacterController inside the monster's radius pushes the monster away by the overlap of
    /// the two radii.
    /// </summary>
    private void HandleIngoreBlock()
    {
        CharacterController characterController = m_currentTrans.GetComponent<CharacterController>();
        if (characterController != null)
        {
            float radius = characterController.radius;
            // This first probe uses a fixed 1-unit radius, independent of the controller radius.
            Collider[] slimes = Physics.OverlapSphere(m_currentTrans.position, 1.0f);

            foreach (Collider c in slimes)
            {
                if (c.gameObject.tag == "ColliderBox")
                {
                    return;
                }
            }


            // The second probe uses the monster's unscaled controller radius.
            Collider[] colliders = Physics.OverlapSphere(m_currentTrans.position, radius);
            for (int i = 0; i < colliders.Length; i++)
            {
                if (colliders[i].gameObject.layer == LayerMask.NameToLayer("Player"))
                {
                    CharacterController characterController1 = colliders[i].GetComponent<CharacterController>();
                    if (characterController1 != null)
                    {
                        float radius1 = colliders[i].GetComponent<CharacterController>().radius;
                        float dis = TortaDorTools.Get2DDistance(m_currentTrans.position, colliders[i].transform.position, TortaDorTools.AxleType.y);
                        if (dis < (radius + radius1))
                        {
                            Vector3 dir = m_currentTrans.position - colliders[i].transform.position;
                            // dir is normalised, so the push equals the overlap; e.g. with radii
                            // 0.5 and 0.5 at 0.6 apart the overlap and the push are 0.4 units.
                            m_currentTrans.position = m_currentTrans.position + dir.normalized * (radius + radius1 - dis);
                        }
                    }
                }
            }
        }
    }

    public void ChangeInputState(InputAIState state)
    {
        // A plain setter; transitions are decided by the handlers UpdateInputState calls.
        m_inputState = state;
    }

    private void UpdateInputState()
    {
        // None has no case and, like ControllBySvr, makes no decision here.
        switch (m_inputState)
        {
            case InputAIState.Idle:
                HandleInputIdle();
                break;
            case InputAIState.ControllBySelf:
                HandleFollowTarget();
                break;
            case InputAIState.ControllBySvr:
                break;
        }
    }

    private void HandleInputIdle()
    {
        if (m_targetCreature != null)
        {
            float distance = GetDistance(m_targetCreature.transform.position, m_currentTrans.position);

            // Following starts only beyond the full follow distance; otherwise, or with no target,
            // the monster idles.
            if (distance > ConstantsData.GetValue(EnumConstants.EC_CardCreatureFollowDis))
            {
                ChangeInputState(InputAIState.ControllBySelf);
            }
            else
            {
                m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            }
        }
        else
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }
    }

    /// <summary>
    /// This only sets facing, the Move state and speed. It does not move the transform itself.
    /// </summary>
    private void HandleFollowTarget()
    {
        if (m_targetCreature != null)
        {
            // The distance is horizontal and reduced by the monster's own radius (see
            // GetDistance).
            float distance = GetDistance(m_targetCreature.transform.position, m_currentTrans.position);
            if (distance <= ConstantsData.GetValue(EnumConstants.EC_CardCreatureFollowDis) * SAFE_DISTANCE)
            {
                ChangeInputState(InputAIState.Idle);
            }
            else
            {
                SetQuaterniton(m_currentTrans.position, m_targetCreature.transform.position);
                m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                // The speed is taken from the total move-speed value of the monster data on each
                // frame it follows.
                m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
            }
        }
        else
        {
            ChangeInputState(InputAIState.Idle);
        }
    }

    public void PlayWakeUpSkill()
    {
        //播放苏醒动作
        m_currentSkill = new CSkill(101, 0);
        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
    }

    /// <summary>
    /// Returns the horizontal distance minus a radius. An offset of 0 means the monster's
    /// controller radius scaled by its z scale. Example: points (0,5,0) and (3,0,4) are 5 apart
    /// when flattened; with radius 0.5 and z scale 2, the result is 5 − 1 = 4. Points inside the
    /// radius give negative values.
    /// </summary>
    protected float GetDistance(Vector3 pos1, Vector3 pos2, float offset = 0)
    {
        float distance = 0.0f;
        // Vector3 is a struct, so zeroing y changes only these copies, not the caller's vectors.
        pos1.y = 0;
        pos2.y = 0;

        float radius = offset;
        if (radius == 0)
        {   
            CharacterController characterController = m_currentTrans.GetComponent<CharacterController>();
            if (characterController != null)
            {
                radius = characterController.radius * m_currentTrans.localScale.z;
            }
            else
            {
                radius = 0;
            }
        }

        distance = (pos2 - pos1).magnitude - radius;

        return distance;
    }
}


/// <summary>
/// Plain data holder pairing a door with a time value and an update flag; it has no behaviour of
/// its own.
/// </summary>
public class DoorUpdateStuct
{
    public CDoor door;
    public float time;
    public bool m_needUpdate;

    public DoorUpdateStuct()
    {

    }
}

/// <summary>
/// Replays another player's attacks from network input in real-time PVP or PVE, using the base
/// combo machinery.
/// </summary>
public class RTPVPPlayerController : PlayerControllerBase
{
    private const string M_WEAPON_PREFAB_PATH = "Prefab/Weapon/";

    private Transform m_weaponNodeTrans = null;
    private float timeTotal;
    private GameState m_gameState = null;

    private bool m_isCameraStopMove = false;
    private float m_speed;
    private GameObject m_weapon = null;
    private List<DoorUpdateStuct> m_doorList = new List<DoorUpdateStuct>();
    private int m_callCardIndex = 0;
    private int m_currentClientKey = 0;
    // Use this for initialization
    protected void Start()
    {
        base.Start();
        this.m_speed = 6.525f;
    }

    public void SyncState(int state, float speed, float speedBonus, int direction, Vector3 pos)
    {
        // The as-cast yields null for other creature types, and the call then throws
        // NullReferenceException.
        CRTPVPPlayer creature = this.m_creature as CRTPVPPlayer;
        creature.SyncState((Creature.CreatureGameState)state, speed, speedBonus, direction, pos);
    }

    public void SyncState(int dir,Vector3 pos)
    {
        CRTPVPPlayer creature = this.m_creature as CRTPVPPlayer;
        creature.SyncInputPos(dir, pos);
    }

    public void SyncInput(int input, PvpSkillInfo skillinfo, Possition pos)
    {
        // Network inputs take the same path as local calls to HandleInput, using the skill's id,
        // step and key.
        HandleInput(input, skillinfo.id,skillinfo.step,skillinfo.key);
    }

    public void HandleInput(int input, int skillID, int step, int key)
    {
        // Stored before branching, so combos built later in GetCurrentAttack carry this client
        // key.
        m_currentClientKey = key;

        if (input != 0)
        {
            // A non-zero input is treated as a message, not an attack. A charge message also
            // applies charge damage at factor 1 when the current skill is a charge skill.
            HandleEvent((SkillMessageType) input);
            if (input == (int)SkillMessageType.INPUT_CHARGE)
            {
                if (m_currentSkill != null && m_currentSkill.m_chargeSkillType)
                {
                    HandleChargeSkillDamage(1f, m_creature.m_rid);
                }
            }
            return;
        }

        CRTPVPPlayer creature = this.m_creature as CRTPVPPlayer;
        // The level comes from the skill tree entry under key "X" for the current weapon set,
        // falling back to 0 when none exists.
        PSkillSys.PSkill cuseSkill = PSkillSys.Instance.GetSkillByWeaponAndKey(m_creature.m_creatureData.m_skill_tree_list, creature.m_weapon.m_tableData.set, "X");

        m_currAttack = new CCombo(skillID, step, cuseSkill == null ? 0 : cuseSkill.m_level);
        m_currAttack.SetClientKey(key);
        // Setting "X" makes the next UpdateAttack play this combo at once.
        m_pressAttackKey = "X";
    }
    public void Update()
    {
        // Dead players skip everything, including the base update.
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            return;
        }
        UpdateAttack();
        UpdateAttackEffect();
        UpdateChangeWeaponState();
        base.Update();
    }

    protected void LateUpdate()
    {
    }

    /// <summary>
    /// The "X" path plays a network combo immediately, without checking the hard-time window. Other
    /// keys wait until the animation is outside that window, then start the first attack or chain
    /// to the next. An empty key lets CheckResetAttack run.
    /// </summary>
    private void UpdateAttack()
    {
        bool isInTime = true;
        if (m_currAttack == null)
        {
            isInTime = false;
        }
        else if (m_currAttack != null && m_currAttack.m_skill != null)
        {
            isInTime = IsInTime(m_animMgr.m_playAnimTime, m_currAttack.m_skill.m_hardTime.x, m_currAttack.m_skill.m_hardTime.y);
        }

        if (m_pressAttackKey != "")
        {
            if (m_pressAttackKey.Equals("X"))
            {
                if (m_currAttack != null)
                {
                    m_currentSkill = m_currAttack.m_skill;
                    PlayAttack();
                    // Cleared so the same network combo is played only once.
                    m_currAttack = null;
                    return;
                }
            }
            else
            {
                if (!isInTime)
                {
                    // Chaining needs a next attack whose trigger key matches the pressed key;
                    // anything else restarts the combo.
                    if (m_currAttack == null || m_currAttack.m_nextAttack == null || m_pressAttackKey != m_currAttack.m_triggerKey)
                    {
                        GotoFirstAttack();
                    }
                    else
                    {
                        GotoNextAttack();
                    }
                    return;
                }
            }
        }
        else
        {
            CheckResetAttack();
        }
    }

    override protected CCombo GetCurrentAttack(string pressKey)
    {
        // Item, card and assist inputs look up combos under weapon slot 0; all other inputs use
        // the current weapon index.
        int ws = 0;
        if (pressKey == ((int)PlayerInputType.IPT_Item).ToString()
            || pressKey == ((int)PlayerInputType.IPT_Card).ToString()
            || pressKey == ((int)PlayerInputType.IPT_Assist).ToString())
        {
            ws = 0;
        }
        else
        {
            ws = m_currentWeaPonIndex;
        }

        if (pressKey == ((int)PlayerInputType.IPT_RELEASE_CHARGE).ToString())
        {
            // Charge release is looked up in the global weapon list, with distance 0 and the
            // "self" argument.
            return CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, ws, ((int)PlayerInputType.IPT_RELEASE_CHARGE).ToString(), 0, "self");
        }
        CCombo combo = CComboMgr.GetComboByWeaponAndKey(m_creature.m_creatureData.m_skill_tree_list, ws, pressKey, CAutoFocusTarget.m_monsterTarget.GetAttackDistance(m_currentTrans), m_creature.m_creatureData.m_name);
        if (combo != null)
        {
            // Stamps the combo with the most recent network key.
            combo.SetClientKey(m_currentClientKey);
        }
        return combo;
    }

    protected override void PlayAttack()
    {
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Victory)
        {
            return;
        }

        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
        HandleAutoFocusTarget();

        // Set from the skill on every attack, so a skill without ignore-block turns it off again.
        SetPlayerIngoreBlock(m_currentSkill.m_ingoreBlock);
        
        if (m_currentSkill.m_chargeSkillType)
        {
            m_isSkillInterrupt = false;
        }
        // When both condition values are positive and the input is not a dodge, the player turns
        // to face the local player's transform.
        if (!m_pressAttackKey.Equals(((int)PlayerInputType.IPT_Dodge).ToString()) && m_currAttack.m_conditonValue.x > 0 && m_currAttack.m_conditonValue.y > 0)
        {
            transform.LookAt(CPlayer.GetSelfTransform());
        }

        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
        if (m_pressAttackKey == ((int)PlayerInputType.IPT_Normal).ToString()
            || m_pressAttackKey == ((int)PlayerInputType.IPT_Skill1).ToString()
            || m_pressAttackKey == ((int)PlayerInputType.IPT_Skill2).ToString()
            || m_pressAttackKey == ((int)PlayerInputType.IPT_PhysicSkill).ToString()
            || m_pressAttackKey == ((int)PlayerInputType.IPT_Assist).ToString()
            || m_pressAttackKey == ((int)PlayerInputType.IPT_Card).ToString()
            || m_pressAttackKey == ((int)PlayerInputType.IPT_Item).ToString()
            || m_pressAttackKey == ((int)PlayerInputType.IPT_Dodge).ToString())
        {
            HandleSpecialSkill();
            if (m_currAttack.m_skill.m_chargeSkillType)
            {
                // AddRange accumulates buff ids across charge skills rather than replacing them.
                m_chargeSkillBuffId.AddRange(m_currAttack.m_skill.m_buffID);
                if (m_isChargeSkillRelease == false)
                {
                    isChargetSkill = true;
                    m_eventSystem.AddEventNow(EEventType.ChargeSkillStart, m_currAttack.m_skill.m_chargetSkillTime, m_creature);
                }
                m_chargekey = m_currAttack.m_triggerKey;
            }

            if (m_currAttack.m_nextAttack == null)
            {
                // The pressed key is cleared at the end of a chain, so UpdateAttack stops
                // chaining.
                m_pressAttackKey = "";
            }
            // A skill with non-zero duration is registered as repeated info, using the release
            // percentage only after a charge release. It returns before AddAttackInfoList.
            if (m_currAttack.m_skill.m_duration != 0)
            {
                if (m_isChargeSkillRelease)
                {
                    AddRepeatedInfoList(m_currAttack, m_currentSkill.m_animLength, m_chargeskillPrecent);
                    return;
                }
                AddRepeatedInfoList(m_currAttack, m_currentSkill.m_animLength,0);
                return;
            }
        }
        else if (m_pressAttackKey == ((int)PlayerInputType.IPT_Dizz).ToString())
        {
            // The Dizz input moves the creature to the Resurrect state instead of fighting.
            this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Resurrect;
            m_pressAttackKey = "";
            CheckWeaponMeshRendener();
        }
        else
        {
            m_pressAttackKey = "";
        }  
		AddAttackInfoList(m_chargeskillPrecent);
    }

    private void HandleSpecialSkill()
    {
        // Only root combos react. The keys are compared as strings: "4" calls CallCard and "10"
        // raises both weapon-change flags.
        if (m_currAttack.m_isRoot)
        {
            switch (m_pressAttackKey)
            {
                case "4":
                    this.CallCard();
                    break;
                case "10":
                    this.m_isChangeWeaponStart = true;
                    this.m_isChangeWeapon = true;
                    break;
                default:
                    break;
            }
        }
    }
    private void CallCard()
    {
    }

    /// <summary>
    /// 选择可用的Target
    /// </summary>
    /// <returns></returns>
    override protected List<GameObject> ChooseTargetList()
    {
        // In RTPVE mode the monster target list is used. Otherwise the targets are the enemies of
        // the player's group, or null when the player is not found.
        if (RealTimePVPSys.Instance.CheckIsRTPVE())
        {
            return CAutoFocusTarget.m_monsterTarget.GetTargetList();
        }

        CRTPVPPlayerData rtpvpPlayer = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_creature.m_rid);
        if (rtpvpPlayer != null)
        {
            return RealTimePVPSys.Instance.m_data.GetEnemyGBLsByGroup(rtpvpPlayer.m_group, false);
        }
        return null;
    }

    override protected void HandleChargeSkillRelease()
    {
        base.HandleChargeSkillRelease();
        EventSys.Instance.AddEventNow(EEventType.ShakeCamera, -0.5f, 0.41f);
    }

    protected override CAutoFocusTarget GetAotoFocesTarget()
    {
        CRTPVPPlayerData player = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_creature.m_rid);
        if (player != null)
        {
            // A player in this client's group aims at monsters. Any other group uses the target
            // that includes friends and self, and a missing player falls back to monsters.
            if (player.m_group == RealTimePVPSys.Instance.m_data.m_selfGroup)
            {
                return CAutoFocusTarget.m_monsterTarget;
            }
            return CAutoFocusTarget.m_friendIncludeSelfTarget;
        }
        return CAutoFocusTarget.m_monsterTarget;
    }

    protected override int GetCurrentClientKey()
    {
        // The active combo's network key takes precedence over the base value.
        if (m_currAttack != null)
        {
            return m_currAttack.m_clientKey;
        }
        return base.GetCurrentClientKey();
    }
}
