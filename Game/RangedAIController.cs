/*
 * Ranged monster AI that fights from range and breaks away when the target stays close. SetAIState
 * chooses escape, standby, attack or move. HandleAttack counts attacks in m_minAttackNum.
 * HandleEscape resets that count and rolls a new escape duration and threshold. Hitting a
 * ColliderBox turns on m_isFindWayOwn steering, and HandleMoveToPos then raycasts every
 * CHECK_TIME_LIMIT seconds to see whether normal movement can resume.
 */
using UnityEngine;
using System;

public class RangedAIController : AIController {
	private const int MIN_DISTANCE_ATTACK_NUM = 3;
	private const int MIN_DISTANCE_MIN_ATT_NUM = 1;
	private const float MAX_ESCAPE_TIME = 1.5f;
	private const float MIN_ESCAPE_TIME = 0.7f;
	private bool m_hasEscape = false;
	/// <summary>
	/// Number of attacks at close range before another escape is triggered.
	/// </summary>
	private int m_thisMinDistanceAttNum = MIN_DISTANCE_ATTACK_NUM;
	private float m_thisEscapeTime = MAX_ESCAPE_TIME;
	private int m_minAttackNum = 0;
	private float m_startEscapeTime = 0f;
	public bool m_isCanNotMove = false;

	public override void Init()
	{
		base.Init();
		m_hasEscape = false;
		m_minAttackNum = 0;
		m_startEscapeTime = 0;
		m_thisMinDistanceAttNum = UnityEngine.Random.Range(MIN_DISTANCE_ATTACK_NUM,MIN_DISTANCE_MIN_ATT_NUM + 1);
	}

	protected override void SetAIState (float distance)
	{
		if(!m_isCanNotMove)
		{
			// Escape is checked first. The first escape needs one attack within the minimum
			// distance; later escapes need m_thisMinDistanceAttNum attacks. The early return skips
			// the other choices.
			if(GetDistance(m_currentTrans.position,m_targetTrans.position,0) <= m_monsterData.m_minAttackDistance)
			{
				//刚开始逃跑或者逃跑没达到要求
				if((!m_hasEscape && m_minAttackNum >= 1)
				   || (m_minAttackNum >= m_thisMinDistanceAttNum))
				{
					ChangeAIState(AI_State.AS_Escape);
					base.SetAIState (distance);
					return;
				}
			}

			if(m_currentAiState == AI_State.AS_Escape)
			{
				// Escape ends when the distance reaches SAFE_DISTANCE times the maximum attack
				// distance, or when the rolled escape time runs out.
				if(distance >= (SAFE_DISTANCE)*m_monsterData.m_maxAttackDistance )
				{
					ChangeAIState(AI_State.AS_AttackHero);
				}
				else if(GameRoot.m_gameTime - m_startEscapeTime >= m_thisEscapeTime)
				{
					ChangeAIState(AI_State.AS_AttackHero);
				}
			}
			else if(GameRoot.m_gameTime <= m_nextStopBehaviourTime)
			{
				ChangeAIState(AI_State.AS_StandBy);
			}
			else if(GetDistance(m_currentTrans.position,m_targetTrans.position,0) <= m_monsterData.m_maxAttackDistance)
			{
				ChangeAIState(AI_State.AS_AttackHero);
				// Clearing the offset makes the next move pick a fresh direction through
				// ChooseMoveStyle.
				m_offsetPoint = Vector3.zero;
			}
			else if(m_currentAiState == AI_State.AS_AttackHero
			   && GetDistance(m_currentTrans.position,m_targetTrans.position,0) <= m_monsterData.m_maxAttackDistance)
			{
				ChangeAIState(AI_State.AS_AttackHero);
			}
			else
			{
				if(m_offsetPoint == Vector3.zero && !m_isFindWayOwn )
				{
					ChooseMoveStyle(0,360);
				}
				ChangeAIState(AI_State.AS_MoveToPosition);
			}
		}
		else
		{
			if(GetDistance(m_currentTrans.position,m_targetTrans.position,0) <= m_monsterData.m_maxAttackDistance)
			{
				ChangeAIState(AI_State.AS_AttackHero);
			}
			else
			{
				ChangeAIState(AI_State.AS_StandBy);
			}
		}

		base.SetAIState (distance);
	}

	protected override void HandleMoveToPos ()
	{
		base.HandleMoveToPos ();
		if(!m_isFindWayOwn)
		{
			if(GameRoot.m_gameTime - m_currentRandomBeginTime >= m_currentMoveDuration)
			{
				// At the end of each m_currentMoveDuration move there is a 30% chance, after at least one attack, to
				// attack if in range or else pause 0.5 s.
				if(UnityEngine.Random.Range(0,10)<3 && m_attackNum >= 1)
				{
					if(GetDistance(m_currentTrans.position,m_targetTrans.position,0) <= m_monsterData.m_maxAttackDistance)
					{
						ChangeAIState(AI_State.AS_AttackHero);
					}

					else
					{
						m_nextStopBehaviourTime = GameRoot.m_gameTime + 0.5f;
						ChangeAIState(AI_State.AS_StandBy);
					}
				}	
				m_currentRandomBeginTime = GameRoot.m_gameTime;
			}
			else
			{
				MoveToPos();
			}
		}
		else
		{
			// m_checkInterval is accumulated in Update. The ray is 3 units long, cast from 1 unit
			// above the creature along the direction from the target to the creature. If no
			// non-trigger ColliderBox is hit, steering ends.
			if(m_checkInterval > CHECK_TIME_LIMIT)
			{
				m_checkInterval = 0;

				bool isHaveBlock = false;
				if(m_targetTrans != null)
				{
					Vector3 dir = (m_currentTrans.position - m_targetTrans.position).normalized;
					RaycastHit[] rayHitArray = Physics.RaycastAll(m_currentTrans.position + new Vector3(0,1,0),dir, 3);
					for(int i = 0; rayHitArray != null && i< rayHitArray.Length; ++i)
					{
						RaycastHit tmpRayHitResult = rayHitArray[i];
						if(tmpRayHitResult.transform.tag.Equals("ColliderBox"))
						{
							if(!tmpRayHitResult.transform.GetComponent<Collider>().isTrigger)
							{
								isHaveBlock = true;
								break;
							}
						}
					}
				}

				if(!isHaveBlock)
				{
					m_isFindWayOwn = false;
				}
			}

			m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
			m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
		}

	}

	public override void HandleHitCollider (Transform hitTrans = null)
	{
		base.HandleHitCollider (hitTrans);
		if (hitTrans != null)
		{
			if(hitTrans.tag.Equals("ColliderBox"))
			{
				Vector3 forward = m_currentTrans.TransformDirection(Vector3.forward);
				Quaternion quaternionToMove = GetRationToMove(m_targetTrans.transform,15);
				// The new heading is the difference between the rotated and the original forward
				// vector. It is skipped when that vector is near zero, so LookRotation never gets
				// a zero vector.
				if( (quaternionToMove * forward - forward).sqrMagnitude > 0.00001f  )
				{
					m_creature.m_quaternion = Quaternion.LookRotation(quaternionToMove * forward-forward);	
				}
				m_currentTrans.rotation = m_creature.m_quaternion;
				m_isFindWayOwn = true;
				return;
			}
			else if(hitTrans.tag.Equals("Player"))
			{
					// Touching a Player makes that player the new target before the range check
					// below.
					m_targetGB = hitTrans.gameObject;
					m_targetTrans = m_targetGB.transform;
					m_targetCreature = m_targetGB.GetComponent<Creature>();
			}
			float distance  = GetDistance(m_currentTrans.position,m_targetTrans.position,0);
			if(distance <= m_monsterData.m_maxAttackDistance)
			{
				ChangeAIState(AI_State.AS_AttackHero);
			}
			else
			{
				ChooseMoveStyle(0,360);
			}
		}
	}

	protected override void HandleAttack ()
	{
		if(!CanGoToNext())
		{
			return;
		}

		m_minAttackNum++;
		PlayAttack();
		
		base.HandleAttack ();
	}

	protected override void HandleEscape ()
	{
		// A new escape rolls a float duration between 0.7 and 1.5 s and turns the creature away
		// from the target. Following would call SetQuaterniton with the arguments in the opposite
		// order.
		if(!m_hasEscape || m_minAttackNum >= 1)
		{
			m_startEscapeTime = GameRoot.m_gameTime;
			m_thisEscapeTime = UnityEngine.Random.Range(MIN_ESCAPE_TIME,MAX_ESCAPE_TIME);
			m_thisMinDistanceAttNum = UnityEngine.Random.Range(MIN_DISTANCE_ATTACK_NUM,MIN_DISTANCE_MIN_ATT_NUM + 1);
			SetQuaterniton(m_targetTrans.position,m_currentTrans.position);
		}	
		m_hasEscape = true;
		m_minAttackNum = 0;
		
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
		m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
		
		base.HandleEscape ();
	}

	protected void Update()
	{
		base.Update();
		// Feeds the throttled obstacle check in HandleMoveToPos.
		m_checkInterval += Time.deltaTime;
	}
}
