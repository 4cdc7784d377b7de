/*
 * Maps behavior enum values to behavior classes and animation states, defines the records that
 * describe players, NPCs, pets and mounts before they are spawned, and provides a base manager
 * that keeps spawned scene objects in a dictionary keyed by SceneObjectID. The static constructor
 * fills the two lookup tables once, and afterwards they are only read. Records are filled from
 * server notifications, resource rows or map items, and the constructors that take an enter notify
 * swap its y and z when filling m_pos. Init must be called on the manager first to create its
 * dictionary. AddObject, DestroyObject, LateUpdate and Clear then all work on that one shared map,
 * and CreateObject loads a prefab by trying three resource categories in turn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class SceneObjectBehaviorTypeUtil
{
    /// <summary>
    /// Maps each behavior type to the concrete SceneObjectBehavior subclass it creates, and is
    /// written only by the static constructor. Several keys share one class: NPCEnter1 and PetEnter
    /// both create SceneObjectBehaviorPlayerEnter.
    /// </summary>
    static Dictionary<SceneObjectBehaviorType, Type> m_btMap;

    /// <summary>
    /// Creates a new instance on every call through the mapped type's public parameterless
    /// constructor. t must be one of the keys added in the static constructor, because the
    /// dictionary indexer throws KeyNotFoundException for any other value, such as NPCMove1, which
    /// appears only in the animation table. The as cast gives null instead of throwing if the
    /// mapped type is not a SceneObjectBehavior.
    /// </summary>
    public static SceneObjectBehavior ToSceneObjectBehavior(this SceneObjectBehaviorType t)
    {
        return Activator.CreateInstance(m_btMap[t]) as SceneObjectBehavior;
    }

    /// <summary>
    /// Maps each behavior type to the Creature animation state it plays. Its key set differs from
    /// m_btMap, so a type can have a class but no animation, or the reverse.
    /// </summary>
    static Dictionary<SceneObjectBehaviorType, Creature.CreatureGameState> m_behaviorAnimMap;
    /// <summary>
    /// Returns the mapped state, or logs a warning and returns CGS_None for an unmapped type. For
    /// example, MountEnter gives CGS_Idle, while PetEnter has a behavior class but no animation
    /// entry and falls through to CGS_None.
    /// </summary>
    public static Creature.CreatureGameState GetSceneObjectAnimType(SceneObjectBehaviorType t)
    {
        if (m_behaviorAnimMap.ContainsKey(t)) return m_behaviorAnimMap[t];

        CDebug.LogWarning("no correspondence anim type " + t);
        return Creature.CreatureGameState.CGS_None;
    }

    /// <summary>
    /// Runs once, before the class is first used. Dictionary.Add throws on a duplicate key, so
    /// adding the same behavior type twice makes the type initializer fail, and every later call
    /// into this class then throws TypeInitializationException. Both tables are built in locals and
    /// assigned to the fields only once they are complete.
    /// </summary>
    static SceneObjectBehaviorTypeUtil()
    {
        Dictionary<SceneObjectBehaviorType, Type> btm = new Dictionary<SceneObjectBehaviorType, Type>();
        btm.Add(SceneObjectBehaviorType.PlayerMove1, typeof(SceneObjectBehaviorPlayerMove));
        btm.Add(SceneObjectBehaviorType.PlayerIdle1, typeof(SceneObjectBehaviorPlayerIdle));
        btm.Add(SceneObjectBehaviorType.PlayerEnter1, typeof(SceneObjectBehaviorPlayerEnter));
        btm.Add(SceneObjectBehaviorType.PlayerLeave1, typeof(SceneObjectBehaviorPlayerLeave));
        btm.Add(SceneObjectBehaviorType.PlayerMountStandby1, typeof(SceneObjectBehaviorPlayerMountStandBy));
        btm.Add(SceneObjectBehaviorType.PlayerMountIdle1, typeof(SceneObjectBehaviorPlayerMountIdle));
        btm.Add(SceneObjectBehaviorType.PlayerMountMove1, typeof(SceneObjectBehaviorPlayerMountMove));

        btm.Add(SceneObjectBehaviorType.SelfMove1, typeof(SceneObjectBehaviorSelfMove));
        btm.Add(SceneObjectBehaviorType.SelfIdle1, typeof(SceneObjectBehaviorSelfIdle));
        btm.Add(SceneObjectBehaviorType.SelfEnter1, typeof(SceneObjectBehaviorSelfEnter));
        btm.Add(SceneObjectBehaviorType.SelfLeave1, typeof(SceneObjectBehaviorSelfLeave));
        btm.Add(SceneObjectBehaviorType.SelfMountStandby1, typeof(SceneObjectBehaviorSelfMountStandBy));
        btm.Add(SceneObjectBehaviorType.SelfMountIdle1, typeof(SceneObjectBehaviorSelfMountIdle));
        btm.Add(SceneObjectBehaviorType.SelfMountMove1, typeof(SceneObjectBehaviorSelfMountMove));

        // NPC idle, enter and leave reuse the player behavior classes. Only NPCStand1 has a class
        // of its own.
        btm.Add(SceneObjectBehaviorType.NPCIdle1, typeof(SceneObjectBehaviorPlayerIdle));
        btm.Add(SceneObjectBehaviorType.NPCEnter1, typeof(SceneObjectBehaviorPlayerEnter));
        btm.Add(SceneObjectBehaviorType.NPCLeave1, typeof(SceneObjectBehaviorPlayerLeave));
        btm.Add(SceneObjectBehaviorType.NPCStand1, typeof(SceneObjectBehaviorNPCStand));

        btm.Add(SceneObjectBehaviorType.FishSitDown, typeof(SceneObjectBehaviorFishSitDown));
        btm.Add(SceneObjectBehaviorType.FishStand, typeof(SceneObjectBehaviorFishStand));
        btm.Add(SceneObjectBehaviorType.FishStop, typeof(SceneObjectBehaviorFishStop));

        btm.Add(SceneObjectBehaviorType.PlayerFishSitdown, typeof(SceneObjectBehaviorPlayerStartFish));
        btm.Add(SceneObjectBehaviorType.PlayerFishStand, typeof(SceneObjectBehaviorPlayerFishStand));
        btm.Add(SceneObjectBehaviorType.PlayerFishStop, typeof(SceneObjectBehaviorPlayerFishStop));

        btm.Add(SceneObjectBehaviorType.FishRisetothebait, typeof(SceneObjectBehaviorFishRisetothebait));
        btm.Add(SceneObjectBehaviorType.FishCast, typeof(SceneObjectBehaviorFishCast));
        btm.Add(SceneObjectBehaviorType.FishFinishUp, typeof(SceneObjectBehaviorFishFinishup));

        btm.Add(SceneObjectBehaviorType.PlayerFishFinishup, typeof(SceneObjectBehaviorPlayerFishFinishup));
        btm.Add(SceneObjectBehaviorType.PlayerFishCast, typeof(SceneObjectBehaviorPlayerFishCast));
        btm.Add(SceneObjectBehaviorType.FishStopStand, typeof(SceneObjectBehaviorFishStopStand));

        btm.Add(SceneObjectBehaviorType.PetMove, typeof(SceneObjectBehaviorPetMove));
        btm.Add(SceneObjectBehaviorType.PetIdle, typeof(SceneObjectBehaviorPetIdle));
        // Pet enter and leave likewise reuse the player enter and leave behaviors.
        btm.Add(SceneObjectBehaviorType.PetEnter, typeof(SceneObjectBehaviorPlayerEnter));
        btm.Add(SceneObjectBehaviorType.PetLeave, typeof(SceneObjectBehaviorPlayerLeave));

        btm.Add(SceneObjectBehaviorType.MountLeave, typeof(SceneObjectBehaviorMountLeave));
        btm.Add(SceneObjectBehaviorType.MountMove, typeof(SceneObjectBehaviorMountMove));
        btm.Add(SceneObjectBehaviorType.MountEnter, typeof(SceneObjectBehaviorMountEnter));
        btm.Add(SceneObjectBehaviorType.MountStandBy, typeof(SceneObjectBehaviorMountStandBy));
        btm.Add(SceneObjectBehaviorType.MountIdle, typeof(SceneObjectBehaviorMountIdle));

        m_btMap = btm;



        // map animationType
        Dictionary<SceneObjectBehaviorType, Creature.CreatureGameState> tam = new Dictionary<SceneObjectBehaviorType, Creature.CreatureGameState>();
        // move
        tam.Add(SceneObjectBehaviorType.PlayerMove1, Creature.CreatureGameState.CGS_Move);
        tam.Add(SceneObjectBehaviorType.SelfMove1, Creature.CreatureGameState.CGS_Move);
        tam.Add(SceneObjectBehaviorType.NPCMove1, Creature.CreatureGameState.CGS_Move);

        // idle
        tam.Add(SceneObjectBehaviorType.PlayerIdle1, Creature.CreatureGameState.CGS_Idle);
        tam.Add(SceneObjectBehaviorType.SelfIdle1, Creature.CreatureGameState.CGS_Idle);
        tam.Add(SceneObjectBehaviorType.NPCIdle1, Creature.CreatureGameState.CGS_Idle);

        // npc stand
        tam.Add(SceneObjectBehaviorType.NPCStand1, Creature.CreatureGameState.CGS_Stand);

        // fish sitdown
        tam.Add(SceneObjectBehaviorType.FishSitDown, Creature.CreatureGameState.CGS_Fish_SitDown);

        // fish stand
        tam.Add(SceneObjectBehaviorType.FishStand, Creature.CreatureGameState.CGS_Fish_Stand);

        // fish stop
        tam.Add(SceneObjectBehaviorType.FishStop, Creature.CreatureGameState.CGS_Fish_Stop);

        // fish pull
        tam.Add(SceneObjectBehaviorType.FishRisetothebait, Creature.CreatureGameState.CGS_Fish_Risetothebait);

        // fish cast
        tam.Add(SceneObjectBehaviorType.FishCast, Creature.CreatureGameState.CGS_Fish_Cast);

        // fish finishup
        tam.Add(SceneObjectBehaviorType.FishFinishUp, Creature.CreatureGameState.CGS_Fish_Finishup);


        // self fish

        tam.Add(SceneObjectBehaviorType.PlayerFishSitdown, Creature.CreatureGameState.CGS_Fish_SitDown);
        tam.Add(SceneObjectBehaviorType.PlayerFishStand, Creature.CreatureGameState.CGS_Fish_Stand);
        tam.Add(SceneObjectBehaviorType.PlayerFishCast, Creature.CreatureGameState.CGS_Fish_Cast);
        tam.Add(SceneObjectBehaviorType.PlayerFishStop, Creature.CreatureGameState.CGS_Fish_Stop);
        tam.Add(SceneObjectBehaviorType.PlayerFishFinishup, Creature.CreatureGameState.CGS_Fish_Finishup);

        tam.Add(SceneObjectBehaviorType.FishStopStand, Creature.CreatureGameState.CGS_Fish_StopStand);

        // pet
        tam.Add(SceneObjectBehaviorType.PetMove, Creature.CreatureGameState.CGS_Move);
        tam.Add(SceneObjectBehaviorType.PetIdle, Creature.CreatureGameState.CGS_Idle);

        tam.Add(SceneObjectBehaviorType.MountMove, Creature.CreatureGameState.CGS_Move);
        tam.Add(SceneObjectBehaviorType.MountIdle, Creature.CreatureGameState.CGS_Idle);
        // Mount enter and leave play the idle state, not an animation of their own.
        tam.Add(SceneObjectBehaviorType.MountEnter, Creature.CreatureGameState.CGS_Idle);
        tam.Add(SceneObjectBehaviorType.MountLeave, Creature.CreatureGameState.CGS_Idle);


        // standby
        tam.Add(SceneObjectBehaviorType.PlayerMountStandby1, Creature.CreatureGameState.CGS_Casual);
        tam.Add(SceneObjectBehaviorType.SelfMountStandby1, Creature.CreatureGameState.CGS_Casual);
        tam.Add(SceneObjectBehaviorType.MountStandBy, Creature.CreatureGameState.CGS_Casual);

        // idle
        tam.Add(SceneObjectBehaviorType.PlayerMountIdle1, Creature.CreatureGameState.CGS_Idle);
        tam.Add(SceneObjectBehaviorType.SelfMountIdle1, Creature.CreatureGameState.CGS_Idle);

        // move
        tam.Add(SceneObjectBehaviorType.PlayerMountMove1, Creature.CreatureGameState.CGS_Move);
        tam.Add(SceneObjectBehaviorType.SelfMountMove1, Creature.CreatureGameState.CGS_Move);

        m_behaviorAnimMap = tam;
    }
}

/// <summary>
/// Holds the fields shared by every spawn record. The constructors shown set m_moveSpeed to 0 for
/// players, and for mounts m_ID is set to the owner's rid.
/// </summary>
public abstract class SceneObjectData
{
    public long m_ID;
    public string m_name;
    public string m_model;
    public Vector3 m_pos;
    public float m_moveSpeed;
    public float m_ConstantSpeed;
}

public class SceneMountData : SceneObjectData
{
    /// <summary>
    /// Marks the record as a mount. Because m_ID equals the owner's rid, this type is what tells a
    /// mount apart from its owner when a (rid, type) key such as the one in HasSceneObject is
    /// built.
    /// </summary>
    public SceneObjectIDType m_ObjectIdType = SceneObjectIDType.Mount;
    public MountSys.CMountInfo m_mountInfo = new MountSys.CMountInfo();

    /// <summary>
    /// Builds the mount for the local account. The resource id comes from the follow-horse setting,
    /// the owner and m_ID come from CAccMgr's RID, and the advancement comes from the equipped
    /// mount.
    /// </summary>
    public SceneMountData()
    {
        m_mountInfo.m_resID = MountSys.Instance.GetSelfFollowHorse();
        m_mountInfo.m_ownerRid = CAccMgr.Instance.RID;
        m_mountInfo.m_adv = MountSys.Instance.EquipMountAdv;
        m_ID = CAccMgr.Instance.RID;
    }
    /// <summary>
    /// Takes the resource id and advancement from MountSys's equipped mount, while the owner and
    /// m_ID come from ownerRid.
    /// </summary>
    public SceneMountData(long ownerRid)
    {
        m_mountInfo.m_resID = MountSys.Instance.EquipMountID;
        m_mountInfo.m_ownerRid = ownerRid;
        m_mountInfo.m_adv = MountSys.Instance.EquipMountAdv;
        m_ID = ownerRid;
    }
    /// <summary>
    /// Takes everything from the server's horseInfo: its id becomes the resource id and its
    /// evolution becomes the advancement.
    /// </summary>
    public SceneMountData(long ownerRid, tortador.horseInfo horseInfo)
    {
        m_mountInfo.m_resID = horseInfo.id;
        m_mountInfo.m_ownerRid = ownerRid;
        m_mountInfo.m_adv = horseInfo.evolution;
        m_ID = ownerRid;
    }
}

public class SceneNPCData : SceneObjectData
{
    public float m_scale;
    public string m_sound;
    public string m_chatContent;
    public int m_chatAnim;
    public int m_openSys;

    public List<Vector3> m_bornPos = new List<Vector3>();

    public int m_VIP;

    public string m_guildName;

    /// <summary>
    /// Stays -1 unless the eight-argument constructor supplies a title.
    /// </summary>
    public int m_titleID = -1;
    public bool m_isHideTitle;

    public SceneNPCData() { }

    /// <summary>
    /// Builds an NPC from its resource row, and rn.bornPos must hold at least one entry. With int
    /// bounds, Random.Range excludes the upper bound, so three points give an index of 0, 1 or 2.
    /// m_pos is one randomly chosen spawn point, while m_bornPos keeps all of them after
    /// conversion.
    /// </summary>
    public SceneNPCData(zenrelin.ResNPC rn)
    {
        m_ID = rn.ID;
        m_name = rn.name;
        m_model = rn.model;
        int index = UnityEngine.Random.Range(0, rn.bornPos.Count);
        m_pos = Vector3Util.Vector3(rn.bornPos[index]);
        m_scale = rn.scale;
        m_sound = rn.sound;
        m_chatContent = rn.chatContent;
        m_chatAnim = rn.chatAnim;
        m_openSys = rn.openSystem;

        rn.bornPos.ForEach(x => m_bornPos.Add(Vector3Util.Vector3(x)));
    }

    public SceneNPCData(long id, string name, string model, float scale, int vipLevel, string guildName, int titleID, int hideTitle)
    {
        m_ID = id;
        m_name = name;
        m_model = model;
        m_scale = scale;
        m_VIP = vipLevel;

        m_guildName = guildName;
        m_titleID = titleID;
        // Only the value 1 hides the title. 0 or any other value leaves it shown.
        m_isHideTitle = hideTitle == 1;
    }
}

public class ScenePetData : SceneObjectData
{
    public long m_ownerRid;
    public string m_ownerName = "";

    /// <summary>
    /// Zero means no pet, and the notify constructor skips the model lookup while it is still 0.
    /// </summary>
    public int m_petID = 0;

    public int m_petLevel = 1;

    public int m_petStarLevel = 1;

    public string m_petName = "";

    public SceneObjectIDType m_ObjectIdType = SceneObjectIDType.Pet;

    public Vector3 m_scale = Vector3.one;

    public Vector3 m_rotation = Vector3.zero;

    public List<tortador.Equiped> m_equipedLs = new List<tortador.Equiped>();

    public ScenePetData() { }

    /// <summary>
    /// SetOtherFollowPet receives this record before any field is read, and m_petID is checked only
    /// afterwards. That call is therefore the only place where m_petID can become non-zero so that
    /// the model and equipment steps run.
    /// </summary>
    public ScenePetData(tortador.SCActivityViewEnterNotify aven)
    {
        MountSys.Instance.SetOtherFollowPet(this, aven);
        if (this.m_petID != 0)
        {
            ResourceSys resIns = ResourceSys.Instance;
            zenrelin.ResPet resPet = (zenrelin.ResPet)resIns.GetEntry<zenrelin.ResPetList>(m_petID);
            zenrelin.ResPetUpgrade resPetUp = (zenrelin.ResPetUpgrade)resIns.GetEntry<zenrelin.ResPetUpgradeList>(m_petStarLevel);
            if (resPetUp != null)
            {
                // The star level selects an upgrade row whose model value is a 1-based index into
                // the pet's model array. For example, a model value of 2 picks resPet.model[1].
                m_model = resPet.model[resPetUp.model - 1];

            }
        }

        // The message's x, z and y fill the Vector3's x, y and z. A notify with x=10, y=20, z=5
        // therefore gives (10, 5, 20).
        m_pos = new Vector3(aven.x, aven.z, aven.y);

        // Searches the notify's pet list for the shown pet id. The loop does not stop at a match,
        // so if the id repeats, the last entry wins. The message's own list object is stored, not
        // a copy.
        if (aven.pet != null && aven.pet.pets != null && aven.pet.pets.Count > 0)
        {
            for (int i = 0; i < aven.pet.pets.Count; i++)
            {
                if (aven.pet.pets[i].petID == this.m_petID)
                {
                    this.m_equipedLs = aven.pet.pets[i].equiped;
                }
            }
        }
    }
}

public class ScenePlayerData : SceneObjectData
{
    public int m_VIP;

    public int m_weapon;

    public int m_avatar;

    public int m_level;

    public int m_state;

    public string m_guildName;

    public bool m_isSpecialPlayer;

    public int m_winLev = -1;

    public int m_winAdv = -1;

    public int m_curShowWingAdv = -1;

    public bool m_wingHide;

    public int m_clothesHoleLevel = -1;

    public tortador.horseInfo m_horseInfo;

    public bool m_isHideHorse;

    public int m_titleID = -1;
    public bool m_isHideTitle;

    public int m_fuwenBufID = -1;

    public SceneObjectIDType m_ObjectIdType = SceneObjectIDType.Player;

    public Vector3 m_scale = Vector3.one;

    public Vector3 m_rotation = Vector3.zero;

    public bool m_isLeader = false;

    public int m_pveTeamGroupID = 0;

    public tortador.FabaosInfo m_fabao;

    public int m_useWeaponAvatarID = 0;

    public ScenePlayerData() { }
    /// <summary>
    /// Fills a player record from an enter notify, swapping y and z for the position as the pet
    /// constructor does. m_isHideHorse is read only when aven.horse is not null and otherwise stays
    /// false.
    /// </summary>
    public ScenePlayerData(tortador.SCActivityViewEnterNotify aven)
    {
        m_ID = aven.rid;
        m_name = aven.name;
        m_model = CClothesSys.getClothesModelName(aven.avatar);

        m_pos = new Vector3(aven.x, aven.z, aven.y);
        m_VIP = aven.vip;
        m_weapon = aven.weapon;
        m_avatar = aven.avatar;
        m_moveSpeed = 0f;
        m_level = aven.level;
        m_state = aven.status;
        m_guildName = aven.guildName;

        m_winLev = aven.wing_lev;
        m_winAdv = aven.wing_adv;
        m_curShowWingAdv = aven.wing_curr_lev;
        m_wingHide = aven.wing_hide;
        m_clothesHoleLevel = aven.avatar_pos;
        m_titleID = aven.title;
        m_isHideTitle = aven.title_hide == 1 ? true : false;
        m_fuwenBufID = aven.fuwen_suit;
        m_horseInfo = MountSys.Instance.GetOtherFollowHorse(aven.horse);
        m_fabao = aven.fabao;
        m_useWeaponAvatarID = aven.weapon_avatar;
        if (aven.horse != null)
        {
            m_isHideHorse = (aven.horse.horse_hided == 1);
        }

    }

    /// <summary>
    /// Places a ranked player at a map item. The position's x and z are multiplied by 100 while y
    /// is kept, so (1.5, 2, 3) becomes (150, 2, 300). The record is flagged as special, and the
    /// caller chooses its object type.
    /// </summary>
    public ScenePlayerData(tortador.TopthreeInfo info, tools.MapData.ReqMapItem mapItem, SceneObjectIDType objectIdType)
    {
        m_ID = info.rid;
        m_name = info.name;

        m_pos = new Vector3(mapItem.m_position.x * 100, mapItem.m_position.y, mapItem.m_position.z * 100);
        m_VIP = info.vip;
        m_weapon = info.weapon;
        m_moveSpeed = 0f;
        m_level = info.level;
        m_scale = new Vector3(mapItem.m_scale.x, mapItem.m_scale.y, mapItem.m_scale.y);
        m_rotation = new Vector3(mapItem.m_rotation.x, mapItem.m_rotation.y, mapItem.m_rotation.z);

        m_guildName = info.guildName;

        m_avatar = info.avatar;
        m_model = CClothesSys.getClothesModelName(m_avatar);

        m_isSpecialPlayer = true;

        m_winLev = info.winglev;
        m_winAdv = info.wingadv;
        m_curShowWingAdv = info.wing_curr_lev;
        m_wingHide = info.wing_hide;
        m_clothesHoleLevel = info.avatar_pos;
        m_fuwenBufID = info.fuwen_suit;
        m_titleID = info.title;
        m_isHideTitle = info.title_hide == 1 ? true : false;
        m_useWeaponAvatarID = info.weapon_avatar;

        m_ObjectIdType = objectIdType;
    }

    /// <summary>
    /// Builds an enter notify for a team member so it can be passed to the ScenePlayerData notify
    /// constructor like a real one. The member's own fields are copied, but x, y and z come from
    /// the leader, so the member spawns at the leader's position. status is not set, so it keeps
    /// whatever a new notify starts with, and horse, pet and fabao are shared with mem rather than
    /// cloned.
    /// </summary>
    public static tortador.SCActivityViewEnterNotify TeamMembers2EnterNotify(tortador.ActivityViewTeamMember mem, tortador.SCActivityViewEnterNotify leader)
    {
        tortador.SCActivityViewEnterNotify notify = new tortador.SCActivityViewEnterNotify();
        notify.rid = mem.rid;
        notify.name = mem.name;
        notify.vip = mem.vip;
        notify.avatar = mem.avatar;
        notify.weapon = mem.weapon;
        notify.wing_lev = mem.wing_lev;
        notify.wing_adv = mem.wing_adv;
        notify.level = mem.level;
        notify.guildName = mem.guildName;
        notify.gid = mem.gid;
        notify.avatar_pos = mem.avatar_pos;
        notify.pet_id = mem.pet_id;
        notify.pet_name = mem.pet_name;
        notify.pet_level = mem.pet_level;
        notify.pet_starlevel = mem.pet_starlevel;
        notify.wing_hide = mem.wing_hide;
        notify.title = mem.title;
        notify.fuwen_suit = mem.fuwen_suit;
        notify.title_hide = mem.title_hide;
        notify.wing_curr_lev = mem.wing_curr_lev;
        notify.horse = mem.horse;
        notify.zname = mem.zname;
        notify.zid = mem.zid;
        notify.pet = mem.pet;

        notify.x = leader.x;
        notify.y = leader.y;
        notify.z = leader.z;
        notify.fabao = mem.fabao;
        notify.weapon_avatar = mem.weapon_avatar;
        return notify;
    }
}

public class SceneObjectManager
{
    /// <summary>
    /// Keyed by SceneObjectID, which pairs a rid with an object type. It stays null until Init
    /// runs.
    /// </summary>
    protected Dictionary<SceneObjectID, SceneObject> m_objects;

    /// <summary>
    /// Must run before any other member, because every other method dereferences m_objects.
    /// </summary>
    public virtual void Init()
    {
        m_objects = new Dictionary<SceneObjectID, SceneObject>();
    }

    /// <summary>
    /// Works only through Clear, so objects are released but their GameObjects are not destroyed.
    /// </summary>
    public virtual void Release()
    {
        Clear();
    }

    /// <summary>
    /// Inserts the value or overwrites the existing one. An overwritten object is simply dropped
    /// from the map, with no Release or Destroy call on it.
    /// </summary>
    public virtual void AddObject(SceneObjectID key, SceneObject value)
    {
        if (!m_objects.ContainsKey(key))
        {
            m_objects.Add(key, value);
        }
        else
        {
            m_objects[key] = value;
        }
    }

    /// <summary>
    /// Removes only the map entry, without the Release and Destroy steps that DestroyObject
    /// performs. A missing key is ignored.
    /// </summary>
    public virtual void DelObject(SceneObjectID key)
    {
        if (m_objects.ContainsKey(key))
        {
            m_objects.Remove(key);
        }
    }

    /// <summary>
    /// All three base CreateObject overloads return null, and CreateObjects, Update and PlayerMove
    /// do nothing here.
    /// </summary>
    public virtual SceneObject CreateObject(Transform rootTrans)
    {
        return null;
    }

    public virtual SceneObject CreateObject(long id, Transform rootTrans)
    {
        return null;
    }

    public virtual SceneObject CreateObject(SceneObjectData objectData, Transform rootTrans, SceneType type = SceneType.JuXianZhuang)
    {
        return null;
    }

    /// <summary>
    /// Looks the model up as a hero, then as a monster prefab, then as a pet, and the first
    /// non-null result wins. If none is found, it logs an error and returns null. The parent is set
    /// first, so the scale and Euler angles that follow are local to rootTrans, while pos is
    /// applied in world space.
    /// </summary>
    public GameObject CreateObject(string model, string name, Transform rootTrans, Vector3 pos, Vector3 scale, Vector3 rotation)
    {
        GameObject gb = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, model, RessStorgeType.RST_Never, true, false) as GameObject;
        if (NullUtil.IsNull(gb))
            gb = ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, model, RessStorgeType.RST_Never, true, false) as GameObject;

        if (NullUtil.IsNull(gb))
            gb = ResourceMgr.GetInstantiateAsset(RessType.RT_Pet, model, RessStorgeType.RST_Never, true, false) as GameObject;
        if (NullUtil.IsNull(gb))
        {
            CDebug.LogError("no this model " + model);
            return null;
        }


        gb.name = name;
        Transform trans = gb.transform;
        trans.parent = rootTrans;
        trans.position = pos;
        trans.localScale = scale;

        trans.localEulerAngles = rotation;

        return gb;
    }

    public virtual void CreateObjects(List<SceneObjectData> objectDatas, Transform rootTrans)
    {

    }

    public virtual void Update()
    {

    }

    public virtual void LateUpdate()
    {
        // Copies the keys into a list first, so that entries added to m_objects during
        // LateUpdateObject do not break the iteration. Null values are skipped.
        List<SceneObjectID> removeID = new List<SceneObjectID>(m_objects.Keys);
        for (int i = 0; i < removeID.Count; i++)
        {
            SceneObjectID id = removeID[i];
            SceneObject sceneObj = m_objects[id];
            if (sceneObj != null)
            {
                sceneObj.LateUpdateObject();
            }
        }
    }

    /// <summary>
    /// id must be present, because the indexer throws for a missing key. Release runs before the
    /// entry is removed, and the GameObject is destroyed last, which Unity carries out at the end
    /// of the frame.
    /// </summary>
    public virtual void DestroyObject(SceneObjectID id)
    {
        SceneObject so = m_objects[id];
        if (so != null)
        {
            so.Release();
            m_objects.Remove(id);
            if (so.gameObject != null)
            {
                GameObject.Destroy(so.gameObject);
            }
        }
    }

    /// <summary>
    /// Releases every object and empties the map, but destroys no GameObjects. Release runs while
    /// Keys is being enumerated, so it must not add to or remove from m_objects, or the enumeration
    /// throws InvalidOperationException.
    /// </summary>
    public virtual void Clear()
    {
        foreach (SceneObjectID id in m_objects.Keys)
        {
            SceneObject so = m_objects[id];
            so.Release();
        }
        m_objects.Clear();
    }

    /// <summary>
    /// Returns Vector3.zero for a missing id, which callers cannot tell apart from an object
    /// standing at the origin. GetObjectPostion below returns the same values with different
    /// warning text.
    /// </summary>
    public Vector3 GetObjectPosition(SceneObjectID id)
    {
        if (!m_objects.ContainsKey(id))
        {
            CDebug.LogWarning("no this npc id");
            return Vector3.zero;
        }

        return m_objects[id].transform.position;
    }

    /// <summary>
    /// Calls soa for every stored value, including null ones. soa must not change m_objects while
    /// the loop runs.
    /// </summary>
    public void ForeachSceneObjectByValue(Action<SceneObject> soa)
    {
        foreach (KeyValuePair<SceneObjectID, SceneObject> kv in m_objects)
        {
            soa(kv.Value);
        }
    }

    /// <summary>
    /// Returns null when the id is absent, instead of logging a warning.
    /// </summary>
    public SceneObject GetSceneObject(SceneObjectID id)
    {
        if (!m_objects.ContainsKey(id))
            return null;

        return m_objects[id];
    }

    /// <summary>
    /// Activates or deactivates the whole GameObject, so every component and child on it is
    /// affected.
    /// </summary>
    public void ShowObject(SceneObjectID id, bool show)
    {
        if (!m_objects.ContainsKey(id))
        {
            CDebug.LogWarning("no this object");
            return;
        }

        SceneObject so = m_objects[id];
        so.gameObject.SetActive(show);
    }

    public Vector3 GetObjectPostion(SceneObjectID id)
    {
        if (!m_objects.ContainsKey(id))
        {
            CDebug.LogWarning("no this object");
            return Vector3.zero;
        }

        SceneObject so = m_objects[id];
        return so.transform.position;
    }

    /// <summary>
    /// Turns a model into a still statue. It flags its ChangeControllerMgr, restarts "idle" at
    /// normalized time 0 on layer 0, and disables the UV controllers at once. It then queues a
    /// TimerSys callback with a count of 2 that disables every Animator in the hierarchy and hides
    /// the particles. Keeping the root Animator enabled until that callback lets it apply the idle
    /// start pose before it is switched off.
    /// </summary>
    protected void HandStatue(GameObject gb)
    {
        var changeMgr = TortaDorTools.GetOrAddComponent<ChangeControllerMgr>(gb);
        changeMgr.m_isWorldBossNPC = true;
        Animator anim = gb.GetComponent<Animator>();
        if (anim)
        {
            anim.enabled = true;
            anim.Play("idle", 0, 0f);
        }

        if (gb != null)
        {
            UVController[] uVCs = gb.GetComponentsInChildren<UVController>();
            for (int i = 0; uVCs != null && i < uVCs.Length; i++)
            {
                uVCs[i].enabled = false;
            }
        }

        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
        {
            Animator[] ams = gb.GetComponentsInChildren<Animator>();
            for (int i = 0; ams != null && i < ams.Length; i++)
            {
                ams[i].enabled = false;
            }

            HideParticleSystem(gb);
        }, 2);
    }

    /// <summary>
    /// GetComponentsInChildren without includeInactive finds only active particle systems,
    /// including one on the root itself. Deactivating the GameObject that holds each one also hides
    /// everything beneath that object.
    /// </summary>
    private void HideParticleSystem(GameObject gb)
    {
        ParticleSystem[] pss = gb.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; pss != null && i < pss.Length; i++)
        {
            NGUITools.SetActive(pss[i].gameObject, false);
        }
    }

    public virtual void PlayerMove(SceneObjectID id, Vector3 pos)
    {

    }

    /// <summary>
    /// Builds the key from both rid and type, so the same rid registered as a Player and as a Mount
    /// counts as two separate entries.
    /// </summary>
    public bool HasSceneObject(long rid, SceneObjectIDType objectType)
    {
        SceneObjectID id = new SceneObjectID(rid, objectType);
        return m_objects.ContainsKey(id);
    }
}
