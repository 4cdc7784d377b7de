/*
 * Checks kill progress. Param 0 picks the mode: 1 or 2 checks that the monster in param 1 was
 * killed, and 3 checks stage progress from the live GameState. Event data of this type skips the
 * live check and uses the base comparison over slots 0–1 (modes 1 and 2) or 0–2 (mode 3).
 */
using UnityEngine;

public class NewPlayerGuideStepConditionKillMonster : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
        {
            return CheckParam();
        }

        int fType = GetIntParam(0);
        if (fType == 1 || fType == 2)
        {
            return CheckParam(npgtd, 0, 1);
        }
        else if (fType == 3)
        {
            return CheckParam(npgtd, 0, 1, 2);
        }

        return false;
    }

    protected override bool CheckParam()
    {
        int fType = GetIntParam(0);
        if (fType == 1 || fType == 2)
        {
            return CFightInfoSys.Instance.IsKilledMonster(GetIntParam(1));
        }
        else if (fType == 3)
        {
            GameState gs = GameRoot.Instance.GetState(EGameStateType.GameState) as GameState;
            if (NullUtil.IsNull(gs))
            {
                return false;
            }
            // Progress is compared as the pair (pass, batch), pass first. With params pass 2 and
            // batch 3, pass 3 at any batch passes and pass 2 batch 4 passes, but pass 2 batch 3
            // fails.
            if (gs.m_state.pass > GetIntParam(1))
            {
                return true;
            }
            else if (gs.m_state.pass == GetIntParam(1))
            {
                return gs.m_state.batch > GetIntParam(2);
            }
        }

        return false;
    }
}
