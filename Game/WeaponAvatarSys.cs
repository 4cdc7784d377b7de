/*
 * Tracks the player's weapon skins, each identified by type*1000+level, and keeps per-ID state
 * (owned, activated, worn, expiry) next to the config row for that ID. InitWeaponAvatarData
 * rebuilds everything from the config table and a server snapshot, and WhenGetWeaponAvatar applies
 * single-grant pushes. Timed skins get timer callbacks that revoke them once expired; inside the
 * game state, the server check for an expiry waits until that state is left. Wear requests go to
 * the server, and m_wearIdDic (type to worn ID) changes only on an OK reply. The remaining methods
 * read this state to produce attribute sums, buff lists and red-point flags.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;
using ProtoBuf;


public class WeaponAvatarSys : ISystem
{
    #region 定义

    /// <summary>
    /// Runtime state of one skin ID. m_endTime is -1 for permanent ownership and 0 until a timed
    /// grant sets it; otherwise it holds the expiry, which is compared against
    /// TimerSys.Instance.GetCurrentDateTime().
    /// </summary>
    public class WeaponAvatarItemData
    {
        public int m_Id; //当前avatar

        public bool m_isWear; //当前武器是否正在穿戴
        public bool m_isOwn;
        public bool m_isActivated;
        public int m_endTime;

        public WeaponAvatarItemData(int id)
        {
            m_Id = id;
            m_isWear = false;
            m_isOwn = false;
            m_isActivated = false;
            m_endTime = 0;
        }
    }

    //当前武器正在穿戴ID
    private Dictionary<int, int> m_wearIdDic = new Dictionary<int, int>();

    //所有武器avatar 配置表
    private Dictionary<int, WeaponAvatarItemData> m_weaponAvatarDataDic = new Dictionary<int, WeaponAvatarItemData>();
    /// <summary>
    /// Config rows keyed by ID, filled alongside m_weaponAvatarDataDic from the resource table.
    /// </summary>
    private Dictionary<int, ResWeaponAvatar> m_weaponAvatarInfoDic = new Dictionary<int, ResWeaponAvatar>();

    /// <summary>
    /// Newly obtained skins that drive the red-point hint. WhenGetWeaponAvatar adds entries;
    /// wearing through ActivateWeaponAvatar or losing a skin removes them, and ClearRedData removes
    /// all of them.
    /// </summary>
    private List<WeaponAvatarItemData> m_RedPointLogicData = new List<WeaponAvatarItemData>();

    /// <summary>
    /// IDs whose timer expired while in the game state. CheckAvatarLoseWhenLeaveGameState asks the
    /// server once if this list is non-empty.
    /// </summary>
    private List<int> m_weaponAvatarEndCheckList = new List<int>();

    /// <summary>
    /// Level boundary between permanent and timed levels. A push above it is handled like a timed
    /// grant, and GetBestActiveWeaponAvatarForver only considers levels below it.
    /// </summary>
    private const int m_weaponForeverMaxLevel = 100;
    /// <summary>
    /// Best permanent ID per type, used as the fallback when a worn timed skin expires. Reset and
    /// InitWeaponAvatarData leave it untouched, so entries persist until overwritten.
    /// </summary>
    private Dictionary<int, int> m_curForeverMaxLevelDic = new Dictionary<int, int>();
    #endregion

    public static WeaponAvatarSys Instance = null;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Subscribes to server change pushes and to leaving the game state, where deferred expiry
    /// checks are flushed.
    /// </summary>
    public override void Init()
    {
        base.Init();

        GameRoot.GetGameSystem<CNetSys>()
            .registerMsgDeal(CS_CMD.CS_LOGIC_CMD_WEAPON_AVATAR_CHANGE_PUSH, WhenGetWeaponAvatar);

        EventSys.Instance.AddHander(EEventType.GameStateLeave, (eventid, o1, o2) => {
            CheckAvatarLoseWhenLeaveGameState();
        });
    }

    /// <summary>
    /// Clears all per-session collections except the permanent-level cache.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_wearIdDic.Clear();
        m_weaponAvatarDataDic.Clear();
        m_weaponAvatarInfoDic.Clear();
        m_weaponAvatarEndCheckList.Clear();
        m_RedPointLogicData.Clear();
    }

    #region ID与Type/Level 转化
    /// <summary>
    /// Packs type and level into one ID; for example, type 3 and level 5 give 3005. Level must stay
    /// below 1000 to decode back.
    /// </summary>
    public int GetWeaponAvatarID(int type, int level)
    {
        return type * 1000 + level;
    }

    /// <summary>
    /// Inverse of GetWeaponAvatarID by integer division: 3005 gives type 3, level 5.
    /// </summary>
    public void GetTypeAndLevelByID(int id, out int type, out int level)
    {
        level = id % 1000;
        type = id / 1000;
    }
    #endregion

    #region 功能性函数
    /// <summary>
    /// Every config row gets a fresh unowned entry, so earlier owned and worn flags are dropped.
    /// Dictionary.Add throws if the table holds a duplicate ID.
    /// </summary>
    public void InitWeaponAvatarData(SCPackage msg)
    {
        m_wearIdDic.Clear();
        m_weaponAvatarDataDic.Clear();
        m_weaponAvatarInfoDic.Clear();
        Dictionary<object, IExtensible> waDic =
            GameRoot.GetGameSystem<ResourceSys>().GetTable<ResWeaponAvatarList>();

        foreach (var pair in waDic)
        {
            var res = pair.Value as ResWeaponAvatar;
            m_weaponAvatarDataDic.Add(res.ID, new WeaponAvatarItemData(res.ID));
            m_weaponAvatarInfoDic.Add(res.ID, res);
        }

        // Without server data, the maps still hold the full config with nothing owned.
        if(msg == null || msg.body == null || msg.body.weaponAvatarDataRsp == null)
        {
            Debug.Log("WeaponAvatarDataInit Null!");
            return;
        }

        {
            SCWeaponAvatarDataRsp dataRsp = msg.body.weaponAvatarDataRsp;
            UpdateWeaponAvatarDataState(dataRsp);
        }
    }

    /// <summary>
    /// Applies a full server snapshot in three passes: permanent grants, then timed grants, then
    /// worn skins. The order matters because timed grants skip IDs the first pass has already made
    /// permanent.
    /// </summary>
    public void UpdateWeaponAvatarDataState(SCWeaponAvatarDataRsp netData)
    {
        for (int i = 0; netData.free != null && i < netData.free.Count; i++)
        {
            // Records the permanent level per type as the best permanent ID; for example, type 2
            // at level 4 stores 2004.
            if (m_curForeverMaxLevelDic.ContainsKey(netData.free[i].type))
            {
                m_curForeverMaxLevelDic[netData.free[i].type] = GetWeaponAvatarID(netData.free[i].type, netData.free[i].level);
            }
            else
            {
                m_curForeverMaxLevelDic.Add(netData.free[i].type, GetWeaponAvatarID(netData.free[i].type, netData.free[i].level));
            }
            // A permanent level implies all lower levels, so type 2 at level 4 marks 2001 through
            // 2004 as owned with end time -1.
            for(int j = 1; j <= netData.free[i].level; ++j)
            {
                int id = GetWeaponAvatarID(netData.free[i].type, j);
                WeaponAvatarItemData data = null;
                if (m_weaponAvatarDataDic.ContainsKey(id))
                {
                    data = m_weaponAvatarDataDic[id];
                }
                else
                {
                    // An ID missing from the config still gets a state entry here, but has no row
                    // in m_weaponAvatarInfoDic.
                    data = new WeaponAvatarItemData(id);
                    m_weaponAvatarDataDic.Add(id, data);
                }
                data.m_isOwn = true;
                data.m_isActivated = true;
                data.m_endTime = -1;
            }
        }

        for (int i = 0; netData.limit != null && i < netData.limit.Count; i++)
        {
            for (int j = 0; netData.limit[i].list != null && j < netData.limit[i].list.Count; j++)
            {
                int id = GetWeaponAvatarID(netData.limit[i].type, netData.limit[i].list[j].level);
                WeaponAvatarItemData data = null;
                if (m_weaponAvatarDataDic.ContainsKey(id))
                {
                    data = m_weaponAvatarDataDic[id];
                }
                else
                {
                    data = new WeaponAvatarItemData(id);
                    m_weaponAvatarDataDic.Add(id, data);
                }

                // A permanent skin is never turned back into a timed one.
                if (data != null && data.m_endTime == -1)
                {
                    continue;
                }

                // Only a later expiry replaces the stored one, and each raise schedules another
                // timer. Earlier timers then do nothing, because WhenLoseWeaponAvatar returns
                // while the end time is still in the future.
                if (data.m_endTime < netData.limit[i].list[j].time)
                {
                    data.m_endTime = netData.limit[i].list[j].time;
                    AddWeaponAvatarEndTimeEvent(id);
                }
                data.m_isOwn = true;
                data.m_isActivated = true;
            }
        }

        for (int i = 0; netData.use != null && i < netData.use.Count; i++)
        {
            int id = GetWeaponAvatarID(netData.use[i].type, netData.use[i].level);
            // Worn IDs unknown to the state map are ignored, and this pass never clears existing
            // m_isWear flags.
            if(m_weaponAvatarDataDic.ContainsKey(id))
            {
                m_weaponAvatarDataDic[id].m_isWear = true;
                if (m_wearIdDic.ContainsKey(netData.use[i].type))
                {
                    m_wearIdDic[netData.use[i].type] = id;
                }
                else
                {
                    m_wearIdDic.Add(netData.use[i].type, id);
                }
            }
        }
    }

    /// <summary>
    /// Push handler for a single grant. It marks IDs owned, collects the ones not owned before for
    /// the red point, and raises the ownership and red-point update events whenever the push
    /// carries data.
    /// </summary>
    public void WhenGetWeaponAvatar(SCPackage msg)
    {
        if(msg == null || msg.body == null 
            || msg.body.weaponAvatarPush == null)
        {
            Debug.Log("WeaponAvatarDataGet Null!");
            return;
        }
        SCWeaponAvatarChangePush push = msg.body.weaponAvatarPush;
        
        //光效状态只闪新激活的最大等级
        int redBeginLevel = 1;

        // Timed grants, and levels above the permanent boundary, touch only the pushed level.
        // Permanent grants walk up from level 1 and update the best permanent ID. For example, a
        // permanent push of type 2 level 3 marks 2001–2003, while a timed push of type 2 level 5
        // marks only 2005.
        if(push.time > 0 || push.level > m_weaponForeverMaxLevel)
        {
            redBeginLevel = push.level;
        }
        else
        {
            if (m_curForeverMaxLevelDic.ContainsKey(push.type))
            {
                m_curForeverMaxLevelDic[push.type] = GetWeaponAvatarID(push.type, push.level);
            }
            else
            {
                m_curForeverMaxLevelDic.Add(push.type, GetWeaponAvatarID(push.type, push.level));
            }
        }

        bool bGetSucc = false;

        for (int i = redBeginLevel; i <= push.level; ++i)
        {
            int id = GetWeaponAvatarID(push.type, i);
            if (!m_weaponAvatarDataDic.ContainsKey(id))
            {
                Debug.Log("Get WA NO This ID");
                continue;
            }
            // Only skins not already owned count as new. Re-granting an owned skin adds no red
            // point and raises no combat-value event.
            if (!m_weaponAvatarDataDic[id].m_isOwn)
            {
                bGetSucc = true;
                m_RedPointLogicData.Add(m_weaponAvatarDataDic[id]);
            }
            m_weaponAvatarDataDic[id].m_isOwn = true;
            m_weaponAvatarDataDic[id].m_isActivated = true;
            // A grant without a time makes the skin permanent. A timed grant extends a
            // non-permanent skin only if its expiry is later, and then schedules a timer.
            if (push.time <= 0)
            {
                m_weaponAvatarDataDic[id].m_endTime = -1;
            }
            else if (m_weaponAvatarDataDic[id].m_endTime != -1 && m_weaponAvatarDataDic[id].m_endTime < push.time)
            {
                m_weaponAvatarDataDic[id].m_endTime = push.time;
                AddWeaponAvatarEndTimeEvent(id);
            }
        }

        if(bGetSucc)
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null);
        }

        EventSys.Instance.AddEvent(EEventType.ChangeOwnWeaponAvatar, null);
        EventSys.Instance.AddEvent(EEventType.UI_MSG_RoleRedPointUpdate);
    }

    /// <summary>
    /// Returns the live list, so callers see and can change the red-point state directly.
    /// </summary>
    public List<WeaponAvatarItemData> GetReadPointData()
    {
        return m_RedPointLogicData;
    }

    /// <summary>
    /// Schedules an expiry callback only when the stored end time is still ahead of the timer's
    /// current time. When it fires, WhenLoseWeaponAvatar revokes the skin. Outside the game state
    /// the server is checked at once; otherwise the ID is queued until that state is left.
    /// </summary>
    private void AddWeaponAvatarEndTimeEvent(int id)
    {
        var data = GetWeaponAvatarDataById(id);
        TimerSys.CallBack cb = null; 
        if(data != null && data.m_endTime > TimerSys.Instance.GetCurrentDateTime())
        {
            cb = () =>
            {
                WhenLoseWeaponAvatar(id);
                if (GameRoot.Instance.GetCurStateType() != EGameStateType.GameState)
                {
                    CheckAvatarLose();
                    return;
                }
                m_weaponAvatarEndCheckList.Add(id);
            };
            TimerSys.Instance.AddTimerEventByDestTime(cb, data.m_endTime); 
        }
    }

    /// <summary>
    /// Revokes an expired timed skin locally. It returns early if the ID is unknown, not owned,
    /// permanent or not yet expired, which turns repeated or outdated timers into no-ops.
    /// </summary>
    public void WhenLoseWeaponAvatar(int id)
    {
        if(!m_weaponAvatarDataDic.ContainsKey(id))
        {
            Debug.LogError("Get WA NO This ID");
            return;
        }
        if (!m_weaponAvatarDataDic[id].m_isOwn || m_weaponAvatarDataDic[id].m_endTime == -1 || m_weaponAvatarDataDic[id].m_endTime> TimerSys.Instance.GetCurrentDateTime())
        {
            Debug.Log("Lose WA NO Own");
            return;
        }

        m_weaponAvatarDataDic[id].m_isOwn = false;
        m_weaponAvatarDataDic[id].m_isActivated = false;
        RemoveReadData(id);

        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat);

        if(m_weaponAvatarDataDic[id].m_isWear)
        {
            // If the wear map does not list this ID, it stops here, and neither the wear-change
            // nor the weapon-change events are raised.
            if(!m_wearIdDic.ContainsValue(id))
            {
                Debug.Log("WTF,Bu Tong Bu");
                return;
            }
            // The worn skin of this type falls back to the best permanent one; if none exists the
            // type is removed from the wear map and nothing is marked worn.
            int type = m_weaponAvatarInfoDic[id].type;
            m_weaponAvatarDataDic[id].m_isWear = false;
            int bestId = GetBestActiveWeaponAvatarForver(type);

            // GetBestActiveWeaponAvatarForver returns 0 when nothing qualifies. A returned ID with
            // no state entry removes the type from the wear map.
            if (m_weaponAvatarDataDic.ContainsKey(bestId))
            {
                m_wearIdDic[type] = bestId;
                m_weaponAvatarDataDic[bestId].m_isWear = true;
            }
            else
            {
                m_wearIdDic.Remove(type);
            }
            
            EventSys.Instance.AddEvent(EEventType.ChangeWearWeaponAvatar);
            EventSys.Instance.AddEvent(EEventType.UI_MSG_ChangeMainWeapon, true);
        }

        EventSys.Instance.AddEvent(EEventType.ChangeActivateWeaponAvatar, false, id);
        EventSys.Instance.AddEvent(EEventType.WeaponChange);
    }

    /// <summary>
    /// Returns the cached best permanent ID for the type without rechecking it. Otherwise it scans
    /// that type's config rows for activated skins below the permanent boundary and keeps the
    /// highest level; activated levels 1, 3 and 150 give type*1000+3. A result of 0 means none and
    /// is not cached.
    /// </summary>
    public int GetBestActiveWeaponAvatarForver(int type)
    {
        if(m_curForeverMaxLevelDic.ContainsKey(type))
        {
            return m_curForeverMaxLevelDic[type];
        }
        var dicIter = m_weaponAvatarInfoDic.GetEnumerator();
        int BestId = 0;
        int BestLv = 0;
        while (dicIter.MoveNext())
        {
            if (dicIter.Current.Value.type == type)
            {
                if (m_weaponAvatarDataDic.ContainsKey(dicIter.Current.Value.ID))
                {
                    if(m_weaponAvatarDataDic[dicIter.Current.Value.ID].m_isActivated)
                    {
                        //及时启动最大等级武器，置为临时武器Avatar，超过时效会回去
                        //永久等级为100，超时永久版本重新生效，临时版本消失
                        if (dicIter.Current.Value.level > BestLv && dicIter.Current.Value.level < m_weaponForeverMaxLevel)
                        {
                            BestLv = dicIter.Current.Value.level;
                            BestId = dicIter.Current.Value.ID;
                        }
                    }
                }
            }
        }
        if(BestId != 0)
        {
            m_curForeverMaxLevelDic[type] = BestId;
        }
        return BestId;
    }
    #endregion

    #region 网络协议接口
    /// <summary>
    /// Sends a wear request for an owned, activated skin that is not already worn; a refused ID
    /// shows a tip and sends nothing. On an OK reply it moves the worn flag from the previous skin
    /// of that type, clears the ID's red point and shows a tip, then calls cb. Other replies change
    /// nothing and skip cb.
    /// </summary>
    public void ActivateWeaponAvatar(int id, Action cb = null)
    {
        if (!m_weaponAvatarDataDic.ContainsKey(id))
        {
            Debug.Log("Active NO This ID");
            return;
        }
        if (!m_weaponAvatarDataDic[id].m_isOwn || !m_weaponAvatarDataDic[id].m_isActivated)
        {
            Debug.Log("Not Own Or Is Act");
            WindowRoot.ShowTips(2517);
            return;
        }
        if (m_weaponAvatarDataDic[id].m_isWear)
        {
            return;
        }

        CSPackageBody msg = new CSPackageBody();
        msg.weaponAvatarSetReq = new CSWeaponAvatarSetReq();
        int type = 0;
        int level = 0;
        // Type and level are decoded from the ID, so the request and the wear-map key share the
        // ID's type.
        Instance.GetTypeAndLevelByID(id, out type, out level);
        msg.weaponAvatarSetReq.type = type;
        msg.weaponAvatarSetReq.level = level;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_WEAPON_AVATAR_SET, msg,
            (SCPackage msgReturn) =>
            {
                if (msgReturn.head.errno == (int)CEZFun_ErrorCode.OK)
                {
                    m_weaponAvatarDataDic[id].m_isWear = true;

                    //根据武器Set，寻找原有装备的武器Avatar，去掉isWear
                    if (m_wearIdDic.ContainsKey(type))
                    {
                        int preId = m_wearIdDic[type];
                        m_weaponAvatarDataDic[preId].m_isWear = false;
                        m_wearIdDic[type] = id;
                    }
                    else
                    {
                        m_wearIdDic.Add(type, id);
                    }
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
                    EventSys.Instance.AddEvent(EEventType.WeaponChange);

                    RemoveReadData(id);

                    WindowRoot.ShowTips(TextData.GetText(2515));

                    if(cb != null)
                    {
                        cb();
                    }
                }
            });
    }

    //防止因为离开游戏界面导致失效时间没有触发，每次离开游戏界面都检查一次
    public void CheckAvatarLose()
    {
        // An OK reply is ignored, and any other error code reloads all skin state through
        // GetAllWeaponAvatrData.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_WEAPON_AVATAR_CHECK, null,
            (SCPackage msgReturn) =>
            {
                if (msgReturn.head.errno == (int)CEZFun_ErrorCode.OK)
                {
                    return;
                }
                GetAllWeaponAvatrData();
            });
    }

    /// <summary>
    /// Sends one server check only if some timer expired during the game state, then empties the
    /// queue without waiting for the reply.
    /// </summary>
    public void CheckAvatarLoseWhenLeaveGameState()
    {
        if(m_weaponAvatarEndCheckList.Count > 0)
        {
            CheckAvatarLose();
            m_weaponAvatarEndCheckList.Clear();
        }
    }

    /// <summary>
    /// Fetches the full snapshot. An OK reply with data rebuilds everything through
    /// InitWeaponAvatarData, and any other reply is ignored.
    /// </summary>
    public void GetAllWeaponAvatrData()
    {
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_WEAPON_AVATAR_DATA, null,
            (SCPackage msgReturn) =>
            {
                if (msgReturn.head.errno == (int)CEZFun_ErrorCode.OK)
                {
                    if (msgReturn != null && msgReturn.body != null && msgReturn.body.weaponAvatarDataRsp != null)
                    {
                        InitWeaponAvatarData(msgReturn);
                    }
                    return;
                }
            });
    }

    /// <summary>
    /// The only local guard is that the ID is not already worn. On an OK reply the type comes from
    /// the config row, the previously worn ID of that type loses its flag, and the new ID takes its
    /// place.
    /// </summary>
    public void WearWeaponAvatar(int id)
    {
        if (m_wearIdDic.ContainsValue(id))
        {
            Debug.Log("Had Wear");
            return;
        }

        CSPackageBody msg = new CSPackageBody();
        msg.weaponAvatarSetReq = new CSWeaponAvatarSetReq();
        int type = 0;
        int level = 0;
        GetTypeAndLevelByID(id, out type, out level);
        msg.weaponAvatarSetReq.type = type;
        msg.weaponAvatarSetReq.level = level;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_WEAPON_AVATAR_SET, msg,
            (SCPackage msgReturn) =>
            {
                if (msgReturn.head.errno == (int)CEZFun_ErrorCode.OK)
                {
                    m_weaponAvatarDataDic[id].m_isWear = true;

                    ResWeaponAvatar avatar = m_weaponAvatarInfoDic[id];
                    int avatarType = avatar.type;
                    int oldID;
                    if (m_wearIdDic.TryGetValue(avatarType, out oldID))
                    {
                        m_wearIdDic[avatarType] = id;
                        m_weaponAvatarDataDic[oldID].m_isWear = false;
                    }
                    else
                    {
                        m_wearIdDic.Add(avatarType, id);
                    }
                    EventSys.Instance.AddEvent(EEventType.ChangeWearWeaponAvatar);
                }
            });
    }

    /// <summary>
    /// Takes off a worn skin. On an OK reply its type is removed from the wear map, so
    /// GetWearIdByType then returns 0 for that type.
    /// </summary>
    public void UnloadWeaponAvatar(int id)
    {
        if (!m_wearIdDic.ContainsValue(id))
        {
            Debug.Log("No Wear");
            return;
        }

        // The set request names the worn skin to take off.
        CSPackageBody msg = new CSPackageBody();
        msg.weaponAvatarSetReq = new CSWeaponAvatarSetReq();
        int type = 0;
        int level = 0;
        GetTypeAndLevelByID(id, out type, out level);
        msg.weaponAvatarSetReq.type = type;
        msg.weaponAvatarSetReq.level = level;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_WEAPON_AVATAR_SET, msg,
            (SCPackage msgReturn) =>
            {
                if (msgReturn.head.errno == (int)CEZFun_ErrorCode.OK)
                {
                    m_weaponAvatarDataDic[id].m_isWear = false;
                    ResWeaponAvatar avatar = m_weaponAvatarInfoDic[id];
                    int avatarType = avatar.type;
                    m_wearIdDic.Remove(avatarType);

                    EventSys.Instance.AddEvent(EEventType.ChangeWearWeaponAvatar);
                }
            });
    }
    #endregion

    #region 获取信息函数
    /// <summary>
    /// 0 means nothing of that type is worn.
    /// </summary>
    public int GetWearIdByType(int type)
    {
        int id;
        if(m_wearIdDic.TryGetValue(type, out id))
        {
            return id;
        }
        return 0;
    }

    /// <summary>
    /// Returns null for an ID with no config row.
    /// </summary>
    public ResWeaponAvatar GetWeaponAvatarInfoById(int id)
    {
        ResWeaponAvatar info;
        if(m_weaponAvatarInfoDic.TryGetValue(id, out info))
        {
            return info;
        }
        return null;
    }

    /// <summary>
    /// Returns null for an ID with no state entry.
    /// </summary>
    public WeaponAvatarItemData GetWeaponAvatarDataById(int id)
    {
        WeaponAvatarItemData data;
        if (m_weaponAvatarDataDic.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so callers' edits change this system's state; the
    /// next two getters behave the same way.
    /// </summary>
    public Dictionary<int, int> GetWearDic()
    {
        return m_wearIdDic;
    }

    public Dictionary<int, WeaponAvatarItemData> GetWeaponAvatarData()
    {
        return m_weaponAvatarDataDic;
    }

    public Dictionary<int, ResWeaponAvatar> GetWeaponAvatarInfo()
    {
        return m_weaponAvatarInfoDic;
    }

    /// <summary>
    /// Copies eight stat fields of one config row into a new AttrData.
    /// </summary>
    public AttrData GetAttrDataByInfo(ResWeaponAvatar waInfo)
    {
        AttrData data = new AttrData();
        data.m_score = waInfo.score;
        data.m_maxHP = waInfo.hp;
        data.m_attack = waInfo.attack;
        data.m_defense = waInfo.defense;
        data.m_hit = waInfo.hit;
        data.m_magicDefense = waInfo.magicDefense;
        data.m_dodge = waInfo.dodge;
        data.m_crit = waInfo.crit;
        return data;
    }

    /// <summary>
    /// Sums the stats of every activated skin with AttrData's + operator, looking each activated ID
    /// up directly in the config map.
    /// </summary>
    public AttrData GetActivateWaAttrInfo()
    {
        AttrData data = new AttrData();
        foreach (KeyValuePair<int, WeaponAvatarItemData> kvp in m_weaponAvatarDataDic)
        {
            if(kvp.Value.m_isActivated)
            {
                data += GetAttrDataByInfo(m_weaponAvatarInfoDic[kvp.Key]);
            }
        }
        return data;
    }

    /// <summary>
    /// True when any pending red-point entry has this type. It walks every config row of the type
    /// and searches the red-point list for that row's ID.
    /// </summary>
    public bool CheckCanActivateByType(int type)
    {
        foreach (KeyValuePair<int, ResWeaponAvatar> kvp in m_weaponAvatarInfoDic)
        {
            if(kvp.Value.type == type)
            {
                for(int i = 0; i < m_RedPointLogicData.Count; i++)
                {
                    if(m_RedPointLogicData[i].m_Id == kvp.Value.ID)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public bool CheckCanActivate()
    {
        return m_RedPointLogicData.Count > 0;
    }

    public void ClearRedData()
    {
        m_RedPointLogicData.Clear();
    }

    /// <summary>
    /// Removes only the first entry with this ID.
    /// </summary>
    public void RemoveReadData(int id)
    {
        for (int i = 0; i < m_RedPointLogicData.Count; i++)
        {
            if (m_RedPointLogicData[i].m_Id == id)
            {
                m_RedPointLogicData.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// When the normal main weapon is unavailable, a default EquipData is built from a fixed ID, so
    /// a set is always read. That set value serves as the skin type key.
    /// </summary>
    public ResWeaponAvatar GetMainWeaponAvatarInfo()
    {
        EquipData mainweapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
        if(!EquipSys.CheckEquipAvailable(mainweapon))
        {
            mainweapon = new EquipData(809000);
        }

        int set = mainweapon.m_tableData.set;
        int id = 0;
        if(m_wearIdDic.TryGetValue(set, out id))
        {
            return m_weaponAvatarInfoDic[id];
        }
        return null;
    }

    /// <summary>
    /// A set of 0 or below means there is no secondary weapon skin, and the method returns null.
    /// </summary>
    public ResWeaponAvatar GetSecondWeaponAvatarInfo()
    {
        int set = EquipSys.Instance.GetCurSecondaryWeaponSet();
        if (0 < set)
        {
            int id = 0;
            if (m_wearIdDic.TryGetValue(set, out id))
            {
                return m_weaponAvatarInfoDic[id];
            }
        }
        return null;
    }

    public ResWeaponAvatar GetWearWaInfoByType(int type)
    {
        if(m_wearIdDic.ContainsKey(type))
        {
            return m_weaponAvatarInfoDic[m_wearIdDic[type]];
        }
        return null;
    }

    /// <summary>
    /// The combat score is the score field of the summed activated stats.
    /// </summary>
    public int GetWeaponAvatarCombat()
    {
        AttrData data = GetActivateWaAttrInfo();
        return data.m_score;
    }

    /// <summary>
    /// IDs without a config row are skipped.
    /// </summary>
    public AttrData GetWaAttrInfoByIdList(List<int> idList)
    {
        AttrData data = new AttrData();
        for (int i = 0; i < idList.Count; i++)
        {
            ResWeaponAvatar waInfo;
            if (m_weaponAvatarInfoDic.TryGetValue(idList[i], out waInfo))
            {
                data += GetAttrDataByInfo(waInfo);
            }
        }
        return data;
    }

    /// <summary>
    /// Collects buffs for the sets of the equipped fashion head and fashion weapon. A missing item
    /// or missing table data skips that part, so the list can be empty.
    /// </summary>
    public List<int> GetActivateBuffList()
    {
        EquipData headData = EquipSys.Instance.GetEquipedEquip((int)PackDefine._packPart.PART_FASHION_HEAD);
        EquipData weaponData = EquipSys.Instance.GetEquipedEquip((int)PackDefine._packPart.PART_FASHION_WEAPEN);
        
        List<int> buffList = new List<int>();
        if (null != headData && null != headData.m_tableData)
        {
            buffList.AddRange(Instance.GetSetActivateBuffList(headData.m_tableData.set));
        }

        if (null != weaponData && null != weaponData.m_tableData)
        {
            buffList.AddRange(Instance.GetSetActivateBuffList(weaponData.m_tableData.set));
        }

        return buffList;
    }

    /// <summary>
    /// Adds the buff IDs of every skin flagged worn whose config type equals the given set.
    /// </summary>
    public List<int> GetSetActivateBuffList(int set)
    {
        List<int> buffList = new List<int>();

        foreach (KeyValuePair<int, WeaponAvatarItemData> kvp in m_weaponAvatarDataDic)
        {
            if(kvp.Value.m_isWear
                && m_weaponAvatarInfoDic.ContainsKey(kvp.Value.m_Id)
                && m_weaponAvatarInfoDic[kvp.Value.m_Id].type == set)
            {
                buffList.AddRange(m_weaponAvatarInfoDic[kvp.Key].buffid);
            }
        }
        return buffList;
    }

    /// <summary>
    /// IDs without a config row are skipped.
    /// </summary>
    public List<int> GetBuffListByIdList(List<int> idList)
    {
        List<int> buffList = new List<int>();
        for(int i = 0; i < idList.Count; i++)
        {
            ResWeaponAvatar waInfo;
            if (m_weaponAvatarInfoDic.TryGetValue(idList[i], out waInfo))
            {
                buffList.AddRange(waInfo.buffid);
            }
        }
        return buffList;
    }

    /// <summary>
    /// Builds a type-to-worn-ID map from the given detail info without touching this system's own
    /// state. A later entry for the same type overwrites an earlier one, and missing data yields an
    /// empty map.
    /// </summary>
    public Dictionary<int, int> GetWearDicDetailInfo(DetailInfo deinfo)
    {
        if (null == deinfo || null == deinfo.weapon_avatar)
        {
            return new Dictionary<int, int>();
        }

        Dictionary<int, int> wearDic = new Dictionary<int, int>();
        SCWeaponAvatarDataRsp dataRsp = deinfo.weapon_avatar;
        for (int i = 0; dataRsp.use != null && i < dataRsp.use.Count; i++)
        {
            int id = GetWeaponAvatarID(dataRsp.use[i].type, dataRsp.use[i].level);
            if (wearDic.ContainsKey(dataRsp.use[i].type))
            {
                wearDic[dataRsp.use[i].type] = id;
            }
            else
            {
                wearDic.Add(dataRsp.use[i].type, id);
            }
        }

        return wearDic;
    }
    #endregion
}
