/*
 * Runs the on-screen overlay for the world boss scene. It shows the activity countdowns, the
 * revive panel, the damage rank list, the support-card slots, and the floating name labels and
 * chat bubbles that follow scene objects. CreateWindow registers event handlers and loads
 * templates once. InitWindow then rebuilds the window's state each time it opens. Scene events add
 * and remove entries in m_nameLabels. Update repositions every label and bubble each frame by
 * projecting the owner's world position. Chat bubbles replace emotion ids in the text with
 * four-space gaps, compute where each gap lands after wrapping, and overlay icon sprites there,
 * caching positions per message text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using zenrelin;
using UnityEngine;


public class HandleWorldBossWaitWindow : WindowRoot
{

    /// <summary>
    /// Prefab name for one rank row. It is used both as the scroll view template and for the
    /// separately instantiated "selfRankItem" row, and it also prefixes the row names
    /// "&lt;name&gt;_&lt;index&gt;" in InitTopTenRank.
    /// </summary>
    const string m_rankItemName = "worldBossDamgeRankItem";
    List<Transform> m_nameTrans = new List<Transform>();
    /// <summary>
    /// Name label per scene object id. AddNameLabel refuses duplicates, DelNameUI removes entries,
    /// and UpdateNameLabel walks it every frame to keep labels over their owners.
    /// </summary>
    Dictionary<SceneObjectID, SceneObjectLabel> m_nameLabels = new Dictionary<SceneObjectID, SceneObjectLabel>();
    GameObject m_selfNameGO;
    GameObject m_PlayerNameGO;
    GameObject m_NpcNameGO;

    /// <summary>
    /// Per-label callbacks run once a second by UpdatePerSecond. CleanWindowDetial empties it when
    /// the window closes.
    /// </summary>
    Dictionary<SceneObjectLabel, UpdatePerSecondFunc> m_updatePerSecondDic = new Dictionary<SceneObjectLabel, UpdatePerSecondFunc>();
    private delegate void UpdatePerSecondFunc(SceneObjectLabel so);
    Transform m_nameRoot;

    int m_selfLabelUpdateTimes = 0;

    TortaDorScollView m_rankScrollView;
    /// <summary>
    /// Size of one rank row, passed to the rank scroll view when it is created.
    /// </summary>
    Vector2 m_rankItemScale = new Vector2(280, 30);

    GameObject m_rankItemGb;


    //玩家聊天泡泡
    List<string> m_emotionIdList = new List<string>();
    /// <summary>
    /// Chat bubble per scene object id. It is followed every frame like the name labels, and an
    /// entry is removed by the bubble's tween-finished callback.
    /// </summary>
    Dictionary<SceneObjectID, SceneObjectLabel> m_playerChatDic = new Dictionary<SceneObjectID, SceneObjectLabel>();

    /// <summary>
    /// Cache of computed emotion icon offsets, keyed first by the full message text and then by
    /// emotion id. A repeated identical message reuses these offsets instead of measuring again.
    /// </summary>
    Dictionary<string, CChatSys.CEmotionItemPosInfo> m_EmotionPosDic = new Dictionary<string, CChatSys.CEmotionItemPosInfo>();

    /// <summary>
    /// Local player's guild name, or empty without a guild. SetNameLabelText compares it to decide
    /// which color tag a player's guild name gets.
    /// </summary>
    string m_guildName;

    /// <summary>
    /// Zero base position for the "uname" label. The VIP branch shifts the name right of this by
    /// half the VIP badge width.
    /// </summary>
    Vector3 local = new Vector3(0, 0, 0);

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base window initialises, for both opening and closing.
        InitCamera(open);
        base.InitWindow(open, state);


        if (open)
        {
        
            InitWindowDetail();

            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module74,false);
        }
        else
        {

            // On close, the per-second callbacks are dropped. CancelInvoke stops whichever
            // countdown InitState started, so no timer keeps writing labels while the window is
            // hidden.
            CleanWindowDetial();

            CancelInvoke();
        }
       
    }

    /// <summary>
    /// Builds the opened window's state. CheckSelectCardPos must run before InitCardRoot, because
    /// InitCardRoot reads whether the "lockRoot" that CheckSelectCardPos toggles is active to
    /// decide if the empty third slot shows its prompt.
    /// </summary>
    void InitWindowDetail()
    {

        if (GuildSys.Instance.getGuildInfo() == null)
        {
            m_guildName = "";
        }
        else
        {
            m_guildName = GuildSys.Instance.getGuildInfo().name;
        }


        m_nameRoot = GetTrans("nameroot");
        InitChatBubble();
        InitState();
        CheckSelectCardPos();
        InitCardRoot();
        InitRankRoot();
        InitInvisibleBtn(GetTrans("invisible_btn"), SceneManager.Instance.m_showOtherPeople);
        SetMountBtn();
    }

    /// <summary>
    /// Picks which panel and countdown to show from the world boss state. Countdowns are started
    /// with InvokeRepeating by method name, at 0 seconds delay and then every 1 second. Renaming
    /// those methods breaks them silently. Each countdown calls InitState again when it reaches
    /// zero, so the window moves to the next state on its own.
    /// </summary>
    void InitState()
    {
        // Cancels every pending invoke first, so that at most one countdown is running after any
        // call.
        CancelInvoke();
        WorldBossSys.EnumState state = WorldBossSys.Instance.GetState();


        switch (state)
        {
            // ES_Over changes no panels, so the panels set by the previous state stay as they
            // were.
            case WorldBossSys.EnumState.ES_Over:
                break;
            case WorldBossSys.EnumState.ES_NotBegin:
                SetActive(GetTrans("Beginning"), true);
                SetActive(GetTrans("Dead"), false);
                InvokeRepeating("UpdateActivityBeginLeftTime", 0, 1);
                break;
            case WorldBossSys.EnumState.ES_Dead:
                SetActive(GetTrans("Dead"), true);
                SetActive(GetTrans("Beginning"), false);
                // The revive button text embeds the current resurrection price from WorldBossSys.
                SetLabel(GetTrans("reviveBtn"), TextData.GetText(EnumText.RESURRECTION, WorldBossSys.Instance.GetResurrectionPrice().ToString()));
                InvokeRepeating("UpdateResurrectionLeftTime", 0, 1);
                break;
            case WorldBossSys.EnumState.ES_Normal:
                SetActive(GetTrans("Dead"), false);
                SetActive(GetTrans("Beginning"), true);
                InvokeRepeating("UpdateActivityLeftTime", 0, 1);
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// One-time setup when the window is created. Event handlers are added here, not in InitWindow,
    /// so reopening does not register them twice.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        AddEventHandlers();
        SetNameGO();

        // For Arab layouts, the rank panel is anchored at minus half the maximum UI width, at y
        // 70. Otherwise it sits at plus half the width, at y 0.
        if (LocalSys.Instance.IsArab)
        {
            GetTrans("rightRankRoot").localPosition = new Vector3(-TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() / 2, 70, 0);
        }
        else
        {
            GetTrans("rightRankRoot").localPosition = new Vector3(TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() / 2, 0, 0);
        }
        // Keeps the rank row asset as the template that the rank scroll view clones.
        m_rankItemGb = ResourceMgr.InitAsset(RessType.RT_UIItem, m_rankItemName, RessStorgeType.RST_Never) as GameObject;

        InitLabel();
        // Instantiates the player's own rank row under "mine" and names it "selfRankItem".
        // InitSelfRank finds it by that exact name, so this must run before any rank refresh.
        GameObject define = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, m_rankItemName, RessStorgeType.RST_Never, false) as GameObject;
        Transform selfRank = define.transform;
        selfRank.name = "selfRankItem";
        selfRank.parent = GetTrans("mine");
        selfRank.localPosition = Vector3.zero;
        selfRank.localScale = Vector3.one;
    }




    /// <summary>
    /// Routes clicks by object name after CheckBtnCanClick allows the click. Any name containing
    /// "fujiang" becomes "fujiang", so all card slots ("fujiang0" to "fujiang2") share one handler.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        string name = gb.name;
        if (name.Contains("fujiang"))
            name = "fujiang";
        switch (name)
        {
            case "back_btn":
                // Raises SelfLeaveScene before switching to the main city state, then tells
                // WorldBossSys the player has left.
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene, null, null);
                GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
                WorldBossSys.Instance.HandleSelfEnterWorldBoss(false);
                break;
            case "fujiang":
                HandleClickFujiang();
                break;
           
            case "wordBossHelpBtn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_rule_ui_window,
                    RessType.RT_Window, true, 1);
                break;

            case "reviveBtn":
                // After the revive request's callback, InitState re-reads the state, so the dead
                // panel is replaced once the server answers.
                WorldBossSys.Instance.SendRevive(true, (tortador.SCPackage msg) =>
                {
                    InitState();
                });
                break;
            case "invisible_btn":
                // Raises the toggled visibility flag immediately. The button is then redrawn from
                // SceneManager's flag, so it shows whatever value the event handlers left there.
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_HideOrShowOtherPeople, !SceneManager.Instance.m_showOtherPeople);
                InitInvisibleBtn(gb.transform, SceneManager.Instance.m_showOtherPeople);
                break;
            case "mount_btn":
                EventSys.Instance.AddEvent(EEventType.MountStatusSelfChange, !MountSys.Instance.m_selfOnMount);
                break;
            case "fix_btn":
                OnEnterWorldBoss();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Does nothing when the activity is over or the player is dead. It also returns early without
    /// a "Player" object, when that object's tag differs, or in a team dungeon that disallows it.
    /// Otherwise it dismounts the player, moves the player to a fixed world position, calls
    /// WorldBossSys's non-public instance method "EnterGame" by reflection, and asks pets to reset
    /// their position.
    /// </summary>
    void OnEnterWorldBoss()
    {
        WorldBossSys.EnumState state = WorldBossSys.Instance.GetState();
        if ( state == WorldBossSys.EnumState.ES_Over || state == WorldBossSys.EnumState.ES_Dead) return;

        var player = GameObject.Find("Player");
        if (player == null)
            return;
        EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false);
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            if (!GameRoot.GetGameSystem<CTeamFuBenSys>().CheckCanShowPassAnimal())
            {
                return;
            }
        }

        if (player.tag != "Player")
            return;
        player.transform.position = new Vector3(115.54f , 20.91f , 26.0f);

        // Reflection lookup by name. If WorldBossSys has no non-public instance method called
        // "EnterGame", GetMethod returns null and the Invoke call throws.
        MethodInfo ps = WorldBossSys.Instance.GetType().GetMethod("EnterGame", BindingFlags.NonPublic | BindingFlags.Instance);
        ps.Invoke(WorldBossSys.Instance , null);

        EventSys.Instance.AddEventNow(EEventType.PetResetPos, null, null);
    }

    /// <summary>
    /// Registers what the card select window's OK button does, then opens that window. On OK, a
    /// sound plays, the slots are rebuilt from the card teams, and the select window closes.
    /// </summary>
    void HandleClickFujiang()
    {
        HandleCardSelectWindow.m_okBtnFunc = () =>
        {
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
            InitCardRoot();

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false);
        };


        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window,
                   RessType.RT_Window, true, 10);
    }

    void CleanWindowDetial()
    {
        m_updatePerSecondDic.Clear();
    }


    /// <summary>
    /// Subscribes scene lifecycle events to name label creation and removal. Chat, rank, activity,
    /// VIP, visibility and mount events are subscribed to their refresh methods. The lambdas cast
    /// param1 and param2 to the types each event is expected to carry.
    /// </summary>
    void AddEventHandlers()
    {
        EventSys gameEvent = GameRoot.GetGameSystem<EventSys>();
        gameEvent.AddHander(EEventType.EndCreateScene, OnEndCreateScene);
        gameEvent.AddHander(EEventType.SelfEnterScene, OnSelfEnterScene);
        gameEvent.AddHander(EEventType.SelfLeaveScene, OnSelfLeaveScene);
        gameEvent.AddHander(EEventType.PlayerEnterScene, OnPlayerEnterScene);
        gameEvent.AddHander(EEventType.PlayerLeaveScene, OnPlayerLeaveScene);
        gameEvent.AddHander(EEventType.NPCEnterScene, OnNPCEnterScene);
        gameEvent.AddHander(EEventType.NPCLeaveScene, OnNPCLeaveScene);
        gameEvent.AddHander(EEventType.PetEnterScene, OnPetEnterScene);
        gameEvent.AddHander(EEventType.PetLeaveScene, OnPetLeaveScene);
        gameEvent.AddHander(EEventType.Juxian_Msg_ShowOrHidenLabel, ShowOrHidenLabel);
        gameEvent.AddHander(EEventType.SceneObjectClicked, (eventId, param1, param2) =>
        {
            HandleNpcClick((SceneObjectType)param1, (long)param2);
        });

        gameEvent.AddHander(EEventType.UI_Msg_ChatBubbleMsg, (eventId, param1, param2) =>
        {
            HandleChatBubbleMsg((long)param1, (string)param2);
        });
        gameEvent.AddHander(EEventType.WorldBossUpdateRank, (eventId, param1, param2) =>
        {
            InitTopTenRank(false);
        });

        gameEvent.AddHander(EEventType.WorldBossUpdateSelfRank, (eventId, param1, param2) =>
        {
            InitSelfRank();
        });
        gameEvent.AddHander(EEventType.WorldBossActivityBegin, (EEventType eventID, object p1, object p2) =>
        {
            InitState();
        });

        gameEvent.AddHander(EEventType.UI_Msg_VipLvUp, (EEventType eventid, object p1, object p2) =>
        {
            UpdateVipLevel();
        });

        gameEvent.AddHander(EEventType.WorldBossEnd, (EEventType eventid, object p1, object p2) =>
        {
            HandleGameOver();
        });
        gameEvent.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople, (EEventType eventid, object p1, object p2) =>
        {
            HideOrShowName((bool)p1);
        });

        gameEvent.AddHander(EEventType.MountStatusWindowRefresh, (EEventType eventId, object p1, object p2) =>
        {
            SetMountBtn();
        });
    }


    void InitLabel()
    {
        SetLabel(GetTrans("back_btn"), TextData.GetText(EnumText.ET_WB_BackMainCity));
        SetLabel(GetTrans("titleRank"), TextData.GetText(EnumText.ET_WB_RANK));
        SetLabel(GetTrans("titleName"), TextData.GetText(EnumText.ET_WB_PlayerName));
        SetLabel(GetTrans("titleDamge"), TextData.GetText(EnumText.ET_WB_Damage));
        SetLabel(GetTrans("wordBossHelpBtn"), TextData.GetText(EnumText.ET_WB_HelpTips));
    }

    /// <summary>
    /// Countdown used before the activity starts. At zero it stops itself and calls InitState to
    /// switch panels.
    /// </summary>
    void UpdateActivityBeginLeftTime()
    {
        if (WorldBossSys.Instance.GetActivityLeftTime() <= 0)
        {
            CancelInvoke("UpdateActivityBeginLeftTime");
            InitState();
            return;
        }
        string time = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetActivityLeftTime());
        SetLabel(GetTrans("activityBeginTime"), TextData.GetText(EnumText.TIME_OPEN, time));
    }

    /// <summary>
    /// Countdown to the activity end while the boss fight is on. It writes to the same
    /// "activityBeginTime" label as the start countdown, but with the end-time text.
    /// </summary>
    void UpdateActivityLeftTime()
    {
        if (WorldBossSys.Instance.GetACEndLeft() <= 0)
        {
            CancelInvoke("UpdateActivityLeftTime");
            InitState();
            return;
        }

        string time = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetACEndLeft());
        SetLabel(GetTrans("activityBeginTime"), TextData.GetText(EnumText.TIME_END, time));
    }

    /// <summary>
    /// Revive countdown. It ends when either the revive time or the activity time reaches zero, and
    /// InitState then re-reads the state.
    /// </summary>
    void UpdateResurrectionLeftTime()
    {
        if (WorldBossSys.Instance.GetResurrectionLeftTime() <= 0 || WorldBossSys.Instance.GetACEndLeft() <= 0)
        {
            CancelInvoke("UpdateResurrectionLeftTime");
            InitState();
            return;
        }

        string time = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetResurrectionLeftTime());
        SetLabel(GetTrans("resurrectionLabel"), TextData.GetText(EnumText.RESURRECTION_LEFT_TIME, time));
    }


    /// <summary>
    /// Fills the three card slots "fujiang0" to "fujiang2". Team 10 is used if it exists and is
    /// non-empty; otherwise team 1 is used, and if team 1 is missing the list stays empty. For
    /// example, if team 10 holds two ids, slots 0 and 1 show cards and slot 2 shows the click
    /// prompt, unless its lockRoot is active.
    /// </summary>
    void InitCardRoot()
    {
        List<int> cardRoleIDList = new List<int>();
        int cardTeamID = 10;
        if (!CCardSys.Instance.m_cardTeamList.ContainsKey(cardTeamID))
        {
            cardTeamID = 1;
        }
        else
        {
            if (CCardSys.Instance.m_cardTeamList[cardTeamID].Count == 0)
            {
                cardTeamID = 1;
            }
        }

        if (CCardSys.Instance.m_cardTeamList.ContainsKey(cardTeamID))
        {
            cardRoleIDList = CCardSys.Instance.m_cardTeamList[cardTeamID];
        }

        int cardIndex = 0;
        for (; cardIndex < cardRoleIDList.Count; cardIndex++)
        {
            var trans = GetTrans("fujiang" + cardIndex);
            SetActive(GetTrans(trans, "label"), false);

            SetActive(GetTrans(trans, "ico_pic"), true);
            var card = CCardSys.Instance.GetEnableCardByID(cardRoleIDList[cardIndex]);
            InitCard(trans, card, 15);
        }
        // Continues from where the first loop stopped, so only slots with no card get the prompt
        // label and hide their icon.
        for (; cardIndex < 3; cardIndex++)
        {
            var trans = GetTrans("fujiang" + cardIndex);
            bool labelActive = true;
            var lockRoot = GetTrans(trans, "lockRoot");
            if (!NullUtil.IsNull(lockRoot))
            {
                // A slot whose lock overlay is visible hides its prompt, so the lock and the
                // prompt never show together.
                labelActive = !lockRoot.gameObject.activeInHierarchy;
            }
            SetActive(GetTrans(trans, "label"), labelActive);
            SetLabel(GetTrans(trans, "label"), TextData.GetText(EnumText.ET_WB_ClickShanZhen));

            SetActive(GetTrans(trans, "ico_pic"), false);
        }
    }

    /// <summary>
    /// Shows the rank panel only when WorldBossSys says a rank should be shown. The title, the
    /// player's own row and the top list are filled from the last ranking.
    /// </summary>
    void InitRankRoot()
    {
        if (WorldBossSys.Instance.CheckNeedShowRank())
        {
            SetActive(GetTrans("rightRankRoot"), true);
            SetLabel(GetTrans("rankTime"), WorldBossSys.Instance.GetLastRankTitle());
            InitSelfRank();
            InitTopTenRank();
        }
        else
            SetActive(GetTrans("rightRankRoot"), false);

    }

    /// <summary>
    /// With no own rank entry, the "not joined" text replaces the player's row. Otherwise the row
    /// made in CreateWindow is filled.
    /// </summary>
    void InitSelfRank()
    {
        var selfRankInfo = WorldBossSys.Instance.GetSelfRank();
        if (selfRankInfo == null)
        {
            SetActive(GetTrans("selfNoRankDesc"), true);
            SetActive(GetTrans("selfRankItem"), false);
            SetLabel(GetTrans("selfNoRankDesc"), TextData.GetText(EnumText.ET_WB_DONOT_JOIN));
        }
        else
        {
            SetActive(GetTrans("selfNoRankDesc"), false);
            SetActive(GetTrans("selfRankItem"), true);
            InitRank(GetTrans("selfRankItem"), WorldBossSys.Instance.GetSelfRank(), "selfRankItem");
        }

    }

    /// <summary>
    /// When the activity ends, the rank panel is refreshed first and then the state panels and
    /// countdowns.
    /// </summary>
    void HandleGameOver()
    {
        InitRankRoot();
        InitState();
    }

    /// <summary>
    /// Only NPC clicks react. The world boss NPC is only created by OnEndCreateScene when a last
    /// first player exists. The click builds role info from that player, hands it to the chat
    /// system, and opens the watch window at the NPC's screen position, with z zeroed, after
    /// storing the data in the UI temp pool.
    /// </summary>
    void HandleNpcClick( SceneObjectType type , long id )
    {
       
        if (type == SceneObjectType.NPC)
        {
            WorldBossSys.CACPlayer lastfirst = WorldBossSys.Instance.GetLastFirstPlayer();
            CRoleInfo curSelectInfo = new CRoleInfo(lastfirst.m_id, lastfirst.m_name, lastfirst.m_level, lastfirst.m_avatarID, 3, lastfirst.m_vipLevel);
            GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(curSelectInfo);


            var go = SceneManager.Instance.m_worldBossNPCPoint;
            Vector3 screenPos = Camera.main.WorldToScreenPoint(go);
            screenPos.z = 0;

            CWatchPeopleData initData = new CWatchPeopleData(curSelectInfo, screenPos, 2);
            UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, initData);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true);
        }
    }

    /// <summary>
    /// Creates the vertical rank scroll view on first use only, then asks it for one row per rank
    /// entry and fills each row. Rows are renamed "&lt;item name&gt;_&lt;index&gt;". Rank update
    /// events pass false for the reposition flag.
    /// </summary>
    void InitTopTenRank(bool repostion = true)
    {
        if (m_rankScrollView == null)
            m_rankScrollView = new TortaDorScollView(GetTrans("other")
                , m_rankItemGb, m_rankItemScale, ScrollViewDirection.SVD_Vertical, 1);
        var rankTransList = m_rankScrollView.GetScrollView(WorldBossSys.Instance.GetRankLs().Count, repostion);
        for (int i = 0; i < rankTransList.Count; i++)
        {
            InitRank(rankTransList[i], WorldBossSys.Instance.GetRankLs()[i], m_rankItemName + "_" + i);
        }
    }
    /// <summary>
    /// Every label gets the same color prefix from GetStrColor for this rank, so a row's rank, name
    /// and damage share one color.
    /// </summary>
    void InitRank(Transform trans, WorldBossSys.CWbRank rank, string transName)
    {
        trans.name = transName;
        SetLabel(GetTrans(trans, "rank"), GetStrColor(rank.m_rank) + rank.m_rank);
        SetLabel(GetTrans(trans, "name"), GetStrColor(rank.m_rank) + rank.m_name);
        SetLabel(GetTrans(trans, "value"), GetStrColor(rank.m_rank) + rank.m_damageStr);
    }
#region
    void OnEndCreateScene(EEventType eventId, object param1, object param2)
    {
        
        if (WorldBossSys.Instance.GetLastFirstPlayer() != null)
        {
            SceneManager.Instance.CreateNPC(SceneNPCSysType.WorldBossNPC);
        }
       
    }

    void OnSelfEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject ps = param1 as SceneObject;
        AddNameLabel(ps);
    }

    /// <summary>
    /// DelNameUI removes entries from m_nameLabels. Iterating a copy avoids changing the dictionary
    /// while it is being enumerated. The final Clear drops anything left.
    /// </summary>
    void OnSelfLeaveScene(EEventType eventId, object param1, object param2)
    {
        Dictionary<SceneObjectID, SceneObjectLabel> copy_duplicate = new Dictionary<SceneObjectID, SceneObjectLabel>();
        foreach (var pari in m_nameLabels)
        {
            copy_duplicate.Add(pari.Key, pari.Value);
        }
        foreach (var pari in copy_duplicate)
        {
            DelNameUI(pari.Key);
        }
        m_nameLabels.Clear();
    }
    void OnPlayerEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject ps = param1 as SceneObject;
        AddNameLabel(ps);

    }

    void OnNPCEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject npc = param1 as SceneObject;
        AddNameLabel(npc);
    }

    void OnNPCLeaveScene(EEventType eventId, object param1, object param2)
    {
        // Leave events carry the SceneObjectID itself in param1, not the SceneObject that the
        // enter events carry.
        SceneObjectID id = (SceneObjectID)param1;
        DelNameUI(id);
    }

    void OnPetEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject pet = param1 as SceneObject;
        AddNameLabel(pet);
    }

    void OnPetLeaveScene(EEventType eventId, object param1, object param2)
    {
        SceneObjectID id = (SceneObjectID)param1;
        DelNameUI(id);
    }

    /// <summary>
    /// Turns only the UILabel components under the object's name label on or off. Sprites such as
    /// the VIP badge or title are left as they are. Unknown objects are ignored.
    /// </summary>
    void ShowOrHidenLabel(EEventType eventId, object param1, object param2)
    {
        SceneObject sco = param1 as SceneObject;
        bool showOrHide = (bool)param2;
        if (m_nameLabels.ContainsKey(sco.GetID()))
        {
            foreach (var item in m_nameLabels[sco.GetID()].m_nameTrans.GetComponentsInChildren<UILabel>())
            {
                item.enabled = showOrHide;
            }
        }

    }
    void HideOrShowName(bool show)
    {
        HideOrShowName(show , m_nameLabels);
    }
#endregion
    void OnPlayerLeaveScene(EEventType eventId, object param1, object param2)
    {
        SceneObjectID id = (SceneObjectID)param1;
        DelNameUI(id);
    }

    /// <summary>
    /// Runs each registered per-second callback with its label as the argument.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        foreach (var pair in m_updatePerSecondDic)
        {
            pair.Value(pair.Key);
        }
    }

    /// <summary>
    /// Runs the base update and then moves every name label and chat bubble, every frame.
    /// </summary>
    void Update()
    {
        base.Update();
        UpdateNameLabel();
    }

    /// <summary>
    /// Loads the self, player and NPC name label assets with the never-release storage type, before
    /// any label is instantiated.
    /// </summary>
    void SetNameGO()
    {
        m_selfNameGO = ResourceMgr.InitAsset(RessType.RT_UIItem, "label_selfname", RessStorgeType.RST_Never) as GameObject;
        m_PlayerNameGO = ResourceMgr.InitAsset(RessType.RT_UIItem, "label_playername", RessStorgeType.RST_Never) as GameObject;
        m_NpcNameGO = ResourceMgr.InitAsset(RessType.RT_UIItem, "label_npcname", RessStorgeType.RST_Never) as GameObject;
    }
    void InitNameLabel()
    {
        SceneManager.Instance.ForeachSceneObjectByValue(AddNameLabel);
    }

    /// <summary>
    /// Creates a name label once per object id, and returns early if one exists. The prefab depends
    /// on the object type; other types get no label. Every label is renamed
    /// "&lt;type&gt;_&lt;rid&gt;", so the self label ends as "Self_&lt;rid&gt;", the name
    /// UpdateVipLevel looks for.
    /// </summary>
    public void AddNameLabel(SceneObject so)
    {
        if (m_nameLabels.ContainsKey(so.GetID()))
        {
            return;
        }
        GameObject go = null;
        switch (so.SceneObjectType)
        {
            case SceneObjectType.Self:
                go = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_selfname", RessStorgeType.RST_Never, false) as GameObject;
                go.name = "label_selfname";
                break;
            case SceneObjectType.Player:
                go = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_playername", RessStorgeType.RST_Never, false) as GameObject;
                break;
            case SceneObjectType.NPC:
                go = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_npcname", RessStorgeType.RST_Never, false) as GameObject;
                break;
            case SceneObjectType.Pet:
                go = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_petname", RessStorgeType.RST_Never, false) as GameObject;
                break;

            default:
                break;
        }
        if (!NullUtil.IsNull(go))
        {
            go.name = so.SceneObjectType.ToString() + "_" + so.GetID().rid;
            AddNameLabel(so, go.transform);
        }

    }




    void InitChatBubble()
    {
        m_emotionIdList = GameRoot.GetGameSystem<CChatSys>().getEmotionIdList();
    }

    /// <summary>
    /// The id type is 0 when roleId is the local account's RID and 1 otherwise. Messages for
    /// objects not found in the scene are dropped.
    /// </summary>
    void HandleChatBubbleMsg(long roleId, string msg)
    {
        SceneObjectID id = new SceneObjectID();
        id.rid = roleId;
        id.type = (SceneObjectIDType)(roleId == CAccMgr.Instance.RID ? 0 : 1);
        var item = SceneManager.Instance.GetSceneObject(id);
        if (item != null)
        {
            AddChatLabel(item, msg);
        }
    }




    public void AddChatLabel(SceneObject so, string msg)
    {
        GameObject playerChatGB = ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "PlayerChatItem", RessStorgeType.RST_Never, false) as GameObject;
        if (!NullUtil.IsNull(playerChatGB))
        {
            SetActive(playerChatGB.transform, true);
            SetNameLabelPos(playerChatGB.transform, so.transform);
            string computeStr = ShowChatContent(playerChatGB.transform, msg);
            // ShowChatContent returns the measured text. If it comes back empty, the raw message
            // is measured instead.
            if (computeStr == "")
                computeStr = msg;
            Vector2 capSize = NGUIText.CalculatePrintedSize(computeStr);
            ResetSpriteSize(GetTrans(playerChatGB.transform, "backBG"), new Vector2(capSize.x + 20, (capSize.y / 30 - 1) * 30 + 60));

            playerChatGB.transform.parent = m_nameRoot;
            // Multi-line bubbles, taller than 30, lift the emotion layer less than single-line
            // ones.
            if (capSize.y > 30)
            {
                GetTrans(playerChatGB.transform, "emotion_root").localPosition = new Vector3(-10, 43.5f, 0);
            }
            else
            {
                GetTrans(playerChatGB.transform, "emotion_root").localPosition = new Vector3(-10, 48.5f, 0);
            }
            var tween = playerChatGB.GetComponent<UITweener>();
            if (tween != null)
            {
                tween.ResetToBeginning();
                tween.enabled = true;

                tween.onFinished.Clear();
                tween.onFinished.Add(new EventDelegate(() =>
                {
                    if (m_playerChatDic.ContainsKey(so.GetID()))
                    {
                        m_playerChatDic.Remove(so.GetID());
                    }
                    UnityEngine.Object.Destroy(playerChatGB);
                }));
            }
            SceneObjectLabel als = new SceneObjectLabel(so, playerChatGB.transform);
            m_playerChatDic[so.GetID()] = als;
           
        }
    }


    /// <summary>
    /// Displays the message with every emotion id replaced by four spaces, and gives each id an
    /// empty offset list. The positions are then computed against the original message, and icons
    /// are created from the filled lists. The returned string is the spaced text used for sizing.
    /// </summary>
    string ShowChatContent(Transform trans, string msg)
    {
        string result = msg;
        Dictionary<string, List<Vector2>> emotionIdStrPosDic = new Dictionary<string, List<Vector2>>();
        for (int i = 0; i < m_emotionIdList.Count; i++)
        {
            string emotionIdStr = m_emotionIdList[i];
            result = result.Replace(emotionIdStr, "    ");
            List<Vector2> posLs = new List<Vector2>();
            emotionIdStrPosDic.Add(emotionIdStr, posLs);
        }
        SetLabel(GetTrans(trans, "value"), result);
        string computeStr = computeEmotionPos_new(trans, msg, emotionIdStrPosDic, result);
        showEmotionByPosDic(trans, emotionIdStrPosDic, msg);
        return computeStr;
    }


    /// <summary>
    /// Works out icon offsets relative to the wrapped label. It first measures the whole spaced
    /// text. If it wraps (height over 30), changeLineIndex becomes the shortest prefix length that
    /// already reaches the full height. Each pass of the while loop handles the earliest remaining
    /// id: it appends the text before it, chooses an offset, appends a four-space gap, and drops
    /// everything up to and including that id.
    /// </summary>
    string computeEmotionPos_new(Transform trans, string msg, Dictionary<string, List<Vector2>> emotionIdStrPosDic, string computeStr)
    {
        string testStr;
        NGUIText.WrapText(computeStr, out testStr, true);
        Vector2 lastSize = NGUIText.CalculatePrintedSize(testStr);
        int changeLineIndex = 0;
        Vector2 capSize;

        if (lastSize.y > 30)
        {
            for (int i = 0; i < computeStr.Length; i++)
            {
                var tempStr = computeStr.Substring(0, i);
                NGUIText.WrapText(tempStr, out testStr, true);
                capSize = NGUIText.CalculatePrintedSize(testStr);
                if (capSize.y == lastSize.y)
                {
                    changeLineIndex = i;
                    break;
                }
            }
        }
        string computeString = "";
        string tempMsg = msg;
        Vector2 offset = Vector2.zero;
        int lastAddSpace = 0;
        while (msgIsContainOfEmotionId(tempMsg))
        {
            // Finds the earliest position of any emotion id still in tempMsg, so the id found at
            // that position always shortens tempMsg.
            int firstEmotionId = -1;
            for (int j = 0; j < m_emotionIdList.Count; j++)
            {
                int idIndex = tempMsg.IndexOf(m_emotionIdList[j]);
                if (idIndex >= 0 && (firstEmotionId < 0 || idIndex < firstEmotionId))
                    firstEmotionId = idIndex;
            }
            for (int i = 0; i < m_emotionIdList.Count; i++)
            {
                string item = m_emotionIdList[i];
                int index = tempMsg.IndexOf(item);
                if (firstEmotionId == index)
                {
                    int appearTimes = ComputeEmotionAppearTime(msg, item);
                    if (appearTimes <= 0)
                        break;
                    computeString += tempMsg.Split(new string[] { item }, StringSplitOptions.None)[0];
                    // When this exact message and id already have cached offsets, icons are made
                    // straight from the cache. Nothing is added to emotionIdStrPosDic, so
                    // showEmotionByPosDic does not create them a second time.
                    if (CurChatTypeContianKey(msg, item))
                    {
                        SetEmotionPosFromSaveDic(trans, msg, item);
                    }
                    else
                    {
                        UILabel label = GetTrans(trans, "value").GetComponent<UILabel>();
                        Vector2 labelSize = label.localSize;
                        string awayCompeteStr = getTwoSplitStringOfLast(tempMsg, item);
                        string tempStr;
                        NGUIText.WrapText(computeString + awayCompeteStr, out tempStr, true);
                        Vector2 tempCapSize = NGUIText.CalculatePrintedSize(tempStr);
                        // If the text up to and including the rest of the message wraps within
                        // computeString, the icon is placed on the second line. Its x is the
                        // printed width of the part of computeString after the first wrap point.
                        if (tempStr.Contains("\n") && tempStr.IndexOf("\n") < computeString.Length)
                        {
                            offset = Vector2.zero;
                            offset.y = offset.y - tempCapSize.y / 2;
                            offset.y = offset.y + 15;
                            int newlineIndex = tempStr.IndexOf("\n");
                            string newLineStr = computeString.Substring(newlineIndex + 1, computeString.Length - (newlineIndex + 1));
                            NGUIText.WrapText(newLineStr, out tempStr, true);
                            tempCapSize = NGUIText.CalculatePrintedSize(tempStr);
                            offset.x = tempCapSize.x - 34f;
                        }
                        else
                        {
                            NGUIText.WrapText(computeString, out tempStr, true);
                            tempCapSize = NGUIText.CalculatePrintedSize(tempStr);
                            // This case covers a single-line message, or text so far that is still
                            // shorter than the full text. If the width so far fits within the full
                            // width minus 5, the icon sits at the end of that width, minus 5 when
                            // it is the first thing in the message.
                            if ((tempCapSize.y < lastSize.y && lastSize.y > 30) || lastSize.y == 30)
                            {
                                if (tempCapSize.x <= lastSize.x - 5)
                                {
                                    offset = Vector2.zero;
                                    if (computeString == "")
                                    {
                                        offset.x = tempCapSize.x - 5;
                                    }
                                    else
                                    {
                                        offset.x = tempCapSize.x;
                                    }
                                    if (lastSize.y > 30)
                                    {
                                        offset.y = offset.y + 13;
                                    }
                                    else
                                    {
                                        offset.y = offset.y + 8;
                                    }
                                }
                                else
                                {
                                    // When the icon would overflow the line, the first such case
                                    // also adds four extra spaces to computeString and counts it
                                    // in lastAddSpace. Later overflows use the other offset.
                                    if (lastAddSpace == 0)
                                    {
                                        lastAddSpace++;
                                        offset = Vector2.zero;
                                        offset.x = tempCapSize.x - lastSize.x - 13;
                                        offset.y = offset.y - tempCapSize.y / 2;
                                        offset.y = offset.y + 0;
                                        computeString += "    ";
                                    }
                                    else
                                    {
                                        offset = Vector2.zero;
                                        offset.x = tempCapSize.x - lastSize.x + 5;
                                        offset.y = offset.y - tempCapSize.y / 2;
                                        offset.y = offset.y + 15;
                                    }

                                }

                            }
                            else
                            {
                                // The text so far already fills the full height, so the icon is on
                                // the last line. Its x is measured only from the part after
                                // changeLineIndex.
                                string textStr = computeString.Substring(changeLineIndex, computeString.Length - changeLineIndex);
                                NGUIText.WrapText(textStr, out tempStr, true);
                                tempCapSize = NGUIText.CalculatePrintedSize(tempStr);
                                offset = Vector2.zero;
                                if (lastAddSpace == 0)
                                {
                                    offset.x = tempCapSize.x + 18;
                                }
                                else
                                {
                                    offset.x = tempCapSize.x - 5;
                                }
                                offset.y = offset.y - lastSize.y / 2;
                                offset.y = offset.y + 15;
                            }
                        }
                        emotionIdStrPosDic[item].Add(offset);
                    }
                    computeString += "    ";
                    tempMsg = getTwoSplitStringOfLast(tempMsg, item);
                    break;
                }
            }
        }
        // Any text after the last emotion id is appended unchanged, so the result matches the
        // spaced text the label shows.
        return computeString + tempMsg;
    }




    /// <summary>
    /// True when any emotion id occurs anywhere in msg.
    /// </summary>
    bool msgIsContainOfEmotionId(string msg)
    {
        for (int i = 0; i < m_emotionIdList.Count; i++)
        {
            if (msg.Contains(m_emotionIdList[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the text after the first occurrence of the id. For example, "ab:)cd" with ":)" gives
    /// index 2, so the substring starts at 4 and returns "cd". The id must be present, since an
    /// index of -1 would cut from the wrong place.
    /// </summary>
    string getTwoSplitStringOfLast(string msg, string emotionIdStr)
    {
        int index = msg.IndexOf(emotionIdStr);
        string otherStr = msg.Substring(index + emotionIdStr.Length, msg.Length - (index + emotionIdStr.Length));
        return otherStr;
    }

    /// <summary>
    /// Creates one icon per computed offset and records each offset in the cache under this
    /// message, so the next identical message skips the measuring.
    /// </summary>
    void showEmotionByPosDic(Transform trans, Dictionary<string, List<Vector2>> emotionIdStrPosDic, string msg)
    {
        foreach (string key in emotionIdStrPosDic.Keys)
        {
            List<Vector2> ls = emotionIdStrPosDic[key];
            for (int i = 0; i < ls.Count; i++)
            {
                AddEmotionIcoGB(trans, ls[i], key);
                // 将信息添加到m_EmotionPosDic中
                addEmotionPosToSaveDic(msg, key, ls[i]);
            }
        }
    }

    /// <summary>
    /// Indexes both cache levels directly, so it is only called after CurChatTypeContianKey has
    /// returned true for the same message and id.
    /// </summary>
    void SetEmotionPosFromSaveDic(Transform trans, string msg, string emotionIdStr)
    {
        List<Vector2> ls = m_EmotionPosDic[msg].m_EmotionPosDic[emotionIdStr];
        for (int i = 0; i < ls.Count; i++)
        {
            AddEmotionIcoGB(trans, ls[i], emotionIdStr);
        }

    }
    /// <summary>
    /// Adds to the existing entry for this message text, or creates the entry on the first offset.
    /// </summary>
    void addEmotionPosToSaveDic(string msg, string emotionIdStr, Vector2 pos)
    {
        if (m_EmotionPosDic.ContainsKey(msg))
        {
            m_EmotionPosDic[msg].Add(emotionIdStr, pos);
        }
        else
        {
            CChatSys.CEmotionItemPosInfo aPosInfo = new CChatSys.CEmotionItemPosInfo(msg);
            aPosInfo.Add(emotionIdStr, pos);
            m_EmotionPosDic.Add(msg, aPosInfo);
        }
    }

    bool CurChatTypeContianKey(string msg, string emotionIdStr)
    {
        if (m_EmotionPosDic.ContainsKey(msg))
        {
            if (m_EmotionPosDic[msg].m_EmotionPosDic.ContainsKey(emotionIdStr))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Counts occurrences by removing every copy and dividing the length lost by the id length. For
    /// example, "ab:)c:)" with ":)" has length 7, becomes "abc" of length 3, so (7 - 3) / 2 = 2.
    /// </summary>
    int ComputeEmotionAppearTime(string sourceStr, string emotionStr)
    {
        string proceedStr = sourceStr.Replace(emotionStr, "");


        int appearTimes = (sourceStr.Length - proceedStr.Length) / emotionStr.Length;

        return appearTimes;

    }

    /// <summary>
    /// Places an icon under the bubble's "emotion_root". The offset is treated as the icon's
    /// corner, so half the sprite size is added to center it, with 7 more taken off y. The sprite
    /// name is "faces_" plus the second piece of the id split on the character 'e'.
    /// </summary>
    void AddEmotionIcoGB(Transform parentTrans, Vector2 pos, string emotionIdStr)
    {
        GameObject go = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "input_show_emotion_item", RessStorgeType.RST_Never, false) as GameObject;
        Transform trans = go.transform;
        trans.parent = GetTrans(parentTrans, "emotion_root");
        trans.localScale = Vector3.one;
        Vector3 tPos = Vector3.zero;
        Vector2 widgetSize = trans.GetComponent<UISprite>().localSize;
        tPos.x = pos.x + widgetSize.x / 2;
        tPos.y = pos.y + widgetSize.y / 2 - 7;
        trans.localPosition = tPos;
        char[] cT = new char[1] { 'e' };
        string[] ids = emotionIdStr.Split(cT);
        SetSprite(trans, "faces_" + ids[1]);
    }

    /// <summary>
    /// Returns the text after the first occurrence of splitStr, the same result as
    /// getTwoSplitStringOfLast.
    /// </summary>
    string getIndexOfEmotionIdStr(string sourceStr, string splitStr)
    {
        int firstEmotion = sourceStr.IndexOf(splitStr);
        string tempStr = sourceStr.Substring(firstEmotion + splitStr.Length);
        return tempStr;
    }


    #region 原来名称添加
    /// <summary>
    /// Parents the label under the name root, sets its position and text, and moves it to the
    /// root's layer. It then registers the label and re-applies the show/hide setting, so a label
    /// added while other people are hidden follows that setting.
    /// </summary>
    void AddNameLabel(SceneObject so, Transform trans)
    {

        if (so == null) return;

        trans.parent = m_nameRoot;
        SetActive(trans, true);
      

        SetNameLabelPos(trans, so.transform);
        SetNameLabelText(so, trans);

        NGUITools.SetLayer(trans.gameObject, m_nameRoot.gameObject.layer);
        SceneObjectLabel sceneObjLabel = new SceneObjectLabel(so, trans);
        m_nameLabels.Add(so.GetID(), sceneObjLabel);
        HideOrShowName(SceneManager.Instance.m_showOtherPeople);
    }

    void SetNameLabelText(SceneObject so, Transform trans)
    {
        var title = so.GetTitleData();
        var titleInfo = GetTrans(trans, "ico_title");
        // The title is shown only when the object has title data and its hide-title flag is off.
        if (title != null && !so.GetHideTitleFlag())
        {
            SetActive(titleInfo, true);
            CPlayerTitleSys.SetTitle(titleInfo,title,153);
        }
        else
        {
            SetActive(titleInfo, false);
        }
        
        //玩家名字
        string strname = so.GetName();
        SetLabel(GetTrans(trans, "uname"), strname);


        //玩家VIP等级
        Transform vipTrans = GetTrans(trans, "level");
        // VIP level 0 hides the whole level block. Otherwise the badge comes from the VIP table
        // entry for that level, hidden when its headicon is empty, and the name moves right by
        // half the badge sprite width.
        if (so.GetVipLevel() == 0)
        {
            SetActive(vipTrans, false);

        }
        else
        {
            int vipLv = so.GetVipLevel();
            zenrelin.VIP res = (ResourceSys.Instance.GetEntry<ResVIPList>(vipLv) as zenrelin.VIP);
            if (res.headicon != "")
            {
                SetActive(GetTrans(vipTrans, "bg"), true);
                SetSprite(GetTrans(vipTrans, "bg"), res.headicon);
            }
            else
            {
                SetActive(GetTrans(vipTrans, "bg"), false);
            }

            SetLabel(GetTrans(vipTrans, "num"), TortaDorTools.AssembleStr(new object[2] { "V", vipLv }));

            //更新名字的位置
            UISprite sprite = GetTrans(vipTrans, "bg").GetComponent<UISprite>();
            int half_width = sprite.width / 2;
            GetTrans(trans, "uname").localPosition = local + new Vector3(half_width, 0, 0);
        }

        //显示工会名字
        string tempGuildName = "";

        // A null or empty guild name hides the guild label and returns. Self gets the name in
        // angle brackets. A player gets one color tag when the guild matches the local player's
        // guild and another when it does not. Other types keep an empty string, so their guild
        // label is shown with no text.
        if(so.GetGuildName() == null || so.GetGuildName().Equals("")){
            SetActive(GetTrans(trans, "guildname"), false);
            return;
        }else{
            switch (so.SceneObjectType)
            {
                case SceneObjectType.Self:
                     tempGuildName = "<" + so.GetGuildName() + ">";

                    break;
                case SceneObjectType.Player:

                    if (so.GetGuildName().Equals(m_guildName))
                    {
                        tempGuildName = "[37c4ff]" + "<" + so.GetGuildName() + ">";
                    }
                    else
                    {
                        tempGuildName = "[f6b202]" + "<" + so.GetGuildName() + ">";
                    }

                    break;
            }


        }

        


        SetActive(GetTrans(trans, "guildname"), true);
        SetLabel(GetTrans(trans, "guildname"), tempGuildName);
    }

    /// <summary>
    /// Refreshes the local player's VIP badge after a level-up, using the current level from
    /// VipSys.
    /// </summary>
    public void UpdateVipLevel()
    {
        int level = VipSys.Instance.GetVipLv();
        zenrelin.VIP res = (ResourceSys.Instance.GetEntry<ResVIPList>(level) as zenrelin.VIP);

        // AddNameLabel renames the self label to "Self_<rid>".
        Transform selfTrans = GetTrans(m_nameRoot, SceneObjectType.Self.ToString() + "_" + CAccMgr.Instance.RID);
        if (selfTrans != null)
        {
            Transform vipTrans = GetTrans(selfTrans, "level");
            // If the level block was hidden because the player had no VIP before, it is activated
            // and the name is shifted right of the badge, as SetNameLabelText does for new labels.
            if (vipTrans.gameObject.activeSelf)
            {
                TortaDorUITools.SetLabel(GetTrans(vipTrans, "num"), TortaDorTools.AssembleStr(new object[2] { "V", level }));
            }
            else    //玩家还没有vip
            {
                SetActive(vipTrans, true);
                TortaDorUITools.SetLabel(GetTrans(vipTrans, "num"), TortaDorTools.AssembleStr(new object[2] { "V", level }));

                //更新名字的位置
                UISprite sprite = GetTrans(vipTrans, "bg").GetComponent<UISprite>();
                int half_width = sprite.width / 2;

                GetTrans(selfTrans, "uname").localPosition = local + new Vector3(half_width, 0, 0);
            }

            //vip图片
            if (res.headicon != "")
            {
                SetActive(GetTrans(vipTrans, "bg"), true);
                TortaDorUITools.SetSprite(GetTrans(vipTrans, "bg"), res.headicon);
            }
            else
            {
                SetActive(GetTrans(vipTrans, "bg"), false);
            }
        }
    }

    /// <summary>
    /// Hides the label and forgets it rather than destroying it. Ids with no label are ignored.
    /// </summary>
    public void DelNameUI(SceneObjectID id)
    {
        if (!m_nameLabels.ContainsKey(id)) return;
        SceneObjectLabel label = m_nameLabels[id];
        SetActive(label.m_nameTrans, false);
        m_nameLabels.Remove(id);
    }

    void UpdateNameLabel()
    {
        foreach (var label_key in m_nameLabels.Keys)
        {
            SceneObjectLabel obj = m_nameLabels[label_key];
            if (!NullUtil.IsNull(obj.m_so))
            {
                SetNameLabelPos(obj.m_nameTrans, obj.m_so.transform);
            }
        }

        foreach (var pair in m_playerChatDic)
        {
            SceneObjectLabel chatLabel = pair.Value;
            if (!NullUtil.IsNull(chatLabel.m_so))
            {
                SetNameLabelPos(chatLabel.m_nameTrans, chatLabel.m_so.transform);
            }
        }
    }

    /// <summary>
    /// Puts a label above an object. If the object is parented under a "P_mount01" transform and
    /// has a mount, the mount's controller is measured instead and 1 is added. The height is
    /// (controller height / 2 + center.y + 0.5) times the x scale. For example, height 2, center.y
    /// 1 and scale 1 give 2.5, or 3.5 when mounted. With no CharacterController, the label is left
    /// where it was.
    /// </summary>
    void SetNameLabelPos(Transform name, Transform go)
    {
        float riderOffset = 0.0f;

        var trans = go;
        if (go.parent != null && go.parent.name.Contains("P_mount01"))
        {
            var sPlayer = go.GetComponent<ScenePlayer>();
            if (sPlayer != null && sPlayer.MountSo != null)
            {
                trans = sPlayer.MountSo.transform;
                riderOffset = 1.0f;
            }
        }

        var control = trans.GetComponent<CharacterController>();
        if (NullUtil.IsNull(control))
            return;
        float half_height = control.height / 2;
        float offset = (half_height + control.center.y + 0.5f) * trans.transform.localScale.x + riderOffset;
        Vector3 worldPos = trans.transform.position + new Vector3(0, offset, 0);
        Vector3 screenPos = WorldToScreenPos(worldPos);
        name.localPosition = screenPos;
        name.localScale = Vector3.one;
    }

    /// <summary>
    /// Always hides the mount button, including when the mount refresh event fires.
    /// </summary>
    void SetMountBtn()
    {
        SetActive(GetTrans("mount_btn"), false);
    }

    /// <summary>
    /// The third card slot ("fujiang2") is grayed and shows its lock while the account level is
    /// below the constant unlock level. Its "lockLv" label shows that level as "Lv" followed by the
    /// number.
    /// </summary>
    void CheckSelectCardPos()
    {
        var isUnLockTeamCount3 = true;
        var teamCount3Lv = (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount3Lv);
        if (CAccMgr.Instance.Level < teamCount3Lv)
        {
            isUnLockTeamCount3 = false;
        }

        Transform fujiang2 = GetTrans("fujiang2");
        SetGray(fujiang2, !isUnLockTeamCount3, true);
        SetActive(GetTrans(fujiang2,"lockRoot"), !isUnLockTeamCount3);
        SetLabel(GetTrans(fujiang2, "lockLv"), "Lv" + teamCount3Lv);
    }
    #endregion
}
