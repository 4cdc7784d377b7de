/*
 * Declares the guild war system's nested data types, status enums and callback delegate, and
 * decides what happens after a duel fight finishes. WaitFightFinish runs as a coroutine. After a
 * delay it either moves m_curFightScene on and resets m_curFightRound, or shows a final result
 * window. When another scene remains it opens the wait window and asks for the next pairing
 * through TryGetPairListReq, passing one of the handle* methods as the callback; that callback
 * shows the result window and closes the wait window again. ReConnectGameForPair keeps asking the
 * server for opponents until a reply arrives or its request budget runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;

public partial class CGuildWarSys : ISystem
{
    /// <summary>
    /// Outcome of one turn of a duel from the local player's side, valued 0 to 2.
    /// </summary>
    public enum BattleSingleTurnFightResultType
    {
        Player_Die = 0,
        Enemy_Die = 1,
        NoOne_Die = 2
    }

    /// <summary>
    /// Key for one fight report in one round; it overrides Equals and GetHashCode so two instances
    /// with the same report and round count as the same key in hashed collections.
    /// </summary>
    public class CReportID
    {
        public GWarDuelFight m_report = null;
        public int m_round = 1;

        public CReportID(GWarDuelFight report, int round)
        {
            m_report = report;
            m_round = round;
        }

        /// <summary>
        /// Matches when both rounds are equal and m_report compares equal with the == operator; the
        /// argument is dereferenced directly, so callers pass a non-null instance, while
        /// Equals(object) does the null and type checks first.
        /// </summary>
        public bool Equals(CReportID clone)
        {
            return m_round == clone.m_round && m_report == clone.m_report;
        }

        /// <summary>
        /// With no report the hash is just the round, so a key built from a null report and round 3
        /// hashes to 3; otherwise the report's time, black_rid and red_job are mixed with the
        /// round, scaled by PREPARE_WAIT_TIME.
        /// </summary>
        public override int GetHashCode()
        {
            if (m_report == null)
            {
                return m_round;
            }
            else
            {
                return m_report.time + m_round * ((int)m_report.black_rid * 5 + m_report.red_job * PREPARE_WAIT_TIME);
            }
        }

        /// <summary>
        /// Returns false for null or any object that is not a CReportID, then defers to the typed
        /// overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }
            CReportID id = obj as CReportID;
            if (null == id)
            {
                return false;
            }
            else
            {
                return Equals(id);
            }
        }
    }

    /// <summary>
    /// Phases of a guild war; members without explicit values count up from 0, so GuildWar_PKWar1
    /// is 7, GuildWar_PKWar6 is 12 and GuildWar_AllEnd is 13, while from GuildWar_End the values
    /// are fixed at 14, with the per-PK-war end states at 15 to 20.
    /// </summary>
    public enum GuildWarStatus
    {
        GuildWar_None = 0,
        GuildWar_WaitCityWar,
        GuildWar_PrepareCityWar,
        GuildWar_CityWar,
        GuildWar_CityWarEnd,
        GuildWar_WaitPKWar,
        GuildWar_PreparePkWar,
        GuildWar_PKWar1,
        GuildWar_PKWar2,
        GuildWar_PKWar3,
        GuildWar_PKWar4,
        GuildWar_PKWar5,
        GuildWar_PKWar6,
        GuildWar_AllEnd,
        GuildWar_End = 14,
        GuildWar_PKWar1_End = 15,
        GuildWar_PKWar2_End = 16,
        GuildWar_PKWar3_End = 17,
        GuildWar_PKWar4_End = 18,
        GuildWar_PKWar5_End = 19,
        GuildWar_PKWar6_End = 20,
    }
    public enum EnumBossDefState
    {
        ES_None = 0, //无状态
        ES_PysicalDef = 1, //物理防御
        ES_MagicDef = 2   //法术防御
    };

    public enum EnumState
    {
        ES_NotBegin = 0, //还未出生
        ES_Dead = 1, //死亡
        ES_Normal = 2, //正常状态
    }

    //战斗发生时的声威
    public enum BattleBornType
    {
        ES_TeamOne = 1,
        ES_TeamSec = 2,
    }

    /// <summary>
    /// Callback that receives a guild war status; WaitFightFinish takes one as a parameter.
    /// </summary>
    public delegate void TimeCallBack(GuildWarStatus status);

    /// <summary>
    /// Pairs a round number with a duel fight report; WaitFightFinish raises one with a null report
    /// and round 1 to reset the one-round report display when a new scene starts.
    /// </summary>
    public class FightReport
    {
        public GWarDuelFight m_report;
        public int m_round = 1;
        public FightReport(int round, GWarDuelFight report)
        {
            m_round = round;
            m_report = report;
        }
    }

    /// <summary>
    /// Display data for one guild in a guild war, copied from the server's enter-guild record;
    /// m_joinNum and enemySort are not filled by the constructor and start at 0.
    /// </summary>
    public class GuildBattleInfo
    {
        public int m_score = 0;
        public string m_guildName = "";
        public int m_joinNum = 0;
        public string m_zName = "";
        public int enemySort = 0;

        public GuildBattleInfo(GWarDuelEnterGuild data)
        {
            m_score = data.score;
            m_guildName = data.name;
            m_zName = data.zname;
        }
    }

    /// <summary>
    /// Pair-list callback used by WaitFightFinish after the local side moved to the next scene; it
    /// names the enemy guild and, if found, the enemy player for the new scene, shows result type 1
    /// only when the local side did not win and this is one of the last two IS guild war matches,
    /// type 0 otherwise, and closing the window leads to JoinNextFightScene.
    /// </summary>
    private void handleFightResultRewardNtf(int reqCount)
    {
        GuildWarPlayerItem enemyPlayer = GetEnemyByPKWarTurn(GuildSys.Instance.GetSelfGuildID(), m_curFightScene);
        string strShowTips = "";
        if (false == CheckOwnWin() && true == CheckCurMatchIsISGWLastTwoMatch())
        {
            strShowTips = TextData.GetText(190077, m_enemyGuildEnterData.m_guildName);
            if (null != enemyPlayer)
            {
                strShowTips += "\n" + TextData.GetText(160097, enemyPlayer.name);
            }
            ShowFightResultWindow(1, strShowTips, 15, JoinNextFightScene, 2);
        }
        else
        {
            strShowTips = TextData.GetText(160084, m_enemyGuildEnterData.m_guildName);
            if (null != enemyPlayer)
            {
                strShowTips += "\n" + TextData.GetText(160097, enemyPlayer.name);
            }
            ShowFightResultWindow(0, strShowTips, 15, JoinNextFightScene, 2);
        }


        // Closes the wait window that WaitFightFinish opened just before sending the pair-list
        // request.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false, 0, "", null);
    }

    /// <summary>
    /// Pair-list callback for the branch with no enemy guild data; it always shows result type 0
    /// with a fixed text, adds the enemy player's name when one is found, and then continues to
    /// JoinNextFightScene.
    /// </summary>
    private void handleOfflineFightResultReward(int reqCount)
    {
        GuildWarPlayerItem enemyPlayer = GetEnemyByPKWarTurn(GuildSys.Instance.GetSelfGuildID(), m_curFightScene);
        string strShowTips = TextData.GetText(160066);
        if (null != enemyPlayer)
        {
            strShowTips += "\n" + TextData.GetText(160097, enemyPlayer.name);
        }
        ShowFightResultWindow(0, strShowTips, 15, JoinNextFightScene, 2);


        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false, 0, "", null);
    }

    /// <summary>
    /// Pair-list callback used once the last scene is reached and the local side won; the text id
    /// depends on whether this is an IS guild war, and closing the window returns to the main city
    /// instead of joining another scene.
    /// </summary>
    private void handleFightResultEscape(int reqCount)
    {
        GuildWarPlayerItem enemyPlayer = GetEnemyByPKWarTurn(GuildSys.Instance.GetSelfGuildID(), m_curFightScene);
        int score = Instance.GetIsISGuildWar() == true ? 190064 : 160085;
        string strShowTips = TextData.GetText(score, m_enemyGuildEnterData.m_guildName);
        ShowFightResultWindow(0, strShowTips, 15, ReturnToMainCity, 2);


        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false, 0, "", null);
    }

    /// <summary>
    /// Plain pair of a rid and a round; it does not override Equals or GetHashCode, so two
    /// instances holding the same values are distinct keys in a dictionary.
    /// </summary>
    public class BattleReportKey
    {
        public int m_rid;
        public int m_round;

        public BattleReportKey(int rid, int round)
        {
            m_rid = rid;
            m_round = round;
        }
    }

    public class GuildWarPlayerItem
    {
        public int gid;
        public string name;
    }

    /// <summary>
    /// Client-side steps of the duel sync flow; ReConnectGameForPair moves it on with
    /// SynGameStateChange.MatchToGoToFight.
    /// </summary>
    public enum SyncGameState
    {
        None = 0,
        Idle = 1,
        Prepare = 2,
        Match = 3,
        Wait = 4,
        GoToFight = 5,
        Fight = 6,
        Result_Success = 7,
        Result_Fail = 8,
        Result_LeaveToMain = 9,
    }

    /// <summary>
    /// Named transitions between SyncGameState values; implicit numbering gives IdleToPrepare 1
    /// through FightToResult 6.
    /// </summary>
    public enum SynGameStateChange
    {
        None = 0,
        IdleToPrepare,
        PrepareToMatch,
        MatchToWait,
        MatchToGoToFight,
        GoToFightToFight,
        FightToResult
    }

    /// <summary>
    /// 同步表现和数据的时间差
    /// </summary>
    IEnumerator WaitFightFinish(int max_scene, TimeCallBack callFun)
    {
        // Waits two seconds before any state is read, so the scene and win checks below use the
        // values as they stand after the delay.
        yield return new WaitForSeconds(2.0f);

        // Branches on whether another scene is left: with max_scene 3 and m_curFightScene 2 the
        // first branch runs and moves to scene 3, and at 3 the final-result branch below runs.
        if (m_curFightScene < max_scene)
        {
            // Outside the RT guild war only the counters move on; no report reset, event or window
            // happens here.
            if (false == RealTimePVPSys.Instance.CheckIsRTGuildWar())
            {
                m_curFightScene += 1;
                m_curFightRound = 1;
            }
            else if (null != m_enemyGuildEnterData)
            {
                // The local side goes on when it won, or in the last two IS guild war matches even
                // after a loss.
                if (true == CheckOwnWin() || true == CheckCurMatchIsISGWLastTwoMatch())
                {
                    m_curFightScene += 1;
                    m_curFightRound = 1;
                    // Clears the previous scene's round reports, then tells the UI with an empty
                    // round-1 report so the display starts fresh.
                    m_oneRoundFightReportDic.Clear();
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateOneRoundFightReport, (object)(new FightReport(m_curFightRound, null)), (object)0);
                    CDebug.LogError(TextData.GetText(400472) + m_curFightScene);
                    CDebug.LogError(TextData.GetText(400473) + m_curFightRound);
                    CDebug.LogError(TextData.GetText(400474) + GetCountOfPkWar());
                    // If the incremented scene is still within GetCountOfPkWar, the next pairing
                    // is fetched and its callback shows the result; otherwise this was the last
                    // scene and the final window is shown directly, so with a count of 3 and the
                    // scene now 4 the final window appears.
                    if (GetCountOfPkWar() >= m_curFightScene)
                    {
                        // Opens the wait window before the request; the callback closes it.
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2, "", null);
                        TryGetPairListReq(handleFightResultRewardNtf, m_curFightScene, 1);
                    }
                    else
                    {
                        string strShowTips = "";
                        int resultType = 0;
                        // For an IS guild war the final outcome follows CheckOwnWin, with a win
                        // giving type 0 and a loss type 1; other guild wars always show type 0
                        // with their own text.
                        if (CGuildWarSys.Instance.GetIsISGuildWar() == true)
                        {
                            if (CheckOwnWin())
                            {
                                strShowTips = TextData.GetText(190064, m_enemyGuildEnterData.m_guildName);
                                resultType = 0;
                            }
                            else
                            {
                                strShowTips = TextData.GetText(190065, m_enemyGuildEnterData.m_guildName);
                                resultType = 1;
                            }
                        }
                        else
                        {
                            strShowTips = TextData.GetText(160085, m_enemyGuildEnterData.m_guildName);
                            resultType = 0;
                        }

                        ShowFightResultWindow(resultType, strShowTips, 15, ReturnToMainCity, 0);
                    }
                }
                else
                {
                    // Lost and not in the last two matches: a defeat window of type 1 is shown and
                    // the player returns to the main city without the scene moving on.
                    CDebug.LogError(TextData.GetText(400475));
                    ShowFightResultWindow(1, TextData.GetText(160083, m_enemyGuildEnterData.m_guildName), 15, ReturnToMainCity, 0);
                }
            }
            else
            {
                // With no enemy guild data the scene always moves on and the offline handler shows
                // the result.
                m_curFightScene += 1;
                m_curFightRound = 1;
                m_oneRoundFightReportDic.Clear();
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateOneRoundFightReport, (object)(new FightReport(m_curFightRound, null)), (object)0);
                CDebug.LogError(TextData.GetText(400472) + m_curFightScene);
                CDebug.LogError(TextData.GetText(400473) + m_curFightRound);
                CDebug.LogError(TextData.GetText(400474) + GetCountOfPkWar());
                if (GetCountOfPkWar() >= m_curFightScene)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2, "", null);
                    TryGetPairListReq(handleOfflineFightResultReward, m_curFightScene, 1);
                }
                else
                {
                    ShowFightResultWindow(0, TextData.GetText(CGuildWarSys.Instance.GetIsISGuildWar() == true ? 190035 : 160041), 15, ReturnToMainCity, 0);
                }


            }
        }
        else
        {
            // Past the last scene, a win still fetches the pair list so handleFightResultEscape
            // can show its text, while a loss or missing enemy data shows a window straight away.
            if (null != m_enemyGuildEnterData)
            {

                if (true == CheckOwnWin())
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2, "", null);
                    TryGetPairListReq(handleFightResultEscape, m_curFightScene, 1);
                }
                else
                {
                    ShowFightResultWindow(1, TextData.GetText(160083, m_enemyGuildEnterData.m_guildName), 15, ReturnToMainCity, 0);
                }
            }
            else
            {
                ShowFightResultWindow(0, TextData.GetText(CGuildWarSys.Instance.GetIsISGuildWar() == true ? 190035 : 160041), 15, ReturnToMainCity, 0);
            }


        }
    }

    /// <summary>
    /// Coroutine that repeats the get-opponents request once per second, at most
    /// m_reConnectReqCount times and not at all if that is 0 or less; with a count of 3 and no
    /// reply, three requests go out about a second apart and the coroutine ends after roughly three
    /// seconds.
    /// </summary>
    IEnumerator ReConnectGameForPair()
    {
        int reqCount = 0;
        bool isBreak = false;
        while (reqCount < m_reConnectReqCount)
        {
            yield return new WaitForSeconds(1.0f);
            // isBreak is set by the response callback, so it is only seen after the next
            // one-second wait; a reply to an earlier request stops the loop before any further
            // request is sent.
            if (isBreak)
            {
                break;
            }
            CSPackageBody body = new CSPackageBody();
            body.gwarDuelGetOpponentsReq = new CSGWarDuelGetOpponents();
            // Asks for the opponents of the current round in the current scene, with the scene
            // sent as turn.
            body.gwarDuelGetOpponentsReq.round = m_curFightRound;
            body.gwarDuelGetOpponentsReq.turn = m_curFightScene;
            CDebug.LogError(TextData.GetText(400486) + body.gwarDuelGetOpponentsReq.turn + TextData.GetText(400487) + body.gwarDuelGetOpponentsReq.round);
            SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENTS, body, (SCPackage msg) =>
            {
                // On reply the sync state first switches to going to fight, then the round starts
                // from the response, then the loop is flagged to stop.
                ChangeSyncGameStateChange(SynGameStateChange.MatchToGoToFight);
                HandleBattleOneRoundStartReq(msg.body.gwarDuelGetOpponentsRsp);
                isBreak = true;
            }, null, true, false, null, true, false, null);
            reqCount++;
        }
        yield break;
    }
    #region func about show fight report

    /// <summary>
    /// GM event handler that ignores both arguments and forwards to SendGMStartGuildTime on the
    /// singleton.
    /// </summary>
    private static void handleStartNewFight_GM_ReqRsp(object p1, object p2)
    {
        Instance.SendGMStartGuildTime();
    }

    private static void TestPrintInfo()
    {

    }
    #endregion

    private static void HandleHandleSyntimeRsp()
    {
        return;
    }

    #region SCRsp about example scene

    private static void HandleBossStatusChanged()
    {
    }

    private static void HandleBossBedefeated()
    {
    }
    #endregion

    #region add client event deal function for cross sys

    /// <summary>
    /// Event adapter: a missing argument counts as GuildWar_None, and a non-null one is unboxed as
    /// a GuildWarStatus before HandleGuildWarStatusChange gets the from and to pair.
    /// </summary>
    void AddClientEventHandelFunc(EEventType eventid, object p1, object p2)
    {
        GuildWarStatus fromStatus = GuildWarStatus.GuildWar_None;
        GuildWarStatus toStatus = GuildWarStatus.GuildWar_None;
        if (p1 != null)
        {
            fromStatus = (GuildWarStatus)p1;
        }
        if (p2 != null)
        {
            toStatus = (GuildWarStatus)p2;
        }
        HandleGuildWarStatusChange(fromStatus, toStatus);
    }
    #endregion

    #region HandleGuessSuccess

    /// <summary>
    /// On a successful guess the guess result window opens, and on failure the guess window itself
    /// is opened again.
    /// </summary>
    static void HandleGameGuessSuccessRsp()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_guess_result_ui_window, true, 0, "");
    }

    static void HandleGameGuessFailRsp()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_guess_ui_window, true, 0, "");
    }
    #endregion

    #region HandleGuildPairCampChangeNtf_and_Rsp

    static void HandleGuildPairCampChangeNtf(SCPackage msg)
    {

    }

    static void HandleGuildPairCampChangeRsp(SCPackage msg)
    {

    }


    /// <summary>
    /// Both failure notices only show a tip text, the first for a failed PK and the second for a
    /// failed PK preparation.
    /// </summary>
    static void HandleGamePkFailNtf()
    {
        ShowTips(TextData.GetText(400484));
    }

    static void HandleGamePkPrepareFailNtf()
    {
        ShowTips(TextData.GetText(400485));
    }

    static void HandleAllGuildWarEndNtf()
    {

    }
    #endregion
}
