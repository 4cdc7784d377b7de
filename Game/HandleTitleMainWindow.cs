/*
 * Runs a title window with a tab strip of title modes on the left and, on the right, either a
 * summary of all title attributes (tab 0) or the chosen mode's title list with a detail panel and
 * activate, equip and get buttons. InitWindow builds the window on open: CheckBestType picks the
 * mode, the selection resets to 0, and the common, left and right parts are filled in that order.
 * Two fields hold the shared state. m_curShowType is the tab index cast to the mode enum, with
 * None for tab 0, and m_curSelectIndex is the row index inside that mode's list. HandleWidgetClick
 * routes clicks by GameObject name. Network callbacks, a bag-change handler and a one-second
 * repeating timer refresh only the parts they affect.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using tortador;
using zenrelin;

/// <summary>
/// Overrides WindowRoot hooks. CreateWindow caches transforms, sets static texts and registers the
/// bag handler. InitWindow rebuilds the content whenever it is called with open set to true.
/// </summary>
public class HandleTitleMainWindow : WindowRoot
{
    /// <summary>
    /// Attribute text list for the selected title, created on first use in InitLabelScrollView and
    /// reused afterwards.
    /// </summary>
    TortaDorScollView m_labelScrollView;
    Transform m_labelPrefabTrans;

    /// <summary>
    /// List of the current mode's titles, created on first use in InitTitleScrollView. It stays
    /// null until a mode tab is first shown, which is why the camera helpers check for null.
    /// </summary>
    TortaDorScollView m_titleScrollView;
    Transform m_titlePrefabTrans;

    //heroOut
    Transform m_tagPrefabTrans;

    TortaDorScollView m_totalAttrScrollView;
    Transform m_attrPrefabTrans;
    Transform m_attr1PrefabTrans;
    /// <summary>
    /// Rows returned by the title scroll view's GetScrollView. OnScrollItemClick walks these rows
    /// to move the "select" marker.
    /// </summary>
    Dictionary<int, List<Transform>> m_titleScrollItemDic = new Dictionary<int, List<Transform>>();
    //End

    Transform m_mainRootTrans;
    Transform m_secRootTrans;

    Transform m_titleScrollViewRootTrans;

    Transform m_commonRootTrans;
    Transform m_totalOwnNumTrans;
    Transform m_btnHideSelectTrans;

    Transform m_rightRootTrans;

    Transform m_unactiveRootTrans;
    Transform m_activedRootTrans;

    Transform m_rightCommonRootTrans;
    Transform m_icoTitleTrans;
    Transform m_txtScoreTrans;
    Transform m_conditonTrans;
    Transform m_effectTimeTrans;
    Transform m_needItemTrans;

    /// <summary>
    /// Activation effect. It is hidden on open and at each activate click, then shown by
    /// ActivateSuccessCallBack.
    /// </summary>
    Transform m_activeFXTrans;
    Transform m_fxCameraTrans;

    Transform m_typeOwnNumTrans;

    /// <summary>
    /// None means the overview tab is shown. Any other value is also the tab index, because tabs
    /// and modes are matched by casting between int and the enum.
    /// </summary>
    CPlayerTitleSys.ModeType m_curShowType;
    /// <summary>
    /// Combined row index in the title list: owned titles first, then unowned. Row names and
    /// GetTitleByTypeAndIndex both use this index.
    /// </summary>
    int m_curSelectIndex;
    /// <summary>
    /// Mirrors the last InitWindow argument so the bag handler only refreshes while the window is
    /// open.
    /// </summary>
    bool m_open = false;
    /// <summary>
    /// Set to 86 when the title list is created. It stays 0 until then, and CheckTitleScrollViewPos
    /// uses it as a margin.
    /// </summary>
    float titleItemHeight = 0;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base init and before any content is built.
        InitCamera(open, true);
        base.InitWindow(open, state);
        m_open = open;

        // Closing only passes the flag on; the content is rebuilt on the next open.
        if (open == true)
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// Turning off the SpringPosition on the list's draggable camera stops any pending spring move
    /// from shifting the list after close or after a mode switch.
    /// </summary>
    void DisableTitleScrollViewSpringPosition()
    {
        if (m_titleScrollView != null)
        {
            SpringPosition sp = m_titleScrollView.getDraggableCamera().transform.GetComponent<SpringPosition>();
            if (sp != null)
                sp.enabled = false;
        }
    }

    protected override void PlayCloseAnimEnd()
    {
        base.PlayCloseAnimEnd();
        DisableTitleScrollViewSpringPosition();
    }

    protected override void PlayOpenAnimEnd()
    {
        base.PlayOpenAnimEnd();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // item_root holds the row templates and is hidden, so the templates never appear as
        // content themselves.
        Transform trans = GetTrans("item_root");
        SetActive(trans, false);
        m_labelPrefabTrans = GetTrans(trans, "attrItem");
        m_titlePrefabTrans = GetTrans(trans, "titleItem");

		//heroOut
        m_tagPrefabTrans = GetTrans(trans, "tagItem");
        m_attrPrefabTrans = GetTrans(trans, "attrContentItem");
        m_attr1PrefabTrans = GetTrans(trans, "attrContentItem1");
        //End

        m_mainRootTrans = GetTrans("main_root");
        m_secRootTrans = GetTrans("sec_root");

        m_commonRootTrans = GetTrans("common_root");
        // The count text goes on the "label" child, while the parent txt_own_total_num gets its
        // header text further down.
        m_totalOwnNumTrans = GetTrans(GetTrans("txt_own_total_num"), "label");
        m_btnHideSelectTrans = GetTrans("hide_select");

        m_rightRootTrans = GetTrans("hide_select");

        m_unactiveRootTrans = GetTrans("unactive_root");
        m_activedRootTrans = GetTrans("actived_root");

        m_rightCommonRootTrans = GetTrans("right_common_root");

        m_icoTitleTrans = GetTrans(m_rightCommonRootTrans, "ico_title");
        m_txtScoreTrans = GetTrans(m_rightCommonRootTrans, "txt_score");
        m_conditonTrans = GetTrans(m_rightCommonRootTrans, "condition");
        m_effectTimeTrans = GetTrans(GetTrans(m_rightCommonRootTrans, "effect_time"), "label");

        m_typeOwnNumTrans = GetTrans("txt_own_num");

        m_needItemTrans = GetTrans(m_rightCommonRootTrans, "need_item");

        m_titleScrollViewRootTrans = GetTrans("title_scroll_view_root");

        m_activeFXTrans = GetTrans("fx_jihuochenggong");
        m_fxCameraTrans = GetTrans("fxCamera");

        // On a bag change, the needed-item count is refreshed for the selected title, but only
        // while the window is open and a mode tab is active. The overview has no selected title.
        EventSys.Instance.AddHander(EEventType.BagChange, (_eventId, p1, p2) =>
        {
            if (m_open && m_curShowType != CPlayerTitleSys.ModeType.None)
            {
                CPlayerTitleSys.CTitleData _item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
                InitNeedItem(_item);
            }
        });

        // Both roots start active. InitRightWindow later hides whichever one does not match the
        // current mode.
        SetActive(m_mainRootTrans, true);
        SetActive(m_secRootTrans, true);

        SetLabel(GetTrans("txt_hide_title"), TextData.GetText(188008));
        SetLabel(GetTrans("window_title"), TextData.GetText(188007));
        SetLabel(GetTrans("txt_own_total_num"), TextData.GetText(188009));
        SetLabel(GetTrans("txt_cur_title_title"), TextData.GetText(188010));
        SetLabel(GetTrans(m_mainRootTrans, "attr_title"), TextData.GetText(188011));
        SetLabel(GetTrans(m_typeOwnNumTrans, "title"), "[f6b202]" + TextData.GetText(188025));
        SetLabel(GetTrans(GetTrans("btn_activate"), "label"), TextData.GetText(188021));
        SetLabel(GetTrans(GetTrans("btn_equip"), "label"), TextData.GetText(188023));
        SetLabel(GetTrans(GetTrans("btn_get"), "label"), TextData.GetText(188027));
        SetLabel(GetTrans(m_needItemTrans, "title"), TextData.GetText(188028));
        SetLabel(GetTrans(m_rightCommonRootTrans, "effect_time"), TextData.GetText(188020));
        SetLabel(m_conditonTrans, TextData.GetText(188019));
        SetLabel(GetTrans(m_rightCommonRootTrans, "txt_score_title"), TextData.GetText(188053));
        SetLabelVN("txt_activated", 103029);
    }

    /// <summary>
    /// On regaining focus, the selected title is fetched again and its condition text and bottom
    /// buttons are redrawn. This shows progress or items gained while focus was elsewhere.
    /// </summary>
    protected override void OnFucus()
    {
        base.OnFucus();
        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
        InitCondition(item);
        InitBottom(item);
    }

    /// <summary>
    /// The order matters. CheckBestType must set m_curShowType before InitLeftWindow marks the
    /// selected tab and before InitRightWindow chooses the overview or the mode detail.
    /// </summary>
    void InitWindowDetail()
    {
        SetActive(m_activeFXTrans, false);

        SetFxCamera();
        CheckBestType();
        m_curSelectIndex = 0;
        InitCommonWindow();
        InitLeftWindow();
        InitRightWindow();
		//heroOut
        if(MultilingualSys.Instance.IsSMT == true)
        {
            SetActive("main_root/content/zdl/zdl", false);
        }
        //End
    }
    
    /// <summary>
    /// Picks the first mode, in the sorted map's key order, that has a red point. For example, with
    /// keys A, B, C where only C has one, C is shown. With no red point anywhere the window opens
    /// on the overview (None).
    /// </summary>
    void CheckBestType()
    {
        Dictionary<CPlayerTitleSys.ModeType, List<int>> sortedTitleMap = CPlayerTitleSys.Instance.GetSortedTitleMap();
        foreach (CPlayerTitleSys.ModeType type in sortedTitleMap.Keys)
        {
            if (CPlayerTitleSys.Instance.CheckTitleRedPointByType(type))
            {
                m_curShowType = type;
                return;
            }
        }

        m_curShowType = CPlayerTitleSys.ModeType.None;
    }

    /// <summary>
    /// Puts the activation effect on a free layer and makes the effect camera render only that
    /// layer; layer 11, for example, gives a cullingMask of 1 &lt;&lt; 11 = 2048. The depth starts
    /// at the window camera's depth plus 1 and is raised to either scroll camera's depth if that is
    /// higher. Adding 1 at the end places the effect above all of them, so window depth 5 with a
    /// title-list camera at 8 gives 9. On the first open the scroll views may still be null, and
    /// then only the window depth counts.
    /// </summary>
    void SetFxCamera()
    {
        int _11Layer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        NGUITools.SetLayer(m_activeFXTrans.gameObject, _11Layer);
        Camera fxCamera = m_fxCameraTrans.GetComponent<Camera>();
        fxCamera.cullingMask = 1 << _11Layer;
        float depth = m_cameraStruct.m_depth + 1f;
        if (m_titleScrollView != null && m_titleScrollView.getDraggableCamera() && depth < m_titleScrollView.getDraggableCamera().camera.depth)
        {
            depth = m_titleScrollView.getDraggableCamera().camera.depth;
        }

		//heroOut
        if (m_labelScrollView != null && m_labelScrollView.getDraggableCamera() != null && depth < m_labelScrollView.getDraggableCamera().camera.depth)
        {
            depth = m_labelScrollView.getDraggableCamera().camera.depth;
        }
        //End

        TortaDorTools.SetCameraDepth(fxCamera, depth + 1f);
    }

    void InitCommonWindow()
    {
        RefreshHideBtnStatus();
        InitTotalOwnNum();
    }
	
    /// <summary>
    /// Shows the total activated count across every mode.
    /// </summary>
    void InitTotalOwnNum()
    {
        SetLabel(m_totalOwnNumTrans, CPlayerTitleSys.Instance.GetTotalActiveNumStr());
    }

    #region 左侧窗口

    void InitLeftWindow()
    {
        InitTab();
    }

    /// <summary>
    /// Each non-empty mode is represented by its first title, which supplies modeId and modeName.
    /// The modes are sorted by modeId ascending. Tab 0 is always the overview. Tab i+1 gets the
    /// i-th sorted mode's name and is selected when i+1, cast to the enum, equals m_curShowType.
    /// </summary>
    void InitTab()
    {
        Dictionary<CPlayerTitleSys.ModeType, List<int>> sortedTitleMap = CPlayerTitleSys.Instance.GetSortedTitleMap();
        List<CPlayerTitleSys.CTitleData> items = new List<CPlayerTitleSys.CTitleData>();
        foreach(CPlayerTitleSys.ModeType curType in sortedTitleMap.Keys)
        {
            if (sortedTitleMap[curType].Count > 0)
            {
                CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleDataByID(sortedTitleMap[curType][0]);
                if (item != null && item.m_resData != null)
                    items.Add(item);
            }
        }

        items.Sort((CPlayerTitleSys.CTitleData x, CPlayerTitleSys.CTitleData y) => 
        {
            // Sorts ascending by subtraction: a negative result puts x first.
            return x.m_resData.modeId - y.m_resData.modeId;
        });

        bool isSelect = CPlayerTitleSys.ModeType.None == m_curShowType;
        InitTabItem(0, isSelect, true);
        for (int i = 0; i < items.Count; i++)
        {
            int tabIndex = i + 1;
            InitTabItem(tabIndex, (CPlayerTitleSys.ModeType)tabIndex == m_curShowType, true, items[i]);
        }
    }

    /// <summary>
    /// Tab 0 never shows a red point. Other tabs ask the title system about the mode whose enum
    /// value equals the tab index.
    /// </summary>
    void InitTabRedPoint(int i)
    {
        Transform item = GetTrans("tab" + i);
        if (i == 0)
        {
            SetActive(GetTrans(item, "redPoint"), false);
            return;
        }

        SetActive(GetTrans(item, "redPoint"), CPlayerTitleSys.Instance.CheckTitleRedPointByType((CPlayerTitleSys.ModeType)i));
    }

    /// <summary>
    /// forceInit also writes the tab label. The refresh calls from RefreshTabStatus omit it and
    /// only flip the select/unSelect state and the red point.
    /// </summary>
    void InitTabItem(int i, bool isSelect, bool forceInit = false, CPlayerTitleSys.CTitleData item = null)
    {
        Transform trans = GetTrans("tab" + i);
        SetActive(GetTrans(trans, "select"), isSelect);
        SetActive(GetTrans(trans, "unSelect"), !isSelect);

        InitTabRedPoint(i);
        if (forceInit == true)
        {
            if (i == 0)
                SetLabel(GetTrans(trans, "tablabel"), TextData.GetText(188003));
            else
            {
                if (item != null)
                    SetLabel(GetTrans(trans, "tablabel"), item.m_resData.modeName);
            }
        }
    }

    /// <summary>
    /// The old tab must be deselected before m_curShowType is overwritten, because InitTabItem
    /// finds the tab through that value.
    /// </summary>
    void RefreshTabStatus(int newSelectIndex)
    {
        InitTabItem((int)m_curShowType, false);

        m_curShowType = (CPlayerTitleSys.ModeType)newSelectIndex;

        InitTabItem((int)m_curShowType, true);
    }

    void InitSeletTypeOwnNum()
    {
        List<int> items = CPlayerTitleSys.Instance.GetSortedTitleIDList(m_curShowType);
        SetLabel(GetTrans(m_typeOwnNumTrans, "label"), CPlayerTitleSys.Instance.GetSingleActiveNumStr(items));
    }

    /// <summary>
    /// The title list has two templates: a 277x86 title row at position 0 and a 277x44 header row
    /// at position 1. Below, the entries built with 1 fill header texts and the entries built with
    /// 0 fill title rows.
    /// </summary>
    void InitTitleScrollView()
    {
        if (m_titleScrollView == null)
        {
            List<CScrollConstruct> csList = new List<CScrollConstruct>();
            CScrollConstruct curContent = new CScrollConstruct(m_titlePrefabTrans.gameObject, new Vector2(277f, 86f));
            csList.Add(curContent);
            titleItemHeight = 86f;

			//heroOut
            CScrollConstruct tagContent = new CScrollConstruct(m_tagPrefabTrans.gameObject, new Vector2(277, 44));
            csList.Add(tagContent);
            //End

            m_titleScrollView = new TortaDorScollView(m_titleScrollViewRootTrans, csList
                , ScrollViewDirection.SVD_Vertical, null, false);
            m_titleScrollView.m_hasShowd = false;
        }

        m_titleScrollView.m_noClickWhileDrag = false;

        List<int> items = CPlayerTitleSys.Instance.GetSortedTitleIDList(m_curShowType);
        InitSeletTypeOwnNum();

		//heroOut
        List<int> ownList = new List<int>();
        List<int> notOwnList = new List<int>();
        // Splits the mode's sorted IDs into owned and not-owned lists. Each list gets its own
        // header and section.
        CPlayerTitleSys.Instance.SplitTitleList(items, ref ownList, ref notOwnList);

        List<CScrollGet> cdGetList = new List<CScrollGet>();
        int ownCount = ownList.Count;
        int notOwnCount = notOwnList.Count;
        // The owned header appears only when at least one title is owned.
        if (ownCount > 0)
        {
            cdGetList.Add(new CScrollGet(1, 1, (Transform trans, int transIndex) =>
            {
                SetLabel(trans, TextData.GetText(192112));
            }));
        }

        // Owned rows use indices 0 to ownCount-1. The last owned row hides its separator line when
        // an unowned section follows, after TitleItemShow has switched it back on.
        cdGetList.Add(new CScrollGet(0, ownCount, (Transform trans, int transIndex) =>
            {
                TitleItemShow(trans, transIndex, ownList[transIndex]);
                if(transIndex == ownCount - 1 && notOwnCount > 0)
                {
                    SetActive(GetTrans(trans, "bg_line"), false);
                }
            }));

        if (notOwnList.Count > 0)
        {
            cdGetList.Add(new CScrollGet(1, 1, (Transform trans, int transIndex) =>
            {
                SetLabel(trans, TextData.GetText(192113));
            }));
        }

        // Unowned rows are shifted by ownCount, so the indices run on across both sections. For
        // example, with 3 owned and 2 unowned titles the rows are 0, 1, 2, 3, 4.
        cdGetList.Add(new CScrollGet(0, notOwnList.Count, (Transform trans, int transIndex) =>
            {
                TitleItemShow(trans, transIndex + ownCount, notOwnList[transIndex]);
            }));//End


        // The row map is kept so OnScrollItemClick can find rows by name.
        m_titleScrollView.ResetScrollView();
        m_titleScrollItemDic = m_titleScrollView.GetScrollView(cdGetList,true);
    }

    /// <summary>
    /// Renames the row to the template name plus "_" plus its combined index. HandleWidgetClick and
    /// OnScrollItemClick split on "_" to read the index back.
    /// </summary>
    void TitleItemShow(Transform trans, int index, int titleID)
    {
        trans.name = m_titlePrefabTrans.name + "_" + index;

        CPlayerTitleSys.CTitleData curItem = CPlayerTitleSys.Instance.GetTitleDataByID(titleID);
        if (curItem != null)
        {
            CPlayerTitleSys.SetTitle(GetTrans(trans, "ico_title"), curItem.m_resData, 153f, false, false);
            SetActive(GetTrans(trans, "select"), index == m_curSelectIndex);
            SetActive(GetTrans(trans, "equip"), curItem.m_isEquip);
            SetLabel(GetTrans(trans, "equip/label"), TextData.GetText(188024));
			
            // One activatable check drives both the unlock effect and the red point on the row.
            bool canActivate = CPlayerTitleSys.Instance.CheckTitleDataCanActivate(curItem);//El 播放特效
            SetActive(GetTrans(trans, "fx_chongwu_jiesuo"), canActivate);
            SetActive(GetTrans(trans, "redPoint"), canActivate);

			//heroOut
            SetActive(GetTrans(trans, "bg_line"), true);
            //End

            SetLabelVN(GetTrans(trans, "equip/label"), TextData.GetText(188024));
        }
    }

    /// <summary>
    /// Scrolls so the selected row is visible. The bottom of that row is (index+1) times the row
    /// height. If this exceeds the camera collider's height, the camera moves down by the overflow
    /// plus 2.5 row heights. For example, with a row height of 86, index 5 and a collider height of
    /// 400: 516 &gt; 400, so offsetY = 400 - 516 - 215 = -331. Otherwise the camera returns to
    /// zero. Nothing moves if the template has no UIWidget.
    /// </summary>
    void CheckTitleScrollViewPos()
    {
        UIDraggableCamera dcamera = m_titleScrollView.getDraggableCamera();
        Vector3 dcSize = dcamera.GetComponent<BoxCollider>().size;
        UIWidget titleItemWidget = m_titlePrefabTrans.GetComponent<UIWidget>();
        if (titleItemWidget != null)
        {
            Vector2 titleSize = titleItemWidget.localSize;
            float count = (m_curSelectIndex + 1) * titleSize.y;
            if (count > dcSize.y)
            {
                float offsetY = (dcSize.y - count) - titleItemHeight * 2.5f;
                dcamera.transform.localPosition = new Vector3(0, offsetY, 0);
            }
            else
            {
                dcamera.transform.localPosition = Vector3.zero;
            }
        }
    }

    #endregion

    #region 右侧窗口

    /// <summary>
    /// The hide_select marker mirrors the title system's hide flag.
    /// </summary>
    void RefreshHideBtnStatus()
    {
        SetActive(m_btnHideSelectTrans, CPlayerTitleSys.Instance.m_hideShowTitle);
    }

    /// <summary>
    /// The spring is disabled before the mode list is rebuilt, so a pending spring move cannot
    /// shift the new content.
    /// </summary>
    void InitRightWindow()
    {
        if (m_curShowType == CPlayerTitleSys.ModeType.None)
            InitRightMainWindow();
        else
        {
            DisableTitleScrollViewSpringPosition();
            InitRightSecWindow();
        }
    }

    #region 称号总览
    /// <summary>
    /// Shows the equipped title's icon, or an empty icon that passes m_isOutTime, followed by the
    /// total score of all titles and the combined attribute list.
    /// </summary>
    void InitRightMainWindow()
    {
        SetActive(m_mainRootTrans, true);
        SetActive(m_secRootTrans, false);

        CPlayerTitleSys.CTitleData equipTitle = CPlayerTitleSys.Instance.GetCurEquipTitle();
        if (equipTitle != null)
            CPlayerTitleSys.SetTitle(GetTrans(m_mainRootTrans, "ico_main_title"), equipTitle.m_resData, 153f);
        else
        {
            CPlayerTitleSys.SetTitle(GetTrans(m_mainRootTrans, "ico_main_title"), null, 153f, CPlayerTitleSys.Instance.m_isOutTime, true);
        }

        AttrData attr = CPlayerTitleSys.Instance.GetAllTitleAttr();
        SetLabel(GetTrans(m_mainRootTrans, "total_score"), attr.m_score);
        InitMainAtrrScrollView();
    }

    /// <summary>
    /// Templates: a 684-wide two-column attribute row and a 684x32 buff row. csList is rebuilt on
    /// every call but is used only when the scroll view is first created.
    /// </summary>
    void InitMainAtrrScrollView()
    {
        List<CScrollConstruct> csList = new List<CScrollConstruct>();
        CScrollConstruct curContent1 = new CScrollConstruct(m_attrPrefabTrans.gameObject, new Vector2(684f, 0f));
        CScrollConstruct curContent2 = new CScrollConstruct(m_attr1PrefabTrans.gameObject, new Vector2(684f, 32f));
        csList.Add(curContent1);
        csList.Add(curContent2);

        if (m_totalAttrScrollView == null)
        {
            m_totalAttrScrollView = new TortaDorScollView(GetTrans("attr_scroll_view_root"), csList
                , ScrollViewDirection.SVD_Vertical, null, false);
            m_totalAttrScrollView.m_hasShowd = false;
        }

        m_totalAttrScrollView.m_noClickWhileDrag = false;

        List<CScrollGet> cdGetList = GetCSList();
        m_totalAttrScrollView.GetScrollView(cdGetList);
        m_totalAttrScrollView.ResetScrollView();
    }

    /// <summary>
    /// Adds the equipped titles' buff table onto the summed base attributes, truncating each value
    /// to int. Those flat stats are then zeroed in the table, so the buff line built from it
    /// afterwards does not repeat values already counted in the two-column rows.
    /// </summary>
    List<CScrollGet> GetCSList()
    {
        List<CScrollGet> cdGetList = new List<CScrollGet>();
        AttrData attr = CPlayerTitleSys.Instance.GetAllTitleAttr();
        CBuffAttrCalculate.CBuffAttrTable attrTable = CBuffAttrCalculate.GetBuffAttrTable(CPlayerTitleSys.Instance.GetCurEquipTitleBufList());
        attr.m_maxHP += (int)attrTable.m_maxHP;
        attr.m_attack += (int)attrTable.m_attack;
        attr.m_defense += (int)attrTable.m_defense;
        attr.m_magicDefense += (int)attrTable.m_magicDefense;
        attr.m_dodge += (int)attrTable.m_dodge;
        attr.m_crit += (int)attrTable.m_crit;
        attr.m_hit += (int)attrTable.m_hit;

        attrTable.m_maxHP = 0;
        attrTable.m_attack = 0;
        attrTable.m_defense = 0;
        attrTable.m_magicDefense = 0;
        attrTable.m_dodge = 0;
        attrTable.m_crit = 0;
        attrTable.m_hit = 0;
        List<string> attrList = new List<string>();

		//heroOut
        if (attr.m_maxHP > 0)
        {
            attrList.Add(TextData.GetText(188014, attr.m_maxHP.ToString()));
        }

        if(attr.m_attack > 0)
        {
            attrList.Add(TextData.GetText(188012, attr.m_attack.ToString()));
        }

        if(attr.m_defense > 0)
        {
            attrList.Add(TextData.GetText(188015, attr.m_defense.ToString()));
        }

        if(attr.m_magicDefense > 0)
        {
            attrList.Add(TextData.GetText(188016, attr.m_magicDefense.ToString()));
        }

        if(attr.m_dodge > 0)
        {
            attrList.Add(TextData.GetText(188017, attr.m_dodge.ToString()));
        }

        if(attr.m_crit > 0)
        {
            attrList.Add(TextData.GetText(188013, attr.m_crit.ToString()));
        }

        if(attr.m_hit > 0)
        {
            attrList.Add(TextData.GetText(188018, attr.m_hit.ToString()));
        }
        //End
    
        int count = attrList.Count / 2;
        if (attrList.Count > count * 2)
            count += 1;
        cdGetList.Add(new CScrollGet(1, count, (Transform trans, int transIndex) =>
            {
                string left = "", right = "";
                if (attrList.Count > 2 * transIndex)
                    left = attrList[2 * transIndex];
                if (attrList.Count > 2 * transIndex + 1)
                    right = attrList[2 * transIndex + 1];
                BaseAttrItemShow(trans, left, right);
            }));

        //heroOut
        cdGetList.Add(new CScrollGet(0, 1, (Transform trans, int transIndex) =>
            {
                BuffAttrItemShow(trans, TortaDorUITools.GetBuffAttributeShowStr(attrTable));
            }));
        //End
        
        return cdGetList;
    }

    void BaseAttrItemShow(Transform trans, string left, string right)
    {
        SetLabel(GetTrans(trans, "attr_left"), left);
        SetLabel(GetTrans(trans, "attr_right"), right);
    }

    void BuffAttrItemShow(Transform trans, string bufAttr)
    {
        SetLabel(trans, bufAttr);
    }
    #endregion

    #region 称号详细
    /// <summary>
    /// InitTitleScrollView runs first; it also refreshes the mode's owned count. The icon, score,
    /// attributes, condition and buttons for the selected index are filled afterwards.
    /// </summary>
    void InitRightSecWindow()
    {
        SetActive(m_mainRootTrans, false);
        SetActive(m_secRootTrans, true);

        InitTitleScrollView();
        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
        InitTitleIco();
        InitPower(item);
        InitLabelScrollView(item);
        InitCondition(item);
        InitBottom(item);
    }

    /// <summary>
    /// In overview mode the icon shows the equipped title; otherwise it shows the selected row's
    /// title.
    /// </summary>
    void InitTitleIco()
    {
        CPlayerTitleSys.CTitleData equipTitle = null;
        switch (m_curShowType)
        {
            case CPlayerTitleSys.ModeType.None:
                {
                    equipTitle = CPlayerTitleSys.Instance.GetCurEquipTitle();
                }
                break;
            default:
                {
                    equipTitle = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
                }
                break;
        }
        InitTitleIcoTool(equipTitle);
    }

    /// <summary>
    /// A null title, or one without resource data, clears the icon by passing null.
    /// </summary>
    void InitTitleIcoTool(CPlayerTitleSys.CTitleData equipTitle)
    {
        if (equipTitle != null && equipTitle.m_resData != null)
            CPlayerTitleSys.SetTitle(m_icoTitleTrans, equipTitle.m_resData);
        else
            CPlayerTitleSys.SetTitle(m_icoTitleTrans, null);
    }

    /// <summary>
    /// A single row whose fill callback captures the passed title, so the text matches that title
    /// even if the selection changes later.
    /// </summary>
    void InitLabelScrollView(CPlayerTitleSys.CTitleData item)
    {
        List<CScrollConstruct> csList = new List<CScrollConstruct>();

        CScrollConstruct labelContent = new CScrollConstruct(m_labelPrefabTrans.gameObject, new Vector2(225f, 0));
        csList.Add(labelContent);

        if (m_labelScrollView == null)
        {
            m_labelScrollView = new TortaDorScollView(GetTrans("label_scroll_view_root"), csList
                , ScrollViewDirection.SVD_Vertical, null, false);
            m_labelScrollView.m_hasShowd = false;
        }

        m_labelScrollView.m_noClickWhileDrag = false;

        List<CScrollGet> cdGetList = new List<CScrollGet>();
        cdGetList.Add(new CScrollGet(0, 1, (Transform trans, int transIndex) =>
            {
                AttributeItemShow(trans, item);
            }));

        m_labelScrollView.GetScrollView(cdGetList);
        m_labelScrollView.ResetScrollView();
    }

    /// <summary>
    /// Starts from the table built from the title's buff list, then overwrites (does not add to)
    /// its flat stats with the title's own attributes. The combined string then shows both kinds. A
    /// null title leaves the row untouched.
    /// </summary>
    void AttributeItemShow(Transform trans, CPlayerTitleSys.CTitleData item)
    {
		//heroOut
        if (item == null)
            return;
        List<int> bufList = CPlayerTitleSys.GetTitleBufList(item);
        CBuffAttrCalculate.CBuffAttrTable table = CBuffAttrCalculate.GetBuffAttrTable(bufList);
        table.m_maxHP = item.m_attr.m_maxHP;
        table.m_attack = item.m_attr.m_attack;
        table.m_defense = item.m_attr.m_defense;
        table.m_magicDefense = item.m_attr.m_magicDefense;
        table.m_dodge = item.m_attr.m_dodge;
        table.m_crit = item.m_attr.m_crit;
        table.m_hit = item.m_attr.m_hit;
        SetLabel(trans, TortaDorUITools.GetBuffAttributeShowStr(table));
        //End
    }

    /// <summary>
    /// The overview shows the total score of all titles. A mode shows the selected title's score,
    /// or 0 when there is no title.
    /// </summary>
    void InitPower(CPlayerTitleSys.CTitleData item)
    {
        int power = 0;
        switch (m_curShowType)
        {
            case CPlayerTitleSys.ModeType.None:
                {
                    AttrData attr = CPlayerTitleSys.Instance.GetAllTitleAttr();
                    power = attr.m_score;
                }
                break;
            default:
                {
                    if (item != null)
                    {
                        power = item.m_attr.m_score;
                    }
                }
                break;
        }
        SetLabel(m_txtScoreTrans, power);
    }

    /// <summary>
    /// When the condition has a degree and the title is not yet obtained, progress is appended
    /// against param_1, and the shown count is capped. For example, with param_1 = 10: num 12 shows
    /// "(10/10)" with one color tag, and num 4 shows "(4/10)" with another.
    /// </summary>
    void InitCondition(CPlayerTitleSys.CTitleData item)
    {
        if (item != null && item.m_resData != null)
        {
            string conditionText = "[f6b202]" + item.m_resData.conditionInformation;

            if (item.m_resData.degree > 0 && !item.m_isGet)
            {
                int num = CPlayerTitleSys.Instance.GetFinishNum(item);
                if (num >= item.m_resData.param_1)
                {
                    conditionText = conditionText + "([05d300]" + item.m_resData.param_1 + "[f6b202]/" + item.m_resData.param_1 + ")";
                }
                else
                {
                    conditionText = conditionText + "([ff0e0e]" + num + "[f6b202]/" + item.m_resData.param_1 + ")";
                }
            }

            //是否显示跳转按钮
            Transform nameTip = GetTrans(m_conditonTrans, "name_tip");
			//heroOut
            if (item.m_type == CPlayerTitleSys.TitleType.FullStarEquip)
            {
                ResItem resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(item.m_resData.param_1) as zenrelin.ResItem;
                conditionText += TextData.GetText(188061, resItem.name);
                InitToolShowItemClick(nameTip, resItem, new EquipData(item.m_resData.param_1, 0, 1), false);
            }
            else
            {
                SetActive(nameTip, false);
            }
            SetActive(nameTip, false);

            SetLabel(GetTrans(m_conditonTrans, "label"), conditionText);

            // Every call stops any running countdown first; CancelInvoke with no arguments cancels
            // all invokes on this component. The countdown is restarted only for a time-limited
            // title that has already been obtained.
            CancelInvoke();
            if (item.m_resData.time > 0 && item.m_isGet)//限时称号，并且称号已经激活了，启动定时器来更新事件
            {
                SetLabel(GetTrans(m_rightCommonRootTrans, "effect_time"), TextData.GetText(188050));
                // Calls UpdateEffectTime by name immediately and then once every second.
                InvokeRepeating("UpdateEffectTime", 0, 1);
            }
            else
            {
                SetLabel(GetTrans(m_rightCommonRootTrans, "effect_time"), TextData.GetText(188020));
                SetLabel(m_effectTimeTrans, "[f6b202]" + item.m_resData.timeInformation);//时间未开始计时
            }
            //End
        }
    }

    /// <summary>
    /// Remaining seconds = duration in days × 86400 − (now − time obtained). For example, a 3-day
    /// title (259200 s) obtained 100000 s ago has 159200 s left. When the time runs out, the title
    /// system is told and the panel is redrawn. The final CancelInvoke runs after InitCondition, so
    /// the timer stops even if InitCondition restarted it.
    /// </summary>
    void UpdateEffectTime()
    {
        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
        if (item != null)
        {
            int curTime = TimerSys.Instance.GetCurrentDateTime();
            int leftTimeSecond = item.m_resData.time * 24 * 3600 - (curTime - item.m_getTime);
            if (leftTimeSecond > 0)
            {
                SetLabel(m_effectTimeTrans, "[05d300]" + TortaDorTools.GetLeftTimeStr(leftTimeSecond));//限时状态，倒计时
            }
            else
            {
                CPlayerTitleSys.Instance.OnDisableLimitTimeTitle(item.m_resData.ID);
                InitCondition(item);
                InitBottom(item);
                CancelInvoke();
            }
        }
    }

    /// <summary>
    /// Used when the title is neither obtained nor activatable. The get button appears only when
    /// the title has a skip target, and InitNeedItem decides whether the needed-item panel is
    /// shown.
    /// </summary>
    void InitUnactiveRoot(CPlayerTitleSys.CTitleData item)
    {
        SetActive(m_unactiveRootTrans, true);
        SetActive(m_activedRootTrans, false);
        SetActive(m_needItemTrans, false);
        if (item != null && item.m_resData.skip > 0)
        {
            SetActive(GetTrans(m_unactiveRootTrans, "btn_get"), true);
        }
        else
            SetActive(GetTrans(m_unactiveRootTrans, "btn_get"), false);
        InitNeedItem(item);
    }

    /// <summary>
    /// The equip button is hidden once the title is equipped, and the "equipped" text shows
    /// instead. That text's Animator runs only when equip is true, which happens only in
    /// EquipSuccessCallBack.
    /// </summary>
    void InitActivedRoot(CPlayerTitleSys.CTitleData item, bool equip)
    {
        SetActive(m_unactiveRootTrans, false);
        SetActive(m_activedRootTrans, true);
        SetActive(m_needItemTrans, false);
        Transform btnEquipedTrans = GetTrans(m_activedRootTrans, "txt_equiped");
        SetActive(GetTrans(m_activedRootTrans, "btn_equip"), !item.m_isEquip);
        btnEquipedTrans.GetComponent<Animator>().enabled = equip;
        SetActive(btnEquipedTrans, item.m_isEquip);
        SetActive(GetTrans(m_activedRootTrans, "txt_activated"), item.m_isGet);
        SetLabel(GetTrans(m_activedRootTrans, "txt_activated"), TextData.GetText(103029));

        // For a title that can be activated but is not yet obtained, the activate button is shown
        // and equip is grayed. Other titles hide activate and leave equip ungrayed.
        if (!item.m_isGet && CPlayerTitleSys.Instance.CheckTitleDataCanActivate(item))
        {
            SetActive(GetTrans(m_activedRootTrans, "btn_activate"), true);
            SetGray(GetTrans(m_activedRootTrans, "btn_equip"), true);
            InitNeedItem(item);
        }
        else
        {
            SetActive(GetTrans(m_activedRootTrans, "btn_activate"), false);
            SetGray(GetTrans(m_activedRootTrans, "btn_equip"), false);
        }
    }

    /// <summary>
    /// param_1 is read as the required item ID and param_2 as the required count. The panel shows
    /// only for ObtainItem titles that are not yet obtained and whose item resource is found. The
    /// count gets one color tag when the player has fewer than needed and another when they have
    /// enough.
    /// </summary>
    void InitNeedItem(CPlayerTitleSys.CTitleData item)
    {
        ResItem curItem = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(item.m_resData.param_1) as zenrelin.ResItem;

        if (curItem != null && item.m_type == CPlayerTitleSys.TitleType.ObtainItem && !item.m_isGet)
        {
            SetActive(m_needItemTrans, true);
            SetSprite(GetTrans(m_needItemTrans, "ico"), curItem.icon1);
            SetItemQulity(GetTrans(m_needItemTrans, "quality"), curItem);
            InitToolShowItem(GetTrans(m_needItemTrans, "ico"), curItem);

            SetLabel(GetTrans(m_needItemTrans, "name"), "[f6b202]" + curItem.name);

            int have = PackSys.CreateInstance().GetItemByID(curItem.ID).num;
            string cntStr = "";
            if (have < item.m_resData.param_2)
            {
                cntStr = CPlayerTitleSys.AddColorNOFlag(have, item.m_resData.param_2, "[ff0e0e]", "[f6b202]");
            }
            else
            {
                cntStr = CPlayerTitleSys.AddColorNOFlag(have, item.m_resData.param_2, "[05d300]", "[f6b202]");
            }
            SetLabel(GetTrans(m_needItemTrans, "num"), cntStr);
        }
        else
        {
            SetActive(m_needItemTrans, false);
        }
    }

    /// <summary>
    /// A title that is obtained or can be activated gets the activated panel; any other title gets
    /// the unactivated one. A null title leaves both panels as they were.
    /// </summary>
    void InitBottom(CPlayerTitleSys.CTitleData item)
    {
        if (item != null)
        {
            if (item.m_isGet || CPlayerTitleSys.Instance.CheckTitleDataCanActivate(item))
            {
                InitActivedRoot(item, false);
            }
            else
            {
                InitUnactiveRoot(item);
            }
        }
    }

    #endregion

    #endregion

    #region 按钮点击

    /// <summary>
    /// After the exact button names are handled, the name is also checked for tabs and title rows.
    /// For example, "tab3".Split('b') gives "3", so tab 3 is selected. A row named by
    /// TitleItemShow, such as the template name followed by "_4", selects index 4.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);

        string name = gb.name;

        switch (name)
        {
            case "btn_hide":
                OnHideClicked();
                break;
            case "btn_back":
                InitWindow(false);
                break;
            case "btn_activate":
                OnActiveClick();
                // The honor info is submitted right after the activation request is sent, not in
                // the success callback.
                GameSubmitHonorInfo();
                break;
            case "btn_equip":
                OnEquipClick();
                break;
            case "btn_get":
                OnGetClick();
                break;
        }

        int curIndex = 0;
        if (name.Contains("tab"))
        {
            string[] temps = name.Split('b');
            if (temps.Length > 1)
            {
                curIndex = int.Parse(temps[1]);
                OnTabClick(curIndex);
            }
        }
        else
            if (name.Contains(m_titlePrefabTrans.name))
            {
                string[] temps = name.Split('_');
                if (temps.Length > 1)
                {
                    curIndex = int.Parse(temps[1]);
                    OnScrollItemClick(curIndex);
                }
            }
    }

    /// <summary>
    /// Sends the opposite of the current hide flag (1 when the flag is false, 0 when it is true).
    /// The local flag is updated only in the response callback, followed by the button refresh and
    /// a title-setting event.
    /// </summary>
    void OnHideClicked()
    {
        CSPackageBody package = new CSPackageBody();
        package.titleHideReq = new CSTitleHideReq();
        package.titleHideReq.hide = (CPlayerTitleSys.Instance.m_hideShowTitle ? 0 : 1);
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_TITLE_HIDE, package, (SCPackage msg) =>
            {
                CPlayerTitleSys.Instance.m_hideShowTitle = package.titleHideReq.hide == 1;
                RefreshHideBtnStatus();
                EventSys.Instance.AddEvent(EEventType.UI_Msg_TitleSet);
            });
    }

    /// <summary>
    /// Clicking the current tab does nothing. A new tab resets the selection to the first row
    /// before the right side is rebuilt.
    /// </summary>
    void OnTabClick(int tabIndex)
    {
        if (tabIndex == (int)m_curShowType)
            return;

        RefreshTabStatus(tabIndex);
        m_curSelectIndex = 0;
        InitRightWindow();
    }

    /// <summary>
    /// Re-clicking the selected row does nothing. Otherwise every title row is scanned and its
    /// index parsed from its name: the old selection's marker is turned off and the new one's
    /// turned on. Only the detail panel is redrawn; the list is not rebuilt.
    /// </summary>
    void OnScrollItemClick(int itemIndex)
    {
        if (itemIndex == m_curSelectIndex)
            return;

        foreach (List<Transform> items in m_titleScrollItemDic.Values)
        {
            foreach (Transform item in items)
            {
                if (item.name.Contains(m_titlePrefabTrans.name))
                {
                    string[] temps = item.name.Split('_');
                    if (temps.Length > 1)
                    {
                        int index = int.Parse(temps[1]);
                        if (index == m_curSelectIndex)
                        {
                            SetActive(GetTrans(item, "select"), false);
                        }
                        if (index == itemIndex)
                        {
                            SetActive(GetTrans(item, "select"), true);
                        }
                    }
                }
            }
        }

        m_curSelectIndex = itemIndex;

        CPlayerTitleSys.CTitleData titleData = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);

        InitTitleIco();
        InitPower(titleData);
        InitLabelScrollView(titleData);
        InitCondition(titleData);
        InitBottom(titleData);
    }

    /// <summary>
    /// The effect is hidden first so that ActivateSuccessCallBack can show it again.
    /// </summary>
    void OnActiveClick()
    {
        SetActive(m_activeFXTrans, false);
        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
        if (item != null && item.m_resData != null)
        {
            CPlayerTitleSys.Instance.SendActiveTitleNetReq(item.m_resData.ID, ActivateSuccessCallBack);
        }
    }

    void OnEquipClick()
    {
        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
        if (item != null && item.m_resData != null)
        {
            CPlayerTitleSys.Instance.SendEquipTitleNetReq(item.m_resData.ID, EquipSuccessCallBack);
        }
    }

    void OnGetClick()
    {
        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
        if (item != null && item.m_resData != null && item.m_resData.skip > 0)
        {
            GoAhead(item.m_resData.skip);
        }
    }

    /// <summary>
    /// Moves the selection to the equipped title's index in the sort map. The list is then rebuilt,
    /// with the draggable camera's position saved before and restored after, so the view does not
    /// jump.
    /// </summary>
    void EquipSuccessCallBack(int id)
    {
        int index = CPlayerTitleSys.Instance.GetTitleIndexFromSortMap(id);
        m_curSelectIndex = index;
        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
        InitActivedRoot(item, true);
		//heroOut
        Vector3 lastPos = Vector3.zero;
        UIDraggableCamera dc = m_titleScrollView.getDraggableCamera();
        if (dc != null)
        {
            lastPos = dc.transform.localPosition;
        }
        InitTitleScrollView();
        if (dc != null)
        {
            dc.transform.localPosition = lastPos;
        }
        //End
    }
	
	
    /// <summary>
    /// Moves the selection to the activated title, refreshes its panel, the total count, the list,
    /// the scroll position, the tab red point and the condition text, then shows the activation
    /// effect.
    /// </summary>
    void ActivateSuccessCallBack(int id)
    {
        int index = CPlayerTitleSys.Instance.GetTitleIndexFromSortMap(id);
        m_curSelectIndex = index;
        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
        InitActivedRoot(item, false);
        InitTotalOwnNum();
        InitTitleScrollView();
        CheckTitleScrollViewPos();
        InitTabRedPoint((int)m_curShowType);
        InitCondition(item);
        SetActive(m_activeFXTrans, true);
    }

    /// <summary>
    /// Runs only when the current SDK platform uses the SDK. It sends the role's ID, name, level
    /// and VIP level together with the selected title's ID and name, and an empty final argument.
    /// </summary>
    void GameSubmitHonorInfo()
    {
        if (!TortadorVersion.Instance.UseMileraSDK(TortadorVersion.Instance.GetCurrentSdkPlatform()))
        {
            return;
        }

        long roleId = CAccMgr.Instance.RID;
        string roleName = CAccMgr.Instance.Name;
        int roleLevel = CAccMgr.Instance.Level;
        int vipLevel = VipSys.Instance.GetVipLv();

        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
        string titleName = item.m_resData.name;
        int titleId = item.m_resData.ID;

        MileRaSDKSys.GameSubmitHonorInfo(roleId.ToString(), roleName.ToString(), roleLevel.ToString(), vipLevel.ToString(), titleId.ToString(),titleName.ToString(), "");
    }

    #endregion
}
