/*
 * Shows one selected mail in a vertically scrolling panel and lets the player mark it read and
 * collect its attachments. On open, SetEmail reads the selected mail from CEmailSys, measures the
 * body and sender text on a temporary instance and builds the row templates into m_cscList.
 * InitWindowDetail then requests rows in the same template order, sums their heights and sets up
 * the scroll bar, while the itemShow_* callbacks fill each row as the scroll view shows it. Button
 * clicks lead through HandleGetEmail or straight to sendEmailInfoReq, whose reply updates the mail
 * state, closes this window, reopens the mail list and may open a reward window; Update keeps the
 * scroll bar in step with the dragged camera every frame.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;


/// <summary>
/// 单封邮件的详细信息界面
/// </summary>
public class EmailSecWindow : WindowRoot
{
    /// <summary>
    /// Template prefab shared by the spacer, body and sender rows, so each callback must set its
    /// own text and alignment.
    /// </summary>
    private GameObject m_emailTxtItem;
    private GameObject m_emailDropItem;

    /// <summary>
    /// Guards so the body and drop rows are filled once per open; InitWindowDetail resets the text
    /// guard every time and the drop guard only when the mail has drops.
    /// </summary>
    private int showTxtItemIndex;
    private int showDropItemIndex;

    private CEmailSys.CEmailItem m_curShowEmailItem;

    /// <summary>
    /// Count of listed drops after filtering, capped at 8, so together with the diamond and coin
    /// slots at most 10 drop_item slots are used.
    /// </summary>
    private int m_curDropLen;
    /// <summary>
    /// Set from the unfiltered drop list, so a mail whose only entries are filtered ids still gets
    /// a drop row.
    /// </summary>
    private bool m_isHaveDropItem;

    /// <summary>
    /// Row sizes; each y is added into m_totalScrollViewHeight, which drives whether the scroll bar
    /// is shown.
    /// </summary>
    private Vector3 m_nullScale;
    private Vector3 m_txtScale;
    private Vector3 m_senderScale;
    private Vector3 m_dropScale;

    /// <summary>
    /// Templates in index order 0 spacer, 1 body, 2 sender, 3 drops, matching the indices
    /// InitWindowDetail requests.
    /// </summary>
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    private List<int> m_bHaveHideList = new List<int>();
    private bool isNetTest = true;

    private List<mailitems> m_showDropList = new List<mailitems>();

    /// <summary>
    /// Attachment id mapped to summed count, filled by HandleGetEmail and read by the read-request
    /// reply to build the reward list.
    /// </summary>
    private Dictionary<int, int> m_itemDic = new Dictionary<int, int>();

    private TortaDorScollView m_scrollView;
    /// <summary>
    /// Origin at the camera's start position; its height is the scrollable overflow, total content
    /// height minus visible height.
    /// </summary>
    private Rect m_dragBox;
    private Vector3 m_dragCameraStartPos;

    private Transform m_scrollBarTrans;
    private float m_totalScrollViewHeight;
    private Vector3 m_dragCameraVisibleSize;

    private ScrollViewDirection m_direction = ScrollViewDirection.SVD_Vertical;
    private UIDraggableCamera m_draggableCamera;


    /// <summary>
    /// With open false only the base call runs after the camera setup, which is how the click and
    /// reply paths close the window.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);

        if (open)
        {
            SetEmail();
            InitWindowDetail();
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    public override void CloseWindowDelayProcess()
    {
        TortaDorWindowMgr.Instance.RemoveWindow(TortaDorWindowEnum.Email_notice_ui_window);
        GameObject.Destroy(gameObject);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }
    
    /// <summary>
    /// Needs a selected mail: m_curShowEmailItem is used without a null check.
    /// </summary>
    private void SetEmail()
    {
        m_cscList.Clear();
        m_showDropList.Clear();

        m_curShowEmailItem = GameRoot.GetGameSystem<CEmailSys>().getSelectEmailItem();
        ResEmailItem curResEmailItem = GameRoot.GetGameSystem<CEmailSys>().GetEmailTextTitle(m_curShowEmailItem);

        // Entries with id 100000 or 100030 are left out of the listed drops; the diamond and coin
        // fields get their own slots in itemShow_drop.
        for (int i = 0; i < m_curShowEmailItem.m_dropItemList.Count; i++ )
        {
            if (m_curShowEmailItem.m_dropItemList[i].id != 100000 && m_curShowEmailItem.m_dropItemList[i].id != 100030)
            {
                m_showDropList.Add(m_curShowEmailItem.m_dropItemList[i]);
            }
        }
        
        if (m_curShowEmailItem.m_dropItemList.Count>0)
        {
            m_isHaveDropItem = true;
        }else
        {
            m_isHaveDropItem = false;
        }

       
        m_curDropLen = m_showDropList.Count;

        // Example: 12 remaining drops are cut to 8 shown.
        if ( m_curDropLen >8)
        {
            m_curDropLen = 8;
        }


        m_emailTxtItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "EmailDescribeItem", RessStorgeType.RST_Never);
        NGUITools.SetActive(m_emailTxtItem, false);

        // Temporary instance used only to measure label heights; it is destroyed at the end of
        // this method.
        GameObject item = GameObject.Instantiate(m_emailTxtItem) as GameObject;
        Transform itemTran = item.transform;

        itemTran.parent = GetTrans("scroll_view_root");
        itemTran.localScale = Vector3.one;
        itemTran.localPosition = Vector3.zero;
        UILabel itemLable = GetTrans(itemTran, "txt_content").GetComponent<UILabel>();

        // A 2-unit blank spacer row heads the list.
        m_nullScale = new Vector3(414, 2);
        CScrollConstruct cscConstruct_null = new CScrollConstruct(m_emailTxtItem, m_nullScale, 1, itemShow_null);
        m_cscList.Clear();
        m_cscList.Add(cscConstruct_null);

        SetLabel(itemLable, GameRoot.GetGameSystem<CEmailSys>().TransfernText(curResEmailItem.content));
        SetActive(itemTran,true);
        // The label's height after the body text is set becomes the body row height.
        float txtScaleHeight = itemLable.localSize.y;
        m_txtScale = new Vector3(414, txtScaleHeight);
        CScrollConstruct cscConstruct_txt = new CScrollConstruct(m_emailTxtItem, m_txtScale, 1, itemShow_txt);
        m_cscList.Add(cscConstruct_txt);

        // The same label is reused for the sender, and the leading newline makes the sender row
        // one line taller than the name alone.
        UILabel senderLabel = GetTrans(itemTran, "txt_content").GetComponent<UILabel>();
        SetLabel(senderLabel, "\n" + GameRoot.GetGameSystem<CEmailSys>().TransfernText(curResEmailItem.name));
        senderLabel.alignment = NGUIText.Alignment.Right;
        float senderHeight = senderLabel.localSize.y;
        m_senderScale = new Vector3(414, senderHeight);
       
        CScrollConstruct cscConstruct_sender = new CScrollConstruct(m_emailTxtItem, m_senderScale, 1, itemShow_sender);
        m_cscList.Add(cscConstruct_sender);

        m_emailDropItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "EmailDropItem", RessStorgeType.RST_Never);
        if (m_isHaveDropItem)
        {
           
            // The drop row has a fixed height of 300.
            m_dropScale = new Vector3(414,300);
            CScrollConstruct cscConstruct_drop = new CScrollConstruct(m_emailDropItem, m_dropScale, 1, itemShow_drop);
            m_cscList.Add(cscConstruct_drop);
        }
        
        GameObject.Destroy(itemTran.gameObject);

    }

    /// <summary>
    /// Spacer rows only clear any text left on the shared template.
    /// </summary>
    public void itemShow_null(Transform trans, int key_index, int index)
    {
        SetLabel(GetTrans(trans, "txt_content"), "");
    }

    public void itemShow_txt(Transform trans, int key_index, int index)
    {
        
        // Fills only on the first call after opening; later calls leave the row as it is.
        if (showTxtItemIndex < 1)
        {
            ResEmailItem curResEmailItem = GameRoot.GetGameSystem<CEmailSys>().GetEmailTextTitle(m_curShowEmailItem);
            SetLabel(GetTrans(trans, "txt_content"), GameRoot.GetGameSystem<CEmailSys>().TransfernText(curResEmailItem.content));
            trans.gameObject.name = "EmailDescribleItem" + showTxtItemIndex;
            showTxtItemIndex++;
        }
    }

    public void itemShow_sender(Transform trans, int key_index, int index)
    {

        // Alignment is set again because the shared template may carry another row's setting.
        UILabel senderLabel = GetTrans(trans, "txt_content").GetComponent<UILabel>();
        senderLabel.alignment = NGUIText.Alignment.Right;
        ResEmailItem curResEmailItem = GameRoot.GetGameSystem<CEmailSys>().GetEmailTextTitle(m_curShowEmailItem);

        SetLabel(GetTrans(trans, "txt_content"), "\n" +GameRoot.GetGameSystem<CEmailSys>().TransfernText(curResEmailItem.name));
    }

    public void itemShow_drop(Transform trans, int key_index, int index)
    {
        // Slots drop_item1 to drop_item10 are looked up under the window, not under trans, and
        // fill in order: diamond, then coin, then listed drops shifted by dropOffset. Example:
        // diamond and coin present with 3 listed drops puts the drops in slots 3 to 5 and hides
        // slots 6 to 10.
        if (showDropItemIndex < 1)
        {

            ResourceSys tmpResSys = GameRoot.GetGameSystem<ResourceSys>();

            int dropOffset = 0;

            if (m_curShowEmailItem.m_diamond != null)
            {
                Transform indexTran = GetTrans("drop_item1");
                SetActive(indexTran, true);
                ResItem revItems = (ResItem)(tmpResSys.GetEntry<ResItemsList>(m_curShowEmailItem.m_diamond.id));
                SetSprite(GetTrans(indexTran, "ico_item"), revItems.icon);

                SetLabel(GetTrans(indexTran, "txt_num"), TortaDorTools.AssembleStr("X", m_curShowEmailItem.m_diamond.num));
                InitToolShowItem(GetTrans(indexTran, "bg"), revItems, false);
                SetItemQulity(GetTrans(indexTran, "square_item"), revItems);
                
                dropOffset++;
            }

            if (m_curShowEmailItem.m_coin != null)
            {
                ResItem revItems = (ResItem)(tmpResSys.GetEntry<ResItemsList>(m_curShowEmailItem.m_coin.id));
                Transform indexTran = GetTrans("drop_item" + (1+dropOffset));
                SetActive(indexTran, true);
                SetLabel(GetTrans(indexTran, "txt_num"), TortaDorTools.AssembleStr("X", m_curShowEmailItem.m_coin.num));
                SetSprite(GetTrans(indexTran, "ico_item"), revItems.icon);
                SetItemQulity(GetTrans(indexTran, "square_item"), revItems);
                InitToolShowItem(GetTrans(indexTran, "bg"), revItems, false);
                dropOffset++;
            }

            if (m_curDropLen > 0)
            {
                for (int i = 1; i <= m_curDropLen; i++)
                {
                    ResItem revItems = (ResItem)(tmpResSys.GetEntry<ResItemsList>(m_showDropList[i - 1].id));
                    Transform indexTran = GetTrans("drop_item" + (i+dropOffset));

                    SetActive(indexTran, true);
                    SetSprite(GetTrans(indexTran, "ico_item"), revItems.icon);
                    SetLabel(GetTrans(indexTran, "txt_num"), TortaDorTools.AssembleStr("X", m_showDropList[i - 1].num));
                    InitToolShowItem(GetTrans(indexTran, "bg"), revItems, false);
                    SetItemQulity(GetTrans(indexTran, "square_item"), revItems);
                    // Only listed drops go through CheckGemIsCanShow; the diamond and coin slots
                    // do not.
                    CheckGemIsCanShow(indexTran, revItems, true, GetTrans(indexTran, "ico_item"));
                }


                for (int j = m_curDropLen + 1+dropOffset; j <= 10; j++)
                {
                    Transform indexTran = GetTrans("drop_item" + j);

                    SetActive(indexTran, false);
                }

            }
            else
            {
                // With no listed drops, slots after the diamond and coin are hidden; e.g. only a
                // coin hides slots 2 to 10.
                for (int q = m_curDropLen + 1+dropOffset; q <= 10; q++)
                {
                    Transform indexTran = GetTrans("drop_item" + q);

                    SetActive(indexTran, false);
                }
            }

            trans.gameObject.name = "EmailDropItem" + showDropItemIndex;
            showDropItemIndex++;
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick are dropped before base handling.
        if(!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch(name)
        {
            // A mail with no attachments is reported read at once; one with attachments just
            // closes and stays unread. m_itemDic is cleared first, so this path never opens the
            // reward window.
            case "btn_bg":
                {
                    m_itemDic.Clear();

                    int curEmailId = GameRoot.GetGameSystem<CEmailSys>().getSelectEmailId();

                    CEmailSys.CEmailItem curEmailItem = GameRoot.GetGameSystem<CEmailSys>().getSingleEmailById(curEmailId);

                    
                    if (curEmailItem != null)
                    {
                        if (curEmailItem.m_dropItemList.Count <= 0)
                        {
                            sendEmailInfoReq();
                            return;
                        }
                    }

                    InitWindow(false);
                    
                }
                break;
            // An unread mail is claimed through HandleGetEmail; a read mail or no current mail
            // only closes the window.
            case "btn_yes":
                {
                    if (m_curShowEmailItem != null)
                    {
                        if (m_curShowEmailItem.m_isReaded == 0)
                        {
                            HandleGetEmail();
                        }
                        else
                        {
                            InitWindow(false);
                        }
                    }
                    else
                    {
                        InitWindow(false);
                    }
                
                }
                break;
            default:
                break;
        }

    }

    private void InitWindowDetail()
    {
        // The scroll view is built on the first open and kept for later opens.
        if(m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, m_direction, null);
            m_scrollView.m_hasShowd = false;
        }

        List<CScrollGet> csgList = new List<CScrollGet>();
        csgList.Clear();

        m_totalScrollViewHeight = 0;
        showTxtItemIndex = 0;
        // Rows are requested in template order and their heights summed; e.g. with drops the total
        // is 2 + body height + sender height + 300.
        csgList.Add(new CScrollGet(0, 1, null));
        m_totalScrollViewHeight += m_nullScale.y;
        
        csgList.Add(new CScrollGet(1, 1, null));
        m_totalScrollViewHeight += m_txtScale.y;

        csgList.Add(new CScrollGet(2, 1, null));
        m_totalScrollViewHeight += m_senderScale.y;
        

        if(m_isHaveDropItem)
        {
            
            showDropItemIndex = 0;
            csgList.Add(new CScrollGet(3, 1, null));
            m_totalScrollViewHeight += m_dropScale.y;
        }

        m_scrollView.GetScrollView(csgList);

        // Init must run first, since the update reads the camera start position and visible size
        // it stores.
        initScrollBarPara();
        updateScrollBarPara();

        //这段代码是为了设置界面显示邮件的标题
        ResEmailItem curResEmailItem = GameRoot.GetGameSystem<CEmailSys>().GetEmailTextTitle(m_curShowEmailItem);

        SetLabel(GetTrans("txt_title_name"), curResEmailItem.title);

        // The confirm label uses text 1806 for unread mail with drops, 1807 for read mail with
        // drops and 1808 when there are no drops.
        if (m_isHaveDropItem)
        {
            if (m_curShowEmailItem.m_isReaded == 0)
            {
                SetLabel(GetTrans(GetTrans("btn_yes"), "label_yes"), TextData.GetText(1806));
            }
            else
            {
                SetLabel(GetTrans(GetTrans("btn_yes"), "label_yes"), TextData.GetText(1807));
            }
        }
        else
        {
            SetLabel(GetTrans(GetTrans("btn_yes"), "label_yes"), TextData.GetText(1808));
        }
    }

  
    /// <summary>
    /// Replace removes every "STR" in one pass, so this counts replacement rounds, not occurrences:
    /// "aSTRbSTR" returns 1.
    /// </summary>
    private int getStringParaNum(string str)
    {
        int paraNum = 0;
        string tmpStr = str;
        while (tmpStr.Contains("STR"))
        {
            tmpStr = tmpStr.Replace("STR", "");
            paraNum++;
        }

        return paraNum;
    }
    private void SaveDropItem()
    {
    }

    /// <summary>
    /// Re-reads the mail by selected id and closes the window if it no longer exists.
    /// </summary>
    private void HandleGetEmail()
    {
        m_itemDic.Clear();

        int curEmailId = GameRoot.GetGameSystem<CEmailSys>().getSelectEmailId();

        CEmailSys.CEmailItem curEmailItem = GameRoot.GetGameSystem<CEmailSys>().getSingleEmailById(curEmailId);

        if(curEmailItem == null)
        {
            InitWindow(false);
            return;
        }
       
        // Counts are summed per id, so two entries of the same id with 10 and 20 give 30; unlike
        // the display list, no ids are filtered here.
        for (int i = 0; i < curEmailItem.m_dropItemList.Count; i++)
        {
            if (m_itemDic.ContainsKey(curEmailItem.m_dropItemList[i].id))
            {
                m_itemDic[curEmailItem.m_dropItemList[i].id] += curEmailItem.m_dropItemList[i].num;
                
            }
            else
            {
                m_itemDic.Add(curEmailItem.m_dropItemList[i].id, curEmailItem.m_dropItemList[i].num);
            }
        }
        
        sendEmailInfoReq();

      
    }

    /// <summary>
    /// Reports the selected mail as read; the delegate runs when the reply arrives.
    /// </summary>
    private void sendEmailInfoReq()
    {

        CSPackageBody emailInfoBody = new CSPackageBody();

        CSMailReadedReq readReq = new CSMailReadedReq();

        readReq.mail_id = GameRoot.GetGameSystem<CEmailSys>().getSelectEmailId();

        emailInfoBody.MailReadedReq = readReq;

        SendNetRequest(CS_CMD.CS_LOGIC_CMD_MAIL_READED, emailInfoBody, delegate(SCPackage msg)
        {
            List<RewardItem> tmpRewardItemList = new List<RewardItem>();
            string rewardTitle = TextData.GetText(400066);
          

            // On reply the mail's state is set to 1 and its id removed from the read list, then
            // the red-point event is raised and the list re-sorted before this window closes and
            // the mail list opens.
            GameRoot.GetGameSystem<CEmailSys>().updateSingleEmailById(readReq.mail_id, 1);
            GameRoot.GetGameSystem<CEmailSys>().removeReadEmailId(readReq.mail_id);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_EmailNewMsg, GameRoot.GetGameSystem<CEmailSys>().checkRedPoint());
            GameRoot.GetGameSystem<CEmailSys>().SortEmailIdList();

            InitWindow(false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Email_ui_window, true);

            // The reward window opens only when HandleGetEmail tallied attachments, with the
            // summed id counts under text 400066 as title.
            if (m_itemDic.Count > 0)
            {
                foreach (KeyValuePair<int, int> kv in m_itemDic)
                {
                    tmpRewardItemList.Add(new RewardItem(kv.Key, kv.Value));
                }


                UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(rewardTitle, tmpRewardItemList));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window,true);
            }

            return;
        },null);
    }

    /// <summary>
    /// The scroll bar starts hidden, and the visible area comes from the size of the camera's
    /// BoxCollider.
    /// </summary>
    private void initScrollBarPara()
    {
        m_draggableCamera = m_scrollView.getDraggableCamera();
        m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
        m_scrollBarTrans = GetTrans("scroll_bar");
        SetActive(m_scrollBarTrans, false);
        BoxCollider boxc = m_draggableCamera.transform.GetComponent<BoxCollider>();
        m_dragCameraVisibleSize = boxc.size;
    }

    private void updateScrollBarPara()
    {
        // The bar is shown only when content is taller than the visible area.
        if(m_totalScrollViewHeight<= m_dragCameraVisibleSize.y)
        {
            SetActive(m_scrollBarTrans, false);
        }
        else
        {
            SetActive(m_scrollBarTrans, true);
        }

        // Only x, y and height matter on the vertical path; the width is set to the negative
        // visible width.
        m_dragBox = new Rect(m_dragCameraStartPos.x, m_dragCameraStartPos.y, -m_dragCameraVisibleSize.x, m_totalScrollViewHeight - m_dragCameraVisibleSize.y);
    }


    public void Update()
    {
        if (m_scrollBarTrans != null)
        {
            UIScrollBar bar = m_scrollBarTrans.GetComponent<UIScrollBar>();

            if (m_direction == ScrollViewDirection.SVD_Vertical)
            {
                // barSize works out to visible height over total height: visible 400 and total
                // 1000 give height 600 and barSize 1/(1.5+1) = 0.4. Moving the camera 300 below
                // its start gives value 300/600 = 0.5, clamped to 0..1 below.
                bar.barSize = 1f / (m_dragBox.height / m_dragCameraVisibleSize.y + 1);
                bar.value = (m_dragBox.y - m_draggableCamera.transform.localPosition.y) / m_dragBox.height;

                if (bar.value > 1f) bar.value = 1f;
                if (bar.value < 0f) bar.value = 0f;
            }
            else
            {
                // The horizontal branch uses the box width and x instead, with the same clamping.
                bar.barSize = 1f / (m_dragBox.width / m_dragCameraVisibleSize.x + 1);
                bar.value = (m_draggableCamera.transform.localPosition.x - m_dragBox.x) / m_dragBox.width;
                if (bar.value > 1f) bar.value = 1f;
                if (bar.value < 0f) bar.value = 0f;
            }
        }
    }
}
