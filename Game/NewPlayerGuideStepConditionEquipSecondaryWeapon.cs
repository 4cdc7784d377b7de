/*
 * Passes whenever EquipSys returns a secondary weapon for the Normal swap type. Event data and
 * params are ignored.
 */
using UnityEngine;

// 选中装备副武器
public class NewPlayerGuideStepConditionEquipSecondaryWeapon : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        return !NullUtil.IsNull(EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal));
    }
}
