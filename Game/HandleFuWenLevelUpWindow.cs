/*
 * Drives a window that raises the level of one FuWen by feeding it items from the bag. On open,
 * InitWindow resets state, RefreshLeftWindow builds the candidate list from the static m_item, and
 * RefreshQHBag fills m_bagItems with upgrade materials and spare FuWens. Clicks, long presses and
 * the quality-based auto pick change each entry's m_selectNum through SetExp. SetExp adds the exp
 * change to m_exp and queues it in m_expList. Update drains that queue frame by frame into
 * m_selectQHFuWen, rolling the previewed level up or down, and OnQHClicked sends every chosen item
 * in one level-up request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

//符石-强化
public class HandleFuWenLevelUpWindow : TopBarRoot {

    /// <summary>
    /// Cached once in SetUIElement and used as parents for later lookups: the arrows and rune panel
    /// on the left, the bag scroll view on the right.
    /// </summary>
    private Transform m_leftRootTrans;
    private Transform m_rightRootTrans;

    //中间符文
    private Transform m_runeRootTrans;
    //符文基础属性
    private Transform m_baseAttrLabelTrans;
    //套装属性
    private Transform m_taozhuangAttrLabelTrans;
    private Transform m_taozhuangRootTrans;
    //背包
    private Transform m_bagScrollViewTrans;
    /// <summary>
    /// Created on the first RefreshQHBag call; later refreshes reuse it and only reset its item
    /// count and selection index.
    /// </summary>
    private TortaDorLimitScrollView m_bagScrollView;
    /// <summary>
    /// Template cell handed to the scroll view; it is hidden in SetUIElement so only the scroll
    /// view's copies show.
    /// </summary>
    private Transform m_bagItem;
    /// <summary>
    /// Index into m_qhFuWens of the FuWen being fed; most methods return early when it is not below
    /// that list's count.
    /// </summary>
    private int m_curQHIndex = 0;
    private TortaDorButtonGroup m_buttonGroup;
    /// <summary>
    /// Running total of exp from the current selections: SetExp adds each applied change, and it is
    /// zeroed on close, in ClearSelect and before an auto pick, whose tip depends on it staying at
    /// 0.
    /// </summary>
    private float m_exp;
    private List<CScrollConstruct> m_bagScrollViewCS = new List<CScrollConstruct>();
    /// <summary>
    /// One entry per bag stack, rebuilt by GetQHBagItems; cells are named "item_&lt;index&gt;" and
    /// handlers parse that index back into this list, so an index is only valid until the next
    /// rebuild.
    /// </summary>
    private List<FuWenBagItemSelect> m_bagItems = new List<FuWenBagItemSelect>();
    //能强化的符石列表
    private List<CFuWenSys.CFuWenData> m_qhFuWens = new List<CFuWenSys.CFuWenData>();
    /// <summary>
    /// SetExp clears m_stopQHAnim whenever this is false, so a new selection lets Update resume
    /// animating.
    /// </summary>
    private bool m_isPlayQHExpAnim = false;
    private bool m_isPlayQHSucAnim = false;
    /// <summary>
    /// m_speed and m_durTime set each frame's share of a queued entry: offExp = exp * deltaTime /
    /// 0.5 * 1, so an entry of 200 at about 60 fps advances roughly 6.7 per frame and finishes in
    /// about half a second.
    /// </summary>
    private float m_speed = 1.0f;
    private float m_durTime = 0.5f;
    private int m_openQH = 0;
    /// <summary>
    /// When true, the next Update discards the queue and resets playback instead of animating; the
    /// level-up response sets it.
    /// </summary>
    private bool m_stopQHAnim = false;
    /// <summary>
    /// Queue of exp changes waiting to animate; index m_curPlayIndex is the entry being played, and
    /// AddExpToDeque folds everything after it into one tail entry.
    /// </summary>
    private List<float> m_expList = new List<float>();
    /// <summary>
    /// -1 means playback has not started; Update moves it to 0 before reading the queue.
    /// </summary>
    private int m_curPlayIndex = -1;
    /// <summary>
    /// The FuWen the window is opened for; it must be set before opening, since RefreshLeftWindow
    /// and GetFuWenBagItems read it.
    /// </summary>
    public static CFuWenSys.CFuWenData m_item;
    /// <summary>
    /// Equipment position passed to the attribute and suit text builders.
    /// </summary>
    public static EquipPos m_Pos;
    /// <summary>
    /// Preview of the target: SetQHFuWen loads it from stored data, Update moves its level and exp
    /// while the queue plays, and SetRuneItem draws from it.
    /// </summary>
    private QHEquip m_selectQHFuWen;
    /// <summary>
    /// Portion of the playing queue entry already applied; once its magnitude reaches the entry's
    /// magnitude, the entry is removed and this returns to 0.
    /// </summary>
    private float m_curStepUseExp = 0;
    /// <summary>
    /// Reset to 0 at the end of each animated Update, so it only ever holds one frame's deltaTime.
    /// </summary>
    private float m_passTime = 0;
    //选取
    private class QHEquip
    {
        /// <summary>
        /// QHEquip holds the previewed level, exp and the config rows for the current, previous and
        /// next level; m_fullExp is the current row's exp times the item's costc.
        /// </summary>
        public int m_ID;
        public ResItem m_equipConfig;
        public int m_lv;
        /// <summary>
        /// m_prevConfig and m_nextConfig are null past the ends of the level table, which is what
        /// stops the level-rolling loops in Update.
        /// </summary>
        public ResFuWenLevel m_upgradeConfig;
        public ResFuWenLevel m_prevConfig;
        public ResFuWenLevel m_nextConfig;
        /// <summary>
        /// Can drop below 0 or exceed m_fullExp within a frame, before Update carries it across
        /// levels.
        /// </summary>
        public float m_curExp;
        public float m_fullExp;
    }
    /// <summary>
    /// A bag entry is either a FuWen stack (m_data set) or a plain material (m_data null, m_item
    /// set); m_num is inherited and holds the stack count.
    /// </summary>
    public class FuWenBagItemSelect : CFuWenSys.CBagData
    {
        private int _selectNum = 0;
        public ResItem m_item = null;
        /// <summary>
        /// Selected means at least one unit is chosen; the setter below does no clamping, and
        /// SetExp is what keeps m_selectNum within 0..m_num.
        /// </summary>
        public bool m_select { get { return _selectNum > 0; } }
        public int m_selectNum
        {
            get { return _selectNum; }
            set { _selectNum = value; }
        }
    }
    /// <summary>
    /// Opening resets the animation flags and rebuilds both panels; closing stops every coroutine,
    /// including the press-repeat, clears m_exp and raises
    /// UI_Msg_RefreshFuWenMainWindowTopRedPoint.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 1)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            // The success effect starts hidden so the level-up callback can restart it by turning
            // it off and on again.
            SetActive(GetTrans("fx_chiban_qianghuachenggong"), false);
            m_openQH = 0;
            m_curQHIndex = 0;
            m_isPlayQHExpAnim = false;
            m_isPlayQHSucAnim = false;
            m_stopQHAnim = false;
            InitTopBar();
            InitWindowDetail();
            SetActive(GetTrans("helpBtn"), false);       
        }
        else
        {
            m_exp = 0;
            StopAllCoroutines();
            m_isPlayQHSucAnim = false;
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshFuWenMainWindowTopRedPoint);
        }
    }
    //创建后调用
    protected override void CreateWindow()
    {
        // Elements are looked up once per creation, before any handler can use them; both handlers
        // below do nothing while the window is closed.
        base.CreateWindow();
        SetUIElement();
        SetEventHandler();
    }

    /// <summary>
    /// Caches the transforms the rest of the window reads, hides the template cell and sets both
    /// section titles from TextData ids.
    /// </summary>
    private void SetUIElement()
    {
        //符文强化
        m_leftRootTrans = GetTrans("left_root");
        m_rightRootTrans = GetTrans("right_root");
        m_baseAttrLabelTrans = GetTrans(GetTrans("base_attr_root"), "txt");
        m_taozhuangRootTrans = GetTrans("taozhuang_attr_root");
        m_taozhuangAttrLabelTrans = GetTrans(m_taozhuangRootTrans, "txt");
        m_bagScrollViewTrans = GetTrans(m_rightRootTrans, "ScrollView");
        m_bagItem = GetTrans(GetTrans("item_root"), "bag_item");
        m_runeRootTrans = GetTrans(m_leftRootTrans, "rune");
        SetActive(m_bagItem, false);
        SetLabel(GetTrans(GetTrans("base_attr_root"), "name"), TextData.GetText(185023));
        SetLabel(GetTrans(m_taozhuangRootTrans, "name"), TextData.GetText(185024));
    }
    private void SetEventHandler()
    {
        // The quality tips window opened by OnAutoAddClicked reports its choice through this
        // event.
        EventSys.Instance.AddHander(EEventType.SelectQualityTips, OnSelectQualityTips);
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshFuWenMainWindowBag, (x, y, z) =>
        {
            if (m_open)
                RefreshQHBag();
        });
    }

    /// <summary>
    /// Auto pick: param1 is a quality bitmask and param2 must be 3, the state OnAutoAddClicked
    /// passes when opening the tips window. It resets the preview and selections, then walks the
    /// sorted bag adding one unit at a time while CanAddExp accepts the new total.
    /// </summary>
    private void OnSelectQualityTips(EEventType eventId, object param1, object param2)
    {
        if (!m_open)
            return;
        if ((int)param2 != 3)
            return;
        if (m_qhFuWens.Count <= m_curQHIndex)
            return;
        int quality = (int)param1;
        // The chosen mask is stored on the CFuWenSys instance as well as used for this pick.
        CFuWenSys.Instance.m_strength_quality = quality;
        m_exp = 0;
        bool isSelect = false;
        bool isFullLevel = false;
        // The preview is reset to the stored level and exp before anything is added, so the
        // animation starts from the real state.
        SetQHFuWen();
        RefreshQHWindow(m_curQHIndex, m_qhFuWens[m_curQHIndex].m_baseData.m_level);
        // ClearSelect may rebuild m_bagItems through RefreshQHBag, so the loop below walks the
        // fresh list.
        ClearSelect();
        int selectCount = 0;
        // Bag order from SortQHBagItem decides which stacks are taken first; the count of selected
        // units is capped near 300.
        for (int i = 0; i < m_bagItems.Count; ++i)
        {
            if (selectCount >= 300)
                break;
            FuWenBagItemSelect fuWen = m_bagItems[i];
            if (null == fuWen.m_data)
            {
                if (null != fuWen.m_item && CheckQuality(fuWen.m_item.quality, quality))
                {
                    isSelect = true;
                    // Each unit is tested on its own, and a refused unit does not end the loop, so
                    // later units with less exp can still fit.
                    for (int num = 0; num < fuWen.m_num; ++num)
                    {
                        if(selectCount > 300)
                            break;
                        int provideExp = GetProvideExp(fuWen, true);
                        if (CFuWenSys.CanAddExp(m_qhFuWens[m_curQHIndex], GetCurSelectedExp() + provideExp))
                        {
                            SetExp(fuWen, 1);
                            selectCount++;
                        }
                    }
                }
            }
            else
            {
                if (CheckQuality(fuWen.m_data.m_itemInfo.quality, quality))
                {
                    isSelect = true;
                    for (int num = 0; num < fuWen.m_num; ++num)
                    {
                        if(selectCount > 300)
                            break;
                        int provideExp = GetProvideExp(fuWen, true);
                        if (CFuWenSys.CanAddExp(m_qhFuWens[m_curQHIndex], GetCurSelectedExp() + provideExp))
                        {
                            SetExp(fuWen, 1);
                            selectCount++;
                        }
                    }
                }
            }
        }
        // A mask of 0 matches no quality, so it only clears the selection; otherwise a tip is
        // shown when matching items existed but none could be added (m_exp stayed 0).
        if (quality != 0)
        {
            if (isSelect && m_exp <= 0)
            {
                if (isFullLevel)
                {
                    WindowRoot.ShowTips(TextData.GetText(1782));
                }
                else
                {
                    WindowRoot.ShowTips(TextData.GetText(185067));
                }
            }
        }
        // Redraws the cells so their ticks and counts match the new selection.
        m_bagScrollView.InitItemCount(m_bagItems.Count, true);
        m_bagScrollView.SelectIndex = -1;
    }

    /// <summary>
    /// Recomputes from scratch the exp of every selected unit: per-unit exp times m_selectNum, each
    /// entry counted once. Example: a material stack with 3 of 50 chosen plus one FuWen worth 120
    /// gives 270.
    /// </summary>
    private int GetCurSelectedExp()
    {        
        int curSelectedExp = 0;
        for (int i = 0; i < m_bagItems.Count; ++i)
        {
            FuWenBagItemSelect bagItem = m_bagItems[i];
            if (null != bagItem.m_data && bagItem.m_select)
            {
                curSelectedExp += GetProvideExp(bagItem, true) * bagItem.m_selectNum;
            }
            else if (null != bagItem.m_item && bagItem.m_select)
            {
                curSelectedExp += GetProvideExp(bagItem, true) * bagItem.m_selectNum;
            }
        }
        return curSelectedExp;
    }
    /// <summary>
    /// Maps the flag bits 1, 2, 4 and 8 to quality values 0, 1, 3 and 5; e.g. flag 6 accepts
    /// quality 1 or 3, and any other quality never matches.
    /// </summary>
    private bool CheckQuality(int quality, int flag)
    {
        if ((flag & 1) != 0 && quality == 0) return true;
        if ((flag & 2) != 0 && quality == 1) return true;
        if ((flag & 4) != 0 && quality == 3) return true;
        if ((flag & 8) != 0 && quality == 5) return true;
        return false;
    }

    /// <summary>
    /// Exp of a single unit, negated when removing (select false): FuWen entries use
    /// CalcExpProvide, materials use their first attr value, and a material without attrs gives 0.
    /// </summary>
    private int GetProvideExp(FuWenBagItemSelect bi,bool select)
    {
        int provideExp = 0;
        if (null != bi.m_data)
            provideExp = CFuWenSys.CalcExpProvide(bi.m_data, true) * (select ? 1 : -1);
        else if (bi.m_item.attr.Count > 0)
        {
            provideExp = bi.m_item.attr[0] * (select ? 1: -1);
        }
        else
            provideExp = 0;
        return provideExp;
    }

    /// <summary>
    /// Changes the selection by addNum, clamped to 0..m_num, and queues only the change actually
    /// applied. Example: m_num 5, 4 selected, addNum +3 gives 5 selected and one unit's exp queued.
    /// With no change it returns early, so nothing is queued or redrawn.
    /// </summary>
    private void SetExp(FuWenBagItemSelect bi, int addNum)
    {
        int tmpSelect = bi.m_selectNum;
        bi.m_selectNum += addNum;
        if (bi.m_selectNum < 0)
            bi.m_selectNum = 0;
        if (bi.m_selectNum > bi.m_num)
            bi.m_selectNum = bi.m_num;
        if (tmpSelect == bi.m_selectNum)
        {
            return;
        }
        int dividend = 0;
        if (null != bi.m_data)
            dividend = CFuWenSys.CalcExpProvide(bi.m_data, true);
        else if (bi.m_item.attr.Count > 0)
            dividend = bi.m_item.attr[0];
        else
            dividend = 0;
        // addNum is recomputed as the clamped difference, so m_exp and the queue match the real
        // selection.
        addNum = bi.m_selectNum - tmpSelect;
        m_exp += addNum * dividend;        
        AddExpToDeque(addNum * dividend);
        // During a long press the cell is found again by name, the "item_" prefix plus
        // m_pressIndex under the same parent, so the cell drawn is the one whose entry changed; a
        // tick press stored the parent cell, so the same naming applies.
        if (m_isPressing > 0)
        {
            string name = m_clickOrPressTrans.name.Substring(0, 5) + m_pressIndex;
            m_clickOrPressTrans = GetTrans(m_clickOrPressTrans.parent.transform, name);
        }
        if (null != m_clickOrPressTrans)
        {
            SetActive(GetTrans(m_clickOrPressTrans, "icon_ticket"), bi.m_select);
            // Dropping an entry to zero also ends any long press, so a held remove stops once
            // nothing is left.
            if(!bi.m_select)
                ResetPressState();
            // Leveled FuWens show "+level" in another label, so their count label stays hidden;
            // other entries show "chosen/total" such as "2/5", or just the total when none are
            // chosen.
            if (null != bi.m_data && bi.m_data.m_baseData.m_level > 0)
            {
                Transform selectNumTrans = GetTrans(m_clickOrPressTrans, "select_num");
                SetActive(selectNumTrans, false);
            }
            else
            {
                Transform selectNumTrans = GetTrans(m_clickOrPressTrans, "select_num");
                SetActive(selectNumTrans, true);
                if (bi.m_selectNum > 0)
                    SetLabel(selectNumTrans, bi.m_selectNum + "/" + bi.m_num);
                else
                    SetLabel(selectNumTrans, bi.m_num);
            }
        }
        // Clearing the stop flag lets Update start playing the newly queued exp.
        if (false == m_isPlayQHExpAnim)
        {
            m_stopQHAnim = false;
        } 
    }

    /// <summary>
    /// Merges the new exp with every entry after the one playing into a single tail entry. Example:
    /// [100 playing, 40, -20] plus 30 becomes [100, 50]. A zero sum adds nothing, so selecting then
    /// deselecting the same unit cancels out.
    /// </summary>
    private void AddExpToDeque(float exp)
    {
        float tmpexp = exp;
        for (int i = m_curPlayIndex + 1; i < m_expList.Count; ++i)
        {
            tmpexp += m_expList[i];
        }
        if (m_curPlayIndex + 1 < m_expList.Count)
            m_expList.RemoveRange(m_curPlayIndex + 1, m_expList.Count - (m_curPlayIndex + 1));
        if (0 != tmpexp)
            m_expList.Add(tmpexp);
    }

    /// <summary>
    /// Each frame, while a candidate exists and no stop is pending, moves part of the playing queue
    /// entry into the preview exp, rolls the level across thresholds and redraws the left panel; a
    /// finished entry is removed. A pending stop instead clears the queue and playback state.
    /// </summary>
    void Update()
    {
        if (m_curQHIndex < m_qhFuWens.Count && false == m_stopQHAnim)
        {
            Transform sliderTrans = GetTrans(m_runeRootTrans, "slider");
            // The first animated frame starts at the head of the queue.
            if (m_curPlayIndex < 0)
                m_curPlayIndex = 0;
            if (m_curPlayIndex < m_expList.Count)
            {
                // The configs are re-read from m_lv every frame, keeping them in step with any
                // SetQHFuWen call made between frames.
                m_selectQHFuWen.m_upgradeConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv);
                m_selectQHFuWen.m_prevConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv - 1);
                m_selectQHFuWen.m_nextConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv + 1);
                float exp = m_expList[m_curPlayIndex];
                m_passTime += Time.deltaTime;
                float offExp = (exp * m_passTime / m_durTime) * m_speed;
                // Clamps the step so the applied total never passes the entry, for negative
                // entries too, by comparing magnitudes: entry -90, applied -80, step -30 is cut to
                // -10.
                if (Mathf.Abs(m_curStepUseExp + offExp) > Mathf.Abs(m_expList[m_curPlayIndex]))
                    offExp = m_expList[m_curPlayIndex] - m_curStepUseExp;
                m_curStepUseExp += offExp;
                m_selectQHFuWen.m_curExp+= offExp;
                m_selectQHFuWen.m_fullExp = m_selectQHFuWen.m_upgradeConfig.exp * m_selectQHFuWen.m_equipConfig.costc;
                // Carries surplus exp into higher levels while a next row exists. Example: full
                // 100, exp 130 becomes the next level with exp 30 and full = next row exp * costc.
                // At the last level the exp is left above full.
                while (m_selectQHFuWen.m_curExp >= m_selectQHFuWen.m_fullExp)
                {
                    if (null != m_selectQHFuWen.m_nextConfig)
                    {
                        m_selectQHFuWen.m_lv++;
                        m_selectQHFuWen.m_curExp = m_selectQHFuWen.m_curExp - m_selectQHFuWen.m_upgradeConfig.exp * m_selectQHFuWen.m_equipConfig.costc;
                        m_selectQHFuWen.m_fullExp = m_selectQHFuWen.m_nextConfig.exp * m_selectQHFuWen.m_equipConfig.costc;
                        m_selectQHFuWen.m_upgradeConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv);
                        m_selectQHFuWen.m_prevConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv - 1);
                        m_selectQHFuWen.m_nextConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv + 1);
                        
                    }
                    else
                        break;
                }
                // Negative exp borrows from lower levels: exp -20 with a previous full of 100
                // becomes the previous level with exp 80. At the lowest level it stays negative.
                while (m_selectQHFuWen.m_prevConfig != null && m_selectQHFuWen.m_curExp < 0)
                {
                    m_selectQHFuWen.m_lv--;
                    m_selectQHFuWen.m_curExp = m_selectQHFuWen.m_prevConfig.exp * m_selectQHFuWen.m_equipConfig.costc + m_selectQHFuWen.m_curExp;
                    m_selectQHFuWen.m_fullExp = m_selectQHFuWen.m_prevConfig.exp * m_selectQHFuWen.m_equipConfig.costc;
                    m_selectQHFuWen.m_upgradeConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv);
                    m_selectQHFuWen.m_prevConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv - 1);
                    m_selectQHFuWen.m_nextConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv + 1);
                    
                }
                RefreshQHWindowWhenExpAnimal();
                // A finished entry is removed while m_curPlayIndex stays 0, so the next entry
                // plays from the head; AddExpToDeque never merges into index 0, so the playing
                // entry is not changed mid-play.
                if (Mathf.Abs(m_curStepUseExp) >= Mathf.Abs(m_expList[m_curPlayIndex]))
                {
                    m_curStepUseExp = 0;
                    m_expList.RemoveAt(m_curPlayIndex);
                }
                m_passTime = 0;      
            }
        }
        else if (m_stopQHAnim)
        {
            {
                // After a stop, playback restarts from an empty queue, with later selections
                // animating from whatever state SetQHFuWen last loaded.
                m_isPlayQHExpAnim = false;
                m_stopQHAnim = false;
                m_curPlayIndex = -1;
                m_expList.Clear();
            }
        }
    }

    //--------------------------------------------------------------------------------
    private bool m_isClickHappen = false;
    /// <summary>
    /// Set when a long press fires; IsClickQHBagItem then ignores the click that arrives on
    /// release.
    /// </summary>
    private bool m_isPressHappen = false;
    private Transform m_clickOrPressTrans;
    /// <summary>
    /// 0 means no long press, 1 adds units (cell body held), 2 removes them (tick held);
    /// DoingPressAddItem loops while it is above 0.
    /// </summary>
    private int m_isPressing = 0;
    /// <summary>
    /// m_isClickHappen is set first so a long-press timer firing later sees the click and does
    /// nothing. Named buttons are dispatched, and anything else is tried as a bag cell.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        m_isClickHappen = true;
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "btn_shengji":
                OnQHClicked();
                break;
            case "btn_auto_add":
                OnAutoAddClicked();
                break;
            case "qharrowL":
                OnQHArrowClicked(-1);
                break;
            case "qharrowR":
                OnQHArrowClicked(1);
                break;
            default:
                IsClickQHBagItem(gb);
                break;
        }
    }

    /// <summary>
    /// Arms a 0.5 s timer on press; if neither a scroll drag nor a click happened since, it starts
    /// the repeating coroutine. The entry index is parsed from the cell name after its "item_"
    /// prefix, using the parent cell for a tick.
    /// </summary>
    protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetPressed(pressObj);
        string pressName = pressObj.m_GameObject.name;
        this.m_isClickHappen = false;
        // Both flags are cleared on every press, so only a drag or click after this press cancels
        // the long press.
        m_scrDraging = false;
        m_isPressHappen = false;
        //List和icon的长按处理
        if (pressName.Substring(0, 4).Equals("item"))
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() => {
                if (!m_scrDraging && !m_isClickHappen)
                {
                    m_isPressing = 1;
                    m_isPressHappen = true;
                    int index = int.Parse(pressName.Substring(5));
                    m_pressIndex = index;
                    m_clickOrPressTrans = pressObj.m_GameObject.transform;
                    // Any earlier repeat is stopped so only one coroutine changes the selection.
                    if (null != m_pressAddCor)
                        StopCoroutine(m_pressAddCor);
                    m_pressAddCor = StartCoroutine(DoingPressAddItem());
                }
            }, 0.5f);
        }
        else if (pressName.Equals("icon_ticket"))
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() => {
                if (!m_scrDraging && !m_isClickHappen)
                {
                    m_isPressing = 2;
                    m_isPressHappen = true;
                    m_clickOrPressTrans = pressObj.m_GameObject.transform.parent;
                    int index = int.Parse(m_clickOrPressTrans.gameObject.name.Substring(5));
                    m_pressIndex = index;
                    if (null != m_pressAddCor)
                        StopCoroutine(m_pressAddCor);
                    m_pressAddCor = StartCoroutine(DoingPressAddItem());
                }
            }, 0.5f);
        }
    }
    /// <summary>
    /// Releasing a cell or a tick ends the repeat started by the long press.
    /// </summary>
    protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetRelease(pressObj);
        string pressName = pressObj.m_GameObject.name;
        if (pressName.Substring(0, 4).Equals("item")
            || pressName.Equals("icon_ticket"))
        {
            ResetPressState();
        }
    }
    /// <summary>
    /// Setting m_isPressing to 0 ends the coroutine's loop, and the coroutine is also stopped at
    /// once so no further unit is applied.
    /// </summary>
    private void ResetPressState()
    {
        m_pressIndex = -1;
        m_isPressing = 0;
        if (m_pressAddCor != null)
        {
            StopCoroutine(m_pressAddCor);
            m_pressAddCor = null;
        }
    }
    private bool m_scrDraging = false;
    /// <summary>
    /// Passed to the scroll view in RefreshQHBag; the flag it sets vetoes a pending long press.
    /// </summary>
    private void ScrDragCallback(GameObject gb)
    {
        m_scrDraging = true;
    }
    private Coroutine m_pressAddCor = null;
    private int m_pressIndex = -1;
    /// <summary>
    /// Every 0.1 s adds one unit (mode 1) or removes one (mode 2) of the held entry, about ten
    /// changes a second; it stops with a tip when CanAddExp refuses the new total.
    /// </summary>
    IEnumerator DoingPressAddItem()
    {
        while (m_isPressing > 0)
        {
            if (m_pressIndex >= 0)
            {
                int sign = 1;
                if (m_isPressing == 2)
                    sign = -1;
                if (m_pressIndex < m_bagItems.Count && m_pressIndex >= 0)
                {
                    FuWenBagItemSelect fuWen = m_bagItems[m_pressIndex];
                    int provideExp = GetProvideExp(fuWen, m_isPressing == 1);
                    if (!CFuWenSys.CanAddExp(m_qhFuWens[m_curQHIndex], GetCurSelectedExp() + provideExp))
                    {
                        WindowRoot.ShowTips(TextData.GetText(185067));
                        break;
                    }
                    SetExp(fuWen, sign);
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
    //--------------------------------------------------------------------------------
    private void OnQHArrowClicked(int dir)
    {
        // Moves dir steps, clamped to the candidate list, and does nothing when already at an end.
        // Switching target stops coroutines, reloads the preview, clears selections and empties
        // the exp queue.
        int index = m_curQHIndex + dir;
        if (index < 0)
            index = 0;
        else if (index >= m_qhFuWens.Count)
            index = m_qhFuWens.Count - 1;
        if (m_curQHIndex == index)
            return;
        StopAllCoroutines();
        m_isPlayQHExpAnim = false;
        m_curQHIndex = index;
        SetQHFuWen();
        RefreshQHWindow(m_curQHIndex, m_qhFuWens[m_curQHIndex].m_baseData.m_level);
        ClearSelect();
        RefreshQHArrow();
        m_curStepUseExp = 0;
        m_stopQHAnim = false;
        m_curPlayIndex = -1;
        m_expList.Clear();
    }

    /// <summary>
    /// Groups the selection for the request: each chosen unit of a leveled FuWen becomes its own
    /// FuwenItem with ID, exp, case ID and level, while materials and level-0 FuWen stacks are
    /// summed per item ID into BagItems, so 3 and 2 units of the same ID send one BagItem of 5.
    /// With nothing chosen, it shows a tip and sends nothing.
    /// </summary>
    private void OnQHClicked()
    {
        if (m_curQHIndex >= m_qhFuWens.Count)
            return;
        List<FuwenItem> fuwenLst = new List<FuwenItem>();
        List<BagItem> bagLst = new List<BagItem>();
        for(int i = 0; i < m_bagItems.Count; ++i)
        {
            FuWenBagItemSelect item = m_bagItems[i];
            if (item.m_select)
            {
                if (item.m_data != null && item.m_data.m_baseData != null && item.m_data.m_baseData.m_level > 0)
                {
                    for (int num = 0; num < item.m_selectNum; ++num)
                    {
                        FuwenItem fuwen = new FuwenItem();
                        fuwen.fuwen_id = item.m_data.m_baseData.m_ID;
                        fuwen.exp = item.m_data.m_baseData.m_exp;
                        fuwen.case_id = item.m_data.m_baseData.m_caseID;
                        fuwen.level = item.m_data.m_baseData.m_level;
                        fuwenLst.Add(fuwen);
                    }
                }
                else
                {
                    bool isFind = false;
                    for (int bagIndex = 0; bagIndex < bagLst.Count; ++bagIndex)
                    {
                        if (bagLst[bagIndex].id == item.m_item.ID)
                        {
                            bagLst[bagIndex].num += item.m_selectNum;
                            isFind = true;
                            break;
                        }
                    }
                    if (isFind == false)
                    {
                        BagItem bag = new BagItem();
                        bag.id = item.m_item.ID;
                        bag.num = item.m_selectNum;
                        bagLst.Add(bag);
                    }
                }
            }
        }
        if (fuwenLst.Count <= 0 && bagLst.Count <= 0)
        {
            WindowRoot.ShowTips(TextData.GetText(103050));
            return;
        }
        CFuWenSys.CFuWenData fuwen1 = m_qhFuWens[m_curQHIndex];
        // On response the animation is stopped (Update clears the queue next frame), the stored
        // FuWen is replaced when data is returned, the panel and preview are reloaded, and the
        // success effect is restarted by hiding then showing it, followed by a sound.
        CFuWenSys.Instance.SendFuWenLevelUpReq(fuwen1.m_pos, fuwen1.m_baseData.m_attrType, fuwen1, bagLst, fuwenLst, (data) =>
        {
            m_stopQHAnim = true;
            if (null != data)
                m_qhFuWens[m_curQHIndex] = data;
            RefreshQHWindow(m_curQHIndex, m_qhFuWens[m_curQHIndex].m_baseData.m_level);
            SetQHFuWen();
            SetActive(GetTrans("fx_chiban_qianghuachenggong"), false);
            SetActive(GetTrans("fx_chiban_qianghuachenggong"), true);
            SoundManager.instance.PlaySounds(EnumUISounds.UI_zhenfa_qianghua);
        });

    }
    /// <summary>
    /// Opens the quality tips window with state 3; OnSelectQualityTips acts only on events carrying
    /// that state.
    /// </summary>
    private void OnAutoAddClicked()
    {
        //打开快速选择提示界面
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, true, 3);
    }

    /// <summary>
    /// A body click adds one unit and a tick click removes one, the index coming from the cell
    /// name; clicks ending a long press are ignored.
    /// </summary>
    private bool IsClickQHBagItem(GameObject go)
    {
        string name = go.name;
        if (m_isPressHappen)
            return false;
        if (name.Substring(0, 4).Equals("item"))
        {
            int index = int.Parse(name.Substring(5));
            OnQHBagItemClicked(index, go.transform, 1);
            return true;
        }
        else if (name.Equals("icon_ticket"))
        {
            Transform parent = go.transform.parent;
            string parentStr = parent.name;
            int index = int.Parse(parentStr.Substring(5));
            OnQHBagItemClicked(index, parent, -1);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Refuses, with a tip, any change after which CanAddExp rejects the selected total; otherwise
    /// it remembers the cell so SetExp redraws it.
    /// </summary>
    private void OnQHBagItemClicked(int index, Transform trans, int sign)
    {
        if (index >= m_bagItems.Count)
            return;
        FuWenBagItemSelect bagItem = m_bagItems[index];
        int provideExp = GetProvideExp(bagItem, sign == 1);
        if (!CFuWenSys.CanAddExp(m_qhFuWens[m_curQHIndex], GetCurSelectedExp() + provideExp))
        {
            WindowRoot.ShowTips(TextData.GetText(185067));
            return;
        }
        m_clickOrPressTrans = trans;
        SetExp(bagItem, sign);
    }

    //--------------------------------------------------------------------------------
    private void InitWindowDetail()
    {
        // The left panel is built first so m_qhFuWens and m_curQHIndex are set before
        // GetFuWenBagItems reads the current target.
        SetActive(GetTrans("fx_qianghuachenggong_ui"), false);
        RefreshLeftWindow();
        RefreshQHBag();
    }
    /// <summary>
    /// Draws the target at curlevel: the name gets "+level" only above level 0, and the exp text
    /// and slider come from the preview, e.g. 30 of 100 fills the slider to 0.3. It returns early
    /// when the item info or the level row is missing.
    /// </summary>
    private void SetRuneItem(CFuWenSys.CFuWenData fuwen, int curlevel)
    {
        ResItem Cfg = fuwen.m_itemInfo;
        if (Cfg == null)
            return;
        ResFuWenLevel levelCfg = CFuWenSys.GetResFuBenLevel(curlevel);
        if (levelCfg == null)
            return;
        Transform grid = m_runeRootTrans;
        Transform icon = GetTrans(grid, "icon");
        Transform levelFrame = GetTrans(grid, "frame2");
        Transform nameTrans = GetTrans(grid, "rune_name");
        Transform attrTrans = GetTrans(grid, "rune_shuxing");
        Transform expTrans = GetTrans(grid, "rune_exp");
        Transform sliderTrans = GetTrans(grid, "slider");
        LoadIcon(icon, Cfg.icon);
        SetQulity(levelFrame, Cfg.quality);
        CheckGemIsCanShow(icon, Cfg, true, icon);
        string str = "";
        if (curlevel > 0)
            str = WindowRoot.GetqulityColor(Cfg.quality) + TortaDorTools.AssembleStr(Cfg.name, "+", curlevel);
        else
            str = WindowRoot.GetqulityColor(Cfg.quality) + Cfg.name;
        SetLabel(nameTrans, str);
        SetLabel(attrTrans,TextData.GetText(185032, CFuWenSys.GetFuWenTypeText(fuwen.m_baseData.m_attrType)));
        int curexp = (int)m_selectQHFuWen.m_curExp;
        int fullexp = (int)m_selectQHFuWen.m_fullExp;
        string exp = "[05d300]" + TortaDorTools.AssembleStr(TextData.GetText(185033),": ",curlevel," ","(", curexp, "/", fullexp, ")");
        SetLabel(expTrans, exp);
        float val = m_selectQHFuWen.m_curExp / (float)m_selectQHFuWen.m_fullExp;
        SetSlider(sliderTrans, val);
    }
    /// <summary>
    /// Fetches the equipment at pos so the base attribute text can take it into account.
    /// </summary>
    private void SetBaseAttr(CFuWenSys.CFuWenData data, EquipPos pos, int level)
    {
        EquipData equipData = EquipSys.Instance.GetEquipedEquip((int)pos);
        SetLabel(m_baseAttrLabelTrans, CFuWenSys.GetBaseAttrText(data, pos, equipData, level, true));
    }
    /// <summary>
    /// For a FuWen with a suit, every member of its first suit is shown grayed in the slot named
    /// "rune&lt;attrType&gt;", then members owned at pos are un-grayed and the suit text is set;
    /// without a suit the section is hidden.
    /// </summary>
    private void SetTaoZhuangDetail(CFuWenSys.CFuWenData data, EquipPos pos, int level)
    {
        if (data.m_baseData.m_taoZhuangAttrList.Count > 0)
        {
            SetActive(m_taozhuangRootTrans, true);
            for (int i = 0; i < data.m_baseData.m_taoZhuangAttrList[0].Runeid.Count; i++)
            {
                int RuneID = data.m_baseData.m_taoZhuangAttrList[0].Runeid[i];
                CFuWenSys.CFuWenData fuwenData = new CFuWenSys.CFuWenData(RuneID, 0, 0, 0, EquipPos.None);
                Transform FuWen = GetTrans(m_taozhuangRootTrans, "rune" + fuwenData.m_baseData.m_attrType);
                SetGray(FuWen, true, false);
                SetSprite(GetTrans(FuWen, "icon"), fuwenData.m_itemInfo.icon);
                SetQulity(GetTrans(FuWen, "frame2"), fuwenData.m_itemInfo.quality);
            }
            List<CFuWenSys.CFuWenData> ownedSuitFuWens = CFuWenSys.GetOwnedFuWenInSameSuitsByID(data.m_baseData.m_ID, pos, CFuWenSys.Instance.GetOwnHoleMap());
            for (int i = 0; i < ownedSuitFuWens.Count; i++)
            {
                Transform FuWen = GetTrans(m_taozhuangRootTrans, "rune" + ownedSuitFuWens[i].m_baseData.m_attrType);
                SetGray(FuWen, false, false);
            }
            SetLabel(m_taozhuangAttrLabelTrans, CFuWenSys.GetTaoZhuangAttrText(data, pos, CFuWenSys.Instance.GetOwnHoleMap(), level, false, false));
        }
        else
        {
            SetActive(m_taozhuangRootTrans, false);
        }
    }
    //--------------------------------------------------------------------------------
    private void RefreshLeftWindow()
    {
        // Candidates are m_item alone when it is unequipped, otherwise each open hole at its
        // position that holds a FuWen. m_curQHIndex then points at the candidate matching m_item
        // by ID, level and case ID, keeping its previous value (0 after opening) when none
        // matches.
        m_qhFuWens.Clear();
        if (m_item.m_pos == EquipPos.None)
        {
            m_qhFuWens.Add(m_item);
        }
        else
        {
            Dictionary<int, CFuWenSys.CHoleData> list = CFuWenSys.Instance.GetHoleDataByPos(m_item.m_pos);
            foreach (CFuWenSys.CHoleData hole in list.Values)
            {
                if (!hole.m_open || null == hole.m_data)
                    continue;      
                m_qhFuWens.Add(hole.m_data);
            }
        }
        // With no candidates nothing is drawn, and the index checks elsewhere keep the window
        // idle.
        if (m_qhFuWens.Count <= 0)
            return;
        for (int i = 0; i < m_qhFuWens.Count; ++i)
        {
            if (m_item.m_baseData.m_ID == m_qhFuWens[i].m_baseData.m_ID && m_item.m_baseData.m_level == m_qhFuWens[i].m_baseData.m_level
                && m_item.m_baseData.m_caseID == m_qhFuWens[i].m_baseData.m_caseID)
            {
                m_curQHIndex = i;
                break;
            }
        }
        if (m_curQHIndex >= m_qhFuWens.Count)
            return;
        RefreshQHArrow();
        SetQHFuWen();
        RefreshQHWindow(m_curQHIndex, m_item.m_baseData.m_level);
    }

    /// <summary>
    /// The left arrow shows when not on the first candidate and the right when not on the last, so
    /// a single candidate hides both.
    /// </summary>
    private void RefreshQHArrow()
    {
        Transform leftArrow = GetTrans(m_leftRootTrans, "qharrowL");
        Transform rightArrow = GetTrans(m_leftRootTrans, "qharrowR");
        SetActive(leftArrow, m_curQHIndex > 0);
        SetActive(rightArrow, m_curQHIndex < m_qhFuWens.Count - 1);
    }
    /// <summary>
    /// Redraws the panel at an explicit level; RefreshQHWindowWhenExpAnimal does the same at the
    /// preview's level so the texts follow the animation.
    /// </summary>
    private void RefreshQHWindow(int index, int level)
    {
        if (index >= m_qhFuWens.Count)
            return;
        CFuWenSys.CFuWenData fuwen = m_qhFuWens[index];
        SetRuneItem(fuwen,level);
        SetBaseAttr(fuwen, m_Pos, level);
        SetTaoZhuangDetail(fuwen, m_Pos, level);
    }

    private void RefreshQHWindowWhenExpAnimal()
    {
        if (m_curQHIndex >= m_qhFuWens.Count)
            return;
        CFuWenSys.CFuWenData fuwen = m_qhFuWens[m_curQHIndex];
        SetRuneItem(fuwen, m_selectQHFuWen.m_lv);
        SetBaseAttr(fuwen, m_Pos, m_selectQHFuWen.m_lv);
        SetTaoZhuangDetail(fuwen, m_Pos, m_selectQHFuWen.m_lv);
    }

    //--------------------------------------------------------------------------------
    private void InitBagItem(Transform trans, int index)
    {
        // Scroll view callback; renaming the cell to "item_<index>" is what the click and press
        // handlers parse back into an m_bagItems index.
        if (index >= m_bagItems.Count)
            return;
        trans.name = "item_" + index;
        Transform icon = GetTrans(trans, "icon");
        Transform quality = GetTrans(trans, "quality");
        Transform ticket = GetTrans(trans, "icon_ticket");
        FuWenBagItemSelect bagItem = m_bagItems[index];
        LoadIcon(icon, bagItem.m_item.icon);
        SetQulity(quality, bagItem.m_item.quality);
        SetActive(ticket, bagItem.m_select);
        CheckGemIsCanShow(icon, bagItem.m_item, true, icon);
        Transform numTrans = GetTrans(trans, "num");
        Transform selectNumTrans = GetTrans(trans, "select_num");
        SetActive(selectNumTrans, false);
        // Leveled FuWens show "+level" with no count; level-0 FuWens and materials show
        // "chosen/total", or just the total when none are chosen.
        if (null != bagItem.m_data)
        {
            if (bagItem.m_data.m_baseData.m_level > 0)
            {
                SetActive(numTrans, true);
                SetLabel(numTrans, TortaDorTools.AssembleStr("+", bagItem.m_data.m_baseData.m_level));
            }
            else
            {
                SetActive(numTrans, false);
                SetActive(selectNumTrans, true);
                if (bagItem.m_selectNum > 0)
                    SetLabel(selectNumTrans, bagItem.m_selectNum + "/" + bagItem.m_num);
                else
                    SetLabel(selectNumTrans, bagItem.m_num);
            }
        }
        else if (null != bagItem.m_item)
        {
            SetActive(numTrans, false);
            SetActive(selectNumTrans, true);
            if (bagItem.m_selectNum > 0)
                SetLabel(selectNumTrans, bagItem.m_selectNum + "/" + bagItem.m_num);
            else
                SetLabel(selectNumTrans, bagItem.m_num);
        }
    }
   
    /// <summary>
    /// Passed to the scroll view's Init as its select and unselect callbacks; selection here is
    /// handled through the click and press handlers instead.
    /// </summary>
    private void SelectedBagItem(Transform trans, int index)
    {
    }
    private void UnSelectedBagItem(Transform trans, int index)
    {
    }

    /// <summary>
    /// Creates the scroll view once with the template cell and the callbacks above, then rebuilds
    /// the entry list, which creates fresh entries with nothing selected, and resets the cell
    /// count.
    /// </summary>
    private void RefreshQHBag()
    {
        if (null == m_bagScrollViewCS)
            m_bagScrollViewCS = new List<CScrollConstruct>();
        if (null == m_bagScrollView)
        {
            m_bagScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(m_bagScrollViewTrans.gameObject);
            m_bagScrollView.Init(m_bagScrollViewTrans, m_bagItem.gameObject, InitBagItem, SelectedBagItem, UnSelectedBagItem, new Vector2(90, 90), new Vector2(4, 6), LimitScrollViewDirection.SVD_Vertical, true, ScrDragCallback);
        }
        GetQHBagItems();
        m_bagScrollView.InitItemCount(m_bagItems.Count);
        m_bagScrollView.SelectIndex = -1;
    }

    /// <summary>
    /// Materials are gathered before FuWens and the whole list is then sorted.
    /// </summary>
    private void GetQHBagItems()
    {
        if (null == m_bagItems)
            m_bagItems = new List<FuWenBagItemSelect>();
        m_bagItems.Clear();
        GetOtherBagItems();
        GetFuWenBagItems();
        SortQHBagItem();
    }

    /// <summary>
    /// Order: type 21 first, then higher quality; type 21 entries then by ascending ID, others by
    /// higher set, then higher ID, then higher level. Example: same ID at levels 2 and 5 puts level
    /// 5 first.
    /// </summary>
    private void SortQHBagItem()
    {
        m_bagItems.Sort((wbis1, wbis2) =>
        {
            if (wbis1.m_item.type == 21 &&
                wbis2.m_item.type != 21)
                return -1;
            else if (wbis1.m_item.type != 21 &&
                wbis2.m_item.type == 21)
                return 1;
            if (wbis1.m_item.quality > wbis2.m_item.quality)
                return -1;
            else if (wbis1.m_item.quality < wbis2.m_item.quality)
                return 1;
            if (wbis1.m_item.type == 21)
                return wbis1.m_item.ID - wbis2.m_item.ID;
            if (wbis1.m_item.set > wbis2.m_item.set)
                return -1;
            else if (wbis1.m_item.set < wbis2.m_item.set)
                return 1;
            if (wbis1.m_item.ID > wbis2.m_item.ID)
                return -1;
            else if (wbis1.m_item.ID < wbis2.m_item.ID)
                return 1;
            return -wbis1.m_data.m_baseData.m_level + wbis2.m_data.m_baseData.m_level;
        });
    }

    /// <summary>
    /// The target is the current candidate, or m_item when there is none; nothing is added when the
    /// target or an item fails CheckFuWenAvailable. Level-0 copies with the same ID and case ID
    /// merge into one stack, each later copy adding 1 to m_num, while leveled FuWens always get
    /// their own entry.
    /// </summary>
    private void GetFuWenBagItems()
    {
        CFuWenSys.CFuWenData currentItem = null;
        if (m_curQHIndex >= 0 && m_qhFuWens.Count > m_curQHIndex)
            currentItem = m_qhFuWens[m_curQHIndex];
        else
            currentItem = m_item;
        CFuWenSys.Instance.ForeachFuWen((ed) =>
        {
            if (!CFuWenSys.CheckFuWenAvailable(currentItem) || !CFuWenSys.CheckFuWenAvailable(ed.m_data))
                return;
            FuWenBagItemSelect bagItem = m_bagItems.Find(item => item.m_data != null && ed.m_data.m_baseData.m_caseID == item.m_data.m_baseData.m_caseID 
                && ed.m_data.m_baseData.m_ID == item.m_data.m_baseData.m_ID && ed.m_data.m_baseData.m_level <= 0);
            if (NullUtil.IsNull(bagItem))
            {
                bagItem = new FuWenBagItemSelect();
                bagItem.m_item = ed.m_data.m_itemInfo;
                bagItem.m_data = ed.m_data;
                bagItem.m_num = ed.m_num;
                bagItem.m_selectNum = 0;
                // A stack equal to an unequipped target loses one copy so the target is not
                // offered as its own material, and a single-copy stack is dropped; for an equipped
                // target the whole stack stays.
                if (CFuWenSys.CheckFuWenEqual(ed.m_data, currentItem))
                {
                    if (currentItem.m_pos == EquipPos.None)
                    {
                        if (bagItem.m_num > 1)
                        {
                            --bagItem.m_num;
                            m_bagItems.Add(bagItem);
                        }
                    }
                    else
                        m_bagItems.Add(bagItem);
                }
                else
                    m_bagItems.Add(bagItem);
            }
            else
            {
                ++bagItem.m_num;
            }
        });
    }

    /// <summary>
    /// Adds each resource item whose type passes CheckTypeIsUpgradeMaterial, with its count taken
    /// from the pack.
    /// </summary>
    private void GetOtherBagItems()
    {
        //获取强化材料列表      
        List<zenrelin.ResItem> OtherBagItemLst = PackSys.CreateInstance().GetResItemList();
        for (int i = 0; i < OtherBagItemLst.Count; i++)
        {
            int itemType = OtherBagItemLst[i].type;
            if (CFuWenSys.CheckTypeIsUpgradeMaterial((ITEM_TYPE)itemType))
            {
                int itemNum = PackSys.CreateInstance().GetItemByID(OtherBagItemLst[i].ID).num;
                FuWenBagItemSelect sortItem = new FuWenBagItemSelect();
                sortItem.m_item = OtherBagItemLst[i];
                sortItem.m_num = itemNum;
                sortItem.m_selectNum = 0;
                m_bagItems.Add(sortItem);
            }
        }
    }

    /// <summary>
    /// Reloads the preview from the stored FuWen at lv, which defaults to its stored level, using
    /// its stored exp. m_fullExp is the level row's exp times costc, truncated to int (120 with
    /// costc 2 gives 240), or 0 when the row or item info is missing.
    /// </summary>
    private void SetQHFuWen(int lv = -1)
    {
        if (m_curQHIndex >= m_qhFuWens.Count)
            return;
        if (lv == -1)
            lv = m_qhFuWens[m_curQHIndex].m_baseData.m_level;
        if (m_selectQHFuWen == null)
        {
            m_selectQHFuWen = new QHEquip();
        }
        CFuWenSys.CFuWenData data = m_qhFuWens[m_curQHIndex];
        m_selectQHFuWen.m_ID = data.m_baseData.m_ID;
        m_selectQHFuWen.m_equipConfig = data.m_itemInfo;
        m_selectQHFuWen.m_lv = lv;        
        m_selectQHFuWen.m_upgradeConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv);
        m_selectQHFuWen.m_prevConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv - 1);
        m_selectQHFuWen.m_nextConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv + 1);
        m_selectQHFuWen.m_curExp = data.m_baseData.m_exp;
        if (m_selectQHFuWen.m_upgradeConfig == null || m_selectQHFuWen.m_equipConfig == null)
        {
            m_selectQHFuWen.m_fullExp = 0;
        }
        else
            m_selectQHFuWen.m_fullExp = (int)(m_selectQHFuWen.m_upgradeConfig.exp * m_selectQHFuWen.m_equipConfig.costc);
    }

    /// <summary>
    /// Zeroes every selection and m_exp; the bag is rebuilt and redrawn only when something had
    /// been selected.
    /// </summary>
    private void ClearSelect()
    {
        bool isSelect = false;
        for (int i = 0; i < m_bagItems.Count; ++i)
        {
            if (m_bagItems[i].m_select)
            {
                isSelect = true;
                m_bagItems[i].m_selectNum = 0;
            }
        }
        m_exp = 0;
        if (isSelect)
        {
            RefreshQHBag();
        }
    }
    /// <summary>
    /// Uses the first inactive child of AnimRoot as a floating label: it sets the text and restarts
    /// its tweens at 0.5 s, or 0.35 s at double speed. When every child is active, nothing is
    /// shown.
    /// </summary>
    private void PlaySingelEquipAnim(string str, bool isDoubleSpeed = false)
    {
        Transform animRootTrans = GetTrans(m_runeRootTrans, "AnimRoot");
        for (int i = 0; i < animRootTrans.childCount; ++i)
        {
            Transform child = animRootTrans.GetChild(i);
            if (!NGUITools.GetActive(child.gameObject))
            {               
                SetActive(child, true);
                SetLabel(child, str);
                UITweener[] tweens = child.GetComponents<UITweener>();
                for (int j = 0; j < tweens.Length; ++j)
                {
                    tweens[j].duration = 0.5f;
                    if (isDoubleSpeed)
                        tweens[j].duration  = 0.35f;
                    tweens[j].ResetToBeginning();
                    tweens[j].Play();
                
                }
                break;
            }
        }
    }
    /// <summary>
    /// Also passes the drag setting to the bag scroll view once it exists.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (null != m_bagScrollView)
        {
            m_bagScrollView.SetCanDrag(canDrag);
        }
    }
}
