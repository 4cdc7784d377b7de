/*
 * Runs an NPC fighter's AI by choosing a target, measuring flat edge-to-edge distance to it, and
 * switching between stand-by, moving and attacking. In convoy games the NPC only waits or walks
 * toward the current pass door, and a NPCMoveIsReady handler that Init registers flips between the
 * two. Otherwise SetAIState loads a skill, reacquires the target if it is gone or dead, then
 * compares distance against the monster's init, min and max attack distances. HandleAttack lets
 * each swing through only when CanGoToNext allows it, and HandleHitCollider re-runs the range test
 * whenever something is bumped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NpcAIController : AIController
{
	/// <summary>
	/// Game time when the current move leg began; HandleMoveToPos picks a new move style once
	/// m_currentMoveDuration seconds have passed since then.
	/// </summary>
	private float m_currentMoveBeginTime;

	private float m_currentRandomBeginTime;

	private float m_idleTime;

	private Quaternion m_currentDirection;

	private GameObject m_attackTarget;

	protected Creature m_attackTargetCreature;

	/// <summary>
	/// Target's CharacterController radius times its z scale, subtracted from centre distance so
	/// ranges are measured to the target's edge.
	/// </summary>
	private float m_attackTargetScale;

	/// <summary>
	/// Read only in convoy games, where it selects between stand-by and moving toward the pass
	/// door.
	/// </summary>
	private bool m_isReadyToMove;

	private float m_currentMoveDuration = 3f;

	private Vector3 m_lastPosition = Vector3.zero;

	private float m_castDistance = float.MaxValue;

	public override void Init()
	{
		base.Init();
		m_currentMoveBeginTime = 0f;
		m_currentRandomBeginTime = 0f;
		m_idleTime = 0f;
		m_currentMoveDuration = 3f;
		m_attackTarget = null;
		m_attackTargetCreature = null;
		m_attackTargetScale = 0f;
		m_castDistance = float.MaxValue;
		// The integer overload excludes the upper bound, so the starting heading is a whole degree
		// from -180 to 179.
		float startAngle = (float)UnityEngine.Random.Range(-180, 180);
		m_currentDirection = Quaternion.AngleAxis(startAngle, Vector3.up);
		m_lastPosition = Vector3.zero;
		// p1 must carry a boxed bool. The argument 0f is a placeholder, because the non-convoy
		// path recomputes distance itself.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.NPCMoveIsReady, (EventSysCallBack)delegate(EEventType eventId, object p1, object p2)
		{
			m_isReadyToMove = (bool)p1;
			SetAIState(0f);
		});
	}

	public override GameObject GetCurTarget()
	{
		return m_attackTarget;
	}

	protected override void SetAIState(float distance)
	{
		if (GameState.GetGameType() == GameType.TYPE_Convoy)
		{
			if (!m_isReadyToMove)
			{
				ChangeAIState(AI_State.AS_StandBy);
			}
			else
			{
				ChangeAIState(AI_State.AS_MoveToPosition);
			}
		}
		else
		{
			// With no skill available the method returns and leaves the current AI state
			// unchanged.
			if (m_currentSkill == null)
			{
				GetCurrentSkill();
			}
			if (m_currentSkill == null)
			{
				return;
			}
			if (!CheckTargetLegal())
			{
				InitTarget();
			}
			if (m_currentSkill.m_targetType == 1)
			{
				m_castDistance = m_currentSkill.m_skillDistance;
			}
			else
			{
				m_castDistance = m_monsterData.m_initAttackDistance;
			}
			// Checked again after InitTarget, since reacquiring can still find nothing.
			if (!CheckTargetLegal())
			{
				ChangeAIState(AI_State.AS_StandBy);
				return;
			}
			// Overwrites the distance argument with the cached edge radius applied.
			distance = GetDistance(m_currentTrans.position, m_attackTarget.transform.position, m_attackTargetScale);
			// While already moving, both attack bands are widened by SAFE_DISTANCE and the ranged
			// band is tested first. If neither matches, the state is left as it is and the NPC
			// keeps moving.
			if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
			{
				if (distance >= m_monsterData.m_minAttackDistance && distance <= m_monsterData.m_maxAttackDistance * SAFE_DISTANCE)
				{
					m_isRanged = true;
					ChangeAIState(AI_State.AS_AttackHero);
				}
				else if (distance <= m_monsterData.m_initAttackDistance * SAFE_DISTANCE)
				{
					m_isRanged = false;
					ChangeAIState(AI_State.AS_AttackHero);
				}
			}
			else if (distance > m_monsterData.m_initAttackDistance && distance <= m_monsterData.m_minAttackDistance)
			{
				ChangeAIState(AI_State.AS_MoveToPosition);
			}
			else if (distance >= m_monsterData.m_minAttackDistance && distance <= m_monsterData.m_maxAttackDistance)
			{
				m_isRanged = true;
				ChangeAIState(AI_State.AS_AttackHero);
			}
			else if (distance < m_monsterData.m_initAttackDistance)
			{
				m_isRanged = false;
				ChangeAIState(AI_State.AS_AttackHero);
			}
			else
			{
				ChangeAIState(AI_State.AS_MoveToPosition);
			}
		}
	}

	/// <summary>
	/// Heights are zeroed, so only horizontal separation counts, and the result goes negative when
	/// the two overlap. Example: centres 6 apart with radius 0.5 and z scale 2 give 5.
	/// </summary>
	protected float GetDistance(Vector3 pos1, Vector3 pos2, float offset = 0f)
	{
		float result = 0f;
		pos1.y = 0f;
		pos2.y = 0f;
		float radiusOffset = offset;
		// A zero offset falls back to m_attackTarget's controller whatever pos2 is, so the target
		// must be set.
		if (radiusOffset == 0f)
		{
			CharacterController targetController = m_attackTarget.GetComponent<CharacterController>();
			if (targetController != null)
			{
				radiusOffset = targetController.radius * m_attackTarget.transform.localScale.z;
			}
			else
			{
				radiusOffset = 0f;
			}
		}
		result = (pos2 - pos1).magnitude - radiusOffset;
		return result;
	}

	/// <summary>
	/// False for a missing target, a missing Creature component or a dead creature.
	/// </summary>
	private bool CheckTargetLegal()
	{
		bool result = true;
		if (m_attackTarget == null)
		{
			result = false;
		}
		else if (m_attackTargetCreature == null)
		{
			result = false;
		}
		else if (m_attackTargetCreature.CreatureState == Creature.CreatureGameState.CGS_Death)
		{
			result = false;
		}
		return result;
	}

	protected virtual void InitTarget()
	{
		// Target type 1 uses the base controller's m_targetGB, which must then be set. Other types
		// search for the nearest enemy.
		if (m_currentSkill.m_targetType == 1)
		{
			m_attackTarget = m_targetGB;
			m_attackTargetCreature = m_targetGB.GetComponent<Creature>();
		}
		else
		{
			m_attackTarget = GetNearestGB();
			if (m_attackTarget != null)
			{
				m_attackTargetCreature = m_attackTarget.GetComponent<Creature>();
			}
		}
		if (!(m_attackTarget != null))
		{
			return;
		}
		CharacterController targetController = m_attackTarget.GetComponent<CharacterController>();
		if (targetController != null)
		{
			m_attackTargetScale = targetController.radius * m_attackTarget.transform.localScale.z;
		}
		else
		{
			m_attackTargetScale = 0f;
		}
	}

	/// <summary>
	/// Returns null when no candidate passes the filter.
	/// </summary>
	private GameObject GetNearestGB()
	{
		float nearestDistance = float.MaxValue;
		GameObject result = null;
		List<GameObject> targetList = CAutoFocusTarget.m_monsterTarget.GetTargetList();
		for (int i = 0; i < targetList.Count; i++)
		{
			// Only listed creature types that are not invincible count.
			if ((TortaDorTools.GetComponent<CMonster>(targetList[i]) != null || TortaDorTools.GetComponent<CPlayerMonster>(targetList[i]) != null || TortaDorTools.GetComponent<CBeautyGrilBroken>(targetList[i]) != null || TortaDorTools.GetComponent<ShanZhaiDoorCreature>(targetList[i]) != null || TortaDorTools.GetComponent<NoBoneCreatureBroken>(targetList[i]) != null) && !TortaDorTools.GetComponent<Creature>(targetList[i]).GetInvincilbe())
			{
				CMonster monster = targetList[i].GetComponent<CMonster>();
				// A boss within 10 units of m_targetTrans wins at once and ends the scan. A boss
				// farther away still competes on distance.
				if (monster != null && monster.m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
				{
					Vector3 bossOffset = m_targetTrans.position - targetList[i].transform.position;
					if (bossOffset.magnitude < 10f)
					{
						result = targetList[i];
						break;
					}
				}
				// Unlike GetDistance, this is full 3D centre distance.
				float magnitude = (m_currentTrans.position - targetList[i].transform.position).magnitude;
				if (magnitude < nearestDistance)
				{
					result = targetList[i];
					nearestDistance = magnitude;
				}
			}
		}
		return result;
	}

	protected virtual bool CanGoToNext()
	{
		bool result = true;
		// Each check runs, so the stop timer counts down even when an earlier check already
		// blocks.
		if (GameRoot.m_gameTime < m_creature.m_standUpBehaviourTime)
		{
			result = false;
		}
		if (GameRoot.m_gameTime - m_lastAttackTime <= 0.2f)
		{
			result = false;
		}
		// The timer drops by one frame's delta per call and blocks until it reaches zero or below.
		if (m_stopLeftTime > 0f)
		{
			m_stopLeftTime -= Time.deltaTime;
			result = false;
		}
		return result;
	}

	protected override void HandleAttack()
	{
		if (CanGoToNext())
		{
			PlayAttack();
			base.HandleAttack();
		}
	}

	protected override void PlayAttack()
	{
		SetQuaterniton(m_currentTrans.position, m_attackTarget.transform.position);
		// With stop time left, the NPC only turns to face the target.
		if (!(m_stopLeftTime > 0f))
		{
			m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
			AddAttackInfoList(0f);
		}
	}

	protected override void HandleFollowing()
	{
		base.HandleFollowing();
	}

	protected override void HandleMoveToPos()
	{
		base.HandleMoveToPos();
		// A new style is chosen at most every m_currentMoveDuration seconds, and no steering
		// happens on that frame.
		if (GameRoot.m_gameTime - m_currentMoveBeginTime >= m_currentMoveDuration)
		{
			ChooseMoveStyle(0f, 360f);
			m_currentMoveBeginTime = GameRoot.m_gameTime;
		}
		else if (GameState.GetGameType() == GameType.TYPE_Convoy)
		{
			MoveToPassDoor();
		}
		else
		{
			MoveToPos();
		}
	}

	protected void MoveToPassDoor()
	{
		// Does nothing when no pass door is current.
		if (GameTargetManager.CreateInstance().GetCurrentNPCPassDoor() != null)
		{
			SetQuaterniton(m_currentTrans.position, GameTargetManager.CreateInstance().GetCurrentNPCPassDoor().transform.position + m_offsetPoint);
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
			m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
		}
	}

	protected void MoveToPos()
	{
		SetQuaterniton(m_currentTrans.position, m_attackTarget.transform.position + m_offsetPoint);
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
		m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
	}

	public override void HandleHitCollider(Transform hitTrans)
	{
		base.HandleHitCollider(hitTrans);
		if (!(hitTrans != null))
		{
			return;
		}
		// An "Enemy" hit becomes the new target. Distance uses offset 0, so that object's own
		// controller radius applies, and the widened bands from the moving case are used.
		if (hitTrans.tag.Equals("Enemy"))
		{
			m_attackTarget = hitTrans.gameObject;
			float distance = GetDistance(m_currentTrans.position, m_attackTarget.transform.position);
			if (distance >= m_monsterData.m_minAttackDistance && distance <= m_monsterData.m_maxAttackDistance * SAFE_DISTANCE)
			{
				m_isRanged = true;
				ChangeAIState(AI_State.AS_AttackHero);
			}
			else if (distance <= m_monsterData.m_initAttackDistance * SAFE_DISTANCE)
			{
				m_isRanged = false;
				ChangeAIState(AI_State.AS_AttackHero);
			}
			else
			{
				ChooseMoveStyle(0f, 360f);
			}
		}
		else if (m_attackTarget != null)
		{
			float distance2 = GetDistance(m_currentTrans.position, m_attackTarget.transform.position);
			if (distance2 >= m_monsterData.m_minAttackDistance && distance2 <= m_monsterData.m_maxAttackDistance * SAFE_DISTANCE)
			{
				m_isRanged = true;
				ChangeAIState(AI_State.AS_AttackHero);
			}
			else if (distance2 <= m_monsterData.m_initAttackDistance * SAFE_DISTANCE)
			{
				m_isRanged = false;
				ChangeAIState(AI_State.AS_AttackHero);
			}
			else
			{
				ChooseMoveStyle(0f, 360f);
			}
		}
	}
}
