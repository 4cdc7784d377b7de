/// <summary>
/// Client states of the guild war, in order.
/// </summary>
public enum GWClientStatus
{
    E_GW_Battle,
}
