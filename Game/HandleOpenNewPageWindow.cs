/*
 * Shows the items needed to unlock a gem page and sends the unlock request. InitWindow passes its
 * state to InitWindowDetail as the page ID. InitWindowDetail fills a horizontal scroll view from
 * that page's ResGemsHolePageList entry, and InitItem clears m_enoughItem for any held item below
 * its required count. HandleOpenPage sends the request only while m_enoughItem is set. The reply
 * plays the unlock effect and blocks clicks through m_isPlayingAnim, and after three seconds it
 * closes the window and notifies CGemstoneSys and the event system.
 */
using UnityEngine;
using zenrelin;
using tortador;
using System.Collections.Generic;
/// <summary>
/// 打开新的宝石栏位窗口
/// </summary>
public class HandleOpenNewPageWindow : WindowRoot
{
    private const string m_scrollViewItemName = "gemPageOpenNeedItem";
    private TortaDorScollView m_scrollView;
    private GameObject m_scrollViewItem;
    private Vector2 m_scrollViewScale = new Vector2(140, 150);
    private int m_currentPage = 1;
    private bool m_enoughItem = false;
    private bool m_isPlayingAnim = false;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, false);
        base.InitWindow(open, state);
        // Reset on every InitWindow call, whether opening or closing, so a new opening accepts
        // clicks.
        m_isPlayingAnim = false;
        if (open)
        {
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetLabel(GetTrans("txt_title"), TextData.GetText(100530));
        SetLabel(GetTrans("btn_open"), TextData.GetText(100531));
        m_scrollViewItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_scrollViewItemName, RessStorgeType.RST_Never);
        // The unlock effect is instantiated once, parented to the window and renamed fx_jiesuo so
        // GetTrans can find it by that name later.
        GameObject go = (ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_xinzuo_jiesuo_ui", RessStorgeType.RST_Never) as GameObject);
        go.transform.parent = (transform);
        go.transform.name = "fx_jiesuo";
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string gbName = gb.name;
        switch (gbName)
        {
            case "btn_open":
                HandleOpenPage();
                break;
            case "btn_close":
                InitWindow(false);
                break;
        }
    }

    /// <summary>
    /// Adds m_isPlayingAnim to the base check, so every button, close included, is ignored during
    /// the three-second unlock delay.
    /// </summary>
    protected override bool CheckBtnCanClick(GameObject go, bool resetTime)
    {
        if(!base.CheckBtnCanClick(go,resetTime))
        {
            return false;
        }
        return !m_isPlayingAnim;
    }
    /// <summary>
    /// 初始化界面详情
    /// </summary>
    private void InitWindowDetail(int pageID)
    {
        SetActive(GetTrans("fx_jiesuo"), false);
        SetActive(GetTrans("items_root"), true);
        m_currentPage = pageID;
        // The scroll view is built on the first opening only and reused for later pages.
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("items_root"), m_scrollViewItem, m_scrollViewScale, ScrollViewDirection.SVD_Horizontal, 1, 0);
            m_scrollView.m_hasShowd = false;
            m_scrollView.getDraggableCamera().scale = Vector2.zero;
        }
        // An unknown page ID closes the window at once.
        ResGemsHolePageItem resEntry = ResourceSys.Instance.GetEntry<ResGemsHolePageList>(pageID) as ResGemsHolePageItem;
        if (resEntry == null)
        {
            InitWindow(false);
            return;
        }
        List<Transform> list = m_scrollView.GetScrollView(resEntry.item.Count);
        // Starts true, and InitItem clears it for any item held short. Items for which the pack
        // returns null are skipped and leave it unchanged.
        m_enoughItem = true;
        for (int i = 0; i < list.Count && i < resEntry.item.Count; i++)
        {
            InitItem(list[i], resEntry.item[i]);
        }
        // Focuses the middle item. For example, 3 items give focus 2 and 4 items give 2.5.
        m_scrollView.SetFocus((list.Count + 1) / 2f);
    }
    /// <summary>
    /// 初始化开启位置需要的物品
    /// </summary>
    private void InitItem(Transform trans, zenrelin.Item item)
    {
        Item curItem = PackSys.CreateInstance().GetItem(item.id);
        if (curItem != null)
        {
            SetGemColor(GetTrans(trans, "icon"), curItem.m_resItem.color, curItem.m_resItem);
            LoadIcon(GetTrans(trans, "icon"), curItem.m_resItem.icon);
            SetLabel(GetTrans(trans, "item_name"), curItem.m_resItem.name);
            SetItemQulity(GetTrans(trans, "item_frame"), curItem.m_resItem);
            InitToolShowItem(GetTrans(trans, "item_frame"), curItem.m_resItem, false, m_scrollView);
            CheckGemIsCanShow(trans, curItem.m_resItem, true, GetTrans(trans, "icon"));
            // The owned count takes one colour code when it meets the need and another when it
            // falls short, and the slash and needed count share a third.
            if (curItem.m_own >= item.num)
            {
                SetLabel(GetTrans(trans, "item_num"), "[05d300]" + curItem.m_own + "[f6b202]/" + item.num);
            }
            else
            {
                SetLabel(GetTrans(trans, "item_num"), "[dc0000]" + curItem.m_own + "[f6b202]/" + item.num);
                m_enoughItem = false;
            }
        }
    }
    /// <summary>
    /// 处理开启
    /// </summary>
    private void HandleOpenPage()
    {
        if (m_enoughItem)
        {
            CSPackageBody body = new CSPackageBody();
            body.gemOpenPageReq = new CSGemOpenPageReq();
            body.gemOpenPageReq.page = m_currentPage;
            SendNetRequest(CS_CMD.CS_LOGIC_CMD_GEM_OPEN_PAGE, body, (SCPackage msg) =>
            {
                SetActive(GetTrans("items_root"), false);
                SetActive(GetTrans("fx_jiesuo"), true);
                // m_needPlayWinAnim is cleared for the timed close and restored right after it, so
                // only that one close runs with the flag off.
                bool temp = m_needPlayWinAnim;
                m_needPlayWinAnim = false;
                m_isPlayingAnim = true;
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                 {
                     InitWindow(false);
                     m_needPlayWinAnim = temp;
                     // Notification waits for the three-second delay and uses the page stored in
                     // the request body.
                     CGemstoneSys.Instance.HandleOpenNewPage(body.gemOpenPageReq.page);
                     EventSys.Instance.AddEventNow(EEventType.UI_Msg_GemOpenNewPage, body.gemOpenPageReq.page);
                     WindowRoot.ShowTips(100540);
                     m_isPlayingAnim = false;
                 }, 3);
            });
        }
        else
        {
            InitWindow(false);
            WindowRoot.ShowTips(172048);
        }
    }
}
