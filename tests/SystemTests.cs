using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ProtoBuf;
using tortador;
using UnityEngine;
using Xunit;

/// <summary>The game systems' rules, on the systems as GameRoot builds and joins them.</summary>
public class SystemTests
{
    /// <summary>
    /// Starts a GameRoot (persistent data in the given folder, else a fresh one) until its start-up
    /// systems exist, runs the test, then closes its loading thread as OnApplicationQuit does (after
    /// the process's first table load, which builds a LuaScriptMgr on that thread) and destroys the
    /// roots it made.
    /// </summary>
    public static void WithGameRoot(Action test, string persistent = null)
    {
        List<GameObject> before = new List<GameObject>(StandInPlayer.Roots);
        GameRoot root = null;
        try
        {
            StandInPlayer.Setup(persistent ?? Path.Combine(Path.GetTempPath(), "system" + Guid.NewGuid().ToString("N")), HostSession.FindAssets());
            ResourceSys.SetTablePath(LangEnum.None, "", false);
            root = new GameObject(GameRoot.cRootName).AddComponent<GameRoot>();
            for (int i = 0; i < 10 && GameRoot.GetGameSystem<EventSys>() == null; i++) StandInPlayer.RunFrame();
            test();
        }
        finally
        {
            FieldInfo loaded = typeof(CLoadThread).GetField("m_hasInit", BindingFlags.NonPublic | BindingFlags.Static);
            HostTests.Until(() => (bool)loaded.GetValue(null), () => Thread.Sleep(10));
            if (root != null) root.m_loadThrad.Close();
            foreach (GameObject go in StandInPlayer.Roots)
                if (!before.Contains(go)) UnityEngine.Object.DestroyImmediate(go);
        }
    }

    // CAccMgr.InitInfo on the INIT_NET reply: the role's fields, the server clock, and the opening
    // day counted from 1; a reply without account info changes nothing.
    [Fact]
    public void AccountInfoFromLoginReplySetsRoleClockAndOpeningDay()
    {
        WithGameRoot(() =>
        {
            CAccMgr acc = GameRoot.GetGameSystem<CAccMgr>();
            acc.InitInfo(new SCLogicAccInfo { uid = 5, rid = 77, name = "Ana", level = 12, open_date = 1000000, stime = 1000000 + 2 * 86400 + 3600 });
            Assert.Same(acc, CAccMgr.Instance);
            Assert.Equal(77, acc.RID);
            Assert.Equal("Ana", acc.Name);
            Assert.Equal(12, acc.m_lastShowLv);
            Assert.InRange(GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime() - (1000000 + 2 * 86400 + 3600), 0, 2);
            Assert.Equal(3, acc.m_openServerTime);
            acc.InitInfo(null);
            Assert.Equal("Ana", acc.Name);
        });
    }

    // CSvrConfigSys.InitData on the same reply: pay switch and notice; an empty notice keeps the
    // earlier one, a reply without switches keeps every setting, and Reset (log out) stops pay.
    [Fact]
    public void ServerSwitchesFromLoginReplyKeepEarlierNoticeAndResetStopsPay()
    {
        WithGameRoot(() =>
        {
            CSvrConfigSys cfg = GameRoot.GetGameSystem<CSvrConfigSys>();
            SCPackage msg = new SCPackage { head = new SCPackageHead(), body = new SCPackageBody() };
            msg.body.clientSwitch = new SCClientSwitch { hasPay = true, svr_info = "closed on monday" };
            cfg.InitData(msg);
            Assert.True(CSvrConfigSys.Instance.m_canPay);
            Assert.Equal("closed on monday", cfg.m_svrDes);
            msg.body.clientSwitch = new SCClientSwitch { hasPay = false, svr_info = "" };
            cfg.InitData(msg);
            Assert.False(cfg.m_canPay);
            Assert.Equal("closed on monday", cfg.m_svrDes);
            msg.body.clientSwitch = new SCClientSwitch { hasPay = true };
            cfg.InitData(msg);
            cfg.InitData(new SCPackage { head = new SCPackageHead(), body = new SCPackageBody() });
            Assert.True(cfg.m_canPay);
            cfg.Reset();
            Assert.False(cfg.m_canPay);
            Assert.Equal("", cfg.m_svrDes);
        });
    }

    // TaskSys.InitTask on the main city's task reply: a finished task leaves the accepted list,
    // a repeated accepted task keeps its higher progress, repeated finished ids keep one.
    [Fact]
    public void TaskDataDropsFinishedAndKeepsHigherProgressOfRepeats()
    {
        WithGameRoot(() =>
        {
            SCPackage msg = new SCPackage { head = new SCPackageHead(), body = new SCPackageBody() };
            SCTaskInfoRsp info = new SCTaskInfoRsp();
            info.finished.AddRange(new[] { 4, 7, 4 });
            info.accepted.Add(new TaskStat { id = 9, progress = 3 });
            info.accepted.Add(new TaskStat { id = 4, progress = 1 });
            info.accepted.Add(new TaskStat { id = 9, progress = 5 });
            msg.body.taskInfo = info;
            TaskSys tasks = GameRoot.GetGameSystem<TaskSys>();
            tasks.InitTask(msg);
            Assert.Same(tasks, TaskSys.Instance);
            TaskStat left = Assert.Single(info.accepted);
            Assert.Equal(9, left.id);
            Assert.Equal(5, left.progress);
            Assert.Equal(2, info.finished.Count);
            Assert.True(tasks.CheckTaskFinish(7));
            Assert.True(tasks.AcceptTaskContainsID(9));
            Assert.False(tasks.AcceptTaskContainsID(4));
        });
    }

    // A bag push as the main city's PackSys gets it from CNetSys: UI_Msg_PackItemChange carries
    // the signed change per id (new total minus held), the bag takes the new totals, drops an id
    // pushed as zero, adds an id it did not hold, and BagChange is raised.
    [Fact]
    public void BagPushReportsChangePerIdAndUpdatesTheBag()
    {
        SCPackage push = Msg(CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH);
        push.body.bagChangePush = new SCBagChangePush();
        push.body.bagChangePush.items.Add(new BagItem { id = 2001, num = 2 });
        push.body.bagChangePush.items.Add(new BagItem { id = 2002, num = 0 });
        push.body.bagChangePush.items.Add(new BagItem { id = 2003, num = 4 });
        NewPlayerGuideSys guide = NewPlayerGuideSys.Instance;
        VipSys vip = VipSys.Instance;
        try
        {
            WithGameRoot(() =>
            {
                // Main-city systems the bag reads when it grows (the start-up world lacks them).
                GameObject extra = new GameObject("systems");
                extra.AddComponent<NewPlayerGuideSys>().Init();
                extra.AddComponent<VipSys>().Init();
                PackSys bag = PackSys.Instance;
                bag.Reset();
                SCBagDataRsp held = new SCBagDataRsp();
                held.items.Add(new BagItem { id = 2001, num = 5 });
                held.items.Add(new BagItem { id = 2002, num = 1 });
                bag.LoadItem(held);
                bag.Init();
                List<BagItem> change = null;
                bool bagChanged = false;
                EventSys.Instance.AddHander(EEventType.UI_Msg_PackItemChange, (id, p1, p2) => change = (List<BagItem>)p1);
                EventSys.Instance.AddHander(EEventType.BagChange, (id, p1, p2) => bagChanged = true);

                WithServer(null, () => Assert.True(RunUntil(() => bagChanged)), push);

                Assert.Equal(new[] { "2001:-3", "2002:-1", "2003:4" }, change.ConvertAll(i => i.id + ":" + i.num));
                Assert.Equal(new[] { "2001:2", "2003:4" }, bag.GetBagItemList().ConvertAll(i => i.id + ":" + i.num));
                Assert.Equal(0, bag.GetItemByID(2002).num);
            });
        }
        finally
        {
            PackSys.Instance.Reset();
            NewPlayerGuideSys.Instance = guide;
            VipSys.Instance = vip;
        }
    }

    // CCutSceneSys.ms_isFirstRun, read at login (before the in-game systems start): true on a
    // device that has the opening level, false on every start after the systems first started.
    [Fact]
    public void CutSceneFirstRunOnlyUntilTheSystemsFirstStarted()
    {
        string device = Path.Combine(Path.GetTempPath(), "system" + Guid.NewGuid().ToString("N"));
        WithGameRoot(() =>
        {
            string map = TortaDorTools.GetResPath(UpdateType.MapFile, "yinzi");
            Directory.CreateDirectory(Path.GetDirectoryName(map));
            File.WriteAllText(map, "");
            Assert.True(CCutSceneSys.ms_isFirstRun);
            Join<CCutSceneSys>();
            File.Delete(map);
        }, device);
        WithGameRoot(() => Assert.False(CCutSceneSys.ms_isFirstRun), device);
    }

    // CQTESys on the events a rolling monster raises: the first trigger starts its QTE, others
    // wait until QTEEnd; while QTE is off (a boss alive) no trigger starts one.
    [Fact]
    public void QteStartsOncePerEndAndNotWhileOff()
    {
        WithGameRoot(() =>
        {
            CQTESys qte = Join<CQTESys>();
            List<object> started = new List<object>();
            EventSys.Instance.AddHander(EEventType.QTEStart, (id, p1, p2) => started.Add(p1));
            Creature a = new GameObject("a").AddComponent<Creature>(), b = new GameObject("b").AddComponent<Creature>();
            EventSys.Instance.AddEventNow(EEventType.QTETrigger, a);
            EventSys.Instance.AddEventNow(EEventType.QTETrigger, b);
            Assert.Equal(new object[] { a }, started);
            Assert.Same(a, CQTESys.Instance.GetTriggeredCreature());
            EventSys.Instance.AddEventNow(EEventType.QTEEnd);
            qte.SetQTEState(false);
            EventSys.Instance.AddEventNow(EEventType.QTETrigger, b);
            qte.SetQTEState(true);
            EventSys.Instance.AddEventNow(EEventType.QTETrigger, b);
            Assert.Equal(new object[] { a, b }, started);
        });
    }

    // PlayerRageSys on a battle server's counter push: counter 1 is the player's rage, kept on
    // the battle's player and raised for the rage pips; other counters and unknown players are left.
    [Fact]
    public void RagePushSetsThePlayersRageFromCounterOne()
    {
        WithGameRoot(() =>
        {
            Join<RealTimePVPSys>();
            PlayerRageSys rage = Join<PlayerRageSys>();
            CAccMgr.Instance.InitInfo(new SCLogicAccInfo { rid = 77, name = "Ana", level = 12 });
            RealTimePVPSys.Instance.m_data.AddSelf(1, 0);
            List<string> shown = new List<string>();
            EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshPlayerRage, (id, p1, p2) => shown.Add(p1 + ":" + p2));
            SCPackage push = Msg(0);
            push.body.chanllengeCounter = new SCChanllengeCounter { rid = 77 };
            push.body.chanllengeCounter.counter.Add(new ChanllengeCounter { id = 2, count = 9 });
            push.body.chanllengeCounter.counter.Add(new ChanllengeCounter { id = 1, count = 3 });
            rage.RecvPlayerRage(push);
            push.body.chanllengeCounter.rid = 78;
            rage.RecvPlayerRage(push);
            EventSys.Instance.SysUpdate();
            Assert.Equal(3, RealTimePVPSys.Instance.m_data.GetPlayerByRid(77).m_nCurrRage);
            Assert.Equal(new[] { "77:3" }, shown);
        });
    }

    // CPVESys on the guild boss fight's kill push (SC_LOGIC_CMD_PVE_KILL): another player killed
    // is counted among the dead by the rid the push names; the local player's own fall is not.
    [Fact]
    public void PveKillPushCountsTheKilledPlayerAmongTheDead()
    {
        WithGameRoot(() =>
        {
            Join<RealTimePVPSys>();
            CPVESys pve = Join<CPVESys>();
            CAccMgr.Instance.InitInfo(new SCLogicAccInfo { rid = 77, name = "Ana", level = 12 });
            RealTimePVPSys.Instance.SetRTPVPType(RealTimePVPSys.EnumRTPVPType.ERPT_RTPVE);
            MethodInfo onPush = typeof(CPVESys).GetMethod("HandleKill", BindingFlags.NonPublic | BindingFlags.Instance);
            SCPackage push = Msg(CS_CMD.SC_LOGIC_CMD_PVE_KILL);
            push.body.PVEKill = new SCPVEKill { be_kill = 78 };
            onPush.Invoke(pve, new object[] { push });
            push = Msg(CS_CMD.SC_LOGIC_CMD_PVE_KILL);
            push.body.PVEKill = new SCPVEKill { be_kill = 77 };
            onPush.Invoke(pve, new object[] { push });
            EventSys.Instance.SysUpdate();
            System.Collections.IDictionary dead = (System.Collections.IDictionary)typeof(PVEDataManager)
                .GetField("m_deathPeopleDic", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pve.m_dataManager);
            Assert.Equal(new object[] { 78L }, new List<object>(System.Linq.Enumerable.Cast<object>(dead.Keys)));
        });
    }

    // PveTeamSys on the team sync (CS_LOGIC_CMD_TEAM_PVE_MEMBER_SYNC): a member gets the leader's
    // messages as MemberSync, and ETM_EnterWar as EnterWar with the war index; only the leader's
    // own messages go out to the server.
    [Fact]
    public void TeamSyncReachesMembersAndOnlyTheLeaderSends()
    {
        WithGameRoot(() =>
        {
            Join<PveTeamSys>();
            CAccMgr.Instance.InitInfo(new SCLogicAccInfo { rid = 77, name = "Ana", level = 12 });
            TeamPVETeamInfo team = new TeamPVETeamInfo { leader = 99 };
            // PveTeamDataMgr is internal: its MyTeamInfo is set as the team join reply sets it.
            Type mgr = typeof(PveTeamSys).Assembly.GetType("PveTeamDataMgr");
            mgr.GetProperty("MyTeamInfo").SetValue(mgr.GetProperty("Instance").GetValue(null, null), team, null);
            List<string> got = new List<string>();
            EventSys.Instance.AddHander(EEventType.PveTeamSys_MemberSync, (id, p1, p2) => got.Add(p1 + ":" + p2));
            EventSys.Instance.AddHander(EEventType.PveTeamSys_EnterWar, (id, p1, p2) => got.Add("war " + (int)p1));
            List<CSTeamPVEMemberSync> sent = new List<CSTeamPVEMemberSync>();
            Func<CSPackage, SCPackage> server = req =>
            {
                if (req.head.cmd == CS_CMD.CS_LOGIC_CMD_TEAM_PVE_MEMBER_SYNC) lock (sent) sent.Add(req.body.teamPVEMemberSync);
                return Msg(req.head.cmd);
            };
            WithServer(server, () =>
            {
                Assert.True(RunUntil(() => got.Count == 2));
                EventSys.Instance.AddEventNow(EEventType.PveTeamSys_LeaderSync, PveTeamSys.EnumTeamMessage.ETM_ChangeMap, "4");
                team.leader = 77;
                EventSys.Instance.AddEventNow(EEventType.PveTeamSys_LeaderSync, PveTeamSys.EnumTeamMessage.ETM_LevelStatus, "1,0");
                Assert.True(RunUntil(() => { lock (sent) return sent.Count > 0; }));
            }, Sync(PveTeamSys.EnumTeamMessage.ETM_AcceptTask, "3"), Sync(PveTeamSys.EnumTeamMessage.ETM_EnterWar, "2"));
            Assert.Equal(new[] { "ETM_AcceptTask:3", "war 2" }, got);
            CSTeamPVEMemberSync one = Assert.Single(sent);
            Assert.Equal((int)PveTeamSys.EnumTeamMessage.ETM_LevelStatus, one.type);
            Assert.Equal("1,0", one.text);
        });
    }

    static SCPackage Sync(PveTeamSys.EnumTeamMessage type, string text)
    {
        SCPackage msg = Msg(CS_CMD.CS_LOGIC_CMD_TEAM_PVE_MEMBER_SYNC);
        msg.body.teamPVEMemberSync = new CSTeamPVEMemberSync { type = (int)type, text = text };
        return msg;
    }

    // PveTeamRunMgr from the running map's enter/leave events: members follow their team's leader
    // in the order they came; a rid outside any team leads itself; a member who left is dropped.
    [Fact]
    public void RunningMapTeamsFromEnterAndLeaveEvents()
    {
        WithGameRoot(() =>
        {
            // Made anew, so its handlers join this game's events (an earlier host's game may have made it).
            typeof(PveTeamRunMgr).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            PveTeamRunMgr teams = PveTeamRunMgr.Instance;
            teams.Init();
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_LeaderEnter, 10L, 1);
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_PlayerEnter, 11L, 1);
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_PlayerEnter, 12L, 1);
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_PlayerEnter, 12L, 1);
            Assert.True(teams.CheckiSLeader(10));
            Assert.True(teams.CheckiSLeader(50));
            Assert.False(teams.CheckiSLeader(12));
            Assert.Equal(10, teams.GetLeaderID(12));
            Assert.Equal(1, teams.GetIndexByRid(12));
            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_MemberLeave, 11L);
            Assert.Equal(0, teams.GetIndexByRid(12));
            Assert.Equal(new long[] { 12 }, teams.GetMembersByLeaderRid(10));
            Assert.Null(teams.GetMembersByLeaderRid(12));
        });
    }

    // RankSys: each rank type keeps the page of its last answer, the own ranks are keyed by rank
    // type, and the hub's top-three request goes on (cb) when it fails.
    [Fact]
    public void RankPagesKeptPerTypeAndTopThreeGoesOnWhenItFails()
    {
        WithGameRoot(() =>
        {
            RankSys rank = Join<RankSys>();
            bool top3 = false;
            rank.ReqAreaTop3(() => top3 = true);
            Assert.True(top3);
            Assert.Null(rank.GetTop3Data());
            Func<CSPackage, SCPackage> server = req =>
            {
                SCPackage rsp = Msg(req.head.cmd);
                if (req.head.cmd == CS_CMD.CS_LOGIC_CMD_RANK_SHOWINFO)
                    rsp.body.RankShowInfoRsp = new SCRankShowInfoRsp { my_rank = req.body.RankShowInfoReq.rank_type * 10 };
                else
                {
                    rsp.body.rankInfoRsp = new SCRankInfoRsp { ranks = new CheckRank() };
                    rsp.body.rankInfoRsp.ranks.r_check.Add(new check_rank { r_type = (int)RankEnum.TYPE_TOWER, r_cur = 7 });
                }
                return rsp;
            };
            int done = 0;
            WithServer(server, () =>
            {
                RunUntil(() => CNetSys.Instance.CheckConnected());
                rank.ReqRankData(RankEnum.TYPE_ARENA, () => done++);
                rank.ReqRankData(RankEnum.TYPE_CHARM, () => done++);
                rank.UpdateSelfRank(() => done++);
                Assert.True(RunUntil(() => done == 3));
            });
            Assert.Equal((int)RankEnum.TYPE_ARENA * 10, rank.GetDataByType(RankEnum.TYPE_ARENA).my_rank);
            Assert.Equal((int)RankEnum.TYPE_CHARM * 10, rank.GetDataByType(RankEnum.TYPE_CHARM).my_rank);
            Assert.Null(rank.GetDataByType(RankEnum.TYPE_FIGHT));
            Assert.Equal(7, rank.m_selfRankDic[RankEnum.TYPE_TOWER].r_cur);
        });
    }

    // CWingSignSys: the login info fills holes and bag; add/delete pushes change the bag (one
    // entry each sign) and refresh it; an engraving the server accepts puts the bag sign in the
    // hole, the bag left to the server's pushes.
    [Fact]
    public void WingSignPushesChangeTheBagAndEngravingFillsTheHole()
    {
        WithGameRoot(() =>
        {
            CWingSignSys signs = Join<CWingSignSys>();
            SCPackage info = Msg(0);
            info.body.destinyInfoRsp = new SCdestinyInfoRsp();
            info.body.destinyInfoRsp.equip_info.Add(new destinyPosInfo { pos = 1, index = 2, destiny_id = 11 });
            info.body.destinyInfoRsp.bag_info.Add(new destinyPosInfo { destiny_id = 12 });
            signs.HandleSignInfoReq(info);
            SCPackage add = Msg(CS_CMD.SC_LOGIC_CMD_DESTINY_ADD), del = Msg(CS_CMD.SC_LOGIC_CMD_DESTINY_DEL);
            add.body.destinyAddPush = new SCdestinyAddPush();
            add.body.destinyAddPush.destiny_info.Add(new destinyPosInfo { destiny_id = 13 });
            add.body.destinyAddPush.destiny_info.Add(new destinyPosInfo { destiny_id = 13 });
            del.body.destinyDelPush = new SCdestinyDelPush();
            del.body.destinyDelPush.destiny_info.Add(new destinyPosInfo { destiny_id = 13 });
            int bagRefresh = 0;
            bool engraved = false;
            EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshWingSignWindowBag, (id, p1, p2) => bagRefresh++);
            WithServer(req => Msg(req.head.cmd), () =>
            {
                Assert.True(RunUntil(() => bagRefresh == 2));
                CWingSignSysData.CWingSignBagItem twelve = signs.m_dataManager.GetSameIDListFromBag(12)[0];
                signs.SendSignEquipReq(1, 2, twelve.m_sign, () => engraved = true, null);
                Assert.True(RunUntil(() => engraved));
            }, add, del);
            Assert.Equal(12, signs.m_dataManager.GetHoleEquipItem(1, 2).m_key.m_ID);
            List<int> bag = new List<int>();
            foreach (var key in signs.m_dataManager.m_bagDic.Keys) bag.Add(key.m_ID);
            bag.Sort();
            Assert.Equal(new[] { 12, 13 }, bag);
        });
    }

    // CGemstoneSys on the gem info reply: the holes of a page open in order for each id sent, the
    // gems' item rows sum to the gem attributes and power, and a gem put in a full hole replaces
    // the attributes of the one it held.
    [Fact]
    public void GemReplyOpensHolesAndSumsGemAttributes()
    {
        WithGameRoot(() =>
        {
            Table("ResGemsHoleNewList", "{'ID':{'page':1,'index':1},'name':'a','level':1,'type':0}," +
                "{'ID':{'page':1,'index':2},'name':'b','level':10,'type':0},{'ID':{'page':1,'index':3},'name':'c','level':30,'type':0}");
            Table("ResGemsList", "{'ID':501,'type':1,'level':1},{'ID':502,'type':1,'level':2},{'ID':601,'type':100,'level':3}");
            Table("ResItemsList", "{'ID':501,'attack':10,'score':5},{'ID':502,'attack':25,'score':12},{'ID':601,'maxHP':100,'score':30}");
            CGemstoneSys gems = Join<CGemstoneSys>();
            CAccMgr.Instance.InitInfo(new SCLogicAccInfo { rid = 77, name = "Ana", level = 12 });
            SCGemInfoRsp rsp = new SCGemInfoRsp();
            rsp.pages.Add(new GemPage { page = 1 });
            rsp.pages[0].ids.AddRange(new[] { 501, 0 });
            gems.saveNetData(rsp);
            Assert.Equal(10, gems.getGemAddAttribute().m_totalAttack);
            Assert.Equal(5, gems.getGemTotalPower());
            Assert.Equal(2, gems.GetOpenedAndIdleHoleIndex(1, 0));
            Assert.False(gems.getGemHoleDataByIndex(1, 3).m_isOpened);
            Assert.False(gems.getGemHoleDataByIndex(1, 3).m_checkCanOpen());
            Assert.False(gems.CheckIsMoreSameType(1, 1));
            gems.EquipGemHole(1, 1, 502);
            gems.EquipGemHole(1, 2, 601);
            Assert.Equal(25, gems.getGemAddAttribute().m_totalAttack);
            Assert.Equal(100, gems.getGemAddAttribute().m_totalHP);
            Assert.Equal(42, gems.getGemTotalPower());
            Assert.Equal(2, gems.GetGemLevelLimit());
            Assert.Equal(3, gems.GetSecGemLevelLimit());
        });
    }

    // StoreSys on a shop answer: the store's items are the fixed items of the shop's table row,
    // priced item price × number in the first coin; the refresh costs the price of this refresh
    // (the last one past the list) in the second coin; a store set dirty is asked again.
    [Fact]
    public void StoreBuiltFromShopRowAndRefreshPricedByCount()
    {
        WithGameRoot(() =>
        {
            Table("ResShopList", "{'ID':{'shop':5,'level':1},'fixiterm':[{'ID':501,'num':2},{'ID':502,'num':1}],'coinid':[9,10],'changecons':[10,20,50]}");
            Table("ResItemsList", "{'ID':501,'price':30},{'ID':502,'price':100},{'ID':9},{'ID':10}");
            StoreSys stores = Join<StoreSys>();
            Assert.True(stores.CheckNeedInitData(StoreSys.EnumStoreType.EST_Arenal));
            stores.InitData(StoreSys.EnumStoreType.EST_Arenal, new ShopInfo());
            StoreSys.Store store = stores.GetStoreByType(StoreSys.EnumStoreType.EST_Arenal);
            Assert.Equal(new[] { "1:501x2=60@9", "2:502x1=100@9" }, store.m_storeItemList.ConvertAll(i => i.m_index + ":" + i.m_item.ID + "x" + i.m_num + "=" + i.m_price + "@" + i.m_currencyItem.ID));
            Assert.False(stores.CheckNeedInitData(StoreSys.EnumStoreType.EST_Arenal));
            Assert.Equal(10, store.GetRefreshItem().ID);
            Assert.Equal(10, store.GetRefreshValue());
            store.m_refreshTime = 5;
            Assert.Equal(50, store.GetRefreshValue());
            stores.SetDirty(StoreSys.EnumStoreType.EST_Arenal);
            Assert.True(stores.CheckNeedInitData(StoreSys.EnumStoreType.EST_Arenal));
            Assert.Equal(StoreSys.EnumStoreType.EST_Lv1, stores.GetNextType((int)StoreSys.EnumStoreType.EST_Lv4, true));
        });
    }

    // EquipWashSys on the equip info reply: the wash suit is the highest one whose grade enough
    // worn equips reach; none reached is the empty row (ID 0) that EquipSys compares on wearing.
    [Fact]
    public void WashSuitIsTheHighestReachedByWornEquips()
    {
        WithGameRoot(() =>
        {
            Table("ResEquipWashSuitList", "{'ID':1,'grade':1,'number':2},{'ID':2,'grade':3,'number':2},{'ID':3,'grade':5,'number':3}");
            Join<EquipSys>();
            EquipWashSys wash = Join<EquipWashSys>();
            SCPackage msg = Msg(CS_CMD.CS_LOGIC_CMD_EQUIP_DATA);
            msg.body.equipInfoRsp = new SCEquipInfoRsp();
            msg.body.equipInfoRsp.equips.Add(new Equip { pos = (int)EquipPos.Hat, grade = 5 });
            EquipSys.Instance.OnReqEquipData(msg);
            Assert.Equal(0, wash.GetPlayerEquipWashSuit().ID);
            msg.body.equipInfoRsp.equips.Add(new Equip { pos = (int)EquipPos.Coat, grade = 3 });
            msg.body.equipInfoRsp.equips.Add(new Equip { pos = (int)EquipPos.Shoe, grade = 1 });
            EquipSys.Instance.OnReqEquipData(msg);
            Assert.Equal(2, wash.GetPlayerEquipWashSuit().ID);
        });
    }

    // RMBStoreRecord: the paid, not yet credited packs are kept per role across starts, until
    // the balance check clears them.
    [Fact]
    public void PaidPacksKeptPerRoleAcrossStarts()
    {
        string device = Path.Combine(Path.GetTempPath(), "system" + Guid.NewGuid().ToString("N"));
        WithGameRoot(() =>
        {
            CAccMgr.Instance.InitInfo(new SCLogicAccInfo { rid = 77, name = "Ana" });
            RMBStoreRecord.Instance.LoadRecord();
            RMBStoreRecord.Instance.AddBuyID(5);
            RMBStoreRecord.Instance.AddBuyID(9);
            RMBStoreRecord.Instance.RemoveBuyID(5);
        }, device);
        WithGameRoot(() =>
        {
            CAccMgr.Instance.InitInfo(new SCLogicAccInfo { rid = 78, name = "Bo" });
            RMBStoreRecord.Instance.LoadRecord();
            Assert.Empty(RMBStoreRecord.Instance.GetBoughtIDs());
            CAccMgr.Instance.InitInfo(new SCLogicAccInfo { rid = 77, name = "Ana" });
            RMBStoreRecord.Instance.LoadRecord();
            Assert.Equal(new[] { 9 }, RMBStoreRecord.Instance.GetBoughtIDs());
            RMBStoreRecord.Instance.ClearRecord();
            RMBStoreRecord.Instance.LoadRecord();
            Assert.Empty(RMBStoreRecord.Instance.GetBoughtIDs());
        }, device);
    }

    // CBattleFieldData: the pops of this client's hits are grouped per target under the input's
    // client key and sent with the next input; a new input starts a new set.
    [Fact]
    public void DamagePopsGroupedPerTargetUnderTheInputKey()
    {
        WithGameRoot(() =>
        {
            CBattleFieldData field = CBattleFieldData.Instance;
            field.Clear();
            Creature a = new GameObject("a").AddComponent<Creature>(), b = new GameObject("b").AddComponent<Creature>();
            a.m_rid = 21;
            b.m_rid = 22;
            Assert.Equal(1, field.GetClientKey(true));
            field.AddDamagePop(a, new DamagePopup(100, true, true, false, false, 0, false));
            field.AddDamagePop(b, new DamagePopup(40, false, true, false, false, 0, false));
            field.AddDamagePop(a, new DamagePopup(30, false, true, false, false, 0, false));
            List<DamagePopInfo> input = new List<DamagePopInfo>();
            field.InitInputDamagePop(input);
            Assert.Equal(new[] { "21:1/100/True,1/30/False", "22:1/40/False" }, input.ConvertAll(p => p.rid + ":" + string.Join(",", p.damagesPop.ConvertAll(d => d.dkey + "/" + d.damage + "/" + d.crit).ToArray())));
            field.InitDamagePopLs(null, true, 1f, true);
            input.Clear();
            field.InitInputDamagePop(input);
            Assert.Empty(input);
            field.Clear();
        });
    }

    // CAttackDamageCaculate on a hit outside real-time PVP: attack × (skill level × level coef +
    // damage coef) + base damage, less the defence share def / (def + k1·level + k2), within ±5%,
    // at least 1; its popup is raised.
    [Fact]
    public void HitDamageFromAttackSkillAndDefenceShare()
    {
        WithGameRoot(() =>
        {
            Table("ResConstantList", "{'ID':70006,'value':10},{'ID':70007,'value':100}");
            Join<RealTimePVPSys>();
            CreatureData attacker = new CreatureData(), defender = new CreatureData();
            attacker.m_level = 10;
            attacker.m_physicalAttack.m_totalValue = 1000;
            defender.m_physicalDefense.m_totalValue = 100;
            CAttackedInfo hit = new CAttackedInfo { m_AttackerCreatureData = attacker, m_attInfo = new CDamageInfo(0, 0) };
            hit.m_attInfo.m_skillLevel = 2;
            hit.m_attInfo.m_skillLevelCoef = 0.1f;
            hit.m_attInfo.m_damageCoef = 1;
            hit.m_attInfo.m_basicDamage = 300;
            Creature target = new GameObject("t").AddComponent<Creature>();
            target.m_rid = 21;
            target.m_creatureData = defender;
            DamagePopup shown = null, made = null;
            EventSys.Instance.AddHander(EEventType.UI_Msg_UpdateDamagePopup, (id, p1, p2) => shown = (DamagePopup)p2);
            long damage = CAttackDamageCaculate.Instance.CalculateDamageValue(hit, target, ref made, false);
            Assert.InRange(damage, 949, 1050); // 1000 ± 5%, truncated
            Assert.Same(made, shown);
            Assert.Equal(damage, shown.mDamage);
            defender.m_physicalDefense.m_totalValue = 1e9f;
            Assert.Equal(1, CAttackDamageCaculate.Instance.CalculateDamageValue(hit, target));
        });
    }

    // CAttackDamageCaculate.GetCoef, the fight-power suppression of the team boss and tiger-vs-
    // dragon fights: base plus k × the relative difference, kept within the bounds given in
    // either order.
    [Fact]
    public void FightPowerSuppressionClampedToItsBounds()
    {
        CAttackDamageCaculate calc = CAttackDamageCaculate.Instance;
        Assert.Equal(1f, calc.GetCoef(1000, 1000, 0.5f, 1f, 0.8f, 1.5f), 3);
        Assert.Equal(1.25f, calc.GetCoef(1500, 1000, 0.5f, 1f, 0.8f, 1.5f), 3);
        Assert.Equal(1.5f, calc.GetCoef(9000, 1000, 0.5f, 1f, 1.5f, 0.8f), 3);
        Assert.Equal(0.8f, calc.GetCoef(100, 1000, 0.5f, 1f, 0.8f, 1.5f), 3);
    }

    // The combo pick of a monster and of a player: a higher root without range or follow-up takes,
    // on each lookup, the follow-up of the root it replaces there: the ranged root's within its
    // range (0 to 5), the first root's beyond it.
    [Fact]
    public void HigherComboTakesTheFollowUpOfTheRootItReplacesOnEachLookup()
    {
        WithGameRoot(() =>
        {
            Table("ResComBoList", "{'ID':{'ID':1,'ComboID':1},'SkillID':1001,'NeedWeapon':9,'Key':'1','Begin':1,'Priority':1,'NextSkill':2,'Conditon':[]},"
                + "{'ID':{'ID':1,'ComboID':2},'SkillID':1001,'NeedWeapon':9,'Key':'1','Conditon':[]},"
                + "{'ID':{'ID':2,'ComboID':1},'SkillID':2001,'NeedWeapon':9,'Key':'1','Begin':1,'Priority':2,'NextSkill':2,'Conditon':[0,5000]},"
                + "{'ID':{'ID':2,'ComboID':2},'SkillID':2001,'NeedWeapon':9,'Key':'1','Conditon':[]},"
                + "{'ID':{'ID':3,'ComboID':1},'SkillID':1001,'NeedWeapon':9,'Key':'1','Begin':1,'Priority':3,'Conditon':[]}");
            CMonsterComboMgr monster = new CMonsterComboMgr();
            Assert.Equal(2, monster.GetComboByWeaponAndKey(9, "1", 1f).m_nextAttack.m_id);
            Assert.Equal(1, monster.GetComboByWeaponAndKey(9, "1", 10f).m_nextAttack.m_id);
            GameState.ELevelStateType was = GameState.GetLevelStateType();
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, false);
            Join<PSkillSys>();
            List<PSkillSys.PSkillTree> noTree = new List<PSkillSys.PSkillTree>();
            Assert.Equal(2, CComboMgr.GetComboByWeaponAndKey(noTree, 9, "1", 1f, "other").m_nextAttack.m_id);
            Assert.Equal(1, CComboMgr.GetComboByWeaponAndKey(noTree, 9, "1", 10f, "other").m_nextAttack.m_id);
            CComboMgr.RemoveComboByName("other");
            GameState.SetLevelStateType(was, false);
        });
    }

    // A weapon's spent skill points: a skill at level 3 has paid the upgrades to levels 2 and 3, priced
    // (as PSkill prices the next one) from rows 2 and 3 of the level-up table, for itself and an enemy.
    [Fact]
    public void SpentSkillPointsSumTheRowsTheUpgradesWerePricedFrom()
    {
        WithGameRoot(() =>
        {
            string rows = "";
            for (int row = 1; row <= 4; row++)
                rows += (row > 1 ? "," : "") + "{'ID':" + row + ",'skill':[{'level':1,'costPoint':" + row + "},{},{},{},{},{}]}";
            Table("ResPlayerSkillLevelUpList", rows);
            Join<EquipSys>();
            PSkillSys skills = Join<PSkillSys>();
            skills.skill_unlock_level[0] = 0;
            PSkillSys.PSkillTree tree = new PSkillSys.PSkillTree(0);
            for (int i = 0; i < 6; i++) tree.m_skillList[i] = new PSkillSys.PPSkill();
            tree.m_skillList[0].data = new PSkillSys.PSkill(910001, 3, 0);
            tree.UpdateData();
            Assert.Equal(5, tree.m_totalPoint);
            tree.UpdateEnmyData(25);
            Assert.Equal(5, tree.m_totalPoint);
        });
    }

    // Another player's permanent weapon look of level 2 counts its levels 1 and 2 once each, as the
    // own looks do (WeaponAvatarSys.UpdateWeaponAvatarDataState).
    [Fact]
    public void OtherPlayersPermanentWeaponLookCountsEachLevelOnce()
    {
        WithGameRoot(() =>
        {
            Table("ResWeaponAvatarList", "{'ID':1001,'type':1,'level':1,'attack':10},{'ID':1002,'type':1,'level':2,'attack':20}");
            Join<RealTimePVPSys>();
            Join<WeaponAvatarSys>().InitWeaponAvatarData(null);
            DetailInfo other = new DetailInfo { weapon_avatar = new SCWeaponAvatarDataRsp() };
            other.weapon_avatar.free.Add(new WeaponAvatarTypeLevelPair { type = 1, level = 2 });
            PlayerData data = new PlayerData();
            typeof(CAttributeDataMgr).GetMethod("AddWeaponAvatarAttr", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(PlayerData), typeof(DetailInfo) }, null)
                .Invoke(null, new object[] { data, other });
            Assert.Equal(30f, data.m_physicalAttack.m_WeaponAvatarAddValue);
        });
    }

    // Adds the system as GameRoot.InitOhterSys does (AddGameSys under systemRoot), then Init.
    static T Join<T>() where T : ISystem
    {
        object systemRoot = typeof(GameRoot).GetField("systemGB", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameRoot.Instance);
        typeof(GameRoot).GetMethod("AddGameSys", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(typeof(T))
            .Invoke(GameRoot.Instance, new object[] { ((GameObject)systemRoot).transform });
        T sys = GameRoot.GetGameSystem<T>();
        sys.Init();
        return sys;
    }

    // Table rows in the game's updated-table folder ('...' quotes allowed), read again after the
    // start's table load (which may have read the shipped rows).
    internal static void Table(string list, string rows)
    {
        FieldInfo loaded = typeof(CLoadThread).GetField("m_hasInit", BindingFlags.NonPublic | BindingFlags.Static);
        HostTests.Until(() => (bool)loaded.GetValue(null), () => Thread.Sleep(10));
        Directory.CreateDirectory(ResourceSys.m_updatePath);
        File.WriteAllText(ResourceSys.m_updatePath + list + ".json", "{\"list\":[" + rows.Replace('\'', '"') + "]}");
        ResourceSys.Instance.RemoveMap(typeof(ResourceSys).Assembly.GetType("zenrelin." + list));
    }

    static SCPackage Msg(CS_CMD cmd)
    {
        return new SCPackage { head = new SCPackageHead { cmd = cmd }, body = new SCPackageBody() };
    }

    static bool RunUntil(Func<bool> done)
    {
        return HostTests.Until(done, () => { StandInPlayer.RunFrame(); Thread.Sleep(10); });
    }

    /// <summary>
    /// Logs the game's CNetSys in to a server on 127.0.0.1 that accepts the connect request, sends
    /// the pushes, then answers each request with reply(request) under its seq (none when null);
    /// runs test and logs out.
    /// </summary>
    static void WithServer(Func<CSPackage, SCPackage> reply, Action test, params SCPackage[] pushes)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        new Thread(() => { try { Serve(listener, reply, pushes); } catch (Exception) { } }) { IsBackground = true }.Start();
        CNetSys net = GameRoot.GetGameSystem<CNetSys>();
        try
        {
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            net.m_lstServers.Add(new CServerConfigNode("local", "127.0.0.1", "127.0.0.1", port, "127.0.0.1", "127.0.0.1", port));
            net.setCurServer("local");
            net.m_Token = new NetToken { m_UID = 1, m_Token = new byte[] { 1 } };
            net.LoginByDebug(1, null, msg => { }, false);
            test();
        }
        finally
        {
            net.ResetToken();
            listener.Stop();
        }
    }

    static void Serve(TcpListener listener, Func<CSPackage, SCPackage> reply, SCPackage[] pushes)
    {
        using (TcpClient c = listener.AcceptTcpClient())
        {
            NetworkStream s = c.GetStream();
            byte[] pkt = NetworkTests.Recv(s);
            int off = 18 + ((pkt[16] << 8) | pkt[17]);
            CSPackage req = Serializer.Deserialize<CSPackage>(new MemoryStream(pkt, off, pkt.Length - off));
            Send(s, new SCPackage { head = new SCPackageHead { cmd = req.head.cmd, seq = req.head.seq }, body = new SCPackageBody() });
            foreach (SCPackage push in pushes) Send(s, push);
            while ((pkt = NetworkTests.Recv(s)) != null)
            {
                req = Serializer.Deserialize<CSPackage>(new MemoryStream(pkt));
                SCPackage rsp = reply != null ? reply(req) : null;
                if (rsp == null) continue;
                rsp.head.seq = req.head.seq;
                Send(s, rsp);
            }
        }
    }

    static void Send(Stream s, SCPackage pkg)
    {
        MemoryStream ms = new MemoryStream();
        Serializer.Serialize(ms, pkg);
        s.Write(new byte[] { (byte)(ms.Length >> 8), (byte)ms.Length }, 0, 2);
        s.Write(ms.ToArray(), 0, (int)ms.Length);
    }
}
