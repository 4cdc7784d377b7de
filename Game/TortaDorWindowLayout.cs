/// <summary>
/// Layout layers windows open in.
/// </summary>
public enum TortaDorWindowLayout
{
    EWLayout_Hand,
}
