/*
 * Cutscene stone-thrower that stays in standby, plays cutscene animations on name-matched events
 * and returns to idle once the current state's length has elapsed. A stop event freezes the
 * animator. Resuming shifts the start time by the paused span, so the idle timer does not count
 * the pause. InitStoneThrowerFx attaches an effect to the "Bone013" bone.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class StoneThrowerAIController: AIController
{
	private bool m_isCutSceneCreatureAnim;
	private float m_isCutSceneStartTime = 0;
	private Transform m_transform;
	private string m_stoneFxName = "";
	private float m_stopTime;
	// Use this for initialization
	void Start () 
	{
		base.Start();
		// As in the player cutscene actor, handlers are subscribed only if m_eventSystem was set before
		// Start.
		if(m_eventSystem == null)
		{
			m_eventSystem = GameRoot.GetGameSystem<EventSys>();
		}
		else
		{
			m_eventSystem.AddHander(EEventType.CutSceneCreatureAnim,(EEventType eventId, object p1, object p2)=>{HandleCutSceneAnim((string)p1,(List<string>)p2);});
			m_eventSystem.AddHander(EEventType.CutSceneStoneThrowerStop,(EEventType eventId, object p1, object p2)=>{HandleStopStoneThrowAnim((bool)p1);});
		}
		
		m_transform = this.transform;
	}


	public void InitStoneThrowerFx()
	{
		m_stoneFxName = "fx_toushiche";
		
		GameObject go = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem,m_stoneFxName,RessStorgeType.RST_Never,false) as GameObject;
		Transform bulletGuangTrans = go.transform;
		// Parenting to the bone and zeroing the local transform makes the effect follow the bone.
		bulletGuangTrans.parent = TortaDorUITools.GetTrans(this.transform,"Bone013");
		
		bulletGuangTrans.localEulerAngles = Vector3.zero;
		bulletGuangTrans.localPosition = Vector3.zero;
		
		NGUITools.SetActive(go, true);
		
		StonThrowerFxController attackItemCtrl = TortaDorTools.GetOrAddComponent<StonThrowerFxController>(go);
		attackItemCtrl.Init();
	}
	

	protected override void SetAIState (float distance)
	{
		ChangeAIState(AI_State.AS_StandBy);
		base.SetAIState (distance);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (m_isCutSceneCreatureAnim == true) 
		{
			AnimatorStateInfo info = m_animMgr.m_animator.GetCurrentAnimatorStateInfo (0);
			if (GameRoot.m_gameTime-m_isCutSceneStartTime>info.length)
			{
				m_isCutSceneCreatureAnim = false;
				m_animMgr.m_animator.Play("idle",0,0);
			}
		}
	}
	
	void HandleCutSceneAnim(string name,List<string> targetNameList)
	{
		if(m_animMgr != null)
		{
			for(int i= 0;i < targetNameList.Count;i++)
			{
				// Matched by substring like the player cutscene actor, but with no per-name
				// exemption from returning to idle.
				if (gameObject.name.Contains(targetNameList[i]) == true) 
				{
					m_isCutSceneCreatureAnim = true;
					m_isCutSceneStartTime = GameRoot.m_gameTime;
					m_animMgr.m_animator.Play(name,0,0);
				}
			}
		}
	}

	void HandleStopStoneThrowAnim(bool isStop)
	{
		if(isStop == true)
		{
			m_animMgr.m_animator.speed = 0f;
			m_isCutSceneCreatureAnim = false;
			m_stopTime = GameRoot.m_gameTime;
		}
		else
		{
			m_animMgr.m_animator.speed = 1.0f;
			m_isCutSceneCreatureAnim = true;
			// Example: started at 10, stopped at 11, resumed at 14. The start moves to 13, so only
			// 1 s of play has counted at resume.
			m_isCutSceneStartTime += (GameRoot.m_gameTime - m_stopTime);
		}
	}
}
