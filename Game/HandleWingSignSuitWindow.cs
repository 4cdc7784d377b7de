/*
 * Shows a window that lists suit entries for one position as a vertical scroll list. CreateWindow
 * registers two row templates, a title row and a content row. InitWindow stores the position in
 * m_state and, when opening, creates the scroll view once and refills it. RefreshScrollView reads
 * the suits grouped by type for m_state and appends, for types 1, 3 and 2 in that order, a title
 * row and one or more content rows. Each row's callback fills its label when the scroll view draws
 * it, and clicking the close button or background calls InitWindow with open false.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

public class HandleWingSignSuitWindow : WindowRoot
{
    private Vector2 m_attrScale = new Vector2(700, 5);

    private Transform m_scrollViewRootNode;

    private TortaDorScollView m_scrollView;
    /// <summary>
    /// Row templates in order: index 0 is the title row and index 1 the content row, lining up with
    /// the 0 or 1 passed as the first argument of each CScrollGet in RefreshScrollView.
    /// </summary>
    private List<CScrollConstruct> m_scrollViewCS;

    private int m_state = 0;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, false, false);
        base.InitWindow(open, state);
        // m_state is set before InitWindowDetail runs, so the refresh reads the newly passed
        // position.
        m_state = state;
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    void SetUIElement()
    {
        m_scrollViewCS = new List<CScrollConstruct>();
        Transform itemRootNode = GetTrans("item_root");
        SetActive(itemRootNode, false);
        Transform titleItem = GetTrans("title_item");
        CScrollConstruct constructTitleItem = new CScrollConstruct(titleItem.gameObject, m_attrScale, 1);
        m_scrollViewCS.Add(constructTitleItem);
        Transform contentItem = GetTrans("content_item");
        CScrollConstruct constructContentItem = new CScrollConstruct(contentItem.gameObject, m_attrScale, 1);
        m_scrollViewCS.Add(constructContentItem);

        SetLabel(GetTrans("txt_title"), TextData.GetText(191016));

        m_scrollViewRootNode = GetTrans("scroll_view_root");
    }

    void InitScrollView()
    {
        // The scroll view is built only once per window; later opens reuse it and only replace its
        // rows.
        if (null == m_scrollView)
        {
            m_scrollView = new TortaDorScollView(m_scrollViewRootNode, m_scrollViewCS, ScrollViewDirection.SVD_Vertical, null);
            m_scrollView.m_hasShowd = false;
        }
    }

    void InitWindowDetail()
    {
        InitScrollView();
        RefreshScrollView();
    }

    void RefreshScrollView()
    {
        List<CScrollGet> list = new List<CScrollGet>();
        // Suits for m_state keyed by type; keys 1, 3 and 2 are read below, and a missing key or an
        // empty list falls back to a placeholder row.
        Dictionary<int, List<ResWingSignSuit>> dicTemp = CWingSignSys.Instance.m_dataManager.GetWingSignSuitDicFromOnePos(m_state);

        //　　（国家）　　　

        list.Add(new CScrollGet(0, 1, (trans, index) =>
        {
            RefeshLabel(trans, TextData.GetText(191017));
        }));

        int countryType = 1;
        if (dicTemp.ContainsKey(countryType) && dicTemp[countryType].Count > 0)
        {
            // Only the first type-1 suit is shown, even if the list holds more.
            ResWingSignSuit item = dicTemp[countryType][0];
            list.Add(new CScrollGet(1, 1, (trans, index) =>
            {
                RefeshLabel(trans, CWingSignSys.Instance.m_dataManager.GetSuitStrByPos(m_state, item, 2, m_state));
            }));
        }
        else
        {
            // With no type-1 suit held, the row shows the section title and a colour-tagged
            // notice, followed by the quality-1 type-1 suit when that entry exists.
            list.Add(new CScrollGet(1, 1, (trans, index) =>
            {
                string text = "[a1a1a1][" + TextData.GetText(191017) + "]  [ff0e0e]" + TextData.GetText(191020) + "\n";
                ResWingSignSuit item = CWingSignSysData.GetResWingSignSuit(new ResWingSignSuitID(countryType, 1));
                string str = "";
                if (null != item)
                {
                    str = "[a1a1a1]" + CWingSignSys.GetText_OneSignSuit_SuitWindowSec(item, m_state);
                }
                RefeshLabel(trans, text + str);
            }));
        }

        //　　（人物）　　　

        list.Add(new CScrollGet(0, 1, (trans, index) =>
        {
            RefeshLabel(trans, TextData.GetText(191018));
        }));

        int type = 3;
        if (dicTemp.ContainsKey(type) && dicTemp[type].Count > 0)
        {
            // Each non-null type-3 suit gets its own content row; every row but the last gets a
            // trailing newline, so with three suits the rows at index 0 and 1 end in \n and index
            // 2 does not.
            for (int i = 0; i < dicTemp[type].Count; i++)
            {
                if (null != dicTemp[type][i])
                {
                    string changeStr = "";
                    if (i != dicTemp[type].Count - 1)
                    {
                        changeStr = "\n";
                    }
                    // Declared inside the loop, so each callback keeps its own suit and newline
                    // instead of sharing the last iteration's values.
                    ResWingSignSuit item = dicTemp[type][i];
                    list.Add(new CScrollGet(1, 1, (trans, index) =>
                    {
                        RefeshLabel(trans, CWingSignSys.Instance.m_dataManager.GetSuitStrByPos(m_state, item, 2, m_state) + changeStr);
                    }));
                }
            }
        }
        else
        {
            list.Add(new CScrollGet(1, 1, (trans, index) =>
            {
                string text = "[a1a1a1][" + TextData.GetText(191018) + "]  [ff0e0e]" + TextData.GetText(191021);
                RefeshLabel(trans, text);
            }));
        }

        //　　（属性）　　　

        list.Add(new CScrollGet(0, 1, (trans, index) =>
        {
            RefeshLabel(trans, TextData.GetText(191019));
        }));

        type = 2;
        if (dicTemp.ContainsKey(type) && dicTemp[type].Count > 0)
        {
            // The first type-2 suit is the current one; the following row previews the suit one
            // quality higher, e.g. current quality 2 looks up quality 3, and is left out when no
            // such entry exists.
            ResWingSignSuit curItem = dicTemp[type][0];
            list.Add(new CScrollGet(1, 1, (trans, index) =>
            {
                RefeshLabel(trans, CWingSignSys.GetText_OneSignSuit_SuitWindow(curItem, 0, m_state));
            }));
            ResWingSignSuit nextItem = CWingSignSysData.GetResWingSignSuit(new ResWingSignSuitID(type, curItem.suitQuality + 1));
            if (null != nextItem)
            {
                list.Add(new CScrollGet(1, 1, (trans, index) =>
                {
                    string str = "\n" + CWingSignSys.GetText_OneSignSuit_SuitWindow(nextItem, 0, m_state, true);
                    RefeshLabel(trans, str);
                }));
            }
        }
        else
        {
            list.Add(new CScrollGet(1, 1, (trans, index) =>
            {
                // type is captured by the lambda, not copied; it stays 2 after the assignment
                // above, so the lookup at draw time uses type 2 and quality 1, leaving the label
                // empty if not found.
                ResWingSignSuit item = CWingSignSysData.GetResWingSignSuit(new ResWingSignSuitID(type, 1));
                string str = "";
                if (null != item)
                {
                    str = CWingSignSys.GetText_OneSignSuit_SuitWindow(item, 0, m_state, true);
                }
                RefeshLabel(trans, str);
            }));
        }
        // Rows are rebuilt from scratch on every refresh, then the scroll position is reset.
        m_scrollView.GetScrollView(list);
        m_scrollView.ResetScrollView();
    }

    void RefeshLabel(Transform trans, string str)
    {
        // Each row template needs a child named label for its text to be set.
        SetLabel(GetTrans(trans, "label"), str);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        string widgetName = gb.name;
        switch (widgetName)
        {
            case "closebtn":
            case "bg_btn":
                {
                    // Closing goes through InitWindow with open false, which also sets m_state to
                    // 0 and skips the refresh.
                    InitWindow(false, 0);
                }
                break;
        }
    }
}
