// 选中card英雄的装备 1可提升 2是

using System;
using UnityEngine;

// 选中card英雄的装备 1可提升 2是
public class NewPlayerGuideStepConditionEquipCardEquipment : NewPlayerGuideStepCondition
{
    /// <summary>
    /// Without event data of this condition's type, the live card and equipment state decides the
    /// result.
    /// </summary>
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
        {
            return CheckParam();
        }

        // With event data, "1" in slot 0 compares one parameter, and "2" in slot 0 compares two.
        if (npgtd.GetStringParam(0).Equals("1"))
        {
            return CheckParam(npgtd, 0);
        }
        else if (npgtd.GetStringParam(0).Equals("2"))
        {
            return CheckParam(npgtd, 0, 1);
        }
        // Any other slot 0 value in event data fails.
        return false;
    }

    protected override bool CheckParam()
    {
        // Param 0 selects the mode. Mode 1 passes when any card can advance, and mode 2 passes
        // when the equipment ID in param 1 is equipped. Every other mode fails.
        int fType = GetIntParam(0);
        if (fType == 1)
        {
            return CCardSys.Instance.CheckHasCardCanAdvUp();
        }
        else if (fType == 2)
        {
            return CCardSys.Instance.CheckEquipHasEquipedByID(GetIntParam(1));
        }
        return false;
    }
}
