/*
 * Server selection window with a scrolling list of server rows and a scrolling column of tabs.
 * Tabs are either numbered pages of CNetSys.Instance.m_serverPageCount servers or, on overseas
 * builds that are not pre-publish, zones from the ResServerZoneList table, with an extra pre zone
 * when GameRoot.UsePre is set. A tab click goes through InitServerListPage or InitServerListZone,
 * which take servers from CNetSys, cached or by request. These then set m_baseIndex and rebuild
 * the tabs and the list. Clicking a row or the last-server header raises OnSelectServer with a
 * server id and a page or zone id.
 */
using lorlano;
using zenrelin;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SelectServerWindow : WindowRoot
{
    /// <summary>
    /// Templates handed to the server scroll view; CreateWindow fills it with one ServerListItem
    /// construct.
    /// </summary>
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    public TortaDorScollView m_serverListScrollView;
    public Transform m_transServerListScrollView;//创建时定义
    public GameObject m_serverListScrollItem;//创建时定义
    private Vector2 m_serverListScrollScale = new Vector2(375, 80);//创建时定义
    private int m_serverListItemCount = 0;
    private Transform m_head;
    private Transform m_tabItemTrans;//创建时定义
    private TortaDorLimitScrollView m_tabScroll;
    private bool m_isFirstOpen = true;
    private Vector2 m_tabItemGab= new Vector2(165, 66);//创建时定义
    /// <summary>
    /// Selected tab: page number minus one in paged mode, or position in the sorted
    /// m_serverTimeZoneConfig in zone mode; -1 until a list loads. Tab highlighting, tab focus and
    /// the page sent by OnServerClicked all read it.
    /// </summary>
    private int m_baseIndex = -1;
    private List<SCDirServer> m_servers = new List<SCDirServer>();
    /// <summary>
    /// Set while a zone request is pending so further tab clicks do not start another; cleared in
    /// the response callback and on every open.
    /// </summary>
    private bool m_refreshingServer = false;
    /// <summary>
    /// Current 1-based page in paged mode, kept in range by InitServerListPage.
    /// </summary>
    private int m_pageID = 1;
    private int lastServerIndex;
    /// <summary>
    /// True before the first tab build and after each close; passed to InitItemCount and cleared
    /// once the tabs are built.
    /// </summary>
    private bool m_needReCamForTab = true;
    /// <summary>
    /// Kept by InitLastServer, along with its page, for clicks on svrItemLast.
    /// </summary>
    private SCDirServer m_lastServer;
    private int m_lastServePageID = 0;

    List<ResServerZone> m_serverTimeZoneConfig = new List<ResServerZone>();
    private int m_totalZoneCount;
    /// <summary>
    /// Number of page tabs: the ceiling of total servers over page size.
    /// </summary>
    private int m_pageCount;
    public static string TimeZoneAppName = "";

    /// <summary>
    /// On open, reapplies the list depth and clears m_refreshingServer, so a request whose callback
    /// was dropped while closed cannot lock the tabs. On close it sets m_needReCamForTab for the
    /// next tab build.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            if (m_serverListScrollView != null)
            {
                m_serverListScrollView.SetDepth();
            }
            m_refreshingServer = false;
        }
        else
        {
            m_needReCamForTab = true;
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_head = GetTrans("head");
        m_transServerListScrollView = GetTrans("rankItemScrollView");
        m_serverListScrollItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_CommonUItem, "ServerListItem", RessStorgeType.RST_Never);
        CScrollConstruct csc1 = new CScrollConstruct(m_serverListScrollItem, m_serverListScrollScale, 2, null);
        m_cscList.Clear();
        m_cscList.Add(csc1);

        //pageItem
        m_tabItemTrans = GetTrans("listItem");

        // Copies every ResServerZone row into the zone list.
        Dictionary<object, ProtoBuf.IExtensible> all = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResServerZoneList>();
        foreach (var item in all)
        {
            m_serverTimeZoneConfig.Add((ResServerZone)item.Value);
        }
        Debug.Log("user pre = " + GameRoot.UsePre);
        // With UsePre an extra zone is appended from the current app name and the constant server
        // domain and IP, with ID one past the row count (4 rows give ID 5), and is made the
        // client's current zone page.
        if(GameRoot.UsePre)
        {
            ResServerZone preZone = new ResServerZone();
            preZone.ID = m_serverTimeZoneConfig.Count + 1;
            preZone.appName = TortadorVersion.Instance.GetAppName();
            preZone.domain = Constants.SVR_DOMAIN_NAME;
            preZone.ip = Constants.SVR_IP;
            preZone.title = "pre";
            m_serverTimeZoneConfig.Add(preZone);

            CNetSys.Instance.m_stClientData.m_zPage = preZone.ID;
        }

        // Sorted by sort ascending, so in zone mode tab positions follow sort order while each row
        // keeps its own ID.
        m_serverTimeZoneConfig.Sort((x, y) => { return x.sort - y.sort; });
    }

    /// <summary>
    /// Tabs are named with the tab template name plus a number, so any name containing it counts as
    /// a tab. Apart from close and head, every other name is treated as a server row.
    /// </summary>
    protected override void HandleWidgetClick(GameObject go)
    {
        if (!this.CheckBtnCanClick(go, false))
            return;
        base.HandleWidgetClick(go);
        if (go.name.Contains(m_tabItemTrans.name))
        {
            this.HandleGroupBtnClick(go.name);
            return;
        }
        switch (go.name)
        {
            case "btn_close":
            case "head":
                this.OnCloseClicked();
                break;
            default:
                this.OnServerClicked(go.name);
                break;
        }
    }

    /// <summary>
    /// Strips the template name and parses the rest: "listItem3" gives 3. In zone mode 3 is a
    /// position in the sorted zone list and that zone's ID is loaded. In paged mode tab names carry
    /// a 0-based page, so 3 loads page 4. A suffix that does not parse is ignored.
    /// </summary>
    private void HandleGroupBtnClick(String name)
    {
        int startLen = m_tabItemTrans.name.Length;
        string indexStr = name.Substring(startLen, name.Length - startLen);
        int index = -1;
        if (int.TryParse(indexStr, out index))
        {
            bool useOverSea = TortadorVersion.Instance.IsOverSeaNotPrePublish(); 
            
            if(useOverSea)
            {
                if(index < this.m_serverTimeZoneConfig.Count)
                {
                    InitServerListZone(this.m_serverTimeZoneConfig[index].ID);
                }
            }
            else
            {
                this.InitServerListPage(index + 1);
            }
        }
    }

    private void OnCloseClicked()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.OnCloseSelectServerWindow, null, null);
    }

    /// <summary>
    /// Other names are split on '_' and the second part is read as the sid, matching
    /// "ServerListItem_&lt;sid&gt;" from RefreshDetailServerScr. The page sent is m_pageID, or in
    /// zone mode the ID of the zone at m_baseIndex when that index is in range.
    /// </summary>
    private void OnServerClicked(string goName )
    {
        if (goName == "svrItemLast")
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.OnSelectServer, m_lastServer.sid , m_lastServePageID);
        }
        else
        {
            int serverID = int.Parse(goName.Split('_')[1]);
            int page = m_pageID;
            if(TortadorVersion.Instance.IsOverSeaNotPrePublish() 
                && m_baseIndex >= 0 && m_baseIndex < m_serverTimeZoneConfig.Count)
            {
                page = m_serverTimeZoneConfig[m_baseIndex].ID;
            }

            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.OnSelectServer, serverID, page);
        }
    }

    /// <summary>
    /// Draws the server in the head row and shows ico_attack when the player has a role there.
    /// </summary>
    public void InitLastServer(SCDirServer server, int lastPagaID = 0)
    {
        m_lastServer = server;
        m_lastServePageID = lastPagaID;

        this.InitSvrItem(m_head, server);
        this.SetActive(GetTrans(m_head, "ico_attack"), server.hasRole);
    }

    /// <summary>
    /// Builds the scroll view on first use, then gets one grid per server and names each
    /// ServerListItem_&lt;sid&gt; so OnServerClicked can read the id back.
    /// </summary>
    private void RefreshDetailServerScr()
    {
        if (m_serverListScrollView == null)
        {
            m_serverListScrollView = new TortaDorScollView(m_transServerListScrollView,
                                        m_cscList, 
                                        ScrollViewDirection.SVD_Vertical, 
                                        GetTrans("scroll_bar"), false);            
        }

        m_serverListItemCount = m_servers.Count;
        List<Transform> grids = m_serverListScrollView.GetScrollView(m_serverListItemCount, true);
        for (int i = 0; i < m_serverListItemCount; i++)
        {
            Transform t = grids[i];
            t.name = "ServerListItem_" + m_servers[i].sid.ToString();
            this.InitSvrItem(t, m_servers[i]);
            this.SetActive(this.GetTrans(t, "ico_attack"), m_servers[i].hasRole);
        }
    }

    /// <summary>
    /// The total is the zone count in zone mode, otherwise the server total. The tab scroll is
    /// created and bound only once, and its item callback is chosen by the mode at that moment.
    /// </summary>
    private void InitSeverTabScr()
    {
        if(TortadorVersion.Instance.IsOverSeaNotPrePublish())
        {
            m_totalZoneCount = m_serverTimeZoneConfig.Count;
        }
        else
        {
            m_totalZoneCount = CNetSys.Instance.GetTotalNumOfServer();
        }

        if (NullUtil.IsNull(m_tabScroll))
        {
            m_tabScroll = (TortaDorLimitScrollView)(GetTrans("tabScrRoot")).gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            m_tabScroll.Init(GetTrans("tabScrRoot"), 
                m_tabItemTrans.gameObject,
                null, null, null, m_tabItemGab,
                new Vector2(1, 7), LimitScrollViewDirection.SVD_Vertical, 
                false);
            if(TortadorVersion.Instance.IsOverSeaNotPrePublish() && !GameRoot.UsePre)
            {
                m_tabScroll.SetInitItemCall(SetDataToTabItemOverSea);
            }
            else
            {
                m_tabScroll.SetInitItemCall(SetDataToTabItem);
            }
            
        }

        if (TortadorVersion.Instance.IsOverSeaNotPrePublish() && !GameRoot.UsePre)
        {
            m_tabScroll.InitItemCount(m_totalZoneCount, m_needReCamForTab);
            m_tabScroll.FocusIndex = 0;
        }
        else
        {
            // Ceiling division: 45 servers with page size 20 give 2, then 3 because of the
            // remainder.
            m_pageCount = m_totalZoneCount / CNetSys.Instance.m_serverPageCount;
            if (m_totalZoneCount % CNetSys.Instance.m_serverPageCount != 0)
            {
                m_pageCount++;
            }
            m_tabScroll.InitItemCount(m_pageCount, m_needReCamForTab);
            // Tabs list the highest page first, so this index focuses the selected page: with 3
            // pages and m_baseIndex 0 it is index 2.
            m_tabScroll.FocusIndex = m_pageCount - m_baseIndex - 1;
        }

        if (m_needReCamForTab)
        {
            m_needReCamForTab = false;
        }
    }

    /// <summary>
    /// Scroll index 0 shows the last page. For page 2 of size 20 with 45 servers, the label gets 41
    /// and 45, the end being clamped to the total. The tab whose page equals m_baseIndex is lit.
    /// </summary>
    private void SetDataToTabItem(Transform trans, int index)
    {
        int pageID = m_pageCount - 1 - index;

        trans.name = m_tabItemTrans.name + pageID;
        int startID = pageID * CNetSys.Instance.m_serverPageCount;
        int endID = startID + CNetSys.Instance.m_serverPageCount;
        if (m_totalZoneCount < endID)
        {
            endID = m_totalZoneCount;
        }
        string txt = TextData.GetText(171238,(startID + 1).ToString(), endID.ToString());
        SetLabel(GetTrans(trans, "note"), txt);
        if (pageID == m_baseIndex)
        {
            SetActive(GetTrans(trans, "light"), true);
        }
        else
        {
            SetActive(GetTrans(trans, "light"), false);
        }
    }

    /// <summary>
    /// Zone tabs map the scroll index directly onto m_serverTimeZoneConfig and show the zone title.
    /// </summary>
    private void SetDataToTabItemOverSea(Transform trans, int index)
    {
        ResServerZone item = m_serverTimeZoneConfig[index];

        trans.name = m_tabItemTrans.name + index;
        
        string txt = item.title; 
        SetLabel(GetTrans(trans, "note"), txt);
        if (index == m_baseIndex)
        {
            SetActive(GetTrans(trans, "light"), true);
        }
        else
        {
            SetActive(GetTrans(trans, "light"), false);
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Updates the scroll bar every frame once the server list exists.
        if (m_serverListScrollView != null)
        {
            m_serverListScrollView.UpdateProgressBar();
        }
    }

    /// <summary>
    /// Finds the position of the zone with this ID; with duplicates the last match wins. Unless a
    /// request is pending, it saves the choice, switches CNetSys to the zone's appName and requests
    /// the first server page. The callback is dropped if the window closed meanwhile; otherwise it
    /// takes the server list and rebuilds with that position as m_baseIndex.
    /// </summary>
    void InitServerListZone(int ID)
    {
        int j = 0;
        int index = -1;
        for (j = 0; j < m_serverTimeZoneConfig.Count; j++)
        {
            if (ID == m_serverTimeZoneConfig[j].ID)
            {
                index = j;
            }
        }
        if (!m_refreshingServer)
        {
            LoginServerSelect.Instance.SaveSelectIPInfo(ID);
            CNetSys.Instance.setCurServer(m_serverTimeZoneConfig[index].appName);
            m_refreshingServer = true;
            TimeZoneAppName = m_serverTimeZoneConfig[index].appName;
            CNetSys.Instance.DoServerPageReqElseIP(1, 3, delegate(bool bConnected, ulong UID)
            {
                if (!m_open)
                {
                    return;
                }

                m_refreshingServer = false;
                
                m_servers = CNetSys.Instance.GetServerList();
                DoRefreshServerScrAndTabZone(index);
            });
        }
    }

    /// <summary>
    /// In zone mode the argument is a zone ID and is passed on. Otherwise page 0 becomes 1 and
    /// larger pages are clamped to total divided by page size plus one. Cached servers for the page
    /// show at once; if there are none, a request starts at the page's first server (page 3 of size
    /// 20 starts at 41) and the list rebuilds on reply.
    /// </summary>
    public void InitServerListPage(int page)
    {
        if (TortadorVersion.Instance.IsOverSeaNotPrePublish())
        {
            InitServerListZone(page);
            return;
        }
        m_pageID = page;
        if (m_pageID == 0){
            m_pageID += 1;
        }
        int totalNum = CNetSys.Instance.GetTotalNumOfServer();
        int totalPage = totalNum / CNetSys.Instance.m_serverPageCount + 1;
        if (m_pageID > totalPage)
        {
            m_pageID = totalPage;
        }
        m_servers = CNetSys.Instance.GetShowServers(m_pageID);
        if (m_servers != null && m_servers.Count > 0)
        {
            DoRefreshServerScrAndTab();
        }else
        {
            int startID = (m_pageID - 1) * CNetSys.Instance.m_serverPageCount + 1;
            CNetSys.Instance.DoServersPageReq(startID, 2, delegate(bool bConnected, ulong UID)
            {
                m_servers = CNetSys.Instance.GetShowServers(m_pageID);
                if (m_servers != null)
                {
                    DoRefreshServerScrAndTab();
                }
            });
        }
    }

    /// <summary>
    /// m_baseIndex is set before both rebuilds because tab highlighting and focus read it; the tabs
    /// are built before the list.
    /// </summary>
    private void DoRefreshServerScrAndTabZone(int index)
    {
        m_baseIndex = index;
        InitSeverTabScr();
        RefreshDetailServerScr();
    }

    private void DoRefreshServerScrAndTab()
    {
        m_baseIndex = m_pageID - 1;
        InitSeverTabScr();
        RefreshDetailServerScr();
    }
}
