/*
 * Shows five tab buttons, each mapped through colorArr to a color value, above a vertical scroll
 * list of the suits fetched for the selected color. CreateWindow loads the row prefab and wraps it
 * in a scroll construct. Opening through InitWindow builds the scroll view on its root node, hides
 * tabs whose color has no suits, and selects tab 1. Clicking a tab fetches m_suitList again and
 * rebuilds the list. InitHeroSuitItem reads m_suitList and m_selectIndex, so both must be set
 * before rows are drawn. Clicking closeBtn closes the window.
 */
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

/// <summary>
/// 英雄羁绊界面  现在基本信息由策划部一张表，英雄的图标在客户端，由英雄id做为key获得，卡牌的信息在所有卡牌里面，所有项目共用，
/// 单个卡牌的好感度另外存，卡牌累计使用数在其他地方，卡牌信息表中的使用次数是和英雄无关的使用数，碎片属性和通用是分开的，不属于
/// 任何英雄
/// </summary>
public class HeroJibanWindow : WindowRoot
{
    private const string m_jibanItemName = "heroJiabanItem";
    private Vector2 m_jibanScale = new Vector2(260, 10);
    //标签icon
    private GameObject m_jibanItem;
    private List<CScrollConstruct> m_jibanSuitList = new List<CScrollConstruct>();
    private TortaDorScollView m_jibanScrollView;
    private Transform m_scrollViewRootNode;
    private List<ResWingSignSuit> m_suitList = new List<ResWingSignSuit>();
    /// <summary>
    /// The index is the tab number minus one: "btn_3" maps to color 5. The same value sets the
    /// quality of every card frame in the list.
    /// </summary>
    private int[] colorArr = { 1, 3, 5, 7, 10 };
    /// <summary>
    /// Holds the selected tab number, counted from 1, which InitHeroSuitItem uses to index
    /// colorArr.
    /// </summary>
    private int m_selectIndex;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, false, false, -1);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        createScroll();
    }

    private void InitWindowDetail()
    {
        m_scrollViewRootNode = GetTrans("ScorllViewRoot");
        // The scroll view must exist before HandleQualityIndex, which calls
        // m_jibanScrollView.GetScrollView.
        InitScrollView();
        m_selectIndex = 1;
        InitTab(m_selectIndex);
        SetQualitBtnActivity();
        HandleQualityIndex(1);
    }

    private void createScroll()
    {
        m_jibanItem = (GameObject)(object)ResourceMgr.InitAsset(RessType.RT_UIItem, m_jibanItemName, RessStorgeType.RST_Never);
        CScrollConstruct cScrollConstruct = new CScrollConstruct(m_jibanItem, m_jibanScale, 1, null);
        m_jibanSuitList.Add(cScrollConstruct);
    }


    private void InitTab(int index)
    {
        // Five tabs, the same count as colorArr.
        for (int i = 1; i <= 5; i++)
        {
            Transform trans = GetTrans("btn_" + i);
            if (i == index)
            {
                SetActive(GetTrans(trans, "btn_press"), true);
            }
            else
            {
                SetActive(GetTrans(trans, "btn_press"), false);
            }
        }
    }

    /// <summary>
    /// 有的英雄没羁绊传记
    /// </summary>
    private void SetQualitBtnActivity()
    {
        for (int i = 1; i <= colorArr.Length; i++)
        {
            int tempColor = colorArr[i - 1];
            Transform trans = GetTrans("btn_" + i);
            SetActive(trans, true);
            // A tab stays visible only when its color returns a non-null, non-empty suit list.
            List<ResWingSignSuit> suitList = CWingSignSys.Instance.m_dataManager.GetHeroJibanSuitList(tempColor);
            if (suitList == null || suitList.Count <= 0)
            {
                SetActive(trans, false);
            }
        }
    }

    private void InitScrollView()
    {
        if (m_jibanScrollView == null)
        {
            m_jibanScrollView = new TortaDorScollView(m_scrollViewRootNode, m_jibanSuitList, ScrollViewDirection.SVD_Vertical, null, true);
            m_jibanScrollView.m_hasShowd = false;
        }
    }

    /// <summary>
    /// 
    /// 界面的点击事件。
    /// 
    /// </summary>
    /// <param name="gb"></param>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        string name = gb.name;
        // Every tab name is folded into a single switch case. The number is still parsed from the
        // original name: "btn_4" splits to "4", so colorArr[3] gives 7.
        if (name.Contains("btn_"))
        {
            name = "btn_";
        }
        switch (name)
        {
            case "closeBtn":
                InitWindow(false);
                break;
            case "btn_":
                HandleQualityIndex(int.Parse(gb.name.Split('_')[1]));
                break;
        }
    }

    private void HandleQualityIndex(int index)
    {
        InitTab(index);
        m_selectIndex = index;
        List<CScrollGet> tempList = new List<CScrollGet>();
        int color = colorArr[index - 1];
        // m_suitList is replaced on each selection, and the row callback reads the new list.
        m_suitList = CWingSignSys.Instance.m_dataManager.GetHeroJibanSuitList(color);
        // One group of m_suitList.Count rows, each filled by InitHeroSuitItem.
        tempList.Add(new CScrollGet(0, m_suitList.Count, InitHeroSuitItem));
        m_jibanScrollView.GetScrollView(tempList, true);
    }

    private void InitHeroSuitItem(Transform trans, int index)
    {
        SetLabel(GetTrans(trans, "TitleLable"), m_suitList[index].name);
        SetLabel(GetTrans(trans, "label1"), m_suitList[index].suitdescribe);
        // Each row has four card slots. With two cards, icon1 and icon2 are filled and icon3 and
        // icon4 are hidden.
        for (int i = 1; i <= 4; i++)
        {
            // The slot is enabled before the count check, so only the else branch leaves it
            // hidden.
            SetActive(GetTrans(trans, "icon" + i), true);
            if (i <= m_suitList[index].card.Count)
            {
                // The card id at position i-1 is looked up in the card state table to get its icon
                // and name.
                CardState state = (CardState)(object)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(m_suitList[index].card[i - 1]);
                LoadIcon(GetTrans(GetTrans(trans, "icon" + i), "ico"), state.icon);
                SetQulity(GetTrans(GetTrans(trans, "icon" + i), "square"), colorArr[m_selectIndex - 1]);
                SetLabel(GetTrans(GetTrans(trans, "icon" + i), "title"), state.name);
            }
            else
            {
                SetActive(GetTrans(trans, "icon" + i), false);
            }
        }
    }
}
