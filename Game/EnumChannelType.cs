/// <summary>
/// Sources the brother tips are opened from.
/// </summary>
public enum EnumChannelType
{
    Constellation,
}
