/*
 * Shows the player's mail as a vertical scroll list, lets a row open a detail window, and claims
 * the attachments of every mail in one request. On open, the window reads the mail count and id
 * list from the mail system and asks the scroll view for one row per mail. The scroll view then
 * calls itemShow_result for each row, which fills rows in list order using a running index reset
 * before each build. A claim-all click scans the id list for mails with drops and totals their
 * items by id. It then sends one request whose reply marks those mails read, removes them, reopens
 * this window and shows a reward summary, while Update keeps a scroll bar in step with the drag
 * camera using bounds computed when the list was built.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
using System;

/// <summary>
/// CreateWindow loads the row prefab once, InitWindow(true) builds the list, and InitWindow(false)
/// posts the red-point state on close.
/// </summary>
public class EmailMainWindow : WindowRoot
{
    /// <summary>
    /// Size of one mail row; its y value (135) is added once per row to the total list height in
    /// updateScrollBarPara, so changing it moves both the row layout and the scroll bar range.
    /// </summary>
    private Vector2 m_infoScrollViewScale = new Vector2(512, 135);
    /// <summary>
    /// Row templates handed to the scroll view; CreateWindow clears and refills it with a single
    /// entry, so a repeated create does not add duplicates.
    /// </summary>
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    /// <summary>
    /// Mail ids in display order; reloaded from the mail system on open, on the drop check and on
    /// claim-all, and indexed by row position when a row is filled or clicked.
    /// </summary>
    private List<int> m_emailIdList = new List<int>();
    /// <summary>
    /// Drop item id mapped to its total count across all mails with attachments; built by
    /// HandleGetAll and read by the claim reply to build the reward list.
    /// </summary>
    private Dictionary<int, int> m_itemDic = new Dictionary<int, int>();
    /// <summary>
    /// Ids of the mails that had attachments when the claim was gathered; the reply handler updates
    /// and removes only these.
    /// </summary>
    private List<int> m_removeList = new List<int>();

    private GameObject m_emailItem;
    /// <summary>
    /// Mail count read on open; caps how many rows itemShow_result fills and how many row names the
    /// click handler tries to match.
    /// </summary>
    private int m_emailCount = 0;
    /// <summary>
    /// Position in m_emailIdList of the next row to fill; reset to 0 before each build, so rows get
    /// data in the order the callbacks arrive.
    /// </summary>
    private int showEmailItemIndex = 0;
    
    private Transform m_selectTrans;
    private BoxCollider m_dragCameraBoxColider;

    public int index = 0;

    private bool isNetTest = false;

    private ScrollViewDirection m_direction = ScrollViewDirection.SVD_Vertical;
    private TortaDorScollView m_scrollView;
    /// <summary>
    /// Scroll range of the drag camera: x and y are its start position, and height is how far the
    /// content extends past the visible area; Update divides by it to place the bar.
    /// </summary>
    private Rect m_dragBox;
    private Vector3 m_dragCameraStartPos;
    private Transform m_scrollBarTrans;
    private float m_totalScrollViewHeight;
    Vector3 m_dragCameraVisibleSize;

    private UIDraggableCamera m_draggableCamera;

    #region mono
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            // On close, raises the new-mail UI event carrying the result of the mail system's
            // red-point check.
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_EmailNewMsg, GameRoot.GetGameSystem<CEmailSys>().checkRedPoint());
        }

    }
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();

        // The row prefab is loaded with the never-release storage type, then wrapped with the row
        // size and itemShow_result as the fill callback.
        m_emailItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "EmailItem", RessStorgeType.RST_Never);

        CScrollConstruct cscForInfo = new CScrollConstruct(m_emailItem, m_infoScrollViewScale, 1, itemShow_result);
        m_cscList.Clear();
        m_cscList.Add(cscForInfo);
    }
    /// <summary>
    /// Fill callback for one row. It ignores key_index and index and takes the mail at
    /// showEmailItemIndex, so it relies on being called once per row in list order after
    /// InitWindowDetail resets the counter; calls past m_emailCount leave the row untouched.
    /// </summary>
    public void itemShow_result(Transform trans, int key_index, int index)
    {
        if (showEmailItemIndex < m_emailCount)
        {
            CEmailSys.CEmailItem item = GameRoot.GetGameSystem<CEmailSys>().getSingleEmailById(m_emailIdList[showEmailItemIndex]);

            // A mail with attachments shows its reward icon; a mail without shows an envelope
            // whose sprite depends on the read flag, where 0 means unread.
            int emailItemCount = item.m_dropItemList.Count;
            if (emailItemCount > 0) 
            {
                ShowItemIcon(GetTrans(trans, "ico_item"), item);
            }
            else 
            {
                if (item.m_isReaded == 0)
                {
                    LoadIcon(GetTrans(trans, "ico_item"), "ico_mail_envelop2");
                }
                else 
                {
                    LoadIcon(GetTrans(trans, "ico_item"), "ico_mail_envelop1");
                }
                // A mail without attachments gets no quality frame.
                SetActive(GetTrans(trans, "square_item"), false);
            }

            setItemReadStatus(trans, item);

            // The row name encodes the list position, e.g. the third row becomes EmailItem2;
            // HandleWidgetClick matches clicks against these names to recover the mail id.
            trans.gameObject.name = "EmailItem" + showEmailItemIndex;
            showEmailItemIndex += 1;
        }
    }

    /// <summary>
    /// Chooses the icon item: the diamond reward first, then the coin reward, otherwise the first
    /// drop item. Callers only reach this with a non-empty drop list, so index 0 exists.
    /// </summary>
    private void ShowItemIcon(Transform trans, CEmailSys.CEmailItem emailItem) 
    {
        int id = emailItem.m_dropItemList[0].id;

        if (emailItem.m_diamond != null)
        {
            id = emailItem.m_diamond.id;
        }
        else if (emailItem.m_coin != null) 
        {
            id = emailItem.m_coin.id;
        }

        ResItem source = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id);
        LoadIcon(trans, source.icon);
        // The quality frame is looked up under the icon's grandparent, so the icon's depth in the
        // row prefab matters for this lookup.
        Transform squareItemTrans = GetTrans(trans.parent.parent, "square_item");
        SetActive(squareItemTrans, true);
        SetItemQulity(squareItemTrans, source);
        CheckGemIsCanShow(trans.parent, source, true, GetTrans(trans.parent, "ico_item"));
    }

    //按键事件处理
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick are dropped before any handling.
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string goName = gb.name;
        CDebug.Log(goName);

        switch (goName)
        {
            case "btn_bg":
                {
                    InitWindow(false);
                    return;
                }
            case "btn_close":
                {
                    InitWindow(false);
                    return;
                }
            // If any mail has attachments, claim them all; otherwise the button only closes the
            // window, and InitWindowDetail sets the button label to match.
            case "btn_getAll":
                {
                    if (CheckHaveDropEmailItem())
                    {
                        HandleGetAll();
                        return;
                    }
                    else 
                    {
                        InitWindow(false);
                    }
                    break;
                }
            default: break;
        }

        // Any other click may be a row: names EmailItem0 through EmailItem(n-1) map back to
        // m_emailIdList by position, select that mail, open the notice window and play the read
        // sound. The loop is bounded by both the count and the list length.
        string preName = "EmailItem";
        for (int i = 0; i < m_emailCount && i < m_emailIdList.Count; i++)
        {
            string str_selectBtn = preName + i;
            if (goName == str_selectBtn)
            {
                GameRoot.GetGameSystem<CEmailSys>().setSelectEmailId(m_emailIdList[i]);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Email_notice_ui_window, true);

                PlayUISound(EnumUISounds.ES_Read);
            }
        }
    }

    /// <summary>
    /// Reloads m_emailIdList as a side effect, then returns true at the first mail with a non-empty
    /// drop list; an empty mailbox returns false.
    /// </summary>
    private bool CheckHaveDropEmailItem()
    {
        m_emailIdList = GameRoot.GetGameSystem<CEmailSys>().getEmailIdList();

        foreach (int id in m_emailIdList)
        {
            CEmailSys.CEmailItem item = GameRoot.GetGameSystem<CEmailSys>().getSingleEmailById(id);

            if (item.m_dropItemList.Count > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Rebuilds the claim state from scratch. Null mails are skipped, each mail with drops goes
    /// into m_removeList, and counts are summed per item id; e.g. mails dropping {101:2} and
    /// {101:3, 205:1} give m_itemDic {101:5, 205:1}.
    /// </summary>
    private void HandleGetAll()
    {
        m_itemDic.Clear();
        m_removeList.Clear();
        m_emailIdList = GameRoot.GetGameSystem<CEmailSys>().getEmailIdList();

        foreach (int id in m_emailIdList)
        {
            CEmailSys.CEmailItem item = GameRoot.GetGameSystem<CEmailSys>().getSingleEmailById(id);
            if (item != null)
            {
                if (item.m_dropItemList.Count > 0)
                {
                    m_removeList.Add(item.m_mailId);
                }

                for (int i = 0; i < item.m_dropItemList.Count; i++)
                {
                    if (m_itemDic.ContainsKey(item.m_dropItemList[i].id))
                    {
                        m_itemDic[item.m_dropItemList[i].id] += item.m_dropItemList[i].num;
                    }
                    else
                    {
                        m_itemDic.Add(item.m_dropItemList[i].id, item.m_dropItemList[i].num);
                    }
                }
            }
        }

        // The request is sent only when something was gathered; otherwise an error window opens
        // with text 400061.
        if (m_itemDic.Count > 0)
        {
            sendGetAllEmailDropReq();
        }
        else
        {
            HandleErrorWindow.m_contentStr=TextData.GetText(400061);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
        }
    }

    /// <summary>
    /// Sets the row's unread marker, time label and title. An unread mail shows its formatted send
    /// time; a read mail shows the time remaining in its lifetime, counted from the read time using
    /// the day count of its text entry.
    /// </summary>
    private void setItemReadStatus(Transform trans, CEmailSys.CEmailItem emailItem)
    {
        string sendTime = GameRoot.GetGameSystem<CEmailSys>().getDateBySecond(emailItem.m_time);
        ResEmailItem tItem = (ResEmailItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEmailList>(emailItem.m_textId);
        if (emailItem.m_isReaded == 0)
        {
            SetActive(GetTrans(trans, "ico_select"), true);
            
            SetLabel(GetTrans(trans, "txt_send_time"), sendTime);
        }
        else
        {
            SetActive(GetTrans(trans, "ico_select"), false);

            // A read mail with no recorded read time shows the full configured day count.
            if (emailItem.m_readTime == 0)
            {
                int a = tItem.day;
                SetLabel(GetTrans(trans, "txt_send_time"), a + TextData.GetText(400063));
            }
            else
            {
                long now_time = TimerSys.Instance.GetCurrentDateTimeLong();
                int a = tItem.day;
                // Seconds left in the lifetime after the read time, minus one so exact day
                // boundaries round down. E.g. day=3, read 10 hours ago: 259200-36000-1=223199 s,
                // so dayNum=223199/86400+1=3.
                int sceond = 24 * 60 * 60 * (tItem.day) - (int)(now_time - emailItem.m_readTime) - 1;
                int dayNum = sceond / (24 * 60 * 60) + 1;
                if (dayNum > 1)
                {
                    // The day format depends on the locale: some branches substitute the number
                    // into text 400063, others prepend it.
                    if (LocalSys.Instance.IsSMT() && MultilingualSys.Instance.GetLang() != LangEnum.ZN)
                    {
                        SetLabel(GetTrans(trans, "txt_send_time"), TextData.GetText(400063,new string[]{dayNum.ToString()}));
                    }
                    else if (LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()))
                    {
                        SetLabel(GetTrans(trans, "txt_send_time"), TextData.GetText(400063, new string[] { dayNum.ToString() }));
                    }
                    else
                    {
                        SetLabel(GetTrans(trans, "txt_send_time"), dayNum.ToString() +TextData.GetText(400063));
                    }
                }
                else
                {
                    // With one day or less left, whole hours are shown, e.g. 5000 s gives 1; under
                    // one hour a fixed text (400065) is shown instead.
                    int hourNum = sceond / (60 * 60);
                    if (hourNum >= 1)
                    {
                        if (LocalSys.Instance.IsSMT() && MultilingualSys.Instance.GetLang() != LangEnum.ZN)
                        {
                            SetLabel(GetTrans(trans, "txt_send_time"), TextData.GetText(400064,new string[] { hourNum.ToString() }));
                        }
                        else if (MultilingualSys.Instance.GetLang() == LangEnum.ZN)
                        {
                            SetLabel(GetTrans(trans, "txt_send_time"), hourNum.ToString()+TextData.GetText(400064));
                        }
                        else if (LocalSys.Instance.Language == EnumLocalLanguage.tr)
                        {
                            SetLabel(GetTrans(trans, "txt_send_time"), hourNum.ToString() + TextData.GetText(400064));
                        }
                        else
                        {
                            SetLabel(GetTrans(trans, "txt_send_time"), TextData.GetText(400064, new string[] { hourNum.ToString() }));
                        }
                    }
                    else
                    {
                        SetLabel(GetTrans(trans, "txt_send_time"), TextData.GetText(400065));
                    }
                }
                // More than three days (259200 s) after reading, the label is cleared, overriding
                // whatever was set above.
                if ((int)(now_time - emailItem.m_readTime) > 3 * 24 * 3600)
                {
                    SetLabel(GetTrans(trans, "txt_send_time"), "");
                }
            }
        }


        {
            // The title comes from the mail system's text lookup for this mail, whatever the read
            // state.
            ResEmailItem tResItem = GameRoot.GetGameSystem<CEmailSys>().GetEmailTextTitle(emailItem);
            SetLabel(GetTrans(trans, "txt_title_name"), tResItem.title);
        }
    }
    #endregion

    /// <summary>
    /// Runs on every open. It refreshes the count and ids, creates the scroll view once and then
    /// reuses it, resets the fill counter before requesting m_emailCount rows, and then sets the
    /// texts and scroll bar bounds.
    /// </summary>
    private void InitWindowDetail()
    {
        m_emailCount = GameRoot.GetGameSystem<CEmailSys>().getEmailCount();
        m_emailIdList = GameRoot.GetGameSystem<CEmailSys>().getEmailIdList();
        //初始化信息滚动条
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, m_direction, null, false);
            m_scrollView.m_hasShowd = false;
        }
        List<CScrollGet> scrollGetList = new List<CScrollGet>();
        scrollGetList.Clear();
        // Must be reset before GetScrollView so the fill callbacks start at the first mail.
        showEmailItemIndex = 0;
        scrollGetList.Add(new CScrollGet(0, m_emailCount, null));
        m_scrollView.GetScrollView(scrollGetList);

        SetLabel(GetTrans("txt_title"), TextData.GetText(1805));
        //ui text
        if (m_emailCount > 0)
        {
            SetActive(GetTrans("txt_no_email"), false);
        }
        else 
        {
            SetActive(GetTrans("txt_no_email"), true);
            SetLabel(GetTrans("txt_no_email"), TextData.GetText(1804));
        }

        // The button label reflects whether a claim-all is possible, matching the branch
        // HandleWidgetClick takes.
        if (CheckHaveDropEmailItem())
        {
            SetLabel(GetTrans("txt_btn_name"), TextData.GetText(1818));
        }
        else
        {
            SetLabel(GetTrans("txt_btn_name"), TextData.GetText(1819));
        }
        //滚动条相关初始化
        initScrollBarPara();
        // initScrollBarPara zeroes the accumulated height, so it must run first; otherwise this
        // call would add to the total from the previous open.
        updateScrollBarPara(m_emailCount);
    }

    /// <summary>
    /// Sends a single mail-read request with mail_id 0. The reply handler uses m_removeList and
    /// m_itemDic exactly as HandleGetAll left them.
    /// </summary>
    private void sendGetAllEmailDropReq()
    {
        var msgBody = new CSPackageBody();
        CSMailReadedReq req = new CSMailReadedReq();
        req.mail_id = 0;
        msgBody.MailReadedReq = req;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_MAIL_READED, msgBody, delegate(SCPackage msg)
        {
            // On reply, each gathered mail that still has drops is updated with flag 1 and
            // removed, and the id list is re-sorted. The window is then reopened so it rebuilds, a
            // delayed sound plays, and the summed rewards are stored for the completion window.
            foreach(int id in m_removeList)
            {
                CEmailSys.CEmailItem item = GameRoot.GetGameSystem<CEmailSys>().getSingleEmailById(id);
                if (item != null && item.m_dropItemList.Count > 0)
                {
                    GameRoot.GetGameSystem<CEmailSys>().updateSingleEmailById(id, 1);
                    GameRoot.GetGameSystem<CEmailSys>().removeReadEmailId(id);
                }
            }
            GameRoot.GetGameSystem<CEmailSys>().SortEmailIdList();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Email_ui_window, true);
            PlayerDelayUISound(EnumUISounds.UI_Annex_Extraction_1);
            List<RewardItem> itemList = new List<RewardItem>();
            string tip1 = TextData.GetText(400066);
            foreach (KeyValuePair<int, int> item in m_itemDic)
            {
                itemList.Add(new RewardItem(item.Key, item.Value));
            }
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(tip1, itemList));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
        }, null, true, false, true);
    }

    /// <summary>
    /// Counts the passes needed to remove "STR" until none remain. Each pass removes every
    /// occurrence, so "aSTRbSTR" gives 1, while "SSTRTR" gives 2 because the first removal joins
    /// the pieces into a new "STR".
    /// </summary>
    private int getStringParaNum(string str)
    {
        int i = 0;
        string tempStr = str;
        while(tempStr.Contains("STR"))
        {
            tempStr = tempStr.Replace("STR", "");
            i += 1;
        }
        return i;
    }

    /// <summary>
    /// Resets the height total and takes the drag camera's start position and visible size from its
    /// collider; the bar starts hidden.
    /// </summary>
    private void initScrollBarPara()
    {
        m_totalScrollViewHeight = 0;
        //拖动容器的视野和位置
        m_draggableCamera = m_scrollView.getDraggableCamera();
        m_dragCameraBoxColider = GetTrans("DraggableCamera").GetComponent<BoxCollider>();
        m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
        //滚动条
        m_scrollBarTrans = GetTrans("scroll_bar");
        SetActive(m_scrollBarTrans, false);
        BoxCollider boxCollider = m_draggableCamera.transform.GetComponent<BoxCollider>();
        m_dragCameraVisibleSize = boxCollider.size;

    }

    /// <summary>
    /// Adds count rows to the height total and shows the bar only when the content is taller than
    /// the visible area. The drag box height is the overflow, e.g. 5 rows = 675 against a visible
    /// height of 400 gives 275.
    /// </summary>
    private void updateScrollBarPara(int count)
    {
        m_totalScrollViewHeight += m_infoScrollViewScale.y * count;
        if (m_totalScrollViewHeight <= m_dragCameraVisibleSize.y)
        {
            SetActive(m_scrollBarTrans, false);
        }
        else
        {
            SetActive(m_scrollBarTrans, true);

        }

        m_dragBox = new Rect(m_dragCameraStartPos.x, m_dragCameraStartPos.y,
                            -m_dragCameraVisibleSize.x, m_totalScrollViewHeight - m_dragCameraVisibleSize.y);
    }


    /// <summary>
    /// Each frame, the bar size is visible/(visible+overflow), e.g. 1/(275/400+1)≈0.59. The value
    /// is how far the camera has moved from its start divided by the overflow, clamped to 0..1.
    /// Nothing runs until initScrollBarPara has set m_scrollBarTrans, and the horizontal branch
    /// does the same along x.
    /// </summary>
    public void Update()
    {
        if (m_scrollBarTrans != null)
        {
            UIScrollBar scrollBar = m_scrollBarTrans.GetComponent<UIScrollBar>();
            if (m_direction == ScrollViewDirection.SVD_Vertical)
            {
                scrollBar.barSize = 1f / (m_dragBox.height / m_dragCameraVisibleSize.y + 1);
                scrollBar.value = (m_dragBox.y - m_draggableCamera.transform.localPosition.y) / m_dragBox.height;
                if (scrollBar.value > 1f)
                {
                    scrollBar.value = 1f;
                }
                if (scrollBar.value < 0)
                {
                    scrollBar.value = 0;
                }
            }
            else
            {
                scrollBar.barSize = 1f / (m_dragBox.width / m_dragCameraVisibleSize.x + 1);
                scrollBar.value = (m_draggableCamera.transform.localPosition.x - m_dragBox.x) / m_dragBox.width;
                if (scrollBar.value > 1f)
                {
                    scrollBar.value = 1f;
                }
                if (scrollBar.value < 0)
                {
                    scrollBar.value = 0;
                }
            }
        }
    }
}
