/*
 * Adapts the card AI to PVP. Start binds the creature to this controller and turns off root motion
 * before the base Start runs. SetTeam chooses the render layer and the camp. InitTarget aims at
 * the first entry of a target list.
 */
using UnityEngine;

public class PVPCardAIController : CardAIController 
{
	public override void Init ()
	{
		base.Init ();
	}

	void Start() 
	{
		m_isPVP = true; 
		
		m_creature = transform.GetComponent<Creature>();
		
		m_creature.m_fightLogic = this;

		transform.GetComponent<Animator>().applyRootMotion = false;
        
		base.Start();
    }

	public void SetTeam(PVPTeam team)
	{
		m_PVPTeamID = team;

		if (team == PVPTeam.self) {
			NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("Player"));
			m_mineCampType = FightLogic.EnumCampType.ECT_Player;
		} else {
			NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("Enemy"));
			m_mineCampType = FightLogic.EnumCampType.ECT_Enemy;
		}
	}


	protected override void InitTarget()
	{
		// The self team takes the first monster when one exists. In every other case, including a
		// self team with no monsters, it falls back to the first player target; when both lists
		// are empty the previous target fields are kept.
		if (m_PVPTeamID == PVPTeam.self 
			   && CAutoFocusTarget.m_monsterTarget.GetTargetList().Count > 0) {
			
			m_targetGB = m_castTarget = CAutoFocusTarget.m_monsterTarget.GetTargetList()[0];

			m_targetCreature = m_castTargetCreature = m_castTarget.GetComponent<Creature>();

			m_targetTrans = m_targetGB.transform;
		} else if (CAutoFocusTarget.m_playerTarget.GetTargetList().Count > 0) {
			m_targetGB = m_castTarget = CAutoFocusTarget.m_playerTarget.GetTargetList()[0];

			m_targetCreature = m_castTargetCreature = m_castTarget.GetComponent<Creature>();

			m_targetTrans = m_targetGB.transform;
		}
	}
}
