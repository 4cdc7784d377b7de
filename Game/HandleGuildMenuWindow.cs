/*
 * Drives the guild main menu window: it shows the guild's name, level, experience, leader, rank,
 * member count, weekly experience and notice, plus a vertical scroll grid of feature buttons with
 * red-point badges. CreateWindow subscribes to game events, caches transforms and builds the
 * feature table that the grid reads. InitWindow, when opening, creates the scroll view, gives the
 * cat sprite its own layer and camera, and asks the Lua guild boss system for boss info. Clicks
 * are routed by GameObject name to public Action callbacks that the owner assigns and
 * ClearDelegate resets. Grid cells are turned back into a GuildMenuType from their row and cell
 * names.
 */
using UnityEngine;
using ProtoBuf;
using tortador;
using System;
using System.Collections.Generic;


public class HandleGuildMenuWindow : TopBarRoot
{
    /// <summary>
    /// Camera that renders only the cat sprite's layer; set up in InitCatLayer.
    /// </summary>
    private Camera m_catCam;
    private Transform m_slider;
    private Transform m_guildName;
    private Transform m_guildLevel;
    private Transform m_guildExp;
    private Transform m_guildExpNum;
    private Transform m_guildBoss;
    private Transform m_guildRankNum;
    private Transform m_guildMemberNum;
    private Transform m_guildExpWeek;
    private Transform m_announceContext;
    private Transform m_guildAnnounceBtn;
    private Transform m_disbandGuildBtnLabel;
    private Transform m_reNameBtn;
    /// <summary>
    /// Receives the GuildMenuType rebuilt from a clicked grid cell's row and cell names; the other
    /// Actions fire for the fixed named buttons.
    /// </summary>
    public Action<GuildMenuType> m_onInfoClicked;
    public Action m_onAnnounceClicked;
    public Action m_onDisbandClicked;
    public Action m_onRankClicked;
    public Action m_onManageClicked;
    public Action m_onNoteClicked;
    public Action m_onReNameClicked;
    
    private TortaDorScollView m_menuScrollView;
    private Transform m_menuScrollViewRootNode;
    private GameObject m_menuScrollViewItem;
    /// <summary>
    /// Name of the UI item asset loaded as the scroll view's row template in SetUIElement.
    /// </summary>
    private string m_menuScrollViewItemName = "guildMenuItem";
    /// <summary>
    /// Size passed with the row template to CScrollConstruct.
    /// </summary>
    private Vector2 m_menuScrollViewScale = new Vector2(800, 0);
    private List<CScrollConstruct> m_menuScrollViewCSCList;
    /// <summary>
    /// Feature table keyed by GuildMenuType; a grid cell is shown only if its computed type has an
    /// entry here.
    /// </summary>
    private Dictionary<GuildMenuType, MenuData> m_datas;
    /// <summary>
    /// Lua-side guild boss system, used to request boss info on open and to read the Boss cell's
    /// red-point flag.
    /// </summary>
    private LuaSystemRoot guildBossSys;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // Camera setup runs before the base init; the open-only steps below then need the
        // transforms and feature table cached in CreateWindow.
        InitCamera(open, true, true, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitTopBar();
            InitScrollView();
            InitCatLayer();
            SetRedPoint();
            // When the window is being restored rather than opened by the player, the guild
            // system's open handler is invoked directly with a null event payload.
            if (TortaDorWindowMgr.Instance.m_isRecovering)
            {
                GuildSys.Instance.OnOpenedGuildMenuWindow(EEventType.EventTypeNull, null, null);
            }
            guildBossSys.CallLuaFunc("GuildMenuReqBossInfo");
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The guild red-point event redraws the whole window from the guild system's cached guild
        // and self info.
        EventSys.Instance.AddHander(EEventType.UI_Msg_handleRedPointOfGongHui,
            (type, o1, o2) =>
            {
                RefreshWindow(GuildSys.Instance.m_data.m_guildInfo, GuildSys.Instance.m_data.m_selfInfo);
            }
        );

        EventSys.Instance.AddHander(EEventType.Guild_RenameGuild,
            (type, o1, o2) =>
            {
                // The rename event carries the new guild name as its first payload object.
                RefreshGuildName((string)o1);
            }
        );
        guildBossSys = GameRoot.Instance.GetLuaSystem("guildBossSys");
        // SetUIElement must run before InitScrollView, because it builds the row template list
        // that the scroll view is constructed from.
        SetUIElement();
        SetEventListener();
        SetLabelForce("rename/label", 500058);
    }

    private void InitCatLayer()
    {
        Transform tempCatTrans = GetTrans("catSprite");
        // Asks the window manager for a free layer and moves the cat sprite onto it, so only the
        // cat camera draws it.
        int layerIndex = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        NGUITools.SetLayer(tempCatTrans.gameObject, layerIndex);
        Transform tempCatCamTrans = GetTrans("catCamera");
        m_catCam = tempCatCamTrans.GetComponent<Camera>();
        // Culling mask with one bit set; for example, layer 9 gives 1 << 9 = 512, so the camera
        // sees nothing but the cat.
        m_catCam.cullingMask = 1 << layerIndex;
        // Two above the window camera's depth, so the cat renders over the window.
        TortaDorTools.SetCameraDepth(m_catCam, m_cameraStruct.m_depth + 2);
    }

    private void SetRedPoint()
    {
        // The badge on the "member" button under "menu" shows whether the guild system reports
        // pending applications.
        Transform redPoint = GetTrans(GetTrans(GetTrans("menu"), "member"), "redpoint");
        SetActive(redPoint, GuildSys.Instance.CheckApplyRedPoint());
    }


    /// <summary>
    /// One grid entry: the display text and the sprite name used as its icon.
    /// </summary>
    class MenuData
    {
        public string m_name;
        public string m_ico;
        public MenuData()
        {
        }
        public MenuData(string name, string ico)
        {
            m_name = name;
            m_ico = ico;
        }
    }

    private void SetEventListener()
    {
        // Leadership transfer and every applicant change can alter the member badge, so each of
        // these events re-evaluates it.
        EventSys.Instance.AddHander(EEventType.Guild_Transfer,
            (type, o1, o2)=>
            {
                SetRedPoint();
            }
        );

        EventSys.Instance.AddHander(EEventType.Guild_NewApplicant,
            (type, o1, o2) =>
            {
                SetRedPoint();
            }
        );

        EventSys.Instance.AddHander(EEventType.Guild_DelApplicant,
            (type, o1, o2) =>
            {
                SetRedPoint();
            }
        );

        EventSys.Instance.AddHander(EEventType.Guild_PullGuildApproval,
            (type, o1, o2) =>
            {
                SetRedPoint();
            }
        );

        EventSys.Instance.AddHander(EEventType.Guild_OneKeyReject,
            (type, o1, o2) =>
            {
                SetRedPoint();
            }
        );

        EventSys.Instance.AddHander(EEventType.Guild_ApprovalApply,
            (type, o1, o2) =>
            {
                SetRedPoint();
            }
        );

        // The escort red-point event rebuilds the grid so the Yayun cell's badge updates.
        EventSys.Instance.AddHander(EEventType.YunBiao_RedPoint,
            (type, o1, o2) =>
            {
                RefreshMenuScrollView();
            }         
        );

        EventSys.Instance.AddHander(EEventType.Guild_OpenMenuWnd, 
            (type, o1, o2) => 
            {
            }
        );
    }


    /// <summary>
    /// Caches label and button transforms by child path and fills m_datas; a missing child name
    /// gives whatever GetTrans returns for it.
    /// </summary>
    private void SetUIElement()
    {
        Transform guildTitle = GetTrans("guildTitle");
        Transform noticeboard = GetTrans("noticeboard");
        Transform menu = GetTrans("menu");
        //guildTitle
        m_slider = GetTrans(guildTitle, "progress_slider");
        m_guildName = GetTrans(guildTitle, "guildName");
        m_guildLevel = GetTrans(guildTitle, "guildLevel");
        m_guildExp = GetTrans(m_slider, "progressbar");
        m_guildExpNum = GetTrans(m_slider, "expNum");
        
        //noticeboard
        m_guildBoss = GetTrans(GetTrans(noticeboard, "head"), "label");
        m_guildRankNum = GetTrans(GetTrans(noticeboard, "rank"), "label");
        m_guildMemberNum = GetTrans(GetTrans(noticeboard, "member"), "label");
        m_guildExpWeek = GetTrans(GetTrans(noticeboard, "exp"), "label");
        
        m_announceContext = GetTrans(noticeboard, "notice");
        m_guildAnnounceBtn = GetTrans(noticeboard, "edit");
        m_disbandGuildBtnLabel = GetTrans(GetTrans(menu, "exit"), "label");
        m_reNameBtn = GetTrans(noticeboard, "rename");
        
        //Menu Scroll View
        m_datas = new Dictionary<GuildMenuType, MenuData>();
        MenuData infoData = new MenuData(TextData.GetText(EnumText.ET_Guild369), "ico_guild_war");
        m_datas.Add(GuildMenuType.Info, infoData);

        MenuData wzlData = new MenuData(TextData.GetText(EnumText.ET_Guild370), "ico_guild_cangbaoge");
        m_datas.Add(GuildMenuType.TreasureTower, wzlData);

        MenuData yjzData = new MenuData(TextData.GetText(EnumText.ET_Guild371), "ico_guild_fuben");
        m_datas.Add(GuildMenuType.Raid, yjzData);

        MenuData gxData = new MenuData(TextData.GetText(EnumText.ET_Guild372), "ico_guild_shop");
        m_datas.Add(GuildMenuType.Booty, gxData);


        MenuData yjkData = new MenuData(TextData.GetText(EnumText.ET_Guild455), "ico_guild_mine");
        m_datas.Add(GuildMenuType.Mine, yjkData);

        MenuData qstzsx3Data = new MenuData(TextData.GetText(EnumText.ET_Guild410), "ico_guild_shop2");
        m_datas.Add(GuildMenuType.Shop, qstzsx3Data);

        MenuData yunBiaoData = new MenuData(TextData.GetText(100901), "ico_guild_yunbiao");
        m_datas.Add(GuildMenuType.Yayun, yunBiaoData);

        MenuData bossData = new MenuData(TextData.GetText(189201), "ico_guild_boss");
        m_datas.Add(GuildMenuType.Boss, bossData);


        // The cross-server guild war cell exists only when its function switch is on; otherwise
        // its grid slot is hidden.
        if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.ServerGuildWar))
        {
            MenuData serverWarData = new MenuData(TextData.GetText(190092), "ico_guild_kuafu");
            m_datas.Add(GuildMenuType.ISGuildWar, serverWarData);
        }

        // The row template is loaded once and wrapped in a single CScrollConstruct, so every
        // scroll row uses the same prefab.
        m_menuScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_menuScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        m_menuScrollViewCSCList = new List<CScrollConstruct>();
        CScrollConstruct cscTab = new CScrollConstruct(m_menuScrollViewItem, m_menuScrollViewScale);
        m_menuScrollViewCSCList.Add(cscTab);
        m_menuScrollViewRootNode = GetTrans("menu_scroll_view_root");

    }

    private void InitScrollView()
    {
        // Built once; later opens reuse the existing scroll view and only refill it through
        // RefreshMenuScrollView.
        if (NullUtil.IsNull(m_menuScrollView))
        {
            m_menuScrollView = new TortaDorScollView(m_menuScrollViewRootNode, m_menuScrollViewCSCList, ScrollViewDirection.SVD_Vertical, null, true);
        }
    }

    public void RefreshWindow(SCGuildInfoRsp guildInfo, GuildMineInfo mInfo)
    {
        // Both arguments are required; if either is null, an error is logged and nothing is
        // redrawn.
        if (guildInfo == null || mInfo == null)
        {
            CDebug.LogError("HandleGuildMenuWindow.RefreshWindow guildInfo is NUll");
            return;
        }
        RefreshMenuMainWindow(guildInfo, mInfo);
        RefreshMenuScrollView();
    }

    public void RefreshMenuMainWindow(SCGuildInfoRsp guildInfo, GuildMineInfo mInfo)
    {
        if (guildInfo == null || mInfo == null)
        {
            return;
        }

        SetLabel(m_guildName, guildInfo.name);


        // In English, Thai, Turkish and Arabic layouts the level text goes before the number with
        // a space between; in other languages it follows the number directly.
        if (MultilingualSys.Instance.GetLang() == LangEnum.EN
            || MultilingualSys.Instance.GetLang() == LangEnum.TH
            || MultilingualSys.Instance.GetLang() == LangEnum.TR
            || LocalSys.Instance.IsArab)
        {
            SetLabel(m_guildLevel, TextData.GetText(400034) + " " + guildInfo.level);
        }
        else
        {
            SetLabel(m_guildLevel, guildInfo.level + TextData.GetText(400034));
        }
        int nameWidth = m_guildName.GetComponent<UILabel>().width;
        // Reduces to -28 whatever the width; for example, a width of 200 gives 100 - 128 = -28.
        float x = (nameWidth * 1.0f) * 0.5f - (nameWidth + 56) * 0.5f;

        m_guildName.localPosition = new Vector3(x, m_guildName.localPosition.y, 0.0f);

        // Looks up the guild table row for the current level; the table's row count is treated as
        // the maximum level.
        IExtensible ext = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGuildList>(guildInfo.level);
        int maxLevel = ResourceSys.Instance.GetTable<zenrelin.ResGuildList>().Count;
        // Without a row for this level, everything after this point (experience, leader, rank,
        // members, notice, button states) keeps its previous values.
        if (NullUtil.IsNull(ext))
        {
            CDebug.LogError("guild lv error");
            return;
        }
        zenrelin.ResGuild resGuild = ext as zenrelin.ResGuild;

        //满级检测
        if (guildInfo.level == maxLevel && guildInfo.exp >= resGuild.exp - 1)
        {
            SetLabel(m_guildExpNum, TextData.GetText(68018));
        }
        else
        {
            SetLabel(m_guildExpNum, TextData.GetText(400151) + guildInfo.exp + "/" + resGuild.exp);
        }

        UISlider progress = m_slider.GetComponent<UISlider>();
        // Fill fraction is experience over the level's requirement; for example, 250 of 1000 gives
        // 0.25.
        progress.value = (guildInfo.exp * 1.0f) / (resGuild.exp * 1.0f);
        // The bar sprite is hidden at zero experience.
        SetActive(m_guildExp, guildInfo.exp>0);
        SetLabel(m_guildBoss, guildInfo.leader_name);
        SetLabel(m_guildRankNum, guildInfo.rank);
        SetLabel(m_guildMemberNum, guildInfo.member_num + "/" + resGuild.memberNum);
        SetLabel(m_guildExpWeek, guildInfo.week_exp);
        RefreshAnnounce(guildInfo.notice);
        // Any job other than plain Member may edit the notice.
        SetActive(m_guildAnnounceBtn, mInfo.job != (int)EnumGuildManager.Member);
        
        // Only the leader can rename; for everyone else the button is grayed and made unclickable.
        if (mInfo.job == (int)EnumGuildManager.Leader)
        {
            SetGray(m_reNameBtn, false, false);
            SetClickable(m_reNameBtn, true);
        }
        else
        {
            SetGray(m_reNameBtn, true, false);
            SetClickable(m_reNameBtn, false);
        }

        SetLabel(m_disbandGuildBtnLabel, TextData.GetText(EnumText.ET_Guild310));
    }

    /// <summary>
    /// Reapplies the same -28 horizontal offset as RefreshMenuMainWindow after the label text
    /// changes.
    /// </summary>
    public void RefreshGuildName(string guildName)
    {
        SetLabel(m_guildName, guildName);
        int nameWidth = m_guildName.GetComponent<UILabel>().width;
        float x = (nameWidth * 1.0f) * 0.5f - (nameWidth + 56) * 0.5f;

        m_guildName.localPosition = new Vector3(x, m_guildName.localPosition.y, 0.0f);
    }

    public void RefreshAnnounce(string announce)
    {
        string str = announce;
        // An empty notice is replaced by placeholder text; the argument must not be null, because
        // Equals is called on it.
        if (str.Equals(""))
        {
            str = TextData.GetText(EnumText.ET_Guild363);
        }
        SetLabel(m_announceContext, str);
    }


    private void RefreshMenuScrollView()
    {
        int num = 3;
        List<CScrollGet> datas = new List<CScrollGet>();
        // The scroll view calls this delegate with each row transform and its index, and
        // RefreshMenuItem fills that row.
        datas.Add(new CScrollGet(0, num, delegate(Transform trans, int transIndex)
            {
                RefreshMenuItem(trans, transIndex);
            })
        );
        m_menuScrollView.m_noClickWhileDrag = false;
        m_menuScrollView.GetScrollView(datas);
    }

    private void RefreshMenuItem(Transform trans, int transIndex)
    {
        // This row name is parsed back in OnItemClicked, so the "menu_" prefix (five characters)
        // and the index must stay in step with that method.
        trans.name = "menu_" + transIndex;
        for (int i = 1; i <= 3; ++i)
        {
            Transform item = GetTrans(trans, "item_" + i);
            Transform label = GetTrans(item, "label");
            // Each row holds three cells, so cell i of row r maps to type r * 3 + i; for example,
            // row 1, cell 2 gives type 5.
            int type = transIndex * 3 + i;//transIndex权重是3
            GuildMenuType type2 = (GuildMenuType)type;
            UIButtonMessage uiButtonMsg = item.GetComponent<UIButtonMessage>();
            // A type with no entry in m_datas hides both the cell and its label, which leaves
            // unused or switched-off slots blank.
            if (!m_datas.ContainsKey(type2))
            {
                SetActive(label, false);
                SetActive(item, false);
                continue;
            }

            string str = m_datas[type2].m_name;
            string ico = m_datas[type2].m_ico;
            SetLabel(label, str);
            SetSprite(item, ico);
            // Click messages and scale tweening are set each time a cell is filled, so reused row
            // transforms behave the same.
            uiButtonMsg.trigger = UIButtonMessage.Trigger.OnClick;
            uiButtonMsg.mTweenScaleOpen = true;

            // Each feature reads its badge state from the system that owns it; a type not listed
            // here leaves "icon_red" in whatever state it already has.
            if (type2 == GuildMenuType.Raid)
            {
                SetActive(GetTrans(item, "icon_red"), GameRoot.GetGameSystem<GuildSys>().checkHasTimes());
            }
            else if (type2 == GuildMenuType.TreasureTower)
            {
                SetActive(GetTrans(item, "icon_red"), GuildSys.Instance.CanTreasureRedPoint());
            }
            else if (type2 == GuildMenuType.Mine)
            {
                SetActive(GetTrans(item, "icon_red"), GuildSys.Instance.CanMineRedPoint());
            }
            else if (type2 == GuildMenuType.Yayun)
            {
                SetActive(GetTrans(item, "icon_red"), YunBiaoSys.Instance.CheckNeedRedPoint());
            }
            else if (type2 == GuildMenuType.Booty)
            {
                SetActive(GetTrans(item, "icon_red"), GuildSys.Instance.CanBootyRedPoint());
            }
            else if (type2 == GuildMenuType.Info)
            {
                SetActive(GetTrans(item, "icon_red"), CGuildWarSys.Instance.CheckNeedRedPoint());
            }
            else if (type2 == GuildMenuType.ISGuildWar)
            {
                SetActive(GetTrans(item, "icon_red"), CGuildWarSys.Instance.CheckISGWNeedRedPoint());
            }else if(type2 == GuildMenuType.Boss)
            {
                SetActive(GetTrans(item, "icon_red"), guildBossSys.GetLuaBoolData("CheckNeedRedPoint"));
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick rejects are dropped before the base handler runs.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        // Named buttons go to their own callbacks; any other clicked object is treated as a grid
        // cell.
        switch (gb.name)
        {
            case "member":
                OnManageClicked();
                break;
            case "rank":
                OnRankClicked();
                break;
            case "diary":
                OnLogClicked();
                break;
            case "exit":
                OnDisbandClicked();
                break;
            case "edit":
                OnEditClicked();
                break;
            case "rename":
                OnReNameClick();
                break;
            default:
                OnItemClicked(gb.transform);
                break;
        }
    }

   private void OnManageClicked()
    {
        if (!NullUtil.IsNull(m_onManageClicked))
        {
            m_onManageClicked();
        }
    }

   private void OnRankClicked()
   {
       if (!NullUtil.IsNull(m_onRankClicked))
       {
           // The rank callback is handed to the guild system's list pull rather than invoked
           // directly.
           GuildSys.Instance.PullGuildListInTime(m_onRankClicked);
       }
   }

   private void OnLogClicked()
    {
        if (!NullUtil.IsNull(m_onNoteClicked))
        {
            m_onNoteClicked();
        }
    }

   private void OnDisbandClicked()
    {
        if (!NullUtil.IsNull(m_onDisbandClicked))
        {
            m_onDisbandClicked();
        }
    }

   private void OnEditClicked()
    {
        if (!NullUtil.IsNull(m_onAnnounceClicked))
        {
            m_onAnnounceClicked();
        }
    }

    private void OnItemClicked(Transform trans)
    {
        Transform parent = trans.parent;
        if(NullUtil.IsNull(parent))
        {
            return;
        }
        // The parent row name must be longer than the five-character "menu_" prefix to hold an
        // index.
        if (parent.name.Length <= 5)
        {
            return;
        }
        // Rebuilds the type set in RefreshMenuItem: parent "menu_1" gives 1, which times 3 is 3,
        // and clicked "item_2" gives 2, for type 5; if either parse fails, no callback fires.
        string str = parent.name.Substring(5);
        int x1 = 0;
        if(Int32.TryParse(str, out x1))
        {
            int type = x1 * 3;
            str = trans.name.Substring(5);
            int x2 = 0;
            if (Int32.TryParse(str, out x2))
            {
                type += x2;
                if (!NullUtil.IsNull(m_onInfoClicked))
                {
                    m_onInfoClicked((GuildMenuType)type);
                }
            }
        }
    }

    private void OnReNameClick()
    {
        if (!NullUtil.IsNull(m_onReNameClicked))
        {
            m_onReNameClicked();
        }
    }

    /// <summary>
    /// Clears every callback, so clicks after this call do nothing until the owner assigns them
    /// again.
    /// </summary>
    public void ClearDelegate()
    {
        m_onInfoClicked = null;
        m_onAnnounceClicked = null;
        m_onDisbandClicked = null;
        m_onRankClicked = null;
        m_onManageClicked = null;
        m_onNoteClicked = null;
        m_onReNameClicked = null;
    }


}
