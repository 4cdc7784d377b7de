/*
 * Rebuilds a PlayerData's combat attributes by resetting its accumulated bonus layers and then
 * adding each bonus source into its own layer of the seven core stats: max HP, physical attack,
 * physical defense, magic defense, hit, dodge and crit. There are three entry points.
 * AddSelfAttribute reads the local player's live systems and Lua modules, while
 * AddAttackerAttrbute and AddDefenderAttribute build a new PlayerData from a server DetailInfo
 * snapshot of another player. Most sources come as a pair of overloads: one turns the snapshot,
 * table or Lua result into an attribute bundle, and the other adds that bundle into the matching
 * layer field with +=. Because these writes accumulate, ClearData runs before the Add* steps in
 * every entry point, and PrintAttribute logs the running totals after each stage when m_logFlag is
 * on.
 */
using tortador;
using zenrelin;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class CAttributeDataMgr
{
    /// <summary>
    /// Read only by PrintAttribute. It starts as false, so stage logs are off unless something sets
    /// it.
    /// </summary>
    public static bool m_logFlag = false;
    /// <summary>
    ///   <para>添加卡牌属性</para>
    /// </summary>
    private static void AddCardAttribute(PlayerData data, List<CCardSys.CCard> cardLs)
    {
        // Each card adds four of its own layers into four separate card layers of the player.
        // Weapon goes to cardWeapon, star advance goes to cardAdvance, wake up goes to cardWakeUp,
        // and soul goes to cardBurnSoul. An empty list adds nothing.
        for (int i = 0; i < cardLs.Count; i++)
        {
            CCardSys.CCard card = cardLs[i];
            // Card field names differ from the player's: card m_attack feeds m_physicalAttack and
            // card m_defense feeds m_physicalDefense. The other five names match one to one.
            data.m_maxHP.m_cardWeaponAttrbuteValue += card.m_maxHP.m_weaponValue;
            data.m_physicalAttack.m_cardWeaponAttrbuteValue += card.m_attack.m_weaponValue;
            data.m_physicalDefense.m_cardWeaponAttrbuteValue += card.m_defense.m_weaponValue;
            data.m_magicDefense.m_cardWeaponAttrbuteValue += card.m_magicDefense.m_weaponValue;
            data.m_hit.m_cardWeaponAttrbuteValue += card.m_hit.m_weaponValue;
            data.m_dodge.m_cardWeaponAttrbuteValue += card.m_dodge.m_weaponValue;
            data.m_crit.m_cardWeaponAttrbuteValue += card.m_crit.m_weaponValue;
            // Star advance values land in the card advance layer. For example, two cards with star
            // advance attack 30 and 50 add 80 to m_physicalAttack.m_cardAdvanceAttributeValue.
            data.m_maxHP.m_cardAdvanceAttributeValue += card.m_maxHP.m_starAdvanceValue;
            data.m_physicalAttack.m_cardAdvanceAttributeValue += card.m_attack.m_starAdvanceValue;
            data.m_physicalDefense.m_cardAdvanceAttributeValue += card.m_defense.m_starAdvanceValue;
            data.m_magicDefense.m_cardAdvanceAttributeValue += card.m_magicDefense.m_starAdvanceValue;
            data.m_hit.m_cardAdvanceAttributeValue += card.m_hit.m_starAdvanceValue;
            data.m_dodge.m_cardAdvanceAttributeValue += card.m_dodge.m_starAdvanceValue;
            data.m_crit.m_cardAdvanceAttributeValue += card.m_crit.m_starAdvanceValue;
            // Wake-up values are summed into the card wake-up layer in the same order as the other
            // layers.
            data.m_maxHP.m_cardWakeUpAttributeValue += card.m_maxHP.m_wakeUpValue;
            data.m_physicalAttack.m_cardWakeUpAttributeValue += card.m_attack.m_wakeUpValue;
            data.m_physicalDefense.m_cardWakeUpAttributeValue += card.m_defense.m_wakeUpValue;
            data.m_magicDefense.m_cardWakeUpAttributeValue += card.m_magicDefense.m_wakeUpValue;
            data.m_hit.m_cardWakeUpAttributeValue += card.m_hit.m_wakeUpValue;
            data.m_dodge.m_cardWakeUpAttributeValue += card.m_dodge.m_wakeUpValue;
            data.m_crit.m_cardWakeUpAttributeValue += card.m_crit.m_wakeUpValue;
            // Each card's soul value goes into the burn soul layer of the player, not a layer
            // named after soul.
            data.m_maxHP.m_cardBurnSoulAttributeValue += card.m_maxHP.m_soulValue;
            data.m_physicalAttack.m_cardBurnSoulAttributeValue += card.m_attack.m_soulValue;
            data.m_physicalDefense.m_cardBurnSoulAttributeValue += card.m_defense.m_soulValue;
            data.m_magicDefense.m_cardBurnSoulAttributeValue += card.m_magicDefense.m_soulValue;
            data.m_hit.m_cardBurnSoulAttributeValue += card.m_hit.m_soulValue;
            data.m_dodge.m_cardBurnSoulAttributeValue += card.m_dodge.m_soulValue;
            data.m_crit.m_cardBurnSoulAttributeValue += card.m_crit.m_soulValue;
        }
    }


    /// <summary>
    /// The snapshot path has no CCard objects of its own. It gets them from the server card records
    /// and a level, then reuses the list overload so both paths sum the cards the same way.
    /// </summary>
    private static void AddCardAttribute(PlayerData data, List<tortador.CardInfo_one> cardLs, int level)
    {
        // The attacker passes its basicInfo level here and the defender passes data.m_level, so
        // the level used to build the cards depends on the caller.
        List<CCardSys.CCard> ls = CCardSys.GetTotalCombatValueTeamList(cardLs, level);
        AddCardAttribute(data, ls);
    }

    /// <summary>
    /// Converts a snapshot into the same dictionary shape that EquipSys.Instance.GetEquipDatas
    /// gives the self path, so both paths share one summing routine.
    /// </summary>
    private static void AddWeaponAttribute(PlayerData data, tortador.DetailInfo info)
    {
        Dictionary<int, List<EquipData>> dic = new Dictionary<int, List<EquipData>>();
        // Equipment slots 1 through 10 are read, one item per slot, in the same per-slot list
        // shape used by the self path. Key 0 is skipped in the overload below.
        for (int i = 1; i <= 10; i++)
        {
            List<EquipData> ls = new List<EquipData>();
            // The loop index is cast straight to EquipPos, so slots are identified by the numeric
            // values 1 to 10 of that enum.
            EquipData equip = EquipSys.GetEquipFromDetailInfo((EquipPos)i, info);
            ls.Add(equip);
            dic.Add(i, ls);
        }
        // Writes into the weapon layer (m_weaponValue), not the equip layer that the accessory
        // step uses.
        AddWeaponAttribute(data, dic);
    }
    /// <summary>
    /// Sums equipment stats into m_weaponValue for each of the seven stats. A null dictionary adds
    /// nothing.
    /// </summary>
    private static void AddWeaponAttribute(PlayerData data, Dictionary<int, List<EquipData>> equipDatas)
    {
        if (equipDatas == null)
        {
            return;
        }
        foreach (KeyValuePair<int, List<EquipData>> pair in equipDatas)
        {
            // Key 0 is skipped even when it holds items, so anything stored under it never counts.
            if (pair.Key == 0)
            {
                continue;
            }
            List<EquipData> ls = pair.Value;
            // A slot whose list is null or empty is passed over without throwing.
            if (ls == null || ls.Count <= 0)
            {
                continue;
            }
            // Only the first item in each slot's list counts; the rest are ignored.
            EquipData equip = ls[0];
            // Items rejected by EquipSys.CheckEquipAvailable add nothing and are not recalculated.
            if (EquipSys.CheckEquipAvailable(equip))
            {
                // CalcAttr runs before the totals are read so that m_totalAttr reflects the
                // equipment's current state. Extra attributes are added on top of the total.
                equip.CalcAttr();
                data.m_maxHP.m_weaponValue += equip.m_totalAttr.hp + equip.m_extraAttr.hp;
                data.m_physicalAttack.m_weaponValue += equip.m_totalAttr.attack + equip.m_extraAttr.attack;
                data.m_physicalDefense.m_weaponValue += equip.m_totalAttr.defense + equip.m_extraAttr.defense;
                data.m_magicDefense.m_weaponValue += equip.m_totalAttr.magicDefense + equip.m_extraAttr.magicDefense;
                data.m_hit.m_weaponValue += equip.m_totalAttr.hit + equip.m_extraAttr.hit;
                data.m_dodge.m_weaponValue += equip.m_totalAttr.dodge + equip.m_extraAttr.dodge;
                data.m_crit.m_weaponValue += equip.m_totalAttr.crit + equip.m_extraAttr.crit;
            }
        }
    }



    /// <summary>
    /// Linear search over the weapon set records. Returns the level of the first record whose set
    /// matches, or 0 when none match or the list is empty. For example, with records {set 2, level
    /// 3} and {set 4, level 1}, set 4 gives 1 and set 7 gives 0.
    /// </summary>
    private static int GetSetLevel(List<tortador.WeaponSet> sets, int set)
    {
        for (int i = 0; i < sets.Count; i++)
        {
            // If a set appears more than once, only the earliest record's level is returned.
            if (sets[i].set == set)
            {
                return sets[i].level;
            }
        }
        return 0;
    }

    /// <summary>
    /// Builds Weapon instances from each entry of info.shipin and adds their stats to the equip
    /// layer through the List&lt;Weapon&gt; overload below.
    /// </summary>
    private static void AddEquipAttribute(PlayerData data, tortador.DetailInfo info)
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>() as ResourceSys;
        List<Weapon> ls = new List<Weapon>();
        // An entry counts only when both checks pass: a ResWeaponList row exists, and
        // Weapon.CreateInstance returns an instance for that id and level. Entries failing either
        // check add nothing.
        for (int i = 0; i < info.shipin.Count; i++)
        {
            // The row fetched with WeaponId(id, 0) serves only as a presence test. Its fields are
            // not read, and the stats come from the instance built with the entry's real level.
            zenrelin.ResWeapon resItem = (zenrelin.ResWeapon)sys.GetEntry<zenrelin.ResWeaponList>(new zenrelin.WeaponId(info.shipin[i].id, 0));
            if (resItem != null)
            {
                Weapon instance = Weapon.CreateInstance(info.shipin[i].id, (int)info.shipin[i].lev);
                if (instance != null)
                {
                    ls.Add(instance);
                }
            }
        }
        // Despite the overload's name, the values end up in m_equipValue, next to the self path's
        // role-equip weapons.
        AddWeaponAttribute(data, ls);
    }
    /// <summary>
    /// Adds each Weapon's seven stats into the equip layer. The self path feeds it the current
    /// WeaponType.Weapon_RoleEquip weapons, and the snapshot path feeds it instances built from
    /// info.shipin.
    /// </summary>
    private static void AddWeaponAttribute(PlayerData data, List<Weapon> equipLs)
    {
        for (int i = 0; i < equipLs.Count; i++)
        {
            data.m_maxHP.m_equipValue += equipLs[i].hp;
            data.m_physicalAttack.m_equipValue += equipLs[i].attack;
            data.m_physicalDefense.m_equipValue += equipLs[i].defense;
            data.m_magicDefense.m_equipValue += equipLs[i].magicDefense;
            data.m_hit.m_equipValue += equipLs[i].hit;
            data.m_dodge.m_equipValue += equipLs[i].dodge;
            data.m_crit.m_equipValue += equipLs[i].crit;
        }
    }

    /// <summary>
    /// Unlike the dictionary overload, this one neither calls CalcAttr nor adds m_extraAttr. It
    /// reads each item's m_totalAttr as it currently stands and adds it into m_equipValue.
    /// </summary>
    private static void AddEquipAttribute(PlayerData data, List<EquipData> equipLs)
    {
        for (int i = 0; i < equipLs.Count; i++)
        {
            data.m_maxHP.m_equipValue += equipLs[i].m_totalAttr.hp;
            data.m_physicalAttack.m_equipValue += equipLs[i].m_totalAttr.attack;
            data.m_physicalDefense.m_equipValue += equipLs[i].m_totalAttr.defense;
            data.m_magicDefense.m_equipValue += equipLs[i].m_totalAttr.magicDefense;
            data.m_hit.m_equipValue += equipLs[i].m_totalAttr.hit;
            data.m_dodge.m_equipValue += equipLs[i].m_totalAttr.dodge;
            data.m_crit.m_equipValue += equipLs[i].m_totalAttr.crit;
        }
    }

    /// <summary>
    /// Adds clothes bonuses to the avatar layer in two parts. First the default avatar is scaled by
    /// the gem hole level, then each activated avatar is scaled by its own advance level. Players
    /// below the Clothes unlock level get nothing at all.
    /// </summary>
    public static void AddAvatarAttr(PlayerData data, List<int> avatarIDLs, int avatarHoleLevel = 1)
    {
        // This early return comes before any table lookup, so a low-level player costs no resource
        // reads here.
        if (data.m_level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Clothes))
        {
            return;
        }
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        // The id of the default avatar row is read from the constants table instead of being
        // passed in.
        int avatar_defaultID = (int)ConstantsData.GetValue(801000);
        object entry = resourceSys.GetEntry<zenrelin.ResAvatarList>(avatar_defaultID);//获取AvatarList.csv中的数据
        // avatarHoleLevel keys the upgrade table directly. The self path passes
        // CClothesSys.Instance.m_clothesGemLevel, and the snapshot path passes avatar.pos_lev.
        zenrelin.ResAvatarUpgradeItem avatarEnhenceInfo = (zenrelin.ResAvatarUpgradeItem)resourceSys.GetEntry<zenrelin.ResAvatarUpgradeList>(avatarHoleLevel);
        float quality1 = 0f;
        if (avatarEnhenceInfo != null)
        {
            // Gem quality is stored in thousandths; 1200 gives a 1.2 multiplier on the default
            // avatar. If the enhance row is missing, the multiplier stays 0 and the default avatar
            // adds nothing.
            quality1 = (float)avatarEnhenceInfo.quality / 1000f;//宝石加成比例
        }
        // The level check here repeats the early return above, so it is always true at this point.
        if (entry != null && data.m_level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Clothes))
        {
            zenrelin.ResAvatar avatar_defaultInfo = (zenrelin.ResAvatar)entry;
            data.m_maxHP.m_avatarValue += avatar_defaultInfo.hp * quality1;
            data.m_physicalAttack.m_avatarValue += avatar_defaultInfo.attack * quality1;
            data.m_physicalDefense.m_avatarValue += avatar_defaultInfo.defense * quality1;
            data.m_magicDefense.m_avatarValue += avatar_defaultInfo.magicDefense * quality1;
            data.m_hit.m_avatarValue += avatar_defaultInfo.hit * quality1;
            data.m_dodge.m_avatarValue += avatar_defaultInfo.dodge * quality1;
            data.m_crit.m_avatarValue += avatar_defaultInfo.crit * quality1;
        }
        // A null id list skips the per-avatar part but keeps the default avatar bonus added above.
        if (avatarIDLs != null)
        {
            for (int i = 0; i < avatarIDLs.Count; i++)
            {
                // entry is reused from the default lookup. Ids with no ResAvatarList row are
                // skipped.
                entry = resourceSys.GetEntry<zenrelin.ResAvatarList>(avatarIDLs[i]);
                if (entry != null)
                {
                    // The advance level is looked up on CClothesSys.Instance by avatar id in every
                    // path, including snapshots of other players, and that level keys the star-up
                    // table.
                    zenrelin.ResAvatarStarUpItem avatarStarInfo = resourceSys.GetEntry<zenrelin.ResAvatarStarUpList>(CClothesSys.Instance.GetClothesAdvLevelByID(avatarIDLs[i])) as zenrelin.ResAvatarStarUpItem;
                    // If a clothes item has no star-up row, it counts at full base value,
                    // multiplier 1.0, unlike the default avatar, which falls to 0.
                    double quality2 = 1.0;
                    if (avatarStarInfo != null)
                    {
                        quality2 = avatarStarInfo.quality / 1000.0;
                    }
                    zenrelin.ResAvatar avatarInfo = (zenrelin.ResAvatar)entry;
                    // HP takes the double multiplier directly, while the other six cast it to
                    // float first. For example, quality 1500 gives 1.5, so an avatar with attack
                    // 40 adds 60 attack.
                    data.m_maxHP.m_avatarValue += avatarInfo.hp * quality2;
                    data.m_physicalAttack.m_avatarValue += avatarInfo.attack * (float)quality2;
                    data.m_physicalDefense.m_avatarValue += avatarInfo.defense * (float)quality2;
                    data.m_magicDefense.m_avatarValue += avatarInfo.magicDefense * (float)quality2;
                    data.m_hit.m_avatarValue += avatarInfo.hit * (float)quality2;
                    data.m_dodge.m_avatarValue += avatarInfo.dodge * (float)quality2;
                    data.m_crit.m_avatarValue += avatarInfo.crit * (float)quality2;
                }
            }
        }
    }
    /// <summary>
    ///   <para>翅膀属性添加</para>
    /// </summary>
    private static void AddWingAttr(PlayerData data, zenrelin.ResWingID wingID)
    {
        // The wing row is fetched with the id's level and quality fields. The self path passes the
        // currently worn wing id, and the snapshot path builds one from wing.lev and wing.adv.
        object entry = CClothesSys.Instance.GetWingItemByIDAndAdv(wingID.level, wingID.quality);
        // Both a table row and the Wing unlock level are required. Otherwise the wing adds
        // nothing, while earlier layers stay as they are.
        if (entry != null && data.m_level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
        {
            zenrelin.ResWingItem item = (zenrelin.ResWingItem)entry;
            data.m_maxHP.m_wingValue += item.hp;
            data.m_physicalAttack.m_wingValue += item.attack;
            data.m_physicalDefense.m_wingValue += item.defense;
            data.m_magicDefense.m_wingValue += item.magicDefense;
            data.m_hit.m_wingValue += item.hit;
            data.m_dodge.m_wingValue += item.dodge;
            data.m_crit.m_wingValue += item.crit;
        }
    }

    /// <summary>
    /// Rebuilds the snapshot player's constellation bonus from a current id and level, then sums
    /// every built instance into the constellation layer.
    /// </summary>
    private static void AddConstellationAttribute(PlayerData data, tortador.ArtifactInfo info)
    {
        List<Constellation> ls = new List<Constellation>();
        Constellation instance = null;
        // Every constellation below the current id counts as fully levelled, using level 100. Only
        // the current id uses the real level. With id 3 and level 40 this adds ids 1 and 2 at 100
        // and id 3 at 40.
        for (int i = 1; i < info.id; i++)
        {
            instance = Constellation.CreateInstance(i, 100);
            if (instance != null)
            {
                ls.Add(instance);
            }
        }
        // The current id uses the snapshot level cast to int. If CreateInstance returns null for
        // it, only the lower ids count.
        instance = Constellation.CreateInstance(info.id, (int)info.lev);
        if (instance != null)
        {
            ls.Add(instance);
        }
        // With id 1, the loop above adds nothing and only the current instance counts. With id 0
        // or less, the same is true, so the bonus depends entirely on what CreateInstance returns
        // for that id.
        foreach (Constellation one in ls)
        {
            data.m_maxHP.m_constellationValue += one.maxHP;
            data.m_physicalAttack.m_constellationValue += one.attack;
            data.m_physicalDefense.m_constellationValue += one.defense;
            data.m_magicDefense.m_constellationValue += one.magicDefense;
            data.m_hit.m_constellationValue += one.hit;
            data.m_dodge.m_constellationValue += one.dodge;
            data.m_crit.m_constellationValue += one.crit;
        }
    }

    /// <summary>
    /// The self path uses the aggregate totals already held by ConstellationSys.Instance and does
    /// not rebuild instances from id and level.
    /// </summary>
    private static void AddSelfConstellationAttribute(PlayerData data)
    {
        ConstellationSys cs = ConstellationSys.Instance;
        data.m_maxHP.m_constellationValue += cs.hp;
        data.m_physicalAttack.m_constellationValue += cs.attack;
        data.m_physicalDefense.m_constellationValue += cs.defense;
        data.m_magicDefense.m_constellationValue += cs.magicDefense;
        data.m_hit.m_constellationValue += cs.hit;
        data.m_dodge.m_constellationValue += cs.dodge;
        data.m_crit.m_constellationValue += cs.crit;
    }

    /// <summary>
    /// Applies a gem bundle to the gem layer. A null bundle adds nothing, which covers a null
    /// result from getGemAddAttribute on the self path.
    /// </summary>
    private static void AddGemAddAttr(PlayerData data, CGemstoneSys.CGemAttribute gemAddAttribute)
    {
        if (gemAddAttribute != null)
        {
            data.m_maxHP.m_gemAddValue += gemAddAttribute.m_totalHP;
            data.m_physicalAttack.m_gemAddValue += gemAddAttribute.m_totalAttack;
            data.m_physicalDefense.m_gemAddValue += gemAddAttribute.m_totalDefense;
            data.m_magicDefense.m_gemAddValue += gemAddAttribute.m_totalMagicDefense;
            data.m_hit.m_gemAddValue += gemAddAttribute.m_totalHit;
            data.m_dodge.m_gemAddValue += gemAddAttribute.m_totalDodge;
            data.m_crit.m_gemAddValue += gemAddAttribute.m_totalCrit;
            // Within this class, only gems feed these four extra attributes (avoidHurt, easyHurt,
            // parryNew, breakUp). No other source writes them here.
            data.m_avoidHurt.m_gemAddValue += gemAddAttribute.m_totalAvoidHurt;
            data.m_easyHurt.m_gemAddValue += gemAddAttribute.m_totalEasyHurt;
            data.m_parryNew.m_gemAddValue += gemAddAttribute.m_totalParry;
            data.m_breakUp.m_gemAddValue += gemAddAttribute.m_totalBreakUp;
        }
    }
    /// <summary>
    /// Builds a new gem bundle from the snapshot's gem pages and applies it through the bundle
    /// overload.
    /// </summary>
    private static void AddGemAddAttr(PlayerData data, tortador.DetailInfo detailInfo)
    {
        CGemstoneSys.CGemAttribute gemPropertyInfoForCombat = new CGemstoneSys.CGemAttribute();
        // The loop condition checks gemInfo on every pass. A null gemInfo runs zero iterations,
        // and the empty CGemAttribute is still passed on.
        for (int i = 0; (detailInfo.gemInfo != null) && (i < detailInfo.gemInfo.pages.Count); ++i)
        {
            for (int j = 0; j < detailInfo.gemInfo.pages[i].ids.Count; ++j)
            {
                zenrelin.ResGemsItem itemInfo = ResourceSys.Instance.GetEntry<zenrelin.ResGemsList>(detailInfo.gemInfo.pages[i].ids[j]) as zenrelin.ResGemsItem;
                if (itemInfo != null)
                {
                    // UpdateAttr runs once for each id entry. A gem id listed twice, or in two
                    // pages, goes through two calls. Ids with no ResGemsList row are skipped.
                    gemPropertyInfoForCombat.UpdateAttr(itemInfo, true);
                }
            }
        }
        AddGemAddAttr(data, gemPropertyInfoForCombat);
    }

    /// <summary>
    /// Applies the snapshot's bond records one by one. A null detailInfo, fetterInfo or fetters
    /// list adds nothing.
    /// </summary>
    private static void AddCardBroAttr(PlayerData data, DetailInfo detailInfo)
    {
        if (detailInfo == null || detailInfo.fetterInfo == null)
        {
            return;
        }
        List<tortador.FetterInfo> fetters = detailInfo.fetterInfo.fetters;
        // Every fetter in the snapshot is applied with its own id and star, and no activation flag
        // is checked here.
        for (int i = 0; fetters != null && i < fetters.Count; ++i)
        {
            FetterInfo v = fetters[i];
            AddSingleCardBro(data, v.id, v.star);
        }
    }
    /// <summary>
    /// The self path walks CCardSys.Instance.m_CardRelationshipList. The dictionary key is the bond
    /// id and m_starLevel is the star passed on.
    /// </summary>
    private static void AddSelfCardBroAttr(PlayerData data)
    {
        foreach (var kv in CCardSys.Instance.m_CardRelationshipList)
        {
            // Only relationships whose current star level is marked active (value 1) add anything.
            if (kv.Value.m_curStarLevelIsActived == 1)
            {
                AddSingleCardBro(data, kv.Key, kv.Value.m_starLevel);
            }
        }
    }
    /// <summary>
    /// Each bond row raises exactly one stat, chosen by res.property. A bond id with no table row
    /// adds nothing.
    /// </summary>
    private static void AddSingleCardBro(PlayerData data, int id, int starLv)
    {
        zenrelin.ResCardRelationItem res = (zenrelin.ResCardRelationItem)ResourceSys.Instance.GetEntry<zenrelin.ResCardRelationList>(id);
        if (res == null)
        {
            return;
        }
        // Star levels start at 1, so index starLv - 1 is used. A star of 0 or above the array
        // length throws. Property codes 0 to 6 map to HP, attack, defense, magic defense, hit,
        // dodge and crit; any other code adds nothing.
        float v = res.level[starLv - 1] * Constants.VALUE_RATIO;
        // For example, property 3 with level values [40, 80, 120] and star 2 adds 80 * VALUE_RATIO
        // to magic defense.
        switch (res.property)
        {
            case 0:
                data.m_maxHP.m_cardBroAddValue += v;
                break;
            case 1:
                data.m_physicalAttack.m_cardBroAddValue += v;
                break;
            case 2:
                data.m_physicalDefense.m_cardBroAddValue += v;
                break;
            case 3:
                data.m_magicDefense.m_cardBroAddValue += v;
                break;
            case 4:
                data.m_hit.m_cardBroAddValue += v;
                break;
            case 5:
                data.m_dodge.m_cardBroAddValue += v;
                break;
            case 6:
                data.m_crit.m_cardBroAddValue += v;
                break;
        }
    }

    /// <summary>
    /// Snapshot phalanx: a null phalanxData adds nothing. Otherwise
    /// EzRandomRobot.CaculatePhalanxAttr fills a new AttributeSet from the whole snapshot, and the
    /// result is added to the phalanx layer.
    /// </summary>
    private static void AddPhalanxAttr(PlayerData data, DetailInfo detailInfo)
    {
        if (detailInfo.phalanxData == null)
        {
            return;
        }
        AttributeSet dic = new AttributeSet();
        // dic starts as a newly constructed AttributeSet, so it holds only what
        // CaculatePhalanxAttr writes into it plus the constructor's starting values.
        EzRandomRobot.CaculatePhalanxAttr(detailInfo, dic);

        AddPhalanxAttr(data, dic);
    }
    /// <summary>
    /// The self bonus comes from a newly constructed PhalanxAttribute. Whatever its constructor
    /// fills in is what gets added.
    /// </summary>
    private static void AddPhalanxAttr(PlayerData data)
    {
        PhalanxAttribute info = new PhalanxAttribute();
        AddPhalanxAttr(data, info);
    }
    /// <summary>
    /// Writes a PhalanxAttribute into the phalanx layer. The AttributeSet overload below uses the
    /// same seven-field mapping.
    /// </summary>
    private static void AddPhalanxAttr(PlayerData data, PhalanxAttribute attr)
    {
        data.m_maxHP.m_phalanxAddValue += attr.hp;
        data.m_physicalAttack.m_phalanxAddValue += attr.attack;
        data.m_physicalDefense.m_phalanxAddValue += attr.defense;
        data.m_magicDefense.m_phalanxAddValue += attr.magicDefense;
        data.m_hit.m_phalanxAddValue += attr.hit;
        data.m_dodge.m_phalanxAddValue += attr.dodge;
        data.m_crit.m_phalanxAddValue += attr.crit;
    }
    /// <summary>
    /// Same mapping as the PhalanxAttribute overload, for the AttributeSet the snapshot path
    /// produces.
    /// </summary>
    private static void AddPhalanxAttr(PlayerData data, AttributeSet attr)
    {
        data.m_maxHP.m_phalanxAddValue += attr.hp;
        data.m_physicalAttack.m_phalanxAddValue += attr.attack;
        data.m_physicalDefense.m_phalanxAddValue += attr.defense;
        data.m_magicDefense.m_phalanxAddValue += attr.magicDefense;
        data.m_hit.m_phalanxAddValue += attr.hit;
        data.m_dodge.m_phalanxAddValue += attr.dodge;
        data.m_crit.m_phalanxAddValue += attr.crit;
    }

    public static void RemoveBuff(PlayerData data)
    {
        // Key 1 is kept in both dictionaries, matching ClearData. Only the buff layer is zeroed;
        // base and other sources are left as they are.
        foreach (KeyValuePair<int, CreatureData.CreatureValue<double>> doubleV in data.m_doubleValues)
        {
            if (doubleV.Key != 1)
            {
                doubleV.Value.m_buffEffecValue = 0;
            }
        }
        foreach (KeyValuePair<int, CreatureData.CreatureValue<float>> floatV in data.m_floatValues)
        {
            if (floatV.Key != 1)
            {
                floatV.Value.m_buffEffecValue = 0;
            }
        }
    }
    /// <summary>
    /// Zeroes the temporary total scale on every attribute except key 1, in both the double and
    /// float dictionaries. Every other layer is left as is.
    /// </summary>
    public static void RemoveTempScale(PlayerData data)
    {
        foreach (KeyValuePair<int, CreatureData.CreatureValue<double>> doubleV in data.m_doubleValues)
        {
            if (doubleV.Key != 1)
            {
                doubleV.Value.m_tempTotalScale = 0;
            }
        }
        foreach (KeyValuePair<int, CreatureData.CreatureValue<float>> floatV in data.m_floatValues)
        {
            if (floatV.Key != 1)
            {
                floatV.Value.m_tempTotalScale = 0;
            }
        }

    }
    //清空所有数据但原型除外
    static void ClearData(PlayerData data)
    {
        // A null PlayerData is ignored and nothing is reset.
        if (data != null)
        {
            foreach (KeyValuePair<int, CreatureData.CreatureValue<double>> doubleV in data.m_doubleValues)
            {
                // Key 1 is skipped in both dictionaries; the existing comment marks it as the
                // prototype.
                if (doubleV.Key != 1)//原型
                {
                    Dictionary<int, EvalueData<double>> vData = doubleV.Value.m_datas;
                    foreach (KeyValuePair<int, EvalueData<double>> eData in vData)
                    {
                        // LevelAdd, BuffAdd, Base and SpecialAdd are kept across recalculation.
                        // FinalValue is reset to 1 rather than 0 because it acts as a multiplier.
                        // Every other layer is zeroed so the Add* steps can accumulate from a
                        // clean start.
                        if (eData.Key != (int)CreatureAttributeValueType.LevelAdd && eData.Key != (int)CreatureAttributeValueType.BuffAdd && eData.Key != (int)CreatureAttributeValueType.Base && eData.Key != (int)CreatureAttributeValueType.SpecialAdd)
                        {
                            if (eData.Key == (int)CreatureAttributeValueType.FinalValue)
                            {
                                doubleV.Value.SetValue((CreatureAttributeValueType)eData.Key, 1);
                            }
                            else
                            {
                                doubleV.Value.SetValue((CreatureAttributeValueType)eData.Key, 0);
                            }
                        }
                    }
                }
            }
            // The float dictionary gets the same treatment as the double one: key 1 is skipped,
            // the kept layers are untouched, FinalValue is set to 1 and the rest are set to 0.
            foreach (KeyValuePair<int, CreatureData.CreatureValue<float>> floatV in data.m_floatValues)
            {
                if (floatV.Key != 1)//原型
                {
                    Dictionary<int, EvalueData<float>> vData = floatV.Value.m_datas;
                    foreach (KeyValuePair<int, EvalueData<float>> eData in vData)
                    {
                        if (eData.Key != (int)CreatureAttributeValueType.LevelAdd && eData.Key != (int)CreatureAttributeValueType.BuffAdd && eData.Key != (int)CreatureAttributeValueType.Base && eData.Key != (int)CreatureAttributeValueType.SpecialAdd)
                        {
                            if (eData.Key == (int)CreatureAttributeValueType.FinalValue)
                            {
                                floatV.Value.SetValue((CreatureAttributeValueType)eData.Key, 1);
                            }
                            else
                            {
                                floatV.Value.SetValue((CreatureAttributeValueType)eData.Key, 0);
                            }
                        }
                    }
                }
            }
        }
    }

    //加宠物属性
    //宠物状态属性
    static void AddPetAddAttr(PlayerData data, Hashtable petAddAttribute)
    {
        // When the pet function is switched off, only the self path drops pet bonuses. The
        // DetailInfo overload used for other players does not check this switch.
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet)) return;

        if (petAddAttribute != null)
        {

            // Each key must be present and boxed as a double. A missing key or a different numeric
            // type throws InvalidCastException or NullReferenceException. HP stays double and the
            // other values are narrowed to float.
            double AttrValue = (double)petAddAttribute["maxHP"];
            data.m_maxHP.m_petAddValue += AttrValue;

            AttrValue = (double)petAddAttribute["attack"];
            data.m_physicalAttack.m_petAddValue += (float)AttrValue;

            AttrValue = (double)petAddAttribute["defense"];
            data.m_physicalDefense.m_petAddValue += (float)AttrValue;

            AttrValue = (double)petAddAttribute["magicDefense"];
            data.m_magicDefense.m_petAddValue += (float)AttrValue;

            AttrValue = (double)petAddAttribute["hit"];
            data.m_hit.m_petAddValue += (float)AttrValue;

            AttrValue = (double)petAddAttribute["dodge"];
            data.m_dodge.m_petAddValue += (float)AttrValue;

            AttrValue = (double)petAddAttribute["crit"];
            data.m_crit.m_petAddValue += (float)AttrValue;
        }
    }

    /// <summary>
    /// Adds a CCommonAttr bundle to the pet layer. maxHP and attack are added as they are, and the
    /// other five are cast to float first. A null bundle adds nothing.
    /// </summary>
    static void AddPetAddAttr(PlayerData data, CCommonAttr petAddAttribute)
    {
        if (petAddAttribute != null)
        {
            data.m_maxHP.m_petAddValue += petAddAttribute.maxHP;
            data.m_physicalAttack.m_petAddValue += petAddAttribute.attack;
            data.m_physicalDefense.m_petAddValue += (float)petAddAttribute.defense;
            data.m_magicDefense.m_petAddValue += (float)petAddAttribute.magicDefense;
            data.m_hit.m_petAddValue += (float)petAddAttribute.hit;
            data.m_dodge.m_petAddValue += (float)petAddAttribute.dodge;
            data.m_crit.m_petAddValue += (float)petAddAttribute.crit;
        }
    }
    //宠物状态属性
    static void AddPetAddAttr(PlayerData data, DetailInfo detailInfo)
    {
        ResourceSys res = GameRoot.GetGameSystem<ResourceSys>() as ResourceSys;

        // A snapshot with no pet data adds no pet bonus.
        if (detailInfo.pet == null)
            return;
        CCommonAttr resData = new CCommonAttr();
        // Each pet's full total from GetPetAttr, including its suit term, is summed with
        // CCommonAttr's + operator, starting from an empty bundle. detailInfo.pet.pets must not be
        // null.
        foreach (PetInfo item in detailInfo.pet.pets)
        {
            resData += GetPetAttr(item);
        }

        AddPetAddAttr(data, resData);
    }
    CCommonAttr GetPetSuitAttr(PetInfo petinfo)
    {
        CCommonAttr addattr = new CCommonAttr();
        return addattr;
    }

    /// <summary>
    /// Works out one pet's total attributes from its table rows, per-attribute totals, equipment
    /// and the Lua suit values. The total is combined by the formula at the end of the method.
    /// </summary>
    public static CCommonAttr GetPetAttr(PetInfo petinfo)
    {
        CCommonAttr resData = new CCommonAttr();
        CCommonAttr levelData = new CCommonAttr();
        // Each PetAttribute contributes its total_num under its attribute name. A name repeated
        // across entries is added through AddVaule each time.
        foreach (PetAttribute item in petinfo.attributes)
        {
            levelData.AddVaule(item.attributename, item.total_num);
        }

        // The three rows are keyed by plain ids: pet id for the base, pet level for the model, and
        // star level for the upgrade ratio.
        ResPet resPet = ResourceSys.Instance.GetEntry<zenrelin.ResPetList>(petinfo.petID) as ResPet;
        ResPetModel resmodel = ResourceSys.Instance.GetEntry<zenrelin.ResPetModelList>(petinfo.level) as ResPetModel;
        ResPetUpgrade resStar = ResourceSys.Instance.GetEntry<zenrelin.ResPetUpgradeList>(petinfo.starlevel) as ResPetUpgrade;

        CCommonAttr basicAttr = new CCommonAttr(resPet);
        CCommonAttr modelAttr = new CCommonAttr(resmodel);

        List<CCommonAttr> allAttr = GetPetEquipAttr(petinfo);
        CCommonAttr basicEquipAttr = allAttr[0];
        CCommonAttr suitEquipAttr = allAttr[1];
        CCommonAttr equipAttr = allAttr[2];

        LuaScriptMgr luaMgr = SystemBaseLua.m_luaMgr;
        // Argument 2 is passed to PetEquipSys.GetPetSuitAddAttrList as given. The first return
        // value must be a LuaTable, and every key found must map to a table with a "value" entry
        // that float.Parse can read.
        object[] ret = luaMgr.CallLuaFunction("PetEquipSys.GetPetSuitAddAttrList", new object[] { 2 });
        LuaInterface.LuaTable table = ret[0] as LuaInterface.LuaTable;
        // The Lua table is converted into a Hashtable keyed by attribute name, and each value is
        // itself a Hashtable holding "value".
        Hashtable data = SystemBaseLua.GetLuaTableData(table);

        // The scaled base from GetPetSuitAttrBaseData is what the Lua suit values multiply in the
        // final formula.
        CCommonAttr suitAttrRatio = GetPetSuitAttrBaseData(petinfo);
        CCommonAttr temp = new CCommonAttr();
        // These seven names serve both as keys into the Lua table and as CCommonAttr attribute
        // names for AddVaule. The loop bound of 7 matches the array length.
        string[] keys = new string[] { "attack", "maxHP", "defense", "magicDefense", "hit", "dodge", "crit" };
        for (int i = 0; i < 7; i++)
        {
            if (data[keys[i]] != null)
            {
                object d = data[keys[i]];
                Hashtable attrTable = (Hashtable)d;
                float value = float.Parse(attrTable["value"].ToString());
                // Negative or zero Lua values are stored as 0, so the suit term can only add. A
                // key missing from the Lua table is skipped, and CCommonAttr keeps whatever
                // default it has for it.
                if (value > 0)
                {
                    temp.AddVaule(keys[i], value);
                }
                else
                {
                    temp.AddVaule(keys[i], 0);
                }
            }
        }
        // Pet total = (base * model / 1000 + level attributes + base equip + suit equip) * (1 +
        // star ratio / 1000) * (equipAttr + 1), plus the suit base data * the Lua suit values /
        // 1000. Example: base 100, model 1500, level 20 and no equipment, star ratio 200: (150 +
        // 20) * 1.2 * 1 = 204. resStar is dereferenced without a null check, so a star level
        // missing from the table throws here.
        resData = (basicAttr * modelAttr / 1000f + levelData + basicEquipAttr + suitEquipAttr) * (1f + resStar.ratio / 1000f) * (equipAttr + 1f) + suitAttrRatio * temp / 1000f;
        return resData;
    }

    /// <summary>
    /// Returns the part of a pet's total that the suit values scale: (base * model / 1000 + level
    /// attributes) * (1 + star ratio / 1000). For example, base 100, model 1500, level attributes
    /// 20 and ratio 200 give (150 + 20) * 1.2 = 204. Equipment does not enter this result.
    /// </summary>
    public static CCommonAttr GetPetSuitAttrBaseData(PetInfo petinfo)
    {
        CCommonAttr resData = new CCommonAttr();
        CCommonAttr levelData = new CCommonAttr();
        foreach (PetAttribute item in petinfo.attributes)
        {
            levelData.AddVaule(item.attributename, item.total_num);
        }

        ResPet resPet = ResourceSys.Instance.GetEntry<zenrelin.ResPetList>(petinfo.petID) as ResPet;
        ResPetModel resmodel = ResourceSys.Instance.GetEntry<zenrelin.ResPetModelList>(petinfo.level) as ResPetModel;
        ResPetUpgrade resStar = ResourceSys.Instance.GetEntry<zenrelin.ResPetUpgradeList>(petinfo.starlevel) as ResPetUpgrade;

        CCommonAttr basicAttr = new CCommonAttr(resPet);
        CCommonAttr modelAttr = new CCommonAttr(resmodel);

        List<CCommonAttr> allAttr = GetPetEquipAttr(petinfo);
        CCommonAttr basicEquipAttr = allAttr[0];
        CCommonAttr suitEquipAttr = allAttr[1];
        CCommonAttr equipAttr = allAttr[2];

        // resStar is dereferenced directly, so the pet's star level must have a ResPetUpgradeList
        // row.
        resData = (basicAttr * modelAttr / 1000f + levelData) * (1f + resStar.ratio / 1000f);
        return resData;
    }

    /// <summary>
    /// Walks every equipped item of a pet and builds three bundles: summed base stats,
    /// per-attribute upgrade ratios, and per-attribute suit ratios that apply to this pet's id.
    /// </summary>
    static List<CCommonAttr> GetPetEquipAttr(PetInfo petinfo)
    {
        List<CCommonAttr> list = new List<CCommonAttr>();
        CCommonAttr basicEquipAttr = new CCommonAttr();
        CCommonAttr suitEquipAttr = new CCommonAttr();
        CCommonAttr equipAttr = new CCommonAttr();

        for (int i = 0; i < petinfo.equiped.Count; i++)
        {
            // The item's base stats come from its ResItemsList row, keyed by the equipped item's
            // ID.
            ResItem itemres = ResourceSys.Instance.GetEntry<ResItemsList>(petinfo.equiped[i].ID) as ResItem;

            CCommonAttr basicEquip = new CCommonAttr(itemres);
            // Base stats accumulate across all equipped items with CCommonAttr's + operator.
            basicEquipAttr += basicEquip;

            ResPetEquip petequip = ResourceSys.Instance.GetEntry<ResPetEquipList>(petinfo.equiped[i].ID) as ResPetEquip;
            // petequip is used without a null check. Every equipped item ID must have a
            // ResPetEquipList entry or this line throws.
            for (int j = 0; j < petequip.ext.Count; j++)
            {
                for (int k = 0; k < petequip.ext[j].pet.Count; k++)
                {
                    if (petequip.ext[j].pet[k] == petinfo.petID)
                    {
                        ResPetEquipEx ext = petequip.ext[j];
                        // Suit bonuses from the table are stored in thousandths and divided by
                        // 1000 here. For example, num 50 becomes 0.05. An entry applies once for
                        // each time this pet's ID appears in its pet list.
                        suitEquipAttr.AddVaule(CCommonAttr.GetAttrName(ext.index), (float)ext.num / 1000f);
                    }
                }
            }

            // GetPetUpdateMsg finds the item's upgrade record in the pet's upgrade_msg by item ID.
            // If there is no record or no upgrade row for its level, the item adds no upgrade
            // ratio.
            UpgradeMsg msg = CPetEquipSys.Instance.GetPetUpdateMsg(petinfo.equiped[i].ID, petinfo.upgrade_msg);
            if (msg != null)
            {
                ResPetEquipUpgrade equiped = ResourceSys.Instance.GetEntry<ResPetEquipUpgradeList>(msg.level) as ResPetEquipUpgrade;
                if (equiped != null)
                {
                    CCommonAttr equipInfoAttr = new CCommonAttr(equiped);
                    // j runs over the numeric range from AttributeParam.attack to
                    // AttributeParam.crit inclusive, so every enum value between them is visited.
                    for (int j = (int)AttributeParam.attack; j <= (int)AttributeParam.crit; j++)
                    {
                        // An upgrade ratio is added only for attributes the equipment base already
                        // grants. basicEquipAttr is cumulative across this loop, so a later item
                        // also upgrades attributes that only earlier items gave.
                        if (basicEquipAttr.GetVaule(j) > 0)
                        {
                            equipAttr.AddVaule(j, (float)equipInfoAttr.GetVaule(j));
                        }
                    }

                }
            }
        }

        // The list order is base equip, upgrade ratio, suit equip. GetPetAttr reads index 1 as
        // suit and index 2 as the upgrade ratio, so changing the order here changes which value
        // becomes the multiplier in that formula.
        list.Add(basicEquipAttr);
        list.Add(equipAttr);
        list.Add(suitEquipAttr);
        return list;
    }

    /// <summary>
    /// Adds a rune bundle to the rune layer. A null bundle adds nothing.
    /// </summary>
    static void AddFuWenAddAttr(PlayerData data, AttrData attrData)
    {
        if (attrData != null)
        {
            data.m_maxHP.m_fuwenAddValue += attrData.m_maxHP;
            data.m_physicalAttack.m_fuwenAddValue += attrData.m_attack;
            data.m_physicalDefense.m_fuwenAddValue += attrData.m_defense;
            data.m_magicDefense.m_fuwenAddValue += attrData.m_magicDefense;
            data.m_hit.m_fuwenAddValue += attrData.m_hit;
            data.m_dodge.m_fuwenAddValue += attrData.m_dodge;
            data.m_crit.m_fuwenAddValue += attrData.m_crit;
        }
    }
    /// <summary>
    /// Rebuilds the snapshot player's rune bonus. Runes go into a hole map, equipment goes into a
    /// position map, each position with equipment contributes its holes, and any set buff is added
    /// at the end.
    /// </summary>
    static void AddFuWenAddAttr(PlayerData data, tortador.DetailInfo detailInfo)
    {
        Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>> dicHoles = new Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>>();
        List<int> equipLists = new List<int>();
        Dictionary<int, EquipData> dicEquips = new Dictionary<int, EquipData>();
        // InitHoleMap prepares the map before any rune is placed. Its keys decide which positions
        // the loop further down visits.
        CFuWenSys.InitHoleMap(dicHoles);
        // Each rune record is placed by position, hole index, rune id, level, exp and case id.
        // fuwenInfo must not be null.
        foreach (fuwenPosInfo subItem in detailInfo.fuwenInfo)
        {
            CFuWenSys.AddItemToHoleMap(dicHoles, subItem.pos, subItem.index, subItem.fuwen_id, subItem.level, subItem.exp, subItem.case_id);
            if (!equipLists.Contains(subItem.pos))
            {
                equipLists.Add(subItem.pos);
            }
        }
        // new_equips must not be null. The braces that follow only scope the code and add no
        // condition.
        List<Equip> new_equips = detailInfo.new_equips;
        {
            for (int i = 0; i < new_equips.Count; i++)
            {
                EquipData eq = new EquipData(new_equips[i].equip_id, 0, new_equips[i].strength_level);
                // Only the first equipment per position is kept; later duplicates at the same
                // position are ignored.
                if (!dicEquips.ContainsKey(new_equips[i].pos))
                {
                    dicEquips.Add(new_equips[i].pos, eq);
                }
            }


            AttrData attrData = new AttrData();
            // Positions come from the hole map, not from the equipment list, so equipment at a
            // position absent from the map is never counted.
            foreach (EquipPos pos in dicHoles.Keys)
            {
                // Rune holes count only where equipment exists at that position, and their bonus
                // uses that equipment's strength level.
                if (dicEquips.ContainsKey((int)pos))
                {
                    AttrData a = CFuWenSys.GetTotalAttrByOneEquipPos(pos, dicEquips[(int)pos], dicHoles);
                    attrData += a;
                }
            }
            // A non-zero ID means a set bonus across holes applies. It is added once on top of the
            // per-position totals.
            int buffID = CFuWenSys.CheckDragBuffID(dicHoles);
            if (buffID != 0)
            {
                zenrelin.ResFuWenNumBuff resBuffItems = CFuWenSys.GetResFuWenNumBuff(buffID);
                if (resBuffItems != null)
                {
                    AttrData dragAttrData = CFuWenSys.ResFuWenNumBufTransferAttrData(resBuffItems);
                    attrData += dragAttrData;
                }
            }

            AddFuWenAddAttr(data, attrData);

        }
    }
    /// <summary>
    /// Adds a title bundle to the title layer. A null bundle adds nothing.
    /// </summary>
    static void AddTitleAddAttr(PlayerData data, AttrData attrData)
    {
        if (attrData != null)
        {
            data.m_maxHP.m_titleAddValue += attrData.m_maxHP;
            data.m_physicalAttack.m_titleAddValue += attrData.m_attack;
            data.m_physicalDefense.m_titleAddValue += attrData.m_defense;
            data.m_magicDefense.m_titleAddValue += attrData.m_magicDefense;
            data.m_hit.m_titleAddValue += attrData.m_hit;
            data.m_dodge.m_titleAddValue += attrData.m_dodge;
            data.m_crit.m_titleAddValue += attrData.m_crit;
        }
    }
    /// <summary>
    /// Sums the bonuses of every active title in the snapshot. If titleInfo is null, an empty
    /// AttrData is still passed on.
    /// </summary>
    static void AddTitleAddAttr(PlayerData data, tortador.DetailInfo detailInfo)
    {
        SCTitleInfoRsp info = detailInfo.titleInfo;
        AttrData attrData = new AttrData();
        if (info != null)
        {
            // Each active title id is looked up with CPlayerTitleSys.GetResChengHaoByID, and ids
            // with no row are skipped. info.actived must not be null.
            foreach (activeTitle subItem in info.actived)
            {
                zenrelin.ResChengHao resCH = CPlayerTitleSys.GetResChengHaoByID(subItem.id);
                if (resCH != null)
                {
                    attrData += CPlayerTitleSys.ResChengHaoTransferAttrData(resCH);
                }
            }
        }
        AddTitleAddAttr(data, attrData);


    }

    /// <summary>
    /// Adds a sign bundle to the wing sign layer. A null bundle adds nothing.
    /// </summary>
    static void AddWingSignAddAttr(PlayerData data, AttrData attrData)
    {

        if (attrData != null)
        {
            data.m_maxHP.m_wingSignAddValue += attrData.m_maxHP;
            data.m_physicalAttack.m_wingSignAddValue += attrData.m_attack;
            data.m_physicalDefense.m_wingSignAddValue += attrData.m_defense;
            data.m_magicDefense.m_wingSignAddValue += attrData.m_magicDefense;
            data.m_hit.m_wingSignAddValue += attrData.m_hit;
            data.m_dodge.m_wingSignAddValue += attrData.m_dodge;
            data.m_crit.m_wingSignAddValue += attrData.m_crit;
        }
    }
    /// <summary>
    /// CWingSignSys builds the bundle from the snapshot's wing data. If it returns null, nothing is
    /// added, because the overload checks for it.
    /// </summary>
    static void AddWingSignAddAttr(PlayerData data, DetailInfo detailInfo)
    {
        AttrData attrData = CWingSignSys.GetWingSignAttrFromDetailInfo(detailInfo.wing);
        AddWingSignAddAttr(data, attrData);
    }

    ///加坐骑属性
    /// Table:
    /// 键：MaxHP、Attack、Defense、MagicDefense、Hit、Dodge、Crit
    /// 值：double
    static void AddRideAddAttr(PlayerData data, Hashtable rideAddAttribute)
    {
        // Only this Hashtable overload, used by the self path, checks the Ride switch.
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Ride)) return;

        if (rideAddAttribute != null)
        {

            // Key names here start with a capital letter, unlike the pet and magic weapon tables.
            // Each value must be a boxed double.
            double AttrValue = (double)rideAddAttribute["MaxHP"];
            data.m_maxHP.m_rideAddValue += AttrValue;

            AttrValue = (double)rideAddAttribute["Attack"];
            data.m_physicalAttack.m_rideAddValue += (float)AttrValue;

            AttrValue = (double)rideAddAttribute["Defense"];
            data.m_physicalDefense.m_rideAddValue += (float)AttrValue;

            AttrValue = (double)rideAddAttribute["MagicDefense"];
            data.m_magicDefense.m_rideAddValue += (float)AttrValue;

            AttrValue = (double)rideAddAttribute["Hit"];
            data.m_hit.m_rideAddValue += (float)AttrValue;

            AttrValue = (double)rideAddAttribute["Dodge"];
            data.m_dodge.m_rideAddValue += (float)AttrValue;

            AttrValue = (double)rideAddAttribute["Crit"];
            data.m_crit.m_rideAddValue += (float)AttrValue;
        }
    }

    /// <summary>
    /// Takes the float dictionary that the snapshot overload builds. No function switch is checked
    /// here.
    /// </summary>
    static void AddRideAddAttr(PlayerData data, Dictionary<string, float> rideAddAttribute)
    {
        if (rideAddAttribute != null)
        {
            // Reading an absent key from the dictionary throws KeyNotFoundException. All seven
            // keys are filled by the DetailInfo overload.
            data.m_maxHP.m_rideAddValue += rideAddAttribute["MaxHP"];
            data.m_physicalAttack.m_rideAddValue += rideAddAttribute["Attack"];
            data.m_physicalDefense.m_rideAddValue += rideAddAttribute["Defense"];
            data.m_magicDefense.m_rideAddValue += rideAddAttribute["MagicDefense"];
            data.m_hit.m_rideAddValue += rideAddAttribute["Hit"];
            data.m_dodge.m_rideAddValue += rideAddAttribute["Dodge"];
            data.m_crit.m_rideAddValue += rideAddAttribute["Crit"];
        }
    }
    //坐骑属性
    static void AddRideAddAttr(PlayerData data, DetailInfo detailInfo)
    {
        Hashtable rideAddAttribute;
        Dictionary<string, float> dicRideAddAttribute;
        // Snapshots with no horse data, at either level of the structure, add no ride bonus.
        if (detailInfo.horses == null)
            return;
        if (detailInfo.horses.horses == null)
            return;

        LuaSystemRoot rideLuaSystem = GameRoot.Instance.GetLuaSystem("RideSys");
        // The Lua GetData entry is called with a function name and the snapshot's horse list. A
        // null result adds nothing.
        rideAddAttribute = rideLuaSystem.GetLuaTableData("GetData", new object[] { "GetOtherPlayerHorseTotalAttr", detailInfo.horses.horses });
        if (rideAddAttribute == null)
            return;
        // Each Lua value must be a boxed double. Copying into a float dictionary means this path
        // adds HP as float, while the self path's Hashtable overload adds it as double.
        dicRideAddAttribute = new Dictionary<string, float>();
        dicRideAddAttribute.Add("Attack", (float)(double)rideAddAttribute["Attack"]);
        dicRideAddAttribute.Add("MaxHP", (float)(double)rideAddAttribute["MaxHP"]);
        dicRideAddAttribute.Add("Defense", (float)(double)rideAddAttribute["Defense"]);
        dicRideAddAttribute.Add("MagicDefense", (float)(double)rideAddAttribute["MagicDefense"]);
        dicRideAddAttribute.Add("Hit", (float)(double)rideAddAttribute["Hit"]);
        dicRideAddAttribute.Add("Dodge", (float)(double)rideAddAttribute["Dodge"]);
        dicRideAddAttribute.Add("Crit", (float)(double)rideAddAttribute["Crit"]);

        AddRideAddAttr(data, dicRideAddAttribute);
    }
    /// <summary>
    /// Recomputes the local player's attributes in place on the PlayerData from CPlayer.GetSelf.
    /// Nothing is returned, and the caller reads the updated data object.
    /// </summary>
    public static void AddSelfAttribute(bool bUpdateRTPVPData = false)
    {
        PlayerData data = CPlayer.GetSelf();
        // The self path gathers bonuses from live systems instead of DetailInfo. Order only
        // matters for the stage logs, since each source writes its own layer.
        ClearData(data);

        PrintAttribute("自己属性(裸体属性如下):", data);
        // Only the cards that GetCombatUseCardLs returns count toward the self card layers.
        AddCardAttribute(data, CCardSys.Instance.GetCombatUseCardLs());

        PrintAttribute("自己属性(加卡牌属性后):", data);
        // Live equipment goes through the dictionary overload, so each available item is
        // recalculated with CalcAttr and its extra attributes are added.
        AddWeaponAttribute(data, EquipSys.Instance.GetEquipDatas());

        PrintAttribute("自己属性(加装备属性后):", data);
        // The role-equip weapons go into the equip layer, not the weapon layer that the step above
        // fills.
        AddWeaponAttribute(data, WeaponSys.CreateInstance().GetCurrentWeapons(WeaponType.Weapon_RoleEquip));

        PrintAttribute("自己属性(加饰品属性后):", data);
        // The self path uses the activated avatar list and the stored clothes gem level as the
        // hole level for the default avatar.
        AddAvatarAttr(data, CClothesSys.Instance.GetActivatedAvatarLs(), CClothesSys.Instance.m_clothesGemLevel);

        PrintAttribute("自己属性(加时装属性后):", data);
        // The currently worn wing id is passed as held. Its level and quality pick the row.
        AddWingAttr(data, CClothesSys.Instance.m_curWearWingID);

        PrintAttribute("自己属性(加翅膀属性后):", data);
        AddSelfConstellationAttribute(data);

        PrintAttribute("自己属性(加圣兽属性后):", data);
        AddSelfCardBroAttr(data);

        PrintAttribute("自己属性(加情缘属性后):", data);
        // Gems come from CGemstoneSys's own running bundle. A null result adds nothing.
        AddGemAddAttr(data, GameRoot.GetGameSystem<CGemstoneSys>().getGemAddAttribute());

        PrintAttribute("自己属性(加宝石属性后):", data);
        AddPhalanxAttr(data);
        PrintAttribute("自己属性(加阵法属性后):", data);
        // Pet totals come from the Lua module PetSys_skill's GetAllPetAttr table. The Hashtable
        // overload then applies the Pet switch and the key rules.
        LuaSystemRoot lua = GameRoot.Instance.GetLuaSystem("PetSys_skill");

        Hashtable luaData = lua.GetLuaTableData("GetAllPetAttr");
        AddPetAddAttr(data, luaData);//宠物状态属性
        PrintAttribute("自己属性(加宠物属性后):", data);

        AddFuWenAddAttr(data, CFuWenSys.Instance.GetSelfAllEquipPosTotalAttr());
        PrintAttribute("自己属性(加符文属性后):", data);

        AddTitleAddAttr(data, CPlayerTitleSys.Instance.GetAllTitleAttr());
        PrintAttribute("自己属性(加称号属性后):", data);

        LuaSystemRoot rideLuaSystem = GameRoot.Instance.GetLuaSystem("RideSys");
        // The ride module's GetData is asked for GetTotalAttr. The resulting table must use the
        // capitalised key names the Hashtable overload reads.
        luaData = rideLuaSystem.GetLuaTableData("GetData", new object[] { "GetTotalAttr" });
        AddRideAddAttr(data, luaData);
        PrintAttribute("自己属性(加坐骑属性后):", data);

        CWingSignSys signSys = CWingSignSys.Instance;
        CWingSignSys.CWingSignDataManager signData = signSys.m_dataManager;
        AttrData attrData = signData.GetSelfTotalAttr();
        // If GetSelfTotalAttr returns null, the previous sign bonus is already cleared and stays
        // at zero; the stage is not logged.
        if (attrData != null)
        {
            AddWingSignAddAttr(data, attrData);
            PrintAttribute("自己属性(加签名属性后):", data);
        }

        // The Hashtable overload indexes all seven lowercase keys directly, so the table from
        // GetSelfTotalAttribute must not be null and must hold a boxed double for each key.
        LuaSystemRoot lua2 = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
        luaData = lua2.GetLuaTableData("GetSelfTotalAttribute");
        AddMagicWeaponAttr(data, luaData);
        PrintAttribute("自己属性(加法宝属性后):", data);

        // Unlike the other self sources, weapon avatar values go through PlayerData.AddAttrValue.
        AddWeaponAvatarAttr(data, WeaponAvatarSys.Instance.GetActivateWaAttrInfo());
        PrintAttribute("自己属性(加武器幻化属性后):", data);

        // bUpdateRTPVPData defaults to false, so normal recalculation leaves the real-time PVP
        // creature alone.
        if (bUpdateRTPVPData)
        {
            // The live PVP creature is given this PlayerData instance in place of its own and
            // takes the current weapon skill trees.
            Creature me = RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID);
            if (me != null)
            {
                me.m_creatureData = data;
                me.m_creatureData.m_skill_tree_list = PSkillSys.Instance.m_weaponList;//装备调用
            }
        }
    }

    /// <summary>
    /// Builds a new PlayerData for another player from a snapshot. It clears it, builds weapon
    /// skill trees, and adds every source including ride. Avatar and wing come right after
    /// accessories, unlike the defender order.
    /// </summary>
    public static PlayerData AddAttackerAttrbute(Opponent basicInfo, DetailInfo detailInfo)
    {
        PlayerData data = new PlayerData(basicInfo.name, basicInfo.level);
        ClearData(data);

        PrintAttribute("友方属性(裸体属性如下):", data);
        EquipData equip = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, detailInfo);
        EquipData sEquip = EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, detailInfo);
        // equip is dereferenced without a null check, so an attacker must have a main weapon. The
        // secondary weapon skills use that weapon's set.
        int set = equip.m_tableData.set;

        data.m_skill_tree_list = new List<PSkillSys.PSkillTree>();
        // Main weapon skills are built first with the player's real level. Secondary weapon skills
        // are appended to the same list only when a secondary weapon exists.
        PSkillSys.Instance.InitSkillWithSkillList(data.m_skill_tree_list, detailInfo.mainweaponSkills, set, false, basicInfo.level);
        if (sEquip != null)
        {
            set = sEquip.m_tableData.set;
            PSkillSys.Instance.InitSkillWithSkillList(data.m_skill_tree_list, detailInfo.secondaryweaponSkills, set, false, basicInfo.level);
        }
        // Cards are built at basicInfo.level, the same level passed to the PlayerData constructor.
        AddCardAttribute(data, detailInfo.cards, basicInfo.level);

        PrintAttribute("友方属性(加卡牌属性后):", data);
        AddWeaponAttribute(data, detailInfo);
        PrintAttribute("友方属性(加装备属性后):", data);
        AddEquipAttribute(data, detailInfo);
        PrintAttribute("友方属性(加饰品属性后):", data);
        // detailInfo.avatar and detailInfo.wing are dereferenced directly, so both must be present
        // in an attacker snapshot.
        AddAvatarAttr(data, detailInfo.allAvatars, detailInfo.avatar.pos_lev);
        PrintAttribute("友方属性(加时装属性后):", data);
        AddWingAttr(data, new zenrelin.ResWingID(detailInfo.wing.lev, detailInfo.wing.adv));
        PrintAttribute("友方属性(加翅膀属性后):", data);
        AddConstellationAttribute(data, detailInfo.artifactInfo);
        PrintAttribute("友方属性(加圣兽属性后):", data);
        AddCardBroAttr(data, detailInfo);
        PrintAttribute("友方属性(加情缘属性后):", data);
        AddGemAddAttr(data, detailInfo);
        PrintAttribute("友方属性(加宝石属性后):", data);
        AddPhalanxAttr(data, detailInfo);
        PrintAttribute("友方属性(加阵法属性后):", data);
        AddPetAddAttr(data, detailInfo);
        PrintAttribute("友方属性(加宠物属性后):", data);
        AddFuWenAddAttr(data, detailInfo);
        PrintAttribute("友方属性(加符文属性后):", data);
        AddTitleAddAttr(data, detailInfo);
        PrintAttribute("友方属性(加称号属性后):", data);
        AddWingSignAddAttr(data, detailInfo);
        PrintAttribute("友方属性(加战旗签名属性后):", data);
        AddRideAddAttr(data, detailInfo);
        PrintAttribute("友方属性(加坐骑属性后):", data);
        AddMagicWeaponAttr(data, detailInfo);
        PrintAttribute("友方属性(加法宝属性后):", data);
        AddWeaponAvatarAttr(data, detailInfo);
        PrintAttribute("友方属性(加武器幻化属性后):", data);

        return data;
    }

    /// <summary>
    /// Builds a defender from an Opponent record. Only its name and level are read before the
    /// shared AddDetailInfo takes over.
    /// </summary>
    public static PlayerData AddDefenderAttribute(Opponent basicInfo, DetailInfo detailInfo)
    {
        PlayerData data = new PlayerData(basicInfo.name, basicInfo.level);



        AddDetailInfo(data, detailInfo);

        return data;
    }

    /// <summary>
    /// Same as the Opponent overload, for a SnatchRecord. Both defender sources produce data
    /// through the same AddDetailInfo steps.
    /// </summary>
    public static PlayerData AddDefenderAttribute(SnatchRecord basicInfo, DetailInfo detailInfo)
    {
        PlayerData data = new PlayerData(basicInfo.name, basicInfo.level);

        AddDetailInfo(data, detailInfo);

        return data;
    }

    static void AddDetailInfo(PlayerData data, DetailInfo detailInfo)
    {
        EquipData equip = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, detailInfo);
        // Default set 1 is used when no main weapon is found. AddAttackerAttrbute dereferences its
        // main weapon without this guard.
        int set = 1;
        
        if ( equip != null )
            set = equip.m_tableData.set;

        data.m_skill_tree_list = new List<PSkillSys.PSkillTree>();
        // Skills are built before ClearData, and they use level -1. Attacker setup passes the real
        // level and clears first, so the two paths differ in both order and level.
        PSkillSys.Instance.InitSkillWithSkillList(data.m_skill_tree_list, detailInfo.mainweaponSkills, set, false, -1);
        ClearData(data);
        PrintAttribute("敌方属性(裸体属性如下):", data);
        // Card level here is data.m_level, read from the PlayerData built by the caller.
        AddCardAttribute(data, detailInfo.cards, data.m_level);
        PrintAttribute("敌方属性(加卡牌属性后):", data);
        AddWeaponAttribute(data, detailInfo);
        PrintAttribute("敌方属性(加装备属性后):", data);
        AddEquipAttribute(data, detailInfo);
        PrintAttribute("敌方属性(加饰品属性后):", data);
        AddConstellationAttribute(data, detailInfo.artifactInfo);
        PrintAttribute("敌方属性(加圣兽属性后):", data);
        AddCardBroAttr(data, detailInfo);
        PrintAttribute("敌方属性(加情缘属性后):", data);
        AddGemAddAttr(data, detailInfo);
        PrintAttribute("敌方属性(加宝石属性后):", data);
        AddPhalanxAttr(data, detailInfo);
        PrintAttribute("敌方属性(加阵法属性后):", data);
        // Defenders get avatar and wing after phalanx, and they skip ride. The stage labels logged
        // below follow this order.
        AddAvatarAttr(data, detailInfo.allAvatars, detailInfo.avatar.pos_lev);
        PrintAttribute("敌方属性(加时装属性后):", data);
        AddWingAttr(data, new zenrelin.ResWingID(detailInfo.wing.lev, detailInfo.wing.adv));
        PrintAttribute("敌方属性(加翅膀属性后):", data);
        AddPetAddAttr(data, detailInfo);
        PrintAttribute("敌方属性(加宠物属性后):", data);
        AddFuWenAddAttr(data, detailInfo);
        PrintAttribute("敌方属性(加符文属性后):", data);
        AddTitleAddAttr(data, detailInfo);
        PrintAttribute("敌方属性(加称号属性后):", data);
        AddWingSignAddAttr(data, detailInfo);
        PrintAttribute("敌方属性(加战旗签名属性后):", data);
        AddMagicWeaponAttr(data, detailInfo);
        PrintAttribute("敌方属性(加法宝签名属性后):", data);
        AddWeaponAvatarAttr(data, detailInfo);
        PrintAttribute("敌方属性(加武器幻化属性后):", data);
    }



    /// <summary>
    /// Sums the snapshot's magic weapons through Lua, one weapon at a time, then applies the total
    /// once. A null detailInfo or fabao adds nothing.
    /// </summary>
    static void AddMagicWeaponAttr(PlayerData data, DetailInfo detailInfo)
    {
        if (detailInfo == null || detailInfo.fabao == null)
            return;

        FabaosInfo moreInfo = detailInfo.fabao;
        LuaSystemRoot rideLuaSystem = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");

        // All seven keys are seeded with 0, so the += below works for the first weapon. With no
        // weapons, seven zeros are still applied.
        Dictionary<string, double> dic = new Dictionary<string, double>();
        dic.Add("hp", 0.0);
        dic.Add("attack", 0.0);
        dic.Add("defense", 0.0);
        dic.Add("magicDefense", 0.0);
        dic.Add("hit", 0.0);
        dic.Add("dodge", 0.0);
        dic.Add("crit", 0.0);

        // moreInfo.fabaos and each weapon's equips list must not be null.
        for (int i = 0; i < moreInfo.fabaos.Count; i++)
        {
            List<int> assists = new List<int>();
            FabaoInfo one = moreInfo.fabaos[i];
            for (int j = 0; j < one.equips.Count; j++)
            {
                assists.Add(one.equips[j].ID);
            }

            // The Lua call returns attributes for one magic weapon and its equipment IDs. Results
            // are summed into the seven keys before a single apply.
            Hashtable mwData = rideLuaSystem.GetLuaTableData("GetMWInfoWithType", new object[3] { one.ID, one.level, assists });
            // Each mwData value must be a boxed double under these lowercase keys, with HP under
            // "hp". A missing key or other type throws.
            dic["hp"] += (double)mwData["hp"];
            dic["attack"] += (double)mwData["attack"];
            dic["defense"] += (double)mwData["defense"];
            dic["magicDefense"] += (double)mwData["magicDefense"];
            dic["hit"] += (double)mwData["hit"];
            dic["dodge"] += (double)mwData["dodge"];
            dic["crit"] += (double)mwData["crit"];
        }

        AddMagicWeaponAttr(data, dic);
    }
    /// <summary>
    /// Copies the seven lowercase keys of a Lua table into a dictionary. Each must be present as a
    /// boxed double before the shared write runs.
    /// </summary>
    static void AddMagicWeaponAttr(PlayerData data, Hashtable table)
    {
        Dictionary<string, double> dic = new Dictionary<string, double>();
        dic.Add("hp", (double)table["hp"]);
        dic.Add("attack", (double)table["attack"]);
        dic.Add("defense", (double)table["defense"]);
        dic.Add("magicDefense", (double)table["magicDefense"]);
        dic.Add("hit", (double)table["hit"]);
        dic.Add("dodge", (double)table["dodge"]);
        dic.Add("crit", (double)table["crit"]);
        AddMagicWeaponAttr(data, dic);
    }
    /// <summary>
    /// Writes the magic weapon layer. HP stays double, and the other six are narrowed to float.
    /// Every one of the seven keys must exist in attrDic.
    /// </summary>
    static void AddMagicWeaponAttr(PlayerData data, Dictionary<string, double> attrDic)
    {
        data.m_maxHP.m_MagicWeaponAddValue += attrDic["hp"];
        data.m_physicalAttack.m_MagicWeaponAddValue += (float)attrDic["attack"];
        data.m_physicalDefense.m_MagicWeaponAddValue += (float)attrDic["defense"];
        data.m_magicDefense.m_MagicWeaponAddValue += (float)attrDic["magicDefense"];
        data.m_hit.m_MagicWeaponAddValue += (float)attrDic["hit"];
        data.m_dodge.m_MagicWeaponAddValue += (float)attrDic["dodge"];
        data.m_crit.m_MagicWeaponAddValue += (float)attrDic["crit"];
    }

    /// <summary>
    /// Turns the snapshot's weapon avatar records into a list of avatar ids and applies their
    /// combined bundle. A null detailInfo or weapon_avatar adds nothing.
    /// </summary>
    static void AddWeaponAvatarAttr(PlayerData data, DetailInfo detailInfo)
    {
        if (detailInfo == null || detailInfo.weapon_avatar == null)
            return;

        SCWeaponAvatarDataRsp WeaponAvatarData = detailInfo.weapon_avatar;

        List<int> idList = new List<int>();
        // Every level from 1 up to a free avatar's current level adds its own id, so a type at
        // level 3 adds three ids and a type at level 0 adds none.
        for (int i = 0; WeaponAvatarData.free != null && i < WeaponAvatarData.free.Count; i++)
        {
            // 一阶幻化
            for (int j = 1; j <= WeaponAvatarData.free[i].level; j++)
            {
                int waID = WeaponAvatarSys.Instance.GetWeaponAvatarID(WeaponAvatarData.free[i].type, j);
                idList.Add(waID);
            }
        }
        // Each limited-time entry adds a single id for its own level. A null outer or inner list
        // is skipped.
        for (int i = 0; WeaponAvatarData.limit != null && i < WeaponAvatarData.limit.Count; i++)
        {
            for (int j = 0; WeaponAvatarData.limit[i].list != null && j < WeaponAvatarData.limit[i].list.Count; j++)
            {
                // 限时幻化
                int waID = WeaponAvatarSys.Instance.GetWeaponAvatarID(WeaponAvatarData.limit[i].type, WeaponAvatarData.limit[i].list[j].level);
                idList.Add(waID);
            }
        }
        // The full id list is handed to GetWaAttrInfoByIdList, and the resulting bundle goes
        // through the same AddAttrValue path as the self code.
        AddWeaponAvatarAttr(data, WeaponAvatarSys.Instance.GetWaAttrInfoByIdList(idList));

    }

    public static void AddWeaponAvatarAttr(PlayerData data, AttrData attrInfo)
    {
        // The value goes through AddAttrValue rather than a field write, unlike the other sources,
        // with no change type and zero extra arguments. attrInfo must not be null.
        data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.WeaponAvatarAdd, attrInfo.m_maxHP, AttrChangeType.None, 0, 0, 0);
        data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.WeaponAvatarAdd, attrInfo.m_attack, AttrChangeType.None, 0, 0, 0);
        data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.WeaponAvatarAdd, attrInfo.m_defense, AttrChangeType.None, 0, 0, 0);
        data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.WeaponAvatarAdd, attrInfo.m_magicDefense, AttrChangeType.None, 0, 0, 0);
        data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.WeaponAvatarAdd, attrInfo.m_hit, AttrChangeType.None, 0, 0, 0);
        data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.WeaponAvatarAdd, attrInfo.m_dodge, AttrChangeType.None, 0, 0, 0);
        data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.WeaponAvatarAdd, attrInfo.m_crit, AttrChangeType.None, 0, 0, 0);
    }

    /// <summary>
    /// PrintAttribute uses this to centre each stat number between underscores, so the columns of
    /// successive log lines stay aligned.
    /// </summary>
    public static string GetFormatStr(string str)
    {
        string retstr = "";
        if (str.Length < 8)
        {
            // Pads a short number to a fixed width with underscores, starting it at index (8 -
            // length) / 2 + 1. For "123" the start is (8 - 3) / 2 + 1 = 3, giving "___123___". The
            // loop runs while i <= 8, so the result can be nine or more characters long, and
            // strings of 8 or more characters are returned unchanged.
            for (int i = 0; i <= 8; )
            {
                if (i == (8 - str.Length) / 2 + 1)
                {
                    retstr += str;
                    i += str.Length;
                }
                else
                {
                    retstr += "_";
                    i += 1;
                }
            }
            return retstr;
        }

        return str;
    }

    /// <summary>
    ///   <para>输出数据</para>
    /// </summary>
    public static void PrintAttribute(string text, CreatureData data)
    {
        // m_logFlag is checked first. When it is false, the label padding and string building
        // below never run.
        if (!m_logFlag)
        {
            return;
        }

        // Release builds never log, even when m_logFlag is set.
        if (Constants.RELEASE)
        {
            return;
        }

        // Labels are padded to 40 characters so the columns line up in the log.
        if (text.Length < 40)
        {
            for (int i = text.Length; i < 40; i++)
            {
                text = text + " ";
            }
        }

        // Logs each total cast to int, so fractions are dropped: a total of 1234.9 prints as
        // "1234" and is padded by GetFormatStr. Debug.LogError is used for every stage, so these
        // lines show up as errors in the Unity console.
        Debug.LogError(text + " 血量:" + "(" + GetFormatStr(((int)data.m_maxHP.m_totalValue).ToString()) + ")"
             + "  攻击:" + "(" + GetFormatStr(((int)data.m_physicalAttack.m_totalValue).ToString()) + ")"
             + "  防御:" + "(" + GetFormatStr(((int)data.m_physicalDefense.m_totalValue).ToString()) + ")"
             + "  法防:" + "(" + GetFormatStr(((int)data.m_magicDefense.m_totalValue).ToString()) + ")"
             + "  命中:" + "(" + GetFormatStr(((int)data.m_hit.m_totalValue).ToString()) + ")"
             + "  闪避:" + "(" + GetFormatStr(((int)data.m_dodge.m_totalValue).ToString()) + ")"
             + "  暴击:" + "(" + GetFormatStr(((int)data.m_crit.m_totalValue).ToString()) + ") ");
    }
}
