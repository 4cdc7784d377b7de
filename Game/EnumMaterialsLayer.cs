/// <summary>
/// Kinds of layer a window borrows from TortaDorWindowMgr.getUnusedLayer for its models.
/// </summary>
public static class EnumMaterialsLayer
{
    public const int EML_ui = 3;
}
