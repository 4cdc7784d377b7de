/*
 * Counts nearby monsters from event data and passes when enough are close. The event's m_dictpars
 * maps an int key to a list of distances. Param 0 sets how keys are compared with param 1 (1
 * greater, 2 less, 3 equal), param 3 is the distance limit and param 2 the required count. Null
 * event data or a null dictionary fails.
 */
using System.Collections.Generic;
using UnityEngine;

// 怪物距离判定
public class NewPlayerGuideStepConditionMonsterDistance : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam(npgtd);
    }
    protected bool CheckParam(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || NullUtil.IsNull(npgtd.m_dictpars))
        {
            return false;
        }

        int dt = GetIntParam(0);
        int qn = GetIntParam(1);
        int defendCount = GetIntParam(3);
        int currentCount = 0;
        foreach (KeyValuePair<int, List<float>> pair in npgtd.m_dictpars)
        {
            if (dt == 1)
            {
                if (pair.Key > qn)
                {
                    CheckDistance(pair.Value, defendCount, ref currentCount);
                }
            }
            else if (dt == 2)
            {
                if (pair.Key < qn)
                {
                    CheckDistance(pair.Value, defendCount, ref currentCount);
                }
            }
            else if (dt == 3)
            {
                if (pair.Key == qn)
                {
                    CheckDistance(pair.Value, defendCount, ref currentCount);
                }
            }
        }

        // Example: params 3, 5, 2, 10 with entries {5:[4,12], 6:[1]}. Only key 5 qualifies and
        // only 4 is within 10, so the count is 1, which is below 2 and fails. A required count of
        // 0 passes even with no entries.
        return currentCount >= GetIntParam(2);
    }

    /// <summary>
    /// Adds one to the shared count for each distance at or below the limit. The limit is an int
    /// param widened to float.
    /// </summary>
    private void CheckDistance(List<float> diss, float dis, ref int count)
    {
        for (int i = 0; i < diss.Count; i++)
        {
            if (diss[i] <= dis)
            {
                count++;
            }
        }
    }
}
