/*
 * Compares monster qualities against a threshold. Live checks build a comma-separated quality list
 * for the monsters in the loaded map's current pass and batch. Event data of this type supplies
 * that list in its string slot 0 instead. Param 0 chooses how each quality is compared with param
 * 1 (1 at least, 2 at most, 3 equal), and a single matching quality is enough to pass.
 */
using System;
using System.Text;
using UnityEngine;

// 碰到某型击杀怪
public class NewPlayerGuideStepConditionTriggerMonster : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
        {
            return CheckParam();
        }

        return CheckParam(npgtd.GetStringParam(0));
    }

    protected override bool CheckParam()
    {
        return CheckParam(GetGameMonstersQualities());
    }

    private bool CheckParam(string str)
    {
        int fType = GetIntParam(0);
        int nType = GetIntParam(1);
        // The trailing comma leaves an empty last entry, which TryParse rejects and the loop
        // skips. An empty string yields no numbers and fails.
        string[] strTypes = str.Split(',');
        int value;
        foreach (string strType in strTypes)
        {
            if (int.TryParse(strType, out value))
            {
                if (fType == 1)
                {
                    if (value >= nType)
                    {
						return true;
                    }
                }
                else if (fType == 2)
                {
                    if (value <= nType)
                    {
                        return true;
                    }
                }
                else if (fType == 3)
                {
                    if (value == nType)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    public static string GetGameMonstersQualities()
    {
        // Clears CommonStringBuilder first so that earlier contents don't end up in this list.
        CommonStringBuilder.Clear();

        tools.MapData.ReqMap mapJson = LoadingState.m_reqmap;
        if (NullUtil.IsNull(mapJson))
        {
            return "";
        }

        GameState gs = (GameState)GameRoot.Instance.GetState(EGameStateType.GameState);
        if (NullUtil.IsNull(gs))
        {
            return "";
        }

        var ress = GameRoot.GetGameSystem<ResourceSys>();
        // When the game system registry has no ResourceSys, falls back to a scene object named
        // ResourceSys.
        if (ress == null)
        {
            ress = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
        }

        for (int i = 0; i < mapJson.m_mapItemList.Count; i++)
        {
            tools.MapData.ReqMapItem mapItem = mapJson.m_mapItemList[i];
            // Only map items of point type 1 that match the state's current batch and pass
            // contribute. For example, two such monsters of quality 2 and 4 give "2,4,".
            if (gs.m_state.batch == mapItem.m_batch
                && gs.m_state.pass == mapItem.m_pass
                && mapItem.m_pointType == 1)
            {
                zenrelin.ResMonster monsterInfo = (zenrelin.ResMonster)ress.GetEntry<zenrelin.ResMonsterList>(mapItem.m_id);

                CommonStringBuilder.Append(monsterInfo.quality, false);
                CommonStringBuilder.Append(",", false);
            }
        }

        return CommonStringBuilder.GetString();
    }
}
