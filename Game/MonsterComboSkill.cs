/*
 * Unity component that fills its own PMonsterSkillSys from a skill list or player data, then gives
 * that same instance to its combo manager, which reads skill levels from it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterComboSkill : MonoBehaviour
{
    public CMonsterComboMgr m_comboMgr = new CMonsterComboMgr();
    public PMonsterSkillSys m_skillMgr = new PMonsterSkillSys();

    public void Init(List<tortador.SkillInfo> skills, PlayerData playerData = null)
    {
        m_skillMgr.Init();
        m_skillMgr.InitPSkill(skills, false, playerData);
        m_comboMgr.m_skillMgr = m_skillMgr;
    }
}
