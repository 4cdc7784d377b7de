/*
 * Two plain data holders: BossHPClass bundles a boss HP display type with current and total HP and
 * two display flags, and PVEBossSkillMoveInfo pairs a monster key and skill tag with a position.
 */
using UnityEngine;

public class BossHPClass
{
	public BossHPClass(BossHPDataType type, bool showHP = false, bool showAppearAnim = false, long curHP = 0, long totalHP = 0)
	{
		m_type = type;
		m_currentHP = curHP;
		m_totalHP = totalHP;
		m_isShowHP = showHP;
		m_isShowAppearAnim = showAppearAnim;
	}

	public BossHPDataType m_type;
	public long m_currentHP;
	public long m_totalHP;
	public bool m_isShowHP;
	public bool m_isShowAppearAnim;
}

public class PVEBossSkillMoveInfo
{
	public PVEBossSkillMoveInfo(long key, int skillTag, Vector3 pos)
	{
		m_monsterKey = key;
		m_skillTag = skillTag;
		m_pos = pos;
	}

	public long m_monsterKey;
	public int m_skillTag;
	public Vector3 m_pos;
}
