/*
 * Displays one guild loot entry: the remaining count, the player's queue rank if they have
 * applied, the item's icon and quality from the item table, and a vertical list of applicants in
 * booty.reqRole order. CreateWindow resolves the transforms, loads the row prefab and gets the
 * resource system once. The first InitWindow(true) builds the scroll view, and
 * RefreshBootyApplyWindow then fills everything from a booty record. Apply, allocate and icon taps
 * are not acted on here but passed out through the public delegates. SetAllocTime updates the
 * countdown label on its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Shows one loot item, who applied for it in order, and lets the player apply or, with assign
/// rights, hand it out.
/// </summary>
public class HandleGuildBootyApplyWindow : WindowRoot
{
    /// <summary>
    /// Invoked with no arguments from btnApply; left unset, the tap does nothing.
    /// </summary>
    public Action m_onApplyClicked;
    /// <summary>
    /// Receives the row index, the transform found by name "ico" from the window, and the scroll
    /// view's draggable camera transform.
    /// </summary>
    public Action<int, Transform, Transform> m_onIcoClicked;
    /// <summary>
    /// Receives the applicant's 0-based index into booty.reqRole, not a role id.
    /// </summary>
    public Action<int> m_onAllocClicked;
    private Transform m_restNum;
    private Transform m_rankNum;
    private Transform m_time;
    private Transform m_quality;
    private Transform m_ico;
    private Transform m_applyBtn;
    /// <summary>
    /// Created lazily in InitScrollView, so RefreshBootyApplyWindow needs a prior InitWindow(true)
    /// or the scroll view is still null.
    /// </summary>
    private TortaDorScollView m_bootyApplyScrollView;
    private Transform m_bootyApplyScrollViewRootNode;
    private GameObject m_bootyApplyScrollViewItem;
    /// <summary>
    /// Zero height takes the row height from the item itself.
    /// </summary>
    private Vector2 m_bootyApplyScrollViewScale = new Vector2(614f, 0f);
    /// <summary>
    /// Holds the single row template that the scroll view is built from.
    /// </summary>
    private List<CScrollConstruct> m_bootyApplyScrollViewCSList;
    private string m_bootyApplyScrollViewItemName = "guildBootyRequestItem";
    private ResourceSys m_ressys;

    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            this.InitScrollView();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        this.SetUIElement();
        this.InitResourceSys();
    }

    private void SetUIElement()
    {
        Transform noteTrans = this.GetTrans(this.GetTrans("animation_ui_root"), "note");
        Transform noteLabelTrans = this.GetTrans(noteTrans, "label");
        this.m_restNum = this.GetTrans(this.GetTrans(noteLabelTrans, "label1"), "value");
        this.m_rankNum = this.GetTrans(this.GetTrans(noteLabelTrans, "label3"), "value");
        this.m_time = this.GetTrans(noteLabelTrans, "label2");
        this.m_quality = this.GetTrans(noteTrans, "quality");
        this.m_ico = this.GetTrans(noteTrans, "ico");
        this.m_applyBtn = this.GetTrans("btnApply");
        this.m_bootyApplyScrollViewItem = (ResourceMgr.InitAsset(RessType.RT_UIItem, this.m_bootyApplyScrollViewItemName, RessStorgeType.RST_Never) as GameObject);
        this.m_bootyApplyScrollViewCSList = new List<CScrollConstruct>();
        this.m_bootyApplyScrollViewCSList.Add(new CScrollConstruct(this.m_bootyApplyScrollViewItem, this.m_bootyApplyScrollViewScale, 1, null));
        this.m_bootyApplyScrollViewRootNode = this.GetTrans("scroll_view_root");
    }

    private void InitResourceSys()
    {
        this.m_ressys = GameRoot.GetGameSystem<ResourceSys>();
    }

    private void InitScrollView()
    {
        if (NullUtil.IsNull(this.m_bootyApplyScrollView))
        {
            // Built only on the first open; later opens reuse it, and GetScrollView repopulates
            // its rows on each refresh.
            this.m_bootyApplyScrollView = new TortaDorScollView(this.m_bootyApplyScrollViewRootNode, this.m_bootyApplyScrollViewCSList, ScrollViewDirection.SVD_Vertical, null, true);
        }
    }

    public void RefreshBootyApplyWindow(tortador.ZlpInfo booty)
    {
        // The colour tag recolours the count in NGUI.
        this.SetLabel(this.m_restNum, "[f6b202]" + booty.num);
        // A player who already applied sees their queue rank and a greyed button.
        if (GuildSys.Instance.IsSelfAppliedBooty(booty) > 0)
        {
            this.SetActive(this.m_rankNum, true);
            // The rank is looked up by item id and the player's role id rather than read from
            // booty, then shown in Chinese numerals.
            int bootyRank = GuildSys.Instance.GetBootyRank((int)booty.itemid, (int)CAccMgr.Instance.RID);
            this.SetLabel(this.m_rankNum, "[f6b202]" + TextData.GetText(EnumText.ET_Guild_BootyRank, new string[]
            {
                TortaDorTools.GetChineseNumeric(bootyRank)
            }));
            this.SetGray(this.m_applyBtn, true, true);
            this.SetLabel(this.m_applyBtn, TextData.GetText(EnumText.ET_Guild415));
        }
        else
        {
            this.SetActive(this.m_rankNum, false);
            this.SetGray(this.m_applyBtn, false, true);
            this.SetLabel(this.m_applyBtn, TextData.GetText(EnumText.ET_Guild414));
        }
        // The item id is narrowed to int, the key type used by the item-table lookup.
        int itemid = (int)booty.itemid;
        // Needs a matching entry in the item table; the result is used without a null check.
        zenrelin.ResItem resItem = this.m_ressys.GetEntry<zenrelin.ResItemsList>(itemid) as zenrelin.ResItem;
        this.LoadIcon(this.m_ico, resItem.icon);
        this.SetQulity(this.m_quality, resItem.quality);
        this.RefreshBootyApplyScorllView(booty);
    }

    private void RefreshBootyApplyScorllView(tortador.ZlpInfo booty)
    {
        // The reqRole count sets the row count, so a booty with no applicants gives an empty list.
        int count = booty.reqRole.Count;
        List<CScrollGet> get_infos = new List<CScrollGet>
        {
            new CScrollGet(0, count, delegate(Transform trans, int transIndex)
            {
                // The closure captures this booty, so every row reads from the same record and
                // transIndex indexes its reqRole directly.
                this.RefreshBootyApplyItem(trans, transIndex, booty);
            })
        };
        this.m_bootyApplyScrollView.GetScrollView(get_infos, false);
        this.m_bootyApplyScrollView.ResetCameraPos();
    }

    private void RefreshBootyApplyItem(Transform trans, int transIndex, tortador.ZlpInfo booty)
    {
        // Row names carry the applicant index, which OnItemClicked reads back after the "alloc_"
        // prefix.
        trans.name = "alloc_" + transIndex;
        Transform rankTrans = this.GetTrans(trans, "rankLabel");
        Transform nameTrans = this.GetTrans(trans, "nameLabel");
        Transform levelTrans = this.GetTrans(trans, "levelLabel");
        Transform vipTrans = this.GetTrans(trans, "vip");
        Transform vipBgTrans = this.GetTrans(vipTrans, "bg");
        Transform vipNumTrans = this.GetTrans(vipTrans, "num");
        Transform stripeTrans = this.GetTrans(trans, "bgBlack");
        // Even rows get the dark stripe; it is only switched on here, so a reused odd row keeps an
        // earlier stripe.
        if (transIndex % 2 == 0)
        {
            this.SetActive(stripeTrans, true);
        }
        int roleId = (int)booty.reqRole[transIndex];
        tortador.GuildMember guildMember = GuildSys.Instance.GetGuildMember(roleId);
        // An unknown member leaves the row's labels as they were, since this returns before any
        // are set.
        if (NullUtil.IsNull(guildMember))
        {
            CDebug.LogError("no this guild member " + roleId);
            return;
        }
        // Shows the 1-based queue position, e.g. index 0 shows 1.
        this.SetLabel(rankTrans, transIndex + 1);
        this.SetLabel(levelTrans, "Lv." + guildMember.level);
        this.SetLabel(nameTrans, guildMember.name);
        Transform allocBtnTrans = this.GetTrans(trans, "btnAlloc");
        // The allocate button shows only to members allowed to assign and while items remain.
        this.SetActive(allocBtnTrans, GuildSys.Instance.CheckSelfTitleWithOperation(GuildOperatorType.Assign) && booty.num > 0);
        int vip = guildMember.vip;
        if (vip > 0)
        {
            this.SetActive(vipTrans, true);
            // The VIP entry is used without a null check, so every positive vip level needs a
            // table entry.
            zenrelin.VIP vipEntry = ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(vip) as zenrelin.VIP;
            this.SetSprite(vipBgTrans, vipEntry.headicon);
            this.SetLabel(vipNumTrans, TortaDorTools.AssembleStr(new object[]
            {
                "V",
                vip
            }));
            // The return skips the hide below, which runs only for members with vip 0 or less.
            return;
        }
        this.SetActive(vipTrans, false);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!base.CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string widgetName;
        if ((widgetName = gb.name) != null)
        {
            switch (widgetName)
            {
                case "btnApply":
                    this.OnApplyClicked();
                    return;
                case "close":
                case "bg_blk":
                    // Closing only hides the window; the delegates stay set until ClearDelegate.
                    this.InitWindow(false, 0);
                    return;
            }
        }
        // Any unnamed click is treated as a possible button inside an applicant row.
        this.OnItemClicked(gb.transform);
    }

    private void OnItemClicked(Transform trans)
    {
        // Row buttons sit directly under the row root named "alloc_<index>", so the index is read
        // from the parent's name.
        Transform parent = trans.parent;
        if (NullUtil.IsNull(parent))
        {
            return;
        }
        // Names shorter than "alloc_" plus one digit cannot be a row.
        if (parent.name.Length < 7)
        {
            return;
        }
        // Skips the six-character "alloc_" prefix, e.g. "alloc_12" gives 12.
        string rowIndexText = parent.name.Substring(6);
        int rowIndex;
        // A suffix that is not a number is ignored without a callback.
        if (int.TryParse(rowIndexText, out rowIndex))
        {
            // Both name checks run on every row tap, and a single name can match at most one of
            // them.
            if (trans.name.Equals("btnAlloc") && !NullUtil.IsNull(this.m_onAllocClicked))
            {
                this.m_onAllocClicked.Invoke(rowIndex);
            }
            Transform icoTrans = this.GetTrans("ico");
            if (!NullUtil.IsNull(this.m_onIcoClicked) && trans.name.Equals("ico"))
            {
                // The camera comes from the scroll view, so this needs InitScrollView to have run.
                this.m_onIcoClicked.Invoke(rowIndex, icoTrans, this.m_bootyApplyScrollView.getDraggableCamera().transform);
            }
        }
    }

    private void OnApplyClicked()
    {
        if (!NullUtil.IsNull(this.m_onApplyClicked))
        {
            // Invoked the same way whether or not the player has already applied; this method does
            // not check.
            this.m_onApplyClicked();
        }
    }

    public void ClearDelegate()
    {
        // m_onIcoClicked is not cleared here.
        this.m_onAllocClicked = null;
        this.m_onApplyClicked = null;
    }

    /// <summary>
    /// Takes seconds and formats minutes and seconds, e.g. 125 gives "02:05".
    /// </summary>
    public void SetAllocTime(int time)
    {
        // Minutes are not capped, e.g. 6000 seconds gives "100:00".
        int minutes = time / 60;
        int seconds = time % 60;
        this.SetLabel(this.m_time, "[05d300]" + TextData.GetText(EnumText.ET_Guild_AllocTime, new string[]
        {
            string.Format("{0:00}:{1:00}", minutes, seconds)
        }));
    }
}
