/*
 * Passes when EquipSys reports the weapon ID in param 0 as unlocked. Event data of this
 * condition's type goes to the base comparison of slot 0 instead.
 */
using UnityEngine;

// 获取枪
public class NewPlayerGuideStepConditionObtainWeapon : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
        {
            return CheckParam();
        }

        return CheckParam(npgtd, 0);
    }

    protected override bool CheckParam()
    {
        int id = GetIntParam(0);
        return EquipSys.Instance.CheckHasUnlockWeapon(id);
    }
}
