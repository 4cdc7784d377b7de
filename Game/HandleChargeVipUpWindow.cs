/*
 * Shows the old and current VIP levels after a charge, with a horizontal row of gift bags the
 * player can open. Opening gathers one entry per level in VipSys.HashPriceBag whose award passes
 * the VIP and player-level gates, then builds the row. Each row is named by its position, so a
 * click maps back to the list. Clicking a bag opens the gift window with a callback that
 * regathers, sorts and redraws this window; regaining focus after setup also redraws the row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandleChargeVipUpWindow : WindowRoot
{
    #region public variate
    /// <summary>
    /// Pairs a level key from HashPriceBag with the award entry it resolves to; later checks test
    /// the vip value against HashPriceBag.
    /// </summary>
    public class PriceBagItem
    {
        public int vip;
        public zenrelin.AwardItem awardItem;

        public PriceBagItem(int tVip, zenrelin.AwardItem tAw)
        {
            vip = tVip;
            awardItem = tAw;
        }
    }
    #endregion
    #region private variate
    //初始化变量
    Vector2 m_scrollVec = new Vector2(135f, 0f);
    List<PriceBagItem> m_priceBagList = new List<PriceBagItem>();
    //初始化变量
    private static zenrelin.DiamondInfo m_product;
    private GameObject m_prefabPB = null;
    private TortaDorScollView m_scrollViewPB = null;
    private List<Transform> m_PBTransList = null;
    /// <summary>
    /// Keeps OnFucus from redrawing the row while InitWindow is still building the list.
    /// </summary>
    private bool m_finishInit = false;
    private UIDraggableCamera m_draggableCamera;


    #endregion
    #region public function
    public static void InitWithProductId(int id)
    {
        m_product = CIAPSys.GetDiamondInfoByID(id);
    }
    #endregion
    #region mono function
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            m_finishInit = false;
            InitDataDetail();
            InitWindowDetail();
            m_finishInit = true;
            // Opening this window closes any open gift window and tells VipSys this VIP window is
            // open; closing reports the reverse.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, false);
            VipSys.Instance.WhenOpenAVipWindow(TortaDorWindowEnum.vipcharge_third_ui_window);
        }
        else
        {
            m_product = null;
            VipSys.Instance.WhenCloseAVipWindow(TortaDorWindowEnum.vipcharge_third_ui_window);
        }
    }
    void InitDataDetail()
    {
        m_priceBagList.Clear();
        RefreshData();
    }
    void RefreshData()
    {
        // Sorts VipSys's HashPriceBag itself, so entries are gathered in ascending key order.
        VipSys.Instance.HashPriceBag.Sort();
        int openCount = 0;

        foreach (int key in VipSys.Instance.HashPriceBag)
        {
            zenrelin.VIP vipData = VipSys.Instance.GetVipByLv(key);
            int priceBagId = vipData.vipgift;
            // Key 0 uses VipSys.FFPriceBagId instead of the level's vipgift.
            if(key == 0)
            {
                priceBagId = VipSys.Instance.FFPriceBagId;
            }
            zenrelin.AwardItem pbAw = (zenrelin.AwardItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAwarditemList>(priceBagId);
            // An entry is added only if the award exists and both the VIP level and the account
            // level reach its gates. A key already in the list is skipped, which matters because
            // the gift window callback reruns this without clearing the list.
            if (pbAw != null && VipSys.Instance.GetVipLv() >= pbAw.openviplevel && CAccMgr.Instance.Level >= pbAw.openlevel)
            {
                bool isRepeat = false;
                for (int i = 0; i < m_priceBagList.Count; i++)
                {
                    if (m_priceBagList[i].vip == key)
                    {
                        isRepeat = true;
                    }
                }
                if (!isRepeat && pbAw != null)
                {
                    m_priceBagList.Add(new PriceBagItem(key, pbAw));
                }
                openCount++;
            }
        }
    }
    void InitWindowDetail()
    {
        Transform bef = GetTrans("before");
        Transform aft = GetTrans("after");

        // The old level is read from DiamondChargeWindow.m_oldVip and the new one from VipSys.
        SetLabel(GetTrans(bef,"label2"), DiamondChargeWindow.m_oldVip);
        SetLabel(GetTrans(aft, "label2"), VipSys.Instance.GetVipLv());

        SetLabel(GetTrans("title"), TextData.GetText(7205));
        Transform row1 = GetTrans("row1");
        SetLabel(GetTrans(row1, "title"), TextData.GetText(7206));
        SetLabel(GetTrans("title2"), TextData.GetText(7207));

        RefreshScrollView();
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
        if (null == m_prefabPB)
        {
            m_prefabPB = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "priceBag_item", RessStorgeType.RST_Never);
        }
    }

    /// <summary>
    /// After setup finishes, each focus redraws the row, so bags used in another window update
    /// here.
    /// </summary>
    protected override void OnFucus()
    {
        base.OnFucus();
        if (m_finishInit)
        {
            RefreshScrollView();
        }

    }
    /// <summary>
    /// Passes the drag permission on to the bag scroll view once it exists.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);

        if (m_scrollViewPB != null)
        {
            m_scrollViewPB.SetCanDrag(canDrag);
        }
    }
    //按键事件处理
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string goName = gb.name;
        int priceBagIndex = -1;

        // btn_OpenGift selects the first bag; a row under priceBagScrollRoot replaces that with
        // the index parsed from its name.
        switch (goName)
        {
            case "btn_OpenGift":
                priceBagIndex = 0;
                break;
            case "btn_confirm":
                {
                    InitWindow(false);
                }
                break;
            case "btn_vipDetail":
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, true);
                    InitWindow(false);
                }
                break;
            default:
                break;
        }
        // Row names are the prefab name plus a 1-based position, so the text after the prefab
        // name's length gives the index, e.g. "priceBag_item3" gives 3 and index 2. Rows named
        // "priceBag_item-N" parse to -N and fail the check below, so they do nothing.
        if (gb.transform.parent.name == "priceBagScrollRoot")
        {
            int index = m_prefabPB.name.Length;
            string strNum = goName.Substring(index, gb.transform.name.Length - index);
            priceBagIndex = int.Parse(strNum) - 1;
        }
        if (priceBagIndex >= 0)
        {
            // An index past the list logs an error and stops.
            if (m_priceBagList.Count <= priceBagIndex)
            {
                CDebug.LogError(" no priceBag");
                return;
            }
            zenrelin.ResItem item = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(m_priceBagList[priceBagIndex].awardItem.ID);
            // Callback run by the gift window. It regathers the data, sorts bags still in
            // HashPriceBag before the others (each group by ascending level), then redraws.
            HandlePriceBagWindow.CB cb = delegate ()
            {
                RefreshData();
                m_priceBagList.Sort((PriceBagItem a, PriceBagItem b) =>
                {
                    bool aa = VipSys.Instance.HashPriceBag.Contains(a.vip);
                    bool bb = VipSys.Instance.HashPriceBag.Contains(b.vip);
                    if (aa && !bb)
                    {
                        return -1;
                    }
                    else if (!aa && bb)
                    {
                        return 1;
                    }
                    else
                    {
                        return a.vip.CompareTo(b.vip);
                    }
                });
                InitWindowDetail();
            };
            HandlePriceBagWindow.InitData(item, cb);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true);
        }
    }

    /// <summary>
    /// Fills one row from the award's item entry. A bag whose level is still in HashPriceBag gets a
    /// clickable name and a hidden done mark; any other bag gets the minus-sign name and a visible
    /// done mark. Clicks are routed to this window's HandleWidgetClick.
    /// </summary>
    private void SetPriceBagData(Transform trans, int index)
    {
        GetTrans(trans, "Label");
        Transform donetTrans = GetTrans(trans, "done");
        
        zenrelin.ResItem res = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(m_priceBagList[index].awardItem.ID);
        SetLabel(trans.Find("label"), res.name);
        SetSprite(trans.Find("ico"), res.icon);
        SetQulity(trans.Find("quality"), res.quality);

        if (VipSys.Instance.HashPriceBag.Contains(m_priceBagList[index].vip))
        {
            SetActive(donetTrans, false);
            trans.name = "priceBag_item" + (index + 1);
        }
        else
        {
            trans.name = "priceBag_item-" + (index + 1);
            SetActive(donetTrans, true);
            SetGray(donetTrans, false);
        }
        trans.GetComponent<UIButtonMessage>().target = gameObject;
        trans.GetComponent<UIButtonMessage>().functionName = "HandleWidgetClick";
    }

    /// <summary>
    /// Counts the listed bags whose level is still in HashPriceBag.
    /// </summary>
    private int CheckPriceBagCountInList()
    {
        int count = 0;
        for(int i = 0; i < m_priceBagList.Count; i++)
        {
            if(VipSys.Instance.HashPriceBag.Contains(m_priceBagList[i].vip))
            {
                count += 1;
            }
        }
        return count;
    }
    /// <summary>
    /// Creates the horizontal scroll view once, with five visible columns. btn_OpenGift is hidden
    /// in both branches, and btn_confirm shows only when no listed bag remains in HashPriceBag.
    /// </summary>
    void RefreshScrollView()
    {
        if (m_scrollViewPB == null)
        {
            m_scrollViewPB = new TortaDorScollView(GetTrans("priceBagScrollRoot"), m_prefabPB, m_scrollVec, ScrollViewDirection.SVD_Horizontal, 1, 2);
            m_scrollViewPB.InitCameraRowAndColumn(1, 5);
            m_scrollViewPB.m_hasShowd = false;
            m_draggableCamera = m_scrollViewPB.getDraggableCamera();
        }

        m_PBTransList = null;
        if(CheckPriceBagCountInList() == 0)
        {
            SetActive(GetTrans("btn_OpenGift"),false);
            SetActive(GetTrans("btn_confirm"), true);
        }
        else
        {
            SetActive(GetTrans("btn_OpenGift"), false);
            SetActive(GetTrans("btn_confirm"), false);
        }
        m_PBTransList = m_scrollViewPB.GetScrollView(m_priceBagList.Count);
        for (int i = 0; i < m_PBTransList.Count; i++)
        {
            SetPriceBagData(m_PBTransList[i], i);
        }
        BoxCollider bc = m_draggableCamera.transform.GetComponent<BoxCollider>();
        // With five or fewer bags, the camera is offset so the row sits centered, and touch is
        // disabled. E.g. a collider 675 wide with 3 bags of 135 shifts by (675-405)/2=135, added
        // instead of subtracted when IsArab is set. More bags reset the camera to the collider
        // center and allow touch.
        if (m_priceBagList.Count <= 5)
        {
            Vector3 pos = new Vector3(m_draggableCamera.transform.localPosition.x, m_draggableCamera.transform.localPosition.y, m_draggableCamera.transform.localPosition.z);
            if (LocalSys.Instance.IsArab)
            {
                pos.x = bc.center.x + (bc.size.x - (m_scrollVec.x) * m_priceBagList.Count) / 2;
            }
            else
            {
                pos.x = bc.center.x - (bc.size.x - (m_scrollVec.x) * m_priceBagList.Count) / 2;
            }
            m_draggableCamera.transform.localPosition = pos;
            ((TortaDorDraggableCamraNumRow)m_draggableCamera).m_isCanTouch = false;
        }
        else
        {
            m_draggableCamera.transform.localPosition = bc.center;
            ((TortaDorDraggableCamraNumRow)m_draggableCamera).m_isCanTouch = true;
        }
    }
    #endregion
}
