/*
 * Drives one monster in the real-time PVE fight. Init resets combat state, starts a timed
 * invincibility window and applies any birth buffs. Server sync calls (SyncPos) set a destination,
 * and CorrectDeltaPos steers toward it until the monster arrives or overshoots, then hands control
 * back to the monster's own AI. Handlers subscribed to global events in Start let the PVE system
 * toggle guard and boss effects, force deaths and move bosses to their kneel point. Per frame,
 * Update advances the kneel animation and kills the guard once the boss stage ends with no guards
 * alive.
 */
using System.Collections.Generic;
using UnityEngine;

//对战中的怪物
public class CRTMonster : CRTCreatureBase
{
    //怪的基础数据
    public MonsterData m_monsterData;

    //存储gameState用于检测战斗模式
    private GameState m_gamestate;

    //状态机
    private CBaseGameType.state m_state;

    //当前关卡数
    private int m_pass;
    /// <summary>
    /// Stored by Init together with m_pass.
    /// </summary>
    private int m_batch;

    //无敌状态的倒计时
    private float m_invincibleLeftTime;

    /// <summary>
    /// Target position for SetKneelPos. It is only applied when a PVEBossSetKneelPos event reaches
    /// a living boss.
    /// </summary>
    public Vector3 m_kneelPos = Vector3.zero; //跪拜坐标

    /// <summary>
    /// Event handlers are registered here, so they act on every monster instance, not on the one
    /// that raised the event. Each handler filters for itself by guard or boss ID.
    /// </summary>
    protected void Start()
    {
        base.Start();
        EventSys.Instance.AddHander(EEventType.PVEAddGuardFX, (EEventType eventId, object p1, object p2) =>
        {
            AddLineFX((bool)p1, (string)p2);
        });
        EventSys.Instance.AddHander(EEventType.PVEAddBossFX, (EEventType eventId, object p1, object p2) =>
        {
            AddBossTransferFX((bool)p1, (string)p2);
        });
        EventSys.Instance.AddHander(EEventType.PVEBattleResult, (EEventType eventId, object p1, object p2) =>
        {
            float bossReward = (float)p1;
            // The payload is unboxed straight to float, so the sender must box a float; a boxed
            // int would throw. A value of exactly 1 kills every monster still alive without the
            // guard bookkeeping that HandleDeath does.
            if ((bossReward == 1) && (CreatureState != CreatureGameState.CGS_Death))
            {
                HandleAutoDeath();
            }
        });
        EventSys.Instance.AddHander(EEventType.PVEBossSetKneelPos, (EEventType eventId, object p1, object p2) =>
        {
            //更新boss位置
            if (this.CreatureState != CreatureGameState.CGS_Death && CPVESys.Instance.m_dataManager.GetCurBossIDList().Contains(m_monsterData.m_ID))
            {
                this.SetKneelPos();
            }
        });
    }

    //初始化怪(UI显示层怪物对象)
    public void Init(int rid, MonsterData monsterData, int fightPower = 0, int hurtWeaponSet = 0, int pass = 0, 
		int batch = 0, bool callEnemy = false, float durationTime = 0.0f, int callEnemyType = -1)
    {
        // Init can run again on the same component, so every combat field is reset here rather
        // than in Start.
        m_rid = rid;
        m_fight = fightPower;
        m_creatureData = monsterData;
        m_monsterData = monsterData;
        m_hurtedDoubleWeaponSet = hurtWeaponSet;           //第几套武器受击伤害翻倍

		// Registers the monster for auto-targeting. DeathProcess removes it again.
		CAutoFocusTarget.m_monsterTarget.Add(this.gameObject);    //加入自动锁定的对象
        this.CreatureState = CreatureGameState.CGS_InScene; //待机状态
        if (m_animMgr != null)            //播放待机动画
        {
            m_animMgr.PlayIdle();
        }

        if (m_fightLogic != null)
        {
            m_fightLogic.Init();
            m_fightLogic.gameObject.layer = LayerMask.NameToLayer("Enemy");
        }

        if (null == m_currentTrans)
        {
            m_currentTrans = transform;
        }

        TurnOffHighLight();

        ClearAttackedInfo();
        
        // Spawn protection: m_invincibleLeftTime starts at the configured constant, and
        // CheckInvincible counts it down by frame time.
        m_isInvincible = true;          //怪无敌启动
        m_invincibleLeftTime = ConstantsData.GetValue(EnumConstants.EC_MonsterinvincibleTime); //无敌倒计时设置

        m_isQTEState = false;
        m_bornTime = GameRoot.m_gameTime;
        m_lastCheckTime = 0;
        m_speedBonus = 1.0f;
        m_bloodReturnCoef = 1.0f;        //血量恢复系数
        m_bloodReduceCoef = 1.0f;        //衰减系数
        // The game state is cast with 'as' and then used directly. If GetState does not return a
        // GameState, the next line throws a NullReferenceException.
        this.m_gamestate = (GameRoot.Instance.GetState(EGameStateType.GameState)) as GameState;
        this.m_state = this.m_gamestate.getCurrentState();
        this.m_pass = pass;
        this.m_batch = batch;
        m_isCallEnemyInvincible = false;

        //如果初始化了生怪物时加BUFF
        List<int> birthBuffIds = monsterData.m_birthBuffId;
        // Clearing the list after the buffs are added means a later Init with the same MonsterData
        // object adds no birth buffs again.
        if (null != birthBuffIds)
        {
            CBuffSys.Instance.AddBuffToBuffSys(birthBuffIds, this, BuffCauseType.None);
            birthBuffIds.Clear();
        }

		// Only the total move speed is used. SyncPos later passes it into SyncData.
		m_speed = m_monsterData.m_moveSpeed.m_totalValue;
    }


    /// <summary>
    /// Each call made while invincible takes the oldest queued hit off m_attackedInfoList and
    /// stores it as m_currAttackedInfo. It also subtracts the frame's deltaTime and ends
    /// invincibility once the timer reaches zero or below. The return value is the state after this
    /// tick.
    /// </summary>
    private bool CheckInvincible()
    {
        if (m_isInvincible)
        {
            //所有处理怪物的伤害缓存
            if (m_attackedInfoList.Count > 0)
            {
                m_currAttackedInfo = m_attackedInfoList[0];
                m_attackedInfoList.Remove(m_attackedInfoList[0]);
            }

            m_invincibleLeftTime -= Time.deltaTime;
            if (m_invincibleLeftTime <= 0)
            {
                m_isInvincible = false;
            }
        }

        return m_isInvincible;
    }

    protected override void UpdateHurt()
    {
        // Monsters whose quality is at or below BOSS_MIN_QUALITY also post an HP refresh for the
        // UI before the base hurt handling runs.
        if (m_monsterData.m_quality <= Constants.BOSS_MIN_QUALITY)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this, null);
        }
        base.UpdateHurt();
    }

    private void CheckGuardNeedDeath()
    {
        // All five conditions must hold for the kill. This monster must be the current guard, the
        // mode must be real-time PVE, no guards may be left alive, this monster must not already
        // be dead, and the PVE stage must be BossEnd. The death check makes repeated per-frame
        // calls harmless once the monster is dead.
        if (CPVESys.Instance.m_dataManager.GetCurGuardResID() == m_monsterData.m_ID && RealTimePVPSys.Instance.CheckIsRTPVE() &&
             CPVESys.Instance.m_dataManager.m_aliveGuardNum <= 0 && CreatureState != CreatureGameState.CGS_Death &&
                CPVESys.Instance.GetPVEGameType() == PVEGameStateType.BossEnd)
        {
            DeathProcess();
        }
    }

    protected void Update()
    {
        UpdateKneel();

        CheckGuardNeedDeath();

        base.Update();
    }

    //sync
    public void SyncPos(tortador.Possition curposInfo, tortador.Possition targetPosInfo, bool needSetNow = false)
    {
        // Height is only taken from the server when it differs from the local height by more than
        // 2. Example: a local y of 0.5 and a server y of 3.0 differ by 2.5, so the monster snaps
        // to 3.0. A server y of 1.5 differs by only 1, so the local 0.5 is kept and ground height
        // stays smooth.
        float oldHeight = m_currentTrans.position.y;

        if (Mathf.Abs(oldHeight - curposInfo.y) > 2.0f)
        {
            CPVESys.Instance.PVEDebug("SyncPos", oldHeight, curposInfo.y);
            oldHeight = curposInfo.y;
            m_currentTrans.position = new Vector3(m_currentTrans.position.x, oldHeight, m_currentTrans.position.z);
        }

        // needSetNow teleports the monster to the current position and applies the stored facing.
        // Otherwise the monster walks toward the target position at its own speed.
        if (needSetNow)
        {
            m_currentTrans.position = new Vector3(curposInfo.x, oldHeight, curposInfo.z);
            m_currentTrans.rotation = this.m_quaternion;
            return;
        }

        SyncData sd = new SyncData(this.m_speed, 0.0f, new Vector3(targetPosInfo.x, oldHeight, targetPosInfo.z));
        SetMovePara(sd);
    }

    //sync
    public void SyncPos(tortador.Possition targetPosInfo, bool needSetNow = false)
    {
        if (needSetNow)
        {
            m_currentTrans.position = new Vector3(targetPosInfo.x, m_currentTrans.position.y, targetPosInfo.z);
            m_currentTrans.rotation = this.m_quaternion;
            return;
        }

        SyncData sd = new SyncData(this.m_speed, 0, new Vector3(targetPosInfo.x, m_currentTrans.position.y, targetPosInfo.z));
        SetMovePara(sd);
    }

    private void SetMovePara(SyncData sd)
    {
        m_syncData = sd;

        // A squared distance of 0.1 is about 0.316 units. A target closer than that puts the
        // monster in Idle instead of Move. Any pending delayed switch to idle is cancelled because
        // a fresh target has arrived.
        Vector3 dis = sd.m_position - m_currentTrans.position;
        m_desPos = sd.m_position;

        if (dis.sqrMagnitude >= 0.1f)
        {
            this.CreatureState = CreatureGameState.CGS_Move;
        }
        else
        {
            this.CreatureState = CreatureGameState.CGS_Idle;
        }
        this.m_delaySetIdle = false;
    }

    protected override void CorrectDeltaPos()
    {
        base.CorrectDeltaPos();

        if (m_syncData != null)
        {
            // The monster stops steering when it is within about 0.316 units of the target, or
            // when the target lies more than 90 degrees off its facing, which means it has
            // overshot. Either way it drops the sync data and returns control to
            // PVEMonsterController's own AI.
            Vector3 desPoint = m_syncData.m_position - this.m_currentTrans.position;

            if (desPoint.sqrMagnitude < 0.1f || Vector3.Angle(m_currentTrans.forward, desPoint) > 90)
            {
                // The cast assumes m_fightLogic is a PVEMonsterController. With any other type, mc
                // is null and the next call throws.
                PVEMonsterController mc = m_fightLogic as PVEMonsterController;
                mc.ChangeInputState(PVEMonsterController.InputAIState.ControllBySelf);
                this.m_syncData = null;
            }
            else
            {
                // Facing is computed on the horizontal plane only, so height differences do not
                // tilt the monster. The 0.00001 threshold keeps a zero vector out of LookRotation.
                Vector3 desPoint2D = new Vector3(m_syncData.m_position.x, 0.0f, m_syncData.m_position.z);
                Vector3 mTrans2D = new Vector3(this.m_currentTrans.position.x, 0.0f, this.m_currentTrans.position.z);
                if ((desPoint2D - mTrans2D).sqrMagnitude > 0.00001f)
                {
                    this.m_quaternion = Quaternion.LookRotation(desPoint2D - mTrans2D);
                }
            }
        }
    }

    /// <summary>
    /// A dead monster skips movement but still reports the move as handled.
    /// </summary>
    protected override bool HandleAnimalMove()
    {
        if (this.CreatureState == CreatureGameState.CGS_Death)
        {
            return true;
        }

        HandleMoveFunc();

        return true;
    }

    //死亡处理
    private void DeathProcess()
    {
        //若死的怪是处于QTE中，结束QTE
        Creature trigerCreatureG = CQTESys.Instance.GetTriggeredCreature();
        // If this monster is the QTE target, the QTE is ended immediately and reported, so the QTE
        // system is not left waiting on a corpse.
        if (trigerCreatureG == this) // 如果2人同时进入QTE状态触发QTEEnd
        {
            EventSys.Instance.AddEventNow(EEventType.QTEEnd, null, null);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RePortEvent, RePortEventType.Type_Qte, null);
        }

		m_isDizziness = false;
        m_isFrozen = false;

        if (m_fightLogic != null)
        {
            m_fightLogic.ClearAttack();
        }

        if (null != m_creatureData)
        {
            SoundManager.instance.PlayGameStateSound(((MonsterData)m_creatureData).m_deadVoise);
        }

		//加死亡动保护
		CAutoFocusTarget.m_monsterTarget.Remove(this.gameObject);//判断怪死亡，从自动锁定列表删除目标
        this.CreatureState = CreatureGameState.CGS_Death;
        
		ClearCurrrentBuffList();

        //雷龙线移除
        AddLineFX(false, PVEDataManager.GuardLineFXName);
    }


    //怪物死亡 
    public override void HandleDeath()
    {

        // Shared death steps come first. After them, killing the current guard during the BossWait
        // stage also raises the guard-died and top-message events, which HandleAutoDeath does not
        // raise.
        DeathProcess();

        if (m_monsterData.m_ID == CPVESys.Instance.m_dataManager.GetCurGuardResID() &&
            CPVESys.Instance.GetPVEGameType() == PVEGameStateType.BossWait)
        {
            EventSys.Instance.AddEvent(EEventType.PVEGuardDie, null, null);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdatePVETopMsg, CPVESys.Instance.GetFightUITopMsg(PVEDataManager.TopMsgType.KillGuardType), null);
        }
    }

    public void HandleAutoDeath()
    {
        DeathProcess();
    }

    protected override void HandleDieAnimEnd()
    {
        CPVESys.Instance.PVEDebug("HandleDieAnimEnd");
        // After the death animation the current guard plays its death effect and hides one timer
        // unit later. Every other monster sinks 2 units over 4 seconds through the tween and then
        // deactivates.
        this.CreatureState = CreatureGameState.CGS_Death;
        m_animMgr.AnimState = CreatureGameState.CGS_Death;

		//若是守护者，增加死亡特效
		if (m_monsterData.m_ID == CPVESys.Instance.m_dataManager.GetCurGuardResID())
		{
            Transform trans = TortaDorUITools.GetTrans(m_currentTrans, PVEDataManager.GuardDeadFXName);
			CreateFXObject(trans, true, PVEDataManager.GuardDeadFXName);
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    gameObject.SetActive(false);
                }, 1);
		}
        else
        {
            TweenPosition tp = TweenPosition.Begin(this.gameObject, 4.0f,
                new Vector3(m_currentTrans.position.x, m_currentTrans.position.y - 2.0f, m_currentTrans.position.z));
            tp.SetOnFinished(() =>
            {
                tp.enabled = false;
                this.gameObject.SetActive(false);
            });
        }
    }

    /// <summary>
    /// If fxTrans is null and show is true, the effect is instantiated, named fxName so the next
    /// GetTrans lookup finds it, and parented through SelectFXParent. If fxTrans is null and show
    /// is false, nothing happens. An existing effect is only toggled.
    /// </summary>
    public void CreateFXObject(Transform fxTrans, bool show, string fxName)
    {
        if (fxTrans == null)
        {
            //创建
            if (show)
            {
                GameObject newfx = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, fxName) as GameObject;
                if (newfx == null)
                {
                    return;
                }

                newfx.SetActive(true);
                Transform trans = newfx.transform;
                trans.name = fxName;

                trans.parent = SelectFXParent(m_currentTrans, fxName);

                trans.localPosition = Vector3.zero;
                trans.localEulerAngles = Vector3.zero;

                TortaDorTools.SetActive(newfx, show);
            }
        }else if (fxTrans != null)
        {
            TortaDorTools.SetActive(fxTrans.gameObject, show);
        }
    }

    private Transform SelectFXParent(Transform rootTrans, string fxName)
    {
        Transform goalTrans = rootTrans;
        string findFXName = fxName;
        // Any name that contains the defender prefix is reduced to the prefix itself, so every
        // variant of that effect goes through one switch case.
        if (findFXName.Contains(PVEDataManager.BossDefenderFXName_Pre))
        {
            findFXName = PVEDataManager.BossDefenderFXName_Pre;
        }

        switch (findFXName)
        {
            // This effect attaches to the bone named "Bip001", falling back to "Bip01". If neither
            // bone exists, it stays on the root transform.
            case "fx_shouweizhe_hudun":
              Transform offsetTrans = TortaDorUITools.GetTrans(rootTrans, "Bip001");
                if (offsetTrans == null)
                {
                    offsetTrans = TortaDorUITools.GetTrans(rootTrans, "Bip01");
                }
                if (offsetTrans != null)
                {
                    goalTrans = offsetTrans;
                }
                break;
            default:
                break;
        }

        return goalTrans;
    }

	//添加雷龙线
    public void AddLineFX(bool show, string fxName)
	{
        // Only the current guard shows or hides the line effect. Every monster hears the event, so
        // this check filters it down to the guard.
        if (m_monsterData.m_ID == CPVESys.Instance.m_dataManager.GetCurGuardResID())
		{
            Transform trans = TortaDorUITools.GetTrans(m_currentTrans, fxName);
			CreateFXObject(trans, show, fxName);
		}
	}

    public void AddBossTransferFX(bool show, string fxName)
    {
        // Same filter for bosses: only monsters whose ID is in the current boss list react.
        if (CPVESys.Instance.m_dataManager.GetCurBossIDList().Contains(m_monsterData.m_ID))
        {
            Transform trans = TortaDorUITools.GetTrans(m_currentTrans, fxName);
            CreateFXObject(trans, show, fxName);
        }
    }

    private void UpdateKneel()
    {
        // Cutscenes drive their own animation, so the kneel sequence is left alone there.
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            return;
        }
        if (m_creatureGameState == CreatureGameState.CGS_Kneel)
        {
            AnimatorStateInfo animatorStateInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);

            if (m_animMgr.m_currentStateName.Contains("collapse01"))
            {
                // The second kneel animation starts once 90% of the collapse clip has played.
                // Example: a 2 s clip switches after 1.8 s of play time.
                if(m_animMgr.m_playAnimTime >= (animatorStateInfo.length * 0.9f))
                {
                    m_animMgr.PlayKneel2();
                }
            }
        }
    }

    public void SetKneelPos()
    {
        // Pending attacks are cleared before the teleport. The broadcast then reaches
        // AddBossTransferFX on every boss monster through the Start handler.
        m_fightLogic.ClearAttack();
		m_currentTrans.position = m_kneelPos;
        EventSys.Instance.AddEvent(EEventType.PVEAddBossFX, true, PVEDataManager.BossTransferFXName);
    }
}
