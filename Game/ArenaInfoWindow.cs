/*
 * Shows an arena opponent's profile in a popup: avatar, name, level, rank, fight value, the two
 * weapons and up to three cards. InitWindow reads an EnemyInfo from UITempDataPool, builds the
 * rune hole map from it and then fills the widgets through InitWindowDetail, InitItem and
 * InitCard. The hole map filled in InitFuWenHoleDic is what the weapon tooltips later read, so it
 * has to be built before the detail pass. Clicks on the title bar close the window, and clicks on
 * an icon frame put the data back into the pool and open another window.
 */
using tortador;
using zenrelin;
using static PVPSys;
using System;
using System.Collections.Generic;
using UnityEngine;
using ItemType = zenrelin.ResAvatar;

public class ArenaInfoWindow : WindowRoot
{
    /// <summary>
    /// Opponent snapshot taken from the temp data pool when the window opens; it stays null if the
    /// pool had nothing.
    /// </summary>
    private EnemyInfo m_data;
    /// <summary>
    /// Rune holes per equipment position, keyed by hole index, used to build the weapon tooltips.
    /// </summary>
    private Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>> m_holeMap = new Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>>();
    /// <summary>
    /// Distinct equipment positions that hold at least one rune.
    /// </summary>
    private List<int> m_equipedPosMap = new List<int>();
    private Dictionary<int, EquipData> m_equipDataList = new Dictionary<int, EquipData>();
    /// <summary>
    /// Rebuilds the rune and equipment lookups from m_data; both lists are cleared first, so a
    /// reopened window only holds the current opponent's entries.
    /// </summary>
    private void InitFuWenHoleDic()
    {
        this.m_equipedPosMap.Clear();
        this.m_equipDataList.Clear();
        CFuWenSys.InitHoleMap(this.m_holeMap);
        // With no rune info the method returns here, which also leaves m_equipDataList empty for
        // this opponent.
        if (this.m_data.data.fuwenInfo == null)
        {
            return;
        }
        using (List<fuwenPosInfo>.Enumerator runeEnumerator = this.m_data.data.fuwenInfo.GetEnumerator())
        {
            while (runeEnumerator.MoveNext())
            {
                fuwenPosInfo runeInfo = runeEnumerator.Current;
                CFuWenSys.AddItemToHoleMap(this.m_holeMap, runeInfo.pos, runeInfo.index, runeInfo.fuwen_id, runeInfo.level, runeInfo.exp, runeInfo.case_id);
                // Keeps each position once, even when several runes share it.
                if (!this.m_equipedPosMap.Contains(runeInfo.pos))
                {
                    this.m_equipedPosMap.Add(runeInfo.pos);
                }
            }
        }
        using (List<tortador.Equip>.Enumerator equipEnumerator = this.m_data.data.new_equips.GetEnumerator())
        {
            while (equipEnumerator.MoveNext())
            {
                tortador.Equip equip = equipEnumerator.Current;
                EquipData equipData = new EquipData(equip.equip_id, 0, equip.strength_level);
                // If two equipment entries share a position, the first one is kept and later ones
                // are dropped.
                if (!this.m_equipDataList.ContainsKey(equip.pos))
                {
                    this.m_equipDataList.Add(equip.pos, equipData);
                }
            }
        }
    }
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            // With no opponent data there is nothing to show, so the window closes itself again
            // right away.
            this.m_data = (EnemyInfo)UITempDataPool.GetData(EnumUITempData.ETD_PvpInfo);
            if (this.m_data == null)
            {
                this.InitWindow(false, 0);
                return;
            }
            // Must run before InitWindowDetail, because the weapon tooltips read m_holeMap.
            this.InitFuWenHoleDic();
            this.m_curEquipSuitBuffID = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(this.m_data.data).ID;
            this.InitWindowDetail(state);
        }
    }
    private void InitWindowDetail(int state)
    {
        ItemType itemType = (ItemType)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(this.m_data.base_data.avtar);
        if (itemType != null)
        {
            this.SetSprite(this.GetTrans("icon_head"), itemType.head1);
        }
        // State 4 hides the rank panel; any other state shows it.
        if (state == 4)
        {
            this.SetActive(this.GetTrans("paiming"), false);
        }
        else
        {
            this.SetActive(this.GetTrans("paiming"), true);
        }
        // The label puts the name on the first line and "LV.<level>" on the second, each with its
        // own colour tag.
        string nameLevelText = "[ffe1ad]" + this.m_data.base_data.name;
        nameLevelText = nameLevelText + "\n[f6b202]LV." + this.m_data.base_data.level;
        this.SetLabel(this.GetTrans("name&level"), nameLevelText);
        this.SetLabel(this.GetTrans("rank_num"), "[f6b202]" + this.m_data.base_data.rank);
        this.SetLabel(this.GetTrans("zld_num"), "[f6b202]" + this.m_data.base_data.fight);
        EquipData weaponData = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, this.m_data.data);
        this.InitItem(this.GetTrans("weapon_1"), weaponData);
        weaponData = EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, this.m_data.data);
        this.InitItem(this.GetTrans("weapon_2"), weaponData);
        // Fills slots carditem1 to carditem3 in order; with two cards, slots 1 and 2 show cards[0]
        // and cards[1], and slot 3 gets null and shows as locked.
        for (int i = 1; i < 4; i++)
        {
            Transform cardTrans = this.GetTrans("carditem" + i);
            if (i <= this.m_data.data.cards.Count)
            {
                this.InitCard(cardTrans, this.m_data.data.cards[i - 1]);
            }
            else
            {
                this.InitCard(cardTrans, null);
            }
        }
    }
    /// <summary>
    /// A null weapon shows the locked state; otherwise it sets quality, icon, a colour-tagged name
    /// and a tooltip that includes the weapon's runes.
    /// </summary>
    private void InitItem(Transform trans, EquipData weapon)
    {
        if (weapon == null)
        {
            this.SetActive(this.GetTrans(trans, "icon"), false);
            this.SetActive(this.GetTrans(trans, "quality"), false);
            this.SetActive(this.GetTrans(trans, "bg"), false);
            this.SetActive(this.GetTrans(trans, "lock"), true);
        }
        else
        {
            this.SetActive(this.GetTrans(trans, "icon"), true);
            this.SetActive(this.GetTrans(trans, "quality"), true);
            this.SetActive(this.GetTrans(trans, "lock"), false);
            this.SetActive(this.GetTrans(trans, "bg"), true);
            this.SetQulity(this.GetTrans(trans, "quality"), (int)weapon.m_tableData.quality);
            this.SetSprite(this.GetTrans(trans, "icon"), weapon.m_tableData.icon);
            this.SetLabel(this.GetTrans(trans, "txt"), WindowRoot.GetqulityColor(weapon.m_tableData.quality) + weapon.m_tableData.name);
            // The rune tooltip is built for the position that matches the frame being filled.
            EquipPos weaponPos = (trans == this.GetTrans("weapon_1")) ? EquipPos.MainWeapon : EquipPos.SecondaryWeapon;
            base.InitToolTipsEquip(this.GetTrans(trans, "icon_frame"), weapon, CFuWenSys.GetToolTipsFuWenItem(weaponPos, weapon, this.m_holeMap), false, null, null);
        }
    }
    /// <summary>
    /// A null card hides stars, icon, quality, star level and plus frame and shows the lock;
    /// otherwise it fills the slot from the card table entry for carInfo.id.
    /// </summary>
    private void InitCard(Transform trans, CardInfo_one carInfo)
    {
        if (carInfo == null)
        {
            this.SetActive(this.GetTrans(trans, "stars"), false);
            this.SetActive(this.GetTrans(trans, "icon"), false);
            this.SetActive(this.GetTrans(trans, "quality"), false);
            this.SetActive(this.GetTrans(trans, "lock"), true);
            this.SetActive(this.GetTrans(trans, "star_level"), false);
            this.SetActive(this.GetTrans(trans, "qulityPlus"), false);
        }
        else
        {
            this.SetActive(this.GetTrans(trans, "lock"), false);
            this.SetActive(this.GetTrans(trans, "stars"), false);
            this.SetActive(this.GetTrans(trans, "icon"), true);
            this.SetActive(this.GetTrans(trans, "quality"), true);
            CardState cardState = (CardState)ResourceSys.Instance.GetEntry<ResCardStateList>(carInfo.id);
            this.SetSprite(this.GetTrans(trans, "icon"), cardState.icon);
            this.SetQulity(this.GetTrans(trans, "quality"), (int)carInfo.adv_level);
            this.SetActive(this.GetTrans(trans, "star_level"), true);
            this.SetLabel(this.GetTrans(trans, "star_level"), this.GetCardStar((int)carInfo.star_level));
            Vector2 advQuality = WindowRoot.GetQualityByAdvLevel((int)carInfo.adv_level);
            // The plus frame only appears when the advance level yields a nonzero y, and the
            // sprite suffix is capped at 3, so y = 5 picks "frame_common_plus3".
            if (advQuality.y == 0f)
            {
                this.SetActive(this.GetTrans(trans, "qulityPlus"), false);
            }
            else
            {
                this.SetActive(this.GetTrans(trans, "qulityPlus"), true);
                this.SetSprite(this.GetTrans(trans, "qulityPlus"), "frame_common_plus" + Mathf.Min(advQuality.y, 3f));
            }
            CCardSys.CCard card = new CCardSys.CCard(carInfo);
            base.InitToolShowCard(this.GetTrans(trans, "icon_frame"), card, false, null, null);
            // Cards with a positive jiang_type get an effect whose second value is 2 * jiang_type
            // + 1 (jiang_type 2 gives 5), scaled by the quality sprite width over 70 (a 140-wide
            // sprite gives 2). Other cards get the call with zeros and scale 1.
            if (carInfo.jiang_type > 0)
            {
                base.AddFXForEquip(this.GetTrans(trans, "quality"), (int)ConstantsData.GetValue(190027), 2 * carInfo.jiang_type + 1, ((UIWidget)this.GetTrans(trans, "quality").GetComponent<UISprite>()).localSize.x / 70f, 101);
            }
            else
            {
                base.AddFXForEquip(this.GetTrans(trans, "quality"), 0, 0, 1f, 4);
            }
        }
    }
    /// <summary>
    /// Only "bg_title" and "icon_frame" are handled after the base class has seen the click; any
    /// other widget name is ignored.
    /// </summary>
    protected override void HandleWidgetClick(GameObject go)
    {
        base.HandleWidgetClick(go);
        string widgetName = go.name;
        string clickedName;
        if ((clickedName = widgetName) != null)
        {
            if (!(clickedName == "bg_title"))
            {
                if (!(clickedName == "icon_frame"))
                {
                    return;
                }
            }
            else
            {
                // The title bar acts as the close button.
                this.InitWindow(false, 0);
                return;
            }
            // An icon frame click stores m_data under the same key InitWindow read it from, so the
            // window opened next can pick up this opponent.
            if (this.m_data != null)
            {
                UITempDataPool.InsetData(EnumUITempData.ETD_PvpInfo, this.m_data);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.check_main_ui_window, true, 1, "");
            }
        }
    }
}
