/*
 * Passes once the account level reaches param 0. For example, param 10 passes at level 10 and
 * above.
 */
using UnityEngine;

// 角色等级是否大于
public class NewPlayerGuideStepConditionPlayerLevelUp : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        return GetIntParam(0) <= CAccMgr.Instance.Level;
    }
}
