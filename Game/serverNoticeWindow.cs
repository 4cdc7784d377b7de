/*
 * Downloads a per-platform JSON notice list into shared static storage, keeping only notices whose
 * time range contains the current time, sorted by rank from highest. The window lists notice
 * titles in a left scroll view and shows the selected notice's text in a right scroll view. The
 * selection is the index cur_id into that shared list. Left items carry their index in their
 * object name, so a click can recover which notice to show. GeneralNoticeData must have filled the
 * list before the window opens, or both views are empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

class serverNoticeWindow : WindowRoot
{
    /// <summary>
    /// One parsed notice; status comes from the JSON key "state" and chooses the flag shown on its
    /// title button.
    /// </summary>
    private class ANotice
    {
        public int id;
        public int timeBegin;
        public int timeEnd;
        public int rank;
        public int status;
        public string title = "";
        public string context = "";
    };
    /// <summary>
    /// Static, so every window instance reads the list that the last download filled; the scroll
    /// callbacks index into it directly.
    /// </summary>
    private static List<ANotice> m_noticeList = new List<ANotice>();
    /// <summary>
    /// Set only after a download leaves at least one in-range notice; while true, GeneralNoticeData
    /// skips the download.
    /// </summary>
    private static bool m_bNoticeInit = false;

    const string m_rightItemName = "scrollItem_right";
    const string m_leftItemName = "scrollItem_left";
    Vector2 m_rightItemScale = new Vector2(0, 5);
    Vector2 m_leftItemScale = new Vector2(200, 80);

    TortaDorScollView m_rightScroll;
    GameObject m_rightItem;

    TortaDorScollView m_leftScroll;
    GameObject m_leftItem;

    UIDraggableCamera m_rightCamera;
    Vector3 m_rightCameraStartPos;

    /// <summary>
    /// Index of the selected notice in m_noticeList, also used as the name prefix of its left item.
    /// </summary>
    int cur_id;

    override public void  InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);

        if(open){
            InitWindowDetail();
        }
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();

        InitScrConstruct();
    }
    protected void Update()
    {
        base.Update();

        // Null until RefreshRightScroll first builds the right view.
        if (m_rightScroll != null)
        {
            m_rightScroll.UpdateProgressBar();
        }
    }
    override protected void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        string name = gb.name;
        // Left items are renamed "<index>_scrollItem_left", so every one of them falls into the
        // single m_leftItemName case.
        if (name.Contains(m_leftItemName)) {
            name = m_leftItemName;
        }

        switch (name)
        {
            case "btn_sure":
                InitWindow(false);
                break;
            case m_leftItemName:
                int idx;
                // The previous selection is found by its generated name and unhighlighted; the new
                // index is the text before the first '_', e.g. "3_scrollItem_left" gives 3.
                SetActive(GetTrans(GetTrans(cur_id+"_scrollItem_left"), "bg_selected"), false);
                idx = int.Parse(gb.name.Split('_')[0]);
                cur_id = idx;
                SetActive(GetTrans(gb.transform, "bg_selected"), true);

                RefreshRightScroll();
                break;
            default:
                break;
        }
    }


    void InitWindowDetail()
    {
        // Every open starts on the first notice, the one with the highest rank.
        cur_id = 0;

        RefreshBtnScroll();
        RefreshRightScroll();
        // One branch writes a colour-tagged text to the button's "label" child, the other writes a
        // different text to the button itself.
        if (LocalSys.Instance.IsSMT())
        {
            SetLabel(GetTrans(GetTrans("btn_sure"), "label"), "[ffe1ad]" + TextData.GetText(182021));
        }
        else
        {
            SetLabel(GetTrans("btn_sure"), TextData.GetText(51));
        }
        SetLabel(GetTrans("window_name"), TextData.GetText(302093));
    }


    void RefreshBtnScroll()
    {
        List<CScrollConstruct> construct = new List<CScrollConstruct>();

        // The left view is built once and reused; later calls only resize it to the current notice
        // count.
        if (m_leftScroll == null)
        {
            CScrollConstruct item_left = new CScrollConstruct(m_leftItem, m_leftItemScale, 1, SetLeftBtnData);

            construct.Clear();
            construct.Add(item_left);
            m_leftScroll = new TortaDorScollView(GetTrans("left_scrollview"), construct, ScrollViewDirection.SVD_Vertical, null, false);
            m_leftScroll.m_hasShowd = false;
        }

        m_leftScroll.GetScrollView(m_noticeList.Count);
    }


    void SetLeftBtnData(Transform trans, int key_index, int index)
    {
        // This name is what HandleWidgetClick parses to get the index back.
        trans.gameObject.name = index + "_scrollItem_left";

        string title = MultilingualSys.GetLangContent(m_noticeList[index].title);
        SetLabel(GetTrans(trans , "title") , title);

        SetBtnAngle(trans, m_noticeList[index].status);

        //设置被选中
        if (index == cur_id)
        {
            SetActive(GetTrans(trans, "bg_selected"), true);
            return;
        }

        //设置未选中
        SetActive(GetTrans(trans, "bg_selected"), false);
    }
    /// <summary>
    /// State 1 shows flag1, state 2 shows flag2, any other value hides both.
    /// </summary>
    void SetBtnAngle(Transform trans, int state)
    {
        switch (state)
        {
            case 1:
                SetActive(GetTrans(trans, "flag1"), true);
                SetActive(GetTrans(trans, "flag2"), false);
                break;
            case 2:
                SetActive(GetTrans(trans, "flag1"), false);
                SetActive(GetTrans(trans, "flag2"), true);
                break;
            default:
                SetActive(GetTrans(trans, "flag1"), false);
                SetActive(GetTrans(trans, "flag2"), false);
                break;
        }
    }
    void RefreshRightScroll()
    {
        if (m_rightScroll == null)
        {
            // On first use the view is built and the camera's start position is stored so later
            // refreshes can return to it.
            m_rightScroll = new TortaDorScollView(GetTrans("right_scrollview"), m_rightItem, m_rightItemScale, ScrollViewDirection.SVD_Vertical, 1, GetTrans("scroll_bar"));
            m_rightScroll.m_hasShowd = false;
            m_rightCamera = m_rightScroll.getDraggableCamera();
            m_rightCameraStartPos = m_rightCamera.transform.localPosition;
        }

        if (m_rightCamera != null)
        {
            // Moving the camera back to its start position keeps a new notice from opening at the
            // previous notice's scroll position.
            m_rightCamera.transform.localPosition = m_rightCameraStartPos;
        }

        // Only one item is requested; the bound check leaves it unfilled when the list is empty.
        List<Transform> rightItems = m_rightScroll.GetScrollView(1);
        for (int i = 0; i < rightItems.Count && cur_id < m_noticeList.Count; i++)
        {
            SetRightItemData(rightItems[i], m_noticeList[cur_id], i);
        }
    }

    void SetRightItemData(Transform trans, ANotice data, int index)
    {
        SetLabel(trans , MultilingualSys.GetLangContent(data.context));
    }

    /// <summary>
    /// Clearing the flag forces the next call to download again even if notices were already
    /// loaded.
    /// </summary>
    static public void RefreshNoticeData(Action cb = null)
    {
        m_bNoticeInit = false;
        GeneralNoticeData(cb);
    }
    /// <summary>
    /// Does nothing when IsSmallTw is set; if notices are loaded it calls cb at once, otherwise cb
    /// runs only later, from the download callback.
    /// </summary>
    static public void GeneralNoticeData(Action cb = null)
    {
        if (Constants.IsSmallTw)
        {
            return;
        }
        if (m_bNoticeInit)
        {
            if (cb != null)
            {
                cb();
            }
            return;
        }
        
        string beginUrl = "";
        beginUrl = Constants.NOTICE_URL + "gameNotice/";
        // For example, a platform value of 2 gives NOTICE_URL + "gameNotice/2.json".
        string url = beginUrl + ((int)TortadorVersion.Instance.GetCurrentSdkPlatform()).ToString()+ ".json";

        // Cleared before the request, so the list stays empty until the response arrives.
        m_noticeList.Clear();
        CABLoadSys.Instance.StartWWW(url, (string txt) =>
        {
            // "-1" is taken as a failed load; cb is not called and the flag stays false.
            if (txt == "-1")
            {
                return;
            }
            try
            {	
                // A missing key or a non-integer field throws; the empty catch stops parsing
                // there, leaving the notices already added unsorted and cb uncalled.
                JsonData jd = JsonMapper.ToObject(txt);
                if (jd.Count == 0)
                    return;

                for (int j = 0; j < jd.Count; j++)
                {
                    ANotice notice = new ANotice();
		            notice.id = int.Parse(jd[j]["id"].ToString());
		            notice.title = jd[j]["title"].ToString();
                    notice.timeBegin = int.Parse(jd[j]["timeBegin"].ToString());
                    notice.timeEnd = int.Parse(jd[j]["timeEnd"].ToString());
                    notice.context = jd[j]["context"].ToString();
                    notice.rank = int.Parse(jd[j]["rank"].ToString());
                    notice.status = int.Parse(jd[j]["state"].ToString());
                    int nTime = TimerSys.Instance.GetCurrentDateTime();

                    // Both ends are inclusive: with timeBegin 100 and timeEnd 200, a current time
                    // of 200 keeps the notice.
                    if (notice.timeBegin <= nTime && notice.timeEnd >= nTime)
                    {
                        m_noticeList.Add(notice);
                    }
                }
                // Arguments are swapped, so higher rank comes first.
                m_noticeList.Sort((ANotice nA, ANotice nB) =>
                    {
                        return nB.rank.CompareTo(nA.rank);
                    });

                // When no notice is in range, cb is never called and the flag stays false, so the
                // next call downloads again.
                if (m_noticeList.Count != 0)
                {		 	
                    m_bNoticeInit = true;
                    if (cb != null)
                    {
                        cb();
                    }
                }
            }
            catch
            {

            }
        });

    }

    /// <summary>
    /// Called from CreateWindow, so the item templates exist before either scroll view is built.
    /// </summary>
    void InitScrConstruct()
    {
        m_leftItem = GetTrans(m_leftItemName).gameObject;
        m_rightItem = GetTrans(m_rightItemName).gameObject;
    }
}
