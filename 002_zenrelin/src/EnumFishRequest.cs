/// <summary>
/// Fishing requests.
/// </summary>
public enum EnumFishRequest
{
    EFQ_GetFish,
}
