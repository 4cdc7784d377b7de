/*
 * Card creature for PvP whose team decides its layer, its camp and which shared CAutoFocusTarget
 * list it targets. The self team draws from the monster list; the other team draws from the player
 * list. Start marks the controller as PvP, links the Creature's fight logic to it and turns off
 * root motion before calling base Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerMonsterCardAIController : CardAIController {


	public override void Init()
	{
		base.Init();
	}

	// Use this for initialization
	void Start () 
	{
		m_isPVP = true;
		m_creature = GetComponent<Creature>();
		m_creature.m_fightLogic = this;
		GetComponent<Animator>().applyRootMotion = false;
		base.Start ();
	}
	
	public void SetTeam(PVPTeam team)
	{
		m_PVPTeamID = team;
		if (team == PVPTeam.self)
		{
			NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("Player"));
			m_mineCampType = FightLogic.EnumCampType.ECT_Player;
		}
		else
		{
			NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("Enemy"));
			m_mineCampType = FightLogic.EnumCampType.ECT_Enemy;
		}
	}
	
	protected override void InitTarget()
	{
		if(m_PVPTeamID == PVPTeam.self)
		{
			if(CAutoFocusTarget.m_monsterTarget.GetTargetList().Count > 0)
			{
				// Uses the first entry of the list as both follow target and cast target. If the
				// list is empty, the targets are left unchanged.
				m_targetGB = m_castTarget = CAutoFocusTarget.m_monsterTarget.GetTargetList()[0];
				m_targetCreature = m_castTargetCreature = m_castTarget.GetComponent<Creature>();
				m_targetTrans = m_targetGB.transform;
			}
		}
		else
		{
			if(CAutoFocusTarget.m_playerTarget.GetTargetList().Count > 0)
			{
				m_targetGB = m_castTarget = CAutoFocusTarget.m_playerTarget.GetTargetList()[0];
				m_targetCreature = m_castTargetCreature = m_castTarget.GetComponent<Creature>();
				m_targetTrans = m_targetGB.transform;
			}
		}
	}

	public List<GameObject> GetTargetList()
	{
		if(m_PVPTeamID == PVPTeam.self)
		{
			return CAutoFocusTarget.m_monsterTarget.GetTargetList();
		}
		else
		{
			return CAutoFocusTarget.m_playerTarget.GetTargetList();
		}
	}
}
