using tortador;

/// <summary>
/// Rage pips of the real-time PVP players. The server pushes each player's counters; counter id 1
/// is the rage, as in UnitDetailInfo.counter when the battle is entered.
/// </summary>
public class PlayerRageSys : ISystem
{
    public static PlayerRageSys Instance;
    const int RAGE_COUNTER_ID = 1;

    public override void Init()
    {
        Instance = this;
        base.Init();
    }

    public void RecvPlayerRage(SCPackage msg)
    {
        SCChanllengeCounter push = msg.body.chanllengeCounter;
        if (push == null)
        {
            return;
        }
        long rid = push.rid;
        foreach (ChanllengeCounter counter in push.counter)
        {
            if (counter.id == RAGE_COUNTER_ID)
            {
                SetRage(rid, counter.count);
            }
        }
    }

    /// <summary>
    /// A control buff on a player shows its rage pips again; the rage itself comes from the server.
    /// </summary>
    public void HandleBuffer(BuffData buffObject, bool isEffective)
    {
        if (!isEffective || buffObject == null || buffObject.m_targetCreature == null || !RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            return;
        }
        long rid = buffObject.m_targetCreature.m_rid;
        CRTPVPPlayerData player = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
        if (player != null)
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshPlayerRage, rid, player.m_nCurrRage);
        }
    }

    void SetRage(long rid, int rage)
    {
        CRTPVPPlayerData player = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
        if (player == null)
        {
            return;
        }
        player.m_nCurrRage = rage;
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshPlayerRage, rid, rage);
    }
}
