/*
 * Controls a one-shot trigger box tied to a pass. While that pass is current, an OpenStropTrigger
 * event switches the box's hint effect and trigger on or off. When the player enters it during the
 * following pass, the player is put into the Strop state, weapons are hidden and a handle is
 * attached. InitPara must set the pass before Start caches the game state and before Update
 * compares the two; m_hasEnter marks the box used, after which Update and OnTriggerEnter do
 * nothing. A separate input path raycasts taps on the Door layer and reports clicked ColliderBox
 * objects.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public class StropTriggerBoxColider : TortaDorMonoBehaviour
{
    private int m_pass;
    private int m_batch;

    private GameState m_gamestate;
    private CBaseGameType.state m_state;

    private bool m_isActive = false;
    private Transform m_fxTrans;

    /// <summary>
    /// Public counter; any value above 0 freezes Update and blocks further trigger handling.
    /// </summary>
    public int m_hasEnter = 0;
    private bool m_isInitFlag = false;
    private List<Camera> m_uiCameras;


    /// <summary>
    /// Keyed by tag; only "ColliderBox" is created in Start and used by UpdateInput.
    /// </summary>
    private Dictionary<string, List<GameObject>> m_hitObjs;

    public void InitPara(int pass, int batch)
    {
        m_pass = pass;
        m_batch = batch;
    }

    // Use this for initialization
    void Start()
    {
        // The Door layer is the one UpdateInput's raycast mask looks for.
        NGUITools.SetLayer(this.gameObject, LayerMask.NameToLayer("Door"));

        m_gamestate = GameRoot.Instance.GetState(EGameStateType.GameState) as GameState;
        m_state = m_gamestate.getCurrentState();

        // Update and OnTriggerEnter assume this child exists.
        m_fxTrans = this.transform.Find("fx_huasuo_tishi");

        // p1 must be a bool, or the cast throws; only the box whose m_pass equals the current pass
        // reacts.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.OpenStropTrigger, delegate(EEventType eventId, object p1, object p2)
        {
            if (m_state.pass == m_pass)
            {
                this.m_isActive = (bool)p1;
            }
        });

        m_uiCameras = new List<Camera>();
        m_hitObjs = new Dictionary<string, List<GameObject>>();
        List<GameObject> collider_box = new List<GameObject>();
        m_hitObjs.Add("ColliderBox", collider_box);
    }

    // Update is called once per frame
    void Update()
    {
        if (this.m_hasEnter > 0)
        {
            return;
        }

        // Pass 1 boxes never toggle here; their hint effect and isTrigger are left unchanged by
        // this method.
        if (m_state.pass == m_pass && m_pass != 1)
        {
            m_fxTrans.gameObject.SetActive(m_isActive);
            this.transform.GetComponent<BoxCollider>().isTrigger = m_isActive;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only the player's Collider or CharacterController counts.
        if (other != GameTargetManager.CreateInstance().GetPlayer().GetComponent<Collider>()
            && other != GameTargetManager.CreateInstance().GetPlayer().GetComponent<CharacterController>())
        {
            return;
        }

        if (this.m_hasEnter > 0)
        {
            return;
        }

        // Acts only one pass after its own, e.g. a box set to pass 2 fires during pass 3; at other
        // passes the entry is ignored and the box stays usable.
        if (m_state.pass - 1 == m_pass)
        {
            EventSys evSys = GameRoot.GetGameSystem<EventSys>();

            //触发时间结束 如果没有触发  默认摔死
            if (GameTargetManager.CreateInstance().GetPlayer().CreatureState != Creature.CreatureGameState.CGS_Strop)
            {
                // Entering sets the Strop state, moves the level to Level_StropMoving, swaps the
                // weapons for the handle and clears pending attacks; if the player is already in
                // Strop, only the box is shut off.
                GameTargetManager.CreateInstance().GetPlayer().SetCreatureState(Creature.CreatureGameState.CGS_Strop);

                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI);
                EventSys.Instance.AddEventNow(EEventType.MoveCameraState, false);

                GameState.SetLevelStateType(GameState.ELevelStateType.Level_StropMoving);

                showWeapon(false);

                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, 4, -5f);
                evSys.AddEvent(EEventType.AutoAttackSearchDoor, false);
                GameTargetManager.CreateInstance().GetPlayer().m_isInStrop = false;

                GameTargetManager.CreateInstance().GetPlayer().m_fightLogic.ClearAttack(false);

                m_isActive = false;
            }
            else
            {
                m_isActive = false;
            }

            m_fxTrans.gameObject.SetActive(false);
            this.GetComponent<BoxCollider>().enabled = false;

            // Counting the entry stops Update from turning the hint and trigger back on.
            this.m_hasEnter++;
        }
    }

    /// <summary>
    /// 摔死隐藏武器 显示钥匙
    /// </summary>
    /// <param name="isShow"></param>
    public void showWeapon(bool isShow)
    {
        // Weapon nodes are toggled only if they hold a child. Hiding instantiates a new
        // "handle_wood" under the player on every call, at local (0, 2.5, 0) and turned 90 degrees
        // on Y; showing only deactivates the first match and does not destroy it.
        Transform trans = GameTargetManager.CreateInstance().GetPlayer().transform;

        Transform weaponnodeRightTrans = TortaDorUITools.GetTrans(trans, "weaponNodeRight");
        
        Transform weaponnodeLeftTrans = TortaDorUITools.GetTrans(trans, "weaponNodeLeft");

        if (weaponnodeLeftTrans.childCount > 0)
        {
            NGUITools.SetActive(weaponnodeLeftTrans.gameObject, isShow);
        }

        if (weaponnodeRightTrans.childCount > 0)
        {
            NGUITools.SetActive(weaponnodeRightTrans.gameObject, isShow);
        }

        if (isShow == false)
        {
            GameObject keyObj = ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "handle_wood", RessStorgeType.RST_Never) as GameObject;
            keyObj.transform.parent = trans;
            keyObj.transform.localEulerAngles = new Vector3(0, 90, 0);
            keyObj.transform.name = "handle_wood";
            keyObj.transform.localPosition = new Vector3(0, 2.5f, 0);
        }
        else
        {
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(trans, "handle_wood"), false);
        }
    }

    /// <summary>
    /// True on a left mouse press or when the first touch ends in this frame.
    /// </summary>
    private bool HasInput()
    {
        if ((Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)))
            return true;
        else
            return false;
    }

    /// <summary>
    /// Appends the Camera of every active child under the window manager's camera root; cs is not
    /// cleared here, so callers clear it first.
    /// </summary>
    public void GetActiveUICameras(ref List<Camera> cs)
    {
        for (int i = 0; i < TortaDorWindowMgr.Instance.m_cameraRootTrans.childCount; i++)
        {
            Transform trans = TortaDorWindowMgr.Instance.m_cameraRootTrans.GetChild(i);
            if (NullUtil.IsNull(trans))
            {
                continue;
            }

            if (NullUtil.IsNull(trans) || trans.gameObject.activeInHierarchy)
            {
                Camera ncam = trans.GetComponent<Camera>();
                if (NullUtil.IsNull(ncam))
                {
                    continue;
                }
                cs.Add(ncam);
            }
        }
    }

    private void UpdateInput()
    {
        if (HasInput())
        {
            m_uiCameras.Clear();
            GetActiveUICameras(ref m_uiCameras);

            foreach (Camera uiCamera in m_uiCameras)
            {
                // A hit on any UI camera's culling mask within 1000 units means the tap landed on
                // UI, so the world raycast is skipped.
                Ray uiRay = uiCamera.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(uiRay, 1000f, uiCamera.cullingMask))
                {
                    return;
                }
            }

            m_hitObjs["ColliderBox"].Clear();

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // RaycastAll results are not sorted by distance, so index 0 below is not necessarily
            // the nearest hit.
            RaycastHit[] list = Physics.RaycastAll(ray, 1000f, 1 << LayerMask.NameToLayer("Door"));
            foreach (RaycastHit rayhit in list)
            {
                GameObject go = rayhit.collider.gameObject;

                if (go.tag.Equals("ColliderBox"))
                {
                    m_hitObjs[go.tag].Add(go);
                }
            }

            if (m_hitObjs["ColliderBox"].Count > 0)
            {
                OnObjectClicked(m_hitObjs["ColliderBox"][0]);
            }
        }
    }

    /// <summary>
    /// Virtual so subclasses can react; here it only logs when the clicked object carries this
    /// component.
    /// </summary>
    protected virtual void OnObjectClicked(GameObject go)
    {
        string name = go.name;

        StropTriggerBoxColider script = go.GetComponent<StropTriggerBoxColider>();
        if (!NullUtil.IsNull(script))
        {
            CDebug.LogError("StropTriggerBoxColider OnObjectClicked");
        }
    }
}
