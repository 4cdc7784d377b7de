// 查看其他玩家信息的类型 (PVPSys.OpenPvpInfoWin 的 state)
public enum eOtherPlayerInfoType
{
    PVP_TEAM_FUBEN = 8,
}
