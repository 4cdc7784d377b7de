/// <summary>
/// Which button of a two-button dialog a window is opened for.
/// </summary>
public enum TortaDorWindowDialogResult
{
    BUTTON1 = 1,
    BUTTON2 = 2,
}
