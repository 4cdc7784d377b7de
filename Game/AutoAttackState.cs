/*
 * Base class for the auto-attack states. It holds the target they all share, plus helpers that
 * pick candidates, turn the player toward them and filter them by range. m_target is static, so a
 * target chosen by one state subclass is what the next state acts on after AutoAttackSys.SetState
 * switches states. InitState must run before m_autoAttackSys is read, and UpdateCheck is the
 * per-update hook that subclasses override. Both candidate helpers read
 * CAutoFocusTarget.m_monsterTarget's list. They keep only objects that carry one of six creature
 * component types and are not flagged invincible.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using UnityEngine;

public class AutoAttackState
{
    /// <summary>
    /// Binds the state to its owning system. Call this before anything in the state reads
    /// m_autoAttackSys.
    /// </summary>
    public void InitState(AutoAttackSys autoAttackSys)
    {
        m_autoAttackSys = autoAttackSys;
    }

    /// <summary>
    /// Per-update hook. The base does nothing, and each subclass here calls it before its own
    /// checks.
    /// </summary>
    public virtual void UpdateCheck()
    {
    }

    /// <summary>
    /// Reads the shared static m_target, so the answer reflects whichever state last set it. A
    /// target without CMonster is never a boss. Quality at or above the configured boss quality
    /// counts, so with a threshold of 3, quality 3 is a boss and quality 2 is not.
    /// </summary>
    public static bool GetTargetIsBoss()
    {
        if (m_target == null)
        {
            return false;
        }

        CMonster monster = m_target.GetComponent<CMonster>();
        if (monster != null && monster.m_monsterData.m_quality >= (int)ConstantsData.GetValue(EnumConstants.EC_MonsterBossQuality))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Linear scan for the closest eligible candidate. It returns null when the list is empty or
    /// every entry is filtered out. On a tie the earlier entry is kept, because the comparison is
    /// strict.
    /// </summary>
    protected GameObject GetNearestGB()
    {
        float minDistance = float.MaxValue;
        GameObject minDistGB = null;

        List<GameObject> monsters = CAutoFocusTarget.m_monsterTarget.GetTargetList();
        Transform playerTrans = AutoAttackSys.instance.GetPlayer().transform;
        for (int i = 0; i < monsters.Count; ++i)
        {
            // Skip anything that carries none of the six attackable component types.
            if (monsters[i].GetComponent<CMonster>() == null  && monsters[i].GetComponent<ShanZhaiDoorCreature>() == null && monsters[i].GetComponent<CBeautyGrilBroken>() == null && monsters[i].GetComponent<NoBoneCreatureBroken>() == null && monsters[i].GetComponent<CPlayerMonster>() == null && monsters[i].GetComponent<CBroken>() == null)
            {
                continue;
            }
            // Invincible or tomb-invincible creatures are never chosen. Any entry that passed the
            // type check must carry a Creature component here.
            if (monsters[i].GetComponent<Creature>().GetInvincilbe() || monsters[i].GetComponent<Creature>().GetTombInvincilbe())
            {
                continue;
            }

            float distance = (playerTrans.position - monsters[i].transform.position).magnitude;

            // In world boss mode the center-to-center distance is replaced by
            // TortaDorTools.Get2MonsterDis.
            if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
            {
                distance = TortaDorTools.Get2MonsterDis(playerTrans,monsters[i].transform);
            }

            if (distance < minDistance)
            {
                minDistGB = monsters[i];
                minDistance = distance;
            }
        }

        return minDistGB;
    }

    /// <summary>
    /// Turns the player toward m_target on the horizontal plane only, because y is zeroed. m_target
    /// must be non-null on entry.
    /// </summary>
    protected void SetRotate(Transform selfTrans)
    {
        Vector3 targetPos = m_target.transform.position;
        Vector3 dir1 = targetPos - selfTrans.position;
        dir1.y = 0;
        // Within 1 unit while AutoAttackSys is looking for a door, it swaps m_target for the
        // nearest candidate and skips rotating. m_target may become null here, and code running
        // after this call must allow for that.
        if (dir1.magnitude <= 1.0f && AutoAttackSys.instance.m_lookingDoor)
        {
            m_target = GetNearestGB();
            return;
        }

        Quaternion quaternion1 = selfTrans.rotation;
        // The threshold avoids calling LookRotation on a zero vector. Below it the current
        // rotation is kept, but it is still copied into the player's m_quaternion.
        if (dir1.sqrMagnitude > 0.00001f)
        {
            quaternion1 = Quaternion.LookRotation(dir1);
            selfTrans.transform.rotation = quaternion1;
        }
        AutoAttackSys.instance.GetPlayer().m_quaternion = quaternion1;
    }

    /// <summary>
    /// Same facing logic as SetRotate, but within 1 unit it just returns and never retargets.
    /// </summary>
    protected void SetTransRotate(Transform selfTrans)
    {
        Vector3 targetPos = m_target.transform.position;
        Vector3 dir1 = targetPos - selfTrans.position;
        dir1.y = 0;
        if (dir1.magnitude <= 1.0f)
        {
            return;
        }

        Quaternion quaternion1 = selfTrans.transform.rotation;
        if (dir1.sqrMagnitude > 0.00001f)
        {
            quaternion1 = Quaternion.LookRotation(dir1);
            selfTrans.transform.rotation = quaternion1;
        }
        AutoAttackSys.instance.GetPlayer().m_quaternion = quaternion1;
    }

    protected List<GameObject> GetChargeDistanceGBList(Vector3 pos)
    {
        // Range is the equipped weapon's attack distance.
        return GetGBList(pos,EquipSys.Instance.GetCurrentWeaponAttackDistance());
    }

    protected List<GameObject> GetMeleeDistanceGBList(Vector3 pos)
    {
        // Fixed 3-unit radius.
        return GetGBList(pos, 3f);
    }

    /// <summary>
    /// Returns a new list of eligible candidates within distance of pos, inclusive at the boundary.
    /// An empty source gives an empty list.
    /// </summary>
    protected List<GameObject> GetGBList(Vector3 pos, float distance)
    {
        List<GameObject> gbs = new List<GameObject>();
        List<GameObject> monsters = CAutoFocusTarget.m_monsterTarget.GetTargetList();

        for (int i = 0; i < monsters.Count; ++i)
        {            
            if (monsters[i].GetComponent<CMonster>() == null && monsters[i].GetComponent<CPlayerMonster>() == null
                && monsters[i].GetComponent<CBeautyGrilBroken>() == null && monsters[i].GetComponent<ShanZhaiDoorCreature>() == null && monsters[i].GetComponent<NoBoneCreatureBroken>() == null && monsters[i].GetComponent<CBroken>() == null)
            {
                continue;
            }
            if(monsters[i].GetComponent<Creature>().GetInvincilbe() || monsters[i].GetComponent<Creature>().GetTombInvincilbe())
            {
                continue;
            }

            float curDistance = Vector3.Magnitude(monsters[i].transform.position - pos);
            CMonster a = monsters[i].GetComponent<CMonster>();
            // Every candidate in world boss mode, and any CMonster at or above boss quality, is
            // measured with Get2MonsterDis instead of the raw distance.
            if (GameState.GetGameType() == GameType.TYPE_WorldBoss || a!=null && a.m_monsterData.m_quality >= (int)ConstantsData.GetValue(EnumConstants.EC_MonsterBossQuality))
            {
                curDistance = TortaDorTools.Get2MonsterDis(pos,monsters[i].transform);
            }

            if(curDistance <= distance)
            {
                gbs.Add(monsters[i]);
            }
        }

        return gbs;
    }



    protected AutoAttackSys m_autoAttackSys;
    /// <summary>
    /// Static, so it is shared across all state instances and subclasses. Null means there is no
    /// current target.
    /// </summary>
    protected static GameObject m_target;
}
