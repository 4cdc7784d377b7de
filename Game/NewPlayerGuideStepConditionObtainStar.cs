/*
 * Passes when the selected chapter's star count reaches param 0 and the all-chapter reward flag
 * matches param 1. Mode 1 needs the flag set, mode 2 needs it clear, and other modes fail.
 */
using UnityEngine;

// 获取星星
public class NewPlayerGuideStepConditionObtainStar : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        // Difficulty indices below 4 query star type 1 and the rest type 2. For example,
        // m_selectDiffcult 3 passes 1 and m_selectDiffcult 5 passes 2.
        int curStar = CFuBenSys.Instance.getCurStarNum(CFuBenSys.Instance.m_selectChaperIndex,
                                                       (CFuBenSys.Instance.m_selectDiffcult < 4 ? 1 : 2));
        bool isReward = CFuBenSys.Instance.getAllChapterIsHaveReward();
        int fType = GetIntParam(1);
        if (fType == 1)
        {
            if (curStar >= GetIntParam(0) && isReward)
            {
                return true;
            }
        }
        else if (fType == 2)
        {
            if (curStar >= GetIntParam(0) && !isReward)
            {
                return true;
            }
        }

        return false;
    }
}
