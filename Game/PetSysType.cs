/// <summary>
/// Systems a pet follows.
/// </summary>
public enum PetSysType
{
    PSET_PVP,
}
