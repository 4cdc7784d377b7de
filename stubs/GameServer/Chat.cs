// Stand-in for the game's server (not the real server): chat, passed to the other roles' connections (world, guild).
using tortador;

public static partial class Replies
{
    partial class Session
    {
        // A world chat line goes to every role online, the sender too, as CS_LOGIC_CMD_CHAT_WORLD_PUSH.
        void CS_LOGIC_CMD_CHAT_WORLD(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSChatWorldReq req = body.chatWorld;
            SCPackageBody push = new SCPackageBody();
            push.chatWorld = new SCChatWorldPush();
            push.chatWorld.rid = role.m_rid;
            push.chatWorld.name = role.m_name;
            push.chatWorld.level = role.m_level;
            push.chatWorld.type = req.type;
            push.chatWorld.msg = req.msg ?? "";
            push.chatWorld.func_msg = "";
            push.chatWorld.voice = req.voice;
            push.chatWorld.voice_time = req.voice_time;
            push.chatWorld.voice_length = req.voice_length;
            PushAll(CS_CMD.CS_LOGIC_CMD_CHAT_WORLD_PUSH, push);
        }

        // A guild chat line goes to the members of the sender's guild online, the sender too, as CS_LOGIC_CMD_CHAT_SOCIATY_PUSH.
        void CS_LOGIC_CMD_CHAT_SOCIAL(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSChatSocialdReq req = body.chatSocial;
            SCPackageBody push = new SCPackageBody();
            push.chatSocial = new SCChatSocialPush { rid = role.m_rid, name = role.m_name, level = role.m_level, icon = role.m_model, type = req.type, msg = req.msg ?? "", func_msg = "",
                voice = req.voice, voice_time = req.voice_time, voice_length = req.voice_length, time = Now() };
            Guild guild = GuildOf(role);
            if (guild == null) return;
            foreach (long rid in guild.m_jobs.Keys) Push(rid, CS_CMD.CS_LOGIC_CMD_CHAT_SOCIATY_PUSH, push);
        }
    }
}
