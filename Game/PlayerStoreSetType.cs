/// <summary>
/// Kinds of settings a player stores.
/// </summary>
public enum PlayerStoreSetType
{
    PSS_DATAEYE,
}
