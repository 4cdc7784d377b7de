/// <summary>
/// States the confirm window opens in.
/// </summary>
public enum EComfirmUIWindowStatus
{
    EUWS_NULL,
}
