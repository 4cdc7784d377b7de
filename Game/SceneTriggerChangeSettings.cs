/*
 * When initialized as a ChangeSettings trigger, sets the global RenderSettings fog density to
 * 0.01; other types only run the base Init.
 */
using UnityEngine;

public class SceneTriggerChangeSettings : SceneTriggerController
{
    public override void Init(int id, int type, int pass, int batch, int triggerTime)
    {
        base.Init(id, type, pass, batch, triggerTime);

        if (type == (int)ESceneTriggerType.ChangeSettings) 
        {
            RenderSettings.fogDensity = 0.01f;
        }
    }
}
