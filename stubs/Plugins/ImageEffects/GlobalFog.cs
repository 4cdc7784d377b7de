// Stand-in for Unity Standard Assets' GlobalFog image effect (not Unity): a camera effect that draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class GlobalFog : MonoBehaviour
    {
    }
}
