// Stand-in for a selective glow camera effect (not the plug-in): draws nothing.
using UnityEngine;

public class SelectiveGlow : MonoBehaviour
{
}
