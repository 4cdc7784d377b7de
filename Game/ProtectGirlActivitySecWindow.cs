/*
 * Shows the levels of one money activity type as a horizontal list, so the player can pick one.
 * Opening starts a short coroutine that shows the content and runs setCommonPara. setCommonPara
 * reads the player level and the selected type, then copies that type's entries from
 * CMoneyActivitySys into m_curActivityList, keyed by type * 1000 + level. It then regenerates the
 * scroll view, whose items are filled by itemShow from that list. Clicking an unlocked item stores
 * its 1-based level in CMoneyActivitySys and opens the third window, which reads that level back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using tortador;
using zenrelin;

//选择具体活动等级，左侧为活动可获得的物品
public class ProtectGirlActivitySecWindow : WindowRoot
{
    #region UI Styles
    //滑动UI
    private Vector2 m_infoScrollViewScale = new Vector2(225, 368);                    //拖曳UI格子大小
    /// <summary>
    /// Holds a single item layout, the beauty_item prefab at m_infoScrollViewScale. It is filled in
    /// CreateWindow and handed to the scroll view when that view is first created.
    /// </summary>
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    public static int m_TimesCanLeft = 0;
    #endregion

    #region UI Variables
    //层级对象
    private GameObject m_beautyItem = null;

    //通用变量
    private UIDraggableCamera m_draggableCamera;

    private int showItemIndex = 0;
    //UI元素
    private TortaDorScollView m_scrollView = null;
    #endregion

    #region Data
    //内容数据
    private int m_maxAvailableLevelIndex = 0;//可选中的最大下标

    /// <summary>
    /// Keyed by activity id, type * 1000 + level, with levels starting at 1. itemShow and
    /// CheckCanClickItem rebuild this key from a 0-based list index, so the dictionary indexer
    /// throws unless a type's levels run without gaps from 1.
    /// </summary>
    private Dictionary<int, CMoneyActivitySys.CMoneyActivityItem> m_curActivityList = new Dictionary<int, CMoneyActivitySys.CMoneyActivityItem>();   //当前显示的关卡列表
    private int m_activityType = 1;        //当前开启界面的活动类型
    /// <summary>
    /// m_activityType and this value are both refreshed in setCommonPara before the scroll view
    /// draws any item.
    /// </summary>
    private int m_playerLevel = 1;         //玩家当前等级
    #endregion

    //交互类型
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);

        //调用父类进行初始化
        base.InitWindow(open, state);

        //判断开启or关闭
        if (open)
        {
            InitWindowDetail();
        }
    }

    //关闭窗体窗体处理
    public override void CloseWindowDelayProcess()
    {
        // Hides the content root and every generated item, so the next open stays blank until
        // DelayShowWindow shows it again.
        SetActive(GetTrans("normal_root"), false); 
        Transform tItemList = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
        for (int i = 0; i < tItemList.childCount; i++)
        {
            Transform tItem = tItemList.GetChild(i);
            SetActive(tItem, false);
        }
    }
    public override void ClearEventHandler()//加载前，清除所有事件
    {
        base.ClearEventHandler();
    }
    //创建窗体
    protected override void CreateWindow()
    {
        //调用父类进行初始化
        base.CreateWindow();

        //绑定UI元素
        SetActive(GetTrans("level_img"), false);

        //item
        m_beautyItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "beauty_item", RessStorgeType.RST_Never);
        // Built on each window creation; setCommonPara passes this list when it first creates the
        // scroll view.
        CScrollConstruct csc = new CScrollConstruct(m_beautyItem, m_infoScrollViewScale, 1);
        m_cscList.Clear();
        m_cscList.Add(csc);
    }
    public void itemShow(Transform trans, int key_index, int index)
    {
        // Maps the 0-based scroll index to the activity id; type 3 with index 0 gives 3001.
        int index2 = m_activityType * 1000 + key_index + 1;              //活动id
        // The name encodes the index so HandleWidgetClick can match a click back to this entry.
        trans.gameObject.name = "beauty_item" + key_index;               //活动index
        string BtnPostName = m_curActivityList[index2].m_name;           //活动名称

        //活动图标
        Transform levelImgTrans = GetTrans(trans, "level_img");
        // Shows the child named level1, level2 and so on for this entry.
        ShowChild(levelImgTrans, "level" + (key_index + 1), true);

        //活动是否未解锁
        Transform   lockTrans   = GetTrans(trans, "lock");
        // An entry is locked while the player level is below its level limit; the lock overlay
        // then shows that limit.
        if (m_playerLevel < m_curActivityList[index2].m_levelLimit)
        {
            SetActive(lockTrans, true);
            // For these languages the number is put in front of the plain text; for the others it
            // is passed as a format argument.
            if (MultilingualSys.Instance.GetLang() == LangEnum.EN || LocalSys.Instance.IsTurkey || LocalSys.Instance.IsRussia())
            {
                SetLabel(GetTrans(lockTrans, "txt_info"), m_curActivityList[index2].m_levelLimit + TextData.GetText(TEXT.GUILD_44));
            }
            else
            {
                SetLabel(GetTrans(lockTrans, "txt_info"), TextData.GetText(TEXT.GUILD_44, new string[] { m_curActivityList[index2].m_levelLimit.ToString() }));
            }
            SetLabel(GetTrans(trans, "label_name"), "[ff0e0e]" + BtnPostName);      //未解锁红色
        }
        else
        {
            SetActive(lockTrans, false);
            SetLabel(GetTrans(trans, "label_name"), "[ffe1ad]" + BtnPostName + "[f6b202]");      //解锁橙黄色
        }
        
        //掉落物
        Activity resActivity = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(m_curActivityList[index2].m_ID);
        Transform dropTrans1 = GetTrans(trans, "drop1");                     //活动掉落icon1
        Transform dropTrans2 = GetTrans(trans, "drop2");                     //活动掉落icon2
        Transform dropTrans3 = GetTrans(trans, "drop3");                     //活动掉落icon3
        List<Transform> listDropItemTrans = new List<Transform>();
        listDropItemTrans.Add(dropTrans1);
        listDropItemTrans.Add(dropTrans2);
        listDropItemTrans.Add(dropTrans3);
        for (int i = 0; i < listDropItemTrans.Count; i++)
        {
            SetActive(listDropItemTrans[i], false);
        }
        
        // A single reward goes in the middle slot; otherwise rewards fill the slots from the left.
        if (resActivity.item.Count == 1)
        {
            SetActive(listDropItemTrans[1], true);
            ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(resActivity.item[0].id);
            SetSprite(GetTrans(listDropItemTrans[1], "ico"), resItem.icon);
            SetItemQulity(GetTrans(listDropItemTrans[1], "square_quality"), resItem);
            InitToolShowItem(listDropItemTrans[1], resItem, false, m_scrollView);
        }
        else
        {
            for (int i = 0; i < listDropItemTrans.Count; i++)
            {
                // Stops at the first slot with no reward, since the rest were already hidden
                // above. With more than three rewards, only the first three are shown.
                if (resActivity.item.Count < i + 1)
                {
                    SetActive(listDropItemTrans[i], false);
                    break;
                }
                SetActive(listDropItemTrans[i], true);
                ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(resActivity.item[i].id);
                SetSprite(GetTrans(listDropItemTrans[i], "ico"), resItem.icon);
                SetItemQulity(GetTrans(listDropItemTrans[i], "square_quality"), resItem);
                InitToolShowItem(listDropItemTrans[i], resItem, false, m_scrollView);
            }
        }
    }
    
    protected override void HandleWidgetClick(GameObject gb)
    {
        //将按钮缩小
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        string strName = gb.name;
        switch (strName)
        {
            case "bg_btn":
            case "btn_close":
                {
                    InitWindow(false);
                    break;
                }
        }

        // The loop also runs after the close case; only names of the form beauty_item<i> match an
        // entry.
        for (int i = 0; i < m_curActivityList.Count; i++)
        {
            string name = "beauty_item" + i;
            if (strName == name)
            {
                //不符合前提情况
                if (!CheckCanClickItem(i))
                {
                    return;
                }

                //通知活动管理器，选择了对应的活动副本
                GameRoot.GetGameSystem<CMoneyActivitySys>().setSelectActivityLevel(i + 1);

                // The level was stored just above as i + 1. The window opened here reads it back
                // from CMoneyActivitySys during its delayed init.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_third_ui_window, true, 0);

                return;
            }
        }
    }

    bool CheckCanClickItem(int index)
    {
        // Uses the same index to id mapping as itemShow, so index 0 of type 3 checks entry 3001.
        int index2 = m_activityType * 1000 + index + 1;              //活动id

        //等级限制不足点击提示
        if (m_playerLevel < m_curActivityList[index2].m_levelLimit)
        {
            return false;
        }

        return true;
    }

    //普通初始化--本类型所有界面
    void InitWindowDetail()
    {
        // Showing the content and filling the data wait for the coroutine, not the open call.
        StartCoroutine("DelayShowWindow");
    }

    IEnumerator DelayShowWindow()
    {
        // Waits a quarter of the last frame's duration before showing normal_root and filling
        // data.
        yield return new WaitForSeconds(Time.deltaTime / 4);
        SetActive(GetTrans("normal_root"), true);
        setCommonPara();
    }
    void setCommonPara()
    {
        CAccMgr accountMgr = GameRoot.GetGameSystem<CAccMgr>();

        //玩家当前等级
        m_playerLevel   = accountMgr.Level;

        m_curActivityList.Clear();
        m_activityType = (int)GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
        Dictionary<int, CMoneyActivitySys.CMoneyActivityItem> activityList = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityList();
        // Only entries of the selected type are copied. The list is cleared first, so switching
        // type leaves no stale levels behind.
        foreach (KeyValuePair<int, CMoneyActivitySys.CMoneyActivityItem> pair in activityList)
        {
            if (pair.Value.m_type == m_activityType)
            {
                m_curActivityList.Add(pair.Key, pair.Value);
            }
        }
        //设置左侧标题--标题名称
        int resActiveID = m_activityType * 1000 + 1;
        // The title comes from the first level's entry, type * 1000 + 1, so that entry must exist
        // even when type 7 replaces the text below.
        string textName = m_curActivityList[resActiveID].m_name;

        if (m_activityType == 7)
        {
            //装备副本
            textName = TextData.GetText(TEXT.BEURTI_STRING_54);
        }
        SetLabel(GetTrans(GetTrans("bg_title"), "label_title"), textName);

        //左侧上方次数
        int curDayActivityTime  = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityFightTime();
        // Shown as the current fight count over the total taken from the first level's entry.
        string time_left = curDayActivityTime + "/" + m_curActivityList[resActiveID].m_totalTime;
        Transform tTimesTransform = GetTrans("txt_remain_time");
        SetLabel(tTimesTransform, "[ffe1ad]" + TextData.GetText(TEXT.OWN_TIMES) + "[f6b202]" + time_left);

        if (m_scrollView == null)
        {
            // Created once; later opens only regenerate items through GetScrollView.
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Horizontal);
        }

        List<CScrollGet> itemList = new List<CScrollGet>();
        itemList.Clear();
        showItemIndex = 0;
        // One generator covers indices 0 to Count - 1, and each index is filled by itemShow.
        itemList.Add(new CScrollGet(0, m_curActivityList.Count, (trans, index) =>
        {
            itemShow(trans, index, 0);
        }));
        m_scrollView.GetScrollView(itemList);

        //设置一次选中的最大下标
        m_maxAvailableLevelIndex = 0;
        // Counts unlocked entries: at player level 30, with limits of 20, 30 and 40, this gives 2.
        foreach (var it in m_curActivityList.Values)
        {
            if (m_playerLevel >= it.m_levelLimit)
            {
                m_maxAvailableLevelIndex++;
            }
        }
        // Passes the list size and the unlocked count to decide where the scroll view starts.
        m_scrollView.SetIndexFirst(m_curActivityList.Count, m_maxAvailableLevelIndex);
    }

    //释放滑动管理对象
    protected void OnDestroy()
    {
        base.OnDestroy();
    }
}
