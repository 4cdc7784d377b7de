/*
 * Forces the AI into standby on every state update, then runs the base logic.
 */
using UnityEngine;

public class BeautyGrilBrokenAIController : AIController
{
    protected override void SetAIState(float arg_distance)
    {
        ChangeAIState(AI_State.AS_StandBy);
        base.SetAIState(arg_distance);
    }
}
