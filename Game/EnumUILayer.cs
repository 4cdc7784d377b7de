/// <summary>
/// Base layers the window manager hands out free render layers from.
/// </summary>
public enum EnumUILayer
{
    UILayerPlayer = 3,
}
