/*
 * Runs a shop window. Opening with state 0 builds one tab per item type reported by CMallSys, lays
 * the tabs out in a row and selects the first. State 1001 only rebuilds the list for the type
 * already selected. Choosing a tab reads the type from the tab's name and rebuilds the scrolling
 * item grid. Each item's widget is renamed with its list index, so a click can find the item again
 * in m_currentShowItemLs. Timed items register countdown labels that are refreshed every second,
 * and the first expired countdown triggers a full rebuild.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class HandleMallMainWindow : WindowRoot
{
    private Vector2 m_scrollVector = new Vector2(274, 190);
    /// <summary>
    /// The first visible tab sits here and each later tab moves right by offset; for example the
    /// third tab (i = 2) lands at x = -187 + 280 = 93.
    /// </summary>
    private Vector3 m_firstPos = new Vector3(-187, 139, 0);
    private float offset = 140;

    /// <summary>
    /// Matched by substring in HandleWidgetClick and appended to item names in InitMallItem, so any
    /// widget whose name contains it is handled as an item.
    /// </summary>
    const string m_scrollItemName = "shop_item";

    private TortaDorScollView m_scrollView;
    private GameObject m_scrollItem;

    private TortaDorButtonGroup m_btnGroup;

    /// <summary>
    /// Stays at 1 until a tab is clicked, and that is the type a state 1001 refresh shows if no tab
    /// was chosen first.
    /// </summary>
    private int m_currentSelectType = 1;

    private List<CMallSys.CMallItem> m_currentShowItemLs = new List<CMallSys.CMallItem>();

    /// <summary>
    /// Cleared on every rebuild so that only labels of the items now shown get countdown updates.
    /// </summary>
    private List<cTimeLabel> m_timeLabelLs = new List<cTimeLabel>();

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_scrollItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_scrollItemName, RessStorgeType.RST_Never) as GameObject;

        m_btnGroup = new TortaDorButtonGroup(GetTrans("menu"));
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string name = gb.name;

        // Item widgets are named "<index>_shop_item" and tabs "<type>_tab", so both are reduced to
        // fixed keys before the switch can match them.
        if (name.Contains(m_scrollItemName))
        {
            name = m_scrollItemName;
        }
        else if (name.Contains("tab"))
        {
            name = "tab";
        }

        switch (name)
        {
            case m_scrollItemName:
                HandleItemClick(gb);
                break;
            case "tab":
                HandleClickBtnGroup(gb.transform, false);
                break;
            case "chongzhi":
                HandleChargeBtn();
                break;
            case "back_btn":
                InitWindow(false);
                break;
        }
    }

    private void InitWindowDetail(int state)
    {
        switch (state)
        {
            case 0:
                InitBtnGroup();
                break;
            case 1001:
                InitScrollView(false);
                break;
        }

        // Both diamond labels are refreshed on every open, whatever the state.
        SetLabel(GetTrans("ownDiamond"), PackSys.CreateInstance().GetDiamond());
        SetLabel(GetTrans("price_01/ownDiamond"), PackSys.CreateInstance().GetsuiDiamond());
    }

    private void InitBtnGroup()
    {
        List<int> hasTypeLs = CMallSys.Instance.GetHasTypeLs();

        // With no types the window closes; this also keeps hasTypeLs[0] below from indexing an
        // empty list.
        if (hasTypeLs.Count == 0)
        {
            InitWindow(false);
            return;
        }

        // All tabs are hidden first, so a type missing from this list stays hidden even if an
        // earlier open showed it.
        for (int i = 0; i < GetTrans("menu").childCount; i++)
        {
            SetActive(GetTrans("menu").GetChild(i), false);
        }

        for (int i = 0; i < hasTypeLs.Count; i++)
        {
            Transform trans = GetTrans(TortaDorTools.LinkStr(hasTypeLs[i], "_tab"));
            SetActive(trans, true);
            trans.localPosition = m_firstPos + new Vector3(offset * i, 0, 0);
        }

        // The initial selection passes force = true, while user clicks pass false.
        HandleClickBtnGroup(GetTrans(TortaDorTools.LinkStr(hasTypeLs[0], "_tab")), true);
    }

    private void HandleClickBtnGroup(Transform trans, bool force)
    {
        if (m_btnGroup.ClickButton(trans, force))
        {
            // A tab named "3_tab" selects type 3.
            m_currentSelectType = int.Parse(trans.name.Split('_')[0]);


            InitScrollView(true);
        }
    }

    private void InitScrollView(bool resetPos)
    {
        // The scroll view is created once and then reused on later rebuilds.
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_scrollItem, m_scrollVector, ScrollViewDirection.SVD_Vertical, 3);
            m_scrollView.m_hasShowd = false;
        }
        m_timeLabelLs.Clear();

        m_currentShowItemLs = CMallSys.Instance.GetMallItemLs(m_currentSelectType);

        if (m_currentShowItemLs == null)
        {
            // A null list asks for zero entries, which empties the grid left over from the
            // previous type.
            m_scrollView.GetScrollView(0, true);

            return;
        }

		List<Transform> transLs = m_scrollView.GetScrollView(m_currentShowItemLs.Count, resetPos);

        for (int i = 0; i < transLs.Count; i++)
        {
            InitMallItem(i, m_currentShowItemLs[i], transLs[i]);
        }
    }

    private void InitMallItem(int index,CMallSys.CMallItem item,Transform trans)
    {
        // Index 4 becomes "4_shop_item", which HandleItemClick parses back to 4.
        trans.name = TortaDorTools.LinkStr(index ,"_", m_scrollItemName);

        LoadIcon(GetTrans(trans, "headIcon"), item.m_item.icon);
        SetItemQulity(GetTrans(trans, "qulityIcon"), item.m_item);
        SetLabel(GetTrans(trans, "labelName"), item.m_item.name);

        string discountStr = item.GetDiscount();

        // With no discount text, the discount and original-price widgets are hidden.
        if (string.IsNullOrEmpty(discountStr))
        {
            SetActive(GetTrans(trans, "dazhe"), false);
            SetActive(GetTrans(trans, "yuanjia"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "yuanjia"), true);
            SetActive(GetTrans(trans, "dazhe"), true);
            SetLabel(GetTrans(trans, "dazhe"), item.GetDiscount());
            SetLabel(GetTrans(trans, "originalPrice"), item.m_item.value);
        }

        SetActive(GetTrans(trans,"hot"),item.m_netData.is_hot == 1);

        SetLabel(GetTrans(trans, "price"), item.GetCurrentPrice());

        if (item.m_allTime)
        {
            SetActive(GetTrans(trans, "time"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "time"), true);
            m_timeLabelLs.Add(new cTimeLabel( GetTrans(trans, "time"), item.m_netData.time_end));
        }

        // Three outcomes: not buyable shows the reason, greyed and unclickable; unlimited stays
        // clickable; limited shows the remaining count and is covered, greyed and unclickable at
        // zero.
        if (item.CheckCanBuy())
        {
            SetActive(GetTrans(trans, "cannot_buy_desc"), false);

            if (item.m_noLimit)
            {
                SetActive(GetTrans(trans, "quantity"), false);
                SetActive(GetTrans(trans, "coverBg"), false);
                SetClickable(trans, true);
                SetGray(GetTrans(trans, "priteRoot"), false);
            }
            else
            {
                SetActive(GetTrans(trans, "quantity"), true);
                SetLabel(GetTrans(trans, "quantity"), TextData.GetText(530002, item.GetCanBuyTimes().ToString()));
                SetActive(GetTrans(trans, "coverBg"), item.GetCanBuyTimes() <= 0);
                SetClickable(trans, item.GetCanBuyTimes() > 0);
                SetGray(GetTrans(trans, "priteRoot"), item.GetCanBuyTimes() <= 0);
            }
        }
        else
        {
            SetActive(GetTrans(trans, "cannot_buy_desc"), true);
            SetActive(GetTrans(trans, "quantity"), false);
            SetActive(GetTrans(trans, "coverBg"), false);
            SetClickable(trans, false);
            SetGray(GetTrans(trans, "priteRoot"), true);

            SetLabel(GetTrans(trans, "cannot_buy_desc"), item.GetCanNotBuyStr());
        }   
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();

        UpdateTimeLabel();
    }

    private void UpdateTimeLabel()
    {
        int curTime = TimerSys.Instance.GetCurrentDateTime();

        for (int i = 0; i < m_timeLabelLs.Count; i++)
        {

            // InitScrollView clears and refills m_timeLabelLs, so the loop stops here instead of
            // walking the rebuilt list; the new labels update on the next second.
            if (curTime >= m_timeLabelLs[i].m_endTime)
            {
                InitScrollView(true);
                break;
            }

            // The remaining time is m_endTime - curTime; for example an end of 1000 at current
            // time 940 passes 60.
            SetLabel(m_timeLabelLs[i].m_labelTrans, TextData.GetText(530008, CTimeTools.GetTimeStrHourMinSec(m_timeLabelLs[i].m_endTime - curTime)));
        }
    }

    private void HandleItemClick(GameObject gb)
    {
        string name = gb.name;

        int index = int.Parse(name.Split('_')[0]);

        // The bounds check drops clicks whose index is past the end of the current list.
        if (index < m_currentShowItemLs.Count)
        {
            // The selected item goes through the shared UI temp data pool before the purchase
            // window opens.
            UITempDataPool.InsetData(EnumUITempData.ETD_MallSelectItem, m_currentShowItemLs[index]);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.shopping_purchase_ui_window, true);
        }
    }

    /// <summary>
    /// Pairs a countdown label with its end time, in the same units as TimerSys.GetCurrentDateTime.
    /// </summary>
    private class cTimeLabel
    {
        public int m_endTime;
        public Transform m_labelTrans;
        public cTimeLabel(Transform trans,int endTime)
        {
            this.m_labelTrans = trans;
            this.m_endTime = endTime;
        }
    }

    private void HandleChargeBtn()
    {
        DiamondChargeWindow.OpenDiamondChargeWindow();
    }
}
