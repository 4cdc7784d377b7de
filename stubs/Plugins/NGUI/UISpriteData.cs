// Stand-in for NGUI's UISpriteData (not NGUI): one sprite entry of an atlas.
public class UISpriteData
{
    public string name;
}
