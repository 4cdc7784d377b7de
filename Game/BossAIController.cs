/*
 * Boss AI that chooses between ranged attack, close attack, standby and repositioning from the
 * distance to its target and the monster's attack ranges, and steers around obstacles. SetAIState
 * sets m_isRanged before switching state. HandleHitCollider turns the boss when it touches a
 * ColliderBox and sets m_isFindWayOwn. While that flag is set, HandleMoveToPos raycasts at
 * intervals timed by Update and clears the flag once the way is free, returning to random
 * wandering.
 */
using System;
using UnityEngine;

public class BossAIController : AIController
{
	private float PlayRangedSkillTime = 0f;	//技能冷却时间

	private float PlayRangedStartTime = 0f;	//播放技能的时间
	
	//after have trigger the room, the monster will find the hero to attack.
	protected override void SetAIState(float arg_distance)
	{
		// Missing creature or monster data returns before the base update runs.
		if ((m_creature == null) || (m_monsterData == null))
		   return;
		// Type 4 stands by outside its ranges; with init 2, min 5 and max 10, a distance of 7
		// attacks ranged, 1 attacks close, and 3 or 12 stands by.
		if (((MonsterData)m_creature.m_creatureData).m_type == 4)
		{
			if (arg_distance >= m_monsterData.m_minAttackDistance && arg_distance <= m_monsterData.m_maxAttackDistance )
			{
				m_isRanged = true;
				ChangeAIState(AI_State.AS_AttackHero);
			}
			else if (arg_distance < m_monsterData.m_initAttackDistance)
			{
				m_isRanged = false;
				ChangeAIState(AI_State.AS_AttackHero);
			}
			else
			{
               ChangeAIState(AI_State.AS_StandBy); 
			}
		}
		else
		{
			// While moving, both ranges are scaled by SAFE_DISTANCE, and a distance matching
			// neither range leaves the current state unchanged.
			if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
			{
				if (arg_distance >= m_monsterData.m_minAttackDistance && arg_distance <= m_monsterData.m_maxAttackDistance * SAFE_DISTANCE)
				{
					m_isRanged = true;
					ChangeAIState(AI_State.AS_AttackHero);
				}
				else if (arg_distance <= m_monsterData.m_initAttackDistance * SAFE_DISTANCE)
				{
					m_isRanged = false;
					ChangeAIState(AI_State.AS_AttackHero);
				}
			}
			else
			{
				// This test comes first, so with init 2 and min 5 a distance of exactly 5
				// repositions instead of attacking ranged.
				if (arg_distance > m_monsterData.m_initAttackDistance && arg_distance <= m_monsterData.m_minAttackDistance)
				{
					ChangeAIState(AI_State.AS_MoveToPosition);
				}
				else if (arg_distance >= m_monsterData.m_minAttackDistance && arg_distance <= m_monsterData.m_maxAttackDistance )
				{
					m_isRanged = true;
					ChangeAIState(AI_State.AS_AttackHero);
				}
				else if (arg_distance < m_monsterData.m_initAttackDistance)
				{
					m_isRanged = false;
					ChangeAIState(AI_State.AS_AttackHero);
				}
				else
				{
					// Anything beyond the maximum attack distance makes the boss reposition.
					ChangeAIState(AI_State.AS_MoveToPosition);
				}
			}
		}
		base.SetAIState(arg_distance);
	}
	
	//这里是实现Gameobject 在地图上行走的方法实现，主要是通过设置方向量和朝向实现
	protected override void HandleMoveToPos()
	{	
		base.HandleMoveToPos();	
		// Without an obstacle to steer around, a new random direction is chosen every
		// m_currentMoveDuration seconds and the boss keeps moving in between.
		if (m_isFindWayOwn == false)
		{
			//一段时间进来就改变待机的时间，随机计算
			if (GameRoot.m_gameTime - m_currentRandomBeginTime >= m_currentMoveDuration)
			{
				//0和360代表方向的开始和结束
				ChooseMoveStyle(0, 360);
				// Restarting the timer makes the next direction change wait another full duration.
				m_currentRandomBeginTime = GameRoot.m_gameTime;
			} 
			else
			{
				MoveToPos();
			}
		}
		//判断自身与目标的Trans位置是否有碰撞，如果没有碰撞，就没有找到自己的路了
		else
		{
			//一定的时间执行检测一次
			if (m_checkInterval > CHECK_TIME_LIMIT)
			{
				// Resetting the counter limits the raycast to once per CHECK_TIME_LIMIT of time
				// accumulated in Update.
				m_checkInterval = 0;
				bool isExistCollider = false;
				//如果Gameobject对象存在目标对象
				if(m_targetTrans != null)
				{
					//计算两次刷新之间的位置的差值向量，然后进行单位化处理，一个单位向量，大小为1的向量
					Vector3 dir = (m_currentTrans.position - m_targetTrans.position).normalized;
					// The ray starts one unit above the boss and reaches 3 units; only non-trigger
					// ColliderBox hits count as blocking.
					RaycastHit[] hits = Physics.RaycastAll(m_currentTrans.position + new Vector3(0, 1, 0), dir, 3);
					if (hits != null)
					{
						for (int i = 0; i < hits.Length; i++)
						{
							if (hits[i].transform.tag.Equals("ColliderBox") &&!hits[i].transform.GetComponent<Collider>().isTrigger)
							{//碰撞区域存在一个collider物体对象不是trigger属性
								isExistCollider = true;
								break;
							}
						}
					}
				}
				//监测完成，返回的结果计算结束判断是否存在碰撞对象
				if (!isExistCollider)
				{
					// Clearing the flag sends the next call back to random wandering.
					m_isFindWayOwn = false;


				}
			}
			// While steering around an obstacle, the boss is kept moving at its total move speed.
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
			m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
		}
	}
	
	
	//当碰撞物非treigger时的处理实现
	public override void HandleHitCollider(Transform hitTrans)
	{
		base.HandleHitCollider(hitTrans);
		if (hitTrans != null)
		{
			if (hitTrans.tag.Equals("ColliderBox"))
			{
				/*
				 * 调整当前Target的方向
				 */
				Vector3 targetDir = m_currentTrans.TransformDirection(Vector3.forward);
				Quaternion rationToMove = GetRationToMove(m_targetTrans.transform, 15);
				// A facing is set only when the rotated and original forward vectors differ, since
				// LookRotation of a near-zero vector has no usable direction.
				if ((rationToMove * targetDir - targetDir).sqrMagnitude > 0.00001f)
				{
					m_creature.m_quaternion = Quaternion.LookRotation (rationToMove * targetDir - targetDir);
				}
				m_currentTrans.rotation = m_creature.m_quaternion;
				// The flag switches HandleMoveToPos to periodic obstacle checks.
				m_isFindWayOwn = true;
				return;
			}
			else if ( hitTrans.tag.Equals("Player") )
			{
				//获取当前的Gameobject对象的位置和Target的位置进行计算距离
				float arg_distance = GetDistance(m_currentTrans.position,GameTargetManager.CreateInstance().GetPlayer().transform.position, 0);
				//‘player’代表的就是玩家的gameobject对象
				m_targetGB = hitTrans.gameObject;
				m_targetTrans = m_targetGB.transform;
				//Creature用于的是Gameobject上的组件
				m_targetCreature = m_targetGB.GetComponent<Creature>();
			}
			// For a Player hit the target is now the touched object; for other tags the existing
			// target is used.
			float distance = GetDistance(m_currentTrans.position,m_targetTrans.position, 0);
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
				// Outside both attack ranges the boss picks a new random direction.
				ChooseMoveStyle(0, 360);
			}
		}
	}
	
	protected override void HandleAttack()
	{
		if (!CanGoToNext())
		{
			return;
		}
		PlayAttack();
		//攻击英雄后的动作处理
		base.HandleAttack();
	}
	protected void Update()
	{
		base.Update();
		// This accumulates the frame time that the obstacle check compares with CHECK_TIME_LIMIT.
		m_checkInterval += Time.deltaTime;
	}
}
