/*
 * Plays named Animator clips on a camera parented to an NPC, without the culling-mask or
 * friend-help handling. Init attaches the object and registers the NPCMoveCamera and GamePause
 * handlers. A non-empty name restarts the clip and enables the camera, while an empty name resets
 * it. Update waits until the clip length has passed, can ease toward the main camera, then fires
 * the static callback and resets to idle.
 */
using UnityEngine;
using LitJson;

public class NPCMoveCameraEvent : TortaDorMonoBehaviour
{
    string m_currentAnimName = "";
    /// <summary>
    /// Static, so the camera from the most recent Init is the one shared by every instance.
    /// </summary>
    public static Camera m_camera;
    Transform m_cameraTrans;
    Transform m_mainCameraTrans;
    Animator m_animator;
    /// <summary>
    /// Plain field: assigning replaces an earlier callback without running it, and Reset sets it to
    /// null.
    /// </summary>
    public static MoveCameraEndCallBack m_callBack;
    float m_currentAnimStartTime;
    bool m_needSmooth = false;

    public void Init(Transform player)
    {
        this.transform.parent = player;
        this.transform.localPosition = Vector3.zero;
        this.transform.localEulerAngles = Vector3.zero;

        m_animator = this.transform.GetComponent<Animator>();
        m_camera = this.transform.GetComponentInChildren<Camera>();
        m_cameraTrans = m_camera.transform;

        m_mainCameraTrans = Camera.main.transform;

        // 给摄像机传递动作信息的事件
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.NPCMoveCamera,
            (eventId, p1, p2) =>
            {
                MoveCamera((string)(p1), (bool)(p2));
            }
        );

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GamePause,
            (eventId, p1, p2) =>
            {
                HandlePause((bool)(p1));
            }
        );
     
        Reset();
    }

    void MoveCamera(string animName, bool needSmooth)
    {
        // No Reset runs before a new clip, so a callback set for an earlier clip stays in place.
        if (animName != "")
        {
            m_currentAnimStartTime = GameRoot.m_gameTime;
            m_currentAnimName = animName;
            CDebug.Log("[Anim Name]" + animName);
            m_animator.Play(animName, 0, 0);
            m_camera.enabled = true;
            m_needSmooth = needSmooth;
        }
        else
        {
            Reset();
        }
    }

    void HandlePause(bool pause)
    {
        if (pause)
        {
            m_animator.speed = 0f;
        }
        else
        {
            m_animator.speed = 1f;
        }
    }

    void Update()
    {
        var info = m_animator.GetCurrentAnimatorStateInfo(0);
        // 如果不是idle动作且时间到了播放完毕
        if (!info.IsName("idle") && (GameRoot.m_gameTime - m_currentAnimStartTime) >= info.length)
        {
            if (m_needSmooth)
            {
                // Same easing as the player camera: 5 * deltaTime of the remaining gap each frame,
                // until within 1 unit and 1 degree.
                m_cameraTrans.position = Vector3.Slerp(m_cameraTrans.position, m_mainCameraTrans.position, 5 * Time.deltaTime);
                m_cameraTrans.rotation = Quaternion.Slerp(m_cameraTrans.rotation, m_mainCameraTrans.rotation, 5 * Time.deltaTime);
                m_camera.fieldOfView = Mathf.Lerp(m_camera.fieldOfView, Camera.main.fieldOfView, 5 * Time.deltaTime);
                if ((m_cameraTrans.position - m_mainCameraTrans.position).magnitude <= 1 &&
                    Quaternion.Angle(m_cameraTrans.rotation, m_mainCameraTrans.rotation) <= 1)
                {
                    m_needSmooth = false;
                }
            }
            else
            {
                // Fires only after any easing has finished; Reset then returns to idle, so this
                // runs once per clip.
                if (m_callBack != null)
                {
                    m_callBack();
                }
                Reset();
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Passes this object to EventSys.RemoveHander, the same system the handlers in Init were
        // added to.
        EventSys.Instance.RemoveHander(this);
    }

    void Reset()
    {
        m_animator.Play("idle");
        m_camera.enabled = false;
        m_needSmooth = false;
        m_camera.transform.localPosition = Vector3.zero;
        m_camera.transform.localEulerAngles = new Vector3(0, -90f, 0);
        m_camera.fieldOfView = 29f;
        // Cleared so the next clip cannot run a callback left over from an earlier one.
        m_callBack = null;
    }
}
