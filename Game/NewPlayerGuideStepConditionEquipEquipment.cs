/*
 * Param 0 is an equipment ID and param 1 a mode. Only mode 1 passes, and only when that equipment
 * is equipped; mode 0 and all others fail. Matching event data goes to the base comparison of slot
 * 0.
 */
using UnityEngine;

// 选中装备强化、进化
public class NewPlayerGuideStepConditionEquipEquipment : NewPlayerGuideStepCondition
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
        int fType = GetIntParam(1);//0强化，1进化
        if (fType == 1)
        {
            return EquipSys.Instance.CheckHasEquipedEquipByEquipID(id);
        }

        return false;
    }
}
