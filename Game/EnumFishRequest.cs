/// <summary>
/// Fishing requests. EFQ_GetFish is the fishing area's state (CJuxianNomalType gives it 1; the team
/// area 2).
/// </summary>
public enum EnumFishRequest
{
    EFQ_GetFish = 1,
}
