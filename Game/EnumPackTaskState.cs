/// <summary>
/// States the pack information window opens in.
/// </summary>
public enum EnumPackTaskState
{
    Open_UI_Pack,
}
