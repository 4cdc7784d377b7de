// Stand-in for the game's server (not the real server): the dungeon (pworld) levels of a role, the
// battle's start and finish, revive, sweep, chapter star boxes and stamina bought. What a level costs
// and drops is read from the client's tables in the folder the settings name ("dungeon DIR"):
// ResMapList (consume, valueDrop, chapter), ResValueDropList (the level's drops, all given),
// ResChapterList (the star box rewards) and ResBuytimesList (sys 3: stamina's price and amount).
using System.Collections.Generic;
using System.IO;
using LitJson;
using tortador;

public static partial class Replies
{
    partial class Role
    {
        // mapID to its record (status 1 when cleared, stars, times fought).
        public Dictionary<int, Map> m_maps = new Dictionary<int, Map>();
        // chapterID to the star boxes taken (typeID, status 1).
        public Dictionary<int, List<Badge>> m_badges = new Dictionary<int, List<Badge>>();
        public int m_powerBought;
        // Revives bought in the level being fought.
        public int m_revives;
    }

    const int SweepTicketId = 100080;
    // The exp a cleared level or a sweep gives.
    const int LevelExp = 100;
    static Dictionary<int, JsonData> ms_levels = new Dictionary<int, JsonData>();
    static Dictionary<int, JsonData> ms_valueDrops = new Dictionary<int, JsonData>();
    static Dictionary<int, JsonData> ms_chapters = new Dictionary<int, JsonData>();
    static List<JsonData> ms_powerPrices = new List<JsonData>();

    static void ReadDungeon(string dir)
    {
        ReadRows(Path.Combine(dir, "ResMapList.json"), ms_levels);
        ReadRows(Path.Combine(dir, "ResValueDropList.json"), ms_valueDrops);
        ReadRows(Path.Combine(dir, "ResChapterList.json"), ms_chapters);
        ms_powerPrices.Clear();
        JsonData list = JsonMapper.ToObject(File.ReadAllText(Path.Combine(dir, "ResBuytimesList.json")))["list"];
        for (int i = 0; i < list.Count; i++)
        {
            if ((int)list[i]["ID"]["sys"] == 3) ms_powerPrices.Add(list[i]);
        }
    }

    static void ReadRows(string table, Dictionary<int, JsonData> rows)
    {
        rows.Clear();
        JsonData list = JsonMapper.ToObject(File.ReadAllText(table))["list"];
        for (int i = 0; i < list.Count; i++)
        {
            rows[(int)list[i]["ID"]] = list[i];
        }
    }

    // The level's drops (its ResValueDropList row), in the bag, as id and delta pairs.
    static List<CSItem> LevelDrops(int mapID)
    {
        List<CSItem> items = new List<CSItem>();
        JsonData drop;
        if (ms_valueDrops.TryGetValue((int)ms_levels[mapID]["valueDrop"], out drop))
        {
            for (int i = 0; i < drop["items"].Count; i++)
            {
                items.Add(new CSItem { id = (int)drop["items"][i]["id"], num = (int)drop["items"][i]["num"] });
            }
        }
        return items;
    }

    static List<int> Deltas(List<CSItem> items, int times)
    {
        List<int> deltas = new List<int>();
        foreach (CSItem item in items)
        {
            deltas.Add(item.id);
            deltas.Add(item.num * times);
        }
        return deltas;
    }

    partial class Session
    {
        // The levels' records by chapter, and stamina with the times it was bought today.
        void CS_LOGIC_CMD_INFO__Dungeon(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role == null) return;
            Dictionary<int, PworldData> chapters = new Dictionary<int, PworldData>();
            foreach (KeyValuePair<int, List<Badge>> badges in role.m_badges)
            {
                chapters[badges.Key] = new PworldData { chapterID = badges.Key };
                chapters[badges.Key].badge.AddRange(badges.Value);
            }
            foreach (Map map in role.m_maps.Values)
            {
                int chapter = (int)ms_levels[map.mapID]["chapter"];
                if (!chapters.ContainsKey(chapter)) chapters[chapter] = new PworldData { chapterID = chapter };
                chapters[chapter].maps.Add(map);
            }
            rsp.body.pworldDataRsp.pworld.AddRange(chapters.Values);
            rsp.body.pworldDataRsp.power.times = role.m_powerBought;
        }

        // The same levels' record, asked again at the game day's turn (5 AM).
        void CS_LOGIC_CMD_PWORLD_DATA(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.pworldDataRsp = new SCPworldDataRsp();
            CS_LOGIC_CMD_INFO__Dungeon(role, body, rsp);
        }

        // Entering a level takes its stamina; the battle's random seeds come back.
        void CS_LOGIC_CMD_PWORLD_START(Role role, CSPackageBody body, SCPackage rsp)
        {
            int mapID = body.pworldStartReq.mapID;
            if (!Change(role, rsp, StaminaId, -(int)ms_levels[mapID]["consume"])) return;
            role.m_revives = 0;
            rsp.body.pworldStartRsp = new SCPworldStartRsp();
            rsp.body.pworldStartRsp.friendInfo = new ExpeditionOpponent();
            rsp.body.pworldStartRsp.mysticInfo = new MysticInfo();
            rsp.body.pworldStartRsp.random.AddRange(new[] { 1, 2, 3 });
        }

        // Whether the fight the client reports meets a level's star condition (ResMapList condition: ID the
        // kind, value its bound), as CFightInfoSys.CheckIDIsReach judges it during the fight.
        static bool StarMet(CSPworldFinishReq req, JsonData condition)
        {
            int value = int.Parse((string)condition["value"]);
            switch ((int)condition["ID"])
            {
                case Constants.ACTIVE_HP: return req.hp >= value;
                case Constants.ACTIVE_HIT: return req.hit <= value;
                case Constants.ACTIVE_TIME: return req.used_time <= value;
                case Constants.ACTIVE_CARD: return req.cardNum < value;
                case Constants.ACTIVE_PEER: return req.unique != 2;
                case Constants.ACTIVE_COLLAPSE: return req.boss == 2;
                default: return true;
            }
        }

        // A won level is cleared with the star conditions its fight met (a star once met stays), its drops and exp.
        void CS_LOGIC_CMD_PWORLD_FINISH(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSPworldFinishReq req = body.pworldFinishReq;
            SCPworldFinishRsp finish = new SCPworldFinishRsp();
            rsp.body.pworldFinishRsp = finish;
            finish.mapID = req.mapID;
            if (req.status != 1) return;
            JsonData conditions = ms_levels[req.mapID]["condition"];
            Map map;
            if (!role.m_maps.TryGetValue(req.mapID, out map))
            {
                map = new Map { mapID = req.mapID };
                for (int i = 0; i < conditions.Count; i++) map.star.Add(new MapStar());
                role.m_maps[req.mapID] = map;
            }
            map.status = 1;
            map.time++;
            for (int i = 0; i < conditions.Count; i++)
            {
                bool met = StarMet(req, conditions[i]);
                if (met) map.star[i].status = 1;
                finish.starCond.Add(new starReward { typeID = i + 1, curr = met ? 1 : 0, status = met ? 2 : 0, items = new CSItem() });
            }
            finish.dropItems.AddRange(LevelDrops(req.mapID));
            finish.exp = LevelExp;
            role.m_exp += LevelExp;
            Change(role, rsp, Deltas(finish.dropItems, 1).ToArray());
        }

        // A revive in the level takes 20 diamonds, the second 40 (HandleLevelEndWindow.HandleReviveProcess).
        void CS_LOGIC_CMD_PWORLD_REVIVE(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (!Change(role, rsp, DiamondId, -20 * (role.m_revives + 1))) return;
            role.m_revives++;
            rsp.body.pworldReviveRsp = new SCPworldReviveRsp();
        }

        // Sweeping a cleared level takes a ticket (the runs no ticket covers, diamondTimes, the diamonds of
        // ResConstantList 10024 each) and the level's stamina each time and gives its drops and exp.
        void CS_LOGIC_CMD_PWORLD_SWEEP(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSPworldSweepReq req = body.pworldSweepReq;
            int times = req.sweepTimes;
            List<CSItem> drops = LevelDrops(req.mapID);
            List<int> deltas = Deltas(drops, times);
            deltas.AddRange(new[] { SweepTicketId, req.diamondTimes - times, DiamondId, -req.diamondTimes * ConstantValue(10024),
                StaminaId, -(int)ms_levels[req.mapID]["consume"] * times });
            if (!Change(role, rsp, deltas.ToArray())) return;
            rsp.body.pworldSweepRsp = new SCPworldSweepRsp();
            for (int i = 0; i < times; i++)
            {
                Sweep sweep = new Sweep { exp = LevelExp };
                sweep.dropItems.AddRange(drops);
                rsp.body.pworldSweepRsp.items.Add(sweep);
            }
            role.m_exp += LevelExp * times;
        }

        // A chapter's star box: its reward (ResChapterList reward, by the box's place) once, when every level
        // of the box's difficulty in the chapter has all its stars (FuBenWindow.sendGetrewardReq).
        void CS_LOGIC_CMD_PWORLD_GETREWARD(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSPworldGetrewardReq req = body.pworldGetrewardReq;
            foreach (JsonData level in ms_levels.Values)
            {
                Map map;
                if ((int)level["chapter"] == req.chapterID % 100 && (int)level["difficult"] == req.difficultID
                    && (!role.m_maps.TryGetValue((int)level["ID"], out map) || map.star.Exists(s => s.status != 1)))
                {
                    rsp.head.errno = CS_ERRNO.COMMON_ERROR;
                    return;
                }
            }
            JsonData reward = ms_chapters[req.chapterID % 100]["reward"][req.difficultID - 1];
            CSItem item = new CSItem { id = (int)reward["id"], num = (int)reward["num"] };
            if (!Change(role, rsp, item.id, item.num)) return;
            if (!role.m_badges.ContainsKey(req.chapterID)) role.m_badges[req.chapterID] = new List<Badge>();
            role.m_badges[req.chapterID].Add(new Badge { typeID = req.difficultID, status = 1 });
            rsp.body.pworldGetrewardRsp = new SCPworldGetrewardRsp { reward = item };
        }

        // Stamina bought: the price of the next purchase (ResBuytimesList sys 3) in diamonds.
        void CS_LOGIC_CMD_PWORLD_BUY_POWER(Role role, CSPackageBody body, SCPackage rsp)
        {
            JsonData price = ms_powerPrices[System.Math.Min(role.m_powerBought, ms_powerPrices.Count - 1)];
            if (!Change(role, rsp, (int)price["coinid"], -(int)price["coinnum"], StaminaId, (int)price["outputnum"])) return;
            role.m_powerBought++;
        }
    }
}
