// Stand-in for the game's server (not the real server): chat, passed to the other roles' connections.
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
    }
}
