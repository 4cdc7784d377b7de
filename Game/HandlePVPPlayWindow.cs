/*
 * Drives the in-battle PVP overlay in one of two modes, chosen by checking the ladder-tournament
 * state or a real-time guild war. The ladder and guild-war mode reads both players from
 * RealTimePVPSys and counts down a limit that an event supplies. The regular mode reads both
 * creatures from PVPState, runs a 90-second clock and shows skill cooldowns, summon-card buttons
 * and floating damage popups. CreateWindow registers event handlers that push HP, buff text, card
 * and rage changes into the widgets, and InitWindow(true) fills the self and enemy references
 * those handlers need. While m_isPVPStarted is set, Update drains the HP bars and advances the
 * timers every frame, and UpdatePerSecond steps the 3-2-1 countdown that moves m_state from 0 to
 * 1.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;

public class HandlePVPPlayWindow : WindowRoot
{
    /// <summary>
    /// Seconds added to the game-time base in SetTimeStart, so the 90-second clock and the elapsed
    /// time used by CheckHPTrigger start 2 s after PlayerPVPInSceneOver.
    /// </summary>
    private const float HP_ACTIVE_TIME = 2.0f;
    /// <summary>
    /// Gates all per-frame and per-second work. InitWindowDetail sets it in regular mode and the
    /// UI_Msg_ShowCountDown handler sets it in ladder mode; closing the window clears it.
    /// </summary>
    bool m_isPVPStarted = false;
    Creature m_self = null;
    Creature m_enemy = null;
    /// <summary>
    /// Start value from TimerSys, compared with game time in UpdateTime to detect drift; 0 after
    /// SetTimeEnd.
    /// </summary>
    int m_realStartTime = 0;
    /// <summary>
    /// Regular mode: the GameRoot.m_gameTime base of the clock, where 0 means the clock is stopped.
    /// Ladder mode: the Time.realtimeSinceStartup of the last whole-second tick.
    /// </summary>
    float m_gameStartTime = 0;
    /// <summary>
    /// Cache for JudgeMySide; -1 until it is first computed, and it is never reset afterwards.
    /// </summary>
    int m_judgeSelfSide = -1;
    /// <summary>
    /// -1 means the countdown is not armed yet; the first qualifying tick in UpdateCountDown sets
    /// it to 3.
    /// </summary>
    int m_countDownTime = -1;
    /// <summary>
    /// The Curr values are the trailing background bars, which drain toward the Target values. The
    /// Targets are the real HP fractions, set by SetHP.
    /// </summary>
    float m_selfCurrHpBg = 1;
    float m_enemyCurrHpBg = 1;
    float m_selfTargetHpBg = 1;
    float m_enemyTargetHpBg = 1;

    /// <summary>
    /// Inputs to the drain-speed formula in SetHP, which speeds the trailing bar up when the gap is
    /// large.
    /// </summary>
    float m_baseSpeed = 0.3f;
    float m_speedCoef1 = 0.2f;
    float m_speedCoef2 = 0.2f;
    float m_selfCurrSpeed = 1;
    float m_enemyCurrSpeed = 1;
    
    /// <summary>
    /// Ladder-mode player records, filled only by InitLadderTournamentDetail; JudgeMySide and
    /// InitRageWidget read them.
    /// </summary>
    CRTPVPPlayerData m_rtpEnemy = null;
    CRTPVPPlayerData m_rtpSelf = null;

    /// <summary>
    /// Each live popup mapped to the creature it was spawned over. Dictionary.Add throws if the
    /// same DamagePopup instance is added twice.
    /// </summary>
    private Dictionary<DamagePopup, Creature> m_DamagePopupList = new Dictionary<DamagePopup, Creature>();
    /// <summary>
    /// Scratch list reused every frame, so that entries are removed after the dictionary
    /// enumeration ends rather than during it.
    /// </summary>
    private List<DamagePopup> m_needRemoveDamagePPList = new List<DamagePopup>();
    /// <summary>
    /// Seconds left in ladder mode, seeded by the UI_Msg_ShowCountDown event and reduced by
    /// UpdateLadderLimitTime.
    /// </summary>
    private float m_limitedTime = 0.0f;
    /// <summary>
    /// 0 while the countdown overlay is up, when summon clicks and the regular clock are ignored; 1
    /// once fighting begins. Only SetWindowState writes it.
    /// </summary>
    private int m_state = 0;

    /// <summary>
    /// Screen-pixel offset added in SetPosition before the screen point is scaled to UI units.
    /// </summary>
    private Vector2 position_offset = new Vector2(20, -20);
    /// <summary>
    /// Overwritten on every AddDamagePopup call with the prefab chosen for that popup.
    /// </summary>
    private string m_damagePopupPrefabName = null;

    /// <summary>
    /// Opening selects the mode. Ladder and guild war use a different InitCamera overload and
    /// HideLadderTournament, while the regular path fills everything through InitWindowDetail.
    /// InitRageWidget runs last so that, in ladder mode, m_rtpSelf and m_rtpEnemy are already set.
    /// Closing stops both the started flag and the clock.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        if(open)
        {
            if(GameState.IsLadderTournamentState() || RealTimePVPSys.Instance.CheckIsRTGuildWar())
            {
                InitCamera(open, false, -1, false);
                base.InitWindow(open, state);
                HideLadderTournament();
            }
            else
            {
                InitCamera(open, false, true, false, -1);
                base.InitWindow(open, state);
                InitWindowDetail();
            }
            InitRageWidget();
        }
        else
        {
            InitCamera(open, false, true, false, -1);
            base.InitWindow(open, state);
            m_isPVPStarted = false;
            SetTimeEnd();
        }
    }

    public override void ClearEventHandler()
    {
        GameRoot.RemoveHandle(this);
    }
    
    /// <summary>
    /// The mode is tested once here, so the set of registered handlers follows the mode at window
    /// creation. Handlers shared by both modes are added after the branch.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_eventSystem = GameRoot.GetGameSystem<EventSys>();

        if(GameState.IsLadderTournamentState() || RealTimePVPSys.Instance.CheckIsRTGuildWar())
        {
            // p1 must box a float, since unboxing another numeric type throws. The real-time base
            // set here is what lets UpdateLadderLimitTime start ticking.
            m_eventSystem.AddHander(EEventType.UI_Msg_ShowCountDown, delegate(EEventType eventId, System.Object p1, System.Object p2) 
            {
                m_limitedTime = (float)p1;
                m_isPVPStarted = true;
                m_gameStartTime = Time.realtimeSinceStartup;
            });
        
            m_eventSystem.AddHander(EEventType.UI_Msg_UpdatePVPPlayWindowHP, delegate(EEventType eventId, System.Object p1, System.Object p2) 
            {
                SetHP();
            });

            // Any ladder HP update re-runs the whole detail setup, re-reading the scene player
            // list and resetting both HP fills to full.
            m_eventSystem.AddHander(EEventType.UI_Msg_UpdateLadderTournamentPlayWindowHP, delegate(EEventType eventId, System.Object p1, System.Object p2) 
            {
                InitLadderTournamentDetail();
            });
        }
        else
        {
            // p1 is the creature the popup belongs to and p2 the popup; both casts throw on other
            // types.
            m_eventSystem.AddHander(EEventType.UI_Msg_AddAttackElements, delegate(EEventType eventId, System.Object p1, System.Object p2) 
            {
                AddDamagePopup((Creature)p1, (DamagePopup)p2);
            });

            m_eventSystem.AddHander(EEventType.UI_Msg_UpdatePVPPlayWindowHP, delegate(EEventType eventId, System.Object p1, System.Object p2) 
            {
                SetHP();
            });
        }
        
        // A buff that changes HP snaps the enemy bars via ReSetHp instead of animating them.
        m_eventSystem.AddHander(EEventType.UI_Msg_UpdatePlayerHPBuff, delegate (EEventType eventId, System.Object p1, System.Object p2)
        {
            ReSetHp();
        });

        // p1 is a 1-based slot number and p2 the team; both go to SetCardNotesHide.
        m_eventSystem.AddHander(EEventType.UI_Msg_UpdatePVPPlayWindowCardDetail, delegate (EEventType eventId, System.Object p1, System.Object p2) 
        {
            SetCardNotesHide((int)p1, (PVPTeam)p2);
        });

        m_eventSystem.AddHander(EEventType.UI_Msg_ShowBuffTips, delegate (EEventType eventId, System.Object p1, System.Object p2) 
        {
            HandleBuffTextShow((CBuffSys.BuffText)p1);
        });

        // Starts the regular-mode 90-second clock once the player is in the scene.
        m_eventSystem.AddHander(EEventType.PlayerPVPInSceneOver, delegate(EEventType eventid, System.Object p1, System.Object p2) 
        {
            SetTimeStart();
        });

        // p1 must box a long role id and p2 an int rage value.
        m_eventSystem.AddHander(EEventType.UI_Msg_RefreshPlayerRage,delegate(EEventType eventId, object p1, object p2) 
        {
			RefreshCreatureRage((long)p1, (int)p2);
		}) ; 
    }

    /// <summary>
    /// Maps hero_1..hero_3 to summon slots 1..3. changeWeaponBtn instead sends InterruptAutoAttack
    /// before the ChangeWeapon1 attack message, so any auto attack stops before the weapon switch.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if(!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string gb_name = gb.name;
        int index = 0;

        switch(gb_name)
        {
            case "hero_1":
                index = 1;
                break;
            case "hero_2":
                index = 2;
                break;
            case "hero_3":
                index = 3;
                break;
            case "changeWeaponBtn":
                m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false);
                m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ChangeWeapon1);
                SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_BtnClick);
                TriggerNewPlayerGuideBtn(gb_name);
                NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module46, false);
                break;
        }
        
        // Index stays 0 for changeWeaponBtn and unknown names, which skips summoning. Summoning
        // also needs Level_Normal and m_state 1, so clicks during the countdown do nothing.
        if(index != 0 && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal)
        {
            if(m_state == 0)
            {
                return;
            }
            
            // Example: with 2 current fight cards, hero_3 gives 3 - 1 = 2, which is not below 2,
            // so nothing happens; hero_2 gives 1 and summons the second card.
            if(index - 1 < CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self).Count)
            {
                // On success the button is grayed, its highlight effect is hidden and a 0.3 s
                // click effect is played on it.
                SetGray(gb.transform, true, true);
                SetActive(GetTrans(gb.transform, "fx_ui_qiudianji"), false);
                CallCardCreature(index - 1);
                AddButtonEffect("fx_jinengdianji_ui", gb.transform);
            }
        }
    }

    /// <summary>
    /// Takes a 0-based index, stores it 1-based through SetSummonCardIndex and sends
    /// UI_Msg_CallCard with that card and the self creature. It repeats the caller's bound check
    /// against the same list.
    /// </summary>
    void CallCardCreature(int index)
    {
        if(index < CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self).Count)
        {
            PVPState state = (PVPState)GameRoot.Instance.GetState(EGameStateType.PVPState);
            state.SetSummonCardIndex(index + 1);
            PlayUISound(EnumFightCommonSounds.UI_Summon_Lieutenant_1);
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_CallCard, CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self)[index], TortaDorTools.GetComponent<Creature>(state.m_self)); // 调用
        }
    }

    /// <summary>
    /// Regular-mode setup. It must run before SetHP is useful, because SetHP returns while either
    /// creature reference is null. It ends in window state 0, which shows the countdown overlay and
    /// blocks summons until UpdateCountDown finishes.
    /// </summary>
    void InitWindowDetail()
    {
        PVPState state = (PVPState)GameRoot.Instance.GetState(EGameStateType.PVPState);
        PVPSys pvps = GameRoot.GetGameSystem<PVPSys>();
        
        m_self = TortaDorTools.GetComponent<Creature>(state.m_self);
        m_enemy = TortaDorTools.GetComponent<Creature>(state.m_enemy);

        SetLabel(GetTrans("enemy_name"), m_enemy.m_creatureData.m_name);
        SetLabel(GetTrans("enemy_level"), m_enemy.m_creatureData.m_level);

        SetLabel(GetTrans("self_name"), m_self.m_creatureData.m_name);
        SetLabel(GetTrans("self_level"), m_self.m_creatureData.m_level);

        // The self head is requested with -1 while the enemy uses its avatar from PVPSys.
        SetSprite(GetTrans("self_ico"), GetHeadByAvatar(-1));
        SetSprite(GetTrans("enemy_ico"), GetHeadByAvatar(pvps.GetEnemyInfo().base_data.avtar));

        UpdateHP();
        SetSkillList();
        SetCardInfo();
        SetCardNotes();

        m_isPVPStarted = true;

        SetWindowState(0);
    }

    /// <summary>
    /// Hides four roots, then InitLadderTournamentDetail shows combat and fujiang again, so only
    /// card_root and count_root stay hidden in ladder mode.
    /// </summary>
    void HideLadderTournament()
    {
        SetActive(GetTrans("combat"), false);
        SetActive(GetTrans("fujiang"), false);
        SetActive(GetTrans("card_root"), false);
        SetActive(GetTrans("count_root"), false);
        InitLadderTournamentDetail();
    }

    /// <summary>
    /// Expects one entry with m_isSelf and at least one other; if several others exist, the last
    /// one enumerated becomes the enemy. Self takes m_player and the enemy takes m_rtPlayer.
    /// RenameHPBar must follow the loop because JudgeMySide reads m_rtpSelf.
    /// </summary>
    void InitLadderTournamentDetail()
    {
        SetActive(GetTrans("combat"), true);
        SetActive(GetTrans("fujiang"), true);

        m_self = null;
        m_rtpSelf = null;
        m_rtpEnemy = null;
        m_enemy = null;

        Dictionary<long, CRTPVPPlayerData> dicPlayerList = RealTimePVPSys.Instance.m_data.GetScenePlayerInfoDic();
        foreach(KeyValuePair<long, CRTPVPPlayerData> kvp in dicPlayerList)
        {
            if(kvp.Value.m_isSelf)
            {
                m_self = kvp.Value.m_player;
                m_rtpSelf = kvp.Value;
            }
            else
            {
                m_rtpEnemy = kvp.Value;
                m_enemy = kvp.Value.m_rtPlayer;
            }
        }

        RenameHPBar();

        SetLabel(GetTrans("enemy_name"), m_rtpEnemy.m_basicInfo.name);
        SetLabel(GetTrans("enemy_level"), m_rtpEnemy.m_basicInfo.level);

        SetLabel(GetTrans("self_name"),CAccMgr.Instance.Name);
        SetLabel(GetTrans("self_level"),CAccMgr.Instance.Level);

        SetSprite(GetTrans("self_ico"), GetHeadByAvatar(-1));
        SetSprite(GetTrans("enemy_ico"), GetHeadByAvatar(m_rtpEnemy.m_basicInfo.avtar));

        SetLadderTournamentHelper();
        SetLabel(GetTrans("timerlabel"), "--:--");

        // A UIAnchor with runOnlyOnce false keeps re-anchoring the fujiang root every frame
        // instead of only once.
        GetTrans("fujiang").gameObject.AddComponent<UIAnchor>().runOnlyOnce = false;

        // Both HP fills start full on every call, including calls made by the ladder HP update
        // event.
        SetFillSprite(GetTrans("HPValue_self"), 1.0f);
        SetFillSprite(GetTrans("HPValue_enemy"), 1.0f);
    }

    /// <summary>
    /// When self sits on side 1, swaps the self and enemy names inside the two HP subtrees, so
    /// later lookups such as GetTrans("HPValue_self") reach the right-hand bar. A second call finds
    /// nothing to rename, so repeated calls leave the names as they are.
    /// </summary>
    void RenameHPBar()
    {
        Transform EntireTrans = GetTrans("combat");
        Transform hpTrans = GetTrans(EntireTrans, "HPs");
        Transform left = GetTrans(hpTrans, "left_hp");
        Transform right = GetTrans(hpTrans, "right_hp");

        if(JudgeMySide() == 1)
        {
            RenameTransContainsString(left, "self", "enemy");
            RenameTransContainsString(right, "enemy", "self");
        }
    }

    /// <summary>
    /// Side 0 is chosen when the self record's m_index equals 1001, otherwise side 1. The result is
    /// cached in m_judgeSelfSide for the window's lifetime.
    /// </summary>
    int JudgeMySide()
    {
        if(m_judgeSelfSide == -1)
        {
            m_judgeSelfSide = (m_rtpSelf.m_index == 1001) ? 0 : 1;
        }
        return m_judgeSelfSide;
    }

    /// <summary>
    /// Depth-first rename of every descendant. String.Replace changes every occurrence in a name,
    /// so "HPBgValue_self" becomes "HPBgValue_enemy".
    /// </summary>
    void RenameTransContainsString(Transform parent, string oldName, string newName)
    {
        int childCount = parent.childCount;
        for(int i = 0; i < childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if(child.name.Contains(oldName))
            {
                child.name = child.name.Replace(oldName, newName);
            }
            RenameTransContainsString(child, oldName, newName);
        }
    }

    /// <summary>
    /// Puts self cards on the left for side 0 and mirrors them for side 1, matching the HP-bar
    /// layout chosen by RenameHPBar.
    /// </summary>
    void SetLadderTournamentHelper()
    {
        int mySide = JudgeMySide();
        Transform fujiang = GetTrans("fujiang");
        List<CCardSys.CCard> selfCard = CCardSys.Instance.GetCurrentFightCardInstance(PVPTeam.self);
        List<CCardSys.CCard> enemyCard = GetEnemyCards();
        Transform left = GetTrans(fujiang, "left");
        Transform right = GetTrans(fujiang, "right");
        
        if(mySide == 0)
        {
            SubSetCardNotes(left, selfCard);
            SubSetCardNotes(right, enemyCard);
        }
        else
        {
            SubSetCardNotes(left, enemyCard);
            SubSetCardNotes(right, selfCard);
        }
        
    }

    /// <summary>
    /// Builds card objects from the enemy's detail info. It returns null rather than an empty list
    /// when there are no cards, and SubSetCardNotes then hides that whole side.
    /// </summary>
    List<CCardSys.CCard> GetEnemyCards()
    {
        List<CCardSys.CCard> cards = null;
        int num_of_cards = m_rtpEnemy.m_detailInfo.cards.Count;

        if(num_of_cards > 0)
        {
            cards = new List<CCardSys.CCard>();
            CardInfo_one card_info;
            for(int i = 0; i < num_of_cards; i++)
            {
                card_info = m_rtpEnemy.m_detailInfo.cards[i];
                cards.Add(new CCardSys.CCard(card_info));
            }
        }
        return cards;
    }

    /// <summary>
    /// Regular mode uses a fixed layout: self on the left and enemy on the right, both read from
    /// CCardSys instance lists.
    /// </summary>
    void SetCardNotes()
    {
        Transform second_root = GetTrans("fujiang");
        Transform root2 = GetTrans(second_root, "left");
        List<CCardSys.CCard> card_List = CCardSys.Instance.GetCurrentFightCardInstance(PVPTeam.self);
        SubSetCardNotes(root2, card_List);

        root2 = GetTrans(second_root, "right");
        card_List = CCardSys.Instance.GetCurrentFightCardInstance(PVPTeam.enemy);
        SubSetCardNotes(root2, card_List);
    }
    

    /// <summary>
    /// Routes the text to EnemyBuff when the creature's team is enemy and to PlayerBuff for any
    /// other team. A null creature, null fight logic or missing root drops the message silently.
    /// </summary>
    void HandleBuffTextShow(CBuffSys.BuffText buffText)
    {
        int eBuffType = buffText.buffKind;
        string text = buffText.buffText;
        Creature creature = buffText.creature;
        Transform root = GetTrans("bufftextRoot");
        if(root == null)
        {
            return;
        }
        if(creature != null)
        {
            if(creature.m_fightLogic != null)
            {
                if(creature.m_fightLogic.m_PVPTeamID == PVPTeam.enemy)
                {
                    Transform buffRoot = TortaDorUITools.GetTrans(root, "EnemyBuff");
                    if(buffRoot != null)
                    {
                        ShowBuffText(buffRoot, text, eBuffType);
                    }
                }
                else
                {
                    Transform buffRoot = TortaDorUITools.GetTrans(root, "PlayerBuff");
                    if(buffRoot != null)
                    {
                        ShowBuffText(buffRoot, text, eBuffType);
                    }
                }
            }
        }
    }

    /// <summary>
    /// buffType 0 uses the buff child; any other value uses debuff.
    /// </summary>
    void ShowBuffText(Transform buffRoot, string buffText, int buffType)
    {
        Transform buffTextRoot = TortaDorUITools.GetTrans(buffRoot, "buff");
        Transform debuffTextRoot = TortaDorUITools.GetTrans(buffRoot, "debuff");
        if(buffType == 0)
        {
            if(buffTextRoot != null)
            {
                HandleBuffTextState(buffTextRoot, buffText);
            }
        }
        else
        {
            if(debuffTextRoot != null)
            {
                HandleBuffTextState(debuffTextRoot, buffText);
            }
        }
    }

    /// <summary>
    /// Turning the object off and then on re-runs its enable-time behaviour, so a repeated message
    /// is shown again even when the object is already active.
    /// </summary>
    void HandleBuffTextState(Transform textTrans, string text)
    {
        NGUITools.SetActive(textTrans.gameObject, false);
        NGUITools.SetActive(textTrans.gameObject, true);
        Transform trans = GetTrans(textTrans, "label");
        UILabel lb = trans.GetComponent<UILabel>();
        SetLabel(lb, text);
        
    }
    
    /// <summary>
    /// Fills slots fujiang1..fujiang3, showing slot i only when the list has at least i cards. For
    /// 2 cards, slots 1 and 2 are shown and slot 3 is hidden. Shown slots are un-grayed and lose
    /// their symbol, which undoes SetCardNotesHide.
    /// </summary>
    void SubSetCardNotes(Transform root2, List<CCardSys.CCard> card_List)
    {
        if(card_List == null)
        {
            SetActive(root2, false);
            return;
        }

        Transform root3 = null;
        for(int i = 1; i < 4; ++i)
        {
            root3 = GetTrans(root2, "fujiang" + i);
            if(card_List.Count < i)
            {
                SetActive(root3, false);
            }
            else
            {
                SetActive(root3, true);
                SetSprite(GetTrans(root3, "ico"), card_List[i - 1].m_icon);
                SetGray(GetTrans(root3, "ico"), false, false);
                SetActive(GetTrans(root3, "symbol"), false);
            }
        }

    }

    /// <summary>
    /// Self cards are looked up under "left" and enemy cards under "right", the mapping SetCardNotes
    /// uses. The index is used as the 1-based slot suffix.
    /// </summary>
    void SetCardNotesHide(int index, PVPTeam team_id = PVPTeam.self)
    {
        Transform root2 = null;
        if(team_id == PVPTeam.self)
        {
            root2 = GetTrans(GetTrans("fujiang"), "left");
        }
        else
        {
            root2 = GetTrans(GetTrans("fujiang"), "right");
        }
        root2 = GetTrans(root2, "fujiang" + index);

        // The reverse of the reset in SubSetCardNotes: the icon is grayed and the symbol is shown.
        SetGray(GetTrans(root2, "ico"), true, false);
        SetActive(GetTrans(root2, "symbol"), true);
    }

    /// <summary>
    /// Reads team 5 from m_cardTeamList. If that key is absent, the list stays empty, so all three
    /// buttons get InitCard with id 0 and their highlight hidden.
    /// </summary>
    void SetCardInfo()
    {
        Transform root = GetTrans("card_root");
        Transform fxqiudian = null;

        List<int> card_id_List = new List<int>();
        if(CCardSys.Instance.m_cardTeamList.ContainsKey(5))
        {
            card_id_List = CCardSys.Instance.m_cardTeamList[5];
        }

        for(int i = 1; i < 4; ++i)
        {
            fxqiudian = GetTrans(root, "hero_" + i);
            if(card_id_List.Count >= i)
            {
                InitCard(fxqiudian, card_id_List[i - 1], i, 15);
                SetActive(GetTrans(fxqiudian, "fx_ui_qiudianji"), true);
            }
            else
            {
                InitCard(fxqiudian, 0, i, 1);
                SetActive(GetTrans(fxqiudian, "fx_ui_qiudianji"), false);
            }
        }
    }

    /// <summary>
    /// Self icons come from the PVP main weapon's set, with skill keys "1" to "3" looked up in
    /// m_weaponList. The enemy side is filled only when its main weapon is found, and each enemy
    /// skill root is hidden when no skill matches its key.
    /// </summary>
    void SetSkillList()
    {
        Transform root = GetTrans("left_skill");
        Transform btn;
        EquipData ed = EquipSys.Instance.GetMainWeapon(WeaponSwapType.PVP);
        int weaponSet = ed.m_tableData.set;
        PSkillSys.PSkill ps;
        int i;
        for(i = 1; i < 4; ++i)
        {
            ps = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponSet, i.ToString());
            btn = GetTrans(root, "skill" + i + "Btn");
            if(btn != null && ps != null)
            {
                SetSprite(GetTrans(btn, "btn_bg"), ps.m_icon);
            }

        }

        PVPSys pvps = GameRoot.GetGameSystem<PVPSys>();
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        EquipData enemyEd = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, pvps.GetEnemyInfo().data);
        if (enemyEd != null)
        {
            weaponSet = enemyEd.m_tableData.set;
            root = GetTrans("right_skill");

            for (i = 1; i < 4; ++i)
            {
                ps = PSkillSys.Instance.GetSkillByWeaponAndKey(m_enemy.m_creatureData.m_skill_tree_list, weaponSet, i.ToString());
                if(ps != null)
                {
                    SetActive(GetTrans(root, "skill" + i + "Root"), true);
                    btn = GetTrans(root, "skill" + i + "Btn");
                    SetSprite(GetTrans(btn, "btn_bg"), ps.m_icon);
                }
                else
                {
                    SetActive(GetTrans(root, "skill" + i + "Root"), false);   
                }
            }
        }
    }

    void SetTimeStart()
    {
        // The wall-clock start and the shifted game-time start are stored together so UpdateTime
        // can compare how far each has advanced. The timeout flag is cleared for the new round.
        m_realStartTime = TimerSys.Instance.GetCurrentDateTime();
        m_gameStartTime = GameRoot.m_gameTime + HP_ACTIVE_TIME;
        GameRoot.GetGameSystem<PVPSys>().SetTimeOutFlag(false);
    }

    /// <summary>
    /// Runs only while the clock is started and m_state is 1. Example: game time 50 and a base of
    /// 10 give 40 elapsed, 50 remaining and the label "00:50". Before the 2 s offset passes,
    /// elapsed is negative: -1.5 truncates to -1, giving 91 and "01:31".
    /// </summary>
    void UpdateTime()
    {
        if(m_gameStartTime != 0 && m_state != 0)
        {
            int delta_time = (int)(GameRoot.m_gameTime - m_gameStartTime);
            int remain_time = 90 - delta_time;
            // If the TimerSys value has advanced more than 25 beyond the game-time elapsed, the
            // window closes and the game returns to the main city. Example: 70 against 40 gives
            // 30, which exceeds 25.
            if(TimerSys.Instance.GetCurrentDateTime() - m_realStartTime - delta_time > 25)
            {
                CDebug.LogError("real time:" + TimerSys.Instance.GetCurrentDateTime());
                CDebug.LogError("real time:" + (TimerSys.Instance.GetCurrentDateTime() - m_realStartTime) + "game time:" + delta_time);
                InitWindow(false, 0);
                GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
                return;
            }

            if(remain_time <= 0)
            {
                // The clock is stopped first so later frames skip UpdateTime. The failure then
                // goes out as a level state, a LevelFail event, the timeout flag and a result of
                // 0.
                SetTimeEnd();
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie);
                EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_PlayerDie);
                GameRoot.GetGameSystem<PVPSys>().SetTimeOutFlag(true);
                GameRoot.GetGameSystem<PVPSys>().SendCheckResult(0);
                return;
            }

            string sTimer = null;
            // Concatenating onto a null string treats it as empty. Example: 75 seconds gives "01"
            // and ":15".
            sTimer += string.Format("{0:D2}", remain_time / 60);
            sTimer += ":" + string.Format("{0:D2}", remain_time % 60);

            SetLabel(GetTrans("timerlabel"), sTimer);
        }
    }

    /// <summary>
    /// Only runs after UI_Msg_ShowCountDown has set both m_limitedTime and the real-time base,
    /// because that handler is the only one that sets m_isPVPStarted in this mode. The whole
    /// elapsed span is subtracted once at least a second has passed. Example: 60 minus 1.02 leaves
    /// 58.98, which truncates to 58 seconds and shows "00:58".
    /// </summary>
    void UpdateLadderLimitTime()
    {
        float deltaTime = Time.realtimeSinceStartup - m_gameStartTime;

        if(deltaTime >= 1)
        {
            m_limitedTime -= deltaTime;
            System.TimeSpan ts = new System.TimeSpan(0, 0, (int)m_limitedTime);
            string strDisplayTime = ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
            SetLabel(GetTrans("timerlabel"), strDisplayTime);
            m_gameStartTime = Time.realtimeSinceStartup;
        }
        
    }

    /// <summary>
    /// Zero in m_gameStartTime is the stopped marker that UpdateTime checks.
    /// </summary>
    void SetTimeEnd()
    {
        m_realStartTime = 0;
        m_gameStartTime = 0;
    }

    /// <summary>
    /// Ladder mode only animates HP and its limit timer; regular mode also runs the clock, cooldown
    /// overlays and popup expiry. base.Update runs in every case.
    /// </summary>
    void Update()
    {
        if(m_isPVPStarted)
        {
            if(GameState.IsLadderTournamentState() || RealTimePVPSys.Instance.CheckIsRTGuildWar())
            {
                UpdateLadderLimitTime();
                UpdateHP();
            }
            else
            {
                UpdateHP();
                UpdateTime();
                UpdateCDList();
                UpdateAttackElementsPos();
            }
            
        }
        base.Update();
    }

    protected override void UpdatePerSecond()
    {
        if(m_isPVPStarted)
        {
            // This condition is true outside ladder state or during a guild war, which is not the
            // same test as the one in Update.
            if(!GameState.IsLadderTournamentState() || RealTimePVPSys.Instance.CheckIsRTGuildWar())
            {
                UpdateCountDown();
            }
        }
    }   

    /// <summary>
    /// State 0 resets the timer label and shows the countdown overlay; any other value hides it.
    /// The value is stored in m_state.
    /// </summary>
    void SetWindowState(int state)
    {
        if(state == 0)
        {
            SetLabel(GetTrans("timerlabel"), "--:--");
            SetActive(GetTrans("count_root"), true);
        }
        else
        {
            SetActive(GetTrans("count_root"), false);
        }
        m_state = state;
    }

    /// <summary>
    /// Restarts every UITweener on the transform from its beginning and plays it forward.
    /// </summary>
    void SetTweenActive(Transform trans)
    {
        UITweener[] tweens = trans.GetComponents<UITweener>();
        for(int i = 0; i < tweens.Length; i++)
        {
            tweens[i].ResetToBeginning();
            tweens[i].Play(true);
        }
    }

    /// <summary>
    /// Acts only in Level_CountDown. The first tick arms the countdown at 3, the next three ticks
    /// show 3, 2 and 1 (the label gets the value before it is decremented), and the tick that finds
    /// 0 disarms it, switches to window state 1 and sets Level_Normal.
    /// </summary>
    void UpdateCountDown()
    {
        if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_CountDown)
        {
            Transform bg = GetTrans(GetTrans("count_root"), "num");
            if(m_countDownTime != -1)
            {
                if(m_countDownTime > 0)
                {
                    SetLabel(bg, m_countDownTime --);
                    SetTweenActive(bg);
                    PlayUISound(EnumCommonSounds.UI_Countdown_1);
                    
                }
                else
                {
                    m_countDownTime = -1;
                    SetWindowState(1);
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
                }
            }
            else
            {
                m_countDownTime = 3;
            }
        }
    }

    void UpdateCDList()
    {
        UpdateCD(GetTrans("left_skill"), true);
        UpdateCD(GetTrans("right_skill"), false);
    }

    /// <summary>
    /// Works only when the creature's fight logic is a PlayerController. Its cooldown dictionary
    /// keys are slot strings such as "2", which build child names like "skill2Cover". Active
    /// entries show a cover and gray their button. Slots 1 to 3 without an entry hide the cover and
    /// un-gray the button. Lock icons are hidden on every call.
    /// </summary>
    void UpdateCD(Transform root, bool flag_isSelf)
    {
        Creature creature = null;
        if (flag_isSelf)
        {
            creature = m_self;
        }
        else
        {
            creature = m_enemy;
        }

        if(creature.m_fightLogic is PlayerController)
        {
            Dictionary<string, EvalueVector2> cdDic = ((PlayerController)creature.m_fightLogic).m_coolDownSkillDic;
            List<string> used_List = new List<string>();
            foreach(KeyValuePair<string, EvalueVector2> kvp in cdDic)
            {
                string cover = string.Format("skill{0}Cover", kvp.Key);
                string btn = string.Format("skill{0}Btn", kvp.Key);
                Transform trans = GetTrans(root, cover);
                used_List.Add(kvp.Key);
                SetCD(trans, kvp.Value);
                SetGray(GetTrans(root, btn), true, false);
            }
            for(int i = 1; i <= 3; i++)
            {
                if(!cdDic.ContainsKey(i.ToString()))
                {
                    string cover = string.Format("skill{0}Cover", i.ToString());
                    string btn = string.Format("skill{0}Btn", i.ToString());
                    SetActive(GetTrans(root, cover), false);
                    SetGray(GetTrans(root, btn), false, false);
                }
                
                string skillLock = string.Format("skill{0}Lock", i.ToString());
                SetActive(GetTrans(root, skillLock), false);
            }
        }
    }

    /// <summary>
    /// When x exceeds y, the label is cleared and the fill is 0. Otherwise the label shows x
    /// truncated and the fill is x / y; for example x 3.6 and y 6 give the label 3 and a fill of
    /// 0.6.
    /// </summary>
    void SetCD(Transform trans, EvalueVector2 vect)
    {
        SetActive(trans, true);
        
        if(vect.x > vect.y)
        {
            SetLabel(trans, "");
            SetFillSprite(trans, 0);
        }
        else
        {
            SetLabel(trans, (int)vect.x);
            SetFillSprite(trans, vect.x / vect.y);
        }
    }
    
    /// <summary>
    /// Sets each target fraction and a drain speed from the gap between the trailing bar and the
    /// new target. Example with base 0.3 and both coefficients 0.2: a gap of 0.5 gives 0.3 * 0.7 /
    /// 0.9 = 0.233 per second, a gap of 1 gives 0.36, and a gap of 0 gives 0.075.
    /// </summary>
    void SetHP()
    {
        if(m_self == null || m_enemy == null)
        {
            return;
        }

        float delta = 0;

        float self_hp = (float)m_self.m_creatureData.m_currentHP / (float)m_self.m_creatureData.m_maxHP.m_totalValue;
        m_selfTargetHpBg = self_hp;
        delta = m_selfCurrHpBg - m_selfTargetHpBg;
        m_selfCurrSpeed = m_baseSpeed * (delta + m_speedCoef2) / (1 + (delta - 1) * m_speedCoef1);

        float enemy_hp = (float)m_enemy.m_creatureData.m_currentHP / (float)m_enemy.m_creatureData.m_maxHP.m_totalValue;
        // Only the enemy's HP fraction feeds the summon trigger check.
        CheckHPTrigger(enemy_hp);
        m_enemyTargetHpBg = enemy_hp;
        delta = m_enemyCurrHpBg - m_enemyTargetHpBg;
        m_enemyCurrSpeed = m_baseSpeed * (delta + m_speedCoef2) / (1 + (delta - 1) * m_speedCoef1);
        

        // The death of either creature stops the regular clock.
        if(m_enemy.CreatureState == Creature.CreatureGameState.CGS_Death || m_self.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            SetTimeEnd();
        }
    }

    /// <summary>
    /// Snaps the enemy trailing bar to the current HP with zero speed, so no drain animation plays;
    /// self bars are untouched. m_enemy must already be set.
    /// </summary>
    void ReSetHp()
    {
        float enemy_hp = (float)m_enemy.m_creatureData.m_currentHP / (float)m_enemy.m_creatureData.m_maxHP.m_totalValue;
        m_enemyCurrHpBg = enemy_hp;
        m_enemyTargetHpBg = enemy_hp;
        m_enemyCurrSpeed = 0;
    }

    /// <summary>
    /// Marks the enemy summon as available when the current enemy card object's controller reports
    /// a life time above the configured value for key 50027 and its team is self.
    /// </summary>
    void CheckCardLifeTime()
    {
        PVPState state = (PVPState)GameRoot.Instance.GetState(EGameStateType.PVPState);
        if(state.m_currEnemyCardGB != null)
        {
            CardAIController cardAIController = TortaDorTools.GetComponent<CardAIController>(state.m_currEnemyCardGB);
            if(cardAIController != null)
            {
                if(cardAIController.GetLifeTime() > ConstantsData.GetValue(50027) && cardAIController.m_PVPTeamID == PVPTeam.self)
                {
                    state.m_isEnemySummonCardAvailable = true;
                }
            }
        }
    }

    /// <summary>
    /// Returns early when the enemy has no callable cards or its object has no PVPAIController.
    /// Elapsed time is measured from m_gameStartTime, which is 0 after SetTimeEnd.
    /// </summary>
    void CheckHPTrigger(float currentHP)
    {
        if(CCardSys.Instance.GetCanCallCardLs(PVPTeam.enemy).Count <= 0)
        {
            return;
        }

        PVPState state = (PVPState)GameRoot.Instance.GetState(EGameStateType.PVPState);
        PVPAIController ai= state.m_enemy.GetComponent<PVPAIController>();
        if(ai == null)
        {
            return;
        }
        int delta = (int)(GameRoot.m_gameTime - m_gameStartTime);
        // The 0.66 branch returns, so an HP of 0.3 that passes this branch's time and index tests
        // never reaches the 0.33 branch. The limits are read from the configured keys 50025 and
        // 50026.
        if(currentHP <= 0.66f && delta < ConstantsData.GetValue(50025) 
            && ai.GetSummonedCardIndex() < 3)
        {
            CheckCardLifeTime();
            return;
        
        }
        if(currentHP <= 0.33f && delta < ConstantsData.GetValue(50026)
            && ai.GetSummonedCardIndex() < 4)
        {
            CheckCardLifeTime();
        }
    }

    /// <summary>
    /// The real HP fills jump straight to their targets every frame, while the trailing fills step
    /// down toward them. The last step can go slightly below the target, and the greater-than test
    /// then stops further steps.
    /// </summary>
    void UpdateHP(bool change_flag = false)
    {
        if(m_selfCurrHpBg > m_selfTargetHpBg && Time.timeScale > 0f)
        {
            // The step is divided by the time scale so the trailing bar drains at the same
            // real-time rate during slow motion; while paused the bars hold.
            m_selfCurrHpBg -= Time.deltaTime * m_selfCurrSpeed / Time.timeScale;
            SetFillSprite(GetTrans("HPBgValue_self"), m_selfCurrHpBg);
        }
        if(m_enemyCurrHpBg > m_enemyTargetHpBg && Time.timeScale > 0f)
        {
            m_enemyCurrHpBg -= Time.deltaTime * m_enemyCurrSpeed / Time.timeScale;
            SetFillSprite(GetTrans("HPBgValue_enemy"), m_enemyCurrHpBg);
        }
        
        SetFillSprite(GetTrans("HPValue_self"), m_selfTargetHpBg);
        SetFillSprite(GetTrans("HPValue_enemy"), m_enemyTargetHpBg);
        
    }

    /// <summary>
    /// The prefab is chosen in priority order: heal, then card creature, then a player-type
    /// creature, then the default label. Only the player-type branch sets humanType, which selects
    /// the first text table below.
    /// </summary>
    void AddDamagePopup(Creature mCreature, DamagePopup mDamagePop)
    {
        bool humanType = false;
        if(mDamagePop.m_addBlood)
        {
            m_damagePopupPrefabName = "bloodReturn";
        }
        else if(mDamagePop.mIsCardCreature)
        {
            m_damagePopupPrefabName = "cardCreatureDamageLabel";
        }
        else if(mCreature.type == PointType.PT_Player)
        {
            humanType = true;
            m_damagePopupPrefabName = "PlayerDamageLabel";
        }
        else
        {
            m_damagePopupPrefabName = "DamageLabel";
        }

        GameObject gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem,
                    m_damagePopupPrefabName, RessStorgeType.RST_Never, false, false);
        Transform tr = gb.transform;
        SetActive(tr, true); 
        Transform damageText_tr;
        // Card creatures use the Player_Miss_label child where others use Parry_label.
        string damageLableChildName, parrayLableChildName;

        if(mDamagePop.mIsCardCreature)
        {
            parrayLableChildName = "Player_Miss_label";
        }
        else
        {
            parrayLableChildName = "Parry_label";
        }

        if(humanType) //我的
        {
            if(mDamagePop.mIsParry)
            {
                if(mDamagePop.mDamage == 0)
                {
                    mDamagePop.mShowText = "parry";
                }
                else
                {
                    mDamagePop.mShowText = "parry" + mDamagePop.mDamage; //格挡
                }
                damageLableChildName = parrayLableChildName;
            }
            else if(mDamagePop.mDamage < 0)
            {
                if(mDamagePop.misImmune == 1)
                {
                    mDamagePop.mShowText = "wumian";
                } 
                else if(mDamagePop.misImmune == 2)
                {
                    mDamagePop.mShowText = "momian";
                }
                else
                {
                    mDamagePop.mShowText = "miss";
                }
                damageLableChildName = parrayLableChildName;
            }
            else if(mDamagePop.mDamage > 0)
            {
                mDamagePop.mShowText = (mDamagePop.m_parrayNew ? "gedan" : "") + mDamagePop.mDamage;
                damageLableChildName = "Normal_label";
            }
            else
            {
                damageLableChildName = "Normal_label";
            }
        }
        else //敌人
        {
            if(mDamagePop.mIsParry)
            {
                if(mDamagePop.mDamage == 0)
                {
                    mDamagePop.mShowText = "parry";
                }
                else
                {
                    mDamagePop.mShowText = "parry" + mDamagePop.mDamage; //格挡
                }
                damageLableChildName = parrayLableChildName;
                Debug.LogError("enemy mDamagePop.mIsParry");
            }
            else if(mDamagePop.m_isResurrectBuff)
            {
                mDamagePop.mShowText = "mian";
                damageLableChildName = "Miss_label";
            }
            else if(mDamagePop.mDamage <= 0)
            {
                mDamagePop.mShowText = "miss";
                damageLableChildName = "Miss_label";
            }
            else if(mDamagePop.mIsCrit)
            {
                mDamagePop.mShowText = (mDamagePop.m_parrayNew ? "gedan" : "") + mDamagePop.mDamage;
                damageLableChildName = "Crit_label";
            }
            else
            {
                mDamagePop.mShowText = (mDamagePop.m_parrayNew ? "gedan" : "") + mDamagePop.mDamage;
                damageLableChildName = "Normal_label";
            }
        }

        // If the prefab lacks the chosen child, the error is logged and the popup is never
        // registered, so it is not tracked for expiry.
        damageText_tr = GetTrans(tr, damageLableChildName);
        if(damageText_tr == null)
        {
            CDebug.LogError("Prefab " + tr.name + "don't have child named " + damageLableChildName);
            return;
        }
         
        ShowChild(tr, damageLableChildName, true);
        SetLabel(damageText_tr, mDamagePop.mShowText);
        // The double child is hidden only for positive damage on non-card, non-player creatures.
        if(!mDamagePop.mIsCardCreature && !humanType && mDamagePop.mDamage > 0)
        {
            SetActive(GetTrans(damageText_tr, "double"), false);
        }
        PlayTweensInChildren(damageText_tr, true);
        // The popup is re-parented under DamagePopupList and its scale reset to one, so it draws
        // at UI scale.
        tr.parent = GetTrans("DamagePopupList");
        tr.localScale = Vector3.one;

        mDamagePop.mTrans = tr;
        mDamagePop.mStartTime = GameRoot.m_gameTime;
        m_DamagePopupList.Add(mDamagePop, mCreature);
        // The position is computed only here, because UpdateAttackElementsPos never moves a popup,
        // so each popup stays at its spawn point.
        SetPosition(tr, mCreature, GameRoot.m_gameTime, 1.0f);
    }
    
    /// <summary>
    /// Expires popups 0.8 s of game time after they were spawned. They are hidden during
    /// enumeration and removed from the dictionary in a second pass.
    /// </summary>
    void UpdateAttackElementsPos()
    {
        m_needRemoveDamagePPList.Clear();
        foreach(KeyValuePair<DamagePopup, Creature> kvp in m_DamagePopupList)
        {
            Transform trans = kvp.Key.mTrans;
            float lastShowTime = kvp.Key.mStartTime;

            if(GameRoot.m_gameTime - lastShowTime >= 0.8f)
            {
                m_needRemoveDamagePPList.Add(kvp.Key);
                SetActive(trans, false);
                continue;
            }
        }

        for(int i = 0; i < m_needRemoveDamagePPList.Count; i++)
        {
            m_DamagePopupList.Remove(m_needRemoveDamagePPList[i]);
        }
    }

    /// <summary>
    /// Hides the popup and returns false for a dead creature. Otherwise the anchor is the
    /// creature's position raised by controller height times x-scale plus 0.5. The screen point is
    /// converted to UI units: y is measured as a negative distance from the top, the offset is
    /// added and both axes are scaled by Constants.SCREEN_HEIGHT / Screen.height. Example: screen y
    /// 900 on a 1080 screen gives -180, then -200 before scaling.
    /// </summary>
    bool SetPosition(Transform trans, Creature creature, float lastShowTime, float duration)
    {
        if(creature.CreatureState == Creature.CreatureGameState.CGS_Death || creature.transform == null)
        {
            SetActive(trans, false);
            return false;
        }

        float height = creature.transform.GetComponent<CharacterController>().height * creature.transform.localScale.x + 0.5f;
        Vector3 starPos = creature.transform.position + new Vector3(0, height, 0);
        Camera worldCamera = null;
        // Prefers the current move camera when it is enabled and falls back to Camera.main
        // otherwise.
        if(MoveCameraEvent.GetCurrentCamera().enabled)
        {
            worldCamera = MoveCameraEvent.GetCurrentCamera();
        }
        else
        {
            worldCamera = Camera.main;
        }
        
        Vector3 screenPos = worldCamera.WorldToScreenPoint(starPos);

        screenPos.x = (screenPos.x + position_offset.x) * Constants.SCREEN_HEIGHT / Screen.height;
        screenPos.y = -(Screen.height - screenPos.y);
        screenPos.y = (screenPos.y + position_offset.y) * Constants.SCREEN_HEIGHT / Screen.height;
        screenPos.z = 0;
        trans.localPosition = screenPos;
        
        return true;
    }
    
    void AddButtonEffect(string fxName, Transform trans)
    {
        AddFx(fxName, 0.3f, trans, Vector3.zero);
    }

    /// <summary>
    /// Instantiates a skill effect, parents it and resets its local position, rotation and scale.
    /// It reuses an AttackItemCtrl found in its children or adds one to the root, then passes time
    /// as the second Init argument.
    /// </summary>
    public void AddFx(string name, float time, Transform parent, Vector3 postion)
    {
        GameObject gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem,
            name, RessStorgeType.RST_Never, false, false);
        gb.SetActive(true);
        Transform tr = gb.transform;
        tr.parent = parent;
        tr.localPosition = postion;
        tr.localEulerAngles = Vector3.zero;
        tr.localScale = Vector3.one;
        
        NGUITools.SetActive(gb, true);

        AttackItemCtrl fx = tr.GetComponentInChildren<AttackItemCtrl>();
        if(fx == null)
        {
            fx = gb.AddComponent<AttackItemCtrl>();
        }
        fx.Init(null, time, 0, 0, null);
    }
    /// <summary>
    /// Both rage widgets are hidden unless CheckIsTianTi holds. Otherwise the five pips
    /// Value1..Value5 show up to the current rage, so rage 3 lights pips 1 to 3, and the full
    /// effect starts hidden. This reads m_rtpSelf and m_rtpEnemy, so ladder data must already be
    /// loaded.
    /// </summary>
    void InitRageWidget()
    {
    	if(!RealTimePVPSys.Instance.CheckIsTianTi())
    	{
    		SetActive(GetTrans("self_rage"),false); 
    		SetActive(GetTrans("enemy_rage"),false) ; 
    		return;
    	}
    	SetActive(GetTrans("self_rage"),true); 
    	SetActive(GetTrans(GetTrans("self_rage"),"fx_baqi_man"),false); 
    	SetActive(GetTrans("enemy_rage"),true); 
    	SetActive(GetTrans(GetTrans("enemy_rage"),"fx_baqi_man"),false); 
    	for(int i = 1;i<=5;++i)
    	{
    		SetActive(GetTrans(GetTrans("self_rage"),string.Format("Value{0}",i)),i <= m_rtpSelf.m_nCurrRage); 
    	}
    	for(int i = 1;i<=5;++i)
    	{
    		SetActive(GetTrans(GetTrans("enemy_rage"),string.Format("Value{0}",i)),i <= m_rtpEnemy.m_nCurrRage); 
    	}
    }
    /// <summary>
    /// A role id equal to the account's RID updates the self widget, and any other id updates the
    /// enemy widget. The full effect turns on at 5 and off at 0, and values 1 to 4 leave it as it
    /// was.
    /// </summary>
    void RefreshCreatureRage(long rid, int nRage)  
    {
    	if(!RealTimePVPSys.Instance.CheckIsTianTi())
    	{
    		return ; 
    	}
    	Transform rage_trans = null ; 
    	if(rid == CAccMgr.Instance.RID)
    	{
    		rage_trans = GetTrans("self_rage"); 
    	}
    	else
    	{
    		rage_trans = GetTrans("enemy_rage"); 
    	}
    	for(int i = 1;i<=5;++i)
    	{
    		SetActive(GetTrans(rage_trans,string.Format("Value{0}",i)),i <= nRage); 
    	}
    	if(nRage == 5)
    	{
    		SetActive(GetTrans(rage_trans,"fx_baqi_man"),true); 
    	}
    	else if(nRage == 0)
    	{
    		SetActive(GetTrans(rage_trans,"fx_baqi_man"),false); 
    	}
    }
}
