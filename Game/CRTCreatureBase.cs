/*
 * Base for creatures driven by real-time PVP sync. SyncState is empty here and left to subclasses,
 * which can use CheckDelaySetIdle to decide how an incoming state is applied. On each movement
 * step, HandleAnimalMove either applies a pending m_syncData or moves the creature locally.
 * Applying sync data snaps the rotation and records the position error in m_deltaPos, and after a
 * local move CorrectDeltaPos lets subclasses work off that error. m_delaySetIdle keeps new sync
 * data queued while the creature walks to the spot where the remote side went idle.
 */
using System;
using UnityEngine;

public class CRTCreatureBase : Creature
{
    public class SyncData
    {
        public float m_speed;
        public float m_speedBonus;
        public Vector3 m_position;
        public Vector3 m_rotation;
        public int m_step;
        
        /// <summary>
        /// The state argument is not used, and the direction index is turned into Euler angles by
        /// the PVP move helper. The other constructor leaves rotation at zero.
        /// </summary>
        public SyncData(float speed, float speedBonus, Vector3 position, int dir, CreatureGameState state)
        {
            m_speed = speed;
            m_speedBonus = speedBonus;
            m_position = position;
            m_rotation = RealTimePVPSys.Instance.m_move.GetEulerAnglesByDirection(dir);
        }

        public SyncData(float speed, float speedBonus, Vector3 position)
        {
            m_speed = speed;
            m_speedBonus = speedBonus;
            m_position = position;
        }

        /// <summary>
        /// Speeds, position and rotation must each match within 0.01 for two snapshots to count as
        /// equal.
        /// </summary>
        public bool Equal(SyncData sd1)
        {
            return Math.Abs(sd1.m_speed - m_speed) <= 0.01f
            && Mathf.Abs(sd1.m_speedBonus - m_speedBonus) <= 0.01f
            && Vector3Util.EqualsLa(sd1.m_position, m_position, 0.01f)
            && Vector3Util.EqualsLa(sd1.m_rotation, m_rotation, 0.01f);
        }

        public void Print()
        {
            string str = string.Format("speed:{0}, speedBonus:{3}, position:{1}, rotation:{2}",
                                        m_speed, m_position, m_rotation, m_speedBonus);
            TortaDorTools.PvpDebug(str);
        }
    }

    protected bool m_delaySetIdle = false;
    protected Vector3 m_deltaPos = Vector3.zero;
    protected Vector3 m_desPos = Vector3.zero;
    protected SyncData m_syncData = null;

    void Start()
    {
        base.Start();
    }

    void OnDestroy()
    {
        base.OnDestroy();
    }

    protected void Update()
    {
        base.Update();
    }

    protected override void UpdateHurt()
    {
        base.UpdateHurt();
    }
    
    protected override void HandleDieAnimEnd() 
    {
        base.HandleDieAnimEnd();
        
        CreatureState = CreatureGameState.CGS_Death;
        m_animMgr.AnimState = CreatureGameState.CGS_Death;

        // Sinks the body 2 units below its current height over 4 seconds.
        TweenPosition.Begin(this.gameObject, 4f, new Vector3(m_currentTrans.position.x, m_currentTrans.position.y - 2, m_currentTrans.position.z));
    }

    protected override void HandleResurrect()
    {
        base.HandleResurrect();
    }

    /// <summary>
    /// Moving is allowed in a controllable Move state, or in Fight while the current skill has a
    /// positive move speed.
    /// </summary>
    protected bool CheckCanMove()
    {
        if(!DontControlState() && CreatureState == CreatureGameState.CGS_Move)  
        {
            return true;
        }
        if (m_creatureGameState == CreatureGameState.CGS_Fight && m_fightLogic != null && m_fightLogic.m_currentSkill != null && m_fightLogic.m_currentSkill.m_moveSpeed > 0f) 
        {
            return true;
        }

        return false;
    }

    protected virtual void CorrectDeltaPos()
    {
    }

    public override void HandleDeath()
    {
        m_isDizziness = false;
        m_isFrozen = false;
        if (m_fightLogic != null)
        {
            m_fightLogic.ClearAttack();
        }
        CreatureState = CreatureGameState.CGS_Death;
        ClearCurrrentBuffList();
        
        // Only solo and TianTi matches start the death count. The coroutine is started by name and
        // only while the object is active, since Unity cannot start one on an inactive object.
        if(RealTimePVPSys.Instance.CheckIsSolo() || RealTimePVPSys.Instance.CheckIsTianTi())
        {
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine("WairForDeathNum");
            }
            StartBoomTime();
        }
        // Turning off the controller stops later Move calls and collisions from shifting the body.
        if (m_characterController != null)
        {
            m_characterController.enabled = false;
        }
    }

    public virtual void SyncState(CreatureGameState state, float speed, float speedBonus, int direction, Vector3 pos)
    {
    }

    protected void SyncPosition(SyncData sd)
    {
        m_speed = sd.m_speed;
        m_speedBonus = sd.m_speedBonus;
        // Rotation and position error are taken only while both speed values are positive, so a
        // stop packet changes just the speeds. For example, server position (5,0,0) and current
        // (4,0,0) give m_deltaPos (1,0,0).
        if (m_speed > 0 && m_speedBonus > 0)
        {
            m_currentTrans.eulerAngles = sd.m_rotation;
            m_quaternion = m_currentTrans.rotation;
            // 立即计算出位移量偏移值
            m_deltaPos = sd.m_position - m_currentTrans.position;
        } 
    }

    protected virtual void HandleMoveFunc()
    {
        if (CheckCanMove())
        {
            // Walking uses speed times bonus through HandleMove, so speed 5 and bonus 1.2 give 6
            // units per second. The skill-move branch ignores the bonus and drives the controller
            // directly.
            if (CreatureState == CreatureGameState.CGS_Move)
            {
                m_currentTrans.rotation = m_quaternion;

                Vector3 tmpDirection = m_currentTrans.TransformDirection(Vector3.forward * m_speed * m_speedBonus);
                HandleMove(tmpDirection * Time.deltaTime);
            }
            else
            {
                Vector3 tmpDirection = m_currentTrans.TransformDirection(Vector3.forward * m_speed);
                m_characterController.Move(tmpDirection * Time.deltaTime);
            }
            
            CorrectDeltaPos();
        }
    }

    protected override bool HandleAnimalMove()
    {
        if (CreatureState == CreatureGameState.CGS_Death)
        {
            return true;
        }

        // A pending packet replaces this frame's local move. During a delayed idle the packet
        // stays queued and local movement continues.
        if (m_syncData != null && !m_delaySetIdle)
        {
            SyncPosition(m_syncData);
            m_syncData = null;
        }
        else
        {
            HandleMoveFunc();
        }

        return true;
    }

    protected void CheckDelaySetIdle(CreatureGameState state, SyncData sd)
    {
        // 专门处理idle
        if (state == CreatureGameState.CGS_Idle)
        {
            Vector3 delta = sd.m_position - m_currentTrans.position;
            m_desPos = sd.m_position;

            // The squared limit 0.1 is about 0.32 units. An idle packet 0.5 units away (0.25)
            // makes the creature walk there at speed 7, while one 0.2 units away (0.04) sets the
            // state at once.
            if (delta.sqrMagnitude >= 0.1f)
            {
                if (!CheckCanMove())
                {
                    m_creatureGameState = CreatureGameState.CGS_Move;
                }
                // If CheckCanMove was already true through a moving skill, the state stays Fight
                // and the facing is not changed.
                if (m_creatureGameState == CreatureGameState.CGS_Move)
                {
                    m_quaternion = Quaternion.LookRotation(delta);
                }
                m_speed = 7f;
                m_speedBonus = 1f;
                m_delaySetIdle = true;
                return;
            }
        }

        // InScene never overwrites the local state, and every path that reaches here clears
        // m_delaySetIdle.
        if (state != CreatureGameState.CGS_InScene)
        {
            m_creatureGameState = state;
        }
        if (state == CreatureGameState.CGS_Move)
        {
            EventSys.Instance.AddEventNow(EEventType.RTSOLO_EnemyAction, null);
        }
        m_delaySetIdle = false;
    }
}
