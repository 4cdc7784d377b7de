/*
 * Builds and tracks the local player's own character. Init subscribes to the weapon-change event,
 * which reapplies the weapon, and to a fishing event that can return the character to idle.
 * CreateObject picks a spawn point from the map's player points, creates the model and records
 * that point as the scene's born point. It fills a ScenePlayerData from the account, clothes,
 * title, guild and equipment systems and registers behaviors through InitBehaviour before the
 * entrance plays. The character is held in m_self, which the other methods use directly instead of
 * looking it up in m_objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using tools;
using MapData = tools.MapData;
using UnityEngine;

public class SceneSelfManager : SceneObjectManager
{
    private SceneSelf m_self;

    /// <summary>
    /// Reads through m_self, so CreateObject or InitBehaviour must have set the character first.
    /// </summary>
    public ScenePlayerData SelfData
    {
        get
        {
            return m_self.SelfData;
        }
    }

    public SceneSelf SelfOB { get { return m_self; } }

    public override void Init()
    {
        base.Init();

        EventSys.Instance.AddHander(EEventType.WeaponChange, (eventId, param1, param2) =>
        {
            SetWeapon(true);
        });

        EventSys.Instance.AddHander(EEventType.Juxian_Msg_ShowFishHidenJuxian, (eventid, p1, p2) =>
        {
            SelfIdle(p1);
        });
    }

    void SelfIdle(object p1)
    {
        // Only a boxed true acts; false, null or a non-bool parameter leaves the current behavior
        // unchanged. A mounted character goes to the mount idle instead of the normal idle.
        if (p1 is bool && (bool)p1)
        {
            if (MountSys.Instance.m_selfOnMount)
            {
                m_self.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1, null, true);
            }
            else
            {
                m_self.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfIdle1, null, true);
            }


        }
    }

    private string m_lastAvatarName = "";
    /// <summary>
    /// Root transform from the last CreateObject, reused when ChangeCloths rebuilds the character.
    /// </summary>
    private Transform m_rootTrans;

    //场景生成自己
    public override SceneObject CreateObject(Transform rootTrans)
    {
        return CreateObject(rootTrans, Vector3.zero, SceneBornType.Common);
    }

    void SetWeapon(bool auto = false)
    {
        // The weapon is left as it is when no character exists, in a PVE team outside the running
        // map, or during the world boss and guild war game types.
        if (m_self == null)
        {
            return;
        }

        if (PveTeamSys.Instance.CheckISPveTeam()
            && !CPveTeamRuningMap.Instance.CheckInRunningMap())
        {
            return;
        }

        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState)
        {
            if (GameState.GetGameType() == GameType.TYPE_WorldBoss || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity
                || GameState.GetGameType() == GameType.TYPE_GuildWarBattle
                )
            {
                return;
            }
        }
        var changeCtrl = m_self.gameObject.GetOrAddComponent<ChangeControllerMgr>();
        changeCtrl.m_isInScene = true;
        changeCtrl.m_isSelf = true;
        changeCtrl.m_playerId = CAccMgr.Instance.RID;
        changeCtrl.RoleSex = CAccMgr.Instance.Sex;

        changeCtrl.m_wingHide = CClothesSys.Instance.m_wingHide;
        // From the weapon-change event only the weapon is swapped in place; at creation the whole
        // ChangeControllerMgr is initialised.
        if (auto)
        {
            changeCtrl.ChangeWeaponInScene();
        }
        else
        {
            changeCtrl.Init();
        }

        SelfIdle(true);
    }

    /// <summary>
    /// 当前场景自己模型不一致时切换并保留动作信息
    /// </summary>
    void ChangeCloths(EEventType eventId, object param1, object param2)
    {

        // Does nothing outside the JuXianZhuang state.
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
        {
            var key = new SceneObjectID();
            key.rid = CAccMgr.Instance.RID;
            key.type = SceneObjectIDType.Self;

            // Position, local rotation and parent are captured before DestroyObject so the new
            // model can take them over.
            var pos = m_self.gameObject.transform.position;
            var eulerAngles = m_self.gameObject.transform.localEulerAngles;
            var parent = m_self.transform.parent;

            DestroyObject(key);
            // The captured position is passed as toPos, so it beats the spawn point unless a
            // pending team position is set.
            var obj = CreateObject(m_rootTrans, pos);
            obj.transform.parent = parent;
            //通知宠物跟随目标发生改变
            EventSys.Instance.AddEventNow(EEventType.Juxian_Msg_ChangePetFollowTarget, obj.transform);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfEnterScene, obj);

            // Rotation is restored after creation because CreateObject applies the spawn point's
            // rotation.
            if (m_self != null)
            {
                m_self.gameObject.transform.localEulerAngles = eulerAngles;
            }
        }
    }


    public SceneObject CreateObject(Transform rootTrans, Vector3 toPos, SceneBornType type = SceneBornType.Common)
    {
        // Stored first, so it is kept even when no spawn point exists and null is returned.
        m_rootTrans = rootTrans;
        var points = new List<MapData.ReqMapItem>();
        SceneManager.GetMapItem(ref points, PointType.PT_Player);
        if (points.Count <= 0)
        {
            CDebug.LogError("scene no player");
            return null;
        }
        var avatarName = GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName();

        m_lastAvatarName = avatarName;

        // The born type is 1-based: a value of 1 picks points[0]. A type larger than the number of
        // points throws.
        var point = points[(int)type - 1];
        var pos = point.m_position.Vector3();


        // Position order: the spawn point, then a non-zero toPos, then a non-zero pending team
        // position, which is cleared so it applies only once.
        if (toPos != Vector3.zero)
        {
            pos = toPos;
        }


        if (JuXianState.TeamFubenPosition != Vector3.zero)
        {
            pos = JuXianState.TeamFubenPosition;
            JuXianState.TeamFubenPosition = Vector3.zero;
        }



        var go = CreateObject(avatarName, "player", rootTrans, pos, point.m_scale.Vector3(), point.m_rotation.Vector3());

        go.tag = "Player";
        go.layer = LayerMask.NameToLayer("Player");

        // The born point is always the spawn point's own position, not the possibly overridden
        // one; other players sent with a zero position are placed there.
        SceneManager.Instance.SceneBornPoint = point.m_position.Vector3();

        go.transform.GetTrans("MeshRenderer");
        go.GetOrAddComponent<ShaderController>();

        var animMgr = go.GetOrAddComponent<AnimMgr>();
        animMgr.m_playerId = CAccMgr.Instance.RID;


        // m_self is assigned before SetWeapon, which returns early while m_self is null.
        m_self = go.GetOrAddComponent<SceneSelf>();

        SetWeapon(false);

        var data = new ScenePlayerData();
        data.m_ID = CAccMgr.Instance.RID;
        data.m_name = CAccMgr.Instance.Name;
        data.m_model = CClothesSys.Instance.getCurClothesModelName();
        // The data records the spawn point's position, not where the model was actually placed.
        data.m_pos = point.m_position.Vector3();
        data.m_VIP = VipSys.Instance.GetVipLv();
        data.m_wingHide = CClothesSys.Instance.m_wingHide;

        var titleData = CPlayerTitleSys.Instance.GetCurEquipTitle();
        if (titleData != null && titleData.m_resData != null)
        {
            data.m_titleID = titleData.m_resData.ID;
        }
        else
        {
            // 0 is stored when no title is equipped.
            data.m_titleID = 0;
        }

        data.m_fuwenBufID = CFuWenSys.Instance.GetSelfFuWenDragBuffID();

        if (GuildSys.Instance.getGuildInfo() != null)
        {
            data.m_guildName = GuildSys.Instance.getGuildInfo().name;
        }

        // Weapon fields keep their defaults when there is no normal main weapon.
        if (EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal) != null)
        {
            data.m_weapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal).m_equipID.equip_id;
            data.m_useWeaponAvatarID = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal).m_UseWeaponAvatarID;
        }

        data.m_avatar = CClothesSys.Instance.getCurClothesId();
        data.m_moveSpeed = 0;

        var id = new SceneObjectID();
        id.rid = CAccMgr.Instance.RID;
        id.type = SceneObjectIDType.Self;
        m_self.Init(data, id);
        InitBehaviour(m_self, id);

        m_self.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfEnter1);
        return m_self;
    }


    public void InitBehaviour(SceneSelf self, SceneObjectID id)
    {
        // Also replaces m_self, so an existing SceneSelf can be attached this way.
        m_self = self;
        m_self.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>() {
            { SceneObjectBehaviorType.SelfEnter1, 1},
            {SceneObjectBehaviorType.SelfMove1,7},
            {SceneObjectBehaviorType.SelfIdle1,6},
            {SceneObjectBehaviorType.SelfMountMove1,7},
            { SceneObjectBehaviorType.SelfMountIdle1, 6},
            {SceneObjectBehaviorType.SelfMountStandby1, 8},
            {SceneObjectBehaviorType.SelfLeave1, 1},
            {SceneObjectBehaviorType.FishSitDown, 2},
            {SceneObjectBehaviorType.FishStand, 8},
            {SceneObjectBehaviorType.FishStop, 2},
            {SceneObjectBehaviorType.FishRisetothebait, 21},
            {SceneObjectBehaviorType.FishCast, 9},
            {SceneObjectBehaviorType.FishFinishUp,2},
            {SceneObjectBehaviorType.FishStopStand,2},
            {SceneObjectBehaviorType.PlayerMove1,2},
        });
        
        m_self.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>() {
            { new List<SceneObjectBehaviorType>() { SceneObjectBehaviorType.SelfEnter1,SceneObjectBehaviorType.SelfIdle1,SceneObjectBehaviorType.SelfMove1,SceneObjectBehaviorType.FishFinishUp,SceneObjectBehaviorType.PlayerMove1 },SceneObjectBehaviorType.SelfIdle1 },
            { new List<SceneObjectBehaviorType>() { SceneObjectBehaviorType.SelfMountMove1 }, SceneObjectBehaviorType.SelfMountIdle1 },
            { new List<SceneObjectBehaviorType>() {SceneObjectBehaviorType.FishRisetothebait,SceneObjectBehaviorType.FishCast}, SceneObjectBehaviorType.FishStand },
            { new List<SceneObjectBehaviorType>() {SceneObjectBehaviorType.FishSitDown },SceneObjectBehaviorType.FishCast },
            { new List<SceneObjectBehaviorType>() {SceneObjectBehaviorType.FishStop },SceneObjectBehaviorType.FishStopStand },
        });

        // In scene types 2, 3 and 4 the character is not added to m_objects; methods here that go
        // through m_self still reach it.
        if (SceneManager.Instance.m_curSceneType != 4 && SceneManager.Instance.m_curSceneType != 3 && SceneManager.Instance.m_curSceneType != 2)
        {
            AddObject(id, self);
        }
    }

    public bool IsSelfMoved()
    {
        // Returns false instead of failing when the character is missing.
        if (NullUtil.IsNull(m_self))
        {
            return false;
        }

        return m_self.IsMoved();
    }

    public void SyncSelfPos()
    {
        m_self.SyncPos();
    }

    public override void Clear()
    {

        // The character is released before the base class clears its stored objects.
        if (m_self != null)
        {

            m_self.Release();
        }

        base.Clear();
    }

    public void EnableSelfFishAnimation(int state, int index)
    {
        if (m_self != null)
            m_self.HanleSelfStartFish(state, index);

    }


    public Vector3 ToFishPlaceLine()
    {
        return m_self.HanldeToPlace();

    }


    public bool ToPointPosition(Vector3 vec)
    {
        // Moves the transform directly; returns false when no character exists.
        if (m_self != null)
        {
            m_self.transform.position = vec;
            return true;
        }
        return false;
    }

    public bool IsSelfNavMove()
    {
        // True while IsNavLook is positive.
        return m_self.IsNavLook > 0;
    }

    public override void PlayerMove(SceneObjectID id, Vector3 pos)
    {
        // Only a key of type Self with the current account's RID moves the character; any other id
        // is ignored.
        if (id.type != SceneObjectIDType.Self || id.rid != CAccMgr.Instance.RID)
        {
            return;
        }
        if (m_self != null)
        {
            m_self.AddPos(pos);
        }
    }
}
