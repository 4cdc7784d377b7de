/*
 * Keeps shared lists of candidate scene objects, one per role (monsters, players, friends, friends
 * including self), and picks attack targets and facing rotations from them. Each list is a lazily
 * created instance behind a static property. Callers add and remove objects through Add, Remove
 * and Clear. Every query first calls CheckTargetLegal to drop destroyed entries, then filters by
 * distance, angle and creature type. GetTargetGB is the core choice, and GetAttackRotation and
 * GetAttackDistance are both derived from its result.
 */
using System.Collections.Generic;
using UnityEngine;

public class CAutoFocusTarget
{
    private EventSys m_eventSys;


    /// <summary>
    /// Holds no duplicates, because Add checks Contains first; entries may become destroyed objects
    /// until the next CheckTargetLegal call.
    /// </summary>
    private List<GameObject> m_gbList = new List<GameObject>();

    static CAutoFocusTarget _m_monsterTarget = null;
    static CAutoFocusTarget _m_playerTarget = null;
    static CAutoFocusTarget _m_friendTarget = null;
    static CAutoFocusTarget _m_friendIncludeSelfTarget = null;

    private CAutoFocusTarget()
    {
    }

    /// <summary>
    /// Created on first access and returns the same instance from then on; the other three role
    /// properties behave the same way.
    /// </summary>
    public static CAutoFocusTarget m_monsterTarget
    {
        get
        {
            if (_m_monsterTarget == null)
                _m_monsterTarget = new CAutoFocusTarget();
            
            return _m_monsterTarget;
        }
    }

    public static CAutoFocusTarget m_playerTarget
    {
        get
        {
            if (_m_playerTarget == null)
                _m_playerTarget = new CAutoFocusTarget();

            return _m_playerTarget;
        }
    }

    public static CAutoFocusTarget m_friendTarget
    {
        get
        {
            if (_m_friendTarget == null)
                _m_friendTarget = new CAutoFocusTarget();

            return _m_friendTarget;
        }
    }

    public static CAutoFocusTarget m_friendIncludeSelfTarget
    {
        get
        {
            if (_m_friendIncludeSelfTarget == null)
                _m_friendIncludeSelfTarget = new CAutoFocusTarget();

            return _m_friendIncludeSelfTarget;
        }
    }

    public void Add(GameObject gb)
    {
        if (m_gbList.Contains(gb) == false)
        {
            m_gbList.Add(gb);
        }
    }

    public void Remove(GameObject gb)
    {
        m_gbList.Remove(gb);
    }

    public void Clear()
    {
        m_gbList.Clear();
    }

    int checkIndex = 0;
    /// <summary>
    /// Unity objects compare equal to null once destroyed, so this prunes dead entries in place.
    /// After a removal the index is stepped back so the next element, shifted into the same slot,
    /// is checked. For example, [a, null, null, b] removes index 1 twice and ends as [a, b].
    /// </summary>
    void CheckTargetLegal()
    {
        checkIndex = 0;
        while (checkIndex < m_gbList.Count)
        {
            if (m_gbList[checkIndex] == null)
            {
                m_gbList.RemoveAt(checkIndex);
                checkIndex--;
            }
            checkIndex++;
        }
    }

    /// <summary>
    /// Returns the live internal list rather than a copy, so callers that modify it change this
    /// instance's state.
    /// </summary>
    public List<GameObject> GetTargetList()
    {
        CheckTargetLegal();
        return m_gbList;
    }

    /// <summary>
    /// Prefers targets within the weapon's attack distance, not dead, and within 30 degrees of the
    /// creature's stored facing. If none are found, it falls back to the nearest valid target from
    /// the whole list.
    /// </summary>
    public GameObject GetTargetGB(Transform selfTrans)
    {
        GameObject result_gb = null;
        if (selfTrans == null)
            return null;
        List<GameObject> directionMonsterList = new List<GameObject>();
        CheckTargetLegal();
        for (int i = 0; i < m_gbList.Count; i++)
        {
            if (TortaDorTools.Get2MonsterDis(selfTrans, m_gbList[i].transform) > EquipSys.Instance.GetCurrentWeaponAttackDistance())
                continue;
            Creature cr = m_gbList[i].GetComponent<Creature>();
            if (cr.CreatureState == Creature.CreatureGameState.CGS_Death) continue;
            if (selfTrans.GetComponent<Creature>() == null) continue;
            Quaternion targetQuater = selfTrans.GetComponent<Creature>().m_quaternion;
            // A target at the same spot as self keeps the facing quaternion, so the angle is 0 and
            // it counts as in front.
            if ((m_gbList[i].transform.position - selfTrans.position).sqrMagnitude > 0.00001f)
                targetQuater = Quaternion.LookRotation(m_gbList[i].transform.position - selfTrans.position);
            float deltaAngle = Quaternion.Angle(targetQuater, selfTrans.GetComponent<Creature>().m_quaternion);
            if (deltaAngle <= 30)
                directionMonsterList.Add(m_gbList[i]);
        }
        if (directionMonsterList.Count >= 1)
        {
            result_gb = GetNearestGB(directionMonsterList, selfTrans);
        }
        else
        {
            result_gb = GetNearestGB(m_gbList, selfTrans);
        }
        return result_gb;
    }

    /// <summary>
    /// Skips traps and dead creatures. A CBroken is taken whenever the loop reaches it, without a
    /// distance check; a later in-range creature closer than the best distance so far can still
    /// replace it. Returns null if nothing qualifies.
    /// </summary>
    GameObject GetNearestGB(List<GameObject> gbList, Transform selfTrans)
    {
        GameObject result_gb = null;
        float minimumDis = float.MaxValue;
        for (int i = 0; i < gbList.Count; i++)
        {
            Creature cr = gbList[i].GetComponent<Creature>();
            float dis = TortaDorTools.Get2MonsterDis(selfTrans, gbList[i].transform);
            if (cr is CTrapCreature || cr.CreatureState == Creature.CreatureGameState.CGS_Death) continue;
            if (cr is CBroken)
            {
                CBroken broken = gbList[i].GetComponent<CBroken>();
                var broken_data = broken.m_brokenData;
                result_gb = gbList[i];
            }
            else
            {
                // minimumDis starts at float.MaxValue, so the first in-range creature is always
                // accepted.
                if (dis <= EquipSys.Instance.GetCurrentWeaponAttackDistance() && dis < minimumDis)
                {
                    result_gb = gbList[i];
                    minimumDis = dis;
                }
            }
        }
        return result_gb;
    }

    /// <summary>
    /// Falls back to the current transform rotation when there is no target, or when the target
    /// sits directly above or below self.
    /// </summary>
    public Quaternion GetAttackRotation(Transform selfTrans)
    {
        Quaternion result_rotation;
        GameObject target_gb = GetTargetGB(selfTrans);
        if (target_gb != null)
        {
            Vector3 target_pos = target_gb.transform.position;
            Vector3 dir = target_pos - selfTrans.position;
            // Zeroing y limits the rotation to a turn around the vertical axis, so the attacker
            // does not tilt toward targets at other heights.
            dir.y = 0;
            if (dir.sqrMagnitude > 0.00001f)
            {
                result_rotation = Quaternion.LookRotation(dir);
            }
            else
            {
                result_rotation = selfTrans.rotation;
            }
        }
        else
        {
            result_rotation = selfTrans.rotation;
        }
        return result_rotation;
    }

    //以摇杆方向旋转作为轨迹
    public Quaternion GetTouchInputDir(Transform selfTrans)
    {
        return selfTrans.GetComponent<Creature>().m_quaternion;
    }

    /// <summary>
    /// For each valid in-range target it counts how many in-range objects lie within 30 degrees of
    /// that direction, and keeps the first direction with the highest count. For example, targets
    /// at bearings 0, 20 and 90 give counts 2, 2 and 1, so the 0-degree direction is chosen. With
    /// no valid target it returns the transform rotation.
    /// </summary>
    public Quaternion GetNumAccurateRotation(Transform selfTrans, float skillDis)
    {
        int maxmonsterNum = 0;
        float maxminDis = 360f;
        Quaternion selfRotation = selfTrans.rotation;
        Vector3 selfPos = selfTrans.position;
        Quaternion result_rotation = selfRotation;
        List<GameObject> inDistanceList = new List<GameObject>();
        inDistanceList.Clear();
        CheckTargetLegal();
        for (int i = 0; i < m_gbList.Count; i++)
        {
            // Distance is measured in the plane that ignores the y axis.
            float dis = TortaDorTools.Get2DDistance(m_gbList[i].transform.position, selfTrans.position, TortaDorTools.AxleType.y);
            if (dis < skillDis)
            {
                inDistanceList.Add(m_gbList[i]);
            }
        }

        for (int i = 0; i < inDistanceList.Count; i++)
        {
            Creature cr = inDistanceList[i].GetComponent<Creature>();
            // These types are not used as aiming directions, but they stay in inDistanceList and
            // still add to other directions' counts.
            if (cr is CBroken || cr is CTrapCreature || cr.CreatureState == Creature.CreatureGameState.CGS_Death) continue;
            Vector3 newDir = inDistanceList[i].transform.position - selfPos;
            newDir.y = 0;
            Quaternion newRotation = Quaternion.LookRotation(newDir);
            int monsterNum = GetDirectionMonsterNum(selfPos, newRotation, inDistanceList);

            if (monsterNum > maxmonsterNum)
            {
                maxmonsterNum = monsterNum;
                result_rotation = newRotation;
            }
            else if (monsterNum == maxmonsterNum)
            {
                Quaternion testRotation = Quaternion.LookRotation(inDistanceList[i].transform.position - selfPos);
                float deltaAngle = Quaternion.Angle(testRotation, selfRotation);
                if (deltaAngle < maxminDis)
                {
                    maxminDis = deltaAngle;
                }
            }
        }
        return result_rotation;
    }

    int GetDirectionMonsterNum(Vector3 pos, Quaternion rotation, List<GameObject> inDistanceList)
    {
        int monsterNum = 0;
        for (int i = 0; i < inDistanceList.Count; i++)
        {
            Vector3 newDir = inDistanceList[i].transform.position - pos;
            newDir.y = 0;
            Quaternion newRotation = Quaternion.LookRotation(newDir);
            float deltaAngle = Quaternion.Angle(newRotation, rotation);
            if (deltaAngle <= 30)
                monsterNum++;
        }
        return monsterNum;
    }

    /// <summary>
    /// Returns 0 when no target is found, which cannot be told apart from a target at distance 0.
    /// </summary>
    public float GetAttackDistance(Transform selfTrans)
    {
        GameObject goalObject = GetTargetGB(selfTrans);
        if (goalObject != null)
        {
            float dis = TortaDorTools.Get2MonsterDis(selfTrans, goalObject.transform);
            return dis;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Among non-broken, non-trap entries within skillDis, picks the one with the smallest summed
    /// distance to all other entries, that is, the most central one. It returns null during the
    /// Level_MonsterStandBy state.
    /// </summary>
    public GameObject GetCenterTargetObject(Transform selfTrans, float skillDis)
    {
        float maxCircleMonsterNum = float.MaxValue;
        GameObject result = null;
        Vector3 selfPos = selfTrans.position;
        CheckTargetLegal();
        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_MonsterStandBy)
        {
            for (int i = 0; i < m_gbList.Count; i++)
            {
                Creature cr = m_gbList[i].GetComponent<Creature>();
                if (cr is CBroken || cr is CTrapCreature) continue;
                float dis = TortaDorTools.Get2MonsterDis(selfTrans, m_gbList[i].transform);
                if (dis > skillDis)
                    continue;
                float circleMonsterNum = GetCircleMonsterNum(m_gbList[i], m_gbList);
                if (circleMonsterNum < maxCircleMonsterNum)
                {
                    maxCircleMonsterNum = circleMonsterNum;
                    result = m_gbList[i];
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Sums the distances from center to every other entry, including broken and trap objects.
    /// Identity comparison excludes only center itself.
    /// </summary>
    float GetCircleMonsterNum(GameObject center, List<GameObject> targetObject)
    {
        float result = 0;
        for (int i = 0; i < targetObject.Count; i++)
        {
            if (center != targetObject[i])
            {
                float dis = TortaDorTools.Get2MonsterDis(center.transform, targetObject[i].transform);
                result += dis;
            }
        }
        return result;
    }

    /// <summary>
    /// Scans the player list and returns the last entry tagged "Player", or null if none is tagged.
    /// </summary>
    public static Transform GetCurrentPlayerTransform()
    {
        Transform playerTr = null;
        m_playerTarget.CheckTargetLegal();
        for (int i = 0; i < m_playerTarget.m_gbList.Count; i++)
        {
            if (m_playerTarget.m_gbList[i].tag == "Player")
            {
                playerTr = m_playerTarget.m_gbList[i].transform;
            }
        }
        return playerTr;
    }
}
