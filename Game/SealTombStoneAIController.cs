/*
 * Immobile monster AI that sets standby directly on every tick before running the base logic.
 */
using UnityEngine;

public class SealTombStoneAIController : AIController 
{
	public override void Init()
	{
		base.Init();
	}
	
	protected override void SetAIState (float distance)
	{
		m_currentAiState = AI_State.AS_StandBy;
		base.SetAIState (distance);
	}
}
