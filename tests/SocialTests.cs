using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using tortador;
using UnityEngine;
using Xunit;

// The social screens of a new role (the server stand-in's settings file: level 21, a rename card, its
// mails and tasks), with another player on a raw connection where one is needed.
public class SocialTests
{
    /// <summary>
    /// Every test here reaches the main city through HostTests.InMainCityWithSettings. The callback
    /// gets the session for taps and a writer that collects its output, which the asserts pass as
    /// their failure message.
    /// </summary>
    static void InMainCity(Action<HostSession, StringWriter> test)
    {
        HostTests.InMainCityWithSettings(test);
    }

    // Another player: a role made on a raw logic connection, which then sends the given request.
    static TcpClient OtherPlayer(ulong uid, string name, int model = 1)
    {
        // The other player's logic connection is one port above the login port of the server the
        // host uses. This TcpClient constructor connects at once and throws if nothing listens
        // there.
        TcpClient other = new TcpClient("127.0.0.1", CNetSys.Instance.getCurServer().loginPort + 1);
        // The uid goes only with the new-user request; later requests on this connection pass 0.
        // The tests then address the made role as uid * 1000 + 1, so 99202 gives 99202001.
        ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_NEW_USER, new CSPackageBody { newUserReq = new CSLogicNewUserReq { nickName = name, model = model } }, uid);
        Thread.Sleep(200);
        // The caller owns the client; disposing it ends the other player's connection.
        return other;
    }

    // The level rank list's row of the role, which opens its window (watch_people_ui_window).
    static void RankRow(HostSession host, StringWriter output, long rid)
    {
        // The level list's window must be open before one of its rows can be clicked, hence the
        // wait that follows.
        RankSys.Instance.OpenRankWindow(RankEnum.TYPE_LEVEL);
        Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.rank_ui_window)), output.ToString());
        // The row index is the role's position in the received level list. If the rid is absent,
        // FindIndex returns -1 and the path starts with -1_.
        int row = RankSys.Instance.GetDataByType(RankEnum.TYPE_LEVEL).infos.FindIndex(r => r.rid == rid);
        // Row names join the index, the rid and rankItem1, so row 2 of rid 99241001 is
        // 2_99241001_rankItem1.
        host.Run("click UIRoot/rank_ui_window/rankItemScrollView/" + row + "_" + rid + "_rankItem1", output);
    }

    [Fact]
    public void ChatButtonOpensTheChatAndTheLinesOfBothPlayersShow()
    {
        InMainCity((host, output) =>
        {
            TortaDorWindowMgr mgr = TortaDorWindowMgr.Instance;
            // The main chat's btn_more opens the chat window within this call, so the assert right
            // after it needs no wait.
            host.Run("click UIRoot/main_chat_ui_window/btn_more", output);
            Assert.True(mgr.CheckWindowOpen(TortaDorWindowEnum.chat_ui_window), "the main city's chat button opens the chat");
            // The typed text, hello other, is what the later poll looks for under the host's own
            // name.
            host.Run("type UIRoot/chat_ui_window/chat_root/msg_input_root/msg_input hello other", output);
            host.Run("click UIRoot/chat_ui_window/chat_root/btn_send", output);
            using (TcpClient other = OtherPlayer(99201, "chatter"))
            {
                // The other role sends a private line with type 1 to the host's rid. The wait
                // below looks for it in the World list.
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_CHAT_PRIVATE, new CSPackageBody { chatPrivate = new CSChatPrivateReq { type = 1, rid = CAccMgr.Instance.RID, msg = "hi back" } }, 0);
                // Both lines must be present in the same poll. The host's line is matched by its
                // role name, the other's by the name it was made with.
                Assert.True(HostTests.Wait(host, () => CChatSys.Instance.GetChatDataList(ChatMessageType.World).Exists(m => m.m_senderName == CAccMgr.Instance.Name && m.m_content == "hello other")
                    && CChatSys.Instance.GetChatDataList(ChatMessageType.World).Exists(m => m.m_senderName == "chatter" && m.m_content == "hi back")), output.ToString());
            }
        });
    }

    // The main chat's voice button (set to fire on press, as its prefab's) tapped, then the platform's audio
    // permission answer (ReqAudioPermissionCB): the grant after the release starts no recording.
    [Fact]
    public void AnAudioPermissionGrantAfterTheVoiceButtonsReleaseStartsNoRecording()
    {
        InMainCity((host, output) =>
        {
            GameObject btn = HostSession.Find("UIRoot/main_chat_ui_window/btn_world");
            // The trigger is set to OnPress, so the button's message comes on the press itself
            // rather than on a click.
            btn.AddComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnPress;
            // The press opens chat_record_ui_window within three frames, as the assert checks.
            UICamera.Notify(btn, "OnPress", true);
            host.Frames(3);
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.chat_record_ui_window), output.ToString());
            Thread.Sleep(400); // a release within 0.3 s of the press counts as a repeated tap (CheckBtnCanClick)
            // The release closes the recording window within one frame.
            UICamera.Notify(btn, "OnPress", false);
            host.Frames(1);
            Assert.False(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.chat_record_ui_window), output.ToString());
            // The string true is passed as the platform's grant. It comes only after the release,
            // and the window must stay closed.
            GameRoot.Instance.ReqAudioPermissionCB("true");
            Assert.False(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.chat_record_ui_window), output.ToString());
        });
    }

    [Fact]
    public void ReadingAMailAndTakingAllFillTheBag()
    {
        InMainCity((host, output) =>
        {
            PackSys pack = PackSys.Instance;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Email_ui_window, true);
            // Opens the first mail's notice window, EmailItem0. Its btn_yes takes that mail's
            // attachment.
            host.Run("click UIRoot/Email_ui_window/scroll_view_root/ItemParent/EmailItem0", output);
            host.Run("click UIRoot/Email_notice_ui_window/btn_yes", output);
            // The stone count is checked as an absolute 6, not as a gain over a value read first.
            Assert.True(HostTests.Wait(host, () => pack.GetItemByID(600001).num == 6), output.ToString());
            // The mail window just took a click, so the next tap waits past its 0.3 s click slot.
            Thread.Sleep(400);
            host.Run("click UIRoot/Email_ui_window/btn_getAll", output);
            // Take-all must bring gold to 51000 and leave checkRedPoint false, both in one poll.
            Assert.True(HostTests.Wait(host, () => pack.GetMoney() == 51000 && !CEmailSys.Instance.checkRedPoint()), output.ToString());
        });
    }

    // An accepted friend gets flowers; then it is deleted in the friend window's delete mode (DelFriend, the row's
    // del_btn: FRIENDS_DEL): it leaves the host's list, and it is told (FRIENDS_DELETED), which takes the host off its list.
    [Fact]
    public void AnAcceptedFriendGetsFlowersAndIsDeleted()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient other = OtherPlayer(99202, "florist"))
            {
                // The other role's rid follows from its uid: 99202 * 1000 + 1 = 99202001.
                long rid = 99202L * 1000 + 1;
                // The host invites the rid, and the frames let the invite go out before the other
                // side answers with respond 1 for the host's rid.
                HandFriendAddWindow.AddFriends(rid);
                host.Frames(10);
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_FRIENDS_RESPOND, new CSPackageBody { friendsRespond = new CSFriendsInviteRespond { rids = { CAccMgr.Instance.RID }, respond = 1 } }, 0);
                // The new friend is matched by name, the one OtherPlayer gave it.
                Assert.True(HostTests.Wait(host, () => FriendSys.getInstance().GetFriendList().Exists(f => f.name == "florist")), output.ToString());

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Friend_ui_window, true);
                // The flower icon on FriendItem0 opens sendflowers_ui_window. The test takes the
                // first row to be the new friend.
                host.Run("click UIRoot/Friend_ui_window/line/ScrollView/FriendItem0/menuico/flower", output);
                Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.sendflowers_ui_window)), output.ToString());
                host.Run("click UIRoot/sendflowers_ui_window/item1/btn_choose1", output);
                host.Run("click UIRoot/sendflowers_sec_ui_window/confirm_btn", output);
                Assert.True(HostTests.Wait(host, () => CSendFlowersSys.Instance.CheckIsSend(rid)), output.ToString());
                // Gold is checked as the absolute total 50000 - 1000 + 100 = 49100.
                Assert.True(HostTests.Wait(host, () => PackSys.Instance.GetMoney() == 50000 - 1000 + 100), output.ToString());

                // DelFriend's button puts the rows in delete mode, where each row shows del_btn.
                // The sleep keeps the next tap out of the window's repeat-click slot.
                host.Run("click UIRoot/Friend_ui_window/DelFriend/btn", output);
                Thread.Sleep(400);
                host.Run("click UIRoot/Friend_ui_window/line/ScrollView/FriendItem0/del_btn", output);
                Assert.True(HostTests.Wait(host, () => !FriendSys.getInstance().GetFriendList().Exists(f => f.rid == rid)), output.ToString());
                // Reads on the raw client block. With this timeout, equal to the host's waits, a
                // notice that never comes makes the read throw instead of hanging.
                other.ReceiveTimeout = HostTests.WaitSeconds * 1000;
                // GuildTests.Read takes the FRIENDS_DELETED message off the other connection. Its
                // rid must be the host's.
                Assert.Equal(CAccMgr.Instance.RID, GuildTests.Read(other, CS_CMD.CS_LOGIC_CMD_FRIENDS_DELETED).body.friendsDeleted.rid);
            }
        });
    }

    // Another role's rank row opens its window, whose blacklist button puts it on the blacklist (FRIENDS_BLACK): the
    // friend window's third tab lists it, and the row's unban button takes it off (FRIENDS_UNBLACK).
    [Fact]
    public void ARoleBlacklistedFromItsRankRowIsListedAndUnbanned()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient other = OtherPlayer(99241, "Gisla"))
            {
                long rid = 99241L * 1000 + 1;
                // Opens Gisla's row in the level list, which opens watch_people_ui_window for the
                // blacklist button.
                RankRow(host, output, rid);
                host.Run("click UIRoot/watch_people_ui_window/btn_blacklist", output);
                Assert.True(HostTests.Wait(host, () => FriendSys.instance.InBlackList(rid)), output.ToString());
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Friend_ui_window, true);
                // btn_yeqian3 is the third tab. Its first row's name starts with the NGUI colour
                // tag [ffda99] before the role's name.
                host.Run("click UIRoot/Friend_ui_window/btn_yeqian3", output);
                Assert.StartsWith("[ffda99]Gisla", HostSession.Find("UIRoot/Friend_ui_window/line/ScrollView/FriendItem0/name").GetComponent<UILabel>().text);
                Thread.Sleep(400);
                // The unban button sits on the same row. The wait polls until InBlackList no
                // longer holds for the rid.
                host.Run("click UIRoot/Friend_ui_window/line/ScrollView/FriendItem0/unban_btn", output);
                Assert.True(HostTests.Wait(host, () => !FriendSys.instance.InBlackList(rid)), output.ToString());
            }
        });
    }

    [Fact]
    public void RankListOpensWithItsRowsAndARowShowsThePlayer()
    {
        InMainCity((host, output) =>
        {
            RankSys.Instance.OpenRankWindow(RankEnum.TYPE_LEVEL);
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.rank_ui_window)), output.ToString());
            // my_rank counts from 1 while row names count from 0, so rank 3 is row 2.
            int row = RankSys.Instance.GetDataByType(RankEnum.TYPE_LEVEL).my_rank - 1;
            host.Run("click UIRoot/rank_ui_window/rankItemScrollView/" + row + "_" + CAccMgr.Instance.RID + "_rankItem1", output);
            // The row click opens the watch window within the call, and its name label must equal
            // the host's role name.
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.watch_people_ui_window), output.ToString());
            Assert.Equal(CAccMgr.Instance.Name, HostSession.Find("UIRoot/watch_people_ui_window/txt_name").GetComponent<UILabel>().text);
        });
    }

    [Fact]
    public void RenameSpendsTheCardAndShowsTheNewName()
    {
        InMainCity((host, output) =>
        {
            // Opens the role's own profile, myid_ui_window, whose rename button leads to
            // rename_ui_window.
            PortraitSys.Instance.ShowPortraitInfoWindow(true);
            host.Run("click UIRoot/myid_ui_window/btn_rename", output);
            host.Run("type UIRoot/rename_ui_window/Window1_Myself/ReName_root/input_name Cedric", output);
            host.Run("click UIRoot/rename_ui_window/Window1_Myself/surebtn1", output);
            // The rename still has to pass error_ui_window's ok before the name changes, as the
            // wait below checks.
            host.Run("click UIRoot/error_ui_window/okbtn", output);
            // The name and the count of item 100150, which must drop to 0, are checked in one
            // poll. The profile label is read after it.
            Assert.True(HostTests.Wait(host, () => CAccMgr.Instance.Name == "Cedric" && PackSys.Instance.GetItemByID(100150).num == 0), output.ToString());
            Assert.Equal("Cedric", HostSession.Find("UIRoot/myid_ui_window/player_info/playerNameLabel").GetComponent<UILabel>().text);
        });
    }

    [Fact]
    public void RenameToAnotherRolesNameIsRefused()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient other = OtherPlayer(99203, "Taken"))
            {
                string name = CAccMgr.Instance.Name;
                PortraitSys.Instance.ShowPortraitInfoWindow(true);
                host.Run("click UIRoot/myid_ui_window/btn_rename", output);
                host.Run("type UIRoot/rename_ui_window/Window1_Myself/ReName_root/input_name Taken", output);
                host.Run("click UIRoot/rename_ui_window/Window1_Myself/surebtn1", output);
                host.Run("click UIRoot/error_ui_window/okbtn", output);
                // The refusal shows as error_ui_window with m_contentID set to
                // ERRNO_NAME_ALREADY_USE. The same window was just dismissed by the ok, so both
                // conditions are checked together.
                Assert.True(HostTests.Wait(host, () => HandleErrorWindow.m_contentID == (int)CS_ERRNO.ERRNO_NAME_ALREADY_USE
                    && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.error_ui_window)), output.ToString());
                // A refused rename leaves the old name and the one card of item 100150.
                Assert.Equal(name, CAccMgr.Instance.Name);
                Assert.Equal(1, PackSys.Instance.GetItemByID(100150).num);
            }
        });
    }

    [Fact]
    public void AnotherRolesRowOpensItsFullProfile()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient other = OtherPlayer(99204, "Dorian"))
            {
                long rid = 99204L * 1000 + 1;
                // The other role wears the start's hat (its first gear, case 1, once the bag's data took the gear out of the bag).
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_BAG_DATA_REQ, new CSPackageBody(), 0);
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_EQUIP_CLOTH, new CSPackageBody { equipEquipsReq = new CSEquipEquipsReq { pos = (int)EquipPos.Hat, id = new EquipId { equip_id = 801000, case_id = 1 } } }, 0);
                // Neither equip request's reply is read, so the sleep lets them land before the
                // host asks for the profile.
                Thread.Sleep(200);
                RankRow(host, output, rid);
                // btn_watch in the watch window opens the full profile, check_main_ui_window.
                host.Run("click UIRoot/watch_people_ui_window/btn_watch", output);
                Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.check_main_ui_window)), output.ToString());
                // The frames let the opened profile fill its labels and slots before they are
                // read.
                host.Frames(5);
                // The name label holds NGUI colour tags around the name and the level, LV.25.
                Assert.StartsWith("[ffe1ad]Dorian [f6b202] LV.25", HostSession.Find("UIRoot/check_main_ui_window/other_name").GetComponent<UILabel>().text);
                Assert.True(HostSession.Find("UIRoot/check_main_ui_window/equip1/ico").activeSelf, "the worn hat's slot");
            }
        });
    }

    // Model 3's clothes (3101) have no avatar row: the profile shows the default clothes and an empty clothes slot.
    [Fact]
    public void AnotherRolesProfileOpensWhenItsClothesHaveNoRow()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient other = OtherPlayer(99207, "Greta", 3))
            {
                // Greta's rid is built inline the same way: 99207 * 1000 + 1.
                RankRow(host, output, 99207L * 1000 + 1);
                host.Run("click UIRoot/watch_people_ui_window/btn_watch", output);
                Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.check_main_ui_window)), output.ToString());
                host.Frames(5);
                Assert.StartsWith("[ffe1ad]Greta", HostSession.Find("UIRoot/check_main_ui_window/other_name").GetComponent<UILabel>().text);
                // The clothes slot's icon, cloth2/ico1, stays hidden when the clothes have no
                // avatar row.
                Assert.False(HostSession.Find("UIRoot/check_main_ui_window/cloth2/ico1").activeSelf);
            }
        });
    }

    [Fact]
    public void TowerAndCharmListsRankByTheBestFloorAndTheCharm()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient other = OtherPlayer(99205, "Edda"))
            {
                long rid = 99205L * 1000 + 1;
                // The other role finishes tower floor 1 and sends flower_id 2 to the host's rid.
                // Neither reply is read before the sleep.
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_TOWER_FINISH, new CSPackageBody { towerFinishReq = new CSTowerFinishReq { type = 1, layer = 1, status = 1 } }, 0);
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_CMD_SENDFLOWERS_SEND_REQ, new CSPackageBody { sendflowersSendReq = new CSSendflowersSendReq { flower_id = 2, sender_rid = CAccMgr.Instance.RID } }, 0);
                Thread.Sleep(200);
                // The level list opens the rank window. The tower and charm lists are then fetched
                // through its tabs.
                RankSys.Instance.OpenRankWindow(RankEnum.TYPE_LEVEL);
                Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.rank_ui_window)), output.ToString());
                foreach (RankEnum type in new[] { RankEnum.TYPE_TOWER, RankEnum.TYPE_CHARM })
                {
                    // The window's own tab asks for its list (RankEnum.RE_Rank*, the list's number).
                    bool tower = type == RankEnum.TYPE_TOWER;
                    // Each tab tap waits past the window's 0.3 s click slot, the first one
                    // included, since opening the list counted as a tap.
                    Thread.Sleep(350);
                    // Tab objects are named by the EnumBtnGroup value followed by
                    // _rankBtnGroupItem.
                    host.Run("click UIRoot/rank_ui_window/btnGroupScrollView/ItemParent/" + (int)(tower ? EnumBtnGroup.EBG_TowerValue : EnumBtnGroup.EBG_CharmValue) + "_rankBtnGroupItem", output);
                    // GetDataByType stays null until that list's reply has arrived.
                    Assert.True(HostTests.Wait(host, () => RankSys.Instance.GetDataByType(type) != null), output.ToString());
                    // The roles by the best floor (the other's is the start's 5: floor 1 does not raise it) or the charm (the host's is 10), and their rows show it.
                    List<RankInfo> infos = RankSys.Instance.GetDataByType(type).infos;
                    // The received order is compared with a descending sort by floor or by charm.
                    // OrderByDescending keeps equal keys in their received order, so ties pass.
                    Assert.Equal(infos.OrderByDescending(r => tower ? r.layer : r.charm).Select(r => r.rid), infos.Select(r => r.rid));
                    // The tower row checked is the other role's, and the charm row is the host's.
                    long who = tower ? rid : CAccMgr.Instance.RID;
                    // The row's value label sits under otherItem for the tower and under charmItem
                    // for charm, both named label_level.
                    Assert.Equal(tower ? "5" : "10", HostSession.Find("UIRoot/rank_ui_window/rankItemScrollView/" + infos.FindIndex(r => r.rid == who) + "_" + who + "_rankItem1/"
                        + (tower ? "otherItem" : "charmItem") + "/label_level").GetComponent<UILabel>().text);
                }
            }
        });
    }

    [Fact]
    public void GuildChatLineReachesTheGuildsMembers()
    {
        InMainCity((host, output) =>
        {
            using (TcpClient other = OtherPlayer(99206, "Fenna"))
            {
                // The other role founds the guild Owls with cost 1 before the host opens the guild
                // window from mainCity2D_ui_window.
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_GUILD_CREATE, new CSPackageBody { guildCreateReq = new CSGuildCreateReq { cost = 1, name = "Owls" } }, 0);
                Thread.Sleep(200);
                host.Run("click UIRoot/mainCity2D_ui_window/gonghui", output);
                Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guild_main_ui_window)), output.ToString());
                // addallBtn is the host's way into the guild here. The wait polls until
                // CheckHasJoinGuild reports that the host belongs to a guild.
                host.Run("click UIRoot/guild_main_ui_window/addallBtn", output);
                Assert.True(HostTests.Wait(host, () => GuildSys.Instance.CheckHasJoinGuild()), output.ToString());
                // After ReturnToMainCity, 12 frames pass before the chat bar's btn_more is
                // clicked.
                TortaDorWindowMgr.Instance.ReturnToMainCity();
                host.Frames(12);
                // The host's line from the chat's guild tab, and the other member's line, reach the host's guild chat.
                host.Run("click UIRoot/main_chat_ui_window/btn_more", output);
                // btn_sociaty switches the chat to its guild tab before the line is typed and
                // sent.
                host.Run("click UIRoot/chat_ui_window/btn_sociaty", output);
                host.Run("type UIRoot/chat_ui_window/chat_root/msg_input_root/msg_input hello guild", output);
                host.Run("click UIRoot/chat_ui_window/chat_root/btn_send", output);
                // The other member's guild line goes out with type 1 on its own connection.
                ServerRecordTests.Send(other.GetStream(), CS_CMD.CS_LOGIC_CMD_CHAT_SOCIAL, new CSPackageBody { chatSocial = new CSChatSocialdReq { type = 1, msg = "hi all" } }, 0);
                // Both lines must appear in the Sociaty list in the same poll.
                Assert.True(HostTests.Wait(host, () => CChatSys.Instance.GetChatDataList(ChatMessageType.Sociaty).Exists(m => m.m_senderName == CAccMgr.Instance.Name && m.m_content == "hello guild")
                    && CChatSys.Instance.GetChatDataList(ChatMessageType.Sociaty).Exists(m => m.m_senderName == "Fenna" && m.m_content == "hi all")), output.ToString());
            }
        });
    }

    [Fact]
    public void FinishedTasksAndThenTheActivityMilestoneGiveTheirRewards()
    {
        InMainCity((host, output) =>
        {
            PackSys pack = PackSys.Instance;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_ui_window, true);
            // The menu's task tab shows the task cards; the receive button on the card named
            // task_card(Clone) claims its reward.
            host.Run("click UIRoot/task_ui_window/menu/task", output);
            host.Run("click UIRoot/task_ui_window/task_scroll_root/ItemParent/task_card(Clone)/info/btns/btn_receive", output);
            // 200 frames let the reward reply arrive and wancheng_ui_window open before its bgBtn
            // closes it.
            host.Frames(200);
            host.Run("click UIRoot/wancheng_ui_window/bgBtn", output);
            // Gold is checked as an absolute 50500 after the task reward.
            Assert.True(HostTests.Wait(host, () => pack.GetMoney() == 50500), output.ToString());
            Thread.Sleep(400);
            host.Run("click UIRoot/task_ui_window/menu/daily", output);
            // The daily task claimed first still counts its activeness toward the milestone.
            host.Run("click UIRoot/task_ui_window/activeness_scroll_root/ItemParent/task_card(Clone)/info/btns/btn_receive", output);
            host.Frames(200);
            host.Run("click UIRoot/wancheng_ui_window/bgBtn", output);
            // Gold rises to 50600 after the daily task's reward.
            Assert.True(HostTests.Wait(host, () => pack.GetMoney() == 50600), output.ToString());
            Thread.Sleep(400);
            // grade_1's reward is the milestone that CheckActReceived(1) reports. It must come
            // with diamonds at 2010.
            host.Run("click UIRoot/task_ui_window/Activeness_Root/grade_1/reward", output);
            host.Frames(200);
            host.Run("click UIRoot/wancheng_ui_window/bgBtn", output);
            Assert.True(HostTests.Wait(host, () => pack.GetDiamond() == 2010 && TaskSys.Instance.CheckActReceived(1)), output.ToString());
        });
    }

    // The role screen's activation code (code_tips_ui_window, HandlePortraitActiveCodeWindow): CHANGE_CODE
    // refuses the unknown code, and the error window shows the refusal.
    [Fact]
    public void AnUnknownActivationCodeIsRefused()
    {
        InMainCity((host, output) =>
        {
            PortraitSys.Instance.ShowPortraitInfoWindow(true);
            // btn_activecode opens code_tips_ui_window within the call, so the assert needs no
            // wait.
            host.Run("click UIRoot/myid_ui_window/btn_activecode", output);
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.code_tips_ui_window));
            host.Run("type UIRoot/code_tips_ui_window/input_code GIFT2024", output);
            host.Run("click UIRoot/code_tips_ui_window/btn_sure", output);
            // The refusal is read as error_ui_window's content ending in the number of
            // ERROR_GIFT_BAG_CODE_NOT_EXIST.
            Assert.True(HostTests.Wait(host, () => TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.error_ui_window)
                && HostSession.Find("UIRoot/error_ui_window/content").GetComponent<UILabel>().text.EndsWith(((int)CS_ERRNO.ERROR_GIFT_BAG_CODE_NOT_EXIST).ToString())), output.ToString());
        });
    }
}
