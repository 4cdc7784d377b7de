/*
 * Enemy card creature in real-time PvP that targets its summoner, taking RealTimePVPSys's player
 * controller when none is set. Each AI tick it checks its lifetime, waits out stop time and picks
 * a skill. It then moves toward the cast target or attacks it, depending on the skill's cast
 * distance.
 */
using UnityEngine;

public class RTPVPCardAIController : CardAIController {

	public PlayerControllerBase m_summoner = null;
	public override void Init()
	{
		base.Init();
		if(m_summoner == null)
		{
			m_summoner = RealTimePVPSys.Instance.m_playerController;
		}

		SetCurTarget(m_summoner.gameObject);
		InitStartPos();
		m_mineCampType = FightLogic.EnumCampType.ECT_Enemy;
	}
	
	protected override void SetAIState(float distance)
	{
		// The lifetime check comes first, so an expired creature is destroyed even while stopped
		// or without a skill.
		if(GameRoot.m_gameTime - m_bornTime > ConstantsData.GetValue(EnumConstants.EC_CardCreatureLifeTime))
		{
			DestroyCardCreature();
			return;
		}
		if( m_stopLeftTime > 0)
		{
			return;
		}
		//N选角色没有出生后发动技能的，这种情况...不建议使用这个函数
		if(m_currentSkill == null)
		{
			GetCurrentSkill();
		}

		if(m_currentSkill == null)
		{
			return;
		}
		#region 判断技能释放的距离
		if( m_currentSkill.m_targetType == 1 )//接施法距离
		{
			m_castDistance = m_currentSkill.m_skillDistance;
		}
		#endregion

		if (!CheckTargetLegal()) 
		{
			//此时必须直接走了。。
			ChangeAIState(AI_State.AS_MoveToPosition);
			return;
		}

		//追逐状态，AI需要一直移动，以保证距离，此时必须允许AI重新走，但一个原来的目标客户端没有发现时会出现问题，一路走着就一动不动了，需要在放技能的时候把他返回主城。
		if (GetDistance(m_currentTrans.position, m_castTarget.transform.position, m_castTargetScale) > m_castDistance) 
		{
			ChangeAIState(AI_State.AS_MoveToPosition);
		}
		//此时需要放技能。。
		else if(GetDistance (m_currentTrans.position, m_castTarget.transform.position, m_castTargetScale) <= m_castDistance)
		{
			ChangeAIState(AI_State.AS_AttackHero);
			return;
		}
	}
	
	/// <summary>
	/// Left empty: the target comes from SetCurTarget in Init instead.
	/// </summary>
	protected override void InitTarget()
	{
		//直接不用刚开始，后面由什么函数复制。
	}
}
