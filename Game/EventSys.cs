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
    // Events whose handlers are being called: raising one of them again from its handlers does nothing.
    HashSet<EEventType> m_dispatching = new HashSet<EEventType>();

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
        if (!m_dispatching.Add(eventId))
        {
            return;
        }
        // A copy, so handlers may add or remove handlers while being called.
        EventSysCallBack[] handlers = list.ToArray();
        try
        {
            for (int i = 0; i < handlers.Length; i++)
            {
                // A destroyed behaviour's handlers (a left level's, that did not remove its own) are dropped.
                UnityEngine.Object owner = handlers[i].Target as UnityEngine.Object;
                if (!ReferenceEquals(owner, null) && owner == null)
                {
                    list.Remove(handlers[i]);
                    continue;
                }
                handlers[i](eventId, param1, param2);
            }
        }
        finally
        {
            m_dispatching.Remove(eventId);
        }
    }

    public override void SysUpdate()
    {
        lock (m_events)
        {
            m_doEvents.AddRange(m_events);
            m_events.Clear();
        }
        // Each event leaves the queue before its handlers run, so a handler that throws leaves
        // only the events after it, for the next frame.
        while (m_doEvents.Count > 0)
        {
            EventItem item = m_doEvents[0];
            m_doEvents.RemoveAt(0);
            AddEventNow(item.m_id, item.m_p1, item.m_p2);
        }
    }
}
