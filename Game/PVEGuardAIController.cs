/*
 * Keeps a guard's AI permanently in stand-by, ignoring the distance argument.
 */
using UnityEngine;

public class PVEGuardAIController : AIController
{
	protected override void SetAIState(float distance)
	{
		m_currentAiState = AI_State.AS_StandBy;
	}
}
