// Stand-in for the game's server (not the real server): private chat and the chat history, mail,
// friends, flowers, the rank list, renaming and tasks, from each role's record.
using System.Collections.Generic;
using System.IO;
using LitJson;
using tortador;

public static partial class Replies
{
    // The world chat history a role gets when it enters the main city (ALLCHAT_DATA_REQ), the last lines.
    static List<ChatMessage> ms_worldHistory = new List<ChatMessage>();

    partial class Role
    {
        public List<MailInfo> m_mails = StartMails();
        public List<long> m_friends = new List<long>();
        // Roles that asked to be this role's friend.
        public List<long> m_invitors = new List<long>();
        public List<long> m_blacklist = new List<long>();
        public int m_charm;
        public List<OppFlowerRecvInfo> m_flowers = new List<OppFlowerRecvInfo>();
        public List<long> m_flowersSent = new List<long>();
        // Tasks: the accepted ones with their progress, the finished ones, the activity milestones taken.
        // A new role has done the table's first tasks (ResTaskList 1, 2) and has their rewards to take.
        public List<TaskStat> m_tasks = new List<TaskStat>();
        public List<int> m_tasksDone = new List<int> { 1, 2 };
        public List<int> m_activeAwards = new List<int>();
    }

    // A new role's mails (text 1): a stone (600001), then 1000 gold.
    static List<MailInfo> StartMails()
    {
        List<MailInfo> mails = new List<MailInfo>();
        foreach (int[] item in new[] { new[] { 600001, 1 }, new[] { GoldId, 1000 } })
        {
            MailInfo mail = new MailInfo { mail_id = mails.Count + 1, datesec = Now(), textid = 1 };
            mail.rewarditems.Add(new mailitems { id = item[0], num = item[1] });
            mails.Add(mail);
        }
        return mails;
    }

    // A row of a client table (beside the item table) by its ID, or null.
    static JsonData TableRow(string list, int id)
    {
        JsonData rows = ms_tables == null ? null : JsonMapper.ToObject(File.ReadAllText(Path.Combine(Path.GetDirectoryName(ms_tables), list + ".json")))["list"];
        for (int i = 0; rows != null && i < rows.Count; i++)
        {
            if ((int)rows[i]["ID"] == id) return rows[i];
        }
        return null;
    }

    // The (id, num) pairs of a column of a table row, e.g. a task's reward.
    static List<int> TableItems(string list, int id, string column)
    {
        List<int> items = new List<int>();
        JsonData row = TableRow(list, id);
        for (int j = 0; row != null && j < row[column].Count; j++) items.AddRange(new[] { (int)row[column][j]["id"], (int)row[column][j]["num"] });
        return items;
    }

    static FriendInfo Friend(Role role)
    {
        FriendInfo info = new FriendInfo();
        info.rid = role.m_rid;
        info.level = role.m_level;
        info.name = role.m_name;
        info.avatar = role.m_model;
        info.is_online = ms_online.ContainsKey(role.m_rid) ? 1 : 0;
        return info;
    }

    partial class Session
    {
        // The main info's social parts: mails, friends and invitations, flowers, tasks.
        void CS_LOGIC_CMD_INFO__Social(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role == null) return;
            rsp.body.MailInfoRsp.mails.AddRange(role.m_mails);
            foreach (long rid in role.m_friends) rsp.body.friendsInfo.friends.Add(Friend(FindRole(rid)));
            foreach (long rid in role.m_invitors) rsp.body.friendsInfo.invitors.Add(Friend(FindRole(rid)));
            foreach (long rid in role.m_blacklist) rsp.body.friendsInfo.blacklist.Add(Friend(FindRole(rid)));
            rsp.body.sendflowersDataRsp.curcharm_value = role.m_charm;
            rsp.body.sendflowersDataRsp.curday_sendlist.AddRange(role.m_flowersSent);
            rsp.body.taskInfo.accepted.AddRange(role.m_tasks);
            rsp.body.taskInfo.finished.AddRange(role.m_tasksDone);
            rsp.body.taskInfo.activeAward.AddRange(role.m_activeAwards);
        }

        // A world line is kept for the history too (the last 20).
        void CS_LOGIC_CMD_CHAT_WORLD__Social(Role role, CSPackageBody body, SCPackage rsp)
        {
            ms_worldHistory.Add(new ChatMessage { rid = role.m_rid, level = role.m_level, icon = role.m_model, name = role.m_name, msg = body.chatWorld.msg ?? "", type = body.chatWorld.type });
            if (ms_worldHistory.Count > 20) ms_worldHistory.RemoveAt(0);
        }

        void CS_LOGIC_CMD_ALLCHAT_DATA_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.chatInfo.world_history.AddRange(ms_worldHistory);
        }

        // A private line goes to the role it names; the sender shows its own line at the reply.
        void CS_LOGIC_CMD_CHAT_PRIVATE(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSChatPrivateReq req = body.chatPrivate;
            SCPackageBody push = new SCPackageBody();
            push.chatPrivate = new SCChatPrivatePush { type = req.type, rid = role.m_rid, icon = role.m_model, name = role.m_name, level = role.m_level, msg = req.msg ?? "", func_msg = "" };
            Push(req.rid, CS_CMD.CS_LOGIC_CMD_CHAT_PRIVATE_PUSH, push);
        }

        // Reading a mail takes its attachment into the bag; mail 0 reads every mail.
        void CS_LOGIC_CMD_MAIL_READED(Role role, CSPackageBody body, SCPackage rsp)
        {
            foreach (MailInfo mail in role.m_mails)
            {
                if (body.MailReadedReq.mail_id != 0 && mail.mail_id != body.MailReadedReq.mail_id) continue;
                List<int> items = new List<int>();
                foreach (mailitems item in mail.rewarditems) items.AddRange(new[] { item.id, item.num });
                if (items.Count > 0) Change(role, rsp, items.ToArray());
                mail.rewarditems.Clear();
                mail.isreaded = 1;
                mail.readtime = Now();
            }
        }

        // Up to ten other roles that are not yet friends.
        void CS_LOGIC_CMD_FRIENDS_RANDOM(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.friendsRandom = new SCFriendsSearch();
            foreach (Role other in ms_roles.Values)
            {
                if (other != role && !role.m_friends.Contains(other.m_rid) && rsp.body.friendsRandom.result.Count < 10) rsp.body.friendsRandom.result.Add(Friend(other));
            }
        }

        void CS_LOGIC_CMD_FRIENDS_SEARCH(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.friendsSearch = new SCFriendsSearch();
            Role other = FindRole(body.friendsSearch.name);
            if (other != null) rsp.body.friendsSearch.result.Add(Friend(other));
        }

        // An invitation, pushed to the other role.
        void CS_LOGIC_CMD_FRIENDS_ADD(Role role, CSPackageBody body, SCPackage rsp)
        {
            Role other = FindRole(body.friendsAdd.rid);
            if (!other.m_invitors.Contains(role.m_rid)) other.m_invitors.Add(role.m_rid);
            SCPackageBody push = new SCPackageBody();
            push.friendsInvite = new SCFriendsInvite { rid = role.m_rid, level = role.m_level, name = role.m_name, avatar = role.m_model };
            Push(other.m_rid, CS_CMD.CS_LOGIC_CMD_FRIENDS_INVITE, push);
        }

        // Accepting (respond 1) makes both roles friends, each told by FRIENDS_ADDED; the invitations go.
        void CS_LOGIC_CMD_FRIENDS_RESPOND(Role role, CSPackageBody body, SCPackage rsp)
        {
            foreach (long rid in body.friendsRespond.rids)
            {
                role.m_invitors.Remove(rid);
                Role other = FindRole(rid);
                if (body.friendsRespond.respond != 1 || other == null || role.m_friends.Contains(rid)) continue;
                role.m_friends.Add(rid);
                other.m_friends.Add(role.m_rid);
                PushFriendAdded(role, other);
                PushFriendAdded(other, role);
            }
        }

        void PushFriendAdded(Role to, Role friend)
        {
            SCPackageBody push = new SCPackageBody();
            push.friendsAdd = new SCFriendsAdd { info = Friend(friend) };
            Push(to.m_rid, CS_CMD.CS_LOGIC_CMD_FRIENDS_ADDED, push);
        }

        void CS_LOGIC_CMD_FRIENDS_DEL(Role role, CSPackageBody body, SCPackage rsp)
        {
            Role other = FindRole(body.friendsDel.rid);
            role.m_friends.Remove(other.m_rid);
            other.m_friends.Remove(role.m_rid);
            SCPackageBody push = new SCPackageBody();
            push.friendsDeleted = new SCFriendsDeleted { rid = role.m_rid };
            Push(other.m_rid, CS_CMD.CS_LOGIC_CMD_FRIENDS_DELETED, push);
        }

        // The blacklist: the role added is sent back, as FriendSys.AddBlackList reads it.
        void CS_LOGIC_CMD_FRIENDS_BLACK(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (!role.m_blacklist.Contains(body.friendsBlack.rid)) role.m_blacklist.Add(body.friendsBlack.rid);
            rsp.body.friendsBlacked = new SCFriendsBlacked { info = Friend(FindRole(body.friendsBlack.rid)) };
        }

        void CS_LOGIC_CMD_FRIENDS_UNBLACK(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_blacklist.Remove(body.friendsUnblack.rid);
        }

        void CS_LOGIC_CMD_ROLEISONLINE(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.roleIsOnline = new SCRoleIsOnline();
            foreach (long rid in body.roleIsOnline.rids)
            {
                if (ms_online.ContainsKey(rid)) rsp.body.roleIsOnline.onlines.Add(rid);
            }
        }

        // The flowers a role has received, with its charm.
        void CS_LOGIC_CMD_FLOWER_SENDFLOWERS_OPPRECEIVE(Role role, CSPackageBody body, SCPackage rsp)
        {
            Role other = FindRole(body.sendflowersOppreceiveReq.rid);
            rsp.body.sendflowersOppreceiveRsp = new SCSendflowersOppreceiveRsp { avatar = other.m_model, curcharm_value = other.m_charm, name = other.m_name, level = other.m_level };
            rsp.body.sendflowersOppreceiveRsp.info.AddRange(other.m_flowers);
        }

        // Flowers (ResSendFlowersList): the sender pays their cost and takes their items, the other role
        // gets their charm and the record, pushed to it.
        void CS_CMD_SENDFLOWERS_SEND_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSSendflowersSendReq req = body.sendflowersSendReq;
            Role other = FindRole(req.sender_rid);
            JsonData flower = TableRow("ResSendFlowersList", req.flower_id);
            List<int> items = TableItems("ResSendFlowersList", req.flower_id, "item");
            items.InsertRange(0, new[] { (int)flower["costid"], -(int)flower["costnum"] });
            if (!Change(role, rsp, items.ToArray())) return;
            other.m_charm += (int)flower["CharmValue"];
            other.m_flowers.Add(new OppFlowerRecvInfo { rid = role.m_rid, name = role.m_name, flower_id = req.flower_id, time = Now() });
            if (!role.m_flowersSent.Contains(other.m_rid)) role.m_flowersSent.Add(other.m_rid);
            SCPackageBody push = new SCPackageBody();
            push.sendflowersReceivePushRsp = new SCSendflowersReceivePushRsp { rid = role.m_rid, name = role.m_name, flower_id = req.flower_id, avatar = role.m_model };
            Push(other.m_rid, CS_CMD.CS_LOGIC_CMD_SENDFLOWERS_RECEIVE_PUSH, push);
        }

        // Renaming spends a rename card (100150) or 100 diamonds; a name another role has is refused.
        void CS_LOGIC_CMD_RENAME(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (FindRole(body.RenameReq.name) != null)
            {
                rsp.head.errno = CS_ERRNO.ERRNO_NAME_ALREADY_USE;
                return;
            }
            if (body.RenameReq.isItem ? Change(role, rsp, 100150, -1) : Change(role, rsp, DiamondId, -100)) role.m_name = body.RenameReq.name;
        }

        // A finished task's reward (ResTaskList) goes to the bag; the task is done with.
        void CS_LOGIC_CMD_TASK_COMMIT(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (!role.m_tasksDone.Contains(body.taskCommit.id))
            {
                rsp.head.errno = CS_ERRNO.ERRNO_TASK_NO_FINISH;
                return;
            }
            if (Change(role, rsp, TableItems("ResTaskList", body.taskCommit.id, "reward").ToArray())) role.m_tasksDone.Remove(body.taskCommit.id);
        }

        // An activity milestone's reward (ResActiveRewardList), taken once.
        void CS_LOGIC_CMD_TASK_ACTIVE_REWARD(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role.m_activeAwards.Contains(body.taskActiveReward.id))
            {
                rsp.head.errno = CS_ERRNO.ERRNO_TASK_REWARD_ALREADY_PICK;
                return;
            }
            if (Change(role, rsp, TableItems("ResActiveRewardList", body.taskActiveReward.id, "reward").ToArray())) role.m_activeAwards.Add(body.taskActiveReward.id);
        }

        // Every role by what the list ranks (charm, the tower's best floor, else level), the highest first.
        void CS_LOGIC_CMD_RANK_SHOWINFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            int type = body.RankShowInfoReq.rank_type;
            System.Func<Role, int> value = r => type == (int)RankEnum.TYPE_CHARM ? r.m_charm : type == (int)RankEnum.TYPE_TOWER ? r.m_towerBest : r.m_level;
            List<Role> roles = new List<Role>(ms_roles.Values);
            roles.Sort((a, b) => value(b) - value(a));
            rsp.body.RankShowInfoRsp = new SCRankShowInfoRsp();
            foreach (Role r in roles)
            {
                rsp.body.RankShowInfoRsp.infos.Add(new RankInfo { rank = rsp.body.RankShowInfoRsp.infos.Count + 1, rid = r.m_rid, name = r.m_name, level = r.m_level, avatar = r.m_model, zid = m_sid,
                    charm = r.m_charm, layer = r.m_towerBest });
                if (r == role) rsp.body.RankShowInfoRsp.my_rank = rsp.body.RankShowInfoRsp.infos.Count;
            }
        }
    }
}
