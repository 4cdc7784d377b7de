/*
 * Builds and places a tooltip popup for whatever CToolTipsItem CItemTipMgr currently holds.
 * Opening the window runs InitWindowDetail. It fills the shared header (name, icon, quality
 * frame), builds an optional secondary panel for equipment or wings, and then lets ChoseRoot hand
 * the item to one type-specific Init method, which enables its own section and description. Three
 * frames later InitPos moves the popup beside the widget that triggered it. When a secondary panel
 * has content, InitSecWindowPos then lays that panel out to the popup's right. m_isShowSecWindow
 * and the section flags are written during the build and read by the later score and layout steps,
 * so the build order matters; magic-weapon skill tips use a separate panel with a cached scroll
 * list instead.
 */
using tortador;
using zenrelin;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Extends WindowRoot, whose GetTrans, SetActive and SetLabel helpers reach child objects by path
/// string. Every path used here has to match the prefab's hierarchy for that widget to be updated.
/// </summary>
public class HandleToolTipsWindow : WindowRoot
{
    /// <summary>
    /// Horizontal gap in UI units between the main popup and the secondary panel. InitPos reserves
    /// this gap when keeping the secondary panel on screen, and InitSecWindowPos places the panel
    /// with the same 10-unit gap.
    /// </summary>
    private const float M_INTERVAL_DISTANCE = 10f;
    /// <summary>
    /// True when the secondary panel beside the popup has content. InitWindowDetail resets it and
    /// the secondary-panel builders set it. InitEquipData then reads it to decide whether to add
    /// the rune score, and the delayed layout reads it as well.
    /// </summary>
    private bool m_isShowSecWindow;
    /// <summary>
    /// The tip being shown, taken from CItemTipMgr when the window opens. The delayed layout
    /// callback and the secondary-panel builders read it after the build has finished.
    /// </summary>
    private CToolTipsItem m_item;
    /// <summary>
    /// Set by InitEquipData when the equipment has a refine level. It tells InitPos to pin the
    /// refineFlag badge to the popup's top-left corner, and it is cleared on each open.
    /// </summary>
    private bool m_bNeedShowRefineFlag;
    /// <summary>
    /// Scroll list for magic-weapon skill rows. It is created on first use and reused on every
    /// later open.
    /// </summary>
    private TortaDorScollView m_scroll;
    /// <summary>
    /// Current magic-weapon skill data. The scroll row callback reads this field when rows render,
    /// so it must be assigned before GetScrollView is called.
    /// </summary>
    private CMagicWeaponSkillItem m_mwTipsTtem;
    /// <summary>
    /// Records which secondary-panel sections are visible. InitSecWindowPos stacks only these
    /// sections, top to bottom, in the order suit text, wash block, runes.
    /// </summary>
    private bool m_isShowBuffText;
    private bool m_isShowFuWenText;
    private bool m_isShowWashItem;

    /// <summary>
    /// Opening hides the camera, builds the content and re-enables the camera three frames later.
    /// This keeps the popup invisible while its content is filled and while the delayed
    /// positioning, scheduled with the same three-frame delay, takes effect. Closing only goes
    /// through the base setup.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            base.m_cameraStruct.m_camera.enabled = false;
            // Cleared before the build so that a refine badge from a previous equipment tip is not
            // positioned again.
            this.m_bNeedShowRefineFlag = false;
            this.InitWindowDetail();
            TimerSys instance = TimerSys.Instance;
            instance.AddFrameEvtByLeftFrame(() => {
                this.m_cameraStruct.m_camera.enabled = true;
            }, 3);
        }
    }

    /// <summary>
    /// Positions the score label per locale. Non-Arabic layouts get the label text and an offset.
    /// The overseas-English and Turkish checks run afterwards, so when several apply, the last
    /// matching position assignment wins.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        if (!LocalSys.Instance.IsArab)
        {
            base.SetLabelVN("equipRoot/label", 0x40a, true, new string[0]);
            base.GetTrans("equipRoot/zdl").localPosition = new Vector3(-28.95f, 14f, 0f);
        }
        if (LocalSys.Instance.IsOverSeaEnglish())
        {
            base.GetTrans("equipRoot/zdl").localPosition = new Vector3(0f, 14f, 0f);
        }
        if (LocalSys.Instance.IsTurkey)
        {
            base.GetTrans("equipRoot/zdl").localPosition = new Vector3(36f, 14f, 0f);
        }
    }

    /// <summary>
    /// Only bg_close has an effect here: it closes the popup. A click on Btn, or on any other name,
    /// does nothing beyond the click check and the base handler.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (base.CheckBtnCanClick(gb, false))
        {
            base.HandleWidgetClick(gb);
            string widgetName = gb.name;
            if (widgetName != null)
            {
                if (!(widgetName == "Btn"))
                {
                    if (widgetName == "bg_close")
                    {
                        this.InitWindow(false, 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills the header shared by all non-magic-weapon tips. The name gets the quality colour tag,
    /// and the level is appended after a plus sign when it is above 0. The quality frame and the
    /// gem display depend on the tip type, so m_ob must hold the matching object: a ResItem for
    /// item, pet-equip and others-sign tips, a CFuWenData for rune tips. It also hides wingRoot,
    /// qualityPlus and the equip_grade icon. Later steps (InitWing, InitCard, the wash section)
    /// switch these back on, which is why this runs before InitSecWindow and ChoseRoot.
    /// </summary>
    private void InitCommonRoot(CToolTipsItem item)
    {
        if (item.m_level > 0)
        {
            Transform trans = base.GetTrans("txt_name");
            string qulityColor = WindowRoot.GetqulityColor(item.m_quility);
            base.SetLabel(trans, qulityColor + TortaDorTools.AssembleStr(new object[] { item.m_name, "+", item.m_level }));
        }
        else
        {
            base.SetLabel(base.GetTrans("txt_name"), WindowRoot.GetqulityColor(item.m_quility) + item.m_name);
        }
        base.LoadIcon(base.GetTrans(base.GetTrans("commonRoot"), "icon"), item.m_icon);
        if ((item.m_itemTips == TipsEnum.TE_Item) || (item.m_itemTips == TipsEnum.TE_PetEquip))
        {
            // Hard cast: it throws if m_ob is not a ResItem.
            zenrelin.ResItem resItem = (zenrelin.ResItem) item.m_ob;
            base.SetItemQulity(base.GetTrans("icon_square"), resItem);
            base.SetIconColor(base.GetTrans(base.GetTrans("IconRoot"), "icon"), resItem.iconColor);
            base.CheckGemIsCanShow(base.GetTrans("IconRoot"), resItem, true, null);
        }
        else if (item.m_itemTips == TipsEnum.TE_FuWen)
        {
            CFuWenSys.CFuWenData data = item.m_ob as CFuWenSys.CFuWenData;
            base.SetItemQulity(base.GetTrans("icon_square"), data.m_itemInfo);
            base.CheckGemIsCanShow(base.GetTrans("IconRoot"), data.m_itemInfo, true, null);
        }
        else if (item.m_itemTips == TipsEnum.TE_OthersSign)
        {
            zenrelin.ResItem signItem = item.m_ob as zenrelin.ResItem;
            base.SetItemQulity(base.GetTrans("icon_square"), signItem);
            base.CheckGemIsCanShow(base.GetTrans("IconRoot"), null, false, null);
        }
        else
        {
            // Other tip types have no item row to read, so the frame comes from the tip's own
            // quality value and gems are hidden.
            base.CheckGemIsCanShow(base.GetTrans("IconRoot"), null, false, null);
            base.SetQulity(base.GetTrans("icon_square"), item.m_quility);
        }
        base.SetActive(base.GetTrans("wingRoot"), false);
        base.SetActive(base.GetTrans("qualityPlus"), false);
        Transform commonRoot = base.GetTrans("commonRoot");
        base.SetActive(base.GetTrans(commonRoot, "equip_grade"), false);
    }

    /// <summary>
    /// Hides every section under totalRoot, then dispatches on the tip type. Types without a case
    /// here end with all sections hidden, leaving only the header and whatever InitSecWindow built.
    /// </summary>
    private void ChoseRoot(CToolTipsItem item)
    {
        this.ResetRoot();
        switch (item.m_itemTips)
        {
            case TipsEnum.TE_Item:
                this.InitItem(item);
                return;

            case TipsEnum.TE_Wing:
                this.InitWing(item);
                return;

            case TipsEnum.TE_ShiPing:
                this.InitShiPing(item);
                return;

            case TipsEnum.TE_Avatar:
                this.InitAvatar(item);
                return;

            case TipsEnum.TE_Equip:
                // Equipment tips carry an EquipData in m_ob; the cast throws for anything else.
                this.InitEquipData((EquipData) item.m_ob, item.m_epSuitBuffID);
                return;

            case TipsEnum.TE_Card:
                this.InitCard(item);
                return;

            case TipsEnum.TE_FishRod:
                this.InitFishRod(item);
                return;

            case TipsEnum.TE_Fish:
                this.InitFishTask(item);
                return;

            case TipsEnum.TE_AvatarSys:
                this.InitAvatarSys(item);
                return;

            case TipsEnum.TE_PetSkill:
                this.InitPetSkill(item);
                return;

            case TipsEnum.TE_Pet:
                this.InitPet(item);
                return;

            case TipsEnum.TE_CardSkill:
                this.InitCardSkill(item);
                return;

            case TipsEnum.TE_FuWen:
                this.InitFuWen(item);
                return;

            case TipsEnum.TE_RideSkill:
                this.InitRideSkill(item);
                return;

            case TipsEnum.TE_OthersSign:
                this.InitOthersSign(item);
                return;

            case TipsEnum.TE_MWSkill:
                this.InitMagicWeapon(item);
                return;

            case TipsEnum.TE_PetEquip:
                this.InitPetEquip(item);
                return;
        }
    }

    /// <summary>
    /// The score is the avatar's table score scaled by the upgrade row for its pos_lev: ratio =
    /// upgrade score × Constants.VALUE_RATIO, and the product is truncated to int. With no upgrade
    /// row the ratio stays 1, so the raw table score is shown. The ResAvatar row must exist for the
    /// id.
    /// </summary>
    private void InitAvatar(CToolTipsItem item)
    {
        tortador.Avatar mInfoData = (tortador.Avatar) item.m_ob;
        zenrelin.ResAvatar entry = (zenrelin.ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(mInfoData.id);
        float scoreRatio = 1f;
        zenrelin.ResAvatarUpgradeItem upgradeItem = (zenrelin.ResAvatarUpgradeItem)ResourceSys.Instance.GetEntry<ResAvatarUpgradeList>(mInfoData.pos_lev);
        if (upgradeItem != null)
        {
            scoreRatio = upgradeItem.score * Constants.VALUE_RATIO;
        }
        this.InitWeaponRoot((int) (entry.score * scoreRatio), TextData.GetText(400069L));
        this.InitDesc(base.GetAvatarDesc(mInfoData));
    }

    private void InitAvatarSys(CToolTipsItem item)
    {
        CsysDataItem mInfoData = (CsysDataItem) item.m_ob;
        int wornStarLevel = 0;
        List<int> starLevels = new List<int>();
        // For each avatar in allAvatars, the matching star level is collected (0 if none, and the
        // last match wins if ids repeat). wornStarLevel keeps the star level of the currently worn avatar.
        // The list stays parallel to allAvatars for the combat value calculation.
        for (int i = 0; i < mInfoData.m_detailInfo.allAvatars.Count; i++)
        {
            int avatarId = mInfoData.m_detailInfo.allAvatars[i];
            int starLevel = 0;
            for (int j = 0; j < mInfoData.m_detailInfo.star_level.Count; j++)
            {
                if (avatarId == mInfoData.m_detailInfo.star_level[j].id)
                {
                    starLevel = mInfoData.m_detailInfo.star_level[j].level;
                }
            }
            if (mInfoData.m_detailInfo.avatar.id == avatarId)
            {
                wornStarLevel = starLevel;
            }
            starLevels.Add(starLevel);
        }
        // allAvatars and starLevels are passed together, index for index, along with the worn
        // avatar's position level and id and the player's level.
        this.InitWeaponRoot(CClothesSys.Instance.CaculateAvatarSysCombatValue(mInfoData.m_basic.level, mInfoData.m_detailInfo.avatar.pos_lev, mInfoData.m_detailInfo.avatar.id, mInfoData.m_detailInfo.allAvatars, starLevels), TextData.GetText(400069L));
        // The star badge appears only when the worn avatar has a star level above 0 and its table
        // row allows star-up (starup == 1). Otherwise it stays hidden, even if other avatars have
        // stars.
        Transform trans = base.GetTrans("shizhuangFlag");
        zenrelin.ResAvatar entry = (zenrelin.ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(mInfoData.m_detailInfo.avatar.id);
        if ((wornStarLevel > 0) && (entry.starup == 1))
        {
            base.SetActive(trans, true);
            base.SetLabel(base.GetTrans(trans, "shizhuang_le_value"), wornStarLevel);
        }
        else
        {
            base.SetActive(trans, false);
        }
        this.InitDesc(base.GetAvatarSysDesc(mInfoData.m_basic, mInfoData.m_detailInfo));
    }

    /// <summary>
    /// Card names and colours come from the advance level rather than m_quility, and they overwrite
    /// the header name set by InitCommonRoot. The y value from GetQualityByAdvLevel is the plus
    /// count. When it is above 0, it is appended to the name and selects the plus-frame sprite,
    /// capped at 3, so y = 5 loads frame_common_plus3.
    /// </summary>
    private void InitCard(CToolTipsItem toolTipsItem)
    {
        CCardSys.CCard mInfoData = (CCardSys.CCard) toolTipsItem.m_ob;
        Vector2 qualityByAdvLevel = TortaDorUITools.GetQualityByAdvLevel(mInfoData.m_advLevel);
        if (qualityByAdvLevel.y > 0f)
        {
            Transform trans = base.GetTrans("txt_name");
            string qulityColor = WindowRoot.GetqulityColor(mInfoData.m_advLevel);
            base.SetLabel(trans, qulityColor + TortaDorTools.AssembleStr(new object[] { mInfoData.m_name, "+", qualityByAdvLevel.y }));
            base.SetActive(base.GetTrans("qualityPlus"), true);
            base.SetSprite(base.GetTrans("qualityPlus"), "frame_common_plus" + Mathf.Min(qualityByAdvLevel.y, 3f));
        }
        else
        {
            base.SetLabel(base.GetTrans("txt_name"), WindowRoot.GetqulityColor(mInfoData.m_advLevel) + mInfoData.m_name);
        }
        base.SetActive(base.GetTrans("cardRoot"), true);
        base.SetLabel(base.GetTrans(base.GetTrans("cardRoot"), "zdl"), mInfoData.m_combatValue);
        base.SetLabel(base.GetTrans(base.GetTrans("cardRoot"), "label"), TextData.GetText(600010L));
        base.SetLabel(base.GetTrans("cardStar"), base.GetCardStar(mInfoData.m_starLevel));
        this.InitDesc(base.GetCardDesc(mInfoData));
    }

    /// <summary>
    /// Shows the description and a tip line. The tip text switches when the first buff id is at or
    /// above the threshold. When buff is not null, it must have at least one entry.
    /// </summary>
    private void InitCardSkill(CToolTipsItem item)
    {
        CardSkill mInfoData = (CardSkill) item.m_ob;
        base.SetActive(base.GetTrans("petSkillRoot"), true);
        this.InitDesc(mInfoData.describ);
        if ((mInfoData.buff != null) && (mInfoData.buff[0] >= 0x493e0))
        {
            base.SetLabel(base.GetTrans(base.GetTrans("petSkillRoot"), "tips"), TextData.GetText(700044L));
        }
        else
        {
            base.SetLabel(base.GetTrans(base.GetTrans("petSkillRoot"), "tips"), TextData.GetText(181024L));
        }
    }

    // 装备的基础属性 (表里第一个buff)
    private string GetEuipDataDesc(EquipData equipData)
    {
        // An empty buff list yields an empty string. Only buff[0] is formatted here; InitEquipData
        // lists the remaining buffs, from index 1 on, in the awake text.
        if (equipData.m_tableData.buff.Count == 0)
        {
            return "";
        }
        return TortaDorUITools.GetBuffAttributeShowStr(CBuffAttrCalculate.GetBuffAttrTable(new List<int> { equipData.m_tableData.buff[0] }));
    }

    /// <summary>
    /// The pet-equipment description is the ordinary item description from the base class.
    /// </summary>
    private string GetPetEquipDesc(zenrelin.ResItem item, UpgradeMsg upgrade)
    {
        return base.GetItemDesc(item);
    }

    /// <summary>
    /// Shows only the plain description and hides the awake, awake-buff, rune-suit, refine and wash
    /// sections. Rune tips rely on this running first, because InitFuWen re-enables
    /// FuWenTaoZhuangItem afterwards. Equipment and pet-equipment tips set these sections
    /// themselves instead of calling this.
    /// </summary>
    private void InitDesc(string desc)
    {
        base.SetActive(base.GetTrans("AwakeItem"), false);
        base.SetActive(base.GetTrans("AwakeBuffItem"), false);
        base.SetActive(base.GetTrans("FuWenTaoZhuangItem"), false);
        base.SetActive(base.GetTrans("DescItem"), true);
        base.SetActive(base.GetTrans("RefineItem"), false);
        base.SetActive(base.GetTrans("WashAttrItem"), false);
        base.SetLabel(base.GetTrans("DescItem"), desc);
    }

    /// <summary>
    /// Fills the equipment section. The score adds the equipped runes' score only when the
    /// secondary panel is showing. InitSecWindow has already decided that, because it runs before
    /// ChoseRoot, so equipment opened through an item tip never gets the bonus. Widgets are chained
    /// by NGUI top anchors: label_style follows DescItem, or RefineItem when the equipment is
    /// refined. The awake-buff text follows label_star, or that same item.
    /// </summary>
    private void InitEquipData(EquipData equipData, zenrelin.ResEquipSuitBuffID epSuitBuffID)
    {
        zenrelin.ResBuff entry;
        int mScore = equipData.m_score;
        if (this.m_isShowSecWindow && (((this.m_item != null) && (this.m_item.m_fuwenItemInfo != null)) && (this.m_item.m_fuwenItemInfo.m_score > 0)))
        {
            mScore += this.m_item.m_fuwenItemInfo.m_score;
        }
        this.InitWeaponRoot(mScore, WindowRoot.GetEquipTypeText((EquipPos) equipData.m_tableData.pos, (EquipWeaponType) equipData.m_tableData.set));
        base.SetActive(base.GetTrans("DescItem"), true);
        base.SetActive(base.GetTrans("FuWenTaoZhuangItem"), false);
        string desc = "";
        desc = desc + this.GetEuipDataDesc(equipData);
        base.SetLabel(base.GetTrans("DescItem"), desc);
        Transform trans = base.GetTrans("DescItem");
        Transform refineTrans = base.GetTrans("RefineItem");
        Transform refineBgTrans = base.GetTrans("bg_refine");
        Transform refineLevelTrans = base.GetTrans("refine_le_value");
        base.SetActive(refineTrans, false);
        base.SetActive(refineBgTrans, false);
        base.SetActive(refineLevelTrans, false);
        // Refine details appear only for a refine level above 0. trans then switches to RefineItem
        // so later labels anchor below it, and the flag tells InitPos to place the refine badge.
        if (equipData.m_refine_level > 0)
        {
            string refineText = EquipTipsUIWindow.GetRefineText(equipData);
            base.SetActive(refineTrans, true);
            base.SetLabel(refineTrans, refineText);
            base.SetActive(refineBgTrans, true);
            base.SetActive(refineLevelTrans, true);
            base.SetLabel(refineLevelTrans, equipData.m_refine_level);
            trans = refineTrans;
            base.SetActive(base.GetTrans("refineFlag"), true);
            base.SetLabel("refine_le_value", equipData.m_refine_level.ToString());
            this.m_bNeedShowRefineFlag = true;
        }
        UILabel styleLabel = base.GetTrans("label_style").GetComponent<UILabel>();
        styleLabel.topAnchor.target = trans;
        StringBuilder builder = new StringBuilder();
        // For starred equipment, every buff after the first is listed by its remark, one per line,
        // and rows missing from the buff table are skipped. Example: buffs [A, B, C] with B
        // missing gives only C's remark.
        if (equipData.m_tableData.star > 0)
        {
            builder.Append("[05d300]");
            for (int i = 1; i < equipData.m_tableData.buff.Count; i++)
            {
                entry = ResourceSys.Instance.GetEntry<ResBuffList>(equipData.m_tableData.buff[i]) as zenrelin.ResBuff;
                if (entry != null)
                {
                    builder.Append(entry.remark);
                    builder.Append("\n");
                }
            }
        }
        bool hasStar = false;
        if (equipData.m_tableData.star > 0)
        {
            base.SetActive(base.GetTrans("AwakeItem"), true);
            base.SetLabel(base.GetTrans("label_star"), WindowRoot.GetEquipStarText(equipData.m_tableData.star));
            hasStar = true;
            trans = base.GetTrans("label_star");
            // The table's describe text is appended unless the platform is overseas English.
            // Literal backslash-n sequences in that text are turned into real line breaks.
            if (!string.IsNullOrEmpty(equipData.m_tableData.describe) && !LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()))
            {
                builder.Append("\n");
                builder.Append("[ffffff]");
                builder.Append(equipData.m_tableData.describe.Replace(@"\n", "\n"));
            }
        }
        else
        {
            base.SetActive(base.GetTrans("AwakeItem"), false);
        }
        // The awake-buff label is anchored with a top offset of -5 from the star label for starred
        // equipment, or -20 from the description or refine text otherwise. With no text it is
        // hidden.
        if (builder.Length > 0)
        {
            if (hasStar)
            {
                UILabel buffLabel = base.GetTrans("AwakeBuffItem").GetComponent<UILabel>();
                if (buffLabel != null)
                {
                    buffLabel.topAnchor.target = trans;
                    buffLabel.topAnchor.absolute = -5;
                }
            }
            else
            {
                UILabel buffLabel = base.GetTrans("AwakeBuffItem").GetComponent<UILabel>();
                if (buffLabel != null)
                {
                    buffLabel.topAnchor.target = trans;
                    buffLabel.topAnchor.absolute = -20;
                }
            }
            base.SetActive(base.GetTrans("AwakeBuffItem"), true);
            base.SetLabel(base.GetTrans("AwakeBuffItem"), builder.ToString());
        }
        else
        {
            base.SetActive(base.GetTrans("AwakeBuffItem"), false);
        }
        // Turning infoRoot off and on again puts its components through OnDisable and OnEnable.
        // This makes the NGUI widgets under it refresh with the labels and anchor targets just
        // set.
        base.SetActive(base.GetTrans("infoRoot"), false);
        base.SetActive(base.GetTrans("infoRoot"), true);
    }

    /// <summary>
    /// Fishing-rod and fish-task tips show only their description text, prefixed with a white
    /// colour tag.
    /// </summary>
    private void InitFishRod(CToolTipsItem toolTipsItem)
    {
        CFishItem mInfoData = (CFishItem) toolTipsItem.m_ob;
        this.InitDesc("[ffffff]" + mInfoData.m_desc);
    }

    private void InitFishTask(CToolTipsItem toolTipsItem)
    {
        FishTask mInfoData = (FishTask) toolTipsItem.m_ob;
        this.InitDesc("[ffffff]" + mInfoData.Describe);
    }

    /// <summary>
    /// Rune tips use the precomputed info on the tip when it is present, and otherwise build it for
    /// this single rune. Everything after that is skipped unless the rune has both base data and
    /// item info; in that case the header name stays as InitCommonRoot set it.
    /// </summary>
    private void InitFuWen(CToolTipsItem toolTipsItem)
    {
        CFuWenSys.CFuWenData data = (CFuWenSys.CFuWenData) toolTipsItem.m_ob;
        CFuWenInfoItem mInfoData = null;
        if (toolTipsItem.m_fuwenItemInfo != null)
        {
            mInfoData = toolTipsItem.m_fuwenItemInfo;
        }
        else
        {
            mInfoData = this.GetToolTipsItemForFuWenSingle(data);
        }
        if (((data != null) && (data.m_baseData != null)) && (data.m_itemInfo != null))
        {
            Transform runeSlotTrans;
            Transform ownedSlotTrans;
            int runeIndex;
            object[] labelParts;
            if (data.m_baseData.m_level > 0)
            {
                Transform trans = base.GetTrans("txt_name");
                string qulityColor = WindowRoot.GetqulityColor(data.m_itemInfo.quality);
                labelParts = new object[] { data.m_itemInfo.name, "+", data.m_baseData.m_level };
                base.SetLabel(trans, qulityColor + TortaDorTools.AssembleStr(labelParts));
            }
            else
            {
                base.SetLabel(base.GetTrans("txt_name"), WindowRoot.GetqulityColor(data.m_itemInfo.quality) + data.m_itemInfo.name);
            }
            Transform fuwenRootTrans = base.GetTrans("fuwenRoot");
            base.SetActive(fuwenRootTrans, true);
            // The score shown comes from the info object, not from the rune data, so an attached
            // info's score takes precedence.
            base.SetLabel(base.GetTrans(fuwenRootTrans, "zdl"), mInfoData.m_score);
            Transform typeTrans = base.GetTrans(fuwenRootTrans, "labelType");
            labelParts = new object[] { TextData.GetText(103051L), CFuWenSys.GetFuWenTypeText(data.m_baseData.m_attrType) };
            base.SetLabel(typeTrans, TortaDorTools.AssembleStr(labelParts) + "\n" + TextData.GetText(185054L, new string[] { data.m_baseData.m_quality.ToString() }));
            this.InitDesc(mInfoData.m_showStr);
            Transform taoZhuangTrans = base.GetTrans("FuWenTaoZhuangItem");
            // The suit row appears only when the info lists runes and suit text exists. Icons are
            // placed by attribute type, in slot rune{attrType}. All runes of the first suit entry
            // are drawn grey first, then each owned rune's slot is un-greyed. For example, suit
            // runes with types 1–4 and one owned rune of type 2 leave only rune2 in colour.
            if ((mInfoData.m_fuwenList.Count > 0) && (mInfoData.m_taozhuangStr.Length > 0))
            {
                base.SetActive(taoZhuangTrans, true);
                if (data.m_baseData.m_taoZhuangAttrList.Count > 0)
                {
                    for (runeIndex = 0; runeIndex < data.m_baseData.m_taoZhuangAttrList[0].Runeid.Count; runeIndex++)
                    {
                        int attrRuneID = data.m_baseData.m_taoZhuangAttrList[0].Runeid[runeIndex];
                        // Each suit rune is built from its id with zero values and no position,
                        // only to read its icon, quality and attribute type.
                        CFuWenSys.CFuWenData runeData = new CFuWenSys.CFuWenData(attrRuneID, 0, 0, 0, EquipPos.None);
                        if (((runeData != null) && (runeData.m_baseData != null)) && (runeData.m_itemInfo != null))
                        {
                            runeSlotTrans = base.GetTrans(taoZhuangTrans, "rune" + runeData.m_baseData.m_attrType);
                            base.SetGray(runeSlotTrans, true, false);
                            base.SetSprite(base.GetTrans(runeSlotTrans, "icon"), runeData.m_itemInfo.icon);
                            base.SetItemQulity(base.GetTrans(runeSlotTrans, "frame2"), runeData.m_itemInfo);
                        }
                    }
                    for (int i = 0; i < mInfoData.m_fuwenList.Count; i++)
                    {
                        CFuWenSys.CFuWenData ownedRune = mInfoData.m_fuwenList[i];
                        if ((ownedRune != null) && (ownedRune.m_baseData != null))
                        {
                            ownedSlotTrans = base.GetTrans(taoZhuangTrans, "rune" + ownedRune.m_baseData.m_attrType);
                            base.SetGray(ownedSlotTrans, false, false);
                        }
                    }
                }
            }
            // With suit text, the suit part (with a highlight tag in front) and the white describe
            // text are joined by AssembleStr. With no suit text, only the white describe text
            // remains. These labels are set even when the suit row is hidden.
            string taoZhuangText = mInfoData.m_taozhuangStr + "[ffffff]" + data.m_itemInfo.describe;
            if (mInfoData.m_taozhuangStr.Length > 0)
            {
                taoZhuangText = TortaDorTools.AssembleStr(new object[] { "[ffe1ad]" + mInfoData.m_taozhuangStr, "[ffffff]" + data.m_itemInfo.describe });
            }
            base.SetLabel(base.GetTrans(taoZhuangTrans, "txt_FuwenTaoZhuang"), taoZhuangText);
            // The suit title falls back to the generic text when no suit row exists for the suit
            // id at level 1.
            zenrelin.ResFuWenTaoZhuang resFuBenTaoZhuang = CFuWenSys.GetResFuBenTaoZhuang(data.m_baseData.m_suitID, 1);
            string suitName = "";
            if (resFuBenTaoZhuang != null)
            {
                suitName = resFuBenTaoZhuang.name;
            }
            else
            {
                suitName = TextData.GetText(1187L);
            }
            string suitTitle = "[ffe1ad][" + suitName + "]";
            base.SetLabel(base.GetTrans(taoZhuangTrans, "fuwen_title"), suitTitle);
            base.SetLabel(base.GetTrans(base.GetTrans("fuwenRoot"), "label"), TextData.GetText(600010L));
        }
    }

    /// <summary>
    /// Dispatches plain items by type. Type 0x18 shows the wing-sign score and description, with a
    /// score of 0 when no wing-sign data exists. Type 9 shows its score with GetGemDesc. Type 80
    /// builds an EquipData from the item id and reuses the equipment layout. Every other type gets
    /// the generic item block plus the description.
    /// </summary>
    private void InitItem(CToolTipsItem item)
    {
        zenrelin.ResItem mInfoData = (zenrelin.ResItem) item.m_ob;
        switch (mInfoData.type)
        {
            case 0x18:
            {
                int score = 0;
                zenrelin.ResWingSign wingSign = CWingSignSysData.GetResWingSign(mInfoData.ID);
                if (wingSign != null)
                {
                    score = wingSign.score;
                }
                this.InitWeaponRoot(score, TextData.GetText(191039L) + "\n[f6b202]" + TextData.GetText(185054L, new string[] { WindowRoot.GetqulityColorText(mInfoData.quality) }));
                this.InitDesc(CWingSignSys.GetWingSignDesc(mInfoData.ID));
                return;
            }
            case 9:
                this.InitWeaponRoot(mInfoData.score, TextData.GetText(1625L));
                this.InitDesc(base.GetGemDesc(mInfoData));
                return;

            case 80:
                this.InitEquipData(new EquipData(mInfoData.ID), item.m_epSuitBuffID);
                return;
        }
        this.InitNormalItem(mInfoData);
        this.InitDesc(base.GetItemDesc(mInfoData));
    }

    /// <summary>
    /// Null data closes the window. Both title labels show the coloured name, and the lock hint
    /// appears only while the skill is locked.
    /// </summary>
    private void InitMagicWeapon(CToolTipsItem item)
    {
        if (item.m_ob == null)
        {
            this.InitWindow(false, 0);
        }
        else
        {
            Transform trans = base.GetTrans("MWSkillTips");
            this.m_mwTipsTtem = item.m_ob as CMagicWeaponSkillItem;
            Transform mainTitleTrans = base.GetTrans(trans, "mainTitle");
            Transform secNameTrans = base.GetTrans(trans, "secName");
            Transform lockTipsTrans = base.GetTrans(trans, "lockTips");
            Transform curDescTrans = base.GetTrans(trans, "curDesc");
            Transform iconTrans = base.GetTrans(trans, "frame/ico");
            base.SetQulity(base.GetTrans(trans, "frame/quality"), this.m_mwTipsTtem.m_quality);
            base.SetLabel(mainTitleTrans, WindowRoot.GetqulityColor(this.m_mwTipsTtem.m_quality) + this.m_mwTipsTtem.m_name);
            base.SetLabel(secNameTrans, WindowRoot.GetqulityColor(this.m_mwTipsTtem.m_quality) + this.m_mwTipsTtem.m_name);
            base.SetSprite(iconTrans, this.m_mwTipsTtem.m_icon);
            if (this.m_mwTipsTtem.m_isUnlock)
            {
                base.SetActive(lockTipsTrans, false);
            }
            else
            {
                base.SetActive(lockTipsTrans, true);
                base.SetLabel(lockTipsTrans, TextData.GetText(193310L));
            }
            base.SetLabel(curDescTrans, "[f6b202]" + this.m_mwTipsTtem.m_curDesc);
            // The scroll view is built once and kept in m_scroll. Its row callback reads
            // m_mwTipsTtem when a row renders rather than capturing the item. A reused list
            // therefore shows the newly assigned item once GetScrollView runs with that item's row
            // count.
            if (this.m_scroll == null)
            {
                Transform scrollRoot = base.GetTrans(trans, "scroll_root");
                UnityEngine.Object itemAsset = ResourceMgr.InitAsset(RessType.RT_UIItem, "mw_skill_item", RessStorgeType.RST_Never);
                Transform transPanel = scrollRoot;
                GameObject itemPrefab = (GameObject) itemAsset;
                Vector2 cell = new Vector2(0f, 15f);
                int columnCount = 1;
                this.m_scroll = new TortaDorScollView(transPanel, itemPrefab, cell, ScrollViewDirection.SVD_Vertical, columnCount, delegate (Transform itemTrans, int keyIndex, int index) {
                    zenrelin.ResMagicWeaponSuit suit = this.m_mwTipsTtem.m_desces[index];
                    string descText = WindowRoot.GetqulityColor(suit.skillquality) + suit.skillname;
                    // A row is drawn in the locked style, grey with its describe text, when the
                    // current level is below the row's skill level or the whole skill is locked.
                    // For example, curLv 3 with skilllevel 5 gives the grey row. Unlocked rows get
                    // the highlight colour without describe, and describeRemark ends every row.
                    if ((this.m_mwTipsTtem.m_curLv < suit.skilllevel) || !this.m_mwTipsTtem.m_isUnlock)
                    {
                        descText = descText + "\n[a1a1a1]";
                        descText = descText + suit.describe + "\n";
                    }
                    else
                    {
                        descText = descText + "\n[f6b202]";
                    }
                    descText = descText + suit.describeRemark;
                    this.SetLabel(this.GetTrans(itemTrans, "Desc"), descText);
                }, null, true, 0);
                this.m_scroll.m_hasShowd = false;
            }
            this.m_scroll.GetScrollView(this.m_mwTipsTtem.m_desces.Count, true, 0);
        }
    }

    /// <summary>
    /// Shows the generic item block: a type line and the owned count. The item whose name equals
    /// text 400103 shows the player's current physical power instead of a pack count; the
    /// comparison is against the localised name string. PackSys must return an entry for every
    /// other id.
    /// </summary>
    private void InitNormalItem(zenrelin.ResItem item)
    {
        base.SetActive(base.GetTrans("itemRoot"), true);
        Transform typeTrans = base.GetTrans(base.GetTrans("itemRoot"), "labelType");
        base.SetLabel(typeTrans, TortaDorTools.AssembleStr(new object[] { TextData.GetText(103051L), WindowRoot.GetItemTypeText((ITEM_TYPE) item.type) }));
        if (item.name == TextData.GetText(400103L))
        {
            base.SetItemOwnLable(base.GetTrans(base.GetTrans("itemRoot"), "num"), PhysicalPower.instance.getPhysical());
        }
        else
        {
            base.SetItemOwnLable(base.GetTrans(base.GetTrans("itemRoot"), "num"), PackSys.CreateInstance().GetItem(item.ID).m_own);
        }
    }

    /// <summary>
    /// Shows a wing sign equipped on someone else's wing. The score comes from the equipped sign in
    /// the tip's hole map at m_pos and m_index, so both keys must exist. The description is the
    /// others-sign text followed by the item's own describe text in white.
    /// </summary>
    private void InitOthersSign(CToolTipsItem item)
    {
        CWingSignInfoItem mInfoData = item.m_wingSignItemInfo;
        Dictionary<int, Dictionary<int, CWingSignSysData.CWingSignHole>> holeMap = mInfoData.m_holeMap;
        int pos = mInfoData.m_pos;
        int index = mInfoData.m_index;
        zenrelin.ResItem signItem = item.m_ob as zenrelin.ResItem;
        Transform trans = base.GetTrans("wingSignRoot");
        base.SetActive(trans, true);
        Transform scoreTrans = base.GetTrans(trans, "zdl");
        int score = holeMap[pos][index].m_equipedSign.m_signInfo.score;
        base.SetLabel(scoreTrans, score.ToString());
        Transform typeTrans = base.GetTrans(trans, "labelType");
        base.SetLabel(typeTrans, TortaDorTools.AssembleStr(new object[] { TextData.GetText(103051L), TextData.GetText(191039L) }));
        base.SetLabel(base.GetTrans(trans, "labelQuality"), TextData.GetText(185054L, new string[] { WindowRoot.GetqulityColorText(signItem.quality) }));
        string desc = CWingSignSys.GetOthersWingSignDesc(mInfoData);
        desc = desc + "[ffffff]" + signItem.describe;
        this.InitDesc(desc);
    }

    /// <summary>
    /// Pets reuse the card section: the name without a colour tag, the score, the star string and
    /// the pet description.
    /// </summary>
    private void InitPet(CToolTipsItem toolTipsItem)
    {
        CPetInfoItem mInfoData = (CPetInfoItem) toolTipsItem.m_ob;
        base.SetLabel(base.GetTrans("txt_name"), mInfoData.name);
        base.SetActive(base.GetTrans("cardRoot"), true);
        base.SetLabel(base.GetTrans(base.GetTrans("cardRoot"), "zdl"), mInfoData.score);
        base.SetLabel(base.GetTrans(base.GetTrans("cardRoot"), "label"), TextData.GetText(600010L));
        base.SetLabel(base.GetTrans("cardStar"), base.GetCardStar(mInfoData.star_num));
        this.InitDesc(base.GetPetDesc(mInfoData));
    }

    /// <summary>
    /// The score adds the table score, the extra score and the upgrade row's score, e.g. 100 + 20 +
    /// 30 = 150. Without upgrade info, or with no row for its level, only 120 is shown. The
    /// ResPetEquip row must exist. RefineItem is reused to show the extension text when the row has
    /// ext entries, while the refine badge parts stay hidden.
    /// </summary>
    private void InitPetEquip(CToolTipsItem item)
    {
        zenrelin.ResItem mInfoData = item.m_ob as zenrelin.ResItem;
        zenrelin.ResPetEquip resPetEquip = ResourceSys.Instance.GetEntry<ResPetEquipList>(mInfoData.ID) as zenrelin.ResPetEquip;
        int mInfoValue = mInfoData.score + mInfoData.extrascore;
        if (item.m_petEquipUpgrade != null)
        {
            zenrelin.ResPetEquipUpgrade upgrade = ResourceSys.Instance.GetEntry<ResPetEquipUpgradeList>(item.m_petEquipUpgrade.level) as zenrelin.ResPetEquipUpgrade;
            if (upgrade != null)
            {
                mInfoValue += upgrade.score;
            }
        }
        this.InitWeaponRoot(mInfoValue, WindowRoot.GetItemTypeText((ITEM_TYPE) mInfoData.type));
        base.SetActive(base.GetTrans("DescItem"), true);
        base.SetActive(base.GetTrans("FuWenTaoZhuangItem"), false);
        string desc = this.GetPetEquipDesc(mInfoData, item.m_petEquipUpgrade);
        base.SetLabel(base.GetTrans("DescItem"), desc);
        Transform descTrans = base.GetTrans("DescItem");
        Transform extTrans = base.GetTrans("RefineItem");
        Transform refineBgTrans = base.GetTrans("bg_refine");
        Transform refineLevelTrans = base.GetTrans("refine_le_value");
        base.SetActive(refineBgTrans, false);
        base.SetActive(refineLevelTrans, false);
        if (resPetEquip.ext.Count > 0)
        {
            base.SetActive(extTrans, true);
            base.SetLabel(extTrans, this.GetPetEquipExt(mInfoData, item.m_petID));
        }
        else
        {
            base.SetActive(extTrans, false);
        }
        base.SetActive(base.GetTrans("AwakeItem"), false);
        base.SetActive(base.GetTrans("AwakeBuffItem"), false);
        base.SetActive(base.GetTrans("infoRoot"), false);
        base.SetActive(base.GetTrans("infoRoot"), true);
    }

    /// <summary>
    /// On the Arabic locale, describ is looked up through TextData and written back onto the row
    /// object before it is displayed.
    /// </summary>
    private void InitPetSkill(CToolTipsItem item)
    {
        zenrelin.ResPetSkill mInfoData = (zenrelin.ResPetSkill) item.m_ob;
        if (LocalSys.Instance.IsArab)
        {
            mInfoData.describ = TextData.GetText(mInfoData.describ, new string[0]);
        }
        base.SetActive(base.GetTrans("petSkillRoot"), true);
        if (LocalSys.Instance.IsArab)
        {
            this.InitDesc(TextData.GetText(mInfoData.describ, new string[0]));
        }
        else
        {
            this.InitDesc(mInfoData.describ);
        }
        base.SetLabel(base.GetTrans(base.GetTrans("petSkillRoot"), "tips"), TextData.GetText(172013L));
    }

    /// <summary>
    /// Sizes and places the popup, three frames after the build. content is moved under
    /// m_currentTrans at the origin while AutoSetBgScale fits the root background around it, then
    /// put back under root. Items with a price get a bottom margin of 60 instead of 20 to make room
    /// for the price bar. Items with no price, items of type 9 and the one listed id hide the price
    /// bar.
    /// </summary>
    private void InitPos(CToolTipsItem toolTipsItem)
    {
        base.GetTrans("content").parent = base.m_currentTrans;
        base.GetTrans("content").localPosition = Vector3.zero;
        bool hasWashGrade = false;
        if (toolTipsItem.m_itemTips == TipsEnum.TE_Equip)
        {
            EquipData equipData = (EquipData) toolTipsItem.m_ob;
            if (!NullUtil.IsNull(equipData) && (equipData.m_wash_Grade > 0))
            {
                hasWashGrade = true;
            }
        }
        if (toolTipsItem.m_itemTips == TipsEnum.TE_Item)
        {
            zenrelin.ResItem mInfoData = (zenrelin.ResItem) toolTipsItem.m_ob;
            if ((mInfoData.price <= 0) || ((mInfoData.type == 9) || (mInfoData.ID == 0x186a0L)))
            {
                base.SetActive(base.GetTrans("bottom"), false);
                WindowRoot.AutoSetBgScale(base.GetTrans("root"), base.GetTrans("content"), new Vector4(10f, 20f, 10f, 20f), false);
            }
            else
            {
                WindowRoot.AutoSetBgScale(base.GetTrans("root"), base.GetTrans("content"), new Vector4(10f, 20f, 10f, 60f), false);
                base.SetActive(base.GetTrans("bottom"), true);
                base.SetLabel(base.GetTrans("bottom"), TextData.GetText(0x38L) + mInfoData.price);
            }
        }
        else
        {
            base.SetActive(base.GetTrans("bottom"), false);
            // Only this non-item path passes the wash-grade flag to AutoSetBgScale.
            WindowRoot.AutoSetBgScale(base.GetTrans("root"), base.GetTrans("content"), new Vector4(10f, 20f, 10f, 20f), hasWashGrade);
        }
        base.GetTrans("content").parent = base.GetTrans("root");
        Transform rootTrans = base.GetTrans("root");
        // root is first centred on the source widget in world space, then adjusted in local space.
        rootTrans.position = toolTipsItem.m_showTrans.position;
        Vector3 localPosition = rootTrans.localPosition;
        // When the source sits in a scroll view, the draggable camera's local offset is subtracted
        // so the position matches what is on screen. Along the scroll axis, the view's centre is
        // added back.
        if (toolTipsItem.m_scrollView != null)
        {
            Transform draggableCamera = toolTipsItem.m_scrollView.getDraggableCamera().transform;
            if (toolTipsItem.m_scrollView.m_direction == ScrollViewDirection.SVD_Vertical)
            {
                localPosition = new Vector3(localPosition.x - draggableCamera.localPosition.x, localPosition.y - (draggableCamera.localPosition.y - toolTipsItem.m_scrollView.m_center.y), 0f);
            }
            else
            {
                localPosition = new Vector3(localPosition.x - (draggableCamera.localPosition.x - toolTipsItem.m_scrollView.m_center.x), localPosition.y - draggableCamera.localPosition.y, 0f);
            }
        }
        else if (toolTipsItem.m_limitScrollview != null)
        {
            Transform limitDraggableCamera = toolTipsItem.m_limitScrollview.getDraggableCamera().transform;
            if (toolTipsItem.m_limitScrollview.Direction == LimitScrollViewDirection.SVD_Vertical)
            {
                localPosition = new Vector3(localPosition.x - limitDraggableCamera.localPosition.x, localPosition.y - (limitDraggableCamera.localPosition.y - toolTipsItem.m_limitScrollview.m_center.y), 0f);
            }
            else
            {
                localPosition = new Vector3(localPosition.x - (limitDraggableCamera.localPosition.x - toolTipsItem.m_limitScrollview.m_center.x), localPosition.y - limitDraggableCamera.localPosition.y, 0f);
            }
        }
        // root1 is resized to match root. The popup moves sideways toward the screen centre by
        // half its own width plus half the source widget's width (100 if the source has no
        // UIWidget). Example: width 400, source 100 and x = 120 give xOffset 250, so x becomes
        // -130.
        int popupWidth = rootTrans.GetComponent<UISprite>().width;
        base.GetTrans("root1").GetComponent<UISprite>().width = popupWidth;
        int targetWidth = 100;
        if (toolTipsItem.m_showTrans.GetComponent<UIWidget>() != null)
        {
            targetWidth = toolTipsItem.m_showTrans.GetComponent<UIWidget>().width;
        }
        int xOffset = (popupWidth / 2) + (targetWidth / 2);
        if (localPosition.x >= 0f)
        {
            localPosition.x -= xOffset;
        }
        else
        {
            localPosition.x += xOffset;
        }
        // If the secondary panel will sit on the right, its width plus the gap must fit before the
        // right screen edge. Example: half screen 640, x 200, popup 400, panel 300 gives 640 -
        // (200 + 200 + 300 + 10) = -70, so x becomes 130.
        if (this.m_isShowSecWindow && (localPosition.x >= 0f))
        {
            float rightOverflow = (TortaDorWindowMgr.Instance.GetScreenWidth() / 2) - ((localPosition.x + (0.5f * popupWidth)) + base.GetTrans("root_sec").GetComponent<UISprite>().width + M_INTERVAL_DISTANCE);
            if (rightOverflow < 0f)
            {
                localPosition.x += rightOverflow;
            }
        }
        int popupHeight = rootTrans.GetComponent<UISprite>().height;
        Transform root1Trans = base.GetTrans("root1");
        UISprite root1Sprite = root1Trans.GetComponent<UISprite>();
        root1Sprite.height = popupHeight;
        int targetHeight = 100;
        if (toolTipsItem.m_showTrans.GetComponent<UIWidget>() != null)
        {
            targetHeight = toolTipsItem.m_showTrans.GetComponent<UIWidget>().height;
        }
        // Vertically, the popup is raised above the source by half of both heights, then pulled
        // down if its top would come closer than 10 units to the screen top. Example: screen
        // height 720, popup 300, source 100 and y 50 give y 250; the limit is 360 - 10 - 150 =
        // 200, the overshoot -50, and the final y 200. The Min with 0 means this step never moves
        // the popup up.
        localPosition.y += (popupHeight / 2) + (targetHeight / 2);
        int topLimit = ((TortaDorWindowMgr.Instance.GetScreenHeight() / 2) - 10) - (popupHeight / 2);
        topLimit = topLimit - ((int) localPosition.y);
        topLimit = Mathf.Min(0, topLimit);
        localPosition.y += topLimit;
        rootTrans.localPosition = localPosition;
        // The refine badge is placed so its top-left corner meets root1's top-left corner, using
        // half of the badge's size.
        if (this.m_bNeedShowRefineFlag)
        {
            UISprite refineBgSprite = base.GetTrans("bg_refine").GetComponent<UISprite>();
            float halfBadgeWidth = refineBgSprite.width * 0.5f;
            float halfBadgeHeight = refineBgSprite.height * 0.5f;
            float x = (root1Trans.localPosition.x - (root1Sprite.width * 0.5f)) + halfBadgeWidth;
            float y = (root1Trans.localPosition.y + (popupHeight * 0.5f)) - halfBadgeHeight;
            base.GetTrans("refineFlag").localPosition = new Vector3(x, y, 0f);
        }
    }

    /// <summary>
    /// Ride skills use the pet-skill section with their own tip text. On the Arabic locale, describ
    /// is first replaced through TextData.
    /// </summary>
    private void InitRideSkill(CToolTipsItem item)
    {
        zenrelin.ResPetSkill mInfoData = (zenrelin.ResPetSkill) item.m_ob;
        base.SetActive(base.GetTrans("petSkillRoot"), true);
        if (LocalSys.Instance.IsArab)
        {
            mInfoData.describ = TextData.GetText(mInfoData.describ, new string[0]);
        }
        this.InitDesc(mInfoData.describ);
        base.SetLabel(base.GetTrans(base.GetTrans("petSkillRoot"), "tips"), TextData.GetText(192360L));
    }

    /// <summary>
    /// Builds the side panel only for wing and equipment tips; every other type hides it. The
    /// section flags are cleared here. m_isShowSecWindow is already false from InitWindowDetail,
    /// and the builders only ever set it to true.
    /// </summary>
    private void InitSecWindow()
    {
        this.m_isShowBuffText = false;
        this.m_isShowFuWenText = false;
        this.m_isShowWashItem = false;
        Transform secRootTrans = base.GetTrans("root_sec");
        CToolTipsItem item = CItemTipMgr.Instance.getToolTipsItem();
        switch (item.m_itemTips)
        {
            case TipsEnum.TE_Wing:
                this.InitWingTypeSecWindow(item, secRootTrans);
                return;

            case TipsEnum.TE_Equip:
                this.InitWeponTypeSecWindow(item, secRootTrans);
                return;
        }
        base.SetActive(secRootTrans, false);
    }

    /// <summary>
    /// Has up to three sections, and each one that applies turns the panel on. The suit buff text
    /// appears when the suit id and its buff row exist. The wash block appears when the wash grade
    /// is above 0. The rune list appears when the tip carries runes with text and the current tip
    /// is equipment. With none of them, the panel stays hidden as InitWindowDetail left it.
    /// </summary>
    private void InitWeponTypeSecWindow(CToolTipsItem item, Transform secRootTrans)
    {
        string suitText = "";
        if ((item.m_epSuitBuffID != null) && (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipSuitBuffList>(item.m_epSuitBuffID) != null))
        {
            zenrelin.ResEquipSuitBuff suitBuff = (zenrelin.ResEquipSuitBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipSuitBuffList>(item.m_epSuitBuffID);
            if (suitBuff != null)
            {
                zenrelin.ResBuff buff = (zenrelin.ResBuff)ResourceSys.Instance.GetEntry<ResBuffList>(suitBuff.addbuff);
                if (buff != null)
                {
                    suitText = suitText + "\n";
                    suitText = suitText + TextData.GetText(400068L);
                    suitText = suitText + "\n[f6b202]" + buff.remark + "(" + suitBuff.describe + ")";
                    suitText = suitText + "\n[05d300]" + suitBuff.describeRemark;
                    suitText = suitText + "\n";
                }
            }
        }
        if (suitText.Length > 0)
        {
            this.m_isShowBuffText = true;
            base.SetActive(secRootTrans, true);
            this.m_isShowSecWindow = true;
            base.SetActive(base.GetTrans(secRootTrans, "txt_EquipTaoZhuangItem"), true);
            base.SetLabel(base.GetTrans(secRootTrans, "txt_EquipTaoZhuangItem"), suitText);
        }
        else
        {
            base.SetActive(base.GetTrans(secRootTrans, "txt_EquipTaoZhuangItem"), false);
        }
        EquipData equipData = (EquipData) item.m_ob;
        Transform washTrans = base.GetTrans("WashItem");
        bool isWashed = equipData.m_wash_Grade > 0;
        base.SetActive(washTrans, isWashed);
        if (isWashed)
        {
            this.m_isShowWashItem = true;
            base.SetActive(secRootTrans, true);
            this.m_isShowSecWindow = true;
            Transform gradeTrans = base.GetTrans(washTrans, "equip_grade");
            // The wash grade icon is set both in the side panel and on the header's equip_grade,
            // which InitCommonRoot hid earlier.
            EquipWashSys.Instance.SetWashGradeIcon(this, gradeTrans, equipData.m_wash_Grade, true);
            Transform commonRoot = base.GetTrans("commonRoot");
            base.SetActive(base.GetTrans(commonRoot, "equip_grade"), true);
            EquipWashSys.Instance.SetWashGradeIcon(this, base.GetTrans(commonRoot, "equip_grade"), equipData.m_wash_Grade, true);
            Transform washAttrTrans = base.GetTrans("txt_WashAttrItem");
            base.SetLabel(washAttrTrans, EquipWashSys.Instance.GetEquipWashAttrText(equipData, true));
        }
        if (((item.m_fuwenItemInfo != null) && (item.m_fuwenItemInfo.m_fuwenList.Count > 0)) && (item.m_fuwenItemInfo.m_showStr.Length > 0))
        {
            if (this.m_item.m_itemTips == TipsEnum.TE_Equip)
            {
                this.m_isShowFuWenText = true;
                if (!this.m_isShowSecWindow)
                {
                    this.m_isShowSecWindow = true;
                    base.SetActive(secRootTrans, true);
                }
                base.SetActive(base.GetTrans(secRootTrans, "FuWenTaoZhuangRoot"), true);
                base.SetActive(base.GetTrans(secRootTrans, "txt_FuwenTaoZhuang"), true);
                base.SetActive(base.GetTrans(secRootTrans, "fuwen_title"), true);
                base.SetLabel(base.GetTrans(secRootTrans, "fuwen_title"), "[ffe1ad][" + TextData.GetText(185025L) + "]");
                // There are four rune slots, numbered from 1. The first count slots are shown and
                // filled and the rest hidden; e.g. two runes show rune1 and rune2 and hide rune3
                // and rune4.
                int count = item.m_fuwenItemInfo.m_fuwenList.Count;
                for (int i = 0; i < count; i++)
                {
                    CFuWenSys.CFuWenData fuwenData = item.m_fuwenItemInfo.m_fuwenList[i];
                    Transform runeTrans = base.GetTrans(secRootTrans, "rune" + (i + 1));
                    base.SetActive(runeTrans, true);
                    if (fuwenData.m_itemInfo != null)
                    {
                        base.SetSprite(base.GetTrans(runeTrans, "icon"), fuwenData.m_itemInfo.icon);
                        base.SetItemQulity(base.GetTrans(runeTrans, "frame2"), fuwenData.m_itemInfo);
                    }
                }
                for (int j = count; j < 4; j++)
                {
                    Transform hiddenRune = base.GetTrans(secRootTrans, "rune" + (j + 1));
                    base.SetActive(hiddenRune, false);
                }
                base.SetLabel(base.GetTrans(secRootTrans, "txt_FuwenTaoZhuang"), item.m_fuwenItemInfo.m_showStr);
            }
        }
        else
        {
            // Without runes, all four slots and the rune texts are hidden.
            for (int k = 1; k <= 4; k++)
            {
                Transform emptyRune = base.GetTrans(secRootTrans, "rune" + k);
                base.SetActive(emptyRune, false);
            }
            base.SetActive(base.GetTrans(secRootTrans, "txt_FuwenTaoZhuang"), false);
            base.SetActive(base.GetTrans(secRootTrans, "fuwen_title"), false);
        }
    }

    /// <summary>
    /// Stacks the visible side-panel sections downward, then sizes and places the panel. Sections
    /// start 20 units from the top, or below the suit label (its height + 10) when that label is
    /// shown. The wash block goes next and pushes the offset down by its two label heights, and the
    /// rune block takes the offset that remains. Example: suit label 90, wash labels 30 and 60 put
    /// the wash block at -100 and the runes at -190.
    /// </summary>
    private void InitSecWindowPos()
    {
        Transform trans = base.GetTrans("root_sec");
        Transform rootTrans = base.GetTrans("root");
        Transform suitTextTrans = base.GetTrans(trans, "txt_EquipTaoZhuangItem");
        Transform fuwenRootTrans = base.GetTrans(trans, "FuWenTaoZhuangRoot");
        Transform washTrans = base.GetTrans(trans, "WashItem");
        UISprite secBgSprite = trans.GetComponent<UISprite>();
        int sectionTop = 20;
        if (this.m_isShowBuffText)
        {
            sectionTop = suitTextTrans.GetComponent<UILabel>().height + 10;
        }
        if (this.m_isShowWashItem)
        {
            washTrans.localPosition = new Vector3(washTrans.localPosition.x, (float) -sectionTop, 0f);
            sectionTop += base.GetTrans(washTrans, "label_wash").GetComponent<UILabel>().height;
            sectionTop += base.GetTrans(washTrans, "txt_WashAttrItem").GetComponent<UILabel>().height;
        }
        if (this.m_isShowFuWenText)
        {
            fuwenRootTrans.localPosition = new Vector3(fuwenRootTrans.localPosition.x, (float) -sectionTop, 0f);
        }
        // The height comes from GettBgScale over content_sec with no padding; GettBgScale adds 20
        // itself. The panel sits to the right of root, offset by half of each width plus 10, with
        // y at root's y plus half of root's height.
        secBgSprite.height = (int) this.GettBgScale(trans, base.GetTrans("content_sec"), new Vector4(0f, 0f, 0f, 0f)).y;
        Vector2 localSize = rootTrans.GetComponent<UISprite>().localSize;
        float xOffset = (localSize.x / 2f) + (secBgSprite.width / 2);
        float halfRootHeight = localSize.y / 2f;
        trans.localPosition = new Vector3(rootTrans.localPosition.x + (xOffset + 10f), halfRootHeight + rootTrans.localPosition.y, 0f);
    }

    private void InitShiPing(CToolTipsItem item)
    {
        Weapon mInfoData = (Weapon) item.m_ob;
        this.InitWeaponRoot(mInfoData.score, TextData.GetText(400105L));
        this.InitDesc(base.GetWeaponDesc(mInfoData));
    }

    /// <summary>
    /// Shows the score block used by most types: the score, the label text, and a type line built
    /// from a prefix text and the given type between colour tags. It hides cardStar1, so InitWing
    /// must turn it back on after calling this.
    /// </summary>
    private void InitWeaponRoot(int score, string type)
    {
        base.SetActive(base.GetTrans("equipRoot"), true);
        base.SetLabel(base.GetTrans(base.GetTrans("equipRoot"), "zdl"), score);
        Transform trans = base.GetTrans(base.GetTrans("equipRoot"), "label");
        string[] args = new string[] { "" };
        base.SetLabel(trans, TextData.GetText(0x90aL, args));
        base.SetActive(base.GetTrans("cardStar1"), false);
        Transform typeTrans = base.GetTrans(base.GetTrans("equipRoot"), "labelType");
        base.SetLabel(typeTrans, TortaDorTools.AssembleStr(new object[] { "[f6b202]", TextData.GetText(103051L), type, "[f6b202]" }));
    }

    /// <summary>
    /// The wing score adds the wing-sign score from detail info when that is present. For quality
    /// 0, the star count is level % 10, with 0 counted as 10, and the order is level / 10 rounded
    /// up. Level 23 gives 3 stars and order 3; level 20 gives 10 stars and order 2. Other qualities
    /// show no stars and order quality + 1.
    /// </summary>
    private void InitWing(CToolTipsItem item)
    {
        AttrData wingSignAttrTopPosFromDetailInfo;
        zenrelin.ResWingItem mInfoData = (zenrelin.ResWingItem) item.m_ob;
        int mInfoValue = mInfoData.score;
        if (item.m_wingInfo != null)
        {
            wingSignAttrTopPosFromDetailInfo = CWingSignSys.GetWingSignAttrTopPosFromDetailInfo(item.m_wingInfo);
            mInfoValue += wingSignAttrTopPosFromDetailInfo.m_score;
        }
        this.InitWeaponRoot(mInfoValue, TextData.GetText(400104L));
        base.SetActive(base.GetTrans("cardStar1"), true);
        int starCount = 0;
        if (mInfoData.ID.quality == 0)
        {
            starCount = mInfoData.ID.level % 10;
        }
        if ((starCount == 0) && (mInfoData.ID.quality == 0))
        {
            starCount = 10;
        }
        // The star label is the token fs repeated once per star, built through
        // CommonStringBuilder.
        CommonStringBuilder.Append("", true);
        for (int i = 0; i < starCount; i++)
        {
            CommonStringBuilder.Append("fs", false);
        }
        base.SetLabel(base.GetTrans("cardStar1"), CommonStringBuilder.GetString());
        base.SetLabel(base.GetTrans("txt_name"), WindowRoot.GetqulityColor(item.m_quility) + item.m_name);
        this.InitDesc(base.GetWingItemDesc(mInfoData));
        base.SetActive(base.GetTrans("wingRoot"), true);
        int wingOrder = mInfoData.ID.quality + 1;
        if (mInfoData.ID.quality == 0)
        {
            wingOrder = Mathf.CeilToInt((float) (((float) mInfoData.ID.level) / 10f));
        }
        base.SetLabel(base.GetTrans("txt_order"), wingOrder);
    }

    /// <summary>
    /// Shows destiny items for the wing's current advance: entries whose pos equals adv, in up to
    /// four slots, plus the attribute text from detail info. The suit-text and wash sections are
    /// hidden. The panel is hidden when no entries match or when the tip is not a wing.
    /// </summary>
    private void InitWingTypeSecWindow(CToolTipsItem item, Transform secRootTrans)
    {
        base.SetActive(base.GetTrans(secRootTrans, "txt_EquipTaoZhuangItem"), false);
        base.SetActive(base.GetTrans(secRootTrans, "WashItem"), false);
        if ((item.m_wingInfo != null) && (this.m_item.m_itemTips == TipsEnum.TE_Wing))
        {
            // Example: adv 2 with destiny entries at pos 1, 2 and 2 gives two ids, filling rune1
            // and rune2 and hiding rune3 and rune4.
            List<int> destinyIds = new List<int>();
            for (int i = 0; i < item.m_wingInfo.DestinyInfo.Count; i++)
            {
                if (item.m_wingInfo.DestinyInfo[i].pos == item.m_wingInfo.adv)
                {
                    destinyIds.Add(item.m_wingInfo.DestinyInfo[i].destiny_id);
                }
            }
            if (destinyIds.Count > 0)
            {
                this.m_isShowFuWenText = true;
                if (!this.m_isShowSecWindow)
                {
                    this.m_isShowSecWindow = true;
                    base.SetActive(secRootTrans, true);
                }
                base.SetActive(base.GetTrans(secRootTrans, "FuWenTaoZhuangRoot"), true);
                base.SetActive(base.GetTrans(secRootTrans, "txt_FuwenTaoZhuang"), true);
                base.SetActive(base.GetTrans(secRootTrans, "fuwen_title"), true);
                base.SetLabel(base.GetTrans(secRootTrans, "fuwen_title"), "[ffe1ad][" + TextData.GetText(191015L) + "]");
                int count = destinyIds.Count;
                for (int j = 0; j < count; j++)
                {
                    zenrelin.ResItem entry = (zenrelin.ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(destinyIds[j]);
                    if (entry != null)
                    {
                        Transform trans = base.GetTrans(secRootTrans, "rune" + (j + 1));
                        base.SetActive(trans, true);
                        if (entry != null)
                        {
                            base.SetSprite(base.GetTrans(trans, "icon"), entry.icon);
                            base.SetItemQulity(base.GetTrans(trans, "frame2"), entry);
                        }
                    }
                }
                for (int k = count; k < 4; k++)
                {
                    base.SetActive(base.GetTrans(secRootTrans, "rune" + (k + 1)), false);
                }
                string wingSignAttrStrFromDetailInfo = CWingSignSys.GetAttrStrFromDetailInfo(this.m_item.m_wingInfo);
                base.SetLabel(base.GetTrans(secRootTrans, "txt_FuwenTaoZhuang"), wingSignAttrStrFromDetailInfo + "\n");
            }
            else
            {
                base.SetActive(secRootTrans, false);
            }
        }
        else
        {
            base.SetActive(secRootTrans, false);
        }
    }

    /// <summary>
    /// Takes the current tip from CItemTipMgr and closes the window if there is none. Badges and
    /// the side panel are cleared first. Magic-weapon skills switch to their own panel and skip the
    /// header, the side panel and positioning. Other tips run the header, then the side panel, then
    /// the type section. This order matters because later steps re-enable widgets the earlier ones
    /// hide, and InitEquipData reads m_isShowSecWindow.
    /// </summary>
    private void InitWindowDetail()
    {
        this.m_item = CItemTipMgr.Instance.getToolTipsItem();
        if (this.m_item == null)
        {
            this.InitWindow(false, 0);
        }
        else
        {
            base.SetActive(base.GetTrans("refineFlag"), false);
            base.SetActive(base.GetTrans("root_sec"), false);
            base.SetActive(base.GetTrans("shizhuangFlag"), false);
            this.m_isShowSecWindow = false;
            if (this.m_item.m_itemTips == TipsEnum.TE_MWSkill)
            {
                base.SetActive(base.GetTrans("baseroot"), false);
                base.SetActive(base.GetTrans("MWSkillTips"), true);
                this.ChoseRoot(this.m_item);
            }
            else
            {
                base.SetActive(base.GetTrans("baseroot"), true);
                base.SetActive(base.GetTrans("MWSkillTips"), false);
                this.InitCommonRoot(this.m_item);
                this.InitSecWindow();
                this.ChoseRoot(this.m_item);
                // The price bar is shown here; InitPos hides it again for tips without a price.
                base.SetActive(base.GetTrans("bottom"), true);
                TimerSys instance = TimerSys.Instance;
                // Layout waits three frames, then positions the popup and, only if a side panel
                // was built, places that panel.
                instance.AddFrameEvtByLeftFrame(() => {
                    this.InitPos(this.m_item);
                    if (this.m_isShowSecWindow)
                    {
                        this.InitSecWindowPos();
                    }
                }, 3);
            }
        }
    }

    /// <summary>
    /// Hides every child of totalRoot so sections from a previous tip do not carry over; each Init
    /// method re-enables only its own.
    /// </summary>
    private void ResetRoot()
    {
        for (int i = 0; i < base.GetTrans("totalRoot").childCount; i++)
        {
            base.SetActive(base.GetTrans("totalRoot").GetChild(i), false);
        }
    }

    /// <summary>
    /// Returns the size of the rectangle that encloses every UIWidget under widgetRoot, or zero
    /// when bgTrans has no UIWidget. point holds left (x), top (y), right (z) and bottom (w). It
    /// starts from widgetRoot's own widget bounds if there are any, then widens by each child's
    /// bounds relative to widgetRoot. board pads each side outward. The result is width = right -
    /// left and height = top - bottom + 20, both truncated to int; e.g. left -100, right 150, top
    /// 40, bottom -200 gives (250, 260).
    /// </summary>
    public Vector2 GettBgScale(Transform bgTrans, Transform widgetRoot, Vector4 board)
    {
        UIWidget bgWidget = bgTrans.GetComponent<UIWidget>();
        if (bgWidget == null)
        {
            return Vector2.zero;
        }
        Vector4 point = new Vector4(float.MaxValue, float.MinValue, float.MinValue, float.MaxValue);
        UIWidget[] componentsInChildren = widgetRoot.GetComponentsInChildren<UIWidget>();
        UIWidget refUIWidget = widgetRoot.GetComponent<UIWidget>();
        if (refUIWidget != null)
        {
            point = WindowRoot.GetWidgetBounds(refUIWidget, null);
        }
        for (int i = 0; (componentsInChildren != null) && (i < componentsInChildren.Length); i++)
        {
            UIWidget ancestor = componentsInChildren[i];
            Vector4 widgetBounds = WindowRoot.GetWidgetBounds(ancestor, widgetRoot);
            point.x = (widgetBounds.x >= point.x) ? point.x : widgetBounds.x;
            point.y = (widgetBounds.y <= point.y) ? point.y : widgetBounds.y;
            point.z = (widgetBounds.z <= point.z) ? point.z : widgetBounds.z;
            point.w = (widgetBounds.w >= point.w) ? point.w : widgetBounds.w;
        }
        point.x -= board.x;
        point.y += board.y;
        point.z += board.z;
        point.w -= board.w;
        int boundsWidth = (int) (point.z - point.x);
        int boundsHeight = (int) (point.y - point.w);
        return new Vector2((float) boundsWidth, (float) (boundsHeight + 20));
    }

    /// <summary>
    /// Builds rune info for a single rune outside equipment. It holds the rune's base score at its
    /// own position, a text block with a header plus base attributes, and suit text computed
    /// against a freshly initialised hole map. The list contains just this rune. Null input or
    /// missing base data gives an empty info with score 0.
    /// </summary>
    private CFuWenInfoItem GetToolTipsItemForFuWenSingle(CFuWenSys.CFuWenData item)
    {
        List<CFuWenSys.CFuWenData> fuwenList = new List<CFuWenSys.CFuWenData>();
        if ((item != null) && (item.m_baseData != null))
        {
            int score = item.CalculateBaseScoreByPos(item.m_pos, null);
            string showStr = "[ffe1ad]\n[" + TextData.GetText(1187L) + "]\n";
            string baseAttrText = CFuWenSys.GetBaseAttrText(item, item.m_pos, null, item.m_baseData.m_level, false);
            showStr = showStr + baseAttrText;
            Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>> holeMap = new Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>>();
            CFuWenSys.InitHoleMap(holeMap);
            string taozhuangStr = CFuWenSys.GetTaoZhuangAttrText(item, item.m_pos, holeMap, item.m_baseData.m_level, false, false);
            fuwenList.Add(item);
            return new CFuWenInfoItem(fuwenList, showStr, taozhuangStr, score);
        }
        return new CFuWenInfoItem(fuwenList, "", "", 0);
    }
}
