// Stand-in for the game's server (not the real server): the record of one role, and a new role's start
// from the stand-in's settings file (newrole.txt).
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

public static partial class Replies
{
    // A role's record, kept in memory for the server's run. An area adds its fields in its own file.
    partial class Role
    {
        public long m_rid;
        public string m_name;
        public int m_model;
        public int m_rtime;
        public int m_level;
        public int m_exp;
        // Item id to count, currencies too (gold 100000, stamina 100010, diamonds 100030), as PackSys counts them.
        public Dictionary<int, int> m_bag = new Dictionary<int, int>();

        // How the role shows to others: its profession's first clothes, as ResAvatarList keys them.
        public int Avatar() { return m_model * 1000 + 101; }
    }

    // A new role's start; level 1 and an empty bag without a settings file.
    static int ms_startLevel = 1;
    static List<int[]> ms_startItems = new List<int[]>();
    // The price of each item, from the client's item table (ResItemsList) the settings file names.
    static Dictionary<int, int> ms_prices = new Dictionary<int, int>();
    // The client's item table; the tables whose rows an area's replies read lie beside it.
    static string ms_tables;

    // Reads the settings file: "level N", "item ID COUNT" (one a line) and "table PATH" (the item table,
    // relative to the file). Lines starting with # are comments. Null: level 1, an empty bag, no prices.
    public static void ReadSettings(string path)
    {
        lock (ms_lock)
        {
            ms_startLevel = 1;
            ms_startTowerBest = 0;
            ms_startItems.Clear();
            ms_startCards.Clear();
            ms_prices.Clear();
            ms_worldBossHp = ms_worldBossMaxHp = 1;
            foreach (string line in path != null ? File.ReadAllLines(path) : new string[0])
            {
                string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length < 2 || w[0].StartsWith("#")) continue;
                if (w[0] == "level") ms_startLevel = int.Parse(w[1]);
                else if (w[0] == "item") ms_startItems.Add(new[] { int.Parse(w[1]), int.Parse(w[2]) });
                else if (w[0] == "card") ms_startCards.Add(w);
                else if (w[0] == "table") ReadPrices(ms_tables = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), w[1]));
                else if (w[0] == "tower") ms_startTowerBest = int.Parse(w[1]);
                else if (w[0] == "worldboss") ms_worldBossHp = ms_worldBossMaxHp = long.Parse(w[1]);
                else if (w[0] == "dungeon") ReadDungeon(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), w[1]));
            }
        }
    }

    static void ReadPrices(string table)
    {
        JsonData list = JsonMapper.ToObject(File.ReadAllText(table))["list"];
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].ContainsKey("price")) ms_prices[(int)list[i]["ID"]] = (int)list[i]["price"];
        }
    }

    static Role NewRole(long rid, string name, int model)
    {
        Role role = new Role();
        role.m_rid = rid;
        role.m_name = name;
        role.m_model = model;
        role.m_rtime = Now();
        role.m_level = ms_startLevel;
        role.m_towerBest = ms_startTowerBest;
        foreach (int[] item in ms_startItems)
        {
            role.m_bag[item[0]] = item[1];
        }
        return role;
    }
}
