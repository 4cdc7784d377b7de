/*
 * Gives each character one MonoBehaviour, ChangeControllerMgr. It owns four helpers: a common one
 * for clothes, wing and fuwen drag effects, plus fish, weapon and mount controllers. Property
 * setters pass shared settings such as the animator manager, sex and the self flag down to those
 * helpers. ChangeCCType keeps one of the last three as m_curCC, cancelling the old one and
 * activating the new one, so weapon calls reach whichever state is current. Init reads the public
 * wing and clothes fields, so they must be set before it runs. EventSys callbacks then drive
 * weapon, fishing-rod and wing changes, while ObjectChangeController supplies no-op virtual hooks
 * and shared weapon-node helpers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using zenrelin;

public class ChangeControllerMgr : TortaDorMonoBehaviour
{
    #region 武器id，武器等级
    public const int CUT_SCENE_WEAPON_ID = 809000;
    public const int CUT_SCENE_WEAPON_LV = 20;
    
    #endregion
    public enum CCType
    {
        None,
        Weapon,
        Fish,
        Mount
    }
    private Vector3 m_weaponNodeRightScale = Vector3.one;
    private Vector3 m_weaponNodeLeftScale = Vector3.one;

    public int m_wingLev = -1;
    public int m_wingAdv = -1;
    public int m_clothesHoleLevel = -1;
    public int m_elseClothesId = -1;
    public string m_fuwenDragFxName = "";
    /// <summary>
    /// The setter passes the manager to the fish, weapon and mount controllers but not to the
    /// common one, which does not use it.
    /// </summary>
    public AnimMgr m_animMgr
    {
        set
        {
            _m_animMgr = value;
            m_fishCC.m_animMgr = value;
            m_weaponCC.m_animMgr = value;
            m_mountCC.m_animMgr = value;
        }
        get
        {
            return _m_animMgr;
        }
    }
    /// <summary>
    /// Write-only; the value is stored only on the weapon controller.
    /// </summary>
    public PlayerControllerBase m_playerContrller
    {
        set
        {
            m_weaponCC.m_playerContrller = value;
        }
    }
    public bool m_isInScene
    {
        set
        {
            _m_isInScene = value;
            m_weaponCC.m_isInScene = value;
        }
        get
        {
            return _m_isInScene;
        }
    }
    /// <summary>
    /// The setter fans out to the weapon, common and mount controllers, and the getter reads the
    /// weapon controller's copy, so the fish controller never sees this flag.
    /// </summary>
    public bool m_isSelf
    {
        set
        {
            m_weaponCC.m_isSelf = value;
            m_commonCC.m_isSelf = value;
            m_mountCC.m_isSelf = value;
        }
        get
        {
            return m_weaponCC.m_isSelf; ;
        }
    }

    public long m_playerId
    {
        get { return _m_playerId; }
        set
        {
            _m_playerId = value;
            m_fishCC.m_playerId = _m_playerId;
        }
    }

    public EquipData m_weapon
    {
        set
        {
            m_fishCC.m_weapon = value;
            m_weaponCC.m_weapon = value;
        }
    }

    public int RoleSex
    {
        set
        {
            m_weaponCC.RoleSex = value;
            m_commonCC.RoleSex = value;
            m_mountCC.RoleSex = value;
            m_fishCC.RoleSex = value;
        }
    }

    public bool m_isWorldBossNPC
    {
        set
        {
            m_weaponCC.m_isWorldBossNPC = value;
        }
    }
    private CommonObjectChangeController m_commonCC = new CommonObjectChangeController();
    private FishChangeController m_fishCC = new FishChangeController();
    private WeaponChangeController m_weaponCC = new WeaponChangeController();
    private MountChangeController m_mountCC = new MountChangeController();
    /// <summary>
    /// If no animator manager exists yet, InitAnimMgr runs first, so the weapon controller has an
    /// animator manager and a transform before it receives the weapon type.
    /// </summary>
    public int m_weaponType
    {
        set
        {
            if(m_animMgr == null)
            {
                InitAnimMgr();
            }
            m_weaponCC.m_weaponType = value;
        }
    }
    private AnimMgr _m_animMgr;
    /// <summary>
    /// Starts as a plain base controller whose Cancel and Activate hooks do nothing, so the first
    /// ChangeCCType call has something safe to cancel.
    /// </summary>
    ObjectChangeController m_curCC = new ObjectChangeController();
    public bool _m_isInScene = false;
    private long _m_playerId;
    public bool m_wingHide = false;
    /// <summary>
    /// Defaults to None, so the first ChangeCCType(Weapon) in Init always counts as a change.
    /// </summary>
    private CCType m_ccType;
    /// <summary>
    /// Maps the state to its sub-controller; None and any other value give null.
    /// </summary>
    private ObjectChangeController GetCCByType(CCType type)
    {
        ObjectChangeController tmp = null;
        switch(type)
        {
            case CCType.Weapon:
                tmp = m_weaponCC;
                break;
            case CCType.Fish:
                tmp = m_fishCC;
                break;
            case CCType.Mount:
                tmp = m_mountCC;
                break;
        }
        return tmp;
    }
    /// <summary>
    /// Does nothing when the state is unchanged. Otherwise the old controller is cancelled before
    /// the swap and the new one is activated last. For Mount, the weapon models are handed over
    /// between those two steps, so activation already sees them.
    /// </summary>
    public void ChangeCCType(CCType nextType)
    {
        if (nextType != m_ccType)
        {
            m_ccType = nextType;
            m_curCC.CancelController();
            m_curCC = GetCCByType(nextType);
            //进入坐骑状态下 传递武器模型
            if(nextType == CCType.Mount)
            {
                TransferRightWeaponFromWeaponToMount();
            }
            m_curCC.ActivateController();
        }
    }
    protected override void Start()
    {
        base.Start();
        // Only the local player's cut-scene copy, outside the scene, announces CutScenePlayerInit.
        if(m_isSelf && m_isInScene == false && GameState.m_currentGameType == GameType.TYPE_CutScene)
        {
            m_eventSystem.AddEventNow(EEventType.CutScenePlayerInit, gameObject, null);
        }
    }
    public void Init()
    {
        // The animator manager is assigned first, so its setter has already reached the
        // sub-controllers before their Init methods run; the final ChangeCCType then makes the
        // weapon controller current.
        m_animMgr = TortaDorTools.GetOrAddComponent<AnimMgr>(gameObject);
        InitCommonCC();
        InitFishCC();
        InitWeaponCC();
        InitMountCC();
        ChangeCCType(CCType.Weapon);
    }
    /// <summary>
    /// Can be used without a full Init: it gives every sub-controller this transform and sets the
    /// animator manager.
    /// </summary>
    public void InitAnimMgr()
    {
        m_animMgr = TortaDorTools.GetOrAddComponent<AnimMgr>(gameObject);
        m_commonCC.transform = transform;
        m_fishCC.transform = transform;
        m_weaponCC.transform = transform;
        m_mountCC.transform = transform;
    }
    void InitCommonCC()
    {
        // Wing level is passed in but recalculated inside RoleCommonInfo from the wing advance.
        m_commonCC.m_commonInfo = new CommonObjectChangeController.RoleCommonInfo(m_elseClothesId,m_clothesHoleLevel,m_wingAdv,m_wingLev,m_wingHide);
        m_commonCC.m_fuwenDragInfo = new CommonObjectChangeController.FuWenDragInfo(m_fuwenDragFxName, 1);
        m_commonCC.transform = transform;
        m_commonCC.Init();
        if (m_isSelf == true)
        {
            // Only the local player listens for its own wing changes.
            GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.changeWing, OnChangeWing);
        }
    }
    private void InitFishCC()
    {
        // The fish controller is set up, and listens for rod switches, only while in the scene.
        if (m_isInScene == true)
        {
            m_fishCC.transform = transform;
            m_fishCC.Init();
            //瞬移切换武器状态
            EventSys.Instance.AddHander(EEventType.FlashFishWeapon, OnFlashFishWeapon);
        }
    }
    private void InitWeaponCC()
    {
        m_playerContrller = GetComponent<PlayerControllerBase>();
        m_weaponCC.transform = transform;
        m_weaponCC.Init();
        // The weapon-change handler is registered for the local player outside the scene, or in
        // any real-time PVP state.
        if ((m_isSelf && !m_isInScene) || RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            EventSys.Instance.AddHander(EEventType.changeWeapon, OnChangeWeapon);
        }
    }
    private void InitMountCC()
    {
        m_mountCC.transform = transform;
        m_mountCC.m_ccMgr = this;
        m_mountCC.Init();
    }

	#region 一些EventSys的回调函数, 参数基本都是p1, p2
    //点击了更换武器按钮
    private void OnChangeWeapon(EEventType eventId, object p1, object p2)//p1 - 装备id
    {
        // p1 is unboxed as a long equipment id; the change is applied only outside the scene, or
        // during the tiger-vs-dragon PVP mode.
        if (!m_isInScene || RealTimePVPSys.Instance.CheckIsTigerVsDragon())
        {
            m_weaponCC.ChangeWeapon((long)p1);
        }
    }

    //切换钓鱼杆
    private void OnFlashFishWeapon(EEventType eventId, object p1, object p2)
    {
        // p1 is the rod id and p2 the manager it targets. The event goes to every listener, so
        // each manager ignores events meant for another.
        int grodid = (int)p1;
        ChangeControllerMgr cm = (ChangeControllerMgr)p2;
        if (cm != this) return;
        // Rod id 0 means go back to the weapon, but only if a rod index is currently set.
        if (grodid == 0)
        { 
            if (m_fishCC.m_fishGrodIndex != 0)
            {
                // DisableWeapon runs on the outgoing controller and ActivateWeapon on the incoming
                // one. For example, with rod index 3 and event (0, this), the fish state is
                // disabled, Weapon becomes current and its weapon is shown.
                m_curCC.DisableWeapon();
                ChangeCCType(CCType.Weapon);
                m_curCC.ActivateWeapon();
            }
        }
        else
        { 
            // No rod held yet: for example, event (3, this) with index 0 disables the weapon,
            // switches to Fish, stores index 3, then activates the rod.
            if (m_fishCC.m_fishGrodIndex == 0 && grodid != 0)
            { 
                m_curCC.DisableWeapon();
                ChangeCCType(CCType.Fish);
                m_fishCC.m_fishGrodIndex = grodid;
                m_curCC.ActivateWeapon();
            }
            else
            {
                // A rod is already held, so the fish controller swaps rods itself using the raw
                // event arguments.
                ChangeCCType(CCType.Fish);
                m_fishCC.ChangeFishWeapon(p1, p2);
            }
        }
    }

    private void OnChangeWing(EEventType eventId, object p1, object p2)
    {
        // The type 1 path rebuilds the wing; any other value refreshes the fuwen drag effect.
        m_commonCC.InitEvtHandler((int)p1);
    }
    #endregion

    /// <summary>
    /// Briefly switches to Weapon so InitWeapon reaches the weapon controller. If the previous
    /// state was Mount, it switches back, which copies the new models to the mount. A previous Fish
    /// state is not restored and stays Weapon.
    /// </summary>
    public void ChangeWeaponInScene()
    {
        CCType temp = m_ccType;
        ChangeCCType(CCType.Weapon);
        m_curCC.InitWeapon();
        if (temp == CCType.Mount)
        {
            ChangeCCType(temp);
            m_curCC.ActivateWeapon();
        }
    }
    /// <summary>
    /// The switch must come first so ActivateWeapon reaches the new current controller.
    /// </summary>
    public void ChangeCCTypeAndActivateWeapon(CCType type)
    {
        ChangeCCType(type);
        m_curCC.ActivateWeapon();
    }

    //骑乘坐骑时, 左右手都有武器模型,暂时传递继承
    private void TransferRightWeaponFromWeaponToMount()
    {
        // Copies both hands' model references, not copies of the models, so the mount controller
        // works on the same GameObjects the weapon controller created.
        m_mountCC.m_currentObject.m_weaponRightPrefab = m_weaponCC.m_currentObject.m_weaponRightPrefab;
        m_mountCC.m_currentObject.m_weaponLeftPrefab = m_weaponCC.m_currentObject.m_weaponLeftPrefab;
        
    }

    //获取当前使用的武器数据
    public WeaponObject GetCurrentUseWeaponObject()
    {
        // Reads from whichever controller is current, so the result changes with the state.
        return m_curCC.m_currentObject;
    }
    public void Remove()
    {
        // Removes only the current controller's weapon models.
        m_curCC.Remove();
    }
    public int GetCurrentUseWeaponSet()
    {
        // Always reads the weapon controller, whatever state is current.
        return m_weaponCC.m_currentObject.m_set;
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    public void InitMountInfo(int horseID, int hourseAdv)
    {
        if (m_mountCC != null)
        {
            m_mountCC.m_horseID = horseID;
            m_mountCC.m_horseAdv = hourseAdv;
        }
    }
}
//公共功能 包括衣服 翅膀隐藏
public class CommonObjectChangeController
{
    /// <summary>
    /// Appearance data for one role. The -1 defaults on the wing fields mark "not set", which makes
    /// InitWing use the local player's own data.
    /// </summary>
    public class RoleCommonInfo
    {
        public int m_wingAdv = -1;
        public int m_wingLevel = -1;
        public bool m_wingHide = false;
        public int m_clothesHoleLevel = 0;
        public int m_clothesID = 0;
        public string m_fuwenDragName = "";
        public RoleCommonInfo(int clothesID, int clothesHoleLevel = 0, int wingAdv = -1, int wingLevel = -1, bool wingHide = false)
        {
            m_wingAdv = wingAdv;
            m_wingHide = wingHide;
            // Level is derived from advance, and the wingLevel argument is not used. For example,
            // advance 2 gives 2*10+10 = 30, and advance -1 gives 0.
            m_wingLevel = m_wingAdv * 10 + 10;
            m_clothesHoleLevel = clothesHoleLevel;
            m_clothesID = clothesID;
        }
        public RoleCommonInfo()
        {

        }
    }

    public class FuWenDragInfo
    {
        public string m_fuwenDragName = "";
        public int m_scale = 1;
        public FuWenDragInfo(string dragName,int scale)
        {
            m_fuwenDragName = dragName;
            m_scale = scale;
        }
        public FuWenDragInfo()
        {

        }
    }
    /// <summary>
    /// These defaults hold until Init runs; the manager replaces both before calling Init.
    /// </summary>
    public RoleCommonInfo m_commonInfo = new RoleCommonInfo();
    public FuWenDragInfo m_fuwenDragInfo = new FuWenDragInfo();
    private Transform _m_transform;
    /// <summary>
    /// Wing and clothes effect instances are kept here so the next refresh can deactivate them
    /// before adding new ones.
    /// </summary>
    private List<Transform> m_wingFxTransList = new List<Transform>();
    private List<Transform> m_clothesFxTransList = new List<Transform>();
    public Transform transform
    {
        get { return _m_transform; }
        set { _m_transform = value; }
    }

    public int RoleSex;
    public bool m_isSelf = true;
    /// <summary>
    /// Clothes, then wing, then fuwen effects, all placed on this transform, which must be set
    /// first.
    /// </summary>
    public void Init()
    {
        InitClothes();
        InitWing();
        InitFuWenDragFx();
    }
    //换翅膀
    public void InitEvtHandler(int type)
    {
        // Used for the local player's own live changes, so all data comes from CClothesSys and not
        // from m_commonInfo.
        float scale = CClothesSys.Instance.GetOwnWingScaleForSex();
        if (type == 1)
        { 
            if (CClothesSys.Instance.m_wingHide == false)
            { 
				InitBanner(CClothesSys.Instance.GetOwnWingModelName(), scale);
                ShowWingFX(transform, CClothesSys.Instance.m_curShowWingLevel, CClothesSys.Instance.m_curShowWingOrder, scale);
            }
            else
            { 
                HideWing();
            }
        }
        else
        { 
            // The scale is fixed at 1 here, not the sex-based wing scale.
            CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(transform, 1);
        }
    }

    private void InitFuWenDragFx()
    {
        // No fuwen drag effect is added in a PVE team. The local player's effect comes from its
        // own fuwen state, and other players use the name and scale stored in m_fuwenDragInfo.
        if (PveTeamSys.Instance.CheckISPveTeam() == false)
        {
            if (m_isSelf)
            {
                CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(transform, m_fuwenDragInfo.m_scale);
            }
            else
            { 
                CFuWenSys.AddFuWenDragFX(transform, m_fuwenDragInfo.m_fuwenDragName, m_fuwenDragInfo.m_scale);
            }
        }
    }

    private void InitWing()
    {
        // Cut scenes show no wing at all.
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
            return;
        float scale=1.0f;
        // Data from m_commonInfo is used only for another player whose wing advance and level are
        // both set. Anyone else, including a non-self role with advance -1, takes the self branch
        // that reads CClothesSys.
        if (m_commonInfo.m_wingAdv != -1 && m_commonInfo.m_wingLevel != -1 && m_isSelf == false)
        {
            scale = CClothesSys.Instance.GetWingScaleForSex(m_commonInfo.m_wingLevel,m_commonInfo.m_wingAdv,RoleSex);
            //其他玩家的翅膀
            if (m_commonInfo.m_wingHide == false && !PveTeamSys.Instance.CheckISPveTeam())
            { 
                InitBanner(CClothesSys.Instance.GetWingModel(m_commonInfo.m_wingLevel, m_commonInfo.m_wingAdv), scale);
                ShowWingFX(transform, m_commonInfo.m_wingLevel, m_commonInfo.m_wingAdv, scale);
            }
            else
            {
                HideWing();
            }
        }
        else
        {
            // Here the banner uses the sex-based scale, but the effects get scale 1.
            scale = CClothesSys.Instance.GetOwnWingScaleForSex();
            //自己的翅膀
            //战场不显示翅膀特效
            if (CClothesSys.Instance.m_wingHide == false//玩家选择可以显示翅膀
                && !RealTimePVPSys.Instance.CheckIs3V3()
                && !PveTeamSys.Instance.CheckISPveTeam())
            {
                InitBanner(CClothesSys.Instance.GetOwnWingModelName(), scale);
                ShowWingFX(transform, CClothesSys.Instance.m_curShowWingLevel, CClothesSys.Instance.m_curShowWingOrder,1 );
            }
            else
            { 
                HideWing(); 
            }
        }
    }

    /// <summary>
    /// Deactivates banners and wing effects without destroying them or clearing the list, so a
    /// later InitBanner or ShowWingFX can reuse or replace them.
    /// </summary>
    private void HideWing()
    {
        Transform parent = TortaDorUITools.GetTrans(transform, "BannerPos");
        if (parent != null)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                NGUITools.SetActive(parent.GetChild(i).gameObject, false);
            }
        }
        for (int i = 0; i < m_wingFxTransList.Count;i++ )
        {
            NGUITools.SetActive(m_wingFxTransList[i].gameObject, false);
        }
    }
    private void InitBanner(string bannerName, float scale=1)
    {
        // An empty name returns before anything is hidden, so any banner already shown stays
        // visible.
        if (string.IsNullOrEmpty(bannerName))
            return;
        GameObject bannerGO = null;
        Transform parent = TortaDorUITools.GetTrans(transform, "BannerPos");
        if (parent != null)
        {
            int child = 0;
            // Every sibling under BannerPos except the requested one is turned off, so at most one
            // banner stays visible.
            for (; child < parent.childCount; child++)
            {
                if (parent.GetChild(child).name.Equals(bannerName) == false)
                {
                    NGUITools.SetActive(parent.GetChild(child).gameObject, false);
                }
            }

            // The search is on BannerPos, where banners created below are put, so an existing
            // banner with that name is reused.
            Transform addedBannerTrans = parent.Find(bannerName);
            if (addedBannerTrans != null)
            {
                bannerGO = addedBannerTrans.gameObject;
            }
            else
            {
                // The scale is applied only when the banner is created; a banner that is reused
                // keeps the scale it was made with.
                bannerGO = ResourceMgr.GetInstantiateAsset(RessType.RT_Banner, bannerName, RessStorgeType.RST_Never, true, false) as GameObject;
                if (bannerGO != null)
                {
                    // Named after the banner, not "(Clone)", so the search above finds it again.
                    bannerGO.name = bannerName;
                    bannerGO.layer = LayerMask.NameToLayer("Player");
                    Transform trans = bannerGO.transform;
                    trans.parent = parent;
                    trans.localPosition = Vector3.zero;
                    trans.localEulerAngles = Vector3.zero;
                    trans.localScale = Vector3.one * scale;
                }
            }
            if (bannerGO != null)
            {
                NGUITools.SetActive(bannerGO, true);
                // Raised for both new and reused banners, passing the banner object.
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_InitWingWell, bannerGO, null);
            }
        }
    }
    public void ShowWingFX(Transform peopleTrans, int level, int quality, float scale = 1.0f)
    {
        // Effects attach under the first child Animator's transform; without one, nothing new is
        // added, though old effects are still cleared.
        Animator peopleAnimator = peopleTrans.GetComponentInChildren<Animator>();
        ResWingItem resWing = CClothesSys.Instance.GetWingItemInfo(level, quality);

        // Effects from the previous call are hidden and the list is cleared first. New instances
        // come back through the callback, which fills the list again.
        for (int i = 0; i < m_wingFxTransList.Count;i++)
        {
            m_wingFxTransList[i].gameObject.SetActive(false);
        }
        m_wingFxTransList.Clear();
        if (resWing != null && peopleAnimator != null)
        {
            for (int i = 0; i < resWing.buffid.Count; i++)
            {
                // Buff ids with no ResBuffList entry are skipped.
                ResBuff resBuffInfo = (ResBuff)ResourceSys.Instance.GetEntry<ResBuffList>(resWing.buffid[i]);
                if (resBuffInfo != null)
                {
                    UpdateBuffEffect(resWing.buffid[i], peopleAnimator.transform, 1, 1, (trans) =>
                    {
                        if (trans != null)
                        {
                            m_wingFxTransList.Add(trans);
                        }
                    });
                }
            }
        }
    }
    private void InitClothes()
    {
        // The scale is read before the cut-scene check but is only passed on in the other-role
        // branch.
        float scale = CClothesSys.Instance.GetOwnWingScaleForSex();
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
            return;
        // A hole level of -1 means the local player. The manager passes its m_clothesHoleLevel,
        // whose default is -1, but a default RoleCommonInfo has 0 and so goes down the other-role
        // path.
        if (m_commonInfo.m_clothesHoleLevel != -1)
        {

            ShowClothesFX(transform, m_commonInfo.m_clothesHoleLevel, m_commonInfo.m_clothesID, scale);
            //其他角色的时装
        }
        else
        {
            //自己的时装
            ShowClothesFX(transform, CClothesSys.Instance.m_clothesGemLevel, CClothesSys.Instance.getCurClothesId());
        }
    }
    private void ShowClothesFX(Transform peopleTrans, int clothesHolelevel, int avatarId, float scale = 1)
    {
        // Only effects recorded by the avatar callbacks below are hidden here.
        for (int i = 0; i < m_clothesFxTransList.Count; i++)
        {
            m_clothesFxTransList[i].gameObject.SetActive(false);
        }
        m_clothesFxTransList.Clear();

        Animator peopleAnimator = peopleTrans.GetComponentInChildren<Animator>();
        ResAvatarUpgradeItem resClotheHole = (ResAvatarUpgradeItem)ResourceSys.Instance.GetEntry<ResAvatarUpgradeList>(clothesHolelevel);
        if (resClotheHole != null && peopleAnimator != null)
        {
            // If the hole level's buff entry is missing, the method returns early, which also
            // skips the avatar buffs further down.
            ResBuff resBuffInfo = (ResBuff)ResourceSys.Instance.GetEntry<ResBuffList>(resClotheHole.addbuff);
            if (resBuffInfo == null)
            {
                return;
            }
            // Added without a callback, so this effect is not recorded in m_clothesFxTransList.
            UpdateBuffEffect(resClotheHole.addbuff, peopleAnimator.transform);
        }

        // Each avatar buff's effects are recorded, so the next ShowClothesFX call can hide them.
        ResAvatar resAvatar = (ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(avatarId);
        if (resAvatar != null && peopleAnimator != null)
        {
            for (int i = 0; i < resAvatar.buffid.Count; i++)
            {
                ResBuff resBuffInfo = (ResBuff)ResourceSys.Instance.GetEntry<ResBuffList>(resAvatar.buffid[i]);
                if (resBuffInfo != null)
                {
                    UpdateBuffEffect(resAvatar.buffid[i], peopleAnimator.transform, 0, 1, (trans) =>
                    {
                        if (trans != null)
                        {
                            m_clothesFxTransList.Add(trans);
                        }
                    });
                }
            }
        }
    }
    /// <summary>
    /// A temporary CBuff is built only to read its particle list and duration. The bp.m_pos code
    /// picks the parent and offset for each particle.
    /// </summary>
    private void UpdateBuffEffect(int buffID, Transform rootTrans, int buffSource = 0, float scale = 1, Action<Transform> cb = null)
    {
        CBuff buff = new CBuff(buffID);
        List<BuffParticle> tmpList = buff.m_buffParticleList;
        for (int i = 0; i < tmpList.Count; i++)
        {
            BuffParticle bp = tmpList[i];

            Transform parent = null;
            string fxName = bp.m_name;
            float height = 0;
            Vector3 pos = new Vector3(0f, 0f, 0f);
            switch (bp.m_pos)
            {
                // Placed above the root at collider height plus 0.2. For example, a
                // CharacterController 1.8 high gives y = 2.0. Without a CharacterController, a
                // BoxCollider is read instead.
                case 1:
                    parent = rootTrans;
                    if (rootTrans.GetComponent<CharacterController>() != null)
                    {
                        height = rootTrans.GetComponent<CharacterController>().height + 0.2f;
                    }
                    else
                    {
                        height = rootTrans.GetComponent<BoxCollider>().size.y + 0.2f;
                    }
                    pos.y = height;
                    break;
                case 2:
                    // Attached at the Bip001 bone's origin.
                    parent = TortaDorUITools.GetTrans(rootTrans, "Bip001");
                    pos = Vector3.zero;
                    break;
                case 3:
                    parent = rootTrans;
                    height = 0.1f;
                    pos.y = height;
                    break;
                case 4:
                    // Attached to the bone named by the particle, at zero offset.
                    parent = TortaDorUITools.GetTrans(rootTrans, bp.m_boneName);
                    break;
                case 5:
                    parent = rootTrans;
                    break;
                case 6:
                    parent = rootTrans;
                    break;

            }
            // Particles with no name, an unknown position code, or a bone that is not found get no
            // effect.
            if (fxName != "" && parent != null)
            {
                AddFx(fxName, buff.m_duration, parent, pos, bp.m_pos, buffID, buffSource, 1, cb);
            }
        }
    }
    /// <summary>
    /// The lookup by name under the parent reuses an existing effect, and the rename below makes a
    /// new effect findable the same way. A missing asset logs an error and returns before the
    /// callback, so the caller's list is not updated.
    /// </summary>
    private void AddFx(string name, float time, Transform parent, Vector3 pos, int type, int buffID, int buffSource, float scale = 1, Action<Transform> cb = null)
    {
        GameObject fx = null;
        if (TortaDorUITools.GetTrans(parent, name) != null)
        {
            fx = TortaDorUITools.GetTrans(parent, name).gameObject;
        }
        else
        {
            fx = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, name, RessStorgeType.RST_Never, false, false);
            if (fx == null)
            {
                CDebug.LogError("Not Find buffFX" + name);
                return;
            }
            fx.name = name;

            // A RoundAreaRandomFx child, if present, gets its component and is initialised before
            // the effect is placed.
            Transform rand = TortaDorUITools.GetTrans(fx.transform, "RoundAreaRandomFx");
            if (rand != null)
            {
                RoundAreaRandomFx rrFx = TortaDorTools.GetOrAddComponent<RoundAreaRandomFx>(rand.gameObject);
                rrFx.Init();
            }

            Transform t = fx.transform;
            t.parent = parent;
            t.localPosition = pos;
            t.localEulerAngles = Vector3.zero;
            t.localScale = Vector3.one;
            float sizeScale = 1;
            // Particle size is halved on top of any scale below 1. For example, 0.8 gives 0.4,
            // while 1 or more gives 1.
            if (scale < 1)
            {
                sizeScale = scale * 0.5f;
            }
            WindowRoot.AutoSizeParticle(fx,sizeScale);
            // Type 6 is placed relative to the parent, then detached so it stays at that world
            // position. Because it is no longer under the parent, the lookup above will not find
            // it, and the next call creates another instance.
            if (type == 6)
            {
                t.parent = null;
            }
        }
		// The callback, layer and activation also run for reused effects, so callers can re-record
		// them in their lists.
		if(cb != null)cb(fx.transform);
        NGUITools.SetLayer(fx, parent.gameObject.layer);
        NGUITools.SetActive(fx, true);
    }
    
}

//对象控制
public class ObjectChangeController
{
    public enum WeaponType
    {
        MainWeapon = 0,
        OffHandWeapon
    }
    /// <summary>
    /// What the current state is holding. The manager reads it for GetCurrentUseWeaponObject and
    /// for the weapon-to-mount handover.
    /// </summary>
    public WeaponObject m_currentObject = new WeaponObject();

    protected const string M_WEAPON_PREFAB_PATH = "Prefab/Weapon/";

    protected Transform m_weaponNodeLeftTrans;
    protected Transform m_weaponNodeRightTrans;
    protected WeaponObject m_mainWeaponObject = new WeaponObject();
    protected WeaponObject m_offhandWeaponObject = new WeaponObject();
    /// <summary>
    /// The animator controller first seen on the character, restored when no weapon is given.
    /// </summary>
    protected RuntimeAnimatorController m_defaultController;
    protected Vector3 m_weaponNodeRightScale = Vector3.one;
    protected Vector3 m_weaponNodeLeftScale = Vector3.one;



    public AnimMgr m_animMgr;
    private Transform _m_transform;
    public Transform transform
    {
        get { return _m_transform; }
        set { _m_transform = value; }
    }

    //启动
    public virtual void Init()
    {
        // The base Init only records the weapon-node scales, which Remove later restores.
        InitWeaponNodeScale();
    }
    //激活
    public virtual void ActivateController()
    {
        // Every hook in the base class does nothing, so the manager's initial placeholder
        // controller can be cancelled and activated safely.
        return;
    }
    //取消
    public virtual void CancelController()
    {
        return;
    }
    //激活
    public virtual void ActivateWeapon()
    {
        return;
    }
    //取消
    public virtual void DisableWeapon()
    {
        return;
    }
    public virtual void InitWeapon()
    {
        return;
    }
    public virtual void AdjustWeaponPos()
    {
        return;
    }
    /// <summary>
    /// Shows or hides both hand models, skipping a null weapon or a missing model.
    /// </summary>
    protected void ChangeState(WeaponObject weapon, bool state)
    {
        if (weapon == null)
        {
            return;
        }
        if (weapon.m_weaponLeftPrefab != null)
        {
            weapon.m_weaponLeftPrefab.SetActive(state);
        }
        if (weapon.m_weaponRightPrefab != null)
        {
            weapon.m_weaponRightPrefab.SetActive(state);
        }
    }
    protected void InitWeaponNodeScale()
    {
        // Both nodes are looked up by name under the character. If a node is missing, its saved
        // scale stays at one.
        m_weaponNodeRightTrans = TortaDorUITools.GetTrans(transform, "weaponNodeRight");
        m_weaponNodeLeftTrans = TortaDorUITools.GetTrans(transform, "weaponNodeLeft");
        if (m_weaponNodeRightTrans != null)
            m_weaponNodeRightScale = m_weaponNodeRightTrans.localScale;
        if (m_weaponNodeLeftTrans != null)
            m_weaponNodeLeftScale = m_weaponNodeLeftTrans.localScale;
    }
    protected void InitCurrentWeaponTrans(Transform weaponTrans, Transform weaponPos)
    {
        // Activates the model, attaches it to the hand node, takes on the node's layer across its
        // whole hierarchy, and resets its local transform.
        TortaDorUITools.SetActive(weaponTrans, true);
        weaponTrans.parent = weaponPos;
        SetLayer(weaponTrans, weaponTrans.parent.gameObject.layer);
        weaponTrans.localPosition = Vector3.zero;
        weaponTrans.localEulerAngles = Vector3.zero;
        weaponTrans.localScale = Vector3.one;
    }
    public void Remove()
    {
        // Destroys all four main and offhand models at once, then puts the node scales back. It
        // expects Init to have found both weapon nodes.
        UnityEngine.Object.DestroyImmediate(m_mainWeaponObject.m_weaponLeftPrefab);
        UnityEngine.Object.DestroyImmediate(m_mainWeaponObject.m_weaponRightPrefab);
        UnityEngine.Object.DestroyImmediate(m_offhandWeaponObject.m_weaponLeftPrefab);
        UnityEngine.Object.DestroyImmediate(m_offhandWeaponObject.m_weaponRightPrefab);
        m_weaponNodeRightTrans.localScale = m_weaponNodeRightScale;
        m_weaponNodeLeftTrans.localScale = m_weaponNodeLeftScale;
    }
    protected void ClearWeaponTrans()
    {
        // Children are only deactivated, not destroyed, so they can be shown again later.
        if (m_weaponNodeRightTrans != null)
        {
            for (int i = 0; i < m_weaponNodeRightTrans.childCount; i++)
            {
                Transform child = m_weaponNodeRightTrans.GetChild(i);
                TortaDorUITools.SetActive(child, false);
            }
        }
        if (m_weaponNodeLeftTrans != null)
        {
            for (int i = 0; i < m_weaponNodeLeftTrans.childCount; i++)
            {
                Transform child = m_weaponNodeLeftTrans.GetChild(i);
                TortaDorUITools.SetActive(child, false);
            }
        }
    }
    /// <summary>
    /// 设置所有子孙物体ｌａｙｅｒ
    /// </summary>
    protected void SetLayer(Transform trans, int layer)
    {
        // Sets the layer on this object and on each descendant.
        trans.gameObject.layer = layer;
        for (int i = 0; i < trans.childCount; i++)
        {
            SetLayer(trans.GetChild(i), layer);
        }
    }
    /// <summary>
    /// 切换鱼竿 切换武器 都需要重置苏醒动画
    /// </summary>
    protected void UpFishGrodOrWeaponState(WeaponObject weapon)
    {
        // With no weapon, the saved default controller is put back if one was captured, and no
        // nodes are touched.
        if (weapon == null)
        {
            if (m_defaultController != null)
            {
                m_animMgr.m_animator.runtimeAnimatorController = m_defaultController;
            }
            return;
        }
        //第一次用默认动画
        if (m_currentObject == null)
        {
            // Only when no current object exists is the present controller saved as the default,
            // before the weapon's override replaces it.
            m_defaultController = m_animMgr.m_animator.runtimeAnimatorController;
        }
        m_animMgr.m_animator.runtimeAnimatorController = weapon.m_weaponOverController;

        // The nodes are looked up again each time, so they are current even if Init never ran.
        m_weaponNodeRightTrans = TortaDorUITools.GetTrans(transform, "weaponNodeRight");
        m_weaponNodeLeftTrans = TortaDorUITools.GetTrans(transform, "weaponNodeLeft");
        if (weapon.m_weaponLeftPrefab != null)
        {
            InitCurrentWeaponTrans(weapon.m_weaponLeftPrefab.transform, m_weaponNodeLeftTrans);
        }
        if (weapon.m_weaponRightPrefab != null)
        {
            InitCurrentWeaponTrans(weapon.m_weaponRightPrefab.transform, m_weaponNodeRightTrans);
        }
    }
}
