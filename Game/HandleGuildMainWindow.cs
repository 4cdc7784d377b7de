/*
 * Shows a browsable guild list with create, one-key join, search and load buttons, and hands every
 * user action to Action callbacks set by the owner instead of acting on it here. CreateWindow
 * finds the widgets and builds two row prototypes. InitWindow, on open, creates the scroll view
 * once and clears the first-refresh flag. RefreshWindow fills rows named "guild_" plus the guild
 * id, and OnItemClicked later reads that id back out of the row name, so the naming and the
 * parsing must stay in step. The search input reports each edit and, on search, its current text.
 */
using tortador;
using zenrelin;
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandleGuildMainWindow : TopBarRoot
{
    //回调//
    public Action m_onCreateClicked;//创建公会
    public Action m_onOneKeyJoinClicked;//一键加入
    public Action<string> m_onSearchClicked;//搜索
    public Action<int> m_onApplyClicked;//申请
    public Action<int> m_onViewClicked;//查看
    public Action<int, Transform, Transform, int> m_onHeadClicked;//头像
    public Action m_onLoadBtnClicked;
    public Action<string> m_onInputStrChanged;//输入框变化
    //-UIElement-//
    Transform m_title;
    Transform m_search;
    Transform m_contentTitle;
    Transform m_contentHero;
    Transform m_contentNum;
    Transform m_contentID;
    Transform m_other;

    /// <summary>
    /// Resource name of the guild row prototype. Its CScrollConstruct sits at index 0 of the
    /// construct list, which is the index CScrollGet uses for guild rows.
    /// </summary>
    private string m_guildsScrollViewItemName = "guildItem";
    private TortaDorScollView m_guildsScrollView;
    private Transform m_guildsScrollViewRootNode;
    private GameObject m_guildsScrollViewItem;
    private GameObject m_guildsScrollViewLoadItem;
    private Vector2 m_guildsScrollViewScale = new Vector2(828, 0);
    private Vector2 m_guildsScrollViewLoadScale = new Vector2(948, 0);
    private List<CScrollConstruct> m_guildsScrollViewCSCList;
    /// <summary>
    /// Resource name of the trailing load-row prototype, which is registered at index 1 of the
    /// construct list.
    /// </summary>
    private string m_guildsScrollViewLoadItemName = "guildLoadItem";

    //-LogicData-//
    private ResourceSys m_ressys = null;
    /// <summary>
    /// Set to false on each open, so the first RefreshGuildsScrollView call after opening passes
    /// true to GetScrollView and every later call passes false.
    /// </summary>
    private bool m_isRefreshed = false;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitTopBar();
            InitScrollView();

            m_isRefreshed = false;
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        this.SetUIElement();
        this.InitResourceSys();

        SetLabelForce("search/input/label", 68019, true);
    }

    private void SetUIElement()
    {
        m_title = GetTrans(GetTrans("title"), "title");
        m_search = GetTrans(GetTrans("search"), "input");
        AddInputChangeSetLable(m_search.transform);
        UIInput matchInput = m_search.GetComponent<UIInput>();
        // NGUI onChange fires on every edit, so OnInputChanged forwards each intermediate text,
        // not only the final one.
        matchInput.onChange.Add(new EventDelegate(OnInputChanged));

        m_contentTitle = GetTrans(GetTrans("content"), "label_title");
        m_contentHero = GetTrans(GetTrans("content"), "label_hero");
        m_contentNum = GetTrans(GetTrans("content"), "label_num");
        m_contentID = GetTrans(GetTrans("content"), "label_ID");

        m_other = GetTrans("other");

        this.m_guildsScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_guildsScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        this.m_guildsScrollViewLoadItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_guildsScrollViewLoadItemName, RessStorgeType.RST_Never) as GameObject;
        this.m_guildsScrollViewCSCList = new List<CScrollConstruct>();
        // The order of these two Add calls fixes the prototype indices: 0 is the guild row and 1
        // is the load row, matching the indices used in RefreshGuildsScrollView.
        CScrollConstruct cscInfo = new CScrollConstruct(m_guildsScrollViewItem, m_guildsScrollViewScale, 1);
        m_guildsScrollViewCSCList.Add(cscInfo);
        cscInfo = new CScrollConstruct(m_guildsScrollViewLoadItem, m_guildsScrollViewLoadScale, 1);
        m_guildsScrollViewCSCList.Add(cscInfo);
        this.m_guildsScrollViewRootNode = this.GetTrans("scroll_view_root");
    }

    private void InitResourceSys()
    {
        m_ressys = GameRoot.GetGameSystem<ResourceSys>();
    }

    private void InitScrollView()
    {
        // Built only once per window instance. It needs m_guildsScrollViewRootNode and the
        // construct list from SetUIElement, so CreateWindow must have run first.
        if (NullUtil.IsNull(m_guildsScrollView))
        {
            this.m_guildsScrollView = new TortaDorScollView(m_guildsScrollViewRootNode, m_guildsScrollViewCSCList);
            m_guildsScrollView.ResetCameraPos();
        }
    }

    public void ShowOther(bool show)
    {
        SetActive(m_other, show);
    }

    public void RefreshWindow(List<GuildListItem> guilds,bool isSearch = false,bool isAll = false)
    {
        this.RefreshGuildsScrollView(guilds,isSearch, isAll);
    }

    private void RefreshGuildsScrollView(List<GuildListItem> guilds,bool isSearch = false,bool isAll = false)
    {
        // guilds must not be null. The row delegate captures this list, so rows filled later still
        // read from the same list.
        int guildsCount = guilds.Count;
        List<CScrollGet> cscgList = new List<CScrollGet>();
        cscgList.Add(new CScrollGet(0, guildsCount, delegate(Transform trans, int transIndex) { this.RefreshGuildsItem(trans, transIndex, guilds[transIndex]); }));
        // One load row is appended only when the list is not complete, is not a search result and
        // holds fewer than 50 guilds. For example, 30 guilds from a normal browse give 31 rows,
        // while 50 guilds or a search give no load row.
        if (!isAll&&guildsCount < 50&&!isSearch)
        {
            cscgList.Add(new CScrollGet(1, 1, null));
        }
        this.m_guildsScrollView.GetScrollView(cscgList, !m_isRefreshed);

        m_isRefreshed = true;

        // Search results jump back to the start position of the list.
        if (isSearch)
        {
            m_guildsScrollView.ResetCameraPos();
        }
    }

    private void RefreshGuildsItem(Transform trans, int transIndex, GuildListItem data)
    {
        // The "guild_" prefix is six characters long, and OnItemClicked relies on that when it
        // cuts the id out with Substring(6).
        trans.name = "guild_" + data.id;

        Transform name = GetTrans(trans, "name");
        Transform lv = GetTrans(trans, "lv");
        Transform num = GetTrans(trans, "num");
        Transform id = GetTrans(trans, "id");
        // The head icon is the first child of "ico" whose name contains "head". head stays null if
        // no such child exists.
        List<Transform> _head = GetTransByContainName("head", GetTrans(trans, "ico"));
        Transform head = null;
        if (_head.Count > 0)
        {
            head = _head[0];
        }
        Transform heroname = GetTrans(GetTrans(trans, "ico"), "heroname");
        Transform bg2 = GetTrans(trans, "bg2");

        // Member capacity comes from the guild level table. If there is no entry for data.level,
        // an error is logged and the method returns before any label of this row is written.
        IExtensible _guildExt = m_ressys.GetEntry<ResGuildList>(data.level);
        if (NullUtil.IsNull(_guildExt))
        {
            CDebug.LogError("guild lv error");
            return;
        }
        ResGuild guild = _guildExt as ResGuild;

        this.SetLabel(name, data.name);
        this.LoadIcon(head, this.GetHeadByAvatar(data.leader_avatar));
        this.SetLabel(heroname, data.leader_name);
        this.SetLabel(lv, data.level);
        this.SetLabel(num, data.member_num + "/" + guild.memberNum);
        // Pads the id to at least six digits, so 42 shows as "000042".
        this.SetLabel(id, string.Format("{0:000000}", data.id));
        // Alternating background: it is shown on rows 0, 2, 4 and hidden on odd rows.
        this.SetActive(bg2, transIndex % 2 == 0);
        if (head != null)
        {
            // Keeps the part of the name before the first underscore and appends the leader
            // avatar, so "head_3" with avatar 7 becomes "head_7". OnItemClicked parses this suffix
            // back as the source value.
            head.name = head.name.Split('_')[0] + "_" + data.leader_avatar;
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "createBtn":
                this.OnCreateClicked();
                break;
            case "addallBtn":
                this.OnOneKeyJoinClicked();
                break;
            case "searchBtn":
                this.OnSearchClicked();
                break;
            case "LoadBtn":
                this.OnLoadBtnClicked();
                break;
            // Any other widget name is treated as a control inside a guild row.
            default:
                OnItemClicked(gb.transform);
                break;
        }
    }

    private void OnCreateClicked()
    {
        if (!NullUtil.IsNull(m_onCreateClicked))
        {
            m_onCreateClicked();
        }
    }

    private void OnOneKeyJoinClicked()
    {
        if (!NullUtil.IsNull(m_onOneKeyJoinClicked))
        {
            m_onOneKeyJoinClicked();
        }
    }

    private void OnSearchClicked()
    {
        if (!NullUtil.IsNull(m_onSearchClicked))
        {
            UIInput matchInput = m_search.GetComponent<UIInput>();
            // Sends the input's current text, which may be empty.
            m_onSearchClicked(matchInput.value);
        }
    }

    private void OnLoadBtnClicked()
    {
        if (!NullUtil.IsNull(m_onLoadBtnClicked))
        {
            m_onLoadBtnClicked();
        }
    }

    private void OnItemClicked(Transform trans)
    {
        Transform parent = trans.parent;
        if (NullUtil.IsNull(parent))
            return;

        // The parent must be a row named "guild_" plus at least one more character. For example,
        // "guild_1024" yields id 1024, while text after the sixth character that is not numeric is
        // ignored.
        if (parent.name.Length <= 6)
            return;

        string idstr = parent.name.Substring(6);
        int id;
        if (int.TryParse(idstr, out id))
        {
            if (trans.name.Equals("btn_apply"))
            {
                if (!NullUtil.IsNull(m_onApplyClicked))
                {
                    m_onApplyClicked(id);
                }
            }
            else if (trans.name.Equals("btn_view"))
            {
                if (!NullUtil.IsNull(m_onViewClicked))
                {
                    m_onViewClicked(id);
                }
            }
            else if (trans.name.Equals("ico") && !NullUtil.IsNull(m_onHeadClicked))
            {
                    List<Transform> _head = this.GetTransByContainName("head", trans);
                    if(_head!=null)
                    {
                        // The callback fires only when a head child exists. source is the avatar
                        // parsed from the head name's suffix, or 0 when the name has no underscore
                        // or the suffix is not a number.
                        int source = 0;
                        if(_head.Count>0)
                        {
                            string[] headstate = _head[0].name.Split('_');
                             if (headstate.Length > 1)
	                        {
	                              int.TryParse(headstate[1],out source);  
	                        }
                        
                         m_onHeadClicked(id, _head[0], m_guildsScrollView.getDraggableCamera().transform, source);

                        }
                    }
            }
        }
    }

    private void OnInputChanged()
    {
        if (!NullUtil.IsNull(m_onInputStrChanged))
        {
            UIInput matchInput = m_search.GetComponent<UIInput>();
            m_onInputStrChanged(matchInput.value);
        }
    }

    /// <summary>
    /// Resets only the create, one-key-join, search and input-change callbacks. The apply, view,
    /// head and load callbacks keep whatever was assigned.
    /// </summary>
    public void ClearDelegate()
    {
        this.m_onCreateClicked = null;
        this.m_onOneKeyJoinClicked = null;
        this.m_onSearchClicked = null;
        this.m_onInputStrChanged = null;
    }
}
