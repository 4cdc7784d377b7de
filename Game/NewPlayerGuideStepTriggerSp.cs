/*
 * Asks the guide system to trigger the special condition named by integer parameter 0.
 */
using UnityEngine;

public class NewPlayerGuideStepTriggerSp : NewPlayerGuideStepExecution
{
	public override void Execute()
	{
		base.Execute();
		NewPlayerGuideSys.Instance.NeedTriggerSp((NewPlayerGuideConditionSpType)GetIntParam(0));
	}

	public override void End()
	{
		base.End();
	}
}
