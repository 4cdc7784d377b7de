/*
 * Keeps a pet following its hero. SetAIState switches between following, stand-by and a timed
 * random animation, based on the distance to the hero and the hero's state. HandleFollowing moves
 * the pet, either with a lazily added NavMeshAgent or by turning it and setting its speed. Init
 * registers event handlers, reads tuning constants, adopts the target passed to InitTarget and
 * places the pet. Event handlers only set m_needResetPos, and SetAIState consumes it by snapping
 * the pet back. Each time the agent is disabled, m_isInAgentMove is cleared with it, so the next
 * follow frame re-enables the agent and plans a new path.
 */
using UnityEngine;

public class PetAIController : AIController
{
	float m_castDistance = float.MaxValue;

	/// <summary>
	/// Holds the GameObject passed to InitTarget until UpdateTargetGB adopts it during Init and
	/// clears it.
	/// </summary>
	protected GameObject m_castTarget;
	
	/// <summary>
	/// One-shot spawn position from InitPos, used once by InitStartPos and then reset together with
	/// m_setInitPos.
	/// </summary>
	private Vector3 m_initPos = Vector3.zero;
	
	bool m_needResetPos = false;

	bool m_hasPlayInSceneFx = false;
	
	float m_standByToRandomTime = 0f;
	float m_randomToStandTime = 0f;
	
	bool m_setInitPos = false;

	/// <summary>
	/// Stand-by time before a random animation starts, read from constants in Init.
	/// </summary>
	float RANDOM_ANIMAL_TIME;

	NavMeshAgent m_navMeshAgent;
	private Vector3 m_targetPos = Vector3.zero;
	/// <summary>
	/// Both factors scale m_followDistance. With the defaults 3, 0.3 and 0.6, following stops
	/// inside 0.9 and the faster speed applies beyond 1.8; Init replaces all three from constants.
	/// </summary>
	private float m_minFollowDiff = 0.3f;
	private float m_mediumFollowDiff = 0.6f;
	//是否是滑动到英雄的intAgent状态
	public bool m_isInAgentMove = false;
	//跟随英雄的距离
	private float m_followDistance = 3f;
	public bool m_useNavMeshAgent = true;
	bool m_isPlaySceneAnimalNow = false;
	

	public override void Init()
	{
		base.Init();
		
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.AutoAttackSearchDoor, 
		                                             (eventId, p1, p2) =>{
			if ((bool)p1 == false) {
				// When p1 is false and the pet is more than twice the follow distance from the
				// hero (beyond 6 with the default of 3), it is snapped back on the next
				// SetAIState.
				float distance = GetDistance(m_targetTrans.position + m_offsetPoint, m_currentTrans.position, 0);
				if (distance > m_followDistance * 2) {
					m_needResetPos = true;
				}
			}
		});

		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PetResetPos, (eventId, p1, p2) =>
		                                             {
			m_needResetPos = true;
		});

		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SceneTriggerPlayAnim, (eventId, p1, p2) =>
		                                             {
			m_needResetPos = true;
			m_isPlaySceneAnimalNow = (bool)p1;
		});

		// The component is switched off while the team is in war and back on when this player runs
		// again.
		EventSys.Instance.AddHander(EEventType.PveTeamSys_EnterWar, (eventid, o1, o2) => {
			enabled = false;			
		});
			
		EventSys.Instance.AddHander(EEventType.PveTeamSys_SelfEnterRunning, (eventid, o1, o2) => {
			enabled = true;			
		});

		m_castDistance = float.MaxValue;

		RANDOM_ANIMAL_TIME = ConstantsData.GetValue(804008);

		m_hasPlayInSceneFx = false;

		m_standByToRandomTime = RANDOM_ANIMAL_TIME;
		m_randomToStandTime = 0f;
		
		// InitStartPos reads m_targetTrans, so the target must be adopted first. InitTarget
		// therefore has to be called before Init for its target to take effect.
		UpdateTargetGB();
		
		InitStartPos();
		
		m_isInAgentMove = false;

		m_followDistance = ConstantsData.GetValue(804015);

		m_minFollowDiff = ConstantsData.GetValue(804016);

		m_mediumFollowDiff = ConstantsData.GetValue(804017);

		m_isPlaySceneAnimalNow = false;
	}

	void DestroyPetCreature()
	{
		Destroy(gameObject);

		GameRoot.RemoveHandle(this);
	}

	protected override bool CanBehaviour()
	{
		bool ret = base.CanBehaviour();
		
		if(ret)
		{
			// Any behaviour is also blocked while the team is on the war map.
			if(CPveTeamRuningMap.Instance.CheckInWarMap())
			{
				return false;
			}
			return true;
		}
		return false;
	}

	void InitStartPos()
	{
		if(m_targetTrans != null)
		{
			// A position from InitPos wins once; otherwise the pet lands exactly on the hero.
			// Either way it copies the hero's rotation, and the pet is set idle even when there is
			// no target.
			if(m_setInitPos)
			{
				m_currentTrans.position = m_initPos;
				m_initPos = Vector3.zero;
				m_setInitPos = false;
			}
			else
			{
				m_currentTrans.position = m_targetTrans.position;
			}

			m_currentTrans.rotation = m_targetTrans.rotation;
		}
		
		if(!m_hasPlayInSceneFx)
		{
			m_hasPlayInSceneFx = true;
		}

		m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
	}
	

	protected override void SetAIState(float distance)
	{
		base.SetAIState(distance);

		// While a scene animation plays, the pet is held in stand-by and none of the later checks
		// run.
		if (m_isPlaySceneAnimalNow)
		{
			if (m_currentAiState != AI_State.AS_StandBy) {
				//动作放完了进行重新计时
				m_standByToRandomTime = RANDOM_ANIMAL_TIME;
				ChangeAIState(AI_State.AS_StandBy);
				if (m_navMeshAgent != null) {
					m_navMeshAgent.enabled = false;
					m_isInAgentMove = false;
				}
			}
			return;
		}

		// Pause only stops the agent and lets the checks continue, while a player death also
		// forces stand-by.
		if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
		{
			if (m_navMeshAgent != null) {
				m_navMeshAgent.enabled = false;
				m_isInAgentMove = false;
			}
		}
		else if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
		{
			//如果战斗中导致位置变换。需要隐藏agent 隐藏bool值，并设置待机时间为RANDOM_ANIMAL_TIME
			if (m_navMeshAgent != null) {
				m_navMeshAgent.enabled = false;
				m_isInAgentMove = false;
			}
			m_standByToRandomTime = RANDOM_ANIMAL_TIME;
			ChangeAIState(AI_State.AS_StandBy);
		}
		
		
		
		if(m_needResetPos)
		{
			//如果战斗中导致位置变换。需要隐藏agent 隐藏bool值，
			if (m_navMeshAgent != null) {
				m_navMeshAgent.enabled = false;
				m_isInAgentMove = false;
			}

			InitStartPos();
			m_needResetPos = false;
		}

		//在攻击等情况下
		if (m_stopLeftTime > 0)
		{
			return;
		}
		

		if (m_currentAiState == AI_State.AS_FollowHero) {
			//英雄状态进入指令等待英雄进入下一个指令再行动;
			if (m_targetCreature.CreatureState == Creature.CreatureGameState.CGS_Strop) {
				m_standByToRandomTime = RANDOM_ANIMAL_TIME;
				ChangeAIState(AI_State.AS_StandBy);
				if (m_navMeshAgent != null) {
					m_navMeshAgent.enabled = false;
					m_isInAgentMove = false;
				}
			}
			//在追随时靠近小于0.3倍速的进行正常待机恢复状态
			else if (distance < m_followDistance * m_minFollowDiff) {
				m_standByToRandomTime = RANDOM_ANIMAL_TIME;
				ChangeAIState(AI_State.AS_StandBy);
				if (m_navMeshAgent != null) {
					m_navMeshAgent.enabled = false;
					m_isInAgentMove = false;
				}
			}
		}
		else
		{
			// A new follow starts only beyond the full follow distance, while following stops only
			// inside the smaller fraction, so the pet does not toggle between the two states near
			// one threshold.
			if (distance > m_followDistance && m_targetCreature.CreatureState != Creature.CreatureGameState.CGS_Strop) {
				ChangeAIState(AI_State.AS_FollowHero);
				return;
			}

			if (m_currentAiState == AI_State.AS_StandBy) {
				m_standByToRandomTime -= Time.deltaTime;
				
				if (m_standByToRandomTime <= 0) {						
					// After a completed level the random animation lasts 4, otherwise 10;
					// afterwards the pet returns to stand-by for RANDOM_ANIMAL_TIME.
					if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete) {
						m_randomToStandTime = 4f;
						ChangeAIState(AI_State.AS_RandomAnimal);
					} else {
						m_randomToStandTime = 10f;
						ChangeAIState(AI_State.AS_RandomAnimal);
					}
				}
				
			} else if (m_currentAiState == AI_State.AS_RandomAnimal) {
				m_randomToStandTime -= Time.deltaTime;
					
				if (m_randomToStandTime <= 0) {
					m_standByToRandomTime = RANDOM_ANIMAL_TIME;
					ChangeAIState(AI_State.AS_StandBy);
						
					if (m_navMeshAgent != null) {
						m_navMeshAgent.enabled = false;
						m_isInAgentMove = false;
					}
				}
			} else {
				// Any other AI state falls back to stand-by with both timers reset.
				m_randomToStandTime = 0;
				m_standByToRandomTime = RANDOM_ANIMAL_TIME;
				ChangeAIState(AI_State.AS_StandBy);
					
				if (m_navMeshAgent != null) {
					m_navMeshAgent.enabled = false;
					m_isInAgentMove = false;
				}
			}
		}
	}
	
	protected override void HandleFollowing()
	{
		base.HandleFollowing();
		
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;

		if (m_useNavMeshAgent) {
			//AgentNavMesh跑步状态的NavMeshAgent.speed值为7.1775 velocity值为9.2,测出跑步状态实际速度应当为
			// 6.525 (又乘了0.909578084, 应当是水平的Sin值),towards 180方向上速度相加为18.2,转90方向velocity不变
			//所以当m_creature.m_speed为0时，AgentNavMesh状态增加NavMeshAgent.speed值，反之不增加
			m_creature.m_speed = 0f;
			
			if (m_navMeshAgent == null) {
				m_navMeshAgent = TortaDorTools.GetOrAddComponent<NavMeshAgent>(m_currentTrans.gameObject);
				//转向速率360,其实是190速率.1v表示190,1.9v表示360.差值是（360-190）/v = 0.72
				m_navMeshAgent.angularSpeed = 360;
			}
			
			if (m_navMeshAgent != null) {
				if (!m_isInAgentMove) {
					m_navMeshAgent.enabled = true;
					// The very high acceleration lets the agent reach full speed almost at once;
					// its speed is 6.525 * 1.1 = 7.1775.
					m_navMeshAgent.acceleration = 10000f;
					m_navMeshAgent.speed = 6.525f + 0.6525f;
					
					m_targetPos = m_targetTrans.position;
						
					m_currentTrans.LookAt(new Vector3(m_targetPos.x, m_targetTrans.position.y, m_targetPos.z));
						
					// The destination is set only while the object is active in the hierarchy, but
					// the move still counts as started.
					if (m_navMeshAgent.gameObject.activeInHierarchy) {
						m_navMeshAgent.SetDestination(m_targetPos);
					}					
						
					m_isInAgentMove = true;
				}
				//刷新Navmesh设置的终点，使目标点经行实时移动。
				else 
				{
					float distance = GetDistance(m_targetTrans.position + m_offsetPoint, m_currentTrans.position, 0);
					
					// The destination is refreshed only while the hero moves and the pet is
					// farther away than the stop threshold.
					if (distance > m_followDistance * m_minFollowDiff 
							&& m_targetCreature.CreatureState == Creature.CreatureGameState.CGS_Move) {
						m_targetPos = m_targetTrans.position;
						
						m_currentTrans.LookAt(new Vector3(m_targetPos.x, m_targetTrans.position.y, m_targetPos.z));
						m_navMeshAgent.SetDestination(m_targetPos);
					}
					
					if (m_navMeshAgent.enabled) {
						// Arrival at the last destination disables the agent, so the next follow
						// frame starts a new path.
						if (Mathf.Abs(GetDistance(m_targetPos)) <= 0.001f) {						
							m_isInAgentMove = false;
							m_navMeshAgent.enabled = false;
							return;
						}
					}
				}
			}
		} else {
			SetQuaterniton(m_currentTrans.position, m_targetTrans.position);

			m_creature.m_speed = 6.525f;

			float distance = GetDistance(m_targetTrans.position + m_offsetPoint, m_currentTrans.position, 0);
			
			// Without the agent the pet runs at 7.1775 beyond m_followDistance *
			// m_mediumFollowDiff and at 6.525 inside it.
			if (distance > m_followDistance * m_mediumFollowDiff) {
				m_creature.m_speed = 7.1775f;
			} else {
				m_creature.m_speed = 6.525f;
			}
			
			m_isInAgentMove = false;
			if (m_navMeshAgent != null) {
				m_navMeshAgent.enabled = false;
			}
		}
	}
	
	protected override void HandleRandomAnimal()
	{
		base.HandleRandomAnimal();
	}
	
	/// <summary>
	/// Left empty, so the base victory action is not run for pets.
	/// </summary>
	protected override void HandleVictoryAction()
	{
	}
	
	protected override void HandleMoveToPos()
	{
		base.HandleMoveToPos();
	}

	public void InitTarget(GameObject targetGB)
	{
		m_castTarget = targetGB;
	}
	
	public void InitPos(Vector3 pos)
	{
		m_initPos = pos;
		m_setInitPos = true;
	}
	
	void UpdateTargetGB()
	{
		// This takes the target set by InitTarget and clears it, so the swap happens once. It also
		// sets m_targetCreature, which SetAIState reads.
		if(m_castTarget != null)
		{
			m_targetGB = m_castTarget;
			m_targetTrans = m_targetGB.transform;
			m_targetCreature = m_targetTrans.GetComponent<Creature>();
			m_castTarget = null;
		}
	}
	
	public void SetStandBy()
	{
		m_standByToRandomTime = RANDOM_ANIMAL_TIME; 
		ChangeAIState(AI_State.AS_StandBy);
	}

	protected override void HandleAttack()
	{
		base.HandleAttack();
	}

	/// <summary>
	/// Requires m_navMeshAgent to exist. While a path is pending it uses the straight-line
	/// distance; otherwise it uses remainingDistance. If the object is inactive it returns 0, which
	/// HandleFollowing treats as arrival.
	/// </summary>
	private float GetDistance(Vector3 toPoint)
	{
		float distance = 0f;
		
		if (m_navMeshAgent.pathPending) {
			distance = Vector3.Distance(m_navMeshAgent.transform.position, toPoint);
		} else if (m_navMeshAgent.gameObject.activeInHierarchy) {
			distance = m_navMeshAgent.remainingDistance;
		}
		return distance;
	}
}
