/// <summary>
/// Shows the stored guild war duel result as up to three character models in a scene. On entry it
/// sets up main-city sounds, finds the scene's "root" object and fills its first, second and third
/// slots from the result, then opens the last-week window. InitTopThree walks the three slots,
/// hides any slot without a matching result entry, and instantiates an avatar prefab for the
/// others. InitPeopleInfo then attaches appearance components to each model and copies the leader's
/// wing, clothing, sex and weapon data onto them before calling Init.
/// </summary>
public class GuildWarLastWeekRankState : BaseGameState {
    private UnityEngine.GameObject m_peopleRoot;

    public override void Init() {
        base.Init();
    }

    public override void Enter() {
        InitSounds();
        base.Enter();
        this.m_peopleRoot = null;
        this.InitTopThree();
        // The window is opened only after InitTopThree has placed the models.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_lastweek_ui_window, true, 0, "");
    }

    private void InitTopThree() {
        tortador.SCGWarDuelResult duelResult = CGuildWarSys.Instance.m_gwDuelResult_last;
        // A missing result is replaced with a default-constructed one, so the slot loop below
        // reads from that object instead of null.
        if (NullUtil.IsNull(duelResult)) {
            duelResult = new tortador.SCGWarDuelResult();
        }
        this.m_peopleRoot = UnityEngine.GameObject.Find("root");
        if (this.m_peopleRoot != null) {
            int i = 0;
            // Slot index i maps to first_root, second_root and third_root. A result list with two
            // entries, for example, fills the first two slots and hides third_root.
            while (i < 3) {
                UnityEngine.Transform trans;
                if (i == 0) {
                    trans = TortaDorUITools.GetTrans(this.m_peopleRoot.transform, "first_root");
                } else if (i == 1) {
                    trans = TortaDorUITools.GetTrans(this.m_peopleRoot.transform, "second_root");
                } else {
                    trans = TortaDorUITools.GetTrans(this.m_peopleRoot.transform, "third_root");
                }
                if (i < duelResult.result.Count) {
                    trans.gameObject.SetActive(true);
                    for (int j = 0; j < trans.childCount; j++) {
                        UnityEngine.Transform child = trans.GetChild(j);
                        UnityEngine.Object.DestroyImmediate(child.gameObject);
                    }
                    // Looks up the leader's avatar entry. If the entry is missing, no model is
                    // created, and the slot stays active but unfilled.
                    zenrelin.ResAvatar eleEntryInfo = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(duelResult.result[i].leader.avatar) as zenrelin.ResAvatar;
                    UnityEngine.GameObject go = eleEntryInfo == null ? null : (UnityEngine.GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, eleEntryInfo.prefeb, RessStorgeType.RST_Never, true, false);
                    if (go != null) {
                        // The model's shadow child, when present, is switched off for this
                        // display.
                        UnityEngine.Transform shadow = go.transform.Find("shadow");
                        if (shadow != null) {
                            shadow.gameObject.SetActive(false);
                        }
                        go.SetActive(true);
                        go.tag = "Enemy";
                        // The model is parented under the slot and reset to zero offset, unit
                        // scale and no rotation, so the slot's own transform decides where it
                        // stands.
                        go.transform.parent = trans;
                        go.transform.localPosition = UnityEngine.Vector3.zero;
                        go.transform.localScale = UnityEngine.Vector3.one;
                        go.transform.localEulerAngles = UnityEngine.Vector3.zero;
                        this.InitPeopleInfo(duelResult.result[i], go);
                    }
                } else {
                    trans.gameObject.SetActive(false);
                }
                i++;
            }
        }
    }

    /// <summary>
    /// Prepares an instantiated model for appearance changes. It ensures ShaderController, AnimMgr
    /// and ChangeControllerMgr exist, fills the controller with the leader's data, and calls Init
    /// only after every field has been assigned.
    /// </summary>
    private void InitPeopleInfo(tortador.GWarDuelResultItem peopleInfo, UnityEngine.GameObject gb) {
        UnityEngine.Transform model = TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");
        UnityEngine.GameObject go = gb;
        TortaDorTools.GetOrAddComponent<ShaderController>(go);
        TortaDorTools.GetOrAddComponent<AnimMgr>(go);
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.ResAvatar entey = (zenrelin.ResAvatar)resSys.GetEntry<zenrelin.ResAvatarList>(peopleInfo.leader.avatar);
        ChangeControllerMgr changeControllerMgr = TortaDorTools.GetOrAddComponent<ChangeControllerMgr>(go);
        changeControllerMgr.m_isSelf = false;
        changeControllerMgr.m_wingAdv = peopleInfo.leader.wing_adv;
        changeControllerMgr.m_wingLev = peopleInfo.leader.wing_lev;
        changeControllerMgr.m_wingHide = peopleInfo.leader.wing_hide;
        changeControllerMgr.m_clothesHoleLevel = peopleInfo.leader.avatar_pos;
        changeControllerMgr.m_isInScene = true;
        // When the avatar entry is missing, RoleSex keeps the controller's existing value.
        if (entey != null) {
            changeControllerMgr.RoleSex = entey.sex;
        }
        // The weapon is wrapped in EquipData built from the leader's weapon value, with the
        // separate weapon avatar id stored on it.
        EquipData weaponData = new EquipData(peopleInfo.leader.weapon);
        weaponData.m_UseWeaponAvatarID = peopleInfo.leader.weapon_avatar;
        changeControllerMgr.m_weapon = weaponData;
        changeControllerMgr.Init();
    }

    private void InitSounds() {
        SoundManager.instance.InitSounds(EnumSceneType.EST_MainCity);
    }

    public override void Leave() {
        base.Leave();
    }

    public override EGameStateType GetStateType() {
        return EGameStateType.GuildWarLastWeekRankState;
    }
}
