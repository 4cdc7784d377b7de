/*
 * Drives a scripted cutscene actor. Its AI always stands by, and it reacts only to cutscene events
 * that match its m_cutSceneBatch or its GameObject name. Start subscribes the handlers. The
 * handlers set flags and timestamps that Update polls each frame to do three things: fall back to
 * idle after a cutscene animation, stop navigation at the destination, and restore Time.timeScale
 * after a slow-motion burst. A matching explode event schedules WaitForExplode1 through
 * CCutSceneTimer 1 s later. That plays the explode animation, starts the slow motion and a camera
 * shake through coroutines, and hides the object 2 s later.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PlayerCutSceneAIController: AIController
{
	private bool m_isCutSceneCreatureAnim;
	/// <summary>
	/// Game time when the last cutscene animation started. Update compares the elapsed time against
	/// the current state's length to decide when to return to idle.
	/// </summary>
	private float m_isCutSceneStartTime = 0;
	/// <summary>
	/// Cleared only by HandleFirstMoveToPos, which acts on batches 31 and 32 alone. For other
	/// batches it stays true.
	/// </summary>
	private bool m_isFirstMoveToPos = true;
	private NavMeshAgent m_navMeshAgent;
	/// <summary>
	/// Set once a "zhaojia" or "huidao" animation plays. While true, Update never forces idle, and
	/// only Start resets it.
	/// </summary>
	private bool m_isReturnToIdle = false;
	private float m_isFirstMoveToPosTime;
	private bool m_isAddForce;
	private Rigidbody m_rigidBody;
	private Transform explodeTrans;
	/// <summary>
	/// Slow-motion window: start game time, active flag and duration. UpdateBoomTime restores the
	/// time scale once the duration has passed.
	/// </summary>
	private float m_boomTimeStart;
	private bool m_isStartBoomTime;
	private float m_boomTimeDuration;
	
	
	// Use this for initialization
	void Start () 
	{
		base.Start();
		// Handlers are registered only when m_eventSystem was already set before Start; if it was null here
		// it is fetched but nothing is subscribed.
		if(m_eventSystem == null)
		{
			m_eventSystem = GameRoot.GetGameSystem<EventSys>();
		}
		else
		{
			m_eventSystem.AddHander(EEventType.CutSceneCreatureAnim,(EEventType eventId,object p1,object p2)=>
			              {
				HandleCutSceneAnim((string)p1,(List<string>)p2);
			});
			m_eventSystem.AddHander(EEventType.CutSceneMonsterMoveToPos,(EEventType eventId,object p1,object p2)=>{HandleMoveToPos((GameObject)p1,(int)p2);});
			m_eventSystem.AddHander(EEventType.CutSceneBombTower,(EEventType eventId,object p1,object p2)=>{HandleExplode((int)p1,(CCutSceneSys.StaticObjectMsg)p2);});
			m_eventSystem.AddHander(EEventType.CutScenePlayerMeshRender,(EEventType eventId,object p1,object p2)=>
			              {
				HandlePlayerMeshRender((int)p1,(int)p2);
			});
			m_eventSystem.AddHander(EEventType.CutSceneSkipMonster,(EEventType evenId, object p1, object p2)=>{
				HandleHideSkipMonster((int)p1);
			});
		}
		
		m_isReturnToIdle = false;
	}
	
	private void HandleHideSkipMonster(int id)
	{
		if(m_creature != null && id == m_creature.m_cutSceneBatch)
		{
			gameObject.SetActive(false);
		}
	}
	
	protected override void SetAIState (float distance)
	{
		// Forces standby before the base logic runs, so this actor's movement comes from cutscene
		// events rather than from targeting.
		ChangeAIState(AI_State.AS_StandBy);
		base.SetAIState (distance);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (m_isCutSceneCreatureAnim == true) 
		{
			AnimatorStateInfo info = m_animMgr.m_animator.GetCurrentAnimatorStateInfo (0);
			// Example: an animation started at 10.0 with a current state length of 2.0 returns to
			// idle on the first frame after 12.0.
			if (GameRoot.m_gameTime-m_isCutSceneStartTime>info.length&&!m_isReturnToIdle)
			{
				m_isCutSceneCreatureAnim = false;
				m_animMgr.m_animator.Play("idle",0,0);
			}
		}

		if(m_navMeshAgent != null )
		{
			HandleNavMeshAgent();
			HandleFirstMoveToPos();
		}

		if(m_isStartBoomTime == true)
		{
			UpdateBoomTime();
		}
		
		// Re-applied every frame, so any other change to this object's layer is overridden on the
		// next Update.
		if(transform.gameObject.layer != LayerMask.NameToLayer("SkillIngoreBlock"))
		{
			transform.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
		}
	}

	void HandleFirstMoveToPos()
	{
		if(m_isFirstMoveToPos == true )
		{
			// Only the run batches 31 and 32 are cut short. A run that starts at 5.0 has its path
			// reset and plays idle after 6.3.
			if(m_creature.m_cutSceneBatch == 31 || m_creature.m_cutSceneBatch == 32)
			{
				if( GameRoot.m_gameTime - m_isFirstMoveToPosTime > 1.3f)
				{
					m_navMeshAgent.ResetPath();
					m_animMgr.m_animator.Play("idle",0,0.0f);
					m_isFirstMoveToPos = false;
				}
			}
		}
	}

	void HandleMoveToPos(GameObject dest,int type)
	{
		// The event's type must equal this creature's batch. The agent is created on the first
		// matching event, and Update only handles navigation after that.
		if(type == m_creature.m_cutSceneBatch)
		{
			if(m_navMeshAgent == null)
			{
				m_navMeshAgent = TortaDorTools.GetOrAddComponent<NavMeshAgent>(gameObject);
			}
			m_navMeshAgent.SetDestination(dest.transform.position);
			// Batches 31 and 32 run at speed 6 with a 0.2 crossfade; every other batch walks at
			// 2.5.
			if(type != 31 && type != 32)
			{
				m_navMeshAgent.speed = 2.5f;
				m_animMgr.m_animator.Play("walk01",0,0.0f);
			}
			else
			{
				m_navMeshAgent.speed = 6f;
				m_animMgr.m_animator.CrossFade("run",0.2f, 0);
			}

			// Records the time only while the first-move flag is set, which is the time
			// HandleFirstMoveToPos measures against.
			if(m_isFirstMoveToPos == true)
			{
				m_isFirstMoveToPosTime = GameRoot.m_gameTime;
			}
		}
	}

	void HandleNavMeshAgent()
	{
		if(m_navMeshAgent != null && m_navMeshAgent.enabled == true)
		{
			float dis = GetDis(m_navMeshAgent.destination);
			// Within 0.2 units the agent is disabled, so this check is skipped on later frames and
			// walk02 plays only once.
			if(dis < 0.2f)
			{
				m_navMeshAgent.enabled = false;
				m_animMgr.m_animator.Play("walk02",0,0);
			}
		}
	}

	float GetDis(Vector3 endPos)
	{
		float fDis = Vector3.Distance (endPos, this.transform.position);
		return fDis;
	}

	void HandleExplode(int id,CCutSceneSys.StaticObjectMsg msg = null)
	{
		if(id == m_creature.m_cutSceneBatch)
		{
			// Only static object type 0 with explode type 0 schedules the explosion; any other
			// message does nothing.
			if(msg.m_staticObjectType == 0)
			{
				if(msg.m_explodeType == 0)
					CCutSceneTimer.instance.AddCutSceneTimerData(new CutSceneTimeDate(WaitForExplode1,GameRoot.m_gameTime,1.0f));
			}

		}
	}

	void WaitForExplode2()
	{
		StartCoroutine(WaitForExplodeBoomTime2());
		StartCoroutine( WaitForExplode1Camera() );
	}

	void WaitForExplode1()
	{
		transform.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
		m_animMgr.m_animator.Play("explode",0,0);
		StartCoroutine(WaitForExplodeBoomTime());
		StartCoroutine( WaitForExplode1Camera() );


		// Hides the object 2 s after the explosion starts, using the cutscene timer rather than a
		// coroutine.
		CCutSceneTimer.instance.AddCutSceneTimerData(new CutSceneTimeDate(DestoryGameObject,GameRoot.m_gameTime,2.0f));
	}

	IEnumerator WaitForExplodeBoomTime2()
	{
		yield return new WaitForSeconds(0.1f);
		StartBoomTime(0.1f,0.08f);
	}

	IEnumerator WaitForExplode1Camera()
	{
		yield return new WaitForSeconds(0.5f);
		m_eventSystem.AddEventNow(EEventType.ShakeCamera,0.5f,0.5f);
	}

	IEnumerator WaitForExplodeBoomTime()
	{
		yield return new WaitForSeconds(0.1f);
		StartBoomTime(0.1f,0.08f);
	}


	void DestoryGameObject()
	{
		if(gameObject != null)
		{
			NGUITools.SetActive(gameObject,false);
		}
	}
	
	/// <summary>
	/// Example: StartBoomTime(0.1, 0.08) runs the game at 8% speed until GameRoot.m_gameTime passes
	/// start + 0.1, then UpdateBoomTime sets the scale back to 1.
	/// </summary>
	void StartBoomTime(float duratoin, float scale)
	{
		m_isStartBoomTime = true;
		m_boomTimeStart = GameRoot.m_gameTime;
		Time.timeScale = scale;
		m_boomTimeDuration = duratoin;
	}
	
	void UpdateBoomTime()
	{
		float t = m_boomTimeDuration - (GameRoot.m_gameTime - m_boomTimeStart);
		if( t <= 0 )
		{
			Time.timeScale = 1.0f;
			m_isStartBoomTime = false;
		}
	}
	
	void HandleCutSceneAnim(string name,List<string> targetNameList)
	{
		if(m_animMgr != null)
		{
			for(int i= 0;i < targetNameList.Count;i++)
			{
				// The name is matched by substring, so one list entry can hit several actors.
				// Names containing "22001" also spawn the arrow effect.
				if (gameObject.name.Contains(targetNameList[i]) == true) 
				{
					if(gameObject.name.Contains("22001") )
					{
						InitFx();
					}

					m_animMgr.m_animator.Play(name,0,0);
					
					// Actors named with 9001 or 9002 keep the played animation, because Update's
					// return-to-idle check is turned off for them.
					if(gameObject.name.Contains("9002") || gameObject.name.Contains("9001"))
					{
						m_isCutSceneCreatureAnim = false;
					}
					else
					{
						m_isCutSceneCreatureAnim = true;
					}
					m_isCutSceneStartTime = GameRoot.m_gameTime;
					
					if(name == "zhaojia" || name == "huidao")
					{
						m_isReturnToIdle = true;
					}
				}
			}
		}
	}

	void InitFx()
	{
		AddFx("arrow_skill01",1.7f,transform,Vector3.zero);
	}
	
	void HandlePlayerMeshRender(int type,int hideType)
	{
		if(type == m_creature.m_cutSceneBatch)
		{
			// Type 1 deactivates and destroys the object, but only when it has a nav agent. Type 2
			// hides it and type 3 shows it again.
			if(hideType == 1) //消失
			{
				if(m_navMeshAgent != null)
				{
					m_navMeshAgent.ResetPath();
					m_navMeshAgent.speed = 0;
					gameObject.SetActive(false);
					GameObject.Destroy(gameObject);
				}
			}
			else if(hideType == 2) // 隐身
			{
				NGUITools.SetActive(gameObject,false);
			}
			else if( hideType == 3)
			{
				NGUITools.SetActive(gameObject,true);
			}
		}
	}

	public void AddFx(string name,float time,Transform parent,Vector3 postion)
	{
		// The effect is placed at the parent's position and rotation, then detached, so it stays
		// where it was spawned in world space. The time argument goes to AttackItemCtrl.Init.
		GameObject go = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem,name,RessStorgeType.RST_Never,false) as GameObject;
		
		go.SetActive(true);
		Transform trans = go.transform;
		trans.parent = parent;
		trans.localPosition = Vector3.zero;
		trans.localEulerAngles = Vector3.zero;
		trans.parent = null;
		AttackItemCtrl attackItemCtrl = trans.GetComponent<AttackItemCtrl>();
		if(attackItemCtrl == null)
		{
			attackItemCtrl = go.AddComponent<AttackItemCtrl>();
		}
		attackItemCtrl.Init(null,time);
		TortaDorTools.SetActive(go, true);
	}
}
