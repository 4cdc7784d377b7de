
/// <summary>
/// A friend's answer to a continuous-operation invitation.
/// </summary>
public class CAmityPlayerInfoRes
{
    public bool friendACK;
}
