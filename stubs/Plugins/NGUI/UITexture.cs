// Stand-in for NGUI's UITexture (not NGUI): keeps its texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
}
