/*
 * Takes snapshots of the local player's physical attack breakdown during a fight and sends them to
 * the server for checking. SysUpdate takes a snapshot each time a random interval passes.
 * AddAttCheck queues each snapshot and sends the queue once ten are held, or at once when the
 * player finishes entering a scene, and SendCheckLs then picks the next interval. A second list
 * keeps up to ten snapshots, favouring higher base attack, and HandleBattleOver puts it into the
 * battle-over packet. Leaving the fight or reaching game over clears both lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class CAttCheckSys : ISystem
{
    /// <summary>
    /// Sets both the batch size for sending and the cap on the list kept for the battle-over
    /// packet.
    /// </summary>
    const int ChecK_NUM = 10;
    List<tortador.atk_info> m_atkCheckLs = new List<tortador.atk_info>();
    /// <summary>
    /// Unlike m_atkCheckLs, this list is not cleared by a send. It lasts until Reset or until the
    /// fight ends.
    /// </summary>
    List<tortador.atk_info> m_finishSendLs = new List<tortador.atk_info>();

    float m_lastCheckTime = 0;
    /// <summary>
    /// Seconds between snapshots. It starts at 3 and is replaced with a random value after each
    /// send.
    /// </summary>
    float m_checkOffsetTime = 3;

    public static CAttCheckSys Instance;
    public override void Init()
    {
        base.Init();
        CAttCheckSys.Instance = this;

        EventSys.Instance.AddHander(EEventType.ON_FRIGHT_STATE_BEGIN_FAIL, ONConnectFail);
        // A forced check sends whatever is queued together with the new snapshot, without waiting
        // for ten.
        EventSys.Instance.AddHander(EEventType.PlayerInSceneOver, (eventid, p1, p2) =>
        {
            AddAttCheck(true);
        });

    }
    public override void Reset()
    {
        base.Reset();
        m_atkCheckLs.Clear();
        m_finishSendLs.Clear();
    }
    public override void SysUpdate()
    {
        base.SysUpdate();
        if (GameRoot.Instance.CheckNowIsInFight() && !GameState.CheckHasGameOver())
        {
            // m_lastCheckTime starts at 0, so the first in-fight update takes a snapshot as soon
            // as realtimeSinceStartup has passed the interval.
            if (Time.realtimeSinceStartup - m_lastCheckTime >= m_checkOffsetTime)
            {
                m_lastCheckTime = Time.realtimeSinceStartup;
                AddAttCheck();
            }
        }
        else
        {
            // Queued snapshots that were never sent are discarded here.
            m_atkCheckLs.Clear();
            m_finishSendLs.Clear();
        }
    }

    void AddAttCheck(bool forceSend = false)
    {
        // Cut scenes produce no snapshot, even when the check is forced.
        if (GameState.m_currentGameType == GameType.TYPE_CutScene)
            return;

        tortador.atk_info atkInfo = new tortador.atk_info();
        var physicalAttack = CPlayer.GetSelf().m_physicalAttack;
        int buffValue = (int)CPlayer.GetSelf().GetAttr<float>(CreatureAttributeType.PhysicalAttack).GetValue(CreatureAttributeValueType.BuffEffect).m_value;

        atkInfo.base_atk = (int)physicalAttack.m_totalValue;
        // buff_atk_per below is the BuffDamageAdd total times 100, truncated to an int, so 0.257
        // gives 25.
        atkInfo.buff_atk_value = buffValue;

        //大于1则是万分比
        atkInfo.buff_atk_per = (int)(CPlayer.GetSelf().GetAttr<float>(CreatureAttributeType.BuffDamageAdd).GetValue(CreatureAttributeValueType.Total).m_value * 100 );

        // list_atk is positional, with fifteen entries in a fixed order, so each index has a fixed
        // meaning, and the second slot is always 0. Adding or reordering entries shifts every
        // later index.
        atkInfo.list_atk.Add((int)physicalAttack.m_originalValue);
        atkInfo.list_atk.Add(0);
        atkInfo.list_atk.Add((int)(physicalAttack.m_cardWeaponAttrbuteValue + physicalAttack.m_cardWakeUpAttributeValue + physicalAttack.m_cardAdvanceAttributeValue + physicalAttack.m_cardBurnSoulAttributeValue));
        atkInfo.list_atk.Add((int)physicalAttack.m_equipValue);
        atkInfo.list_atk.Add((int)physicalAttack.m_avatarValue + (int)physicalAttack.m_wingValue + (int)physicalAttack.m_wingSignAddValue);
        // m_cardBroAddValue is used as a rate on the original attack, so 0.1 with an original 1000
        // gives 100.
        atkInfo.list_atk.Add((int)(physicalAttack.m_cardBroAddValue * physicalAttack.m_originalValue));
        atkInfo.list_atk.Add((int)physicalAttack.m_gemAddValue);
        atkInfo.list_atk.Add((int)physicalAttack.m_phalanxAddValue);
        atkInfo.list_atk.Add((int)(physicalAttack.m_weaponValue + physicalAttack.m_WeaponAvatarAddValue));
        atkInfo.list_atk.Add((int)physicalAttack.m_constellationValue);
        atkInfo.list_atk.Add((int)physicalAttack.m_petAddValue);
        atkInfo.list_atk.Add((int)physicalAttack.m_fuwenAddValue);
        atkInfo.list_atk.Add((int)physicalAttack.m_titleAddValue);
        atkInfo.list_atk.Add((int)physicalAttack.m_rideAddValue);
        atkInfo.list_atk.Add((int)physicalAttack.m_debug);
        // The snapshot is queued before the send check, so a forced or tenth snapshot goes out in
        // the same batch.
        m_atkCheckLs.Add(atkInfo);

        if (m_atkCheckLs.Count >= ChecK_NUM || forceSend)
        {
            SendCheckLs();
        }

        // While the list holds fewer than ten, every snapshot is kept. Once it is full, the new
        // snapshot replaces the first stored entry with a lower base_atk, which need not be the
        // lowest. If no entry is lower, the new snapshot is dropped.
        if (m_finishSendLs.Count < ChecK_NUM)
        {
            m_finishSendLs.Add(atkInfo);
        }
        else
        {
            for (int i = 0; i < m_finishSendLs.Count; i++)
            {
                if (m_finishSendLs[i].base_atk < atkInfo.base_atk)
                {
                    m_finishSendLs.RemoveAt(i);
                    m_finishSendLs.Add(atkInfo);
                    // Stops after one replacement so the list stays at ten.
                    break;
                }
            }
        }
    }

    void SendCheckLs()
    {
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            // Config values are divided by 10, so values of 30 and 50 give an interval between 3
            // and 5 seconds. Real-time PvP uses its own pair of config values.
            m_checkOffsetTime = UnityEngine.Random.Range(ConstantsData.GetValue(50031) / 10f, ConstantsData.GetValue(50032) / 10f);
        }
        else
        {
            m_checkOffsetTime = UnityEngine.Random.Range(ConstantsData.GetValue(50029) / 10f, ConstantsData.GetValue(50030) / 10f);
        }

        tortador.CSPackageBody updatebody = new tortador.CSPackageBody();
        updatebody.roleAtkcheckReq = new tortador.CSRoleAtkCheckReq();
        for (int i = 0; i < m_atkCheckLs.Count; i++)
        {
            updatebody.roleAtkcheckReq.atks.Add(m_atkCheckLs[i]);
        }
        // The queue is cleared right after copying, so the next batch starts empty whatever the
        // request's outcome. The response callback does nothing.
        m_atkCheckLs.Clear();

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_REQ_ROLE_ATKCHECK, updatebody, (msg) =>
        {
        }, false, null, true, false, new CNetSendOption(-1, true, 8000), false, false, null);
    }
    
    tortador.CSRoleAtkCheckReq GetAtkCheck()
    {
        // Built fresh on each call from m_finishSendLs, which is left unchanged, so repeated calls
        // return the same set.
        tortador.CSRoleAtkCheckReq ret = new tortador.CSRoleAtkCheckReq();
        for (int i = 0; i < m_finishSendLs.Count; i++)
        {
            ret.atks.Add(m_finishSendLs[i]);
        }
        return ret;
    }

    public void HandleBattleOver(ref tortador.CSPackageBody body)
    {
        body.roleAtkcheckReq = GetAtkCheck();
        body.heartbeat = TimerSys.Instance.GetTimeHeart();
    }

    void ONConnectFail(EEventType eventid, object p1, object p2)
    {
        // The message ID is set before the error window is opened.
        HandleErrorWindow.m_contentID = (int)ConstStringEnum.CSE_ConnectFail;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, (int)TortaDorWindowLayout.EWLayout_Hand);
    }
}
