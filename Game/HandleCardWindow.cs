/*
 * Shows a horizontal scrolling list of cards for the selected tab, in three groups: cards from the
 * enabled list, cards from the disabled list that can be called, and cards from the disabled list
 * that cannot, with a label set before the last group. Opening the window force-selects tab
 * "0_country", which parses the tab's number into m_selectCountry and rebuilds the list. A
 * card-update event rebuilds the list while the window is open, keeping the scroll position. Each
 * item is renamed "<id>_cardSysItem" so a click can be routed by name and the id parsed back to
 * open the card info window. ShowTips switches the relation button's hint on or off and starts a
 * coroutine that bounces its labels one after another.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class HandleCardWindow : TopBarRoot
{
    /// <summary>
    /// Asset names for the list templates; m_cardItemName is also the name suffix given to every
    /// card item and the key that HandleWidgetClick routes on.
    /// </summary>
    private const string m_cardHeadItemName = "cardHeadItem";
    private const string m_cardItemName = "cardSysItem";
    private const string m_cardSplitItemName = "cardSplitLabel";
    private const string m_cardOffsetItemName = "cardOffset";

    private GameObject m_cardHeadItem;
    /// <summary>
    /// Null until the first InitCardItemLs call creates it, so code that runs earlier must check
    /// it.
    /// </summary>
    public TortaDorScollView m_cardScrollView;

    private GameObject m_cardItem;
    private GameObject m_cardSplitItem;
    private GameObject m_cardOffsetItem;

    /// <summary>
    /// Template order sets the type index used by CScrollGet: 0 is a card item, 1 the split label,
    /// 2 the offset spacer.
    /// </summary>
    private List<CScrollConstruct> m_cardScrollViewCS = new List<CScrollConstruct>();
    private Vector2 m_cardItemScale = new Vector2(280, 140);
    private Vector2 m_cardSplitItemScale = new Vector2(40, 280);
    private Vector2 m_cardOffsetItemScale = new Vector2(35, 280);

    /// <summary>
    /// First callable item set up in the latest list build; cleared before each build.
    /// </summary>
    private Transform m_firstCanCallBtn = null;

    private TortaDorButtonGroup m_btnGroup;

    /// <summary>
    /// Numeric prefix of the selected tab's name, for example 2 for "2_country"; passed to CCardSys
    /// to filter the list.
    /// </summary>
    private int m_selectCountry = 0;

    /// <summary>
    /// State passed to InitWindow; a value of 1 makes the back button post a PVP refresh event.
    /// </summary>
    private int m_state;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            InitTopBar();
            
            // The relation button is shown only once the account level reaches the level required
            // for the QingYuan function.
            SetActive(GetTrans("btn_card_relation"), CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.QingYuan));

            m_state = state;

            // force is true so the tab click goes through and builds the list even if tab 0 is
            // already selected.
            HandleClickBtnGroup(GetTrans("0_country"), true);

            InitRelation();

            InitRonglianluBtn();

            TriggerNewPlayerGuideUIWindow();

            // The furnace button is hidden only when both the card furnace and the material
            // furnace switches are off.
            if (false == FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.CardFurnace) && false == FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.MatrialFurnace))
            {
                SetActive(GetTrans("btn_ronglianlu"), false);
            }
            else
            {
                SetActive(GetTrans("btn_ronglianlu"), true);
            }


        }
        else
        {
            // Closing stops the label animation coroutine and asks the main window to refresh.
            StopAllCoroutines();

            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null);
        }

        // Runs on both open and close; when IsMIRALIO is set, the next call writes over this label
        // through SetLabelVN.
        SetLabel("btn_ronglianlu/txt_btn_title", TextData.GetText(193302));

        if (LocalSys.Instance.IsMIRALIO)
        {
            SetLabelVN("btn_ronglianlu/txt_btn_title", 193302, true);
        }

    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        CreateBtnGroup();

        CreateScrollView();

        // The handler checks m_open so a hidden window does not rebuild, and passes repos false so
        // the list keeps its scroll position after an update.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_CardUpdate, (eventID, p1, p2) =>
        {
            if (m_open)
            {
                InitCardItemLs(false, false);
                InitRelation();
            }
        });
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Blocked clicks return before the base handler runs.
        if (false == CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string gbName = gb.name;

        // Card items are named "<id>_cardSysItem" and tabs "<n>_country", so both are collapsed to
        // one switch key each; the id or tab number is parsed again later from the full name.
        if (gbName.Contains(m_cardItemName))
        { 
            gbName = m_cardItemName;
        }

        if (gbName.Contains("country"))
        {
            gbName = "country";
        }

        switch (gbName)
        {
            case m_cardItemName:
                HandleClickCardItem(gb);
                break;
            case "country":
                HandleClickBtnGroup(gb.transform);
                break;
            case "btn_card_relation":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fujiang_bro_ui_window, true, 0);
                break;
            case "btn_pack":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, 2);
                break;
            case "btn_ronglianlu":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ronglianlu_ui_window, true, 0);
                break;
            default:
                break;
        }
    }

    protected override void HandleBackBtn()
    {
        base.HandleBackBtn();

        // Only windows opened with state 1 post the PVP card and weapon refresh on back.
        if (m_state == 1)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshPVPCardAndWeapon, 0);
        }
    }

    /// <summary>
    /// 创建页签范围
    /// </summary>
    private void CreateBtnGroup()
    {
        // The second argument is passed to the button group's constructor; each tab under
        // btnGroupRoot gets a label.
        m_btnGroup = new TortaDorButtonGroup(GetTrans("btnGroupRoot"),true);

        for (int i = 0; i < GetTrans("btnGroupRoot").childCount; i++)
        {
            Transform tabTrans = GetTrans("btnGroupRoot").GetChild(i);

            // Each tab's name must start with an integer before '_', otherwise int.Parse throws;
            // tab "3_country" gets text ET_CarCountryName + 3.
            int key = int.Parse(tabTrans.name.Split('_')[0]);

            SetLabel(tabTrans, TextData.GetText((int)EnumText.ET_CarCountryName + key));
        }
    }

    private void InitRonglianluBtn()
    {
        // Turns off the furnace button's "light" child on each open.
        SetActive(GetTrans(GetTrans("btn_ronglianlu"), "light"), false);

    }

    private void InitRelation()
    {
    }

    /// <summary>
    /// 创建滚动条
    /// </summary>
    private void CreateScrollView()
    {
        // Builds the card item template by putting a head item under the card item's "head" child,
        // with zero position and unit scale.
        GameObject card_item = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, m_cardItemName);
        Transform card_item_trans = card_item.transform;
         GameObject card_item_head = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, m_cardHeadItemName);
        Transform card_item_head_trans = card_item_head.transform;
        card_item_head_trans.parent = GetTrans(card_item_trans, "head");
        card_item_head_trans.localPosition = Vector3.zero;
        card_item_head_trans.localScale = Vector3.one;
        m_cardItem = card_item;
        // The template is parented to the window and hidden; the scroll view gets it through
        // m_cardScrollViewCS.
        m_cardItem.transform.parent = m_currentTrans;
        SetActive(m_cardItem.transform, false);
        m_cardSplitItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_cardSplitItemName);
        m_cardOffsetItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_cardOffsetItemName);

        // Only the collider's x size changes, set to the widest UI screen width the manager
        // reports.
        BoxCollider bc = GetTrans("cardScrollView").GetComponent<BoxCollider>();
        Vector3 size = bc.size;
        size.x = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
        bc.size = size;
    }


    /// <summary>
    /// 处理根据页签初始化卡组列表
    /// </summary>
    /// <param name="trans">选中的页签transform</param>
    private void HandleClickBtnGroup(Transform trans, bool force = false)
    {
        // Returns if the tab group or tab is null, before the tab number is parsed.
        if (null == m_btnGroup || null == trans)
        {
            return;
        }

        // The list is rebuilt only when ClickButton returns true; the hint is refreshed either
        // way.
        if (m_btnGroup.ClickButton(trans,force))
        {
            m_selectCountry = int.Parse(trans.name.Split('_')[0]);

            InitCardItemLs(false);
        }

        ShowTips();
    }

    protected override void OnFucus()
    {
        // Refreshes the relation hint each time the window gets focus back.
        ShowTips();

        base.OnFucus();
    }

    private void ShowTips()
    {
        Transform btn = GetTrans("btn_card_relation");
        Transform red_point = GetTrans("red_point");
        Transform fx = GetTrans("fx_zhujiemian_tishi");
        // When relations need a hint, the card_tips child, red point and effect replace the button
        // title.
        if (CCardSys.Instance.HasRelationsNeedTips())
        {
            SetActive(GetTrans(btn, "card_tips"), true);
            //上新活动文字
            if (LocalSys.Instance.IsSMT() || LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea())
            {
                Transform btn_card_tips = GetTrans(btn, "card_tips");
                LangEnum langType = MultilingualSys.Instance.GetLang();
                // In those regions label2 and label3 are shown only for the ZN language.
                if (langType == LangEnum.ZN)
                {
                    SetActive(GetTrans(btn_card_tips, "label2"), true);
                    SetActive(GetTrans(btn_card_tips, "label3"), true);
                }
                else
                {
                    SetActive(GetTrans(btn_card_tips, "label2"), false);
                    SetActive(GetTrans(btn_card_tips, "label3"), false);
                }
                
            }
            SetActive(GetTrans(btn, "txt_btn_title"), false);
            SetActive(red_point, true);
            SetActive(fx, true);
            
            // m_isPlaying stops a second coroutine from starting; it is cleared only in the else
            // branch, so the labels bounce once each time the hint turns on.
            if (!m_isPlaying)
            {
                m_isPlaying = true;
                StartCoroutine("ShowNewRelationAnimal");
            }
        }
        else
        {
            SetActive(GetTrans(btn, "card_tips"), false);
            SetActive(GetTrans(btn, "txt_btn_title"), true);
            SetLabel(GetTrans(btn, "txt_btn_title"), TextData.GetText((int)EnumText.ET_CardRelationChiLun));
            SetActive(red_point, false);
            SetActive(fx, false);
            // Stops every coroutine on this window, including the label animation.
            StopAllCoroutines();
            m_isPlaying = false;
        }
    }

    private bool m_isPlaying = false;
    private IEnumerator ShowNewRelationAnimal()
    {
        // Collects label1 to label3 under card_tips, skipping any that do not exist, and puts each
        // one's y and z back to zero.
        Transform card_tips = GetTrans(GetTrans("btn_card_relation"), "card_tips");
        List<Transform> labelTrans = new List<Transform>();

        for (int i = 1; i <= 3; i++)
        {
            Transform labelTran = GetTrans(card_tips, "label" + i);
            if (labelTran != null)
			{
				labelTran.localPosition = new Vector3(labelTran.localPosition.x, 0, 0);
                labelTrans.Add(labelTran);
			}
        }

        List<TweenPosition> tps = new List<TweenPosition>();

        foreach (var labelTran in labelTrans)
        {
            TweenPosition tp = labelTran.GetComponent<TweenPosition>();

            if (null != tp)
            {
                // Setting from.x and to.x to the current x keeps each tween's x fixed.
                tp.from.x = labelTran.localPosition.x;
                tp.to.x = labelTran.localPosition.x;
                tps.Add(tp);
                tp.ResetToBeginning();
            }
        }
        
        var playCounte = 0;

        // Plays the tweens one at a time, each forward for 0.1 s and back for 0.1 s; with three
        // labels the loop takes about 0.6 s, then the coroutine waits another 0.5 s.
        while (playCounte < tps.Count)
        {
            var tp = tps[playCounte];

            tp.PlayForward();

            yield return new WaitForSeconds(0.1f);

            tp.PlayReverse();            
            
            yield return new WaitForSeconds(0.1f);
                
            playCounte++;
        }

        yield return new WaitForSeconds(0.5f);
    }

    private void InitCardHead(Transform trans, CCardSys.CCard card)
    {
        LoadIcon(GetTrans(trans, "ico_pic"), card.m_icon);

        SetQulity(GetTrans(trans, "square_qulity"), card.m_advLevel);

        // A y of zero hides qulityPlus; otherwise the sprite index is capped at 3, so y = 5 loads
        // "frame_common_plus3".
        Vector2 ql = WindowRoot.GetQualityByAdvLevel(card.m_advLevel);

        if (ql.y == 0)
        {
            SetActive(GetTrans(trans, "qulityPlus"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "qulityPlus"), true);
            SetSprite(GetTrans(trans, "qulityPlus"), "frame_common_plus" + Mathf.Min(ql.y,3));
        }

        // Hides every star, then shows star1 to starN for a star level of N.
        for (int i = 0; i < GetTrans(trans, "starRoot").childCount; i++)
        {
            SetActive(GetTrans(trans, "starRoot").GetChild(i), false);
        }
        for (int i = 1; i <= card.m_starLevel; i++)
        {
            SetActive(GetTrans(GetTrans(trans, "starRoot"), "star" + i), true);
        }

        Vector3 pos = GetTrans(trans, "starRoot").localPosition;
        // An odd star count sets x to 0 and an even count sets x to -13; two stars shift the row
        // to -13.
        if (card.m_starLevel % 2 == 1)
        {
            pos.x = 0;
        }
        else
        {
            pos.x = -13;
        }
        GetTrans(trans, "starRoot").localPosition = pos;

        LoadIcon(GetTrans(trans, "type_ico"), card.m_cardTypeIcon);

        // A card with wake-up sort 2 gets effect parameter 2 * 2 + 1 = 5, scaled by the quality
        // sprite width divided by 70; other cards call AddFXForEquip with 0, 0, 1.
        if (card.m_wakeUpSort > 0)
        {
            AddFXForEquip(trans, (int)ConstantsData.GetValue((int)EnumConstants.WakeUpCardFx), 2 * card.m_wakeUpSort + 1, 
                GetTrans(trans, "square_qulity").gameObject.GetComponent<UISprite>().localSize.x / 70);
        }
        else
        {
            AddFXForEquip(trans, 0, 0, 1);
        }

    }

    /// <summary>
    /// 初始化列表
    /// </summary>
    private void InitCardItemLs(bool forceAll,bool repos = true)
    {
        // forceAll resets the country filter to 0 without touching the button group.
        if (forceAll)
        {
            m_selectCountry = 0;
        }

        //组装显示数据
        if (null == m_cardScrollView)
        {
            // The scroll view and its three templates are created only on the first call; the
            // third argument of each CScrollConstruct is passed as given.
            m_cardScrollViewCS.Add(new CScrollConstruct(m_cardItem, m_cardItemScale, 2));
            m_cardScrollViewCS.Add(new CScrollConstruct(m_cardSplitItem, m_cardSplitItemScale, 1));
            m_cardScrollViewCS.Add(new CScrollConstruct(m_cardOffsetItem, m_cardOffsetItemScale, 1));
            m_cardScrollView = new TortaDorScollView(GetTrans("cardScrollView"), m_cardScrollViewCS, ScrollViewDirection.SVD_Horizontal);
        } 

        // Cards come from the enabled list and the disabled list for the selected tab; the
        // disabled list is split by CheckCanCall.
        var enableCardLs = CCardSys.Instance.GetEnableCardList(m_selectCountry, true);

        var allDsbCardLs = CCardSys.Instance.GetDsbCardList(m_selectCountry);

        List<CCardSys.CCard> canCallCardLs = new List<CCardSys.CCard>();
        List<CCardSys.CCard> canNotCallCardLs = new List<CCardSys.CCard>();

        for (int i = 0; i < allDsbCardLs.Count; i++)
        {
            var card = allDsbCardLs[i];
            if (card.CheckCanCall())
            {
                canCallCardLs.Add(card);
            }
            else
            {
                canNotCallCardLs.Add(card);
            }
        }

        // Uncallable cards are sorted by star-up item count in the pack, largest first: counts 3
        // and 7 give 7 then 3.
        canNotCallCardLs.Sort((card1, card2) =>
        {
            var sc1Item = PackSys.CreateInstance().GetItemByID(card1.m_starUpItem.ID);

            var sc2Item = PackSys.CreateInstance().GetItemByID(card2.m_starUpItem.ID);

            return sc2Item.num - sc1Item.num;
        });


        var scrollViewGetLs = new List<CScrollGet>();

        //---------加首部偏移-----------
        scrollViewGetLs.Add(new CScrollGet(2, 1, (scrollViewTrans, transIndex) =>
        {
        }));

        if (canCallCardLs.Count + enableCardLs.Count > 0)
        {
            // One block holds callable cards first, then enabled ones; with 2 callable cards,
            // index 3 maps to enableCardLs[1].
            scrollViewGetLs.Add(new CScrollGet(0, canCallCardLs.Count + enableCardLs.Count, (scrollViewTrans, transIndex) =>
            {
                if (transIndex < canCallCardLs.Count)
                {
                    InitCardSysItem(scrollViewTrans, canCallCardLs[transIndex], false);
                }
                else
                {
                    InitCardSysItem(scrollViewTrans, enableCardLs[transIndex - canCallCardLs.Count], true);
                }
            }));
        }


        // The separator label and the uncallable group are added only when there is at least one
        // uncallable card.
        if (canNotCallCardLs.Count > 0)
        {
            // --------加不可用分隔字样-----
            scrollViewGetLs.Add(new CScrollGet(1, 1, (scrollViewTrans, transIndex) =>
            {
                SetLabel(scrollViewTrans, TextData.GetText(EnumText.ET_CardDsableLabel));
            }));

            //--------加不可用武将---------
            scrollViewGetLs.Add(new CScrollGet(0, canNotCallCardLs.Count, (scrollViewTrans, transIndex) => { InitCardSysItem(scrollViewTrans, canNotCallCardLs[transIndex], false); }));
        }

        //---------加后部偏移-----------
        scrollViewGetLs.Add(new CScrollGet(2, 1, (scrollViewTrans, transIndex) =>
        {

        }));

        // Cleared before the build so SetFirstCallCallTrans records the first callable item set up
        // by this build.
        ResetFirstCanCallTrans();

        // Hands the segments to the scroll view with 8 as the batch size; repos is passed through.
        m_cardScrollView.InitScrollViewInBatch(scrollViewGetLs, 8,repos);
    }
    
    private void InitCardSysItem(Transform trans,CCardSys.CCard card,bool hasEnable)
    {
        // Turns every child on first, since the branches below only hide the parts that do not
        // apply to this card.
        SetAllActive(trans);
        // The rename lets HandleWidgetClick route the click and HandleClickCardItem read the id
        // back.
        trans.name = card.m_id + "_" + m_cardItemName;

        InitCardHead(GetTrans(trans, "head"), card);

        SetLabel(GetTrans(trans, "nameup"), card.m_name);

        // hasEnable is true only for the enabled list; callable disabled cards take the else
        // branch and show the call button.
        if (hasEnable)
        {
            SetGray(GetTrans(trans, "head"), false, false);

            SetActive(GetTrans(trans, "disableRoot"), false);

            for (int i = 0; i < GetTrans(trans, "equ_root").childCount; i++)
            {
                InitEquip(GetTrans(trans, "equ_root").GetChild(i), card);
            }

            SetActive(GetTrans(trans, "hasQuest"), CheckCardRedPoint(card, true));
        }
        else
        {
            SetActive(GetTrans(trans, "enableRoot"), false);

            if (card.CheckCanCall())
            {
                SetGray(GetTrans(trans, "head"), false, false);

                SetLabel(GetTrans(trans, "btn_zhaohuan"), TextData.GetText(EnumText.ET_CardCall));

                SetFirstCallCallTrans(trans);

                SetActive(GetTrans(trans, "cost_root"), false);
            }
            else
            {
                SetGray(GetTrans(trans, "head"), true, false);

                SetActive(GetTrans(trans, "btn_zhaohuan"), false);

                int fragmentNum = PackSys.CreateInstance().GetItemByID(card.m_starUpItem.ID).num;

                // The progress bar is owned fragments over the star-up count: 12 of 30 gives 0.4
                // and the label "12/30".
                SetSlider(GetTrans(trans, "slider"), (float)fragmentNum / card.m_starUpItemNum);

                SetLabel(GetTrans(trans, "progessvalue"), fragmentNum + "/" + card.m_starUpItemNum);

            }
        }

        // For card id 130 during guide Module25, the drag camera is moved to the item's x if the
        // card background goes past either half-screen edge, then guide type 29 is triggered with
        // "4".
        if (card.m_id == 130)
        {
            if (NewPlayerGuideSys.Instance.GetCurModule() == NewPlayerGuideModuleType.Module25)
            {
                int width = TortaDorWindowMgr.Instance.GetScreenWidth();
                int height = TortaDorWindowMgr.Instance.GetScreenHeight();
                UIWidget widget = GetTrans(trans, "card_bg").GetComponent<UIWidget>();

                // The item position is taken relative to the UI root so it can be compared with
                // half the screen width.
                Vector3 pos = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(trans.position);//获取节点世界坐标到Window根结点的相对坐标

                if (pos.x + widget.width / 2 > width / 2 || pos.x - widget.width / 2 < width / 2 * -1)
                {
                    m_cardScrollView.getDraggableCamera().transform.position = new Vector3(trans.position.x, m_cardScrollView.getDraggableCamera().transform.position.y, m_cardScrollView.getDraggableCamera().transform.position.z);
                }

                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.Type29, "4");
            }
            TriggerNewPlayerGuideUIWindow();
        }
    }

    /// <summary>
    /// 检测武将卡牌是否期待显示红点
    /// </summary>
    /// <param name="card">武将卡牌</param>
    /// <param name="checkEquip">是否检测装备相关</param>
    /// <returns></returns>
    private bool CheckCardRedPoint(CCardSys.CCard card,bool checkEquip)
    {
        // Advance, input or wake, burn soul or callable state turns on the red point for any card.
        if (CCardSys.Instance.CheckCardCanAdvUp(card.m_id)
         || CCardSys.Instance.CheckCardCanInputOrWake(card.m_id)
         || CCardSys.Instance.CheckIsBurnSoul(card.m_id))
        {
            return true;
        }

        if (card.CheckCanCall())
        {
            return true;
        }

        // Joins the phalanx's used ids with the combat-use cards, skipping ids already there;
        // quests are checked only for cards in that joined list.
        List<int> usedCardLs = PhalanxSys.Instance.GetUsedCardLs();

        List<CCardSys.CCard> useCardLs = CCardSys.Instance.GetCombatUseCardLs();

        for (int i = 0; i < useCardLs.Count; i++)
        {
            if (false == usedCardLs.Contains(useCardLs[i].m_id))
            {
                usedCardLs.Add(useCardLs[i].m_id);
            }
        }

        for (int i = 0; i < usedCardLs.Count; i++)
        {
            if (usedCardLs[i] == card.m_id)
            {
                return card.CheckHasQuest(checkEquip);
            }
        }

        return false;
    }

    /// <summary>
    /// 初始化装备
    /// </summary>
    private void InitEquip(Transform trans, CCardSys.CCard card)
    {
        // The slot comes from the fourth character of the child's name, minus 1: a child named
        // "equ2" reads slot index 1, while m_equiped uses 1-based slot keys.
        int index = int.Parse(trans.name.Substring(3, 1)) - 1;

        int equipID = card.m_equipment[index];

        zenrelin.ResItem item = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(equipID);

        // An equipped slot shows only its icon; the later cases each leave one marker: plus when
        // the item is owned or can be combined and the level allows it, plus2 when the level is
        // too low, and pattern otherwise.
        if (card.m_equiped.ContainsKey(index + 1))
        {
            SetActive(GetTrans(trans, "plus"), false);

            SetActive(GetTrans(trans, "plus2"), false);

            SetActive(GetTrans(trans, "pattern"), false);

            LoadIcon(GetTrans(trans, "ico"), item.icon);

            return;
        }

        if (PackSys.CreateInstance().GetItemByID(equipID).num > 0 && item.equiplevel <= CAccMgr.Instance.Level)
        {
            SetActive(GetTrans(trans, "ico"), false);

            SetActive(GetTrans(trans, "plus2"), false);

            SetActive(GetTrans(trans, "pattern"), false);

            return;
        }

        if (PackSys.CreateInstance().GetItemByID(equipID).num > 0 && item.equiplevel > CAccMgr.Instance.Level)
        {
            SetActive(GetTrans(trans, "ico"), false);

            SetActive(GetTrans(trans, "plus"), false);

            SetActive(GetTrans(trans, "pattern"), false);

            return;
        }

        if (PackSys.CreateInstance().CheckCanCombain_Recurs(equipID) && item.equiplevel <= CAccMgr.Instance.Level)
        {
            SetActive(GetTrans(trans, "ico"), false);

            SetActive(GetTrans(trans, "plus2"), false);

            SetActive(GetTrans(trans, "pattern"), false);
            return;
        }

        if (PackSys.CreateInstance().CheckCanCombain_Recurs(equipID) && item.equiplevel > CAccMgr.Instance.Level)
        {
            SetActive(GetTrans(trans, "ico"), false);

            SetActive(GetTrans(trans, "plus"), false);

            SetActive(GetTrans(trans, "pattern"), false);
            return;
        }

        SetActive(GetTrans(trans, "ico"), false);

        SetActive(GetTrans(trans, "plus"), false);

        SetActive(GetTrans(trans, "plus2"), false);
    }

    /// <summary>
    /// 处理点击武将人物条目
    /// </summary>
    /// <param name="gb"></param>
    private void HandleClickCardItem(GameObject gb)
    {
        // The id comes from the "<id>_cardSysItem" name set in InitCardSysItem.
        int id = int.Parse(gb.name.Split('_')[0]);
        
        CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(id);

        CCardSys.CCard soulCard = CCardSys.Instance.GetSoulCardByID(id);

        // Soul cards are checked first (info mode 2), then enabled cards (mode 0), then the
        // disabled list (mode 1); the chosen card goes into UITempDataPool before the info window
        // opens.
        if (null != soulCard)
        {
            UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, soulCard);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardInfo_ui_window, true, 2);

            return;
        }

        if (null != card)
        {
            UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, card);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardInfo_ui_window, true, 0);

            return;
        }
        card = CCardSys.Instance.GetDsbCardByID(id);

        UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, card);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardInfo_ui_window, true, 1);
    }

    private void ResetFirstCanCallTrans()
    {
        this.m_firstCanCallBtn = null;
    }

    private void SetFirstCallCallTrans(Transform trans)
    {
        // Keeps only the first transform recorded since the last reset.
        if (null == m_firstCanCallBtn)
        {
            m_firstCanCallBtn = trans;
        }
    }

    /// <summary>
    /// 获取选中卡组中第一个可召唤的对象
    /// </summary>
    /// <returns></returns>
    public Transform GetFirstCanCallBtn()
    {
        return m_firstCanCallBtn;
    }


    public void PlayClickCardVideo(CCardSys.CCard card)
    {
        CCardModelCache.CCardCache cache = CCardModelCache.GetCardModelByID(card.m_id);
        // Only the first entry of the card's video list is used to look up a sound in the model
        // cache, and it plays only when both the source and its clip are non-null.
        if (card.m_cardvideoList.Count != 0)
        {
            AudioSource sound = cache.m_cardAudioDic[card.m_cardvideoList[0]];

            if (null != sound && null != sound.clip)
            {
                CCardSys.Instance.PlayCardSound(sound);
            }
        }
    }


    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);

        // Forwards the drag setting to the list only after InitCardItemLs has created it.
        if (null != m_cardScrollView)
        {
            m_cardScrollView.SetCanDrag(canDrag);
        }
    }
}
