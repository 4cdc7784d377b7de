/*
 * Shows guild booty entries (ZlpInfo) in a vertical scroll view, two per row, and forwards taps on
 * an entry's apply or checkout button to owner callbacks with the entry's list index. CreateWindow
 * loads the "guildBootyItem" row prefab and fetches ResourceSys. Opening the window adds the top
 * bar and creates the scroll view once. RefreshBootyWindow then builds the rows. Each row is named
 * booty_<row> with cells item_0 and item_1, and OnItemClicked parses those names back to recover
 * the index row*2+column.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;

/// <summary>  
/// 公會搶奪界面
/// </summary>  
public class HandleGuildShopWindow : TopBarRoot
{
    public System.Action m_onBootyClicked;
    public System.Action m_onShopClicked;
    public System.Action<int> m_onDetailClicked;
    public System.Action<int> m_onApplyClicked; 

    /// <summary>
    /// Prefab loaded in SetUIElement as the template for every scroll row.
    /// </summary>
    private string m_shopScrollViewItemName = "guildBootyItem";

    private TortaDorScollView m_shopScrollView;
    private Transform m_shopScrollViewRootNode;
    private GameObject m_shopScrollViewItem;
    private List<CScrollConstruct> m_shopScrollViewCSList; //滑动条配置

    private Vector2 m_shopScorllViewScale = new Vector2(705, 0);

    private Transform m_titleText;
    private ResourceSys m_ressys;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);

        if (open)
        {
            InitTopBar();
            InitScorllView();
        }
    }

    protected override void CreateWindow()
    {
        //获取到窗体自身  
        base.CreateWindow();

        SetUIElement();
        InitResourceSys();
    }

    private void InitResourceSys()
    {
        m_ressys = GameRoot.GetGameSystem<ResourceSys>();
    }

    private void SetUIElement()
    {
        m_shopScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_shopScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        m_shopScrollViewCSList = new List<CScrollConstruct>();
        CScrollConstruct singleScrollCS = new CScrollConstruct(m_shopScrollViewItem, m_shopScorllViewScale, 1);
        m_shopScrollViewCSList.Add(singleScrollCS);
        m_shopScrollViewRootNode = GetTrans("booty_scroll_view_root"); 

        m_titleText = GetTrans("Text");
        SetLabel(m_titleText, TextData.GetText(100475));
    }

    private void InitScorllView()
    {
        // Created on the first opening and reused afterwards; RefreshBootyWindow depends on this
        // having run, since it uses m_shopScrollView directly.
        if (NullUtil.IsNull(m_shopScrollView))
        {
            m_shopScrollView = new TortaDorScollView(m_shopScrollViewRootNode, m_shopScrollViewCSList, ScrollViewDirection.SVD_Vertical);
        }
    }

    //设置窗口
    public void RefreshBootyWindow(List<ZlpInfo> booty)
    { 
        RefreshBootyScrollView(booty);
    }

    // 战利品面板
    private void RefreshBootyScrollView(List<ZlpInfo> booty)
    {
        // Row count is the entry count divided by two, rounded up: 5 entries give 4/2+1 = 3 rows
        // and 4 give 3/2+1 = 2. With 0 entries, -1/2 truncates to 0, so one row is built and both
        // of its cells end up hidden.
        int itemNum = (booty.Count - 1) / 2 + 1;
        List<CScrollGet> m_shopScrollViewList = new List<CScrollGet>();
        // The delegate captures the booty list and is called with each row's transform and row
        // index as rows are filled.
        CScrollGet singleShopCS = new CScrollGet(0, itemNum, delegate (Transform trans, int transIndex)
        {
            RefreshBootyItem(trans, transIndex, booty);
        });
        m_shopScrollViewList.Add(singleShopCS);
        m_shopScrollView.m_noClickWhileDrag = false;
        m_shopScrollView.InitScrollViewInBatch(m_shopScrollViewList, 3);
    }

    private void RefreshBootyItem(Transform trans, int transIndex, List<ZlpInfo> data)
    {
        // This name is parsed back in OnItemClicked, so the "booty_" prefix and its six-character
        // length must stay in step with Substring(6) there.
        trans.name = "booty_" + transIndex;
        for (int j = 0; j < 2; ++j)
        {
            Transform shopItemTran = GetTrans(trans, "item_" + j);
            // Row 2, cell 1 maps to entry 2*2+1 = 5.
            int index = transIndex * 2 + j;

            // Once the data runs out, each remaining cell is hidden. Usually only cell 1 of the
            // last row is left over.
            if (data.Count <= index)
            {
                SetActive(shopItemTran, false);
                continue;
            }
            SetActive(shopItemTran, true);
            ZlpInfo item = data[index];

            Transform label1 = GetTrans(shopItemTran, "label1");
            Transform label2 = GetTrans(shopItemTran, "label2");
            Transform icon = GetTrans(shopItemTran, "ico");
            Transform quality = GetTrans(shopItemTran, "quality");
            Transform applyTran = GetTrans(shopItemTran, "apply");
            Transform applyLabel = GetTrans(applyTran, "label");
            Transform checkoutTran = GetTrans(shopItemTran, "checkout");

            // A positive result labels the button with ET_Guild415 and grays it, and zero or less
            // shows ET_Guild414 in normal colour.
            int rightCode = GuildSys.Instance.IsSelfAppliedBooty(item);

            if (rightCode > 0)
            {
                SetLabel(applyLabel, TextData.GetText(EnumText.ET_Guild415));
                SetGray(applyTran, true);
            }
            else
            {
                SetLabel(applyLabel, TextData.GetText(EnumText.ET_Guild414));
                SetGray(applyTran, false);
            }
            // The checkout button appears only when the entry has at least one requesting role;
            // label2 shows that count and label1 the item amount.
            SetActive(checkoutTran, item.reqRole.Count > 0);
            SetLabel(label1, "[711500]" + item.num);
            SetLabel(label2, "[711500]" + item.reqRole.Count);

            int itemID = item.itemid;
            // Icon and quality frame come from the item table entry for the booty's itemid.
            zenrelin.ResItem resItem = m_ressys.GetEntry<zenrelin.ResItemsList>(itemID) as zenrelin.ResItem;
            LoadIcon(icon, resItem.icon);
            SetQulity(quality, resItem.quality);

            InitToolShowItem(GetTrans(shopItemTran, "ico"), resItem, false, m_shopScrollView);
        }
    }

    //界面逻辑
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string objName = gb.name;
        // Every click that passes CheckBtnCanClick goes to OnItemClicked, which filters by
        // hierarchy and name instead of a switch.
        OnItemClicked(gb.transform);
    }

    private void OnBootyClicked()
    {
        if (!NullUtil.IsNull(m_onBootyClicked))
        {
            m_onBootyClicked();
        }
    }

    private void OnShopClicked()
    {
        if (!NullUtil.IsNull(m_onShopClicked))
        {
            m_onShopClicked();
        }
    }

    private void OnItemClicked(Transform trans)
    {
        // Clicks not under a booty row are ignored.
        string bootyName = GetParTransName(trans.gameObject, "booty");
        if (string.IsNullOrEmpty(bootyName))
        {
            return;
        }

        // The expected hierarchy is booty_<row>/item_<col>/<button>, so the grandparent gives the
        // row and the parent gives the column. For example, booty_3/item_1/apply yields 3*2+1 = 7
        // and calls m_onApplyClicked(7).
        Transform parent = trans.parent.parent;
        if (NullUtil.IsNull(parent))
        {
            return;
        }
        // "booty_" is six characters, so at least seven are needed before Substring(6) has a digit
        // to read; the item_ check below works the same way with five.
        if (parent.name.Length < 7)
        {
            return;
        }
        string indexStr = parent.name.Substring(6);
        int indexY;
        if (int.TryParse(indexStr, out indexY))
        {
            int index = indexY*2;
            Transform itemTrans = trans.parent;
            if (NullUtil.IsNull(itemTrans))
            {
                return;
            }
            if (itemTrans.name.Length < 6)
            {
                return;
            }
            indexStr = itemTrans.name.Substring(5);
            int indexX;
            if (int.TryParse(indexStr, out indexX))
            {
                index += indexX;
                // Only children named "checkout" or "apply" raise a callback; any other tapped
                // child in the cell does nothing.
                if (trans.name.Equals("checkout"))
                {
                    if (!NullUtil.IsNull(m_onDetailClicked))
                    {
                        m_onDetailClicked(index);
                    }
                }
                else if (trans.name.Equals("apply"))
                {
                    if (!NullUtil.IsNull(m_onApplyClicked))
                    {
                        m_onApplyClicked(index);
                    }
                }
            }
        }
    }

    public void ClearDelegate()
    {
        m_onBootyClicked = null;
        m_onShopClicked = null; 
        m_onApplyClicked = null; 
        m_onDetailClicked = null;
    }
}
