using System;
using System.IO;
using System.Net.Sockets;
using tortador;
using Xunit;

// One main city for the guild tests: a host whose role leads the guild it makes from the guild
// building, and other roles on raw connections to the same server stand-in.
public class GuildFixture : IDisposable
{
    /// <summary>
    /// Started once by the fixture's constructor and shared by every test in the class; each
    /// GuildTests instance copies it into its own field.
    /// </summary>
    public HostSession m_host;
    /// <summary>
    /// One writer gathers all command output for the whole class, so a failure message also shows
    /// what earlier tests printed.
    /// </summary>
    public StringWriter m_output = new StringWriter();
    // What the last guild made through the create window took, in gold or diamonds.
    public int m_createCost;
    /// <summary>
    /// True when the role had at least 20000 gold at the last creation; the price test then expects
    /// 20000 gold, otherwise 500 diamonds.
    /// </summary>
    public bool m_createdWithGold;

    /// <summary>
    /// xUnit builds this once for the class. The new-role reply settings are read first, then the
    /// host starts, enters the server and creates a role, so every test finds a role already made.
    /// </summary>
    public GuildFixture()
    {
        Replies.ReadSettings(HostTests.NewRoleSettings);
        int port;
        m_host = HostTests.StartHost(out port);
        HostTests.EnterServer(m_host, m_output);
        HostTests.CreateRole(m_host, m_output);
    }

    /// <summary>
    /// Runs after the last test in the class: stops the host, then clears the reply settings read
    /// in the constructor so later classes do not see them.
    /// </summary>
    public void Dispose()
    {
        HostTests.Stop(m_host);
        Replies.ReadSettings(null);
    }
}

/// <summary>
/// xUnit makes a new instance for each test but passes the same fixture to it. Fields are therefore
/// re-read per test while the session and the guild live on.
/// </summary>
public class GuildTests : IClassFixture<GuildFixture>
{
    GuildFixture m_f;
    HostSession m_host;

    public GuildTests(GuildFixture f)
    {
        m_f = f;
        m_host = f.m_host;
    }

    /// <summary>
    /// Read from GuildSys on each access rather than cached, so a data object replaced by the
    /// system is still seen.
    /// </summary>
    GuildSysData Data
    {
        get { return GuildSys.Instance.m_data; }
    }

    // A tap, then the frames of the windows' click slot.
    void Click(string path)
    {
        m_host.Run("click " + path, m_f.m_output);
        // Every click in the class waits these twelve frames; anything slower is covered by a
        // following Wait or Open.
        m_host.Frames(12);
    }

    bool Wait(Func<bool> done)
    {
        // Returns whether the condition came true within HostTests.Wait's limit. Callers assert
        // the result, except in the tower roll loop, where the loop checks the count again itself.
        return HostTests.Wait(m_host, done);
    }

    bool Open(TortaDorWindowEnum window)
    {
        // True once the window manager reports the window open; a window that was already open
        // passes at once.
        return Wait(() => TortaDorWindowMgr.Instance.CheckWindowOpen(window));
    }

    // The guild building's label opens the guild's menu, or the guild list, where a typed name and
    // the gold button (the diamond one once the gold is short) make the guild whose menu follows.
    void InGuild()
    {
        // Going back to the main city first makes the building label reachable, whatever window an
        // earlier test left open.
        TortaDorWindowMgr.Instance.ReturnToMainCity();
        m_host.Frames(12);
        Click("UIRoot/mainCity2D_ui_window/gonghui");
        // With a guild already present, the building click opens the menu directly, and only the
        // final wait below applies.
        if (!GuildSys.Instance.CheckHasJoinGuild())
        {
            Assert.True(Open(TortaDorWindowEnum.guild_main_ui_window), m_f.m_output.ToString());
            Click("UIRoot/guild_main_ui_window/createBtn");
            Assert.True(Open(TortaDorWindowEnum.guild_create_ui_window));
            m_host.Run("type UIRoot/guild_create_ui_window/body/content/input Lions", m_f.m_output);
            // The currency is chosen before the tap so that the gold or diamond button and the
            // currency read by paid agree. For example, 25000 gold picks gold; a drop to 5000
            // gives a cost of 20000.
            m_f.m_createdWithGold = PackSys.Instance.GetMoney() >= 20000;
            // Reads whichever currency was chosen, so before and after compare the same balance.
            Func<int> paid = () => m_f.m_createdWithGold ? PackSys.Instance.GetMoney() : PackSys.Instance.GetDiamond();
            int before = paid();
            Click(m_f.m_createdWithGold ? "UIRoot/guild_create_ui_window/gold/btn_gold" : "UIRoot/guild_create_ui_window/diamond/btn_diamond");
            // Waits for the guild info and for the balance change together, because either can
            // arrive first; the cost is taken only after both.
            Assert.True(Wait(() => Data.m_guildInfo != null && paid() != before), m_f.m_output.ToString());
            // Set only when this call makes the guild. A test that finds a guild already made
            // reads the value left by an earlier creation.
            m_f.m_createCost = before - paid();
        }
        // Both branches end here: the menu must be open and the guild info present before the
        // caller's clicks.
        Assert.True(Wait(() => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guild_menu_ui_window) && Data.m_guildInfo != null), m_f.m_output.ToString());
    }

    // Another role, made on a raw connection, sends a request about the guild and reads up to its reply.
    long OtherRole(TcpClient other, ulong uid, string name, CS_CMD cmd, CSPackageBody body)
    {
        // The role is created with the given uid first. The guild command is then sent with 0 in
        // place of the uid.
        ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = name, model = 1 } }, uid);
        ServerRecordTests.Send(other.GetStream(), cmd, body, 0);
        // Read skips anything of another command, so the new-user reply is consumed here and
        // dropped.
        Assert.Equal(CS_ERRNO.COMMON_SUCCESS, Read(other, cmd).head.errno);
        // The role id the guild lists use is derived from the uid: 99101 gives 99101 × 1000 + 1 =
        // 99101001. The log test kicks 99106001 by the same rule.
        return (long)uid * 1000 + 1;
    }

    // Reads a raw connection up to the next message of the command (reply or push).
    internal static SCPackage Read(TcpClient other, CS_CMD cmd)
    {
        // Each message is framed by a two-byte big-endian length. Bytes 0x01 0x2C, for example,
        // give 256 + 44 = 300 body bytes.
        SCPackage rsp;
        do
        {
            byte[] len = new byte[2];
            other.GetStream().Read(len, 0, 2);
            byte[] pkt = new byte[len[0] << 8 | len[1]];
            // A stream Read can return fewer bytes than asked for, so it is called repeatedly
            // until the body is full.
            for (int n = 0; n < pkt.Length; ) n += other.GetStream().Read(pkt, n, pkt.Length - n);
            // The body is deserialised with protobuf-net as one SCPackage.
            rsp = ProtoBuf.Serializer.Deserialize<SCPackage>(new MemoryStream(pkt));
        }
        while (rsp.head.cmd != cmd);
        return rsp;
    }

    TcpClient Connect()
    {
        return new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1);
    }

    void MemberWindow()
    {
        // Opens the member list, whose rows are named member_<rid> and are found by that prefix
        // when a part of a row is tapped.
        Click("UIRoot/guild_menu_ui_window/menu/member");
        Assert.True(Open(TortaDorWindowEnum.guild_member_ui_window));
    }

    // A member row opens the manage window; its button N and the tips window's confirm act on the member.
    void OpMember(long rid, int button)
    {
        // The tap lands on the row's name part; the row is the one named after the member's role
        // id.
        Click("UIRoot/guild_member_ui_window/member_scroll_view_root/ItemParent/member_" + rid + "/name");
        Assert.True(Open(TortaDorWindowEnum.guild_member_manage_ui_window));
        // The tests use button 1 to promote, 0 to kick and 2 to hand over, as their asserts on the
        // member's job show.
        Click("UIRoot/guild_member_manage_ui_window/btn" + button + "/btn");
        Assert.True(Open(TortaDorWindowEnum.guild_tips_ui_window));
        // Each of these actions needs the tips window's second button row to confirm; without it
        // nothing is sent.
        Click("UIRoot/guild_tips_ui_window/btn2/confirm2Btn");
    }

    [Fact]
    public void CreatedGuildShowsItsNameInTheMenuAndTakesItsPrice()
    {
        InGuild();
        // The menu title must show the name the server returned, not the typed one read back.
        Assert.Equal(Data.m_guildInfo.name, HostSession.Find("UIRoot/guild_menu_ui_window/guildTitle/guildName").GetComponent<UILabel>().text);
        // Checks the cost taken when the guild was made, whether by this test's InGuild or by an
        // earlier one.
        Assert.Equal(m_f.m_createdWithGold ? 20000 : 500, m_f.m_createCost);
        // Job 1 is the leader's value in these tests; members join at 3, and a promotion gives 2.
        Assert.Equal(1, Data.m_selfInfo.job);
    }

    [Fact]
    public void ApplicationIsApprovedByTheLeader()
    {
        InGuild();
        using (TcpClient other = Connect())
        {
            // The application targets the host's guild by its id, so the leader's client must
            // receive it as a push.
            long rid = OtherRole(other, 99101, "Brenna", CS_CMD.CS_LOGIC_CMD_GUILD_APPLY, new CSPackageBody { guildApplyReq = new CSGuildApplyReq { gid = Data.m_guildID } });
            Assert.True(Wait(() => Data.m_guildApplicants != null && Data.m_guildApplicants.Exists(a => a.rid == rid)), "the leader learns the application");
            MemberWindow();
            // Switches the member window to its approval list, whose rows are named
            // approval_<rid>.
            Click("UIRoot/guild_member_ui_window/member_window/yeqian/check");
            Click("UIRoot/guild_member_ui_window/approval_scroll_view_root/ItemParent/approval_" + rid + "/btn_pass");
            // An approved applicant appears as a member with job 3 and must also leave the
            // applicant list.
            Assert.True(Wait(() => Data.m_guildMembers.Exists(m => m.rid == rid && m.job == 3)), m_f.m_output.ToString());
            Assert.DoesNotContain(Data.m_guildApplicants, a => a.rid == rid);
        }
    }

    [Fact]
    public void LeaderPromotesThenKicksAMember()
    {
        InGuild();
        using (TcpClient other = Connect())
        {
            // The one-key join has an empty body; the assert relies on it landing in the host's
            // guild.
            long rid = OtherRole(other, 99102, "Corin", CS_CMD.CS_LOGIC_CMD_GUILD_ONE_KEY_ADD, new CSPackageBody());
            Assert.True(Wait(() => Data.m_guildMembers != null && Data.m_guildMembers.Exists(m => m.rid == rid)), "the one-key join reaches the leader");
            MemberWindow();
            OpMember(rid, 1);
            Assert.True(Wait(() => Data.m_guildMembers.Exists(m => m.rid == rid && m.job == 2)), "promoted to general");
            // The promoted role's own connection receives the attribute push; its rid and the
            // pinned key and value must match the promotion the leader sees.
            SCGuildAttributePush seen = Read(other, CS_CMD.CS_LOGIC_CMD_GUILD_ATTRIBUTE_PUSH).body.guildAttributePush;
            Assert.Equal(rid, seen.rid);
            Assert.Equal(6, seen.key);
            Assert.Equal(2, seen.ivalue);
            // The kick uses the same manage window, with button 0.
            OpMember(rid, 0);
            Assert.True(Wait(() => !Data.m_guildMembers.Exists(m => m.rid == rid)), "kicked");
        }
    }

    [Fact]
    public void LeaderOpensTheGuildPublishesAndHandsItOver()
    {
        InGuild();
        MemberWindow();
        // The recruit settings are reached from the leader's member window.
        Click("UIRoot/guild_member_ui_window/member_window_1/setBtn");
        Assert.True(Open(TortaDorWindowEnum.guild_recruit_ui_window));
        // The checkbox is set directly on the toggle; saving it must bring the guild's audit to 0.
        HostSession.Find("UIRoot/guild_recruit_ui_window/checkbox").GetComponent<UIToggle>().value = true;
        Click("UIRoot/guild_recruit_ui_window/saveBtn");
        Assert.True(Wait(() => Data.m_guildInfo.audit == 0), "joining needs no approval");
        // Publishing is confirmed by recruit_time becoming positive and by the join window
        // closing.
        Click("UIRoot/guild_member_ui_window/member_window_1/publishBtn");
        Assert.True(Open(TortaDorWindowEnum.guild_join_ui_window));
        Click("UIRoot/guild_join_ui_window/applyBtn");
        Assert.True(Wait(() => Data.m_guildInfo.recruit_time > 0 && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guild_join_ui_window)), "published");
        using (TcpClient other = Connect())
        {
            // With audit at 0 the application makes the role a member at once, with no approval
            // step.
            long rid = OtherRole(other, 99104, "Edda", CS_CMD.CS_LOGIC_CMD_GUILD_APPLY, new CSPackageBody { guildApplyReq = new CSGuildApplyReq { gid = Data.m_guildID } });
            Assert.True(Wait(() => Data.m_guildMembers.Exists(m => m.rid == rid)), "the application joins at once");
            MemberWindow();
            // Button 2 hands over the guild. Afterwards the host holds job 3 and the other role
            // job 1.
            OpMember(rid, 2);
            Assert.True(Wait(() => Data.m_selfInfo.job == 3 && Data.m_guildMembers.Exists(m => m.rid == rid && m.job == 1)), "the guild is handed over");
        }
        // The former leader leaves, so the next test makes a guild of its own.
        TortaDorWindowMgr.Instance.ReturnToMainCity();
        Click("UIRoot/mainCity2D_ui_window/gonghui");
        // As an ordinary member, the host's exit asks through the guild tips window, not through
        // the error window a leader gets.
        Click("UIRoot/guild_menu_ui_window/menu/exit");
        Click("UIRoot/guild_tips_ui_window/btn2/confirm2Btn");
        Assert.True(Wait(() => !GuildSys.Instance.CheckHasJoinGuild()));
    }

    [Fact]
    public void LeaderSetsTheNotice()
    {
        InGuild();
        // The notice editor opens from the noticeboard; the label must show the text once the
        // guild info holds it.
        Click("UIRoot/guild_menu_ui_window/noticeboard/edit");
        Assert.True(Open(TortaDorWindowEnum.guild_announce_ui_window));
        m_host.Run("type UIRoot/guild_announce_ui_window/input Welcome", m_f.m_output);
        Click("UIRoot/guild_announce_ui_window/confirmBtn");
        Assert.True(Wait(() => Data.m_guildInfo.notice == "Welcome"));
        Assert.Equal("Welcome", HostSession.Find("UIRoot/guild_menu_ui_window/noticeboard/notice").GetComponent<UILabel>().text);
    }

    [Fact]
    public void LeaderRenamesTheGuildForDiamonds()
    {
        InGuild();
        int diamonds = PackSys.Instance.GetDiamond();
        Click("UIRoot/guild_menu_ui_window/noticeboard/rename");
        Assert.True(Open(TortaDorWindowEnum.guild_rename_ui_window));
        m_host.Run("type UIRoot/guild_rename_ui_window/input_name Tigers", m_f.m_output);
        // Renaming asks for confirmation in the error window; the new name and a 500-diamond
        // charge are awaited together.
        Click("UIRoot/guild_rename_ui_window/surebtn1");
        Assert.True(Open(TortaDorWindowEnum.error_ui_window));
        Click("UIRoot/error_ui_window/okbtn");
        Assert.True(Wait(() => Data.m_guildInfo.name == "Tigers" && PackSys.Instance.GetDiamond() == diamonds - 500), m_f.m_output.ToString());
    }

    [Fact]
    public void MemberQuitsTheGuildItJoinedInOneKey()
    {
        InGuild();
        // The leader's exit is answered in the error window and leaves the role with no guild.
        // That lets it join the other role's guild below.
        Click("UIRoot/guild_menu_ui_window/menu/exit");
        Click("UIRoot/error_ui_window/okbtn");
        Assert.True(Wait(() => !GuildSys.Instance.CheckHasJoinGuild()));
        using (TcpClient other = Connect())
        {
            // The other role makes the guild that the host's one-key join is expected to land in,
            // as the name check further on shows.
            OtherRole(other, 99103, "Dara", CS_CMD.CS_LOGIC_CMD_GUILD_CREATE, new CSPackageBody { guildCreateReq = new CSGuildCreateReq { cost = 2, name = "Owls" } });
            TortaDorWindowMgr.Instance.ReturnToMainCity();
            Click("UIRoot/mainCity2D_ui_window/gonghui");
            Assert.True(Open(TortaDorWindowEnum.guild_main_ui_window));
            // The join-all button asks first; only the tips window's first-row confirm sends the
            // join.
            Click("UIRoot/guild_main_ui_window/addallBtn");
            Assert.True(Open(TortaDorWindowEnum.guild_tips_ui_window));
            Click("UIRoot/guild_tips_ui_window/btn1/confirm1Btn");
            Assert.True(Wait(() => Data.m_guildInfo != null && Data.m_guildInfo.name == "Owls" && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guild_menu_ui_window)), m_f.m_output.ToString());
            // Joining by one key gives the ordinary member job 3.
            Assert.Equal(3, Data.m_selfInfo.job);
            Click("UIRoot/guild_menu_ui_window/menu/exit");
            Assert.True(Open(TortaDorWindowEnum.guild_tips_ui_window));
            // The question with a cancel button is answered by its buttons, not by a tap beside it.
            Click("UIRoot/guild_tips_ui_window/bg_blk");
            // The window must still be open after the tap beside it.
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guild_tips_ui_window));
            Click("UIRoot/guild_tips_ui_window/btn2/confirm2Btn");
            Assert.True(Wait(() => !GuildSys.Instance.CheckHasJoinGuild()));
        }
    }

    [Fact]
    public void LeaderDisbandsTheGuildFromItsMenu()
    {
        InGuild();
        // A leader's exit goes through the error window and dissolves the guild: the role ends
        // with no guild and the menu closes.
        Click("UIRoot/guild_menu_ui_window/menu/exit");
        Assert.True(Open(TortaDorWindowEnum.error_ui_window));
        Click("UIRoot/error_ui_window/okbtn");
        Assert.True(Wait(() => !GuildSys.Instance.CheckHasJoinGuild() && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guild_menu_ui_window)));
    }

    /// <summary>
    /// Every tower path below is built on this root.
    /// </summary>
    const string Tower = "UIRoot/guild_treasuretower_ui_window/animation_ui_root1/";

    void OpenTower()
    {
        InGuild();
        System.Threading.Thread.Sleep(400); // the menu's click slot, when the guild was just made
        // The first item of the first menu row opens the treasure tower.
        Click("UIRoot/guild_menu_ui_window/menu_scroll_view_root/ItemParent/menu_0/item_1");
        Assert.True(Open(TortaDorWindowEnum.guild_treasuretower_ui_window));
    }

    [Fact]
    public void TreasureTowerRollTakesARoll()
    {
        OpenTower();
        // The roll needs at least one roll left; later tests may find fewer, since the role and
        // its day carry over.
        int left = Data.m_diceData.surplus_times;
        Assert.True(left > 0);
        Click(Tower + "main/play_btn/rollBtn");
        Assert.True(Wait(() => Data.m_diceData.surplus_times == left - 1));
        // The times label must show the decreased count as plain text.
        Assert.Equal((left - 1).ToString(), HostSession.Find(Tower + "main/play_btn/times/timeslabel").GetComponent<UILabel>().text);
        // Closing the tower means later tests do not start over it.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_treasuretower_ui_window, false);
    }

    // A box not yet open shows its four rewards while held.
    [Fact]
    public void TreasureTowerBoxHeldShowsItsRewards()
    {
        OpenTower();
        // Pressing the fourth floor's box holds the tips open; releasing it must hide them again.
        UnityEngine.GameObject box = HostSession.Find(Tower + "totalreward/content/floor4/lock/ico");
        UICamera.Notify(box, "OnPress", true);
        m_host.Frames(2);
        Assert.True(HostSession.Find("UIRoot/guild_treasuretower_ui_window/floorrewardtips").activeSelf);
        Assert.Equal("diamond x30", HostSession.Find("UIRoot/guild_treasuretower_ui_window/floorrewardtips/item4/label").GetComponent<UILabel>().text);
        UICamera.Notify(box, "OnPress", false);
        m_host.Frames(2);
        Assert.False(HostSession.Find("UIRoot/guild_treasuretower_ui_window/floorrewardtips").activeSelf);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_treasuretower_ui_window, false);
    }

    // A roll bought for diamonds (the buy window's cancel buys one, its buy all that are left) adds to the
    // day's rolls.
    [Fact]
    public void TreasureTowerBuysARoll()
    {
        OpenTower();
        int left = Data.m_diceData.surplus_times, diamonds = PackSys.Instance.GetDiamond();
        Click(Tower + "main/play_btn/buyBtn");
        Assert.True(Open(TortaDorWindowEnum.BuyDiamond_ui_window), "buy window");
        // The cancel button buys one roll, so the count rises by exactly one.
        Click("UIRoot/BuyDiamond_ui_window/cancel/Btn");
        Assert.True(Wait(() => Data.m_diceData.surplus_times == left + 1), m_f.m_output.ToString());
        // The bag's change waits for the tower to close.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_treasuretower_ui_window, false);
        // The 20-diamond charge is checked only after the tower closes, since the bag change waits
        // for that.
        Assert.Equal(diamonds - 20, PackSys.Instance.GetDiamond());
    }

    // Rolls take the role past the first floor, whose box opens; a tap on it claims it (DICE_GET_REWARD): the box
    // shows taken, the reward window its rewards, which reach the bag when the window closes.
    [Fact]
    public void TreasureTowerFloorBoxIsClaimedByATap()
    {
        OpenTower();
        int gold = PackSys.Instance.GetMoney(), diamonds = PackSys.Instance.GetDiamond();
        // rewardStatus[0] belongs to the first floor's box. The loop stops as soon as it leaves 0,
        // and at most six rolls are tried.
        for (int i = 0; i < 6 && Data.m_diceData.rewardStatus[0] == 0; i++)
        {
            // A roll is taken once the tower stands still (an earlier roll's walk and reward window over).
            int times = Data.m_diceData.times;
            // Up to three taps per roll, each one first closing a reward window left open.
            for (int tap = 0; tap < 3 && Data.m_diceData.times == times; tap++)
            {
                CloseRewardWindow();
                Click(Tower + "main/play_btn/rollBtn");
                // The result is not asserted here; the loop's own condition re-reads times.
                Wait(() => Data.m_diceData.times > times);
            }
            // Each roll ends with the reward window, which is then closed before the next one.
            Assert.True(Open(TortaDorWindowEnum.wancheng_ui_window), "roll " + i);
            CloseRewardWindow();
        }
        // Tapping the opened box sends the claim. Afterwards the status must read 2, and the
        // reward window must be open.
        Click(Tower + "totalreward/content/floor1/lock/ico");
        Assert.True(Wait(() => Data.m_diceData.rewardStatus[0] == 2 && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wancheng_ui_window)), "claimed " + Data.m_diceData.rewardStatus[0]);
        Assert.True(HostSession.Find(Tower + "totalreward/content/floor1/unlock").activeSelf, "box shown taken");
        CloseRewardWindow();
        // The box's 1000 gold and 10 diamonds reach the bag only once the reward window has
        // closed.
        Assert.Equal(gold + 1000, PackSys.Instance.GetMoney());
        Assert.Equal(diamonds + 10, PackSys.Instance.GetDiamond());
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_treasuretower_ui_window, false);
    }

    // The reward window's closing tap (a tap during its show only cuts it short).
    void CloseRewardWindow()
    {
        // Up to three taps, 400 ms apart, since a tap during the show only shortens it. The window
        // must end closed.
        for (int tap = 0; tap < 3 && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wancheng_ui_window); tap++)
        {
            System.Threading.Thread.Sleep(400);
            Click("UIRoot/wancheng_ui_window/bgBtn");
        }
        Assert.False(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wancheng_ui_window), "reward window closed");
    }

    // The dungeon's fight times bought (btn_add_time, confirmed) for 50 diamonds each (220012) up to the day's cap
    // (220013 free and 220014 bought), where the button hides.
    [Fact]
    public void GuildDungeonFightTimesAreBoughtUpToTheCap()
    {
        InGuild();
        Click("UIRoot/guild_menu_ui_window/menu_scroll_view_root/ItemParent/menu_2/item_1");
        Assert.True(Open(TortaDorWindowEnum.guild_fuben_main_ui_window));
        UnityEngine.GameObject add = HostSession.Find("UIRoot/guild_fuben_main_ui_window/btn_add_time");
        Assert.True(Wait(() => add.activeSelf), m_f.m_output.ToString());
        // At most two purchases while the button shows. Each must add one fight time and take 50
        // diamonds.
        for (int i = 0; i < 2 && add.activeSelf; i++)
        {
            int diamonds = PackSys.Instance.GetDiamond(), times = GuildSys.Instance.getTodayFightTime();
            Click("UIRoot/guild_fuben_main_ui_window/btn_add_time");
            Assert.True(Open(TortaDorWindowEnum.error_ui_window));
            Click("UIRoot/error_ui_window/okbtn");
            Assert.True(Wait(() => GuildSys.Instance.getTodayFightTime() == times + 1 && PackSys.Instance.GetDiamond() == diamonds - 50), m_f.m_output.ToString());
        }
        // The button must be hidden by now, so the cap is expected within two purchases from the
        // day's state at the start.
        Assert.False(add.activeSelf);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_main_ui_window, false);
    }

    // Digs (the first vein free, the second for 50 diamonds) up to the day's limit, which the client then
    // refuses; each dig gives the guild exp, whose need (ResGuildList 1: 50) raises it to level 2, shown with
    // the next need in the menu.
    [Fact]
    public void MineDigsTakeTheVeinsPriceUntilTheDaysLimit()
    {
        InGuild();
        Click("UIRoot/guild_menu_ui_window/menu_scroll_view_root/ItemParent/menu_0/item_3");
        Assert.True(Open(TortaDorWindowEnum.guild_mine_ui_window));
        Assert.True(Wait(() => Data.m_mineData != null));
        // Starts from the digs already used today, so a run that finds some used only digs the
        // rest, up to 5.
        for (int dig = Data.m_mineData.used_times; dig < 5; dig++)
        {
            // The loop's first dig uses option item2, priced at 50 diamonds; later digs use item1,
            // which is free. From 0 used, that means five digs costing 50 diamonds in all.
            int diamonds = PackSys.Instance.GetDiamond(), exp = Data.m_guildInfo.exp, level = Data.m_guildInfo.level, vein = dig == 0 ? 2 : 1;
            Click("UIRoot/guild_mine_ui_window/option/item" + vein + "/ok_btn");
            Assert.True(Wait(() => Data.m_mineData.used_times == dig + 1 && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wancheng_ui_window)), m_f.m_output.ToString());
            Assert.Equal(vein == 2 ? diamonds - 50 : diamonds, PackSys.Instance.GetDiamond());
            // A level-up may lower exp, so either rising exp or a higher level counts as progress.
            Assert.True(Data.m_guildInfo.exp > exp || Data.m_guildInfo.level > level);
            Click("UIRoot/wancheng_ui_window/bgBtn");
        }
        Assert.Equal(2, Data.m_guildInfo.level);
        Assert.StartsWith("2", HostSession.Find("UIRoot/guild_menu_ui_window/guildTitle/guildLevel").GetComponent<UILabel>().text);
        // The exp label must end with the current exp over 100, the need for the next level.
        Assert.EndsWith(Data.m_guildInfo.exp + "/100", HostSession.Find("UIRoot/guild_menu_ui_window/guildTitle/progress_slider/expNum").GetComponent<UILabel>().text);
        // A sixth dig opens the error tips instead; after 30 frames the count must still be 5.
        Click("UIRoot/guild_mine_ui_window/option/item1/ok_btn");
        Assert.True(Open(TortaDorWindowEnum.err_tips_ui_window));
        m_host.Frames(30);
        Assert.Equal(5, Data.m_mineData.used_times);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_mine_ui_window, false);
    }

    [Fact]
    public void BootyApplicationQueuesTheRole()
    {
        InGuild();
        Click("UIRoot/guild_menu_ui_window/menu_scroll_view_root/ItemParent/menu_2/item_3");
        Assert.True(Open(TortaDorWindowEnum.guild_booty_ui_window));
        Assert.True(Wait(() => Data.m_bootyData != null && Data.m_bootyData.Count > 0));
        Click("UIRoot/guild_booty_ui_window/booty_scroll_view_root/ItemParent/booty_0/item_0/apply");
        // IsSelfAppliedBooty returns the item id the role applied for, which must match the first
        // booty row.
        Assert.True(Wait(() => GuildSys.Instance.IsSelfAppliedBooty() == Data.m_bootyData[0].itemid));
    }

    // The dungeon's first city, opened by the leader (two message boxes) if it is not yet, shows its stages.
    void OpenCity()
    {
        InGuild();
        Click("UIRoot/guild_menu_ui_window/menu_scroll_view_root/ItemParent/menu_2/item_1");
        Assert.True(Open(TortaDorWindowEnum.guild_fuben_main_ui_window));
        string city = "UIRoot/guild_fuben_main_ui_window/scroll_view_root/ItemParent/0_guild_fuben_main_item/0_city";
        Click(city);
        // City 1 is in the attack list only once it has been opened.
        if (!GuildSys.Instance.getCurAttackCity().Contains(1))
        {
            Assert.True(Open(TortaDorWindowEnum.error_ui_window));
            Click("UIRoot/error_ui_window/okbtn");
            Assert.True(Wait(() => GuildSys.Instance.getCurAttackCity().Contains(1)), m_f.m_output.ToString());
            // The second message box is closed directly by the window manager rather than tapped,
            // before the city is tapped again.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
            Click(city);
        }
        Assert.True(Open(TortaDorWindowEnum.guild_fuben_sec_ui_window));
    }

    [Fact]
    public void GuildDungeonCityOpensToItsStagesAndRank()
    {
        OpenCity();
        Click("UIRoot/guild_fuben_sec_ui_window/btn_start1");
        Assert.True(Open(TortaDorWindowEnum.guild_fuben_third_ui_window));
        Click("UIRoot/guild_fuben_third_ui_window/btn_destroyrank");
        // The ranking data must hold three entries once it arrives.
        Assert.True(Wait(() => GuildSys.Instance.getGuildFuBenRankNetData() != null && GuildSys.Instance.getGuildFuBenRankNetData().Count == 3), m_f.m_output.ToString());
    }

    // A stage fought to its end: the auto fight kills the boss, the result window shows the stage done, its
    // damage, the role's one fight and the stage's schedule are in the city's rank and its quarter rewards in the booty stock, one of which the leader
    // hands to its applicant.
    [Fact]
    public void GuildDungeonStageIsFoughtToItsEndAndItsBootyHandedOut()
    {
        OpenCity();
        Click("UIRoot/guild_fuben_sec_ui_window/btn_start3");
        Assert.True(Open(TortaDorWindowEnum.guild_fuben_third_ui_window));
        Click("UIRoot/guild_fuben_third_ui_window/btn_fight");
        Assert.True(Open(TortaDorWindowEnum.cardSelect_ui_window));
        Click("UIRoot/cardSelect_ui_window/btn_fight");
        Assert.True(Open(TortaDorWindowEnum.error_ui_window));
        // The message box is answered with its no button, and the game state must then be entered
        // with the play window open.
        Click("UIRoot/error_ui_window/nobtn");
        Assert.True(Wait(() => GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.play_ui_window)));
        Assert.Equal(GameType.TYPE_GuildKillBoss, GameState.GetGameType());
        Click("UIRoot/play_ui_window/Autobtn");
        // Open is tried twice, which gives the result window two full waits to appear after the
        // auto fight.
        Assert.True(Open(TortaDorWindowEnum.guild_fuben_result_ui_window) || Open(TortaDorWindowEnum.guild_fuben_result_ui_window), m_f.m_output.ToString());
        // The prefix is an NGUI colour tag; the value must be 100% for a finished stage.
        Assert.Equal("[05d300]100%", HostSession.Find("UIRoot/guild_fuben_result_ui_window/txt_jinduValue").GetComponent<UILabel>().text);
        Click("UIRoot/guild_fuben_result_ui_window/btn_return");
        Assert.True(Wait(() => GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState));

        OpenCity();
        Click("UIRoot/guild_fuben_sec_ui_window/btn_start1");
        Click("UIRoot/guild_fuben_third_ui_window/btn_destroyrank");
        // The third ranking tab lists per-role results. The first row must show the 1000 damage,
        // the role's name, one fight and 100%.
        Click("UIRoot/guild_fuben_rank_ui_window/3_btn_rank");
        string row = "UIRoot/guild_fuben_rank_ui_window/scroll_view_root/ItemParent/0_guild_fuben_rank_item/";
        Assert.True(Wait(() => HostSession.Find(row + "txt_damage") != null && HostSession.Find(row + "txt_damage").GetComponent<UILabel>().text == "[ffe1ad]1000"));
        Assert.Equal("[ffe1ad]" + CAccMgr.Instance.Name, HostSession.Find(row + "txt_name").GetComponent<UILabel>().text);
        Assert.Equal("[ffe1ad]1", HostSession.Find(row + "txt_time").GetComponent<UILabel>().text);
        Assert.Equal("[ffe1ad]100%", HostSession.Find(row + "txt_finish_percent").GetComponent<UILabel>().text);

        string booty = "UIRoot/guild_booty_ui_window/booty_scroll_view_root/ItemParent/booty_0/item_0/";
        Click("UIRoot/guild_menu_ui_window/menu_scroll_view_root/ItemParent/menu_2/item_3");
        // At least four items of the stage's booty must be in stock before the share is made.
        Assert.True(Wait(() => Data.m_bootyData != null && Data.m_bootyData.Count > 0 && Data.m_bootyData[0].num >= 4));
        Assert.True(Open(TortaDorWindowEnum.guild_booty_ui_window));
        m_host.Frames(30);
        int stock = Data.m_bootyData[0].num;
        // Applies only if the role has not already applied, for example from the booty test.
        if (GuildSys.Instance.IsSelfAppliedBooty() <= 0) Click(booty + "apply");
        Assert.True(Wait(() => GuildSys.Instance.IsSelfAppliedBooty() == Data.m_bootyData[0].itemid && HostSession.Find(booty + "checkout").activeSelf));
        Click(booty + "checkout");
        Assert.True(Open(TortaDorWindowEnum.guild_booty_apply_ui_window));
        // Allocating to the first applicant must take one from the stock and empty the item's
        // request list.
        Click("UIRoot/guild_booty_apply_ui_window/scroll_view_root/ItemParent/alloc_0/btnAlloc");
        Assert.True(Wait(() => Data.m_bootyData[0].num == stock - 1 && Data.m_bootyData[0].reqRole.Count == 0));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_booty_apply_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_booty_ui_window, false);
    }

    // The guild shop (the booty window's shop button) sells its goods for gold; the good bought is covered
    // once the black store that opens over the store (the bag holds type-8 goods) is closed.
    [Fact]
    public void GuildShopSellsItsGoodForGold()
    {
        InGuild();
        // The item count is taken before the purchase, with 0 when the bag holds none of it.
        int gold = PackSys.Instance.GetMoney(), potions = PackSys.Instance.GetItemByID(610001) != null ? PackSys.Instance.GetItemByID(610001).num : 0;
        Click("UIRoot/guild_menu_ui_window/menu_scroll_view_root/ItemParent/menu_2/item_2");
        Assert.True(Open(TortaDorWindowEnum.store_ui_window), m_f.m_output.ToString());
        // The black store opens over the store, and it must be closed before the goods row can be
        // tapped.
        Assert.True(Open(TortaDorWindowEnum.blackstore_ui_window));
        Click("UIRoot/blackstore_ui_window/btn_close");
        Click("UIRoot/store_ui_window/canDragScrollView/ItemParent/1_storeItem");
        Assert.True(Open(TortaDorWindowEnum.itemBuy_ui_window));
        Click("UIRoot/itemBuy_ui_window/BuyBtn");
        Assert.True(Wait(() => PackSys.Instance.GetItemByID(610001) != null && PackSys.Instance.GetItemByID(610001).num == potions + 1), m_f.m_output.ToString());
        // The purchase must cost exactly 20 gold.
        Assert.Equal(gold - 20, PackSys.Instance.GetMoney());
        // After the purchase the bought row shows its cover.
        Assert.True(Wait(() => HostSession.Find("UIRoot/store_ui_window/canDragScrollView/ItemParent/1_storeItem/coverBg").activeSelf));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, false);
    }

    // A member's join is in the log the diary opens.
    [Fact]
    public void LogListsAMembersJoin()
    {
        InGuild();
        using (TcpClient other = Connect())
        {
            OtherRole(other, 99106, "Gale", CS_CMD.CS_LOGIC_CMD_GUILD_ONE_KEY_ADD, new CSPackageBody());
            Click("UIRoot/guild_menu_ui_window/menu/diary");
            Assert.True(Open(TortaDorWindowEnum.guild_log_ui_window));
            // The row checked is the last log index as it stands when the diary opens.
            string row = "UIRoot/guild_log_ui_window/log_scroll_view_root/ItemParent/log_" + (Data.m_guildLogs.Count - 1) + "/name";
            Assert.True(Wait(() => Data.m_guildLogs.Exists(l => l.name_1 == "Gale") && HostSession.Find(row) != null && HostSession.Find(row).GetComponent<UILabel>().text.Contains("Gale")), m_f.m_output.ToString());
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_log_ui_window, false);
            MemberWindow();
            // The joined member, id 99106 × 1000 + 1, is kicked again so it leaves the host's
            // guild.
            OpMember(99106001, 0);
            Assert.True(Wait(() => !Data.m_guildMembers.Exists(m => m.rid == 99106001)));
        }
    }

    // The rank list lists the guilds; a guild's view shows its name.
    [Fact]
    public void RankListShowsTheGuildWhoseViewOpens()
    {
        InGuild();
        Click("UIRoot/guild_menu_ui_window/menu/rank");
        Assert.True(Open(TortaDorWindowEnum.guild_rank_ui_window));
        // Rank rows are named after the guild id, so the host's guild is found without scanning
        // the list.
        string row = "UIRoot/guild_rank_ui_window/rank_scroll_view_root/ItemParent/rank_" + Data.m_guildID;
        Assert.True(Wait(() => HostSession.Find(row + "/name") != null && HostSession.Find(row + "/name").GetComponent<UILabel>().text.Contains(Data.m_guildInfo.name)), m_f.m_output.ToString());
        Click(row + "/btn_view");
        Assert.True(Open(TortaDorWindowEnum.guild_lookup_ui_window), m_f.m_output.ToString());
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_lookup_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_rank_ui_window, false);
    }

    // A name with a space or longer than 8 characters is refused before any request; the server refuses a
    // guild whose gold is short.
    [Fact]
    public void CreationRefusesBadNamesAndTooLittleGold()
    {
        // The check returns 1 for a name with a space, 2 for an empty name or one over 8
        // characters, and 0 for an acceptable name. LionsOfTheNorth, at 15 characters, gives 2.
        Assert.Equal(1, GuildSys.Instance.CheckGuildNameIsEligible("Red Fox"));
        Assert.Equal(2, GuildSys.Instance.CheckGuildNameIsEligible("LionsOfTheNorth"));
        Assert.Equal(2, GuildSys.Instance.CheckGuildNameIsEligible(""));
        Assert.Equal(0, GuildSys.Instance.CheckGuildNameIsEligible("Lions"));
        using (TcpClient other = Connect())
        {
            // The same request is reused three times, each creation taking its price from the
            // role's gold.
            CSPackageBody create = new CSPackageBody { guildCreateReq = new CSGuildCreateReq { cost = 1, name = "Owls" } };
            OtherRole(other, 99107, "Hale", CS_CMD.CS_LOGIC_CMD_GUILD_CREATE, create);
            // Dissolving lets the role create again; the reply is read only to drain it.
            ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_GUILD_DISSOLVE, new CSPackageBody(), 0);
            Read(other, CS_CMD.CS_LOGIC_CMD_GUILD_DISSOLVE);
            ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_GUILD_CREATE, create, 0);
            Assert.Equal(CS_ERRNO.COMMON_SUCCESS, Read(other, CS_CMD.CS_LOGIC_CMD_GUILD_CREATE).head.errno);
            ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_GUILD_DISSOLVE, new CSPackageBody(), 0);
            Read(other, CS_CMD.CS_LOGIC_CMD_GUILD_DISSOLVE);
            ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_GUILD_CREATE, create, 0);
            // The third creation must be refused with ERRNO_GOLD_LESS, so the role's gold is
            // expected to cover exactly two creations.
            Assert.Equal(CS_ERRNO.ERRNO_GOLD_LESS, Read(other, CS_CMD.CS_LOGIC_CMD_GUILD_CREATE).head.errno);
        }
    }

    // The guild boss's wait window (as its prepare state opens it) keeps the live rank list open on
    // the guard ranking the role chose when the next rank update (the boss fight's sync) comes.
    [Fact]
    public void GuildBossLiveRankStaysOpenOnTheChosenRankingOverAnUpdate()
    {
        InGuild();
        TortaDorWindowMgr.Instance.ReturnToMainCity();
        // The fight began a minute ago (the boss entry reply's end time less the fight's length).
        CPVESys.Instance.m_dataManager.m_fightStartTime = (int)TimerSys.Instance.GetCurrentDateTime() - 60;
        // The wait window is opened as a common window, as its prepare state opens it.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_wait_ui_window, RessType.RT_CommonWindow, true);
        Assert.True(Open(TortaDorWindowEnum.pve_wait_ui_window));
        Click("UIRoot/pve_wait_ui_window/realTime_rank_root/rank_btn");
        // Choosing the guard ranking must leave the rank view open.
        Click("UIRoot/pve_wait_ui_window/keeper_btn");
        Assert.True(HostSession.Find("UIRoot/pve_wait_ui_window/realTime_rank_root/view_root").activeSelf);
        // An empty boss hp sync is enough to run the rank update the assert is about.
        CPVESys.Instance.m_dataManager.UpdateRealTimeRankData(new SCGuildBossHpSync());
        m_host.Frames(2);
        // The tree of the rank root is written to the output so a failure shows what the update
        // left active.
        m_host.Run("tree UIRoot/pve_wait_ui_window/realTime_rank_root", m_f.m_output);
        Assert.True(HostSession.Find("UIRoot/pve_wait_ui_window/realTime_rank_root/view_root").activeSelf, m_f.m_output.ToString());
        Assert.True(HostSession.Find("UIRoot/pve_wait_ui_window/keeper_btn/select").activeSelf);
        // Setting the fight start back to 0 keeps later tests from seeing a fight already under
        // way.
        CPVESys.Instance.m_dataManager.m_fightStartTime = 0;
        TortaDorWindowMgr.Instance.ReturnToMainCity();
    }

    [Fact]
    public void GuildWarItsRankAndRewardsAndLastWeekRankOpen()
    {
        InGuild();
        // The first item of the second menu row opens the guild war screen; its award and
        // damage-rank buttons must each open their own window.
        Click("UIRoot/guild_menu_ui_window/menu_scroll_view_root/ItemParent/menu_1/item_1");
        Assert.True(Open(TortaDorWindowEnum.guildwar_main_ui_window));
        Click("UIRoot/guildwar_main_ui_window/award");
        Assert.True(Open(TortaDorWindowEnum.guildwar_reward_ui_window));
        Click("UIRoot/guildwar_main_ui_window/damageRankBtn");
        Assert.True(Open(TortaDorWindowEnum.guildwar_rank_ui_window));
        TortaDorWindowMgr.Instance.ReturnToMainCity();
        // Last week's war is reached from its own main city label, not from the guild menu.
        Click("UIRoot/mainCity2D_ui_window/gonghuizhanji");
        Assert.True(Open(TortaDorWindowEnum.guildwar_lastweek_ui_window));
        Click("UIRoot/guildwar_lastweek_ui_window/anchor_left/rankBtn");
        Assert.True(Open(TortaDorWindowEnum.guildwar_lastweek_rank_ui_window));
        TortaDorWindowMgr.Instance.ReturnToMainCity();
    }
}
