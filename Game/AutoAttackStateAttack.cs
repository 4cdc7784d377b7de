/*
 * Attack state of the auto-attack cycle. Each update it checks that the shared m_target is neither
 * dead nor disappeared, then picks one action. The action is posted as a UI_Msg_Attack event
 * rather than performed directly. Skills 1, 2 and 3 are tried in that order, then the
 * weapon-specific charge or normal attack. If none applies, control goes to the search state. It
 * goes to the move state instead when m_assaultSkillCDTime is positive and the target is over 2
 * units away. The static m_isInSkillAction flag, read here and by the move state, holds the
 * current state in place while it is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoAttackStateAttack : AutoAttackState
{
    public override void UpdateCheck()
    {
        base.UpdateCheck();
        // When the target is gone, the state does not switch while m_isInSkillAction is set, so a
        // playing skill finishes before searching resumes.
        if (CheckCanAttack())
        {
            ChooseSkill();
        }
        else
        {
            if(m_isInSkillAction)
            {
                return;
            }
            AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateSearch);
        }
       
    }

    private bool CheckCanAttack()
    {
        // A dead or disappeared target counts as gone. Any non-null target must carry a Creature
        // component.
        if (m_target == null || m_target.GetComponent<Creature>().CreatureState == Creature.CreatureGameState.CGS_Death || m_target.GetComponent<Creature>().CreatureState == Creature.CreatureGameState.CGS_Dispapper)
        {
            return false;
        }
        return true;
    }

    private void ChooseSkill()
    {
        Transform selfTrans = AutoAttackSys.instance.GetPlayer().transform;
        // Uses Get2MonsterDis, the same measure that the charge and normal-attack ranges below are
        // compared against. With no target the distance stays 0.
        float distance = 0;
        if (m_target != null)
        {
            distance = TortaDorTools.Get2MonsterDis(selfTrans, m_target.transform);
        } else
        {
            distance = 0;
        }
        // Hands off to the move state when m_assaultSkillCDTime is above zero,
        // CheckCurMainWeaponSet is true and the target is farther than 2 units. For example, at
        // 3.5 units it moves and at exactly 2 units it stays and attacks.
        if (AutoAttackSys.instance.GetPlayerCtrl().m_assaultSkillCDTime > 0 && EquipSys.Instance.CheckCurMainWeaponSet() && distance > 2 && !m_isInSkillAction)
        {
            AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateMove);
            return;
        }

        // Both rotations run. SetTransRotate faces the target beyond 1 unit. SetRotate may then
        // retarget to the nearest candidate when close during door seeking.
        SetTransRotate(selfTrans);
        SetRotate(selfTrans);
        // The order of the checks sets skill priority. Each success first posts
        // InterruptAutoAttack immediately, then queues the skill message, and returns, so only one
        // action is issued per update.
        if (CheckCanPlaySkill("1"))
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.InterruptAutoAttack, false);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Skill01);
            return;
        }
        else if (CheckCanPlaySkill("2"))
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.InterruptAutoAttack, false);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Skill02);
            return;
        }
        else if (CheckCanPlaySkill("3"))
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.InterruptAutoAttack, false);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Skill03);
            return;
        }
        else if (CheckNormalAttack(distance))
        {
            return;
        }
        
        else
        {
            // Nothing fits the distance, for example a target beyond every charge band. Search
            // again unless a skill is still playing.
            if (m_isInSkillAction)
            {
                return;
            }
            AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateSearch);
        }
    }

    /// <summary>
    /// Chooses by main weapon set. Sets 1, 3 and 5 charge inside the band (min, max] and use a
    /// normal attack at or below min. Sets 2, 4 and 6 only have a normal attack within weapon
    /// range. For example, with knife min 3 and max 8, distance 5 charges, 2 attacks and 9 returns
    /// false. Any other set value also returns false.
    /// </summary>
    private bool CheckNormalAttack(float distance)
    {
        switch (EquipSys.Instance.GetCurMainWeaponSet())
        {
            case 1:
            {
                if (distance > ConstantsData.GetValue(EnumConstants.EC_KnifeChargeMinDis) && distance <= ConstantsData.GetValue(EnumConstants.EC_KnifeChargeMaxDis))
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Charge);
                    return true;
                }
                else if (distance <= ConstantsData.GetValue(EnumConstants.EC_KnifeChargeMinDis))
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.NormalAttack);
                    return true;
                }
                break;
            }
            case 3:
            {
                if (distance > ConstantsData.GetValue(EnumConstants.EC_DoubleKnifeMinDis) && distance <= ConstantsData.GetValue(EnumConstants.EC_DoubleKnifeMaxDis))
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Charge);
                    return true;
                }
                else if (distance <= ConstantsData.GetValue(EnumConstants.EC_DoubleKnifeMinDis))
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.NormalAttack);
                    return true;
                }
                break;
            }
            case 2:
            case 4:
            case 6:
            {
                if (distance <= EquipSys.Instance.GetCurrentWeaponAttackDistance())
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.NormalAttack);

                    return true;
                }
                break;
            }
            case 5:
                {
                    if (distance > ConstantsData.GetValue(EnumConstants.EC_GloveChargeMinDis) && distance <= ConstantsData.GetValue(EnumConstants.EC_GloveChargeMaxDis))
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Charge);
                        return true;
                    }
                    else if (distance <= ConstantsData.GetValue(EnumConstants.EC_GloveChargeMinDis))
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.NormalAttack);
                        return true;
                    }
                    break;
                }
        }
        return false;
    }

    /// <summary>
    /// triggeKey is the skill slot as a string. It is the cooldown dictionary key, and parsed with
    /// int.Parse it is also the slot passed to IsCanUseConsuemSkill, so it must be numeric.
    /// </summary>
    private bool CheckCanPlaySkill(string triggeKey)
    {
        bool isCanPlaySkill = false;
        // Half-auto mode never auto-casts skills. A key present in m_autoAttackCoolDownSkillDic
        // also blocks that skill.
        if (AutoAttackSys.instance.m_currentAAT == AutoAttackSys.AutoAttackType.AAT_HalfAuto)
        {
            isCanPlaySkill = false;
        }
        else if(AutoAttackSys.instance.GetPlayerCtrl().m_autoAttackCoolDownSkillDic.ContainsKey(triggeKey))
        {
            isCanPlaySkill = false;
        }
        else
        {
            Transform selfTrans = AutoAttackSys.instance.GetPlayer().transform;
            // Looks up the combo for the current weapon list, main weapon set and slot. No combo
            // means that slot has no usable skill.
            CCombo combo = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList,EquipSys.Instance.GetCurMainWeaponSet(),triggeKey,0,"self");
            if (combo == null)
            {
                isCanPlaySkill = false;
            }
            else
            {
                // Candidates are gathered within the skill's own m_skillDistance around the
                // player, not the weapon range.
                List<GameObject> monsters = GetGBList(selfTrans.position, combo.m_skill.m_skillDistance);
                List<GameObject> tmepMonsters = new List<GameObject>();

                isCanPlaySkill = CheckMonsterOK(monsters);
                if(isCanPlaySkill)
                {
                    // The last gate is the controller's check for this slot. If no controller
                    // comes back, the result of CheckMonsterOK stands.
                    PlayerController ctrl =  TortaDorTools.GetOrAddComponent<PlayerController>(selfTrans.gameObject);
                    if(ctrl != null)
                    {
                        if(ctrl.IsCanUseConsuemSkill(int.Parse(triggeKey)))
                        {
                            isCanPlaySkill = true;
                        }
                        else
                        {
                            isCanPlaySkill = false;
                        }
                    }

                }
            }

        }

        return isCanPlaySkill;
    }

    /// <summary>
    /// A skill is worth casting when enough candidates are in range, or when any single one is a
    /// CMonster at the configured quality or above, or a CPlayerMonster. For example, with a count
    /// threshold of 3, two ordinary monsters fail and three pass. An empty list returns false when
    /// the threshold is above zero.
    /// </summary>
    private bool CheckMonsterOK(List<GameObject> gbList)
    {

        int monsterCount = gbList.Count;
        if (monsterCount >= (int)ConstantsData.GetValue(EnumConstants.EC_SkillAutoAttack_count))
        {
            return true;
        }
        for (int i = 0; i < gbList.Count;++i)
        {
            if(gbList[i].GetComponent<CMonster>()!=null)
            {
                // Casts m_creatureData to MonsterData, so every CMonster's creature data must be a
                // MonsterData.
                MonsterData data = (MonsterData)gbList[i].GetComponent<Creature>().m_creatureData;
                if(data.m_quality >= (int)ConstantsData.GetValue(EnumConstants.EC_SkillAutoAttack_monster_quality))
                {
                    return true;
                }
            }
            if (gbList[i].GetComponent<CPlayerMonster>() != null)
            {
                return true;
            }
        }
        return false;

    }

    /// <summary>
    /// Public and static so that AutoAttackStateMove also checks it before switching to search.
    /// </summary>
    public static bool m_isInSkillAction = false;
}
