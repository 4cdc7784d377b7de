/*
 * Shows a vertical scroll list of guild rankings, each row with rank, guild name, leader head and
 * name, level and member count against the level's capacity. Rows are filled through a callback
 * handed to the scroll view, and the row and head transforms are renamed with the guild id and
 * leader avatar. Clicks read those names back: a row's view button or head turns into the guild id
 * and is passed to outward handlers, while close buttons hide the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandleGuildRankWindow : WindowRoot
{
    #region event响应

    /// <summary>
    /// Receives the guild id parsed from the clicked row's name.
    /// </summary>
    public Action<int> m_onViewClicked;

    /// <summary>
    /// Receives the guild id, the head transform, the scroll view's draggable camera transform and
    /// the avatar number parsed from the head's name.
    /// </summary>
    public Action<int, Transform, Transform, int> m_onHeadClicked;

    #endregion

    #region UI组件
    private TortaDorScollView m_rankScrollView;

    private Transform m_rankScrollViewRootNode;

    private GameObject m_rankScrollViewItem;

    private List<CScrollConstruct> m_rankScrollViewCSCList;

    private string m_rankScrollViewItemName = "guildRankItem";

    private Vector2 m_rankScrollViewScale = new Vector2(948, 0);

    private Vector2 m_guildsScrollViewLoadScale = new Vector2(948, 4);
    #endregion

    #region data

    private ResourceSys m_ressys = null;
    private bool m_isRefreshed = false;

    #endregion

    #region 系统函数

    /// <summary>
    /// The scroll view is created on first open only; m_isRefreshed is cleared so the next refresh
    /// passes true to GetScrollView.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0 )
	{
        InitCamera(open,true,-1,false);
		base.InitWindow(open,state);
		if( open )
		{
            InitScrollView();
            m_isRefreshed = false;
		}
	}

    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();

        InitResourceSys();
    }

    private void SetUIElement()
    {
        m_rankScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_rankScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        m_rankScrollViewCSCList = new List<CScrollConstruct>();
        // A single row template for the scroll view, built from the guildRankItem prefab at 948
        // wide.
        CScrollConstruct vCSC = new CScrollConstruct(m_rankScrollViewItem, m_rankScrollViewScale,1,null);
        m_rankScrollViewCSCList.Add(vCSC);
        m_rankScrollViewRootNode = GetTrans("rank_scroll_view_root");
    }
    private void InitResourceSys()
    {
        m_ressys = GameRoot.GetGameSystem<ResourceSys>() as ResourceSys;
    }
    #endregion

    #region private method

    private void InitScrollView()
    {
        if (NullUtil.IsNull(m_rankScrollView))
        {
            m_rankScrollView = new TortaDorScollView(m_rankScrollViewRootNode, m_rankScrollViewCSCList, ScrollViewDirection.SVD_Vertical, null);
        }        
    }

    #endregion

    #region public method /外面调的方法
    public void RefreshRankWindow(List<tortador.GuildListItem> guilds)
    {        
        RefreshRankScrollView(guilds);
    }

    /// <summary>
    /// Resets the scroll camera and registers one callback over indices 0 to count-1 that fills
    /// each row from the captured guilds list. The second GetScrollView argument is true only on
    /// the first refresh after opening.
    /// </summary>
    private void RefreshRankScrollView(List<tortador.GuildListItem> guilds)
    {
        m_rankScrollView.ResetCameraPos();
        int count = guilds.Count;
        List<CScrollGet> cScrollGets = new List<CScrollGet>();
        CScrollGet cScrollGet = new CScrollGet(0, count, delegate(Transform trans, int transIndex)
        {
            RefreshRankItem(trans, transIndex, guilds[transIndex]);
        });
        cScrollGets.Add(cScrollGet);
        m_rankScrollView.GetScrollView(cScrollGets, !m_isRefreshed);
        m_isRefreshed = true;
    }

    /// <summary>
    /// Renames the row "rank_" plus the guild id, e.g. "rank_37", for OnItemClicked to parse. The
    /// head becomes "head_" plus the avatar only when its name has no underscore, so a name already
    /// set is kept.
    /// </summary>
    private void RefreshRankItem(Transform trans, int transIndex, tortador.GuildListItem data)
    {
        trans.name = "rank_" + data.id;
        var name = GetTrans(trans, "name");
        var lv = GetTrans(trans, "lv");
        var num = GetTrans(trans, "num");

        Transform head = null;
        var heads = GetTransByContainName("head", GetTrans(trans, "ico"));
        if (heads.Count > 0)
        {
            head = heads[0];
            if (!head.name.Contains("_"))
            {
                head.name = "head_" + data.leader_avatar;
            }
        }

        var heroname = GetTrans(GetTrans(trans, "ico"), "heroname");

        var bg = GetTrans(trans, "bg2");
        var rank = GetTrans(trans, "rank");

        ProtoBuf.IExtensible resCenter = m_ressys.GetEntry<zenrelin.ResGuildList>(data.level);
        // A level missing from the guild table logs an error and leaves the row's labels
        // unchanged.
        if (NullUtil.IsNull(resCenter))
        {
            CDebug.LogError("guild lv error");
            return;
        }
        var resGuildCenter = resCenter as zenrelin.ResGuild;
        // Rank is the 1-based list position, so the incoming order sets the ranks; the bg2 stripe
        // shows on even indices.
        SetLabel(rank, transIndex + 1);
        SetLabel(name, data.name);
        LoadIcon(head, GetHeadByAvatar(data.leader_avatar));
        SetLabel(heroname,data.leader_name);
        SetLabel(lv, data.level);
        SetLabel(num, data.member_num +"/" + resGuildCenter.memberNum);
        SetActive(bg, transIndex % 2 == 0);
    }
    #endregion

    #region response click event
    /// <summary>
    /// Any click other than the close buttons is treated as a possible row click.
    /// </summary>
    protected override void HandleWidgetClick( GameObject gb )
	{
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "btn_close":
            case "bg_blk":
                InitWindow(false, 0);
                break;
            default:
                OnItemClicked(gb.transform);
                break;
        }

	}

    /// <summary>
    /// Requires a "rank" ancestor and a parent name longer than five characters; the text after the
    /// first five is parsed as the guild id, e.g. "rank_37" gives 37. For the head, the avatar
    /// number follows the first underscore, and a head name without one is not reported.
    /// </summary>
    private void OnItemClicked(Transform trans)
    {
        var rankName = GetParTransName(trans.gameObject, "rank");
        if (string.IsNullOrEmpty(rankName))
        {
            return;
        }

        var rank = trans.parent;
        if (NullUtil.IsNull(rank))
        {
            return; 
        }

        if (rank.name.Length <= 5)
        {
            return;
        }

        var subName = rank.name.Substring(5);
        int id = 0;
        if (int.TryParse(subName, out id))
        {
            if (trans.name.Equals("btn_view"))
            {
                if (!NullUtil.IsNull(m_onViewClicked))
                {
                    m_onViewClicked(id);
                }
            }
            else if (trans.name.Equals("ico"))
            {
                if (!NullUtil.IsNull(m_onHeadClicked))
                {
                    var heads = GetTransByContainName("head", trans);
                    if (heads != null && heads.Count > 0)
                    {
                        string headStr = heads[0].name;
                        var str = headStr.Split('_');
                        int index = 0;
                        if (str.Length > 1)
                        {
                            // A non-numeric avatar part leaves index at 0 and the click is still
                            // reported.
                            int.TryParse(str[1], out index);
                            m_onHeadClicked(id,heads[0],m_rankScrollView.getDraggableCamera().transform, index);
                        }
                    }
                }
            }
        }
    }

    #endregion



    #region
    

    /// <summary>
    /// After this, row view and head clicks no longer reach the owner.
    /// </summary>
    public void ClearDelegate()
    {
        m_onViewClicked = null;
        m_onHeadClicked = null;
    }
    #endregion
}
