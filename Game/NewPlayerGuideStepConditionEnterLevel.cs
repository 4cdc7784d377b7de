/*
 * Passes while inside a level whose fight type matches param 0 and, optionally, whose level ID
 * matches param 1. Event data is ignored and only live fight state is read.
 */
using UnityEngine;

// 进入关卡
public class NewPlayerGuideStepConditionEnterLevel : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        // Fails until CBaseGameType.m_insceneOver is set, so nothing below runs before that flag
        // is raised.
        if (!CBaseGameType.m_insceneOver) return false;
        // 在关卡中
        int fType = GetIntParam(0);
        // Param 0 maps to a fight type: 1 Fuben, 2 Activity_Exp, 3 Activity_Protect_Girl, 4
        // Activity_Expedition. Any other current fight type fails whatever param 0 holds.
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
        {
            if (fType != 1)
            {
                return false;
            }
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Exp)
        {
            if (fType != 2)
            {
                return false;
            }
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl)
        {
            if (fType != 3)
            {
                return false;
            }
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Expedition)
        {
            if (fType != 4)
            {
                return false;
            }
        }
        else
        {
            return false;
        }

        int fID = GetIntParam(1);
        // An ID of 0 accepts any level of the matched type. Otherwise only Fuben and Protect_Girl
        // compare their current level ID, and Exp and Expedition pass with any ID. For example,
        // params 1 and 1005 pass only when the current Fuben level's m_ID is 1005.
        if (fID == 0)
        {
            return true;
        }

        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
        {
            return CFuBenSys.Instance.getCurrentFightLevelData().m_ID == fID;
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Exp)
        {
            return true;
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl)
        {
            return CMoneyActivitySys.Instance.getCurActivityItem().m_ID == fID;
        }
        else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Expedition)
        {
            return true;
        }

        return true;
    }
}
