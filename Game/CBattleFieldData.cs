/*
 * Collects the local client's battle results between sends and posts them to RealTimePVPSys as
 * protocol messages. Player hits are merged per target rid, monster hits are kept as one entry per
 * hit, and buff attribute changes are queued. Each Send method posts its batch, empties it, and
 * does nothing when the batch is empty. Damage pops are gathered per target for the current input
 * and copied out by InitInputDamagePop, while SyncDamagePop replays pops from other clients
 * through EventSys. Sent damage and pops carry the client key current at the time, so calling
 * GetClientKey(true) before a new input's data is added tags that data with the new key.
 */
using System.Collections.Generic;
using tortador;

/// <summary>
/// Real-time battle data the client owes the battle server: the damage its hits did (to players
/// and, from monsters, to itself), the attribute changes its buffs caused, and the damage pops
/// sent with the next input so the other clients show the same numbers. The client key numbers
/// this client's inputs.
/// </summary>
public class CBattleFieldData
{
    /// <summary>
    /// Created on first access through Instance and kept afterwards. Clear resets the contents but
    /// keeps the same object.
    /// </summary>
    static CBattleFieldData m_instance;
    public static CBattleFieldData Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new CBattleFieldData();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Starts at 0 and only rises through GetClientKey(true). Clear sets it back to 0.
    /// </summary>
    int m_clientKey;
    /// <summary>
    /// Holds one DamageInfo per target rid, so repeated hits on the same target add up into a
    /// single entry.
    /// </summary>
    Dictionary<long, DamageInfo> m_attDamage = new Dictionary<long, DamageInfo>();
    /// <summary>
    /// This is a list rather than a map, so each monster hit becomes its own entry, even when the
    /// target is the same.
    /// </summary>
    List<DamageInfo> m_monsterDamage = new List<DamageInfo>();
    List<AttrChangedInfo> m_syncAttrs = new List<AttrChangedInfo>();
    /// <summary>
    /// Pops of the current input, one DamagePopInfo per target rid, each holding every pop shown on
    /// that target.
    /// </summary>
    Dictionary<long, DamagePopInfo> m_popDic = new Dictionary<long, DamagePopInfo>();

    /// <summary>
    /// Drops all unsent damage, attribute changes and pops without sending them.
    /// </summary>
    public void Clear()
    {
        m_clientKey = 0;
        m_attDamage.Clear();
        m_monsterDamage.Clear();
        m_syncAttrs.Clear();
        m_popDic.Clear();
    }

    /// <summary>
    /// Target type: 0 player, 1 battle monster, 2 card.
    /// </summary>
    public static int GetCreatureRTType(Creature creature)
    {
        // CRTMonster is tested before CCardCreture. Anything that is neither, including null,
        // reports 0.
        if (creature is CRTMonster)
        {
            return 1;
        }
        return creature is CCardCreture ? 2 : 0;
    }

    /// <summary>
    /// Increments before returning when next is true. With the key at 4, GetClientKey(true) returns
    /// 5, and GetClientKey(false) then also returns 5.
    /// </summary>
    public int GetClientKey(bool next)
    {
        if (next)
        {
            m_clientKey++;
        }
        return m_clientKey;
    }

    static DamageInfo NewDamage(long targetRid)
    {
        DamageInfo info = new DamageInfo();
        info.targetRid = targetRid;
        return info;
    }

    /// <summary>
    /// Adds to the target's running total: hits of 30 and 20 on one rid send a single entry with
    /// hpChanged 50. curHP is overwritten on every call with the target's HP from RealTimePVPSys,
    /// or 0 when the rid is not found there.
    /// </summary>
    public void AddAttDamage(long targetRid, long damage, int targetType)
    {
        DamageInfo info;
        if (!m_attDamage.TryGetValue(targetRid, out info))
        {
            info = NewDamage(targetRid);
            m_attDamage[targetRid] = info;
        }
        info.hpChanged += damage;
        Creature target = RealTimePVPSys.Instance.m_data.GetCreatureByRid(targetRid);
        info.curHP = target != null ? target.m_creatureData.m_currentHP : 0;
    }

    public void AddMonsterDamage(long monsterRid, long targetRid, long damage, int targetType)
    {
        // Each call makes a fresh entry, so three hits on the same target send three entries.
        // curHP is always the local player's current HP.
        DamageInfo info = NewDamage(targetRid);
        info.hpChanged = damage;
        info.curHP = CPlayer.GetSelf().m_currentHP;
        m_monsterDamage.Add(info);
    }

    /// <summary>
    /// Shared by both damage sends. It tags the batch with the current client key without advancing
    /// it, and posts nothing for an empty collection.
    /// </summary>
    void SendDamage(ICollection<DamageInfo> damages)
    {
        if (damages.Count == 0)
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.chanllengeNormalAttackDamage = new CSChanllengeNormalAttackDamage();
        body.chanllengeNormalAttackDamage.skill = new PvpSkillInfo();
        body.chanllengeNormalAttackDamage.skill.key = m_clientKey;
        body.chanllengeNormalAttackDamage.damages.AddRange(damages);
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE, body);
    }

    public void SendDamageToSvr()
    {
        // AddRange has already put the values into the message body before Clear runs, so clearing
        // afterwards only starts the next batch empty.
        SendDamage(m_attDamage.Values);
        m_attDamage.Clear();
    }

    public void SendMonsterDamageToSvr()
    {
        SendDamage(m_monsterDamage);
        m_monsterDamage.Clear();
    }

    public void AddNeedSyncAttr(AttrChangedInfo info)
    {
        m_syncAttrs.Add(info);
    }

    /// <summary>
    /// Posts all queued attribute changes in one message, then empties the queue. Nothing is sent
    /// when the queue is empty.
    /// </summary>
    public void SendSyncAttr()
    {
        if (m_syncAttrs.Count == 0)
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.chanllengeBuffChangedAttr = new CSChanllengeBuffChangedAttr();
        body.chanllengeBuffChangedAttr.attrs.AddRange(m_syncAttrs);
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_BUFF_CHANGE_ATTR, body);
        m_syncAttrs.Clear();
    }

    /// <summary>
    /// A new input starts a new set of pops.
    /// </summary>
    public void InitDamagePopLs(CCombo combo, bool isSelf, float skillPercent, bool isNormal)
    {
        // Only the pop map is reset. The client key and both damage batches are left as they are.
        m_popDic.Clear();
    }

    /// <summary>
    /// A pop this client showed for one of its hits, sent with the next input.
    /// </summary>
    public void AddDamagePop(Creature target, DamagePopup popup)
    {
        // Pops are grouped by target rid, and the first pop on a target fixes its targetType
        // through GetCreatureRTType. dkey stores the client key as text at the moment of the pop,
        // so a pop carries whatever key was current when it was added.
        DamagePopInfo info;
        if (!m_popDic.TryGetValue(target.m_rid, out info))
        {
            info = new DamagePopInfo();
            info.rid = target.m_rid;
            info.targetType = GetCreatureRTType(target);
            m_popDic[target.m_rid] = info;
        }
        DamagePopInfoItem item = new DamagePopInfoItem();
        item.dkey = m_clientKey.ToString();
        item.crit = popup.mIsCrit;
        item.damage = popup.mDamage;
        item.parray = popup.mIsParry;
        info.damagesPop.Add(item);
    }

    /// <summary>
    /// Appends the current pops to the caller's list without clearing either side, so calling it
    /// twice adds the same entries twice.
    /// </summary>
    public void InitInputDamagePop(List<DamagePopInfo> ls)
    {
        ls.AddRange(m_popDic.Values);
    }

    /// <summary>
    /// Shows the pops another client sent with its input.
    /// </summary>
    public void SyncDamagePop(List<DamagePopInfo> ls)
    {
        // A null list is treated as empty, and pops for rids not present in RealTimePVPSys are
        // skipped.
        for (int i = 0; ls != null && i < ls.Count; i++)
        {
            Creature target = RealTimePVPSys.Instance.m_data.GetCreatureByRid(ls[i].rid);
            if (target == null)
            {
                continue;
            }
            foreach (DamagePopInfoItem item in ls[i].damagesPop)
            {
                // Target type 1 sets the third constructor argument and type 2 sets the seventh,
                // matching the numbers GetCreatureRTType produced on the sending side.
                DamagePopup popup = new DamagePopup(item.damage, item.crit, ls[i].targetType == 1, false, item.parray, 0, ls[i].targetType == 2, false, false, null, true);
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, target, popup);
            }
        }
    }
}
