/*
 * Drives the per-mode fight overlays of the play window: a label following a card-called creature,
 * boss rage markers, a kill counter, the world boss and guild-war attack-city HP and rank panel,
 * siege progress bars, hidden-monster countdown bars, and the team dungeon panels. Floating items
 * are instantiated on first need, parented under "monsterHPList" and kept in per-creature
 * dictionaries, and per-frame update methods move them over their creatures with SetPos.
 * HandleWindowOpen keeps a collection of open window names, and while it holds any name the move
 * joystick is disabled and object clicks are forbidden. Team dungeon and guild-war timers use
 * Unity Invoke/InvokeRepeating by method name, so those strings must match the method names
 * exactly.
 */
using System;
using System.Collections.Generic;
using tortador;
using UnityEngine;

//动态加载部分。
public partial class HandlePlayWindow : WindowRoot
{
    #region Pin Card.

    /// <summary>
    /// Shows a name label with the card's type icon above the creature a card called. The label is
    /// instantiated once and reused on later calls. A null creature, or a card id for which
    /// GetEnableCardByID returns null, hides the label and returns without changing
    /// m_callCardCreature.
    /// </summary>
    void AddHeadIconToCard(Creature creature, int cardId)
    {
        CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(cardId);
        if (creature == null || card == null)
        {
            SetActive(m_cardHeadTrans, false);
            return;
        }
        // Remembered so UpdateCardHeadIcon can keep the label over this creature on later calls.
        m_callCardCreature = creature;
		// The label is created lazily. Its position and scale are reset after parenting so it sits
		// in the local space of "monsterHPList".
		if (m_cardHeadTrans == null) {
			GameObject labelGO = (GameObject)ResourceMgr.GetInstantiateAsset (RessType.RT_FightUIItem, "label_card", RessStorgeType.RST_Never, false);
			SetAllActive (labelGO.transform);
			labelGO.transform.parent = GetTrans ("monsterHPList");
			m_cardHeadTrans = labelGO.transform;
			m_cardHeadTrans.localPosition = Vector3.zero;
			m_cardHeadTrans.localScale = Vector3.one;
		}
        SetActive(m_cardHeadTrans, true);
        // "[05d300]" is a hex colour prefix that tints the card name green.
        SetTweenLabel(GetTrans(m_cardHeadTrans, "uname"), "[05d300]" + card.m_name);
        SetSprite(GetTrans(m_cardHeadTrans, "fenLei"), card.m_cardTypeIcon);
    }


    /// <summary>
    /// Runs repeatedly to keep the card label over its creature. After game over it only hides the
    /// label. Repositioning needs both a creature and a label, so it does nothing until
    /// AddHeadIconToCard has succeeded once.
    /// </summary>
    void UpdateCardHeadIcon()
    {
        if(GameState.CheckHasGameOver())
        {
            SetActive(m_cardHeadTrans, false);
            return;
        }

        if (null != m_callCardCreature && null != m_cardHeadTrans)
        {
            SetPos(m_callCardCreature, m_cardHeadTrans, HeadIconType.HP);
        }
    }

    #endregion

    #region Rage.

    void InitRage()
    {
        SetActive(GetTrans("bossSmallRage"), false);
        SetActive(GetTrans("bossBigRage"), false);
    }
    /// <summary>
    /// rageType 1 selects the small marker and 2 selects the big one. Type 2 also hides the small
    /// marker, so the two never show together from this method.
    /// </summary>
    void ShowRageUI(int rageType){
        Transform rageTrans = null;
        switch(rageType){
            case 1:
                rageTrans = GetTrans("bossSmallRage");
                break;
            case 2:
                rageTrans = GetTrans("bossBigRage");
                SetActive(GetTrans("bossSmallRage"), false);
                break;
            default:
                break;
        }
        // The marker is placed over the object tagged "Boss". If no such object exists, the method
        // returns before anything is shown.
        var bossMonsterObj = GameObject.FindWithTag("Boss");
        if(bossMonsterObj == null){
            return;
        }
        // Lifts the marker 2 world units above the boss origin and converts that point to UI space
        // with WorldToScreenPos.
        rageTrans.localPosition = WorldToScreenPos(bossMonsterObj.transform.position + new Vector3(0, 2, 0));
        SetActive(rageTrans, true);
        // The lambda captures this call's rageTrans, so the timer hides the marker that this call
        // showed once its left time of 3 runs out.
        TimerSys.Instance.AddTimerEventByLeftTime(()=>{SetActive(rageTrans, false);}, 3);
    }
    #endregion

    #region Kill Monster.

    /// <summary>
    /// Shows kills as count over total. For example, 7 recorded IDs against m_curMonsterTotalNum 20
    /// reads "7/20" in gold.
    /// </summary>
    void ShowKillMonsterNum(){
        var killMonsterIds = GameRoot.GetGameSystem<CFightInfoSys>().m_finishLevelData.m_singleLevelKillMonsterIDs;
        var killMonsterNum = killMonsterIds.Count;
        var killMonsterNumTrans = GetTrans(GetTrans("topRight"), "kill_monster");
        SetActive(killMonsterNumTrans, true);
        SetLabel(GetTrans(killMonsterNumTrans, "txt_num"), "[f6b202]" + killMonsterNum + "/" + GameState.m_curMonsterTotalNum);

    }

    #endregion

    /// <summary>
    /// Hides the side panels and team dungeon items. In a world boss fight that has begun, or an
    /// attack-city war whose ordinary war has started and whose boss is initialised, it keeps
    /// topRight, lowers worldBossRoot to y -370 and hides the exit and auto buttons. In any other
    /// case it hides topRight.
    /// </summary>
    void DisableExtraJoystick(){
        SetActive(GetTrans("topLeft"), false);
        SetActive(GetTrans("bottom_right"), false);
        SetActive(GetTrans("center"), false);
        SetActive(GetTrans("drop_tip_root"), false);
        SetActive(GetTrans("BossRoot"), false);
        EnableTeamFubenWindowItem(false);

        if ((GameState.GetGameType() == GameType.TYPE_WorldBoss && WorldBossSys.Instance.GetState() != WorldBossSys.EnumState.ES_NotBegin) ||
            (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity && CGuildWarSys.Instance.CheckOrdinaryGuildWarStart() && CGuildWarSys.Instance.CheckBossHasInit()))
        {
            // In the mirrored Arabic layout, x is placed past the screen edge. For example, a max
            // UI width of 1000 gives x = -(1000 + 264) = -1264.
            if(LocalSys.Instance.IsArab){
                float screenWidth = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() + 264f;
                GetTrans("worldBossRoot").localPosition = new Vector3(-screenWidth, -370f, 0f);
            }else{
                GetTrans("worldBossRoot").localPosition = new Vector3(-561f, -370f, 0f);
            }
            SetActive(GetTrans("exitGameBtn"), false);
            SetActive(GetTrans("worldBoss_Autobtn"), false);
        }
        else
            SetActive(GetTrans("topRight"), false);
    }
    /// <summary>
    /// Re-shows the panels that DisableExtraJoystick hid and rebuilds the window detail. For world
    /// boss and attack-city modes it puts worldBossRoot back at y -320, restores the exit and auto
    /// buttons, and skips the boss-state checks used when disabling.
    /// </summary>
    void RecoveryExtraJoystick(){
        SetActive(GetTrans("topLeft"), true);
        SetActive(GetTrans("topRight"), true);
        SetActive(GetTrans("bottom_right"), true);
        SetActive(GetTrans("center"), true);
        SetActive(GetTrans("drop_tip_root"), true);
        EnableTeamFubenWindowItem(true);
        InitWindowDetail();
        if (GameState.GetGameType() == GameType.TYPE_WorldBoss || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            GetTrans("worldBossRoot").localPosition = new Vector3(-561f, -320f, 0f);
            SetActive(GetTrans("exitGameBtn"), true);
            SetActive(GetTrans("worldBoss_Autobtn"), true);
        }
    }
    void ShowDieFx(){
        SetActive(GetTrans("fx_juesesiwangui"), true);
    }

    #region Init Detail.
    /// <summary>
    /// Besides hiding the death effect, this resets m_calledCardDispearTime to 0.
    /// </summary>
    void HideDieFx(){
        SetActive(GetTrans("fx_juesesiwangui"), false);
        m_calledCardDispearTime = 0;
    }
    #endregion



#region Handle Window Open or Close.
/// <summary>
/// Counts the windows that should lock fight input. The play window itself and the listed waits,
/// results, chats, tips, guide and play windows return at once, so opening them never disables the
/// joystick.
/// </summary>
void HandleWindowOpen(bool open, TortaDorWindowEnum windowEnum, string luaWindowName)
{
    if(windowEnum == m_currentWindowEnum || 
       windowEnum == TortaDorWindowEnum.worldbossWait_ui_window ||
       windowEnum == TortaDorWindowEnum.guildwar_attackcity_wait_ui_window ||
       windowEnum == TortaDorWindowEnum.guildwar_battle_wait_ui_window ||
       windowEnum == TortaDorWindowEnum.play_sec_ui_window ||
       windowEnum == TortaDorWindowEnum.cutscene_ui_window ||
       luaWindowName == "main_ui_window" ||
       windowEnum == TortaDorWindowEnum.err_tips_ui_window ||
       windowEnum == TortaDorWindowEnum.guide_ui_window ||
       windowEnum == TortaDorWindowEnum.msgeverywhere_ui_window ||
       windowEnum == TortaDorWindowEnum.err_tips_ui_window ||
       windowEnum == TortaDorWindowEnum.guide_ui_window ||
       windowEnum == TortaDorWindowEnum.main_chat_ui_window ||
       windowEnum == TortaDorWindowEnum.juxianzhuang_chat_ui_window ||
       windowEnum == TortaDorWindowEnum.pvp_result_ui_window ||
       windowEnum == TortaDorWindowEnum.guildwar_battle_round_result_ui_window ||
       windowEnum == TortaDorWindowEnum.guildwar_battle_result_ui_window ||
       windowEnum == TortaDorWindowEnum.pvp_play_ui_window ||
       windowEnum == TortaDorWindowEnum.pve_team_wait_ui_window ||
       windowEnum == TortaDorWindowEnum.pve_team_fuben_ui_window ||
       luaWindowName == "new_pvp_play_ui_window"||
       windowEnum == TortaDorWindowEnum.tiger_vs_dragon_play_ui_window ||
       luaWindowName == "tiger_vs_dragon_wait_ui_window"
      )
        return;
    // A Lua-driven window is keyed by its Lua name, and any other window by its enum name, so both
    // kinds share one string collection.
    string openWindowName = null;
    if(windowEnum == TortaDorWindowEnum.luaWindow){
        openWindowName = luaWindowName;
    }else{
        openWindowName = windowEnum.ToString();
    }
    // Opening adds the name only once, so a window opened twice counts once. For every new name it
    // forbids object clicks, disables the EasyJoystick and shows joyFingerPoint.
    if (open)
    {
        if (m_hasOpenedWindowLs.Contains(openWindowName))
            return;
        EventSys.Instance.AddEventNow(EEventType.ForbidClickObject, true);
        m_hasOpenedWindowLs.Add(openWindowName);
        GetTrans("Move Joystick").GetComponent<EasyJoystick>().enabled = false;
        SetActive(GetTrans("joyFingerPoint"), true);
        return;
    }
    //close window.
    if (m_hasOpenedWindowLs.Contains(openWindowName))
        m_hasOpenedWindowLs.Remove(openWindowName);
    // Input comes back only when the last recorded window closes. For example, open A, open B,
    // close A leaves input locked, and closing B unlocks it. A close for a name never recorded
    // also unlocks if the collection is empty.
    if (m_hasOpenedWindowLs.Count == 0)
    {
        GetTrans("Move Joystick").GetComponent<EasyJoystick>().enabled = true;
        SetActive(GetTrans("joyFingerPoint"), false);
        EventSys.Instance.AddEventNow(EEventType.ForbidClickObject, false);
    }
}
#endregion



#region World Boss Handle.
/// <summary>
/// Maps the world boss defence state to the icons: none hides both, and magic or physical shows
/// only its own icon. Any other state leaves both icons as they were.
/// </summary>
void HandleWorldBossDef()
{
    switch (WorldBossSys.Instance.GetCurrentBossDefState())
    {
        case WorldBossSys.EnumBossDefState.ES_None:
            {
                SetActive(GetTrans("magicDef"), false);
                SetActive(GetTrans("PhysicDef"), false);
            }
            break;
        case WorldBossSys.EnumBossDefState.ES_MagicDef:
            {
                SetActive(GetTrans("magicDef"), true);
                SetActive(GetTrans("PhysicDef"), false);
            }
            break;
        case WorldBossSys.EnumBossDefState.ES_PysicalDef:
            {
                SetActive(GetTrans("magicDef"), false);
                SetActive(GetTrans("PhysicDef"), true);
            }
            break;
        default:
            break;
    }
}
/// <summary>
/// Fills the shared boss bar and HP text from WorldBossSys in world boss mode or from CGuildWarSys
/// in attack-city mode. Any other game type leaves them unchanged.
/// </summary>
void HandleUpdateWorldBossHP()
{
    if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
    {
        SetFillSprite(GetTrans("worldBossBloodProgress"), WorldBossSys.Instance.GetCurrentHPRate());
        SetLabel(GetTrans("worldBossHpValue"), WorldBossSys.Instance.GetCurrentHPStr());
    }
    else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
    {
        SetFillSprite(GetTrans("worldBossBloodProgress"), CGuildWarSys.Instance.GetCurrentHPRate());
        SetLabel(GetTrans("worldBossHpValue"), CGuildWarSys.Instance.GetCurrentHPStr());
    }
}

/// <summary>
/// Builds the world boss panel: it hides top_right, sets the defence icons, the name and the ranks,
/// and refreshes HP through HandleUpdateWorldBossHP. Rank mode 1 selects the world boss title in
/// InitTopRank.
/// </summary>
void InitWorldBossDetail()
{
    SetActive(GetTrans("top_right"), false);
    HandleWorldBossDef();
    SetLabel(GetTrans("worldBossHpValue"), WorldBossSys.Instance.GetCurrentHPStr());
    SetLabel(GetTrans("worldBossName"), WorldBossSys.Instance.GetWorldBossMonster().m_monsterData.m_name);
    InitSelfRank();
    InitTopRank(1);
    HandleUpdateWorldBossHP();
}

/// <summary>
/// In world boss mode, a null self rank hides the row. In attack-city mode, a rank of 0 or less
/// shows the "did not join" text instead of the rank item.
/// </summary>
void InitSelfRank()
{
    if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
    {
        if (WorldBossSys.Instance.GetSelfRank() == null)
        {
            SetActive(GetTrans("itemSelf"), false);
            return;
        }
        SetActive(GetTrans("itemSelf"), true);
        InitRank(GetTrans("itemSelf"), WorldBossSys.Instance.GetSelfRank());
    }
    else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
    {
        if (CGuildWarSys.Instance.GetSelfRank() <= 0)
        {
            SetActive(GetTrans("selfNoRankDesc"), true);
            SetActive(GetTrans("selfRankItem"), false);
            SetLabel(GetTrans("selfNoRankDesc"), TextData.GetText(EnumText.ET_WB_DONOT_JOIN));
        }
        else
        {
            SetActive(GetTrans("itemSelf"), true);
            // Wraps the guild's rank and damage text in a CWbRank so the same InitRank row layout
            // serves both modes. InitRank reads only m_rank, m_name and m_damageStr.
            WorldBossSys.CWbRank selfRank = new WorldBossSys.CWbRank();
            selfRank.m_name = GuildSys.Instance.GetGuildName();
            selfRank.m_rank = CGuildWarSys.Instance.GetSelfRank();
            selfRank.m_damage = CGuildWarSys.Instance.GetOwnDamageRatio();
            selfRank.m_damageStr = CGuildWarSys.Instance.GetOwnGuildDamage();
            InitRank(GetTrans("itemSelf"), selfRank);
        }
    }
}

/// <summary>
/// showType 1 gives the world boss title with the progress tips hidden. Any other value gives the
/// guild-war title and, once the boss HP is 0 or less, shows the kill time split into minutes and
/// seconds. For example, 125 seconds gives min 2 and sec 5.
/// </summary>
void InitTopRank(int showType)
{
    Transform rankTitle = GetTrans((Transform)GetTrans("worldBossRoot"), "rank");
    Transform tips = GetTrans((Transform)GetTrans("worldBossRoot"), "txt_progress_tips");
    if (showType == 1)
    {
        SetLabel(GetTrans(rankTitle, "name"), TextData.GetText(1227));
        SetActive(tips, false);
    }
    else
    {
        if (CGuildWarSys.Instance.GetBossCurrentHP() <= 0)
        {
            SetActive(tips, true);
            int t = (int)CGuildWarSys.Instance.GetKillBossUseTime();
            int min = t / 60;
            int sec = t % 60;
            SetLabel(tips, TextData.GetText(160092,min.ToString(), sec.ToString()));
        }
        else
        {
            SetActive(tips, false);
        }
        SetLabel(GetTrans(rankTitle, "name"), TextData.GetText(100963));
    }

    // i carries over from the fill loops, so the loop below hides only unused rows. For example, 3
    // entries show item0 to item2 and hide item3 and item4.
    int i = 0;
    if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
    {
        // The null test sits in the loop condition, so a null world boss list fills no rows, and
        // all five rows end up hidden.
        for (i = 0; (WorldBossSys.Instance.GetRankLs() != null) && i < WorldBossSys.Instance.GetRankLs().Count; i++)
        {
            SetActive(GetTrans("item" + i), true);
            InitRank(GetTrans("item" + i), WorldBossSys.Instance.GetRankLs()[i]);
        }
    }
    else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
    {
        i = 0;
        var rankList = CGuildWarSys.Instance.GetAttackCityRankList();
        for (; i < rankList.Count; i++)
        {
            SetActive(GetTrans("item" + i), true);
            InitRank(GetTrans("item" + i), rankList[i]);
        }
    }
    for (; i < 5; i++)
    {
        SetActive(GetTrans("item" + i), false);
    }
}
/// <summary>
/// Each field is prefixed with the colour GetStrColor returns for the rank, so the number, name and
/// damage share one colour per place.
/// </summary>
void InitRank(Transform trans, WorldBossSys.CWbRank rank)
{
    SetLabel(GetTrans(trans, "num"), GetStrColor(rank.m_rank) + rank.m_rank);
    SetLabel(GetTrans(trans, "name"), GetStrColor(rank.m_rank) + rank.m_name);
    SetLabel(GetTrans(trans, "value"), GetStrColor(rank.m_rank) + rank.m_damageStr);

}
/// <summary>
/// Reuses the world boss panel for an attack-city boss. The defence icons are hidden outright
/// because this mode has no defence state here. Rank mode 2 selects the guild-war title and
/// kill-time tip.
/// </summary>
void InitGuildWarAttackCityDetail()
{
    SetActive(GetTrans("topRight"), false);
    SetActive(GetTrans("worldBossRoot"), true);
    SetActive(GetTrans("top_right"), false);
    SetLabel(GetTrans("worldBossHpValue"), CGuildWarSys.Instance.GetCurrentHPStr());
    SetLabel(GetTrans("worldBossName"), CGuildWarSys.Instance.GetAttackCityBossMonster().m_monsterData.m_name);
    SetActive(GetTrans("magicDef"), false);
    SetActive(GetTrans("PhysicDef"), false);
    InitSelfRank();
    InitTopRank(2);
    HandleUpdateWorldBossHP();
}

#endregion


#region guild fuben gb progress

/// <summary>
/// Keeps one progress bar per creature, created on first call and held in two dictionaries keyed by
/// the creature. The second dictionary holds a trailing value that starts at 0.
/// </summary>
public void RefreshGuildFubenGBProgress(Creature creature, float progressRatio)
{
    Transform trans = null;
    if (!m_GuildFuBenGBList.ContainsKey(creature))
    {
        string prefabName = "toushiche_progress";
        GameObject labelGO = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, prefabName, RessStorgeType.RST_Never, false);
        trans = labelGO.transform;
        SetAllActive(trans);
        trans.parent = GetTrans("monsterHPList");
        trans.localScale = Vector3.one;
        m_GuildFuBenGBList.Add(creature, trans);
        m_GuildFuBenGBProgressList.Add(creature, 0);
    }
    else
    {
        trans = m_GuildFuBenGBList[creature];
    }
    // The main bar jumps to the current ratio. The slow bar only changes while the trailing value
    // is above it, which gives a lagging drain.
    SetFillSprite(GetTrans(trans, "ico_progress"), progressRatio);
    // Trace: with trailing 0.405 and ratio 0.40, the slow bar is drawn at 0.405 and trailing
    // becomes 0.395. On the next call 0.395 is not above 0.40, so trailing snaps to 0.40 without
    // redrawing the slow bar.
    if (m_GuildFuBenGBProgressList[creature] > progressRatio)
    {
        SetFillSprite(GetTrans(trans, "ico_progress_slow"), m_GuildFuBenGBProgressList[creature]);
        m_GuildFuBenGBProgressList[creature] -= 0.01f;
    }
    else
    {
        m_GuildFuBenGBProgressList[creature] = progressRatio;
    }
    // Text 400119 shows while the ratio is below 1, and text 400120 shows once it reaches 1 or
    // more.
    if (progressRatio < 1)
        SetLabel(GetTrans(trans, "label"), TextData.GetText(400119));
    else
        SetLabel(GetTrans(trans, "label"), TextData.GetText(400120));
}

#endregion


#region friend help anim.
/// <summary>
/// HandlePeerless runs first, then the banner tween is reset before playing so repeated calls
/// restart it from the beginning. The icon comes from the magic hero head icon when one is set, and
/// otherwise from the current friend's avatar read through an ExpeditionOpponent cast.
/// </summary>
void HandleFriendHelpAnim()
{
    HandlePeerless();
    SetActive(GetTrans("friendHelp"), true);
    ResetTweenAnim(GetTrans("friendHelp"));
    PlayTweenAnim(GetTrans("friendHelp"));
    SetLabel(GetTrans("friendHelpLabel"), TextData.GetText(80043, FriendSys.instance.GetCurrentHelpFriendName()));
    if(string.IsNullOrEmpty(FriendSys.instance.GetMagicHeroHeadIcon())){
        int avatar = ((ExpeditionOpponent)FriendSys.instance.GetCurrentFriend()).basicInfo.avtar;
        LoadIcon(GetTrans("friendIco"), GetHeadByAvatar(avatar));
    }else{
        LoadIcon(GetTrans("friendIco"), FriendSys.instance.GetMagicHeroHeadIcon());
    }
}
#endregion


#region BossCall

/// <summary>
/// Adds one countdown bar per creature. Later calls for the same creature are ignored, so the
/// bornTime from the first call stands. The slider is set right away so the bar starts at its
/// current fill.
/// </summary>
void AddHidenMonsterCutDownTime(Creature creature, float bornTime)
{
    if (!m_hidenMonsterCutdownDic.ContainsKey(creature))
    {
        GameObject gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "hidenMonsterCutdown", RessStorgeType.RST_Never, false);
        SetAllActive(gb.transform);
        gb.transform.parent = GetTrans("monsterHPList");
        gb.transform.localScale = Vector3.one;
        CutdownData tData = new CutdownData(gb, bornTime);
        SetCutdownValue(gb, tData);
        m_hidenMonsterCutdownDic.Add(creature, tData);
    }
}

void SetCutdownValue(GameObject gb, CutdownData tData)
{
    Transform trans = GetTrans(gb.transform, "leftTimeSilder");
    SetSlider(trans, tData.GetPassPercent());
}

/// <summary>
/// Refreshes each countdown bar. A bar whose countdown is below 0.1 or whose creature is dead is
/// hidden (not destroyed) and dropped from the dictionary. Any other bar is moved over its
/// creature.
/// </summary>
void UpdateHidenMonsterCutDownTime()
{
    List<Creature> reloveLs = new List<Creature>();
    foreach (var item in m_hidenMonsterCutdownDic)
    {
        Creature tCreature = item.Key;
        Transform gb = item.Value.gb.transform;
        SetCutdownValue(item.Value.gb, item.Value);
        if (item.Value.GetCutdownTime() < 0.1f || tCreature.CreatureState == Creature.CreatureGameState.CGS_Death)
        { 
            reloveLs.Add(tCreature);
            SetActive(gb, false);
        }
        else
        {
            SetPos(tCreature, gb, HeadIconType.HP);
        }
    }
    // Removal waits until after the foreach because changing a Dictionary while enumerating it
    // throws InvalidOperationException.
    foreach (var item in reloveLs)
    {
        m_hidenMonsterCutdownDic.Remove(item);
    }
    reloveLs.Clear();
}

#endregion

#region TeamFuben

/// <summary>
/// In team dungeon mode it shows the team panels, moves smallBuffRoot to y -30, sets up the wait
/// countdown, level name, friend panel, scores and friend HP, and marks the game status as started.
/// Other modes hide the team items and set smallBuffRoot to y -25 for a non-boss PVE team and to 0
/// otherwise.
/// </summary>
public void InitTeamFuBenWindow()
{
    if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
    {
        EnableTeamFubenWindowItem(true);
        GetTrans("smallBuffRoot").localPosition = new Vector3(0f, -30f, 0f);
        if (!GameRoot.GetGameSystem<CTeamFuBenSys>().CheckCanShowPassAnimal())
        {
            // CancelInvoke with no arguments stops every pending Invoke on this component,
            // including notice hides and any earlier wait countdown.
            CancelInvoke();
            m_teamFubenWaitTimeTrans = GetTrans("team_fuben_wait_time");
            if( GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo() != null )
            {
                SetActive(m_teamFubenWaitTimeTrans, true);
                // The countdown starts one below the configured constant. For example, 30 gives 29
                // and the label "00:29".
                m_teamFubenWaitSec = (int)ConstantsData.GetValue(250014) - 1;
                SetLabel(GetTrans(m_teamFubenWaitTimeTrans, "timeLabel"), "00:" + m_teamFubenWaitSec);
                // A start delay of 0 runs the first tick at once, and the tick decrements first,
                // so the label goes from "00:29" to "00:28" straight away.
                InvokeRepeating("UpdateTeamFubenWaitTime", 0, 1f);
            }
        }
        SetActive(GetTrans(m_teamRootTrans, "txt_notice"), false);
        SetLabel(
            GetTrans(m_teamRootTrans, "txt_levelname"),
            TortaDorTools.AssembleStr("[ffe1ad]" + GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().name,
               "[f6b202]" + TortaDorTools.AssembleStr(TextData.GetText(400113), GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurrentPass(), TextData.GetText(400114)))
        );
        // The friend panel is shown only when friend info exists and the friend has finished
        // loading. UpdateTeamFuBenShowStatus shows it later otherwise.
        if (GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo() == null ||
            !CTeamFuBenSys.Instance.m_friendIsLoad )
            SetActive(m_teamFriendRootTrans, false);
        else
            SetActive(m_teamFriendRootTrans, true);
        ShowTeamFightScore();
        ShowFriendHP(true);
        GameRoot.GetGameSystem<CTeamFuBenSys>().SetGameStatus(true);
    }
    else
    {
        EnableTeamFubenWindowItem(false);
        if (GameState.GetGameType() == GameType.TYPE_PveTeam && !RealTimePVPSys.Instance.CheckIsPveTeamBoss())
        {
             GetTrans("smallBuffRoot").localPosition = new Vector3(0f, -25f, 0f);
        }
        else
        {
            GetTrans("smallBuffRoot").localPosition = new Vector3(0f, 0f, 0f);
        }
    }
}

/// <summary>
/// Called once a second by InvokeRepeating. It pads single digits, so 5 reads "00:05". It sends
/// SendLoadingOverReq at each multiple of ten, including 0, so starting from 28 it sends at 20, 10
/// and 0. Below 0 it only hides the label, and it keeps being called until an Invoke is cancelled.
/// </summary>
public void UpdateTeamFubenWaitTime()
{
    m_teamFubenWaitSec--;
    if ( m_teamFubenWaitSec >= 0 )
    {
        if ( m_teamFubenWaitSec < 10 )
            SetLabel( GetTrans(m_teamFubenWaitTimeTrans, "timeLabel"), "00:0" + m_teamFubenWaitSec );
        else
            SetLabel( GetTrans(m_teamFubenWaitTimeTrans, "timeLabel"), "00:" + m_teamFubenWaitSec );
        if ( m_teamFubenWaitSec % 10 == 0)
        {
            CTeamFuBenSys.Instance.SendLoadingOverReq();
        }
    }
    else
    {
        SetActive( m_teamFubenWaitTimeTrans, false );
    }
}

/// <summary>
/// The team, friend and own panels are always toggled together.
/// </summary>
public void EnableTeamFubenWindowItem(bool isShow)
{
    SetActive(m_teamRootTrans, isShow);
    SetActive(m_teamFriendRootTrans, isShow);
    SetActive(m_teamOwnRootTrans, isShow);
}

/// <summary>
/// The total is compared with the score target from the current award info. Below the target it
/// uses text 400124 with the total in red, so total 80 against 100 shows "[ff0e0e]80[05d300]/100".
/// At or above the target it uses text 400125 in green.
/// </summary>
public void ShowTeamFightScore()
{
    CTeamFuBenSys.ScoreData scoreData = GameRoot.GetGameSystem<CTeamFuBenSys>().GetScoreData();
    int distTotalScore = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurHuanJingAwardInfo().score;
    SetLabel(GetTrans(m_teamOwnRootTrans, "txt_own_point"), TortaDorTools.AssembleStr(TextData.GetText(400122), scoreData.m_ownScore));
    SetLabel(GetTrans(m_teamFriendRootTrans, "txt_friend_point"), TextData.GetText(400123) + scoreData.m_friendScore);
    if ( scoreData.m_totalScore < distTotalScore )
        SetLabel(GetTrans(m_teamRootTrans, "txt_total_point"), TortaDorTools.AssembleStr(TextData.GetText(400124), "[ff0e0e]" + scoreData.m_totalScore + "[05d300]/" + distTotalScore));
    else
        SetLabel(GetTrans(m_teamRootTrans, "txt_total_point"), TortaDorTools.AssembleStr(TextData.GetText(400125), "[05d300]" + scoreData.m_totalScore + "/" + distTotalScore));
}

/// <summary>
/// m_hp is read as a percentage, so 75 fills the bar to 0.75. With isFrist set, the one-time fields
/// are also filled: the icon, the level, and the name cut to 3 characters plus "..." when it is
/// longer than 3.
/// </summary>
public void ShowFriendHP(bool isFrist = false)
{
    tortador.TWorldRoomMember friendRole = GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo();
    if (friendRole != null)
    {
        CTeamFuBenSys.FriendStatus statusData = GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendStatus();
        SetFillSprite(GetTrans(m_teamFriendRootTrans, "HPValue"), statusData.m_hp / 100.0f);
        if (isFrist)
        {
            SetSprite(GetTrans(m_teamFriendRootTrans, "heroIocn"), GetHeadByAvatar(friendRole.avatar));
            SetLabel(GetTrans(m_teamFriendRootTrans, "lv_label"), friendRole.level);
            string tmpName = "";
            if (friendRole.name.Length > 3)
                tmpName = friendRole.name.Substring(0, 3) + "...";
            else
                tmpName = friendRole.name;

            SetLabel(GetTrans(m_teamFriendRootTrans, "txt_name"), tmpName);
        }
        // m_quited values 1 and 2 each gray the whole panel with their own status text, while the
        // status label itself stays ungrayed. Any other value is treated as still in the game.
        if (statusData.m_quited == 1)
        {
            SetActive(GetTrans(m_teamFriendRootTrans, "txt_status"), true);
            SetLabel(GetTrans(m_teamFriendRootTrans, "txt_status"), TextData.GetText(400126));
            SetGray(m_teamFriendRootTrans, true , false , false);
            SetGray(GetTrans(m_teamFriendRootTrans, "txt_status"), false, false, false);
        }
        else if (statusData.m_quited == 2)
        {
            SetActive(GetTrans(m_teamFriendRootTrans, "txt_status"), true);
            SetLabel(GetTrans(m_teamFriendRootTrans, "txt_status"), TextData.GetText(400127));
            SetGray(m_teamFriendRootTrans, true, false, false);
            SetGray(GetTrans(m_teamFriendRootTrans, "txt_status"), false, false, false);
        }
        else    //游戏中
        {
            SetGray(m_teamFriendRootTrans, false, false, false);
            if (statusData.m_hp <= 0)
            {
                SetGray(GetTrans(m_teamFriendRootTrans, "heroIocn"), true, false, false);
                SetActive(GetTrans(m_teamFriendRootTrans, "txt_status"), true);
                SetLabel(GetTrans(m_teamFriendRootTrans, "txt_status"), TextData.GetText(400128));
                // A DeadFromLive state shows the death notice and is then changed to Dead, so the
                // notice appears once per death. LiveFromDead is handled the same way below.
                if (statusData.m_liveState == CTeamFuBenSys.FriendLiveStateEnum.DeadFromLive)
                {
                    ShowNoticeTips(TextData.GetText(400129));
                    CTeamFuBenSys.Instance.ChangeFriendLiveState(CTeamFuBenSys.FriendLiveStateEnum.Dead);
                }
            }
            else
            {
                SetActive(GetTrans(m_teamFriendRootTrans, "txt_status"), false);
                SetGray(GetTrans(m_teamFriendRootTrans, "heroIocn"), false, false, false);
                if (statusData.m_liveState == CTeamFuBenSys.FriendLiveStateEnum.LiveFromDead)
                {
                    ShowNoticeTips(TextData.GetText(400130));
                    CTeamFuBenSys.Instance.ChangeFriendLiveState(CTeamFuBenSys.FriendLiveStateEnum.Live);
                }
            }
        }
    }
}
/// <summary>
/// Fires only when no notice is already showing and more than 10 kills were added. The total is
/// rounded down to tens, so 47 is shown as 40. The raw total is stored in m_lastFriendKillNum.
/// </summary>
public void CheckPlayFriendKillMonsterTips(int addNum, int totalNum)
{
    if (!m_isShowNoticeTips && addNum > 10)
    {
        int times = (int)(totalNum / 10) * 10;
        ShowNoticeTips(TextData.GetText(400131) + times + TextData.GetText(400132));
        m_lastFriendKillNum = totalNum;
    }
}
/// <summary>
/// Shows the notice, plays the tweens under notice_root, and schedules DisappearNoticeLabel after 3
/// seconds. The flag set here blocks kill-count notices until that hide runs.
/// </summary>
public void ShowNoticeTips(string showStr)
{
    SetActive(GetTrans(m_teamRootTrans, "txt_notice"), true);
    SetLabel(GetTrans(m_teamRootTrans, "txt_notice"), showStr);
    PlayTweensInChildren(GetTrans(m_teamRootTrans,"notice_root"), true);
    Invoke("DisappearNoticeLabel", 3f);
    m_isShowNoticeTips = true;
}
public void DisappearNoticeLabel()
{
    m_isShowNoticeTips = false;
     SetActive(GetTrans(m_teamRootTrans, "txt_notice"), false);
}

//显示完成一个环境关卡的时候，切换下一个环境关卡时候的提示效果
public void ShowPassFinishAnimal()
{
    // Pauses the level time limit flag until the callback 5 seconds later. The pass effect is
    // hidden after 3.5 seconds, before the next-pass notice appears.
    PlayUISound(EnumFightCommonSounds.UI_huanjing_xiayiceng);
    Invoke("ShowPassFinishAnimalCallBack", 5f);
    m_pasueLevelLimitTime = true;
    SetActive(GetTrans(m_teamRootTrans, "fx_ui_cangbaoge_ziti"), true);
    Invoke("DelayDisableNextPassFX", 3.5f);
}

/// <summary>
/// Clears the pause and announces the next pass. The index is raised by one unless m_hasGoToNext is
/// already set, so pass 3 announces 4 when that flag is false and 3 when it is true.
/// </summary>
public void ShowPassFinishAnimalCallBack()
{
    m_pasueLevelLimitTime = false;
    int index = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurrentPass();
    if (!CTeamFuBenSys.Instance.m_hasGoToNext)
        index++;
    ShowNoticeTips(TextData.GetText(400032) + index + TextData.GetText(400134));
}

void DelayDisableNextPassFX()
{
     SetActive(GetTrans(m_teamRootTrans, "fx_ui_cangbaoge_ziti"), false);
}

/// <summary>
/// The first call where the friend panel is inactive but the friend is loaded and has info shows
/// the panel with full setup. Every other call refreshes only the dynamic friend fields. Scores are
/// refreshed either way.
/// </summary>
public void UpdateTeamFuBenShowStatus()
{
    if ( ! m_teamFriendRootTrans.gameObject.activeSelf  && CTeamFuBenSys.Instance.m_friendIsLoad &&
        CTeamFuBenSys.Instance.GetFriendRoleInfo() != null )
    {
        SetActive(m_teamFriendRootTrans, true);
        ShowFriendHP(true);
    }
    else
    {
        ShowFriendHP(false);
    }
    ShowTeamFightScore();
}

/// <summary>
/// Besides toggling bottom_left, it always hides the wait timer and zeroes the count, so the next
/// wait tick drops to -1 and hides the label again.
/// </summary>
public void HideEasyJoyRoot(bool isShow)
{
    SetActive(GetTrans("bottom_left"), isShow);
    SetActive(m_teamFubenWaitTimeTrans, false);
    m_teamFubenWaitSec = 0;
}

#endregion

#region GuildWar
/// <summary>
/// When a guild-war battle moves from fight to fight, the per-second update restarts with a
/// 3-second countdown. CancelInvoke runs before InvokeRepeating so repeated calls never stack two
/// repeating updates. Every other case stops that update and hides the win root.
/// </summary>
void InitGuildWarWindow(){
    if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle && CGuildWarSys.Instance.GetSyncGameState() == CGuildWarSys.SyncGameState.Fight &&
        (CGuildWarSys.Instance.GetGameStateChange() == CGuildWarSys.SynGameStateChange.GoToFightToFight))
    {
        CancelInvoke("GuildWarBattleUpdatePerSecond");
        m_countDownTime = 3;
        InvokeRepeating("GuildWarBattleUpdatePerSecond", 0, 1f);
        return;
    }
    //handle other fuben
    CancelInvoke("GuildWarBattleUpdatePerSecond");
    SetActive(GetTrans("guildwar_battle_win_root"), false);
}
#endregion

}
