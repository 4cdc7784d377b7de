/*
 * Drives a camera move and events for objects that need no Animator. On a matching plot end it
 * places the player, starts m_targetCameraAnim and broadcasts SceneTriggerExplode. When that
 * camera move ends, it returns the player to AutoAdd, hides its own object and requests delayed
 * door setup; LevelAgain makes the object active again.
 */
using UnityEngine;

public class SceneTriggerSendEvent : SceneTriggerController
{
    public int m_eventType = -1;

    public void InitEventType(int type = -1)
    {
        m_eventType = type;
    }

    public override void Init(int id, int type, int pass, int batch, int triggerTime)
    {
        base.Init(id, type, pass, batch, triggerTime);

        EventSys.Instance.AddHander(EEventType.LevelAgain, (eventId, p1, p2) => { HandleLevlAgain(); });

        EventSys.Instance.AddHander(EEventType.MoveCameraEnd, (eventId, p1, p2) =>
        {
            // Only the end of this object's own camera move hides it and reparents the player.
            if ((string)p1 == m_targetCameraAnim)
            {
                HandleCameraAnimEnd((string)p1);
            }
        });

        // With no pending PTT_PlayerInscene plot trigger, StartHandleEvent runs at once with type
        // 1, which acts only if 1 equals BOAT_BROKEN; otherwise it waits for ScenePlotOver.
        if (!CPlotSys.Instance.HasCurrentTypeTrigger(CPlotSys.PlotTriggerType.PTT_PlayerInscene))
        {
            StartHandleEvent(1);
        }

        EventSys.Instance.AddHander(EEventType.ScenePlotOver, (eventId, p1, p2) =>
        {
            StartHandleEvent((int)p1);
        });
    }

    void HandleLevlAgain()
    {
        NGUITools.SetActive(transform.gameObject, true);
    }

    void HandleCameraAnimEnd(string animName)
    {
        SceneTriggerSys.Instance.SetPlayerStartPos();
        NGUITools.SetActive(transform.gameObject, false);
        EventSys.Instance.AddEventNow(EEventType.SceneTriggerDelayInitDoor);
    }

    void StartHandleEvent(int type)
    {
        if (type == (int)ESceneTriggerSentEventType.BOAT_BROKEN)
        {
            SetPlayStartPosition();
            if (m_targetCameraAnim != "")
            {
                EventSys.Instance.AddEventNow(EEventType.MoveCamera, m_targetCameraAnim, false);
            }
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerExplode);
        }
    }

    void SetPlayStartPosition()
    {
        if (m_startAnimPos != "")
        {
            SceneTriggerSys.Instance.SetPlayerTransform(m_startAnimPos);
        }
    }

    void OnDestroy()
    {
        EventSys.Instance.RemoveHander(this);
    }
}
