/*
 * Shows another guild's preview: level, rank, member count, experience, notice and a scrolling
 * member list. InitWindow records the state it is given, which RefreshWindow reads to decide how
 * the level and rank labels are filled. On close, InitWindow resets the look-up id in GuildSys.
 * Each member row is renamed "member_" plus the member's rid. When a row's "ico" is clicked,
 * OnItemClicked parses that name back and hands the rid to m_onHeadClicked.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class HandleGuildLookupWindow : WindowRoot
{
    /// <summary>
    /// Receives the member rid, the "bg" under the clicked icon's "vip" child, and the scroll
    /// view's draggable camera transform.
    /// </summary>
    public System.Action<int, Transform, Transform> m_onHeadClicked;

    //common
    private Transform m_guildLevel;
    private Transform m_guildName;
    private Transform m_guildRank;
    private Transform m_guildMemberNum;
    private Transform m_guildExp;
    private Transform m_guildExp1;
    private Transform m_guildHigherLvUnavailable;
    private Transform m_guildIntro;
    private Transform m_guildContentLabel;
    private Transform m_guildRankDesc;

    private TortaDorScollView m_memberScrollView;
    private Transform m_memberScrollViewRootNode;
    private GameObject m_memberScrollViewItem;
    private string m_memberScrollViewItemName = "guildLookupItem";
    private Vector2 m_memberScrollViewScale = new Vector2(948f, 0f);
    private List<CScrollConstruct> m_memberScrollViewCSCList;

    private int m_state; //0请求 1申请

    //宗门等级
    int guildMaxLv = ResourceSys.Instance.GetTable<ResGuildList>().Count;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // Saved before opening; RefreshWindow reads it to pick the label layout.
        m_state = state;
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitUI();
            InitScrollView();
        }
        else
        {
            // Passes 0 to GuildSys.SetLookUpZid when the window closes.
            GuildSys.Instance.SetLookUpZid(0);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    private void SetUIElement()
    {
        Transform body = GetTrans(GetTrans("body"), "body1");
        Transform content = GetTrans(body, "content");

        m_guildLevel = GetTrans(content, "label_lv");
        m_guildName = GetTrans(content, "label_name");
        m_guildRank = GetTrans(content, "label_rank");
        m_guildMemberNum = GetTrans(content, "label_num");
        m_guildExp = GetTrans(content, "label_exp");
        m_guildExp1 = GetTrans(content, "label_exp1");
        m_guildHigherLvUnavailable = GetTrans(content, "label_higher_lv_unavailable");
        m_guildIntro = GetTrans(content, "label_intro");
        m_guildContentLabel = GetTrans(content, "content_label");
        m_guildRankDesc = GetTrans(content, "label_rank1");

        m_memberScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_memberScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        m_memberScrollViewCSCList = new List<CScrollConstruct>();

        CScrollConstruct csc = new CScrollConstruct(m_memberScrollViewItem, m_memberScrollViewScale, 1);
        m_memberScrollViewCSCList.Add(csc);
        m_memberScrollViewRootNode = GetTrans("scroll_view_root");
    }

    private void InitScrollView()
    {
        if (NullUtil.IsNull(m_memberScrollView))
            m_memberScrollView = new TortaDorScollView(m_memberScrollViewRootNode, m_memberScrollViewCSCList);
    }

    private void InitUI()
    {

    }

    /// <summary>
    /// 刷新窗口
    /// </summary>
    public void RefreshWindow(SCGuildPreviewRsp data)
    {
        // Needs m_memberScrollView, which exists only after InitWindow(true).
        m_memberScrollView.ResetCameraPos();
        // In state 1 the level label receives data.rank and the rank label receives data.level,
        // each with its own caption text. Other states put level and rank in their own labels.
        if (m_state == 1)//申请
        {
            SetLabel(m_guildContentLabel, TextData.GetText(400147));//建宗前宗主
            SetLabel(m_guildLevel, data.rank);
            SetLabel(m_guildRankDesc, TextData.GetText(400148));//战斗力排名
            SetLabel(m_guildRank, data.level);
        }
        else
        {
            SetLabel(m_guildContentLabel, TextData.GetText(400149));
            SetLabel(m_guildLevel, data.level);
            SetLabel(m_guildRankDesc, TextData.GetText(400150));//战斗力排名
            SetLabel(m_guildRank, data.rank);
        }

        SetLabel(m_guildName, data.name);

        // The ResGuild row for the guild's current level supplies the member capacity and the
        // experience target shown below.
        ResGuild predata = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGuildList>(data.level) as ResGuild;

        SetLabel(m_guildMemberNum, data.member_num + "/" + predata.memberNum);

        // The experience figures are replaced by text 68020 only at the top level with experience
        // no more than one below the target. For example, with 10 table rows, level 10, target
        // 5000 and exp 4999, they are hidden.
        if (data.level == guildMaxLv && data.exp >= predata.exp - 1)
        {
            SetActive(m_guildExp, false);
            SetActive(m_guildExp1, false);
            SetActive(m_guildHigherLvUnavailable, true);
            SetLabel(m_guildHigherLvUnavailable, TextData.GetText(68020));
        }
        else
        {
            SetActive(m_guildExp, true);
            SetActive(m_guildExp1, true);
            SetActive(m_guildHigherLvUnavailable, false);

            SetLabel(m_guildExp, data.exp + "/" + predata.exp);
        }

        // An empty notice falls back to the default ET_Guild363 text.
        if (data.notice.Equals(""))
            SetLabel(m_guildIntro, TextData.GetText(EnumText.ET_Guild363));
        else
            SetLabel(m_guildIntro, data.notice);

        int num = data.members.Count;

        List<CScrollGet> csgs = new List<CScrollGet>();
        // One data range covers all members, each filled by index from the captured data.
        CScrollGet csg = new CScrollGet(0, num, (trans, transIndex) =>
        {
            RefreshGuildsItem(trans, transIndex, data.members[transIndex]);
        }
        );
        csgs.Add(csg);

        m_memberScrollView.GetScrollView(csgs, false);
    }

    /// <summary>
    /// 刷新宗门成员项
    /// </summary>
    private void RefreshGuildsItem(Transform trans, int transIndex, GuildPreviewMember data)
    {
        // The "member_" prefix is seven characters, which OnItemClicked strips to recover the rid.
        trans.name = "member_" + data.rid;
        Transform name = GetTrans(trans, "name");
        Transform lv = GetTrans(trans, "lv");
        Transform title = GetTrans(trans, "title");
        Transform id = GetTrans(trans, "id");
        Transform bg1 = GetTrans(trans, "bg2");//bg1,bg2反过来了，程序反过来用的bg2
        Transform bgSelect = GetTrans(trans, "select_bg");
        Transform vipInfoTF = GetTrans(trans, "vip");
        Transform vipBgPng = GetTrans(vipInfoTF, "bg");
        Transform vipNumText = GetTrans(vipInfoTF, "num");

        SetLabel(name, data.name);
        SetLabel(lv, data.level);
        EnumText titleText = GuildSys.m_titleTextMap[(GuildTitleType)data.job];
        SetLabel(title, TextData.GetText(titleText));
        SetLabel(id, data.fight);
        SetActive(bg1, transIndex % 2 == 0);

        // Highlights the local player's own row.
        if (CAccMgr.Instance.RID == data.rid)
        {
            SetActive(bgSelect, true);
        }
        else
        {
            SetActive(bgSelect, false);
        }

        int vipLv = data.vip;
        // The VIP badge appears only for a VIP level above 0. It uses that level's icon from
        // ResVIPList and the text "V" plus the level, e.g. "V3".
        if (vipLv > 0)
        {
            SetActive(vipInfoTF, true);
            VIP vipData = ResourceSys.Instance.GetEntry<ResVIPList>(vipLv) as VIP;

            SetSprite(vipBgPng, vipData.headicon);
            SetLabel(vipNumText, TortaDorTools.AssembleStr("V", vipLv));
        }
        else
        {
            SetActive(vipInfoTF, false);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);
        Transform tf = gb.transform;

        // Anything other than the close widgets is treated as a possible member icon click.
        switch (gb.name)
        {
            case "close":
            case "bg1":
                InitWindow(false);
                return;
        }
        OnItemClicked(tf);
    }

    private void OnItemClicked(Transform trans)
    {
        Transform parent = trans.parent;
        if (NullUtil.IsNull(parent))
            return;
        // Names of seven characters or fewer cannot hold a rid after the "member_" prefix.
        if (parent.name.Length <= 7)
            return;
        // A parent named "member_1024" gives "1024". The callback fires only if this parses as an
        // int and the clicked object is named "ico".
        string memberRidStr = parent.name.Substring(7);
        int memberRid;
        if (int.TryParse(memberRidStr, out memberRid) && trans.name.Equals("ico"))
        {
            if (!NullUtil.IsNull(m_onHeadClicked))
            {
                Transform vipBg = GetTrans(GetTrans(trans, "vip"), "bg");
                m_onHeadClicked(memberRid, vipBg, m_memberScrollView.getDraggableCamera().transform);
            }
        }
    }

    public void ClearDelegate()
    {
        // Detaches the owner's handler so that later icon clicks do nothing.
        m_onHeadClicked = null;
    }
}
