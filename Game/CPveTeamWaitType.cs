/*
 * Sets up the team dungeon waiting scene: Init loads map data, places a wait door for each
 * configured dungeon and subscribes to door-routing and member-sync events. GotoDoor enables only
 * the door whose key matches the request, and only for the team leader, whose door callback tells
 * the members to enter. Members then enter when that sync message arrives while they are still in
 * this waiting scene.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
using tools;

public class CPveTeamWaitType : CJuxianBaseType
{
    public override void Init()
    {
        // Must run first, since it fills m_reqMapItemDic, which InitPveTeamWaitDoor reads.
        base.Init();

        GameState.instance.m_currentGame.m_gameTool.InitAutoAddRoot();
        InitPveTeamWaitDoor();
        
        EventSys.Instance.AddHander(EEventType.PveTeamSys_GotoWaitDoor, (eventid, o1, o2) => { GotoDoor((int)(o1)); });
        EventSys.Instance.AddHander(EEventType.PveTeamSys_MemberSync, (eventid, o1, o2) => { HandleMemberSync((PveTeamSys.EnumTeamMessage)o1, (string)o2); });
    }

    private void InitPveTeamWaitDoor()
    {
        if (m_reqMapItemDic.ContainsKey(PointType.RT_PveTeamWaitDoor))
        {
            // Each wait-door map point names a dungeon entry by m_id; points without an entry or
            // whose prefab fails to load are skipped.
            for (int index = 0; index < m_reqMapItemDic[PointType.RT_PveTeamWaitDoor].Count; index++)
            {
                var item = m_reqMapItemDic[PointType.RT_PveTeamWaitDoor][index];
                ResPve pveData = ResourceSys.Instance.GetEntry<ResPveList>(item.m_id) as ResPve;
                if (pveData != null)
                {
                    GameObject info = ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, pveData.waitDoor, RessStorgeType.RST_Never, false) as GameObject;
                    if (info == null) { continue; }
                    GameState.instance.m_currentGame.m_gameTool.InitGBPosition(info, item, false);
                    // The door component goes on the object of the first child collider, inactive
                    // ones included.
                    CPveTeamWaitDoor door = TortaDorTools.GetOrAddComponent<CPveTeamWaitDoor>(info.GetComponentInChildren<Collider>(true).gameObject);
                    door.Init(pveData.open == 1);
                    // Keyed by dungeon ID, so two points with the same ID leave only the last door
                    // in the dictionary.
                    m_pveTeamWaitDoorDic[pveData.ID] = door;
                }
            }
        }
    }

    private void GotoDoor(int diff)
    {
        foreach (var door in m_pveTeamWaitDoorDic)
        {
            if (door.Key == diff)
            {
                //非队长，需要等待队长进本才能进入
                if (PveTeamDataMgr.Instance.IsLeader())
                {
                    // Only the leader's door is active and carries the enter callback; every other
                    // door is deactivated with its callback cleared.
                    door.Value.SetActive(true);
                    door.Value.SetCallBack(() =>
                    {
                        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_LeaderSync, PveTeamSys.EnumTeamMessage.ETM_EnterRunningMap);
                        PveTeamDataMgr.Instance.MyTeamInfo.status = (int)PveTeamDataMgr.EnumTeamStatus.ETS_Running;
                        PveTeamSys.Instance.EnterRunningMap();
                    });
                }
                else
                {
                    door.Value.SetActive(false);
                    door.Value.SetCallBack(null);
                }
                // Leader or not, the player is sent walking to the matching door's position.
                EventSys.Instance.AddEventNow(EEventType.Juxian_Msg_AutoToPlace, door.Value.transform.position);
            }
            else
            {
                door.Value.SetActive(false);
                door.Value.SetCallBack(null);
            }
        }
    }

    private void HandleMemberSync(PveTeamSys.EnumTeamMessage type, string msg)
    {
        switch (type)
        {
            case PveTeamSys.EnumTeamMessage.ETM_EnterRunningMap:
                {
                    // The message is acted on only while the player is still in this state and
                    // scene, so a late sync does not pull them into the map from elsewhere; other
                    // message types are ignored.
                    if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState && SceneManager.Instance.m_curSceneType == (int)SceneType.PveTeamWait)
                    {
                        PveTeamDataMgr.Instance.MyTeamInfo.status = (int)PveTeamDataMgr.EnumTeamStatus.ETS_Running;
                        PveTeamSys.Instance.EnterRunningMap();
                    }
                        
                    break;
                }
        }
    }

    /// <summary>
    /// Wait doors by dungeon ID, filled by InitPveTeamWaitDoor and read by GotoDoor.
    /// </summary>
    private Dictionary<int, CPveTeamWaitDoor> m_pveTeamWaitDoorDic = new Dictionary<int, CPveTeamWaitDoor>();
}
