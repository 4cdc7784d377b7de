/*
 * Keeps the registry of active scene triggers, plus helpers that move the player under named scene
 * objects. Trigger components add SceneTriggerData through the SceneTriggerInit event and drop
 * entries through SceneTriggerRemove, while other code queries the list by type, trigger time or
 * pass. Init must run before any of these events are sent, because it sets Instance and subscribes
 * the handlers.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneTriggerSys : ISystem
{
    public List<SceneTriggerData> m_sceneTriggerDataList = new List<SceneTriggerData>();
    public static SceneTriggerSys Instance;

    // 关卡流程用到的触发器类型, 接在 ESceneTriggerType 之后
    public enum TriggerType
    {
        /// <summary>
        /// The explicit 5 makes the following members 6, 7 and 8.
        /// </summary>
        ToShowBatchType = 5,
        LimitTimeStartTrigger,
        DoorFlagCollider,
        CoverDoorFlag,
    }

    public override void Init()
    {
        base.Init();
        Instance = this;
        m_sceneTriggerDataList.Clear();

        EventSys.Instance.AddHander(EEventType.SceneTriggerInit, (eventId, p1, p2) => { SceneTriggerInit((SceneTriggerData)p1); });
        EventSys.Instance.AddHander(EEventType.SceneTriggerRemove, (eventId, p1, p2) => { RemoveSceneTrigger((int)p1, (int)p2); });
    }

    public void ClearSceneTrigger()
    {
        m_sceneTriggerDataList.Clear();
    }

    /// <summary>
    /// With isTrigger false, any entry of the type matches; with true, only an entry of that type
    /// whose trigger time is -1 matches.
    /// </summary>
    public bool HasCurrentTypeSceneTrigger(int type, bool isTrigger = false)
    {
        for (int i = 0; i < m_sceneTriggerDataList.Count; i++)
        {
            if (m_sceneTriggerDataList[i].m_type == type)
            {
                if (!isTrigger)
                {
                    return true;
                }
                else
                {
                    if (m_sceneTriggerDataList[i].m_triggerTime == -1)
                        return true;
                }
            }
        }

        return false;
    }

    public bool HasCurrentTypeSceneTrigger(int type, int pass)
    {
        foreach (SceneTriggerData sceneTriggerData in m_sceneTriggerDataList)
        {
            if (sceneTriggerData.m_type == type && sceneTriggerData.m_pass == pass)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Walks backwards so that removing an entry does not skip the next one; every entry matching
    /// both type and pass is removed.
    /// </summary>
    private void RemoveSceneTrigger(int type, int pass)
    {
        for (int i = m_sceneTriggerDataList.Count - 1; i >= 0; i--)
        {
            if (m_sceneTriggerDataList[i].m_pass == pass
                && m_sceneTriggerDataList[i].m_type == type)
            {
                m_sceneTriggerDataList.Remove(m_sceneTriggerDataList[i]);
            }
        }
    }

    /// <summary>
    /// Entries are keyed on id and type only. For example, registering id 7, type 2 for pass 3
    /// after an id 7, type 2 entry for pass 1 leaves only the first entry.
    /// </summary>
    void SceneTriggerInit(SceneTriggerData triggerData)
    {
        bool isInit = false;
        for (int index = 0; index < m_sceneTriggerDataList.Count; index++)
        {
            if (m_sceneTriggerDataList[index].m_id == triggerData.m_id && m_sceneTriggerDataList[index].m_type == triggerData.m_type)
            {
                isInit = true;
            }
        }

        if (!isInit)
        {
            m_sceneTriggerDataList.Add(triggerData);
        }
    }

    /// <summary>
    /// Setting Transform.parent keeps the player's world position, so only the local rotation is
    /// zeroed here; a missing AutoAdd object or player does nothing.
    /// </summary>
    public void SetPlayerStartPos()
    {
        Transform playerTrans = CPlayer.GetSelfTransform();
        GameObject parentGameObject = GameObject.Find("AutoAdd");

        if (parentGameObject != null && playerTrans != null)
        {
            playerTrans.parent = parentGameObject.transform;
            playerTrans.localEulerAngles = Vector3.zero;
        }
    }

    /// <summary>
    /// With clearParent true, the player snaps to the target's origin and rotation; with false, it
    /// keeps its world pose under the new parent.
    /// </summary>
    public void SetPlayerTransform(string targetTransName, bool clearParent = true)
    {
        Transform playerTrans = CPlayer.GetSelfTransform();
        GameObject parentGameObject = GameObject.Find(targetTransName);

        if (parentGameObject != null && playerTrans != null)
        {
            playerTrans.parent = parentGameObject.transform;
            if (clearParent)
            {
                playerTrans.localPosition = Vector3.zero;
                playerTrans.localEulerAngles = Vector3.zero;
            }
        }
    }
}
