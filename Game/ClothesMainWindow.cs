/*
 * Drives the costume (avatar) screen, which has three tabs: a list of costumes, a strengthen panel
 * for the worn costume, and an advance panel that steps through costumes that can advance. On
 * open, InitWindow decodes the state number into a tab and a costume id. InitWindowDetail then
 * reads the ownership dictionary and the row order from CClothesSys, picks the tab through
 * SetWindowSelfTab and selects a costume with HandleItemClick. SetRightWindowDetail then fills the
 * panel for that tab. HandleWidgetClick routes clicks by object name to buy, activate, equip,
 * strengthen and advance requests. Each request's success callback writes the new status back into
 * CClothesSys, then redraws the affected row, labels, power and red points. UpdatePerSecond keeps
 * the countdown labels on limited-time rows current.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using LitJson;
using UnityEngine;

public class ClothesMainWindow : WindowRoot
{
    /// <summary>
    /// Row prefab loaded once in CreateWindow; it becomes the template in m_cscList that every list
    /// row is built from.
    /// </summary>
    private GameObject m_clothesItem;
    private UIDraggableCamera m_draggableCamera = null;

    /// <summary>
    /// Running count of rows filled by itemShow since the last rebuild. It is reset to 0 before
    /// each GetScrollView call, so rows are named "0_clothesShowItem", "1_clothesShowItem" and so
    /// on. GetIndexFromName and SetClothesLimitTime rely on that naming.
    /// </summary>
    int showItemIndex = 0;

    /// <summary>
    /// Built lazily by InitScrollView on first use and reused afterwards; the VIP handler in
    /// CreateWindow also rebuilds through it.
    /// </summary>
    private TortaDorScollView m_scrollView;
    private int m_curWearClothesId;    // 代表当前穿的变身的ID
    private int m_curShowClothesId;    // 代表当前显示的变身的ID
    private int m_vipLevel;            //VIP等级
    /// <summary>
    /// HandleBtnEquip acts on this id. It is set only in HandleItemClick, when the selection really
    /// changes.
    /// </summary>
    private int m_curTouchClothesId;   //当前点击的ID

    /// <summary>
    /// Row last passed to HandleItemClick, or null when the selection was made from code. The buy,
    /// activate and equip callbacks redraw this row.
    /// </summary>
    private Transform m_curTouchTrans;      //当前点击对象

    /// <summary>
    /// Holds a single template entry that pairs m_clothesItem with the row size
    /// m_infoScrollViewScale and the itemShow fill callback.
    /// </summary>
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    /// <summary>
    /// Status per costume id. The flags m_isLock, m_isOwn and m_isWear are compared against 1. The
    /// field is reassigned from CClothesSys in InitWindowDetail and in the VIP handler, and its
    /// Count sets how many rows the list builds.
    /// </summary>
    private Dictionary<int, CClothesSys.CClothesItem> m_clothesDic = new Dictionary<int, CClothesSys.CClothesItem>();
    /// <summary>
    /// Row order of the list: position i holds the id shown in the row named "i_clothesShowItem".
    /// It is rebuilt only in InitWindowDetail.
    /// </summary>
    private List<int> m_clothesIdList = new List<int>();
    /// <summary>
    /// Ascending ids that pass CheckAvatarCanAdvLevel. It decides whether the advance tab works,
    /// which costume it falls back to, and the order the arrow buttons cycle through.
    /// </summary>
    private List<int> m_clothesIdCanAdv = new List<int>();

    // 上一次触摸的衣服Item UI节点
    private Transform m_lastTouchItemTrans;
    // 上一次装备的衣服Item  UI节点
    private Transform m_lastEquipItemTrans;
    /// <summary>
    /// Size handed to CScrollConstruct for each list row.
    /// </summary>
    private Vector2 m_infoScrollViewScale = new Vector2(353, 117);

    //是否使用钻石强化
    private bool m_useDiamondST = false;
    //是否播放强化成功动画
    private bool m_isPlaySJSucAnim = false;
    //当前选择的tab
    private int m_curSelfTap = 0;
    //使用强化钻石数
    private int m_useDiamondNeed = 0;
    //属性列表
    private TortaDorScollView m_preAttScr;
    /// <summary>
    /// After-level attribute scroll. It pairs with m_preAttScr, and both are created once in
    /// InitAttrScrollView.
    /// </summary>
    private TortaDorScollView m_aftAttScr;
    /// <summary>
    /// Cached in CreateWindow, so the advance panel's children are found under it without a lookup
    /// on every refresh.
    /// </summary>
    private Transform m_advWindowTrans;
    private bool m_duringAdv;


    /// <summary>
    /// CheckRoleBaseOpen and InitCamera run before the base call. m_curSelfTap must be set before
    /// InitWindowDetail, because InitWindowDetail passes it to SetWindowSelfTab. On close, only the
    /// success-animation flag is cleared.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        CheckRoleBaseOpen(open, 2);
        InitCamera(open, true);
        base.InitWindow(open, state);
        // The last two decimal digits pick the tab and the rest is a costume id. For example,
        // state 120510 gives 120510 % 100 = 10, which opens the strengthen tab, and 120510 / 100 =
        // 1205, which is passed on as the id to show.
        m_curSelfTap = state % 100 == 10 ? 1 : 0;
        if (open == true)
        {
            InitWindowDetail(state / 100);
            return;
        }
        m_isPlaySJSucAnim = false;
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    
    // 暂时隐藏不需要的节点
    private void InitNoUseRoot()
    {  
        // Hides shared nodes of the window prefab that this screen does not show, including two
        // background children under "animation_ui_roo".
        SetActive(GetTrans("background_ui_root"), false);
        SetActive(GetTrans("PlayerControl"), false);
        SetActive(GetTrans("name_root"), false);
        SetActive(GetTrans("tab"), false);
        SetActive(GetTrans(GetTrans("animation_ui_roo"), "bg"), false);
        SetActive(GetTrans(GetTrans("animation_ui_roo"), "bg1"), false);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // RST_Never storage is requested for the row template, and the template is loaded once per
        // window creation.
        m_clothesItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "clothes_show_item", RessStorgeType.RST_Never);

        CScrollConstruct cscItemTmp = new CScrollConstruct(m_clothesItem, m_infoScrollViewScale, 1, itemShow);
        m_cscList.Clear();
        m_cscList.Add(cscItemTmp);

        
        // Runs only if a GameObject named "clothes_main_ui_window" exists and is active. It
        // re-reads the dictionary and the worn id and rebuilds every row from index 0.
        // m_clothesIdList is not rebuilt here, so rows keep the order from the last
        // InitWindowDetail.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_VipLvUp, (EEventType eventId, System.Object p1, System.Object p2) =>
        {
            if (GameObject.Find("clothes_main_ui_window") != null && GameObject.Find("clothes_main_ui_window").activeSelf)
            {
                m_clothesDic = GameRoot.GetGameSystem<CClothesSys>().getClothesDic();
                m_curWearClothesId = GameRoot.GetGameSystem<CClothesSys>().getCurClothesId();
                List<CScrollGet> arrayCsg = new List<CScrollGet>();
                arrayCsg.Clear();
                showItemIndex = 0;
                arrayCsg.Add(new CScrollGet(0, m_clothesDic.Count));
                m_scrollView.GetScrollView(arrayCsg, true);
            }
        });

		// When the window is open, this reruns the whole detail setup with the costume currently
		// shown, so the selection survives the refresh, and then raises the role red-point update
		// immediately.
		EventSys.Instance.AddHander(EEventType.TimeLimit_refresh_avatar_window,(EEventType eventId, System.Object p1, System.Object p2)=> {
			if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.clothes_main_ui_window))
			{
				InitWindowDetail(m_curShowClothesId);
				EventSys.Instance.AddEventNow(EEventType.UI_MSG_RoleRedPointUpdate);
			}
		});

        // The diamond option starts off for each newly created window. The unused nodes are hidden
        // before the advance panel root is cached.
        m_useDiamondST = false;
        InitNoUseRoot();
       
        m_advWindowTrans = GetTrans("adv_window");
    }

    void UpdateClothesCanAdvList()
    {
        // Rebuilt from scratch on each call, which SetWindowSelfTab makes on every tab switch and
        // the activate callback makes after a status change.
        m_clothesIdCanAdv.Clear();
        var clothesIdList = GameRoot.GetGameSystem<CClothesSys>().getClothesIdList();
        for (int i = 0; i < clothesIdList.Count; i++)
        {
            if (CClothesSys.Instance.CheckAvatarCanAdvLevel(clothesIdList[i]))
            {
                m_clothesIdCanAdv.Add(clothesIdList[i]);
            }
        }
        // Sorting fixes the arrow order and makes index 0 the lowest id, which SetWindowSelfTab
        // uses as the default advance target.
        m_clothesIdCanAdv.Sort();
        if (m_clothesIdCanAdv.Count > 0)
        {
            // The advance tab button is grayed when no costume can advance; HandleBtnAdvUpWindow
            // also refuses to open the tab in that case.
            SetGray(GetTrans("btn_adv_index"), false, false);
        }
        else
        {
            SetGray(GetTrans("btn_adv_index"), true, false);
        }
    }

    // 窗口初始化显示细节

    private void InitWindowDetail(int id = 0)
    {
        // Clearing m_lastTouchItemTrans makes the HandleItemClick call further down pass its
        // change check, so the model and equip button are redrawn even though no row is passed in.
        m_isPlaySJSucAnim = false;
        m_lastTouchItemTrans = null;
        m_clothesDic = GameRoot.GetGameSystem<CClothesSys>().getClothesDic();
        m_curWearClothesId = GameRoot.GetGameSystem<CClothesSys>().getCurClothesId();
        // Copies the ids into this window's own list, so the row order stays fixed until the next
        // call here.
        m_clothesIdList.Clear();
        var clothesIdList = GameRoot.GetGameSystem<CClothesSys>().getClothesIdList();
        for (int i = 0; i < clothesIdList.Count; i++)
        {
            m_clothesIdList.Add(clothesIdList[i]);
        }
        // An id of 0, or one not in the list, falls back to the worn costume. With state 120510
        // the id 1205 is shown only if 1205 is in the list.
        if (id == 0 || !m_clothesIdList.Contains(id))
        {
            m_curShowClothesId = m_curWearClothesId;
        }
        else
        {
            m_curShowClothesId = id;
        }
		// The step4 node appears only once the account level reaches the level at which the
		// EquipSystem function opens.
		if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipSystem))
		{
			SetActive(GetTrans("step4"), false);
		}
		else 
		{
			SetActive(GetTrans("step4"), true);
		}

        //刷新按钮状态
        SetWindowSelfTab(m_curSelfTap);
        // No row transform is passed here; itemShow highlights the matching row when the list is
        // built.
        HandleItemClick(null, m_curShowClothesId);
        ShowBottomFrame();
        ShowPower();
        //更新右边窗口
        SetRightWindowDetail();
        SetActive(GetTrans("picRedPoint"), CClothesSys.Instance.CheckHasRedPoint());

        SetActive(GetTrans("LvUpRedPoint"), CClothesSys.Instance.CheckClothesCanLevelUp());
        SetActive(GetTrans("fx_chiban_qianghuachenggong"), false);
        SetActive(GetTrans("fx_ui_shizhuangjihuo"), false);

        UpdateBtnAdvReadPoint();

        // Function switch 1104 controls whether the advance tab button exists. SetWindowSelfTab
        // repeats this check.
        if (!FunctionSwitchSys.Instance.GetFunctionSwitch(1104))
        {
            SetActive(GetTrans("btn_adv_index"), false);
        }
        else
        {
            SetActive(GetTrans("btn_adv_index"), true);
        }

    }

    void SwitchRightWindowShow()
    {
        // All three panels are hidden first, so exactly one is active afterwards. Tab 0 and any
        // value other than 1 or 2 show pic_window.
        SetActive(GetTrans("strong_window"), false);
        SetActive(GetTrans("pic_window"), false);
        SetActive(GetTrans("adv_window"), false);
        switch (m_curSelfTap)
        {
            case 1:
                SetActive(GetTrans("strong_window"), true);
                break;
            case 2:
                SetActive(GetTrans("adv_window"), true);
                break;
            default:
                SetActive(GetTrans("pic_window"), true);
                break;
        }
    }

    void SetRightWindowDetail()
    {
        switch (m_curSelfTap)
        {
            case 1:
                // is_first = true is needed because m_curSelfTap is already 1 at this point, and
                // without it HandleBtnGoStrongWindow would return early without drawing.
                HandleBtnGoStrongWindow(true);
                break;
            case 2:
                RefreshAdvUpWindow();
                break;
            default:
                ShowScrollView();
                break;
        }
        // Each tab label is written twice: once on the selected variant node and once on the
        // normal node, so the text matches whichever node is visible.
        SetLabelSelfActive(GetTrans("btn_pic_index/select/tablabel"), TextData.GetText(193510));
        SetLabelSelfActive(GetTrans("btn_pic_index/tablabel"), TextData.GetText(193510));
        SetLabelSelfActive(GetTrans("btn_strong_index/select/tablabel"), TextData.GetText(193511));
        SetLabelSelfActive(GetTrans("btn_strong_index/tablabel"), TextData.GetText(193511));
        SetLabelSelfActive(GetTrans("btn_adv_index/select/tablabel"), TextData.GetText(193512));
        SetLabelSelfActive(GetTrans("btn_adv_index/tablabel"), TextData.GetText(193512));
    }

    void InitScrollView(bool isRefresh = true)
    {
        if (m_scrollView == null)
        {
            // Created once, as a vertical scroll over the single row template.
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical, null, false);
            m_scrollView.m_hasShowd = false;
        }

        m_scrollView.m_noClickWhileDrag = false;
        List<CScrollGet> arrayCsg = new List<CScrollGet>();
        arrayCsg.Clear();
        // The counter must be reset before GetScrollView, because itemShow names rows and decides
        // highlights from it.
        showItemIndex = 0;
        // The row count comes from the dictionary size, not from m_clothesIdList.
        arrayCsg.Add(new CScrollGet(0, m_clothesDic.Count));
        m_scrollView.GetScrollView(arrayCsg, isRefresh);
    }

    void ShowScrollView()
    {
        // This resets the tab to 0 even when called from SetRightWindowDetail, where the tab is
        // already 0.
        SetWindowSelfTab(0);
        if (m_scrollView == null)
        {
            // The first build is delayed by 0.2 s through a timer. Later builds happen immediately
            // because the scroll already exists.
            TimerSys.Instance.AddTimerEventByLeftTime(delegate () 
            {
                InitScrollView();
            }, 0.2f);
        }
        else
        {
            InitScrollView();
        }
    }

    public void itemShow(Transform trans, int key_index, int index)
    {
        // Once as many rows as dictionary entries have been filled, further callbacks leave their
        // rows untouched.
        if (showItemIndex >= m_clothesDic.Count)
        {
            return;
        }
        // The costume data is taken from position index of m_clothesIdList, while the row name and
        // the selection check below use the running counter.
        ResAvatar clothes = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_clothesIdList[index]);
        trans.gameObject.name = showItemIndex + "_clothesShowItem";
        setItemInof_new(trans, clothes);
        if (m_clothesIdList[showItemIndex] == m_curShowClothesId)
        {

            SetActive(GetTrans(trans, "bg_selected"), true);
            // Remembering the highlighted row lets the next HandleItemClick clear its highlight.
            m_lastTouchItemTrans = trans;
        }
        else if (GetTrans(trans, "bg_selected").gameObject.activeSelf)
        {
            // Rows are reused by the scroll, so a highlight left from an earlier costume is
            // switched off here.
            SetActive(GetTrans(trans, "bg_selected"), false);
        }
        showItemIndex++;
    }

    private void setItemInof_new(Transform trans,  ResAvatar clothes)
    {
        // Icon, name, quality and level come first; the status label below depends on the lock and
        // own flags.
        SetIcoFrame(trans, clothes);
        // The limited-time caption is written only when LocalSys.IsTw is false.
        if (!LocalSys.Instance.IsTw)
        {
            SetLabel(GetTrans(trans, "xianshi_clothes/label"), TextData.GetText(302593));
        }

        // Status precedence: unlocked and owned rows show worn, not yet activated, or plain owned
        // text, in that order. Unlocked but not owned rows are grayed and show a red price or a
        // fallback text. Locked rows are grayed and show the VIP level needed.
        if (m_clothesDic[clothes.ID].m_isLock == 1)
        {
            if (m_clothesDic[clothes.ID].m_isOwn == 1)
            {
                if (m_clothesDic[clothes.ID].m_isWear == 1)
                {
                    SetActive(GetTrans(trans, "txt_present"), true);
                    SetLabel(GetTrans(trans, "txt_present"), TextData.GetText(107005));
                    // Records the worn row so the equip callback can relabel it after another
                    // costume is equipped.
                    m_lastEquipItemTrans = trans;
                }
                else if (!m_clothesDic[clothes.ID].m_hasActivated)
                {
                    SetActive(GetTrans(trans, "txt_present"), true);
                    SetLabel(GetTrans(trans, "txt_present"), TextData.GetText(107007));
                }
                else
                {
                    SetActive(GetTrans(trans, "txt_present"), true);
                    SetLabel(GetTrans(trans, "txt_present"), TextData.GetText(107006));
                }
				SetItemGray(trans, false);
            }
            else
            {
                SetActive(GetTrans(trans, "txt_present"), true);
				SetItemGray(trans, true);
                if (clothes.itemnum > 0)
                {
                    ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(clothes.itemid);
                    // The price reads as count, item name and a suffix text. A costume costing 3
                    // of some item would pass 3 and that item's name to AssembleStr.
                    SetLabel(GetTrans(trans, "txt_present"), "[ff0e0e]" + TortaDorTools.AssembleStr(clothes.itemnum, item.name, TextData.GetText(400018)));
                }
                else
                {
                    SetLabel(GetTrans(trans, "txt_present"), "[ff0e0e]" + TextData.GetText(400019));
					SetItemGray(trans, true);
                }
            }
        }
        else
        {
            SetActive(GetTrans(trans, "txt_present"), true);
            SetLabel(GetTrans(trans, "txt_present"), "[ff0e0e]" + TortaDorTools.AssembleStr("VIP", clothes.VIPneed, TextData.GetText(400018)));
			SetItemGray(trans, true);
        }

        SetLabelVN("xianshi_clothes/label", 510002, false);
        // 显示倒计时
        if (m_clothesDic[clothes.ID].m_limitTime == -1)
        {
            SetActive(GetTrans(trans, "xianshi_clothes"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "xianshi_clothes"), true);
        }
        SetActive(GetTrans(trans, "time_countdown"), false);

        // The advance level badge appears only for activated costumes whose table entry has starup
        // == 1 and whose advance level is above 0.
        if (m_clothesDic[clothes.ID].m_hasActivated && m_clothesDic[clothes.ID].m_advLevel > 0 && clothes.starup == 1)
        {
            SetActive(GetTrans(trans, "adv_level"), true);
            SetLabel(GetTrans(trans, "adv_level/value"), m_clothesDic[clothes.ID].m_advLevel);
        }
        else
        {
            SetActive(GetTrans(trans, "adv_level"), false);
        }
    }

	private void SetItemGray(Transform itemTrans, bool gray) {
		// Grays the background, icon and name of a row together, so the three stay consistent.
		SetGray(GetTrans(itemTrans, "item_bg"), gray, false);
		SetGray(GetTrans(itemTrans, "ico"), gray, false);
		SetGray(GetTrans(itemTrans, "name"), gray, false);
	}

    private void SetClothesLimitTime(int index, int id)
    {
        // The row is found by the "index_clothesShowItem" name under the scroll root. The method
        // returns when that row has not been built yet.
        Transform clothItemTrans = GetTrans(GetTrans("scroll_view_root"), index.ToString() + "_clothesShowItem");
        if (clothItemTrans == null)
        {
            return;
        }
        ResAvatar clothes = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(id);
        // Only unlocked, owned costumes get a countdown; other rows keep their status text.
        if (m_clothesDic[clothes.ID].m_isLock == 1 && m_clothesDic[clothes.ID].m_isOwn == 1)
        {
           
            Int64 nowDate = TimerSys.Instance.GetCurrentDateTimeLong();

            Transform labelTrans = GetTrans(clothItemTrans, "time_countdown");
            if (labelTrans == null)
            {
                return;
            }
            // While the limit is still ahead of the current time, the difference is passed to
            // SecTo_xx_xx_xx for display. Once the limit has passed, the label is hidden; the
            // costume's status is not changed here.
            if (m_clothesDic[clothes.ID].m_limitTime > nowDate)
            {
                if(!labelTrans.gameObject.activeSelf)
                {
                    SetActive(labelTrans, true);
                }
                SetLabel(labelTrans, TortaDorTools.SecTo_xx_xx_xx(m_clothesDic[clothes.ID].m_limitTime - nowDate));
            }
            else
            {
                SetActive(labelTrans, false);
            }
        }
    }
       

    protected void Update()
    {
        base.Update();
    }
    protected override void UpdatePerSecond()
    {
        //每秒更新一次衣服的时间
        for (int i = 0; i < m_clothesIdList.Count; i++)
        {
            // Position i in the list matches row name i. Ids missing from the dictionary and ids
            // with no expiry (-1) are skipped.
            if (m_clothesDic.ContainsKey(m_clothesIdList[i]))
            {
                if (m_clothesDic[m_clothesIdList[i]].m_limitTime != -1)
                {
                    SetClothesLimitTime(i, m_clothesIdList[i]);
                }
            }
        }
    }

    #region 强化相关逻辑

    void ShowStrongWindow()
    {
        // The panel always describes the worn costume, not the one selected in the list. The
        // current and next upgrade rows come from CClothesSys.
        ResAvatar item = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_curWearClothesId);
        ResAvatarUpgradeItem curAvatar = GameRoot.GetGameSystem<CClothesSys>().GetAvatarUpgradeInfoCurLevel();
        ResAvatarUpgradeItem nextAvatar = GameRoot.GetGameSystem<CClothesSys>().GetAvatarUpgradeInfoNextLevel();
        Transform windowTrans = GetTrans("strong_window");
        Transform frame = GetTrans(windowTrans, "frame");
        Transform updateRoot = GetTrans(windowTrans, "update_root");
        Transform nextUpRoot = GetTrans(windowTrans, "maxLevel");
        SetLabel(GetTrans(frame, "name"), item.name);
        SetSprite(GetTrans(frame, "ico"), item.icon);
        SetLabel(GetTrans(frame, "lv"), "LV." + CClothesSys.Instance.GetGemStrongLevel());

        // A null next row means no further level exists, so only the current bonus is shown in the
        // maxLevel root.
        if (nextAvatar != null)
        {
            SetActive(updateRoot, true);
            // quality / 10 uses integer division, so a quality of 125 is shown as "12%". For
            // Arabic, the prefix text loses its newlines and colons, gets a leading colon, and the
            // percent goes on a new line.
            if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
            {
                SetLabel(GetTrans(updateRoot, "txt_cur_add"), TortaDorTools.AssembleStr(":" + TextData.GetText(400020).Replace("\n", "").Replace(":", ""), "\n", curAvatar.quality / 10 + "%"));
                SetLabel(GetTrans(updateRoot, "txt_next_add"), TortaDorTools.AssembleStr(":" + TextData.GetText(400021).Replace("\n", "").Replace(":", ""), "\n", nextAvatar.quality / 10 + "%"));

            }
            else if (LocalSys.Instance.IsOverSea())
            {
                SetLabel(GetTrans(updateRoot, "txt_cur_add"), TextData.GetText(400020) + curAvatar.quality / 10 + "%");
                SetLabel(GetTrans(updateRoot, "txt_next_add"), TextData.GetText(400021) + nextAvatar.quality / 10 + "%");
            }
            else
            {
                SetLabel(GetTrans(updateRoot, "txt_cur_add"), TextData.GetText(400020, curAvatar.quality / 10 + "%"));
                SetLabel(GetTrans(updateRoot, "txt_next_add"), TextData.GetText(400021, nextAvatar.quality / 10 + "%"));
            }

            ResAvatarUpgradeItem unlockItem = CClothesSys.Instance.GetAvatarUpgradeInfoNextBuffUnlcok();
            ResBuff tmpBuffBase = (ResBuff)ResourceSys.Instance.GetEntry<ResBuffList>(curAvatar.nextbuff);
            if (tmpBuffBase != null && unlockItem != null)
            {
                string tmpNextLockRemarks = TextData.GetText(2318, unlockItem.ID.ToString(), tmpBuffBase.remark);
            }

            SetLabel(GetTrans(updateRoot, "note"), "");
            m_useDiamondNeed = 0;
            // Cost entry i fills node "money(i+1)", so the panel needs as many money nodes as the
            // next level has cost entries.
            for (int i = 0; i < nextAvatar.strongcost.Count; i++)
            {
                ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(nextAvatar.strongcost[i].id);
                // The entry with id 100000 shows icon1 and only the required amount. It is not
                // converted to diamonds; HandleBtnStrong checks it separately.
                if (nextAvatar.strongcost[i].id == 100000)
                {
                    SetSprite(GetTrans(updateRoot, "money" + (i + 1)), resItem.icon1);
                    SetLabel(GetTrans(GetTrans(updateRoot, "money" + (i + 1)), "num"), "[f6b202]" + nextAvatar.strongcost[i].num);
                }
                else
                {
                    SetSprite(GetTrans(updateRoot, "money" + (i + 1)), resItem.icon);
                    SetQulity(GetTrans(GetTrans(updateRoot, "money" + (i + 1)), "quality"), resItem.quality);
                    InitToolShowItem(GetTrans(updateRoot, "money" + (i + 1)), resItem);

                    string  colorStr;
                    // The count is red when the pack holds fewer than required and green
                    // otherwise. The label reads "name owned/required".
                    if (nextAvatar.strongcost[i].num > PackSys.CreateInstance().GetItemByID(nextAvatar.strongcost[i].id).num)
                    {
                        colorStr = "[ff0e0e]";
                    }
                    else
                    {
                        colorStr = "[05d300]";
                    }
                    SetLabel(GetTrans(GetTrans(updateRoot, "money" + (i + 1)), "num"), TortaDorTools.AssembleStr("[f6b202]"
                    + resItem.name,
                    colorStr
                    + PackSys.CreateInstance().GetItemByID(nextAvatar.strongcost[i].id).num
                    + "[f6b202]/"
                    + nextAvatar.strongcost[i].num));

                    // For example, needing 5 and owning 2 leaves a shortfall of 3; at a
                    // resItem.value of 10 that adds 30 diamonds to the total.
                    int useDiamond = nextAvatar.strongcost[i].num - PackSys.CreateInstance().GetItemByID(nextAvatar.strongcost[i].id).num;
                    // Surplus materials add nothing and do not offset other shortfalls; the total
                    // is then clamped at 0 below.
                    if (useDiamond > 0)
                    {
                        m_useDiamondNeed += useDiamond * resItem.value;
                    }
                }
            }
            if (m_useDiamondNeed < 0)
            {
                m_useDiamondNeed = 0;
            }

            // Called after the loop so the label shows the finished total.
            RfreshUseDiamondNeed();

            // The diamond option row is shown only at or above the VIP level in constant 80051;
            // HandleBtnStrong enforces the same threshold.
            if (VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80051))
            {
                SetActive(GetTrans("useDiamondLabel"), true);
            }
            else
            {
                SetActive(GetTrans("useDiamondLabel"), false);
            }


            SetActive(nextUpRoot, false);
        }
        else
        {
            SetActive(updateRoot, false);
            SetActive(nextUpRoot, true);
            // At the top level only the current bonus is shown, formatted the same way as above.
            SetLabel(GetTrans(nextUpRoot, "txt_cur_add"), TextData.GetText(400020) + curAvatar.quality / 10 + "%");
        }
    }

    void RfreshUseDiamondNeed()
    {
        Transform diamondLabel = GetTrans(GetTrans("useDiamondLabel"), "num");
        Transform diamondSprite = GetTrans(GetTrans("useDiamondLabel"), "ico");
        // The cost and its icon are visible only while the diamond option is ticked. The value
        // shown is whatever ShowStrongWindow last computed.
        if (m_useDiamondST)
        {
            SetActive(diamondSprite, true);
            SetActive(diamondLabel, true);
            SetLabel(diamondLabel, "[05d300]" + m_useDiamondNeed);
        }
        else
        {
            SetActive(diamondSprite, false);
            SetActive(diamondLabel, false);
        }
    }

    #endregion 

    void ShowBottomFrame()
    {
        // The bottom frame always shows the costume CClothesSys reports as current.
        SetIcoFrame(GetTrans("bottom_frame"), GameRoot.GetGameSystem<CClothesSys>().getCurClothesItem());
    }

    void SetIcoFrame(Transform trans, ResAvatar clothes)
    {
        // With a null costume only the icon is hidden; the name, quality and level nodes keep
        // their previous content.
        if (clothes != null)
        {
            SetActive(GetTrans(trans, "ico"), true);
            SetSprite(GetTrans(trans, "ico"), clothes.icon);
            SetLabel(GetTrans(trans, "name"), clothes.name);
            SetQulity(GetTrans(trans, "quality"), clothes.quality);
            // The level shown is the single gem strengthen level from CClothesSys, so every
            // costume frame shows the same value.
            SetLabel(GetTrans(trans, "Label_lv"), "LV." + CClothesSys.Instance.GetGemStrongLevel());
        }
        else
        {
            SetActive(GetTrans(trans, "ico"), false);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        string clickObjName = gb.name;
        // Any list row click is mapped to select_clothes. Any object whose parent is bottom_frame
        // is then mapped to ico_bottom_frame, overriding the earlier mapping.
        if (clickObjName.Contains("_clothesShowItem"))
        {
            clickObjName = "select_clothes";
        }
        if (gb.transform.parent.name.Equals("bottom_frame"))
        {
            clickObjName = "ico_bottom_frame";
        }
        switch (clickObjName)
        {
            case "btn_equip":
                HandleBtnEquip();
                break;
            case "btn_strong":
                HandleBtnStrong();
                break;
            case "btn_pic_index":
                HandleBtnGoPicWindow();
                break;
            case "btn_strong_index":
                HandleBtnGoStrongWindow();
                break;
            case "btn_adv_index":
                HandleBtnAdvUpWindow();
                break;
            case "frame":
                
                // Only a "frame" that sits directly inside a list row opens costume tips. Other
                // objects named frame fall through and do nothing.
                string parentName = gb.transform.parent.name;
                if (parentName.Contains("_clothesShowItem"))
                {
                    int index = GetIndexFromName(parentName);
                    if (index < 0) break;
                       
                    HandleShowClothesAttr(m_clothesIdList[index]);
                }
                break;
            case "select_clothes":
                // For example, the row name "12_clothesShowItem" gives index 12, and
                // m_clothesIdList[12] is the id selected.
                int selectIndex = GetIndexFromName(gb.name);
                if (selectIndex < 0) break;
 
                HandleItemClick(gb.transform, m_clothesIdList[selectIndex]);
                break;
            case "ico_bottom_frame":
                HandleShowClothesAttr(CClothesSys.Instance.getCurClothesId());
                break;
            case "checkbox":
                // Only the flag, the tick and the label visibility change; the diamond total is
                // not recomputed.
                m_useDiamondST = !m_useDiamondST;
                Transform checkicoTrans = GetTrans(GetTrans("useDiamondLabel"), "checkico");
                SetActive(checkicoTrans, m_useDiamondST);
                RfreshUseDiamondNeed();
                break;
            case "detailBtn":
                ShowAvatarAttr();
                break;
            case "arrow_left":
                HandleArrowClick(-1);
                break;
            case "arrow_right":
                HandleArrowClick(1);
                break;
            case "btn_adv":
                HandleAdvClick();
                break;
            default:
                break;
        }
    }

    void SetWindowSelfTab(int tabType = 0)
    {
        // The advance candidates are refreshed on every tab switch, so the fallback below uses
        // current data.
        m_curSelfTap = tabType;
        if (!FunctionSwitchSys.Instance.GetFunctionSwitch(1104))
        {
            SetActive(GetTrans("btn_adv_index"), false);
        }
        else
        {
            SetActive(GetTrans("btn_adv_index"), true);
        }
        UpdateClothesCanAdvList();

        // On the advance tab, if the shown costume cannot advance but others can, the lowest
        // candidate id is shown instead.
        if (m_curSelfTap == 2 && m_clothesIdCanAdv.Count > 0 && !CClothesSys.Instance.CheckAvatarCanAdvLevel(m_curShowClothesId))
        {
            m_curShowClothesId = m_clothesIdCanAdv[0];
        }

        Transform btnRootTrans = GetTrans("btn_root");
        int totalChild = btnRootTrans.childCount;
        for (int i = 0; i < totalChild; i++)
        {
            Transform childTrans = btnRootTrans.GetChild(i);
            if (childTrans != null)
            {
                // Child i of btn_root is highlighted for tab i, so the child order must be pic,
                // strengthen, advance to match tabs 0, 1 and 2.
                if (i == tabType)
                {
                    SetActive(GetTrans(childTrans, "select"), true);
                }
                else
                {
                    SetActive(GetTrans(childTrans, "select"), false);
                }
            }
        }
        SwitchRightWindowShow();
    }

    int GetIndexFromName(string name)
    {
        // Returns the number before the first underscore, for example 7 for "7_clothesShowItem".
        // Callers break out when the result is negative.
        string[] tmpStrs = name.Split('_');
        if (tmpStrs.Length > 0)
        {
            return int.Parse(tmpStrs[0]);
        }
        return -1;
    }

    void HandleShowClothesAttr(int id)
    {
        // The costume is wrapped as a WEAPON_JINGLING bag item, and the tips info is set before
        // the tips window is opened, so the window reads the new item.
        ResAvatar itemAvatar = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(id);
        if (itemAvatar != null)
        {
            WeaponBagItem item = new WeaponBagItem();
            item.m_avatar = itemAvatar;
            item.m_type = (int)EWeaponType.WEAPON_JINGLING;
            EquipTipsUIWindow.SetTipsInfo(item);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 1);
        }
    }

    void HandleBtnEquip()
    {
        // Nothing happens for id 0 or a locked costume. Unowned costumes are bought only when
        // their item price is above 0. Owned costumes are activated first, and equipped only once
        // they are activated.
        if (m_curTouchClothesId != 0 && m_clothesDic[m_curTouchClothesId].m_isLock == 1)
        {
            bool isWear = (m_clothesDic[m_curTouchClothesId].m_isWear == 1) ? true : false;
            bool isOwn = (m_clothesDic[m_curTouchClothesId].m_isOwn == 1) ? true : false;
            if (!isOwn)
            {
                ResAvatar resAvatar = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_curTouchClothesId) as ResAvatar;
                if (resAvatar.itemnum > 0)
                {
                    sendBuyClothesReq(m_curTouchClothesId);
                }
            }
            else
            {
                if (!m_clothesDic[m_curTouchClothesId].m_hasActivated)
                {
                    SendActivieClothesReq(m_curTouchClothesId);
                }
                else
                {
                    sendEquipClothesReq(m_curTouchClothesId);
                }
            }
        }
    }

    void HandleBtnStrong()
    {
        // Works only with a worn costume, since the costs come from the worn costume's next
        // upgrade level.
        if (m_curWearClothesId != 0)
        {
            ResAvatarUpgradeItem nextAvatar = GameRoot.GetGameSystem<CClothesSys>().GetAvatarUpgradeInfoNextLevel();

            int totalNeedDiamond = 0;
            bool isCostMat = false;
            bool isMoneyEnough = false;
            for (int i = 0; i < nextAvatar.strongcost.Count; i++)
            {
                // A shortfall on entry 100000 stops the check at once and goes to the
                // coin-shortage handler; when this entry is met in full it adds nothing to the
                // diamond total.
                if (nextAvatar.strongcost[i].id == 100000)
                {
                    if (PackSys.CreateInstance().GetItemByID(nextAvatar.strongcost[i].id).num < nextAvatar.strongcost[i].num)
                    {
                        isMoneyEnough = true;
                        break;
                    }
                    continue;
                }
                int useDiamond = nextAvatar.strongcost[i].num - PackSys.CreateInstance().GetItemByID(nextAvatar.strongcost[i].id).num;
                if (useDiamond > 0)
                {
                    ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(nextAvatar.strongcost[i].id);
                    // For example, shortfalls of 3 at value 10 and 1 at value 20 total 50
                    // diamonds; with only 40 diamonds and the option on, the diamond-shortage
                    // handler runs.
                    totalNeedDiamond += useDiamond * resItem.value;
                    isCostMat = true;
                }
            }
            if (isMoneyEnough)
            {
				WindowRoot.HandleCoinNotEngough();
				return;
            }

            if (m_useDiamondST)
            {
                if (isCostMat)
                {
                    if (VipSys.Instance.GetVipLv() < (int)ConstantsData.GetValue(80051))
                    {
                        WindowRoot.ShowTips(TextData.GetText(64005));
                        return;
                    }
                    else if (totalNeedDiamond > PackSys.CreateInstance().GetDiamond())
                    {
						WindowRoot.HandleDiamondNotEngough();
                        return;
                    }
                }
            }
            // With a material shortfall and the option off, only tip 2409 is shown and no request
            // is sent. With the option on, the request uses diamonds. Without a shortfall, the
            // request is sent without diamonds.
            if (isCostMat && !m_useDiamondST)
            {
                WindowRoot.ShowTips(TextData.GetText(2409));
            }
            else if(isCostMat)
            {
                sendStrongReq(true);
            }else
            {
                sendStrongReq(false);
            }
        }
    }
    void HandleBtnGoPicWindow()
    {
        // Returns when the list tab is already active. The tab switch below and the ShowScrollView
        // call both set tab 0, and the selection is then redrawn with no row passed in.
        if (m_curSelfTap == 0)
        {
            return;
        }
        Transform windowTrans = GetTrans("pic_window");
        SetActive(windowTrans, true);
        SetActive(GetTrans("strong_window"), false);
        SetWindowSelfTab(0);
        ShowScrollView();
        HandleItemClick(null, m_curShowClothesId);
    }
    void HandleBtnGoStrongWindow(bool is_first = false)
    {
        // Returns when the strengthen tab is already active, unless is_first forces a redraw.
        // After drawing, the tick and the diamond label are synced to the current option.
        if (m_curSelfTap == 1 && !is_first)
        {
            return;
        }
        Transform windowTrans = GetTrans("strong_window");
        SetActive(windowTrans, true);
        SetActive(GetTrans("pic_window"), false);
        SetWindowSelfTab(1);
        ShowStrongWindow();
        Transform checkicoTrans = GetTrans(GetTrans("useDiamondLabel"), "checkico");
        SetActive(checkicoTrans, m_useDiamondST);
        RfreshUseDiamondNeed();
    }

    string GetAvatarAttr()
    {
        string str = "";
        return str;
    }

    void UpdateBtnAdvReadPoint()
    {
        Transform advRedPointTrans = GetTrans("btn_adv_index/advRedPoint");
        bool isHasRedPoint = false;
        // The red dot needs any candidate below the level cap in constant 80061, and also enough
        // materials for the costume currently shown, not for each candidate.
        uint lvCap = (uint)ConstantsData.GetValue(80061);
        for (int i = 0; i < m_clothesIdCanAdv.Count; i++)
        {
            int curAdvLevel = CClothesSys.Instance.GetClothesAdvLevelByID(m_clothesIdCanAdv[i]);
            if (CClothesSys.Instance.CheckAvatarCanAdvLevel(m_clothesIdCanAdv[i]) && curAdvLevel < lvCap)
            {
                isHasRedPoint = true;
            }
        }
        isHasRedPoint = isHasRedPoint && ISCurShowClothesAdvMatEnough();

        SetActive(advRedPointTrans, isHasRedPoint);
    }

    void HandleBtnAdvUpWindow(bool isAdvSuc = false)
    {
        // With no candidates, tip 2320 is shown and the tab stays as it was.
        if (m_clothesIdCanAdv.Count == 0)
        {
            WindowRoot.ShowTips(2320);
            return;
        }
        SetWindowSelfTab(2);
        RefreshAdvUpWindow(isAdvSuc);
    }

    void RefreshAdvUpWindow(bool isAdvSuc = false)
    {
        Transform windowTrans = m_advWindowTrans;
        SetActive(windowTrans, true);
        // AnimRoot stays visible only for the refresh after a successful advance; every other
        // refresh hides it.
        if (!isAdvSuc)
        {
            SetActive(GetTrans(windowTrans, "AnimRoot"), false);
        }
        ResAvatar tmpAvatar = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_curShowClothesId);
        Transform frameTrans = GetTrans(windowTrans, "frame");
        // The title combines the costume name and its current advance level through text 193508.
        SetLabel(GetTrans(frameTrans, "avatar_name"), TextData.GetText(193508, tmpAvatar.name, CClothesSys.Instance.GetClothesAdvLevelByID(m_curShowClothesId).ToString()));
        SetSprite(GetTrans(frameTrans, "ico"), tmpAvatar.icon);

        InitAttrScrollView();
        SetMatState();
        SetLabel(GetTrans(m_advWindowTrans, "btn_adv/label"), TextData.GetText(193511));
        // The arrows appear only when there are at least two candidates to cycle through.
        if (m_clothesIdCanAdv.Count <= 1)
        {
            SetActive(GetTrans("arrow_left"), false);
            SetActive(GetTrans("arrow_right"), false);
        }
        else
        {
            SetActive(GetTrans("arrow_left"), true);
            SetActive(GetTrans("arrow_right"), true);
        }
    }

    void SetMatState()
    {
        Transform matRoot = GetTrans("matRoot");
        
        uint lvCap = (uint)ConstantsData.GetValue(80061);
        int curAdvLevel = CClothesSys.Instance.GetClothesAdvLevelByID(m_curShowClothesId);
        var advBtnTrans = GetTrans(m_advWindowTrans, "btn_adv");
        // At the cap, or at advance level 0, the material area is hidden and the advance button is
        // grayed.
        if (curAdvLevel >= lvCap || curAdvLevel == 0)
        {
            SetActive(matRoot, false);
            SetGray(advBtnTrans, true, true);
        }
        else
        {
            SetActive(matRoot, true);
            SetGray(advBtnTrans, false, true);
        }
            
        // The cost row is looked up by the current advance level. Without a row, the method stops
        // before filling any materials.
        ResAvatarStarUpItem cost = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarStarUpList>(CClothesSys.Instance.GetClothesAdvLevelByID(m_curShowClothesId)) as ResAvatarStarUpItem;
        Transform matTrans = null;
        if (cost == null)
        {
            return;
        }
        for (int i = 0; i < cost.strongcost.Count; i++)
        {
            // Cost entry i fills child i of matRoot. Owning 4 of a required 6 gives the owned
            // count in red followed by "/6".
            matTrans = matRoot.GetChild(i);
            if (matTrans != null)
            {
                string text = "[ffe1ad]";
                Item checkIteam = PackSys.CreateInstance().GetItem(cost.strongcost[i].id);
                string ownState = "[ff0e0e]";
                if (checkIteam.m_own >= cost.strongcost[i].num)
                {
                    ownState = "[05d300]";
                }
                text += checkIteam.m_resItem.name +
                    " " + ownState + checkIteam.m_own + "[ffe1ad]/" + cost.strongcost[i].num;
                SetLabel(GetTrans(matTrans, "num"), text);
                SetSprite(matTrans, checkIteam.m_resItem.icon);
                SetQulity(GetTrans(matTrans, "quality"), checkIteam.m_resItem.quality);
            }
        }
        
    }
    void InitAttrScrollView()
    {
        // Both scrolls are built once. Their callbacks read m_curShowClothesId when they fill, so
        // they follow the current selection without being rebuilt.
        if (m_preAttScr == null)
        {
            Transform scrTrans = GetTrans(m_advWindowTrans, "preAttr_scr");
            GameObject item = ResourceMgr.InitAsset(RessType.RT_UIItem, "avatar_attItem", RessStorgeType.RST_Never) as GameObject;
            m_preAttScr = new TortaDorScollView(scrTrans, item, new Vector2(0, 0), ScrollViewDirection.SVD_Horizontal, 1, delegate (Transform trans, int key_index, int index) {
                // The before panel shows the current advance level; the after panel shows level +
                // 1.
                SetAttrScrItem(trans, m_curShowClothesId, CClothesSys.Instance.GetClothesAdvLevelByID(m_curShowClothesId));
            });
            m_preAttScr.m_hasShowd = false;
        }

        if (m_aftAttScr == null)
        {
            Transform scrTrans = GetTrans(m_advWindowTrans, "aftAttr_scr");
            GameObject item = ResourceMgr.InitAsset(RessType.RT_UIItem, "avatar_attItem", RessStorgeType.RST_Never) as GameObject;
            m_aftAttScr = new TortaDorScollView(scrTrans, item, new Vector2(0, 0), ScrollViewDirection.SVD_Horizontal, 1, delegate (Transform trans, int key_index, int index) {
                SetAttrScrItem(trans, m_curShowClothesId, CClothesSys.Instance.GetClothesAdvLevelByID(m_curShowClothesId) + 1);
            });
            m_aftAttScr.m_hasShowd = false;
        }
        // Each scroll holds one item and is refilled on every refresh.
        m_preAttScr.GetScrollView(1, true);
        m_aftAttScr.GetScrollView(1, true);
    }

    void SetAttrScrItem(Transform trans, int avatarID, int level)
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        List<int> m_buffList = new List<int>();
        ResAvatar tmpAvatarItem = resourceSys.GetEntry<ResAvatarList>(avatarID) as ResAvatar;
        TortaDorUITools.CAttributeShowData attriData = new TortaDorUITools.CAttributeShowData();
        // A missing costume leaves the stats at their defaults and the colour tags unset.
        if (tmpAvatarItem != null)
        {
            attriData.m_hp = tmpAvatarItem.hp;
            attriData.m_attack = tmpAvatarItem.attack;
            attriData.m_defense = tmpAvatarItem.defense;
            attriData.m_magicDefense = tmpAvatarItem.magicDefense;
            attriData.m_hit = tmpAvatarItem.hit;
            attriData.m_crit = tmpAvatarItem.crit;
            attriData.m_dodge = tmpAvatarItem.dodge;

            attriData.m_labelBBC = "[ffe1ad]";
            attriData.m_numberBBC = "[05d300]";
            attriData.m_buffLabelBBC = "[37c4ff]";

            m_buffList.AddRange(tmpAvatarItem.buffid);
        }
        ResAvatarStarUpItem tmpStarUpItem = resourceSys.GetEntry<ResAvatarStarUpList>(level) as ResAvatarStarUpItem;
        float addRate;
        if (tmpStarUpItem != null)
        {
            // Stats are scaled by quality / 1000 and truncated. For example, hp 2000 at quality
            // 1500 gives 3000, and at quality 1250 gives 2500. With no star-up row, the base stats
            // are shown unscaled.
            addRate = tmpStarUpItem.quality / 1000f;
            attriData.m_hp = (int)(attriData.m_hp * addRate);
            attriData.m_attack = (int)(attriData.m_attack * addRate);
            attriData.m_defense = (int)(attriData.m_defense * addRate);
            attriData.m_magicDefense = (int)(attriData.m_magicDefense * addRate);
            attriData.m_crit = (int)(attriData.m_crit * addRate);
            attriData.m_dodge = (int)(attriData.m_dodge * addRate);
            attriData.m_hit = (int)(attriData.m_hit * addRate);

            // The buff list holds the costume's own buffs followed by the star-up level's extra
            // buff.
            m_buffList.Add(tmpStarUpItem.addbuff);
        }
        string str = "";
        TortaDorUITools.GetAttrShowString(attriData, m_buffList, ref str);
        SetLabel(trans, str);
    }

    void HandleArrowClick(int dir)
    {
        int curIndex = 0;
        // The index wraps at both ends. With candidates [3, 7, 9], showing 3 and pressing left
        // gives index -1, which wraps to 2 and selects 9. An id not in the list starts from -1, so
        // right selects the first candidate.
        curIndex = m_clothesIdCanAdv.IndexOf(m_curShowClothesId);
        curIndex += dir;
        if (curIndex < 0)
        {
            curIndex = m_clothesIdCanAdv.Count - 1;
        }
        else if (curIndex >= m_clothesIdCanAdv.Count)
        {
            curIndex = 0;
        }
        // Only an empty list reaches this return, because both wraps land out of range.
        if (curIndex < 0 || curIndex >= m_clothesIdCanAdv.Count)
        {
            return;
        }
        m_curShowClothesId = m_clothesIdCanAdv[curIndex];
        // The model and the equip button follow the new costume before the panel is redrawn.
        HandleItemClick(null, m_curShowClothesId);
        RefreshAdvUpWindow();
    }

    void HandleAdvCB(int avatarID, int level)
    {
        m_duringAdv = false;
        // Writes the server's level a second time after the request callback, then redraws with
        // the success flag so AnimRoot stays visible.
        CClothesSys.Instance.UpdateAvatarAdvLevel(avatarID, level);
        SetActive(GetTrans(m_advWindowTrans, "AnimRoot"), true);
        RefreshAdvUpWindow(true);
        UpdateBtnAdvReadPoint();
        ShowPower();
    }

    bool ISCurShowClothesAdvMatEnough()
    {
        // The cost is looked up by the current advance level of the shown costume. A missing row
        // counts as not enough, and so does any entry the pack holds fewer of than required.
        ResAvatarStarUpItem cost = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarStarUpList>(CClothesSys.Instance.GetClothesAdvLevelByID(m_curShowClothesId)) as ResAvatarStarUpItem;
        bool isMatEnough = true;
        if (cost != null)
        {
            for (int i = 0; i < cost.strongcost.Count; i++)
            {
                Item checkIteam = PackSys.CreateInstance().GetItem(cost.strongcost[i].id);
                if (checkIteam.m_own < cost.strongcost[i].num)
                {
                    isMatEnough = false;
                    break;
                }
            }
        }
        else
        {
            isMatEnough = false;
        }
        return isMatEnough;
    }

    void HandleAdvClick()
    {
        // AnimRoot is hidden before any request, so an earlier success display is not left
        // showing.
        bool isMatEnough = ISCurShowClothesAdvMatEnough();

        ResAvatar curSelShowAvatar = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_curShowClothesId) as ResAvatar;
        SetActive(GetTrans(m_advWindowTrans, "AnimRoot"), false);
        uint lvCap = (uint)ConstantsData.GetValue(80061);
        int curAdvLevel = CClothesSys.Instance.GetClothesAdvLevelByID(m_curShowClothesId);
        // A request is sent only when the costume's table entry has starup == 1, its level is
        // below the cap in constant 80061, and the materials suffice.
        if (curSelShowAvatar.starup == 1 && curAdvLevel < lvCap)
        {
            if (isMatEnough)
            {
               CSPackageBody pkgBody= new CSPackageBody();
                pkgBody.avatarStarupReq = new CSAvatarStarupReq();
                pkgBody.avatarStarupReq.ID = m_curShowClothesId;
                WindowRoot.SendNetRequest_GetCode(CS_CMD.CS_LOGIC_CMD_AVATAR_STARUP, pkgBody, (SCPackage msg) =>
                {
                    // The level from the response is written before HandleAdvCB redraws. The error
                    // callback is empty, so a failed request changes nothing on screen.
                    CClothesSys.Instance.UpdateAvatarAdvLevel(pkgBody.avatarStarupReq.ID, msg.body.avatarStarupRsp.star_level);
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange);
                    HandleAdvCB(pkgBody.avatarStarupReq.ID, msg.body.avatarStarupRsp.star_level);
                }, (CS_ERRNO err) =>
                {
                });
                return;
            }
        }
        // If no request was sent, tip 61003 is shown for missing materials; otherwise tip 193509
        // is shown, which covers the cap and starup cases.
        if (!isMatEnough)
        {
            WindowRoot.ShowTips(TextData.GetText(61003));
        }
        else
        {
            WindowRoot.ShowTips(TextData.GetText(193509));
        }
    }

    void HandleItemClick(Transform trans, int id)
    {
        // The shown id changes even when the rest of the method does nothing.
        m_curShowClothesId = id;
        ResAvatar clothesItem = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(id);
        string strPeopleDefaultPrafeName = GameRoot.DefalutClothesName;

        // An id missing from the dictionary hides the equip button and shows the default model. Id
        // 0 in the dictionary also shows the default model.
        if (m_clothesDic.ContainsKey(id))
        {
            if (id != 0)
            {
                m_curTouchTrans = trans;
                // Clicking the already highlighted row again skips the redraw. A null trans always
                // passes, because either the last row is non-null or the null check holds.
                if (m_lastTouchItemTrans != trans || m_lastTouchItemTrans == null)
                {
                    ResAvatar resAvatar = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(id);
                    showPeople(resAvatar.prefeb);
                    m_curTouchClothesId = id;
                    if (trans != null)
                    {
                        // The highlight moves only when a real row was clicked; calls from code
                        // with a null row leave the highlights as they are.
                        if (m_lastTouchItemTrans != null)
                        {
                            SetActive(GetTrans(m_lastTouchItemTrans, "bg_selected"), false);
                        }
                        SetActive(GetTrans(trans, "bg_selected"), true);
                        m_lastTouchItemTrans = trans;
                    }
                    showClothesPara(resAvatar);
                }
            }
            else
            {
                showPeople(strPeopleDefaultPrafeName);
            }
        }else
        {
            SetActive(GetTrans("btn_equip"), false);
            showPeople(strPeopleDefaultPrafeName);
        }
    }

    private void showClothesPara(ResAvatar clothesItem)
    {
        // The equip button stays visible only for an unlocked, owned costume that is not worn. Its
        // title is text 2303 once activated and text 107002 before that.
        SetActive(GetTrans("btn_equip"), true);
        if (m_clothesDic[clothesItem.ID].m_isLock == 1)
        {
            SetGray(GetTrans("btn_equip"), false, false);
            bool isWear = (m_clothesDic[clothesItem.ID].m_isWear==1) ? true : false;
            bool isOwn = (m_clothesDic[clothesItem.ID].m_isOwn == 1) ? true : false;
            if (!isOwn)
            {
                SetActive(GetTrans("btn_equip"), false);
            }else
            {
                if (isWear)
                {
                    SetActive(GetTrans("btn_equip"), false);
                }
                else
                {
                    if (m_clothesDic[clothesItem.ID].m_hasActivated)
                    {
                        SetLabel(GetTrans(GetTrans("btn_equip"), "txt_title"), TextData.GetText(2303));
                    }
                    else
                    {
                        SetLabel(GetTrans(GetTrans("btn_equip"), "txt_title"), TextData.GetText(107002));
                    }
                }
            }
        } else
        {
            SetActive(GetTrans("btn_equip"), false);
        }
    }

    void showPeople(string prefabName)
    {
        // Only raises the selection event with the prefab name; whatever listens to
        // UI_MSG_SelectAvatar shows the model.
        EventSys.Instance.AddEventNow(EEventType.UI_MSG_SelectAvatar,prefabName);
    }

    void ShowPower()
    {
        // The power value is read from CClothesSys, so it reflects status changes only after they
        // have been written there.
        int power = CClothesSys.Instance.getCurClothesModelAddPower();
        SetLabel(GetTrans(GetTrans("zdl"), "value"), power);
    }

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    private void sendEquipClothesReq(int clothesId)
    {
        CSPackageBody pkgBody = new CSPackageBody();
        CSAvatarSetReq set_clothesReq = new CSAvatarSetReq();
        set_clothesReq.avatar = clothesId;
        pkgBody.avatarSetReq = set_clothesReq;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_AVATAR_SET, pkgBody, (SCPackage msg) =>
        {
            // Status is written to CClothesSys first. The old worn row is then relabelled with the
            // plain owned text while m_lastEquipItemTrans still points at it. The redraw of
            // m_curTouchTrans afterwards marks the new row as worn and updates
            // m_lastEquipItemTrans.
            GameRoot.GetGameSystem<CClothesSys>().updateClothesStatus(clothesId, 0, 1, 1, true);
            if (m_lastEquipItemTrans != null)
            {
                    SetLabel(GetTrans(m_lastEquipItemTrans, "txt_present"), TextData.GetText(107006));
            }

            WindowRoot.ShowTips(TextData.GetText(400023));

            m_curWearClothesId = clothesId;
            ShowBottomFrame();
            ShowPower();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ClothesChangeRefresh, 0);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange);

            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint, null);
            ResAvatar resAvatar = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(clothesId);
            setItemInof_new(m_curTouchTrans, resAvatar);

            // The button is hidden because the costume is now worn, which matches the rule in
            // showClothesPara.
            SetActive(GetTrans("btn_equip"), false);
        });
    }

    private void SendActivieClothesReq(int clothesId)
    {
        CSPackageBody pkgBody = new CSPackageBody();
        pkgBody.avatarActiveReq = new CSAvatarActiveReq();
        pkgBody.avatarActiveReq.id = clothesId;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_AVATAR_ACTIVE, pkgBody, (SCPackage msg) =>
        {
            // After the status update, the touched row and the equip button are redrawn. The
            // activation effect is switched off and on so it plays again.
            GameRoot.GetGameSystem<CClothesSys>().updateClothesStatus(clothesId, 0, 1, 0, true);
            ShowPower();
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange);

            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint, null);
            ResAvatar resAvatar = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(clothesId);
            setItemInof_new(m_curTouchTrans, resAvatar);
            showClothesPara(resAvatar);
            SetActive(GetTrans("fx_ui_shizhuangjihuo"), false);
            SetActive(GetTrans("fx_ui_shizhuangjihuo"), true);
            SetActive(GetTrans("picRedPoint"), CClothesSys.Instance.CheckHasRedPoint());
            // Advance candidates and the advance red dot are re-evaluated because the costume's
            // status changed.
            UpdateClothesCanAdvList();
            UpdateBtnAdvReadPoint();
            EventSys.Instance.AddEventNow(EEventType.UI_MSG_RoleRedPointUpdate);
        });
    }
    
    private void sendBuyClothesReq(int clothesId)//购买衣服
    {
        CSPackageBody pkgBody = new CSPackageBody();
        CSAvatarBuyReq buy_clothesReq = new CSAvatarBuyReq();
        buy_clothesReq.avatar = clothesId;
        pkgBody.avatarBuyReq = buy_clothesReq;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_AVATAR_BUY, pkgBody, (SCPackage msg) =>
        {
            // The response time is stored when the response body is present; otherwise 0 is
            // stored.
            if (msg != null && msg.body != null && msg.body.avatarBuyRsp != null)
            {
                GameRoot.GetGameSystem<CClothesSys>().updateClothesStatus(clothesId, msg.body.avatarBuyRsp.time, 1, 0, true);
            }
            else
            {
                GameRoot.GetGameSystem<CClothesSys>().updateClothesStatus(clothesId, 0, 1, 0, true);
            }

            ResAvatar resAvatar = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(clothesId);
            // The equip button is redrawn before the row label, and the list red point is
            // refreshed afterwards.
            showClothesPara(resAvatar);
            WindowRoot.ShowTips(TextData.GetText(400024));

            PlayUISound(EnumUISounds.UI_Fashion_Buy_1);


            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint, null);
            setItemInof_new(m_curTouchTrans, resAvatar);

            SetActive(GetTrans("picRedPoint"), CClothesSys.Instance.CheckHasRedPoint());

            EventSys.Instance.AddEventNow(EEventType.UI_MSG_RoleRedPointUpdate);
        });
    }
    private void sendStrongReq(bool useDiamond)
    {
        CSPackageBody pkgBody = new CSPackageBody();
        CSAvatarStrengthReq strongReq = new CSAvatarStrengthReq();
        strongReq.avatar_type = (int)AVATAR_TYPE.AVATAR_JINGLING;
        strongReq.use_diamond = useDiamond;
        pkgBody.avatarStrengthReq = strongReq;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_AVATAR_STRENGTH, pkgBody, (SCPackage msg) =>
        {
            SCAvatarStrengthRsp avatarStrengthRsp = msg.body.avatarStrengthRsp;
            // The callback acts only when the response's avatar type matches the request's.
            if (avatarStrengthRsp.avatar_type == strongReq.avatar_type)
            {
                PlayUISound(EnumUISounds.UI_zhenfa_qianghua);
                // The old level is read from CClothesSys before it is overwritten, so the gain
                // animation gets both the before and after levels.
                PlayQHSucAnim(GameRoot.GetGameSystem<CClothesSys>().m_clothesGemLevel, avatarStrengthRsp.avatar_pos_lev);
                GameRoot.GetGameSystem<CClothesSys>().m_clothesGemLevel = avatarStrengthRsp.avatar_pos_lev;

                ShowStrongWindow();
                ShowPower();
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ClothesChangeRefresh, 0);
                ShowFxEffect();
                // The bottom frame level label is updated directly, without redrawing the whole
                // frame.
                SetLabel(GetTrans(GetTrans("bottom_frame"), "Label_lv"), "LV." + CClothesSys.Instance.GetGemStrongLevel());
                SetActive(GetTrans("LvUpRedPoint"), CClothesSys.Instance.CheckClothesCanLevelUp());
                ShowClothesFX(GetTrans("PlayerControl"), CClothesSys.Instance.m_clothesGemLevel);
                EventSys.Instance.AddEventNow(EEventType.UI_MSG_RoleRedPointUpdate);
            }
        });
    }

    void ShowFxEffect()
    {
        // Switching the effect off and then on makes it play again on each success.
        SetActive(GetTrans("fx_chiban_qianghuachenggong"), false);
        SetActive(GetTrans("fx_chiban_qianghuachenggong"), true);
    }

    void PlayQHSucAnim(int beforeLv, int afterLv)
    {
        ResAvatar tmpAvatarItem = CClothesSys.Instance.GetCurAttrClothoesItem();
        List<string> attTextArr = new List<string>();
        string attText = "";

        // One line is built per attribute in a fixed order. Attributes with no gain add empty
        // strings, which keeps the list the same length.
        attText = GetAvatarAttrAddText(1014, tmpAvatarItem.hp, beforeLv, afterLv);
        attTextArr.Add(attText);

        attText = GetAvatarAttrAddText(1016, tmpAvatarItem.attack, beforeLv, afterLv);
        attTextArr.Add(attText);

        attText = GetAvatarAttrAddText(1018, tmpAvatarItem.defense, beforeLv, afterLv);
        attTextArr.Add(attText);

        attText = GetAvatarAttrAddText(1019, tmpAvatarItem.magicDefense, beforeLv, afterLv);
        attTextArr.Add(attText);

        attText = GetAvatarAttrAddText(1021, tmpAvatarItem.crit, beforeLv, afterLv);
        attTextArr.Add(attText);

        attText = GetAvatarAttrAddText(1020, tmpAvatarItem.hit, beforeLv, afterLv);
        attTextArr.Add(attText);

        attText = GetAvatarAttrAddText(1015, tmpAvatarItem.dodge, beforeLv, afterLv);
        attTextArr.Add(attText);

        // The flag stays true until the fly animation's completion callback clears it.
        m_isPlaySJSucAnim = true;
        ShowAttLabelFly(GetTrans("AnimRoot"), attTextArr, delegate () {
            m_isPlaySJSucAnim = false;
        });
    }

    void PlaySingelEquipAnim(string str, bool isDoubleSpeed = false)
    {
        Transform animRootTrans = GetTrans("AnimRoot");
        // The loop breaks after the first child, so only AnimRoot's first child is shown and its
        // tweens restarted, at 0.5 s or 0.35 s when double speed is set.
        for (int i = 0; i < animRootTrans.childCount; i++)
        {
            Transform childTrans = animRootTrans.GetChild(i);
            SetActive(childTrans, true);
            SetLabel(childTrans, str);
            UITweener[] tweens = childTrans.GetComponents<UITweener>();
            for (int j = 0; j < tweens.Length; j++)
            {
                tweens[j].duration = 0.5f;
                if (isDoubleSpeed)
                {
                    tweens[j].duration = 0.35f;
                }
                tweens[j].ResetToBeginning();
                tweens[j].Play();
            }
            break;
        }
    }

    string GetAvatarAttrAddText(int textId, int totalNum, int beforeLv, int afterLv)
    {
        string text = "";
        ResAvatarUpgradeItem beforeItem = (ResAvatarUpgradeItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarUpgradeList>(beforeLv);
        ResAvatarUpgradeItem afterItem = (ResAvatarUpgradeItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarUpgradeList>(afterLv);

        if (totalNum > 0 && afterItem != null && beforeItem != null)
        {
            int strongLevel = CClothesSys.Instance.GetGemStrongLevel();
            // The gain is total × (after quality − before quality) / 1000, truncated. For example,
            // 2000 at qualities 1200 and 1350 gives 300, shown as "+300". The result is empty when
            // the total or the gain is not above 0, or when either level row is missing.
            int addAtt = (int)(totalNum * ((afterItem.quality - beforeItem.quality) / 1000f));
            if (addAtt > 0)
            {
                text = text + TextData.GetText(textId, "+", addAtt.ToString());
            }
        }
        return text;
    }

    void ShowAvatarAttr()
    {
        // The buff table is built for the current strengthen level and the id CClothesSys reports
        // as best.
        CBuffAttrCalculate.CBuffAttrTable buffAttr = CBuffAttrCalculate.GetBuffAttrTable(
            CClothesSys.Instance.GetClothesAddBuffID(CClothesSys.Instance.GetGemStrongLevel(), CClothesSys.Instance.GetBestClothesId()));

        // The player's attributes are refreshed before their avatar parts are read and added to
        // the buff values.
        CAttributeDataMgr.AddSelfAttribute(false);
        buffAttr.m_maxHP = buffAttr.m_maxHP + CPlayer.GetSelf().m_maxHP.m_avatarValue;
        buffAttr.m_attack = buffAttr.m_attack + CPlayer.GetSelf().m_physicalAttack.m_avatarValue;
        buffAttr.m_defense = buffAttr.m_defense + CPlayer.GetSelf().m_physicalDefense.m_avatarValue;
        buffAttr.m_magicDefense = buffAttr.m_magicDefense + CPlayer.GetSelf().m_magicDefense.m_avatarValue;
        buffAttr.m_dodge = buffAttr.m_dodge + CPlayer.GetSelf().m_dodge.m_avatarValue;
        buffAttr.m_crit = buffAttr.m_crit + CPlayer.GetSelf().m_crit.m_avatarValue;
        buffAttr.m_hit = buffAttr.m_hit + CPlayer.GetSelf().m_hit.m_avatarValue;

        // The static fields must be filled before the attribute window is opened, because the
        // window reads them.
        HandleAttributeWindow.m_attr = buffAttr;
        HandleAttributeWindow.m_title = TextData.GetText(400025);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.attr_tips_ui_window, true, 0);
    }
}
