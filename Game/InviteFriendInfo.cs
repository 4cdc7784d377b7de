/*
 * Holds a friend record and a time value as two public fields, with no logic.
 */
using tortador;

// 组队副本邀请列表中的一个好友
public class InviteFriendInfo
{
    public FriendInfo m_friend;
    public TimeValue m_time;
}
