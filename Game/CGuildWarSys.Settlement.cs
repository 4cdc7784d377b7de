/*
 * Runs the client side of a guild war's timeline once a GM start time arrives. GMStartGuildWar
 * turns the start minute into a day of the week and seconds within the day, and entering Idle then
 * registers, for every scene and each of its four rounds, timers that move the sync state through
 * Prepare and Match and then settle the round. Every state change goes through
 * ChangeSyncGameState, whose handlers accept a new state only from certain current ones. After the
 * fourth round of a scene a coroutine waits, shows stage result text chosen by scene, outcome and
 * rank, and re-enters the next scene with per-battle data cleared. m_gmSeq ties each timer to the
 * start that registered it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using tortador;
using LitJson;
using UnityEngine;
using Debug = UnityEngine.Debug;

public partial class CGuildWarSys : ISystem
{
    private void TestNoSever()
    {
    }

    /// <summary>
    /// The ISGW context is cleared before sending; a reply with a nonzero time restarts the
    /// timeline, and the main window opens in either case.
    /// </summary>
    public void SendGMStartGuildTime()
    {
        SetISGuildWarContext(false);
        NetMsgCallBack action = (msg) =>
        {
            if (msg.body.gwarGMTimeRep.time != 0)
            {
                GMStartGuildWar(msg.body.gwarGMTimeRep.time);
            }
            OpenGuildWarMainWindow();
        };
        SendNetMsg((CS_CMD) tortador.CS_CMD.CS_LOGIC_CMD_GWAR_GM_TIME, null, action);
    }

    //公会战类型为国战时,需求是gm在目的时间前5秒,服务器才会开始匹配
    //这个需求导致服务器和客户端的时间线无法吻合
    public void SendGMStartISGuildWarTime()
    {
        // The context is set before sending so the reply is handled as ISGW; the second callback
        // given to SendNetMsg sets it back to false.
        SetISGuildWarContext(true);
        SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_GM_TIME, null, msg =>
        {
            if (msg.body.gwarGMTimeRep.time != 0)
            {
                GMStartGuildWar(msg.body.gwarGMTimeRep.time);
            }
            OpenGuildWarMainWindow();
        }, () =>
        {
            SetISGuildWarContext(false);
        });
    }

    public void GMStartGuildWar(int startTime)
    {
        //如果是国战，先取消倒计时和摧毁结算界面
        if (GetIsISGuildWar())
        {
            winReset();
        }

        // CancelInvoke with no argument drops every pending Invoke on this component, including a
        // queued DelayHandleRoundOverNetReq.
        CancelInvoke();
        ClearBattleData();
        ResetAttackCityAllNetData();
        // Cleared so the next entry into Idle registers timers for this start.
        m_bCheckRegisterGameTimer = false;
        m_curFightScene = 1;
        m_curFightRound = 1;

        //这里由于公会战里抓取pk的时候服务器的向前移动6秒的逻辑
        //所以这里需要把战斗倒计时时间加上
        int roundTime = 0;
        int hour = 0;
        int min = 0;
        int attackBeginMin = startTime;
        // The end minute is the start plus the difference of two configured values, both read in
        // minutes from ConstantsData.
        int attackEndMin = startTime + (int) ConstantsData.GetValue(800711) - (int) ConstantsData.GetValue(800710); //服务器以系数加时的
        //开始时间计算
        roundTime = attackBeginMin - attackBeginMin / 1440 * 24 * 60;
        hour = roundTime / 60;
        min = roundTime % 60;
        if (!m_isISGuildWarFlag)
        {
            //攻城战计时
            m_attackCityFightTime = (attackEndMin - attackBeginMin) * 60; //计算时长,以秒为单位
            m_attackCityStartTime = hour * 3600 + min * 60; //计算周几开始,从星期日0点开始积累
            // Days are numbered from 1 after adding one, so a result of 7 wraps to 0 to match
            // Sunday being 0.
            m_attackCityOpenDay = (attackBeginMin / 1440) + 1; //开始时间是周几,周日是0,周一是1,封印服是7,需要重制成0
            if (m_attackCityOpenDay == 7)
                m_attackCityOpenDay = 0;
        }


        // Battle start is the start minute moved later by fixed and configured minutes; e.g.
        // startTime 2010 with a configured difference of 20 gives 2035, which is 595 minutes into
        // the day, so m_battleStartTime is 35700 and m_battleOpenDay is 2.
        int battleBeginMin = 0;
        //国战的开始时间是将配对的时间点往后推5分钟,所以战斗开始的时间也会向后推5分钟
        if (!m_isISGuildWarFlag)
            battleBeginMin = startTime + 5 +
                             (int) ConstantsData.GetValue(800711) - (int) ConstantsData.GetValue(800710); //参加battle的时间是最后的时间
        else
            battleBeginMin = startTime
                             + (int) ConstantsData.GetValue(800711) - (int) ConstantsData.GetValue(800710)
                             + 5
                             + (int) ConstantsData.GetValue(800842)
                             + 6; //参加battle的时间是最后的时间
        roundTime = battleBeginMin - battleBeginMin / 1440 * 24 * 60;
        hour = roundTime / 60;
        min = roundTime % 60;
        m_battleStartTime = hour * 3600 + min * 60;
        m_battleOpenDay = (battleBeginMin / 1440) + 1;
        // Bumping the sequence invalidates every timer callback registered for an earlier start.
        m_gmSeq++;
        // Cleared so the end of the game can be handled again for this start.
        m_isHandleGameEnd = false;
        //主系统还需要计时时间轴
        GMSetStartTime(startTime);
    }

    /// <summary>
    /// 跳转到主城时不重置公会战状态会导致下次进来直接是提示提前离开
    /// 因此这里重置以下
    /// </summary>
    private void LeaveGameResetPara()
    {
        // Invoke calls and battle data are both dropped so nothing from the left war fires or
        // lingers after returning to the city.
        CancelInvoke();
        ClearBattleData();
    }

    private void ClearBattleData()
    {
        // Resets per-battle state so the next enter request starts from None with no enemy or
        // report left over.
        m_oneRoundFightReportDic.Clear();
        m_bornPosDic.Clear();
        m_curSyncGameState = SyncGameState.None;
        m_curSyncGameStateChange = SynGameStateChange.None;
        m_prepareStateTime = 0;
        m_ownGuildEnterData = null;
        m_enemyGuildEnterData = null;
        m_showReconnectWindow = false;
        m_curEnemyRid = 0;
        m_curFightEnemyInfo = null;
        // The enemy creature must be removed from the target manager, pet list and auto-focus list
        // before it is destroyed, otherwise those lists keep a reference to a destroyed object.
        if (m_curEnemyCreature != null)
        {
            GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
            GameTargetManager.CreateInstance().RemovePet(m_curEnemyCreature);
            CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
            m_curEnemyCreature.ClearCurrentBuff();
            UnityEngine.Object.Destroy(m_curEnemyCreature.gameObject);
        }
        m_curEnemyCreature = null;
        // m_beforePrepareTime is zeroed here and recomputed when Idle is entered again.
        m_bFirstEnterSet = false;
        m_beforePrepareTime = 0;
        m_curRoundResult_ownWin = false;
        CDebug.LogError("HandleChangeIdleState m_beforePrepareTime" + m_beforePrepareTime);
    }

    public SyncGameState GetSyncGameState()
    {       
        return m_curSyncGameState;
    }

    private void CheckGameNextStep()
    {
        // Round four is the last round of a scene; after it the stage result is shown instead of
        // advancing the round.
        if (m_curFightRound >= 4)
        {
            m_preFightRound = m_curFightRound;//当前轮次,用于计时和显示
            // Stopping first guards against a stage settlement coroutine already waiting; both
            // calls take MAX_SCENE.
            StopCoroutine(CheckNeedOpenNextScene(MAX_SCENE));//如果有之前的对结算的计时,需要取消,这里做预防
            StartCoroutine(CheckNeedOpenNextScene(MAX_SCENE));    
        }
        else
        {
            // Rounds 1 to 3 only advance the round counter; their timers were all registered up
            // front by HandleIdleGameTimerRegister.
            CheckNeedOpenNextRound();
        }
    }

    /// <summary>
    /// Only the counter moves here; the next round's prepare and match timers are already waiting.
    /// </summary>
    private void CheckNeedOpenNextRound()
    {
        m_curFightRound++;
        CDebug.LogError(TextData.GetText(400471)+m_curFightRound);
    }

    /// <summary>
    /// Reads the pair count of the first group of the turn for the current scene; scenes start at
    /// 1, so scene 1 reads turns[0]. Outside ISGW it is always false.
    /// </summary>
    private bool CheckCurMatchIsISGWLastTwoMatch()
    {
        if (m_isISGuildWarFlag)
        {
            int maxPair = 0;
            if (Instance.m_PkWarPairsArr != null)
            {
                if (m_curFightScene <= Instance.m_PkWarPairsArr.turns.Count)
                {
                    maxPair =Instance.m_PkWarPairsArr.turns[m_curFightScene-1].groups[0].pairs.Count;
                }
                
            }
            // True when the current ISGW turn has two or fewer pairs; with no pair data, maxPair
            // stays 0 and this also returns true.
            return maxPair <= 2 ;
        }
        return false;
        
    }
    
    /// <summary>
    /// Waits the configured delay, then shows the result of the scene just finished. The win flag
    /// is always true after scenes 1 and 2, true after 3 and 4 when enemySort is 3 or less, and
    /// after 5 follows the score comparison.
    /// </summary>
    IEnumerator CheckNeedOpenNextScene(int max_scene)
    {//分数结算时需要的延迟,和业务延迟需要分开才能做好这里的结算,如果一次同时收到o的数据,会在结算界面同时处理结果,开始下个关卡
        //ShowBattleEndWindow 的时间一定要小于 yield return new WaitForSeconds(ConstantsData.GetValue(800078));
        yield return new WaitForSeconds(ConstantsData.GetValue(800078));
        // With no enemy data the rank is 0, which also passes the rank 3 or less tests below.
        int enemySort = m_enemyGuildEnterData != null ? m_enemyGuildEnterData.enemySort : 0;
        switch (m_curFightScene)
        {
            case 1:
                // The window is numbered by the next scene, so finishing scene 1 shows the text
                // for scene 2.
                ShowBattleEndWindow(2, () => {},true,enemySort);
                break;
            case 2:
                ShowBattleEndWindow(3, () => {}, true, enemySort);
                break;
            // After the scene 3 window, ISGW refreshes its info, then sends the END step, closes
            // modules 21 and 24 and opens window 21.
            case 3:
                ShowBattleEndWindow(4, () =>
                {
                    OpenGuildWarMainWindow();
                    if (CGuildWarSys.Instance.GetIsISGuildWar())
                    {
                        GetStarISGWInfoReq(() =>
                        {
                            //暂时要求结束的时候打点
                            SendBIGuildWarStep(ConstInGameGuildWarStep.END);
                            CUIManager.Instance.CloseModules(new List<int>()
                            {
                                21,24
                            });
                            CUIManager.Instance.OpenWindow(RessType.RT_Window21, (callback) =>
                            {
                                CDebug.LogError("角斗计划小明宣传赛打开 level_end " + DateTime.Now.ToString());
                                B_XuanChuanCai window21 = (B_XuanChuanCai) callback;
                                window21.OnBXuanChuan();
                            });
                        });
                    }
                },enemySort <= 3 ? true : false,enemySort);
                
                break;
            case 4:
                ShowBattleEndWindow(5, () =>
                {
                    OpenGuildWarMainWindow();
                    if (CGuildWarSys.Instance.GetIsISGuildWar())
                    {
                        GetStarISGWInfoReq(() =>
                        {
                            //暂时要求结束的时候打点
                            SendBIGuildWarStep(ConstInGameGuildWarStep.END);
                            CUIManager.Instance.CloseModules(new List<int>()
                            {
                                21,24
                            });
                            CUIManager.Instance.OpenWindow(RessType.RT_Window21, (callback) =>
                            {
                                CDebug.LogError("角斗计划小明宣传赛打开 level_end " + DateTime.Now.ToString());
                                B_XuanChuanCai window21 = (B_XuanChuanCai) callback;
                                window21.OnBXuanChuan();
                            });
                        });
                    }
                }, enemySort <= 3 ? true : false,enemySort);
                break;
            // The win flag is true with no enemy data or when the own score is strictly higher;
            // equal scores count as a loss here.
            case 5:
                ShowBattleEndWindow(6, () =>
                {
                    if (CGuildWarSys.Instance.GetIsISGuildWar())
                    {
                        OpenGuildWarMainWindow();
                        GetStarISGWInfoReq(() =>
                        {
                            GameStateHelper.MainCityBtnOpen();
                        });
                    }
                    else
                    {
                        //通知反馈
                        CAmityPlayerInfoRes amityInfoRes = ContinuousOperation.Instance.GetAmityPlayerRes();
                        if (amityInfoRes != null && amityInfoRes.friendACK)
                        {
                            // The end report uses type 6 when the last round was won and 5
                            // otherwise; the main window and guild message follow only when
                            // GetTongZhiReport returns false.
                            int tempType = 5;
                            if (m_curRoundResult_ownWin)
                                tempType = 6;
                            ContinuousOperation.Instance.ShowContinuousOperationEndReportView(ContinuousType.ConTinuousType_PKWar, tempType);
                            if (!ContinuousOperation.Instance.GetTongZhiReport())
                            {
                                OpenGuildWarMainWindow();
                                GuildSys.Instance.SendDirectMsg(2, TextData.GetText(910007));
                                GameStateHelper.MainCityBtnOpen();
                            }
                        }
                        else
                        {
                            OpenGuildWarMainWindow();
                            GameStateHelper.MainCityBtnOpen();
                        }
                    }
                }, m_enemyGuildEnterData == null || m_ownGuildEnterData.m_score > m_enemyGuildEnterData.m_score ? true : false,enemySort);
                break;
            // ISGW refreshes its info and then runs CheckOwnWin; outside ISGW nothing more happens
            // for scene 6.
            case 6:
                if (CGuildWarSys.Instance.GetIsISGuildWar())
                {
                    GetStarISGWInfoReq(()=>
                    {   
                        CheckOwnWin();
                    });
                }
                // Scene 6 has no following scene, so the coroutine ends without joining another
                // one.
                yield break;
        }
        // Scenes 1 to 5 reach this wait after queuing their window, then move on to the next
        // scene.
        yield return new WaitForSeconds(1.0f);
        JoinNextFightScene();//关卡跳转代码
    }

    /// <summary>
    /// The enemy name is taken for the scene number passed in and appended on its own line below
    /// the result text.
    /// </summary>
    private void ShowBattleEndWindow(int scene, Action cb, bool bWin, int sort)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true);
        // The wait window stays up until the pair list arrives, since the enemy name in the
        // message comes from it.
        TryGetPairListReq((reqCount) =>
        {
            // No enemy name is passed, so the name-free win branches are chosen; the enemy is
            // appended separately below.
            string showStr = GetLevelEndShowStr(scene, bWin, sort);
            var enemy = GetEnemyByPKWarTurn(GuildSys.Instance.GetSelfGuildID(), scene);
            if (enemy != null)
            {
                showStr += "\n" + TextData.GetText(160097, enemy.name);
            }
            ShowFightResultWindow(0, showStr, 15, cb,2);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
        }, scene, 1);
    }

    /// <summary>
    /// ISGW and the other war type use different text sets and scene ranges.
    /// </summary>
    private string GetLevelEndShowStr(int scene, bool bWin, int sort, string enemyName = "")
    {
        if (Instance.GetIsISGuildWar())
        {
            return GetLevelEndShowStrISGW(scene,bWin,sort,enemyName);
        }
        return GetLevelEndShowStrOGW(scene,bWin,sort,enemyName);
    }

    /// <summary>
    /// Only scenes 2, 3 and 4 produce text; any other scene gives an empty string. Scene 4 always
    /// shows rank text, with separate keys for ranks 3 or better and worse ranks; e.g. a win at
    /// rank 2 in scene 2 with one PK turn shows the rank text filled with GetSortString(2).
    /// </summary>
    private string GetLevelEndShowStrOGW(int scene, bool bWin, int sort, string enemyName = "")
    {
        string tempStr = "";
        switch (scene)
        {
            case 2:
                if (bWin)
                {
                    if (enemyName.Length == 0)
                    {
                        // When fewer PK turns exist than this scene number, the guild is out and
                        // its final rank is shown instead of the next stage.
                        if (GetCountOfPkWar() < scene)
                        {
                            tempStr += TextData.GetText(sort <= 3 ? 160081 : 160082, GetSortString(sort));
                        }
                        else
                        {
                            tempStr += TextData.GetText(160066, "半决赛");
                        }
                    }
                    else
                    {
                        if (GetCountOfPkWar() < scene)
                        {
                            tempStr += TextData.GetText(sort <= 3 ? 160060 : 160061, enemyName, GetSortString(sort));
                        }
                        else
                        {
                            tempStr += TextData.GetText(160056, enemyName);
                        }
                    }
                }
                else
                {
                    if (GetCountOfPkWar() < scene)
                    {
                        tempStr += TextData.GetText(sort <= 3 ? 160062 : 160063,enemyName,GetSortString(sort));
                    }
                    else
                    {
                        tempStr += TextData.GetText(160057, enemyName);
                    }
                }
                break;
            case 3:
                if (bWin)
                {
                    if (enemyName.Length == 0)
                    {
                        if (GetCountOfPkWar() < scene)
                        {
                            tempStr += TextData.GetText(sort <= 3 ? 160081 : 160082,GetSortString(sort));
                            
                        }
                        else
                        {
                            tempStr += TextData.GetText(160066, "决赛");
                        }
                    }
                    else
                    {
                        if (GetCountOfPkWar() < scene)
                        {
                            tempStr += TextData.GetText(sort <= 3 ? 160060 : 160061, enemyName, GetSortString(sort));
                        }
                        else
                        {
                            tempStr += TextData.GetText(160058, enemyName);
                        }
                    }
                }
                else
                {
                    if (GetCountOfPkWar() < scene)
                    {
                        tempStr += TextData.GetText(sort <= 3 ? 160062 : 160063, enemyName, GetSortString(sort));
                    }
                    else
                    {
                        tempStr += TextData.GetText(160059, enemyName);
                    }
                }
                break;
            case 4:
                if (bWin)
                {
                    if (enemyName.Length == 0)
                    {
                        tempStr += TextData.GetText(sort <= 3 ? 160081 : 160082, GetSortString(sort));
                    }
                    else
                    {
                        tempStr += TextData.GetText(sort <= 3 ? 160060 : 160061, enemyName, GetSortString(sort));
                    }
                }
                else
                {
                    tempStr += TextData.GetText(sort <= 3 ? 160062 : 160063, enemyName, GetSortString(sort));
                }
                break;
        }
        return tempStr;
    }
    
    /// <summary>
    /// Each scene from 2 to 6 picks three keys: winKey1 names the next stage inside a shared text,
    /// winKey2 is a win against a named enemy, winKey3 a loss.
    /// </summary>
    private string GetLevelEndShowStrISGW(int scene, bool bWin, int sort, string enemyName = "")
    {
        string tempStr = "";
        bool bFinal = false;
        int winKey1 = 0;
        int winKey2 = 0;
        int winKey3 = 0;
        
        switch (scene)
        {
            case 2:
                winKey1 = 190003;
                winKey2 = 190039;
                winKey3 = 190040;
                break;
            case 3:
                winKey1 = 190004;
                winKey2 = 190041;
                winKey3 = 190042;
                break;
            case 4:
                winKey1 = 190005;
                winKey2 = 190043;
                winKey3 = 190044;
                break;
            case 5:
                winKey1 = 190006;
                winKey2 = 190045;
                winKey3 = 190046;
                break;
            case 6:
                bFinal = true;
                winKey1 = 190007;
                winKey2 = 190047;
                winKey3 = 190048;
                break;
        } 
        
        if (bWin)
        {
            if (enemyName.Length == 0)
            {
                // The final scene always shows the rank text, because no next stage exists to
                // announce.
                if (GetCountOfPkWar() < scene || bFinal)
                {
                    tempStr += TextData.GetText(sort <= 3 ? 190062 : 190063, GetSortString(sort));
                }
                else
                {
                    tempStr += TextData.GetText(160066, TextData.GetText(winKey1));
                }
            }
            else
            {
                if (GetCountOfPkWar() < scene || bFinal)
                {
                    tempStr += TextData.GetText(sort <= 3 ? 190049 : 190050, enemyName, GetSortString(sort));
                }
                else
                {
                    tempStr += TextData.GetText(winKey2, enemyName);
                }
            }
        }
        else
        {
            if (GetCountOfPkWar() < scene  || bFinal)
            {
                tempStr += TextData.GetText(sort <= 3 ? 190051 : 190052,enemyName,GetSortString(sort));
            }
            else
            {
                tempStr += TextData.GetText(winKey3, enemyName);
            }
        }
        return tempStr;
    }

    /// <summary>
    /// Ranks 1 to 3 each have their own text entry.
    /// </summary>
    private string GetSortString(int sort)
    {
        string tempStr = "";
        switch (sort)
        {
            case 1:
                tempStr = TextData.GetText(500098);
                break;
            case 2:
                tempStr = TextData.GetText(500099);
                break;
            case 3:
                tempStr = TextData.GetText(500155);
                break;
            default:
                // Ranks above three have no named text and are shown as a plain number.
                tempStr = sort.ToString();
                break;
        }
        return tempStr;
    }

    /// <summary>
    /// No enemy data counts as a win; e.g. scores 10 and 10 go to the ranking comparison, and only
    /// a positive result wins.
    /// </summary>
    private bool CheckOwnWin()
    {
        if (m_enemyGuildEnterData == null)
            return true;
        CDebug.LogError("CheckOwnWin" + m_ownGuildEnterData.m_score + " : " + m_enemyGuildEnterData.m_score);
        if (m_ownGuildEnterData.m_score > m_enemyGuildEnterData.m_score)
            return true;
        // Equal scores fall back to the city-war ranking of the two guild names.
        if (m_ownGuildEnterData.m_score == m_enemyGuildEnterData.m_score &&
            CheckCityWarRankBetterByName(m_ownGuildEnterData.m_guildName, m_enemyGuildEnterData.m_guildName) > 0)
            return true;
        return false;
    }

    /// <summary>
    /// Battle data is cleared before the leave-scene event so the new scene's enter request starts
    /// from None with no old enemy.
    /// </summary>
    private void JoinNextFightScene()
    {
        ClearBattleData();
        //这个代码会做加载新场景的操作 
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene, null);
        GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
        SendBattleGuildEnterReq(true);
        RealTimePVPSys.Instance.ResetData();
    }

    /// <summary>
    /// None has no handler in ChangeSyncGameState, so it is stored directly.
    /// </summary>
    private void ReturnToMainCity()
    {
        ChangeSyncGameState(SyncGameState.None);
        SendBattleGuildLeaveReq();
    }

    public void ChangeSyncGameStateChange(SynGameStateChange state)
    {
        CDebug.LogError("ChangeSyncGameStateChange:" + state);
        m_curSyncGameStateChange = state;
    }

    /// <summary>
    /// States without a handler are stored as given; each handled state decides for itself whether
    /// the change is accepted.
    /// </summary>
    public void ChangeSyncGameState(SyncGameState state)
    {
        CDebug.LogError("m_curstate:" + m_curSyncGameState);
        CDebug.LogError("ChangeGameState:" + state);
        switch (state)
        {
            case SyncGameState.Idle:
                HandleChangeIdleState(state);
                break;
            case SyncGameState.Prepare:
                HandleChangePrepareState(state);
                break;
            case SyncGameState.Match:
                HandleChangeMatchState(state);
                break;
            case SyncGameState.GoToFight:
                HandleChangeGoToFightState(state);
                break;
            case SyncGameState.Wait:
                HandleChangeWaitState(state);
                break;
            case SyncGameState.Fight:
                HandleChangeFightState(state);
                break;
            case SyncGameState.Result_Success:
                HandleChangeResultSuccessState(state);
                break;
            case SyncGameState.Result_Fail:
                HandleChangeResultFailState(state);
                break;
            default:
                m_curSyncGameState = state;
                break;
        }
    }

    /// <summary>
    /// Idle is always accepted, whatever the current state.
    /// </summary>
    private void HandleChangeIdleState(SyncGameState state)
    {
        m_curSyncGameState = state;
        DateTime date = TimerSys.Instance.GetCurrentDate();
        // m_battleStartTime holds seconds within the day; e.g. 4200 gives hour 1, minute 10.
        int hour = m_battleStartTime / 3600;
        int min = (m_battleStartTime - hour * 3600) / 60;
        // The date is today's and only the hour and minute come from m_battleStartTime.
        DateTime warDateTime = new DateTime(date.Year, date.Month, date.Day, hour, min, 0);
        // Seconds since the server UTC start, the scale GetCurrentDateTime is compared on in the
        // timer code.
        int warStamp = (int) (warDateTime - TimerSys.Instance.GetaServerUtcStart()).TotalSeconds;
        // One scene spans the gap between scenes plus four rounds, each round being gap, fight
        // time and server wait; e.g. gaps 60 and 30, turn 120, wait 10 give 60 + 4*160 = 700
        // seconds.
        int roundDur = m_PkWarARoundGapTime + 4 * (m_PkWarATurnGapTime + m_PkWarATurnTime + m_PkWarATurnWaitServerTime); //应该要是时间线上的间隔
        // Prepare time is the war start stamp shifted by the scenes already played, so scene 3
        // with a 700 second scene starts 1400 seconds after the war stamp.
        m_beforePrepareTime = warStamp + ((m_curFightScene - 1) * roundDur); //加上过去的时间
        CDebug.LogError("HandleChangeIdleState m_beforePrepareTime" + (m_curFightScene - 1) * m_beforePrepareTime);
        // Timers are registered only once per GM start, because every re-entry into Idle would
        // otherwise add a duplicate set.
        if (!m_bCheckRegisterGameTimer)
        {
            m_bCheckRegisterGameTimer = true;
            HandleIdleGameTimerRegister();
        }
        HandleFirstEnterScene();
    }
    

    

    /// <summary>
    /// For every scene and each of its four rounds, three deadlines are set: Prepare at the round
    /// start plus 2, Match at the end of the gap plus 1, and settlement 2 seconds before the
    /// round's fight and wait time ends. E.g. with war stamp W, scene length 700, gap 30, turn 120
    /// and wait 10, scene 2 round 3 starts at W + 1020, so the timers fire at W + 1022, W + 1051
    /// and W + 1178.
    /// </summary>
    private void HandleIdleGameTimerRegister()
    {
        int roundDur = m_PkWarARoundGapTime + 4 * (m_PkWarATurnGapTime + m_PkWarATurnTime + m_PkWarATurnWaitServerTime); 
        DateTime date = TimerSys.Instance.GetCurrentDate();
        int hour = m_battleStartTime / 3600;
        int min = (m_battleStartTime - hour * 3600) / 60;
        DateTime warDateTime = new DateTime(date.Year, date.Month, date.Day, hour, min, 0);
        int warStamp = (int) (warDateTime - TimerSys.Instance.GetaServerUtcStart()).TotalSeconds;
        // Captured once so each callback can tell whether a newer GM start has replaced this one.
        int registerSeq = m_gmSeq;
        CDebug.LogError("HandleChangeIdleState m_beforePrepareTime" + (m_curFightScene - 1) *m_beforePrepareTime);
        // The cursor restarts at scene 1 round 1 and is moved past every round that has already
        // ended.
        m_curFightScene = 1;
        m_curFightRound = 1;
        for (int i = 1; i <= MAX_SCENE; i++)
        {
            for (int j = 1; j <= 4; j++)
            {
                // Each round starts at the war stamp plus whole scenes already passed plus whole
                // rounds already passed in this scene; the round stride is gap plus fight plus
                // server wait.
                int taskStampTime = warStamp + (i - 1) * roundDur + (j - 1) * (m_PkWarATurnGapTime + (m_PkWarATurnTime + m_PkWarATurnWaitServerTime));
                int diff = taskStampTime - TimerSys.Instance.GetCurrentDateTime();
                CDebug.LogError(TextData.GetText(400476)+i +TextData.GetText(400032)+j+TextData.GetText(400477)+diff+"s");
                // A positive diff means the round has not started yet, so Prepare is left to a
                // timer.
                if (diff > 0)
                {
                    TimerSys.Instance.AddTimerEventByDestTime(() =>
                    {
                        // Timers cannot be cancelled here, so a callback from an earlier GM start
                        // is ignored once m_gmSeq has moved on.
                        if (registerSeq == m_gmSeq)
                        {
                            CDebug.LogError(TextData.GetText(400478) + this.m_curFightRound + TextData.GetText(400098)+ this.m_curFightScene);
                            if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState &&
                                GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
                            {
                                // Prepare ends at the end of the gap, taken 2 seconds early.
                                m_prepareStateTime = TimerSys.Instance.GetCurrentDateTime() +
                                                     m_PkWarATurnGapTime - 2; //防止和服务端时间误差所以-2
                                ChangeSyncGameState(SyncGameState.Prepare);
                            }
                        }
                    }, taskStampTime+2); //延长2秒开始伪匹配
                }
                else if (diff + m_PkWarATurnGapTime > 0) //如果开始匹配时间已经过了
                {
                    if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState &&
                        GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
                    {
                        m_prepareStateTime = TimerSys.Instance.GetCurrentDateTime() + diff + m_PkWarATurnGapTime;
                        ChangeSyncGameState(SyncGameState.Prepare);
                    }   
                }
                

                // The match timer is registered for both a future round and a round still in its
                // prepare gap, so a player joining mid-gap still reaches Match.
                if (diff + m_PkWarATurnGapTime > 0)
                {
                    TimerSys.Instance.AddTimerEventByDestTime(() =>
                    {
                        if (registerSeq == m_gmSeq)
                        {
                            CDebug.LogError(TextData.GetText(400479) + this.m_curFightRound +TextData.GetText(400098)+ this.m_curFightScene);
                            if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState &&
                                GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
                            {
                                // The fight phase lasts the turn time plus the server wait from
                                // when Match begins.
                                m_fightStateTime = TimerSys.Instance.GetCurrentDateTime() + m_PkWarATurnTime + m_PkWarATurnWaitServerTime;
                                ChangeSyncGameState(SyncGameState.Match);
                            }
                        }
                    }, taskStampTime + m_PkWarATurnGapTime+1);
                }
                
                CDebug.LogError(TextData.GetText(400476)+i +TextData.GetText(400032)+j+TextData.GetText(400480)+(diff+m_PkWarATurnGapTime)+"s");
                // If the round end is still ahead, a timer settles it; otherwise the round is
                // counted as already played and the scene/round cursor is advanced.
                if (diff + m_PkWarATurnGapTime + m_PkWarATurnTime + m_PkWarATurnWaitServerTime > 0)
                {//不开放匹配阶段直接就是战斗的结算 pvp不在服务器注册时间,结算靠onTimeUpTime
                    TimerSys.Instance.AddTimerEventByDestTime(() =>
                    {
                        if (registerSeq == m_gmSeq)
                        {
                            CDebug.LogError(TextData.GetText(400481) + this.m_curFightRound +TextData.GetText(400098)+ this.m_curFightScene);
                            if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState &&
                                GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
                            {
                                if (m_enemyGuildEnterData != null)
                                {
                                    if (m_curSyncGameStateChange == SynGameStateChange.GoToFightToFight)
                                    {
                                        RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
                                        // The round is decided by health share rather than
                                        // absolute health; a tie goes to the own side because of
                                        // the >= comparison.
                                        float ownHpPercent = (float)CPlayer.GetSelf().m_currentHP/(float)CPlayer.GetSelf().m_maxHP.m_totalValue                       * 100;
                                        float enemyHpPercent = (float)m_curEnemyCreature.m_creatureData.m_currentHP /(float)m_curEnemyCreature.m_creatureData.m_maxHP.m_totalValue * 100;
                                        this.m_curRoundResult_ownWin = ownHpPercent >= enemyHpPercent;
                                        
                                        if (m_curRoundResult_ownWin)
                                        {
                                            // 1 reports a won round and 0 a lost one.
                                            SendBattleOneRoundOverReq(1);
                                        }
                                        else
                                        {
                                            SendBattleOneRoundOverReq(0);
                                        }
                                        
                                        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
                                    }
                                    else
                                    {
                                        // Without an actual fight (no enemy, or the state never
                                        // went from GoToFight to Fight) the round is counted as
                                        // won.
                                        m_curRoundResult_ownWin = true;
                                    }
                                }
                                else
                                {
                                    m_curRoundResult_ownWin = true;
                                }
                                // Only a real fight reports HandleBattleFightOver before
                                // advancing; every other path advances and drops the state to
                                // None.
                                if (m_enemyGuildEnterData != null)
                                {
                                    if (m_curSyncGameStateChange == SynGameStateChange.GoToFightToFight)
                                    {
                                        HandleBattleFightOver(BattleSingleTurnFightResultType.NoOne_Die,
                                           m_curRoundResult_ownWin);
                                        CheckGameNextStep();                           
                                    }
                                    else
                                    {
                                        CheckGameNextStep();                           
                                        ChangeSyncGameState(SyncGameState.None);
                                    }
                                }
                                else
                                {
                                    CheckGameNextStep();                           
                                    ChangeSyncGameState(SyncGameState.None);
                                }
                                // The full round report is sent two seconds later; cancelling
                                // first keeps only one pending report when several rounds end
                                // close together.
                                CancelInvoke("DelayHandleRoundOverNetReq");
                                // 这里延长 2秒 ，尽可能的保证 无限连击时 cs协议后到
                                Invoke("DelayHandleRoundOverNetReq", 2);
                            }
                            else
                            {//end in gamestate and  
                                // Outside the guild war game state the round still advances,
                                // keeping the cursor in step with time.
                                CheckGameNextStep();                           
                                ChangeSyncGameState(SyncGameState.None);
                            }
                        }
                    },taskStampTime + m_PkWarATurnGapTime + (m_PkWarATurnTime + m_PkWarATurnWaitServerTime) - 2);
                }
                else
                {//如果轮次已经过了
                    // Rounds past four roll over into the next scene, so after the loops
                    // m_curFightScene and m_curFightRound point at the first round not yet over.
                    m_curFightRound++;
                    CDebug.LogError(TextData.GetText(400471)+m_curFightRound);
                    if (m_curFightRound > 4)
                    {
                        m_curFightScene++;
                        m_curFightRound = 1;
                    }
                }
                CDebug.LogError(TextData.GetText(400476)+i+TextData.GetText(400032)+j+TextData.GetText(400482)+(diff + m_PkWarATurnGapTime + (m_PkWarATurnTime + m_PkWarATurnWaitServerTime))+"s");
            }
            //循环完单场所有轮次后
            if (warStamp + (i - 1) * roundDur <= TimerSys.Instance.GetCurrentDateTime())
            {
                if (m_curFightScene > MAX_SCENE)
                {
                    ShowTips(TextData.GetText(400483));
                }
            }
        }
        // Recomputed after the loops because the scene cursor may have advanced past finished
        // scenes.
        m_beforePrepareTime = warStamp + ((m_curFightScene - 1) * roundDur); //加上过去的时间
        
    }

    /// <summary>
    /// Called by name through Invoke and CancelInvoke, so renaming it stops the delayed report.
    /// </summary>
    private void DelayHandleRoundOverNetReq()
    {
        SendBattleOneRoundAllReportReq();
    }

    private void HandleChangePrepareState(SyncGameState state)
    {
        // Prepare is accepted only from idle, waiting or result states, so a repeated prepare
        // timer cannot interrupt a match or fight.
        switch (m_curSyncGameState)
        {
            case SyncGameState.None:
            case SyncGameState.Idle:
            case SyncGameState.Wait:
            case SyncGameState.Result_Success:
            case SyncGameState.Result_Fail:
                m_curSyncGameState = state;
                ChangeSyncGameStateChange(SynGameStateChange.PrepareToMatch);
                break;
        }
    }

    /// <summary>
    /// Match is accepted only from None, Idle or Prepare, so a match timer firing during a fight or
    /// result is ignored.
    /// </summary>
    private void HandleChangeMatchState(SyncGameState state)
    {
        switch (m_curSyncGameState)
        {
            case SyncGameState.None:
            case SyncGameState.Idle:
            case SyncGameState.Prepare:
                // The match time UI is told to update before the state changes.
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateMatchTime, null);
                m_curSyncGameState = state;
                CDebug.LogError("come HandleChangeMatchState");
                // With no enemy guild the round cannot start; the leftover enemy is cleared and
                // the player waits for the next round.
                if (m_enemyGuildEnterData != null)
                {
                    SendBattleOneRoundStartReq();
                }
                else
                {
                    ShowTips(TextData.GetText(160010));
                    m_curEnemyRid = 0;
                    m_curFightEnemyInfo = null;
                    if (m_curEnemyCreature != null)
                    {
                        GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
                        GameTargetManager.CreateInstance().RemovePet(m_curEnemyCreature);
                        CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
                        m_curEnemyCreature.ClearCurrentBuff();
                        UnityEngine.Object.Destroy(m_curEnemyCreature.gameObject);
                    }
                    m_curEnemyCreature = null;
                    // Wait lets the next round's Prepare through.
                    ChangeSyncGameState(SyncGameState.Wait);
                }
                break;
        }
    }
}
