
public partial class GuildSys : ISystem
{
    // Only reached after a friend's continuous-operation answer, which this version never gets.
    public void SendDirectMsg(int type, string msg)
    {
    }
}
