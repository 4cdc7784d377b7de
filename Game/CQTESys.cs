/// <summary>
/// QTE: a monster that rolls a QTE (QTETrigger) becomes the triggered creature while QTE is on,
/// QTEStart is raised for it, and QTEEnd clears it.
/// </summary>
public class CQTESys : ISystem
{
    public static CQTESys Instance;
    bool m_qteOpen = true;
    Creature m_triggeredCreature;

    public override void Init()
    {
        Instance = this;
        base.Init();
        EventSys.Instance.AddHander(EEventType.QTETrigger, (id, p1, p2) => HandleQTETrigger(p1 as Creature));
        EventSys.Instance.AddHander(EEventType.QTEEnd, (id, p1, p2) => m_triggeredCreature = null);
    }

    public override void Reset()
    {
        m_qteOpen = true;
        m_triggeredCreature = null;
    }

    void HandleQTETrigger(Creature creature)
    {
        if (!m_qteOpen || creature == null || m_triggeredCreature != null)
        {
            return;
        }
        m_triggeredCreature = creature;
        EventSys.Instance.AddEventNow(EEventType.QTEStart, creature);
    }

    /// <summary>
    /// Off while a boss is alive; turning it off drops a pending QTE.
    /// </summary>
    public void SetQTEState(bool open)
    {
        m_qteOpen = open;
        if (!open)
        {
            m_triggeredCreature = null;
        }
    }

    public Creature GetTriggeredCreature()
    {
        return m_triggeredCreature;
    }
}
