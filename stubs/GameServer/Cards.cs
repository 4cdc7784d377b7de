// Stand-in for the game's server (not the real server): cards (heroes), skills, formation, constellation
// and looks (wings, clothes, weapon avatars, titles), kept in the role's record.
using System.Collections.Generic;
using System.Linq;
using tortador;

public static partial class Replies
{
    partial class Role
    {
        // The cards owned (a new role's from the settings' "card ID" lines) and the fight teams.
        public List<CardInfo_one> m_cards = StartCards();
        public List<CardTeam_one> m_teams = new List<CardTeam_one>();
        // Skill levels by skill id (the blade's six skills of ResComBoList at level 1) and the points to spend.
        public Dictionary<int, int> m_skills = new Dictionary<int, int> { { 910001, 1 }, { 910002, 1 }, { 910003, 1 }, { 910004, 1 }, { 910005, 1 }, { 910006, 1 } };
        public int m_skillPoint = 10;
        // Skill advances by skill id (none: 0) and the points bought.
        public Dictionary<int, int> m_skillAdvs = new Dictionary<int, int>();
        public int m_pointsBought;
        // The formation: its level, one level per slot (1-based).
        public int m_phalanxLevel = 1;
        public List<int> m_phalanxSpaces = new List<int> { 1, 1 };
        // The card set in each slot, by slot (1-based).
        public Dictionary<int, int> m_phalanxCards = new Dictionary<int, int>();
        // Looks: the clothes worn (0: the model's own), those owned (2103, of model 2), their strengthen level; the wings' level.
        public int m_avatar;
        public List<int> m_avatarOwn = new List<int> { 2103 };
        // Clothes owned but not activated yet (2105, of model 2).
        public List<int> m_avatarUnactive = new List<int> { 2105 };
        public int m_avatarPosLevel = 1;
        // The star of clothes of the star-up kind, by id (2103 from star 1).
        public Dictionary<int, int> m_avatarStars = new Dictionary<int, int> { { 2103, 1 } };
        public int m_wingLevel = 1;
        // The wing signs in the sign bag (sign 950001 from the start) and those engraved (position, hole, sign).
        public List<int> m_signBag = new List<int> { 950001 };
        public List<destinyPosInfo> m_signs = new List<destinyPosInfo>();
        public int m_wingExp;
        // The constellation being refined (the first beast) and its level.
        public int m_artifactId = 1;
        public int m_artifactLevel = 1;
        // The card relations made, by relation id: their star.
        public Dictionary<int, int> m_fetters = new Dictionary<int, int>();
        // The title worn (0: none); the titles active (title 1 from the start) with their time; 1: the worn title hidden.
        public int m_title;
        public List<activeTitle> m_titlesActive = new List<activeTitle> { new activeTitle { id = 1 } };
        public int m_titleHide;
        // The blade's (weapon type 1) looks owned up to this level and the one worn (0: none).
        public int m_weaponAvatarLevel = 2;
        public int m_weaponAvatarUse;
    }

    // The settings' "card ID [STAR [WAKE SOUL]]" lines, split.
    static List<string[]> ms_startCards = new List<string[]>();

    static List<CardInfo_one> StartCards()
    {
        List<CardInfo_one> cards = new List<CardInfo_one>();
        foreach (string[] w in ms_startCards)
        {
            CardInfo_one card = new CardInfo_one { id = int.Parse(w[1]), star_level = w.Length > 2 ? int.Parse(w[2]) : 1 };
            if (w.Length > 4)
            {
                card.jiang_type = int.Parse(w[3]);
                card.soul_type = int.Parse(w[4]);
                card.soul_adv = card.soul_type > 0 ? 1 : 0;
            }
            cards.Add(card);
        }
        return cards;
    }

    // A skill advance spends one of this item; the skill points show in the bag as this item.
    const int SkillAdvItemId = 600001;
    const int SkillPointId = 110000;
    // A card's star-up spends one of this item and 100 gold (ResCardStarUpList's cost).
    const int CardStarItemId = 600005;
    const int PrestigeId = 100120;
    // A card's wake-up step spends one of this item, its wake-up (after ten steps) two; a soul step spends one soul stone.
    const int WakeItemId = 600006;
    const int SoulItemId = 600007;
    // A wings' strengthening spends one feather for ten experience, a wing level's worth (ResWingList); the
    // clothes' strengthening one clothes stone for a level (ResAvatarUpgradeList).
    const int WingItemId = 600004;
    const int ClothesStoneId = 600003;
    // The item the formation spends, one a level.
    const int PhalanxItemId = 600002;

    partial class Session
    {
        SCPhalanxDataRsp PhalanxData(Role role)
        {
            SCPhalanxDataRsp data = new SCPhalanxDataRsp();
            data.level = role.m_phalanxLevel;
            data.low_space = PhalanxLowSpace(role);
            data.spaces.AddRange(PhalanxSpaces(role));
            return data;
        }

        // The slot to raise next (1-based; 0: none, the formation levels up instead): the first of the lowest
        // slots, if the ResPhalanxSpaceList row of its next level is there and within the formation's level.
        static int PhalanxLowSpace(Role role)
        {
            int low = role.m_phalanxSpaces.IndexOf(role.m_phalanxSpaces.Min()) + 1;
            LitJson.JsonData next = TableRow("ResPhalanxSpaceList", role.m_phalanxSpaces[low - 1] + 1);
            return next != null && (int)next["phalanx_level"] <= role.m_phalanxLevel ? low : 0;
        }

        List<phalanxSpace> PhalanxSpaces(Role role)
        {
            List<phalanxSpace> spaces = new List<phalanxSpace>();
            for (int i = 0; i < role.m_phalanxSpaces.Count; i++)
            {
                int card;
                role.m_phalanxCards.TryGetValue(i + 1, out card);
                spaces.Add(new phalanxSpace { card = FindCard(role, card) ?? new CardInfo_one(), level = role.m_phalanxSpaces[i] });
            }
            return spaces;
        }

        // Each slot sent takes its card (0: none).
        void CS_LOGIC_CMD_PHALANX_SET_CARD(Role role, CSPackageBody body, SCPackage rsp)
        {
            foreach (setCardArgs set in body.phalanxSetCardReq.sets)
            {
                role.m_phalanxCards[set.space_id] = set.card_id;
            }
            rsp.body.phalanxSetCardRsp = new SCPhalanxSetCardRsp();
            rsp.body.phalanxSetCardRsp.spaces.AddRange(PhalanxSpaces(role));
        }

        SCCardData_one_Rsp CardData(Role role)
        {
            SCCardData_one_Rsp data = new SCCardData_one_Rsp();
            data.cards.AddRange(role.m_cards);
            data.teams.AddRange(role.m_teams);
            return data;
        }

        CardInfo_one FindCard(Role role, int id)
        {
            return role.m_cards.Find(c => c.id == id);
        }

        void CS_LOGIC_CMD_CWS_INFO__Cards(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.cardData_one_Rsp = CardData(role);
            foreach (KeyValuePair<int, int> skill in role.m_skills)
            {
                int adv;
                role.m_skillAdvs.TryGetValue(skill.Key, out adv);
                rsp.body.SkillDataRsp.skill_data_Rsp.Add(new SkillInfo { id = skill.Key, lev = skill.Value, adv = adv });
            }
        }

        SCSkillUpdataUIRsp SkillPoints(Role role)
        {
            return new SCSkillUpdataUIRsp { skillpoint = role.m_skillPoint };
        }

        void CS_LOGIC_CMD_SKILL_UPDATAUI(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.SkillUpdataUIRsp = SkillPoints(role);
        }

        // The skill screen reads the gold tree's shakes left (another area may fill them).
        void CS_CMD_GOLDTREE_UIINFO__Cards(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (rsp.body.UIinfoRsp == null) rsp.body.UIinfoRsp = new SCUIinfoRsp();
        }

        // A level spends a point and 100 gold (ResPlayerSkillLevelUpList's cost).
        void CS_LOGIC_CMD_SKILL_LEVUP(Role role, CSPackageBody body, SCPackage rsp)
        {
            int id = body.LevUpSkillRep.id;
            if (role.m_skillPoint < 1)
            {
                rsp.head.errno = CS_ERRNO.ERRNO_SKILL_LACKPOINT;
                return;
            }
            if (!Change(role, rsp, GoldId, -100)) return;
            role.m_skillPoint--;
            role.m_skills[id]++;
            rsp.body.SkillLevUpRsp = new SCLevupSkillRsp { id = id, lev = role.m_skills[id] };
        }

        // An advance spends a point, 100 gold and a stone (NewResPassiveSkillDescList's cost; with use_diamond, the
        // stone's diamonds, never paid here).
        void CS_LOGIC_CMD_SKILL_ADV(Role role, CSPackageBody body, SCPackage rsp)
        {
            int id = body.AdvSkillRep.id;
            if (role.m_skillPoint < 1)
            {
                rsp.head.errno = CS_ERRNO.ERRNO_SKILL_LACKPOINT;
                return;
            }
            if (!Change(role, rsp, GoldId, -100, SkillAdvItemId, body.AdvSkillRep.use_diamond ? 0 : -1)) return;
            role.m_skillPoint--;
            int adv;
            role.m_skillAdvs.TryGetValue(id, out adv);
            role.m_skillAdvs[id] = adv + 1;
            rsp.body.SkillAdvRsp = new SCAdvSkillRsp { id = id, lev = adv + 1 };
        }

        // A point bought for 20 diamonds (the client's GetBuyPointCost) comes as the skill point's bag push.
        void CS_LOGIC_CMD_SKILL_BUYPOINT(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (!Change(role, rsp, DiamondId, -20)) return;
            role.m_skillPoint++;
            role.m_pointsBought++;
            SCPackageBody push = new SCPackageBody { bagChangePush = new SCBagChangePush() };
            push.bagChangePush.items.Add(new BagItem { id = SkillPointId, num = role.m_skillPoint });
            Push(role.m_rid, CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, push);
            rsp.body.skillbuypointRsp = new SCSkillBuyPointRsp { skillpoint = role.m_skillPoint, point_buycount = role.m_pointsBought };
        }

        void CS_LOGIC_CMD_GET_CARDDATA_ONE(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.cardData_one_Rsp = CardData(role);
        }

        // A card not owned is summoned at one star for its first star's cost (ResCardStarUpList).
        void CS_LOGIC_CMD_CARD_SUMMON(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (!Change(role, rsp, CardStarItemId, -1, GoldId, -100)) return;
            CardInfo_one card = new CardInfo_one { id = body.cardSummon.id, star_level = 1 };
            role.m_cards.Add(card);
            rsp.body.cardSummonRsp = new SCCardSummonRsp { card = card };
        }

        // The equipment leaves the bag for the card's slot (1-based).
        void CS_LOGIC_CMD_CARD_WEAR(Role role, CSPackageBody body, SCPackage rsp)
        {
            CardInfo_one card = FindCard(role, body.cardWear.id);
            if (!Change(role, rsp, body.cardWear.eid, -1)) return;
            card.equips.Add(new equipinfo { index = body.cardWear.index, equip = body.cardWear.eid });
        }

        // An advance takes the card's worn equipment and raises its advance level.
        void CS_LOGIC_CMD_CARD_ADV(Role role, CSPackageBody body, SCPackage rsp)
        {
            CardInfo_one card = FindCard(role, body.cardAdv.id);
            card.equips.Clear();
            card.adv_level++;
        }

        void CS_LOGIC_CMD_CARD_STARUP(Role role, CSPackageBody body, SCPackage rsp)
        {
            CardInfo_one card = FindCard(role, body.cardStarUp.id);
            if (!Change(role, rsp, CardStarItemId, -1, GoldId, -100)) return;
            card.star_level++;
            rsp.body.cardStarUpRsp = new SCCardStarUpRsp { id = card.id, star_level = card.star_level };
        }

        // A step (inputs 0 to 9) adds one input; the wake-up itself raises the card's wake level, inputs again from 0.
        void CS_LOGIC_CMD_CARD_ZHULING(Role role, CSPackageBody body, SCPackage rsp)
        {
            CardInfo_one card = FindCard(role, body.cardZhuLing.cid);
            if (!Change(role, rsp, WakeItemId, body.cardZhuLing.wakeup ? -2 : -1)) return;
            if (body.cardZhuLing.wakeup)
            {
                card.jiang_type++;
                card.jiang_adv = 0;
            }
            else card.jiang_adv++;
        }

        // A soul step adds one to the grade's ten; after the tenth the next step opens the next grade.
        void CS_LOGIC_CMD_CARD_BURN_SOUL_UP(Role role, CSPackageBody body, SCPackage rsp)
        {
            CardInfo_one card = FindCard(role, body.cardBurnSoulUp.cid);
            if (!Change(role, rsp, SoulItemId, -1)) return;
            if (card.soul_level >= 10)
            {
                card.soul_adv++;
                card.soul_level = 0;
            }
            card.soul_level++;
            rsp.body.cardBurnSoulUpRsp = new SCCardBurnSoulUpRsp { cid = card.id, adv = card.soul_adv, level = card.soul_level };
        }

        // The soul type chosen for a card woken three times: its first grade, no step yet.
        void CS_CMD_CARD_BURN_SOUL_CHOICE(Role role, CSPackageBody body, SCPackage rsp)
        {
            CardInfo_one card = FindCard(role, body.cardBurnSoulChoice.cid);
            card.soul_type = body.cardBurnSoulChoice.type;
            card.soul_adv = 1;
            card.soul_level = 0;
        }

        // The soul turns to the other type (1 or 2), at its grade and steps.
        void CS_CARD_BURN_SOUL_SWITCH_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            CardInfo_one card = FindCard(role, body.cardBurnSoulSwitch.cid);
            card.soul_type = 3 - card.soul_type;
            rsp.body.cardBurnSoulSwitchRsp = new SCCardBurnSoulSwitchRsp { cid = card.id, type = card.soul_type };
        }

        void CS_CARD_DATA_ONE_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.cardData_one_Rsp = CardData(role);
        }

        // The famous room of a card: each role that has woken it once, twice, three times, in the tabs 1 to 3.
        void CS_LOGIC_CMD_CARD_MJTANG(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.cardMJTangRsp = new SCCardMJTangRsp();
            for (int sort = 1; sort <= 3; sort++)
            {
                foreach (Role other in ms_roles.Values)
                {
                    CardInfo_one card = FindCard(other, body.MJTang.cid);
                    if (card == null || card.jiang_type < sort) continue;
                    rsp.body.cardMJTangRsp.j_tang.Add(new card_tang { avatar_id = other.m_model, name = other.m_name, rank = rsp.body.cardMJTangRsp.j_tang.Count + 1, tang_type = sort, rid = other.m_rid, cid = card.id, level = other.m_level });
                }
            }
        }

        // The fight team of this type is the cards sent, in their order.
        void CS_CMD_CARD_CHANGE_TEAM_MEMBER(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_teams.RemoveAll(t => t.team_id == body.CardChangeTeamMember.tid);
            CardTeam_one team = new CardTeam_one { team_id = body.CardChangeTeamMember.tid };
            team.members.AddRange(body.CardChangeTeamMember.cids);
            role.m_teams.Add(team);
        }

        // A relation is made (or raised) to the star asked.
        void CS_LOGIC_CMD_FETTER_ACTIVE(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_fetters[body.fetterActiveReq.active_fetter.id] = body.fetterActiveReq.active_fetter.star;
        }

        void CS_LOGIC_CMD_INFO__Cards(Role role, CSPackageBody body, SCPackage rsp)
        {
            foreach (KeyValuePair<int, int> fetter in role.m_fetters)
            {
                rsp.body.fetterinfoRsp.fetters.Add(new FetterInfo { id = fetter.Key, star = fetter.Value });
            }
            rsp.body.phalanxDataRsp = PhalanxData(role);
            rsp.body.destinyInfoRsp.equip_info.AddRange(role.m_signs);
            foreach (int sign in role.m_signBag)
            {
                rsp.body.destinyInfoRsp.bag_info.Add(new destinyPosInfo { destiny_id = sign });
            }
            rsp.body.avatarGetRsp = AvatarData(role);
            rsp.body.SkillUpdataUIRsp = SkillPoints(role);
            rsp.body.titleInfoRsp.actived.AddRange(role.m_titlesActive);
            rsp.body.titleInfoRsp.current = role.m_title;
            rsp.body.titleInfoRsp.hide = role.m_titleHide;
            rsp.body.artifactInfoRsp = new SCArtifactInfoRsp { id = role.m_artifactId, lev = role.m_artifactLevel };
            rsp.body.weaponAvatarDataRsp.free.Add(new WeaponAvatarTypeLevelPair { type = 1, level = role.m_weaponAvatarLevel });
            if (role.m_weaponAvatarUse > 0) rsp.body.weaponAvatarDataRsp.use.Add(new WeaponAvatarTypeLevelPair { type = 1, level = role.m_weaponAvatarUse });
            // The blade (weapon 1), whose skills these are, is unlocked.
            if (!rsp.body.equipInfoRsp.active_weapon.Contains(1)) rsp.body.equipInfoRsp.active_weapon.Add(1);
        }

        // A refining spends one prestige and 100 gold (ResConstellationModelList's cost) and gives a level.
        void CS_LOGIC_CMD_ARTIFACT_REFINING(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (!Change(role, rsp, PrestigeId, -1, GoldId, -100)) return;
            role.m_artifactLevel++;
            rsp.body.artifactRefiningRsp = new SCArtifactRefiningRsp { id = role.m_artifactId, lev = role.m_artifactLevel };
        }

        void CS_LOGIC_CMD_AVATAR_SET(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_avatar = body.avatarSetReq.avatar;
        }

        void CS_LOGIC_CMD_AVATAR_ACTIVE(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_avatarUnactive.Remove(body.avatarActiveReq.id);
            role.m_avatarOwn.Add(body.avatarActiveReq.id);
        }

        // Wears the blade's look of this level (the look worn: takes it off).
        void CS_LOGIC_CMD_WEAPON_AVATAR_SET(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_weaponAvatarUse = body.weaponAvatarSetReq.level != role.m_weaponAvatarUse ? body.weaponAvatarSetReq.level : 0;
        }

        // Avatar type 2: the wings gain experience, a level at ten; other types: the clothes' level.
        void CS_LOGIC_CMD_AVATAR_STRENGTH(Role role, CSPackageBody body, SCPackage rsp)
        {
            bool wings = body.avatarStrengthReq.avatar_type == 2;
            if (!Change(role, rsp, wings ? WingItemId : ClothesStoneId, -1)) return;
            SCAvatarStrengthRsp data = new SCAvatarStrengthRsp { avatar_type = body.avatarStrengthReq.avatar_type, explst = new wing_Explst() };
            if (wings)
            {
                data.explst.exps.Add(new wing_Expinfo { exp = 10 });
                role.m_wingExp += 10;
                if (role.m_wingExp >= 10)
                {
                    role.m_wingLevel++;
                    role.m_wingExp = 0;
                }
            }
            else role.m_avatarPosLevel++;
            data.wing_lev = role.m_wingLevel;
            data.wing_exp = role.m_wingExp;
            data.avatar_pos_lev = role.m_avatarPosLevel;
            rsp.body.avatarStrengthRsp = data;
        }

        // A star-up spends a clothes stone (ResAvatarStarUpList's cost) and gives the clothes a star.
        void CS_LOGIC_CMD_AVATAR_STARUP(Role role, CSPackageBody body, SCPackage rsp)
        {
            int id = body.avatarStarupReq.ID;
            if (!Change(role, rsp, ClothesStoneId, -1)) return;
            role.m_avatarStars[id]++;
            rsp.body.avatarStarupRsp = new SCAvatarStarupRsp { star_level = role.m_avatarStars[id] };
        }

        // A sign leaves the bag for the hole (the sign bag's delete push); the sign the hole held goes back to the bag.
        void CS_LOGIC_CMD_WING_ENGRAVING(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSWingEngravingReq req = body.wingEngravingReq;
            TakeOffSigns(role, s => s.pos == req.pos && s.index == req.index);
            role.m_signBag.Remove(req.destiny_id);
            SCPackageBody push = new SCPackageBody { destinyDelPush = new SCdestinyDelPush() };
            push.destinyDelPush.destiny_info.Add(new destinyPosInfo { destiny_id = req.destiny_id });
            Push(role.m_rid, CS_CMD.SC_LOGIC_CMD_DESTINY_DEL, push);
            role.m_signs.Add(new destinyPosInfo { pos = req.pos, index = req.index, destiny_id = req.destiny_id });
        }

        // Type 1: every sign of the position goes back to the bag; otherwise the hole's.
        void CS_LOGIC_CMD_WING_UNENGRAVING(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSWingUnEngravingReq req = body.wingUnEngravingReq;
            TakeOffSigns(role, s => s.pos == req.pos && (req.type == 1 || s.index == req.index));
        }

        // The signs taken off go back to the bag (the sign bag's add push).
        void TakeOffSigns(Role role, System.Predicate<destinyPosInfo> match)
        {
            SCPackageBody push = new SCPackageBody { destinyAddPush = new SCdestinyAddPush() };
            foreach (destinyPosInfo sign in role.m_signs.FindAll(match))
            {
                role.m_signBag.Add(sign.destiny_id);
                push.destinyAddPush.destiny_info.Add(sign);
            }
            role.m_signs.RemoveAll(match);
            if (push.destinyAddPush.destiny_info.Count > 0) Push(role.m_rid, CS_CMD.SC_LOGIC_CMD_DESTINY_ADD, push);
        }

        // A title whose condition the client has checked becomes active from now.
        void CS_CMD_TITLE_ACTIVE_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            activeTitle title = new activeTitle { id = body.titleActiveReq.id, gettime = Now() };
            role.m_titlesActive.Add(title);
            rsp.body.titleActiveRsp = new SCTitleActiveRsp { gettime = title.gettime };
        }

        void CS_CMD_TITLE_SET_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (body.titleSetReq != null) role.m_title = body.titleSetReq.id;
        }

        void CS_LOGIC_CMD_TITLE_HIDE(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_titleHide = body.titleHideReq.hide;
        }

        SCAvatarGetRsp AvatarData(Role role)
        {
            SCAvatarGetRsp data = new SCAvatarGetRsp();
            data.avatar = role.m_avatar;
            data.own.AddRange(role.m_avatarOwn);
            data.unactive.AddRange(role.m_avatarUnactive);
            data.pos_lev = role.m_avatarPosLevel;
            foreach (KeyValuePair<int, int> star in role.m_avatarStars)
            {
                data.star_level.Add(new avatarStarLevel { id = star.Key, level = star.Value });
            }
            data.wing_lev = role.m_wingLevel;
            data.wing_exp = role.m_wingExp;
            return data;
        }

        void CS_LOGIC_CMD_PHALANX_DATA(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.phalanxDataRsp = PhalanxData(role);
        }

        // The formation's next level adds a level-1 slot, as the client adds it.
        void CS_LOGIC_CMD_PHALANX_LEVEL_UP(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (!Change(role, rsp, PhalanxItemId, -1)) return;
            role.m_phalanxLevel++;
            role.m_phalanxSpaces.Add(1);
            rsp.body.phalanxLevelUpRsp = new SCPhalanxLevelUpRsp { level = role.m_phalanxLevel, low_space = PhalanxLowSpace(role) };
        }

        // The slot's level is raised for its ResPhalanxSpaceList row's cost.
        void CS_LOGIC_CMD_PHALANX_SPACE_UP(Role role, CSPackageBody body, SCPackage rsp)
        {
            int id = body.phalanxSpaceUpReq.space_id;
            LitJson.JsonData row = TableRow("ResPhalanxSpaceList", role.m_phalanxSpaces[id - 1]);
            if (!Change(role, rsp, (int)row["prop"], -(int)row["cost"])) return;
            role.m_phalanxSpaces[id - 1]++;
            rsp.body.phalanxSpaceUpRsp = new SCPhalanxSpaceUpRsp { space_id = id, level = role.m_phalanxSpaces[id - 1], low_space = PhalanxLowSpace(role) };
        }
    }
}
