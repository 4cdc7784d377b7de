/*
 * Builds a two-pane window: a vertical button list on the left, one button per key of a
 * level-dependent dictionary of Currencyguide lists, and a vertical item list on the right showing
 * the entries under the selected key. Each opening reloads the dictionary only if the account
 * level changed, rebuilds the button list, then fills the right pane for m_state. Buttons and
 * items carry their index as a name prefix before an underscore, and the click handlers parse that
 * prefix back into dictionary and list indexes. m_state survives closing, so the window reopens on
 * the last chosen button and scrolls it into view.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;
using System;

public class HandleResourceGuideWindow : WindowRoot
{
    /// <summary>
    /// Cell sizes for the two scroll views; the y of the button size also serves as the row height
    /// when scrolling the selected button into view.
    /// </summary>
    Vector2 m_btnGroupScrollScale = new Vector2(185, 86);
    Vector2 m_itemScrollScale = new Vector2(582, 100);
    int m_btnGroupScrollViewHeight = 418; //btnScrollView的高度
    private Transform left;
    private Transform right;
    TortaDorButtonGroup m_btnGroup;
    TortaDorScollView m_btnGroupScrollview;
    const string m_btnGroupScrollItemName = "resource_btn"; 
    GameObject m_btnGroupScrollItem;
    TortaDorScollView m_itemScrollView;//右侧的scrollView    
    const string m_itemScrollItemName = "strongitem";
    GameObject m_itemScrollItem;
    UIDraggableCamera m_draggableCamera;
    Vector3 m_dragCameraStartPos;
    /// <summary>
    /// Index of the selected button and key into sys_dic; it is kept between openings, so it must
    /// stay below m_btnGroupCount.
    /// </summary>
    int m_state;
    /// <summary>
    /// Counter advanced by SetBtnShow callbacks; reset to 0 before each build so buttons are filled
    /// as 0, 1, 2 in callback order.
    /// </summary>
    int showBtnIndex = 0;
    int m_btnGroupCount = 0;
    Dictionary<int, List<Currencyguide>> sys_dic;
    List<Currencyguide> item_info;
    /// <summary>
    /// Starts at 0, so the first opening at a nonzero account level loads sys_dic.
    /// </summary>
    int m_level=0;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow() 
    {
        base.CreateWindow();
        InitTransform();
        InitVariable();
        AddWindowEvent();

        // Under this locale flag both tab labels get localized text and a fixed label style.
        if (LocalSys.Instance.IsMIRALIO)
        {
            SetLabelVN("tabs/zhanli/label",500002,true);
            SetLabelVN("tabs/ziyuan/label",500003,true);
            WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("tabs/zhanli/label"), 26, 1, 39, 121);
            WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("tabs/ziyuan/label"), 26, 1, 39, 121);
        }
    }
    private void InitTransform()
    {
        left = GetTrans("left");
        right = GetTrans("right");
    }
    void InitVariable()
    {
        // Cell templates are loaded once at window creation and handed to the two scroll views.
        m_btnGroupScrollItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_btnGroupScrollItemName, RessStorgeType.RST_Never);
        m_itemScrollItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_itemScrollItemName, RessStorgeType.RST_Never);
    }

    void AddWindowEvent()
    {
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        string gbName = gb.name;
        // Button-list cells are named like "3_resource_btn", so any name containing the template
        // name maps to a single case label.
        if (gbName.Contains(m_btnGroupScrollItemName)) gbName = m_btnGroupScrollItemName;
        switch (gbName)
        {
            case "btn_close":
                CloseWindow();
                break;           
            case "zhanli":
                // Switching tabs raises an event and closes through InitWindow, not CloseWindow,
                // so the window manager status is not changed here.
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_ResourceToNewCombatValue);
                InitWindow(false);
                break;
            case "itembtn":
                // Item buttons sit under a cell named like "2_strongitem"; the parent's name
                // carries the item index.
                RightItemClick(gb.transform.parent.name);
                break;
            case m_btnGroupScrollItemName:
                HandleBtnGroupClick(gb);
                break;
            default:
                break;
        }
    }

    void InitWindowDetail()
    {
        // Buttons look entries up by index, so the dictionary is expected to hold keys 0 to
        // Count-1.
        if (m_level != CAccMgr.Instance.Level)
        {
            m_level = CAccMgr.Instance.Level;
            sys_dic = CMoneyNotEnoughSys.Instance.GetResourceDic();
            m_btnGroupCount = sys_dic.Count;
        }
        InitBtnGroup();
        // Marks m_state's button as selected and fills the right pane with that key's list.
        HandleBtnGroupClick(m_state);
    }   

    void CloseWindow()
    {
        InitWindow(false);
        // Besides closing, clears the newzdl_ui_window status in the window manager.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.newzdl_ui_window, false);
    }

    void InitBtnGroup()
    {
        List<CScrollConstruct> cSlist = new List<CScrollConstruct>();

        // The scroll view is built once; later calls only refill it.
        if (m_btnGroupScrollview == null)
        {
            CScrollConstruct cs = new CScrollConstruct(
               m_btnGroupScrollItem,
               m_btnGroupScrollScale,
               1
               , SetBtnShow
            );
            cSlist.Clear();
            cSlist.Add(cs);
            m_btnGroupScrollview = new TortaDorScollView(GetTrans(left, "BtnScrollView"), cSlist, ScrollViewDirection.SVD_Vertical, null);
        }

        // Needed because SetBtnShow advanced the counter during the previous build.
        showBtnIndex = 0;

        List<CScrollGet> cGetScrollViewNumber = new List<CScrollGet>();
        cGetScrollViewNumber.Clear();//Item的起始位置
        cGetScrollViewNumber.Add(new CScrollGet(
              0,
              m_btnGroupCount
            )
        );
        // Requests m_btnGroupCount cells from position 0; each cell is filled through SetBtnShow.
        m_btnGroupScrollview.GetScrollView(cGetScrollViewNumber, true);
        // The button group is recreated on every build.
        m_btnGroup = new TortaDorButtonGroup(GetTrans(GetTrans("BtnScrollView"), "BtnScrollView"), true);

        UIDraggableCamera drag = m_btnGroupScrollview.getDraggableCamera();
        Vector3 startPos = drag.transform.localPosition;
        Vector3 pos = Vector3.zero;
        // With row height 86 and view height 418, m_state 4 gives 5*86=430 > 418, so the camera
        // moves to y = 418-430 = -12 to show that row; m_state 3 gives 344 and the camera is not
        // moved.
        if ((m_state + 1) * m_btnGroupScrollScale.y > m_btnGroupScrollViewHeight)
        {
            pos.y = m_btnGroupScrollViewHeight - (m_state + 1) * m_btnGroupScrollScale.y;
            drag.transform.localPosition = pos;
        }
		
		if (LocalSys.Instance.IsSMT()||LocalSys.Instance.IsChinaChannel()) {
			Transform zhanLiButton = GetTrans(GetTrans("zhanli"), "label");
			SetLabel(zhanLiButton, TextData.GetText(500002));
			
			Transform ziyuanButton = GetTrans(GetTrans("ziyuan"), "label");
			SetLabel(ziyuanButton, TextData.GetText(500003));
		} else {
			Transform zhanLiButton = GetTrans(GetTrans("zhanli"), "label");
			SetLabel(zhanLiButton, TextData.GetText(500002));
			
			Transform ziyuanButton = GetTrans(GetTrans("ziyuan"), "label");
			SetLabel(ziyuanButton, TextData.GetText(500003));
		}

        if (MultilingualSys.Instance.IsSMT)
        {
            Transform zhanLiButton = GetTrans(GetTrans("zhanli"), "label");
            SetLabel(zhanLiButton, TextData.GetText(500002));

            Transform ziyuanButton = GetTrans(GetTrans("ziyuan"), "label");
            SetLabel(ziyuanButton, TextData.GetText(500003));
        }
    }

    /// <summary>
    /// The index arguments are not used; showBtnIndex decides the name and data, so cells are
    /// filled in call order. Each button shows the icon and title of the first entry in its list,
    /// so every list needs at least one entry.
    /// </summary>
    void SetBtnShow(Transform trans, int key_index, int index)
    {
        if (showBtnIndex < m_btnGroupCount)
        {
            trans.gameObject.name = showBtnIndex+ "_" + m_btnGroupScrollItemName;
            SetSprite(GetTrans(trans, "ico"), sys_dic[showBtnIndex][0].icon);
            SetLabel(GetTrans(trans, "label"), sys_dic[showBtnIndex][0].title);
            showBtnIndex++;
        }
    }

    void HandleBtnGroupClick(int state)
    {
        // Only the cell whose index equals m_state keeps its selected mark; every other mark is
        // hidden.
        for (int i = 0; i < m_btnGroupCount; i++)
        {
            SetActive(GetTrans(GetTrans(i+"_" + m_btnGroupScrollItemName), "selected"), i == m_state);
        }
        InitRightScrollView(m_state);
    }
    void HandleBtnGroupClick(GameObject gb)
    {
        // Parses the index from names like "2_resource_btn"; clicking the already selected button
        // does nothing.
        int index =int.Parse( gb.name.Split('_')[0]);
        if (index== m_state)
        {
            return;
        }
        // The old mark is cleared before m_state is overwritten, because it is found by m_state.
        SetActive(GetTrans(GetTrans(m_state + "_" + m_btnGroupScrollItemName), "selected"), false);
        SetActive(GetTrans(GetTrans(index + "_" + m_btnGroupScrollItemName), "selected"), true);
        m_state = index;
        InitRightScrollView(m_state);
    }
    void InitRightScrollView(int state)
    {
        if (m_itemScrollView == null)
        {
            // Built once; the camera's starting position is saved so every refill scrolls back to
            // it.
            m_itemScrollView = new TortaDorScollView(GetTrans(right, "ItemScrollView"), m_itemScrollItem, m_itemScrollScale, ScrollViewDirection.SVD_Vertical, 1, 0);
            m_itemScrollView.m_hasShowd = false;
            m_draggableCamera = m_itemScrollView.getDraggableCamera();
            m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
        }
        if (m_draggableCamera != null)
        {
            m_draggableCamera.transform.localPosition = m_dragCameraStartPos;
        }
        item_info = sys_dic[state];
        // Cells pair with entries by position; item_info is kept so RightItemClick can map a
        // clicked cell back to its entry.
        List<Transform> list = m_itemScrollView.GetScrollView(sys_dic[state].Count);
        for (int i = 0; i < list.Count; i++)
        {
            SetRightSysItem(list[i], item_info[i], i);
        }

    }

    void SetRightSysItem(Transform trans, Currencyguide data, int index)
    {
        // RightItemClick reads this index prefix.
        trans.name = index + "_" + m_itemScrollItemName;
        SetSprite(GetTrans(trans, "ico"), data.itemicon);
        SetLabel(GetTrans(trans, "tittle"), data.text);
        SetLabel(GetTrans(trans, "describe"), data.describe);
        SetLabel(GetTrans(trans, "itembtn/label"), TextData.GetText(189028));
        SetLabelVN(GetTrans(trans, "itembtn/label"), TextData.GetText(189028),true);


        // If the required level is above the account level, a tip with that level replaces the
        // action button; for example, a required level of 30 at account level 25 hides itembtn.
        int level= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(data.openLevelID);
        if (CAccMgr.Instance.Level >= level)
        {
            SetActive(GetTrans(trans, "itembtn"), true);
            SetActive(GetTrans(trans, "tips"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "itembtn"), false);
            SetActive(GetTrans(trans, "tips"), true);
            SetLabel(GetTrans(trans, "tips"), TextData.GetText(171403, level.ToString()));
        }
        
    }

    void RightItemClick(string name)
    {
        // The index comes from a name like "2_strongitem" and points into the currently selected
        // key's list.
        Currencyguide data = item_info[int.Parse(name.Split('_')[0])];

        if (data.openLevelID == 31) //帮派(31)
        {
            // Without guild info the guild UI opens instead of any action.
            SCGuildInfoRsp rsp = GuildSys.Instance.getGuildInfo();
            if (rsp == null)
            {
                GuildSys.Instance.ShowGuildUI();
                return;
            }
            if (data.completeType == 26) //捐献
            {
                GoAhead(data.completeType, data.param_1, data.param_2);
            }
            else if (data.completeType == 27 || data.completeType == 28 || data.completeType == 52)  //帮派宝箱，帮派商店，远征重置
            {
                // These three types also need a guild level of 2 or more; below that the guild UI
                // opens.
                if (rsp.level >= 2)
                {
                    GoAhead(data.completeType, data.param_1, data.param_2);
                }
                else
                {
                    GuildSys.Instance.ShowGuildUI();
                }
            }
            else
            {
                GuildSys.Instance.ShowGuildUI();
            }
            return;
        }
        else if (data.completeType == 1)    //充值
        {
            // Type 1 ignores the entry's parameters and passes 0 and 4.
            GoAhead(data.completeType, 0, 4);
            return;
        }
        GoAhead(data.completeType, data.param_1, data.param_2);

        // Only these three types close the window after acting; the others leave it open.
        if (data.completeType == 32 || data.completeType == 24 || data.completeType == 60)
        {
            CloseWindow();
        }
        if (data.completeType == 85) //打开域外界面
        {
            GoAhead(data.completeType, data.param_1, data.param_2);
        }
        return;
    }

    void WindowFxManager(int id)
    {
    }
    void WindowSoundManager(int id)
    {
    }
    void WindowAnimManager(int id)
    {
    }
}
