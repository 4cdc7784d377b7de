using UnityEngine;
using zenrelin;
using System.Collections.Generic;

/// <summary>
/// 表  情   界  面
/// </summary>
public class ChatEmotionWindow : WindowRoot
{
    #region 成  员  变  量
    Transform sliderRoot;

    // 滚动页
    TortaDorScollView emotion_page_scroll = null;
    GameObject pageObject = null;
    TortaDorDraggableCamera scrollCamera = null;
    List<Transform> page_list = null;     //页数列表

    // 每页大小
    Vector2 page_Scale = new Vector2(480, 240);

    int cur_page = 1;   // 当前页码
    Dictionary<int, List<ResEmotionItem>> m_emotionDic = new Dictionary<int, List<ResEmotionItem>>();
    #endregion

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    // Update is called once per frame
    public void Update()
    {
    }

    /// <summary>
    /// 创  建  界   面
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        sliderRoot = GetTrans("sliderRoot");
        pageObject = GetTrans("page_gameobject").gameObject;
    }

    /// <summary>
    /// 处  理  按  钮  事  件
    /// </summary>
    /// <param name="gb"></param>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        string name = gb.name;

        // 返  回  键
    	switch(name)
    	{
            case "btn_bg":
                InitWindow(false);
                break;
    	}

        // Reached for every click that passes the check, including "btn_bg".
        string parentName = gb.transform.parent.name;

        // 表  情  按  钮  响  应  （Page+按钮名称）
        if (parentName.Contains("_EmotionPage"))
        {
            // The page number comes from the "N_EmotionPage" name that InitPage gives each page,
            // and the slot index from the child's name, so renaming either breaks this parsing and
            // the dictionary lookup below.
            int page = int.Parse(parentName.Split('_')[0]);
            int index = int.Parse(gb.name);

            // 通知  主  界  面
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ChatEmotionEnter, m_emotionDic[page][index].pCode);

            // 关  闭  界  面
            InitWindow(false);
            return;
        }
    }


    /// <summary>
    /// 初  始  化  界  面
    /// </summary>
    private void InitWindowDetail()
    {
        // 获  取  界  面  数  据
        m_emotionDic = CChatSys.Instance.GetEmotionDic();
        // With no emotion data the window closes, but page setup below still runs.
        if (m_emotionDic.Count <= 0)
        {
            InitWindow(false);
        }

        // 表  情  页
        InitEmotionPageScroll();

        SetSlider(cur_page);
    }

    /// <summary>
    /// 初  始  化  表  情  滚  动  项
    /// </summary>
    private void InitEmotionPageScroll()
    {
        if (emotion_page_scroll == null)
        {
            emotion_page_scroll = new TortaDorScollView(GetTrans("scroll_view_root"), pageObject, page_Scale,
                                        ScrollViewDirection.SVD_Horizontal, 1, CurPage, 1);
            emotion_page_scroll.m_hasShowd = false;     //默认重头滚动列表
            scrollCamera = emotion_page_scroll.getDraggableCamera() as TortaDorDraggableCamera;
            scrollCamera.transform.localPosition = Vector3.zero;
        }
        // Taps register even while the pages are being dragged.
        emotion_page_scroll.m_noClickWhileDrag = false;     //拖动时时可响应点击
        page_list = emotion_page_scroll.GetScrollView(m_emotionDic.Count);

        // Pages are 1-based to match the dictionary keys, so page_list[0] is page 1.
        for (int ii = 1; ii <= page_list.Count; ii++)
        {
            InitPage(page_list[ii - 1], ii);
        }
    }

    /// <summary>
    /// 初  始  化  页
    /// </summary>
    /// <param name="trans"></param>
    private void InitPage(Transform trans, int index)
    {
        trans.name = index + "_EmotionPage";

        // Fills only as many slots as both the page's emotion list and its child count allow;
        // extra emotions beyond the prefab's slots are not shown.
        for (int ii = 0; ii < m_emotionDic[index].Count && ii < trans.childCount; ii++)
        {
            SetActive(GetTrans(trans, ii.ToString()), true);
            SetSpriteFromSelfAtlas(GetTrans(trans, ii.ToString()), m_emotionDic[index][ii].picture);
        }
        // Hides the slots past the end of this page's list, so a short last page shows no leftover
        // icons from an earlier fill.
        for (int ii = m_emotionDic[index].Count; ii < trans.childCount; ii++)
        {
            SetActive(GetTrans(trans, ii.ToString()), false);
        }
    }

    /// <summary>
    /// 滑  动  时  获  取  当  前  页
    /// </summary>
    /// <param name="index"></param>
    /// <param name="key_index"></param>
    private void CurPage(Transform trans, int key_index, int index)
    {
        // The scroll view reports a 0-based index; pages here are 1-based, so index 0 becomes page
        // 1.
        cur_page = index + 1;
        SetSlider(cur_page);
    }

    /// <summary>
    /// 设  置  滑  块
    /// </summary>
    /// <param name="index"></param>
    private void SetSlider(int curPage)
    {
        // The indicator has exactly three dots ("white1" to "white3"); any page outside 1 to 3
        // leaves them unchanged.
        if (curPage < 1 || curPage > 3) { return; }

        for (int ii = 1; ii <= 3; ii++)
        {
            // Compares with the field cur_page rather than the parameter, so callers must set
            // cur_page before calling.
            SetActive(GetTrans(sliderRoot, "white" + ii), (ii == cur_page));
        }
    }
}
