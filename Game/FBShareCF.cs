/// <summary>
/// Facebook share settings that Lua keeps in FacebookShare.shareCF.
/// </summary>
public class FBShareCF
{
}
