// Stand-in for the game's server (not the real server): the sweeps' prices, as the client's constants
// table says (ResConstantList: 10024 a dungeon run that no ticket covers, 802025 a tower floor, 80048 a
// gold/exp/equipment activity fight, 80049 a beauty fight, 240017 a fishing try), and the activities' and fishing's sweeps.
using System.Collections.Generic;
using tortador;

public static partial class Replies
{
    // The best tower floor a new role has cleared ("tower N" in the settings).
    static int ms_startTowerBest;

    // A value of the client's constants table, or 0 when it has no such row.
    static int ConstantValue(int id)
    {
        LitJson.JsonData row = TableRow("ResConstantList", id);
        return row == null ? 0 : (int)row["value"];
    }

    partial class Session
    {
        // An activity's sweep spends the type's fights left, for its ticket (40063 gold/exp/equipment,
        // 40064 the beauty) when the role holds one, otherwise for their diamonds, and gives each fight's
        // reward.
        void CS_LOGIC_CMD_ACTIVITY_SWEEP(Role role, CSPackageBody body, SCPackage rsp)
        {
            int type = body.activitySweepReq.type;
            int times;
            role.m_activityTimes.TryGetValue(type, out times);
            bool beauty = type >= (int)ActivityType.Activity_ProectGirlOne && type <= (int)ActivityType.Activity_ProectGirlThree;
            int ticket = beauty ? 40064 : 40063;
            bool ok = Count(role, ticket) > 0
                ? Change(role, rsp, ticket, -1, PveModeReward, times)
                : Change(role, rsp, DiamondId, -times * ConstantValue(beauty ? 80049 : 80048), PveModeReward, times);
            if (!ok) return;
            role.m_activityTimes[type] = 0;
            rsp.body.activitySweepRsp = new SCActivitySweepRsp();
            rsp.body.activitySweepRsp.items.Add(new CSItem { id = PveModeReward, num = times });
        }

        // The fishing's sweep spends the tries left, for a coupon (40065) when the role holds one, otherwise for
        // their diamonds, and catches the task's fish each try (Pvp.cs), its ResFishTaskList items into the bag;
        // the catches count for the task and the fishing data is pushed, as a cast's. None left: refused.
        // FISH_SWEEPDATA is the same command with no body: the fishing data again.
        void CS_LOGIC_CMD_FISH_SWEEP(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (body == null || body.fishSweepReq == null)
            {
                SC_LOGIC_CMD_WORLDFISH_DATA(role, body, rsp);
                return;
            }
            int times = FishTimes - role.m_fishUsed;
            if (times <= 0)
            {
                rsp.head.errno = CS_ERRNO.COMMON_ERROR;
                return;
            }
            List<int> change = new List<int>(Count(role, 40065) > 0 ? new[] { 40065, -1 } : new[] { DiamondId, -times * ConstantValue(240017) });
            List<int> catchItems = TableItems("ResFishTaskList", FishCatch, "item");
            for (int i = 0; i < catchItems.Count; i += 2) change.AddRange(new[] { catchItems[i], catchItems[i + 1] * times });
            if (!Change(role, rsp, change.ToArray())) return;
            role.m_fishUsed = FishTimes;
            role.m_fishCaught += times;
            PushFishData(role);
            rsp.body.fishSweepRsp = new SCFishSweepRsp();
            for (int i = 0; i < times; i++) rsp.body.fishSweepRsp.fishIDs.Add(FishCatch);
        }
    }
}
