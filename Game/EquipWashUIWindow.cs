/*
 * Drives the equipment "wash" window, which rerolls the attribute values and stars of the selected
 * equipment and lets the player keep or discard the result. InitWindow builds the list of washable
 * equipment and calls ShowOneEquip. RefreshWindow then redraws values, stars, cost, buttons and
 * labels from EquipWashSys.Instance.m_EquipWashMap and the current m_washState. Clicks arrive
 * through HandleWidgetClick and are gated by that state before they reach the senders for a normal
 * wash, save or discard, auto wash and advance. Each response handler updates the shared selected
 * item and redraws. Lock choices live in the UI as the active flag of each line's lock_ico, and
 * GetLockAttrName copies them into the attributes. Auto wash repeats through a timer until a stop
 * condition is met, and Update cancels it if a request gets no reply within 5 seconds.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using tortador;
using LuaInterface;
//洗练
public class EquipWashUIWindow : WindowRoot
{
    /// <summary>
    /// The window's interaction mode. HandleWidgetClick, the Click* methods and every Update*
    /// method branch on it to decide which buttons show and which clicks respond.
    /// </summary>
    public enum EquipWashState
    {
        EWS_Normal = 0,		//普通
        EWS_ChooseResult,   //选择保存或者不保存
        EWS_AutoWash,       //自动洗练状态
        EWS_FullStart,		//满星状态
        EWS_MaxLevel,       //已经洗到配置最大等级
    }

    /// <summary>
    /// Bit flags that are OR-ed into one int and tested with &amp;. For example 1|2|8 = 11 asks for
    /// values, the star loop effect and arrows, but no star tween.
    /// </summary>
    private enum ShowEffectEnum //不同状态需要显示的不同的表现效果标示
    {
        SEE_ShowValue = 1, //数值
        SEE_ShowStarEffect = 2,     //星级效果(刷新5次）
        SEE_ShowStarTween = 4,      //星级TWEEN (单次刷新星级或 自动刷新时刷新星级）
        SEE_ShowStarArrow = 8,      //箭头
    }

    public delegate void WashReqCallback();

    /// <summary>
    /// Filled by EquipWashSys.GetCanWashEquipLs when the window opens. m_nSelectIndex points into
    /// it and the page arrows move through it.
    /// </summary>
    private List<EquipData> m_washEquipLs;
    private int m_nSelectIndex;		//当前位置索引
    /// <summary>
    /// When the auto-wash condition equals this string, the shown score change is clamped by save
    /// result and IsAutoStopWash switches to HasFullStarAttr instead of looking up one attribute.
    /// </summary>
    private string Str_attrZdl = "score"; //战斗力

    /// <summary>
    /// Base constant id for the lock cost multiplier. GetCostParam reads this id plus the lock
    /// count minus one, for one to three locks.
    /// </summary>
    private int N_LockScaleConstID = 810817;
    /// <summary>
    /// Star slots per attribute line. It matches the five star children per line created in
    /// LoadStarEffectPerfab and the modulo-5 grouping used for stars.
    /// </summary>
    private int N_OneLineStars = 5;
    private string m_strCondition = "";
    /// <summary>
    /// Game time of the last auto-wash request still waiting for a reply. Zero means none is
    /// pending, and Update only runs its timeout check when it is nonzero.
    /// </summary>
    private float m_fLastAutoSendTime = 0.0f;

    /// <summary>
    /// One instance of each prefab is created under every star slot. InitOneLineStar later finds
    /// them by strIcon plus a suffix plus "(Clone)", so each icon prefix used by the wash config
    /// needs all three suffixed prefabs here.
    /// </summary>
    private string[] Str_StarEffectArray = new string[] { "ico_jiesuan_star_jianshao_loop", "ico_jiesuan_star_zengjia_loop", "ico_jiesuan_star_zengjia",
        "ico_moon_jianshao_loop", "ico_moon_zengjia_loop", "ico_moon_zengjia","ico_sun_jianshao_loop", "ico_sun_zengjia_loop", "ico_sun_zengjia",
        "ico_crown_jianshao_loop", "ico_crown_zengjia_loop", "ico_crown_zengjia",
    };


    private EquipWashState _washState = EquipWashState.EWS_Normal;
    /// <summary>
    /// The getter can override the stored value on every read. If EquipWashSys's minimum star
    /// equals constant 810816 it stores and returns EWS_MaxLevel, otherwise a full-star state
    /// stores EWS_FullStart. So assigning EWS_Normal and then reading may still give one of those
    /// two.
    /// </summary>
    public EquipWashState m_washState
    {
        get
        {
            if (EquipWashSys.Instance.GetMinStarLevel() == (int)ConstantsData.GetValue(810816))
            {
                _washState = EquipWashState.EWS_MaxLevel;
            }
            else if (IsFullStarState())
            {
                _washState = EquipWashState.EWS_FullStart;
            }           

            return _washState;
        }
        set
        {
            _washState = value;
        }
    }

    /// <summary>
    /// Toggled by btn_frame_normal. When on, CanWash also accepts a wash whose item shortfall can
    /// be paid in diamonds, and UpdateWashCost shows the diamond amount.
    /// </summary>
    private bool m_bUseDiamond = false;     //镶嵌宝石界面   洗练宝石直接扣钻开关

    /// <summary>
    /// Cleared when the player ticks sel_ico in the confirmation window built by HandleWashEquip,
    /// which stops further prompts. OnDestroy sets it back to true.
    /// </summary>
    private bool m_bShowNoLockTips = true;  //满星没提示过勾选属性

    /// <summary>
    /// Reads and writes the selected item held by EquipWashSys, so this window, ClickArrowBtn and
    /// QiangHuaNewUIWindow all work on the same EquipData.
    /// </summary>
    private EquipData m_selectItem
    {
        get { return EquipWashSys.Instance.m_selectItem; }
        set { EquipWashSys.Instance.m_selectItem = value; }
    }

    /// <summary>
    /// 生成窗口对象
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        // Registers the Lua condition-select window so ShowAutoWashSelections can open it later by
        // name.
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.luaWindow, RessType.RT_Window, RessStorgeType.RST_Never, "pet_wash_condition_select_ui_window");

        m_washEquipLs = new List<EquipData>();

        // Star prefabs are built once per window creation: 4 lines × 5 slots × (1 tween item + 12
        // effects) = 260 objects, all left inactive.
        LoadStarEffectPerfab();

        SetLabel(GetTrans("state_jinjie_label"), TextData.GetText(192833));
        SetLabel(GetTrans("state_max_label"), TextData.GetText(192834)); 

        //设置语言
		this.SetLabelVN("wash_suit_btn/label",192828);
		this.SetLabelVN("equip_grade/label_grade",500087);
		this.SetLabelVN("wash_root/bg/text",192808);
		this.SetLabelVN("wash_type2/label",500089);
		this.SetLabelVN("wash_type1/label",500090);
		this.SetLabelVN("content/text",500088);
        // These overwrite the texts that the SetLabel calls above put on the same two labels.
        this.SetLabelForce("state_jinjie_label", 500171);
        this.SetLabelForce("state_max_label", 500172);
        this.SetLabelVN("normal_grade/label", 500134);
        this.SetLabelVN("bigger_grade/label", 500134);
        this.SetLabelVN("biggest_grade/label", 500134);
        // For an Arab locale the cost-type label is set again with the forced setter.
        if (LocalSys.Instance.IsArab)
        {
            this.SetLabelForce("wash_type2/label", 500089);
        }
    }

	/// <summary>
	/// initialize window
	/// </summary>
	/// <param name="active"> active true:open false:close</param>
	public override void InitWindow( bool open, int state = 0 )
    {
        // The camera is set up before the base initialisation for both opening and closing.
        InitCamera(open,false,-1,false);

        base.InitWindow( open, state );

		if (open)
		{            
            // Opening rebuilds the equipment list and redraws for the currently selected item.
            InitWindowDetail();

		}
		else
		{
            // Closing raises an event so the weapon window refreshes after any wash changes.
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshWeaponWindow);
		}
    }

    /// <summary>
    /// Entry point once an auto-wash condition has been chosen. The condition is kept for every
    /// later request and stop check in the loop, and the first request goes out right away.
    /// </summary>
    public void BeginAutoWash( string strCondition)
    {
        m_strCondition = strCondition;

        SendAutoWash();
    }
    private void InitWindowDetail()
    {
        // The list is refilled in place. The selected index is the last entry whose equip_id
        // matches the selected item, and it keeps its old value if none matches.
        EquipWashSys.Instance.GetCanWashEquipLs(m_washEquipLs);
        for (int i = 0; i < m_washEquipLs.Count; i++)
        {
            if (m_washEquipLs[i].m_equipID.equip_id == m_selectItem.m_equipID.equip_id)
                m_nSelectIndex = i;
        }
        ShowOneEquip();
    }

    private void LoadStarEffectPerfab()
    {
        // Walks attrline_1 to attrline_4 and star1 to star5 inside each line. Every created object
        // is parented to the slot, placed on its star_bg and hidden.
        for (int i = 1; i <= 4; i++)
        {
            Transform trans = GetTrans("attrline_" + i);
            for (int j = 1; j <= 5; j++)
            {
                Transform starTrans = GetTrans(trans, "star" + j);
                
                // The tween item comes out as "xilian_star_item(Clone)", which is the name
                // InitOneLineStar looks up.
                GameObject starItemGO = (GameObject)GameObject.Instantiate(ResourceMgr.InitAsset(RessType.RT_UIItem, "xilian_star_item"));
                starItemGO.transform.parent = starTrans;
                starItemGO.transform.localPosition = GetTrans(starTrans,"star_bg").localPosition;
                starItemGO.transform.localRotation = Quaternion.Euler(Vector3.zero);
                starItemGO.transform.localScale = Vector3.one;
                SetActive(starItemGO.transform, false);

                foreach (string str in Str_StarEffectArray)
                {
                    GameObject starEffectGO = (GameObject)GameObject.Instantiate(ResourceMgr.InitAsset(RessType.RT_UIItem, str));
                    starEffectGO.transform.parent = starTrans;
                    starEffectGO.transform.localPosition = GetTrans(starTrans, "star_bg").localPosition;
                    starEffectGO.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    starEffectGO.transform.localScale = Vector3.one;
                    SetActive(starEffectGO.transform, false);
                }
            }
        }
    }

    private void ShowOneEquip()
    {
        // Resets the stored state first. The property getter may still report full-star or max
        // level.
        m_washState = EquipWashState.EWS_Normal;

        // Refreshes the shared attribute map for the new selection before anything reads it.
        EquipWashSys.Instance.UpdateEquipWashMap();

        int nShowScore = 0;
        int nShowEffect = 0;

        List<tortador.WashAttr> attrLs = null;
        // A wash result that is still unsaved is rebuilt as a WashAttr list from the item, so the
        // window reopens in keep-or-discard mode. Locked attributes copy their current value and
        // star into the wash fields.
        if (m_selectItem.m_bWashNeedSave)
        {
            m_washState = EquipWashState.EWS_ChooseResult;
            attrLs = new List<tortador.WashAttr>();
            foreach (var pair in m_selectItem.m_WashAttr)
            {
                var attr = new WashAttr();
                attr.name = pair.Value.m_strAttrName;
                attr.value = pair.Value.m_nValue;
                attr.star = pair.Value.m_nStart;
                attr.wash_value = pair.Value.m_nWashValue;
                attr.wash_star = pair.Value.m_nWashStar;
                attr.locked = pair.Value.m_bLocked;

                if (pair.Value.m_bLocked)
                {
                    attr.wash_value = attr.value;
                    attr.wash_star = attr.star;
                }

                attrLs.Add(attr);
            }

            // Score change shown is the temporary score of the pending result minus the saved
            // score. For example 1040 − 1000 shows +40.
            nShowScore = m_selectItem.CalcTempScore(attrLs);

            // Turns the copied wash fields into differences from the current attributes, in place,
            // before drawing.
            CalculateAddValue(attrLs);

            nShowEffect = (int)(ShowEffectEnum.SEE_ShowValue | ShowEffectEnum.SEE_ShowStarEffect | ShowEffectEnum.SEE_ShowStarArrow);
        }

        SetEquipIcon();

        SetPageArrow();

        // With no pending result, attrLs is null and the effect flags are 0, so only plain values
        // and stars are drawn.
        RefreshWindow(attrLs, false, nShowScore - m_selectItem.m_score, nShowEffect);    
    }

    private void Update()
    {
        base.Update();

        // 如果自动洗炼消息发送的时间超过5秒则取消按钮的置灰状态
        if (!m_fLastAutoSendTime.Equals(0.0f))
        {
            // Watchdog for a lost auto-wash reply. The reply handler zeroes the timestamp, so
            // reaching 5 seconds means no reply came and the loop is stopped.
            if (GameRoot.m_gameTime - m_fLastAutoSendTime >= 5.0f)
            {
                StopAutoWash();
                m_fLastAutoSendTime = 0.0f;
            }
        }
    }

    protected override void HandleWidgetClick( GameObject gb )
    {
        string strWidgetName = gb.name;

        // While auto wash runs every click is ignored except btn_auto, which ClickAutoBtn turns
        // into a stop.
        if (m_washState == EquipWashState.EWS_AutoWash && strWidgetName != "btn_auto")
        {
            //不响应    
        }
        else if ("btn_frame_normal" == strWidgetName) //宝石洗练
        {
            // Changing the diamond option changes the cost display right away.
            m_bUseDiamond = !m_bUseDiamond;
            UpdateWashCost();
        }            
        else if ("btn_normal" == strWidgetName) //普通洗炼
        {
            ClickNormalBtn();
        }
        else if ("btn_auto" == strWidgetName)    //自动洗炼  
        {
            ClickAutoBtn();
        }
        else if ("wash_suit_btn" == strWidgetName) //套装
        {
            ClickSuitBtn();
        }
        else if ("lock" == strWidgetName)
        {
            ClickLockBtn(gb);       
        }
        else if ("qharrowL" == strWidgetName)   //装备左翻页按钮
        {
            // The index moves before ClickArrowBtn reads it.
            m_nSelectIndex--;
            ClickArrowBtn();
        }
        else if ("qharrowR" == strWidgetName)   //装备右翻页按钮
        {
            m_nSelectIndex++;
            ClickArrowBtn();
        }
        else if ("btn_plus" == strWidgetName)   
        {
             ClickPlusBtn();
        }
        else if ("btn_jinjie" == strWidgetName) //满星进阶按钮
        {
            SendWashAdvance();
        }
    }

    //现状为只有一种洗练宝石, 点击加号按钮显示洗练宝石道具
    private void ClickPlusBtn()
    {
        // Only the first map entry's wash item id is used. With an empty map the id stays 0.
        int nItemId = 0;
        foreach (var temp in EquipWashSys.Instance.m_EquipWashMap.Values)
        {
            nItemId = temp.equipWash.washid;
            break;
        }

        PackInfoWindow.InitWithId(nItemId, 0);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_information_ui_window, true);
    }

    //点击左右翻页按钮
    private void ClickArrowBtn()
    {
        // An index past the end returns without changing the selection. SetPageArrow hides the
        // arrows at both ends of the list.
        if (m_nSelectIndex >= m_washEquipLs.Count)
            return;

        m_selectItem = m_washEquipLs[m_nSelectIndex];

        ShowOneEquip();

        // Keeps the strengthen window's selection in step if that window exists.
        QiangHuaNewUIWindow window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.qianghua_new_ui_window) as QiangHuaNewUIWindow;
        if (null != window)
        {
            window.SetSelEquip(m_selectItem);
        }
    }

    //点击锁定按钮
    private void ClickLockBtn(GameObject gb)
    {
        // Locks can only change in the normal state, so a pending result or auto wash keeps its
        // lock set.
        if (m_washState != EquipWashState.EWS_Normal)
        {
            return;
        }
        Transform trans_lockIco = GetTrans(gb.transform, "lock_ico");
        // The active flag of lock_ico is the lock state itself. Toggling it is what locks or
        // unlocks the attribute.
        bool bLocked = trans_lockIco.gameObject.activeSelf;
        SetActive(trans_lockIco, !bLocked);
        if (!bLocked)    //之前没锁定现在锁定了提示
        {
            Transform trans_parentName = GetTrans(gb.transform.parent, "txt_attr_name");
            if (!NullUtil.IsNull(trans_parentName))
            {
                string strName = trans_parentName.GetComponent<UILabel>().text;

                ShowTips(TextData.GetText(192839, strName));
            }
        }

        // A null list only copies the UI lock flags into each attribute's m_bLocked. The redraws
        // that follow rely on those flags: stars tint, cost scales with lock count, and buttons
        // gray when all are locked.
        GetLockAttrName(null);
        UpdateAttrStarts();
        UpdateWashCost();
        UpdateWashBtns(null);
    }

    //点击套装按钮
    private void ClickSuitBtn()
    {
        EquipTipsUIWindow.SetEquipWashSuitInfo(EquipWashSys.Instance.GetPlayerEquipWashSuit());
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 2);
    }

    //点击洗练
    private void ClickNormalBtn()
    {
        // In normal mode this button starts a wash after the checks. In keep-or-discard mode it
        // discards the pending result.
        if (m_washState == EquipWashState.EWS_Normal)
        {
            HandleWashEquip(new WashReqCallback(SendNormalWash));
        }
        else if (m_washState == EquipWashState.EWS_ChooseResult)
        {
            SendSaveOrNotResult(false);
        }
    }

    //点击自动洗练按钮
    private void ClickAutoBtn()
    {
        // Same button, three roles: open the auto-wash condition picker, save the pending result,
        // or stop a running auto wash.
        if (m_washState == EquipWashState.EWS_Normal)
        {
            HandleWashEquip(new WashReqCallback(ShowAutoWashSelections));
        }
        else if (m_washState == EquipWashState.EWS_ChooseResult)
        {
            SendSaveOrNotResult(true);
        }
        else if (m_washState == EquipWashState.EWS_AutoWash)
        {
            StopAutoWash();
        }
    }
    
    //自动洗炼条件选择
    // Lua调用
    private void ShowAutoWashSelections()
    {
        // Builds three lists for the Lua picker in map order: attribute keys, display names, and
        // whether each line is locked in the UI.
        List<string> attrName = new List<string>();
        List<string> attrTextName = new List<string>();
        List<bool> attrLock = new List<bool>();

        int index = 1;
        foreach (var trans in EquipWashSys.Instance.m_EquipWashMap)
        {
            attrName.Add(trans.Value.washAttr.m_strAttrName);
            attrTextName.Add(TextData.GetText(EquipWashSys.Instance.Array_attrTextID[(int)trans.Key]));
            Transform lineTrans = GetTrans("attrline_" + index);
            if (NullUtil.IsNull(lineTrans))
                break;
            ++index;
            attrLock.Add(GetTrans(lineTrans, "lock_ico").gameObject.activeSelf);
        }

         
        // The lists are passed to the Lua function before the Lua window is shown.
        WindowBaseLua.m_luaMgr.CallLuaFunction("pet_wash_condition_select_ui_window.OnInitEquipSel", attrName, attrTextName,attrLock);
        TortaDorWindowMgr.Instance.SetWindowStatusForLua(TortaDorWindowEnum.luaWindow, RessType.RT_Window, true, 1, "pet_wash_condition_select_ui_window");
    }

    //检测洗练条件是否可以洗练
    private void HandleWashEquip(WashReqCallback callback)
    {
        // CanWash(true) shows its own shortage tip, so failing here needs no further message.
        if(CanWash(true))
        {
            // If an unlocked attribute already sits at the top star on a multiple of 5, the player
            // must confirm first. The wash callback only runs from the confirm handler in that
            // case.
            if (HasNoLockFullStarAttr() && m_bShowNoLockTips)
            {
                HandleErrorWindow.m_conditionID = 192838;
                HandleErrorWindow.m_contentID = 192822;

                HandleErrorWindow.m_okCallBack = (object obj, object ohtherWindow) =>
                    {
                        // Ticking sel_ico in the dialog turns off this prompt for the rest of the
                        // window's life.
                        Transform tipsSelect = (obj as HandleErrorWindow).GetTrans("sel_ico");
                        if (tipsSelect.gameObject.activeSelf)
                        {
                            m_bShowNoLockTips = false;
                        }
                        callback();
                    };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 10001);
                return;
            }

            callback();
        }
    }

    protected override void OnFucus()
    {
        base.OnFucus();
    }

    /// <summary>
    /// Rebuilds the shared map first so every Update* step below reads current data. Each step also
    /// reads m_washState.
    /// </summary>
    private void RefreshWindow(List<WashAttr> attrLs = null, bool bHasAdd = false, int nScore = 0, int nShowEffect = 0, bool bHasAdvanceEffect = false)
    {
        // 更新属性洗练状态
        EquipWashSys.Instance.UpdateEquipWashMap();

        // 更新洗炼等级
        UpdateWashBg();
        UpdateEquipGradeIcon();
        UpdateAttrValue(attrLs, nScore, nShowEffect);
        UpdateAttrStarts(attrLs, bHasAdd, nShowEffect, bHasAdvanceEffect); 
        UpdateWashCost();
        UpdateWashBtns(attrLs);
        UpdateStateLabel();
    }

    private void UpdateWashBg()
    {
        Transform trans_washbg = GetTrans("wash_bg");
        // The background overlay is only shown during auto wash.
        SetActive(trans_washbg, m_washState == EquipWashState.EWS_AutoWash);
    }

    //装备ICON
    private void SetEquipIcon()
    {
        EquipData equipData = EquipWashSys.Instance.m_selectItem;

        Transform root = GetTrans("equip");
        Transform trans_icon = GetTrans(root, "ico");
        Transform trans_qulity = GetTrans(root, "quality");
        Transform trans_star = GetTrans(root, "label_star");
        Transform trans_name = GetTrans(root, "name");
        
        SetSprite(trans_icon, equipData.m_tableData.icon);
        SetQulity(trans_qulity, equipData.m_tableData.quality);

        // The star label is shown only when the equipment's table star is above 0.
        if (equipData.m_tableData.star > 0)
        {
            SetActive(trans_star, true);
            SetLabel(trans_star, GetEquipStarText(equipData.m_tableData.star));
        }
        else
        {
            SetActive(trans_star, false);
        }
  
        // The name gets a quality color prefix and, when strength level is above 0, a suffix such
        // as "+3".
        string strName = GetqulityColor(equipData.m_tableData.quality) + equipData.m_tableData.name;
        if (equipData.m_strengthLv > 0)
        {
            strName += "+"+equipData.m_strengthLv;
        }
        SetLabel(trans_name, strName);
    }
    //装备切换按钮
    private void SetPageArrow()
    {
        // 在猫房与装备列表还是相同的，并且位置在0的地方不显示左菜单
        SetActive(GetTrans("qharrowL"), m_nSelectIndex > 0 && m_selectItem.m_equipID.case_id == 0);

        // 在猫房与装备列表还是相同的，并且位置是最外层的右按钮不显示
        SetActive(GetTrans("qharrowR"), m_nSelectIndex < m_washEquipLs.Count - 1 && m_selectItem.m_equipID.case_id == 0);
    }

    //洗练等级
    private void UpdateEquipGradeIcon()
    {
        EquipWashSys.Instance.SetWashGradeIcon(this, GetTrans("equip_grade"), m_selectItem.m_wash_Grade);
    }

    //属性数值
    private void UpdateAttrValue(List<WashAttr> attrLs, int nScore, int nShowEffect = 0)
    {
        bool bShowValue = false;
        // Change values are shown only when SEE_ShowValue is set and the window is in neither the
        // full-star nor the max-level state.
        if ((nShowEffect&(int)ShowEffectEnum.SEE_ShowValue) != 0 && m_washState != EquipWashState.EWS_FullStart && 
            m_washState != EquipWashState.EWS_MaxLevel)
        {
            bShowValue = true;
        }

        int nIndex = 1;
        Transform trans_roofMax = null;
        int lastatkvalue = 0;
        // Map entries are drawn in order onto attrroot1, attrroot2 and so on. The method returns
        // at the first missing root, which also skips the alignment and score rows below.
        foreach (var trans in EquipWashSys.Instance.m_EquipWashMap)
        {
            Transform trans_attrRoot = GetTrans("attrroot" + nIndex);
            nIndex++;
            if (NullUtil.IsNull(trans_attrRoot))
                return;
            SetLabel(GetTrans(trans_attrRoot,"name"), TextData.GetText(EquipWashSys.Instance.Array_attrTextID[(int)trans.Key])+"：");
            Transform trans_value = GetTrans(trans_attrRoot, "value");
            SetLabel(trans_value, trans.Value.washAttr.m_nValue);

            // lastatkvalue holds only the first entry's value, so each later entry larger than it
            // becomes the target. With values 10, 30 and 20 the target ends on the third label.
            if (NullUtil.IsNull(trans_roofMax))
            {
                trans_roofMax = trans_value;
                lastatkvalue = trans.Value.washAttr.m_nValue;
            }
            else
            {
                if (trans.Value.washAttr.m_nValue > lastatkvalue)
                {
                    trans_roofMax = trans_value;
                }
            }

            // A change label is shown only for unlocked attributes when values are visible and a
            // result list is given. The change is found by name and defaults to 0.
            if (trans.Value.washAttr.m_bLocked == false && bShowValue != false && !NullUtil.IsNull(attrLs))
            {
                SetActive(GetTrans(trans_attrRoot, "txt_add_attr"), true);
                int nAddValue = 0;
                foreach (var attr in attrLs)
                {
                    if (attr.name == trans.Value.washAttr.m_strAttrName)
                    {
                        nAddValue = attr.wash_value;
                        break;
                    }
                }
                SetAddAttr(trans_attrRoot, nAddValue);
            }
            else
            {
                SetActive(GetTrans(trans_attrRoot, "txt_add_attr"), false); 
            }   
        }

        if (!NullUtil.IsNull(trans_roofMax))
        {
            Transform washAlignTrans = GetTrans("AlignmentLine");
            UIWidget align = washAlignTrans.GetComponent<UIWidget>();
            // Both anchors of AlignmentLine follow the chosen value label, with absolute offsets 1
            // and 2.
            align.leftAnchor.target = trans_roofMax;
            align.leftAnchor.absolute = 1;
            align.rightAnchor.target = trans_roofMax;
            align.rightAnchor.absolute = 2;

            SetActive(washAlignTrans, false);

            //坑爹的Unity，挪到Uireference里再设置Anchor后，无法立刻用UIWidget共用Anchor，否则会无效
            //所以这里延迟了1帧再执行设置UIWidget共用Anchor
            TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
                {
                    SetActive(washAlignTrans, true);
                }, 1);
        }

        var washEquip = EquipWashSys.Instance.m_selectItem;

        // The score row always shows the item's wash score. Its change label follows the same
        // visibility rule as the attribute rows.
        Transform strengthRoot = GetTrans("attrrootzdl");
        SetLabel(GetTrans(strengthRoot, "name"), TextData.GetText(3182));
        SetLabel(GetTrans(strengthRoot, "value"), washEquip.GetWashScore());
        SetActive(GetTrans(strengthRoot, "txt_add_attr"), bShowValue);
        if (bShowValue)
            SetAddAttr(strengthRoot, nScore);
    }

	//显示变化值及颜色
    private void SetAddAttr( Transform trans, int nAddValue )
    {
        // Zero counts as an increase: up arrow and green text.
        SetActive(GetTrans(trans, "arrow_up"), nAddValue >= 0);
        SetActive(GetTrans(trans, "arrow_down"), nAddValue < 0);

        string strColor = GetChangeValueColor(nAddValue);
        // Clamping keeps Math.Abs away from int.MinValue, for which it throws OverflowException.
        nAddValue = Math.Max(nAddValue, -2147483640);
        SetLabel(GetTrans(trans, "txt_add_attr"), strColor + Math.Abs(nAddValue));
    }

    private string GetChangeValueColor(int nAdd)
    {
        //正值
        if (nAdd >=0)
        {
            return "[05d300]";
        }
        else //负值
        {
            return "[ff0e0e]";
        }
    }

    //属性星级
    /*
     * bHasAdd 星级转化为数值是否需要相加
       nShowEffect 需要显示的效果标示
     */
    private void UpdateAttrStarts(List<WashAttr> attrLs = null, bool bHasAdd = false, int nShowEffect = 0
        , bool bHasAdvanceEffect = false)
    {
        // Advanced full-star items draw zero stars in the next tier's icon instead of five stars
        // in the current one.
        bool bFullStar = IsFullStarState() && m_selectItem.m_bAdvanced;  
        int nMaxStart = 0;
        string strIcon = "";
        int nAddStartCount = 0;

        // Finds the highest star among the attributes. The first entry is always taken because
        // nMaxStart starts at 0. Its icon and its count inside the current group of five set the
        // display for all lines.
        foreach (var trans in EquipWashSys.Instance.m_EquipWashMap)
        {
            if (trans.Value.washAttr.m_nStart > nMaxStart || nMaxStart == 0)
            {
                nMaxStart = trans.Value.washAttr.m_nStart;
                strIcon = trans.Value.equipWash.icon;
                // Stars in the current group of five: 7 gives 2, and 10 gives 5 through the branch
                // below, since an exact nonzero multiple shows a full row. 0 stays 0.
                nAddStartCount = trans.Value.washAttr.m_nStart % 5;
                if (bFullStar)
                {
                    nAddStartCount = 0;
                    // Icon comes from the wash config for this equipment position at one star
                    // above the current level.
                    ResEquipWash washInfo = EquipWashSys.Instance.GetEquipWash(m_selectItem.m_tableData.pos, trans.Value.washAttr.m_nStart + 1);
                    strIcon = washInfo.icon;
                }
                else if (nAddStartCount == 0 && trans.Value.washAttr.m_nStart > 0)
                {
                    nAddStartCount = 5;
                }
            }          
        }

        int index = 1;
        foreach (var trans in EquipWashSys.Instance.m_EquipWashMap)
        {
            Transform trans_attrline = GetTrans("attrline_" + index);
            index++;
            // Each line shows the top count minus its gap to the highest attribute. With a top of
            // 12 (2 shown), 11 shows 1 and 9 would be −1, which is logged and clamped to 0.
            int nRestStar = nAddStartCount - (nMaxStart - trans.Value.washAttr.m_nStart);
            if (nRestStar < 0)
            {
                nRestStar = 0;
                CDebug.LogError(string.Format("UpdateAttrStarts error name:{0} star:{1}",
                    trans.Value.washAttr.m_strAttrName, trans.Value.washAttr.m_nStart));
            }

            // Star change for this line from the result list by name, or 0 without a list or
            // match.
            int nWashStarValue = 0;
            if (!NullUtil.IsNull(attrLs))
            {
                foreach (var attr in attrLs)
                {
                    if (trans.Value.washAttr.m_strAttrName == attr.name)
                    {
                        nWashStarValue = attr.wash_star;
                        break;
                    }
                }
            }
            InitOneLineStar(trans_attrline, trans.Key, trans.Value.washAttr.m_bLocked, nRestStar, strIcon, nWashStarValue, bHasAdd, nShowEffect, bHasAdvanceEffect);
        }
    }

    /*
      nWashStar 正-增加 负-减少
     */
    private void InitOneLineStar(Transform trans, EquipWashSys.EquipAttrType attrType, bool bLock, int nStart, string strIcon, int nWashStar
        , bool bHasAdd, int nShowEffect = 0, bool bHasAdvanceEffect = false)
    {
        if (NullUtil.IsNull(trans))
            return;

        // A change outside −5..5 cannot fit the five slots, so it is logged and drawn as no
        // change.
        if (nWashStar < -5 || nWashStar > 5)
        {
            Debug.LogError("InitOneLineStar error washstar: " + nWashStar);
            nWashStar = 0;
        }
        int nAbsWashStar = Math.Abs(nWashStar);

        bool bWashAdd = nWashStar >= 0;

        //计算当前旧星级值
        int nOldStar = 0;
        // nOldStar is the number of slots drawn unchanged. Preview (bHasAdd false): start 3 with
        // +2 gives 3, so slots 4–5 are gains, and start 3 with −2 gives 1, so slots 2–3 are
        // losses. Saved (true): start 5 with +2 gives 3, and start 3 with −2 gives 3, so slots 4–5
        // show as lost.
        if (bHasAdd)
        {
            if (bWashAdd)
                nOldStar = nStart - nWashStar;
            else
                nOldStar = nStart;
        }
        else
        {
            if (bWashAdd)
                nOldStar = nStart;
            else
                nOldStar = nStart + nWashStar;
        }

        // A negative result means the inputs disagree, so the line is left as it was.
        if (nOldStar < 0)
        {
            Debug.LogError(string.Format("InitOneLineStar error nStart:{0} nWashStar{1} bHasAdd{2}", nStart, nWashStar, bHasAdd));
            return;
        }

        //属性名
        SetLabel(GetTrans(trans, "txt_attr_name"), TextData.GetText(EquipWashSys.Instance.Array_attrTextID[(int)attrType]));

        // && binds tighter than ||, so every line shows locked at max level, and locked lines show
        // unlocked in full-star state. GetLockAttrName reads lock_ico later, so this redraw also
        // changes the lock state.
        bool bShowLock = bLock && m_washState != EquipWashState.EWS_FullStart || m_washState == EquipWashState.EWS_MaxLevel;
        SetActive(GetTrans(trans, "lock_ico"), bShowLock);
        SetActive(GetTrans(trans, "lock_ico2"), !bShowLock);

        Transform arrow_root = GetTrans(trans, "arrow_root");
        SetActive(arrow_root, false);
        // Arrows appear only when the flag is set and the line is unlocked, outside the full-star
        // and max-level states. All arrow children are hidden first, then the one for the
        // direction is shown.
        if ((nShowEffect & (int)ShowEffectEnum.SEE_ShowStarArrow) != 0 && !bLock &&
            m_washState != EquipWashState.EWS_MaxLevel && m_washState != EquipWashState.EWS_FullStart)
        {
            SetActive(arrow_root, true);
            ShowChild(arrow_root, "", false);
            if (bWashAdd)
            {
                SetActive(GetTrans(arrow_root, "arrow_up"), true);
            }
            else
            {
                SetActive(GetTrans(arrow_root, "arrow_down"), true);
            }
        }

        for (int i = 1; i <= N_OneLineStars; i++)
        {
            Transform starTrans = GetTrans(trans, "star" + i);
            // The slot background sprite is the icon name plus "bg".
            SetSprite(GetTrans(starTrans, "star_bg"), strIcon + "bg");
            Transform trans_tweenStar = GetTrans(starTrans, "xilian_star_item(Clone)");

            Transform trans_star = GetTrans(starTrans, "star");
            //切换状态时，隐藏洗炼星级增加和减少的动态图
            //满星之后又减少 需要ShowStarEffect 不然会出现满星状态下没有上次洗到的小金星
            if (bHasAdvanceEffect)
            {
                //满星状态
                for (int j = 0; j < starTrans.childCount; j++)
                {
                    Transform transChild = starTrans.GetChild(j);
                    string strName = transChild.gameObject.name;
                    if (strName.Contains("(Clone)") && !strName.Contains("_zengjia(Clone)"))
                    {
                        SetActive(transChild, false);
                    }
                }
            }
            else
            {
                ShowChild(starTrans, "(Clone)", false);
            }

            // The tween item and the static star start hidden in every slot. Only the branches
            // below turn them back on.
            HideStarTween(trans_tweenStar);
            SetActive(trans_star, false);
            SetActive(trans_tweenStar, false);

            // Slots 1 to old+|change| are filled. Slots above nOldStar are the changed ones and
            // get the effects.
            if (i <= nOldStar + nAbsWashStar)
            {
                if (i > nOldStar)
                {
                    //SEE_ShowStarTween属性没变化时 会播tween
                    if ((nShowEffect & (int)ShowEffectEnum.SEE_ShowStarTween) != 0)
                    {
                        //SEE_ShowStarTween时为什么第i星总是gray true
                        //增加时gray设为false 扣减时true
                        PlayStarTween(trans_tweenStar, bWashAdd, strIcon,
                            () =>
                            {
                                if (bWashAdd) 
                                {
                                    ShowOneStar(trans_star, true, strIcon, bShowLock);
                                }
                            }
                        );

                        if (bWashAdd)
                        {
                            //播放tween动画结束后播放注熔入星级效果
                            SetActive(GetTrans(starTrans, strIcon + "_zengjia(Clone)"), true);
                        }
                    }
                    else
                    {
                        ShowOneStar(trans_star, true, strIcon, bShowLock);
                    }

                    // The loop effect draws the star grey for a loss and activates the matching
                    // "_zengjia_loop" or "_jianshao_loop" clone.
                    if ((nShowEffect & (int)ShowEffectEnum.SEE_ShowStarEffect) != 0)
                    {
                        ShowOneStar(trans_star, true, strIcon, bShowLock, !bWashAdd);
                        string strEffect = "";
                        if (bWashAdd)
                        {
                            strEffect = strIcon + "_zengjia_loop(Clone)";
                        }
                        else
                        {
                            strEffect = strIcon + "_jianshao_loop(Clone)";
                        }
                        Transform trans_starEffect = GetTrans(starTrans, strEffect);
                        SetActive(trans_starEffect, true);
                    }
                }
                else  //属性无增加不用tween
                {
                    ShowOneStar(trans_star, true, strIcon, bShowLock);
                }
            }
        }   
    }

	/*
     * 获取洗炼消耗参数
     * out nCostNum int 此次洗练消耗的总数
     * out nOwnNum int 当前拥有的数量
     * out nDiamond int 宝石洗练需要宝石钻石数额
     * ret ResItem 返回消耗对应的物品的信息
     */
    private zenrelin.ResItem GetCostParam(ref int nCostNum, ref int nOwnNum, ref int nDiamond )
    {
        // The cost item is the wash id of the lowest-star attribute: the first entry seeds it and
        // a strictly lower star replaces it, so ties keep the earlier one. The count sums washnum
        // over all entries, for example 4 × 2 = 8.
        int nCostId = 0;
        int nMaxWashStar = -1;
        nCostNum = 0;
        foreach (var pair in EquipWashSys.Instance.m_EquipWashMap)
        {
            if (nMaxWashStar < 0)   //记录最大星级关联的消耗物品id和数量
            {
                nMaxWashStar = pair.Value.washAttr.m_nStart;
                nCostId = pair.Value.equipWash.washid;       
            }
            else
            {
                if (pair.Value.washAttr.m_nStart < nMaxWashStar)
                {
                    nMaxWashStar = pair.Value.washAttr.m_nStart;
                    nCostId = pair.Value.equipWash.washid;   
                }
            }
            //计算洗练所需消耗道具的数量
            nCostNum += pair.Value.equipWash.washnum;
        }

		List<string> attrLs = new List<string>();
        GetLockAttrName(attrLs);
        // Locks multiply the cost by a constant chosen by lock count, capped at 3. Four locks read
        // the same constant as three. The product is truncated to int.
        if( attrLs.Count > 0 )
        {
            int nLockScale = Math.Min(attrLs.Count, 3);
            nCostNum = (int)(nCostNum * ConstantsData.GetValue(N_LockScaleConstID + nLockScale - 1));	//加锁默认消耗冰封印
        }

        //计算拥有的消耗数量
        nOwnNum = 0;
        Item item = PackSys.CreateInstance().GetItem(nCostId);
        if (!NullUtil.IsNull(item))
        {
            nOwnNum = item.m_own;
        }

        //计算宝石洗练需要的宝石数量
        nDiamond = 0;
        // The diamond price covers only the shortfall at the item's value: cost 12, own 5, value
        // 10 gives 70.
        if (nOwnNum < nCostNum)
        {
            nDiamond = (nCostNum - nOwnNum)*item.m_resItem.value;
        }

        return item.m_resItem;
    }

    //刷新洗炼消耗
    private void UpdateWashCost()
    {
        Transform trans_itemCost = GetTrans("wash_type1");   //锁的消耗
        Transform trans_normalCost = GetTrans("wash_type2");  //普通的消耗
        // No cost is shown in the full-star or max-level states because washing is not offered
        // there.
        if (m_washState == EquipWashState.EWS_FullStart || m_washState == EquipWashState.EWS_MaxLevel)
        {
            SetActive(trans_itemCost, false);
            SetActive(trans_normalCost, false);
            return;
        }

        SetActive(trans_itemCost, true);
        SetActive(trans_normalCost, true);
        
        int nCostNum = 0;
        int nOwnNum = 0;
        int nDiamond = 0;
        //消耗物品
        zenrelin.ResItem cfgItem = GetCostParam(ref nCostNum, ref nOwnNum, ref nDiamond);
        //道具种类
        Transform transCostType = GetTrans("wash_type2");
        //显示图标
        SetSprite(GetTrans(transCostType,"ico"), cfgItem.icon1);
        //消耗道具数量
        string strColor = "[05d300]";
        if(nOwnNum < nCostNum)
        {
            strColor = "[ff0e0e]";
        }
        // Renders as owned/needed, with the owned part red when short, for example 5/12.
        SetLabel(GetTrans(transCostType, "label_num"), strColor+nOwnNum+"[f6b202]/"+ nCostNum);

        //设置使用宝石洗练
        SetActive(GetTrans("diamond_choose"), m_bUseDiamond);
        if(m_bUseDiamond)
        {
            //消耗钻石      
            SetLabel(GetTrans("diamond_num"), nDiamond);
        }
    }

    private void UpdateWashBtns(List<WashAttr> attrLs)
    {
        Transform trans_normalBtn = GetTrans("btn_normal");
        Transform trans_autoBtn = GetTrans("btn_auto");
        Transform trans_jinjieBtn = GetTrans("btn_jinjie");


        // All buttons are reset to active, un-greyed and with jinjie hidden, so each state branch
        // below only sets what differs.
        SetActive(trans_normalBtn, true);
        SetActive(trans_autoBtn, true);
        SetGray(trans_normalBtn, false);
        SetGray(trans_autoBtn, false);

        SetActive(trans_jinjieBtn, false);

        if (m_washState == EquipWashState.EWS_FullStart)     //满星状态 洗练按钮变成进阶按钮
        {
            SetActive(trans_normalBtn, false);
            SetActive(trans_autoBtn, false);
            SetActive(trans_jinjieBtn, true);

            SetLabel(trans_jinjieBtn, TextData.GetText(192804));
        }
        else if (m_washState == EquipWashState.EWS_AutoWash)  //自动洗练状态 自动洗练置灰 洗练按钮变成保存按钮
        {
            SetGray(trans_normalBtn, true);

            SetLabel(trans_autoBtn, TextData.GetText(192832));
        }
        else if (m_washState == EquipWashState.EWS_ChooseResult)  //选择保存界面
        {
            SetActive(trans_normalBtn, true);
            SetLabel(trans_normalBtn, TextData.GetText(172028));
            SetLabel(trans_autoBtn, TextData.GetText(172029));

            // Only unlocked changes count. With no unlocked attribute or a null list both flags
            // stay true and both buttons grey. Greying does not block HandleWidgetClick.
            bool bAllSub = true;    //   是否全部为负
            bool bAllAdd = true;    //  是否全部为正 
            if (!NullUtil.IsNull(attrLs))
            {
                foreach (var attr in attrLs)
                {
                    if (attr.locked)
                        continue;
                    if (attr.wash_value < 0)
                        bAllAdd = false;
                    if (attr.wash_value >= 0)
                        bAllSub = false;
                }
            }
            SetGray(trans_normalBtn, bAllSub);
            SetGray(trans_autoBtn, bAllAdd);
        }
        else if(m_washState == EquipWashState.EWS_Normal) //普通状态
        {
            if (m_washState == EquipWashState.EWS_Normal)
            {
                var lockAttrLs = new List<string>();
                GetLockAttrName(lockAttrLs);
                // Washing is greyed once every attribute is locked.
                SetGray(trans_normalBtn, lockAttrLs.Count >= EquipWashSys.Instance.N_MAXATTRNUM);
                SetGray(trans_autoBtn, lockAttrLs.Count >= EquipWashSys.Instance.N_MAXATTRNUM);

                SetLabel(trans_normalBtn, TextData.GetText(192802));
                SetLabel(trans_autoBtn, TextData.GetText(192803));
            }
        }
        else if (m_washState == EquipWashState.EWS_MaxLevel)
        {
            // Max level hides all three buttons, so no wash or advance can be started.
            SetActive(trans_normalBtn, false);
            SetActive(trans_autoBtn, false);
            SetActive(trans_jinjieBtn, false);
        }

    }

    private void UpdateStateLabel()
    {
        // At most one state label shows: advance hint in full-star, max hint at max level.
        Transform jinjieLabel = GetTrans("state_jinjie_label");
        Transform maxLabel = GetTrans("state_max_label");

        SetActive(jinjieLabel, false);
        SetActive(maxLabel, false);

        if (m_washState == EquipWashState.EWS_FullStart)
        {
            SetActive(jinjieLabel, true);
        }
        else if (m_washState == EquipWashState.EWS_MaxLevel)
        {
            SetActive(maxLabel, true);
        }
    }

    //获取属性最小星级
    private int GetMinStarLevel()
    {
        // Returns the smallest star, or 0 when the map is empty or does not hold all N_MAXATTRNUM
        // attributes.
        int nMinStar = Int32.MaxValue;
        foreach (var pair in EquipWashSys.Instance.m_EquipWashMap)
        {
            if (pair.Value.washAttr.m_nStart < nMinStar)
            {
                nMinStar = pair.Value.washAttr.m_nStart;
            }
        }
        if (nMinStar == Int32.MaxValue || EquipWashSys.Instance.m_EquipWashMap.Count != EquipWashSys.Instance.N_MAXATTRNUM)
        {
            nMinStar = 0;
        }

        return nMinStar;
    }

    //获取属性最大星级
    private int GetMaxStarLevel()
    {
        // Highest star in the map, and 0 for an empty map.
        int nMaxStar = 0;
        foreach (var pair in EquipWashSys.Instance.m_EquipWashMap)
        {
            if (pair.Value.washAttr.m_nStart > nMaxStar)
            {
                nMaxStar = pair.Value.washAttr.m_nStart;
            }
        }

        return nMaxStar;
    }

    //配置表的进阶星级担当最大星级数、或者这种情况：四
    //个属性替换后出现了一个属性大于这个星级阈值。（设计接受了）
    private bool IsFullStarState()
    {
        // True only when every attribute has the same nonzero star that is a multiple of 5 and the
        // map holds all N_MAXATTRNUM entries. With 4 required, stars 10,10,10,10 pass, while
        // 10,10,10,15 or three entries of 5 fail.
        int nFirstStar = -1;
        foreach (var pair in EquipWashSys.Instance.m_EquipWashMap)
        {
            if (nFirstStar < 0)
            {
                nFirstStar = pair.Value.washAttr.m_nStart;
            }
            else
            {
                if (pair.Value.washAttr.m_nStart != nFirstStar)
                    return false;
            }

            if (pair.Value.washAttr.m_nStart == 0 ||
                pair.Value.washAttr.m_nStart % 5 != 0)
                return false;
        }

        return EquipWashSys.Instance.m_EquipWashMap.Count == EquipWashSys.Instance.N_MAXATTRNUM;
    }

    #region network

    //请求保存或取消数据
    private void SendSaveOrNotResult(bool bSave)
    {
        var reqMsg = new CSPackageBody();
        reqMsg.equipSaveWashReq = new CSEquipSaveWashReq();
        reqMsg.equipSaveWashReq.id = m_selectItem.m_equipID.equip_id;
        reqMsg.equipSaveWashReq.case_id = m_selectItem.m_equipID.case_id;
        reqMsg.equipSaveWashReq.is_save = bSave;

        // Either reply clears the pending-result flag on the item, so reopening the window no
        // longer restores keep-or-discard mode.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_SAVE_WASH, reqMsg, delegate(SCPackage msg)
        {
            m_selectItem.m_bWashNeedSave = false;
            if (bSave)
            {
                //保存洗炼属性
                int old_score = CombatValue.GetCurrentTotalAttackCombat();
                SaveWashGrade(msg.body.equipSaveWashRsp.grade);
                SaveWashResult(msg.body.equipSaveWashRsp.wash_attr); 
                m_selectItem.UpdateWashAdvance(false);
                ShowCombatValue(old_score);

                m_washState = EquipWashState.EWS_Normal;
                CalculateAddValue(msg.body.equipSaveWashRsp.wash_attr, true);
                // bHasAdd true tells star drawing that the stored stars already include the
                // change. SEE_ShowStarTween animates the changed slots.
                RefreshWindow(msg.body.equipSaveWashRsp.wash_attr, true, 0, (int)ShowEffectEnum.SEE_ShowStarTween);

            }
            else
            {
                m_washState = EquipWashState.EWS_Normal;

                RefreshWindow();
            }
        });

    }

    //洗练
    private void SendNormalWash()
    {
        //发送
        var reqMsg=new CSPackageBody();
        reqMsg.equipWashReq = new CSEquipWashReq();
        reqMsg.equipWashReq.id = m_selectItem.m_equipID.equip_id;
        reqMsg.equipWashReq.case_id = m_selectItem.m_equipID.case_id;
        // Fills the request's locked list from the UI and also syncs m_bLocked on each attribute.
        GetLockAttrName(reqMsg.equipWashReq.locked_attr);
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_WASH, reqMsg,
            (SCPackage msg) =>
                {
                    HandleNeedSelectResult(msg.body.equipWashRsp.wash_attr, msg.body.equipWashRsp.case_id); 
                }
            );
    }

    /// <summary>
    /// Moves the window into keep-or-discard mode for a fresh wash result. The normal and auto-wash
    /// replies both use it.
    /// </summary>
    private void HandleNeedSelectResult(List<WashAttr> washAttrLs, int nCaseId)
    {
        //临时保存锁定属性的洗练增加值
        SaveLockAttrWashValue(washAttrLs);

        // The old score must be read before UpdateWashValueAndStar stores the result on the item.
        int nOldScore = m_selectItem.m_score;
        int nNewScore = m_selectItem.CalcTempScore(washAttrLs);

        m_selectItem.m_bWashNeedSave = true;
        m_selectItem.UpdateWashValueAndStar(washAttrLs);
        // The server's case id replaces the item's, and later requests send it back.
        m_selectItem.m_equipID.case_id = nCaseId;
        m_washState = EquipWashState.EWS_ChooseResult;

        CalculateAddValue(washAttrLs);

        //刷新显示( 新UI中没有星级tween效果)
        RefreshWindow(washAttrLs, false, nNewScore - nOldScore, (int)(ShowEffectEnum.SEE_ShowValue | ShowEffectEnum.SEE_ShowStarEffect | ShowEffectEnum.SEE_ShowStarArrow));
    }

    //自动洗练
    private void SendAutoWash()
    {
        var reqMsg = new CSPackageBody();
        reqMsg.equipAutoWashReq = new CSEquipAutoWashReq();
        reqMsg.equipAutoWashReq.id = m_selectItem.m_equipID.equip_id;
        reqMsg.equipAutoWashReq.case_id = m_selectItem.m_equipID.case_id;
        // The chosen condition goes into the request's conditions list on every round.
        reqMsg.equipAutoWashReq.conditions.Add(m_strCondition);
        GetLockAttrName(reqMsg.equipAutoWashReq.locked_attr);

        // Starts the watchdog checked in Update.
        m_fLastAutoSendTime = GameRoot.m_gameTime;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_AUTO_WASH, reqMsg, delegate(SCPackage msg)
        {
            m_fLastAutoSendTime = 0.0f;

            bool bSave = msg.body.equipAutoWashRsp.saved;
            string strAttrName = "";
            // 如果要保存队伍某一项属性的星级为 5 倍数并且这个属性星级已是最高,就不保存了
            if (!bSave && HasFullWashStarAttr(msg.body.equipAutoWashRsp.wash_attr, ref strAttrName))
            {
                // The attribute key is turned into its display text through the parallel name and
                // text-id arrays. An unknown key is shown as it is.
                for (int i = 0; i < EquipWashSys.Instance.Array_attrName.Length; ++i)
                {
                    if (strAttrName == EquipWashSys.Instance.Array_attrName[i])
                    {
                        strAttrName = TextData.GetText(EquipWashSys.Instance.Array_attrTextID[i]);
                        break;
                    }
                }

                HandleErrorWindow.m_titleStr = TextData.GetText(192803);
                HandleErrorWindow.m_contentStr = TextData.GetText(192820, strAttrName);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);

                HandleNeedSelectResult(msg.body.equipAutoWashRsp.wash_attr, msg.body.equipAutoWashRsp.case_id);
                return;
            }

            m_selectItem.m_equipID.case_id = msg.body.equipAutoWashRsp.case_id;
            int nOldScore = m_selectItem.m_score;
            int old_total_power = CombatValue.GetCurrentTotalAttackCombat();
            // The attributes are stored on the item before the shown score change is computed from
            // its new score.
            SaveWashResult(msg.body.equipAutoWashRsp.wash_attr);
            int nShowScore =  m_selectItem.m_score - nOldScore;
            ShowAutoResultTips(bSave);
            if (bSave)
            {
                SaveWashGrade(msg.body.equipAutoWashRsp.grade);
                m_selectItem.UpdateWashAdvance(false);
                ShowCombatValue(old_total_power);

                if (m_strCondition == Str_attrZdl)
                {
                    if (nShowScore <= -5)
                    {
                        Debug.LogError("自动洗炼保存 但战力减少：" + nShowScore);
                    }

                    // For the score condition a saved round shows at least 0, for example −3 shows
                    // as 0. Drops of 5 or more are also logged.
                    nShowScore = Math.Max(nShowScore, 0);
                }  
            }
            else
            {
                SaveLockAttrWashValue(msg.body.equipAutoWashRsp.wash_attr);
                // Unsaved rounds compare the temporary score with the old one. For the score
                // condition the change shows at most −1, so +2 shows as −1.
                nShowScore = m_selectItem.CalcTempScore(msg.body.equipAutoWashRsp.wash_attr) - nOldScore;
                if (m_strCondition == Str_attrZdl)
                {
                    if (nShowScore >= 5)
                    {
                        Debug.LogError("自动洗炼不保存 但战力增加：" + nShowScore);
                    }

                    nShowScore = Math.Min(nShowScore, -1);
                }  
            }

            m_washState = EquipWashState.EWS_AutoWash;
            CalculateAddValue(msg.body.equipAutoWashRsp.wash_attr, bSave);
            RefreshWindow(msg.body.equipAutoWashRsp.wash_attr, bSave, nShowScore, (int)(ShowEffectEnum.SEE_ShowValue | ShowEffectEnum.SEE_ShowStarEffect | ShowEffectEnum.SEE_ShowStarArrow));
			
            // 请求完成后按配置的间隔向窗口发送消息,确认是否继续发送
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                // 在窗口关闭的情况下也会受到这个TimerEvent
                // 所以判断一下未洗炼时才继续请求
                if (m_washState != EquipWashState.EWS_AutoWash)
                    return ;
                string strStopAttrName = "";
                // The loop stops when its condition is met or items run out. CanWash(false)
                // suppresses the shortage tip here.
                if (IsAutoStopWash(ref strStopAttrName) || !CanWash(false))
                {
                    if (IsAutoStopWash(ref strStopAttrName))
                    {
                        HandleErrorWindow.m_titleStr = TextData.GetText(192803);
                        HandleErrorWindow.m_contentStr = TextData.GetText(192820, strStopAttrName);

                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                    }

                    StopAutoWash();
                }
                else
                {
                    SendAutoWash();
                }
            }, ConstantsData.GetValue(810820)/1000.0f);
        });
    }
    #endregion
	
	//当选中属性中洗炼增加的属性中有>=5全星的时候，给玩家进行提示，
	//让其从新选现在需要保留的属性
    private bool HasFullWashStarAttr(List<WashAttr> washAttrLs, ref string attrName)
    {
        // The threshold is the larger of the current top star and the highest raw wash_star in the
        // result. For example a top of 8 and a result star of 10 give 10.
        int nMaxWashStart = GetMaxStarLevel();

        foreach (var attr in washAttrLs)
        {
            if (attr.wash_star > nMaxWashStart)
            {
                nMaxWashStart = attr.wash_star;
            }
        }

        foreach (var attr in washAttrLs)
        {
            // Matches the first unlocked attribute whose result star is a positive multiple of 5
            // equal to that threshold.
            if (attr.locked == false && attr.wash_star > 0 && attr.wash_star % 5 == 0 && attr.wash_star == nMaxWashStart)
            {
                attrName = attr.name;
                return true;
            }
        }

        return false;
    }

    #region networkfunctions

    private void SendWashAdvance()
    {
        Transform btnTrans = GetTrans("btn_auto");
        // The auto button is greyed for the duration of the request.
        SetGray(btnTrans, true);

        var reqMsg = new CSPackageBody();
        reqMsg.equipAdvanceReq = new CSEquipAdvanceReq();
        reqMsg.equipAdvanceReq.id = m_selectItem.m_equipID.equip_id;
        reqMsg.equipAdvanceReq.case_id = m_selectItem.m_equipID.case_id;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_ADVANCE, reqMsg, delegate(SCPackage msg)
        {
            SetGray(btnTrans, false);
            ShowAdvanceEffect();
            // Order matters: the advance flag is set and all locks cleared before the attributes
            // are saved, and combat is read between so the change can be shown.
            m_selectItem.UpdateWashAdvance(true);
            m_selectItem.UpdateWashAttrLockState(false);
            int old_total_power = CombatValue.GetCurrentTotalAttackCombat();
            SaveWashResult(msg.body.equipAdvanceRsp.wash_attr);
            ShowCombatValue(old_total_power);

            m_washState = EquipWashState.EWS_Normal;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.jinjiechenggong_ui_window, true);

            // bHasAdvanceEffect keeps the just-started increase effects visible through the
            // redraw.
            RefreshWindow(null, false, 0, 0, true);
        });
    }
    #endregion
	
    //提示
    private void ShowAutoResultTips(bool bSave)
    {
        //获得 新的 洗练属性 文字提示
        if (bSave)
        {
            ShowTips(192818);   //替换成功
        }
        else
        {
            ShowTips(192819);   //替换失败
        }
    }

    /// <summary>
    /// Leaving EWS_AutoWash is enough to end the loop, because the pending timer callback checks
    /// the state and returns.
    /// </summary>
    private void StopAutoWash()
    {
        m_washState = EquipWashState.EWS_Normal;
        RefreshWindow();
    }

    private bool CanWash(bool bShowTip)
    {
        //检测道具
        int nCostNum = 0;
        int nOwnNum = 0;
        int nDiamond = 0;
        zenrelin.ResItem item = GetCostParam(ref nCostNum, ref nOwnNum, ref nDiamond);
        // Enough items always allows a wash. Otherwise diamonds are checked only when the diamond
        // option is on.
        if (nOwnNum >= nCostNum)
        {
            return true;
        }
        else if (m_bUseDiamond && nDiamond <= PackSys.CreateInstance().GetDiamond())
        {
            return true;
        }
        else
        {
            //提示窗口
            if(m_bUseDiamond)
            {
                if (bShowTip)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100030);
                }
            }
            else
            {
                if (bShowTip)
                {
                    ShowTips(TextData.GetText(192821, item.name));
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Stop test for auto wash. The score condition defers to HasFullStarAttr. Otherwise the named
    /// attribute stops the loop once its star is a positive multiple of 5 equal to the top star. A
    /// condition naming no attribute also returns true.
    /// </summary>
    private bool IsAutoStopWash(ref string strAttrName)
    {
        if (Str_attrZdl == m_strCondition)
            return HasFullStarAttr(ref strAttrName);
        foreach (var trans in EquipWashSys.Instance.m_EquipWashMap)
        {
            if (trans.Value.washAttr.m_strAttrName == m_strCondition)
            {
                int nStar = trans.Value.washAttr.m_nStart;
                if (nStar > 0 && nStar % 5 == 0 && nStar == GetMaxStarLevel())
                {
                    //采用中文替换英文
                    strAttrName = TextData.GetText(EquipWashSys.Instance.Array_attrTextID[(int) trans.Key]);
                    return true;
                }
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Finds the first unlocked attribute at the top star on a positive multiple of 5 and returns
    /// its display name.
    /// </summary>
    private bool HasFullStarAttr(ref string strAttrName)
    {
        foreach (var trans in EquipWashSys.Instance.m_EquipWashMap)
        {
            int nStar = trans.Value.washAttr.m_nStart;
            if (nStar > 0 && nStar % 5 == 0 && nStar ==
                GetMaxStarLevel() && !trans.Value.washAttr.m_bLocked)
            {
                strAttrName = TextData.GetText(EquipWashSys.Instance.Array_attrTextID[(int)trans.Key]);
                return true;
            }
        }

        return false;
    }

    //获取是否有满星但是没有锁定的属性
    private bool HasNoLockFullStarAttr()
    {
        // Reads the lock state from each line's lock_ico rather than from m_bLocked. A missing
        // line for a qualifying attribute returns false.
        int nIndex = 1;
        foreach (var trans in EquipWashSys.Instance.m_EquipWashMap)
        {
            Transform trans_attrLine = GetTrans("attrline_" + nIndex);
            nIndex++;

            int nStar = trans.Value.washAttr.m_nStart;
            if (nStar > 0 && nStar % 5 == 0 && nStar ==
                GetMaxStarLevel())
            {
                if (NullUtil.IsNull(trans_attrLine))
                    return false;
                Transform lockImage = GetTrans(trans_attrLine, "lock_ico");
                bool bLock = lockImage.gameObject.activeSelf;
                if (!bLock)
                {
                    return true;
                }
            }


        }

        return false;
    }

    /// <summary>
    /// The UI is the source of lock state. Each line's lock_ico flag is written into m_bLocked, and
    /// names are added only when a list is given. A missing line ends the walk, leaving later
    /// attributes' flags as they were.
    /// </summary>
    private void GetLockAttrName(List<string> attrLs)
    {
        int nIndex = 1;
        foreach (var trans in EquipWashSys.Instance.m_EquipWashMap)
        {
            Transform trans_attrLine = GetTrans("attrline_" + nIndex);
            if (NullUtil.IsNull(trans_attrLine))
                break;
            nIndex++;
            bool bLock = GetTrans(trans_attrLine, "lock_ico").gameObject.activeSelf;
            if (bLock && !NullUtil.IsNull(attrLs))
            {
                attrLs.Add(trans.Value.washAttr.m_strAttrName);
            }

            trans.Value.washAttr.m_bLocked = bLock;
        }
    }

    /*
     * 对服务器端传来的属性列表计算洗练增加
     * bSave 是否保存 true 是； false 否
     */
    private void CalculateAddValue(List<WashAttr> attrLs, bool bSave = false)
    {
        // Rewrites each server attribute in place as a difference from the matching map entry.
        // Locked attributes get 0. On save: value 130 against current 100 gives +30. Otherwise the
        // server's wash_value takes the same subtraction. Unmatched names are left alone.
        foreach (var attr in attrLs)
        {
            foreach (var trans in EquipWashSys.Instance.m_EquipWashMap)
            {
                if (trans.Value.washAttr.m_strAttrName == attr.name)
                {
                    if (trans.Value.washAttr.m_bLocked)
                    {
                        attr.wash_value = 0;
                        attr.wash_star = 0;
                        break;
                    }
                    if (bSave)
                    {
                        attr.wash_value = attr.value - trans.Value.washAttr.m_nValue;
                        attr.wash_star = attr.star - trans.Value.washAttr.m_nStart;
                    }
                    else
                    {
                        attr.wash_value = attr.wash_value - trans.Value.washAttr.m_nValue;
                        attr.wash_star = attr.wash_star - trans.Value.washAttr.m_nStart;
                    }
                    
                    break;
                }
            }
        }
    }
  
    /*选择属性操作前保存锁定属性洗练的临时增加值
     */
    private void SaveLockAttrWashValue(List<WashAttr> attrLs)
    {
        // With no locks nothing changes. Otherwise locked entries get their current value and star
        // as the wash result.
        List<string> lockAttrLs = new List<string>();
        GetLockAttrName(lockAttrLs);
        if (lockAttrLs.Count == 0)
            return;

        foreach (var attr in attrLs)
        {
            if (lockAttrLs.Contains(attr.name))
            {
                attr.wash_star = attr.star;
                attr.wash_value = attr.value;
            } 
        }
    }

    //重置Tweener
    private void ResetTweener(Transform trans)
    {
       // Only tweeners on active objects are found because includeInactive is false.
       UITweener[] tweener = trans.GetComponentsInChildren<UITweener>(false);
       for(int i=0; i<tweener.Length; ++i)
       {
           tweener[i].ResetToBeginning();
       }
    }

    //播放Tweener
    private void PlayTweener(Transform trans)
    {
        UITweener[] tweener = trans.GetComponentsInChildren<UITweener>(false);
        for (int i = 0; i < tweener.Length; ++i)
        {
            tweener[i].PlayForward();
        }
    }

    private void SaveWashResult(List<WashAttr> attrLs)
    {
        m_selectItem.UpdateWashAttr(attrLs);
    }

    //只有在猫房洗练的才需要缓存装备的套装属性并且看是否发生了套装属性的变化，发生了就弹框提示
    //如果在装备窗口的洗练界面，那么每一件的组装属性不一样，不需要缓存并比对，每次洗练刷新装备那用最新的就好
    private void SaveWashGrade(int nGrade)
    {
        // Items with a nonzero case_id just store the grade. Only the equipment-list path compares
        // the suit before and after and opens the suit window when its ID changes.
        if (m_selectItem.m_equipID.case_id != 0)
        {
            m_selectItem.m_wash_Grade = nGrade;
            return;
        }

        var oldWashSuit = EquipWashSys.Instance.GetPlayerEquipWashSuit();
        m_selectItem.m_wash_Grade = nGrade;
        var newWashSuit = EquipWashSys.Instance.GetPlayerEquipWashSuit();

        if (oldWashSuit.ID != newWashSuit.ID)
        {
            EquipWashAchievementWindow.SetShowWashSuitBuff(oldWashSuit, newWashSuit);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_wash_achievement_ui_window, true);
        }
    }

    private void ShowCombatValue( int oldScore)
    {
        // The total is recalculated with ReCalAttack(true) before reading the new score, and
        // ReCalAttack(false) follows. A change is only reported when the score differs.
        CombatValue.ReCalAttack(true);
        int newScore = CombatValue.GetCurrentTotalAttackCombat();
		if (oldScore != newScore)
		{
            CombatValue.HandleAttackCombatChange(oldScore, newScore);
		}

        CombatValue.ReCalAttack(false);
    }

    protected void OnDestroy()
    {
        // Resets the prompt suppression and the auto-wash watchdog so a new window starts clean.
        m_bShowNoLockTips = true;
        m_fLastAutoSendTime = 0.0f;
    }

    #region effect

    private delegate void StarTweenCallBack();

    private void HideStarTween(Transform transItem)
    {
        // Both scale tweens, on the item and on its inner xilian_star, are reset and disabled so a
        // slot reused by the next redraw starts at the beginning.
        TweenScale tweenParent = transItem.GetComponent<TweenScale>();
        tweenParent.ResetToBeginning();
        tweenParent.enabled = false;

        TweenScale tween = GetTrans(transItem, "xilian_star").GetComponent<TweenScale>();
        tween.ResetToBeginning();
        tween.enabled = false;

        SetActive(transItem, false);        
    }

    private void PlayStarTween(Transform tranItem, bool bAdd, string strIcon, StarTweenCallBack callback)
    {
        SetActive(tranItem, true);

        Transform imageTran = GetTrans(tranItem, "xilian_star");
        SetSprite(imageTran, strIcon);
        SetGray(imageTran, !bAdd, false);
        TweenScale tweenScale = null;
        // A gain scales the whole item, and a loss scales only the inner image, which is greyed.
        if (bAdd)
        {
            tweenScale = tranItem.GetComponent<TweenScale>();
        }
        else
        {
            tweenScale = imageTran.GetComponent<TweenScale>();
        }
        
        tweenScale.ResetToBeginning();
        tweenScale.enabled = true;
        tweenScale.PlayForward();
        // Old finish handlers are cleared first so repeated plays don't stack callbacks. The item
        // hides itself when the tween ends.
        tweenScale.onFinished.Clear();
        tweenScale.AddOnFinished(delegate()
            {
                callback();

                //有个问题是一个OnFinished下面没有共用Tweener时，
                //tweenScale.enabled = false;不起作用（这是个unity和ngui上的一个问题，可能会被官方fix）
                SetActive(tranItem, false);
            }
            );
    }

    private void ShowOneStar(Transform starTrans, bool bShow, string strIcon ="", bool bShowLock = false, bool bGray = false)
    {
        SetActive(starTrans, bShow);
        if (bShow)
        {
            SetSprite(starTrans, strIcon);
            UISprite sprite = starTrans.GetComponent<UISprite>();
            // Locked stars get a red tint. Greying is applied only to unlocked stars, whose color
            // is reset to white first.
            if (bShowLock)
            {
                sprite.color = new Color(249f/255f, 105f/255f, 105f/255f, 255/255f);
            }
            else
            {
                sprite.color = new Color(255f/255f, 255f/255f, 255f/255f, 255/255f);
                SetGray(starTrans, bGray, false);
            }
        }
    }

    private void ShowAdvanceEffect()
    {
        // Uses the icon of the first map entry to find each slot's increase effect.
        string strIcon = "";
        foreach (var trans in EquipWashSys.Instance.m_EquipWashMap)
        {
            strIcon = trans.Value.equipWash.icon;
            break;
        }

        for (int nAttrIndex = 1; nAttrIndex <= EquipWashSys.Instance.N_MAXATTRNUM; nAttrIndex++)
        {
            Transform trans_attrLine = GetTrans("attrline_" + nAttrIndex);
            if (NullUtil.IsNull(trans_attrLine))
                continue;
            for (int nStarIndex = 1; nStarIndex <= N_OneLineStars; nStarIndex++)
            {
                Transform starTrans = GetTrans(trans_attrLine, "star" + nStarIndex);
                if (NullUtil.IsNull(starTrans))
                    continue;

                Transform transStarEffect = GetTrans(starTrans, strIcon + "_zengjia(Clone)");

                // Deactivating and then reactivating the effect makes it run its enable logic
                // again even if it was already active.
                SetActive(transStarEffect, false);
                SetActive(transStarEffect, true);
            }
        }
    }

    #endregion

}
