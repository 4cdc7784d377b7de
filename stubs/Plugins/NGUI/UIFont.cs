// Stand-in for NGUI's UIFont (not NGUI): a bitmap font reference; nothing is drawn.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
