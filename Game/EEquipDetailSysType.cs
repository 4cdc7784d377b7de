
/// <summary>
/// Equipment detail system kinds with explicit values 0 and 1.
/// </summary>
public enum EEquipDetailSysType
{
    Type_Card = 0,
    Type_Ride = 1,
}
