/*
 * Shows the levels of the currently selected money activity type in a horizontal scroll view and
 * opens the detail window when an unlocked level is clicked. On open, a one-frame coroutine calls
 * setCommonPara. It filters every activity by the selected type into m_curActivityList, sets the
 * title and attempt text, and builds the scroll view, whose item callback itemShow fills each
 * entry. Entries are looked up by the key 1000 * type + index + 1, so index 0 of type 2 maps to
 * key 2001. itemShow, CheckCanClickItem and setCommonPara all rely on that key scheme and on
 * m_playerLevel, which is read during setup.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using zenrelin;

public class MoneyActivitySecWindow : WindowRoot
{
    /// <summary>
    /// Passed with the item prefab to the single CScrollConstruct built in CreateWindow.
    /// </summary>
    private Vector2 m_infoScrollViewScale = new Vector2(225f, 384f);
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    private GameObject m_southNorthItem = null;
    private UIDraggableCamera m_draggableCamera;

    /// <summary>
    /// Replaced in setCommonPara by the type selected in CMoneyActivitySys, and used as the
    /// thousands part of every list key.
    /// </summary>
    private int m_activityType = 1;

    private int showItemIndex;
    /// <summary>
    /// Created on the first setCommonPara call and reused on later openings, so only the item data
    /// is rebuilt.
    /// </summary>
    private TortaDorScollView m_scrollView;
    /// <summary>
    /// Number of levels whose level limit the player meets, recomputed in setCommonPara.
    /// </summary>
    private int m_maxAvailableLevelIndex = 0;
    private int m_playerLevel = 1;

    /// <summary>
    /// The camera is initialized before the base window init, and the level list is built only when
    /// opening, not when closing.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        //先初始化摄像机
        InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// Hides the window body and every item under the scroll view so that items from the last
    /// opening are not visible before they are rebuilt.
    /// </summary>
    public override void CloseWindowDelayProcess()
    {
        SetActive(GetTrans("normal_root"), false);

        Transform normalRootTrans = GetTrans("scroll_view_root");
        // The items are children of a second scroll_view_root found under the first one, not of
        // the outer transform.
        Transform itemTrans = GetTrans(normalRootTrans, "scroll_view_root");
        for (int i = 0; i < itemTrans.childCount; i++)
        {
            Transform tempItem = itemTrans.GetChild(i);
            SetActive(tempItem, false);
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetActive(GetTrans("level_img"), false);
        // The item prefab is loaded once when the window is created and serves as the only item
        // template in the scroll construct list.
        m_southNorthItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "beauty_item", RessStorgeType.RST_Never);
        CScrollConstruct csc = new CScrollConstruct(m_southNorthItem, m_infoScrollViewScale, 1);
        // Clearing first keeps exactly one construct in the list even if CreateWindow runs again.
        m_cscList.Clear();
        m_cscList.Add(csc);
    }

    /// <summary>
    /// Holds only the selected type's levels, keyed 1000 * type + level number, for example 1003
    /// for level 3 of type 1.
    /// </summary>
    private Dictionary<int, CMoneyActivitySys.CMoneyActivityItem> m_curActivityList = new Dictionary<int, CMoneyActivitySys.CMoneyActivityItem>();

    /// <summary>
    /// Scroll view callback that fills one item; key_index is the item's position, and the item
    /// name set here is what HandleWidgetClick matches against.
    /// </summary>
    public void itemShow(Transform trans, int key_index, int index)
    {
        string name = "beauty_item" + (key_index);
        // For example, type 1 with key_index 2 gives key 1003, the third level.
        int int_key = 1000 * m_activityType + key_index + 1;
        trans.gameObject.name = name;

        Transform typeTitle = GetTrans(trans, "level" + (key_index + 1));
        SetActive(typeTitle, true);

        // 未开放界面
        Transform lockTrans = GetTrans(trans, "lock");

        // Same lock rule as CheckCanClickItem, so a locked item is drawn with the lock overlay and
        // a red name, and clicks on it are ignored.
        if (m_playerLevel < m_curActivityList[int_key].m_levelLimit)
        {
            SetActive(lockTrans, true);
            // In English and Turkish the level number is placed before the text; other languages
            // pass it as a format argument to TextData.GetText.
            if (MultilingualSys.Instance.GetLang() == LangEnum.EN || MultilingualSys.Instance.GetLang() == LangEnum.TR)//英文加这样的描述
            {
                SetLabel(GetTrans(lockTrans, "txt_info"), m_curActivityList[int_key].m_levelLimit.ToString() + TextData.GetText(400208));
            }
            else
            {
                SetLabel(GetTrans(lockTrans, "txt_info"), TextData.GetText(400208, m_curActivityList[int_key].m_levelLimit.ToString()));
            }
            SetLabel(GetTrans(trans, "label_name"), "[ff0e0e]" + m_curActivityList[int_key].m_name);
        }
        else
        {
            SetActive(lockTrans, false);
            SetLabel(GetTrans(trans, "label_name"), "[ffe1ad]" + m_curActivityList[int_key].m_name);
        }

        zenrelin.Activity activityInfo = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResActivityList>(m_curActivityList[int_key].m_ID) as zenrelin.Activity;

        Transform drop1 = GetTrans(trans, "drop1");
        Transform drop2 = GetTrans(trans, "drop2");
        Transform drop3 = GetTrans(trans, "drop3");
        List<Transform> dropList = new List<Transform>();
        dropList.Add(drop1);
        dropList.Add(drop2);
        dropList.Add(drop3);

        // Closed List
        for (int i = 0; i < dropList.Count; i++)
        {
            SetActive(dropList[i], false);
        }

        // 掉落物品
        for (int i = 0; i < activityInfo.item.Count; i++)
        {
            SetActive(dropList[i], true);
            ResItem tempResItemInfo = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(activityInfo.item[i].id);
            SetSprite(GetTrans(dropList[i], "ico"), tempResItemInfo.icon);
            SetItemQulity(GetTrans(dropList[i], "square_quality"), tempResItemInfo);
            InitToolShowItem(dropList[i], tempResItemInfo, false, m_scrollView);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "btn_close":
            case "bg_btn":
                {
                    InitWindow(false);
                    break;
                }
        }
        // Item names are "beauty_item" + index, as set in itemShow, so the loop index is the
        // item's position in the list.
        for (int i = 0; i < m_curActivityList.Count; i++)
        {
            string str = "beauty_item" + i;
            // 副本列表按钮单击
            if (name == str)
            {
                if (!CheckCanClickItem(i))
                {
                    return;
                }
                // The level is stored 1-based, matching the key formula (index + 1), before the
                // detail window that reads it is opened.
                GameRoot.GetGameSystem<CMoneyActivitySys>().setSelectActivityLevel(i + 1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_third_ui_window, true, 0, "");
                return;
            }
        }
    }

    private void InitWindowDetail()
    {
        StartCoroutine("DelayShowWindow");
    }

    IEnumerator DelayShowWindow()
    {
        // Waits about one frame before showing the body and filling the data.
        yield return new WaitForSeconds(Time.deltaTime);
        SetActive(GetTrans("normal_root"), true);
        setCommonPara();
        TriggerNewPlayerGuideUIWindow();
    }

    private void setCommonPara()
    {
        CAccMgr m_AccMgr = GameRoot.GetGameSystem<CAccMgr>();
        m_playerLevel = m_AccMgr.Level;
        // Clearing first stops levels of a previously selected type from staying in the list after
        // reopening.
        m_curActivityList.Clear();

        Dictionary<int, CMoneyActivitySys.CMoneyActivityItem> m_allActivityList = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityList();
        m_activityType = (int)GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
        foreach (KeyValuePair<int, CMoneyActivitySys.CMoneyActivityItem> pair in m_allActivityList)
        {
            CMoneyActivitySys.CMoneyActivityItem obj = pair.Value;
            if (obj.m_type == m_activityType)
            {
                m_curActivityList.Add(pair.Key, obj);
            }
        }

        // Key of level 1 of the selected type; that entry must exist, because the title and total
        // time are read from it.
        int firstInt = 1000 * m_activityType + 1;
        // The title is the level-1 name with its last character removed.
        string titleName = m_curActivityList[firstInt].m_name.Substring(0, m_curActivityList[firstInt].m_name.Length - 1);
        SetLabel(GetTrans(GetTrans("bg_title"), "label_title"), titleName);

        Transform tsTransform = GetTrans("scroll_view_root");
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(tsTransform, m_cscList, ScrollViewDirection.SVD_Horizontal);
        }

        List<CScrollGet> csgList = new List<CScrollGet>();
        csgList.Clear();
        showItemIndex = 0;

        // 设置活动时间
        Transform remainTimeTrans = GetTrans("txt_remain_time");
        // Shows the remaining fight count from the activity system against the total stored on the
        // level-1 entry.
        SetLabel(remainTimeTrans, TextData.GetText(400221) + "[f6b202]" + GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityFightTime() + "/" + m_curActivityList[firstInt].m_totalTime);

        // One data block that covers every level of the type, with each visible item drawn through
        // itemShow.
        csgList.Add(new CScrollGet(0, m_curActivityList.Count,
            delegate(Transform scrollViewTrans, int transIndex)
            {
                itemShow(scrollViewTrans, transIndex, 0);
            }
            ));
        m_scrollView.GetScrollView(csgList, true);

        // For example, level limits 1, 10 and 20 with player level 12 give a count of 2.
        m_maxAvailableLevelIndex = 0;
        foreach (KeyValuePair<int, CMoneyActivitySys.CMoneyActivityItem> pair in m_curActivityList)
        {
            if (m_playerLevel >= pair.Value.m_levelLimit)
            {
                m_maxAvailableLevelIndex += 1;
            }
        }
        // Passes the level count and the unlocked count so the scroll view can set its starting
        // position from them.
        m_scrollView.SetIndexFirst(m_curActivityList.Count, m_maxAvailableLevelIndex);
    }

    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// 判断是否可以点击item
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private bool CheckCanClickItem(int index)
    {
        // Same key scheme as itemShow: for example, index 0 of type 2 maps to key 2001.
        int int_key = 1000 * m_activityType + index + 1;
        if (m_playerLevel < m_curActivityList[int_key].m_levelLimit)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Forwards the drag state to the list's own scroll view, which may still be null before the
    /// first setCommonPara call.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);

        if (m_scrollView != null)
        {
            m_scrollView.SetCanDrag(canDrag);
        }
    }
}
