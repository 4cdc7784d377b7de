// Stand-in for the game's server (not the real server): the role's gear (worn and in the bag) and what
// the equipment screens ask of it: wearing, taking off, strengthening, washing, refining, composing,
// gift bags, gems, runes and ornaments.
using System.Collections.Generic;
using System.IO;
using LitJson;
using tortador;

public static partial class Replies
{
    partial class Role
    {
        // Worn gear by slot (EquipPos) and gear in the bag, each bag piece with its case id.
        public Dictionary<int, UEquip> m_worn = new Dictionary<int, UEquip>();
        public List<UEquip> m_gear = new List<UEquip>();
        public int m_lastCase;
        // Gem pages: the gem in each opened hole (0 for none), hole 1 first; page 1's first hole is open at the start.
        public Dictionary<int, List<int>> m_gemPages = new Dictionary<int, List<int>> { { 1, new List<int> { 0 } } };
        // Runes, each with its case id: in the bag (pos 0) or in a slot's hole (pos, index: the rune's type).
        public List<fuwenPosInfo> m_runes = new List<fuwenPosInfo>();
        // The six ornaments (ResWeaponList 1001-1006) by id, each with its strengthen level.
        public Dictionary<int, int> m_ornaments = new Dictionary<int, int> { { 1001, 0 }, { 1002, 0 }, { 1003, 0 }, { 1004, 0 }, { 1005, 0 }, { 1006, 0 } };
    }

    // The wash stone (ResEquipWashList washid); a wash takes one for each line of the piece (washnum 1).
    const int WashStoneId = 700020;

    // Gear ids are 8xxxxx in the client's item table: the start's gear goes from the bag to the gear list.
    static bool IsGear(int id)
    {
        return id >= 800000 && id < 900000;
    }

    // Runes are the item table's type 20 (ITEM_TYPE.TYPE_FuWen); the rune screen has them from the main info, not the bag.
    static bool IsRune(int id)
    {
        JsonData row = TableRow("ResItemsList", id);
        return row != null && row.Keys.Contains("type") && (int)row["type"] == (int)ITEM_TYPE.TYPE_FuWen;
    }

    // A new piece has two wash lines, life and attack, unwashed.
    static UEquip NewGear(Role role, int id)
    {
        UEquip ue = new UEquip { equip_id = id, case_id = ++role.m_lastCase };
        ue.wash_attr.Add(new WashAttr { name = "maxHP" });
        ue.wash_attr.Add(new WashAttr { name = "attack" });
        return ue;
    }

    // The piece with this id and case id: worn gear has case id 0 on the client. Null when there is none.
    static UEquip FindGear(Role role, int id, int caseId)
    {
        foreach (UEquip ue in caseId == 0 ? role.m_worn.Values : (IEnumerable<UEquip>)role.m_gear)
        {
            if (ue.equip_id == id && ue.case_id == caseId) return ue;
        }
        return null;
    }

    // The (id, -num) pairs that take these items, for Change.
    static int[] Pairs(List<BagItem> items)
    {
        List<int> take = new List<int>();
        foreach (BagItem item in items)
        {
            take.Add(item.id);
            take.Add(-item.num);
        }
        return take.ToArray();
    }

    partial class Session
    {
        // The bag holds no gear: gear is the equipment info's (the start's gear leaves the bag here).
        void CS_LOGIC_CMD_BAG_DATA_REQ__Equipment(Role role, CSPackageBody body, SCPackage rsp)
        {
            StartGear(role);
            rsp.body.bagDataRsp.items.RemoveAll(item => IsGear(item.id) || IsRune(item.id));
        }

        static void StartGear(Role role)
        {
            foreach (int id in new List<int>(role.m_bag.Keys))
            {
                if (!IsGear(id)) continue;
                for (int i = 0; i < role.m_bag[id]; i++) role.m_gear.Add(NewGear(role, id));
                role.m_bag.Remove(id);
            }
            foreach (int id in new List<int>(role.m_bag.Keys))
            {
                if (!IsRune(id)) continue;
                for (int i = 0; i < role.m_bag[id]; i++) role.m_runes.Add(new fuwenPosInfo { fuwen_id = id, case_id = ++role.m_lastCase });
                role.m_bag.Remove(id);
            }
        }

        // The gear part of the main info (EquipSys.OnReqEquipData); the blade's and the fan's weapon sets (1, 2) are open.
        void CS_LOGIC_CMD_INFO__Equipment(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role == null) return;
            StartGear(role);
            foreach (KeyValuePair<int, UEquip> worn in role.m_worn)
            {
                UEquip ue = worn.Value;
                Equip e = new Equip { equip_id = ue.equip_id, pos = worn.Key, strength_level = ue.strength_level, exp = ue.exp,
                    refine_level = ue.refine_level, refine_exp = ue.refine_exp, grade = ue.grade, need_save = ue.need_save };
                e.wash_attr.AddRange(ue.wash_attr);
                rsp.body.equipInfoRsp.equips.Add(e);
            }
            rsp.body.equipInfoRsp.unequips.AddRange(role.m_gear);
            rsp.body.equipInfoRsp.active_weapon.AddRange(new[] { 1, 2 });
            foreach (KeyValuePair<int, List<int>> page in role.m_gemPages)
            {
                GemPage gp = new GemPage { page = page.Key };
                gp.ids.AddRange(page.Value);
                rsp.body.gemInfoRsp.pages.Add(gp);
            }
            rsp.body.fuwenInfoRsp = new SCfuwenInfoRsp();
            rsp.body.fuwenInfoRsp.equipInfo.AddRange(role.m_runes.FindAll(r => r.pos != 0));
            rsp.body.fuwenInfoRsp.unequipInfo.AddRange(role.m_runes.FindAll(r => r.pos == 0));
        }

        // Wearing: the piece leaves the bag for its slot; what the slot held goes to the bag under the case id the reply carries.
        void CS_LOGIC_CMD_EQUIP_CLOTH(Role role, CSPackageBody body, SCPackage rsp)
        {
            UEquip ue = FindGear(role, body.equipEquipsReq.id.equip_id, body.equipEquipsReq.id.case_id);
            if (ue == null)
            {
                rsp.head.errno = CS_ERRNO.COMMON_ERROR;
                return;
            }
            rsp.body.equipCaseIdRsp = new SCEquipCaseIdRsp();
            if (role.m_worn.ContainsKey(body.equipEquipsReq.pos)) rsp.body.equipCaseIdRsp.case_id = TakeOff(role, body.equipEquipsReq.pos);
            role.m_gear.Remove(ue);
            ue.case_id = 0;
            role.m_worn[body.equipEquipsReq.pos] = ue;
        }

        // Taking off: the slot's piece goes to the bag under a new case id.
        void CS_LOGIC_CMD_EQUIP_DOWN(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (!role.m_worn.ContainsKey(body.equipDownReq.pos))
            {
                rsp.head.errno = CS_ERRNO.COMMON_ERROR;
                return;
            }
            rsp.body.equipCaseIdRsp = new SCEquipCaseIdRsp { case_id = TakeOff(role, body.equipDownReq.pos) };
        }

        static int TakeOff(Role role, int pos)
        {
            UEquip ue = role.m_worn[pos];
            role.m_worn.Remove(pos);
            ue.case_id = ++role.m_lastCase;
            role.m_gear.Add(ue);
            return ue.case_id;
        }

        // Swapping weapons: the main and the second weapon change slots.
        void CS_LOGIC_CMD_EQUIP_SWAP_WEAPON(Role role, CSPackageBody body, SCPackage rsp)
        {
            UEquip main, second;
            role.m_worn.TryGetValue((int)EquipPos.MainWeapon, out main);
            role.m_worn.TryGetValue((int)EquipPos.SecondaryWeapon, out second);
            role.m_worn.Remove((int)EquipPos.MainWeapon);
            role.m_worn.Remove((int)EquipPos.SecondaryWeapon);
            if (second != null) role.m_worn[(int)EquipPos.MainWeapon] = second;
            if (main != null) role.m_worn[(int)EquipPos.SecondaryWeapon] = main;
        }

        // Strengthening: the materials (items and bag gear) go and give the piece their ResItemsList exp; it rises a level
        // for each ResEquipUpgradeList row's exp times its costc (as the client's EquipSys.CanAddExp reckons), never past
        // the table's last row.
        void CS_LOGIC_CMD_EQUIP_STRENGTH(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSEquipStrengthReq req = body.equipStrengthReq;
            UEquip ue = FindGear(role, req.equip_id, req.case_id);
            if (ue == null || !Change(role, rsp, Pairs(req.items))) return;
            foreach (BagItem item in req.items) ue.exp += MaterialExp(item.id) * item.num;
            foreach (EquipId id in req.equips)
            {
                role.m_gear.Remove(FindGear(role, id.equip_id, id.case_id));
                ue.exp += MaterialExp(id.equip_id);
            }
            int costc = (int)TableRow("ResItemsList", ue.equip_id)["costc"];
            JsonData row;
            while ((row = TableRow("ResEquipUpgradeList", ue.strength_level)) != null && TableRow("ResEquipUpgradeList", ue.strength_level + 1) != null
                && ue.exp >= (int)row["exp"] * costc)
            {
                ue.exp -= (int)row["exp"] * costc;
                ue.strength_level++;
            }
            rsp.body.equipStrengthRsp = new SCEquipStrengthRsp { case_id = req.case_id, level = ue.strength_level, exp = ue.exp };
        }

        // A material's exp as the strengthen window reckons it (ResItemsList): a piece's exp (EquipSys.CalcExpProvide, not
        // strengthened), an item's first attr; none, 0.
        static int MaterialExp(int id)
        {
            JsonData row = TableRow("ResItemsList", id);
            string column = IsGear(id) ? "exp" : "attr";
            if (row == null || !row.Keys.Contains(column)) return 0;
            return IsGear(id) ? (int)row[column] : (int)row[column][0];
        }

        // Awakening: the materials of the piece's row (ResItemsList equip: bag gear by its id, or items) go, the piece becomes the row's getequip.
        void CS_LOGIC_CMD_EQUIP_AWAKE(Role role, CSPackageBody body, SCPackage rsp)
        {
            UEquip ue = FindGear(role, body.equipAwakeReq.id.equip_id, body.equipAwakeReq.id.case_id);
            JsonData row = ue == null ? null : TableRow("ResItemsList", ue.equip_id);
            if (row == null)
            {
                rsp.head.errno = CS_ERRNO.COMMON_ERROR;
                return;
            }
            List<int> cost = TableItems("ResItemsList", ue.equip_id, "equip");
            List<int> items = new List<int>();
            List<UEquip> gear = new List<UEquip>();
            for (int i = 0; i < cost.Count; i += 2)
            {
                List<UEquip> found = role.m_gear.FindAll(g => g.equip_id == cost[i] && g != ue);
                if (!IsGear(cost[i])) items.AddRange(new[] { cost[i], -cost[i + 1] });
                else if (found.Count < cost[i + 1])
                {
                    rsp.head.errno = CS_ERRNO.ERRNO_ITEM_LESS;
                    return;
                }
                else gear.AddRange(found.GetRange(0, cost[i + 1]));
            }
            if (!Change(role, rsp, items.ToArray())) return;
            rsp.body.equipAwakeRsp = new SCEquipAwakeRsp { case_id = ue.case_id };
            foreach (UEquip g in gear)
            {
                role.m_gear.Remove(g);
                rsp.body.equipAwakeRsp.del_equips.Add(new EquipId { equip_id = g.equip_id, case_id = g.case_id });
            }
            ue.equip_id = (int)row["getequip"];
        }

        // Washing: a wash stone a line goes; each unlocked line's candidate is one star and 10 points above it, kept until saved.
        void CS_LOGIC_CMD_EQUIP_WASH(Role role, CSPackageBody body, SCPackage rsp)
        {
            UEquip ue = FindGear(role, body.equipWashReq.id, body.equipWashReq.case_id);
            if (ue == null || !Change(role, rsp, WashStoneId, -ue.wash_attr.Count)) return;
            foreach (WashAttr line in ue.wash_attr)
            {
                line.locked = body.equipWashReq.locked_attr.Contains(line.name);
                line.wash_star = line.locked ? line.star : line.star + 1;
                line.wash_value = line.locked ? line.value : line.value + 10;
            }
            ue.need_save = true;
            rsp.body.equipWashRsp = new SCEquipWashRsp { case_id = ue.case_id };
            rsp.body.equipWashRsp.wash_attr.AddRange(ue.wash_attr);
        }

        // Saving (or dropping) the candidate lines of the last wash.
        void CS_LOGIC_CMD_EQUIP_SAVE_WASH(Role role, CSPackageBody body, SCPackage rsp)
        {
            UEquip ue = FindGear(role, body.equipSaveWashReq.id, body.equipSaveWashReq.case_id);
            if (ue == null) return;
            foreach (WashAttr line in ue.wash_attr)
            {
                if (body.equipSaveWashReq.is_save && ue.need_save)
                {
                    line.star = line.wash_star;
                    line.value = line.wash_value;
                }
                line.wash_star = 0;
                line.wash_value = 0;
            }
            ue.need_save = false;
            rsp.body.equipSaveWashRsp = new SCEquipSaveWashRsp { grade = ue.grade };
            rsp.body.equipSaveWashRsp.wash_attr.AddRange(ue.wash_attr);
        }

        // Refining: the stones the request names go, the piece rises one refine level.
        void CS_CMD_EQUIP_REFINE(Role role, CSPackageBody body, SCPackage rsp)
        {
            UEquip ue = FindGear(role, body.equipRefineReq.id, body.equipRefineReq.case_id);
            if (ue == null || !Change(role, rsp, Pairs(body.equipRefineReq.items))) return;
            ue.refine_level++;
            ue.refine_exp = 0;
            rsp.body.equipRefineRsp = new SCEquipRefineRsp { is_success = 1, case_id = ue.case_id };
        }

        // Composing: the recipe's pieces (ResComposeList, beside the item table) go, the product comes; one or num times.
        void EQMT_BAG_COMPOSE_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            Compose(role, rsp, body.bagComposeReq.id, 1);
        }

        void EQMT_BAG_AUTOCOMPOSE_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            Compose(role, rsp, body.autoBagComposeReq.id, body.autoBagComposeReq.num);
        }

        static void Compose(Role role, SCPackage rsp, int id, int times)
        {
            JsonData list = JsonMapper.ToObject(File.ReadAllText(Path.Combine(Path.GetDirectoryName(ms_tables), "ResComposeList.json")))["list"];
            for (int i = 0; i < list.Count; i++)
            {
                if ((int)list[i]["ID"] != id) continue;
                List<int> change = new List<int> { id, times };
                for (int c = 0; c < list[i]["cost"].Count; c++)
                {
                    change.Add((int)list[i]["cost"][c]["id"]);
                    change.Add(-(int)list[i]["cost"][c]["num"] * times);
                }
                Change(role, rsp, change.ToArray());
                return;
            }
            rsp.head.errno = CS_ERRNO.COMMON_ERROR;
        }

        // Smelting: the chosen items go; each gives its row's deequipid, deequipnum apiece (ResItemsList).
        void CS_LOGIC_CMD_SHOP_RONGLUINFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            List<int> change = new List<int>();
            rsp.body.ShopRongluRsp = new SCShopRongluRsp();
            foreach (soulstone stone in body.ShopRongluReq.soulstones)
            {
                JsonData row = TableRow("ResItemsList", stone.itemid);
                soulinfo got = new soulinfo { itemid = (int)row["deequipid"], itemnum = (int)row["deequipnum"] * stone.itemnum };
                change.AddRange(new[] { stone.itemid, -stone.itemnum, got.itemid, got.itemnum });
                rsp.body.ShopRongluRsp.soulinfos.Add(got);
            }
            Change(role, rsp, change.ToArray());
        }

        // Opening a gem hole: the page gets an empty hole up to the index.
        void CS_LOGIC_CMD_GEM_OPEN_HOLE(Role role, CSPackageBody body, SCPackage rsp)
        {
            GemHoles(role, body.gemOpenHoleReq.page, body.gemOpenHoleReq.index);
        }

        // Inlaying: the gem leaves the bag for the hole; a gem the hole held goes back to the bag.
        void CS_LOGIC_CMD_GEM_EQUIP(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSGemEquipReq req = body.gemEquipReq;
            List<int> holes = GemHoles(role, req.page, req.index);
            if (!Change(role, rsp, req.id, -1)) return;
            if (holes[req.index - 1] != 0) Change(role, rsp, holes[req.index - 1], 1);
            holes[req.index - 1] = req.id;
        }

        // Removing: the hole's gem goes back to the bag.
        void CS_LOGIC_CMD_GEM_UNEQUIP(Role role, CSPackageBody body, SCPackage rsp)
        {
            List<int> holes = GemHoles(role, body.gemUnEquipReq.page, body.gemUnEquipReq.index);
            if (holes[body.gemUnEquipReq.index - 1] != 0) Change(role, rsp, holes[body.gemUnEquipReq.index - 1], 1);
            holes[body.gemUnEquipReq.index - 1] = 0;
        }

        static List<int> GemHoles(Role role, int page, int index)
        {
            List<int> holes;
            if (!role.m_gemPages.TryGetValue(page, out holes)) role.m_gemPages[page] = holes = new List<int>();
            while (holes.Count < index) holes.Add(0);
            return holes;
        }

        // Setting runes: each named bag rune goes to its slot's hole; a rune the hole held goes back to the bag.
        void CS_LOGIC_CMD_FUWEN_EQUIP_UP_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            foreach (equipUpInfo up in body.fuwenEquipUpReq.equipUp)
            {
                fuwenPosInfo rune = role.m_runes.Find(r => r.pos == 0 && r.fuwen_id == up.fuwen_id && r.case_id == up.case_id);
                if (rune == null)
                {
                    rsp.head.errno = CS_ERRNO.ERRNO_ITEM_LESS;
                    return;
                }
                RunesDown(role, up.pos, up.index, false);
                rune.pos = up.pos;
                rune.index = up.index;
            }
        }

        // Taking runes off: the slot's rune of that type (or all its runes) go back to the bag.
        void CS_LOGIC_CMD_FUWEN_EQUIP_DOWN_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            RunesDown(role, body.fuwenEquipDownReq.pos, body.fuwenEquipDownReq.index, body.fuwenEquipDownReq.is_all == 1);
        }

        static void RunesDown(Role role, int pos, int index, bool all)
        {
            foreach (fuwenPosInfo r in role.m_runes.FindAll(r => r.pos == pos && (all || r.index == index)))
            {
                r.pos = 0;
                r.index = 0;
            }
        }

        // Composing bag runes: the named runes (the recipe's first piece, ResComposeFuWenList) and the recipe's other
        // pieces go, one product a first piece's count; the rune list's pushes carry both.
        void CS_LOGIC_CMD_FUWEN_ASC_ORDER_UNEQU(Role role, CSPackageBody body, SCPackage rsp)
        {
            JsonData recipe = TableRow("ResComposeFuWenList", body.fuwenAscOrderUnEquReq.id);
            List<fuwenPosInfo> used = new List<fuwenPosInfo>();
            foreach (FuwenAscOrderItem item in body.fuwenAscOrderUnEquReq.fuwens)
            {
                used.Add(role.m_runes.Find(r => r.pos == 0 && r.fuwen_id == item.fuwen_id && r.case_id == item.case_id && !used.Contains(r)));
            }
            int times = recipe == null ? 0 : used.Count / (int)recipe["cost"][0]["num"];
            if (times == 0 || used.Contains(null) || used.Exists(r => r.fuwen_id != (int)recipe["cost"][0]["id"]))
            {
                rsp.head.errno = CS_ERRNO.ERRNO_ITEM_LESS;
                return;
            }
            List<int> change = new List<int>();
            for (int c = 1; c < recipe["cost"].Count; c++)
            {
                change.Add((int)recipe["cost"][c]["id"]);
                change.Add(-(int)recipe["cost"][c]["num"] * times);
            }
            if (!Change(role, rsp, change.ToArray())) return;
            SCPackageBody del = new SCPackageBody { fuwenDelPush = new SCfuwenDelPush() };
            SCPackageBody add = new SCPackageBody { fuwenAddPush = new SCfuwenAddPush() };
            foreach (fuwenPosInfo r in used)
            {
                role.m_runes.Remove(r);
                del.fuwenDelPush.fuwens.Add(new FuwenItem { fuwen_id = r.fuwen_id, case_id = r.case_id });
            }
            for (int i = 0; i < times; i++)
            {
                fuwenPosInfo made = new fuwenPosInfo { fuwen_id = body.fuwenAscOrderUnEquReq.id, case_id = ++role.m_lastCase };
                role.m_runes.Add(made);
                add.fuwenAddPush.fuwens.Add(new FuwenItem { fuwen_id = made.fuwen_id, case_id = made.case_id });
            }
            Push(role.m_rid, CS_CMD.SC_LOGIC_CMD_FUWEN_DEL, del);
            Push(role.m_rid, CS_CMD.SC_LOGIC_CMD_FUWEN_ADD, add);
        }

        // The ornaments of the login's second info (WeaponSys.InitData).
        void CS_LOGIC_CMD_CWS_INFO__Equipment(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role == null) return;
            foreach (KeyValuePair<int, int> o in role.m_ornaments) rsp.body.shipin_Info.infos.Add(new ShiPinInfo { id = o.Key, lev = o.Value });
        }

        // Strengthening an ornament: the gold of its level's ResWeaponStrongList row goes, it rises one level.
        void CS_LOGIC_CMD_SHIPIN_STRENGT(Role role, CSPackageBody body, SCPackage rsp)
        {
            int id = body.spStrength.id;
            JsonData weapon = role.m_ornaments.ContainsKey(id) ? KeyedRow("ResWeaponList", "equip", id, "level", 0) : null;
            JsonData strong = weapon == null ? null : KeyedRow("ResWeaponStrongList", "type", (int)weapon["type"], "id", role.m_ornaments[id]);
            if (strong == null)
            {
                rsp.head.errno = CS_ERRNO.COMMON_ERROR;
                return;
            }
            if (!Change(role, rsp, GoldId, -(int)strong["cost"])) return;
            rsp.body.sp_strengthRsp = new SCShiPinStrengthRsp { infos = new ShiPinInfo { id = id, lev = ++role.m_ornaments[id] } };
        }

        // A row of a client table whose ID has two parts.
        static JsonData KeyedRow(string list, string key1, int value1, string key2, int value2)
        {
            JsonData rows = JsonMapper.ToObject(File.ReadAllText(Path.Combine(Path.GetDirectoryName(ms_tables), list + ".json")))["list"];
            for (int i = 0; i < rows.Count; i++)
            {
                if ((int)rows[i]["ID"][key1] == value1 && (int)rows[i]["ID"][key2] == value2) return rows[i];
            }
            return null;
        }
    }
}
