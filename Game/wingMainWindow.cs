/*
 * Drives a wing screen with two tabs: one upgrades the owned wing with materials or diamonds, the
 * other socket signs into a wing's holes from a bag. A horizontal scroll of wing icons reports the
 * picked icon through SetCurrentShow, which stores m_currentSelectIndex and refreshes whichever
 * tab m_windowType names. An upgrade goes out through sendStrongReq, and its reply either jumps
 * straight to the next order or runs the PlayStrongFX coroutine. That coroutine starts a per-frame
 * exp-bar animation in Update, waits, then saves the reply into CClothesSys and redraws. The flags
 * m_noClick and m_onAttAni block clicks while these animations run, and closing the window sends
 * the hide-wing flag and a change event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

/// <summary>
/// Transforms and templates are looked up once in CreateWindow and cached in fields. Per-session
/// state is reset in InitWindow when the window opens.
/// </summary>
public class WingMainWindow : WindowRoot
{
    #region //UI相关

    //强化部分
    private Transform m_strongWindowTrans;//强化窗口
    /// <summary>
    /// Root of the sign tab. It is shown only while m_windowType is SignType, and
    /// InitWingStrongTypeWindow and InitSignTypeWindow toggle it against m_strongWindowTrans.
    /// </summary>
    private Transform m_signWindowTrans;//镶嵌窗口

    /// <summary>
    /// Horizontal wing icon scroll, created once in InitWingScrollView and reused afterwards. Its
    /// item callback is SetCurrentShow.
    /// </summary>
    private TortaDorScollView m_scrollView; //进阶技能

    /// <summary>
    /// Wing icon template, taken from the hidden "items" root by the name in m_prefabName.
    /// </summary>
    private GameObject m_wingPrefab;

    /// <summary>
    /// Vertical attribute list used while the selected wing is the owned one (m_bActive true).
    /// SetDetailWindow shows this root or the lock root, never both.
    /// </summary>
    private TortaDorScollView m_labelScrollView; //属性界面可滑动物品
    /// <summary>
    /// Attribute list used for a wing that is not the active one. It is filled from the same
    /// template list as m_labelScrollView.
    /// </summary>
    private TortaDorScollView m_labelScrollViewLock;
    /// <summary>
    /// Template index 0 in InitLabelScrollView, used for attribute rows.
    /// </summary>
    private GameObject m_labelPrefab;
    /// <summary>
    /// Template index 1 in InitLabelScrollView, used for buff description rows.
    /// </summary>
    private GameObject m_buffLabelPrefab;
    /// <summary>
    /// Name of the wing icon template child. ItemShow also appends it to each icon's new name, so
    /// icon 3 becomes "3_swing_item".
    /// </summary>
    private string m_prefabName = "swing_item";
    /// <summary>
    /// Cell size of one wing icon in the horizontal scroll.
    /// </summary>
    private Vector2 m_skillScale = new Vector2(172, 85);
    private string m_labelPrefabName = "wing_label_item";
    /// <summary>
    /// Cell size shared by both label templates.
    /// </summary>
    private Vector2 m_labelScale = new Vector2(293f, 30f);


    #endregion

    #region//变量申明

    /// <summary>
    /// Icon transforms returned by m_scrollView.GetScrollView, in the same order as the wing order
    /// keys. switchWingSelect rejects any index outside this list.
    /// </summary>
    private List<Transform> m_swingIcoTransList = new List<Transform>();

    /// <summary>
    /// Wing rows keyed by wing order, loaded again on each open in InitWindowDetail. ItemShow reads
    /// keys 0 to icon count minus one directly, so a missing key throws KeyNotFoundException.
    /// </summary>
    public Dictionary<int, ResWingItem> m_advanceWingDic; //策划配置的进阶翅膀表
    /// <summary>
    /// Wing order the UI currently shows. SetCurrentShow does nothing when asked for the value
    /// already held here, including this starting value.
    /// </summary>
    private int m_currentSelectIndex = 2; //当前选择的翅膀编号
    private int m_curSelfTap; //当前已经装备的翅膀编号 

    /// <summary>
    /// Icon picked last. SetCurrentShow clears its "hight_light" child and sets its scale back to
    /// one before highlighting the new icon.
    /// </summary>
    private Transform m_currentSelectTrans; //当前选择的翅膀图标trans
    //翅膀强化自动消耗钻石
    private bool m_autoCostDiamond = false;
    //点击按钮 不起作用的标识
    private bool m_noClick = false;

    /// <summary>
    /// Exp gained per step, taken from the server reply. Update applies them one step at a time.
    /// </summary>
    private List<wing_Expinfo> m_sliderExps = new List<wing_Expinfo>();

    /// <summary>
    /// Last step whose hit effect has been played. Starting at -1 lets step 0 trigger its effect on
    /// the first frame.
    /// </summary>
    private int m_sliderLastStep = -1;

    /// <summary>
    /// True while the attribute gains fly up. HandleWidgetClick ignores every click until the
    /// ShowAttLabelFly callback clears it.
    /// </summary>
    private bool m_onAttAni = false;

    /// <summary>
    /// Check icon under unlock_root/note_1/skipAnim, shown while isSkipAnim is true.
    /// </summary>
    private Transform m_skipAnim; //直接

    /// <summary>
    /// When true, Update moves the bar only on the last step and applies that step at once.
    /// PlayStrongFX then skips its wait, and ShowFXEffect plays no sound or effect.
    /// </summary>
    private bool isSkipAnim = false;


    /// <summary>
    /// Set by the show-wing request callbacks. Closing the window raises
    /// UI_Msg_ClothesChangeRefresh once and clears it.
    /// </summary>
    private bool m_selectWingChange; //是否选择翅膀
    /// <summary>
    /// Active tab. InitWindow maps None and any state at or above Max to WingStrongType.
    /// </summary>
    private WingType m_windowType;

    //初始化方法延迟 再三调用的问题
    private bool m_open = false;

    // 合成全部成功特效
    private Transform m_fxComposeSuc;

    //经验条动画
    private bool m_bActiveAni;
    /// <summary>
    /// Item the animation treats as already reached. It is the "before" side of the flying gains
    /// when the bar rolls over.
    /// </summary>
    private ResWingItem m_curSliderWingItem;
    /// <summary>
    /// Item whose needexp is the bar's denominator. If it is null, the animation stops on the next
    /// frame.
    /// </summary>
    private ResWingItem m_curSliderExpWingItem;
    /// <summary>
    /// Wing order during the animation. It goes up by one when a rollover reaches a row with a
    /// non-zero quality.
    /// </summary>
    private int m_curSliderOrder;
    /// <summary>
    /// Index into m_sliderExps. It advances only after the step's whole exp has been applied.
    /// </summary>
    private int m_sliderStep;
    /// <summary>
    /// Exp the bar is showing. It starts at the stored exp from before the reply and drops by
    /// needexp on each rollover.
    /// </summary>
    private float m_sliderCurrExp;
    /// <summary>
    /// Exp already applied in the current step, reset to 0 when a new step begins.
    /// </summary>
    private float m_stepUseExp;
    /// <summary>
    /// Effect slid along the bar. Its x goes from -137 at ratio 0 to 138 at ratio 1.
    /// </summary>
    private Transform m_fxTrans;
    /// <summary>
    /// Exp bar under detail_window, read by Update.
    /// </summary>
    private Transform m_expBarTrans;

    //当前选择的翅膀是否为已装备的翅膀
    private bool m_bActive = true;

    #endregion
    #region// 初始化函数

    /// <summary>
    /// Handles both opening and closing. Opening picks the tab from state and builds every view;
    /// closing sends the hide flag and reports any show-wing change.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        // The role check and camera setup run before base.InitWindow, for both open and close.
        CheckRoleBaseOpen(open, UIPageIndex.wing);
        InitCamera(open);
        base.InitWindow(open, state);
        // Both event handlers registered in CreateWindow_Sign return early until this flag is set.
        m_open = true;
        SetLabel("btn_xiexia/label", 185012);
        SetLabel("note_3", 191001);
        SetLabel("note_2", 2411);
        // In the Arabic locale, note_2 is set a second time through SetLabelForce with the same
        // text id.
        if(LocalSys.Instance.IsArab)
            SetLabelForce("note_2",2411, true);
        //全部合成成功特效
        if(m_fxComposeSuc != null)
            SetActive(m_fxComposeSuc, false);
        // Maps state to a tab. For example, 2 gives SignType, 0 gives None and then
        // WingStrongType, and 3 or more gives WingStrongType. A negative state is cast as is,
        // reaches the default branch of InitWindowByType, and closes the window.
        if (open)
        {
            m_selectWingChange = false;
            //切换类型
            if (state < (int) WingType.Max)
            {
                m_windowType = (WingType) state;
                if (m_windowType == WingType.None)
                {
                    m_windowType = WingType.WingStrongType;
                }
            }
            else
            {
                m_windowType = WingType.WingStrongType; //默认内容
            }

            InitWindowDetail();
        }
        else
        {
            // The hide toggle is only local while the window is open; the server is told about it
            // here, when the window closes.
            CClothesSys.Instance.SendWingHideReq(m_hideSelfWing);

            // The show-wing callbacks in HandleSelectWing set this flag. Other views are told to
            // refresh once, on close.
            if (m_selectWingChange)
            {
                m_selectWingChange = false; //翅膀的选择状态发生改变   关闭窗口需要通知下翅膀改变了
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ClothesChangeRefresh,1);
            }
            // Clears the compose-all flag so a request still running does not leave it set after
            // the window closes.
            CWingSignSys.Instance.m_bComposeAll = false;
        }
    }

    /// <summary>
    /// 隐藏不需要的节点
    /// </summary>
    private void InitNoUseRoot()
    {
        // Hides shared nodes that this window does not use. The "bg1" node is kept only in the
        // Arabic locale.
        SetActive(GetTrans("background_ui_root"), false);
        SetActive(GetTrans("PlayerControl"), false);
        SetActive(GetTrans("name_root"), false);
        SetActive(GetTrans("tab"), false);
        SetActive(GetTrans(GetTrans("animation_ui_roo"), "bg"), false);
        if (!LocalSys.Instance.IsArab)
        {
            SetActive(GetTrans(GetTrans("animation_ui_roo"), "bg1"), false);
        }
    }

    /// <summary>
    /// Runs once when the window is created. It caches templates and panels, and sets the static
    /// tab and note labels.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        Transform prefabTrans = GetTrans("items");
        // Hides the template root so the templates themselves never appear. They are only copied
        // by the scroll views.
        SetActive(prefabTrans, false);
        m_wingPrefab = GetTrans(prefabTrans, m_prefabName).gameObject;
        m_labelPrefab = GetTrans(prefabTrans, m_labelPrefabName).gameObject;
        m_buffLabelPrefab = GetTrans(prefabTrans, "buff_label_item").gameObject;
        m_expBarTrans = GetTrans(GetTrans("detail_window"), "exp_progress_bar");
        m_fxTrans = GetTrans(GetTrans("detail_window"), "fx_chiban_jinyantiao");
        m_autoCostDiamond = false;
        // Check icon inside the skip-animation box. DealSkipAnimBox toggles it.
        m_skipAnim = GetTrans(GetTrans(GetTrans(GetTrans("unlock_root"), "note_1"), "skipAnim"), "ico");
        m_strongWindowTrans = GetTrans("detail_window");
        m_signWindowTrans = GetTrans("sign_window");
        SetLabel(GetTrans(GetTrans("btn_type_strong"), "tablabel"), TextData.GetText(191002));
        SetLabel(GetTrans(GetTrans("btn_type_sign"), "tablabel"), TextData.GetText(191003));
        SetLabel(GetTrans(m_strongWindowTrans, "note_3"), TextData.GetText(191001));
        // This must follow the m_signWindowTrans assignment, because CreateWindow_Sign looks up
        // children under it. It also caches the tab button transforms that InitWindowDetail uses.
        CreateWindow_Sign();
        InitNoUseRoot();
        m_fxComposeSuc = GetTrans("fx_fuwen_hecheng");
        SetLabelVN("btn_xiexia/label", 185012);
    }

    /// <summary>
    /// Resets the tab buttons, loads the wing table, then builds the tab content and the icon
    /// scroll. The table must be loaded first, because both steps index it.
    /// </summary>
    private void InitWindowDetail()
    {
        SetGray(GetTrans("btn_hecheng"), false, true);
        // The sign tab button is shown only when the account level reaches the unlock level of the
        // WingSign function.
        SetActive(m_btnTypeSignTrans,CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WingSign));
        // Turns off both tab highlights, then turns on the current one, so only one tab looks
        // selected.
        SetTypeBtnStatus(WingType.WingStrongType, false);
        SetTypeBtnStatus(WingType.SignType, false);
        SetTypeBtnStatus(m_windowType, true);
        m_advanceWingDic = GameRoot.GetGameSystem<CClothesSys>().GetWingAdvanceDic();

        InitWindowByType();
        ShowWingScrollView();
        SetLabelVN("note_3", 191001);
        SetLabelVN("note_2", 2411);
        SetLabelVN("btn_xiexia", 185012);
    }

    /// <summary>
    /// Opens the panel for m_windowType. Any value other than None, WingStrongType or SignType
    /// closes the window through InitWindow(false, 0).
    /// </summary>
    private void InitWindowByType()
    {
        switch (m_windowType)
        {
            case WingType.None:
            case WingType.WingStrongType:
                InitWingStrongTypeWindow();
                break;
            case WingType.SignType:
                InitSignTypeWindow(CWingSignSysData.Signtype.All);
                break;
            default:
                InitWindow(false, 0);
                return;
        }
    }

    /// <summary>
    /// 翅膀强化
    /// </summary>
    private void InitWingStrongTypeWindow()
    {
        // Shows the strengthen panel and hides the sign panel. ShowFXEffect(5) matches no case, so
        // it only hides all four effects without sound.
        SetActive(m_strongWindowTrans, true);
        SetActive(m_signWindowTrans, false);

        //3D粒子移动位置 显示部分
        ShowFXEffect(5);

        // The "step4" shortcut is shown only once the account level reaches the EquipSystem unlock
        // level.
        if (CAccMgr.Instance.Level <
            OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipSystem))
            SetActive(GetTrans("step4"), false); //隐藏 捷径
        else
        {
            SetActive(GetTrans("step4"), true); //显示 捷径
        }

        // Updates the model first, then the panel, power, hide and show-wing checks.
        // ShowStrongWindow sets m_bActive before the views that read it.
        CheckShowWing();
        ShowStrongWindow();
        ShowPower();
        ShowHideWingBtn();
        ShowSelectWingBtn();
        // 升级红点
        SetActive(GetTrans(m_btnTypeStrongTrans, "redPoint"),
            CClothesSys.Instance.CheckWingCanAdvOrLvUp());
        // Both tab red points are refreshed here. InitSignTypeWindowCommon refreshes the same
        // pair, and the strengthen reply refreshes the strengthen dot.
        SetActive(GetTrans(m_btnTypeSignTrans,"redPoint"),
            CWingSignSys.Instance.CheckWingSignRedPoint());
    }

    /// <summary>
    /// The show-wing check is on when the selected order equals the order the server reports as
    /// shown for the UI.
    /// </summary>
    private void ShowSelectWingBtn()
    {
        int curSelectAdv = CClothesSys.Instance.m_curShowWingOrderForUI;
        Transform selectTrans = GetTrans(GetTrans("selectWing"), "ico");
        SetActive(selectTrans, m_currentSelectIndex == curSelectAdv);
    }

    /// <summary>
    /// Shows the hide icon from the local m_hideSelfWing flag only; nothing is sent.
    /// </summary>
    private void ShowHideWingBtn()
    {
        Transform hideTransform = GetTrans("hideWing");
        Transform hideTransformIcon = GetTrans(hideTransform, "ico");
        SetActive(hideTransformIcon, m_hideSelfWing);
    }

    /// <summary>
    /// 翅膀底部滑动区域
    /// </summary>
    /// <param name="isRefresh">是否刷新</param>
    private void InitWingScrollView(bool isRefresh = true)
    {
        // Clears the click block, then builds the icon scroll the first time it is needed. Later
        // opens reuse it and only resize it to the table count.
        m_noClick = false;
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("wing_scroll_view_root"),
                m_wingPrefab, m_skillScale, ScrollViewDirection.SVD_Horizontal, 1, SetCurrentShow);
            m_scrollView.m_hasShowd = false;
            m_scrollView.m_layerGetType = 3;
        }
        m_scrollView.m_noClickWhileDrag = false;
        // Asks the scroll for one icon per wing table entry and stores them in order.
        m_swingIcoTransList = m_scrollView.GetScrollView(m_advanceWingDic.Count);
        //翅膀底部滑动icon进行初始化
        for (int i = 0; i < (int)m_swingIcoTransList.Count; i++)
        {
            // Fills each icon with the table row of the same index.
            ItemShow(m_swingIcoTransList[i], i);
        }
        WingItemShowRedPoint();
        // Scrolls to the wing order the player has reached. Out-of-range orders are ignored by
        // switchWingSelect.
        switchWingSelect(CClothesSys.Instance.m_curWingOrder);
    }

    /// <summary>
    /// Used on every open; it rebuilds the icon scroll with the default refresh flag.
    /// </summary>
    private void ShowWingScrollView()
    {
        InitWingScrollView();
    }

    /// <summary>
    /// 翅膀滑动区域 设置当前节点内容
    /// </summary>
    /// <param name="trans">滑动区域 节点</param>
    /// <param name="key_index">下标</param>
    /// <param name="index">滑动区域的上限值</param>
    public void SetCurrentShow(Transform trans, int key_index, int index)
    {
        // Called by the icon scroll when an icon is picked. The third argument is used as the wing
        // order key. Picking the order already shown changes nothing.
        if (m_currentSelectIndex == index)
        {
            return;
        }
        //取消原来的选中状态
        if (m_currentSelectTrans != null)
        {
            // Returns the previous icon to normal: highlight off and scale one.
            SetActive(GetTrans(m_currentSelectTrans, "hight_light"), false);
            m_currentSelectTrans.localScale = Vector3.one;
        }
        //设定当前选择状态
        m_currentSelectTrans = trans;
        m_currentSelectIndex = index;
        // Marks the new icon: highlight on and scale 1.1, which the next pick undoes.
        SetAllActive(GetTrans(trans, "hight_light"));
        trans.localScale = Vector3.one*1.1f;
        //翅膀强化界面
        if (m_windowType == WingType.WingStrongType || m_windowType == WingType.None)
        {
            // On the strengthen tab, the left panel, power and show-wing check follow the new
            // selection.
            RefreshLeft();
            ShowPower();
            ShowSelectWingBtn();
        }
        else if (m_windowType == WingType.SignType)
        {
            // On the sign tab, the holes, power and bag marks follow the new selection, because
            // bag red points depend on m_currentSelectIndex.
            InitWingSignLeft();
            ShowPower();
            SelectBagScrollView();
        }
        // For an order beyond the one reached, a tip names the wing. On the strengthen tab the
        // tier shown is quality plus one, so quality 3 reads 4.
        if (index > GameRoot.GetGameSystem<CClothesSys>().m_curWingOrder)
        {
            ResWingItem curWingItem = m_advanceWingDic[index];
            // Only the x component of the returned vector is used, as the quality for the name
            // color.
            Vector2 qualityVec = GetQualityByAdvLevel(curWingItem.quality);
            if (m_windowType == WingType.WingStrongType)
            {
                ShowTips(TextData.GetText(2401, (curWingItem.quality + 1).ToString(),
                    GetQualityColorByQuality((int) qualityVec.x) + curWingItem.name)); // 注意翅膀阶级编号
            }
            else if (m_windowType == WingType.SignType)
            {
                ShowTips(TextData.GetText(191036,
                    GetQualityColorByQuality((int) qualityVec.x) + curWingItem.name)); // 注意翅膀阶级编号
            }
        }
    }
    
    /// <summary>
    /// Sets one icon from its table row. It is unlocked when index is at most the reached order.
    /// For example, with order 3, icons 0 to 3 are open and 4 and up are locked and gray.
    /// </summary>
    public void ItemShow(Transform trans, int index)
    {
        ResWingItem curWingItem = m_advanceWingDic[index];
        //设置图标
        SetSprite(GetTrans(trans, "ico"), curWingItem.icon);

        //未解锁 锁图标隐藏
        if (index <= GameRoot.GetGameSystem<CClothesSys>().m_curWingOrder)
        {
            SetActive(GetTrans(trans, "lock"), false);
            SetGray(GetTrans(trans, "ico"), false,false);
        }
        else
        { 
            //未解锁 锁图标一同显示
            SetActive(GetTrans(trans, "lock"), true);
            SetGray(GetTrans(trans, "ico"), true,false);
            
        }

        // Renames the icon to "index_swing_item", for example "4_swing_item".
        trans.name = index + "_" + m_prefabName;
    }

    /// <summary>
    /// Red points appear only on the sign tab, and only for wing positions whose sign slots are
    /// open. Any other tab turns every icon's red point off.
    /// </summary>
    public void WingItemShowRedPoint()
    {
        for (int index = 0; index < m_swingIcoTransList.Count; index ++)
        {
            if(CClothesSys.Instance.CheckWingSignPosOpen(index) && m_windowType == WingType.SignType)
                SetActive(GetTrans(m_swingIcoTransList[index], "redPoint"),CWingSignSys.Instance.m_dataManager.CheckPosRedPoint(index));
            else
                SetActive(GetTrans(m_swingIcoTransList[index], "redPoint"),false);
        }
    }
    
    /// <summary>
    /// Unlocks one icon in place without rebuilding the scroll. After an order step, the new order
    /// is passed in.
    /// </summary>
    public void UpdateWingLockStatus(int wingIndex)
    {
        SetActive(GetTrans(m_swingIcoTransList[wingIndex], "lock"), false);
        SetGray(GetTrans(m_swingIcoTransList[wingIndex], "ico"), false,false);
    }
   
    
    /// <summary>
    /// 播放飞入音效 开始刷新经验条
    /// </summary>
    /// <param name="exps"></param>
    private void DoExpBarAddAni(List<wing_Expinfo> exps)
    {
        // Takes the exp, items and order from CClothesSys before the reply is saved. PlayStrongFX
        // calls this before SaveStrongNetData, so these are the old values.
        m_sliderCurrExp = GameRoot.GetGameSystem<CClothesSys>().m_curWingExp;
        m_sliderExps = exps;
        m_curSliderWingItem = GameRoot.GetGameSystem<CClothesSys>().GetCurrentWingItem();
        m_curSliderExpWingItem = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();
        m_curSliderOrder = GameRoot.GetGameSystem<CClothesSys>().m_curWingOrder;
        //起始步骤
        m_sliderStep = 0;
        // Resetting the step to 0 and the last step to -1 makes Update play step 0's effect on its
        // first animated frame.
        m_sliderLastStep = -1;
        m_bActiveAni = true;
        // Looks the panel up again if it was destroyed, because the rollover branch in Update
        // writes stars into it.
        if (NullUtil.IsNull(m_strongWindowTrans))
        {
            m_strongWindowTrans = GetTrans("detail_window");
        }
    }

    /// <summary>
    /// Every frame, it moves the icon scroll and, while m_bActiveAni is set, advances the exp bar
    /// by part of the current step.
    /// </summary>
    protected void Update()
    {
        base.Update();
        if (m_scrollView != null)
        {
            m_scrollView.UpdateTransform();
        }
        //显示动态效果
        if (m_expBarTrans != null && m_bActiveAni)
        {
            //播放当前步骤的经验浮空字
            if (m_sliderStep > m_sliderLastStep)
            {
                // Runs once per step. A step with baoji above 1 shows effect 4, and any other step
                // shows effect 1.
                m_sliderLastStep = m_sliderStep;
                m_stepUseExp = 0;

                // Guards the list index, because the step can move past the last entry before the
                // check below stops the animation.
                if (m_sliderStep >= 0 && m_sliderStep < m_sliderExps.Count)
                {
                    if (m_sliderExps[m_sliderStep].baoji > 1)
                    {
                        ShowFXEffect(4);
                    }
                    else
                    {
                        ShowFXEffect(1);
                    }
                }
            }
            //slider
            if (m_sliderStep < 0 || m_sliderStep >= m_sliderExps.Count || m_curSliderExpWingItem == null)
            {
                //报错
                CDebug.LogError("curExr = " + m_sliderCurrExp);
                // Stops once the step has moved past the last entry, which is the normal end. It
                // also stops if there is no next item.
                m_bActiveAni = false;
            }
            else
            {
                float addExp;
                // When skipping, the last step's whole exp is applied in one frame. Earlier steps
                // are still added frame by frame but not drawn.
                if (m_sliderStep == m_sliderExps.Count - 1 && isSkipAnim)
                {
                    addExp = m_sliderExps[m_sliderStep].exp;
                }
                else
                {
                    // Adds exp at a rate of the step's exp per 0.3 seconds. For example, a 600
                    // step at deltaTime 0.02 adds 40 a frame and ends in about 15 frames.
                    addExp =   Time.deltaTime * m_sliderExps[m_sliderStep].exp /0.3f;   
                }
                // Clamps so the step never adds more than its total. For example, with 580 of 600
                // used and 40 due, only 20 is added.
                if (m_stepUseExp + addExp > m_sliderExps[m_sliderStep].exp)
                {
                    addExp = m_sliderExps[m_sliderStep].exp - m_stepUseExp;
                }

                m_stepUseExp += addExp;
                m_sliderCurrExp += addExp;
                // Fill ratio against the item being filled. For example, 250 of 1000 gives 0.25.
                float slider = m_sliderCurrExp / m_curSliderExpWingItem.needexp;
                if (slider <= 1.0f)
                {
                    CDebug.LogError("1 slider = = " + m_sliderCurrExp + "/" + m_curSliderExpWingItem.needexp);
                    // Without skipping, the bar moves every frame. With skipping, it moves only
                    // during the last step.
                    if(!isSkipAnim)
                    {
                        SetSlider(m_expBarTrans, slider);
                        // Slides the effect along the bar. For example, a ratio of 0.25 puts it at
                        // -137 + 275 × 0.25 = -68.25.
                        m_fxTrans.localPosition = new Vector3(-137f + 275f * slider, 3f, 0);
                    }
                    else if (m_sliderStep == m_sliderExps.Count - 1)
                    {
                        SetSlider(m_expBarTrans, slider);
                        m_fxTrans.localPosition = new Vector3(-137f + 275f * slider, 3f, 0);
                    }
                }
                else
                {
                    //换等级显示
                    m_sliderCurrExp -= m_curSliderExpWingItem.needexp;
                    // The bar overflowed. Subtracting needexp carries the extra over, so 1100
                    // against a need of 1000 leaves 100, and the row after the filled one is
                    // fetched.
                    ResWingItem wingItem =
                        GameRoot.GetGameSystem<CClothesSys>().GetNextWingItemByID(m_curSliderExpWingItem.ID.level,m_curSliderOrder);
                    bool changeOrder = false;
                    if (wingItem != null)
                    {
                        // A row with non-zero quality is an order step. The order goes up, all exp
                        // left in this step and later steps is added at once, and the animation
                        // ends after this frame.
                        if (wingItem.ID.quality != 0)
                        {
                            m_curSliderOrder ++;
                            m_sliderCurrExp += m_sliderExps[m_sliderStep].exp - m_stepUseExp;
                            for(int i = m_sliderStep +1; i < m_sliderExps.Count; i++)
                            {
                                m_sliderCurrExp += m_sliderExps[i].exp;
                            }
                            changeOrder = true;
                        }
        
                        //剩余多余的经验的百分比
                        slider = m_sliderCurrExp / wingItem.needexp;
                        ResWingItem nextItem = CClothesSys.Instance.GetNextWingItemByID(wingItem.ID.level,m_curSliderOrder);
                        // Without skipping, each rollover redraws the attributes, button label,
                        // gains and stars for the row just completed.
                        if (!isSkipAnim)
                        {
                            RefreshAtrributeScrollView(m_curSliderExpWingItem, wingItem);
                            ShowStrongButtonStatus(wingItem);
                            ShowAttLabelFly(m_curSliderWingItem,m_curSliderExpWingItem);
                            ShowStarAndOrder(m_strongWindowTrans, m_curSliderExpWingItem,m_curSliderOrder);
                        }
                        // Shows the completed row's score, even when skipping.
                        ShowPower(m_curSliderExpWingItem);
                        // Shifts the pair forward so the next rollover compares against the right
                        // rows.
                        m_curSliderWingItem = m_curSliderExpWingItem;
                        m_curSliderExpWingItem = wingItem;
                    }
                    else
                    {
                        // No further row, so the bar is drawn full and the animation stops.
                        m_bActiveAni = false;
                        slider = 1.0f;
                    }

                    if (changeOrder)
                    {
                        m_bActiveAni = false;
                    }
        
                    CDebug.LogError("2 slider = = " + m_sliderCurrExp + "/" + m_curSliderExpWingItem.needexp);
                    if(!isSkipAnim)
                    {
                        SetSlider(m_expBarTrans, slider);
                        m_fxTrans.localPosition = new Vector3(-137f + 275f * slider, 3f, 0);
                    }else if (m_sliderStep == m_sliderExps.Count - 1)
                    {
                        SetSlider(m_expBarTrans, slider);
                        m_fxTrans.localPosition = new Vector3(-137f + 275f * slider, 3f, 0);
                        // With skipping, the last step also writes the stars and order into the
                        // wing name node.
                        ShowStarAndOrder( GetTrans(GetTrans("detail_window"), "txt_wing_name"));
                    }
                    
                }

                // Moves to the next step only when its full exp has been applied. Clamping keeps
                // this from overshooting.
                if (m_stepUseExp >= m_sliderExps[m_sliderStep].exp)
                {
                    m_sliderStep++;
                }
            }
        }
    }

    /// <summary>
    /// 初始化属性列表
    /// </summary>
    private void InitLabelScrollView(List<CClothesSys.CAttributeLabelData> attrList, ResWingItem selectItem)
    {
        // Both lists use this two-template list: template 0 for attribute rows and template 1 for
        // buff rows, matching the CScrollGet ids below.
        List<CScrollConstruct> CS = new List<CScrollConstruct>();
        CScrollConstruct shader_temp = new CScrollConstruct(m_labelPrefab.gameObject, m_labelScale, 1);
        CS.Add(shader_temp);
        CScrollConstruct buff_temp = new CScrollConstruct(m_buffLabelPrefab.gameObject, m_labelScale, 1);
        CS.Add(buff_temp);
        // Each list is created once and then refilled on every call.
        if (m_labelScrollView == null)
        {
            //滑动条CS，滑动条滑动框的位置，滑动方向，prefabItems deault null ,isOneShow deault fase
            m_labelScrollView = new TortaDorScollView(GetTrans("label_scroll_view_root"), CS, ScrollViewDirection.SVD_Vertical);
            m_labelScrollView.m_hasShowd = false;
        }
        m_labelScrollView.m_noClickWhileDrag = false;
        if (m_labelScrollViewLock == null)
        {
            //滑动条CS，滑动条滑动框的位置，滑动方向，prefabItems deault null ,isOneShow deault fase
            m_labelScrollViewLock = new TortaDorScollView(GetTrans("label_scroll_view_root_lock"), CS, ScrollViewDirection.SVD_Vertical);
            m_labelScrollViewLock.m_hasShowd = false;
        }
        m_labelScrollViewLock.m_noClickWhileDrag = false;

        // The lock list is filled when the selected wing is not active. The two lists sit under
        // separate roots that SetDetailWindow toggles.
        TortaDorScollView tempSV = m_labelScrollView;
        if (!m_bActive)
        {
            tempSV = m_labelScrollViewLock;
        }
        List<CScrollGet> transGet = new List<CScrollGet>();
        // One attribute row per entry in attrList. The closure reads attrList, so the list must
        // not change after this call.
        transGet.Add(new CScrollGet(0, attrList.Count, (trans, transIndex) => { AttributeItemShow(trans, attrList[transIndex]); }));
        List<string> lstBuff = GetBuffArrayDesc(selectItem.buffid);

        // The buff group is added only when the item's buff ids give at least one description.
        if (selectItem != null && lstBuff.Count > 0)
        {
            transGet.Add(new CScrollGet(1, lstBuff.Count, (trans, transIndex) =>
            {
                // Each buff line is written with a fixed color tag in front of the description.
                SetLabel(GetTrans(trans, "value"), "[37c4ff]" + lstBuff[transIndex]);
            }));
        }
        tempSV.GetScrollView(transGet);
        tempSV.ResetScrollView(true);
    }

    /// <summary>
    /// Writes "name:  current" into "before". It shows "after" and the arrow only when the wing is
    /// active and the next value is above 0. A next value of 0 hides both.
    /// </summary>
    public void AttributeItemShow(Transform trans, CClothesSys.CAttributeLabelData labelData)
    {

        SetLabel(GetTrans(trans, "before"), labelData.m_attriName + ":" + "  " + labelData.m_curValue);
        SetActive(GetTrans(trans, "after"), m_bActive);
        SetActive(GetTrans(trans, "arrow"), m_bActive);
        if (m_bActive)
        {
            if (labelData.m_nextValue > 0)
            {
                SetLabel(GetTrans(trans, "after"), labelData.m_nextValue);
            }
            else
            {
                SetActive(GetTrans(trans, "after"), false);
                SetActive(GetTrans(trans, "arrow"), false);
            }
        }
    }

    /// <summary>
    /// Builds the rows in a fixed order: hp, attack, defense, magicDefense, hit, dodge, crit. A
    /// null current item gives an empty list. A null next item repeats the current values in both
    /// columns.
    /// </summary>
    private List<CClothesSys.CAttributeLabelData> GetAttributeLabelList(ResWingItem curItem, ResWingItem nextItem)
    {
        List<CClothesSys.CAttributeLabelData> labelValueList = new List<CClothesSys.CAttributeLabelData>();
        if (curItem == null)
        {
            return labelValueList;
        }
        if (nextItem == null)
        {
            nextItem = curItem;
        }

        // The first six rows appear only when the current item's value is positive, so a 0 stat
        // adds no row.
        if (curItem.hp > 0)
        {
            labelValueList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2306), curItem.hp, nextItem.hp));
        }
        if (curItem.attack > 0)
        {
            labelValueList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2307), curItem.attack, nextItem.attack));
        }
        if (curItem.defense > 0)
        {
            labelValueList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2309), curItem.defense, nextItem.defense));
        }
        if (curItem.magicDefense > 0)
        {
            labelValueList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2310), curItem.magicDefense, nextItem.magicDefense));
        }
        if (curItem.hit > 0)
        {
            labelValueList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2311), curItem.hit, nextItem.hit));
        }
        if (curItem.dodge > 0)
        {
            labelValueList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2312), curItem.dodge, nextItem.dodge));
        }
        // The crit row depends on the next item's crit being positive. It still shows the current
        // crit as its first value.
        if (nextItem.crit > 0)
        {
            labelValueList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2313), curItem.crit, nextItem.crit));
        }
        return labelValueList;


    }

    //刷新 属性界面attribute
    private void RefreshAtrributeScrollView(ResWingItem curItem, ResWingItem nextItem)
    {
        //取下一级 基础属性数值
        if(nextItem.ID.quality > 0)
        {
            // When the next row is an order step, its stats are replaced with row level + 1 at
            // quality 0. The next column then shows those stats.
            nextItem = CClothesSys.Instance.GetWingItemInfo(nextItem.ID.level+1, 0); 
        }
        
        
        // Buff lines always come from curItem, the item whose stats fill the left column.
        InitLabelScrollView(GetAttributeLabelList(curItem, nextItem), curItem);
    }

    /// <summary>
    /// 显示通过筹码计算属性
    /// </summary>
    private void ShowWingAllAttrDesc()
    {
        // Sums the worn wing's row stats, its buff table and all socketed sign stats. It then
        // opens the attribute tips window with the total.
        CBuffAttrCalculate.CBuffAttrTable attr = new CBuffAttrCalculate.CBuffAttrTable();

        //翅膀上的属性配置 继续添加
        ResWingID selfWingID = CClothesSys.Instance.m_curWearWingID;
        // Maps the worn level and quality to a config id before looking up the row, so the stats
        // come from that mapped row.
        ResWingID checkConfigWingID = CClothesSys.Instance.GetConfigWingIDByLvAndOrder(selfWingID.level, selfWingID.quality);
        ResWingItem selfWingItem = CClothesSys.Instance.GetWingItemInfo(checkConfigWingID.level ,checkConfigWingID.quality);
        // The buff table is the base. The row's flat stats and then the sign totals are added to
        // it.
        CBuffAttrCalculate.CBuffAttrTable cbTable = CBuffAttrCalculate.GetBuffAttrTable(selfWingItem.buffid);

        //圣物添加
        cbTable.m_maxHP += selfWingItem.hp;
        cbTable.m_attack  += selfWingItem.attack;
        cbTable.m_defense  += selfWingItem.defense;
        cbTable.m_magicDefense  += selfWingItem.magicDefense;
        cbTable.m_hit += selfWingItem.hit;
        cbTable.m_dodge += selfWingItem.dodge;
        cbTable.m_crit += selfWingItem.crit;
        
        //翅膀上镶嵌的符文独立结算
        CWingSignSys.CWingSignDataManager vSsys= CWingSignSys.Instance.m_dataManager;
        AttrData vWingSignAttr = vSsys.GetSelfTotalAttr() ;
        cbTable.m_maxHP += vWingSignAttr.m_maxHP ;
        cbTable.m_attack  += vWingSignAttr.m_attack ;
        cbTable.m_defense  += vWingSignAttr.m_defense;
        cbTable.m_magicDefense  += vWingSignAttr.m_magicDefense;
        cbTable.m_hit += vWingSignAttr.m_hit;
        cbTable.m_dodge += vWingSignAttr.m_dodge;
        cbTable.m_crit += vWingSignAttr.m_crit;
        
        // attr starts empty, so these lines copy the summed table. The four rate fields come only
        // from the buff table.
        attr.m_maxHP = attr.m_maxHP + cbTable.m_maxHP;
        attr.m_attack = attr.m_attack + cbTable.m_attack;
        attr.m_defense= attr.m_defense + cbTable.m_defense;
        attr.m_magicDefense = attr.m_magicDefense + cbTable.m_magicDefense;
        attr.m_hit = attr.m_hit + cbTable.m_hit;
        attr.m_dodge = attr.m_dodge + cbTable.m_dodge;
        attr.m_crit = attr.m_crit + cbTable.m_crit;
        attr.m_physicAttackerAddRate += cbTable.m_physicAttackerAddRate;
        attr.m_magicAttackerAddRate += cbTable.m_magicAttackerAddRate;
        attr.m_attackerDamagedAddRate += cbTable.m_attackerDamagedAddRate;
        attr.m_attackedDamagedAddRate += cbTable.m_attackedDamagedAddRate;

        // The tips window reads these static fields, so they are set before it is opened.
        HandleAttributeWindow.m_attr = attr;
        HandleAttributeWindow.m_title = TextData.GetText(2412);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.attr_tips_ui_window, true);

    }
    
    /// <summary>
    /// 翅膀强化
    /// </summary>
    private void RefreshLeft()
    {
        //强化窗口 刷新
        ShowStrongWindow();
        
        // Refreshes the panel first, then shows the selected wing on the model.
        CheckShowWing();

    }

    /// <summary>
    /// Only once the WingCloth function is unlocked: it shows the selected wing's row on the model,
    /// or hides the wing when the hide flag is set.
    /// </summary>
    private void CheckShowWing()
    {
        //主窗口显示翅膀 点击下面的item
        if (CAccMgr.Instance.Level >= (int)OpenFunctionAdvanceSys.Instance.GetConditionLevelByID((int)EnumFunctionID.WingCloth))
        {
            if (!m_hideSelfWing)
            {
                ResWingItem wingItem = m_advanceWingDic[m_currentSelectIndex];
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_MSG_SelectWing, wingItem);
            }
            else
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_MSG_HideWing, null);
            }
        }
    }
    
    private void ShowAttributeTrans(bool isHide = true)
    {
        SetActive(GetTrans("btn_strong"), isHide);
        SetActive(GetTrans("unlock_root"), isHide);
        SetActive(GetTrans("label_scroll_view_root"),isHide);
    }

    /// <summary>
    ///  翅膀强化 界面
    /// </summary>
    private void ShowStrongWindow()
    {
        // Redraws the strengthen panel for the selected order. m_bActive becomes true only when
        // the selected order is the reached one and a next row exists.
        Transform strongWindowTrs = GetTrans("detail_window");
        // Passes false through to SetGray on both buttons. The strengthen reply passes true.
        DisableStrongBtn(false);
        //未解锁翅膀
        if(m_currentSelectIndex != GameRoot.GetGameSystem<CClothesSys>().m_curWingOrder){
            SetLabel(GetTrans(strongWindowTrs, "txt_wing_name"),(
                GetQualityColorByQuality(m_advanceWingDic[m_currentSelectIndex].quality)+m_advanceWingDic[m_currentSelectIndex].name
                 ) );
            SetLabel(GetTrans(strongWindowTrs, "txt_order"), (m_currentSelectIndex + 1));
            m_bActive = false;
        }
        else
        {
            m_bActive = true;
        }

        SetActive(strongWindowTrs, true);
        SetDetailWindow(m_bActive);
        int curLv = GameRoot.GetGameSystem<CClothesSys>().m_curWearWingID.level;
        //取出 对应advance 0 阶段 相应进阶表数据
        int prefixConfigID = m_currentSelectIndex * 10 + 10;       
        ResWingItem wingItem = GameRoot.GetGameSystem<CClothesSys>().GetWingItemByIDAndAdv(prefixConfigID,m_currentSelectIndex);
        // 获得
        if (m_currentSelectIndex == CClothesSys.Instance.m_curWingOrder)
        {
            wingItem =  GameRoot.GetGameSystem<CClothesSys>().GetCurrentWingItem();            
        }
        ResWingItem nextWingItem = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();
        // No next row means the wing is at its top. The next row falls back to the current one,
        // and the lock view is forced.
        if (nextWingItem == null)
        {
            CDebug.LogError("maybe Wing is max level, can't get NextWingItem.");
            nextWingItem = wingItem;
            m_bActive = false;
            SetDetailWindow(m_bActive);
        }
        Vector2 qualityVec = GetQualityByAdvLevel(wingItem.quality);
        // Overwrites the name set above with the quality-colored name of the row actually shown.
        SetLabel(GetTrans(strongWindowTrs, "txt_wing_name"), GetQualityColorByQuality((int)qualityVec.x)
            + wingItem.name);
        //refresh
        RefreshAtrributeScrollView(wingItem, nextWingItem);
        //设置材料信息
        Transform unlockTransform = GetTrans("unlock_root");
        Transform materialRootTrans = GetTrans(unlockTransform, "material_root");
        // Material icon, quality and tool tip come from the next row's cost item.
        ResItem materialItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(nextWingItem.costid) as ResItem;
        SetSprite(GetTrans(materialRootTrans, "ico"), materialItem.icon);
        SetItemQulity(GetTrans(materialRootTrans, "quality"), materialItem);
        
        InitToolShowItem(materialRootTrans,materialItem,false);
        
        string numberStr;
        int currentNum = PackSys.CreateInstance().GetItemByID(nextWingItem.costid).num;
        // The count text uses one color tag when enough is owned and another when short. For
        // example, "3/5" gets the short color.
        if (currentNum >= nextWingItem.neednum)
        {
            numberStr = "[05d300]" + currentNum + "[f6b202]/" + nextWingItem.neednum;
        }
        else
        {
            numberStr = "[ff0e0e]" + currentNum + "[f6b202]/" + nextWingItem.neednum;
        }
        SetLabel(GetTrans(materialRootTrans, "num"), "[f6b202]" +
                                                     TortaDorTools.AssembleStr(materialItem.name , " " , numberStr));
        //阶级和星星描述
        ShowStarAndOrder(strongWindowTrs);
        // The bar's denominator is the next row's needexp, not the current row's.
        ShowExp(unlockTransform, nextWingItem);
        ShowCheckButton();
        ShowStrongButtonStatus(nextWingItem);

    }

    /// <summary>
    /// 取得 阶段星星
    /// </summary>
    /// <param name="starNum"></param>
    /// <returns></returns>
    private string GetStarNumStr(int starNum)
    {
        // Repeats "fs" once per star. For example, 3 stars give "fsfsfs" and 0 gives an empty
        // string.
        string starStr = "";
        for (int i = 0; i < starNum; i++)
        {
            starStr = starStr + "fs";
        }
        return starStr;
    }

    /// <summary>
    /// 显示 星阶级
    /// </summary>
    /// <param name="rootTrans"></param>
    private void ShowStarAndOrder(Transform rootTrans)
    {
        // Stars are the worn level modulo 10, so level 23 shows 3. A multiple of 10 at or above 10
        // shows 10, and the lock view always shows 10.
        int starNum = GameRoot.GetGameSystem<CClothesSys>().m_curWearWingID.level % 10;
        //下一级翅膀
        ResWingItem nextItem = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();
        //主角满星
        if ((starNum == 0 && GameRoot.GetGameSystem<CClothesSys>().m_curWearWingID.level >= 10)|| !m_bActive)
        {
            //获取下一级服装 超过阶级等级 星星数量重置0
            //翅膀
            starNum = 10;
        }
        // The order label follows the selected icon (index plus one), not the worn wing.
        SetLabel(GetTrans(rootTrans, "txt_order"), (m_currentSelectIndex +1));
        SetLabel(GetTrans(rootTrans, "star_num"), GetStarNumStr(starNum));
    }

    /// <summary>
    /// 显示 星阶级
    /// </summary>
    /// <param name="rootTrans"></param>
    private void ShowStarAndOrder(Transform rootTrans, ResWingItem wingItem, int order)
    {
        // Same as the other overload, but it uses the given row's level. Update uses it while
        // CClothesSys still holds the old data.
        int starNum = wingItem.ID.level % 10;
        //下一级翅膀
        ResWingItem nextItem = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItemByID(wingItem.ID.level,order);
        
        //主角满星
        if ((starNum == 0 && wingItem.ID.level >= 10)|| !m_bActive)
        {
            //获取下一级服装 超过阶级等级 星星数量重置0
            //翅膀
            starNum = 10;
        }
        SetLabel(GetTrans(rootTrans, "txt_order"), (m_currentSelectIndex +1));
        SetLabel(GetTrans(rootTrans, "star_num"), GetStarNumStr(starNum));
    }
    
    

    /// <summary>
    /// 显示经验条
    /// </summary>
    /// <param name="rootTrans"></param>
    private void ShowExp(Transform rootTrans,ResWingItem wingItem)
    {
        // The ratio is stored exp over the row's needexp, so 250 of 1000 gives 0.25, the text
        // "250/1000" and the effect at x -68.25.
        int wingExp = GameRoot.GetGameSystem<CClothesSys>().m_curWingExp;
        
        //设置进度条
        float slider = wingExp * 1.0f / wingItem.needexp;
        Transform fxTrans;
        CDebug.LogError("3 slider = = " + wingExp + "/" + wingItem.needexp);
        SetSlider(GetTrans(rootTrans, "exp_progress_bar"), slider);
        SetLabel(GetTrans(GetTrans(rootTrans, "exp_progress_bar"), "value"),  wingExp + "/" + wingItem.needexp);
        fxTrans = GetTrans(rootTrans, "fx_chiban_jinyantiao");
        fxTrans.localPosition = new Vector3(-137f + 275f * slider , 3f , 0);
    }

    /// <summary>
    /// 显示 使用钻石控件
    /// </summary>
    private void ShowCheckButton()
    {
        // The diamond option is available only when the VIP level reaches configured constant
        // 80052. Below that level it is hidden and the auto flag is forced off.
        if ((int)VipSys.Instance.GetVipLv() >= (int)ConstantsData.GetValue(80052))
        {
            SetActive(GetTrans(GetTrans("unlock_root"), "note"), true);

            Transform checkBoxTrans = GetTrans(GetTrans("unlock_root"), "checkbox");
            SetActive(GetTrans(checkBoxTrans, "checkico"), m_autoCostDiamond);
            if (m_autoCostDiamond)
            {
                SetActive(GetTrans(checkBoxTrans, "num"), true);
                SetActive(GetTrans(checkBoxTrans, "ico"), true);
                //设置钻石数量
                ResWingItem nextWingItem = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();
                // At the top row nothing further is shown. The cost label keeps its earlier text.
                if (nextWingItem == null)
                {
                    return;
                }
                ResItem materialItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(nextWingItem.costid) as ResItem;
                // Owned minus needed. Only a shortage costs diamonds: owning 2 of 5 gives -3, and
                // the cost is 3 × the material's value.
                int currentNum = PackSys.CreateInstance().GetItemByID(nextWingItem.costid).num - nextWingItem.neednum;
                int costDiamond = 0;
                if (currentNum < 0)
                {
                    costDiamond = -currentNum * materialItem.value;
                }
                SetLabel(GetTrans(checkBoxTrans, "num"), "[05d300]" + costDiamond);
            }
            else
            {
                SetActive(GetTrans(checkBoxTrans, "num"), false);
                SetActive(GetTrans(checkBoxTrans, "ico"), false);
            }
        }
        else
        {
            m_autoCostDiamond = false;
            SetActive(GetTrans(GetTrans("unlock_root"), "note"), false);
        }
    }

    /// <summary>
    /// 显示 强化按钮状态
    /// </summary>
    /// <param name="nextWing"></param>
    private void ShowStrongButtonStatus(ResWingItem nextWing)
    {
        Transform strongBtnTransfrom = GetTrans("btn_strong");
        // A next row with quality 0 or less is a star step. It gets one label, and the auto button
        // shows when active. Otherwise it is an order step with the other label and no auto
        // button.
        if (nextWing.ID.quality <= 0)
        {
            SetLabel(GetTrans(strongBtnTransfrom, "label"), TextData.GetText(400026));
            SetActive(GetTrans("btn_auto_tostar"), m_bActive);
        }
        else
        {
            SetLabel(GetTrans(strongBtnTransfrom, "label"), TextData.GetText(400027));
            SetActive(GetTrans("btn_auto_tostar"), false);
        }
       
    }

    #endregion
    #region//按钮响应
    protected override void HandleWidgetClick(GameObject gb)
    {
        //强制刷新 点击功能，动画时不可点击
        if (m_noClick || m_onAttAni)
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string clickWhatGBName = gb.name;
        int wingType = 0;
        // Names are grouped by substring, checked in this order. For example, "wingType_3" becomes
        // tab 3, and 0 if parsing fails.
        if (clickWhatGBName.Contains("wingType"))
        {
            string[] allStrs = clickWhatGBName.Split('_');
            if (allStrs.Length > 1)
            {
                int.TryParse(allStrs[1], out wingType);
            }
            clickWhatGBName = "wingType";
        }
        else if (clickWhatGBName.Contains("bagItem"))
        {
            clickWhatGBName = "bagItem";
        }
        else if (clickWhatGBName.Contains("equip"))
        {
            clickWhatGBName = "equip";
        }

        switch (clickWhatGBName)
        {
            case "btn_strong":
                HandleBtnStrong();
                break;
            case "btn_auto_tostar":
                HandleBtnStrong(true);
                break;
            case "checkbox":
                //选择是否 钻石自动补全
                HandleCheckButton();
                break;
            case "skipAnim":
                //是否跳过动画
                DealSkipAnimBox();
                break;
            case "botBtn":
                //当前选择的翅膀的下一个
                switchWingSelect(m_currentSelectIndex - 1);
                break;
            case "btn_jiban":
                HandleJibanBtn();
                break;
            case "topBtn":
                switchWingSelect(m_currentSelectIndex + 1);
                break;
            case "hideWing":
                HandleHideWing();
                break;
            case "selectWing":
                HandleSelectWing();
                break;
            case "btn_type_strong":
                SelectWindowType(WingType.WingStrongType);
                break;
            case "btn_type_sign":
                SelectWindowType(WingType.SignType);
                break;
            case "wingType":
                OnClickTab(wingType);
                break;
            case "bagItem":
                HandleClickBagItem(gb.name);
                break;
            case "equip":
                HandleClickEquipItem(gb.name);
                break;
            case "btn_wingSignSuit":
                HandleClickSuitBtn();
                break;
            case "detailBtn":
                ShowWingAllAttrDesc();
                break;
            case "btn_xiexia":
                HandleRemoveAllSign();
                break;
            case "btn_hecheng":
                HandleComposeAllSign(gb);
                break;
        }
    }

    private void HandleJibanBtn()
    {
        // Opens the bond window with argument 1.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.jiban_ui_window, true,1);
    }

    /// <summary>
    /// "手动点击技能隐身"
    /// </summary> 
    private void HandleHideWing()
    {
        // Only flips the local flag and tells the model view. The server hears about it when the
        // window closes.
        m_hideSelfWing = !m_hideSelfWing;
        Transform hideTransform = GetTrans("hideWing");
        Transform hideTransformIcon = GetTrans(hideTransform, "ico");
        SetActive(hideTransformIcon, m_hideSelfWing);
        if (m_hideSelfWing)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_MSG_HideWing, null);
        }
        else
        {
            ResWingItem wingItem = m_advanceWingDic[m_currentSelectIndex];
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_MSG_SelectWing, wingItem);

        }

    }

    /// <summary>
    /// "点击选择翅膀"
    /// </summary> 
    private void HandleSelectWing()
    {
        // A locked order cannot be chosen for display.
        if (m_currentSelectIndex > GameRoot.GetGameSystem<CClothesSys>().m_curWingOrder)
        {
            ShowTips(TextData.GetText(191042));
            return;
        }
        int curSelectAdv = CClothesSys.Instance.m_curShowWingOrderForUI;
        // If another order is shown, it asks to show the selected one. Both callbacks set
        // m_selectWingChange so closing sends the change event.
        if (m_currentSelectIndex != curSelectAdv)
        {
            CClothesSys.Instance.SendWingShowSetReq(m_currentSelectIndex, () =>
            {//设置展示翅膀标识回调
                m_selectWingChange = true; //翅膀的选择状态发生改变   关闭窗口需要通知下翅膀改变了
                SetActive(GetTrans(GetTrans("selectWing"), "ico"), true);
            });
        }
        else
        {
            // Picking the already-shown order again reverts to the reached order, unless they are
            // the same; then only a tip appears.
            if (m_currentSelectIndex != CClothesSys.Instance.m_curWingOrder)
            {
                //恢复为默认翅膀回调
                CClothesSys.Instance.SendWingShowSetReq(CClothesSys.Instance.m_curWingOrder, () =>
                {//设置展示翅膀标识回调
                    m_selectWingChange = true; //翅膀的选择状态发生改变   关闭窗口需要通知下翅膀改变了
                    SetActive(GetTrans(GetTrans("selectWing"), "ico"), false);
                });
            }
            else
            {
                ShowTips(TextData.GetText(191038));
            }
        }
    }

    /// <summary>
    /// 强化
    /// </summary>
    /// <param name="isToStar"></param>
    private void HandleBtnStrong(bool isToStar = false)
    {
        // Checks run in order: top row, then material, then VIP when auto diamonds are on. Each
        // failure shows a tip and sends nothing.
        ResWingItem nextWingItem = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();
        if (nextWingItem == null)
        {
            ShowTips(TextData.GetText(2410));
            return;
        }
        int currentNum = PackSys.CreateInstance().GetItemByID(nextWingItem.costid).num;
        if (currentNum < nextWingItem.neednum && !m_autoCostDiamond)
        {
            ShowTips(TextData.GetText(2402));
            return;
        }
        if (m_autoCostDiamond)
        {
            // With auto diamonds on but a VIP level below the constant, only a tip appears and
            // nothing is sent.
            if ((int)VipSys.Instance.GetVipLv() < ConstantsData.GetValue(80052))
            {
                //VIP等级不足
                ShowTips(TextData.GetText(64005));
            }
            else
            {
                if (isToStar)
                {
                    HandleAutoStar(nextWingItem);
                }
                else
                {
                    if (CheckCanStrong(nextWingItem))
                    {
                        SelectSendStrongReq(nextWingItem);
                    }
                }
            }
        }
        else
        {
            if (isToStar)
            {
                HandleAutoStar(nextWingItem);
            }
            else
            {
                if (CheckCanStrong(nextWingItem))
                {
                    SelectSendStrongReq(nextWingItem);
                }
            }
        }
    }

    /// <summary>
    /// 检测是否 可以发送强化请求
    /// </summary>
    /// <param name="nextLevelItem"></param>
    /// <returns></returns>
    private bool CheckCanStrong(ResWingItem nextLevelItem)
    {
        // Material shortfall is needed minus owned. With auto diamonds, the shortfall costs
        // diamonds and the material check is skipped. For example, need 5, own 2 and value 10 cost
        // 30.
        int currentNum = PackSys.CreateInstance().GetItemByID(nextLevelItem.costid).num;
        ResItem materialItem = ResourceSys.Instance.GetEntry<ResItemsList>(nextLevelItem.costid) as ResItem;
        int costMaterial = nextLevelItem.neednum - currentNum;
        int costDiamond = 0;
        if (m_autoCostDiamond)
        {
            costDiamond = (costMaterial <= 0) ? 0 : costMaterial * materialItem.value;
            costMaterial = 0;
        }
        // Diamonds are checked before material. Without auto diamonds the cost is 0, so only the
        // material check can fail.
        if (costDiamond > PackSys.CreateInstance().GetDiamond())
        {
            HandleDiamondNotEngough();
            return false;
        }
        //材料不足 弹出tips
        if (costMaterial > 0)
        {
            //提示 材料不足
            ShowTips(TextData.GetText(2402));
            return false;
        }
        return true;
    }

    /// <summary>
    /// 自动升星
    /// </summary>
    /// <param name="nextLevelItem"></param>
    private void HandleAutoStar(ResWingItem nextLevelItem)
    {
        // Auto-star sends one_key true after the same cost check as a single strengthen.
        if (CheckCanStrong(nextLevelItem))
            sendStrongReq(StrongType.AutoStar, nextLevelItem, true);
    }

    /// <summary>
    /// 选择发送翅膀强化请求
    /// </summary>
    /// <param name="nextLevelItem"></param>
    private void SelectSendStrongReq(ResWingItem nextLevelItem)
    {
        // A next row with quality above 0 is sent as an order step. Otherwise it is a common
        // strengthen. The reply handler branches on this type.
        if (nextLevelItem.ID.quality > 0)//升阶
        {
            sendStrongReq(StrongType.LevelUP, nextLevelItem);
        }
        else
        {
            //强化
            sendStrongReq(StrongType.Common, nextLevelItem);
        }
    }

    private void HandleCheckButton()
    {
        // Flips the diamond option and redraws it, including the diamond cost.
        m_autoCostDiamond = !m_autoCostDiamond;
        ShowCheckButton();
    }

    private void DealSkipAnimBox()
    {
        // Flips skipping and its check icon. An animation already running reads the new value on
        // its next frame.
        isSkipAnim = !isSkipAnim;
        SetActive(m_skipAnim, isSkipAnim);
    }

    private void switchWingSelect(int index)
    {

        // Ignores orders outside the icon list. Otherwise it scrolls the drag camera to that icon,
        // which needs m_scrollView to have been built.
        if (index < 0 || index >= m_swingIcoTransList.Count)
        {
            return;
        }
        TortaDorDraggableCamera dragCamera = m_scrollView.getDraggableCamera() as TortaDorDraggableCamera;
        dragCamera.JumpTo(m_swingIcoTransList[index].gameObject);
    }


    #endregion

    /// <summary>
    /// 显示特效
    /// 1 普通提升成功
    /// 2 升星成功
    /// 3 升阶成功
    /// 4 普通暴击
    /// </summary>
    private void ShowFXEffect(int fxType)
    {
        // Sound plays for every type except 5, and only when not skipping. All four effects are
        // hidden first, so type 5 or skipping leaves none shown.
        if (fxType != 5 && !isSkipAnim)
        {
            PlayUISound(EnumUISounds.UI_zhenfa_qianghua);
        }
        SetActive(GetTrans("fx_chiban_qianghuachenggong"), false);
        SetActive(GetTrans("fx_chiban_shengxingchenggong"), false);
        SetActive(GetTrans("fx_chiban_qianghuabaoji"), false);
        SetActive(GetTrans("fx_fxShengJie"), false);
        if (!isSkipAnim)
        {
            switch (fxType)
            {
                case 1:
                    SetActive(GetTrans("fx_chiban_qianghuachenggong"), true);
                    break;
                case 2:
                    SetActive(GetTrans("fx_chiban_shengxingchenggong"), true);
                    break;
                case 3:
                    SetActive(GetTrans("fx_fxShengJie"), true);
                    break;
                case 4:
                    SetActive(GetTrans("fx_chiban_qianghuabaoji"), true);
                    break;
            }
        }
    }
    #region// 翅膀强化传包收包功能

    private void HandleClickBagItem(string ClickGBName)
    {
        // Parses "bagItem_7" to 7 and uses it as an index into m_bagDataList. A non-numeric suffix
        // makes int.Parse throw.
        string[] allStrs = ClickGBName.Split('_');
        int bagIndex = 0;
        if (allStrs.Length > 1)
        {
            bagIndex = int.Parse(allStrs[1]);
            if (bagIndex >= 0 && bagIndex < m_bagDataList.Count)
            {
                CWingSignSysData.CWingSignBagItem tagItem = CWingSignSys.Instance.m_dataManager.GetBagItem(m_bagDataList[bagIndex]) as CWingSignSysData.CWingSignBagItem;
                if (tagItem != null)
                {
                    // The tips get the selected wing and the index CheckEmptyHoleIndexOfPos
                    // returns for it.
                    int emptyHoleIndex = CWingSignSys.Instance.m_dataManager.CheckEmptyHoleIndexOfPos(m_currentSelectIndex);
                    CWingSignSys.Instance.HandleShowWingSign(tagItem.m_sign, m_currentSelectIndex, emptyHoleIndex); // 玩家在一个tips界面中操作穿戴, 一旦换装成功 就必须刷新当前界面 直接需要关闭
                }
            }
        }
    }

    private void HandleClickEquipItem(string ClickGBName)
    {
        string[] allStrs = ClickGBName.Split('_');
        int equipIndex = 0;
        if (allStrs.Length > 1)
        {
            equipIndex = int.Parse(allStrs[1]);
            // Only holes 1 to 4 are handled, so "equip_0" and higher indexes are ignored.
            if(equipIndex > 0 && equipIndex <= 4)
            {
                CWingSignSysData.CWingSignItem tagItem = CWingSignSys.Instance.m_dataManager.GetHoleEquipItem(m_currentSelectIndex, equipIndex) as CWingSignSysData.CWingSignItem;
                if (tagItem != null)
                {
                    CWingSignSys.Instance.HandleShowWingSign(tagItem, m_currentSelectIndex, equipIndex); // 玩家在一个tips界面中操作穿戴, 一旦换装成功 就必须刷新当前界面 直接需要关闭
                }
            }
        }
    }

    /// <summary>
    /// 打开符文套装界面
    /// </summary>
    private void HandleClickSuitBtn()
    {
        // Opens the suit window for the selected wing order.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wingsign_suit_ui_window, true, m_currentSelectIndex);
    }

    #endregion
    #region// 强化成功收包方回调

    private void ShowPower()
    {
        // On the strengthen tab, the score is the total wing power, or the score of the selected
        // order's first row if it is not the reached one. On the sign tab, it is that position's
        // sign score. Any other tab shows 0.
        int score = 0;
        if (m_windowType == WingType.WingStrongType)
        {
            score = GameRoot.GetGameSystem<CClothesSys>().GetWingAddPower();
            if (m_currentSelectIndex != CClothesSys.Instance.m_curWingOrder)
            {
                // 获得
                ResWingItem wingItem =
                    GameRoot.GetGameSystem<CClothesSys>().GetWingItemByIDAndAdv(m_currentSelectIndex * 10 + 10,
                        m_currentSelectIndex);
                score = wingItem.score;
            }
            // In Turkish, the power node is moved left: to x -285 on this tab and -222 on the sign
            // tab.
            if (MultilingualSys.Instance.GetLang() == LangEnum.TR)
            {
                //土耳其语显示不完全
                Transform showValue = GetTrans("zdl");
                showValue.localPosition = new Vector3(-285, showValue.localPosition.y, showValue.localPosition.z);
            }
        }
        else if(m_windowType == WingType.SignType)
        {
            CWingSignSys vSsys = CWingSignSys.Instance;
            CWingSignSys.CWingSignDataManager vManager = vSsys.m_dataManager;
            AttrData vAttr = vManager.GetSelfAttrOfOnePos(m_currentSelectIndex);
            score = vAttr.m_score;
            if (MultilingualSys.Instance.GetLang() == LangEnum.TR)
            {
                //土耳其语显示不完全
                Transform showValue = GetTrans("zdl");
                showValue.localPosition = new Vector3(-222, showValue.localPosition.y, showValue.localPosition.z);
            }
        }
        //显示数字
        SetActive(GetTrans(GetTrans("zdl"), "value"),true);
        SetLabel(GetTrans(GetTrans("zdl"), "value"), score);
    }
    private void ShowPower(ResWingItem item)
    {
        // Only writes the number. Update uses it while rolling over rows.
        SetLabel(GetTrans(GetTrans("zdl"), "value"), item.score);
    }

    #region// 四种强化操作的包 

    /// <summary>
    /// 强化协议
    /// </summary>
    private void sendStrongReq(StrongType strongType, ResWingItem nextWingItem, bool one_key = false)
    {
        // Builds one strengthen request with avatar type 2. The diamond flag is taken when
        // sending, not when the reply arrives.
        CSPackageBody csPackageBody = new CSPackageBody();

        CSAvatarStrengthReq strongReq = new CSAvatarStrengthReq();
        strongReq.avatar_type = 2;
        strongReq.one_key = one_key;//是否自动进阶
        strongReq.use_diamond = m_autoCostDiamond;
        csPackageBody.avatarStrengthReq = strongReq;

        // The reply is handled only if its avatar type matches the request. The role red point and
        // strengthen tab dot refresh either way.
        SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_AVATAR_STRENGTH, csPackageBody, delegate (SCPackage msg)
        {
            // Passes true through to SetGray on both buttons before the reply is handled.
            // ShowStrongWindow passes false again when it redraws.
            DisableStrongBtn(true);
            SCAvatarStrengthRsp strongRsp = msg.body.avatarStrengthRsp;
            if (strongRsp.avatar_type == strongReq.avatar_type)
            {
                switch (strongType)
                {
                    case StrongType.Common:
                        showStrongCommon(strongRsp, nextWingItem);
                        break;
                    case StrongType.LevelUP:
                        //TA 翅膀进阶
                        if (strongRsp.wing_adv + 1 >= 16)
                            DataEyeSys.Instance.NewWingAdv(strongRsp.wing_adv + 1);
                        showStrongLevelUP(strongRsp, nextWingItem);
                        break;
                    case StrongType.AutoStar:
                        ShowAutoStarProgress(strongRsp, nextWingItem);
                        break;
                }
            }
            // 红点状态
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_MSG_RoleRedPointUpdate);
            SetActive(
                GetTrans(
                    m_btnTypeStrongTrans, "redPoint"),
                CClothesSys.Instance.CheckWingCanAdvOrLvUp());
        });
    }

    #region// 按照星星自动增加经验
    private void showStrongCommon(SCAvatarStrengthRsp rsp, ResWingItem nextWingItem)
    {
        // A common strengthen animates the bar through the coroutine before saving the reply.
        StartCoroutine(PlayStrongFX(rsp, nextWingItem, StrongType.Common));
    }
    #endregion
    #region// 升级界面
    private void showStrongLevelUP(SCAvatarStrengthRsp rsp, ResWingItem nextWingItem)
    {
        // The previous row is read before SaveStrongNetData and the current row after it. The
        // gains shown are their difference.
        DisableStrongBtn(false);
        ResWingItem preWingItem = CClothesSys.Instance.GetCurrentWingItem();

        //播放界面
        PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, 3);
        SaveStrongNetData(rsp);


        ShowPower();

        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange);

        //更新锁
        UpdateWingLockStatus(nextWingItem.ID.quality);
        //更换翅膀显示
        switchWingSelect(nextWingItem.ID.quality);
        ShowStrongWindow();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ClothesChangeRefresh,1);
        ResWingItem curWingItem = CClothesSys.Instance.GetCurrentWingItem();
        ShowAttLabelFly(preWingItem, curWingItem);
        ShowSelectWingBtn();
    }

    #endregion

    private void ShowAutoStarProgress(SCAvatarStrengthRsp rsp, ResWingItem nextWingItem)
    {
        // Auto-star uses the same coroutine, plus its own tips at the end.
        StartCoroutine(PlayStrongFX(rsp, nextWingItem, StrongType.AutoStar));
    }

    #region// 公共方法

    private void SaveStrongNetData(SCAvatarStrengthRsp rsp)
    {
        // Copies exp, order, level and shown order from the reply into CClothesSys. The later
        // redraws depend on that state.
        GameRoot.GetGameSystem<CClothesSys>().m_curWingExp = rsp.wing_exp;
        GameRoot.GetGameSystem<CClothesSys>().m_curWingOrder = rsp.wing_adv;
        GameRoot.GetGameSystem<CClothesSys>().SetWingCurrentLevel(rsp.wing_lev);
        CClothesSys.Instance.m_curShowWingOrder = rsp.wing_adv;
    }

    private void DisableStrongBtn(bool enable)
    {
        // The same flag goes to SetGray for both upgrade buttons.
        SetGray(GetTrans("btn_auto_tostar"), enable, true);
        SetGray(GetTrans("btn_strong"), enable, true);
    }

    #endregion

    /// <summary>
    /// 播放强化特效
    /// </summary>
    /// <param name="rsp"></param>
    /// <returns></returns>
    private IEnumerator PlayStrongFX(SCAvatarStrengthRsp rsp, ResWingItem nextWingItem, StrongType sType)
    {
        // Blocks clicks for the whole coroutine. The bar starts from the old data, then after the
        // wait the reply is saved and the panel redrawn.
        m_noClick = true;
        Transform unlockTrans = GetTrans("unlock_root");
        int lastExp = GameRoot.GetGameSystem<CClothesSys>().m_curWingExp;
        CDebug.LogError("last curExr = " + lastExp);
        SetActive(GetTrans("btn_auto_tostar"), m_bActive);

        DoExpBarAddAni(rsp.explst.exps);
        if (!isSkipAnim)
        {
            //强化经验条动画时间
            yield return new WaitForSeconds(0.3f * rsp.explst.exps.Count + 0.1f);
        }
        CDebug.LogError("real curExr = " + rsp.wing_exp);
        //曾经强化到 满级  存储新的翅膀强化数据
        SaveStrongNetData(rsp);
        ShowStrongWindow();
        ShowPower();
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange);
        if (sType == StrongType.AutoStar)
        {
            //升星
            ResWingItem nextLevelWingItem = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();
            if (nextLevelWingItem == null)
            {
                ShowTips(TextData.GetText(2410));
            }
            else
            {
                // Auto-star returning fewer than 10 steps before a star step counts as running
                // out. It shows the diamond prompt if auto diamonds are on, or else the material
                // tip.
                if (rsp.explst.exps.Count < 10 && nextLevelWingItem.ID.quality <= 0)
                //材料不足 弹出钻石不足提示
                {
                    if (m_autoCostDiamond)
                        HandleDiamondNotEngough();
                    else
                        ShowTips(TextData.GetText(2402));
                }

                // Auto-star stopping before an order step shows a tip, since order steps are sent
                // through the strengthen button instead.
                if (nextLevelWingItem.ID.quality > 0)
                //升阶
                {
                    ShowTips(TextData.GetText(64007));
                }
            }
        }

        m_noClick = false;
    }

    #endregion
    #endregion

    private void ShowAttLabelFly(ResWingItem preItem, ResWingItem nextItem)
    {
        // Collects stat gains from preItem to nextItem. GeneralAttAddStr keeps only positive
        // gains, so for example hp 1200 to 1350 adds "+150".
        List<string> attStrList = new List<string>();
        GeneralAttAddStr(attStrList, 1014, nextItem.hp - preItem.hp);
        GeneralAttAddStr(attStrList, 1016, nextItem.attack - preItem.attack);
        GeneralAttAddStr(attStrList, 1018, nextItem.defense - preItem.defense);
        GeneralAttAddStr(attStrList, 1019, nextItem.magicDefense - preItem.magicDefense);
        GeneralAttAddStr(attStrList, 1021, nextItem.crit - preItem.crit);
        GeneralAttAddStr(attStrList, 1020, nextItem.hit - preItem.hit);
        GeneralAttAddStr(attStrList, 1015, nextItem.dodge - preItem.dodge);

        // Clicks stay blocked until the fly animation's callback runs.
        m_onAttAni = true;
        ShowAttLabelFly(GetTrans("AnimRoot"), attStrList,
            delegate()
            {
                m_onAttAni = false;
            }
        );
    }

    private void GeneralAttAddStr(List<string> texts, int textId, int addNum)
    {
        if (addNum > 0)
        {
            texts.Add(TextData.GetText(textId, "+", addNum.ToString()));
        }
    }

    private void SetDetailWindow(bool bActive)
    {
        // The active view shows the material area, both buttons, the line and the main list. The
        // lock view hides them and shows the lock list.
        Transform unlockTrans = GetTrans("unlock_root");
        Transform btnUpdateTrans = GetTrans("btn_strong");
        Transform btnAutoUpdateTrans = GetTrans("btn_auto_tostar");
        Transform bgLineTrans = GetTrans("bg_line");

        SetActive(unlockTrans, bActive);
        SetActive(btnUpdateTrans, bActive);
        SetActive(btnAutoUpdateTrans, bActive);
        SetActive(bgLineTrans, bActive);
        if (bActive)
        {
            SetActive(GetTrans("label_scroll_view_root"), true);
            SetActive(GetTrans("label_scroll_view_root_lock"), false);
        }
        else
        {
            SetActive(GetTrans("label_scroll_view_root"), false);
            SetActive(GetTrans("label_scroll_view_root_lock"), true);
        }
    }

    public override void SetScrollViewCanDrag(bool canDrag)
    {
        // Also stops dragging and item clicks in the icon scroll. Before the scroll exists, only
        // the base class is told.
        base.SetScrollViewCanDrag(canDrag);
        if (m_scrollView != null)
        {
            m_scrollView.SetCanDrag(canDrag);
            m_scrollView.SetCanClickItem(canDrag);
        }
       

    }

    #region//添加新的功能了

    private void SelectWindowType(WingType nextType)
    {
        // Choosing the current tab does nothing. Switching redraws the content and icon red
        // points, which only show on the sign tab.
        if (nextType != m_windowType)
        {
            SetTypeBtnStatus(m_windowType, false);
            m_windowType = nextType;
            SetTypeBtnStatus(m_windowType, true);
            InitWindowByType();
            WingItemShowRedPoint();
        }
    }

    private void SetTypeBtnStatus(WingType type, bool active)
    {
        // Only the two real tabs have a highlight; None and Max change nothing.
        switch (type)
        {
            case WingType.WingStrongType:
                SetActive(GetTrans(m_btnTypeStrongTrans, "select"), active);
                break;
            case WingType.SignType:
                SetActive(GetTrans(m_btnTypeSignTrans, "select"), active);
                break;
        }
    }

    /// <summary>
    /// 初始化 wing sign 类型窗口
    /// </summary>
    private void CreateWindow_Sign()
    {
        // Caches the sign tab nodes and registers two event handlers. Both handlers return early
        // until InitWindow has set m_open.
        m_wingSignRootTrans = GetTrans(m_signWindowTrans, "wingSignRoot");
        m_wingSignSuitBtnTrans = GetTrans(m_signWindowTrans, "btn_wingSignSuit");
        m_wingTypeBtnRootTrans = GetTrans(m_signWindowTrans, "wingTypeBtnRoot");
        Transform prefabTrans = GetTrans("items");
        SetActive(prefabTrans, false);
        m_bagItem = GetTrans(prefabTrans, "bagItem");
        m_bagScrollRootTrans = GetTrans("bag_scroll_view_root");
        m_btnTypeStrongTrans = GetTrans("btn_type_strong");
        m_btnTypeSignTrans = GetTrans("btn_type_sign");
        SetSignDefalutUI();
        // Fired after removing all signs. It redraws the holes, suit labels and power, then the
        // icon red points.
        EventSys.Instance.AddHander(EEventType.UI_msg_RefreshWingSignMainWindow, delegate (EEventType eventId, object p1, object p2)
            {
                if(!m_open)
                    return;
                InitSignTypeWindowCommon();
                WingItemShowRedPoint();
            }
        );
        //Tips关闭后 发消息 否则这里会显示为空红点
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshWingSignWindowBag, delegate (EEventType eventId, object p1, object p2) 
        {
            if(!m_open)
                return;
            // Fired after a compose or a tips action. It reloads the bag for the current tab.
            SelectBagScrollView();
        });
    }

    private void SetSignDefalutUI()
    {
        // In the SMT locale, it shows label1 to label3 and hides label21, then sets the three suit
        // label texts.
        SetActive(m_signWindowTrans, true);
        SetTabTitle();
        if (LocalSys.Instance.IsSMT())
        {
            SetActive("label1", true);
            SetActive("label2", true);
            SetActive("label3", true);
            SetActive("label21", false);
        }
        SetLabel(GetTrans(m_wingTypeBtnRootTrans, "label1"), TextData.GetText(191026));
        SetLabel(GetTrans(m_wingTypeBtnRootTrans, "label2"), TextData.GetText(191027));
        SetLabel(GetTrans(m_wingTypeBtnRootTrans, "label3"), TextData.GetText(191028));
    }


    private void InitSignTypeWindow(CWingSignSysData.Signtype bagType)
    {
        // The bag scroll must exist before the tab loads the bag, or SelectBagScrollView skips the
        // fill.
        SetActive(m_strongWindowTrans, false);
        SetActive(m_signWindowTrans, true);
        InitBagScrollView();
        // 查看alpha类型符文
        OnClickTab((int)bagType);
        InitSignTypeWindowCommon();
    }

    private void InitSignTypeWindowCommon()
    {
        // Shared by opening the tab and by the refresh event: holes, suit labels, power and both
        // tab red points.
        InitWingSignLeft();
        ShowPower();
        // 升级红点
        SetActive(GetTrans(m_btnTypeStrongTrans, "redPoint"),
            CClothesSys.Instance.CheckWingCanAdvOrLvUp());
        SetActive(GetTrans(m_btnTypeSignTrans,"redPoint"),
            CWingSignSys.Instance.CheckWingSignRedPoint());
    }

    /// <summary>
    /// 卸载全部符文
    /// </summary>
    private void HandleRemoveAllSign()
    {
        // After a successful removal, the refresh event redraws the tab through the
        // CreateWindow_Sign handler.
        CWingSignSys.Instance.SendSignUnEquipAllReq(m_currentSelectIndex,
            () => EventSys.Instance.AddEvent(EEventType.UI_msg_RefreshWingSignMainWindow), 
            () => Debug.LogError("Remove sign failed!"));
    }

    private void HandleComposeAllSign(GameObject go)
    {
        // 不同的情况下有不同的弹出that
        List<CWingSignSysData.CWingSignBagItem> list = null;
        // Asks for the total diamond cost of composing everything in the current bag tab, together
        // with the items involved.
        int totalCost = CWingSignSys.Instance.m_dataManager.GetComposeAllCost((int)m_bagTabIndex, out list);
        // A positive cost asks for confirmation through the error window. Both callbacks must be
        // set before it is opened.
        if (totalCost > 0) // 有可以使用的钻石
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(191106, GetShowNumber(totalCost));
            HandleErrorWindow.m_noCallBack = delegate (object p1, object p2) {
                CWingSignSys.Instance.m_bComposeAll = false;
            };
            HandleErrorWindow.m_okCallBack = delegate (object p1, object p2) 
            {
                // On confirm, the button is grayed and the flag set. Success and failure both
                // clear the flag, reload the bag, restart the effect by turning it off and on, and
                // show the result.
                SetGray(go.transform, true, true);
                CWingSignSys.Instance.m_bComposeAll = true;
                CWingSignSys.Instance.RequestSignComposeAll(list, () => 
                {
                    CWingSignSys.Instance.m_bComposeAll = false;
                    // 发送消息 关闭界面 减少无用的消息回调
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWingSignWindowBag);
                    SetActive(m_fxComposeSuc, false);
                    SetActive(m_fxComposeSuc, true);
                    CWingSignSys.Instance.ShowComposeAllSignResult();
            }, 
                () => 
                {
                    CWingSignSys.Instance.m_bComposeAll = false;
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWingSignWindowBag);
                    SetActive(m_fxComposeSuc, false);
                    SetActive(m_fxComposeSuc, true);
                    CWingSignSys.Instance.ShowComposeAllSignResult();
                    Debug.LogError("Compose all failed!");
                });
                // The button is ungrayed after 3 seconds, whether or not the reply has come.
                StartCoroutine(DelayUnLockComposeAllBtn(go));
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
        }
        else
        {
            // With no positive cost, a non-empty item list opens the not-enough window with
            // argument 100000. An empty list shows a tip instead.
            if (list != null && list.Count > 0)
            {
                // 钻石不足
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100000);
            }
            else
            {
                // 无需合并
                GenTipsIndependently(TextData.GetText(191107));
            }
        }
    }

    private IEnumerator DelayUnLockComposeAllBtn(GameObject go)
    {
        // Waits 3 seconds, then ungrays the compose-all button.
        yield return new WaitForSeconds(3.0f);
        SetGray(go.transform, false, true);
    }

    /// <summary>
    /// 符文界面 左侧孔位显示一直存在
    /// </summary>
    private void InitWingSignLeft()
    {
        // Draws the holes and suit labels for the selected order, then, if WingCloth is unlocked,
        // shows that wing on the model.
        InitHoleRoot();
        InitBtnWingSignSuit();
        // 显示模型
        if (CAccMgr.Instance.Level >= (int)OpenFunctionAdvanceSys.Instance.GetConditionLevelByID((int)EnumFunctionID.WingCloth))
        {
            ResWingItem wingItem = m_advanceWingDic[m_currentSelectIndex];
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_MSG_SelectWing, wingItem);
        }
    }

    private void InitHoleRoot()
    {
        // One node per hole key, named "equip_" plus the key. InitHoleItem skips any key with no
        // matching node.
        Dictionary<int, CWingSignSysData.CWingSignHole> holeDic = CWingSignSys.Instance.m_dataManager.GetHoleDicOfOnePos(m_currentSelectIndex);
        foreach (int holeIndex in holeDic.Keys)
        {
            InitHoleItem(GetTrans(m_wingSignRootTrans, "equip_" + holeIndex), holeDic[holeIndex], holeIndex);
        }
    }

    /// <summary>
    /// 初始化孔位
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="holeItem"></param>
    /// <param name="holeIndex"></param>
    private void InitHoleItem(Transform trans, CWingSignSysData.CWingSignHole holeItem, int holeIndex)
    {
        // Empty hole: hole title, and a red point if the position is open and the hole has one.
        // Filled hole: icon, quality, level, name and red point. Null hole: title with the red
        // point off.
        if(trans == null)
            return;
        Transform rootTrans = GetTrans(trans,"item_root");
        Transform iconTrans = GetTrans(rootTrans, "icon");
        Transform qualityTrans = GetTrans(rootTrans, "quality");
        Transform numTrans = GetTrans(rootTrans, "num");
        Transform textTrans = GetTrans(rootTrans, "itemname");
        Transform noTitleTrans = GetTrans(trans, "no_title");
        Transform redPointTans = GetTrans(trans ,"redPoint");
        SetActive(numTrans, false);
        if (holeItem != null)
        {
            if (holeItem.m_equipedSign == null) //孔位上没有符文
            {
                SetActive(rootTrans, false);
                SetActive(noTitleTrans, true);
                SetLabel(noTitleTrans, CWingSignSys.GetWingSignHoleTitle(holeItem.m_holeIndex));
                SetActive(redPointTans,CClothesSys.Instance.CheckWingSignPosOpen(m_currentSelectIndex) &&
                    CWingSignSys.Instance.m_dataManager.CheckOneHoleRedPoint(holeItem.m_pos, holeItem.m_holeIndex));
            }
            else if (holeItem.m_equipedSign.m_itemInfo != null)
            {
                SetActive(rootTrans, true);
                SetActive(noTitleTrans, false);
                ResItem signInfo = holeItem.m_equipedSign.m_itemInfo;
                SetSprite(iconTrans, signInfo.icon);
                SetItemQulity(qualityTrans, signInfo);
                // The level is shown only when above 0; level 0 leaves the number empty.
                SetLabel(numTrans, (holeItem.m_equipedSign.m_level > 0) ? (holeItem.m_equipedSign.m_level).ToString() : "");
                SetActive(redPointTans, CWingSignSys.Instance.m_dataManager.CheckOneHoleRedPoint(holeItem.m_pos, holeItem.m_holeIndex));
                SetLabel(textTrans, GetqulityColor(signInfo.quality) + signInfo.name);
            }
        }
        else
        {
            SetActive(rootTrans, false);
            SetActive(noTitleTrans, true);
            SetLabel(noTitleTrans, CWingSignSys.GetWingSignHoleTitle(holeIndex));
            // 防止某问题隐藏不掉
            SetActive(redPointTans, false);
        }
    }

    /// <summary>
    /// 右侧按钮
    /// </summary>
    private void InitBtnWingSignSuit()
    {
        // Each of the three suit labels is grayed unless its suit is active on the selected order,
        // and its hint effect is shown only when active.
        bool country = CWingSignSys.Instance.m_dataManager.CheckCountrySuitActivated(m_currentSelectIndex);
        bool cardRelation = CWingSignSys.Instance.m_dataManager.CheckCardRelationSuitActivated(m_currentSelectIndex);
        bool quality = CWingSignSys.Instance.m_dataManager.CheckQualitySuitActivated(m_currentSelectIndex);
        Transform btnTrans1 = GetTrans(m_wingSignSuitBtnTrans, "label1");
        SetGray(btnTrans1, !country);
        SetActive(GetTrans(btnTrans1, "fx_tishi"), country);
        Transform btnTrans2 = GetTrans(m_wingSignSuitBtnTrans, "label2");
        SetGray(btnTrans2, !cardRelation);
        SetActive(GetTrans(btnTrans2, "fx_tishi"), cardRelation);
        Transform btnTrans3 = GetTrans(m_wingSignSuitBtnTrans, "label3");
        SetGray(btnTrans3, !quality);
        SetActive(GetTrans(btnTrans3, "fx_tishi"), quality);
    }

    private void SetTabTitle()
    {
        // Names the five tab buttons "wingType_0" to "wingType_4", the same names
        // HandleWidgetClick parses.
        for(int i = 0; i <= 4; i++)
        {
            CWingSignSysData.Signtype signType = (CWingSignSysData.Signtype)i;
            SetLabel(GetTrans(GetTrans(m_wingTypeBtnRootTrans, "wingType_" + (int)signType), "tablabel"), CWingSignSys.GetCountryNameStr(signType));
        }
    }

    private void RefreshTabStatus(int nextIndex)
    {
        // Accepts 0 to 4 only, and only a change. It moves the highlight and updates
        // m_bagTabIndex.
        if(nextIndex >= 0 && nextIndex <= 4 && (int)m_bagTabIndex != nextIndex)
        {
            Transform lastTransform = GetTrans(m_wingTypeBtnRootTrans, "wingType_" + (int)m_bagTabIndex);
            if(lastTransform != null)
                SetActive(GetTrans(lastTransform, "select"), false);
            m_bagTabIndex = (CWingSignSysData.Signtype)nextIndex;
            Transform nextTransform = GetTrans(m_wingTypeBtnRootTrans, "wingType_" + nextIndex);
            if(nextTransform != null)
                SetActive(GetTrans(nextTransform, "select"), true);
        }
    }

    private void OnClickTab(int nextIndex)
    {
        // Ignores indexes outside 0 to 4. A valid click reloads the bag even when the tab is
        // unchanged.
        if(nextIndex >= 0 && nextIndex <= 4)
        {
            RefreshTabStatus(nextIndex);
            SelectBagScrollView();
        }
    }

    private void SelectBagScrollView()
    {
        // Reloads the sorted bag keys for the current tab and resizes the list if it exists.
        // Index-based lookups read this list.
        m_bagDataList = CWingSignSys.Instance.m_dataManager.GetSplitBagSortList(m_bagTabIndex);
        if(m_bagScrollView != null && m_bagDataList != null)
        {
            // true 重置到最上层两格
            m_bagScrollView.InitItemCount(m_bagDataList.Count, true);
        }
    }
    private void InitBagScrollView()
    {
        // Builds the limited bag scroll once on its root. Its item callback is InitBagItem.
        if(m_bagScrollView == null)
        {
            m_bagScrollViewCS.Add(new CScrollConstruct(m_bagItem.gameObject, m_bagScale, 3));
            m_bagScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(m_bagScrollRootTrans.gameObject);
            m_bagScrollView.Init(m_bagScrollRootTrans, m_bagItem.gameObject, InitBagItem, SelectedBagItem, UnSelectedBagItem, m_bagScale, new Vector2(3, 6), LimitScrollViewDirection.SVD_Vertical);
            m_bagScrollView.m_layerGetType = 3;
        }
    }

    private void InitBagItem(Transform trans,int index)
    {
        // Ignores cells past the data, then names the cell "bagItem_" plus index for the click
        // parser. The cell is filled only when the item, its item info and its sign info all
        // exist.
        if(index >= m_bagDataList.Count)
            return;
        trans.name = m_bagItem.name +"_" + index;
        CWingSignSysData.CWingSignBagItem signItem = CWingSignSys.Instance.m_dataManager.GetBagItem(m_bagDataList[index]);
        Transform icoTrans = GetTrans(trans, "icon");
        Transform numTrans = GetTrans(trans, "num");
        Transform qulitytrans = GetTrans(trans, "quality");
        if (signItem != null && signItem.m_sign.m_itemInfo != null && signItem.m_sign.m_signInfo != null)
        {
            ResItem bagItem = signItem.m_sign.m_itemInfo;
            SetSprite(icoTrans, bagItem.icon);
            SetItemQulity(qulitytrans,bagItem);
            SetLabel(numTrans, signItem.m_num);
            // The cell's "canStrongAnim" mark follows the bag red point for the selected order.
            SetActive(GetTrans(trans, "canStrongAnim"),
                CWingSignSys.Instance.m_dataManager.CheckBagItemRedPoint(signItem.m_sign,m_currentSelectIndex));
        }
    }

    private void SelectedBagItem(Transform trans,int index)
    {
    }

    private void UnSelectedBagItem(Transform trans, int index)
    {
        // 不需要实现
    }
    #endregion
    #region//界面成员变量
    private Transform m_wingTypeBtnRootTrans;
    private Transform m_wingSignRootTrans;
    private Transform m_wingSignSuitBtnTrans;
    private Transform m_btnTypeStrongTrans;
    private Transform m_btnTypeSignTrans;
    private TortaDorLimitScrollView m_bagScrollView;
    private Transform m_bagItem;
    private Transform m_bagScrollRootTrans;


    #endregion
    #region//成员变量
    /// <summary>
    /// Cell size of one bag item.
    /// </summary>
    private Vector2 m_bagScale = new Vector2(95f, 87f);
    private List<CScrollConstruct> m_bagScrollViewCS = new List<CScrollConstruct>();

    //背包部分的信息 current page current info
    private List<CWingSignSysData.CWingSignKey> m_bagDataList = new List<CWingSignSysData.CWingSignKey>();
    /// <summary>
    /// Starts at None. Bag lookups and compose-all use this tab after OnClickTab sets it.
    /// </summary>
    private CWingSignSysData.Signtype m_bagTabIndex = CWingSignSysData.Signtype.None;



    #endregion

    /// <summary>
    ///     翅膀强化状态
    /// </summary>
    public enum StrongType
    {
        // 普通提升
        Common,

        // 进阶提升
        LevelUP,

        // 一键提升
        AutoStar
    };


    /// <summary>
    /// The int state passed to InitWindow maps onto these values. Max is the upper bound: any state
    /// at or above it opens the strengthen tab.
    /// </summary>
    public enum WingType
    {
        None,

        //强化类型
        WingStrongType,

        //符文镶嵌类型
        SignType,

        Max
    };
}
