/*
 * Runs a card-team selection screen. The player moves cards from a country-filtered scroll list
 * into a fixed row of hero slots, can pick a helper friend, and then confirms. The formation state
 * passed to InitWindow decides the button caption, which saved team is preloaded, which combat
 * figure is shown and which stamina check runs. Every add or remove goes through SaveCardTeam,
 * which sends the whole sorted team to the server; slots, m_selectLs and the combat label change
 * only in its success callback. Confirming runs HandleClickFight, which may ask about empty slots,
 * and then BeginGame, which checks stamina, records friend help and fires the static C# or Lua
 * confirm callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
using tortador;

/// <summary>
/// Window behind the top bar. It keeps the chosen team in m_selectLs, shows ride, pet and magic
/// weapon icons read from Lua systems, and clears its static callbacks each time it closes.
/// </summary>
public class HandleCardSelectWindow : TopBarRoot
{
    /// <summary>
    /// Prefab name and click-name suffix. Card items are renamed "&lt;id&gt;_cardSelectItem", so
    /// HandleWidgetClick can route them by Contains and HandleSelectCard can parse the id before
    /// the underscore.
    /// </summary>
    private const String m_cardItemName = "cardSelectItem"; //设置人物的名字
    /// <summary>
    /// Cell size of 130 by 160 used by both card scroll views.
    /// </summary>
    private Vector2 m_cardItemScale = new Vector2(130, 160);
    
    /// <summary>
    /// Used when the friend column is shown (CheckNeedShowFriendView is true). It is created on
    /// first use and then reused.
    /// </summary>
    private TortaDorScollView m_cardState0ScrollView; //出战状态有的人物卡
    /// <summary>
    /// Used when the friend column is hidden. It is built lazily in the same way as the view above.
    /// </summary>
    private TortaDorScollView m_cardState1ScrollView; //出战状态无的人物卡
    
    private GameObject m_cardItem;
    private List<Transform> m_cardTransList = new List<Transform>();
    
    /// <summary>
    /// Country tab group built over the children of btnGroupRoot. The selected child's name prefix
    /// becomes m_selectCountry.
    /// </summary>
    private TortaDorButtonGroup m_btnGroup;
    private TortaDorButtonGroup m_teamBtnGroup;
    /// <summary>
    /// Each entry ties a card to its slot transform and, once drawn, to its list item. It is set to
    /// null on close and rebuilt from the saved team in InitWindowDetail only while it is null.
    /// </summary>
    private List<CSelectCard> m_selectLs; //已经选择的卡组

    /// <summary>
    /// Country index parsed from the clicked tab's name prefix and passed to GetEnableCardList. Tab
    /// "0_country" gives 0.
    /// </summary>
    private int m_selectCountry;
    
    /// <summary>
    /// Number of unlocked hero slots. Slots with index at or above this value show lockRoot, and
    /// GetCurrentTrans never places a card in them.
    /// </summary>
    private int m_openPos;
    private ExpeditionSys m_ae;
    /// <summary>
    /// Formation type as an int. It is compared against EnumCardFormationType values and raw
    /// numbers, sent as the team id in SaveCardTeam, and used as the key into m_cardTeamList.
    /// </summary>
    private int m_state = 0;
    /// <summary>
    /// <para>总卡牌数量，等同于底部空牌数量。若卡牌数量和空牌相等则不需弹出询问窗口确认出战</para>
    /// </summary>
    private int m_totalCardsNum = 0;
    
    public delegate void CallBack();
    
    private static CallBack _m_okBtnFunct = null;
    /// <summary>
    /// Assigning a callback while CheckCanSelectCard is false runs it at once, so the caller's
    /// confirm action still happens when the window refuses to open. Assigning null only clears the
    /// field.
    /// </summary>
    public static CallBack m_okBtnFunc
    {
        get { return _m_okBtnFunct; }
        set
        {
            _m_okBtnFunct = value; 
            if(!CCardSys.Instance.CheckCanSelectCard())
            {
                if(_m_okBtnFunct != null)
                {
                    _m_okBtnFunct();
                }
            }
        }
    }
    
    /// <summary>
    /// Cancel action, run once and cleared when back_btn is pressed.
    /// </summary>
    public static CallBack m_cancelFunc = null;
    /// <summary>
    /// Lua function paths called through WindowBaseLua.m_luaMgr on confirm and on back. An empty
    /// string means no Lua call is made.
    /// </summary>
    private static string m_okBtnFuncLuaPath = "";
    private static string m_cancelBtnFuncLuaPath = "";

    private ERideFollowSys m_rideFollowSysID;
    
    private TortaDorScollView m_FriendListView;
    /// <summary>
    /// Friend rows use height 120 and width 0 in the friend scroll view.
    /// </summary>
    private Vector2 m_FriendItemScale = new Vector2(0, 120);
    private GameObject m_FriendSelectItem;
    private const String m_FriendItemName = "FriendSelectItem"; //设置人物的名字
    private const int BG_WIDTH = 568;
    /// <summary>
    /// -1 means no friend is picked. Any other value is an index into m_FriendList and the row name
    /// prefix.
    /// </summary>
    private int m_friendClickIndex = -1;
    private List<FriendInfo> m_FriendList;
    /// <summary>
    /// Maps a friend rid to the countdown label of a friend already used. It is rebuilt on every
    /// InitFriendView and refreshed each second by UpdatePerSecond, and HandleSelectFriend ignores
    /// clicks on these rows.
    /// </summary>
    Dictionary<long, Transform> m_pastList = new Dictionary<long, Transform>();
    /// <summary>
    /// Level id whose consume cost BeginGame checks against stamina for Expidition1.
    /// </summary>
    public static int m_MapID = 0;
    /// <summary>
    /// Previous FriendSys.RefreshTime reading. UpdatePerSecond compares against it so the friend
    /// list is redrawn only on the tick where the value turns to 0.
    /// </summary>
    private int lastRefreshTime;
    
    /// <summary>
    /// Switches the confirm and cancel actions to Lua paths and clears both C# callbacks. Call it
    /// before opening the window, because closing resets the paths to empty. Setting m_okBtnFunc to
    /// null through its setter invokes nothing.
    /// </summary>
    public static void SetLuaCallBack(string okFunc , string cancelFunc)
    {
        m_okBtnFuncLuaPath = okFunc;
        m_cancelBtnFuncLuaPath = cancelFunc;
        m_okBtnFunc = null;
        m_cancelFunc = null;
    }
    

    /// <summary>
    /// Opening with a state either rejects the open or builds the team view, then refreshes the
    /// follow icons. Closing resets every static callback and the team list.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base class handles the open flag.
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            m_state = state;
            // When no card can be selected, the window closes itself at once through the recursive
            // InitWindow(false). For the four formation types listed, an error window with text
            // 1437 is also shown.
            if(!CCardSys.Instance.CheckCanSelectCard())
            {
                InitWindow(false);
                
                if(m_state == (int)EnumCardFormationType.Expidition7 || m_state == (int)EnumCardFormationType.ReBlackMarket10 || m_state == (int)EnumCardFormationType.StateMachine16  || m_state ==  (int)EnumCardFormationType.Dungeon21)
                {
                    HandleErrorWindow.m_contentStr = TextData.GetText(1437);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window , true, 0); 
                }
            }
            else
            {
                InitWindowDetail();
                TriggerNewPlayerGuideUIWindow();
            }
            // These icon and follow-id calls run after either branch, including right after the
            // self-close above. The horse icon is refreshed before SetRideFollowSysID, while the
            // pet and magic weapon ids are set before their icons are drawn.
            RefreshHorseIcon();
            SetRideFollowSysID(m_state);
            SetPetFollowSysID(m_state);
            RefreshPetIcon();
            SetMagicWeaponSysID(m_state);
            RefreshMagicWeaponIcon();
        }
        else
        {
            // Clearing the statics here means the next opener starts with no stale C# or Lua
            // actions. A null m_selectLs forces the saved team to be reloaded on the next open,
            // and the close event carries the state that was used.
            m_okBtnFunc = null;
            m_cancelFunc = null;
            m_selectLs = null;
            m_okBtnFuncLuaPath = "";
            m_cancelBtnFuncLuaPath = "";
            m_friendClickIndex = -1;
            EventSys.Instance.AddEvent(EEventType.UI_Msg_CloseCardSelectWindow, m_state);
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// One-time setup: labels, the tab group, item prefabs, anchor positions and the event handlers
    /// that keep the list and icons in step with other systems.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetLabel(GetTrans("item_pet_window/head/name"), TextData.GetText(500053));
        SetLabel(GetTrans("item_ride_window/head/name"), TextData.GetText(500054));
        // When LocalSys.Instance.IsMIRALIO is set, the same two text ids are applied a second time
        // through SetLabelVN.
        if (LocalSys.Instance.IsMIRALIO)
        {
            SetLabelVN("item_pet_window/head/name", 500053,true, new string[0]);
            SetLabelVN("item_ride_window/head/name", 500054,true, new string[0]);
        }
        
        m_btnGroup = new TortaDorButtonGroup(GetTrans("btnGroupRoot"), true, false);

        // Another system can post UI_Msg_RefreshSelectFriend to redraw the friend list without
        // reopening the window.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshSelectFriend, (eventID, p1, p2)=>
            {
               InitFriendView();
            });
        // Each tab child is named "<n>_..." and gets text 3104 + n, so "2_country" shows text
        // 3106. Int32.Parse throws if a child's prefix is not a number.
        for(int i = 0; i < GetTrans("btnGroupRoot").childCount; i++)
        {
            Transform tTrans = GetTrans("btnGroupRoot").GetChild(i);
            Int32 tIndexChildName;
            tIndexChildName = Int32.Parse(tTrans.name.Split('_')[0]);
            SetLabel(tTrans, TextData.GetText(3104 + tIndexChildName));
        }

        // Both item prefabs are loaded once with RST_Never and then cloned by the scroll views.
        m_cardItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_cardItemName, RessStorgeType.RST_Never);

        m_FriendSelectItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_FriendItemName, RessStorgeType.RST_Never);
        
        // The left and right anchors are pinned at half the widest UI screen width on each side of
        // the centre.
        GetTrans("LeftAnchor").localPosition = new Vector3(-TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() / 2, 0, 0);
        GetTrans("rightAnchor").localPosition = new Vector3(TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() / 2, 0, 0);

        // Ride, pet and magic weapon changes made in their chooser windows come back here as
        // events and redraw the matching icon.
        EventSys.Instance.AddHander(EEventType.RideSys_RefreshSysHorse, (eventType, p1, p2) => { RefreshHorseIcon(); });
        EventSys.Instance.AddHander(EEventType.PetSys_RefreshSysPet, (eventType, p1, p2) => { RefreshPetIcon(); });
        EventSys.Instance.AddHander(EEventType.MagicWeapon_SysFollow_Change, (eventType, p1, p2) => { RefreshMagicWeaponIcon(); });
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // CheckBtnCanClick can veto the click before the base handler or any routing runs.
        if(!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        String name = gb.name;
        // The back button runs the C# cancel callback and then the Lua cancel path, each at most
        // once, by clearing each after use. The name then still goes through the switch below,
        // which has no case for it.
        if (name == "back_btn")
        {
            if(m_cancelFunc != null)
            {
                m_cancelFunc();
                m_cancelFunc = null;
            }
            if(!string.IsNullOrEmpty(m_cancelBtnFuncLuaPath))
            {
                WindowBaseLua.m_luaMgr.CallLuaFunction(m_cancelBtnFuncLuaPath);
                m_cancelBtnFuncLuaPath = "";
            }
        }
        // Click names are normalised so one case serves many items: list items
        // "<id>_cardSelectItem", slots "<i>Hero", tabs "<n>_country" and friend rows. The first
        // matching test wins.
        if (name.Contains(m_cardItemName)) name = m_cardItemName;
        else if (name.Contains("Hero")) name = "Hero";
        else if (name.Contains("country")) name = "country";
        else if (name.Contains(m_FriendItemName)) name = m_FriendItemName;
        switch (name)
        {
            case "btn_fight":
                HandleClickFight();
                break;
            case m_cardItemName:
                HandleSelectCard(gb.transform);
                break;
            case "Hero":
                CancelSelectCard(gb.transform);
                break;
            case "country":
                HandleClickBtnGroup(gb.transform);
                break;
            case m_FriendItemName:
                HandleSelectFriend(gb);
                break;
            // The ride and pet buttons open the same Lua window type with the follow-system key as
            // the parameter, and differ only in the Lua window name.
            case "item_ride_window":
            {
                var tFollowSys = MountSys.Instance.GetFollowSysKeyByCardType((CCardSys.CardTeamType)m_state);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, (int) tFollowSys, "ridechose_ui_window");
                break;
            }
            case "item_pet_window":
            {
                var tFollowSys = MountSys.Instance.GetFollowSysKeyByCardType((CCardSys.CardTeamType)m_state);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, (int) tFollowSys, "petchose_ui_window");
                break;
            }
            // The magic weapon button opens petchose_ui_window with m_state + 100 as its
            // parameter, not a follow-system key.
            case "item_fabao_window":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, m_state + 100, "petchose_ui_window");
                break;
        }
    }

    /// <summary>
    /// Builds the whole team view for the current state. The steps run in order: caption, slot
    /// locks, preloaded team, list, friend list, tab selection and combat label.
    /// </summary>
    private void InitWindowDetail()
    {
        lastRefreshTime = FriendSys.instance.RefreshTime();
        InitTopBar();
        SetActive(GetTrans("helpBtn"), false);

        // The fight button is re-enabled here because BeginGame greys it out and disables its
        // collider after each confirm.
        SetGray(GetTrans("btn_fight"), false);
        GetTrans("btn_fight").GetComponent<BoxCollider>().enabled = true;
        
        // The caption depends on the state: the listed states read as an OK button, 13, 17 and
        // 19/20 each get their own text, and every other state shows the start-fight text.
        if (m_state == 7 || m_state == 10 || m_state == 12 || m_state == 16 || m_state == 21 || m_state == 22 || m_state == 24)
        {
            SetLabel(GetTrans("btn_title"), TextData.GetText(EnumText.ET_CardOk));
        }
        else if (m_state == 13)//子出阵生成按钮为 确定
        {
            SetLabel(GetTrans("btn_title"), TextData.GetText(400102));
        }
        else if(m_state == (int)EnumCardFormationType.CampCollect17) //invade记忆
        {
            SetLabel(GetTrans("btn_title"), TextData.GetText(100927));
        }
        else if (m_state == 19 || m_state == 20)
        {
            SetLabel(GetTrans("btn_title"), TextData.GetText(182021));
        }
        else
        {
            SetLabel(GetTrans("btn_title"), TextData.GetText(EnumText.ET_CardStartFight));
        }

        m_ae = ExpeditionSys.Instance;
        m_openPos = TortaDorCardsCommon.GetOpenPos();

        // Slots are named "0Hero", "1Hero" and so on. Each starts empty and unclickable. For
        // locked slots, slot 0 shows Count1Lv, slot 1 shows Count2Lv, and any slot from index 2
        // upward shows Count3Lv.
        for (int i = 0; i < GetTrans("selectHeroRoot").childCount; i++)
        {
            Transform group = GetTrans(GetTrans("selectHeroRoot"), i + "Hero");
            SetClickable(group, false);
            SetActive(GetTrans(group, "selectRoot"), false);
            if (i >= m_openPos)
            {
                SetActive(GetTrans(group, "lockRoot"), true);
                int openLv = 0;
                if (i == 0)
                    openLv = (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv);
                else if (i == 1)
                    openLv = (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount2Lv);
                else
                    openLv = (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount3Lv);

                SetLabel(GetTrans(group, "lockRoot"), "Lv" + openLv);
            }
            else
            {
                SetActive(GetTrans(group, "lockRoot"), false);
            }
        }

        // The saved team is loaded only when there is no in-memory selection. Reopening the window
        // without a close keeps the current picks.
        if (m_selectLs == null)
        {
            m_selectLs = new List<CSelectCard>();


            int type = m_state;

            // ReBlackMarket10 and StateMachine16 borrow the saved Expidition1 team when they have
            // none of their own.
            if (type == (int)EnumCardFormationType.ReBlackMarket10 || type == (int)EnumCardFormationType.StateMachine16)
            {
                if (!CCardSys.Instance.m_cardTeamList.ContainsKey(type) ||
                    CCardSys.Instance.m_cardTeamList[type].Count == 0)
                {
                    type =  (int)EnumCardFormationType.Expidition1;
                }
            }

            
            //BridgeDef22 arena
            if (CCardSys.Instance.m_cardTeamList.ContainsKey(type) || (int)EnumCardFormationType.BridgeDef22 == type)
            {
                //天梯内置
                //先处理——没有配置的情况——即没有配置情况下直接处理stateMachine这块
                if ((int) EnumCardFormationType.BridgeDef22 == type
                    && (!CCardSys.Instance.m_cardTeamList.ContainsKey(type) ||
                        CCardSys.Instance.m_cardTeamList[type].Count == 0))
                {
                    // BridgeDef22 with no saved team starts from the cards in current combat use.
                    List<CCardSys.CCard> cardId = CCardSys.Instance.GetCombatUseCardLs();
                    foreach (var card in cardId)
                    {
                        // With needCB false, GetCurrentTrans also fills the slot it returns. Once
                        // all unlocked slots are taken it returns null and the card is left out of
                        // m_selectLs.
                        Transform trans = GetCurrentTrans(card, false);
                        if (trans != null)
                        {
                            m_selectLs.Add(new CSelectCard(trans, card));
                        }
                    }
                }
                else
                {
                    // The team is rebuilt from the saved ids in order. In TrialTowel6, cards
                    // already used on the current map are skipped.
                    var cardTeamByTeamType = CCardSys.Instance.m_cardTeamList[type];
                    var count = cardTeamByTeamType.Count;
                    for (int i = 0; i < count; i++)
                    {
                        if (m_state == (int) EnumCardFormationType.TrialTowel6
                            && ExpeditionSys.Instance.GetCurrentMaps().cards.Contains(cardTeamByTeamType[i]))
                        {
                            continue;
                        }
                        CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(cardTeamByTeamType[i]);
                        Transform trans = GetCurrentTrans(card, false);
                        if (trans != null)
                        {
                            m_selectLs.Add(new CSelectCard(trans, card));
                        }
                    }
                }
            }
        }
        // ReSharper disable once InvertIf
        if (m_state == (int)EnumCardFormationType.TrialTowel6)
        {
            // In TrialTowel6 the current selection, which excludes used cards, is sent straight
            // back to the server. With add false and a null card, SaveCardTeam leaves the list
            // unchanged and only syncs it.
            bool isAdd = false;

            CallBack saveCardCB = ()=>{};

            SaveCardTeam(isAdd, null, saveCardCB);
        }

        // The list must be built after m_selectLs is filled, so that InitCardItem can highlight
        // selected cards and link their list items.
        InitCardScrollView();

        //常败后出错记录，先给屏蔽
        try
        {
            // An exception from the first call is caught and InitFriendView is called once more.
            // An exception from that second call propagates.
            InitFriendView(true);
        }
        catch(Exception)
        {
             InitFriendView(true);
        }

        // Tab selection rebuilds the list, and the combat label is computed last from the final
        // selection.
        HandleSplit();
        CaculateCombat();
    }
    
    /// <summary>
    /// In state 9, tabs 0 to 3 are greyed and tab 4 is force-selected. Otherwise tab 4 and then tab
    /// 0 are forced. Every forced click that the group accepts rebuilds the card list, so the list
    /// can be built twice here.
    /// </summary>
    private void HandleSplit()
    {
        if (m_state == 9)
        {
            for (int i = 0; i <= 3; i++)
            {
                SetGray(GetTrans(i + "_country"), true);
            }
            HandleClickBtnGroup(GetTrans("4_country"), true);
        }
        else
        {
            HandleClickBtnGroup(GetTrans("4_country"), true);
            for (int i = 0; i <= 3; i++)
            {
                SetGray(GetTrans(i + "_country"), false);   
            }
            HandleClickBtnGroup(GetTrans("0_country"), true);
        }
    }

    /// <summary>
    /// Rebuilds the card list for m_selectCountry in whichever of the two layouts applies.
    /// m_totalCardsNum is recounted by the item callbacks.
    /// </summary>
    private void InitCardScrollView()
    {
        // The count is reset before redrawing, because InitCardItem increments it for each
        // clickable card it draws.
        m_totalCardsNum = 0;
        // The friend layout shows the right anchor and state0ScrollView and centres "common". The
        // other layout hides them and shifts "common" to the screen width / 2 - 284.
        if (CheckNeedShowFriendView())
        {
            SetActive(GetTrans("rightAnchor"), true);
            SetActive(GetTrans("state0ScrollView"), true);
            SetActive(GetTrans("state1ScrollView"), false);
            GetTrans("common").localPosition = new Vector3(0, 0, 0);
            if (m_cardState0ScrollView == null)
            {
                List<CScrollConstruct> construct = new List<CScrollConstruct>();
                ItemShowCallBack position = null;
                CScrollConstruct group = new CScrollConstruct(m_cardItem, m_cardItemScale, 4, position);
                construct.Add(group);
                m_cardState0ScrollView = new TortaDorScollView(GetTrans("state0ScrollView"), construct, ScrollViewDirection.SVD_Vertical);
                m_cardState0ScrollView.m_noClickWhileDrag = false;
                m_cardState0ScrollView.m_hasShowd = false;
            }

            List<CScrollGet> get = new List<CScrollGet>();
            // The closure captures this list, so item indices refer to the list fetched for this
            // build.
            List<CCardSys.CCard> cardsLs = CCardSys.Instance.GetEnableCardList(m_selectCountry);
            get.Add(new CScrollGet(0, cardsLs.Count, (scrollViewTrans, transIndex) =>
            {
                this.InitCardItem(scrollViewTrans, cardsLs[transIndex]);
            }));
            m_cardState0ScrollView.InitScrollViewInBatch(get, 4);
        }
        else
        {
            SetActive(GetTrans("rightAnchor"), false);
            SetActive(GetTrans("state0ScrollView"), false);
            SetActive(GetTrans("state1ScrollView"), true);
            GetTrans("common").localPosition = new Vector3(TortaDorWindowMgr.Instance.GetScreenWidth() / 2 - 284, 0, 0);

            if (m_cardState1ScrollView == null)
            {
                List<CScrollConstruct> construct = new List<CScrollConstruct>();
                ItemShowCallBack position = null;
                CScrollConstruct group = new CScrollConstruct(m_cardItem, m_cardItemScale, 4, position);
                construct.Add(group);
                m_cardState1ScrollView = new TortaDorScollView(GetTrans("state1ScrollView"), construct, ScrollViewDirection.SVD_Vertical);
                m_cardState1ScrollView.m_noClickWhileDrag = false;
                m_cardState1ScrollView.m_hasShowd = false;
            }

            List<CScrollGet> get = new List<CScrollGet>();
            List<CCardSys.CCard> cardsLs = CCardSys.Instance.GetEnableCardList(m_selectCountry);
            get.Add(new CScrollGet(0, cardsLs.Count, (scrollViewTrans, transIndex) =>
            {
                this.InitCardItem(scrollViewTrans, cardsLs[transIndex]);
            }));
            m_cardState1ScrollView.InitScrollViewInBatch(get, 4);
        }
    }

    /// <summary>
    /// The friend column shows only in Expidition1, and only once the account level reaches the
    /// FriendSystem unlock level.
    /// </summary>
    private bool CheckNeedShowFriendView()
    {
        if (m_state != (int) EnumCardFormationType.Expidition1)
        {
            return false;
        }
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// In state 9, tabs 0 to 3 show an error tip before the button group sees the click. A click
    /// the group accepts switches the country and rebuilds the list.
    /// </summary>
    private void HandleClickBtnGroup(Transform trans, bool force = false)
    {
        if (m_state == 9)
        {
            Int32 tIndexChildName;
            tIndexChildName = Int32.Parse(trans.name.Split('_')[0]);
            if (tIndexChildName <= 3)
            {
                HandleErrTipsWindow.m_contentStr = TextData.GetText(EnumText.ET_PortectGril3ErrTips);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0);
                return;
            }
        }

        if (m_btnGroup.ClickButton(trans, force))
        {
            m_selectCountry = Int32.Parse(trans.name.Split('_')[0]);
            InitCardScrollView();
        }
    }

    /// <summary>
    /// This is an alternative item callback. It fetches the card list again on every call and
    /// indexes it by index.
    /// </summary>
    private void InitCardScrollViewCB(Transform trans, int key_index, int index)
    {
        InitCardItem(trans, CCardSys.Instance.GetEnableCardList(m_selectCountry)[index]);
    }

    /// <summary>
    /// Draws one list card and marks it as used (trial tower), selected, or free. Only used cards
    /// are left unclickable and uncounted.
    /// </summary>
    private void InitCardItem(Transform trans, CCardSys.CCard card)
    {
        // The renamed item is how click routing and GetCardTransByIndex find this card again.
        trans.name = card.m_id + "_" + m_cardItemName;
        InitCard(trans, card, 7);
        SetLabel(GetTrans(trans, "name"), card.m_name);

        // The match is by reference, so a selected card is found only when GetEnableCardByID and
        // GetEnableCardList return the same CCard object.
        CSelectCard findCard = m_selectLs.Find((CSelectCard returnCard) => { return returnCard.m_card == card; });

        bool used = false;
        // Only TrialTowel6 marks cards as used, based on the current map's card list.
        if(m_state==(int)EnumCardFormationType.TrialTowel6)
        {
            used = ExpeditionSys.Instance.GetCurrentMaps().cards.Contains(card.m_id);
        }
        if (used)
        {
            SetActive(GetTrans(trans, "select_blk"), false);
            SetActive(GetTrans(trans, "usedBlk"), true);
            SetClickable(trans, false);
        }
        else if (findCard == null)
        {
            SetActive(GetTrans(trans, "select_blk"), false);
            SetActive(GetTrans(trans, "usedBlk"), false);
            SetClickable(trans, true);
            m_totalCardsNum++;
        }
        else
        {
            SetActive(GetTrans(trans, "select_blk"), true);
            SetActive(GetTrans(trans, "usedBlk"), false);
            SetClickable(trans, true);
            // Linking the list item lets CancelSelectCard clear its highlight and make it
            // clickable again.
            findCard.m_originTrans = trans;
            m_totalCardsNum++;
        }
        SetSprite(GetTrans(trans,"fujiangleibie"), card.m_cardTypeIcon);
    }

    /// <summary>
    /// Toggles a list card. An unselected card is sent to the server and placed in the next free
    /// slot; a selected card is removed through its slot.
    /// </summary>
    private void HandleSelectCard(Transform trans)
    {
        Int32 id = Int32.Parse(trans.name.Split('_')[0]);
        CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(id);
        CSelectCard tSelect = m_selectLs.Find(findValue => findValue.m_card.m_id == id);
        if (tSelect == null)
        {
            // The default needCB true only locates a free slot without filling it. A null result
            // shows tip 101026 when the team is empty and 101025 otherwise.
            Transform newTrans = GetCurrentTrans(card);
            if (newTrans == null)
            {
                if(m_selectLs.Count == 0)
                {
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(101026);
                }
                else
                {
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(101025);
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0);
                return;
            }
            // Nothing visible changes until the server accepts the new team in the callback below.
            CSelectCard seletCard = new CSelectCard(trans, newTrans, card);
            SaveCardTeam(true, seletCard, ()=>
            {
                // The x value is the combat before the add: total attack minus the stored team's
                // combat, plus the selected cards, plus brother combat. For example, with total
                // 1000, stored team 300, selected 100 and 150, and brother 20, x is 970. Adding a
                // 200 card then gives y = 1170.
                int tDivValue = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat);
                if(m_selectLs == null)
                {
                    m_selectLs = new List<CSelectCard>();
                }
                for (int i = 0; i < m_selectLs.Count; i++)
                {
                    tDivValue = tDivValue + m_selectLs[i].m_card.m_combatValue;
                }

                tDivValue += CombatValue.GetCurrentCardBrotherCombat();
                
                Vector2 newVec2 = new Vector2(tDivValue, 0);
                
                // This call fills the first free slot found at this moment and draws the card in
                // it.
                GetCurrentTrans(card, false);
                m_selectLs.Add(seletCard);

                SetActive(GetTrans(trans, "select_blk"), true);
                
                tDivValue = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat);
                for (int i = 0; i < m_selectLs.Count; i++)
                {
                    tDivValue = tDivValue + m_selectLs[i].m_card.m_combatValue;
                }

                tDivValue += CombatValue.GetCurrentCardBrotherCombat();
                newVec2.y = tDivValue;

                // Expidition7 and SelectEnemy12 only signal a change of their own combat type.
                // Invade18 adds the tower buff to both x and y. Every other state sends TempCombat
                // with the before and after pair.
                if (m_state == (int) EnumCardFormationType.Expidition7) //征战
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange,
                        CombatValue.CombatValueType.DefCombat); //记忆场
                }
                else if(m_state == (int) EnumCardFormationType.SelectEnemy12)
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange,
                        CombatValue.CombatValueType.SnatchCombat); //抢夺
                }
                else if (m_state == (int) EnumCardFormationType.Invade18)
                {
                    tDivValue = CombatValue.GetCurrentTotalAttackCombat();
                    int buffValue = TowerSys.Instance.GetBuffCombatValue();
                    newVec2.x += buffValue;
                    newVec2.y += buffValue;
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange,
                        CombatValue.CombatValueType.TempCombat, newVec2);
                }
                else
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange,
                        CombatValue.CombatValueType.TempCombat, newVec2);
                }

                // After the label refresh, the EquipCard guide step is triggered with the card id
                // when pending, and a card sound plays.
                CaculateCombat();
                if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.EquipCard))
                {
                    NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EquipCard, id.ToString(), "1");
                }
                PlayRandomSound(card);
            });
        }
        else
        {
            // Clicking an already selected list card removes it through the slot it occupies.
            CancelSelectCard(tSelect.m_currentTrans);
        }
    }

    /// <summary>
    /// Only the first entry of cardaudio is used. Nothing plays when the card has no entry, no
    /// clips, no prefab or no AudioSource.
    /// </summary>
    private void PlayRandomSound(CCardSys.CCard card)
    {
        zenrelin.CardState res = (zenrelin.CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(card.m_id);
        if (res != null && res.cardaudio.Count > 0)
        {
            GameObject go = ResourceMgr.InitAsset(RessType.RT_UICardSound, res.cardaudio[0], RessStorgeType.RST_Never) as GameObject;
            if (go != null)
            {
                AudioSource source = go.GetComponent<AudioSource>();
                if (source != null)
                {
                    CCardSys.Instance.PlayCardSound(source);
                }
            }
        }
    }

    /// <summary>
    /// Returns the first slot, in index order, whose lockRoot and selectRoot are both inactive, or
    /// null when none is free. With needCB false it also activates selectRoot and draws the card,
    /// which marks the slot as taken for the next search.
    /// </summary>
    private Transform GetCurrentTrans(CCardSys.CCard card, bool needCB = true)
    {
        Transform groupTrans = null;
        for (int i = 0; i < GetTrans("selectHeroRoot").childCount; i++)
        {
            Transform _groupTrans = GetTrans(GetTrans("selectHeroRoot"), i + "Hero");
            if (!NGUITools.GetActive(GetTrans(_groupTrans, "lockRoot").gameObject) &&
                !NGUITools.GetActive(GetTrans(_groupTrans, "selectRoot").gameObject))
            {
                groupTrans = _groupTrans;
                if (needCB)
                {
                    break;
                }
                SetActive(groupTrans, true);
                SetActive(GetTrans(groupTrans, "selectRoot"), true);
                InitCard(groupTrans, card, 10000);
                SetLabel(GetTrans(groupTrans, "name"), card.m_name);
                SetClickable(groupTrans, true);
                break;
            }
        }

        return groupTrans;
    }

    /// <summary>
    /// Removes the entry whose slot is trans. The server is updated first, and the callback clears
    /// the slot, restores the list item and reports the combat change.
    /// </summary>
    private void CancelSelectCard(Transform trans)
    {
        if (m_selectLs == null)
        {
            m_selectLs = new List<CSelectCard>();
        }
        CSelectCard selectCard = m_selectLs.Find((CSelectCard findValue)=>
        {
            return findValue.m_currentTrans == trans;
        });
        SaveCardTeam(false, selectCard, ()=>
        {
            // The slot is emptied and made unclickable, and the origin list item loses its
            // highlight and becomes clickable again.
            SetClickable(trans, false);
            SetActive(GetTrans(trans, "selectRoot"), false);
            SetClickable(selectCard.m_originTrans, true);
            SetActive(GetTrans(selectCard.m_originTrans, "select_blk"), false);

            // As in HandleSelectCard, x is computed before the card is removed from m_selectLs and
            // y after, so the pair gives the combat before and after.
            int tDivValue = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat);
            for (int i = 0; i < m_selectLs.Count; i++)
            {
                tDivValue = tDivValue + m_selectLs[i].m_card.m_combatValue;
            }

            tDivValue += CombatValue.GetCurrentCardBrotherCombat();
            
            Vector2 newVec2 = new Vector2(tDivValue, 0);
            
            m_selectLs.Remove(selectCard);

            tDivValue = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat);
            for (int i = 0; i < m_selectLs.Count; i++)
            {
                tDivValue = tDivValue + m_selectLs[i].m_card.m_combatValue;
            }

            tDivValue += CombatValue.GetCurrentCardBrotherCombat();
            newVec2.y = tDivValue;
            // ReSharper disable once InvertIf
            if (m_state == (int) EnumCardFormationType.Expidition7) //征战
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange,
                    CombatValue.CombatValueType.DefCombat); //记忆场
            }
            else if(m_state == (int) EnumCardFormationType.SelectEnemy12)
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange,
                    CombatValue.CombatValueType.SnatchCombat); //抢夺
            }
            else if (m_state == (int) EnumCardFormationType.Invade18)
            {
                tDivValue = CombatValue.GetCurrentTotalAttackCombat();
                int buffValue = TowerSys.Instance.GetBuffCombatValue();
                newVec2.x += buffValue;
                newVec2.y += buffValue;
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange,
                    CombatValue.CombatValueType.TempCombat, newVec2);
            }
            else
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange,
                    CombatValue.CombatValueType.TempCombat, newVec2);
            }


            CaculateCombat();
        });
    }

    /// <summary>
    /// SelectEnemy12 and Expidition7 show their own totals directly. Other states show total attack
    /// with the stored team's combat replaced by the current selection plus brother combat.
    /// Invade18 then adds the tower buff on top.
    /// </summary>
    private void CaculateCombat()
    {
        int totalAttackCombat = CombatValue.GetCurrentTotalAttackCombat();
        
        if(m_state == (int)EnumCardFormationType.SelectEnemy12) //抢夺
        {
            totalAttackCombat = CombatValue.GetCurrentTotalSnatchCombat();
        }
        else if(m_state == (int)EnumCardFormationType.Expidition7) //记忆场战斗力
        {
            totalAttackCombat = CombatValue.GetCurrentTotalDefCombat();
        }
        else
        {
            totalAttackCombat = totalAttackCombat - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat);
            totalAttackCombat += CombatValue.GetCurrentCardBrotherCombat();
            for(int i = 0; i < m_selectLs.Count; i++)
            {
                totalAttackCombat += m_selectLs[i].m_card.m_combatValue;
            }
        }

        if(m_state == (int)EnumCardFormationType.Invade18) //炼狱场战斗力
        {
            totalAttackCombat += TowerSys.Instance.GetBuffCombatValue();
        }

        // Text 3109 is filled with the computed total.
        SetLabel(GetTrans("bg_zdl"), TextData.GetText(3109, totalAttackCombat.ToString()));
    }

    /// <summary>
    /// Asks for confirmation only when unlocked slots are still empty, unused cards remain, and no
    /// guide is running. With 3 open slots, 2 picked and 5 countable cards it asks; with only 2
    /// countable cards it starts directly.
    /// </summary>
    private void HandleClickFight()
    {
        HandleErrorWindow.CallBack backfunc = null;
        if(m_openPos > m_selectLs.Count && m_selectLs.Count < m_totalCardsNum && !NewPlayerGuideSys.Instance.IsExecutingGuide())
        {
            // States 7, 19, 20 and 22 use text 3183 for the question, and every other state uses
            // the generic empty-slot text.
            if(m_state == (int)EnumCardFormationType.Expidition7 || m_state == 19 || m_state == 20 || m_state == (int)EnumCardFormationType.BridgeDef22 )
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(3183);
                
            }
            else
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_CardHasEmptyPos);
            }
        
            // BeginGame is attached to the dialog's m_noCallBack with text ids 1024 and 1023, and
            // the error window is opened with parameter 1.
            HandleErrorWindow.m_yesTextID = 1024;
            HandleErrorWindow.m_noTextID = 1023;
            if (backfunc == null)
            {
                backfunc = (p1, p2) =>
                {
                    HandleErrorWindow tObject = (HandleErrorWindow) p1;
                    BeginGame();
                };
            }
            HandleErrorWindow.m_noCallBack = backfunc;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1); 
        }
        else
        {
            BeginGame();
        }
    }

    /// <summary>
    /// Checks stamina, stores the fight team, settles friend help, runs the confirm callbacks, and
    /// then locks the fight button.
    /// </summary>
    private void BeginGame()
    {
        //行动力限制

        int curPhysical = PhysicalPower.CreateInstance().getPhysical();
        // Expidition1 compares stamina with the consume cost of level m_MapID, and states 2, 3, 4,
        // 8 and 9 compare it with the current money activity's cost. On failure an error offers
        // HandleAddWood and nothing else happens.
        if (m_state == (int) EnumCardFormationType.Expidition1)
        {
            if ( curPhysical < GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(m_MapID).m_consume)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(61024);
                HandleErrorWindow.m_okCallBack = HandleAddWood;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
                return;
            }
        }
        else if(2 == m_state
            || 3 == m_state
            || 4 == m_state
            || 8 == m_state
            || 9 == m_state)
        {
            if (curPhysical < GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_consume)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(61024);
                HandleErrorWindow.m_okCallBack = HandleAddWood;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1); 
                return;
            }
        }
        
        
        // The fight team is updated before friend help and the confirm callbacks run.
        CCardSys.Instance.UpdateCurrentFightCard((CCardSys.CardTeamType) m_state);
        //友情客户端代码处理
        
        if (m_friendClickIndex != -1)
        {
            //不是通缉令并且没有使用过免费次数
            if (false == FriendSys.getInstance().IsUsed(CPlayer.GetSelf().m_level) &&
                0 == m_friendClickIndex)
            {
                // Row 0 takes the free path while FriendSys.IsUsed(level) is false. Any other row,
                // or row 0 once that use is spent, goes through UseFriends, and a false result
                // resets the help choice.
                FriendSys.getInstance().UseMystery();
            }
            else if (false == FriendSys.getInstance().UseFriends(m_FriendList[m_friendClickIndex].rid))
            {
                FriendSys.getInstance().ResetFriendHelp();
            }
        }
        else 
        {
            FriendSys.getInstance().ResetFriendHelp();
        }

        // The C# callback runs once and is cleared. The Lua path is not cleared here and stays set
        // until the window closes.
        if (m_okBtnFunc != null)
        {
            m_okBtnFunc();
            m_okBtnFunc = null;
        }
        if(!string.IsNullOrEmpty(m_okBtnFuncLuaPath))
        {
            WindowBaseLua.m_luaMgr.CallLuaFunction(m_okBtnFuncLuaPath);
        }

        // States 19, 20 and 24 close the window themselves after confirming.
        if (m_state == 19
            || m_state == 20
            || m_state == 24)
        {
            InitWindow(false);
        }
        // The fight button stays grey and unclickable until InitWindowDetail runs again.
        SetGray(GetTrans("btn_fight"), true);
        GetTrans("btn_fight").GetComponent<BoxCollider>().enabled = false;
    }
    
    /// <summary>
    /// Builds the proposed team from a copy of m_selectLs plus or minus selectCard, sorts it by
    /// slot and sends the card ids. Only on success are the cached team and saveCardCB updated; on
    /// failure HandleNetErr runs and the screen is left as it was.
    /// </summary>
    private void SaveCardTeam(bool add, CSelectCard selectCard , CallBack saveCardCB)
    {
        List<CSelectCard> tList = new List<CSelectCard>();
        for (int i = 0; i < m_selectLs.Count; i++)
        {
            tList.Add(m_selectLs[i]);
        }

        if(add)
        {
            tList.Add(selectCard);
        }
        else if(selectCard != null)
        {
            tList.Remove(selectCard);
        }

        // Entries without a slot sort last. The others sort by slot name in string order, so
        // "0Hero" comes before "1Hero" and ids follow slot order while there are fewer than ten
        // slots.
        tList.Sort((x, y) =>
        {
            if (x == null || x.m_currentTrans == null)
            {
                if (y == null || y.m_currentTrans == null)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            if (y == null || y.m_currentTrans == null)
            {
                return -1;
            }
            return x.m_currentTrans.name.CompareTo(y.m_currentTrans.name);
        });
        
        CSPackageBody body = new CSPackageBody();
        body.CardChangeTeamMember = new CSCardChangeTeamMember();
        // The team id sent to the server is the current formation state.
        body.CardChangeTeamMember.tid = m_state;
        for (int i = 0; i < tList.Count; i++)
        {
            body.CardChangeTeamMember.cids.Add(tList[i].m_card.m_id);
        }
        
        SendNetRequest(CS_CMD.CS_CMD_CARD_CHANGE_TEAM_MEMBER, body, (msg) =>
        {
            // The cached team for this state is replaced with exactly the ids that were sent.
            CCardSys.Instance.m_cardTeamList[m_state] = body.CardChangeTeamMember.cids; 
            saveCardCB();
        }, () =>
        {
            CCardSys.Instance.HandleNetErr();
        });
    }
    
    /// <summary>
    /// Opens the stamina purchase window: TYPE_CanBuy while getbyTime is below getMaxByTime, and
    /// TYPE_CantBuy otherwise. The two parameters only match the error window callback signature.
    /// </summary>
    private void HandleAddWood(object param1 = null, object param2 = null)
    {
        if(!(PhysicalPower.CreateInstance().getbyTime() >= PhysicalPower.CreateInstance().getMaxByTime()))
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CanBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0);
        }
        else
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CantBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window,
                true, 0);
        }
    }

    /// <summary>
    /// The row index comes from the "&lt;i&gt;_FriendSelectItem" name. Clicks on already-used
    /// friends are ignored, and clicking the picked row again clears the choice.
    /// </summary>
    private void HandleSelectFriend(GameObject gb)
    { 
        Int32 tIndexChildName;
        tIndexChildName = Int32.Parse(gb.name.Split('_')[0]);
        foreach (var item in m_pastList)
        {
            if (m_FriendList[tIndexChildName].rid == item.Key)
                return;
        }
        
        if (m_friendClickIndex == tIndexChildName)
        {
            m_friendClickIndex = -1;
        }
        else
        {
            m_friendClickIndex = tIndexChildName;
        }

        InitFriendView();
    }
    /// <summary>
    /// Redraws the friend rows and refills m_pastList. It does nothing outside the friend layout.
    /// </summary>
    private void InitFriendView(bool getView = false)
    {
        if (!CheckNeedShowFriendView())
        {
            return;
        }
        //初始化
        if (m_FriendListView == null)
        {
            // The friend scroll view is created once with one column and reused by later redraws.
            m_FriendListView = new TortaDorScollView(GetTrans("scroll_view_root"), m_FriendSelectItem, m_FriendItemScale, ScrollViewDirection.SVD_Vertical, 1, 0);
            m_FriendListView.m_hasShowd = false;
        }
        SetActive(GetTrans("scroll_view_root"), true);
        
        m_pastList.Clear();
        
        m_FriendList = FriendSys.getInstance().GetUseFriendList();
        
        // Row transform i is paired with m_FriendList[i] throughout the loop below.
        List<Transform> trans = m_FriendListView.GetScrollView(m_FriendList.Count, getView);

        FriendSys tFriendSys = FriendSys.getInstance();
        Transform tParent = null;
        for (int i = 0; i < trans.Count; i++)
        {
            // The name gives HandleSelectFriend the row index back.
            trans[i].name = String.Format("{0}_FriendSelectItem",i);
            NGUITools.SetActive(trans[i].gameObject, true);
            // A used friend shows the item_past variant with a countdown label. An unused friend
            // shows item_free when help can still be used and item_pay otherwise. tParent points
            // at the visible variant.
            if (tFriendSys.IsUsed(m_FriendList[i].rid))
            {
                SetActive(trans[i].Find("item_past"),true);
                SetActive(trans[i].Find("item_free"),false);
                SetActive(trans[i].Find("item_pay"),false);
                tParent = trans[i].Find("item_past");
                if(!m_pastList.ContainsKey(m_FriendList[i].rid))
                {
                    m_pastList.Add(m_FriendList[i].rid, tParent.Find("label").Find("label_time"));
                }
            }
            else if(!tFriendSys.IsUsed(m_FriendList[i].rid) && tFriendSys.CanUse())
            {
                SetActive(trans[i].Find("item_past"),false);
                SetActive(trans[i].Find("item_free"),true);
                SetActive(trans[i].Find("item_pay"),false);
                tParent = trans[i].Find("item_free");
            }
            else if(!tFriendSys.IsUsed(m_FriendList[i].rid) && !tFriendSys.CanUse())
            {
                SetActive(trans[i].Find("item_past"),false);
                SetActive(trans[i].Find("item_free"),false);
                SetActive(trans[i].Find("item_pay"),true);   
                tParent = trans[i].Find("item_pay");
            }
            // Only the row at m_friendClickIndex shows the selected background.
            if (m_friendClickIndex == i)
            {
                SetActive(tParent.Find("bg_unselect"), false);
                SetActive(tParent.Find("bg_select"), true);
            }
            else
            {
                SetActive(tParent.Find("bg_unselect"), true);
                SetActive(tParent.Find("bg_select"), false);
            }
            SetActive(GetTrans(tParent, "label_name"), true);
            // The bracketed hex codes are colour tags in the label text, giving the name and level
            // different colours.
            SetLabel(GetTrans(tParent, "label_name"), String.Concat("[ffe1ad]",m_FriendList[i].name," [f6b202]","LV.",m_FriendList[i].level));
            SetActive(GetTrans(tParent, "label_fight"), true);
            SetLabel(GetTrans(tParent, "label_fight"), String.Concat(TextData.GetText(EnumText.ET_FightPower),m_FriendList[i].fight));
            NGUITools.SetActive(GetTrans(tParent, "headico").gameObject,true);

            if (m_FriendList[i].avatar == 0) //头像为0 代表没有使用头像
            {
                SetSprite(GetTrans(tParent, "headico"), "ico_head_gaoshou");
            }
            else
            {
                SetSprite(GetTrans(tParent, "headico"), GetHeadByAvatar(m_FriendList[i].avatar));
            }

        }
        // The title shows the remaining help count (maximum minus used) and the maximum.
        SetLabel(GetTrans("rightAnchor").Find("label_title"), TextData.GetText(4117,(FriendSys.getInstance().GetMaxAssisFriend() - FriendSys.getInstance().GetUseFriendCount()).ToString() , FriendSys.getInstance().GetMaxAssisFriend().ToString()));
    }

    /// <summary>
    /// Finds the drawn list item for the card at index in the current country, looking first in
    /// state0ScrollView when it is active. It returns null when index is past the list.
    /// </summary>
    public Transform GetCardTransByIndex(int index)
    {
        List<CCardSys.CCard> cardsLs = CCardSys.Instance.GetEnableCardList(m_selectCountry);
        if (index < cardsLs.Count)
        {
            string cardName = cardsLs[index].m_id + "_cardSelectItem";
            Transform transParent = GetTrans("state0ScrollView");

            if (NGUITools.GetActive(transParent.gameObject))
            {
                return GetTrans(transParent, cardName);
            }

            transParent = GetTrans("state1ScrollView");
            return GetTrans(transParent, cardName);
        }
        return null;
    }

    protected override void UpdatePerSecond()
    {
        // The friend list is redrawn once, on the tick where RefreshTime changes to 0 from another
        // value. For example, readings of 2, 1, 0, 0 redraw only at the first 0.
        if (FriendSys.instance.RefreshTime() == 0 && (lastRefreshTime != FriendSys.instance.RefreshTime()))
        {
            InitFriendView();
        }
        lastRefreshTime = FriendSys.instance.RefreshTime();
        // Each used friend's countdown label is refreshed from GetLastTimes every second.
        foreach (var item in m_pastList)
        {
            var str = ToString(FriendSys.getInstance().GetLastTimes(item.Key));
            SetLabel(item.Value, TextData.GetText(4005,str));
        }
    }

    /// <summary>
    /// Formats seconds as HH:MM:SS with zero-padded parts, so 3725 becomes "01:02:05". Hours are
    /// not capped, so 36000 gives "10:00:00".
    /// </summary>
    private String ToString(int num)
    {
        string h,m,s = "";
        if (num / 3600 >= 10)
        {
            h = String.Concat("" , num / 3600);
        }
        else
        {
            h = String.Concat("0" , num / 3600);
        }
        h += ":";
        num = num % 3600;
        if (num / 60 >= 10)
        {
            m = String.Concat("" , num / 60);
        }
        else
        {
            m = String.Concat("0" , num / 60);
        }
        m += ":";
        num = num % 60 ;
        if (num >= 10)
        {
            s = String.Concat("" , num);
        }
        else
        {
            s = String.Concat("0" , num);
        }
        return h + m + s;
    }
    
    /// <summary>
    /// Forwards the drag setting to the three scroll views. Each may still be null because they are
    /// created lazily.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        
        if (m_cardState0ScrollView != null)
        {
            m_cardState0ScrollView.SetCanDrag(canDrag);
        }

        if (m_cardState1ScrollView != null)
        {
            m_cardState1ScrollView.SetCanDrag(canDrag);
        }

   
        if (m_FriendListView != null)
        {
            m_FriendListView.SetCanDrag(canDrag);
        }
        
    }
    private void RefreshHorseIcon()
    {
        // Below the Ride unlock level the icon is hidden. Otherwise the horse of this state's
        // follow system is shown, falling back to the current battle horse. If both ids are 0, the
        // frame, head and stars are hidden.
        if (OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Ride) > CAccMgr.Instance.Level)
        {
            SetActive(GetTrans("item_ride_window"), false);
            return;
        }
            
        SetActive(GetTrans("item_ride_window"), true);
        var horseSys = GameRoot.Instance.GetLuaSystem("RideSys");
        var rideFollowSys = MountSys.Instance.GetFollowSysKeyByCardType((CCardSys.CardTeamType)m_state);
        var horseID = horseSys.GetLuaIntData("GetData", "GetCurFollowSysHorseID", (int) rideFollowSys);
        
        
        Transform itemTrans = this.GetTrans("item_ride_window");
        Transform frame = GetTrans(itemTrans, "frame");
        Transform ico_head = GetTrans(itemTrans, "ico_head");
        Transform stars = GetTrans(itemTrans, "stars");
        
        //没有的情况下默认出战这套随机出战
        if (horseID == 0)
        {
            horseID = horseSys.GetLuaIntData("GetData", "GetCurBattleID");
        }

        //当前坐骑Display资源
        if (horseID != 0)
        {
            SetActive(frame, true);
            SetActive(ico_head, true);
            SetActive(stars, true);
            string iconPath = horseSys.GetLuaStringData("GetData", "GetIcon", horseID);
            SetSprite(ico_head, iconPath);
            
            int quality = horseSys.GetLuaIntData("GetData", "GetEquipLv", horseID);
            SetQulity(frame, quality);
            
            // Stars are drawn by the Lua RideSys, which receives the horse id, the stars transform
            // and this window.
            horseSys.CallLuaFunc("CSharpCall", "SetStarSp", horseID, stars, this);

        }
        else
        {
            SetActive(frame, false);
            SetActive(ico_head, false);
            SetActive(stars, false);
        }
    }

    /// <summary>
    /// Tells the Lua RideSys which follow system the current state maps to.
    /// </summary>
    private void SetRideFollowSysID(int state)
    {
        var rideFollowSys = MountSys.Instance.GetFollowSysKeyByCardType((CCardSys.CardTeamType)state);

        var horseSys = GameRoot.Instance.GetLuaSystem("RideSys");
        horseSys.CallLuaFunc("CSharpCall", "SetCurSysID", (int)rideFollowSys);
    }
    
    //萌宠部分的获取

    private void RefreshPetIcon()
    {
        // Follows the same flow as the horse icon, using PetSys. The head sprite is also forced to
        // 57 by 57 at unit scale and the origin.
        if (OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Pet) > CAccMgr.Instance.Level)
        {
            SetActive(GetTrans("item_pet_window"), false);
            return;
        }
            
        SetActive(GetTrans("item_pet_window"), true);
        var petSys = GameRoot.Instance.GetLuaSystem("PetSys");
        var rideFollowSys = MountSys.Instance.GetFollowSysKeyByCardType((CCardSys.CardTeamType)m_state);
        
        
        var petID = petSys.GetLuaIntData("GetFollowSysPetID", (int) rideFollowSys); 
        
        Transform itemTrans = this.GetTrans("item_pet_window");
        Transform frame = GetTrans(itemTrans, "frame");
        Transform ico_head = GetTrans(itemTrans, "ico_head");
        Transform stars = GetTrans(itemTrans, "stars");
        
        //没有的情况下默认出战这套随机出战
        if (petID == 0)
        {
            petID = petSys.GetLuaIntData("GetCurBattleID");
        }

        //当前坐骑Display资源
        if (petID != 0)
        {
            SetActive(frame, true);
            SetActive(ico_head, true);
            SetActive(stars, true);
            string iconPath = petSys.GetLuaStringData("GetPetIcon", petID);
            SetSprite(ico_head, iconPath);
            
            UISprite uiSprite = ico_head.GetComponent<UISprite>();
            if (uiSprite != null)
            {
                uiSprite.width = 57;
                uiSprite.height = 57;
                ico_head.localScale = Vector3.one;
                ico_head.localPosition = Vector3.zero;
            }
            
            int quality = petSys.GetLuaIntData("GetEquipLv", petID);
            SetQulity(frame, quality);
        
            // The Lua SetStarSp for pets takes the window before the stars transform, which is the
            // reverse of the RideSys call.
            petSys.CallLuaFunc("SetStarSp", petID, this , stars);
        }
        else
        {
            SetActive(frame, false);
            SetActive(ico_head, false);
            SetActive(stars, false);
        }
    }

    private void RefreshMagicWeaponIcon()
    {
        // The weapon id comes from m_state directly, not from a follow-system key. An icon shows
        // only when the id is nonzero and has a ResMagicWeapon entry, and the stars are hidden in
        // both cases.
        if (OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.MagicWeapon) > CAccMgr.Instance.Level)
        {
            SetActive(GetTrans("item_fabao_window"), false);
            return;
        }
            
        SetActive(GetTrans("item_fabao_window"), true);
        var magicweaponSys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
        
        
        var magicweaponID = magicweaponSys.GetLuaIntData("GetUseMagicWeaponByCardSysType", m_state);

        
        
        Transform itemTrans = this.GetTrans("item_fabao_window");
        Transform frame = GetTrans(itemTrans, "frame");
        Transform ico_head = GetTrans(itemTrans, "ico_head");
        Transform stars = GetTrans(itemTrans, "stars");
        
        SetLabel(GetTrans(itemTrans, "head/name"), TextData.GetText(193361));
        
        ResMagicWeapon magicWeaponRes =  GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMagicWeaponList>(magicweaponID) as ResMagicWeapon;

        //当前坐骑Display资源
        if (magicweaponID != 0 && magicWeaponRes != null)
        {
            SetActive(frame, true);
            SetActive(ico_head, true);
            SetActive(stars, true);
            string iconPath = magicWeaponRes.icon;
            SetSprite(ico_head, iconPath);
            
            UISprite uiSprite = ico_head.GetComponent<UISprite>();
            if (uiSprite != null)
            {
                uiSprite.width = 57;
                uiSprite.height = 57;
                ico_head.localScale = Vector3.one;
                ico_head.localPosition = Vector3.zero;
            }
            
            SetQulity(frame,  magicWeaponRes.quality);
            
            SetActive(stars, false);

        }
        else
        {
            SetActive(frame, false);
            SetActive(ico_head, false);
            SetActive(stars, false);
        }
    }
    /// <summary>
    /// Tells the Lua PetSys which follow system the current state maps to.
    /// </summary>
    private void SetPetFollowSysID(int state)
    {
        var rideFollowSys = MountSys.Instance.GetFollowSysKeyByCardType((CCardSys.CardTeamType)state);

        var petSys = GameRoot.Instance.GetLuaSystem("PetSys");
        petSys.CallLuaFunc("SetFollowSysID", (int) rideFollowSys);
    }
    
    /// <summary>
    /// MagicWeaponSys receives the raw formation state as its current system id.
    /// </summary>
    private void SetMagicWeaponSysID(int state)
    {
        var magicweaponSys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
        magicweaponSys.CallLuaFunc("SetCurUseSysID", state);
    }

    /// <summary>
    /// Links a selected card to its hero slot (m_currentTrans) and to its list item
    /// (m_originTrans). The two-argument constructor leaves m_originTrans null until InitCardItem
    /// draws the card.
    /// </summary>
    private class CSelectCard
    {
        public Transform m_originTrans;
        public Transform m_currentTrans;
        public CCardSys.CCard m_card;

        public CSelectCard(Transform originTrans, Transform currentTrans, CCardSys.CCard card)
        {
            m_originTrans = originTrans;
            m_currentTrans = currentTrans;
            m_card = card;
        }

        public CSelectCard(Transform currentTrans, CCardSys.CCard card)
        {
            m_currentTrans = currentTrans;
            m_card = card;
        }
    }
}
