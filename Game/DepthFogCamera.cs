/*
 * Shows or hides this camera's object whenever a MoveCameraState event reports a camera move
 * animation, provided a Camera component was found. It unregisters its event handlers when
 * destroyed.
 */
using UnityEngine;

public class DepthFogCamera : MonoBehaviour
{
    private Camera camera;
        
    void Start()
    {
        this.camera = GetComponent<Camera>();
        EventSys.Instance.AddHander(EEventType.MoveCameraState, (EEventType eventId, object p1, object p2) =>
        {
            HandleMoveCamera((bool)p1);
        });
    }

    private void HandleMoveCamera(bool isMoveCameraAnim)
    {
        if (camera != null)
        {
            NGUITools.SetActive(gameObject, isMoveCameraAnim);
        }
    }

    private void OnDestroy()
    {
        EventSys.Instance.RemoveHander(this);
    }
}
