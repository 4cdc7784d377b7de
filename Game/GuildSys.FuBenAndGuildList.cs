/*
 * Tracks a guild's daily dungeon fight counts and raises red-point events when they change. It
 * answers queries over chapters and levels, where each level sits in _levelList under the key
 * cityIndex * keyNum + stage. The city and stage the player last picked are stored here and read
 * by getCurFightGuildFuBenLevel and the save-percent methods, so they must be set before those are
 * called. Per-level challenger info and cooldown end times live in two dictionaries that the
 * updateGuildFuBenLevel overloads add to and clear together. The guild join, log, lookup and main
 * list windows are opened through the window manager; a load callback wires their handlers and
 * fills them from cached data or server replies.
 */
using System;
using System.Collections.Generic;
using LitJson;

using UnityEngine;

public partial class GuildSys : ISystem
{
    #region variance

    #region event

    /// <summary>
    /// Moves time from the remaining count to the used count, so their sum stays the same. The
    /// red-point events fire only when the remaining count reaches zero or below, and the main-city
    /// flag then comes from CheckGuildRedPoint rather than a fixed value.
    /// </summary>
    public void SubTodayFightTime(int time)
    {
        this.m_TodayFightTime -= time;
        this.m_alreadyFightTime += time;
        if (this.m_TodayFightTime <= 0)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, CheckGuildRedPoint());
            EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui);
        }
    }

    /// <summary>
    /// Adding time always leaves something to spend, so the main-city red point is raised with a
    /// fixed true instead of being recomputed.
    /// </summary>
    public void AddTodayFightTime(int time)
    {
        this.m_TodayFightTime += time;
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, true);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui);
    }

    /// <summary>
    /// The add-time button works while remaining plus used fights is below free plus buyable
    /// fights. For example, free 3 and buyable 2 give a cap of 5; with 1 remaining and 3 used the
    /// sum is 4, so it returns true, and one more purchase makes it 5, which returns false.
    /// </summary>
    public bool CheckAddTimeBtnIsCanWork()
    {
        int maxTimes = this.m_freeTime + this.m_canBuyTime;
        int curTimes = this.m_TodayFightTime + this.m_alreadyFightTime;
        if (curTimes >= maxTimes)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// True only when the player is in a guild, the player level meets the function's open level,
    /// the guild is level 2 or higher, fights remain today, and some chapter has a value of 1 in
    /// any of the first three slots of m_levelStatusList.
    /// </summary>
    public bool checkHasTimes()
    {
        if (Instance.getGuildInfo() == null)
        {
            return false;
        }

        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GongHuiSystem) && (Instance.getGuildInfo().level >= 2 && this.getTodayFightTime() > 0))
        {
            var list = this._chapterList;

            foreach (var tempList in list)
            {
                // Each chapter's status list is read at indices 0 to 2, so every chapter needs at
                // least three entries.
                if (tempList.m_levelStatusList[0] == 1
                    || tempList.m_levelStatusList[1] == 1
                    || tempList.m_levelStatusList[2] == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    #endregion

    #region page
    public void setMainWindowTouchedChapterIndex(int chapterIndex)
    {
        m_touchedChapterIndex = chapterIndex;
    }

    public int getMainWindowTouchedChapterIndex()
    {
        return m_touchedChapterIndex;
    }

    public void setMainWindowTouchedCityIndex(int cityIndex)
    {
        m_touchedCityIndex = cityIndex;
    }

    public int getMainWindowTouchedCityIndex()
    {
        return m_touchedCityIndex;
    }

    /// <summary>
    /// Returns the stages of the city stored by setMainWindowTouchedCityIndex.
    /// </summary>
    public List<CGuildFuBenLevel> getLevelListOfCurrentSelectCity()
    {
        return getLevelListOfSingleCity(m_touchedCityIndex);
    }

    private void ShowGuildFuBenWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_main_ui_window, true);
    }
    #endregion

    #region fight
    public void setSelectStage(int selectStage)
    {
        m_selectStage = selectStage;
    }

    public int getSelectStage()
    {
        return m_selectStage;
    }

    /// <summary>
    /// The key combines the touched city with the selected stage. City 3 with stage 2 reads key 3 *
    /// keyNum + 2, and the indexer throws if that key is absent.
    /// </summary>
    public CGuildFuBenLevel getCurFightGuildFuBenLevel()
    {
        return _levelList[m_touchedCityIndex * keyNum + m_selectStage];
    }

    /// <summary>
    /// Game types 1 to 3 each map to their own title text; any other value gives an empty string.
    /// </summary>
    public string getWindowTitleByStage(int gameType)
    {
        string text = "";
        switch (gameType)
        {
            case 1:
                text = TextData.GetText(100379);
                break;
            case 2:
                text = TextData.GetText(100380);
                break;
            case 3:
                text = TextData.GetText(100381);
                break;
        }
        return text;
    }
    #endregion

    #region update
    /// <summary>
    /// Stores the chosen level's current finish percent, so it can still be read after
    /// updateGuildFuBenLevel overwrites m_curFinishPercent.
    /// </summary>
    public void saveLastAttackLevelFinishPercent()
    {
        m_lastAttackLevelFinishPercent = _levelList[m_touchedCityIndex * keyNum + m_selectStage].m_curFinishPercent;
    }

    public float getLastAttackLevelFinishPercent()
    {
        return m_lastAttackLevelFinishPercent;
    }

    public void resetLastAttackLevelFinishPercent()
    {
        m_lastAttackLevelFinishPercent = 0.0f;
    }

    /// <summary>
    /// Same as the level snapshot, but for the whole touched city, taken from the chapter's
    /// m_cityFinishPercent through getTotalRatioOfSingleCity.
    /// </summary>
    public void saveLastAttackCityFinishPercent()
    {
        m_lastAttakCityFinishiPercent = getTotalRatioOfSingleCity(m_touchedCityIndex);
    }

    public float getLastAttackCityFinishPercent()
    {
        return m_lastAttakCityFinishiPercent;
    }

    public void resetLastAttackCityFinishPercent()
    {
        m_lastAttakCityFinishiPercent = 0.0f;
    }

    /// <summary>
    /// Clears the request flag and rebuilds the static chapter and level data through
    /// InitFuBenStaticData.
    /// </summary>
    public void ClearGuildFuBenData()
    {
        m_isRequestNedData = false;
        InitFuBenStaticData();
    }

    #endregion

    #region level search
    /// <summary>
    /// A chapter is shown when its limit level is at most one above the guild level. A level-2
    /// guild sees chapters with limit 3 or lower, so the next locked chapter can be shown too.
    /// </summary>
    public List<CGuildFuBenChapter> getAllShowChapterList()
    {
        var list = new List<CGuildFuBenChapter>();
        for (var index = 0; index < _chapterList.Count; index++)
        {
            if (_chapterList[index].m_limitLevel <= m_data.m_guildInfo.level + 1)
            {
                list.Add(_chapterList[index]);
            }
        }
        return list;
    }

    /// <summary>
    /// Returns the dictionary itself rather than a copy, so changes a caller makes alter this
    /// system's level state.
    /// </summary>
    public Dictionary<int, CGuildFuBenLevel> getAllLevelList()
    {
        return _levelList;
    }

    /// <summary>
    /// chapterIndex is 1-based: index 1 reads _chapterList[0]. Values above the chapter count log
    /// an error and return null.
    /// </summary>
    public List<int> getCityIndexListByChapterIndex(int chapterIndex)
    {
        if (_chapterList.Count < chapterIndex)
        {
            CDebug.LogError("getGuildFuBenChapterByIndex chapterIndex is error, id = " + chapterIndex);
            return null;
        }
        return _chapterList[chapterIndex - 1].m_cityIndexList;
    }

    public CGuildFuBenChapter getChapterDataByChapterIndex(int chapterIndex)
    {
        if (_chapterList.Count < chapterIndex)
        {
            CDebug.LogError("getGuildFuBenChapterByIndex chapterIndex is error, id = " + chapterIndex);
            return null;
        }
        return _chapterList[chapterIndex - 1];
    }

    /// <summary>
    /// One entry per city in the chapter, always the city's stage-1 level, at key cityIndex *
    /// keyNum + 1.
    /// </summary>
    public List<CGuildFuBenLevel> getCityListByChapterIndex(int chapterIndex)
    {
        var tempIndexList = getCityIndexListByChapterIndex(chapterIndex);
        var levelList = new List<CGuildFuBenLevel>();
        foreach (var cityIndex in tempIndexList)
        {
            levelList.Add(_levelList[cityIndex * keyNum + 1]);
        }
        return levelList;
    }
    
    /// <summary>
    /// Unlike the direct indexer reads elsewhere, a missing city/stage pair gives null here.
    /// </summary>
    public CGuildFuBenLevel getLevelByCityAndStage(int cityIndex, int stage)
    {
        if (_levelList.ContainsKey(cityIndex * keyNum + stage))
        {
            return _levelList[cityIndex * keyNum + stage];
        }
        return null;
    }

    /// <summary>
    /// Always returns THREE_STAGE entries for stages 1 to 3 in order, with null for any stage not
    /// in _levelList.
    /// </summary>
    public List<CGuildFuBenLevel> getLevelListOfSingleCity(int cityIndex)
    {
        var levelList = new List<CGuildFuBenLevel>();
        for (var index = 1; index <= THREE_STAGE; index++) {
            levelList.Add(getLevelByCityAndStage(cityIndex, index));
        }
        return levelList;
    }

    /// <summary>
    /// Linear scan over every level, because _levelList is keyed by city and stage, not by level
    /// ID.
    /// </summary>
    public CGuildFuBenLevel getLevelByLevelID(int levelID)
    {
        foreach (var temp in _levelList.Values)
        {
            if (temp.m_ID == levelID)
            {
                return temp;
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the first chapter that contains the city and returns the value at the same position in
    /// m_cityFinishPercent. For example, a city second in m_cityIndexList returns
    /// m_cityFinishPercent[1]. A city in no chapter gives 0.
    /// </summary>
    public float getTotalRatioOfSingleCity(int cityIndex)
    {
        foreach (var temp in _chapterList)
        {
            if (temp.m_cityIndexList.Contains(cityIndex))
            {
                var cityListForIndex = temp.m_cityIndexList;
                for (var index = 0; index < cityListForIndex.Count; index++)
                {
                    if (cityListForIndex[index] == cityIndex)
                    {
                        var finishRatio = temp.m_cityFinishPercent[index];
                        return finishRatio;
                    }
                }
            }
        }
        return 0.0f;
    }

    /// <summary>
    /// Applies a fight result: stores the new percent and boss HP, marks the level as not in a
    /// fight, and drops its challenger entry and cooldown so the level can be entered again.
    /// </summary>
    public void updateGuildFuBenLevel(int cityIndex, int stage, float finishPercent, long bossHp)
    {
        _levelList[cityIndex * keyNum + stage].m_curFinishPercent = finishPercent;
        _levelList[cityIndex * keyNum + stage].m_BossRemainHP = bossHp;
        _levelList[cityIndex * keyNum + stage].m_isInFightNow = false;
        this.RemoveChangerInfo(_levelList[cityIndex * keyNum + stage].m_ID);
        this.RemoveCDTimeByLevelID(_levelList[cityIndex * keyNum + stage].m_ID);
    }

    /// <summary>
    /// Applies the server's map state. curr_schedule is divided by 100, so 75 becomes 0.75. Status
    /// 1 marks the level as in a fight and records the challenger under map.mapID.
    /// </summary>
    public void updateGuildFuBenLevel(int cityIndex, int stage, tortador.AttackMap map)
    {
        float finishPer = map.curr_schedule / 100.0f;
        long bossRemain = map.boss_hp64;
        _levelList[cityIndex * keyNum + stage].m_curFinishPercent =finishPer;
        _levelList[cityIndex * keyNum + stage].m_BossRemainHP = bossRemain;
        // Any status other than 1 counts as not in a fight; in that case the challenger and
        // cooldown entries are left as they are.
        _levelList[cityIndex * keyNum + stage].m_isInFightNow = map.status == 1? true : false;
        if (map.status == 1)
        {
            this.AddChangerInfo(map.mapID, map.info);
        }
    }

    /// <summary>
    /// Entering a fight with challenger info records the challenger and starts a cooldown of the
    /// level's full m_timeLimit. Entering without info changes only the flag. Leaving a fight
    /// clears both the challenger entry and the cooldown.
    /// </summary>
    public void updateGuildFuBenLevel(int cityIndex, int stage, bool isInFight , tortador.ChallengerInfo info = null)
    {
        _levelList[cityIndex * keyNum + stage].m_isInFightNow = isInFight;
        if (isInFight)
        {
            if (null != info)
            {
                this.AddChangerInfo(_levelList[cityIndex*keyNum + stage].m_ID, info);
                this.AddCurLevelCD(_levelList[cityIndex * keyNum + stage].m_ID, _levelList[cityIndex * keyNum + stage].m_timeLimit); 
            }
        }
        else
        {
            this.RemoveChangerInfo(_levelList[cityIndex * keyNum + stage].m_ID);
            this.RemoveCDTimeByLevelID(_levelList[cityIndex * keyNum + stage].m_ID);
        }
    }
    #endregion





    /// <summary>
    /// The ratio is kept as a whole-number percent; EnableGuildInspire divides it by 100.
    /// </summary>
    public void setBuffAddRatio(int ratio)
    {
        m_buffAddRatio = ratio;
    }

    public int getBuffAddRatio()
    {
        return m_buffAddRatio;
    }

    public void EnableGuildInspire(CPlayer player)
    {
        // The level's game type doubles as the buff ID, and the ratio becomes a scale, so a ratio
        // of 20 applies 0.2.
        this.HandleBuffEffect(player, this.getCurFightGuildFuBenLevel().m_gameType, this.m_buffAddRatio/100f);
    }

    /// <summary>
    /// Buff 1 scales attack, buff 2 scales both defenses and max HP, and buff 3 scales all four.
    /// Other IDs change nothing. Whenever max HP is scaled, current HP is reset to the max HP
    /// total, truncated to long.
    /// </summary>
    public void HandleBuffEffect(CPlayer player, int bufID, float coef)
    {
        var playerProps = player.m_creatureData;
        switch (bufID)
        {
            case 1:
                this.ModifyAttributeTotalValue(playerProps.m_physicalAttack, coef);
                break;

            case 2:
                this.ModifyAttributeTotalValue(playerProps.m_physicalDefense, coef);
                this.ModifyAttributeTotalValue(playerProps.m_magicDefense, coef);
                // Max HP holds a double, so the float coef is widened to match the generic
                // parameter.
                this.ModifyAttributeTotalValue<double>(playerProps.m_maxHP, coef);
                playerProps.m_currentHP = (long)playerProps.m_maxHP.m_totalValue;
                break;

            case 3:
                this.ModifyAttributeTotalValue(playerProps.m_physicalAttack, coef);
                this.ModifyAttributeTotalValue(playerProps.m_physicalDefense, coef);
                this.ModifyAttributeTotalValue(playerProps.m_magicDefense, coef);
                this.ModifyAttributeTotalValue<double>(playerProps.m_maxHP, coef);
                playerProps.m_currentHP = (long)playerProps.m_maxHP.m_totalValue;
                break;
        }
    }

    /// <summary>
    /// Each call overwrites m_tempTotalScale, so applying a buff twice does not stack.
    /// </summary>
    private void ModifyAttributeTotalValue<T>(CreatureData.CreatureValue<T> attributeValue, T coef)
    {
        attributeValue.m_tempTotalScale = coef;
    }


    #region CheckCDTime


    /// <summary>
    /// The first challenger stored for a level is kept; later adds for the same level ID are
    /// ignored until RemoveChangerInfo runs.
    /// </summary>
    public void AddChangerInfo(int levelID, tortador.ChallengerInfo roleInfo)
    {
        if (!this.m_challengerInfoDic.ContainsKey(levelID))
        {
            this.m_challengerInfoDic.Add(levelID, roleInfo);
        }
    }

    public void RemoveChangerInfo(int levelID)
    {
        if (this.m_challengerInfoDic.ContainsKey(levelID))
        {
            this.m_challengerInfoDic.Remove(levelID);
        }
    }

    public void ClearChangerInfo()
    {
        this.m_challengerInfoDic.Clear();
    }

    public tortador.ChallengerInfo getChangeInfo(int levelID)
    {
        if (this.m_challengerInfoDic.ContainsKey(levelID))
        {
            return this.m_challengerInfoDic[levelID];
        }
        return null;
    }

    /// <summary>
    /// Starts a cooldown only for a level that has none and is marked in a fight, using its full
    /// m_timeLimit. getLevelByLevelID must find the level ID.
    /// </summary>
    public void CheckLevelIsNeedCDTime(int levelID)
    {
        if (!this.m_CDTimeDic.ContainsKey(levelID))
        {
            var levelConfig = this.getLevelByLevelID(levelID);
            if (levelConfig.m_isInFightNow)
            {
                this.AddCurLevelCD(levelID, levelConfig.m_timeLimit);
            }
        }
    }

    /// <summary>
    /// Inserts a new end time, or replaces an existing one for the level.
    /// </summary>
    public void AddCDTimeQueue(int levelID, int time)
    {
        if (!this.m_CDTimeDic.ContainsKey(levelID))
        {
            this.m_CDTimeDic.Add(levelID, time);
        }
        else
        {
            this.m_CDTimeDic[levelID] = time;
        }
    }

    /// <summary>
    /// Example: if the game clock is 1000 seconds past the epoch and leftTime is 300, the stored
    /// end is 1300.
    /// </summary>
    public void AddCurLevelCD(int levelID, int leftTime)
    {
        var tempTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        // The cooldown end is stored as seconds since 1970-01-01 on the game clock plus the
        // remaining time, so it stays comparable across midnight.
        var curTime = (int)(tempTime - new DateTime(1970, 1, 1)).TotalSeconds + leftTime;
        this.AddCDTimeQueue(levelID, curTime);
    }

    public bool CheckLevelInCD(int levelID)
    {
        var tempTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        // This compares against seconds since 1970-01-01, the same scale AddCurLevelCD stores. The
        // level counts as in cooldown only while the stored end is still ahead of now.
        var curTime = (int)(tempTime - new DateTime(1970, 1, 1)).TotalSeconds;
        if (this.m_CDTimeDic.ContainsKey(levelID))
        {
            // With an end of 1300, at second 1299 the difference is 1, so the level is still in
            // cooldown. At 1300 the difference is 0, so the entry is removed and false is
            // returned.
            if (this.m_CDTimeDic[levelID] - curTime > 0)
            {
                return true;
            }
            else
            {
                // Expired entries are removed here, lazily, when they are first checked after
                // running out.
                this.m_CDTimeDic.Remove(levelID);
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public void RemoveCDTimeByLevelID(int levelID)
    {
        if (this.m_CDTimeDic.ContainsKey(levelID))
        {
            this.m_CDTimeDic.Remove(levelID);
        }
    }

    /// <summary>
    /// Returns the seconds left until the stored end; this is zero or negative once expired. The
    /// level must have an entry, or the dictionary indexer throws KeyNotFoundException, so check
    /// with CheckLevelInCD first.
    /// </summary>
    public int GetCDTimeByLevelID(int LevelID)
    {
        var tempTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        var curTime = (int)(tempTime - new DateTime(1970, 1, 1)).TotalSeconds;
        return this.m_CDTimeDic[LevelID] - curTime;

    }
    #endregion



    #endregion

    #region function

    #region common function

    /// <summary>
    /// Lays a string out vertically by putting a newline after each character, so "ab" becomes
    /// "a\nb\n". When any of the regional flags is set and the language is not ZN, the text is
    /// returned unchanged.
    /// </summary>
    public string changeStringToVectical(string targetStr)
    {
        if ((LocalSys.Instance.IsSMT()) && (MultilingualSys.Instance.GetLang() != LangEnum.ZN))
        {
            return targetStr;
        }

        if ((LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea()) &&
            MultilingualSys.Instance.GetLang() != LangEnum.ZN)
        {
            return targetStr;
        }


        if (targetStr == "")
        {
            return "";
        }
        var tempChar = targetStr.ToCharArray();
        var tempStr = "";
        for (var index = 0; index < tempChar.Length; index++)
        {
            // With IsMIRALIO set, newlines go only after spaces, so "ab cd" becomes "ab \ncd" and
            // words stay on one line.
            if (LocalSys.Instance.IsMIRALIO)
            {
                if (tempChar[index] == ' ')
                {
                    tempStr += tempChar[index] + "\n";
                }
                else
                {
                    tempStr += tempChar[index];
                }
            }
            else
            {
                tempStr += tempChar[index] + "\n";
            }
        }
        return tempStr;
    }

    /// <summary>
    /// Indices 100 and above give an empty string. Up to m_pullGuildNum, one text entry at 171045 +
    /// index is used. Above it, two entries are joined, one for index / m_pullGuildNum and one for
    /// index % m_pullGuildNum.
    /// </summary>
    public string getNumChineseText(int index)
    {
        var str = "";
        if (index < 100)
        {
            if (index > m_pullGuildNum)
            {
                str = TextData.GetText(171045 + index / m_pullGuildNum) + TextData.GetText(171045 + index % m_pullGuildNum);
            }
            else
            {
                str = TextData.GetText(171045 + index);
            }
        }
        return str;
    }

    /// <summary>
    /// Parses the part before the first underscore, so "12_5" gives 12 and "7" gives 7. An empty
    /// string gives -1, and a non-numeric prefix makes int.Parse throw.
    /// </summary>
    public int splitStr(string targetStr)
    {
        if (targetStr == "")
        {
            return -1;
        }
        var strings = targetStr.Split('_');
        return int.Parse(strings[0]);

    } 
    #endregion

    #region join window

    /// <summary>
    /// The callback runs once the window is available. Showing it wires the apply handler, fills
    /// recruit info when guild data exists, and sets join type 0, which OnJoinWindowApply checks.
    /// Hiding it clears the window's delegates.
    /// </summary>
    private void ShowJoinGuildWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_join_ui_window, RessType.RT_Window, show,0, "", () =>
        {
            var guildWindow = this.GetGuildJoinWindow();
            if (NullUtil.IsNull(guildWindow))
            {
                CDebug.LogError("get guild join window error");
                return;
            }

            if (show)
            {
                guildWindow.m_onApplyClicked = OnJoinWindowApply;
                if (m_data != null && m_data.m_guildInfo != null)
                {
                    guildWindow.RefreshRecruit(
                        m_data.m_guildInfo.name,
                        EnumText.ET_Guild350,
                        m_data.m_guildInfo.newer_fight,
                        CheckCanRecruit());
                }

                UpdatePerSecond();
                m_joinWindowType = 0;
            }
            else
            {
                guildWindow.ClearDelegate();
            }
        });

    }

    /// <summary>
    /// Only join type 0 with CheckCanRecruit passing sends a recruit request. The reply closes the
    /// window, stamps recruit_time with the current Unix time, and shows a tip.
    /// </summary>
    private void OnJoinWindowApply()
    {
        NetMsgCallBack netBack = null;
        if (m_joinWindowType == 0)
        {
            if (CheckCanRecruit())
            {
                if (null == netBack)
                {
                    netBack = delegate (tortador.SCPackage msg)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_join_ui_window, false);

                        m_data.m_guildInfo.recruit_time = (int)TortaDorTools.GetNowUnixTime();

                        WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild359));
                    };
                }
                SendRecruit(netBack);
            }
        }
    }

    /// <summary>
    /// Returns null when the window is not loaded or is not a HandleGuildJoinWindow; only the type
    /// mismatch is logged.
    /// </summary>
    private HandleGuildJoinWindow GetGuildJoinWindow()
    {
        var window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_join_ui_window);
        if (NullUtil.IsNull(window))
        {
            return null;
        }

        var guildWindow = window as HandleGuildJoinWindow;
        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("open guild window error");
            return null;
        }
        return guildWindow;
    }
    #endregion

    #region log window
    /// <summary>
    /// Logs are fetched from the server only while m_data.m_guildLogs is null. After that the
    /// cached list is shown, and SetGuildLog keeps it up to date.
    /// </summary>
    private void ShowGuildLogWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_log_ui_window, RessType.RT_Window, show, 0, "", () =>
        {
            var guildWindow = this.GetGuildLogWindow();
            if (NullUtil.IsNull(guildWindow))
            {
                CDebug.LogError("open guild window error");
                return;
            }

            if (show)
            {
                if (NullUtil.IsNull(m_data.m_guildLogs))
                {
                    NetMsgCallBack netBack = null;
                    if (null == netBack)
                    {
                        netBack = delegate (tortador.SCPackage msg)
                        {
                            m_data.m_guildLogs = msg.body.guildReadLogRsp.logs;
                            guildWindow.RefreshLogWindow(m_data.m_guildLogs);
                        };
                    }


                    PullGuildLog(netBack);
                }
                else
                {
                    guildWindow.RefreshLogWindow(m_data.m_guildLogs);
                }
            }
            else
            {
                guildWindow.ClearDelegate();
            }
        });
    }

    /// <summary>
    /// Redraws from the cache only; if the log window is not loaded, nothing happens.
    /// </summary>
    private void RefreshGuildLogWindow()
    {
        var guildWindow = this.GetGuildLogWindow();
        if (NullUtil.IsNull(guildWindow))
        {
            return;
        }

        guildWindow.RefreshLogWindow(m_data.m_guildLogs);

    }

    private HandleGuildLogWindow GetGuildLogWindow()
    {
        var window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_log_ui_window);
        if (NullUtil.IsNull(window))
        {
            return null;
        }

        var guildWindow = window as HandleGuildLogWindow;
        if (NullUtil.IsNull(guildWindow))
        {
            return null;
        }

        return guildWindow;
    }

    /// <summary>
    /// Stores the server's log list in the cache, doing nothing when there is no guild data yet.
    /// </summary>
    private void SetGuildLog(tortador.SCPackage msg)
    {
        if (null == m_data)
        {
            return;
        }
        m_data.m_guildLogs = msg.body.guildReadLogRsp.logs;
    }
    #endregion

    #region look up window

    /// <summary>
    /// The stored zid is passed to ShowWatchUI when a lookup member's head is clicked. ViewGuild
    /// resets it to 0.
    /// </summary>
    public void SetLookUpZid(int zid)
    {
        m_zid = zid;
    }

    /// <summary>
    /// state goes to the window manager as the show type; ViewGuildWar passes 1 when it supplies a
    /// war rank.
    /// </summary>
    private void ShowLookupGuildWindow(bool show = true, int state = 0)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_lookup_ui_window, RessType.RT_Window, show,state, "", () =>
        {
            var guildWindow = this.GetGuildLookUpWindow();
            if (NullUtil.IsNull(guildWindow))
            {
                CDebug.LogError("open guild window error");
                return;
            }

            if (show)
            {
                RefreshGuildLookUpWIndow(m_curPreviewGuild);
            }
            else
            {
                guildWindow.ClearDelegate();
            }
        });
    }

    /// <summary>
    /// Refreshes only when the window is open, so data arriving for a closed window is ignored.
    /// </summary>
    private void RefreshGuildLookUpWIndow(tortador.SCGuildPreviewRsp data)
    {
        var guildWindow = this.GetGuildLookUpWindow();
        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("get guild main window error");
            return;
        }

        if (guildWindow.m_open)
        {
            guildWindow.RefreshWindow(data);
        }
    }

    private void ShowWatchUIByRid(int rid, Transform trans, Transform cam)
    {
        var member = GetPreviewGuildMember(rid);
        if (NullUtil.IsNull(member))
        {
            CDebug.LogError("no this member " + rid);
            return;
        }

        this.ShowWatchUI(member.rid, member.name, member.level, member.avatar, member.vip, trans, cam, m_zid);
    }

    /// <summary>
    /// Rewires the head-click handler every time the window is fetched, so the handler is set
    /// whenever this getter finds the window.
    /// </summary>
    private HandleGuildLookupWindow GetGuildLookUpWindow()
    {
        var window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_lookup_ui_window);
        if (NullUtil.IsNull(window))
        {
            CDebug.LogError("open guild window error");
            return null;
        }

        var guildWindow = window as HandleGuildLookupWindow;
        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("open guild window error");
            return null;
        }

        guildWindow.m_onHeadClicked = this.ShowWatchUIByRid;

        return guildWindow;
    }
    #endregion

    #region main window
    /// <summary>
    /// When no guild list is loaded yet, the window is not opened here. A flag is set instead and a
    /// data pull is started, which the pull's handling can use to open it later. Hiding closes the
    /// window first and then clears its delegates.
    /// </summary>
    public void ShowMainGuildWindow(bool showOther = true, bool show = true)
    {
        if (show)
        {
            if (NullUtil.IsNull(m_guilds))
            {
                m_needShowMainGuildWindow = true;
                PullGuildData();
            }
            else
            {
                OpenMainGuildWindow(showOther);
            }
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_main_ui_window, show);

            var guildWindow = this.GetGuildMainWindow();
            if (NullUtil.IsNull(guildWindow))
            {
                CDebug.LogError("open guild window error");
                return;
            }

            guildWindow.ClearDelegate();
        }
    }

    private void OpenMainGuildWindow(bool showOther = true)
    {
        // The list is refreshed through PullGuildListInTime before the window is shown. Once the
        // window loads, its eight button handlers are wired and it is filled from m_guilds.
        Instance.PullGuildListInTime(delegate
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_main_ui_window, RessType.RT_Window, true, 0, "", () =>
            {
                var guildWindow = this.GetGuildMainWindow();
                if (NullUtil.IsNull(guildWindow))
                {
                    CDebug.LogError("open guild window error");
                    return;
                }

                guildWindow.m_onCreateClicked = this.CreateGuild;
                guildWindow.m_onOneKeyJoinClicked = this.OneKeyJoinGuild;
                guildWindow.m_onSearchClicked = this.SearchGuild;
                guildWindow.m_onApplyClicked = this.ApplyJoinGuild;
                guildWindow.m_onViewClicked = this.ViewGuild;
                guildWindow.m_onLoadBtnClicked = this.LoadMoreGuild;
                guildWindow.m_onHeadClicked = ShowWatchUIByGid;
                guildWindow.m_onInputStrChanged = OnInputChanged;

                guildWindow.ShowOther(showOther);
                RefreshGuildMainWindow(m_guilds);
            });
        });
    }

    /// <summary>
    /// Clearing the search box restores the full pulled list in place of search results.
    /// </summary>
    private void OnInputChanged(string str)
    {
        if (str == "")
        {
            RefreshGuildMainWindow(m_guilds);
        }
    }

    private void CreateGuild()
    {
        this.ShowCreateGuildWindow(true);
    }

    /// <summary>
    /// A reply gid of zero or less gives a tip window that only closes itself. A positive gid shows
    /// a success tip with the guild name, whose confirm calls OnHaveGuild.
    /// </summary>
    private void OneKeyJoinGuild()
    {
        SendOneKeyJoinGuild(delegate (tortador.SCPackage msg)
        {
            if (msg.body.guildOneKeyAddRsp.gid <= 0)
            {
                ShowGuildTipsWindow(true,
                    TextData.GetText(EnumText.ET_Guild357),
                    TextData.GetText(EnumText.ET_Guild334),
                    () => ShowGuildTipsWindow(false, "", "", null, null),
                    null);
            }
            else
            {
                ShowGuildTipsWindow(true,
                    TextData.GetText(EnumText.ET_Guild354),
                    TextData.GetText(EnumText.ET_Guild338, new string[] { msg.body.guildOneKeyAddRsp.name }),
                    () => OnHaveGuild(),
                    null);
            }
        });
    }

    /// <summary>
    /// Search results are kept in m_searchedGuilds, separate from m_guilds, and shown with isSearch
    /// set. An empty name simply redraws m_guilds.
    /// </summary>
    private void SearchGuild(string name)
    {
        if (name.Equals(""))
        {
            RefreshGuildMainWindow(m_guilds);
            return;
        }

        NetMsgCallBack netBack = null;

        string keyWord = name;

        if (null == netBack)
        {
            netBack = delegate (tortador.SCPackage msg)
            {
                m_searchedGuilds = msg.body.guildSearchRsp.items;
                RefreshGuildMainWindow(m_searchedGuilds,true);
            };
        }

        SendSearchGuild(keyWord, netBack);
    }

    /// <summary>
    /// The guild must be in the locally pulled list. Its notice and fight requirement are fetched
    /// and shown in a confirm dialog, with default text when the notice is empty. The join request
    /// is sent only if CheckCombatValue accepts that requirement.
    /// </summary>
    private void ApplyJoinGuild(int guildID)
    {
        tortador.GuildListItem guild = GetGuild(guildID);
        if (NullUtil.IsNull(guild))
        {
            CDebug.LogError("no this guild " + guildID);
            return;
        }

        PullAppliedGuildInfo(guildID, delegate (tortador.SCPackage msg)
        {
            string strNotice = msg.body.guildApplyInfoRsp.notice;
            if (strNotice.Equals(""))
            {
                strNotice = TextData.GetText(EnumText.ET_Guild363);
            }

            ShowGuildTips2Window(guild.name, strNotice, msg.body.guildApplyInfoRsp.fight, delegate
            {
                if (CheckCombatValue(msg.body.guildApplyInfoRsp.fight))
                {
                    SendJoinGuild(guildID, delegate (tortador.SCPackage msg1)
                    {
                        ShowGuildTips2Window(false);
                        // A reply gid of 0 shows the tip that only closes itself; any other gid
                        // shows the tip whose confirm calls OnHaveGuild.
                        if (msg1.body.guildApplyRsp.gid == 0)
                        {
                            ShowGuildTipsWindow(true,
                                TextData.GetText(EnumText.ET_Guild355),
                                TextData.GetText(EnumText.ET_Guild339, new string[] { guild.name }),
                                () => ShowGuildTipsWindow(false, "", "", null, null),
                                null);
                        }
                        else
                        {
                            ShowGuildTipsWindow(true,
                                TextData.GetText(EnumText.ET_Guild354),
                                TextData.GetText(EnumText.ET_Guild338, new string[] { guild.name }),
                                () => OnHaveGuild(),
                                null);
                        }
                    });
                }
                else
                {
                    WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild337));
                }
            },true);

        });
    }

    /// <summary>
    /// Plain guild viewing always uses zid 0, so later head clicks in the lookup window open watch
    /// UI without a zone.
    /// </summary>
    public void ViewGuild(int guildID)
    {
        SendPreviewGuild(guildID,0,delegate (tortador.SCPackage msg)
        {
            m_curPreviewGuild = msg.body.guildPreviewRsp;
            SortGuildPreviewMember();
            Instance.SetLookUpZid(0);
            ShowLookupGuildWindow();
        });
    }

    /// <summary>
    /// A positive war rank overwrites the preview's rank and switches the lookup window to show
    /// type 1. The zid is used both for the preview request and for later watch UI calls.
    /// </summary>
    public void ViewGuildWar(int guildID, int guildWarRank = 0, int zid = 0)
    {
        SendPreviewGuild(guildID, zid, delegate(tortador.SCPackage msg)
        {
            m_curPreviewGuild = msg.body.guildPreviewRsp;
            SortGuildPreviewMember();
            var showType = 0;
            if (guildWarRank > 0)
            {
                showType = 1;
                this.m_curPreviewGuild.rank = guildWarRank;
            }
            Instance.SetLookUpZid(zid);
            ShowLookupGuildWindow(true,showType);
        });
    }

    /// <summary>
    /// The request uses the current offset, and the offset then moves forward by the number of
    /// items returned. For example, 20 plus 10 items gives 30. A negative offset is reset to 0
    /// before the count is added, so -1 followed by 20 items gives 20.
    /// </summary>
    private void LoadMoreGuild()
    {
        PullGuildList(m_curPulledGuildOff, delegate (tortador.SCPackage msg)
        {
            if (NullUtil.IsNull(m_guilds))
            {
                m_guilds = new List<tortador.GuildListItem>();
            }
            AddGuilds(msg.body.guildListRsp.items);

            if (m_curPulledGuildOff < 0)
            {
                m_curPulledGuildOff = 0;
            }
            m_curPulledGuildOff += msg.body.guildListRsp.items.Count;
            RefreshGuildMainWindow(m_guilds);
        }, m_pullGuildNum);

    }

    /// <summary>
    /// Opens the watch UI for the guild's leader, using the list item's leader fields, with vip and
    /// zid both 0.
    /// </summary>
    private void ShowWatchUIByGid(int guildID, Transform trans, Transform cam, int icoId = 0)
    {
        tortador.GuildListItem guild = GetGuild(guildID);
        if (NullUtil.IsNull(guild))
        {
            CDebug.LogError("no this guild " + guildID);
            return;
        }

        this.ShowWatchUI(guild.leader, guild.leader_name, guild.leader_level, icoId, 0, trans, cam, 0);
    }

    /// <summary>
    /// Draws only when the window is open. The third argument is true when the list holds at least
    /// m_guildNum guilds.
    /// </summary>
    private void RefreshGuildMainWindow(List<tortador.GuildListItem> guilds,bool isSearch = false)
    {
        var guildWindow = this.GetGuildMainWindow();
        if (NullUtil.IsNull(guildWindow))
        {
            return;
        }

        if (guildWindow.m_open)
        {
            guildWindow.RefreshWindow(guilds, isSearch, guilds.Count >= m_guildNum);
        }
    }

    private HandleGuildMainWindow GetGuildMainWindow()
    {
        var window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_main_ui_window);
        if (NullUtil.IsNull(window))
        {
            return null;
        }

        var guildWindow = window as HandleGuildMainWindow;

        if (NullUtil.IsNull(guildWindow))
        {
            return null;
        }

        return guildWindow;
    }

    /// <summary>
    /// Forwards to the three-argument overload with Vector3.zero, 0 and false.
    /// </summary>
    private void ShowGuildMemberOpWindow(bool show = true)
    {
        this.ShowGuildMemberOpWindow(Vector3.zero, 0, false);
    }
    #endregion
    #endregion

    #region field

    /// <summary>
    /// The number of stages per city, which getLevelListOfSingleCity walks from 1 to this value.
    /// </summary>
    private const int THREE_STAGE = 3;

    #endregion
}
