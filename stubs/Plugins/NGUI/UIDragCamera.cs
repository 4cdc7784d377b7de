// Stand-in for NGUI's UIDragCamera (not NGUI): names the draggable camera a drag on its object would move.
using UnityEngine;

public class UIDragCamera : MonoBehaviour
{
    public UIDraggableCamera draggableCamera;
}
