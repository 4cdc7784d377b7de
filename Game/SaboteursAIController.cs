/*
 * Monster AI that attacks immediately, then follows its target. It attacks a second time once
 * within m_initAttackDistance, and after that it keeps its current state while in range.
 * HandleAttack sets m_isDeathAttack, which moves SetAIState from the first attack to the
 * follow-and-close-in phase.
 */
using UnityEngine;

public class SaboteursAIController : AIController 
{
	private const float Min_Move_Distance = 0.5f; // 接近主堡最近距离
	private bool m_isDeathAttack = false;
	private float m_attackDistance = Min_Move_Distance;
	private bool m_isRealAttack = false;

	public override void Init()
	{
		base.Init();
		m_attackDistance = m_monsterData.m_minAttackDistance;
		m_isRealAttack = false;
		m_isDeathAttack = false;
		// This overrides the assignment above, so m_attackDistance always ends as 0.
		m_attackDistance = Min_Move_Distance*0f;
	}
	
	protected override void SetAIState (float distance)
	{
		base.SetAIState (distance);

		if(!m_isDeathAttack)
		{
			ChangeAIState(AI_State.AS_AttackHero);
		}
		else if(GetDistance(m_currentTrans.position,m_targetTrans.position,0) < m_monsterData.m_initAttackDistance)
		{
			if(!m_isRealAttack)
			{
				m_isRealAttack = true;
				ChangeAIState(AI_State.AS_AttackHero);
			}
		}
		else
		{
			ChangeAIState(AI_State.AS_FollowHero);
		}
	}
	
	protected override void HandleAttack ()
	{
		if(!CanGoToNext())
		{
			return;
		}
		
		m_attackNum++;
		PlayAttack();


		m_isDeathAttack = true;
		
		base.HandleAttack ();
	}
	
	protected override void HandleFollowing ()
	{
		base.HandleFollowing ();
		// Turns to face the target on each follow step and moves at the monster's total move
		// speed.
		SetQuaterniton(m_currentTrans.position, m_targetTrans.position);
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
		m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
	}

}
