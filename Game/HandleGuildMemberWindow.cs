/*
 * Shows a guild's member list and its applicant approval list as two tabs, and hands every user
 * action to Action callbacks set by the owner. CreateWindow finds the widgets, builds one row
 * prototype per list and subscribes to guild events that refresh the approval tab's red point.
 * InitWindow, on open, creates both scroll views once. RefreshMemberWindow picks a tab and fills
 * it, naming rows "member_" or "approval_" plus the role id. OnItemClicked parses that name back
 * to tell which list and which row was clicked, and SetBtns switches the tab highlights and panels
 * together.
 */
using tortador;
using zenrelin;
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandleGuildMemberWindow : WindowRoot
{
    //回调//
    public Action m_onSetClicked;
    public Action m_onPublishClicked;
    public Action m_onRefuseClicked;
    public Action m_onMemberClicked;
    public Action<bool> m_onCheckClicked;
    public Action<int> m_onApprovalItemClicked;
    /// <summary>
    /// Receives the clicked member id and the row's position in screen coordinates.
    /// </summary>
    public Action<int, Vector3> m_onMemberItemClicked;
    /// <summary>
    /// Receives the row's id, a child transform of the clicked icon and the transform of that
    /// list's draggable camera.
    /// </summary>
    public Action<long, Transform, Transform> m_onHeadClicked;
    public Action m_onCloseClicked;

    //成员//
    private Transform m_memberBtn;
    private Transform m_checkBtn;
    Transform m_member1;
    Transform m_member2;

    /// <summary>
    /// Note under the approval panel that shows the applicant count. It is hidden when there are no
    /// applicants.
    /// </summary>
    Transform m_approvalNote;

    private string m_memberScrollViewItemName = "guildMemberItem";
    private TortaDorScollView m_memberScrollView;
    private Transform m_memberScrollViewRootNode;
    private GameObject m_memberScrollViewItem;
    private Vector2 m_memberScrollViewScale = new Vector2(948, 0);
    private List<CScrollConstruct> m_memberScrollViewCSCList;

    private string m_approvalScrollViewItemName = "guildApprovalItem";
    private TortaDorScollView m_approvalScrollView;
    private Transform m_approvalScrollViewRootNode;
    private GameObject m_approvalScrollViewItem;
    private Vector2 m_approvalScrollViewScale = new Vector2(948, 0);
    private List<CScrollConstruct> m_approvalScrollViewCSCList;

    //界面方法//

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitScrollView();

            // The red point is recomputed on each open, in addition to the event handlers
            // registered in CreateWindow.
            SetRedPoint();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        //-获取成员-//
        SetUIElement();

        SetEventListener();
    }

    void SetEventListener()
    {
        // All six guild events lead to the same SetRedPoint call, so any transfer or applicant
        // change re-evaluates the check tab's badge. They are registered once, from CreateWindow.
        EventSys.Instance.AddHander(EEventType.Guild_Transfer, delegate(EEventType type, object o1, object o2)
        {
            SetRedPoint();
        });
        EventSys.Instance.AddHander(EEventType.Guild_NewApplicant, delegate(EEventType type, object o1, object o2)
        {
            SetRedPoint();
        });
        EventSys.Instance.AddHander(EEventType.Guild_DelApplicant, delegate(EEventType type, object o1, object o2)
        {
            SetRedPoint();
        });
        EventSys.Instance.AddHander(EEventType.Guild_PullGuildApproval, delegate(EEventType type, object o1, object o2)
        {
            SetRedPoint();
        });
        EventSys.Instance.AddHander(EEventType.Guild_OneKeyReject, delegate(EEventType type, object o1, object o2)
        {
            SetRedPoint();
        });
        EventSys.Instance.AddHander(EEventType.Guild_ApprovalApply, delegate(EEventType type, object o1, object o2)
        {
            SetRedPoint();
        });
    }

    void SetRedPoint()
    {
        // The badge lives under yeqian/check, and its visibility comes only from
        // GuildSys.CheckApplyRedPoint.
        Transform _redpoint = GetTrans(GetTrans(GetTrans("yeqian"), "check"), "redpoint");

        SetActive(_redpoint, GuildSys.Instance.CheckApplyRedPoint());
    }

    private void SetUIElement()
    {
        // Tab buttons. m_member1 holds the member list panel and m_member2 the approval panel,
        // whose active state RefreshMemberWindow reads later.
        Transform btns = GetTrans(GetTrans("member_window"), "yeqian");
        m_memberBtn = GetTrans(btns, "member");
        m_checkBtn = GetTrans(btns, "check");
        m_member1 = GetTrans("member_window_1");
        m_member2 = GetTrans("member_window_2");
        m_approvalNote = GetTrans(m_member2, "note");

        this.m_memberScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_memberScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        this.m_memberScrollViewCSCList = new List<CScrollConstruct>();
        CScrollConstruct cscInfo = new CScrollConstruct(m_memberScrollViewItem, m_memberScrollViewScale, 1);
        m_memberScrollViewCSCList.Add(cscInfo);
        this.m_memberScrollViewRootNode = this.GetTrans("member_scroll_view_root");

        this.m_approvalScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_approvalScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        this.m_approvalScrollViewCSCList = new List<CScrollConstruct>();
        CScrollConstruct cscInfo1 = new CScrollConstruct(m_approvalScrollViewItem, m_approvalScrollViewScale, 1);
        m_approvalScrollViewCSCList.Add(cscInfo1);
        this.m_approvalScrollViewRootNode = this.GetTrans("approval_scroll_view_root");
    }

    private void InitScrollView()
    {
        // Each scroll view is built once and then reused. Each one needs the root node and
        // construct list from SetUIElement.
        if (NullUtil.IsNull(m_memberScrollView))
        {
            this.m_memberScrollView = new TortaDorScollView(m_memberScrollViewRootNode, m_memberScrollViewCSCList);
        }

        if (NullUtil.IsNull(m_approvalScrollView))
        {
            this.m_approvalScrollView = new TortaDorScollView(m_approvalScrollViewRootNode, m_approvalScrollViewCSCList);
        }
    }

    public void RefreshMemberWindow(List<GuildMember> guildMembers, List<GuildApplicant> guildApplicants, GuildMineInfo mInfo, bool isMember = true, bool isPushed = false)
    {
        // The check tab is hidden when mInfo.job equals 3 and shown for every other job value.
        SetActive(m_checkBtn, mInfo.job != 3);

        // Read before SetBtns can switch panels, so it records whether the approval panel was
        // already visible.
        var _tuanzhang = GetTrans("member_window_2").gameObject.activeSelf;

        // Pushed updates leave the selected tab as it is. Only direct refreshes switch to the
        // requested tab.
        if (!isPushed)
            SetBtns(isMember);

        if (isMember)
        {
            this.RefreshMemberScrollView(guildMembers, mInfo);
        }
        else
        {
            // A pushed applicant update while the approval panel is hidden stops here, so neither
            // the hidden list nor its note is redrawn.
            if (!_tuanzhang)
            {
                if (isPushed)
                {
                    return;
                }
            }
            this.RefreshApprovalScrollView(guildApplicants, mInfo);
            // A null applicant list counts as zero here, which hides the note.
            SetApprovalNote(NullUtil.IsNull(guildApplicants) ? 0 : guildApplicants.Count);
        }
    }

    void SetApprovalNote(int count)
    {
        if (count > 0)
        {
            SetActive(m_approvalNote, true);
            // NGUI color tags wrap the parts. With 4 applicants, the label is the first tag, then
            // "4", then the second tag and then the localized text.
            CommonStringBuilder.Append("[05d300]", true);
            CommonStringBuilder.Append(count);
            CommonStringBuilder.Append("[ffe1ad]");
            CommonStringBuilder.Append(TextData.GetText(EnumText.ET_Guild342));
            SetLabel(m_approvalNote, CommonStringBuilder.GetString());
        }
        else
        {
            SetActive(m_approvalNote, false);
        }
    }

    private void RefreshMemberScrollView(List<GuildMember> guildMembers, GuildMineInfo mInfo)
    {
        int msgCount = guildMembers.Count;

        List<CScrollGet> cscgList = new List<CScrollGet>();
        // Rows are filled lazily through this delegate, which keeps reading the same captured
        // guildMembers list.
        cscgList.Add(new CScrollGet(0, msgCount, delegate(Transform trans, int transIndex) { this.RefreshMemberItem(trans, transIndex, guildMembers[transIndex], mInfo); }));
        this.m_memberScrollView.GetScrollView(cscgList, false);
    }

    private void RefreshMemberItem(Transform trans, int transIndex, GuildMember data, GuildMineInfo myData)
    {
        // OnItemClicked finds member rows through this "member_" prefix and parses the id that
        // follows it.
        trans.name = "member_" + data.rid;

        Transform name = GetTrans(trans, "name");
        Transform lv = GetTrans(trans, "lv");
        Transform title = GetTrans(trans, "title");
        Transform zdl = GetTrans(trans, "zdl");
        Transform timer = GetTrans(trans, "timer");
        Transform btn_pass = GetTrans(trans, "btn_pass");
        Transform value = GetTrans(trans, "value");
        Transform bg1 = GetTrans(trans, "bg1");
        var selectBg = GetTrans(trans, "select_bg");

        Transform vip = GetTrans(trans, "vip");
        Transform vipicon = GetTrans(vip, "bg");
        Transform viplv = GetTrans(vip, "num");

        SetLabel(name, data.name);
        SetLabel(lv, data.level);
        // The job value is cast to GuildTitleType to pick the title text from
        // GuildSys.m_titleTextMap.
        SetLabel(title, TextData.GetText(GuildSys.m_titleTextMap[(GuildTitleType)data.job]));
        SetLabel(zdl, data.fight);
        SetLabel(timer, TortaDorTools.GetTimeStr(data.logout_time));
        SetLabel(value, data.contribute);
        // Shown only when the member's job value is greater than the viewer's. For example, viewer
        // job 1 and member job 2 show the button, while equal jobs hide it.
        SetActive(btn_pass, data.job > myData.job);
        SetActive(bg1, transIndex % 2 == 0);

        // Highlights the row that belongs to the signed-in account.
        if (CAccMgr.Instance.RID == data.rid)
        {
            SetActive(selectBg, true);
        }
        else
        {
            SetActive(selectBg, false);
        }

        int tmpVip = data.vip;
        // For example, vip 5 loads the VIP table entry for 5, shows its headicon sprite and sets
        // the label to "V5". A value of zero or less hides the badge.
        if (tmpVip > 0)
        {
            VIP tmpVipEntry = ResourceSys.Instance.GetEntry<ResVIPList>(tmpVip) as VIP;
            SetSprite(vipicon, tmpVipEntry.headicon);
            SetLabel(viplv, "V" + tmpVip);
            SetActive(vip, true);
        }
        else
        {
            SetActive(vip, false);
        }
    }

    private void RefreshApprovalScrollView(List<GuildApplicant> guildApplicants, GuildMineInfo mInfo)
    {
        // The camera is reset before rebuilding, so the approval list returns to its start
        // position on each refresh.
        m_approvalScrollView.ResetCameraPos();
        int msgCount = guildApplicants.Count;

        List<CScrollGet> cscgList = new List<CScrollGet>();
        cscgList.Add(new CScrollGet(0, msgCount, delegate(Transform trans, int transIndex) { this.RefreshApprovalItem(trans, transIndex, guildApplicants[transIndex], mInfo); }));
        this.m_approvalScrollView.GetScrollView(cscgList, false);
    }

    private void RefreshApprovalItem(Transform trans, int transIndex, GuildApplicant data, GuildMineInfo myData)
    {
        // The "approval_" prefix lets OnItemClicked tell applicant rows from member rows.
        trans.name = "approval_" + data.rid;

        Transform head = GetTrans(GetTrans(trans, "ico"), "head");
        Transform name = GetTrans(trans, "name");
        Transform lv = GetTrans(trans, "lv");
        Transform zdl = GetTrans(trans, "zdl");
        Transform timer = GetTrans(trans, "timer");
        Transform bg1 = GetTrans(trans, "bg1");

        LoadIcon(head, this.GetHeadByAvatar(data.avatar));
        SetLabel(name, data.name);
        SetLabel(lv, data.level);
        SetLabel(zdl, data.fight);
        SetLabel(timer, TortaDorTools.GetTimeStr(data.atime));
        SetActive(bg1, transIndex % 2 == 0);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "setBtn":
                OnSetClicked();
                break;
            case "publishBtn":
                OnPublishClicked();
                break;
            case "refuseBtn":
                OnRefuseClicked();
                break;
            case "member":
                OnMemberClicked();
                break;
            case "check":
                OnCheckClicked();
                break;
            case "btn_close":
            case "bg_blk":
                OnCloseClicked();
                break;
            default:
                OnItemClicked(gb.transform);
                break;
        }
    }

    private void OnSetClicked()
    {
        if (!NullUtil.IsNull(m_onSetClicked))
        {
            m_onSetClicked();
        }
    }

    private void OnPublishClicked()
    {
        if (!NullUtil.IsNull(m_onPublishClicked))
        {
            m_onPublishClicked();
        }
    }

    private void OnRefuseClicked()
    {
        if (!NullUtil.IsNull(m_onRefuseClicked))
        {
            m_onRefuseClicked();
        }
    }

    private void OnItemClicked(Transform trans)
    {
        Transform parent = trans.parent;
        if (NullUtil.IsNull(parent))
            return;

        // Approval rows are checked first. The id is the text after the prefix, so
        // "approval_12345" gives 12345, and non-numeric text is ignored.
        if (this.GetParTransName(trans.gameObject, "approval_").Contains("approval_"))
        {
            string idstr = this.GetParTransName(trans.gameObject, "approval_").Substring("approval_".Length);
            int id;
            if (int.TryParse(idstr, out id))
            {
                if (trans.name.Equals("ico"))
                {
                    if (!NullUtil.IsNull(m_onHeadClicked))
                    {
                        // For applicants the icon's "head" child is passed, while for members its
                        // "name" child is passed.
                        Transform head = GetTrans(trans, "head");
                        m_onHeadClicked(id, head, m_approvalScrollView.getDraggableCamera().transform);
                    }
                }
                else
                {
                    OnApprovalItemClicked(id);
                }
            }
        }
        else if (this.GetParTransName(trans.gameObject, "member_").Contains("member_"))
        {
            // Same parsing as for approval rows, but with the "member_" prefix, so "member_678"
            // gives 678.
            string idstr = this.GetParTransName(trans.gameObject, "member_").Substring("member_".Length);
            int id;
            if (int.TryParse(idstr, out id))
            {
                if (trans.name.Equals("ico"))
                {
                    if (!NullUtil.IsNull(m_onHeadClicked))
                    {
                        Transform name = GetTrans(trans, "name");
                        m_onHeadClicked(id, name, m_memberScrollView.getDraggableCamera().transform);
                    }
                }
                else
                {
                    OnMemberItemClicked(id, trans);
                }
            }
        }
    }

    private void OnApprovalItemClicked(int id)
    {
        if (!NullUtil.IsNull(m_onApprovalItemClicked))
        {
            m_onApprovalItemClicked(id);
        }
    }

    private void OnMemberItemClicked(int id, Transform trans)
    {
        if (!NullUtil.IsNull(m_onMemberItemClicked))
        {
            // Converts the row's world position to screen space through the member list's
            // draggable camera. This is the same kind of point that
            // HandleGuildMemberOpWindow.RefreshView converts back with ScreenToWorldPoint.
            Vector3 posScreen = m_memberScrollView.getDraggableCamera().camera.WorldToScreenPoint(trans.position);
            m_onMemberItemClicked(id, posScreen);
        }
    }

    private void OnMemberClicked()
    {
        // The tab switches locally before the callback, so the panel changes even when no callback
        // is set.
        SetBtns(true);

        if (!NullUtil.IsNull(m_onMemberClicked))
        {
            m_onMemberClicked();
        }
    }

    private void OnCheckClicked()
    {
        SetBtns(false);
        if (!NullUtil.IsNull(m_onCheckClicked))
        {
            // Always passes false.
            m_onCheckClicked(false);
        }
    }

    void SetBtns(bool member)
    {
        // Each tab has a btn_select child and a btn child with opposite states. With member true,
        // the member tab shows its highlight, the check tab shows its plain button and panel 1 is
        // shown.
        Transform select = GetTrans(m_memberBtn, "btn_select");
        Transform btn = GetTrans(m_memberBtn, "btn");
        SetActive(select, member);
        SetActive(btn, !member);

        select = GetTrans(m_checkBtn, "btn_select");
        btn = GetTrans(m_checkBtn, "btn");
        SetActive(select, !member);
        SetActive(btn, member);

        SetActive(m_member1, member);
        SetActive(m_member2, !member);
    }

    private void OnCloseClicked()
    {
        // The window closes before the callback runs.
        InitWindow(false);

        if (!NullUtil.IsNull(m_onCloseClicked))
        {
            m_onCloseClicked();
        }
    }

    public void ClearDelegate()
    {
        // Clears all nine callbacks.
        this.m_onSetClicked = null;
        this.m_onPublishClicked = null;
        this.m_onRefuseClicked = null;
        this.m_onMemberClicked = null;
        this.m_onCheckClicked = null;
        this.m_onApprovalItemClicked = null;
        this.m_onMemberItemClicked = null;
        this.m_onHeadClicked = null;
        this.m_onCloseClicked = null;
    }
}
