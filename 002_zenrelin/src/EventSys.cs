using System.Collections.Generic;

/// <summary>
/// Game events by EEventType with two parameters. AddEventNow calls the handlers at once,
/// AddEvent queues the event for the next SysUpdate (it may be called from any thread).
/// </summary>
public class EventSys : ISystem
{
    public static EventSys Instance;

    struct EventItem
    {
        public EEventType m_id;
        public object m_p1;
        public object m_p2;
    }

    Dictionary<EEventType, List<EventSysCallBack>> m_handlers = new Dictionary<EEventType, List<EventSysCallBack>>();
    List<EventItem> m_events = new List<EventItem>();
    List<EventItem> m_doEvents = new List<EventItem>();

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        Instance = this;
    }

    public void AddHander(EEventType eventId, EventSysCallBack handler)
    {
        List<EventSysCallBack> list;
        if (!m_handlers.TryGetValue(eventId, out list))
        {
            list = new List<EventSysCallBack>();
            m_handlers.Add(eventId, list);
        }
        // GameRoot runs Init of the first systems again with the others; their handlers stay single.
        if (!list.Contains(handler))
        {
            list.Add(handler);
        }
    }

    public void RemoveHander(EEventType eventId, EventSysCallBack handler)
    {
        List<EventSysCallBack> list;
        if (m_handlers.TryGetValue(eventId, out list))
        {
            list.Remove(handler);
        }
    }

    /// <summary>
    /// Removes every handler whose target is the given object.
    /// </summary>
    public void RemoveHander(object target)
    {
        foreach (var list in m_handlers.Values)
        {
            list.RemoveAll(h => h.Target == target);
        }
    }

    public void AddEvent(EEventType eventId, object param1 = null, object param2 = null)
    {
        EventItem item;
        item.m_id = eventId;
        item.m_p1 = param1;
        item.m_p2 = param2;
        lock (m_events)
        {
            m_events.Add(item);
        }
    }

    public void AddEventNow(EEventType eventId, object param1 = null, object param2 = null)
    {
        List<EventSysCallBack> list;
        if (!m_handlers.TryGetValue(eventId, out list))
        {
            return;
        }
        // A copy, so handlers may add or remove handlers while being called.
        EventSysCallBack[] handlers = list.ToArray();
        for (int i = 0; i < handlers.Length; i++)
        {
            handlers[i](eventId, param1, param2);
        }
    }

    public override void SysUpdate()
    {
        lock (m_events)
        {
            m_doEvents.AddRange(m_events);
            m_events.Clear();
        }
        for (int i = 0; i < m_doEvents.Count; i++)
        {
            AddEventNow(m_doEvents[i].m_id, m_doEvents[i].m_p1, m_doEvents[i].m_p2);
        }
        m_doEvents.Clear();
    }
}
