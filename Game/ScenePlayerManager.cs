/*
 * Creates, moves, shows and removes other players' characters in a scene, keeping them in the
 * inherited m_objects dictionary keyed by SceneObjectID. CreateObject turns a ScenePlayerData into
 * a GameObject. It resolves a world position, builds the look through ChangeControllerMgr and
 * attaches a ScenePlayer. It then registers the player's behavior slots and transitions, stores it
 * and starts its entrance. PlayerMove, PlayerFishEnable and ShowOrHidenPlayers look the character
 * up by key and forward to the ScenePlayer. DestroyObject lets the ScenePlayer release first and
 * removes the entry only when that release calls back.
 */
using System;
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

public class ScenePlayerManager : SceneObjectManager
{
    private bool m_showOrHiden = true;

    public override void Init()
    {
        base.Init();
    }

    public override void Release()
    {
        base.Release();
    }

    public override void AddObject(SceneObjectID key, SceneObject value)
    {
        base.AddObject(key, value);
    }

    public override void DelObject(SceneObjectID key)
    {
        base.DelObject(key);
    }

    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// Positions for ids not in m_objects, or whose object is not a ScenePlayer, are dropped
    /// without a warning.
    /// </summary>
    public override void PlayerMove(SceneObjectID id, Vector3 pos)
    {
        if (!m_objects.ContainsKey(id))
        {
            return;
        }

        var scenePlayer = m_objects[id] as ScenePlayer;
        if (scenePlayer != null)
        {
            scenePlayer.AddPos(pos);
        }
    }

    //场景生成物体
    public override void CreateObjects(List<SceneObjectData> objectDatas, Transform rootTrans)
    {
        // CreateObject returns null for a key that is already present, so duplicate entries in the
        // list are skipped with a warning.
        foreach (var objectData in objectDatas)
        {
            CreateObject(objectData, rootTrans);
        }
    }

    public override SceneObject CreateObject(SceneObjectData objectData, Transform rootTrans, SceneType type = SceneType.JuXianZhuang)
    {
        var key = new SceneObjectID();
        key.rid = objectData.m_ID;
        // The key type comes from m_ObjectIdType when the data is ScenePlayerData and is 1
        // otherwise, so the same m_ID under different types gives separate keys.
        key.type = (SceneObjectIDType)(objectData is ScenePlayerData ? (int)(objectData as ScenePlayerData).m_ObjectIdType : 1);

        if (m_objects.ContainsKey(key))
        {
            CDebug.LogWarning("already had object");

            return null;
        }

        var data = objectData as ScenePlayerData;
        var scale = new Vector3(data.m_scale.x, data.m_scale.y, data.m_scale.z);
        var pos = Vector3.zero;
        // An all-zero position places the player at the scene's born point. Otherwise x and z are
        // divided by 100 while y is kept, and a y of 0 falls back to the born point's height:
        // m_pos (250, 0, -300) with a born height of 1.2 gives (2.5, 1.2, -3).
        if (data.m_pos.Equals(Vector3.zero))
        {
            pos = SceneManager.Instance.SceneBornPoint;
        }
        else
        {
            var posY = SceneManager.Instance.SceneBornPoint.y;
            if (data.m_pos.y != 0)
            {
                posY = data.m_pos.y;
            }
            pos = new Vector3(data.m_pos.x / 100f, posY, data.m_pos.z / 100f);
        }

        var rot = data.m_rotation;
        var go = CreateObject(data.m_model, data.m_ID.ToString(), rootTrans, pos, scale, rot);

        go.tag = "Enemy";

        go.transform.GetTrans("MeshRenderer");

        var meshRenderer = go.GetOrAddComponent<AnimMgr>();
        meshRenderer.m_playerId = objectData.m_ID;
        var changeController = go.GetOrAddComponent<ChangeControllerMgr>();

        GameRoot.GetGameSystem<ResourceSys>();
        var resItem = EquipSys.GetEquipConfig(data.m_weapon);

        // When no equip config exists for m_weapon, the data itself is overwritten with a fixed
        // default weapon id, so the data later passed to sp.Init carries that id too.
        if (resItem == null)
        {
            data.m_weapon = 809000;
        }

        var weapon = new EquipData(data.m_weapon);
        weapon.m_UseWeaponAvatarID = data.m_useWeaponAvatarID;
        changeController.m_weapon = weapon;
        changeController.m_isInScene = true;
        changeController.m_isSelf = false;
        changeController.m_playerId = objectData.m_ID;

        // RoleSex starts at 1 and is replaced by the avatar config's sex only when that config is
        // found below.
        changeController.RoleSex = 1;
        // Wing level is derived from the shown wing advance: an advance of 3 gives 3 * 10 + 10 =
        // 40.
        changeController.m_wingLev = data.m_curShowWingAdv * 10 + 10;
        changeController.m_wingAdv = data.m_curShowWingAdv;
        changeController.m_wingHide = data.m_wingHide;
        changeController.m_clothesHoleLevel = data.m_clothesHoleLevel;
        changeController.m_elseClothesId = data.m_avatar;

        if (data.m_horseInfo != null)
        {
            changeController.InitMountInfo(data.m_horseInfo.id, data.m_horseInfo.evolution);
        }

        var fuWenNumBuff = ResourceSys.Instance.GetEntry<ResFuWenNumBuffList>(data.m_fuwenBufID) as ResFuWenNumBuff;
        if (fuWenNumBuff != null)
        {
            changeController.m_fuwenDragFxName = fuWenNumBuff.fxName;
        }

        var resAvatar = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(data.m_avatar) as ResAvatar;
        if (resAvatar != null)
        {
            changeController.RoleSex = resAvatar.sex;
        }
        // Init runs only after every look field, including mount, effect name and sex, has been
        // set.
        changeController.Init();

        var sp = go.GetOrAddComponent<ScenePlayer>();
        sp.Init(data, key);

        // Each behavior type is paired with an integer for the ScenePlayer's slot table, and only
        // these types are registered.
        sp.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>() {
            { SceneObjectBehaviorType.PlayerEnter1, 1},
            { SceneObjectBehaviorType.PlayerMove1, 3},
            { SceneObjectBehaviorType.PlayerIdle1, 2},
            { SceneObjectBehaviorType.PlayerMountMove1,3},
            { SceneObjectBehaviorType.PlayerMountIdle1, 2},
            { SceneObjectBehaviorType.PlayerMountStandby1, 6},
            { SceneObjectBehaviorType.PlayerLeave1, 1},
            { SceneObjectBehaviorType.PlayerFishSitdown, 1},
            { SceneObjectBehaviorType.PlayerFishStand, 1},
            { SceneObjectBehaviorType.PlayerFishStop, 1},
            { SceneObjectBehaviorType.PlayerFishCast, 1},
            { SceneObjectBehaviorType.PlayerFishFinishup, 1}
        });

        // Each list of behavior types is paired with the single type it leads to in the
        // ScenePlayer's transition queue.
        sp.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>() {
            { new List<SceneObjectBehaviorType>() { SceneObjectBehaviorType.PlayerFishFinishup, SceneObjectBehaviorType.PlayerMove1 },SceneObjectBehaviorType.PlayerIdle1 },
            { new List<SceneObjectBehaviorType>() { SceneObjectBehaviorType.PlayerMountMove1 }, SceneObjectBehaviorType.PlayerMountIdle1 },
            { new List<SceneObjectBehaviorType>() { SceneObjectBehaviorType.PlayerFishCast }, SceneObjectBehaviorType.PlayerFishStand },
            { new List<SceneObjectBehaviorType>() { SceneObjectBehaviorType.PlayerFishSitdown },SceneObjectBehaviorType.PlayerFishCast },
            { new List<SceneObjectBehaviorType>() { SceneObjectBehaviorType.PlayerFishStop },SceneObjectBehaviorType.PlayerFishFinishup },
        });

        // Clicking stays off until the entrance behavior ends and its callback turns it on.
        sp.SetCanBeClicked(false);

        // The player is stored before its visibility is applied, so a later ShowOrHidenPlayers
        // reaches it.
        AddObject(key, sp);

        sp.ShowOrHidenPlayer(SceneManager.Instance.m_showOtherPeople);

        // Special players go straight to idle with no callback, so they get no shader controller,
        // stay unclickable and do not resume fishing here.
        if (data.m_isSpecialPlayer == true)
        {
            sp.ActivationBehavior(SceneObjectBehaviorType.PlayerIdle1);
        }
        else
        {
            sp.ActivationBehavior(SceneObjectBehaviorType.PlayerEnter1, () =>
            {
                sp.AddShaderController();
                sp.SetCanBeClicked(true);

                //如果是钓鱼状态进来
                if (data.m_state == 1)
                {
                    //开始钓鱼  钓鱼状态
                    sp.HanleSelfStartFish(2, 1);
                }
            });
        }

        return sp;
    }

    public override void DestroyObject(SceneObjectID id)
    {
        if (!m_objects.ContainsKey(id))
        {
            CDebug.LogWarning("no this object");
            return;
        }

        // The entry stays in m_objects while the ScenePlayer releases and is removed only when
        // Release invokes the callback.
        var scene_player = m_objects[id] as ScenePlayer;

        scene_player.Release(() =>
  {
      ReadyForDestroyObject(id);
  });
    }

    void ReadyForDestroyObject(SceneObjectID id)
    {
        base.DestroyObject(id);
    }


    /// <summary>
    /// 其他角色 钓鱼状态
    /// </summary>
    public void PlayerFishEnable(long id, int state, int fish = 1)
    {

        // The key type is always Player, so a character stored under another key type is reported
        // as missing.
        var key = new SceneObjectID();
        key.rid = id;
        key.type = SceneObjectIDType.Player;
        if (!m_objects.ContainsKey(key))
        {
            CDebug.LogWarning("no this object");
            return;
        }

        var scene_play = m_objects[key] as ScenePlayer;
        scene_play.HanleSelfStartFish(state, fish);
    }


    public void ShowOrHidenPlayers(bool state)
    {
        var iter = m_objects.GetEnumerator();
        ScenePlayer scene_player = null;
        while (iter.MoveNext())
        {
            scene_player = iter.Current.Value as ScenePlayer;
            if (scene_player != null)
            {
                scene_player.ShowOrHidenPlayer(state);
            }
        }
    }
}
