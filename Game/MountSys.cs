/*
 * Keeps the player's mount state in step with the Lua RideSys and PetSys. The follow system chosen
 * for a fight kind is stored here and passed on to both Lua systems, and questions about the
 * current horse, its evolution and its skills are answered by reading Lua data. The two event
 * handlers added in Init keep the hide flag and the equipped flags current, so Init has to run
 * before those events. Static helpers build a horse model from the Lua model name and reparent
 * rider and mount in the scene or the UI, and other players' follow horse and pet are picked out
 * of their server data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// Mounts (坐骑): the C# side of the Lua RideSys and PetSys. Each fight kind (follow system) has
/// its own follow horse and pet; this keeps the current follow system, builds mount models and
/// puts riders on and off them.
/// </summary>
public class MountSys : ISystem
{
    /// <summary>
    /// One mount model: the horse row and evolution, its owner and the two objects.
    /// </summary>
    public class CMountInfo
    {
        public int m_resID;
        public int m_adv;
        public long m_ownerRid;
        public SceneObject m_ownerSo;
        public GameObject m_selfGB;
        public GameObject m_ownerGB;

        /// <summary>
        /// Fills only the owner and the two objects; the row, evolution and owner RID are set
        /// separately. A null argument leaves the matching object null.
        /// </summary>
        public void Init(SceneObject owner, SceneObject self)
        {
            m_ownerSo = owner;
            m_ownerGB = owner != null ? owner.gameObject : null;
            m_selfGB = self != null ? self.gameObject : null;
        }
    }

    /// <summary>
    /// Set by Init and null until then.
    /// </summary>
    public static MountSys Instance;
    public bool m_selfOnMount;
    public bool m_selfOnMountUI;
    public bool m_equipMount;
    public GameObject m_curMountGB;
    /// <summary>
    /// Both follow systems start at HORSE_NONE; Reset sets them back on the C# side only and
    /// doesn't call Lua.
    /// </summary>
    ERideFollowSys m_rideFollowSysID = ERideFollowSys.HORSE_NONE;
    ERideFollowSys m_petFollowSysID = ERideFollowSys.HORSE_NONE;
    bool m_hideSelfHorse;

    public override void Init()
    {
        Instance = this;
        base.Init();
        // p1 must be a boxed bool; the cast throws otherwise.
        EventSys.Instance.AddHander(EEventType.RideSys_HideSelfHorse, (id, p1, p2) => m_hideSelfHorse = (bool)p1);
        EventSys.Instance.AddHander(EEventType.RideSys_SetCurHorse, (id, p1, p2) =>
        {
            // Reads the horse from Lua and ignores the event's arguments; horse ID 0 means none is
            // equipped, and the UI flag copies the equipped flag.
            m_equipMount = GetSelfFollowHorse() != 0;
            m_selfOnMountUI = m_equipMount;
        });
    }

    public override void Reset()
    {
        m_selfOnMount = false;
        m_selfOnMountUI = false;
        m_equipMount = false;
        m_curMountGB = null;
        m_hideSelfHorse = false;
        m_rideFollowSysID = ERideFollowSys.HORSE_NONE;
        m_petFollowSysID = ERideFollowSys.HORSE_NONE;
    }

    static LuaSystemRoot RideLua
    {
        // The Lua system is looked up again on every access; nothing here caches it.
        get { return GameRoot.Instance.GetLuaSystem("RideSys"); }
    }

    public int EquipMountID
    {
        get { return GetSelfFollowHorse(); }
    }

    /// <summary>
    /// The evolution (ChangeID) of the current horse.
    /// </summary>
    public int EquipMountAdv
    {
        get
        {
            Hashtable horse = RideLua.GetLuaTableData("GetData", "GetCurHorseObj");
            Hashtable self = horse != null ? horse["m_selfAttr"] as Hashtable : null;
            // Lua numbers arrive as double, hence the cast through double, e.g. ChangeID 3.0 gives
            // 3; a missing horse, attribute table or key gives 0.
            return self != null && self["ChangeID"] != null ? (int)(double)self["ChangeID"] : 0;
        }
    }

    public bool IsHideSelfHorse()
    {
        return m_hideSelfHorse;
    }

    /// <summary>
    /// Mounts are ridden only in the main city and the hub scenes.
    /// </summary>
    public bool CheckIsCanMountGameState()
    {
        EGameStateType state = GameRoot.Instance.GetCurStateType();
        return state == EGameStateType.MainCityState || state == EGameStateType.JuXianZhuangState;
    }

    /// <summary>
    /// Team types without a case here give HORSE_NONE, so a new team type needs its own case to get
    /// a follow system.
    /// </summary>
    public ERideFollowSys GetFollowSysKeyByCardType(CCardSys.CardTeamType type)
    {
        switch (type)
        {
            case CCardSys.CardTeamType.ECTT_Fuben: return ERideFollowSys.HORSE_PWORLD;
            case CCardSys.CardTeamType.ECTT_ProtectGirl1: return ERideFollowSys.HORSE_GOLDNESS1;
            case CCardSys.CardTeamType.ECTT_ProtectGirl2: return ERideFollowSys.HORSE_GOLDNESS2;
            case CCardSys.CardTeamType.ECTT_ProtectGirl3: return ERideFollowSys.HORSE_GOLDNESS3;
            case CCardSys.CardTeamType.ECTT_Arena: return ERideFollowSys.HORSE_ARENA_ATTACK;
            case CCardSys.CardTeamType.ECTT_ArenaDefence: return ERideFollowSys.HORSE_ARENA_DEFEND;
            case CCardSys.CardTeamType.ECTT_WorldBoss: return ERideFollowSys.HORSE_WORLD_BOSS;
            case CCardSys.CardTeamType.ECTT_GuildFuBen: return ERideFollowSys.HORSE_GUILD_BOSS;
            case CCardSys.CardTeamType.ECTT_Snatch: return ERideFollowSys.HORSE_SNATCH;
            case CCardSys.CardTeamType.ECCT_YunBiao: return ERideFollowSys.HORSE_GUILD_ESCORT;
            case CCardSys.CardTeamType.ECCT_YunBiao_Defense: return ERideFollowSys.HORSE_GUILD_GRAB;
            case CCardSys.CardTeamType.ECCT_GuildWar_AttackCity: return ERideFollowSys.HORSE_GUILD_WAR_SIEGE;
            case CCardSys.CardTeamType.ECCT_Tower: return ERideFollowSys.HORSE_TOWER;
            case CCardSys.CardTeamType.ECCT_RTPVP: return ERideFollowSys.HORSE_BATTLE;
            case CCardSys.CardTeamType.ECCT_LADDER1: return ERideFollowSys.HORSE_LADDER;
            case CCardSys.CardTeamType.ECCT_GUILD_FIGHT: return ERideFollowSys.HORSE_PVP_GUILD_WAR;
            case CCardSys.CardTeamType.ECCT_PveTeam: return ERideFollowSys.HORSE_PveTeam;
            case CCardSys.CardTeamType.ECCT_TigerVsDragon: return ERideFollowSys.HORSE_TIGER_VS_DRAGON;
        }
        return ERideFollowSys.HORSE_NONE;
    }

    /// <summary>
    /// Sets horse and pet to the same follow system; the two single setters let them differ.
    /// </summary>
    public void SetFollowSysID(ERideFollowSys sys)
    {
        SetRideFollowSysID(sys);
        SetPetFollowSysID(sys);
    }

    public void SetRideFollowSysID(ERideFollowSys sys)
    {
        m_rideFollowSysID = sys;
        // The ID is stored before Lua is told; GetSelfFollowHorse passes this stored ID back to
        // Lua, so the two agree only if changes go through this method.
        RideLua.CallLuaFunc("CSharpCall", "SetCurSysID", (int)sys);
    }

    public void SetPetFollowSysID(ERideFollowSys sys)
    {
        m_petFollowSysID = sys;
        GameRoot.Instance.GetLuaSystem("PetSys").CallLuaFunc("SetFollowSysID", (int)sys);
    }

    public int GetPetFollowSysID()
    {
        return (int)m_petFollowSysID;
    }

    /// <summary>
    /// The horse following in the current follow system, else the battle horse; 0 for none.
    /// </summary>
    public int GetSelfFollowHorse()
    {
        // Lua returns 0 when this follow system has no horse, e.g. HORSE_ARENA_ATTACK with none
        // set; then the battle horse is used, which can itself be 0.
        int horseID = RideLua.GetLuaIntData("GetData", "GetCurFollowSysHorseID", (int)m_rideFollowSysID);
        return horseID != 0 ? horseID : RideLua.GetLuaIntData("GetData", "GetCurBattleID");
    }

    public static ResHorse GetResHorse(int id)
    {
        return ResourceSys.Instance.GetEntry<ResHorseList>(id) as ResHorse;
    }

    public static ResHorseWeapon GetResHorseWeapon(int weaponSet, int horseID, int horseAdv)
    {
        // Rows are keyed by weapon set, horse and evolution together.
        return ResourceSys.Instance.GetEntry<ResHorseWeaponList>(new ResHourseWeaponID(weaponSet, horseID, horseAdv)) as ResHorseWeapon;
    }

    public static string GetAnimalNamePre(int horseID)
    {
        ResHorse horse = GetResHorse(horseID);
        // An empty string when no horse row exists for the ID.
        return horse != null ? horse.AnimalNamePre : "";
    }

    public string GetSelfAnimalNamePre()
    {
        return GetAnimalNamePre(EquipMountID);
    }

    /// <summary>
    /// The rider's controller: sex 2 is female, any other male; type 1 is the UI one.
    /// </summary>
    public static string GetAnimatorControllerNameBySex(int sex, int type = 0)
    {
        string name = sex == 2 ? "female_mount" : "male_mount";
        // E.g. sex 2 with type 1 gives female_mount_ui; any type other than 1 gives the plain
        // name.
        return type == 1 ? name + "_ui" : name;
    }

    /// <summary>
    /// Builds the horse model beside the target, facing as it does.
    /// </summary>
    public static CMountInfo CreateMountObject(int resID, int adv, long ownerRid, GameObject target)
    {
        CMountInfo info = new CMountInfo();
        info.m_resID = resID;
        info.m_adv = adv;
        info.m_ownerRid = ownerRid;
        // The owner object is recorded even when the model fails to load, so callers must check
        // m_selfGB for null.
        info.m_ownerGB = target;
        string modelName = RideLua.GetLuaStringData("GetData", "GetHorseModel", resID, adv);
        GameObject gb = ResourceMgr.GetInstantiateAsset(RessType.RT_Mount, modelName, RessStorgeType.RST_Never, true) as GameObject;
        // Without a target the model keeps the pose it was instantiated with.
        if (gb != null && target != null)
        {
            gb.transform.position = target.transform.position;
            gb.transform.rotation = target.transform.rotation;
        }
        info.m_selfGB = gb;
        return info;
    }

    /// <summary>
    /// The rider becomes a child of the mount; the mount goes under the mount root.
    /// </summary>
    public static void StartMountInScene(GameObject mount, GameObject player, Transform mountRoot)
    {
        // The mount is placed at the rider before the rider is parented to it, so zeroing the
        // rider's local pose puts the rider exactly on the mount's origin. Neither object may be
        // null.
        mount.transform.parent = mountRoot;
        mount.transform.position = player.transform.position;
        mount.transform.rotation = player.transform.rotation;
        player.transform.parent = mount.transform;
        player.transform.localPosition = Vector3.zero;
        player.transform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// The rider goes back under its root where the mount stood.
    /// </summary>
    public static void EndMountInScene(GameObject mount, GameObject player, Transform playerRoot)
    {
        // The rider takes the mount's world pose; the mount object itself is left as it is here.
        player.transform.parent = playerRoot;
        player.transform.position = mount.transform.position;
        player.transform.rotation = mount.transform.rotation;
    }

    public CMountInfo StartMountInUI_Self(GameObject player)
    {
        // The own mount uses the equipped horse, its evolution and the account RID.
        CMountInfo info = CreateMountObject(EquipMountID, EquipMountAdv, CAccMgr.Instance.RID, player);
        if (info.m_selfGB != null)
        {
            // The mount takes the rider's parent and scale, then the rider's scale is set to one,
            // so its size in the world stays the same under the mount.
            info.m_selfGB.transform.parent = player.transform.parent;
            info.m_selfGB.transform.localScale = player.transform.localScale;
            player.transform.parent = info.m_selfGB.transform;
            player.transform.localPosition = Vector3.zero;
            player.transform.localRotation = Quaternion.identity;
            player.transform.localScale = Vector3.one;
        }
        return info;
    }

    /// <summary>
    /// The rider is moved out before the destroy because Unity destroys children with their parent;
    /// a null rider is skipped, and the mount is destroyed either way.
    /// </summary>
    public static void EndMountInUI(GameObject mount, GameObject player)
    {
        if (player != null)
        {
            player.transform.parent = mount.transform.parent;
            player.transform.localScale = mount.transform.localScale;
        }
        Object.Destroy(mount);
    }

    /// <summary>
    /// Another player's follow horse, or null when it has none or hides it.
    /// </summary>
    public horseInfo GetOtherFollowHorse(detailHorse horse)
    {
        // Any nonzero horse_hided counts as hidden.
        if (horse == null || horse.horse_hided != 0)
        {
            return null;
        }
        for (int i = 0; i < horse.horses.Count; i++)
        {
            // Returns a new horseInfo that copies only the ID and evolution of the entry matching
            // follow.
            if (horse.horses[i].id == horse.follow)
            {
                horseInfo info = new horseInfo();
                info.id = horse.horses[i].id;
                info.evolution = horse.horses[i].evolution;
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// The current skill of another player's follow horse; -1 for none.
    /// </summary>
    public int GetOtherHorseSkillID(detailHorse horse)
    {
        horseInfo info = GetOtherFollowHorse(horse);
        if (info == null)
        {
            return -1;
        }
        Hashtable skills = RideLua.GetLuaTableData("GetData", "GetPreNextSkill", info.id);
        // Reads the string key "1" of the Lua table; Lua numbers arrive as double, so 7.0 gives 7.
        return skills != null && skills["1"] != null ? (int)(double)skills["1"] : -1;
    }

    PetInfo GetFollowPet(PetsInfo pet)
    {
        if (pet == null)
        {
            return null;
        }
        // Starts from the general follow pet; a sys_follow entry for the current pet follow system
        // overrides it, and with several such entries the last one wins because the loop doesn't
        // stop.
        int petID = pet.follow_pet;
        for (int i = 0; i < pet.sys_follow.Count; i++)
        {
            if (pet.sys_follow[i].sys_id == (int)m_petFollowSysID)
            {
                petID = pet.sys_follow[i].pet_id;
            }
        }
        // A pet ID not found among the pets gives null, including an override pointing at a pet
        // that isn't listed.
        for (int i = 0; i < pet.pets.Count; i++)
        {
            if (pet.pets[i].petID == petID)
            {
                return pet.pets[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The skills of another player's follow pet, for its buffs.
    /// </summary>
    public List<int> GetOtherPetSkills(Creature creature, PetsInfo pet, long rid, string name, bool isScene = true)
    {
        // Only the pet data affects the result; the other arguments are not used. The list is a
        // new copy, so callers may change it.
        PetInfo follow = GetFollowPet(pet);
        return follow != null ? new List<int>(follow.skills) : new List<int>();
    }

    public void SetOtherFollowPet(ScenePetData data, SCActivityViewEnterNotify aven)
    {
        // Both the owner ID and the object ID take the player's RID.
        data.m_ownerRid = aven.rid;
        data.m_ownerName = aven.name;
        data.m_ID = aven.rid;
        PetInfo follow = GetFollowPet(aven.pet);
        if (follow == null)
        {
            data.m_petID = aven.pet_id;
            data.m_petLevel = aven.pet_level;
            data.m_petName = aven.pet_name;
            return;
        }
        data.m_petID = follow.petID;
        data.m_petLevel = follow.level;
        data.m_petStarLevel = follow.starlevel;
        data.m_petName = follow.name;
    }
}
