/*
 * Shows the details of one equipment item and lets the player walk down its crafting tree: craft
 * it, equip it on a card, or jump to a stage that drops a missing material. The static Init*
 * methods fill the static item, card, count and mode fields before the window opens. InitWindow
 * then builds the detail panel, and the equip button either equips, closes or slides open the
 * crafting panel. Crafting navigation keeps a static path of items (m_pathItemLs) and a 1-based
 * depth (m_pathRoot). Both are static, so they survive a trip to the stage window and are restored
 * through m_needRecovery.
 */
using tortador;
using zenrelin;
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipDescribWindow : WindowRoot
{
    /// <summary>
    /// Stage IDs for the visible "N_path" slots, in slot order. InitPathRoot drops IDs without a
    /// map entry, so index N always matches slot "N_path".
    /// </summary>
    private List<int> m_copyIDLs = new List<int>();
    /// <summary>
    /// Card that receives the equipment; used only by the card (non-ride) wear request.
    /// </summary>
    private static CCardSys.CCard m_card = null;
    private TweenPosition m_tweenPos;
    private TweenAlpha m_tweenAlpha;
    private TweenPosition m_rightPos;
    /// <summary>
    /// Set by a stage-path click so the crafting panel is rebuilt at the same path depth when the
    /// window reopens. It is static so it outlives the window instance.
    /// </summary>
    private static bool m_needRecovery = false;
    /// <summary>
    /// Set after the crafting panel has slid in. InitWindowDetail rewinds the slide tweens only
    /// when this and m_needPlayForward are both true.
    /// </summary>
    private bool m_needResetTween;
    /// <summary>
    /// True while the crafting panel is closed. InitCombainRoot plays the slide-in tweens only
    /// while this is true, then clears it so they play once.
    /// </summary>
    private bool m_needPlayForward = true;
    private static EEquipDetailSysType m_sysType;
    private int m_state;
    private static ResItem m_item = null;
    /// <summary>
    /// Quantity the caller needs. It multiplies the per-craft material count saved for the stage
    /// window, and it is shown instead of the bag count when m_state is 0x3e7.
    /// </summary>
    private static int m_ifNeedCount = 1;
    /// <summary>
    /// Button mode of the window. It is static and is also rewritten by InitCombainLabel and
    /// CombainSuc, so a promotion such as Nowear to Canweared persists until the next Init* call.
    /// </summary>
    private static EquipType m_windowType = EquipType.Weared;
    /// <summary>
    /// 1-based depth of the item currently shown in the crafting panel. After every navigation step
    /// in this class it equals m_pathItemLs.Count, so m_pathRoot - 1 indexes the last path item.
    /// </summary>
    private static int m_pathRoot = 1;
    /// <summary>
    /// Drill-down path: element 0 is the root equipment and each later element is a material of the
    /// one before it.
    /// </summary>
    private static List<ResItem> m_pathItemLs = new List<ResItem>();
    /// <summary>
    /// 1 while the crafting panel shows stage paths for a material without a recipe, 2 while it
    /// shows a recipe. OnFucus reads it.
    /// </summary>
    private int leftState;

    /// <summary>
    /// Returning to the main city discards any pending recovery before the window is built, so a
    /// stale stage-path return does not reopen the crafting panel. Closing removes the "1" guide
    /// parameter.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        if (TortaDorWindowMgr.Instance.m_returnToMainCity)
        {
            m_needRecovery = false;
            this.m_needPlayForward = true;
        }
        this.InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        this.m_state = state;
        if (open)
        {
            this.InitWindowDetail();
        }
        else
        {
            NewPlayerGuideSys.Instance.RemoveSpecialParam("1");
        }
    }

    public override void ClearTempData()
    {
        base.ClearTempData();
    }

    /// <summary>
    /// Must be called before opening, because the window reads only these statics. It always
    /// selects card mode, and card may stay null unless the mode is Canweared, in which case
    /// InitWindowDetail loads it from the temp pool.
    /// </summary>
    public static void InitWindowByEquip(EquipType type, ResItem item, CCardSys.CCard card = null, int count = 1)
    {
        m_windowType = type;
        m_item = item;
        m_card = card;
        m_ifNeedCount = count;
        m_sysType = EEquipDetailSysType.Type_Card;
    }

    /// <summary>
    /// Same as InitWindowByEquip, but the item is looked up by ID from the item table and no card
    /// is set.
    /// </summary>
    public static void InitWindowItemForLua(EquipType type, int itemID, int count)
    {
        m_windowType = type;
        m_item = (ResItem) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(itemID);
        m_card = null;
        m_ifNeedCount = count;
        m_sysType = EEquipDetailSysType.Type_Card;
    }

    /// <summary>
    /// Ride mode: wearing goes through the Lua RideSys and crafting opens a separate window instead
    /// of the local crafting panel. The needed count is fixed at 1.
    /// </summary>
    public static void InitWindowForRideSys(EquipType type, int itemID)
    {
        m_windowType = type;
        m_item = (ResItem) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(itemID);
        m_card = null;
        m_ifNeedCount = 1;
        m_sysType = EEquipDetailSysType.Type_Ride;
    }

    /// <summary>
    /// Looks up the tween components once, and registers two event handlers that stay bound to this
    /// instance.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        this.m_tweenPos = base.GetTrans("equipDetailRoot").GetComponent<TweenPosition>();
        this.m_tweenAlpha = base.GetTrans("combainRoot").GetComponent<TweenAlpha>();
        this.m_rightPos = base.GetTrans("combainRoot").GetComponent<TweenPosition>();
        // Raised after a successful compose. Refreshes the button label, rebuilds the crafting
        // panel at the current depth (recovery mode keeps the path) and redraws the owned count.
        // It runs only while the window is open.
        EventSys.Instance.AddHander(EEventType.UpdateEquipDetailWindow, new EventSysCallBack(delegate (EEventType eventID, object p1, object p2) {
            if (this.m_open)
            {
                this.InitCombainLabel();
                this.InitCombainRoot(true);
                this.SetItemOwnZeroRedLabel(base.GetTrans("equiplabel_num"), PackSys.CreateInstance().GetItemByID(m_item.ID).num);
            }
        }));
        EventSys.Instance.AddHander(EEventType.UI_Msg_BackToEquipDescribute, new EventSysCallBack(delegate (EEventType eventID, object p1, object p2) {
            // Runs the back step only when the window's scene object is found and active, so the
            // event is ignored while the window is hidden.
            if (GameObject.Find("EquipDescrib_ui_window") && GameObject.Find("EquipDescrib_ui_window").activeSelf)
            {
                this.HandleBackBtn();
            }
        }));
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Widget names are normalized by substring before matching. "path" is tested before
        // "equipItem", and "equipItem" before "item", because a renamed material slot such as
        // "123_equipItem" also contains "item". Example: "1_path" becomes "path", "123_equipItem"
        // becomes "equipItem", and "item2" becomes "item". Other names must match exactly.
        if (base.CheckBtnCanClick(gb, false))
        {
            base.HandleWidgetClick(gb);
            string widgetName = gb.name;
            if (widgetName.Contains("path"))
            {
                widgetName = "path";
            }
            else if (widgetName.Contains("equipItem"))
            {
                widgetName = "equipItem";
            }
            else if (widgetName.Contains("item"))
            {
                widgetName = "item";
            }
            string widgetKey = widgetName;
            if (widgetKey == "Btn")
            {
                this.HandleClickEquipBtn();
            }
            else if (widgetKey == "bgBtn")
            {
                this.InitWindow(false, 0);
                m_needRecovery = false;
                this.m_needPlayForward = true;
            }
            else if (widgetKey == "path")
            {
                m_needRecovery = true;
                // The slot number is the text before the first underscore: "2_path" gives 2, which
                // indexes m_copyIDLs because the visible slots are packed.
                int pathSlot = int.Parse(gb.name.Split(new char[] { '_' })[0]);
                if (!CFuBenSys.Instance.checkLevelCanFightByLevelId(this.m_copyIDLs[pathSlot]))
                {
                    return;
                }
                // Saves the material currently shown plus the amount needed for the stage window.
                // The amount is the per-craft count of that material in its compose entry times
                // m_ifNeedCount. Example: an entry costing 10 of this item with m_ifNeedCount 2
                // saves 20. When the material appears in several cost entries, the last match
                // wins. With no compose entry, no amount is saved.
                int wantItemId = m_pathItemLs[m_pathRoot - 1].ID;
                GameRoot.GetGameSystem<CFuBenSys>().saveWantItemID(wantItemId);
                PackSys.CreateInstance().GetItem(wantItemId);
                Compose material = CombainWindow.GetComposeByDebrisID(m_pathItemLs[m_pathRoot - 1].ID);
                if (material != null)
                {
                    int needPerCraft = 0;
                    for (int costIndex = 0; costIndex < material.cost.Count; costIndex++)
                    {
                        if (material.cost[costIndex].id == wantItemId)
                        {
                            needPerCraft = material.cost[costIndex].num;
                        }
                    }
                    GameRoot.GetGameSystem<CFuBenSys>().saveWantItemNum(needPerCraft * m_ifNeedCount);
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, this.m_copyIDLs[pathSlot], "");
            }
            else if (widgetKey == "equipItem")
            {
                this.HandleEquipItem(gb.transform);
            }
            else if (widgetKey == "item")
            {
                this.HandleClickFristRowItem(gb.transform);
            }
            else if (widgetKey == "backBtn")
            {
                this.HandleBackBtn();
            }
            else if (widgetKey == "combainBtn")
            {
                this.HandleCombainBtn();
            }
        }
    }

    /// <summary>
    /// Runs on every open and on focus. The card is re-read from the temp pool only in Canweared
    /// mode, where the wear request needs it.
    /// </summary>
    private void InitWindowDetail()
    {
        base.SetActive(base.GetTrans("nothing_label"), false);
        if (m_windowType == EquipType.Canweared)
        {
            m_card = (CCardSys.CCard) UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
        }
        this.InitEquipWindow();
        // Rewinds the slide tweens to their start so that the next InitCombainRoot can play them
        // forward again.
        if (this.m_needResetTween && this.m_needPlayForward)
        {
            this.m_rightPos.ResetToBeginning();
            this.m_tweenPos.ResetToBeginning();
        }
        // This is set only by a stage-path click and cleared once used, so InitCombainRoot(true)
        // runs only when the window comes back from the stage window.
        if (m_needRecovery)
        {
            m_needRecovery = false;
            this.InitCombainRoot(true);
        }
        // JustShow relabels the main button and hides the level and note children under EquipName.
        // HandleClickEquipBtn then simply closes the window.
        if (m_windowType == EquipType.JustShow)
        {
            base.SetLabel(base.GetTrans("Btn"), TextData.GetText(51));
            base.SetActive(base.GetTrans(base.GetTrans("EquipName"), "lv"), false);
            base.SetActive(base.GetTrans(base.GetTrans("EquipName"), "note"), false);
        }
    }

    /// <summary>
    /// Fills the left detail panel. In every mode except Jinjie it shows a level line and, unless
    /// m_state is 0x3e7, a note. In card mode the note is fixed text. In ride mode the note depends
    /// on whether the item is owned or can be crafted recursively from the bag.
    /// </summary>
    private void InitEquipWindow()
    {
        if (m_windowType != EquipType.Jinjie)
        {
            base.SetLabel(base.GetTrans("EquipName"), m_item.name);
            base.SetActive(base.GetTrans("lv"), true);
            if (this.m_state == 0x3e7)
            {
                base.SetActive(base.GetTrans("note"), false);
                base.SetActive(base.GetTrans("lv"), false);
            }
            else
            {
                base.SetActive(base.GetTrans("note"), true);
                if (m_sysType == EEquipDetailSysType.Type_Card)
                {
                    base.SetLabel(base.GetTrans("note"), TextData.GetText(EnumText.ET_CardEquipDesc));
                }
                else
                {
                    Item item = PackSys.CreateInstance().GetItem(m_item.ID);
                    if ((item.m_own <= 0) && !PackSys.CreateInstance().CheckCanCombain_Recurs(m_item.ID))
                    {
                        base.SetLabel(base.GetTrans("note"), TextData.GetText(192330));
                    }
                    else
                    {
                        base.SetLabel(base.GetTrans("note"), TextData.GetText(192290));
                    }
                }
            }
            // The level text id depends on whether the account level has reached the item's equip
            // level. Both variants receive the equip level as their argument.
            int equiplevel = m_item.equiplevel;
            int level = GameRoot.GetGameSystem<CAccMgr>().Level;
            if (level >= equiplevel)
            {
                base.SetLabel(base.GetTrans("lv"), TextData.GetText(0x403, new string[] { m_item.equiplevel.ToString() }));
            }
            else
            {
                base.SetLabel(base.GetTrans("lv"), TextData.GetText(0x404, new string[] { m_item.equiplevel.ToString() }));
            }
        }
        else
        {
            base.SetActive(base.GetTrans("lv"), false);
            base.SetActive(base.GetTrans("note"), false);
            base.SetLabel(base.GetTrans("EquipName"), m_item.name);
        }
        base.LoadIcon(base.GetTrans("EquipOne"), m_item.icon);
        base.SetItemQulity(base.GetTrans("squre_quality"), m_item);
        base.CheckGemIsCanShow(base.GetTrans("IconIcon"), m_item, true, base.GetTrans("EquipOne"));
        base.SetLabel(base.GetTrans("propertyLabel"), base.GetItemPPLabel(m_item, 1, this.m_state));
        base.GetTrans("equiplabel_num").GetComponent<UIWidget>().color = new Color(1f, 1f, 1f, 1f);
        // With state 0x3e7 the count label shows the caller's needed count. Otherwise it shows the
        // bag count for the item.
        if (this.m_state == 0x3e7)
        {
            this.SetItemOwnZeroRedLabel(base.GetTrans("equiplabel_num"), m_ifNeedCount);
        }
        else
        {
            this.SetItemOwnZeroRedLabel(base.GetTrans("equiplabel_num"), PackSys.CreateInstance().GetItemByID(m_item.ID).num);
        }
        base.SetActive(base.GetTrans("Combain"), true);
        string describeText = m_item.describe;
        // Items of type 5 have "#STR0#" in their description, which is replaced with the owned
        // count.
        if (m_item.type == 5)
        {
            describeText = m_item.describe.Replace("#STR0#", PackSys.CreateInstance().GetItemByID(m_item.ID).num.ToString());
        }
        base.SetLabel(base.GetTrans("DescribeLabel"), describeText);
        this.InitCombainLabel();
    }

    /// <summary>
    /// Builds the owned-count label from text 0xc53. The number gets the ff0000 colour tag when it
    /// is zero and 05d300 otherwise, then switches back to f2b202 so the rest of the text keeps the
    /// base colour.
    /// </summary>
    private void SetItemOwnZeroRedLabel(Transform trans, int ownNum)
    {
        if (ownNum == 0)
        {
            this.SetLabel(trans, "[f2b202]" + TextData.GetText(0xc53, new string[] { "[ff0000]" + ownNum.ToString() + "[f2b202]" }));
        }
        else
        {
            this.SetLabel(trans, "[f2b202]" + TextData.GetText(0xc53, new string[] { "[05d300]" + ownNum.ToString() + "[f2b202]" }));
        }
    }

    /// <summary>
    /// Sets the main button label from m_windowType. It first promotes Nowear once the item is
    /// owned: to Nolevel when the account level is below the item's equip level, otherwise to
    /// Canweared. Because m_windowType is static, the promotion persists. JustShow has no case
    /// here, so its label comes from InitWindowDetail.
    /// </summary>
    private void InitCombainLabel()
    {
        if ((PackSys.CreateInstance().GetItem(m_item.ID).m_own > 0) && (m_windowType == EquipType.Nowear))
        {
            if (m_item.equiplevel > CAccMgr.Instance.Level)
            {
                m_windowType = EquipType.Nolevel;
            }
            else
            {
                m_windowType = EquipType.Canweared;
            }
        }
        switch (m_windowType)
        {
            case EquipType.Weared:
                base.SetLabel(base.GetTrans("Label"), TextData.GetText(EnumText.ET_OK));
                break;

            case EquipType.Nolevel:
                base.SetLabel(base.GetTrans("Label"), TextData.GetText(EnumText.ET_OK));
                break;

            case EquipType.Nowear:
            {
                // Without a compose entry the button offers a get-path label. In ride mode the
                // label depends on whether the bag holds enough to craft recursively. Otherwise it
                // offers the crafting formula.
                Compose recipe = (Compose) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(m_item.ID);
                if (recipe == null)
                {
                    base.SetLabel(base.GetTrans("Label"), TextData.GetText(EnumText.ET_CardEquipGetPath));
                }
                else if (m_sysType == EEquipDetailSysType.Type_Ride)
                {
                    if (PackSys.CreateInstance().CheckCanCombain_Recurs(m_item.ID))
                    {
                        base.SetLabel(base.GetTrans("Label"), TextData.GetText(192328));
                    }
                    else
                    {
                        base.SetLabel(base.GetTrans("Label"), TextData.GetText(192329));
                    }
                }
                else
                {
                    base.SetLabel(base.GetTrans("Label"), TextData.GetText(EnumText.ET_CardCombainformula));
                }
                break;
            }
            case EquipType.Canweared:
                base.SetLabel(base.GetTrans("Label"), TextData.GetText(EnumText.ET_CardEquip));
                break;

            case EquipType.CanCombain:
                base.SetLabel(base.GetTrans("Label"), TextData.GetText(EnumText.ET_CardCombainformula));
                break;

            case EquipType.Jinjie:
                base.SetLabel(base.GetTrans("Label"), TextData.GetText(EnumText.ET_CardGetPath));
                break;
        }
    }

    /// <summary>
    /// Weared, Nolevel and JustShow just close the window. Canweared sends the wear request. The
    /// three craftable modes open the crafting panel with a fresh path.
    /// </summary>
    private void HandleClickEquipBtn()
    {
        switch (m_windowType)
        {
            case EquipType.Weared:
            case EquipType.Nolevel:
                this.InitWindow(false, 0);
                m_needRecovery = false;
                break;

            case EquipType.Canweared:
                this.EquipWeapon();
                break;

            case EquipType.Nowear:
            case EquipType.Jinjie:
            case EquipType.CanCombain:
                this.InitCombainRoot(false);
                break;

            case EquipType.JustShow:
                this.InitWindow(false, 0);
                break;
        }
    }

    /// <summary>
    /// Ride mode forwards the wear request to the Lua RideSys. Card mode needs a slot index in the
    /// temp pool. Without one the window closes and nothing is sent.
    /// </summary>
    private void EquipWeapon()
    {
        if (m_sysType == EEquipDetailSysType.Type_Ride)
        {
            GameRoot.Instance.GetLuaSystem("RideSys").CallLuaFunc("CSharpCall", new object[] { "RequestWearEquip", m_item.ID });
        }
        else
        {
            CSPackageBody wearBody = new CSPackageBody();
            wearBody.cardWear = new CSCardWearReq();
            wearBody.cardWear.id = m_card.m_id;
            wearBody.cardWear.eid = m_item.ID;
            object data = UITempDataPool.GetData(EnumUITempData.ETD_CardEquipIndex);
            if (data != null)
            {
                wearBody.cardWear.index = (int) data;
            }
            else
            {
                this.InitWindow(false, 0);
                m_needRecovery = false;
                this.m_needPlayForward = true;
                return;
            }
            CS_CMD wearCmd = CS_CMD.MSG_WEAR;
            CSPackageBody body = wearBody;
            // On success the window closes first. It then stores the card returned by
            // CCardSys.Equip as the selected card and raises the card-info and combat-value events
            // with the slot index. The guide trigger fires with "2" for each wear, and again with
            // "1" once the card holds six or more pieces.
            NetMsgCallBack onWorn = delegate (SCPackage msg) {
                this.InitWindow(false, 0);
                m_needRecovery = false;
                this.m_needPlayForward = true;
                base.PlayUISound(EnumUISounds.ES_Wear);
                UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, CCardSys.Instance.Equip(m_card, m_item, wearBody.cardWear.index));
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_CardInfoUpdate, 1, wearBody.cardWear.index);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null, null);
                DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fujiang_Ex);
                if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.EquipCardEquipment))
                {
                    NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EquipCardEquipment, new string[] { "2", m_item.ID.ToString() });
                    if (m_card.m_equiped.Count >= 6)
                    {
                        NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EquipCardEquipment, new string[] { "1", m_item.ID.ToString() });
                    }
                }
            };
            // Failures go to CCardSys.HandleNetErr through OnWearNetErr.
            WindowRoot.SendNetRequest(wearCmd, body, onWorn, new NetMsgFailCallBack(EquipDescribWindow.OnWearNetErr), true, false, true);
        }
    }

    /// <summary>
    /// With recovery false, the path restarts at the root item. With recovery true, the static path
    /// is kept, which is how the panel comes back after the stage window. Ride mode instead opens
    /// the snatch window with the item ID and does nothing on recovery.
    /// </summary>
    private void InitCombainRoot(bool recovery)
    {
        if (m_sysType == EEquipDetailSysType.Type_Ride)
        {
            if (!recovery)
            {
                UITempDataPool.InsetData(EnumUITempData.ETD_SnatchRideEquipID, m_item.ID);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_gem_ui_window, RessType.RT_Window, true, 2, "", null);
            }
        }
        else
        {
            if (!recovery)
            {
                m_pathRoot = 1;
                m_pathItemLs.Clear();
                m_pathItemLs.Add(m_item);
            }
            this.InitCombainDetail();
            // Clearing both callback lists first keeps the guide callback from being added again
            // each time the panel opens.
            this.m_tweenAlpha.onFinished.Clear();
            this.m_tweenPos.onFinished.Clear();
            this.m_tweenPos.onFinished.Add(new EventDelegate(new EventDelegate.Callback(EquipDescribWindow.OnTweenPosFinished)));
            if (this.m_needPlayForward)
            {
                base.GetTrans("combainRoot").GetComponent<UIWidget>().alpha = 1f;
                this.m_tweenPos.PlayForward();
                this.m_rightPos.PlayForward();
                this.m_needResetTween = true;
                this.m_needPlayForward = false;
            }
        }
    }

    /// <summary>
    /// The breadcrumb row has four slots "item1" to "item4". Slot j+1 shows path element j, and
    /// only the last element is marked as selected.
    /// </summary>
    private void InitFirstRow()
    {
        for (int i = 1; i <= 4; i++)
        {
            base.SetActive(base.GetTrans(base.GetTrans("firstrow"), "item" + i), false);
        }
        for (int j = 0; j < m_pathItemLs.Count; j++)
        {
            Transform slotTrans = base.GetTrans(base.GetTrans("firstrow"), "item" + (j + 1));
            base.SetActive(slotTrans, true);
            ResItem pathItem = m_pathItemLs[j];
            base.LoadIcon(base.GetTrans(slotTrans, "ico"), pathItem.icon);
            base.SetItemQulity(base.GetTrans(slotTrans, "quality"), pathItem);
            if (j == (m_pathItemLs.Count - 1))
            {
                base.SetActive(base.GetTrans(slotTrans, "select"), true);
            }
            else
            {
                base.SetActive(base.GetTrans(slotTrans, "select"), false);
            }
        }
    }

    /// <summary>
    /// On refocus (for example, back from a stage), the panel is redrawn. If it was showing stage
    /// paths for a material and the root item's whole cost is now covered, the path collapses back
    /// to the root and its recipe is drawn.
    /// </summary>
    protected override void OnFucus()
    {
        this.InitWindowDetail();
        if ((this.leftState == 1) && (m_pathItemLs.Count > 1))
        {
            ResItem material = m_pathItemLs[1];
            if (material != null)
            {
                if (this.CheckCanCombain(m_item.ID) == -1)
                {
                    m_pathRoot = 1;
                    m_pathItemLs.Clear();
                    m_pathItemLs.Add(m_item);
                    this.InitCombainItem();
                }
            }
        }
    }

    /// <summary>
    /// Shows the current path item either as a recipe (leftState 2) or, when it has no compose
    /// entry, as a list of stages (leftState 1). The guard skips drawing when the depth points past
    /// the path.
    /// </summary>
    private void InitCombainDetail()
    {
        this.InitFirstRow();
        base.SetActive(base.GetTrans("nothing_label"), false);
        if (m_pathItemLs.Count > (m_pathRoot - 1))
        {
            ResItem stepItem = m_pathItemLs[m_pathRoot - 1];
            Compose recipe = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(stepItem.ID) as Compose;
            if (recipe == null)
            {
                base.SetActive(base.GetTrans("combainTap"), false);
                base.SetActive(base.GetTrans("pathRoot"), true);
                this.InitPathRoot();
                this.leftState = 1;
                // For the stage window, the wanted material is the current item and the wanted
                // count is its amount in the parent's recipe. Example: parent costs [A×3, B×5,
                // gold] and the current item is B, so matchIndex becomes 1 and 5 is saved. If no
                // cost entry matches, index 0 is used. The root item saves no count here.
                GameRoot.GetGameSystem<CFuBenSys>().saveWantItemID(stepItem.ID);
                if (m_pathRoot > 1)
                {
                    int costIndex;
                    Compose parentRecipe = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(m_pathItemLs[m_pathRoot - 2].ID) as Compose;
                    int matchIndex = 0;
                    for (costIndex = 0; costIndex < parentRecipe.cost.Count; costIndex++)
                    {
                        if (parentRecipe.cost[costIndex].id == stepItem.ID)
                        {
                            matchIndex = costIndex;
                        }
                    }
                    GameRoot.GetGameSystem<CFuBenSys>().saveWantItemNum(parentRecipe.cost[matchIndex].num);
                }
            }
            else
            {
                base.SetActive(base.GetTrans("combainTap"), true);
                base.SetActive(base.GetTrans("pathRoot"), false);
                this.InitCombainItem();
                this.leftState = 2;
            }
        }
    }

    /// <summary>
    /// Fills the three stage slots from the stage list for the current path item.
    /// </summary>
    private void InitPathRoot()
    {
        ResItem stepItem = m_pathItemLs[m_pathRoot - 1];
        base.SetLabel(base.GetTrans("title"), stepItem.name);
        // There are only three stage slots. shownCount advances only for stages that have a map entry,
        // so the visible slots stay packed from slot 0.
        for (int i = 0; i < 3; i++)
        {
            base.SetActive(base.GetTrans(i + "_path"), false);
        }
        int shownCount = 0;
        // A copy is taken because entries without a map record are removed while iterating. The
        // j-- keeps the loop on the element that moved into the freed index.
        this.m_copyIDLs = new List<int>(PackSys.CreateInstance().GetCopyLsByItem(stepItem));
        for (int j = 0; j < this.m_copyIDLs.Count; j++)
        {
            map entry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMapList>(this.m_copyIDLs[j]) as map;
            if (entry != null)
            {
                Transform pathTrans = base.GetTrans(shownCount + "_path");
                // A fourth valid stage has no slot, so the loop stops there and later IDs stay in
                // m_copyIDLs without a slot.
                if (pathTrans == null)
                {
                    return;
                }
                base.SetActive(pathTrans, true);
                base.SetSprite(base.GetTrans(pathTrans, "frame1"), entry.icon);
                chapter chapter = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResChapterList>(entry.chapter) as chapter;
                // Stages the player can fight are coloured and clickable, with the difficulty in a
                // second colour. Others are grayed, not clickable, and written in a single grey
                // colour.
                if (CFuBenSys.Instance.checkLevelCanFightByLevelId(this.m_copyIDLs[j]))
                {
                    base.SetGray(pathTrans, false, false);
                    base.SetClickable(pathTrans, true);
                    base.SetLabel(base.GetTrans(pathTrans, "label"), TortaDorTools.AssembleStr(new object[] { "[370f03]" + TortaDorTools.AssembleStr(new object[] { chapter.chapterName, " ", entry.name }), "[711500] " + this.GetChapterHard(entry.difficult) }));
                }
                else
                {
                    base.SetGray(pathTrans, true, false);
                    base.SetClickable(pathTrans, false);
                    base.SetLabel(base.GetTrans(pathTrans, "label"), "[a1a1a1]" + TortaDorTools.AssembleStr(new object[] { chapter.chapterName, " ", entry.name, this.GetChapterHard(entry.difficult) }));
                }
                shownCount++;
            }
            else
            {
                this.m_copyIDLs.RemoveAt(j);
                j--;
            }
        }
        // With no usable stage at all, the item's information text is shown in place of the list.
        if (this.m_copyIDLs.Count == 0)
        {
            base.SetActive(base.GetTrans("nothing_label"), true);
            base.SetLabel(base.GetTrans("nothing_label"), stepItem.information);
        }
    }

    /// <summary>
    /// Draws the recipe for the current path item. The last cost entry is treated as the coin price
    /// and the entries before it are material slots.
    /// </summary>
    private void InitCombainItem()
    {
        ResItem stepItem = m_pathItemLs[m_pathRoot - 1];
        base.SetLabel(base.GetTrans("title"), stepItem.name);
        base.LoadIcon(base.GetTrans("output_equip_ico"), stepItem.icon);
        base.SetItemQulity(base.GetTrans("output_equip_frame"), stepItem);
        Compose recipe = (Compose) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(stepItem.ID);
        int ingredientCount = 0;
        List<int> slotList = new List<int>();
        // Counts materials with a positive amount. Only 1, 2 or 3 are laid out: one material uses
        // the middle slot 1, two use slots 0 and 2, and three use all of them. slotList maps the
        // n-th counted material to its slot.
        for (int i = 0; i < (recipe.cost.Count - 1); i++)
        {
            if (recipe.cost[i].num > 0)
            {
                ingredientCount++;
            }
        }
        switch (ingredientCount)
        {
            case 1:
                base.SetActive(base.GetTrans("input_0"), false);
                base.SetActive(base.GetTrans("input_1"), true);
                slotList.Add(1);
                base.SetActive(base.GetTrans("input_2"), false);
                break;

            case 2:
                base.SetActive(base.GetTrans("input_0"), true);
                slotList.Add(0);
                base.SetActive(base.GetTrans("input_1"), false);
                base.SetActive(base.GetTrans("input_2"), true);
                slotList.Add(2);
                break;

            case 3:
                base.SetActive(base.GetTrans("input_0"), true);
                slotList.Add(0);
                base.SetActive(base.GetTrans("input_1"), true);
                slotList.Add(1);
                base.SetActive(base.GetTrans("input_2"), true);
                slotList.Add(2);
                break;
        }
        int slotIndex = 0;
        for (int index = 0; index < (recipe.cost.Count - 1); index++)
        {
            base.SetActive(base.GetTrans("tips_" + index), false);
            if (recipe.cost[index].num > 0)
            {
                ResItem costResItem = (ResItem) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(recipe.cost[index].id);
                tortador.BagItem bagItem = PackSys.CreateInstance().GetItemByID(recipe.cost[index].id);
                Item packItem = PackSys.CreateInstance().GetItem(recipe.cost[index].id);
                // The slot's parent is renamed "<itemID>_equipItem". HandleWidgetClick normalizes
                // that name and HandleEquipItem parses the ID back out of it.
                Transform slotTrans = base.GetTrans("input_equip_" + slotList[slotIndex]).parent;
                slotTrans.name = packItem.m_resItem.ID + "_equipItem";
                base.LoadIcon(base.GetTrans(slotTrans, "input_equip_" + slotList[slotIndex]), packItem.m_resItem.icon);
                base.SetItemQulity(base.GetTrans(slotTrans, "equipSql"), packItem.m_resItem);
                // The count turns green once the owned amount (m_own) reaches the requirement and
                // red otherwise. The number shown is the bag count against the required amount.
                if (packItem.m_own >= recipe.cost[index].num)
                {
                    base.SetLabel(base.GetTrans("input_equip_cost_" + slotList[slotIndex]), string.Concat(new object[] { "[05d300]", bagItem.num, "/[f6b202]", recipe.cost[index].num }));
                }
                else
                {
                    base.SetLabel(base.GetTrans("input_equip_cost_" + slotList[slotIndex]), string.Concat(new object[] { "[ff0e0e]", bagItem.num, "/[f6b202]", recipe.cost[index].num }));
                }
                slotIndex++;
            }
        }
        // The price is the last cost entry, compared with the bag's coin count under the
        // configured coin ID.
        base.SetPrice(base.GetTrans("cost_gold"), recipe.cost[recipe.cost.Count - 1].num, PackSys.CreateInstance().GetItemByID((int) ConstantsData.GetValue(EnumConstants.EC_CoinID)).num);
    }

    /// <summary>
    /// Fades the crafting content out, and after one tween duration rebuilds it for the new path
    /// position and fades it back in. The timer is registered before the reverse play, and both use
    /// the same duration.
    /// </summary>
    private void PlayTweenAlpha()
    {
        TimerSys.Instance.AddTimerEventByLeftTime(delegate {
            this.InitCombainDetail();
            this.m_tweenAlpha.ResetToBeginning();
            this.m_tweenAlpha.PlayForward();
        }, this.m_tweenAlpha.duration);
        this.m_tweenAlpha.PlayReverse();
    }

    /// <summary>
    /// Drills one level down: the clicked material is pushed onto the path and the depth grows with
    /// it, keeping m_pathRoot equal to the path length.
    /// </summary>
    private void HandleEquipItem(Transform trans)
    {
        int itemId = int.Parse(trans.name.Split(new char[] { '_' })[0]);
        ResItem materialItem = PackSys.CreateInstance().GetItem(itemId).m_resItem;
        m_pathRoot++;
        m_pathItemLs.Add(materialItem);
        this.PlayTweenAlpha();
    }

    /// <summary>
    /// Names "item1" to "item4" split on 'm' give the slot number. Example: with three path items,
    /// clicking "item2" keeps items 0 and 1 and sets the depth to 2. Clicking the last slot
    /// ("item3" here) or an empty one does nothing.
    /// </summary>
    private void HandleClickFristRowItem(Transform trans)
    {
        int slotNumber = int.Parse(trans.name.Split(new char[] { 'm' })[1]);
        if (slotNumber >= m_pathItemLs.Count)
        {
            return;
        }
        m_pathRoot = slotNumber;
        List<ResItem> keptPath = new List<ResItem>();
        for (int i = 0; i < m_pathRoot; i++)
        {
            keptPath.Add(m_pathItemLs[i]);
        }
        m_pathItemLs = keptPath;
        this.PlayTweenAlpha();
    }

    /// <summary>
    /// Pops one level. At the root it clears the path, slides the panel back out, re-arms the
    /// forward slide, closes the window in Jinjie mode, and redraws the detail panel. Deeper, it
    /// truncates the path to the new depth and animates the change.
    /// </summary>
    private void HandleBackBtn()
    {
        ResItem currentItem = m_pathItemLs[m_pathRoot - 1];
        m_pathRoot--;
        if (m_pathRoot <= 0)
        {
            m_pathItemLs.Clear();
            this.m_tweenPos.PlayReverse();
            this.m_rightPos.PlayReverse();
            this.m_needResetTween = false;
            this.m_needPlayForward = true;
            if (m_windowType == EquipType.Jinjie)
            {
                this.InitWindow(false, 0);
            }
            this.InitEquipWindow();
        }
        else
        {
            List<ResItem> keptPath = new List<ResItem>();
            for (int i = 0; i < m_pathRoot; i++)
            {
                keptPath.Add(m_pathItemLs[i]);
            }
            m_pathItemLs = keptPath;
            this.PlayTweenAlpha();
        }
    }

    /// <summary>
    /// Returns -2 when the item has no compose entry, -1 when every cost entry (coins included) is
    /// covered by the bag, and otherwise the ID of the first cost entry that is short.
    /// </summary>
    private int CheckCanCombain(int itemID)
    {
        int shortItemId = -1;
        Compose recipe = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(itemID) as Compose;
        if (recipe == null)
        {
            return -2;
        }
        for (int i = 0; i < recipe.cost.Count; i++)
        {
            if (recipe.cost[i].num > PackSys.CreateInstance().GetItemByID(recipe.cost[i].id).num)
            {
                shortItemId = recipe.cost[i].id;
                break;
            }
        }
        return shortItemId;
    }

    /// <summary>
    /// Shortages are checked before any request. Missing coins go to the coin handler. Any other
    /// missing item shows text 0xc61 with that item's name in the error window.
    /// </summary>
    private void HandleCombainBtn()
    {
        if (m_windowType == EquipType.JustShow)
        {
            this.InitWindow(false, 0);
        }
        else
        {
            CSPackageBody composeBody;
            ResItem stepItem = m_pathItemLs[m_pathRoot - 1];
            int shortItemId = this.CheckCanCombain(stepItem.ID);
            if (shortItemId == ((int) ConstantsData.GetValue(EnumConstants.EC_CoinID)))
            {
                WindowRoot.HandleCoinNotEngough();
            }
            else if (shortItemId != -1)
            {
                HandleErrTipsWindow.m_contentStr = TextData.GetText(0xc61, new string[] { PackSys.CreateInstance().GetItem(shortItemId).m_resItem.name });
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
            }
            else
            {
                composeBody = new CSPackageBody();
                composeBody.bagComposeReq = new CSBagComposeReq();
                composeBody.bagComposeReq.id = stepItem.ID;
                CS_CMD composeCmd = CS_CMD.MSG_BAG_CMD_COMPOSE_REQ;
                CSPackageBody body = composeBody;
                // On success this plays a sound, shows the drop tip, and updates the window mode
                // and panel through CombainSuc. It then raises UpdateEquipDetailWindow immediately
                // (handled in CreateWindow) along with the card-info update, and calls "Realase"
                // on the Lua PetSys when that system exists.
                NetMsgCallBack onComposed = delegate (SCPackage msg) {
                    this.PlayUISound(EnumUISounds.UI_Synthesis_Equipment);
                    this.SetTipData(stepItem);
                    this.CombainSuc();
                    EventSys.Instance.AddEventNow(EEventType.UpdateEquipDetailWindow, null, null);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_CardInfoUpdate, null, null);
                    LuaSystemRoot luaSystem = GameRoot.Instance.GetLuaSystem("PetSys");
                    if (luaSystem != null)
                    {
                        luaSystem.CallLuaFunc("Realase", new object[0]);
                    }
                };
                WindowRoot.SendNetRequest(composeCmd, body, onComposed, null, true, false, true);
            }
        }
    }

    /// <summary>
    /// Creates a drop-tip instance under "drop_tip_root" naming the crafted item with its quality
    /// colour and a count of 1, plays its child tweens, and hides it when the first tween finishes.
    /// </summary>
    private void SetTipData(ResItem info)
    {
        GameObject tipGO = (GameObject) ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "drop_tip1", RessStorgeType.RST_Never, false, false);
        Transform tipTrans = tipGO.transform;
        tipTrans.parent = base.GetTrans("drop_tip_root");
        tipTrans.localPosition = Vector3.zero;
        tipTrans.localScale = Vector3.one;
        if ((info != null) && (tipTrans != null))
        {
            base.SetActive(tipTrans, true);
            base.SetLabel(base.GetTrans(tipTrans, "name"), TortaDorTools.AssembleStr(new object[] { TextData.GetText(1783), WindowRoot.GetqulityColor(info.quality) + TortaDorTools.AssembleStr(new object[] { info.name, " ", "X", "1" }) + "[-]" }));
            base.GetTrans(tipTrans, "name");
            this.PlayTweensInChildren(tipTrans, true);
        }
        this.SetTweenEndFunc(tipTrans);
    }

    /// <summary>
    /// Only the first tweener found under the tip gets the hide callback. Its previous callbacks
    /// are cleared first.
    /// </summary>
    private void SetTweenEndFunc(Transform trans)
    {
        UITweener[] tweeners = trans.GetComponentsInChildren<UITweener>();
        if ((tweeners != null) && (tweeners.Length > 0))
        {
            tweeners[0].onFinished.Clear();
            List<EventDelegate> list = tweeners[0].onFinished;
            EventDelegate.Callback callback = delegate {
                base.SetActive(trans, false);
            };
            list.Add(new EventDelegate(callback));
        }
    }

    /// <summary>
    /// After a craft, unless in Jinjie mode, an owned root item switches the mode to Canweared, or
    /// to Nolevel when the account level is below the item's equip level. The panel is then redrawn
    /// at the current depth, so the new bag counts show.
    /// </summary>
    private void CombainSuc()
    {
        if (m_pathItemLs != null)
        {
            ResItem rootItem = m_pathItemLs[0];
            int rootItemId = rootItem.ID;
            if (m_windowType != EquipType.Jinjie)
            {
                if ((PackSys.CreateInstance().GetItemByID(rootItemId).num > 0) && (rootItem.equiplevel <= CAccMgr.Instance.Level))
                {
                    m_windowType = EquipType.Canweared;
                }
                else if ((PackSys.CreateInstance().GetItemByID(rootItemId).num > 0) && (rootItem.equiplevel > CAccMgr.Instance.Level))
                {
                    m_windowType = EquipType.Nolevel;
                }
            }
            this.InitCombainDetail();
        }
    }

    /// <summary>
    /// Returns the first of the three stage slots whose collider exists and is enabled, or null.
    /// </summary>
    public Transform GetCanFightTrans()
    {
        for (int i = 0; i < 3; i++)
        {
            Transform trans = base.GetTrans(i + "_path");
            if ((trans.GetComponent<Collider>() != null) && trans.GetComponent<Collider>().enabled)
            {
                return trans;
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the slot for a given stage ID. Because m_copyIDLs is packed in slot order, the list
    /// index is also the slot number.
    /// </summary>
    public Transform GetCanFightTrans(int levelID)
    {
        if (this.m_copyIDLs.Contains(levelID))
        {
            for (int i = 0; i < this.m_copyIDLs.Count; i++)
            {
                if (this.m_copyIDLs[i] == levelID)
                {
                    Transform trans = base.GetTrans(i + "_path");
                    if ((trans.GetComponent<Collider>() != null) && trans.GetComponent<Collider>().enabled)
                    {
                        return trans;
                    }
                }
            }
        }
        return null;
    }

    private static void OnWearNetErr()
    {
        CCardSys.Instance.HandleNetErr();
    }

    /// <summary>
    /// Registered as the slide-in tween's finish callback in InitCombainRoot. It fires the special
    /// guide step "1" when the guide is waiting for it.
    /// </summary>
    private static void OnTweenPosFinished()
    {
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.Special))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.Special, new string[] { "1" });
        }
    }
}
