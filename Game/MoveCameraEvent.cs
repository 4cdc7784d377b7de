/*
 * Drives a scripted camera that is parented to a character and plays named Animator clips, setting
 * the main camera's culling mask to 0 while a clip plays and restoring it afterwards. Init
 * attaches the object, saves the culling masks, stores the camera in a static table under key 0
 * for the object named "Player" and key 1 otherwise, and registers the event handlers. The shared
 * friend-help flag picks which single instance responds to a MoveCamera event. Update watches for
 * the clip to run out, can ease the camera toward the main camera, then fires the callback and
 * MoveCameraEnd and calls Reset, which restores the idle state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class MoveCameraEvent : TortaDorMonoBehaviour
{
    string m_currentAnimName = "";
    Camera m_camera;
    Transform m_cameraTrans;
    Transform m_mainCameraTrans;
    Animator m_animator;
    /// <summary>
    /// Assigning a new callback first runs the one being replaced, so a replaced callback still
    /// fires once; Reset writes this backing field directly to clear it without running it.
    /// </summary>
    static MoveCameraEndCallBack _m_callBack = null;
    public static MoveCameraEndCallBack m_callBack
    {
        get
        {
            return _m_callBack;
        }
        set
        {
            if (_m_callBack != null)
            {
                _m_callBack();
            }
            _m_callBack = value;
        }
    }
    float m_currentAnimStartTime;
    bool m_needSmooth = false;

    /// <summary>
    /// Shared by all instances: key 0 holds the player's camera and key 1 the other character's;
    /// each Init replaces its key's entry, so the latest instance wins.
    /// </summary>
    static Dictionary<int, Camera> m_cameraDic = new Dictionary<int, Camera>();

    int m_mainCameraCullMask;
    /// <summary>
    /// Starting mask for this camera, with the Player and Weapon layers removed for a non-player
    /// instance; Reset and HandleCullingCameraEnd write it back.
    /// </summary>
    int m_startCameraCullMask;
    /// <summary>
    /// True from a started clip until the next Reset, so MoveCameraState true is posted once for
    /// each started clip.
    /// </summary>
    bool m_isStartCameraAnim = false;


    bool m_isPlayer = true;

    public void Init(Transform player)
    {
        // Only an exact name match counts as the player; any other name takes the non-player path
        // below, including key 1 in m_cameraDic.
        m_isPlayer = player.name == "Player";

        this.transform.parent = player;
        this.transform.localPosition = Vector3.zero;
        this.transform.localEulerAngles = Vector3.zero;

        m_animator = this.transform.GetComponent<Animator>();
        m_camera = this.transform.GetComponentInChildren<Camera>();
        m_cameraTrans = m_camera.transform;

        m_mainCameraTrans = Camera.main.transform;
        // The mask saved from here is what Reset and OnDestroy write back to Camera.main; if no
        // camera is found the field keeps its default 0.
        var mainCameraGB = GameObject.Find("MainCameraGB");
        var camera = mainCameraGB.GetComponentInChildren<Camera>();
        if (camera != null)
        {
            m_mainCameraCullMask = camera.cullingMask;
        }
        else
        {
            Debug.LogError("missing   main camera");
        }
        m_startCameraCullMask = m_camera.cullingMask;

        if (m_isPlayer)
        {
            // Dictionary.Add throws on an existing key, so the old entry is removed first.
            if (m_cameraDic.ContainsKey(0))
            {
                m_cameraDic.Remove(0);
            }
            m_cameraDic.Add(0, m_camera);

        }
        else
        {
            // Each line clears the single bit for that layer, so this camera stops rendering
            // objects on the Player and Weapon layers.
            m_startCameraCullMask &= ~(1 << LayerMask.NameToLayer("Player"));
            m_startCameraCullMask &= ~(1 << LayerMask.NameToLayer("Weapon"));
            m_camera.cullingMask = m_startCameraCullMask;

            if (m_cameraDic.ContainsKey(1))
            {
                m_cameraDic.Remove(1);
            }
            m_cameraDic.Add(1, m_camera);
        }

        // 给摄像机传递动作信息的事件
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.MoveCamera,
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

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.CullingCameraStart,
            (eventId, p1, p2) =>
            {
                HandleCullingCameraStart();
            }
        );

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.CullingCameraEnd,
            (eventId, p1, p2) =>
            {
                HandleCullingCameraEnd();
            }
        );
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.FriendHelpCreateEnd,
            delegate(EEventType eventID, object p1, object p2) {
                _OnFriendHelpCreateEnd(eventID, p1, p2);
            }
        );

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.FriendHelpEnd,
            delegate(EEventType eventID, object p1, object p2)
            {
                _OnFriendHelpEnd(eventID, p1, p2);
            }
        );

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.CutSceneClearMoveCamera,
            (evenID, p1, p2) =>
            {
                Reset();
            }
        );

        // Runs last because Reset uses the animator, both cameras and the saved masks set above.
        Reset();
    }

    /// <summary>
    /// Static, so one flag drives the MoveCamera gate of every instance and the choice in
    /// GetCurrentCamera.
    /// </summary>
    static bool m_friendHelp = false;
    static void _OnFriendHelpCreateEnd(EEventType eventID, object p1, object p2)
    {
        m_friendHelp = true;
    }

    static void _OnFriendHelpEnd(EEventType eventID, object p1, object p2)
    {
        m_friendHelp = false;
    }

    void MoveCamera(string animName, bool needSmooth)
    {
        if (animName.Contains("shengli")) // 当播放胜利动作时终止好友助战
        {
            m_friendHelp = false;
        }

        // 好友助战时，动作只由非主角角色播放
        if (m_friendHelp && m_isPlayer)
        {
            return;
        }

        // 如果不是好友助阵时，动作只由主角色播放
        if (!m_friendHelp && !m_isPlayer)
        {
            return;
        }

        // Reset runs before the name check, so an empty name only stops the running clip; it also
        // clears m_callBack, so a callback must be assigned after this event to survive.
        Reset();

        if (animName != "")
        {
            m_isStartCameraAnim = true;
            EventSys.Instance.AddEventNow(EEventType.MoveCameraState, false, null);
            m_currentAnimStartTime = GameRoot.m_gameTime;
            m_currentAnimName = animName;
            CDebug.Log("[Anim Name]" + animName);
            // Layer 0 and normalized time 0 restart the clip from its start even if it is already
            // playing.
            m_animator.Play(animName, 0, 0);
            m_camera.enabled = true;
            // The main camera renders nothing while the animated camera is enabled, until Reset
            // restores the saved mask.
            Camera.main.cullingMask = 0;
            m_needSmooth = needSmooth;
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
                // Each frame covers 5 * deltaTime of the remaining gap, about 0.083 at 60 fps, so
                // the camera eases in without landing exactly; the 1-unit and 1-degree test below
                // ends the easing.
                m_cameraTrans.position = Vector3.Slerp(m_cameraTrans.position, m_mainCameraTrans.position, 5 * Time.deltaTime);
                m_cameraTrans.rotation = Quaternion.Slerp(m_cameraTrans.rotation, m_mainCameraTrans.rotation, 5 * Time.deltaTime);
                m_camera.fieldOfView = Mathf.Lerp(m_camera.fieldOfView, Camera.main.fieldOfView, 5 * Time.deltaTime);
                if ((m_cameraTrans.position - m_mainCameraTrans.position).magnitude <= 1 &&
                    Quaternion.Angle(m_cameraTrans.rotation, m_mainCameraTrans.rotation) <= 1)
                {
                    m_needSmooth = false;
                }

                // During a cutscene the callback runs on every easing frame, not only once at the
                // end.
                if (GameState.m_currentGameType == GameType.TYPE_CutScene && MoveCameraEvent.m_callBack != null)
                {
                    MoveCameraEvent.m_callBack();
                }
            }
            else
            {
                // Once easing is off, the next finished frame fires the callback, posts
                // MoveCameraEnd with the clip name and returns to idle, which stops further
                // checks.
                if (m_callBack != null)
                {
                    m_callBack();
                }
                EventSys.Instance.AddEventNow(EEventType.MoveCameraEnd, m_currentAnimName, null);
                Reset();
            }
        }
    }

    void HandleCullingCameraStart()
    {
        m_camera.clearFlags = CameraClearFlags.SolidColor;
        // Clears five layer bits from the current mask and keeps all others, drawing a solid
        // background instead of the skybox.
        m_camera.cullingMask = m_camera.cullingMask & ~(1 << LayerMask.NameToLayer("Building")) &
                ~(1 << LayerMask.NameToLayer("Door")) & ~(1 << LayerMask.NameToLayer("Water")) & ~(1 << LayerMask.NameToLayer("Ground")) & ~(1 << LayerMask.NameToLayer("Default"));
    }

    void HandleCullingCameraEnd()
    {
        m_camera.clearFlags = CameraClearFlags.Skybox;
        // Writes back the saved starting mask, undoing the layer removal above.
        m_camera.cullingMask = m_startCameraCullMask;
    }

    void Reset()
    {
        // Fixed rest pose: local origin, yaw of -90 and a 29-degree field of view.
        m_animator.Play("idle");
        m_camera.enabled = false;
        m_needSmooth = false;
        m_camera.transform.localPosition = Vector3.zero;
        m_camera.transform.localEulerAngles = new Vector3(0, -90f, 0);
        m_camera.fieldOfView = 29f;
        // Bypasses the property setter so the cleared callback is not run.
        _m_callBack = null;
        m_camera.cullingMask = m_startCameraCullMask;
        Camera.main.cullingMask = m_mainCameraCullMask;
        // Pairs with the false state posted in MoveCamera; a Reset with no clip started posts
        // nothing.
        if (m_isStartCameraAnim)
        {
            EventSys.Instance.AddEventNow(EEventType.MoveCameraState, true, null);
            m_isStartCameraAnim = false;
        }
    }

    /// <summary>
    /// Returns the key 1 camera only while friend help is on and that entry exists, then the key 0
    /// camera, else null.
    /// </summary>
    public static Camera GetCurrentCamera() 
    {
        if (m_friendHelp && m_cameraDic.ContainsKey(1)) 
        {
            return m_cameraDic[1];   
        }
        if (m_cameraDic.ContainsKey(0)) 
        {
            return m_cameraDic[0];
        }
        return null;
    }

    void OnDestroy() {
        base.OnDestroy();
        // Puts back the saved main camera mask so an object destroyed mid-clip does not leave the
        // main camera masked to 0.
        if (Camera.main != null) {
            Camera.main.cullingMask = m_mainCameraCullMask;
        }
    }
}
