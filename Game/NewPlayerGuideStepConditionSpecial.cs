/*
 * Delegates to NewPlayerGuideSys.CheckSpecialParam with string param 0, ignoring any event data.
 */
using UnityEngine;

// 校验特殊步骤选则条件
public class NewPlayerGuideStepConditionSpecial : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return (NewPlayerGuideSys.Instance.CheckSpecialParam(GetStringParam(0)));
    }
}
