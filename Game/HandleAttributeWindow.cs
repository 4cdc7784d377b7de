/*
 * Shows a title and a formatted attribute summary that callers set through the static fields
 * m_title, m_attr and, optionally, type before opening the window. CreateWindow registers a single
 * scroll item template. Each opening builds the scroll view once, on the first open, and then
 * fills it with two entries: a blank one and one holding the attribute text in green. The bottom
 * text appears only when type is TYPE_Total. type is then reset, so that choice lasts for a single
 * opening.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 点击总属性数值的界面
/// </summary>
public class HandleAttributeWindow : WindowRoot
{
    //需要设置属性和标题
    public static string m_title;
    /// <summary>
    /// Read only when the second scroll entry is drawn, where TortaDorUITools formats it into one
    /// display string.
    /// </summary>
    public static CBuffAttrCalculate.CBuffAttrTable m_attr;

    public enum JumpType
    {
        TYPE_NONE,
        TYPE_Total,
        TYPE_Avatar,
        TYPE_Title,
    }

    /// <summary>
    /// Consumed by InitBottom, which resets it to TYPE_NONE after deciding whether the bottom text
    /// shows, so callers must set it again before each opening.
    /// </summary>
    public static JumpType type = JumpType.TYPE_NONE;

    //scrollView
    private TortaDorScollView m_scrollView;
    private Transform m_scrollViewRootNode;
    private List<CScrollConstruct> m_scrollViewCS;

    //窗口初始化函数，在这里初始化窗口所需信息
    public override void InitWindow(bool open = true, int state = 0)
    {
        //界面打开或关闭播放对应的音效
        InitCamera(open, false, -1, false);

        base.InitWindow(open, state);

        if (open)
        {
            // When no attribute table was set, the close path is called first; the calls after
            // this block still run.
            if (m_attr == null)
            {
                InitWindow(false);
            }
            //属性
            InitScrollView();

            //更新界面
            InitWindowDetail();
        }
    }
    /// <summary>
    /// 在创建窗口的时候寻找相应物体并进行设置
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_scrollViewRootNode = GetTrans("scroll_view_root");

        m_scrollViewCS = new List<CScrollConstruct>();
        //部分常量和变量初始化
        Transform itemsTrans=GetTrans("items");
        SetActive(itemsTrans, false);

        Transform DescItemTrans = GetTrans("DescItem");
        // Registered as the only construct in m_scrollViewCS, which InitScrollView hands to the
        // scroll view; the Vector2 and the trailing 1 are passed through as given.
        CScrollConstruct itemCS = new CScrollConstruct(DescItemTrans.gameObject, new Vector2(378, 0), 1);
        m_scrollViewCS.Add(itemCS);
    }
    /// <summary>
    /// 窗口数据更新
    /// </summary>
    private void InitWindowDetail()
    {
        //title
        SetLabel(GetTrans("title_label"), "[ffda99]" + m_title);
        RefreshScrollView();

        InitBottom();
    }
    private void InitBottom()
    {
        if (type == JumpType.TYPE_Total)
        {
            SetActive(GetTrans("bottom_text"), true);
            SetLabel(GetTrans("bottom_text"), TextData.GetText(107008));
        }
        else
        {
            SetActive(GetTrans("bottom_text"), false);
        }

        type = JumpType.TYPE_NONE;
    }
    /// <summary>
    /// UI按键的代码
    /// </summary>
    /// <param name="gb"></param>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "closebtn":
                InitWindow(false);
                break;
        }
    }

    private void InitScrollView()
    {
        // Built on the first opening and reused afterwards; it relies on CreateWindow having
        // already found scroll_view_root and filled m_scrollViewCS.
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(m_scrollViewRootNode,
                m_scrollViewCS, ScrollViewDirection.SVD_Vertical, null, true);
            m_scrollView.m_hasShowd = false;
        }
    }

    private void RefreshScrollView()
    {
        RefreshTotalAttr();
    }

    private void RefreshTotalAttr()
    {
        List<CScrollGet> monsters = new List<CScrollGet>();
        // The first entry gets an empty string and the second the green attribute text; each
        // delegate runs when the scroll view renders that entry, so m_attr is read at render time.
        monsters.Add(new CScrollGet(0, 1, delegate(Transform trans, int transIndex)
        {
            AttrItemShow(trans, transIndex, "");
        }));
        monsters.Add(new CScrollGet(0, 1, delegate(Transform trans, int transIndex)
        {
            AttrItemShow(trans, transIndex, "[05d300]" + TortaDorUITools.GetBuffAttributeShowStr_ForAttributeWindow(m_attr));
        }));
        // The entry list is rebuilt on every opening and handed over before the view is reset.
        m_scrollView.GetScrollView(monsters, true);
        m_scrollView.ResetScrollView();
    }

    private void AttrItemShow(Transform trans, int transIndex, String str)
    {
        SetLabel(trans, str);
    }
}
