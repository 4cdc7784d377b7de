/// <summary>
/// Screen resolution levels.
/// </summary>
public enum EnumResolution
{
    low,
    mediuim,
    hight,
}
