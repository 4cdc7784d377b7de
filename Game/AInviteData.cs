/// <summary>
/// Facebook invite data that Lua keeps in FacebookShare.m_inviteData.
/// </summary>
public class AInviteData
{
}
