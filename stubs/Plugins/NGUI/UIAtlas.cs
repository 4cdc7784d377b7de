// Stand-in for NGUI's UIAtlas (not NGUI): the art is missing, so every sprite name is answered.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public UISpriteData GetSprite(string spriteName)
    {
        return string.IsNullOrEmpty(spriteName) ? null : new UISpriteData { name = spriteName };
    }
}
