/*
 * Checks inventory from live state only. Param 2 picks the mode: 0 and 1 both pass when the pack
 * holds at least param 1 of item param 0. Mode 2 asks CCardSys whether item param 0 is enough for
 * a star-up, and other modes fail.
 */
using UnityEngine;

// 获取道具
public class NewPlayerGuideStepConditionObtainItem : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        int fType = GetIntParam(2);
        if (fType == 1)
        {
            return GetIntParam(1) <= PackSys.CreateInstance().GetItemByID(GetIntParam(0)).num;
        }
        else if (fType == 2)
        {
            return CCardSys.Instance.CheckItemEnoughToStarUp(GetIntParam(0));
        }
        else if (fType == 0)
        {
            return GetIntParam(1) <= PackSys.CreateInstance().GetItemByID(GetIntParam(0)).num;
        }
        return false;
    }
}
