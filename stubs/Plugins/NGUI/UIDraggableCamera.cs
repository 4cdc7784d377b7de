// Stand-in for NGUI's UIDraggableCamera (not NGUI): keeps its drag scale; nothing is dragged.
using UnityEngine;

public class UIDraggableCamera : MonoBehaviour
{
    public Vector2 scale = Vector2.one;
}
