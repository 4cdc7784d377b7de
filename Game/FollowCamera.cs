/*
 * Moves a camera rig to follow the player, a mount or a plot boss, from a shared pitch and yaw at
 * a smoothed distance, and changes its framing in response to game events. Start registers the
 * event handlers, caches the shake tween and the child "Main Camera", and starts a coroutine that
 * polls for a target. Each LateUpdate finds the target if needed, places the camera once with
 * InitPosition, eases position and distance in UpdateCamera, makes tagged objects between target
 * and camera transparent, and then raises FollowCamera_LateUpdateDone. The static pose fields
 * outlive instances, so a new camera can take the previous pose, and StartBoomTime drives short
 * slow-motion bursts through Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class FollowCamera : TortaDorMonoBehaviour
{
    public enum DragCameraType
    {
        Normal,
        Boss,
        Skill
    }
    [HideInInspector]
    GameObject target;
    /// <summary>
    /// Shared by every instance; a non-zero position is treated as a saved pose by InitPosition,
    /// and only x and y of the angles are used to build the orbit rotation, so roll is dropped.
    /// </summary>
    public static Vector3 m_CameraPosition = Vector3.zero;
    public static Vector3 m_CameraEulerAngles = Vector3.zero;
    /// <summary>
    /// Far zoom, and the distance InitPosition starts at without easing; ZOOM_MIN below is the near
    /// zoom.
    /// </summary>
    private const float ZOOM_MAX = 8f;
    /// <summary>
    /// Upper cap for the relative zoom of HandleCameraMove case 1.
    /// </summary>
    private const float MAX_DISTANCE = 9;
    /// <summary>
    /// Per-second rate for easing m_currentDistance, and also the slower follow speed used while a
    /// plot focuses on a boss.
    /// </summary>
    private const float DIS_SPEED = 5;
    private const float ZOOM_MIN = 6.5f;
    private const float MAX_CAMEARA_SPEED = 10;
    private CameraZoomType m_cameraZoomType;
    /// <summary>
    /// Target distance; m_currentDistance eases toward it every frame.
    /// </summary>
    private float distanceLerp;
    /// <summary>
    /// Base for case 1 zoom offsets; only case 0 of HandleCameraMove changes it.
    /// </summary>
    private float m_currentLevelDistance = 8f;
    public float m_currentDistance;
    private Vector3 m_position;
    /// <summary>
    /// Seconds of shake left, and below it the pitch swing in degrees that HanderEvent and
    /// PlayerComeOutShake write into the tween range.
    /// </summary>
    private float m_shakeLeftTime;
    private float m_shakeAmount;
    private TweenRotation m_shakeCameraTween;
    public static Transform m_MainCamera;
    /// <summary>
    /// Child transform named "Main Camera"; its local offset is tweened for close-ups and holds the
    /// RadialBlur component.
    /// </summary>
    private Transform m_controlCamera;
    private RadialBlur m_radialBlurController;
    /// <summary>
    /// Start time and length of a slow-motion burst, measured in GameRoot.m_gameTime.
    /// </summary>
    private float m_boomTimeStart;
    private bool m_isStartBoomTime;
    private float m_boomTimeDuration;
    private float m_alphaValue;
    private Shader m_initShader;
    private DragCameraType m_cameraType;
    private bool m_isBoss;
    private bool m_isCallDistance;
    private float m_cameraMoveSpeed = MAX_CAMEARA_SPEED;
    enum CameraZoomType
    {
        None,
        Zoom_Max,
        Zoom_Min,
        Zoom_Other,
    }

    //=============================
    //射线碰撞检查，透明消失功能
    //================

    public List<GameObject> m_lastColliderObject = new List<GameObject>();
    /// <summary>
    /// Objects made transparent in the latest pass.
    /// </summary>
    public List<GameObject> m_colliderObject = new List<GameObject>();

    /// <summary>
    /// Maps each transparent object to the shader of its first material, recorded only when it is
    /// first hidden, so reapplying the effect every frame cannot overwrite the original.
    /// </summary>
    Dictionary<GameObject, Shader> alphaHideDic = new Dictionary<GameObject, Shader>();
    /// <summary>
    /// Level state saved when a plot pauses the level, and restored when ChangeTarget case 0
    /// returns the camera to the player.
    /// </summary>
    GameState.ELevelStateType m_lastType = GameState.ELevelStateType.Level_MonsterStandBy;
    /// <summary>
    /// 开始调用
    /// </summary>
    void Start()
    {
        EventSys event_sys = EventSys.Instance;
        if (event_sys != null)
        {
            event_sys.AddHander(EEventType.ShakeCamera, HanderEvent);
            event_sys.AddHander(EEventType.GamePause, HanderEvent);
            // The handlers cast p1 and p2 directly, so senders must pass the exact boxed types,
            // here an int and a float, or the cast throws.
            event_sys.AddHander(EEventType.CameraMove, (EEventType eventId, object p1, object p2) => { HandleCameraMove((int)p1, (float)p2); });
            event_sys.AddHander(EEventType.CHANGE_TARGET, (EEventType eventID, object p1, object p2) => { ChangeTarget((int)p1, (CPlotSys.PlotTriggerType)p2); });
            event_sys.AddHander(EEventType.MSG_WORLDBOSS_END, (eventid, p1, p2) => { HandleWorldBoss(false); });
            event_sys.AddHander(EEventType.MSG_WORLDBOSS_BEGIN, (eventid, p1, p2) => { HandleWorldBoss(true); });

            event_sys.AddHander(EEventType.ImageEffect_Start, (EEventType eventId, object p1, object p2) =>
            {
                HandleImageEffectStart((int)p1);
            });
            event_sys.AddHander(EEventType.ImageEffect_End, (EEventType eventId, object p1, object p2) =>
            {
                HandleImageEffectEnd((int)p1);
            });

            event_sys.AddHander(EEventType.CHUANBAOZHA_OYE, (EEventType eventId, object p1, object p2) =>
            {
                HandleOrgonExplode();
            });

            event_sys.AddHander(EEventType.CHUANBAOZHA_DISPLAY, (EEventType eventId, object p1, object p2) =>
            {
                HandleOrgonCameraFx((bool)p1);
            });
            event_sys.AddHander(EEventType.GuildWar_BattleSetCamera, (eventid, p1, p2) => { HandleGuildWarBattleSetCamera((bool)p1); });
            event_sys.AddHander(EEventType.GuildWar_AttackCitySetCamera, (eventid, p1, p2) => { HandleGuildWarAttackCitySetCamera((bool)p1); });
            event_sys.AddHander(EEventType.CAMERA_POS_RESET, (eventid, p1, p2) => { HandleCameraPosReset(); });
            event_sys.AddHander(EEventType.LevelComplete, (eventid, p1, p2) => { HandleLevelAgain(); });
            // The rider may change here, so the target is picked again, for example switching
            // between mount and player.
            event_sys.AddHander(EEventType.JuXian_Time_Change, (eventid, p1, p2) => { target = GetFollowTarget(); });
            event_sys.AddHander(EEventType.MSG_CloseAskReviveWindow, (eventid, o1, o2) => { ResetPosition(); });
        }
        // This rotation tween on the rig gives the shake; UpdateCamera only toggles its enabled
        // flag.
        m_shakeCameraTween = transform.GetComponent<TweenRotation>();
        m_MainCamera = transform;
        // Polls for a target every 0.1 s; whichever of this coroutine or LateUpdate finds one
        // first, m_isCallDistance makes InitPosition run only once.
        StartCoroutine(CalDistance());
        m_controlCamera = TortaDorUITools.GetTrans(transform, "Main Camera");
        m_isCallDistance = false;
        if (m_controlCamera != null)
        {
            var camera = m_controlCamera.GetComponent<Camera>();
            // OR-ing in the bits adds these layers and keeps the ones already in the mask.
            camera.cullingMask |= 1 << LayerMask.NameToLayer("Weapon");
            camera.cullingMask |= 1 << LayerMask.NameToLayer("SkillIngoreBlock");
        }
    }

    /// <summary>
    /// Hides the three explosion effects again when a level completes; they are looked up only if
    /// the fx_chuanbaozha_oye effect exists.
    /// </summary>
    private void HandleLevelAgain()
    {
        Transform tbz_01 = TortaDorUITools.GetTrans(transform, "fx_chuanbaozha_oye");
        Transform explode1 = null;
        Transform explode2 = null;
        Transform explode3 = null;
        if (tbz_01 != null)
        {
            explode1 = TortaDorUITools.GetTrans(transform, "baozha_1");
            explode2 = TortaDorUITools.GetTrans(transform, "baozha_2");
            explode3 = TortaDorUITools.GetTrans(transform, "baozha_3");
        }
        if (explode1 != null)
        {
            NGUITools.SetActive(explode1.gameObject, false);
        }
        if (explode2 != null)
        {
            NGUITools.SetActive(explode2.gameObject, false);
        }
        if (explode3 != null)
        {
            NGUITools.SetActive(explode3.gameObject, false);
        }
    }
    /// <summary>
    /// Staggers three explosions, each followed by a slow-motion burst: baozha_1 shows at 1 s and
    /// slows time at 1.2 s, baozha_2 at 1.5 s and 1.6 s, baozha_3 at 2 s and 2.1 s. The transforms
    /// are looked up once, when the event arrives, and the timers capture them.
    /// </summary>
    private void HandleOrgonExplode()
    {
        Transform tbz_01 = TortaDorUITools.GetTrans(transform, "fx_chuanbaozha_oye");
        Transform explode1 = null;
        Transform explode2 = null;
        Transform explode3 = null;
        if (tbz_01 != null)
        {
            explode1 = TortaDorUITools.GetTrans(transform, "baozha_1");
            explode2 = TortaDorUITools.GetTrans(transform, "baozha_2");
            explode3 = TortaDorUITools.GetTrans(transform, "baozha_3");
        }
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            if (explode1 != null) NGUITools.SetActive(explode1.gameObject, true);
            TimerSys.Instance.AddTimerEventByLeftTime(() => { StartBoomTime(0.02f, 0.3f); }, 0.2f);
        }, 1f);
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            if (explode2 != null) NGUITools.SetActive(explode2.gameObject, true);
            TimerSys.Instance.AddTimerEventByLeftTime(() => { StartBoomTime(0.02f, 0.3f); }, 0.1f);
        }, 1.5f);
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            if (explode3 != null) NGUITools.SetActive(explode3.gameObject, true);
            TimerSys.Instance.AddTimerEventByLeftTime(() => { StartBoomTime(0.02f, 0.3f); }, 0.1f);
        }, 2f);

    }

    /// <summary>
    /// Shows or hides the fire overlay attached under the camera.
    /// </summary>
    private void HandleOrgonCameraFx(bool isDisplay)
    {
        Transform tbz_01 = TortaDorUITools.GetTrans(transform, "fx_chibi_jingtou_huo");
        if (tbz_01 != null)
        {
            NGUITools.SetActive(tbz_01.gameObject, isDisplay);
        }
    }

    /// <summary>
    /// Sets Time.timeScale at once; Update then calls UpdateBoomTime every frame until the duration
    /// has passed in GameRoot.m_gameTime. A new call restarts the timer, so overlapping bursts end
    /// together at the latest end time.
    /// </summary>
    public void StartBoomTime(float duratoin, float scale)
    {
        m_isStartBoomTime = true;
        m_boomTimeStart = GameRoot.m_gameTime;
        Time.timeScale = scale;
        m_boomTimeDuration = duratoin;
    }
    void UpdateBoomTime()
    {
        // Time left in the burst; for example, a start at 10.00 with duration 0.02 restores a
        // timeScale of 1 on the first frame where m_gameTime reaches 10.02.
        float a = m_boomTimeDuration - (GameRoot.m_gameTime - m_boomTimeStart);
        if (a <= 0)
        {
            Time.timeScale = 1f;
            m_isStartBoomTime = false;
        }
    }

    private void HandleImageEffectStart(int p1)
    {
        // The blur component is got or added lazily on the child camera, so m_controlCamera must
        // have been found in Start.
        if (m_radialBlurController == null)
        {
            m_radialBlurController = TortaDorTools.GetOrAddComponent<RadialBlur>(m_controlCamera.gameObject);
        }
        m_radialBlurController.SetBlurState(true);
    }
    private void HandleImageEffectEnd(int p2)
    {
        if (m_radialBlurController != null)
        {
            m_radialBlurController.SetBlurState(false);
        }
    }


    /// <summary>
    /// 摄像机追踪位置
    /// </summary>
    void LateUpdate()
    {
        // With no target, the frame only tries to find one and skips placing the camera, because
        // UpdateCamera reads target.transform.
        if (target == null)
        {
            target = GetFollowTarget();
            return;
        }
        if (!m_isCallDistance)
        {
            // Runs once, if LateUpdate finds the target before the coroutine's next poll.
            InitPosition();
        }
        UpdateCamera();
        HandleRaysHitAlpha();
        if (EventSys.Instance != null)
        {
            // Raised after the camera has moved, so listeners see this frame's final pose.
            EventSys.Instance.AddEventNow(EEventType.FollowCamera_LateUpdateDone);
        }
    }
    /// <summary>
    /// 射线碰撞检查，将对应碰撞物体设置成透明。
    /// </summary>
    private void HandleRaysHitAlpha()
    {
        if (target != null)
        {
            // The ray runs from the target toward the camera with no length limit, so tagged
            // objects beyond the camera are also hit.
            Vector3 playerPos = target.transform.position;
            Vector3 cameraPos = transform.position;
            Vector3 dir = cameraPos - playerPos;
            RaycastHit[] hit = Physics.RaycastAll(playerPos, dir.normalized, Mathf.Infinity);
            // Saves last frame's set before rebuilding it from this frame's hits.
            for (int i = 0; i < m_colliderObject.Count; i++)
            {
                m_lastColliderObject.Add(m_colliderObject[i]);
            }
            m_colliderObject.Clear();
            for (int i = 0; i < hit.Length; i++)
            {
                if (hit[i].collider.CompareTag("alphahide"))
                {
                    m_colliderObject.Add(hit[i].collider.gameObject);
                    // Applied again each frame to objects that stay hit; the dictionary keeps the
                    // shader recorded the first time.
                    SetCurrentObjectMaterial(hit[i].collider.gameObject);
                }

            }
            // Nulls out objects still hit, so only those no longer between target and camera
            // remain; for example, last {A, B} and now {B, C} leaves A to be restored.
            for (int i = 0; i < m_lastColliderObject.Count; i++)
            {
                for (int j = 0; j < m_colliderObject.Count; j++)
                {
                    if (m_lastColliderObject[i] == m_colliderObject[j])
                    {
                        m_lastColliderObject[i] = null;
                    }
                }
            }
            for (int i = 0; i < m_lastColliderObject.Count; i++)
            {
                if (m_lastColliderObject[i] != null)
                {
                    ResetCurrentObjectMaterial(m_lastColliderObject[i]);
                }
            }


            m_lastColliderObject.Clear();
        }
    }
    private void SetCurrentObjectMaterial(GameObject targetObject)
    {
        var renderer = targetObject.GetComponentInChildren<Renderer>();
        SkinnedMeshRenderer skinnedMesh = null;
        // This array is replaced by the renderer's materials below; only its element type matters.
        Material[] createMaterial = new Material[10];
        if (renderer == null)
        {
            skinnedMesh = targetObject.GetComponentInChildren<SkinnedMeshRenderer>();
            createMaterial = skinnedMesh.renderer.materials;
        }
        else
        {
            // Reading materials gives this renderer its own material instances, so the shader swap
            // affects only this object; ResetCurrentObjectMaterial later reads sharedMaterials,
            // which then holds those same instances.
            createMaterial = renderer.renderer.materials;
        }
        if (!alphaHideDic.ContainsKey(targetObject))
        {
            // Only the first material's shader is kept, and on reset every material of the object
            // gets that one shader.
            alphaHideDic.Add(targetObject, createMaterial[0].shader);
        }
        // Prefers the project's transparent shader and falls back to the built-in one; if neither
        // is found the materials stay unchanged, though the dictionary entry already exists.
        Shader targetShader = Shader.Find("TortaDorTransparent/Diffuse");
        if (targetShader == null)
        {
            targetShader = Shader.Find("Transparent/Diffuse");

        }
        if (targetShader == null)
        {
            return;
        }
        for (int i = 0; i < createMaterial.Length; i++)
        {
            createMaterial[i].shader = targetShader;
            // A white tint with alpha 0.3 leaves the color alone and shows the object at about 30%
            // opacity.
            createMaterial[i].SetColor("_Color", new Color(1, 1, 1, 0.3f));
        }


    }

    private void ResetCurrentObjectMaterial(GameObject targetObject)
    {
        // Acts only on objects recorded by SetCurrentObjectMaterial, and drops the entry
        // afterwards, so the next hide records the shader afresh.
        if (alphaHideDic.ContainsKey(targetObject))
        {
            var renderer = targetObject.GetComponentInChildren<Renderer>();
            SkinnedMeshRenderer skinnedMesh = null;
            int length = 0;
            if (renderer == null)
            {
                skinnedMesh = targetObject.GetComponentInChildren<SkinnedMeshRenderer>();
                length = skinnedMesh.sharedMaterials.Length;
                for (int i = 0; i < length; i++)
                {
                    skinnedMesh.sharedMaterials[i].shader = alphaHideDic[targetObject];
                }
            }
            else
            {
                length = renderer.sharedMaterials.Length;
                for (int i = 0; i < length; i++)
                {
                    renderer.sharedMaterials[i].shader = alphaHideDic[targetObject];
                }


            }
            alphaHideDic.Remove(targetObject);
        }
    }
    /// <summary>
    /// 更新方法
    /// </summary>
    void Update()
    {
        // Runs in Update instead of LateUpdate, so a burst ends on the first frame after its
        // duration has passed.
        if (m_isStartBoomTime)
        {
            UpdateBoomTime();
        }
    }
    /// <summary>
    /// Set while waiting in a guild war battle; UpdateCamera then does nothing at all, which also
    /// leaves shake, distance and position alone.
    /// </summary>
    private bool m_isNoNeedFollowHero = false;
    void UpdateCamera()
    {
        if (m_isNoNeedFollowHero)
        {
            return;
        }

        // The shake plays only while time is left and the level is not complete; the tween swings
        // pitch between the from and to angles set by the shake handlers.
        if (m_shakeLeftTime > 0 && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
        {
            m_shakeCameraTween.enabled = true;
            m_shakeLeftTime -= Time.deltaTime;
        }
        else if (m_shakeCameraTween != null)
        {
            m_shakeCameraTween.enabled = false;
        }

        UpdateDistanceLerp();

        Quaternion rotation = Quaternion.Euler(m_CameraEulerAngles.x, m_CameraEulerAngles.y, 0);

        // Exponential easing: with DIS_SPEED 5 and a 0.02 s frame, t is 0.1, so the distance
        // covers 10% of the remaining gap each frame; Mathf.Lerp clamps t at 1 on long frames.
        m_currentDistance = Mathf.Lerp(m_currentDistance, distanceLerp, DIS_SPEED * Time.deltaTime);

        //设置摄像机距离
        Vector3 disVector = new Vector3(0, 0, -m_currentDistance);

        //设置摄像机看的点
        Vector3 _look = target.transform.position + new Vector3(0, 0.9f, 0);

        // Orbit position: rotating (0, 0, -d) puts the camera d units behind the look point. For
        // example, pitch 45, yaw 0 and d = 8 give an offset of about (0, 5.66, -5.66) from a point
        // 0.9 above the target.
        m_position = rotation * disVector + _look;
        // Eases the rig toward that point at 10 per second, so t is 0.2 at 0.02 s per frame;
        // during a boss plot the speed is 5.
        transform.position = Vector3.Lerp(transform.position, m_position, m_cameraMoveSpeed * Time.deltaTime);
    }
    private void UpdateDistanceLerp()
    {
        // These modes overwrite distanceLerp every frame, so zoom changes from HandleCameraMove or
        // ChangeTarget do not last in them.
        if (RealTimePVPSys.Instance != null && (RealTimePVPSys.Instance.CheckIs3V3() || RealTimePVPSys.Instance.CheckIsRTPVE()))
        {
            distanceLerp = ConstantsData.GetValue((int)ConstantBase.CAMERA_3V3);
        }
        else if (GameRoot.Instance != null && GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
        {
            distanceLerp = ConstantsData.GetValue((int)ConstantBase.CAMERA_JUXIAN);
            // In the JuXianZhuang state the child camera's offset and angles are also forced from
            // constants every frame, which overrides any tween on it.
            m_controlCamera.localPosition = new Vector3(ConstantsData.GetValue((int)ConstantBase.CAM_OFF_X), ConstantsData.GetValue((int)ConstantBase.CAM_OFF_Y), ConstantsData.GetValue((int)ConstantBase.CAM_OFF_Z));
            m_controlCamera.localEulerAngles = new Vector3(ConstantsData.GetValue((int)ConstantBase.CAM_EULER_X), ConstantsData.GetValue((int)ConstantBase.CAM_EULER_Y), ConstantsData.GetValue((int)ConstantBase.CAM_EULER_Z));
        }
        else if (PveTeamSys.Instance != null && PveTeamSys.Instance.CheckISPveTeam())
        {
            distanceLerp = CPveTeamRuningMap.Instance.GetCameraDistance();
        }

        // The T and Y keys jump the target distance to near or far zoom.
        if (Input.GetKeyDown(KeyCode.T))
        {
            distanceLerp = ZOOM_MIN;
        }
        if (Input.GetKeyDown(KeyCode.Y))
        {
            distanceLerp = ZOOM_MAX;
        }
    }
    /// <summary>
    /// 每隔0.1秒查找跟随目标，找到后初始化摄像机位置
    /// </summary>
    IEnumerator CalDistance()
    {
        // Also exits as soon as LateUpdate sets target, and then only runs InitPosition if it has
        // not run yet.
        while (target == null)
        {
            yield return new WaitForSeconds(0.1f);
            target = GetFollowTarget();
        }
        if (!m_isCallDistance)
        {
            InitPosition();
        }
    }

    private void InitPosition()
    {
        // A zero position means no pose was saved; otherwise the rig takes the pose left by an
        // earlier camera before its angles are read.
        if (m_CameraPosition != Vector3.zero)
        {
            transform.position = m_CameraPosition;
            transform.eulerAngles = m_CameraEulerAngles;
        }
        // Writes back, so the static fields always hold the pose the orbit is built from.
        m_CameraPosition = transform.position;
        m_CameraEulerAngles = transform.eulerAngles;
        // Starts at far zoom with both values equal, so the first frames do no distance easing.
        distanceLerp = ZOOM_MAX;
        m_currentDistance = ZOOM_MAX;
        Quaternion rotation = Quaternion.Euler(m_CameraEulerAngles.x, m_CameraEulerAngles.y, 0);
        Vector3 disVector = new Vector3(0, 0, -distanceLerp);
        // Same orbit formula as UpdateCamera, but applied at once instead of eased.
        m_position = rotation * disVector + target.transform.position + new Vector3(0, 0.9f, 0);

        transform.rotation = rotation;
        transform.position = m_position;
        m_isCallDistance = true;
    }

    /// <summary>
    /// Snaps to the shared angles at the target distance, not the eased one, then re-centres the
    /// shake range on those angles; it relies on the shake tween being present.
    /// </summary>
    private void ResetPosition()
    {
        if (transform != null && target != null)
        {
            transform.position = m_CameraPosition;
            transform.eulerAngles = m_CameraEulerAngles;
            Quaternion rotation = Quaternion.Euler(m_CameraEulerAngles.x, m_CameraEulerAngles.y, 0);
            Vector3 disVector = new Vector3(0, 0, -distanceLerp);
            m_position = rotation * disVector + target.transform.position + new Vector3(0, 0.9f, 0);
            transform.rotation = rotation;
            transform.position = m_position;
            m_shakeCameraTween.from = m_CameraEulerAngles - new Vector3(m_shakeAmount, 0, 0);
            m_shakeCameraTween.to = m_CameraEulerAngles + new Vector3(m_shakeAmount, 0, 0);
        }
    }

    public void HanderEvent(EEventType eventId, object param1, object param2)
    {
        if (eventId == EEventType.ShakeCamera)
        {
            // ShakeCamera carries the duration in seconds as p1 and the pitch swing in degrees as
            // p2, both boxed floats.
            m_shakeLeftTime = (float)param1;
            m_shakeAmount = (float)param2;

            m_shakeCameraTween.from = m_CameraEulerAngles - new Vector3(m_shakeAmount, 0, 0);
            m_shakeCameraTween.to = m_CameraEulerAngles + new Vector3(m_shakeAmount, 0, 0);
        }
    }

    /// <summary>
    /// A fixed 0.6 s shake of ±0.6° pitch; HandleCameraMove case 2 runs it once its push-in tween
    /// finishes.
    /// </summary>
    public void PlayerComeOutShake()
    {
        m_shakeLeftTime = 0.6f;
        m_shakeAmount = 0.6f;

        m_shakeCameraTween.from = m_CameraEulerAngles - new Vector3(m_shakeAmount, 0, 0);
        m_shakeCameraTween.to = m_CameraEulerAngles + new Vector3(m_shakeAmount, 0, 0);
    }


    private void HandleCameraMove(int type, float value)
    {
        switch (type)
        {
            // Case 0 sets an absolute zoom: value 0 selects far (8), and any other value selects
            // near (6.5). It also becomes the base for case 1.
            case 0:
                if (value == 0f)
                {
                    distanceLerp = ZOOM_MAX;
                    m_cameraZoomType = CameraZoomType.Zoom_Max;
                }
                else
                {
                    distanceLerp = ZOOM_MIN;
                    m_cameraZoomType = CameraZoomType.Zoom_Min;
                }
                m_currentLevelDistance = distanceLerp;
                break;
            // Case 1 zooms relative to the base and is capped at 9 but has no lower limit; for
            // example, a base of 6.5 with value 1 gives 7.5, and value 3 gives 9.5, which is
            // capped to 9. While at far zoom it stays at 8.
            case 1:
                if (m_cameraZoomType != CameraZoomType.Zoom_Max)
                {
                    distanceLerp = m_currentLevelDistance + value;
                    distanceLerp = distanceLerp > MAX_DISTANCE ? MAX_DISTANCE : distanceLerp;
                }
                else
                {
                    distanceLerp = ZOOM_MAX;
                }
                break;
            // Case 2 pushes the child camera 4.05 forward in local z over 0.4 s, then shakes once
            // through a one-shot callback.
            case 2:
                List<EventDelegate> onFinished = new List<EventDelegate>();
                EventDelegate _d = new EventDelegate(PlayerComeOutShake);
                _d.oneShot = true;
                onFinished.Add(_d);
                TweenPosition t = TweenPosition.Begin(m_controlCamera.gameObject, 0.4f, new Vector3(m_controlCamera.localPosition.x, m_controlCamera.localPosition.y, m_controlCamera.localPosition.z + 4.05f));
                t.onFinished = onFinished;
                break;
            // Case 3 tweens the child offset back, to (0, 2, -1.6) in guild city attacks and to
            // zero elsewhere. Case 4 pushes it along local z by value. Any other type is ignored.
            case 3:
                if (GameState.GetGameType() == GameType.TYPE_GuildAttackCity)
                {
                    TweenPosition.Begin(m_controlCamera.gameObject, 0.4f, new Vector3(0, 2, -1.6f));
                }
                else
                {
                    TweenPosition.Begin(m_controlCamera.gameObject, 0.4f, new Vector3(0, 0f, 0f));
                }
                break;
            case 4:
                TweenPosition.Begin(m_controlCamera.gameObject, 0.4f, new Vector3(m_controlCamera.localPosition.x, m_controlCamera.localPosition.y, m_controlCamera.localPosition.z + value));
                break;
        }
    }
    private void ChangeTarget(int type, CPlotSys.PlotTriggerType triggetType)
    {
        GameObject obj = null;
        switch (type)
        {
            // Case 0 ends a plot: it stops the player's creature, returns the camera to the
            // player, and after 0.2 s restores the level state saved by case 1 and the normal
            // follow speed.
            case 0:
                obj = GameObject.FindGameObjectWithTag("Player");
                if (obj != null)
                {
                    if (obj.GetComponent<Creature>() != null)
                    {
                        obj.GetComponent<Creature>().CreatureState = Creature.CreatureGameState.CGS_Idle;
                        obj.GetComponent<Creature>().m_speed = 0;
                        obj.GetComponent<Creature>().m_fightLogic.ClearAttack(false);
                    }
                    target = obj;
                    // Far zoom when a plot begins while a boss exists, near zoom otherwise.
                    if (triggetType == CPlotSys.PlotTriggerType.BeginPlot && GameTargetManager.CreateInstance().GetBoss().Count > 0)
                    {
                        distanceLerp = ZOOM_MAX;
                    }
                    else
                    {
                        distanceLerp = ZOOM_MIN;
                    }
                    TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
                    {
                        GameState.SetLevelStateType(m_lastType, true);
                        m_cameraMoveSpeed = MAX_CAMEARA_SPEED;
                    }), 0.2f);
                }
                break;
            // Case 1 starts a plot: it focuses the first boss if one exists when the plot begins,
            // otherwise the usual target, moving in at distance 4 and half speed. It then saves
            // the level state, pauses the level and opens the plot window.
            case 1:
                if (triggetType == CPlotSys.PlotTriggerType.BeginPlot && GameTargetManager.CreateInstance().GetBoss().Count > 0 && GameTargetManager.CreateInstance().GetBoss()[0] != null)
                {
                    obj = GameTargetManager.CreateInstance().GetBoss()[0].gameObject;
                }
                else
                {
                    obj = GetFollowTarget();
                }
                if (obj != null)
                {
                    target = obj;
                    m_cameraMoveSpeed = DIS_SPEED;
                    distanceLerp = 4;
                }
                m_lastType = GameState.GetLevelStateType();
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Pause, true);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.plot_ui_window, RessType.RT_FightWindow, true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Entering a world boss fight lowers the pitch to 25 and offsets the first child; leaving it
    /// restores pitch 45, zero offset and stops any shake. Changing m_CameraEulerAngles is what
    /// moves the orbit in UpdateCamera.
    /// </summary>
    private void HandleWorldBoss(bool enter)
    {
        if (enter)
        {
            transform.eulerAngles = new Vector3(25, 0, 0);
            m_CameraEulerAngles = new Vector3(25, 0, 0);
            transform.GetChild(0).localPosition = new Vector3(0, 2, -1.6f);
        }
        else
        {
            m_shakeLeftTime = 0f;
            transform.eulerAngles = new Vector3(45, 0, 0);
            m_CameraEulerAngles = new Vector3(45, 0, 0);
            transform.GetChild(0).localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// While waiting, following stops and the rig is set to a fixed level view; on leaving,
    /// following resumes at pitch 35 from a fixed start point, and UpdateCamera then eases the rig
    /// toward the target.
    /// </summary>
    private void HandleGuildWarBattleSetCamera(bool isInWait)
    {
        if (isInWait)
        {
            m_isNoNeedFollowHero = true;
            transform.eulerAngles = new Vector3(0, 0, 0);
            m_CameraEulerAngles = new Vector3(0, 0, 0);
            transform.localPosition = new Vector3(-428.1f, 0f, -2.7f);
            if (m_shakeCameraTween != null)
            {
                m_shakeCameraTween.enabled = false;
            }
        }
        else
        {
            m_isNoNeedFollowHero = false;
            m_shakeLeftTime = 0f;
            transform.eulerAngles = new Vector3(35, 0, 0);
            m_CameraEulerAngles = new Vector3(35, 0, 0);
            transform.localPosition = new Vector3(56.05f, 21.59f, 37.71f);
        }
    }
    /// <summary>
    /// Zeros the local offset of the first Camera found on or under the rig, undoing close-up
    /// tweens.
    /// </summary>
    private void HandleCameraPosReset()
    {
        if (m_MainCamera != null)
        {
            var tempCamera = m_MainCamera.GetComponentInChildren<Camera>();
            if (tempCamera != null)
            {
                tempCamera.transform.localPosition = Vector3.zero;
            }
        }
    }
    /// <summary>
    /// Waiting uses pitch 45 and playing uses pitch 25; both clear the shake and zero the first
    /// child's offset.
    /// </summary>
    private void HandleGuildWarAttackCitySetCamera(bool isInWait)
    {
        if (isInWait)
        {
            if (m_shakeCameraTween != null)
            {
                m_shakeCameraTween.enabled = false;
            }
            m_shakeLeftTime = 0f;
            transform.eulerAngles = new Vector3(45, 0, 0);
            m_CameraEulerAngles = new Vector3(45, 0, 0);
            transform.GetChild(0).localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            m_shakeLeftTime = 0f;
            transform.eulerAngles = new Vector3(25, 0, 0);
            m_CameraEulerAngles = new Vector3(25, 0, 0);
            transform.GetChild(0).localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Follows the mount only while the player is mounted, the game state allows mounts and a mount
    /// object exists; otherwise it uses the object tagged Player, and it may return null when none
    /// exists.
    /// </summary>
    private GameObject GetFollowTarget()
    {
        GameObject obj = null;
        if (MountSys.Instance != null && MountSys.Instance.m_selfOnMount && MountSys.Instance.CheckIsCanMountGameState())
        {
            if (MountSys.Instance.m_curMountGB != null)
            {
                obj = MountSys.Instance.m_curMountGB;
            }
            else
            {
                obj = GameObject.FindGameObjectWithTag("Player");
            }
        }
        else
        {
            obj = GameObject.FindGameObjectWithTag("Player");
        }

        return obj;
    }
}
