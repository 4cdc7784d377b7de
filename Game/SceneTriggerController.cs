/*
 * Holds the settings of one scene trigger as a Unity component. Init stores the identifying
 * numbers, and InitSceneTriggerTypeInfo stores the animation, camera, door, UI and effect options,
 * which are hidden from the Inspector. Reset and PlayAnimation are empty virtual hooks that
 * subclasses override.
 */
using UnityEngine;
using zenrelin;

public class SceneTriggerController : MonoBehaviour
{
    public int m_id;
    public int m_type;
    public int m_pass;
    public int m_batch;
    public int m_triggerTime;
    [HideInInspector]
    public string m_startAnimPos = "";
    [HideInInspector]
    public string m_endAnimPos = "";
    [HideInInspector]
    public string m_targetCameraAnim = "";
    /// <summary>
    /// -1 and empty strings are the values left when a caller passes nothing for an option.
    /// </summary>
    [HideInInspector]
    public int m_needRemoveTriggerType = -1;
    [HideInInspector]
    public bool m_needResetMonsterState = false;
    [HideInInspector]
    public bool m_isResetAutoAdd = false;
    [HideInInspector]
    public bool m_isSendPlayAnimEnd = false;
    [HideInInspector]
    public int m_hideFightUIType = -1;
    [HideInInspector]
    public int m_hideDoorType = -1;
    [HideInInspector]
    public string m_explodeFxName = "";
    [HideInInspector]
    public int m_hideSceneObjectType = -1;
    [HideInInspector]
    public bool m_isDontPlayInScene = false;
    [HideInInspector]
    public bool m_isWaitForCameraAnimEnd = false;
    [HideInInspector]
    public bool m_isWaitForDoor = false;
    [HideInInspector]
    public bool m_isEnableDoor = false;
    [HideInInspector]
    public bool m_isNeedTriggerAutoDoor = false;
    /// <summary>
    /// Unlike the options above, these two stay visible in the Inspector.
    /// </summary>
    public bool m_isNeedPlot = true;
    public bool m_isInAnim = false;

    /// <summary>
    /// Every parameter has a default, so a call naming only some options resets all the others to
    /// their defaults instead of keeping earlier values.
    /// </summary>
    public virtual void InitSceneTriggerTypeInfo(string startPos = "",
        string endPos = "",
        string targetCameraAnim = "",
        int needRemoveTrigger = -1,
        bool resetMonsterState = false,
        bool isResetAutoAdd = false,
        bool isSendPlayAnimEnd = false,
        int hideFightUIType = -1,
        string explodeFxName = "",
        int hideDoorType = -1,
        int hideSceneObjectType = -1,
        bool dontPlayInScene = false,
       bool waitForCameraAnimEnd = false,
       bool isWaitForDoor = false,
       bool enableDoor = false,
       bool needTriggerAutoDoor = false,
        bool needPlot = true,
        bool inAnim = false)
    {
        m_startAnimPos = startPos;
        m_endAnimPos = endPos;
        m_targetCameraAnim = targetCameraAnim;
        m_needRemoveTriggerType = needRemoveTrigger;
        m_needResetMonsterState = resetMonsterState;
        m_isResetAutoAdd = isResetAutoAdd;
        m_isSendPlayAnimEnd = isSendPlayAnimEnd;
        m_hideFightUIType = hideFightUIType;
        m_explodeFxName = explodeFxName;
        m_hideDoorType = hideDoorType;
        m_hideSceneObjectType = hideSceneObjectType;

        m_isDontPlayInScene = dontPlayInScene;
        m_isWaitForCameraAnimEnd = waitForCameraAnimEnd;
        m_isWaitForDoor = isWaitForDoor;
        m_isEnableDoor = enableDoor;
        m_isNeedTriggerAutoDoor = needTriggerAutoDoor;
        m_isNeedPlot = needPlot;
        m_isInAnim = inAnim;
    }

    void Start()
    {
    }

    /// <summary>
    /// Only the five identifying fields change; options set by InitSceneTriggerTypeInfo are kept.
    /// </summary>
    public virtual void Init(int id, int type, int pass, int batch, int triggerTime)
    {
        m_id = id;
        m_type = type;
        m_pass = pass;
        m_batch = batch;
        m_triggerTime = triggerTime;
    }

    public virtual void Reset()
    {

    }

    protected virtual void PlayAnimation()
    {
    }
}
