/*
 * Search state. Each update it picks the shared m_target and chooses between moving and attacking.
 * Door seeking with CheckNeedClearBroken false comes first: on the NavMeshAgent path it targets
 * the convoy NPC or a door taken from the player controller, then switches to move. Otherwise, if
 * any candidate lies within weapon attack distance and the player is not in a hard state, it faces
 * the chosen one and switches to attack. Failing both, it moves toward the nearest candidate.
 * GetBestRotate runs first on every update and may overwrite m_target as a side effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoAttackStateSearch : AutoAttackState {
    public override void UpdateCheck() {
        base.UpdateCheck();

        bool hasChargeDistanceTarget = false;

        // Evaluated before the branches, so m_target may already point at an in-range candidate
        // when they run.
        Quaternion quaternion = GetBestRotate(out hasChargeDistanceTarget);
        // 既无找到门口npc，也无最大距离怪物
        bool isNoNPC = GameTargetManager.CreateInstance().CheckNeedClearBroken(false);
        if (AutoAttackSys.instance.m_lookingDoor &&  !isNoNPC)
        {
            if (GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
            {
                // Convoy mode targets the NPC, and GetNPC must return non-null here.
                if(GameState.GetGameType() == GameType.TYPE_Convoy)
                {
                    Creature npc = GameTargetManager.CreateInstance().GetNPC();
                    m_target = npc.gameObject;
                }
                else if (!AutoAttackSys.instance.m_lookingStropTrigger)
                { 
                    if(AutoAttackSys.instance.GetPlayerCtrl().m_doorGB != null)
                    {
                        CDoor doorTmp = AutoAttackSys.instance.GetPlayerCtrl().m_doorGB.GetComponent<CDoor>();
                        // A door with a strop trigger, or one with the highest batch in its pass,
                        // is targeted directly. Otherwise the highest-batch door of the current
                        // pass is used, falling back to the nearest candidate.
                        if(doorTmp.m_isHaveStropTrigger)
                        {
                            m_target = AutoAttackSys.instance.GetPlayerCtrl().m_doorGB;
                        }
                        else
                        {
                            if (doorTmp.m_data.batch == GameTargetManager.CreateInstance().GetDoorMaxBatch(doorTmp.m_data.pass))
                            {
                                m_target = AutoAttackSys.instance.GetPlayerCtrl().m_doorGB;
                            }
                            else
                            {
                                doorTmp = GameTargetManager.CreateInstance().GetCurPassMaxBatchDoor(doorTmp);
                                if (doorTmp != null)
                                {
                                    m_target =  doorTmp.gameObject;
                                }
                                else
                                {
                                    //当前关没有表演时间，那么获取最近的怪物物体
                                    m_target = GetNearestGB();
                                    if (m_target == null)
                                    {
                                        return ;
                                    }
                                    // With a candidate found, the move state is set here and set
                                    // again by the check below.
                                    AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateMove);
                                }
                            }
                        }                       
                    }
                    else
                    {
                        // A null m_doorGB leaves m_target null, so the check below does not switch
                        // state.
                        m_target = AutoAttackSys.instance.GetPlayerCtrl().m_doorGB;
                    }
                 }
            }

            // Switch to move only with a target, and clear the attack UI immediately.
            if (m_target != null)
            {
                AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateMove);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Clear);
            }
        }
        else if (hasChargeDistanceTarget && !AutoAttackSys.instance.GetPlayerCtrl().IsCurrentHard())
        {
            // In-range branch: apply the rotation from GetBestRotate, switch to attack, and
            // disable any enabled agent.
            AutoAttackSys.instance.GetPlayer().transform.rotation = quaternion;
            AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateAttack);
            if(!NullUtil.IsNull(AutoAttackSys.instance.GetNavMeshAgent()))
            {
                if (AutoAttackSys.instance.GetNavMeshAgent().enabled)
                {
                    AutoAttackSys.instance.GetNavMeshAgent().enabled = false;
                }
            }
        }
        else
        {
            // Reached with nothing in range, or with something in range during a hard state. In
            // the second case the m_target chosen by GetBestRotate is kept.
            if (!hasChargeDistanceTarget)
            {
                m_target = GetNearestGB();
            }

            if (m_target == null)
            {
                return;
            }
            AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateMove);
            // Attack UI messages are cleared only when Get2DDistance with AxleType.y exceeds the
            // knife charge minimum.
            if (TortaDorTools.Get2DDistance(m_target.transform.position, AutoAttackSys.instance.GetPlayer().transform.position, TortaDorTools.AxleType.y) > ConstantsData.GetValue(EnumConstants.EC_KnifeChargeMinDis))
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Clear);
            }
        }
    }

    /// <summary>
    /// Picks the attack facing among candidates within weapon attack distance. A boss returns at
    /// once. Each other candidate is scored by how many in-range candidates lie within 30 degrees
    /// of its direction, itself included, so each scores at least 1. For example, two monsters 20
    /// degrees apart plus one behind score 2, 2 and 1. A tie compares the turn from the original
    /// facing and updates m_target only. Afterwards the nearest in-range candidate replaces both
    /// m_target and the rotation whenever it differs from the pick.
    /// </summary>
    private Quaternion GetBestRotate(out bool hasInDistance)
    {
        int maxMonsterNum = 0;
        // 360 exceeds any Quaternion.Angle result, which is at most 180, so the first tie always
        // records.
        float minAngleDistance = 360;

        CPlayer player = AutoAttackSys.instance.GetPlayer();
        Quaternion originalRotate = player.transform.rotation;
        Vector3 pos = player.transform.position;

        Quaternion targetQuaternion = originalRotate;
        Vector3 targetEulerAngle = originalRotate.eulerAngles;

        List<GameObject> inDistList = GetChargeDistanceGBList(pos);
        if (inDistList.Count == 0)
        {
            hasInDistance = false;
        }
        else
        {
            hasInDistance = true;

            for (int i = 0; i < inDistList.Count; ++i)
            {
                Vector3 dir = inDistList[i].transform.position;
                // World boss mode flattens the direction to the player's height. The other
                // LookRotation calls keep the vertical component.
                if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
                {
                    dir.y = pos.y;
                }
                Quaternion quaternion = Quaternion.LookRotation(dir - pos);

                CMonster cmons = inDistList[i].GetComponent<CMonster>();

                // A boss in range wins outright and skips the nearest-candidate override.
                if (cmons != null && cmons.m_monsterData.m_quality >= (int)ConstantsData.GetValue(EnumConstants.EC_MonsterBossQuality))
                {
                    targetQuaternion = quaternion;
                    m_target = inDistList[i];
                    return targetQuaternion;
                }

                int currentMonsterNum = GetDirectionMonsterNum(pos, quaternion, inDistList);
                if (currentMonsterNum > maxMonsterNum)
                {
                    maxMonsterNum = currentMonsterNum;
                    targetQuaternion = quaternion;
                    m_target = inDistList[i];
                }
                else if (currentMonsterNum == maxMonsterNum)
                {
                    Quaternion originalAngle = Quaternion.LookRotation(inDistList[i].transform.position - pos);
                    float angleDist = Quaternion.Angle(originalAngle, originalRotate);
                    if (angleDist < minAngleDistance)
                    {
                        m_target = inDistList[i];
                        minAngleDistance = angleDist;
                    }
                }
            }
        }

        GameObject mnstGB = GetNearstGBInGBList(inDistList);
        if (mnstGB != null && mnstGB != m_target)
        {
            targetQuaternion = Quaternion.LookRotation(mnstGB.transform.position - pos);
            m_target = mnstGB;
        }

        return targetQuaternion;
    }
    /// <summary>
    /// Uses plain center distance with no type, invincibility or world boss handling, unlike
    /// GetNearestGB. Returns null for an empty list.
    /// </summary>
    public GameObject GetNearstGBInGBList(List<GameObject> gbList)
    {
        float minDistance = float.MaxValue;
        GameObject minDistGB = null;
        Transform playerTrans = AutoAttackSys.instance.GetPlayer().transform;
        for (int i = 0; i < gbList.Count; ++i)
        {
            float tmepDist = (playerTrans.position - gbList[i].transform.position).magnitude;
            if (tmepDist < minDistance)
            {
                minDistGB = gbList[i];
                minDistance = tmepDist;
            }
        }
        return minDistGB;
    }

    /// <summary>
    /// Counts list entries within 30 degrees of rotation as seen from pos, inclusive at exactly 30.
    /// </summary>
    private int GetDirectionMonsterNum(Vector3 pos, Quaternion rotation, List<GameObject> inDistanceList)
    {
        int monsterNum = 0;

        for (int i = 0; i < inDistanceList.Count; ++i)
        {
            Quaternion tempQuaternion = Quaternion.LookRotation(inDistanceList[i].transform.position - pos);
            float angles = Quaternion.Angle(tempQuaternion, rotation);
            if (angles <= 30)
            {
                monsterNum++;
            }
        }
        return monsterNum;
    }
}
