/*
 * Drives a card detail window. On open it reads the selected card from UITempDataPool under
 * ETD_CardSelect and fills a skill list or a property list, depending on the active tab. It loads
 * the card's 3D model asynchronously onto its own render layer. It then lays out the right-hand
 * panel of equipment slots, star-up, wake-up and soul sections according to m_state. Clicks arrive
 * through HandleWidgetClick and either open other windows or send network requests; their success
 * callbacks store the updated card back under ETD_CardSelect and redraw through InitWindowDetail
 * or events. Auto-equip is a coroutine chain that serialises requests by polling m_netReqReturn.
 */
using tortador;
using zenrelin;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandleCardInfoWindow : TopBarRoot
{
    /// <summary>
    /// Asset names loaded once as RT_UIItem prefabs in CreateLeft. m_equipItemName is also the
    /// prefix of the slot objects under cardEquipRoot and the suffix InitEquipItem writes into slot
    /// names, which HandleWidgetClick matches with Contains.
    /// </summary>
    private const string m_ppTitleName = "cardPPTitle";
    private const string m_ppItemName = "cardPropLabel";
    private const string m_cardDescItemName = "cardDescItem";
    private const string m_ppItemNameSpecial = "cardPropLabelSpecial";
    private const string m_fujiangButtonItemName = "fujiang_button_item";
    private const string m_skillItemName = "CardSkillItem";
    private const string m_skillCountItemName = "labelSkillCount";
    private const string m_showSkillItemName = "cardShowSkillItem";
    private const string m_skillLianhunItemName = "labelSkillCount 1";
    private const string m_equipItemName = "cardEquip";

    /// <summary>
    /// Written from the open flag on every InitWindow call; being static, one value is shared by
    /// all instances of the window.
    /// </summary>
    public static bool m_isWindowActive = false;
    /// <summary>
    /// Incremented for each asynchronous model load in DsyncLoadCardModel. A load callback builds
    /// the model only if its captured number still equals this counter, so when cards are switched
    /// quickly only the most recently requested model is instantiated.
    /// </summary>
    private static int m_currentSeq = -1;

    /// <summary>
    /// Threshold compared with half the screen width in CreateWindow to push the fujiang title
    /// inwards on narrow screens.
    /// </summary>
    private const int LeftBorderWidth = 518;

    /// <summary>
    /// Templates for the property tab, added in CreateLeft in the order property row, description,
    /// title, special row, button row. The type numbers 0 to 3 that InitPp passes as the first
    /// CScrollGet argument match these positions: 0 name/value rows, 1 description, 2 headings with
    /// type1 to type4 children, 3 value-only rows.
    /// </summary>
    private List<CScrollConstruct> m_ppScrollViewCS = new List<CScrollConstruct>();
    private TortaDorButtonGroup m_btnGroup;
    private TortaDorScollView m_ppScrollView;
    private Vector2 m_ppTitleScale = new Vector2(260, 10);
    private Vector2 m_ppItemScale = new Vector2(270, 5);
    private Vector2 m_cardDescItemScale = new Vector2(260, 10);
    private Vector2 m_ppItemScaleSpecial = new Vector2(260, 5);
    private Vector2 m_fujiangButtonItemScale = new Vector2(260, 10);
    private GameObject m_ppTitle;
    private GameObject m_ppItem;
    private GameObject m_cardDescItem;
    private GameObject m_ppItemSpecial;
    private GameObject m_fujiangButtonItem;

    /// <summary>
    /// Six templates for the skill tab. Positions 0 to 2 (count label, skill item, show skill item)
    /// serve the basic skill section. Positions 3 to 5 (count label, skill item, lianhun label)
    /// serve the wake-up and soul sections, matching the type numbers used in InitSkill.
    /// </summary>
    private List<CScrollConstruct> m_skillTabCscList = new List<CScrollConstruct>();

    private TortaDorScollView m_skillScrollView;
    private Vector2 m_skillScrollViewScale = new Vector2(266, 5);
    private GameObject m_skillItem;
    private Vector2 m_skillCountScale = new Vector2(266, 5);
    private Vector2 m_showSkillScale = new Vector2(266, 5);
    private Vector2 m_showSkillLianhunScale = new Vector2(266, 5);
    private GameObject m_skillCountItem;
    private GameObject m_showSkillItem;
    private GameObject m_showSkillLianHunItem;


    /// <summary>
    /// Card being shown. It is reread from ETD_CardSelect after most changes, and replaced directly
    /// by the star-up and summon responses, which also write it back to the pool.
    /// </summary>
    private CCardSys.CCard m_currentCard;

    /// <summary>
    /// While true, HandleWidgetClick ignores every click. InitWindowDetail resets it to false.
    /// After an advance it is set again after the redraw and cleared by the two-second timer in
    /// HandleAdvUp.
    /// </summary>
    private bool m_playAnim;
    /// <summary>
    /// Tab button last selected, btn_yq1 or btn_yq2. It is null until a tab is chosen, and
    /// HandleClickBtnGroup then falls back to btn_yq1, so later redraws keep whichever tab the user
    /// had open.
    /// </summary>
    private Transform m_lastClickTab;

    /// <summary>
    /// InitRight also handles the value 2, treating it like a card whose wake-up sort is at least
    /// 3. HandleNextCard, HandlePreCard and a successful summon reset the state to 0.
    /// </summary>
    private int m_state;    //0-激活, 1-未激活
    /// <summary>
    /// Position of m_currentCard in CCardSys.GetEnableCardList(), found by id in InitWindowDetail
    /// and stepped with wrap-around by HandleNextCard and HandlePreCard. If the id is not in the
    /// list, the search loop leaves it equal to the list count.
    /// </summary>
    private int m_cardIndex;
    /// <summary>
    /// One-based slot that has just received equipment, taken from CardInfoUpdate when p1 is 1.
    /// InitEquipItem plays the wear effect on that slot and resets this to -1, so the effect plays
    /// once per equip.
    /// </summary>
    private int m_equipIndex = -1;
    /// <summary>
    /// Inner transforms of slots 0 and 1, refreshed on every InitEquipRoot and returned by
    /// GetFirstEquipTrans and GetSecondEquipTrans.
    /// </summary>
    private Transform m_firstEquipTrans;
    private Transform m_secondEquipTrans;
    private Transform m_cardModelTrans;

    /// <summary>
    /// Id of the card whose model was last requested. InitCardModel destroys and reloads the model
    /// only when the current id differs; otherwise it only refreshes the effects on the existing
    /// model.
    /// </summary>
    private int m_lastCardModelID = -1;
    /// <summary>
    /// Render layers taken from TortaDorWindowMgr.getUnusedLayer on first use in InitCardModel and
    /// handed back with RevertUnusedLayer when the window closes. The value -1 means no layer is
    /// held, which makes the next open allocate fresh ones.
    /// </summary>
    private int m_uibgLayer = -1;
    private int m_heroLayer = -1;

    /// <summary>
    /// Soul type copied from the card in InitWindowDetail and passed as the window parameter when
    /// btn_soul opens lianhun_ui_window.
    /// </summary>
    private int m_soulType;
    private int m_lastSoulType;

    /// <summary>
    /// 当前可以升级最大星级数量
    /// </summary>
    private int m_curIcoNum;
    /// <summary>
    /// 保存协程 以免切换卡牌会不会出现老模型
    /// </summary>
    private Coroutine m_InitCardCor;

    //卡牌拖拽旋转
    private CDragRotate m_dragRotate;

    /// <summary>
    /// Running auto-equip coroutine. AutoEquipAllItem stops it before starting a new run, so two
    /// runs never interleave their requests.
    /// </summary>
    private Coroutine m_autoEquipCor;
    /// <summary>
    /// Level ids returned by GetCopyLsByItem for the star-up item. InitPath removes ids with no map
    /// entry, so position N in this list matches the button named N_path. The path click handler
    /// indexes the list with the number before the underscore in the button name.
    /// </summary>
    private List<int> m_copyIDls = new List<int>();
    /// <summary>
    /// True while DoingAutoEquipAllItem runs. It blocks clicks, and it makes CardInfoUpdate play
    /// the equip success animation only once per run.
    /// </summary>
    private bool m_autoEquip;
    /// <summary>
    /// Reset at the start of each auto-equip run and set by the first CardInfoUpdate of that run.
    /// </summary>
    private bool m_autoQERoleHasPlay;
    /// <summary>
    /// Completion flag for one outstanding request at a time. EquipWeapon and CombainItemReq clear
    /// it before sending and set it in both their success and error callbacks, while NetFinish
    /// polls it.
    /// </summary>
    private bool m_netReqReturn;
    /// <summary>
    /// Item ids to compose, appended by CheckCanCombainByID as its recursion confirms them, so
    /// materials come before the items built from them. DoingEquipCombain consumes the list in that
    /// order, and DoingAutoEquipAllItem clears it for every slot.
    /// </summary>
    private List<int> m_autoComBainList = new List<int>();
    /// <summary>
    /// Compose-and-wear coroutine for the current slot; EquipAndCombain stops any previous one
    /// before starting.
    /// </summary>
    private Coroutine m_autoDoingComBainCor;
    private bool m_autoEquipAndCombainFin;
    private Coroutine m_wearEquipCor;

    /// <summary>
    /// Opens or closes the window. On open it stores the state, prepares the top bar, hides
    /// leftover effects and redraws everything with repositioning. On close it hands both render
    /// layers back to the window manager and stops every coroutine, including a pending model wait
    /// or auto-equip run. m_autoEquip is reset by InitWindowDetail on the next open.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        m_isWindowActive = open;

        if (open)
        {
            m_state = state;
            InitTopBar();
            SetActive(GetTrans("helpBtn"), false);
            InitTransState();
            InitWindowDetail(true);
        }
        else
        {
            TortaDorWindowMgr.Instance.RevertUnusedLayer(m_uibgLayer);
            TortaDorWindowMgr.Instance.RevertUnusedLayer(m_heroLayer);
            // Resetting to -1 makes InitCardModel ask for new layers after the next open, instead
            // of reusing ones already returned.
            m_uibgLayer = -1;
            m_heroLayer = -1;
            StopAllCoroutines();
        }

        if (LocalSys.Instance.IsArab)
        {
            SetLabel("", 302584);
        }
        else
        {
            SetLabel("", 500152);
        }
    }

    /// <summary>
    /// Builds the parts created once per window: scroll templates and the button group on the left,
    /// tween targets on the right, the event handlers and the fixed soul labels. The handlers check
    /// m_open, or the window object's active state, so events raised while the window is closed
    /// change nothing.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        CreateLeft();
        CreateRight();

        // Equipment, star-up and summon results reach the window through this event, so every
        // wear, including each step of auto-equip, redraws through CardInfoUpdate.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_CardInfoUpdate, (eventID, p1, p2) =>
        {
            CardInfoUpdate(p1, p2);
        });

        // Looks the window up by its object name and redraws only the equipment slots, and only
        // when that object exists and is active.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_CardEquipChange, (eventid, p1, p2) =>
        {
            if (GameObject.Find("cardInfo_ui_window") != null)
            {
                if(GameObject.Find("cardInfo_ui_window").activeSelf)
                {
                    InitEquipRoot();
                }
            }
        });

        // After a wake-up elsewhere, rereads the selected card and restarts the model coroutine,
        // which reloads the model only if the id changed. It then redraws the last chosen tab with
        // repositioning; the left list is left alone while no tab has been chosen yet.
        EventSys.Instance.AddHander(EEventType.UI_Msg_CardWakeUpdate, (eventid, p1, p2) =>
        {
            if (m_open)
            {
                m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
                m_InitCardCor = StartCoroutine(InitCardModel());
                if (m_lastClickTab != null)
                {
                    if (m_lastClickTab.name.Equals("btn_yq1"))
                    {
                        InitSkill(m_currentCard,true);
                    }
                    else
                    {
                        InitPp(m_currentCard,true);
                    }
                }
                
                UpdateSoulWindow();
            }
        });

        // Soul stone changes only affect the star-up progress, so only InitStarUp runs.
        EventSys.Instance.AddHander(EEventType.UI_Msg_CardHunShiUpdate,(eventid,p1,p2)=> 
        {
            if (m_open)
            {
                InitStarUp(m_currentCard);
            }
        });

        // Integer arithmetic on the screen width. For example, a width of 1000 gives 500, which is
        // under 518, so the title moves 18 units to the right; at 1036 or wider it stays put.
        if (TortaDorWindowMgr.Instance.GetScreenWidth() / 2 < LeftBorderWidth)
        {
            Vector3 pos = GetTrans("title_fujiang").localPosition;
            pos.x = pos.x + (LeftBorderWidth - TortaDorWindowMgr.Instance.GetScreenWidth() / 2);
            GetTrans("title_fujiang").localPosition = pos;
        }

        // These soul_root labels are filled once here with forced text; InitRight later only
        // toggles which of them are visible.
        Transform trans = GetTrans("soul_root");
        SetLabelForce(GetTrans(trans, "txt_content"), TextData.GetText(302088), true);
        SetLabelForce(GetTrans(trans, "btn_soul/txt_title"), TextData.GetText(302087), true);
    }

    /// <summary>
    /// Handles UI_Msg_CardInfoUpdate. EquipWeapon raises it with p1 = 1 and p2 the one-based slot
    /// just equipped, which is stored for InitEquipItem's wear effect. It then plays the success
    /// animation where allowed, hides effect roots, redraws the slots and the current tab without
    /// repositioning, and updates the combat label.
    /// </summary>
    private void CardInfoUpdate(object p1, object p2)
    {
        if (m_open)
        {
            // p1 and p2 are unboxed as int, so a non-null p1 must be a boxed int, and p2 must be
            // one whenever p1 is 1.
            if(p1 != null && (int)p1 == 1)
            {
                m_equipIndex = (int)p2;
            }

            if(m_dragRotate!=null)
            {
                // Outside auto-equip the animation plays on every update. During auto-equip only
                // the first update of the run plays it, because m_autoQERoleHasPlay is cleared
                // only when a run starts.
                if (!m_autoEquip ||(m_autoEquip&&!m_autoQERoleHasPlay))
                {
                    m_autoQERoleHasPlay = true;
                    m_dragRotate.PlayCardEquipSuccessAnim();
                }
            }
            InitTransState();
            InitEquipRoot();
            // Rereading after InitEquipRoot means the slots were drawn with the card reference
            // held before this event, while the tab and combat label use the pooled card.
            m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
            HandleClickBtnGroup(m_lastClickTab, true);
            Transform trans = GetTrans("zdl");
            SetLabel(trans, TextData.GetText(EnumText.ET_Fujiang_ShiLi, m_currentCard.m_combatValue.ToString()));
        }
    }

    /// <summary>
    /// Filters clicks, then maps the object's name to an action. Equipment slots and drop path
    /// buttons carry data in their names, set by InitEquipItem and InitPath, so any name containing
    /// cardEquip or "path" is collapsed to one case label first. The original name is parsed again
    /// inside those cases.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if(!CheckBtnCanClick(gb))
        {
            return;
        }

        // Every click, close included, is ignored while an animation or auto-equip run is in
        // progress.
        if (m_playAnim || m_autoEquip)
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string name = gb.name;

        if (name.Contains(m_equipItemName))
        {
            name = m_equipItemName;
        }
        else if (name.Contains("path"))
        {
            name = "path";
        }
        switch (name)
        {
            case "btnClose":
                InitWindow(false);
                break;
            case "fujiangbro_enter":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fujiangbro_tips_ui_window, true);
                break;
            case "btn_yq1":
            case "btn_yq2":
                HandleClickBtnGroup(gb.transform, false, true);
                break;
            case "btn_sx":
                HandleSXBtn();
                break;
            case "btn_AE":
                AutoEquipAllItem();
                break;
            case m_equipItemName:
                HandleClickEquip(gb);
                break;
            case "btn_jj":
                HandleAdvUp();
                break;
            case "btn_plus":
                HandleClickGetCost();
                break;
            case "path":
                // Path buttons are named like 0_path, so the leading number indexes m_copyIDls,
                // which InitPath keeps aligned with the visible buttons. The fuben window opens
                // only if the level can be fought; InitPath also greys out and disables such
                // buttons.
                int index = int.Parse(gb.name.Split('_')[0]);
                if (CFuBenSys.Instance.checkLevelCanFightByLevelId(m_copyIDls[index]))
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, m_copyIDls[index]);
                }
                break;
            case "btn_zhaohun":
                HandleCallCardConfirm();
                break;
            case "nextCard":
                HandleNextCard();
                break;
            case "preCard":
                HandlePreCard();
                break;
            case "btn_wakeup":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardwake_ui_window,RessType.RT_Window, true);
                break;
            case "btn_mjt":
                HandleCardFamousCardRoomReq();
                break;
            case "btn_tujian":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardtujian_ui_window, RessType.RT_Window, true);
                break;

            case "btn_soul":
                // A soul type of 0 opens the type selection window; any other type opens the
                // lianhun window with m_soulType as its parameter.
                if (m_currentCard.m_soulType == 0)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.select_xianmo_ui_window, RessType.RT_Window, true);
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lianhun_ui_window, RessType.RT_Window, true, m_soulType);
                }
                break;
        }
    }

    /// <summary>
    /// After the base back handling, raises UI_Msg_CardUpdate with no arguments for listeners of
    /// card data.
    /// </summary>
    protected override void HandleBackBtn()
    {
        base.HandleBackBtn();
        EventSys.Instance.AddEvent(EEventType.UI_Msg_CardUpdate, null, null);
    }

    /// <summary>
    /// Loads each list-item prefab once with RST_Never storage and registers them as scroll
    /// templates. The order of the Add calls fixes the type numbers InitPp and InitSkill use, so
    /// inserting or reordering entries changes which prefab each CScrollGet row is built from.
    /// </summary>
    private void CreateLeft()
    {
        m_ppItem = (GameObject)(ResourceMgr.InitAsset(RessType.RT_UIItem, m_ppItemName, RessStorgeType.RST_Never));
        m_ppScrollViewCS.Add(new CScrollConstruct(m_ppItem, m_ppItemScale, 1));

        m_cardDescItem = (GameObject)(ResourceMgr.InitAsset(RessType.RT_UIItem, m_cardDescItemName, RessStorgeType.RST_Never));
        m_ppScrollViewCS.Add(new CScrollConstruct(m_cardDescItem, m_cardDescItemScale, 1));

        m_ppTitle = (GameObject)(ResourceMgr.InitAsset(RessType.RT_UIItem, m_ppTitleName, RessStorgeType.RST_Never));
        m_ppScrollViewCS.Add(new CScrollConstruct(m_ppTitle, m_ppTitleScale, 1));

        m_ppItemSpecial = (GameObject)(ResourceMgr.InitAsset(RessType.RT_UIItem, m_ppItemNameSpecial, RessStorgeType.RST_Never));
        m_ppScrollViewCS.Add(new CScrollConstruct(m_ppItemSpecial, m_ppItemScaleSpecial, 1));

        m_fujiangButtonItem = (GameObject)(ResourceMgr.InitAsset(RessType.RT_UIItem, m_fujiangButtonItemName, RessStorgeType.RST_Never));
        m_ppScrollViewCS.Add(new CScrollConstruct(m_fujiangButtonItem, m_fujiangButtonItemScale, 1));

        m_skillItem = (GameObject)(ResourceMgr.InitAsset(RessType.RT_UIItem, m_skillItemName, RessStorgeType.RST_Never));

        m_btnGroup = new TortaDorButtonGroup(GetTrans("btnGroup"), true);

        // The left panel is anchored at minus half the widest UI screen width, with CreateRight
        // mirroring it on the right.
        GetTrans("left").localPosition = new Vector3(-TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() / 2, 0, 0);

        m_skillCountItem = (GameObject)(ResourceMgr.InitAsset(RessType.RT_UIItem, m_skillCountItemName, RessStorgeType.RST_Never));
        m_showSkillItem = (GameObject)(ResourceMgr.InitAsset(RessType.RT_UIItem, m_showSkillItemName, RessStorgeType.RST_Never));

        m_showSkillLianHunItem = (GameObject)(ResourceMgr.InitAsset(RessType.RT_UIItem, m_skillLianhunItemName, RessStorgeType.RST_Never));
        // The count label and skill item prefabs are registered twice, at positions 0/1 and 3/4.
        // This gives the wake-up and soul sections template entries separate from those of the
        // basic skill section.
        CScrollConstruct skillInitShowSkillCount = new CScrollConstruct(m_skillCountItem, m_skillCountScale, 1); ;
        CScrollConstruct skillInitShowSkill = new CScrollConstruct(m_skillItem, m_skillScrollViewScale, 1);
        CScrollConstruct skillInitShowed = new CScrollConstruct(m_showSkillItem, m_showSkillScale, 1);

        CScrollConstruct skillInitSoulSkillCount = new CScrollConstruct(m_skillCountItem, m_skillCountScale, 1);
        CScrollConstruct skillInitSoulSkill = new CScrollConstruct(m_skillItem, m_skillScrollViewScale, 1);
        CScrollConstruct skillLHShowed = new CScrollConstruct(m_showSkillLianHunItem, m_showSkillLianhunScale, 1);

        m_skillTabCscList.Add(skillInitShowSkillCount);
        m_skillTabCscList.Add(skillInitShowSkill);
        m_skillTabCscList.Add(skillInitShowed);
        m_skillTabCscList.Add(skillInitSoulSkillCount);
        m_skillTabCscList.Add(skillInitSoulSkill);
        m_skillTabCscList.Add(skillLHShowed);
    }

    /// <summary>
    /// Anchors the right panel at half the widest UI width. It then shifts the end point of every
    /// child tween of cardSJAnim by 568 minus that half. For example, a width of 1136 gives 568 and
    /// no shift, while 1000 gives 500 and moves each target 68 units right. Each call adds the
    /// shift again, so this relies on running once, from CreateWindow.
    /// </summary>
    private void CreateRight()
    {
        GetTrans("right").localPosition = new Vector3(TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() / 2, 0, 0);
        int _interval = 568 - TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() / 2;
        for (int i = 0; i < GetTrans("cardSJAnim").childCount; i++)
        {
            Transform trans = GetTrans("cardSJAnim").GetChild(i);
            TweenPosition tween = trans.GetComponent<TweenPosition>();
            Vector3 pos = tween.to;
            pos.x += _interval;
            tween.to = pos;
        }
    }

    /// <summary>
    /// Reads constant entry 50037 into m_curIcoNum. It hides the star-up, advance and success
    /// effect roots so each redraw starts without effects left from a previous animation.
    /// </summary>
    private void InitTransState()
    {
        Constant constant = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(50037) as Constant;
        m_curIcoNum = (int)constant.value;

        SetActive(GetTrans("fxShengXing"), false);
        SetActive(GetTrans("fxShengJie"), false);
        SetActive(GetTrans("shengxingSuc"), false);
        SetActive(GetTrans("starUoAnim"), false);
        SetActive(GetTrans("cardSJAnim"), false);
    }

    /// <summary>
    /// Full redraw for the card stored under ETD_CardSelect. It resets the animation and auto-equip
    /// flags, finds the card's list position, refills the current tab, stops and restarts the model
    /// coroutine, then rebuilds the right panel, soul effects, type icon and labels. If the pool
    /// holds null, m_currentCard keeps its previous value, and later steps dereference it.
    /// </summary>
    private void InitWindowDetail(bool repos)
    {
        m_playAnim = false;
        m_autoEquip = false;
        // The fujiangbro entry is visible only once the account level reaches the level required
        // for the QingYuan function.
        SetActive(GetTrans("fujiangbro_enter"), CAccMgr.Instance.Level>= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.QingYuan));


        object obj = UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
        if (obj != null)
        {
            m_currentCard = (CCardSys.CCard)obj;

            List<CCardSys.CCard> cardsList = CCardSys.Instance.GetEnableCardList();
            m_cardIndex = 0;
            // Linear search by id; the loop variable is the field itself, so it keeps the matching
            // position after the break.
            for (; m_cardIndex < cardsList.Count; m_cardIndex++)
            {
                if (cardsList[m_cardIndex].m_id == m_currentCard.m_id)
                {
                    break;
                }
            }
        }


        // repos is true only when the window opens; star-up, advance, summon and card switching
        // redraw without repositioning the list.
        HandleClickBtnGroup(m_lastClickTab, true, repos);
        if(m_InitCardCor!=null)
        {
            StopCoroutine(m_InitCardCor);
        }
        // The previous coroutine is stopped so it cannot finish for a card that is no longer
        // shown.
        m_InitCardCor = StartCoroutine(InitCardModel());
        InitRight();

        SetLabel(GetTrans(GetTrans(GetTrans("sx"),"btn_sx"),"label_sx"),TextData.GetText(1009));

        StartCoroutine(YieldResetCameraEnbaled());

        InitTexiao();
        Transform signPos = GetTrans(GetTrans("fujiangbro_enter"), "label");

        SetLabel(signPos,TextData.GetText(3160));

        SetSprite(GetTrans("fujiangfenlei"),m_currentCard.m_cardTypeIcon);

        if (LocalSys.Instance.IsArab)
        {
            SetLabelForce("btn_mjt/label", 302584);
        }
        else
        {
            SetLabelForce("btn_mjt/label", 500152);
        }

        // m_soulType is taken from the card here, so the lianhun window opened from btn_soul gets
        // the type of the card shown at the last full redraw.
        m_soulType = m_currentCard.m_soulType;
        m_lastSoulType = m_currentCard.m_soulType;
    }

    /// <summary>
    /// Selects a tab through the button group. When ClickButton returns true, it records the tab
    /// and fills its list, passing repos through. Redraw paths call it with force true and the
    /// already selected tab, and the tab falls back to btn_yq1 when none is recorded.
    /// </summary>
    private void HandleClickBtnGroup(Transform trans, bool force = false, bool repos = false)
    {
        if (trans == null)
        {
            trans = GetTrans("btn_yq1");
        }

        if (m_btnGroup.ClickButton(trans, force))
        {
            switch (trans.name)
            {
                case "btn_yq1":
                    m_lastClickTab = GetTrans("btn_yq1");
                    InitSkill(m_currentCard, repos);
                    break;
                case "btn_yq2":
                    m_lastClickTab = GetTrans("btn_yq2");
                    InitPp(m_currentCard, repos);
                    break;
            }
        }
    }

    /// <summary>
    /// Maps the number of open skills to an NGUI colour prefix. For example, 0 to 2 give [ececec],
    /// 3 gives [06ff00], 4 [37c4ff], 5 [be72ff], and anything above 5 gives [ff7c00].
    /// </summary>
    private string GetColorBySkillOpenCount(int skilOpenCount)
    {
        string colorPrefix = "[ececec]";
        if (skilOpenCount <= 2)
        {
            colorPrefix = "[ececec]";
        }
        if (skilOpenCount == 3)
        {
            colorPrefix = "[06ff00]";
        }
        else if (skilOpenCount == 4)
        {
            colorPrefix = "[37c4ff]";
        }
        else if (skilOpenCount == 5)
        {
            colorPrefix = "[be72ff]";
        }
        else if (skilOpenCount > 5)
        {
            colorPrefix = "[ff7c00]";
        }

        return colorPrefix;

    }

    /// <summary>
    /// Shows the skill tab and builds its rows from top to bottom. First come a soul title and one
    /// soul item, when the card has soul skills and either a soul grade above 1 or a soul time of
    /// at least 10. Then a wake-up title and one row per wake-up skill. Last, the basic skill
    /// title, the show skill row and one row per card skill. The scroll view is created on first
    /// use and reused afterwards.
    /// </summary>
    private void InitSkill(CCardSys.CCard card, bool repostion)
    {
        SetActive(GetTrans("skillTab"), true);
        SetActive(GetTrans("ppRoot"), false);

        int skillOpenCount = 0;
        for (int skillIndex = 0; skillIndex < card.m_skillList.Count; skillIndex++)
        {
            if (card.m_skillList[skillIndex].m_openStarLv <= card.m_starLevel)
            {
                skillOpenCount++;
            }
        }

        if (m_skillScrollView == null)
        {
            m_skillScrollView = new TortaDorScollView(GetTrans("skillScorllViewRoot"), m_skillTabCscList, ScrollViewDirection.SVD_Vertical);
        }

        List<CScrollGet> scrollTypes = new List<CScrollGet>();

        #region 战神星魂技能
        List<int> warBurnSoulSkillList = CCardSys.Instance.GetOwnCardBurnSoulSkillList(card.m_id, card.m_soulType);
        int burnSoulSkillCount = warBurnSoulSkillList.Count;
        if (burnSoulSkillCount > 0)
        {
            // For example, grade 1 with soul time 9 shows no soul section, while grade 1 with time
            // 10, or grade 2 at any time, shows it. Only one soul row is added however many soul
            // skills exist; InitCardSoulSkillItem chooses it by grade.
            if(card.m_soulGrade > 1 || card.m_soulTime >= 10)
            {
                scrollTypes.Add(new CScrollGet(5, 1, InitCardSoulSkillTitle));
                scrollTypes.Add(new CScrollGet(4, 1, InitCardSoulSkillItem));
            }
        }
        else
        {
            burnSoulSkillCount = -1;
        }
        #endregion

        #region 觉醒技能
        List<int> wakeUpSkillList = CCardSys.Instance.GetOwnCardWakeUpSkillList(card.m_id);
        int wakeUpCount = wakeUpSkillList.Count;
        if (wakeUpCount > 0)
        {
            scrollTypes.Add(new CScrollGet(3, 1, InitCardWakeSkillTitle));
            // The row count comes from this list, and InitCardWakeSkillItem fetches the same list
            // again per row, so both calls must return the same list for row indices to stay in
            // range.
            scrollTypes.Add(new CScrollGet(4, wakeUpCount, InitCardWakeSkillItem));
        }
        else
        {
            wakeUpCount = -1;
        }

        #endregion

        #region 技能
        scrollTypes.Add(new CScrollGet(0, 1, InitCardSkillTitle));
        scrollTypes.Add(new CScrollGet(2, 1, InitCardShowSkillInfo));
        // One row per entry of m_skillList; InitCardSkillItemShowFunc receives the row index and
        // uses it directly as the list position.
        scrollTypes.Add(new CScrollGet(1, card.m_skillList.Count, InitCardSkillItemShowFunc));
        #endregion


        m_skillScrollView.GetScrollView(scrollTypes, repostion);
    }

    private void InitCardShowSkillInfo(Transform trans, int index)
    {
        LoadIcon(GetTrans(trans, "ico_dzj"), m_currentCard.m_showSkill.m_iconName);
        SetLabel(GetTrans(trans, "label_dzj"), m_currentCard.m_showSkill.m_cSkillName);
        SetLabel(GetTrans(trans, "label2_dzj"), m_currentCard.m_showSkill.m_desc);
    }

    /// <summary>
    /// Counts skills whose unlock star level is at or below the card's star level, colours the
    /// title by that count and passes count + 1 and total + 1 to text 1185. For example, 3 of 5
    /// skills open gives the numbers 4 and 6 in colour [06ff00]; the colour uses the count without
    /// the added one.
    /// </summary>
    private void InitCardSkillTitle(Transform trans, int index)
    {
        SetActive(GetTrans(trans, "fx_juexingjineng_01"), false);
        int skillOpenCount = 0;
        for (int skillIndex = 0; skillIndex < m_currentCard.m_skillList.Count; skillIndex++)
        {
            if (m_currentCard.m_skillList[skillIndex].m_openStarLv <= m_currentCard.m_starLevel)
            {
                skillOpenCount++;
            }
        }

        string colorPrefix = GetColorBySkillOpenCount(skillOpenCount);
        SetLabel(trans, colorPrefix + TextData.GetText(1185,
            (skillOpenCount + 1).ToString(), (m_currentCard.m_skillList.Count + 1).ToString()));

    }

    /// <summary>
    /// Fills one basic skill row and renames it to skill id, row index and a suffix. A locked skill
    /// shows its unlock star level, loses colour codes from its description and is greyed, except
    /// for the lock label. An open skill turns literal \n sequences in its description into line
    /// breaks.
    /// </summary>
    void InitCardSkillItemShowFunc(Transform trans, int index)
    {
        SetAllActive(trans);

        CCardSys.CCardSkill cardSkill = m_currentCard.m_skillList[index];
        trans.name = cardSkill.m_skill.ID + "_" + index + "_cardSkill";
        LoadIcon(GetTrans(trans, "ico"), cardSkill.m_skill.icon);
        SetLabel(GetTrans(trans, "label_name"), cardSkill.m_skill.name);
        SetQulity(GetTrans(trans, "quality"), cardSkill.m_skill.quality);

        if (cardSkill.m_openStarLv > m_currentCard.m_starLevel)
        {
            SetActive(GetTrans(trans, "lock_labeldesc"), false);
            SetLabel(GetTrans(trans, "lock"), TextData.GetText(EnumText.ET_CardSkillOpen, cardSkill.m_openStarLv.ToString()));
            string desc = cardSkill.m_skill.describ;
            desc = RemoveColorStr(desc);
            SetLabel(GetTrans(trans, "labelDesc"), desc);
            UILabel labelDesc = GetTrans(trans, "labelDesc").GetComponent<UILabel>();
            // A newline is appended when the label's height is under 44, giving short descriptions
            // an extra line so rows keep a similar height.
            if (labelDesc.height < 44)
            {
                SetLabel(GetTrans(trans, "labelDesc"), desc + "\n");
            }

            // Greying the whole row first and then ungreying the lock label leaves only the unlock
            // text in normal colour; swapping the two calls would grey it too.
            SetGray(trans, true);
            SetGray(GetTrans(trans, "lock"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "lock"), false);
            SetActive(GetTrans(trans, "lock_labeldesc"), false);
            string desc = cardSkill.m_skill.describ.Replace("\\n", "\n");

            SetGray(trans, false);
            SetLabel(GetTrans(trans, "labelDesc"), desc);
            UILabel labelDesc = GetTrans(trans, "labelDesc").GetComponent<UILabel>();
            if (labelDesc.height < 44)
            {
                SetLabel(GetTrans(trans, "labelDesc"), desc + "\n");
            }

        }
    }

    private void InitCardWakeSkillTitle(Transform trans, int index)
    {
        SetActive(GetTrans(trans, "fx_juexingjineng_01"), true);
        SetLabel(trans, TextData.GetText(181012));
    }

    /// <summary>
    /// Fills one wake-up skill row: index picks the skill id from the card's wake-up list, and the
    /// row is renamed from it. The row is always shown unlocked. The frame effect is scaled by the
    /// quality sprite's width over 70; for example, a sprite 84 wide gives 1.2.
    /// </summary>
    private void InitCardWakeSkillItem(Transform trans, int index)
    {
        List<int> wakeUpList = CCardSys.Instance.GetOwnCardWakeUpSkillList(m_currentCard.m_id);

        int cardWakeSkillIndex = wakeUpList[index];
        SetAllActive(trans);
        trans.name = cardWakeSkillIndex + "_" + index + "_cardWakeUpSkill";
        CardSkill cardSkill = CCardSys.Instance.GetResCardSkill(cardWakeSkillIndex);
        LoadIcon(GetTrans(trans, "ico"), cardSkill.icon);
        SetLabel(GetTrans(trans, "label_name"), cardSkill.name);
        SetQulity(GetTrans(trans, "quality"), cardSkill.quality);

        SetActive(GetTrans(trans, "lock"), false);
        SetActive(GetTrans(trans, "lock_labeldesc"), false);
        string desc = cardSkill.describ.Replace("\\n", "\n");

        SetGray(trans, false);
        SetLabel(GetTrans(trans, "labelDesc"), desc);
        UILabel labelDesc = GetTrans(trans, "labelDesc").GetComponent<UILabel>();
        if (labelDesc.height < 44)
        {
            SetLabel(GetTrans(trans, "labelDesc"), desc + "\n");
        }

        AddFXForEquip(GetTrans(trans, "frame"), (int)ConstantsData.GetValue(190027), cardSkill.quality,
        GetTrans(trans, "quality").GetComponent<UISprite>().localSize.x / 70f, 101);

    }

    private void InitCardSoulSkillTitle(Transform trans, int index)
    {
        SetActive(GetTrans(trans, "fx_juexingjineng_01"), true);
        SetLabel(trans, TextData.GetText(700044));
    }

    private void InitCurSoulSkill(Transform trans, int index)
    {
        ResCardSoul resCardSoul = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade);
        CardSkill cardSkill = CCardSys.Instance.GetResCardSkill(resCardSoul.skill);
        LoadIcon(GetTrans(trans, "ico"), cardSkill.icon);
        SetLabel(GetTrans(trans, "label_name"), cardSkill.name);
        SetQulity(GetTrans(trans, "quality"), cardSkill.quality);

        SetActive(GetTrans(trans, "lock"), false);
        SetActive(GetTrans(trans, "lock_labeldesc"), false);
        string desc = cardSkill.describ.Replace("\\n", "\n");

        SetGray(trans, false);
        SetLabel(GetTrans(trans, "labelDesc"), desc);
        UILabel labelDesc = GetTrans(trans, "labelDesc").GetComponent<UILabel>();
        if (labelDesc.height < 44)
        {
            SetLabel(GetTrans(trans, "labelDesc"), desc + "\n");
        }

        AddFXForEquip(GetTrans(trans, "frame"), (int)ConstantsData.GetValue(190027), cardSkill.quality,
        GetTrans(trans, "quality").GetComponent<UISprite>().localSize.x / 70f, 101);
    }

    /// <summary>
    /// Chooses which soul grade's skill to show. With soul time at 10 or more and the grade within
    /// m_curIcoNum it uses the current grade, otherwise the previous one. For example, grade 3 with
    /// time 10 and m_curIcoNum 5 shows grade 3's skill, while grade 3 with time 4 shows grade 2's.
    /// </summary>
    private void InitCardSoulSkillItem(Transform trans, int index)
    {
        int soulGrade = 0;
        if (m_currentCard.m_soulTime >= 10 && m_currentCard.m_soulGrade <= m_curIcoNum)
        {
            soulGrade = m_currentCard.m_soulGrade;
        }
        else
        {
            soulGrade = m_currentCard.m_soulGrade - 1;
        }
        ResCardSoul resCardSoul = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, soulGrade);
        CardSkill cardSkill = CCardSys.Instance.GetResCardSkill(resCardSoul.skill);
        LoadIcon(GetTrans(trans, "ico"), cardSkill.icon);
        SetLabel(GetTrans(trans, "label_name"), cardSkill.name);
        SetQulity(GetTrans(trans, "quality"), cardSkill.quality);

        SetActive(GetTrans(trans, "lock"), false);
        SetActive(GetTrans(trans, "lock_labeldesc"), false);
        string desc = cardSkill.describ.Replace("\\n", "\n");

        SetGray(trans, false);
        SetLabel(GetTrans(trans, "labelDesc"), desc);
        UILabel labelDesc = GetTrans(trans, "labelDesc").GetComponent<UILabel>();
        if (labelDesc.height < 44)
        {
            SetLabel(GetTrans(trans, "labelDesc"), desc + "\n");
        }

        AddFXForEquip(GetTrans(trans, "frame"), (int)ConstantsData.GetValue(190027), cardSkill.quality,
        GetTrans(trans, "quality").GetComponent<UISprite>().localSize.x / 70f, 101);
    }

    /// <summary>
    /// Shows the property tab and builds its rows: a heading, seven stat rows, a star heading and
    /// fight combat, then the next-star fight bonus below 5 stars. Next come attribute addition
    /// and, below 5 stars, its next-star value, then a final heading and the description. The
    /// scroll view is created once and marked not yet shown.
    /// </summary>
    private void InitPp(CCardSys.CCard card, bool repos)
    {
        SetActive(GetTrans("ppRoot"), true);
        SetActive(GetTrans("skillTab"), false);

        if (m_ppScrollView == null)
        {
            m_ppScrollView = new TortaDorScollView(GetTrans("propertyRoot"), m_ppScrollViewCS, ScrollViewDirection.SVD_Vertical);
            m_ppScrollView.m_hasShowd = false;
        }

        List<CScrollGet> scrollTypes = new List<CScrollGet>();
        scrollTypes.Add(new CScrollGet(2, 1, (trans, transIndex) =>
        {
            SetActive(GetTrans(trans, "type1"), true);
            SetActive(GetTrans(trans, "type2"), false);
            SetActive(GetTrans(trans, "type3"), false);
            SetActive(GetTrans(trans, "type4"), false);
            SetLabel(GetTrans(trans, "type1"), TextData.GetText( EnumText.ET_CardAddHeroCombat));
        }));
        scrollTypes.Add(new CScrollGet(0, 7, (trans, transIndex) =>
        {
            // Text ids start at 3116 and skip one id after the second row, so rows 0 to 6 use
            // 3116, 3117, 3119, 3120, 3121, 3122 and 3123. The switch below must keep the same row
            // order for names and values to match.
            int textIndex = 3116 + (transIndex < 2 ? transIndex : transIndex + 1);
            SetLabel(GetTrans(trans, "name"), TextData.GetText(textIndex));

            int basicValue = 0, equipValue = 0;
            switch (transIndex)
            {
                case 0:
                    basicValue = m_currentCard.m_maxHP.m_showBasicValue;
                    equipValue = m_currentCard.m_maxHP.m_equipValue;
                    break;
                case 1:
                    basicValue = m_currentCard.m_attack.m_showBasicValue;
                    equipValue = m_currentCard.m_attack.m_equipValue;
                    break;
                case 2:
                    basicValue = m_currentCard.m_defense.m_showBasicValue;
                    equipValue = m_currentCard.m_defense.m_equipValue;
                    break;
                case 3:
                    basicValue = m_currentCard.m_magicDefense.m_showBasicValue;
                    equipValue = m_currentCard.m_magicDefense.m_equipValue;
                    break;
                case 4:
                    basicValue = m_currentCard.m_hit.m_showBasicValue;
                    equipValue = m_currentCard.m_hit.m_equipValue;
                    break;
                case 5:
                    basicValue = m_currentCard.m_dodge.m_showBasicValue;
                    equipValue = m_currentCard.m_dodge.m_equipValue;
                    break;
                case 6:
                    basicValue = m_currentCard.m_crit.m_showBasicValue;
                    equipValue = m_currentCard.m_crit.m_equipValue;
                    break;
            }

            // The equipment bonus is appended after a plus sign in a second colour only when
            // non-zero. For example, basic 1200 with equipment 300 shows 1200+300, while an
            // equipment value of 0 shows just 1200.
            if (equipValue == 0)
            {
                SetLabel(GetTrans(trans, "value"), "[ffd52b]" + basicValue);
            }
            else
            {
                SetLabel(GetTrans(trans, "value"), TortaDorTools.AssembleStr("[ffd52b]" + basicValue, "+", "[5ce610]" + equipValue));
            }
        }));

        scrollTypes.Add(new CScrollGet(2, 1, (trans, transIndex) =>
        {
            SetActive(GetTrans(trans, "type1"), false);
            SetActive(GetTrans(trans, "type2"), true);
            SetActive(GetTrans(trans, "type3"), false);
            SetActive(GetTrans(trans, "type4"), false);
            SetLabel(GetTrans(trans, "type2"), GetCardStar(m_currentCard.m_starLevel));
        }));

        scrollTypes.Add(new CScrollGet(0, 1, (trans, transIndex) =>
        {
            SetLabel(GetTrans(trans, "name"), TextData.GetText(EnumText.ET_CardFightCombat));
            // m_fightCombat is shown multiplied by 100 with a percent sign.
            SetLabel(GetTrans(trans, "value"), "[ffd52b]" + m_currentCard.m_fightCombat * 100 + "%");
        }));

        // Next-star rows read the star-up table keyed by card id and star level + 1. They are
        // skipped at 5 stars, where InitStarUp also hides star-up, so no entry for a sixth star is
        // looked up.
        if (m_currentCard.m_starLevel < 5)
        {
            scrollTypes.Add(new CScrollGet(3, 1, (trans, transIndex) =>
            {
                CardStar list = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStarUpList>(new CardStarID(m_currentCard.m_id, m_currentCard.m_starLevel + 1)) as CardStar;
                // startattack is divided by 10 for the percentage, so a stored 250 shows 25%.
                SetLabel(GetTrans(trans, "value"), TextData.GetText(EnumText.ET_CardAddFightCombat, list.startattack / 10 + "%"));
            }));
        }

        scrollTypes.Add(new CScrollGet(0, 1, (trans,transIndex)=>
        {
            SetLabel(GetTrans(trans, "name"), TextData.GetText(1186));
            // Shows 100 plus the addition times 100; for example, an addition of 1 shows 200%.
            SetLabel(GetTrans(trans, "value"), "[ffd52b]" + (100 + m_currentCard.m_attributeAddition * 100).ToString() + "%");
        }));

        if (m_currentCard.m_starLevel < 5)
        {
            scrollTypes.Add(new CScrollGet(3, 1, (trans, transIndex) =>
            {
                CardStar list = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStarUpList>(new CardStarID(m_currentCard.m_id, m_currentCard.m_starLevel + 1)) as CardStar;
                // The next-star value is 100 plus attributeAddition divided by 10; for example, a
                // stored 500 shows 150%.
                SetLabel(
                    GetTrans(trans, "value"), 
                    TextData.GetText(EnumText.ET_CardAddFightCombat, (100 + list.attributeAddition / 10).ToString() + "%")
                    );
            }));
        }
        scrollTypes.Add(new CScrollGet(2, 1, (trans, transIndex) =>
        {
            SetActive(GetTrans(trans, "type1"), false);
            SetActive(GetTrans(trans, "type2"), false);
            SetActive(GetTrans(trans, "type3"), false);
            SetActive(GetTrans(trans, "type4"), true);
        }));

        scrollTypes.Add(new CScrollGet(1, 1, (trans, transIndex) =>
        {
            SetLabel(trans, "[f6b202]" + m_currentCard.m_describ);
        }));

        m_ppScrollView.GetScrollView(scrollTypes, repos);
    }

    /// <summary>
    /// Coroutine that handles the card model. For a new card id it destroys the previous model and
    /// starts an asynchronous load; for the same id it refreshes the advance and wake-up effects on
    /// the existing model. It then puts the hero prefab and card camera on one layer at one depth
    /// below the window camera, and the background root and its camera on a second layer two below,
    /// so each camera renders only its own layer.
    /// </summary>
    private IEnumerator InitCardModel()
    {

        if (m_lastCardModelID != m_currentCard.m_id)
        {
            if (GetTrans("cardModelRoot").childCount != 0)
            {
                // Only the first child is removed, so cardModelRoot is expected to hold at most
                // one model at a time.
                DestroyImmediate(GetTrans("cardModelRoot").GetChild(0).gameObject);
            }
            m_lastCardModelID = m_currentCard.m_id;
            for (int i = 0; i < 3; i++)
            {
                // Advance effects stay hidden until the new model exists; DelayInitCardModel's
                // InitAdvLv turns the right one back on.
                SetActive(GetTrans("fx_pingjie_fujiang" + i), false);
            }
            DsyncLoadCardModel();
        }
        else
        {
            InitAdvLv();
            InitCardWakeUpEffect(m_cardModelTrans, m_currentCard.m_wakeUpSort, m_currentCard.m_modelSize, EnumMaterialsLayer.EML_ui);
        }

        // Layers are requested only while the field is -1, so repeated redraws reuse the same pair
        // until the window closes.
        if (m_heroLayer == -1)
        {
            m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(EnumMaterialsLayer.EML_ui, m_currentTrans);
        }

        Transform uiPlayerPrefab = GetTrans("uiPlayerPrefab");
        NGUITools.SetLayer(uiPlayerPrefab.gameObject, m_heroLayer);
        Camera cardCamera = GetTrans("cardCamera").camera;
        TortaDorTools.SetCameraDepth(cardCamera, m_cameraStruct.m_depth - 1);
        cardCamera.cullingMask = 1 << m_heroLayer;

        Transform uibg = GetTrans("background_ui_root");
        if (uibg != null)
        {


            TortaDorTools.GetOrAddComponent<UIPanel>(uibg.gameObject);


            if (m_uibgLayer == -1)
            {
                m_uibgLayer = TortaDorWindowMgr.Instance.getUnusedLayer(EnumMaterialsLayer.EML_ui, m_currentTrans);
            }
            // When the window manager handed out the same layer for both, the coroutine waits one
            // frame's delta time and checks again; a pair that is still equal is reported through
            // SendImportantLog, along with the window's active state.
            if (m_heroLayer == m_uibgLayer)
            {
                yield return new WaitForSeconds(Time.deltaTime);
            }
            if (m_heroLayer == m_uibgLayer)
            {
                GameRoot.GetGameSystem<CNetSys>().SendImportantLog(new string[] { string.Format("CardInfo Bug BGLayer and heroLayer is {0}, {1}", m_heroLayer.ToString(), NGUITools.GetActive(gameObject).ToString()) });
            }

            Transform tr_bgCamera = GetTrans(uibg, "bgCamera");
            Camera bgBamera = TortaDorTools.GetOrAddComponent<Camera>(tr_bgCamera.gameObject);
            UICamera ngui_bgCamera = TortaDorTools.GetOrAddComponent<UICamera>(tr_bgCamera.gameObject);

            NGUITools.SetLayer(uibg.gameObject, m_uibgLayer);
            TortaDorTools.SetCameraDepth(bgBamera, m_cameraStruct.m_depth - 2);
            bgBamera.cullingMask = 1 << m_uibgLayer;
            // Besides the culling mask, the background UICamera's event mask is limited to the
            // background layer, so it only receives input for objects on that layer.
            ngui_bgCamera.eventReceiverMask = (LayerMask)(1 << m_uibgLayer);
            ngui_bgCamera.enabled = true;

           
        }

        // Labels and the new-player guide run after layer setup even while the model is still
        // loading, because the load finishes in a separate callback.
        focusShowName();
        TriggerNewPlayerGuideUIWindow();
        yield break;
    }

    /// <summary>
    /// Builds the header labels. The name is coloured by the quality derived from advance level:
    /// quality.x picks the colour and a non-zero quality.y is appended as " +y", so a result of (3,
    /// 2) gives quality 3's colour and " +2". The star label holds one 's' per star level; for
    /// example, 4 stars gives "ssss".
    /// </summary>
    private void focusShowName()
    {
        Vector2 quality = WindowRoot.GetQualityByAdvLevel(m_currentCard.m_advLevel);
        string colorStr = WindowRoot.GetQualityColorByQuality((int)quality.x);
        string advStr = quality.y != 0 ? TortaDorTools.AssembleStr(" +" + quality.y) : "";
        string nameStr = colorStr + TortaDorTools.AssembleStr(m_currentCard.m_name, advStr);
        SetLabel(GetTrans("cardName"), nameStr);

        SetLabel(GetTrans("zdl"), TextData.GetText(EnumText.ET_Fujiang_ShiLi, m_currentCard.m_combatValue.ToString()));
        SetSprite(GetTrans("contry"), "ico_fujiang_force" + m_currentCard.m_country);

        string starStr = "";
        for (int i = 0; i < m_currentCard.m_starLevel; i++)
        {
            starStr += "s";
        }
        SetLabel(GetTrans("cardStar"), starStr);
    }

    /// <summary>
    /// Captures a fresh sequence number before starting the load. If another load starts before
    /// this one completes, the callback sees a different m_currentSeq and skips DelayInitCardModel,
    /// so rapid switching builds only the last requested model.
    /// </summary>
    private void DsyncLoadCardModel()
    {
        m_currentSeq++;
        int seq = m_currentSeq;
        ResMonster monster = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(m_currentCard.m_monsterID) as ResMonster;
        CABLoadSys.Instance.StartLoadAync(monster.modelPath, RessType.RT_MonsterPrefab, () =>
        {
            if (seq == m_currentSeq)
            {
                DelayInitCardModel();
            }
        });
    }

    /// <summary>
    /// Instantiates the cached model for m_currentCard as it is when the load completes, parents it
    /// under cardModelRoot with a zeroed transform, and sizes the parent prefab. It then replaces
    /// the drag rotation on cardpersonRoot and applies the advance and wake-up effects.
    /// </summary>
    private void DelayInitCardModel()
    {
        CDragRotate dragRotate = GetTrans("cardpersonRoot").GetComponent<CDragRotate>();
        if (dragRotate != null)
        {
            // The existing drag rotation is disabled before AddCardDragRotation sets up rotation
            // for the new card.
            dragRotate.enabled = false;
        }

        GameObject model = (GameObject)Instantiate(CCardModelCache.GetCardModelByID(m_currentCard.m_id).m_modelGB);
        WindowRoot.AutoSizeParticle(model, m_currentCard.m_modelSize);
        Transform modelTrans = model.transform;
        SetActive(modelTrans, true);
        // The scale is half the screen height times the model size; for example, a height of 720
        // and size 1.5 give 360 × 1.5 = 540 on each axis.
        GetTrans("uiPlayerPrefab").localScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * m_currentCard.m_modelSize * Vector3.one;
        modelTrans.parent = GetTrans("cardModelRoot");
        modelTrans.localPosition = Vector3.zero;
        modelTrans.localScale = Vector3.one;
        modelTrans.localEulerAngles = Vector3.zero;
        m_cardModelTrans = modelTrans;

        Transform uiPlayerPrefab = GetTrans("uiPlayerPrefab");
        // Reapplying the prefab's own layer recursively puts the newly parented model on the hero
        // layer chosen in InitCardModel, so the card camera renders it.
        NGUITools.SetLayer(uiPlayerPrefab.gameObject, uiPlayerPrefab.gameObject.layer);

        m_dragRotate = AddCardDragRotation(GetTrans("cardpersonRoot"), m_currentCard.m_id);
        InitAdvLv();
        InitCardWakeUpEffect(m_cardModelTrans, m_currentCard.m_wakeUpSort, m_currentCard.m_modelSize, EnumMaterialsLayer.EML_ui);
    }

    /// <summary>
    /// Turns on only effect fx_pingjie_fujiang i, where i is quality.y capped at 2, and tints each
    /// of its particle systems by quality.x: 1 grey, 2 green, 3 blue, 4 purple, 5 orange, 6 red,
    /// anything else white. Only the RGB of _TintColor is replaced and alpha is kept. An exception
    /// from one particle system is discarded so the loop carries on with the rest.
    /// </summary>
    private void InitAdvLv()
    {
        Vector2 advQuality = WindowRoot.GetQualityByAdvLevel(m_currentCard.m_advLevel);

        for (int i = 0; i < 3; i++)
        {
            if (i != Mathf.Min((int)advQuality.y, 2))
            {
                SetActive(GetTrans("fx_pingjie_fujiang" + i), false);
            }
            else
            {
                SetActive(GetTrans("fx_pingjie_fujiang" + i), true);
            }
        }

        Transform qualityTransform = GetTrans("fx_pingjie_fujiang" + Mathf.Min((int)advQuality.y, 2));

        Color color = Color.white;
        switch ((int)advQuality.x)
        {
            case 1:
                color = new Color(99 / 255f, 99 / 255f, 99 / 255f);
                break;
            case 2:
                color = Color.green;
                break;
            case 3:
                color = new Color(40 / 255f, 134 / 255f, 1f);
                break;
            case 4:
                color = new Color(109 / 255f, 39 / 255f, 1);
                break;
            case 5:
                color = new Color(1f, 164 / 255f, 28f / 255f);
                break;
            case 6:
                color = new Color(1, 41 / 255f, 41 / 255f);
                break;
        }
        var fxA = qualityTransform.GetComponentsInChildren<ParticleSystem>(true);
        for (var i = 0; i < fxA.Length; i++)
        {
            try
            {
                var tintColor = fxA[i].renderer.material.GetColor("_TintColor");
                tintColor.r = color.r;
                tintColor.g = color.g;
                tintColor.b = color.b;
                fxA[i].renderer.material.SetColor("_TintColor", tintColor);
            }
            catch (Exception) { }
        }


    }



    /// <summary>
    /// On focus, redraws the tab, right panel, name labels and soul effects without reloading the
    /// model or repositioning lists, then runs the base handling.
    /// </summary>
    protected override void OnFucus()
    {
        HandleClickBtnGroup(m_lastClickTab, true);
        InitRight();
        focusShowName();
        InitTexiao();
        base.OnFucus();
    }

    /// <summary>
    /// At most one of the four soul effects is shown. Soul type 1 uses the xian pair and type 2 the
    /// mo pair, each showing the _D variant below grade 5 and the plain one from grade 5; any other
    /// type hides all four.
    /// </summary>
    private void InitTexiao()
    {
        if (m_currentCard.m_soulType == 1)
        {
            if (m_currentCard.m_soulGrade < 5)
            {
                SetActive(GetTrans("fx_xianlianhun_D"), true);
                SetActive(GetTrans("fx_molianhun_D"), false);
                SetActive(GetTrans("fx_xianlianhun"), false);
                SetActive(GetTrans("fx_molianhun"), false);
            }
            else
            {
                SetActive(GetTrans("fx_xianlianhun"), true);
                SetActive(GetTrans("fx_molianhun"), false);

                SetActive(GetTrans("fx_xianlianhun_D"), false);
                SetActive(GetTrans("fx_molianhun_D"), false);
            }
        }
        else if (m_currentCard.m_soulType == 2)
        {
            if (m_currentCard.m_soulGrade < 5)
            {
                SetActive(GetTrans("fx_xianlianhun"), false);
                SetActive(GetTrans("fx_molianhun"), false);

                SetActive(GetTrans("fx_xianlianhun_D"), false);
                SetActive(GetTrans("fx_molianhun_D"), true);
            }
            else
            {
                SetActive(GetTrans("fx_xianlianhun"), false);
                SetActive(GetTrans("fx_molianhun"), true);

                SetActive(GetTrans("fx_xianlianhun_D"), false);
                SetActive(GetTrans("fx_molianhun_D"), false);
            }
        }
        else
        {
            SetActive(GetTrans("fx_xianlianhun"), false);
            SetActive(GetTrans("fx_molianhun"), false);

            SetActive(GetTrans("fx_xianlianhun_D"), false);
            SetActive(GetTrans("fx_molianhun_D"), false);
        }
    }

    /// <summary>
    /// Chooses the right panel layout. State 2, or a wake-up sort of 3 or more, shows the soul
    /// section; state 0 shows the wake section; state 1 shows the locked layout with star-up
    /// progress and drop paths. Card switching is shown only when more than one card is enabled,
    /// and never in state 1. Other states with a sort below 3 leave the panel as it was.
    /// </summary>
    private void InitRight()
    {
        if (m_state == 2 || m_currentCard.m_wakeUpSort >= 3)
        {
            SetActive(GetTrans("dsableRoot"), false);
            SetActive(GetTrans("enableRoot"), true);
            SetActive(GetTrans("soul_root"), true);
            SetActive(GetTrans("wake_root"), false);

            SetActive(GetTrans("fx_soul_02"), true);
            SetActive(GetTrans("btn_soul"), true);

            SetActive(GetTrans("sx"), false);

            // Soul type 0 shows the prompt icon and texts prepared in CreateWindow; other types
            // hide them and show the grade label with a type-specific caption.
            if (m_currentCard.m_soulType == 0)
            {
                SetActive(GetTrans("soul_root/ico_soul"), true);
                SetActive(GetTrans("soul_root/txt_title"), true);
                SetActive(GetTrans("soul_root/label"), false);
                SetActive(GetTrans("soul_root/lv"), false);
                SetActive(GetTrans("soul_root/txt_content"), true);
                SetActive(GetTrans("soul_root/label1"), false);
            }
            else
            {
                SetActive(GetTrans("soul_root/ico_soul"), false);
                SetActive(GetTrans("soul_root/txt_title"), false);
                SetActive(GetTrans("soul_root/txt_content"), false);
                SetActive(GetTrans("soul_root/lv"), true);

                if (m_currentCard.m_soulType == 1)
                {
                    SetActive(GetTrans("soul_root/label"), true);
                    SetActive(GetTrans("soul_root/label1"), false);
                    SetLabel(GetTrans("soul_root/label"), TextData.GetText(700054));
                }
                else if (m_currentCard.m_soulType == 2)
                {
                    SetActive(GetTrans("soul_root/label"), false);
                    SetActive(GetTrans("soul_root/label1"), true);
                    SetLabel(GetTrans("soul_root/label1"), TextData.GetText(700055));
                }

                // The grade label shows the next grade when soul time is exactly 10 and the
                // account has reached that grade's open level, otherwise the current grade. For
                // example, grade 2 with time 10 and the level met shows 3, and with time 9 shows
                // 2. At m_curIcoNum or above, no next grade is looked up.
                if (m_currentCard.m_soulGrade < m_curIcoNum)
                {
                    ResCardSoul next = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade + 1);
                    if (m_currentCard.m_soulTime == 10 && next.openLevel <= CAccMgr.Instance.Level)
                    {
                        SetLabel(GetTrans("soul_root/lv"), TortaDorTools.LinkStr("[", (m_currentCard.m_soulGrade + 1) + TextData.GetText(3234) + "]"));
                    }
                    else
                    {
                        SetLabel(GetTrans("soul_root/lv"), TortaDorTools.LinkStr("[", (m_currentCard.m_soulGrade) + TextData.GetText(3234) + "]"));
                    }
                }
                else
                {
                    SetLabel(GetTrans("soul_root/lv"), TortaDorTools.LinkStr("[", (m_currentCard.m_soulGrade) + TextData.GetText(3234) + "]"));
                }
            }

            InitEquipRoot();
            UpdateSoulWindow();
            SetActive(GetTrans("switchRoot"), CCardSys.Instance.GetEnableCardList().Count > 1);
        }
        else if (m_state == 0)
        {
            SetActive(GetTrans("enableRoot"), true);
            SetActive(GetTrans("dsableRoot"), false);

            SetActive(GetTrans("soul_root"), false);
            SetActive(GetTrans("wake_root"), true);
            SetActive(GetTrans(GetTrans("wake_root"), "txt_content"), true);


            InitEquipRoot();
            UpdateWakeUpWindow();
            SetActive(GetTrans("switchRoot"), CCardSys.Instance.GetEnableCardList().Count > 1);
        }
        else if (m_state == 1)
        {
            SetActive(GetTrans("enableRoot"), false);
            SetActive(GetTrans("dsableRoot"), true);
            SetActive(GetTrans("sx"), true);
            SetActive(GetTrans("topAdvLv"), true);
            SetActive(GetTrans("btn_jj"), true);
            UpdateWakeUpWindow();
            InitPath();

            SetActive(GetTrans("switchRoot"), false);
        }
    }

    /// <summary>
    /// Redraws every slot under cardEquipRoot, whose children are named cardEquip0, cardEquip1 and
    /// so on, noting whether any slot can be worn or composed right now. With every slot filled,
    /// the advance button appears, or the top-level label when advance level equals constant 50028.
    /// Otherwise the auto-equip button shows, enabled only if some slot was actionable.
    /// </summary>
    private void InitEquipRoot()
    {
        bool find = false;
        for (int i = 0; i < GetTrans("cardEquipRoot").childCount; i++)
        {
            bool f = InitEquipItem(GetTrans(GetTrans("cardEquipRoot"), m_equipItemName + i).GetChild(0), m_currentCard, i);
            // Every slot is still drawn after one returns true; find only latches the first true
            // result.
            if (!find)
            {
                find = f;
            }
            if (i == 0)
            {
                m_firstEquipTrans = GetTrans(GetTrans("cardEquipRoot"), m_equipItemName + i).GetChild(0);
            }
            else if (i == 1)
            {
                m_secondEquipTrans = GetTrans(GetTrans("cardEquipRoot"), m_equipItemName + i).GetChild(0);
            }
        }

        SetLabel(GetTrans(GetTrans("btn_AE"), "label_AE"), TextData.GetText(3185));

        // Equal counts of equipped entries and required equipment mean all slots are filled.
        if (m_currentCard.m_equiped.Count == m_currentCard.m_equipment.Count)
        {
            SetActive(GetTrans("topAdvLv"), false);
            SetActive(GetTrans("btn_AE"), false);
            SetActive(GetTrans("btn_jj"), true);
            SetGray(GetTrans("btn_jj"), false);
            SetClickable(GetTrans("btn_jj"), true);
            SetActive(GetTrans("jjEnableFx"), true);
            if (m_currentCard.m_advLevel == (int)ConstantsData.GetValue(50028))
            {
                SetActive(GetTrans("topAdvLv"), true);
                SetActive(GetTrans("btn_jj"), false);
                SetLabel(GetTrans("topAdvLv"), TextData.GetText(EnumText.ET_CardAdvTopLv));
            }
        }
        else
        {
            SetActive(GetTrans("topAdvLv"), false);
            SetActive(GetTrans("btn_jj"), false);
            SetActive(GetTrans("btn_AE"), true);
            if (find)
            {
                SetGray(GetTrans("btn_AE"), false);
                SetClickable(GetTrans("btn_AE"), true);
                SetActive(GetTrans("aeEnableFx"), true);
            }
            else
            {
                SetGray(GetTrans("btn_AE"), true);
                SetClickable(GetTrans("btn_AE"), false);
                SetActive(GetTrans("aeEnableFx"), false);
            }
        }
    }

    /// <summary>
    /// 初始化装备
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="card"></param>
    /// <param name="equipIndex">0开始,指当前装备位下表</param>
    /// <returns></returns>
    private bool InitEquipItem(Transform trans, CCardSys.CCard card, int equipIndex)
    {
        // All state children are hidden first so only the one chosen below is visible.
        for (int i = 0; i < trans.childCount; i++)
        {
            SetActive(trans.GetChild(i), false);
        }

        bool find = false;
        // m_equipment is indexed from 0 while m_equiped is keyed from 1, so slot i counts as
        // equipped when key i + 1 exists.
        int equipID = card.m_equipment[equipIndex];
        ResItem equip = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(equipID) as ResItem;

        Transform stateTrans = null;
        // Branch order sets the state code written into the name: 0 equipped, 1 owned with the
        // level met, 2 owned but level too low, 3 composable at either level (with different
        // visuals), 4 none of these. Only codes 1 and 3 with the level met make the method return
        // true, which is what enables auto-equip.
        int transIndex = 0;

        if (card.m_equiped.ContainsKey(equipIndex + 1))//位置为活动index+1
        {
            stateTrans = GetTrans(trans, "weapon_zb");
            transIndex = 0;
        }
        else if (PackSys.CreateInstance().GetItemByID(equipID).num > 0 && equip.equiplevel <= CAccMgr.Instance.Level)
        {
            stateTrans = GetTrans(trans, "weapon_kzb");
            transIndex = 1;
            find = true;
        }
        else if (PackSys.CreateInstance().GetItemByID(equipID).num > 0 && equip.equiplevel > CAccMgr.Instance.Level)
        {
            stateTrans = GetTrans(trans, "weapon_weizb");
            transIndex = 2;
        }
        else if (PackSys.CreateInstance().CheckCanCombain_Recurs(equipID) && equip.equiplevel <= CAccMgr.Instance.Level)
        {
            stateTrans = GetTrans(trans, "weapon_khc1");
            transIndex = 3;
            find = true;
        }
        else if (PackSys.CreateInstance().CheckCanCombain_Recurs(equipID) && equip.equiplevel > CAccMgr.Instance.Level)
        {
            stateTrans = GetTrans(trans, "weapon_khc2");
            transIndex = 3;
        }
        else
        {
            stateTrans = GetTrans(trans, "weapon_wuzb");
            transIndex = 4;
        }

        // m_equipIndex is one-based like the m_equiped keys, so it is compared with equipIndex +
        // 1; resetting it plays the wear effect and attribute text once.
        if (m_equipIndex == equipIndex + 1)
        {
            SetActive(GetTrans(trans, "fx_jinjie_zhuangbei"), true);
            PlayWearEquipAnim(equip, false);
            m_equipIndex = -1;
        }

        // Name format is item id, state code, one-based slot and cardEquip, separated by
        // underscores, which HandleClickEquip parses. For example, item 2001 composable in slot 2
        // becomes 2001_3_2_cardEquip.
        trans.name = equipID + "_" + transIndex + "_" + (equipIndex + 1).ToString() + "_cardEquip";
        SetActive(stateTrans, true);
        LoadIcon(GetTrans(stateTrans, "ico"), equip.icon);
        if (GetTrans(stateTrans, "square") != null)
        {
            SetQulity(GetTrans(stateTrans, "square"), equip.quality);
        }

        return find;
    }

    private void AutoEquipAllItem()
    {
        if (m_autoEquipCor != null)
        {
            StopCoroutine(m_autoEquipCor);
        }
        m_autoEquipCor = StartCoroutine(DoingAutoEquipAllItem());
    }

    /// <summary>
    /// Walks the slots in order. Each empty slot either wears an owned item or composes and then
    /// wears, waiting for every request's callback before going on. A slot that was acted on takes
    /// at least 300 ms: a request returning in 120 ms is followed by a 0.18 s wait. Filled slots
    /// cost one frame. At the end it raises the combat change event and clears m_autoEquip.
    /// </summary>
    private IEnumerator DoingAutoEquipAllItem()
    {
        m_autoEquip = true;
        m_autoQERoleHasPlay = false;
        for (int i = 0; i < GetTrans("cardEquipRoot").childCount; i++)
        {
            // CheckCanCombainByID only appends, so the list is emptied for each slot before that
            // slot's check.
            m_autoComBainList.Clear();
            int equipID = m_currentCard.m_equipment[i];
            CDebug.LogError("autuoEquipTry index = " + i);
            ResItem equip = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(equipID) as ResItem;
            if (m_currentCard.m_equiped.ContainsKey(i + 1))
            {
                yield return null;
            }
            else if (PackSys.CreateInstance().GetItemByID(equipID).num > 0 && equip.equiplevel <= CAccMgr.Instance.Level)
            {
                System.DateTime startTime = System.DateTime.Now;
                EquipWeapon(equip, i + 1);
                CDebug.LogError("after equip ...");
                yield return UntilNetFinish();
                CDebug.LogError("after net ...");
                System.TimeSpan elapsed = System.DateTime.Now - startTime;
                if (elapsed.TotalMilliseconds < 300)
                {
                    double dWaitTime = (300 - elapsed.TotalMilliseconds) / 1000;
                    yield return new WaitForSeconds((float)dWaitTime);
                }
            }
            else if (CheckCanCombainByID(equipID) && equip.equiplevel <= CAccMgr.Instance.Level)
            {
                CDebug.LogError(" no equip");
                System.DateTime startTime = System.DateTime.Now;
                // The CheckCanCombainByID call in the condition above has filled m_autoComBainList
                // with the composes this slot needs, and EquipAndCombain runs them before wearing.
                yield return EquipAndCombain(equipID, i + 1);
                System.TimeSpan elapsed = System.DateTime.Now - startTime;
                if (elapsed.TotalMilliseconds < 300)
                {
                    double dWaitTime = (300 - elapsed.TotalMilliseconds) / 1000;
                    yield return new WaitForSeconds((float)dWaitTime);
                }
            }
            CDebug.LogError("endof index =" + i);
        }
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null);
        m_autoEquip = false;
    }

    /// <summary>
    /// Returns the started Coroutine so callers can yield on it and resume only after NetFinish
    /// exits.
    /// </summary>
    private Coroutine UntilNetFinish()
    {
        return StartCoroutine(NetFinish());
    }

    /// <summary>
    /// Polls m_netReqReturn every 0.1 seconds and ends as soon as a callback of the current request
    /// has set it.
    /// </summary>
    private IEnumerator NetFinish()
    {
        while (!m_netReqReturn)
        {
            CDebug.LogError("Neting...");
            yield return new WaitForSeconds(0.1f);
        }
        CDebug.LogError("Neting finish");
    }

    /// <summary>
    /// 普通装备
    /// </summary>
    /// <param name="equipItem"></param>
    /// <param name="index"></param>
    private void EquipWeapon(ResItem equipItem, int index)
    {
        CSPackageBody body = new CSPackageBody();
        body.cardWear = new CSCardWearReq();
        body.cardWear.id = m_currentCard.m_id;
        body.cardWear.eid = equipItem.ID;
        body.cardWear.index = index;
        // Cleared just before sending so the caller's UntilNetFinish waits for this request rather
        // than seeing the previous one's result.
        m_netReqReturn = false;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CARD_WEAR, body, (msg) =>
        {
            PlayUISound(EnumUISounds.ES_Wear);
            // The card returned by CCardSys.Equip is stored before CardInfoUpdate is raised
            // immediately with p1 = 1 and the slot. The handler therefore reads the updated card
            // and plays the wear effect on that slot.
            UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, CCardSys.Instance.Equip(m_currentCard, equipItem, body.cardWear.index));
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_CardInfoUpdate, 1, body.cardWear.index);
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fujiang_Ex);
            m_netReqReturn = true;
        }, () =>
        {
            // The error path also sets the flag, so an auto-equip run moves on to the next slot
            // after a failed wear.
            CCardSys.Instance.HandleNetErr();
            m_netReqReturn = true;
        });
    }

    /// <summary>
    /// 合成并装备
    /// </summary>
    /// <param name="equipID">装备道具ID</param>
    /// <param name="index">位置</param>
    private Coroutine EquipAndCombain(int equipID, int index)
    {
        // Stops a previous compose chain so at most one sequence of compose requests runs.
        if (m_autoDoingComBainCor != null)
        {
            StopCoroutine(m_autoDoingComBainCor);
        }
        m_autoDoingComBainCor = StartCoroutine(DoingEquipCombain(equipID, index));
        return m_autoDoingComBainCor;
    }

    /// <summary>
    /// Sends one compose request per list entry in order, waiting for each, then wears the item in
    /// the given one-based slot and waits for that too. The list puts materials before the items
    /// made from them, so each compose finds its inputs.
    /// </summary>
    private IEnumerator DoingEquipCombain(int equipID, int equipInd)
    {
        for (int i = 0; i < m_autoComBainList.Count; i++)
        {
            CombainItemReq(m_autoComBainList[i]);
            yield return UntilNetFinish();
        }
        var equipItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(equipID) as ResItem;
        //开始装备
        EquipWeapon(equipItem, equipInd);
        yield return UntilNetFinish();
    }

    /// <summary>
    /// Both callbacks only set the flag, so a failed compose still lets DoingEquipCombain continue
    /// to the next entry and the wear request.
    /// </summary>
    private void CombainItemReq(int equipID)
    {
        CSPackageBody body = new CSPackageBody();
        body.bagComposeReq = new CSBagComposeReq();
        body.bagComposeReq.id = equipID;
        m_netReqReturn = false;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_COMPOSE, body, (msg) =>
        {
            m_netReqReturn = true;
        }, () => { m_netReqReturn = true; });
    }

    /// <summary>
    /// 检查是否可以合成
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    private bool CheckCanCombainByID(int itemID)
    {
        // Recursive check. An item with no compose entry is not composable. For each non-coin cost
        // whose required count exceeds the owned count, the material must itself be composable;
        // coin costs are never checked. On success the item is appended after any materials
        // appended by the recursion. For example, A needs two B with one owned, and B is
        // composable from owned C, so the list becomes B, A.
        bool find = true;
        Compose composeByID = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(itemID) as Compose;
        if (composeByID == null)
        {
            return false;
        }
        for (int i = 0; i < composeByID.cost.Count; i++)
        {
            BagItem item = PackSys.CreateInstance().GetItemByID(composeByID.cost[i].id);
            if (composeByID.cost[i].id != (int)ConstantsData.GetValue(EnumConstants.EC_CoinID))
            {
                if (composeByID.cost[i].num > item.num)
                {
                    find = CheckCanCombainByID(item.id);
                    // The first failing material stops the loop; materials appended by earlier
                    // successful recursive calls stay in the list.
                    if (!find) break;
                }
            }
        }
        if (find)
        {
            m_autoComBainList.Add(itemID);
        }
        return find;
    }

    /// <summary>
    /// Returns slot 0's inner transform as recorded by InitEquipRoot; it is null before the first
    /// slot redraw.
    /// </summary>
    public Transform GetFirstEquipTrans()
    {
        return m_firstEquipTrans;
    }

    public Transform GetSecondEquipTrans()
    {
        return m_secondEquipTrans;
    }


    /// <summary>
    /// Looks the slot object up by name each call, so it reflects the current hierarchy rather than
    /// a stored value.
    /// </summary>
    public Transform GetEquipTransByIndex(int index)
    {
        return GetTrans(GetTrans("cardEquipRoot"), m_equipItemName + index);
    }

    public Transform GetChildEquipTransByIndex(int index)
    {
        return GetTrans(GetTrans("cardEquipRoot"), m_equipItemName + index).GetChild(0);
    }

    /// <summary>
    /// Builds one floating text per non-zero stat of item, in the order HP, attack, defense, magic
    /// defense, hit, dodge, crit, score, and shows them under AnimRoot. With null it sums the stats
    /// of all equipment in the CardEquip entry for the card at advance level minus one.
    /// </summary>
    private void PlayWearEquipAnim(ResItem item, bool isDoubleSpeed = false)
    {
        if (item == null)
        {
            item = new ResItem();
            CardEquip equips = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardEquipList>(new CardEquipID(m_currentCard.m_id, m_currentCard.m_advLevel - 1)) as CardEquip;
            for (int i = 0; i < equips.equipments.Count; i++)
            {
                ResItem equipItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(equips.equipments[i]) as ResItem;
                item.maxHP += equipItem.maxHP;
                item.attack += equipItem.attack;
                item.defense += equipItem.defense;
                item.magicDefense += equipItem.magicDefense;
                item.hit += equipItem.hit;
                item.dodge += equipItem.dodge;
                item.crit += equipItem.crit;
                item.score += equipItem.score;
            }
        }

        List<string> textList = new List<string>();
        if (item.maxHP != 0)
        {
            textList.Add(TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_CardPpHp), "+", item.maxHP));
        }
        if (item.attack != 0)
        {
            textList.Add(TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_CardPpPhysicAtt), "+", item.attack));
        }
        if (item.defense != 0)
        {
            textList.Add(TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_CardPpPhysicDefense), "+", item.defense));
        }
        if (item.magicDefense != 0)
        {
            textList.Add(TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_CardPpMagicDefense), "+", item.magicDefense));
        }
        if (item.hit != 0)
        {
            textList.Add(TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_CardPpHit), "+", item.hit));
        }
        if (item.dodge != 0)
        {
            textList.Add(TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_CardPpDodge), "+", item.dodge));
        }
        if (item.crit != 0)
        {
            textList.Add(TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_CardPpCrit), "+", item.crit));
        }
        if (item.score != 0)
        {
            textList.Add(TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_CardZDL), "+", item.score));
        }

        ShowAttLabelFly(GetTrans("AnimRoot"), textList);
    }

    /// <summary>
    /// Hides star-up at 5 stars. Otherwise it fills the progress slider and count under enableRoot
    /// in state 0 and under dsableRoot in other states; for example, 30 owned of 50 needed gives
    /// slider 0.6 and label 30/50. btn_sx and btn_zhaohun are enabled and the count recoloured
    /// according to CheckCanCall, and the coin price is shown against the coins owned.
    /// </summary>
    private void InitStarUp(CCardSys.CCard card)
    {
        if (card.m_starLevel >= 5)
        {
            SetActive(GetTrans("sx"), false);
        }
        else
        {
            Transform trans;
            // Only state 0 makes sx visible here; in other states its visibility is left to
            // InitRight and UpdateWakeUpWindow.
            if (m_state == 0)
            {
                SetActive(GetTrans("sx"), true);
                trans = GetTrans("enableRoot");
            }
            else
            {
                trans = GetTrans("dsableRoot");
            }

            int count = PackSys.CreateInstance().GetItemByID(card.m_starUpItem.ID).num;
            SetSlider(GetTrans(trans, "slider"), count * 1f / card.m_starUpItemNum);
            SetLabel(GetTrans(trans, "progessvalue"), count + "/" + card.m_starUpItemNum);

            if (card.CheckCanCall())
            {
                SetGray(GetTrans("btn_sx"), false);
                SetClickable(GetTrans("btn_sx"), true);
                SetGray(GetTrans("btn_zhaohun"), false);
                SetClickable(GetTrans("btn_zhaohun"), true);
                SetActive(GetTrans(trans, "sxEnableFx"), true);

                GetTrans(trans, "progessvalue").GetComponent<UIWidget>().color = new Color(0xf6 / 255f, 0xb2 / 255f, 0x02 / 255f);
            }
            else
            {
                SetGray(GetTrans("btn_sx"), true);
                SetClickable(GetTrans("btn_sx"), false);
                SetGray(GetTrans("btn_zhaohun"), true);
                SetClickable(GetTrans("btn_zhaohun"), false);
                SetActive(GetTrans(trans, "sxEnableFx"), false);

                GetTrans(trans, "progessvalue").GetComponent<UIWidget>().color = new Color(0xff / 255f, 0xe1 / 255f, 0xad / 255f);
            }

            int coinCount = PackSys.CreateInstance().GetItemByID((int)ConstantsData.GetValue(EnumConstants.EC_CoinID)).num;
            SetPrice(GetTrans("callCoinValue"), m_currentCard.m_starUpCoinNum, coinCount);
        }
    }

    /// <summary>
    /// Puts the confirm text and OK callback into HandleErrorWindow's static fields, then opens
    /// error_ui_window; the star-up request is sent only from that callback. On success the card is
    /// replaced by the StarUpCard result, stored in the pool and redrawn through PlayStarAnim, and
    /// the success window opens.
    /// </summary>
    private void HandleSXBtn()
    {
        int sxCoinValue = m_currentCard.m_starUpCoinNum;

        HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_CardConfirmSx, GetShowNumber(sxCoinValue));
        HandleErrorWindow.m_okCallBack = (p1, p2) =>
        {
            CSPackageBody body = new CSPackageBody();
            body.cardStarUp = new CSCardStarUpReq();
            body.cardStarUp.id = m_currentCard.m_id;
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CARD_STARUP, body, (msg) =>
            {
                m_currentCard = CCardSys.Instance.StarUpCard(m_currentCard, msg.body.cardStarUpRsp);
                UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, m_currentCard);

                SetActive(GetTrans("fxShengXing"), false);
                m_playAnim = true;
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null);
                PlayStarAnim();
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_CardStarUpSuc_ui_window, true);

                //新手引导 --- 卡牌升相
                NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module70);

                DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fujiang_Ex);
            },
            ()=>
            {
                CCardSys.Instance.HandleNetErr();
            });
        };

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
    }

    /// <summary>
    /// Full redraw without repositioning; it also resets m_playAnim to false, so the flag set just
    /// before the call in HandleSXBtn is cleared at once.
    /// </summary>
    private void PlayStarAnim()
    {
        InitWindowDetail(false);
    }

    /// <summary>
    /// Parses the name written by InitEquipItem into item id, state code and one-based slot, and
    /// opens the describe window in the mode matching the state code. The card and slot are stored
    /// in the temp pool before the window opens, so it can read them.
    /// </summary>
    private void HandleClickEquip(GameObject gb)
    {
        int equipID = int.Parse(gb.name.Split('_')[0]);
        int equipType = int.Parse(gb.name.Split('_')[1]);//0-已激活, 1-可激活, 2-等级不足, 3-背包无, 有材料, 4-都不是, 
        int index = int.Parse(gb.name.Split('_')[2]);

        ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
        ResItem equipInfo = res.GetEntry<ResItemsList>(equipID) as ResItem;

        switch (equipType)
        {
            case 0:
                EquipDescribWindow.InitWindowByEquip(EquipType.Weared, equipInfo, m_currentCard);
                break;
            case 1:
                EquipDescribWindow.InitWindowByEquip(EquipType.Canweared, equipInfo, m_currentCard);
                break;
            case 2:
                EquipDescribWindow.InitWindowByEquip(EquipType.Nolevel, equipInfo, m_currentCard);
                break;
            case 3:
                EquipDescribWindow.InitWindowByEquip(EquipType.CanCombain, equipInfo, m_currentCard);
                break;
            case 4:
                EquipDescribWindow.InitWindowByEquip(EquipType.Nowear, equipInfo, m_currentCard);
                break;
        }

        UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, m_currentCard);
        UITempDataPool.InsetData(EnumUITempData.ETD_CardEquipIndex, index);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true);

        //新手引导事件
        GameRoot.GetGameSystem<CFuBenSys>().saveWantItemNum(1);
    }

    /// <summary>
    /// Sends the advance request. On success it stores the advanced card, redraws, and only then
    /// sets m_playAnim, because InitWindowDetail clears it; clicks stay blocked until the
    /// two-second timer hides cardSJAnim and opens the advance result window. It also plays the
    /// consumed equipment animation and the drag rotation's advance animation.
    /// </summary>
    private void HandleAdvUp()
    {
        CSPackageBody body = new CSPackageBody();
        body.cardAdv = new CSCardAdvReq();
        body.cardAdv.id = m_currentCard.m_id;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CARD_ADV, body, (msg) =>
        {
            UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, CCardSys.Instance.AdvUp(m_currentCard));
            // Turning the effect off and on again restarts it even if it was already active.
            SetActive(GetTrans("fxShengXing"), false);
            SetActive(GetTrans("fxShengXing"), true);
            
            PlayUISound(EnumUISounds.ES_SkillUp);
            InitWindowDetail(false);
            m_playAnim = true;
            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null);
            EventSys.Instance.AddEvent(EEventType.CardAdvSuc, null);
            UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, m_currentCard);
            PlayAdvAnim();

            // 卡牌拖拽界面
            if(m_dragRotate!=null)
            {
                m_dragRotate.PlayCardAdvSuccessAnim();
            }

            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                SetActive(GetTrans("cardSJAnim"), false);
                m_playAnim = false;
                PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, 1);
            }, 2);

            //新手引导 --- 卡牌进阶
            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module26, false);

            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fujiang_Ex);

            if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.CardEvolve))
            {
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.CardEvolve);
            }
        },
        ()=>
        {
            CCardSys.Instance.HandleNetErr();
        }
            );
    }

    /// <summary>
    /// Shows the equipment icons from the CardEquip entry for the current card at advance level
    /// minus one on the children equip0, equip1 and so on of cardSJAnim, and plays their tweens,
    /// whose end points CreateRight adjusted.
    /// </summary>
    private void PlayAdvAnim()
    {
        CardEquip equips = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardEquipList>(new CardEquipID(m_currentCard.m_id, m_currentCard.m_advLevel - 1)) as CardEquip;

        SetActive(GetTrans("cardSJAnim"), true);

        for (int i = 0; i < equips.equipments.Count; i++)
        {
            ResItem equipItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(equips.equipments[i]) as ResItem;
            Transform trans = GetTrans(GetTrans("cardSJAnim"), "equip" + i);
            LoadIcon(GetTrans(trans, "ico"), equipItem.icon);
            PlayTweensInChildren(trans, true);
        }
    }

    /// <summary>
    /// Shows where the star-up item drops. If any level id has a map entry, up to three buttons
    /// named 0_path to 2_path are shown, and ids without an entry are removed so indices match
    /// buttons. Levels that cannot be fought are greyed and disabled, with text 400004 in place of
    /// the difficulty. Without any map entry, the item's information text is shown instead.
    /// </summary>
    private void InitPath()
    {
        bool findInLog = false;
        m_copyIDls = PackSys.CreateInstance().GetCopyLsByItem(m_currentCard.m_starUpItem);

        for (int i = 0; i < m_copyIDls.Count; i++)
        {
            map mapControl = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMapList>(m_copyIDls[i]) as map;
            if (mapControl != null)
            {
                findInLog = true;
            }
        }

        if (findInLog)
        {
            SetActive(GetTrans("fubenRoot"), true);
            SetActive(GetTrans("OtherRoot"), false);

            for (int i = 0; i < 3; i++)
            {
                SetActive(GetTrans(i + "_path"), false);
            }

            int transIndex = 0;

            m_copyIDls = PackSys.CreateInstance().GetCopyLsByItem(m_currentCard.m_starUpItem);

            for (int i = 0; i < m_copyIDls.Count; i++)
            {
                map mapControl = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMapList>(m_copyIDls[i]) as map;

                if (mapControl != null)
                {
                    Transform trans = GetTrans(transIndex + "_path");
                    // A fourth valid id finds no 3_path button and ends the method, so later ids
                    // stay in m_copyIDls unchecked.
                    if (trans == null)
                        return;
                    SetActive(trans, true);
                    SetSprite(GetTrans(trans, "frame1"), mapControl.icon);
                    SetLabel(GetTrans(trans, "label"), mapControl.name);
                    if (CFuBenSys.Instance.checkLevelCanFightByLevelId(m_copyIDls[i]))
                    {
                        SetGray(trans, false);
                        SetClickable(trans, true);
                        SetLabel(GetTrans(trans, "labelNo"), "[f6b202]" + GetChapterHard(mapControl.difficult));
                    }
                    else
                    {
                        SetGray(trans, true);
                        SetClickable(trans, false);
                        SetLabel(GetTrans(trans, "labelNo"), "[ffe1ad]" + TextData.GetText(400004));
                    }
                    transIndex = transIndex + 1;
                }
                else
                {
                    // RemoveAt with i-- keeps the loop on the element shifted into position i;
                    // transIndex is not advanced, so the next valid level takes this button.
                    m_copyIDls.RemoveAt(i);
                    i--;
                }
            }
        }
        else
        {
            SetActive(GetTrans("fubenRoot"), false);
            SetActive(GetTrans("OtherRoot"), true);
            SetLabel(GetTrans("OtherRoot"), m_currentCard.m_starUpItem.information);
        }
    }
    private void HandleClickGetCost()
    {
        PackInfoWindow.InitWithId(m_currentCard.m_starUpItem.ID);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_information_ui_window, true);
    }

    /// <summary>
    /// For Arabic builds the name is passed to text 3184 as an empty argument and appended
    /// afterwards in its own colour; otherwise it is the second argument. The summon itself runs
    /// only from the confirm window's OK callback.
    /// </summary>
    private void HandleCallCardConfirm()
    {
        if (LocalSys.Instance.IsArab)
        {
            HandleErrorWindow.m_contentStr = TortaDorTools.AssembleStr(
                TextData.GetText(3184, m_currentCard.m_starUpCoinNum.ToString(), ""), "[ffe1ad]" + m_currentCard.m_name);
        }
        else
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(3184, m_currentCard.m_starUpCoinNum.ToString(), m_currentCard.m_name);
        }

        HandleErrorWindow.m_okCallBack = (p1, p2) =>
        {
            CallCard();
        };

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
    }

    /// <summary>
    /// Checks coins before sending; a shortage opens resource guide 100000 and sends nothing. On
    /// success the summoned card becomes current and is stored under ETD_GetCardID and
    /// ETD_CardSelect. The state becomes 0 so the following redraw shows the unlocked layout.
    /// </summary>
    private void CallCard()
    {
        int coinValue = PackSys.CreateInstance().GetItemByID((int)ConstantsData.GetValue(EnumConstants.EC_CoinID)).num;
        if (m_currentCard.m_starUpCoinNum > coinValue)
        {
            ShowResGuideWindow(100000);
            return;
        }

        CSPackageBody body = new CSPackageBody();
        body.cardSummon = new CSCardSummonReq();
        body.cardSummon.id = m_currentCard.m_id;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CARD_SUMMON, body, (msg) =>
        {
            m_currentCard = CCardSys.Instance.SummonCard(msg.body);

            PlayUISound(EnumUISounds.ES_Summon);
            UITempDataPool.InsetData(EnumUITempData.ETD_GetCardID, m_currentCard.m_id);
            UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, m_currentCard);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardGet_ui_window, true);
            m_state = 0;
            InitWindowDetail(false);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null);
        },
        ()=>
        {
            CCardSys.Instance.HandleNetErr();
        }
        );
    }

    private void HandleNextCard()
    {
        m_cardIndex++;
        m_state = 0;
        // Wraps past the end; for example, with 4 cards index 3 becomes 0.
        m_cardIndex %= CCardSys.Instance.GetEnableCardList().Count;
        UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, CCardSys.Instance.GetEnableCardList()[m_cardIndex]);
        InitWindowDetail(false);
    }

    private void HandlePreCard()
    {
        m_cardIndex--;
        m_state = 0;
        // Adding the count before the modulo keeps the index non-negative; for example, with 4
        // cards index 0 goes to -1, then (-1 + 4) % 4 = 3.
        m_cardIndex = (m_cardIndex + CCardSys.Instance.GetEnableCardList().Count) % CCardSys.Instance.GetEnableCardList().Count;
        UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, CCardSys.Instance.GetEnableCardList()[m_cardIndex]);
        InitWindowDetail(false);
    }

    /// <summary>
    /// Sorts 1, 2 and 3 map to their own texts; every other value, 0 included, uses text 181031.
    /// </summary>
    private string GetSortString(int sort)
    {
        string sortStr = "";
        switch (sort)
        {
            case 1:
                sortStr = TextData.GetText(181032);
                break;
            case 2:
                sortStr = TextData.GetText(181033);
                break;
            case 3:
                sortStr = TextData.GetText(181034);
                break;
            default:
                sortStr = TextData.GetText(181031);
                break;
        }
        return sortStr;
    }

    /// <summary>
    /// Below 5 stars, or with function switch 1001 off, shows star-up instead of wake-up. Otherwise
    /// it shows the wake section for the next wake sort: progress text when the account level meets
    /// that sort's level, else the required level and name. At sort 3 it shows the final text with
    /// the button greyed. The wake effect follows CheckCardCanInputOrWake, and InitStarUp always
    /// runs at the end.
    /// </summary>
    private void UpdateWakeUpWindow()
    {
        Transform trans = GetTrans("enableRoot");

       SetActive(GetTrans(GetTrans("btn_wakeup"), "fx_juexing_01"), false);

        // The tujian button is shown only in state 0.
        SetActive(GetTrans("btn_tujian"), m_state == 0);
        if ((m_currentCard.m_starLevel < 5 || !FunctionSwitchSys.Instance.GetFunctionSwitch(1001)))//如果策划说不用卡牌觉醒了，可以关了这个功能开关
        {
            SetActive(GetTrans(trans, "sx"), true);
            SetActive(GetTrans(trans, "wake_root"), false);
            SetActive(GetTrans("btn_mjt"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "sx"), false);
            SetActive(GetTrans(trans, "wake_root"), true);
            SetActive(GetTrans("btn_mjt"), true);

            if (m_currentCard.m_wakeUpSort < 3)
            {
                ResCardWakeUp next = CCardSys.Instance.GetResCardWakeUp(m_currentCard.m_id, m_currentCard.m_wakeUpSort + 1);
                if (CAccMgr.Instance.Level >= next.level)
                {
                    SetLabel(GetTrans(GetTrans(trans, "wake_root"), "txt_content"),
                        TextData.GetText(181001, GetSortString(m_currentCard.m_wakeUpSort), m_currentCard.m_wakeUpInputTime.ToString()));

                    SetGray(GetTrans("btn_wakeup"), false, true);
                }
                else
                {
                    SetLabel(GetTrans(GetTrans(trans, "wake_root"), "txt_content"),
                        TextData.GetText(181002, next.level.ToString(), next.name));

                    SetGray(GetTrans("btn_wakeup"), false, true);
                }
            }
            else
            {
                SetLabel(GetTrans(GetTrans(trans, "wake_root"), "txt_content"),
                    TextData.GetText(181020));

                SetGray(GetTrans("btn_wakeup"), true, true);
            }

            SetActive(GetTrans(GetTrans("btn_wakeup"), "fx_juexing_01"), CCardSys.Instance.CheckCardCanInputOrWake(m_currentCard.m_id));
        }

        InitStarUp(m_currentCard);
    }

    private void HandleCardFamousCardRoomReq()
    {
        CCardSys.Instance.SendNetReq_FamousCardRoom(m_currentCard.m_id, CallBack_NetFamousCardRoomReq);
    }

    private void CallBack_NetFamousCardRoomReq()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardmjt_ui_window, RessType.RT_Window, true);
    }


    /// <summary>
    /// Below 5 stars shows star-up only. At wake sort exactly 3 it shows the soul section, with
    /// progress text when the account level meets the current grade's open level and the required
    /// level otherwise; the text is left unchanged when no entry exists for that grade. Any other
    /// sort falls back to UpdateWakeUpWindow, and InitStarUp then runs twice, since that method
    /// also calls it.
    /// </summary>
    private void UpdateSoulWindow()
    {
        Transform trans = GetTrans("enableRoot");

        SetActive(GetTrans(GetTrans("btn_wakeup"), "fx_juexing_01"), false);
        if (m_currentCard.m_starLevel < 5)
        {
            SetActive(GetTrans(trans, "sx"), true);
            SetActive(GetTrans(trans, "wake_root"), false);
            SetActive(GetTrans("btn_mjt"), false);
            SetActive(GetTrans(trans, "soul_root"), false);
        }
        else if (m_currentCard.m_wakeUpSort == 3)
        {
            SetActive(GetTrans(trans, "sx"), false);
            SetActive(GetTrans(trans, "wake_root"), false);
            SetActive(GetTrans("btn_mjt"), true);
            SetActive(GetTrans(trans, "soul_root"), true);

            ResCardSoul resCardSoul = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade);
            if (resCardSoul != null)
            {
                if (CAccMgr.Instance.Level >= resCardSoul.openLevel)
                {
                    SetLabel(GetTrans(GetTrans(trans, "soul_root"), "txt_content"),
                        TextData.GetText(181001, GetSortString(m_currentCard.m_soulGrade), m_currentCard.m_soulTime.ToString()));
                }
                else
                {
                    SetLabel(GetTrans(GetTrans(trans, "soul_root"), "txt_content"),
                        TextData.GetText(181002, resCardSoul.openLevel.ToString(), resCardSoul.name));
                }
            }

            SetGray(GetTrans("btn_soul"), false, true);
        }
        else
        {
            UpdateWakeUpWindow();
        }

        InitStarUp(m_currentCard);
    }
}
