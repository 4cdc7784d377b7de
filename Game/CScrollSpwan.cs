/// <summary>
/// Settings shared by the scroll lists.
/// </summary>
public static class CScrollSpwan
{
    /// <summary>
    /// Values of a list's m_layerGetType: CS_LGT_Static keeps the list on the window's own layer
    /// and camera.
    /// </summary>
    public static class eLayerGetType
    {
        public const int CS_LGT_Static = TortaDorScollView.LayerGetType.useNgui;
    }
}
