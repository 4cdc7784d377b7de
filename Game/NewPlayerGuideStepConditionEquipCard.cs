// 选中card英雄
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Checks whether a card sits in a card team. Live checks read CCardSys, and event data of this
/// condition's type goes to the base comparison of slot 0.
/// </summary>
public class NewPlayerGuideStepConditionEquipCard : NewPlayerGuideStepCondition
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
        // Param 1 is the team key and param 0 the card ID. A missing team key fails here, which
        // keeps the dictionary indexer below from throwing.
        if (!CCardSys.Instance.m_cardTeamList.ContainsKey(GetIntParam(1)))
        {
            return false;
        }
        List<int> myTeam = CCardSys.Instance.m_cardTeamList[GetIntParam(1)];
        if (!myTeam.Contains(GetIntParam(0)))
        {
            return false;
        }

        return myTeam.Contains(GetIntParam(0));
    }
}
