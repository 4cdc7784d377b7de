/*
 * Represents the other player in real-time PVP. Init seeds identity, a fixed walk speed and fight
 * power from the PVP data store. SyncState and SyncInputPos apply server movement, either as
 * instant snaps or as SyncData targets. CorrectDeltaPos then closes the remaining m_deltaPos
 * offset frame by frame. ChangeWeapon alternates between the stored main and secondary weapons.
 */
using UnityEngine;
using ePVPInputState = RealTimePVPSys.RTPVPInputManager.PVPInputState;

public class CRTPVPPlayer : CRTCreatureBase
{
    /// <summary>
    /// True while the main weapon is held. ChangeWeapon flips it after each swap.
    /// </summary>
    private bool m_isMainWeapon = true;//目前是否是第一把武器

    public EquipData m_weapon;              //武器
    public int m_sex = 0;                   //性别

    private void Start()
    {
        base.Start();
    }

    //初始化玩家(UI显示层玩家对象)
    public void Init(RTPVPPlayerData rtpd)
    {
        m_rid = rtpd.m_ID;
        m_creatureData = rtpd;

        // Remote players start in Idle, not InScene as monsters do.
        this.CreatureState = CreatureGameState.CGS_Idle; //待机状态
        if (m_animMgr != null)            //播放待机动画
        {
            m_animMgr.PlayIdle();
        }

        if (null == m_currentTrans)
        {
            m_currentTrans = transform;
        }

        TurnOffHighLight();

        ClearAttackedInfo();
        
        // The speed is a fixed constant. CorrectDeltaPos never steps slower than 5 per second
        // regardless of this value.
        m_speed = 6.525f; //初始化速度

        //玩家战力
        CRTPVPPlayerData pvpData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_rid);
        if (null != pvpData)
        {
            m_fight = pvpData.m_basicInfo.fight;
        }
    }

    // 更新玩家实体数据(已知：只有技能变化时发生)
    public void UpdateData(RTPVPPlayerData rtpd)
    {
        // Only the skill tree list is copied into the existing creature data, then the highlight
        // list is rebuilt from it.
        m_creatureData.m_skill_tree_list = rtpd.m_skill_tree_list;
        UpdateHighLightList();          //更新技能列表
    }

    /// <summary>
    /// 设置当前武器
    /// </summary>
    public void SetWeapon(EquipData ed)
    {
        m_weapon = ed;
    }

    //切换武器(动画的一部份)
    public void ChangeWeapon()
    {
        // The swap needs the player record and both weapons. If any of them is missing, nothing
        // changes, including the flag.
        CRTPVPPlayerData pvpData =  RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_rid);
        if (null == pvpData)
        {
            return;
        }

        EquipData firstWeapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, pvpData.m_detailInfo);
        if (null == firstWeapon)
        {
            return;
        }
        EquipData secondWeapon = EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, pvpData.m_detailInfo);
        if (null == secondWeapon)
        {
            return;
        }

        // The weapon-type buff is always refreshed from the main weapon's set, whichever weapon is
        // being equipped. Example: with m_isMainWeapon true, the secondary weapon is set and the
        // flag becomes false.
        CBuffSys.Instance.HandleWeaponTypeBuff(firstWeapon.m_tableData.set, this);
        if (m_isMainWeapon)
        {
            SetWeapon(secondWeapon);
        }
        else
        {
            SetWeapon(firstWeapon);
        }

        m_isMainWeapon = !m_isMainWeapon;
    }

    public EquipData GetWeapon()
    {
        return m_weapon;
    }

    //计算滴生成同步包(localSyncData中包含了计算公式的结果)
    //这里用pos是因为SyncInputPos传入旧的状态计算pos时会有偏差，高延迟情况下抽搐比较明显，先这样处理
    public override void SyncState(CreatureGameState state, float speed, float speedBonus, int direction, Vector3 pos)
    {
        TortaDorTools.PvpDebug("get:", "speed:", speed, "speedBonus", speedBonus, "direction:", direction, "pos:", pos);

        // Idle and Transfering snap facing and position at once and drop nothing into sync data.
        // Every other state stores a SyncData target and lets CheckDelaySetIdle decide when to go
        // idle.
        if (state == CreatureGameState.CGS_Idle)
        {
            m_currentTrans.eulerAngles = RealTimePVPSys.Instance.m_move.GetEulerAnglesByDirection(direction);
            m_currentTrans.position = pos;
            m_quaternion = m_currentTrans.rotation;
            return;
        }

        if (state == CreatureGameState.CGS_Transfering)
        {
            m_currentTrans.eulerAngles = RealTimePVPSys.Instance.m_move.GetEulerAnglesByDirection(direction);
            m_quaternion = m_currentTrans.rotation;
            m_currentTrans.position = pos;
            return;
        }

        SyncData newSyncData = new SyncData(speed, speedBonus, pos,direction,state);
        m_syncData = newSyncData;
        CheckDelaySetIdle(state, newSyncData);
    }

    public void SyncInputPos(int dir, Vector3 pos)
    {
        //重新算
        SyncData syncData = new SyncData(m_speed, m_speedBonus, pos,dir,m_creatureGameState);

        m_currentTrans.eulerAngles = RealTimePVPSys.Instance.m_move.GetEulerAnglesByDirection(dir);
        m_currentTrans.position = syncData.m_position;
        m_quaternion = m_currentTrans.rotation;
    }


    protected override void CorrectDeltaPos()
    {
        if (m_delaySetIdle)
        {
            // While waiting to go idle, the player stops once within about 0.316 units of m_desPos
            // or once m_desPos falls behind its facing. Any leftover correction is discarded.
            if ((m_desPos - m_currentTrans.position).sqrMagnitude <= 0.1f || Vector3.Angle(m_currentTrans.forward, m_desPos - m_currentTrans.position) > 90)
            {
                m_creatureGameState = CreatureGameState.CGS_Idle;
                m_delaySetIdle = false;
                m_deltaPos = Vector3.zero;
            }
        }
        else
        {
            if (m_deltaPos != Vector3.zero)
            {
                // Each frame moves at least 5 units per second toward the remaining offset.
                // Example: with speed 3 and a deltaTime of 0.02, the step is 0.1. If only 0.05
                // remains, the step's squared length exceeds the remainder's, so the remainder is
                // applied and the offset zeroed.
                Vector3 onceDeltaPos = m_deltaPos.normalized;

                //兼容服务器先发同步包再发停下来的包的情况(因为对所有同步来说都是速度一致的，所以有问题都发生在某一包可能会屁颠屁颠远远地跑到那里去的问题)
                float tempSpeed = m_speed;                      
                tempSpeed = Mathf.Max(tempSpeed, 5);        //防止软卡顿造成的速度为0到同步点时玩家瞬移
                Vector3 onceDeltaPosVec = tempSpeed * onceDeltaPos * Time.deltaTime;
                if (onceDeltaPosVec.sqrMagnitude <= m_deltaPos.sqrMagnitude) //预计一帧走的路程小于总共要走的路程，往前走一些，减去走掉的路程，进入下一帧继续纠正
                {
                    m_currentTrans.position += onceDeltaPosVec;
                    m_deltaPos -= onceDeltaPosVec;
                    
                }
                else //计算一帧走的总量大于需要走的量，直接修正玩家到目标点
                {
                    m_currentTrans.position += m_deltaPos;
                    m_deltaPos = Vector3.zero;
                }
            }
        }
    }
}
