/*
 * Lets the player fill a fixed number of card slots from per-country card lists and send the
 * choice as an event. The static m_joinCardIDLs, m_maxSelectNum and m_type are read when the
 * window opens. The chosen ids live in m_selectLs, padded with 0 for empty slots, and InitPageDic
 * splits them into pages of five in m_pageCardDic. Clicking a card in the scroll view fills the
 * first empty slot; clicking it again, or clicking a filled slot, empties it. Each change rebuilds
 * the pages, jumps to the affected page and redraws the slot row and page dots, while country
 * buttons rebuild the scroll view for that country.
 */
using System.Collections.Generic;
using UnityEngine;

public class TagMatchSecWindow : TopBarRoot
{
    private const string m_cardItemName = "cardSelectItem";
    private Vector2 m_cardItemScale = new Vector2(130, 160);

    public delegate void CallBack();
    public static CallBack m_okBtnFunc = null;

    public static List<int> m_joinCardIDLs = new List<int>();
    private List<Transform> m_cardTransList = new List<Transform>();

    private const int BG_WIDTH = 568;

    private TortaDorScollView m_cardState0ScrollView;
    private TortaDorScollView m_cardState1ScrollView;
    private GameObject m_cardItem;
    private TortaDorButtonGroup m_btnGroup;
    private TortaDorButtonGroup m_teamBtnGroup;

    private List<int> m_selectLs;
    private int m_selectCountry;
    private int m_openPos;

    /// <summary>
    /// Page number, starting at 1, to the slice of m_selectLs shown on that page.
    /// </summary>
    private Dictionary<int, List<int>> m_pageCardDic = new Dictionary<int, List<int>>();
    private int m_currentPage = 1;
    private int m_state;
    private const int m_singlePageSelectNum = 5;
    private List<Transform> m_redPointsLs = new List<Transform>();
    private int m_totalCardsNum;

    public static int m_type;
    public static int m_maxSelectNum;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true, false, -1);
        base.InitWindow(open, state);
        if (open)
        {
            m_state = state;
            InitWindowDetail();
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Each child of btnGroupRoot is named with a leading country number before '_', and its
        // label text id is offset by that number.
        m_btnGroup = new TortaDorButtonGroup(GetTrans("btnGroupRoot"), true, false);
        for (int i = 0; i < GetTrans("btnGroupRoot").childCount; i++)
        {
            Transform trans = GetTrans("btnGroupRoot").GetChild(i);
            int countryId =int.Parse(trans.name.Split('_')[0]);
            SetLabel(trans, TextData.GetText(3103 + countryId + 1));
        }

        m_cardItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_cardItemName, RessStorgeType.RST_Never);

        // Pins LeftAnchor to the left screen edge, since half the screen width is taken from the
        // centre.
        GetTrans("LeftAnchor").localPosition = new Vector3(-TortaDorWindowMgr.Instance.GetScreenWidth() / 2, 0, 0);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        // Scroll items are named "{id}_cardSelectItem", slots "Hero_{id}" and country buttons
        // "{n}_country", so names are reduced to a shared key first; the card-item test runs
        // before the others.
        string name = gb.name;
        if (name.Contains(m_cardItemName))
        {
            name = m_cardItemName;
        }
        else if (name.Contains("Hero"))
        {
            name = "Hero";
        }
        else if (name.Contains("country"))
        {
            name = "country";
        }
        switch (name)
        {
            case "btn_one_set":
                HandleClickOne();
                break;
            case "btn_auto_set":
                HandleClickAuto();
                break;

            case "btn_left":
                HandleClickPageBtn(false);
                break;
            case "btn_right":
                HandleClickPageBtn(true);
                break;

            case m_cardItemName:
                HandleSelectCard(gb.transform);
                break;
            case "Hero":
                CancelSelectCard(gb.transform);
                break;
            case "country":
                HandleClickBtnGroup(gb.transform, false);
                break;
        }
    }

    /// <summary>
    /// Cuts m_selectLs into pages of m_singlePageSelectNum entries, keyed from 1. With 7 entries,
    /// page 1 gets entries 0 to 4 and page 2 gets entries 5 and 6. With autoSetPage the last page
    /// becomes current, or page 0 if m_selectLs is empty.
    /// </summary>
    private void InitPageDic(bool autoSetPage)
    {
        m_pageCardDic.Clear();

        int count = 0;
        List<int> cardsLs = new List<int>();
        for (int i = 0; i < m_selectLs.Count; i++)
        {
            cardsLs.Add(m_selectLs[i]);
            count += 1;
            if (count >= m_singlePageSelectNum)
            {
                // The copy keeps the stored page separate from cardsLs, which is cleared next.
                m_pageCardDic[m_pageCardDic.Count + 1] = new List<int>(cardsLs.ToArray());
                cardsLs.Clear();
                count = 0;
            }
        }
        if (count > 0)
        {
            m_pageCardDic[m_pageCardDic.Count + 1] = new List<int>(cardsLs.ToArray());
        }

        if (autoSetPage)
        {
            m_currentPage = m_pageCardDic.Count;
        }
    }

    /// <summary>
    /// Draws the current page into the slot row; with no such page nothing changes.
    /// </summary>
    private void InitCardRoot()
    {
        if (m_pageCardDic.ContainsKey(m_currentPage))
        {
            List<int> cardsLs = m_pageCardDic[m_currentPage];
            List<Transform> usedTransLs = new List<Transform>();
            for (int i = 0; i < cardsLs.Count && i < GetTrans("selectHeroRoot1").childCount; i++)
            {
                CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(cardsLs[i]);
                Transform trans = GetTrans("selectHeroRoot1").GetChild(i);
                // The "Hero_" name lets HandleWidgetClick route the slot to CancelSelectCard,
                // which reads the id after '_'.
                trans.name = "Hero_" + cardsLs[i];
                usedTransLs.Add(trans);
                SetActive(trans, true);
                // A null card covers empty slots holding 0, which are left unclickable.
                if (card != null)
                {
                    SetActive(GetTrans(trans, "selectRoot"), true);
                    InitCard(trans, card, 15);
                    SetClickable(trans, true);
                }
                else
                {
                    SetActive(GetTrans(GetTrans("selectHeroRoot1").GetChild(i), "selectRoot"), false);
                    SetClickable(trans, false);
                }
            }

            for (int i = 0; i < GetTrans("selectHeroRoot1").childCount; i++)
            {
                Transform trans = GetTrans("selectHeroRoot1").GetChild(i);
                // Locks slots past the allowed count across pages: with m_maxSelectNum 7 on page
                // 2, slots 0 and 1 (overall 5 and 6) stay open and slot 2 (overall 7) is locked.
                SetActive(GetTrans(trans, "lockRoot"), i + (m_currentPage - 1) * 5 >= m_maxSelectNum);
                if (!usedTransLs.Contains(trans))
                {
                    SetActive(GetTrans(GetTrans("selectHeroRoot1").GetChild(i), "selectRoot"), false);
                    SetClickable(GetTrans("selectHeroRoot1").GetChild(i), false);
                }
            }
        }
    }
    /// <summary>
    /// Order matters: the page dots need the page count from InitPageDic, InitRedPoint needs the
    /// dots GetRedPoint collected, and HandleSplit builds the card list last, so it can mark the
    /// ids already in m_selectLs.
    /// </summary>
    private void InitWindowDetail()
    {
        InitTopBar();
        // Copied so edits here don't touch the static list; padding with 0 ensures GetSelectCount
        // finds an empty slot while fewer than m_maxSelectNum are chosen.
        m_selectLs = new List<int>(m_joinCardIDLs.ToArray());
        while (m_selectLs.Count < m_maxSelectNum)
        {
            m_selectLs.Add(0);
        }

        ClearCurSelectHeroRoot();

        InitPageDic(true);

        GetRedPoint();

        InitCardRoot();

        InitRedPoint();

        HandleSplit();
    }

    /// <summary>
    /// Shows one "circle" child per page, only when there are at least two pages, and lays them out
    /// right-aligned.
    /// </summary>
    private void GetRedPoint()
    {
        m_redPointsLs.Clear();
        for (int i = 0; i < GetTrans("lights").childCount; i++)
        {
            if (GetTrans("lights").GetChild(i).name.Contains("circle"))
            {
                if (m_redPointsLs.Count < m_pageCardDic.Count && m_pageCardDic.Count > 1)
                {
                    SetActive(GetTrans("lights").GetChild(i), true);
                    SetActive(GetTrans("lights").GetChild(i).GetChild(0), true);
                    m_redPointsLs.Add(GetTrans("lights").GetChild(i));
                }
                else
                {
                    SetActive(GetTrans("lights").GetChild(i), false);
                }
            }
        }

        for (int i = 0; i < m_redPointsLs.Count; i++)
        {
            // With two dots: i=0 gives -0.5, so x = -35, and i=1 gives 0, so x = -15; the last dot
            // always sits at -15 and earlier ones step 20 to the left.
            float nPosix = (i - (m_redPointsLs.Count - 1)) * 1.0f / 2;
            m_redPointsLs[i].localPosition = new Vector3(nPosix * 40 - 15, -10.6f, 0);
            UISprite sprite = m_redPointsLs[i].GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.width = 16;
                sprite.height = 16;
            }
            sprite = m_redPointsLs[i].GetChild(0).GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.width = 16;
                sprite.height = 16;
            }
        }
    }

    /// <summary>
    /// Arrows show only where a neighbouring page exists, and only the current page's dot has its
    /// inner child lit.
    /// </summary>
    private void InitRedPoint()
    {
        SetBtnRightActive(m_pageCardDic.ContainsKey(m_currentPage + 1));
        SetBtnLeftActive(m_pageCardDic.ContainsKey(m_currentPage - 1));
        for (int i = 0; i < m_redPointsLs.Count; i++)
        {
            if (i + 1 == m_currentPage)
            {
                SetActive(m_redPointsLs[i].GetChild(0), true);
            }
            else
            {
                SetActive(m_redPointsLs[i].GetChild(0), false);
            }
        }
    }

    /// <summary>
    /// Un-grays the five country buttons 0 to 4, then force-selects country 0, which builds the
    /// card scroll view.
    /// </summary>
    private void HandleSplit()
    {
        for (int i = 0; i <= 4; i++)
        {
            Transform trans = GetTrans(i + "_country");
			SetGray(trans, false);
        }

        HandleClickBtnGroup(GetTrans("0_country"), true);
    }

    /// <summary>
    /// The scroll view is built once and reused. Each returned item transform is paired with the
    /// card at the same index, and m_totalCardsNum ends as the number of items filled.
    /// </summary>
    private void InitCardScrollView()
    {
        m_totalCardsNum = 0;
        SetActive(GetTrans("state1ScrollView"), true);
        // 284 is half of BG_WIDTH, so the panel is offset by half its width from the right screen
        // edge.
        GetTrans("common").localPosition = new Vector3(TortaDorWindowMgr.Instance.GetScreenWidth() / 2-284, 0, 0);

        if (m_cardState1ScrollView == null)
        {
            m_cardState1ScrollView = new TortaDorScollView(GetTrans("state1ScrollView"), m_cardItem, m_cardItemScale, ScrollViewDirection.SVD_Vertical);
            m_cardState1ScrollView.m_noClickWhileDrag = false;
            m_cardState1ScrollView.m_hasShowd = false;
        }

		List<CCardSys.CCard> list = CCardSys.Instance.GetEnableCardList(m_selectCountry, false);
        m_cardTransList = m_cardState1ScrollView.GetScrollView(list.Count, true, 0);
        for (int i = 0; i < m_cardTransList.Count; i++)
        {
			InitCardItem(m_cardTransList[i], list[i]);
        }
    }

    private void HandleClickBtnGroup(Transform trans, bool force = false)
    {
        // The country number comes from the text before '_' in names like "2_country".
        if (m_btnGroup.ClickButton(trans, force))
        {
            m_selectCountry = int.Parse(trans.name.Split('_')[0]);

            InitCardScrollView();
        }
    }

    /// <summary>
    /// Both branches keep the item clickable and counted; they differ only in whether select_blk
    /// marks the card as already chosen.
    /// </summary>
    private void InitCardItem(Transform trans, CCardSys.CCard card)
    {
        trans.name = card.m_id + "_cardSelectItem";
		InitCard(trans, card, 7);
		SetLabel(GetTrans(trans, "name"), card.m_name);
        if (!m_selectLs.Contains(card.m_id))
        {
            SetActive(GetTrans(trans, "select_blk"), false);
            SetActive(GetTrans(trans, "usedBlk"), false);
            SetClickable(trans, true);
            m_totalCardsNum += 1;
        }
        else
        {
            SetActive(GetTrans(trans, "select_blk"), true);
            SetActive(GetTrans(trans, "usedBlk"), false);
            SetClickable(trans, true);
            m_totalCardsNum += 1;
        }

        SetSprite(GetTrans(trans, "fujiangleibie"), card.m_cardTypeIcon);
    }

    /// <summary>
    /// An unchosen card goes into the first empty slot and the view jumps to that slot's page. A
    /// chosen card is removed instead; when all allowed slots are full, an error tip is shown and
    /// nothing changes.
    /// </summary>
    private void HandleSelectCard(Transform trans)
    {
        int id = int.Parse(trans.name.Split('_')[0]);
        CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(id);

        if (!m_selectLs.Contains(id))
        {
            int emptyIndex = -1;
            if (GetSelectCount(out emptyIndex) >= m_maxSelectNum)
            {
                HandleErrTipsWindow.m_contentStr = TextData.GetText(EnumText.ET_CardFull);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                return;
            }
            if (emptyIndex != -1)
            {
                m_selectLs[emptyIndex] = card.m_id;

                SetActive(GetTrans(trans, "select_blk"), true);

                InitPageDic(false);
                InitCurrentPage(emptyIndex);
                InitCardRoot();
            }
        }
        else
        {
            CancelSelectCard(id);
            SetActive(GetTrans(trans, "select_blk"), false);
        }
    }

    /// <summary>
    /// Returns how many slots hold a non-zero id and, through emptyIndex, the first slot holding 0,
    /// or -1 when there is none.
    /// </summary>
    private int GetSelectCount(out int emptyIndex)
    {
        emptyIndex = -1;
        int count = 0;
        for (int i = 0; i < m_selectLs.Count; i++)
        {
            if (m_selectLs[i] != 0)
            {
                count++;
                continue;
            }
            if (emptyIndex == -1)
            {
                emptyIndex = i;
            }
        }
        return count;
    }

    /// <summary>
    /// Shows the first slot row, hides the second, and clears the selected look of any slot still
    /// showing one.
    /// </summary>
    private void ClearCurSelectHeroRoot()
    {
        Transform newTran = null;
        SetActive(GetTrans("selectHeroRoot1"), true);
        SetActive(GetTrans("selectHeroRoot2"), false);
        Transform curRoot = GetTrans("selectHeroRoot1");
        for (int i = 0; i < curRoot.childCount; i++)
        {
            Transform tempTrans = curRoot.GetChild(i);
            if (NGUITools.GetActive(GetTrans(tempTrans, "selectRoot").gameObject))
            {
                newTran = tempTrans;
                SetActive(newTran, true);
                SetActive(GetTrans(newTran, "selectRoot"), false);
            }
        }
    }

    /// <summary>
    /// Reads the id after '_' in a "Hero_{id}" slot name and clears the highlight on the matching
    /// scroll item before emptying the slot.
    /// </summary>
    private void CancelSelectCard(Transform trans)
    {
        string[] arr = trans.name.Split('_');
        if (arr.Length >= 2)
        {
            int id = 0;
            if (int.TryParse(arr[1], out id))
            {
                Transform targetTrans = GetTrans(id + "_cardSelectItem");
                SetActive(GetTrans(targetTrans, "select_blk"), false);
                CancelSelectCard(id);
            }
        }
    }

    /// <summary>
    /// Empties every slot holding id and shows the page of the last one cleared; if id is absent,
    /// tempI stays 0 and page 1 is shown.
    /// </summary>
    private void CancelSelectCard(int id)
    {
        int tempI = 0;
        for (int i = 0; i < m_selectLs.Count; i++)
        {
            if (m_selectLs[i] == id)
            {
                m_selectLs[i] = 0;
                tempI = i;
            }
        }

        InitPageDic(false);
        InitCurrentPage(tempI);
        InitCardRoot();
    }

    /// <summary>
    /// Slot index to page: index 7 gives 7 / 5 + 1 = 2.
    /// </summary>
    private void InitCurrentPage(int index)
    {
        m_currentPage = index / m_singlePageSelectNum + 1;

        InitRedPoint();
    }

    private void HandleClickOne()
    {
        // Sends the full slot list, including the 0 entries for empty slots, together with m_type.
        EventSys.Instance.AddEvent(EEventType.SaveSetCard, m_type, m_selectLs);
    }

    private void HandleClickAuto()
    {
        EventSys.Instance.AddEvent(EEventType.OneKeySetCard, m_type, null);
    }

    /// <summary>
    /// A step past the first or last page leaves the page unchanged, but the arrows and dots are
    /// still refreshed.
    /// </summary>
    private void HandleClickPageBtn(bool next)
    {
        int tempPage = m_currentPage;
        if (next)
        {
            tempPage += 1;
        }
        else
        {
            tempPage -= 1;
        }
        if (m_pageCardDic.ContainsKey(tempPage))
        {
            m_currentPage = tempPage;
            InitCardRoot();
        }
        InitRedPoint();
    }

    private void SetBtnRightActive(bool active)
    {
        SetNodeActive(GetTrans("btn_right"), active);
    }

    private void SetBtnLeftActive(bool active)
    {
        SetNodeActive(GetTrans("btn_left"), active);
    }

    private void SetCircle0Active(bool active)
    {
        SetNodeActive(GetTrans(GetTrans("circle0"), "circle"), active);
    }

    private void SetCircle5Active(bool active)
    {
        SetNodeActive(GetTrans(GetTrans("circle5"), "circle"), active);
    }

    /// <summary>
    /// When m_maxSelectNum is 5 or less everything fits on one page, so paging nodes stay hidden
    /// whatever is asked.
    /// </summary>
    private void SetNodeActive(Transform node, bool active)
    {
        if (m_maxSelectNum <= 5)
        {
            SetActive(node, false);
            return;
        }
        SetActive(node, active);
    }
}
