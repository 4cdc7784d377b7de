/*
 * Runs a two-page window. The first page lets the player type a new character name, checks it
 * locally and hands it to a callback. The second page lets the player pick friends or guild
 * members to receive rename cards. CreateWindow calls SetUIElement, which caches widgets and
 * builds the scroll-item templates; InitWindow then builds each scroll view once from those roots
 * and lists. Outside code fills the lists through RefreshFriendWindow or RefreshGuildWindow, and
 * clicks are routed by object name in HandleWidgetClick. ridList, isFriendPage and the two member
 * counts hold the selection state that select-all, single toggles, tab switches and the send
 * button share.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using System;
public class HandlePortraitRenameWindow : WindowRoot
{
    /// <summary>
    /// Tells select-all, cancel-all and single-item clicks which list ridList belongs to; only
    /// GotoFriendMemberPage and GotoGuildMemberPage change it.
    /// </summary>
    private bool isFriendPage = true;
    /// <summary>
    /// Role ids currently ticked on the send page. OnSureBtnSendCard passes this same list object
    /// to m_onSendCard, and OnCancelAll, OnCloseBtn2 and the tab buttons empty it.
    /// </summary>
    public List<long> ridList = new List<long>();

    /// <summary>
    /// Read once, when the window object is created, and passed to AuthCharacter.Init and
    /// RandomByCharSex.
    /// </summary>
    private int charType = CAccMgr.Instance.Sex; 
    #region  命名卡相关的(void为function，int为标准返回格式，float string为返回的值)
    /// <summary>
    /// Callbacks set by the owner of the window; each is invoked only when not null.
    /// </summary>
    public System.Action m_onCloseBtnWindow1;
    public System.Action m_onSendPage;
    public System.Action m_onRandomName;
    public System.Action<string> m_onSureBtnWindow1;
    public System.Action<List<long>> m_onSendCard;
    public System.Action m_onFriendMember;
    public System.Action m_onGuildMember;
    public System.Action<string> m_randomChrName;
    #endregion

    private Transform m_selectOrCancel;
    private Transform m_noMemberToSend;
    /// <summary>
    /// Cached texts for the select-all toggle. OnSeletctOrCancelClicked compares the label's
    /// current text against these two to decide which action to run.
    /// </summary>
    private string selectAll;
    private string cancelAll;
    /// <summary>
    /// Row count from the last RefreshFriendWindow call. When ridList.Count reaches this value,
    /// OnItemClicked switches the toggle to "cancel all".
    /// </summary>
    private int frienMemberNum;
    private int guildMemberNum;

    private UIInput m_nameInput;
    private UILabel m_nameLabel;

    private Transform m_friendBtnBG;
    private Transform m_guildBtnBG;

    private Transform m_headIcon;//头像

    #region  好友、行会名字card , 发送图片相关的(二个容器对应的规格，资源配置等等)
    private TortaDorScollView m_friendScrollView;
    private Transform m_friendScrollViewRootNode = null;                   //容器的父

    private string m_friendScrollViewItemName = "renameItem";             //容器内容
    private GameObject m_friendScrollViewItem = null;                     //容器内容
    private Vector2 m_friendScrollViewScale = new Vector2(460, 0);        //容器横竖显示个数
    /// <summary>
    /// Filled in SetUIElement and read in InitScrollView, so the scroll view only gets a real list
    /// if SetUIElement has already run.
    /// </summary>
    private List<CScrollConstruct> m_friendScrollViewCSList = null;       //计算信息

    private TortaDorScollView m_guildScrollView;
    private Transform m_guildScrollViewRootNode = null;                   //容器的父

    private string m_guildScrollViewItemName = "renameItem";              //容器内容
    private GameObject m_guildScrollViewItem = null;                      //容器内容
    private Vector2 m_guildScrollViewScale = new Vector2(800, 0);         //容器横竖显示个数
    private List<CScrollConstruct> m_guildScrollViewCSList = null;        //计算信息

    #endregion

    #region 通用方法
    /// <summary>
    /// Sets up the camera before the base class, which applies the shared window-level handling.
    /// When opening, it also makes sure the scroll views exist and that an AuthCharacter component
    /// is present.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        //设定相机和背景特效
        InitCamera(open);

        //这个很重要，统一的BaseWindow等级控制
        base.InitWindow(open, state);

        if (open == true)
        {
            //打开
            InitScrollView();
            // The component is added and initialised only once; later openings find the existing
            // one and skip Init.
            AuthCharacter charMono = gameObject.GetComponent<AuthCharacter>();
            if (NullUtil.IsNull(charMono))
            {
                charMono = gameObject.AddComponent<AuthCharacter>();
                charMono.Init(false, charType);
            }
        }
    }

    /// <summary>
    /// Builds each scroll view only on the first open, using the root node and construct list set
    /// by SetUIElement. Later calls keep the existing instances.
    /// </summary>
    private void InitScrollView()
    {
        if (NullUtil.IsNull(m_friendScrollView))
        {
            m_friendScrollView = new TortaDorScollView(m_friendScrollViewRootNode, m_friendScrollViewCSList);
            m_friendScrollView.m_hasShowd = false;
        }
        if (NullUtil.IsNull(m_guildScrollView))
        {
            m_guildScrollView = new TortaDorScollView(m_guildScrollViewRootNode, m_guildScrollViewCSList);
            m_guildScrollView.m_hasShowd = false;
        }
    }

    /// <summary>
    /// 初始化UI
    /// </summary>
    protected override void CreateWindow()
    {
      
        // The base class must run first so that the GetTrans lookups in SetUIElement can find the
        // window's child objects.
        base.CreateWindow();
        SetUIElement();
  }

    /// <summary>
    /// 设置UI窗口中的元素内容
    /// </summary>
    private void SetUIElement()
    {
        // Shows the card count as soon as the window is built; OnSureBtnRename and
        // RefreshPortraitRenameWindow refresh it again later.
        RefreshRenameCardNum();
        var renameWindow1 = GetTrans("Window1_Myself");//使用炫名卡

        var input_name = GetTrans(GetTrans(renameWindow1, "ReName_root"), "input_name");
        m_nameInput = input_name.GetComponent<UIInput>();

        UILabel label_name = GetTrans(GetTrans(renameWindow1, "ReName_root"), "label_name").GetComponent<UILabel>();
        m_nameLabel = label_name;

        // Every typed character passes through OnValidate before it reaches the input.
        m_nameInput.onValidate = OnValidate;
        
        m_headIcon = GetTrans(renameWindow1, "headIcon");
        // Avatar -1 is passed for the player's own head icon on the rename page.
        LoadIcon(m_headIcon, GetHeadByAvatar(-1));
        // Must be assigned before RandomByCharSex, which hands this delegate to the event system.
        m_randomChrName = DisplayRandChrName;

        RandomByCharSex(charType);

        AddInputChangeSetLable(input_name.transform);

        var renameWindow2 = GetTrans("Window2_SentCard");//赠送页面

        m_selectOrCancel = GetTrans(renameWindow2, "selectcancel");
        // Both the toggle label and selectAll come from ET_Portrait1153, so the first click on the
        // toggle takes the select-all branch.
        SetLabel(m_selectOrCancel, TextData.GetText(EnumText.ET_Portrait1153));

        m_noMemberToSend = GetTrans(renameWindow2, "noMember");

        selectAll = TextData.GetText(EnumText.ET_Portrait1153);
        cancelAll = TextData.GetText(EnumText.ET_Portrait1154);

        m_friendBtnBG = GetTrans(GetTrans(renameWindow2, "friendbg"), "Select1");
        m_guildBtnBG = GetTrans(GetTrans(renameWindow2, "guildbg"), "Select2");
        SetActive(m_friendBtnBG, true);
        SetActive(m_guildBtnBG, false);

        #region 容器信息
        // One item template per list, each with one CScrollConstruct. The only difference between
        // the two lists is the Vector2 passed with it.
        m_friendScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_friendScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        m_friendScrollViewCSList = new List<CScrollConstruct>();
        CScrollConstruct CSDicItem = new CScrollConstruct(m_friendScrollViewItem, m_friendScrollViewScale);//一个Panel下显示4个条目
        m_friendScrollViewCSList.Add(CSDicItem);//如果需要显示不同样式的Item，那么对应多个CScrollConstruct
        // Only the root is cached here; the scroll view objects themselves are created later in
        // InitScrollView.
        m_friendScrollViewRootNode = GetTrans("friend_scroll_view_root");

        m_guildScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_guildScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        m_guildScrollViewCSList = new List<CScrollConstruct>();
        CScrollConstruct CSDicItem1 = new CScrollConstruct(m_guildScrollViewItem, m_guildScrollViewScale);//一个Panel下显示4个条目
        m_guildScrollViewCSList.Add(CSDicItem1);//如果需要显示不同样式的Item，那么对应多个CScrollConstruct
        m_guildScrollViewRootNode = GetTrans("guilds_scroll_view_root"); 
        #endregion

        // The window always starts on the rename page, with the send page hidden.
        SetActive(GetTrans("Window1_Myself"), true);
        SetActive(GetTrans("Window2_SentCard"), false);
        //一些描述说明
        var renameWindow = GetTrans("ReName_root");
        SetLabel(GetTrans(renameWindow, "note1"), TextData.GetText(600030));
        
    }

    private void RandomByCharSex(int type)
    {
 
        //随机名字
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RandChrName, m_randomChrName);

    }

    /// <summary>
    ///  刷新命名卡数量 
    /// </summary>
    private void RefreshRenameCardNum()
    {
        // Reads the bag entry for item id 100150 and formats its count into the ET_Portrait1152
        // text.
        BagItem bagItem = PackSys.CreateInstance().GetItemByID(100150);//命名卡
        string itemNum = TextData.GetText(EnumText.ET_Portrait1152, bagItem.num.ToString());

        SetLabel(GetTrans("cardNum"), itemNum);//这里是数字
    }

    /// <summary>
    /// 刷新命名卡窗口  
    /// </summary>
    public void RefreshPortraitRenameWindow()
    {
        RefreshRenameCardNum();
        
    }

    /// <summary>
    /// Switches from the rename page to the send page with the friend list showing. It does not
    /// change isFriendPage or the tab highlights.
    /// </summary>
    public void FriendGuildPage()
    {
        SetActive(GetTrans("Window1_Myself"), false);
        SetActive(GetTrans("Window2_SentCard"), true);
        SetActive(GetTrans("friend_scroll_view_root"), true);
        SetActive(GetTrans("guilds_scroll_view_root"), false);
    }

    /// <summary>
    /// 刷新好友界面
    /// </summary>
    public void RefreshFriendWindow(List<FriendInfo> friendMemberInfo)
    {
        // Stored for OnItemClicked, so that ticking the last friend one by one turns the toggle
        // into "cancel all".
        frienMemberNum = friendMemberInfo.Count;

        if (frienMemberNum == 0)
        {//没有好友
            DisplayNoMember(true);

        }
        else
        {//> 0
            DisplayNoMember(false);

            RefreshFriendScrollView(friendMemberInfo);
        }

        // Resets the toggle to "select all" whenever the friend list is reloaded, even when the
        // list is empty.
        SetLabel(m_selectOrCancel, TextData.GetText(EnumText.ET_Portrait1153));
    }

    void RefreshFriendScrollView(List<FriendInfo> friendMemberInfo)
    {
        // Resets the camera position first, so a reload always starts from the top of the list.
        m_friendScrollView.ResetCameraPos();
        int count = friendMemberInfo.Count;
        List<CScrollGet> csgList = new List<CScrollGet>();

        // One CScrollGet covers rows 0 to count. The callback looks up each visible row by index
        // in the captured list, so that list must not shrink while the view is live.
        CScrollGet CSG = new CScrollGet(0, count, (Transform trans, int transIndex) =>
        {
            RefreshFriendItem(trans, transIndex, friendMemberInfo[transIndex]);
        });//从0到全部数量，显示在0个Panel内，初始化的回调函数

        csgList.Add(CSG);

        // Builds the rows in batches of 4 through the callback above.
        m_friendScrollView.InitScrollViewInBatch(csgList, 4);
    }

    private void RefreshFriendItem(Transform trans, int transIndex, FriendInfo data)
    {
        // The row is renamed "friend_" plus the rid. OnItemClicked later reads the rid back from
        // this name.
        trans.name = "friend_" + data.rid;
        var ico = GetTrans(trans, "headico");
        var label_name = GetTrans(trans, "name");
        var label_lv = GetTrans(trans, "lv");

        LoadIcon(ico, GetHeadByAvatar(data.avatar));

        SetLabel(label_name, data.name);

        SetLabel(label_lv, "LV:" + data.level);

    }

    /// <summary>
    /// 刷新行会界面
    /// </summary>
    public void RefreshGuildWindow(List<GuildMember> guildMemberInfo)
    {
        // Stored for OnItemClicked, the same way frienMemberNum is for friends.
        guildMemberNum = guildMemberInfo.Count;

        if (guildMemberNum == 0)
        {
            DisplayNoMember(true);

        }
        else
        {
            DisplayNoMember(false);

            RefreshGuildScrollView(guildMemberInfo);
        }
    }

    void RefreshGuildScrollView(List<GuildMember> guildMemberInfo)
    {
        m_guildScrollView.ResetCameraPos();
        int count = guildMemberInfo.Count;
        List<CScrollGet> csgList = new List<CScrollGet>();

        CScrollGet CSG = new CScrollGet(0, count, (Transform trans, int transIndex) =>
        {
            RefreshGuildItem(trans, transIndex, guildMemberInfo[transIndex]);
        });//从0到全部数量，显示在0个Panel内，初始化的回调函数

        csgList.Add(CSG);

        m_guildScrollView.InitScrollViewInBatch(csgList, 4);
    }

    private void RefreshGuildItem(Transform trans, int transIndex, GuildMember data)
    {
        trans.name = "guilds_" + data.rid;
        var ico = GetTrans(trans, "headico");
        var label_name = GetTrans(trans, "name");
        var label_lv = GetTrans(trans, "lv");

        LoadIcon(ico, GetHeadByAvatar(data.avatar));

        SetLabel(label_name, data.name);

        SetLabel(label_lv, "LV:" + data.level);
    }



    /// <summary>
    ///  重写这个函数来处理响应
    /// </summary>
    /// <param name="gb"></param>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Ignores clicks that come too soon after the last one, before any handler runs.
        if (!CheckBtnCanClick(gb)) return;//按钮点击间隔限制

        base.HandleWidgetClick(gb);

        // Routing depends on the exact GameObject names in the prefab. Renaming a button in the
        // prefab silently sends it to OnOther.
        switch (gb.name)
        {
            case "closebtn1":
                OnCloseBtn1();
                break;
            case "closebtn2":
                OnCloseBtn2();
                break;
            //页面跳转：炫名卡，给好友
            case "bg1":
            case "bg2":
                OnSendPage();
                break;
            //随机名字
            case "ico_randName":
                OnBtnDiceClicked();
                break;
            //确定按钮，炫名卡
            case "surebtn1": 
                OnSureBtnRename();
                break;
            //确定按钮，给好友
            case "surebtn2":
                OnSureBtnSendCard();
                break;
            //全选按钮
            case "selectAllBtn":
                OnSeletctOrCancelClicked();
                break;
            //好友按钮
            case "friendbg":
                OnFriendBtn();
                break;
            //行会按钮
            case "guildbg":
                OnGuildBtn();
                break;
            // Any other name goes to OnOther, which only acts on objects named "checkbox".
            default:
                OnOther(gb.transform);
                break;
        }
    }
    #endregion

    #region 界面更新
    //跳到friend界面
    public void GotoFriendMemberPage()
    {
        // Moves the highlight and the visible list together with the flag, so selection logic and
        // display stay in step.
        isFriendPage = true;
        SetActive(m_friendBtnBG, true);
        SetActive(m_guildBtnBG, false);
        SetActive(GetTrans("friend_scroll_view_root"), true);
        SetActive(GetTrans("guilds_scroll_view_root"), false);
    }

    //跳到guild界面
    public void GotoGuildMemberPage()
    {
        isFriendPage = false;
        SetActive(m_friendBtnBG, false);
        SetActive(m_guildBtnBG, true);
        SetActive(GetTrans("friend_scroll_view_root"), false);
        SetActive(GetTrans("guilds_scroll_view_root"), true);
    }

    /// <summary>
    /// Shows or hides the empty-list notice; both RefreshFriendWindow and RefreshGuildWindow call
    /// it.
    /// </summary>
    public void DisplayNoMember(bool isOn = false)
    {
        SetActive(m_noMemberToSend, isOn);
    }
    #endregion

    #region  事件响应
    private void OnCloseBtn1()
    {
        // Closing the rename page only notifies the owner; the window does not hide itself here.
        if (!NullUtil.IsNull(m_onCloseBtnWindow1))
        {
            m_onCloseBtnWindow1();
        }
    }

    public void OnCloseBtn2()
    {
        //关闭时选择状态
        bool isOn = GetTrans("friend_scroll_view_root").gameObject.activeSelf;
        
        // Unticks the rows of whichever list is visible. This must come before ridList is cleared,
        // because SetStateDisplay does nothing when ridList is empty.
        SetStateDisplay(isOn, false);

        //还原清空
        ridList.Clear();

        //关闭后为好友界面
        GotoFriendMemberPage();

        // After closing, the send page is hidden and the rename page shown, with the friend tab
        // ready for the next visit.
        SetActive(GetTrans("Window1_Myself"), true);
        SetActive(GetTrans("Window2_SentCard"), false);

    }

    private void OnSendPage()
    {
        if (!NullUtil.IsNull(m_onSendPage))
        {
            m_onSendPage();
        }
    }

    /// <summary>
    /// 点击了确定按钮
    /// </summary>
    private void OnSureBtnRename()
    {
        // All checks run on a lowercased copy of the text.
        string chrName = m_nameInput.value;
        chrName = chrName.ToLower();
        // Removes the first literal backslash-n pair (two characters). For example "Hero\nX"
        // becomes "hero\nx", then "herox".
        int tempstrlength = chrName.IndexOf("\\n");
        if (tempstrlength >= 0)
        {
            chrName = chrName.Remove(tempstrlength, 2);
        }

        // A result of 1 or 2 opens the shared error window, with its static ids set first.
        int result = CheckNewName(chrName);
        if (result == 1)
        {
            //输入的屏蔽字
            HandleErrorWindow.m_contentID = 11;
            HandleErrorWindow.m_yesTextID = 51;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
        }
        else if (result == 2)
        {
            //输入的不能超过十二个字
            HandleErrorWindow.m_contentID = 108103;
            HandleErrorWindow.m_yesTextID = 51;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
        }
        else if (result == 0)
        {
            if (!NullUtil.IsNull(m_onSureBtnWindow1))
            {
                // The comparison uses the lowercased, stripped name, so it only matches if
                // CAccMgr.Instance.Name is stored in the same form.
                if (chrName == CAccMgr.Instance.Name)
                {
                   
                    //要更改的名字与原名一致
                    HandleErrorWindow.m_contentStr = TextData.GetText(103012);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,true);
                }
                else
                {
                    // The callback receives the raw input text, not the lowercased and stripped
                    // chrName that passed the checks.
                    m_onSureBtnWindow1(m_nameInput.value);
                    // The card count is read again right after the request is handed off, so it
                    // only changes if the callback has already updated the bag.
                    RefreshRenameCardNum();
                }

            }

        }
    }

    /// <summary>
    /// 检查新的名字是否符合规定
    /// </summary>
    /// <param name="chrName">新的名字</param>
    /// <returns>名字是否OK，
    ///    1：屏蔽字，
    ///    2：长度超过12
    ///    0：没问题</returns>
    private int CheckNewName(string chrName)
    {
        // Returns only 0, 1 or 2, and OnSureBtnRename has a branch for each.
        int result = 0;

        //屏蔽字查询
        if (CChatSys.Instance.NameHaveBannedWord(chrName))
        {
            result = 1;
        }


        // This check runs after the banned-word check and overwrites it. A name that is both
        // banned and too long or empty reports 2. The 12 limit counts through
        // TortaDorTools.GetCharacterCount, not string.Length.
        if (TortaDorTools.GetCharacterCount(chrName) > 12 || chrName.Equals(""))
        {
            result = 2;
        }


        // The result is 0 only when both checks pass.
        return result;
    }

    /// <summary>
    /// 随机名字
    /// </summary>
    private void OnBtnDiceClicked()
    {
        // The same handler is passed to the event system under RandChrName; a name that comes back
        // is shown by DisplayRandChrName.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RandChrName, m_randomChrName);
    }

    private void OnSeletctOrCancelClicked()
    {
        // The action is chosen from the label's current text. If the text matches neither cached
        // string, nothing happens.
        string label = m_selectOrCancel.GetComponent<UILabel>().text;
        if (label == selectAll)
        {
            OnSeletctAll();

            SetLabel(m_selectOrCancel, cancelAll);
        }
        else if (label == cancelAll)
        {
            OnCancelAll();

            SetLabel(m_selectOrCancel, selectAll);
        }
    }

    private void OnSeletctAll()
    {
        // Collects the ids of the active list first, then merges them into ridList, skipping any
        // already present. Existing selections are therefore kept and not duplicated.
        List<long> idList = new List<long>();
        if (isFriendPage)
        {
            // A null list leaves ridList and the ticks unchanged.
            List<FriendInfo> footerList = FriendSys.getInstance().GetFriendList();

            if (NullUtil.IsNull(footerList))
            {
                return;
            }
            for (int i = 0; i < footerList.Count; i++)
            {
                idList.Add(footerList[i].rid);
            }

            for (int i = 0; i < idList.Count; i++)
            {
                if (NullUtil.IsNull(ridList))
                {
                    ridList.Add(idList[i]);
                }
                else
                {
                    // Despite its name, needAdd is true when the id is already in ridList; only
                    // ids not found are added.
                    bool needAdd = false;
                    for (int j = 0; j < ridList.Count; j++)
                    {
                        if (idList[i] == ridList[j])
                        {
                            needAdd = true;
                            break;
                        }
                    }
                    if (!needAdd)
                    {
                        ridList.Add(idList[i]);
                    }
                }
            }

        }
        else
        {
            List<GuildMember> headers = GuildSys.Instance.GetMyGuildMemberList();
            if (NullUtil.IsNull(headers))
            {
                return;
            }
            
            #region 获取headers里自己的rid，并remove
            // Drops the entry whose rid equals the player's own RID before ids are collected.
            // Removal is done directly on the list returned by GuildSys.
            for (int i = 0; i < headers.Count; i++)
            {
               long clientRid = CAccMgr.Instance.RID;
               if (headers[i].rid == clientRid)
               {
                   headers.Remove(headers[i]);
               }
            }
            #endregion
            
            for (int i = 0; i < headers.Count; i++)
            {
                idList.Add(headers[i].rid);
            }

            for (int i = 0; i < idList.Count; i++)
            {
                if (NullUtil.IsNull(ridList))
                {
                    ridList.Add(idList[i]);
                }
                else
                {
                    bool needAdd = false;
                    for (int j = 0; j < ridList.Count; j++)
                    {
                        if (idList[i] == ridList[j])
                        {
                            needAdd = true;
                            break;
                        }
                    }
                    if (!needAdd)
                    {
                        ridList.Add(idList[i]);
                    }
                }
            }
        }
        // Ticks every row of the current list. It is skipped when ridList ended up empty.
        SetStateDisplay(isFriendPage, true);
    }

    private void OnCancelAll()
    {
        // Unticking must happen before the clear, because SetStateDisplay returns early on an
        // empty ridList.
        SetStateDisplay(isFriendPage, false);

        ridList.Clear();
    }

    private void SetStateDisplay(bool isFriendPage , bool isOn)
    {
        // With nothing selected there is nothing to untick, so the row walk is skipped. Callers
        // that untick rely on calling this before clearing.
        if (ridList.Count == 0)
        {
            return;
        }

        Transform root = null;
        if (isFriendPage)
        {
            // The row container is a child with the same name as the root it sits under.
            root = GetTrans(GetTrans("friend_scroll_view_root"), "friend_scroll_view_root");
        }
        else
        {
            root = GetTrans(GetTrans("guilds_scroll_view_root"), "guilds_scroll_view_root");
        }

        List<Transform> list = new List<Transform>();
        // Each row's "check" child is set to the same state. Rows are not matched against ridList,
        // so rows without a selection are ticked too.
        foreach (Transform child in root)
        {
            list.Add(child);
        }

        for (int i = 0; i < list.Count; i++)
        {
            Transform checkTrans = GetTrans(list[i], "check");
            SetActive(checkTrans, isOn);
        }
    }

    private void OnFriendBtn()
    {
        SetLabel(m_selectOrCancel, TextData.GetText(EnumText.ET_Portrait1153));

        // The label is reset before this check, so clicking the tab that is already active only
        // resets the label. When switching, the guild rows are unticked and ridList emptied before
        // m_onFriendMember runs.
        if (m_friendBtnBG.gameObject.activeSelf)
        {
            return;
        }

        //页面切换将全选去除
        SetStateDisplay(false,false);

        //清空
        ridList.Clear();

        if (!NullUtil.IsNull(m_onFriendMember))
        {
            m_onFriendMember();
        }
    }

    private void OnGuildBtn()
    {
        SetLabel(m_selectOrCancel, TextData.GetText(EnumText.ET_Portrait1153));

        if (m_guildBtnBG.gameObject.activeSelf)
        {
            return;
        }

        //页面切换将全选去除
        SetStateDisplay(true, false);

        //清空
        ridList.Clear();

        if (!NullUtil.IsNull(m_onGuildMember))
        {
            m_onGuildMember();
        }
    }


    private void OnOther(Transform gb)
    {
        // Only checkbox objects inside scroll rows are handled; other unmatched clicks are
        // ignored.
        if (gb.name == "checkbox")
        {
            OnItemClicked(gb);
        }
    }

    private void OnItemClicked(Transform trans)
    {
        #region 设置状态
        // The row that holds the checkbox is expected to be named "friend_<rid>" or
        // "guilds_<rid>".
        Transform checkTrans = trans.parent;
        if (NullUtil.IsNull(checkTrans))
        {
            return;
        }
        // Parents with very short names, such as those outside a row, are skipped.
        if (checkTrans.name.Length <= 5)
        {
            return;
        }

        // Both prefixes are seven characters long, so Substring(7) leaves just the rid. For
        // example "guilds_42" gives "42".
        string ridStr = checkTrans.name.Substring(7);

        long rid;

        // A name that does not end in a number logs an error and changes nothing.
        if (long.TryParse(ridStr, out rid))
        {
            Transform selectTran = trans.FindChild("check");

            // The "check" child under the checkbox is the only record of whether this row is
            // ticked.
            bool isOn = selectTran.gameObject.activeSelf;

            if (isOn)
            {
                SetActive(selectTran, false);

                //id集合一定有数据
                if (!NullUtil.IsNull(ridList))
                {
                    // Removes every occurrence of the rid from ridList.
                    for (int i = 0; i < ridList.Count; i++)
                    {
                        if (ridList[i] == rid)
                        {
                            ridList.Remove(ridList[i]);
                        }
                    }
                }
                SetLabel(m_selectOrCancel, selectAll);

            }
            else
            {
                SetActive(selectTran, true);

                // Added without a duplicate check. The tick state normally keeps a rid from being
                // added twice.
                ridList.Add(rid);

                if (isFriendPage)
                {
                    // When the count matches the list size, the toggle becomes "cancel all". For
                    // example, with 3 friends, ticking the third one brings the count to 3.
                    if (ridList.Count == frienMemberNum)
                    {
                        SetLabel(m_selectOrCancel, cancelAll);
                    }
                }
                else
                {
                    if (ridList.Count == guildMemberNum)
                    {
                        SetLabel(m_selectOrCancel, cancelAll);
                    }
                }
            }

        }
        else
        {
            CDebug.LogError("get RID error");
        }
        #endregion
    }

    /// <summary>
    /// 确定按钮 添加赠送命名卡
    /// </summary>
    private void OnSureBtnSendCard()
    {
        //检查是否选择赠送对象
        if (ridList.Count == 0)
        {
            // Shows a tip instead of sending when nothing is ticked.
            ShowTips(TextData.GetText(EnumText.ET_Portrait1155));
            return;
        }
        
        // The owner receives the live ridList. Later clears or changes to the selection also
        // affect what the owner holds.
        if (!NullUtil.IsNull(ridList) && !NullUtil.IsNull(m_onSendCard))
        {
            m_onSendCard(ridList);
        }
    }

    private void DisplayRandChrName(string chrName)
    {
        // Writes the name into both the input and the separate label, so the two show the same
        // text.
        m_nameInput.value = chrName;
        SetLabel(m_nameLabel, chrName);
    }

    //清除的方法
    public void ClearDelegate()
    {
        // Nulls the owner-set callbacks. Since every invocation in this class checks for null
        // first, later clicks simply do nothing.
        m_onCloseBtnWindow1 = null;
        m_onSendPage    = null;
        m_onRandomName = null;
        m_onSureBtnWindow1 = null;
        m_onFriendMember = null;
        m_onGuildMember = null;
        m_onSendCard = null;
    }
    #endregion

    #region 输入时限制
    private static char OnValidate(string textold, int charIndex, char addChar)
    {
        // Rejects newlines, spaces and tabs. Returning '\0' to UIInput.onValidate drops the typed
        // character; any other character is returned unchanged.
        if (addChar == '\n' || addChar == ' ' || addChar == '\t'
            )
        {
            return '\0';//不输入这个东西
        }
        return addChar;
    }

 

    #endregion

}
