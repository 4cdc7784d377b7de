/*
 * Keeps the player's outfits (avatars) and wing state and answers the UI's questions about them:
 * red points, combat value, buff lists, model names and upgrade costs. Server data enters through
 * saveNetData, HandleChangeModel and the two registered message handlers. These rebuild or patch
 * m_clothesDic and m_clothesIdList, which are changed together and re-sorted by SortClothesID
 * after each change. Time-limited avatars get timers that raise TimeLimit_lose_avatar; Init routes
 * that event back into updateClothesStatus, which expires the avatar. Init has to run before
 * anything else, because it sets Instance, registers the handlers, loads the saved red-point day
 * and computes the maximum upgrade level. Table rows come from ResourceSys and item counts from
 * PackSys throughout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CClothesSys : ISystem
{
    /// <summary>
    /// Holds every known outfit, keyed by outfit id. Many methods index this dictionary directly
    /// with ids taken from m_clothesIdList, so every id added to or removed from one collection is
    /// also added to or removed from the other.
    /// </summary>
    private Dictionary<int, CClothesItem> m_clothesDic = new Dictionary<int, CClothesItem>();
    /// <summary>
    /// Display order of the outfit ids. SortClothesID reorders it after each rebuild or status
    /// change.
    /// </summary>
    private List<int> m_clothesIdList = new List<int>();
    /// <summary>
    /// Outfit upgrade level, used as the key into ResAvatarUpgradeList. It is set from the server's
    /// pos_lev and raised locally by AddGemStrongLevel.
    /// </summary>
    public int m_clothesGemLevel = 1;

    /// <summary>
    /// Id of the outfit being worn. Reset sets it to 0, and it stays 0 until the next rebuild.
    /// </summary>
    private int m_curWearClothesId;
    /// <summary>
    /// Highest ID in the upgrade table, computed once in Init. It bounds the next-level lookups.
    /// </summary>
    private int m_clothesGemMaxLevel;

    /// <summary>
    /// Persisted red-point record. Its day field holds the day of the month on which the outfit
    /// window was last read.
    /// </summary>
    private tortador.ClothRedData m_redData;

    /// <summary>
    /// Wing order (the quality part of a wing id) from the server's wing_adv. SetWingCurrentLevel,
    /// GetNextWingItem and CheckWingSignPosOpen read it.
    /// </summary>
    public int m_curWingOrder;
    public int m_curWingExp;
    /// <summary>
    /// Largest wing level found in the wing table by ReadWingStaticData.
    /// </summary>
    private int m_wingdMaxLevel;
    /// <summary>
    /// Raw shown-wing order. The m_curShowWingOrder getter checks it against the table, while
    /// m_curShowWingOrderForUI returns it unchecked.
    /// </summary>
    private int _m_curShowWingOrder;
    /// <summary>
    /// Largest wing quality found in the wing table by ReadWingStaticData.
    /// </summary>
    private int m_wingMaxOrder;
    /// <summary>
    /// Wing hide flag. saveNetData and SendWingHideReq change it, and each change raises
    /// WING_HIHDESTATUS_CHANGE.
    /// </summary>
    private bool _m_wingHide;

    /// <summary>
    /// Worn wing as level and quality. SetWingCurrentLevel drops the quality to 0 when the table
    /// has no row for the pair.
    /// </summary>
    public zenrelin.ResWingID m_curWearWingID = new zenrelin.ResWingID();
    /// <summary>
    /// One wing row per quality, filled by ReadWingStaticData for the advance view.
    /// </summary>
    public Dictionary<int, zenrelin.ResWingItem> m_advanceWingItem = new Dictionary<int, zenrelin.ResWingItem>();

    /// <summary>
    /// Set in Init. The static helpers and other systems reach this system through it.
    /// </summary>
    public static CClothesSys Instance;

    /// <summary>
    /// State of one outfit. The int fields act as flags, where 1 means set. m_isLock of 1 marks an
    /// outfit whose VIP need is met or that has been granted.
    /// </summary>
    public class CClothesItem
    {
        public int m_chothesId;
        public int m_isLock;
        public int m_isWear;
        public int m_isOwn;
        public bool m_hasActivated;
        public int m_advLevel = 0;

        /// <summary>
        /// Stays -1 for outfits with no expiry. Otherwise it holds the grant time plus the table's
        /// timelimit, in the same unit as TimerSys.GetCurrentDateTimeLong.
        /// </summary>
        public long m_limitTime = -1;

        /// <summary>
        /// A new item starts not worn, not owned, not activated and at advance level 0. Callers
        /// then set whichever flags apply.
        /// </summary>
        public CClothesItem(int id,int isLock)
        {
            m_chothesId = id;
            m_isLock = isLock;
            m_isWear = 0;
            m_isOwn = 0;
            m_hasActivated = false;
        }
    }

    /// <summary>
    /// Holds one attribute's display name together with its current and next values, for showing a
    /// before-and-after comparison.
    /// </summary>
    public class CAttributeLabelData
    {
        public string m_attriName = "";
        public int m_curValue;
        public int m_nextValue;

        public CAttributeLabelData(string attriName, int curValue, int nextValue)
        {
            m_attriName = attriName;
            m_curValue = curValue;
            m_nextValue = nextValue;
        }
    }

    /// <summary>
    /// Registration order matters here. Instance is set first so the handlers and other systems can
    /// find this system, and the upgrade table is scanned last so m_clothesGemMaxLevel is ready
    /// before any level query.
    /// </summary>
    public override void Init()
    {
        CClothesSys.Instance = GameRoot.GetGameSystem<CClothesSys>();
        base.Init();
        // A VIP level-up only recomputes the lock flags. Ownership and wear are left as they are.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_VipLvUp, (EEventType eventId, object p1, object p2) =>
        {
            refreshClothesDataByVipChange();
        });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_AVATAR_NOTIFY_GET, WhenGetAAvatar);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_AVATAR_REPEAT_GET, WhenGetAAvatarRepeat);

        // The timers created in InitAvatarData and updateClothesStatus raise this event with the
        // outfit id as p1 and the grant time as p2. Because the time is nonzero,
        // updateClothesStatus takes its time-limited branch. There the expiry (grant time plus
        // duration) is no longer ahead, so the avatar is expired.
        EventSys.Instance.AddHander(EEventType.TimeLimit_lose_avatar, (EEventType eventId, object p1, object p2) =>
        {
            // The casts need p1 to be an int and p2 a long, which is exactly what the timer
            // lambdas pass.
            updateClothesStatus((int)p1, (long)p2, 0, 0, false);
        });

        LoadData();
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, ProtoBuf.IExtensible> advTable = resourceSys.GetTable<zenrelin.ResAvatarUpgradeList>();
        // The maximum is taken over the row IDs. For example, rows 1 to 50 give 50. An empty table
        // leaves 0, so GetAvatarUpgradeInfoNextLevel then returns null for any level of 0 or
        // above.
        m_clothesGemMaxLevel = 0;
        foreach (var cell in advTable)
        {
            zenrelin.ResAvatarUpgradeItem item = (zenrelin.ResAvatarUpgradeItem)cell.Value;
            if (item.ID > m_clothesGemMaxLevel)
            {
                m_clothesGemMaxLevel = item.ID;
            }
        }
    }

    /// <summary>
    /// Clears only the outfit data and the wing hide flag. The gem level, wing order, experience
    /// and wing maxima keep their values until the next saveNetData.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_clothesDic.Clear();
        m_clothesIdList.Clear();
        m_curWearClothesId = 0;
        _m_wingHide = false;
    }
    /// <summary>
    /// Server notice that an avatar was granted. A permanent table entry passes time 0, so
    /// updateClothesStatus takes the permanent branch. A time-limited entry passes the server's
    /// grant time. The avatar is marked owned, not worn and not activated, which CheckHasRedPoint
    /// then reports. Ids missing from the table are ignored.
    /// </summary>
    void WhenGetAAvatar(tortador.SCPackage msg)
    {
        zenrelin.ResAvatar curItem = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(msg.body.avatarNotifygetRsp.id);
        if (curItem != null)
        {
            updateClothesStatus(msg.body.avatarNotifygetRsp.id, (curItem.timelimit != 0) ? msg.body.avatarNotifygetRsp.time : 0, 1, 0, false);

            // Reports the grant to DataEyeSys, with the table name of the avatar appended to a
            // fixed prefix.
            DataEyeSys.Instance.onEventCardWakeUpNum("时装" + curItem.name);
        }
    }
    /// <summary>
    /// A repeated grant shows the tips only for an avatar that is already owned and whose table
    /// entry has starup 1.
    /// </summary>
    void WhenGetAAvatarRepeat(tortador.SCPackage msg)
    {
        if (CheckAvatarDepart(msg.body.avatarRepeatgetRsp.avatarID))
        {
            ShowAvatarDepartTips(msg.body.avatarRepeatgetRsp.avatarID);
        }
    }

    /// <summary>
    /// A full avatar message rebuilds the outfits and then the wing state. A null message changes
    /// nothing.
    /// </summary>
    public void saveNetData(tortador.SCAvatarGetRsp msg = null)
    {
        if (msg != null)
        {
            InitAvatarData(msg.avatar, msg.own, msg.unactive, msg.time, msg.star_level);
        }
        // The remaining fields are read only when msg is given.
        if (msg == null)
        {
            return;
        }
        // The gem level must be set before any upgrade query, because every such query is keyed by
        // it.
        m_clothesGemLevel = msg.pos_lev;

        // Rescans the wing table on each full message, so m_advanceWingItem and the wing maxima
        // are ready before the level is applied.
        ReadWingStaticData();

        m_curWingExp = msg.wing_exp;
        m_curWingOrder = msg.wing_adv;

        // Set before SetWingCurrentLevel, which reads m_curWingOrder assigned just above.
        m_curShowWingOrder = msg.wing_curr_lev;

        // The event is raised only when the hide flag actually changes.
        if (_m_wingHide != msg.wing_hide)
        {
            _m_wingHide = msg.wing_hide;
            EventSys.Instance.AddEvent(EEventType.WING_HIHDESTATUS_CHANGE, _m_wingHide);
        }

        // Runs last, so the lookup uses the wing order set above. If no row exists for that level
        // and order, the worn quality becomes 0.
        SetWingCurrentLevel(msg.wing_lev);
    }
    /// <summary>
    /// Rebuilds only the outfit list. The gem level and wing state keep their values. The rebuild
    /// filters table entries by CAccMgr.Model as it stands when this runs.
    /// </summary>
    public void HandleChangeModel(tortador.SCResetModelRsp data)
    {
        if (data != null)
        {
            InitAvatarData(data.avatar, data.own, data.unactive, data.time, data.star_level);
        }
    }

    /// <summary>
    /// Rebuilds the outfit state from scratch. It filters the avatar table by account model,
    /// applies the unactive and own lists, adds time-limited rows with expiry timers, marks the
    /// worn outfit, drops the extra starter outfits and sorts. avatar 0 means the server sent no
    /// worn outfit. advLevel supplies upgrade levels for owned ids only.
    /// </summary>
    private void InitAvatarData(int avatar, List<int> own, List<int> unactive, List<tortador.avatarGetTime> time,
        List<tortador.avatarStarLevel> advLevel = null)
    {
        // Starter ids other than this model's default, collected here and removed at the end.
        List<int> needDelIDLs = new List<int>();

        // Computed before the dictionary is cleared; it depends only on the account model.
        int defaultAvatarId = ChooseDefaultClothes();

        m_clothesDic.Clear();
        m_clothesIdList.Clear();

        // Maps avatar id to upgrade level; a duplicate id in advLevel makes Add throw.
        Dictionary<int ,int> IDLevel = new Dictionary<int, int>();

        if (null != advLevel)
        {
            for (int dex = 0; dex < advLevel.Count; dex++)
            {
                IDLevel.Add(advLevel[dex].id, advLevel[dex].level);
            }
        }



        // The VIP level is read once and applied to every lock flag in the pass below.
        int vipLv = GameRoot.GetGameSystem<VipSys>().GetVipLv();

        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();

        Dictionary<object, ProtoBuf.IExtensible> avatarTable = resourceSys.GetTable<zenrelin.ResAvatarList>();
        foreach (var kv in avatarTable)
        {
            zenrelin.ResAvatar entry = (zenrelin.ResAvatar)kv.Value;
            if (GameRoot.GetGameSystem<CAccMgr>().Model != entry.model)
            {
                continue;
            }
            // An entry is kept when it is visible in the table, owned, not yet activated, or when
            // either list is null; a null list admits every avatar of this model.
            if (entry.isvisual == 1 || null == own || own.Contains(entry.ID) || null == unactive || unactive.Contains(entry.ID))
            {
                // Lock flag 1 when the VIP level meets VIPneed. For example, VIP 3 against VIPneed
                // 2 gives 1, and VIP 1 against VIPneed 2 gives 0.
                int isLock = 0;
                if (vipLv >= entry.VIPneed)
                {
                    isLock = 1;
                }
                CClothesItem setClothesItem = new CClothesItem(entry.ID, isLock);
                // The starter ids checked here are the same four that ChooseDefaultClothes
                // returns. The default outfit is therefore always one of them and is never queued
                // for removal.
                if (CheckIsNewPlayClothes(setClothesItem.m_chothesId))
                {
                    //set current clothes for new player
                    if (avatar == 0)
                    {
                        setClothesItem.m_isLock = 1;
                        setClothesItem.m_isOwn = 1;
                        setClothesItem.m_isWear = 1;
                        m_curWearClothesId = setClothesItem.m_chothesId;
                    }

                    if (setClothesItem.m_chothesId != defaultAvatarId)
                    {
                       needDelIDLs.Add(setClothesItem.m_chothesId);
                    }
                }
                m_clothesDic.Add(setClothesItem.m_chothesId, setClothesItem);
                m_clothesIdList.Add(setClothesItem.m_chothesId);
            }
        }

        // Unactive is applied before own, so an id present in both ends up activated.
        for (int i = 0; i < unactive.Count; i++)
        {
            if (m_clothesDic.ContainsKey(unactive[i]))
            {
                m_clothesDic[unactive[i]].m_hasActivated = false;
                m_clothesDic[unactive[i]].m_isOwn = 1;
            }
        }

        // Owned ids are activated, and only they take an upgrade level from advLevel. Ids without
        // an advLevel entry keep level 0.
        for (int i = 0; i < own.Count; i++)
        {
            if (m_clothesDic.ContainsKey(own[i]))
            {
                m_clothesDic[own[i]].m_hasActivated = true;
                m_clothesDic[own[i]].m_isOwn = 1;
                if(IDLevel.ContainsKey(own[i]))
                    m_clothesDic[own[i]].m_advLevel = IDLevel[own[i]];
            }
        }

        // Every server time-limited id gets a row even when the table lacks it, so the indexer
        // further down never throws for these ids.
        for (int i = 0; i < time.Count; i++)
        {
            // time-limited avatars sent by the server that are missing from the client table
            if (!m_clothesDic.ContainsKey(time[i].id))
            {
                CClothesItem newLimitClothes = new CClothesItem(time[i].id, 0);
                newLimitClothes.m_hasActivated = own.Contains(time[i].id);
                newLimitClothes.m_isOwn = own.Contains(time[i].id) ? 1 : 0;
                newLimitClothes.m_isLock = 1;
                m_clothesDic.Add(time[i].id, newLimitClothes);
                m_clothesIdList.Add(time[i].id);
            }

            // A table row is still needed to compute the expiry. Without a row, or with a zero
            // timelimit, the limit time stays -1 and no timer is queued.
            zenrelin.ResAvatar entry = (zenrelin.ResAvatar)resourceSys.GetEntry<zenrelin.ResAvatarList>(time[i].id);
            if (entry == null)
            {
                Debug.Log("avatar.xls doesn't has id " + time[i].id);
            }
            else if (entry.timelimit == 0)
            {
                Debug.Log("avatar.xls id " + time[i].id + " has wrong timelimit!!!");
            }
            else
            {
                // The entry is copied to a local variable so each timer lambda captures its own
                // entry instead of the loop index, which would hold its final value by the time
                // the timer fires.
                tortador.avatarGetTime tTime = time[i];
                // Expiry is the server grant time plus the table's duration; e.g. grant 1000 with
                // timelimit 3600 expires at 4600, and the timer then raises TimeLimit_lose_avatar
                // with the original grant time.
                m_clothesDic[tTime.id].m_limitTime = tTime.time + entry.timelimit;
                TimerSys.Instance.AddTimerEventByDestTime(() =>
                {
                    EventSys.Instance.AddEventNow(EEventType.TimeLimit_lose_avatar, tTime.id, (long)tTime.time);
                }, m_clothesDic[tTime.id].m_limitTime);
            }
        }

        // The worn id must already be in m_clothesDic, otherwise the indexer throws; the default
        // id is kept out of needDelIDLs, so it survives the removal below.
        if (avatar != 0)
        {
            // The server's worn id is trusted as given. It is marked even if it is one of the
            // starter ids flagged above, but it is still removed below if it is in needDelIDLs.
            m_curWearClothesId = avatar;
            m_clothesDic[m_curWearClothesId].m_isWear = 1;
        }
        else
        {
            m_curWearClothesId = ChooseDefaultClothes();
            m_clothesDic[m_curWearClothesId].m_isWear = 1;
        }

        // Starter outfits of the other models are removed only after the worn flag is set, so the
        // default stays present while being marked.
        for (int i = 0; i < needDelIDLs.Count; i++)
        {
            m_clothesDic.Remove(needDelIDLs[i]);
            m_clothesIdList.Remove(needDelIDLs[i]);
        }

        // Sorting runs once, after all rows exist, so the comparator sees the final activated and
        // owned flags.
        SortClothesID();
    }

    /// <summary>
    /// Builds an id from digits: thousands from sex (2 gives 2000, else 1000), then the hundreds
    /// and tens digits of original_id, then 2 for models 3 and 4, else 1. For example 1350 with sex
    /// 2 and model 3 gives 2352.
    /// </summary>
    public int GetMatchedAvatarID(int original_id)
    {
        int newId = 0;
        if (CAccMgr.Instance.Sex == 2)
        {
            newId = newId + 2000;
        }
        else
        {
            newId = newId + 1000;
        }

        // Only the hundreds and tens digits of the input are kept. The thousands and units digits
        // are dropped, so 1350 and 2351 map to the same result for the same account.
        newId = newId + 100 * (original_id % 1000 / 100);
        
        newId = newId + 10 * (original_id % 100 / 10);
        
        if (CAccMgr.Instance.Model == 3 || CAccMgr.Instance.Model == 4)
        {
            newId = newId + 2;
        }
        else
        {
            newId = newId + 1;
        }

        return newId;
    }

    /// <summary>
    /// Identifies the four starter outfits, which are the ids ChooseDefaultClothes can return.
    /// </summary>
    bool CheckIsNewPlayClothes(int id)
    {
        if (id == 2101 || id == 1101 || id == 1102 || id == 2102)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Any model other than 1 to 4 falls back to 1101.
    /// </summary>
    int ChooseDefaultClothes()
    {
        // Maps the account model to that model's starter outfit, returning 1101 for model 1, 2101
        // for model 2, 1102 for model 3 and 2102 for model 4.
        int id = 1101;
        switch (CAccMgr.Instance.Model)
        {
            case 1:
                id = 1101;
                break;

            case 2:
                id = 2101;
                break;

            case 3:
                id = 1102;
                break;

            case 4:
                id = 2102;
                break;
        }
        return id;
    }

    /// <summary>
    /// A missing file gives a fresh record with day 0. The day of the month ranges from 1 to 31, so
    /// CheckRedPoint's day test is true until ReadData first runs.
    /// </summary>
    private void LoadData()
    {
        m_redData = TortaDorTools.LoadFile<tortador.ClothRedData>("ClothRedData.bytes");

        if (m_redData == null)
        {
            m_redData = new tortador.ClothRedData();
            m_redData.day = 0;
        }
    }
    /// <summary>
    /// Writes the record back to the same file that LoadData reads.
    /// </summary>
    private void SavaData()
    {
        if (m_redData == null)
        {
            return;
        }
        TortaDorTools.SaveFile("ClothRedData.bytes", m_redData);
    }

    /// <summary>
    /// Records today as read and persists it, which turns off the daily part of CheckRedPoint until
    /// the day of the month changes.
    /// </summary>
    public void ReadData()
    {
        if (m_redData == null)
        {
            m_redData = new tortador.ClothRedData();
        }

        // Stores only the day of the month, so the comparison in CheckRedPoint also differs across
        // months on the same day number.
        m_redData.day = System.DateTime.Now.Day;
        SavaData();

        //using main window to refresh the red point
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint, null);
    }

    /// <summary>
    /// Reports outfits that are owned but not yet activated, such as those just granted through
    /// WhenGetAAvatar.
    /// </summary>
    public bool CheckHasRedPoint()
    {
        for (int i = 0; i < m_clothesIdList.Count; ++i)
        {
            if (m_clothesDic[m_clothesIdList[i]].m_isOwn == 1 && !m_clothesDic[m_clothesIdList[i]].m_hasActivated)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when a locked, unowned outfit can be bought from bag items, today has not been read
    /// yet, and its id exceeds every owned id; or when any owned id exceeds the worn id.
    /// </summary>
    public bool CheckRedPoint()
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        // The day flag stays false when m_redData is null, so the purchasable-outfit case can only
        // fire after a record exists.
        bool day = false;
        if (m_redData != null)
        {
            day = (m_redData.day != System.DateTime.Now.Day) ? true : false;
        }

        // maxID is the highest owned id, or 0 when nothing is owned. For example, owning 1101 and
        // 1203 gives 1203, so a buyable locked outfit 1301 triggers but 1201 does not.
        int maxID = 0;
        for (int i = 0; i < m_clothesIdList.Count; ++i)
        {
            if (m_clothesDic[m_clothesIdList[i]].m_isOwn == 1 && m_clothesIdList[i] > maxID)
            {
                maxID = m_clothesIdList[i];
            }
        }
        
        for (int i = 0; i < m_clothesIdList.Count; ++i)
        {
            if (m_clothesDic[m_clothesIdList[i]].m_isLock == 1 && m_clothesDic[m_clothesIdList[i]].m_isOwn != 1)
            {
                zenrelin.ResAvatar item = (zenrelin.ResAvatar)resourceSys.GetEntry<zenrelin.ResAvatarList>(m_clothesIdList[i]);
                if (null == item)
                {
                    continue;
                }
                // An outfit whose cost item is not in the bag is skipped, not treated as zero.
                tortador.BagItem tItem = PackSys.CreateInstance().GetItemByID(item.itemid);
                if (null == tItem)
                {
                    continue;
                }

                if (tItem.num >= item.itemnum)
                {
                    if (day && m_clothesIdList[i] > maxID)
                    {
                        return true;
                    }
                }
            }

            // This test is independent of the day flag. Owning any outfit with a higher id than
            // the worn one keeps the red point on, for example owning 1203 while wearing 1101.
            if (m_clothesDic[m_clothesIdList[i]].m_isOwn == 1 && m_curWearClothesId < m_clothesIdList[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Red point for a single outfit. It uses the same rules as CheckRedPoint but without the daily
    /// check, and returns false for ids not in the dictionary.
    /// </summary>
    public bool CheckAvatarRedPoint(int avatarid)
    {
        if (!m_clothesDic.ContainsKey(avatarid))
        {
            return false;
        }

        // An owned avatar only signals when its id is above the worn id, as higher ids are treated
        // as newer.
        if (m_clothesDic[avatarid].m_isOwn == 1)
        {
            return (avatarid > m_curWearClothesId);
        }

        // For an unowned avatar, it is compared with the highest owned id. For example, with 1203
        // owned, avatar 1301 needs both enough cost items and an id above 1203.
        int maxID = 0;
        for (int i = 0; i < m_clothesIdList.Count; i++)
        {
            if (m_clothesDic[m_clothesIdList[i]].m_isOwn == 1 && m_clothesIdList[i] > maxID)
            {
                maxID = m_clothesIdList[i];
            }
        }

        var resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.ResAvatar avatar = (zenrelin.ResAvatar)resourceSys.GetEntry<zenrelin.ResAvatarList>(avatarid);
        if (avatar == null)
        {
            return false;
        }
        var tItem = PackSys.CreateInstance().GetItemByID(avatar.itemid);
        if (tItem == null)
        {
            return false;
        }
        return (tItem.num >= avatar.itemnum) && (avatarid > maxID);
    }

    /// <summary>
    /// Counts owned outfits whether or not they are activated.
    /// </summary>
    public int GetOwnAvatarNum()
    {
        int ownCount = 0;

        foreach (var item in m_clothesDic.Values)
        {
            if (item.m_isOwn == 1)
            {
                ownCount++;
            }
        }

        return ownCount;
    }

    /// <summary>
    /// Falls back to sex 1 when the id has no table row.
    /// </summary>
    public int GetSexByAvatar(int id)
    {
        var resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.ResAvatar avatar = (zenrelin.ResAvatar)resourceSys.GetEntry<zenrelin.ResAvatarList>(id);
        if (avatar != null)
        {
            return avatar.sex;
        }
        return 1;
    }

    /// <summary>
    /// Rewrites the lock flag of every listed outfit from the new VIP level, including outfits
    /// already owned. Ids without a table row keep their current flag.
    /// </summary>
    public void refreshClothesDataByVipChange()
    {
        int vipLevel = GameRoot.GetGameSystem<VipSys>().GetVipLv();
        CDebug.LogError(" vipLevel = " + vipLevel);
        for (int i = 0; i < m_clothesIdList.Count; i++)
        {
            zenrelin.ResAvatar avatarItem = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(m_clothesIdList[i]);
            if (avatarItem == null)
            {
                continue;
            }
            int isLock = 0;
            // VIPneed is compared against the new VIP level; m_isLock of 1 means the outfit is
            // unlocked.
            if (vipLevel >= avatarItem.VIPneed)
            {
                isLock = 1;
            }
            m_clothesDic[m_clothesIdList[i]].m_isLock = isLock;
            CDebug.LogError(" refreshClothesDataByVipChange " + m_clothesDic[m_clothesIdList[i]].m_chothesId 
                + "vipNeed = " + avatarItem.VIPneed + " isLock" + isLock);
        }
    }

    /// <summary>
    /// Returns the internal dictionary itself, so any change a caller makes alters this system's
    /// state.
    /// </summary>
    public Dictionary<int, CClothesSys.CClothesItem> getClothesDic()
    {
        return m_clothesDic;
    }

    /// <summary>
    /// Returns the internal list itself. Its order is the one set by the last SortClothesID.
    /// </summary>
    public List<int> getClothesIdList()
    {
        return m_clothesIdList;
    }
    /// <summary>
    /// An outfit counts only when it is owned, has lock flag 1 and is activated. The order follows
    /// the dictionary's enumeration.
    /// </summary>
    public List<int> GetActivatedAvatarLs()
    {
        
        List<int> retIdLs = new List<int>();

        foreach (var item in m_clothesDic)
        {
            if (item.Value.m_isOwn == 1 && item.Value.m_isLock == 1 && item.Value.m_hasActivated)
            {
                retIdLs.Add(item.Value.m_chothesId);
            }
        }
        return retIdLs;
    }

    public int getCurClothesId()
    {
        return m_curWearClothesId ;
    }

    /// <summary>
    /// Among the activated outfits, picks the one with the highest selectbuff. The result is 0 when
    /// none has a positive value.
    /// </summary>
    public int GetBestClothesId()
    {
        List<int> ids = new List<int>();
        foreach(var item in m_clothesDic)
        {
            if (item.Value.m_hasActivated)
            {
                ids.Add(item.Key);
            }
        }

        return GetSelectBuffAvatarID(ids);
    }

    public zenrelin.ResAvatar getCurClothesItem()
    {
        return (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(m_curWearClothesId);
    }

    /// <summary>
    /// Looks up the outfit whose id is stored in ConstantsData, not the worn one.
    /// CaculateAvatarSysCombatValue uses the same id for its base score.
    /// </summary>
    public zenrelin.ResAvatar GetCurAttrClothoesItem()
    {
        int clothesID = (int)ConstantsData.GetValue(801000);
        return (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(clothesID);
    }

    public string getCurClothesModelName()
    {
        return getClothesModelName(m_curWearClothesId);
    }
    /// <summary>
    /// Builds the activated ids and their star levels in parallel, so index i of both lists refers
    /// to the same outfit.
    /// </summary>
    public int getCurClothesModelAddPower()
    {
        List<int> idLs = GetActivatedAvatarLs();
        List<int> starLevels = new List<int>();
        for (int i = 0; i < idLs.Count; ++i)
        {
            int level = GetClothesAdvLevelByID(idLs[i]);
            starLevels.Add(level);
        }

        return CaculateAvatarSysCombatValue(CAccMgr.Instance.Level ,this.m_clothesGemLevel, m_curWearClothesId, idLs, starLevels);
    }

    /// <summary>
    /// Base score is the attribute outfit score scaled by the upgrade level per mille; e.g. 500 *
    /// 1200 / 1000 = 600. Each listed avatar then adds its score, scaled per mille by its star
    /// level when that entry exists; e.g. 300 * 1500 / 1000 = 450.
    /// </summary>
    public int CaculateAvatarSysCombatValue(int playerLv, int AvatarLv, int avatarId, List<int> idLs, List<int> starLevels)
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        // The result is 0 when nothing is worn or the player is below the outfit unlock level.
        if (avatarId != 0 && playerLv >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Clothes))
        {
            int clothesID = (int)ConstantsData.GetValue(801000);
            var curClothesItem = (zenrelin.ResAvatar)resourceSys.GetEntry<zenrelin.ResAvatarList>(clothesID);
            var clothesAvatar = (zenrelin.ResAvatarUpgradeItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarUpgradeList>(AvatarLv);
            // Integer arithmetic truncates. For example, 333 * 1001 / 1000 gives 333.
            int sumScore = curClothesItem.score * clothesAvatar.score / 1000;
            for (int i = 0; i < idLs.Count; i++)
            {
                var avatarItem = resourceSys.GetEntry<zenrelin.ResAvatarList>(idLs[i]) as zenrelin.ResAvatar;
                if (avatarItem != null)
                {
                    zenrelin.ResAvatarStarUpItem starUpItem = null;
                    // starLevels is matched to idLs by index; missing levels use the unscaled
                    // score.
                    if (i < starLevels.Count)
                    {
                        starUpItem = resourceSys.GetEntry<zenrelin.ResAvatarStarUpList>(starLevels[i]) as zenrelin.ResAvatarStarUpItem;
                    }
                    float extraScorePct = avatarItem.score;

                    if (starUpItem != null)
                    {
                        // The scaled score is computed as a float and truncated when added. For
                        // example, 301 * 1250 / 1000 = 376.25 adds 376.
                        extraScorePct = (avatarItem.score * starUpItem.score) / 1000.0f;
                    }

                    sumScore = sumScore + (int)extraScorePct;
                }
            }

            return sumScore;
        }
        return 0;
    }

    /// <summary>
    /// An empty dictionary or list leaves the order unchanged.
    /// </summary>
    public void SortClothesID()
    {
        if (null == m_clothesDic || m_clothesDic.Count <= 0
            || null == m_clothesIdList || m_clothesIdList.Count <= 0)
        {
            return;
        }
        ResourceSys rsys = GameRoot.GetGameSystem<ResourceSys>();
        // Time-limited outfits come first, then activated, then owned; within the same group
        // permanent ones rank by rising score and time-limited ones by falling score. Equal scores
        // return 0.
        m_clothesIdList.Sort((int x, int y) =>
        {
            zenrelin.ResAvatar xItem = (zenrelin.ResAvatar)rsys.GetEntry<zenrelin.ResAvatarList>(x);
            zenrelin.ResAvatar yItem = (zenrelin.ResAvatar)rsys.GetEntry<zenrelin.ResAvatarList>(y);
            // An id missing from the table compares as equal to everything.
            if (xItem == null || yItem == null)
            {
                return 0;
            }
            if (xItem.timelimit != 0 && yItem.timelimit == 0)
            {
                return -1;
            }

            if (yItem.timelimit != 0 && xItem.timelimit == 0)
            {
                return 1;
            }

            if (m_clothesDic.ContainsKey(x) && m_clothesDic.ContainsKey(y))
            {
                if (m_clothesDic[x].m_hasActivated && !(m_clothesDic[y].m_hasActivated))
                {
                    return -1;
                }

                if (m_clothesDic[y].m_hasActivated && !(m_clothesDic[x].m_hasActivated))
                {
                    return 1;
                }

                if ((m_clothesDic[x].m_isOwn == 1) && (m_clothesDic[y].m_isOwn != 1))
                {
                    return -1;
                }

                if ((m_clothesDic[y].m_isOwn == 1) && (m_clothesDic[x].m_isOwn != 1))
                {
                    return 1;
                }
            }

            // Both items are now in the same time-limit group, with the same activated and owned
            // flags when both are in the dictionary.
            if (xItem.score == yItem.score)
            {
                return 0;
            }
            // Reaching here means both items agree on being time-limited or permanent, so this
            // test is true only when both are permanent. For example, permanent scores 200 and 500
            // put 200 first, while time-limited scores 200 and 500 put 500 first.
            if (xItem.timelimit == 0 || yItem.timelimit == 0)
            {
                if (xItem.score < yItem.score)
                {
                    return -1;
                }
                return 1;
            }
            else if (xItem.score > yItem.score)
            {
                return -1;
            }
            
            return 1;
        });
    }

    /// <summary>
    /// time 0 means a permanent grant; a nonzero time is the grant time of a time-limited avatar
    /// and starts or settles its expiry.
    /// </summary>
    public void updateClothesStatus(int clothesId, long time = 0,
        int isOwn = 1, int isWear = 0, bool activite = true)
    {

        if (time == 0)
        {
            // A new permanent id is only added and sorted; the wear, activation and star-level
            // steps below are skipped for it.
            if (!m_clothesDic.ContainsKey(clothesId))
            {
                // A newly seen permanent id is unlocked only when owned.
                CClothesItem newClothes = new CClothesItem(clothesId, (isOwn == 1) ? 1 : 0);
                newClothes.m_isOwn = isOwn;
                m_clothesDic.Add(clothesId, newClothes);
                m_clothesIdList.Add(clothesId);
                SortClothesID();
                return;
            }

            // Marking an outfit as worn first clears the worn flag on the previous outfit, so at
            // most one row carries it through this path.
            m_clothesDic[clothesId].m_isOwn = isOwn;
            if (isWear == 1)
            {
                if (m_curWearClothesId != 0 && m_clothesDic.ContainsKey(m_curWearClothesId))
                {
                    m_clothesDic[m_curWearClothesId].m_isWear = 0;
                }
                m_curWearClothesId = clothesId;
            }
            // Any outfit updated here is unlocked, whatever its VIP need.
            m_clothesDic[clothesId].m_isLock = 1;
            m_clothesDic[clothesId].m_isWear = isWear;
            m_clothesDic[clothesId].m_hasActivated = activite;

            SortClothesID();
        }
        else
        {
            // The table row is needed below for timelimit and isvisual, which are read without a
            // null check.
            zenrelin.ResAvatar entry = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(clothesId);
            if (!m_clothesDic.ContainsKey(clothesId))
            {
                // A time-limited id unknown to the client is added as owned and unlocked but not
                // activated, before the shared updates below.
                CClothesItem arItem = new CClothesItem(clothesId, 0);
                arItem.m_hasActivated = false;
                arItem.m_isOwn = 1;
                arItem.m_isLock = 1;
                m_clothesDic.Add(clothesId, arItem);
                m_clothesIdList.Add(clothesId);
            }

            m_clothesDic[clothesId].m_isOwn = isOwn;
            if (isWear == 1)
            {
                if (m_curWearClothesId != 0 && m_clothesDic.ContainsKey(m_curWearClothesId))
                {
                    m_clothesDic[m_curWearClothesId].m_isWear = 0;
                }
                m_curWearClothesId = clothesId;
            }
            m_clothesDic[clothesId].m_isLock = 1;
            m_clothesDic[clothesId].m_isWear = isWear;
            m_clothesDic[clothesId].m_hasActivated = activite;

            if (entry.timelimit == 0)
            {
                Debug.LogError("avatar.xls id " + clothesId + " has wrong timelimit!!!");
                m_clothesDic[clothesId].m_limitTime = -1;
            }
            else
            {
                // For example, a grant time of 1000 and a timelimit of 3600 give 4600, which is
                // then compared with the current time.
                m_clothesDic[clothesId].m_limitTime = time + entry.timelimit;
            }
		    
            // If the expiry is still ahead a timer is queued; otherwise the avatar is expired at
            // once.
            if (m_clothesDic[clothesId].m_limitTime > TimerSys.Instance.GetCurrentDateTimeLong())
            {
                // The timer passes back the same grant time, so when it fires this branch runs
                // again and reaches the expired path.
                TimerSys.Instance.AddTimerEventByDestTime(() =>
                {
                    EventSys.Instance.AddEventNow(EEventType.TimeLimit_lose_avatar, clothesId, time);
                }, m_clothesDic[clothesId].m_limitTime);
            }
            else
            {
                // Visible avatars stay listed as not owned; others are removed entirely. Wearing
                // then falls back to the default outfit, which must be present in the dictionary.
                if (entry.isvisual == 1)
                {
                    m_clothesDic[clothesId].m_isLock = 1;
                    m_clothesDic[clothesId].m_isOwn = 0;
                    if (m_curWearClothesId == clothesId)
                    {
                        m_curWearClothesId = ChooseDefaultClothes();
                        m_clothesDic[m_curWearClothesId].m_isWear = 1;
                    }
                }
                else
                {
                    m_clothesDic.Remove(clothesId);
                    m_clothesIdList.Remove(clothesId);

                    if (m_curWearClothesId == clothesId)
                    {
                        m_curWearClothesId = ChooseDefaultClothes();
                        m_clothesDic[m_curWearClothesId].m_isWear = 1;
                    }
                }
            }
            // Only the time-limited path re-sorts and raises the combat value and window refresh
            // events here.
            SortClothesID();
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, null);
            EventSys.Instance.AddEventNow(EEventType.TimeLimit_refresh_avatar_window, null);
        }

        // A star-up avatar that becomes owned and activated starts at advance level 1 at least.
        zenrelin.ResAvatar avaitem = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(clothesId);
        if (null != avaitem && avaitem.starup == 1 )
        {
            if (activite && m_clothesDic[clothesId].m_isOwn == 1 && m_clothesDic[clothesId].m_advLevel < 1)
            {
                m_clothesDic[clothesId].m_advLevel = 1;
            }
        }
    }

    /// <summary>
    /// Returns the prefab name of an outfit id. Id 0 and ids without a table row both give the
    /// default clothes name.
    /// </summary>
    public static string getClothesModelName(int model)
    {
        if (model == 0)
        {
            return GameRoot.DefalutClothesName;
        }

        zenrelin.ResAvatar item = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(model);
        if (item == null)
        {
            return GameRoot.DefalutClothesName;
        }
        return item.prefeb;
    }

    public static zenrelin.ResAvatar getClothesItem(int model)
    {
        return (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(model);
    }


    /// <summary>
    /// Row for the current upgrade level.
    /// </summary>
    public zenrelin.ResAvatarUpgradeItem GetAvatarUpgradeInfoCurLevel()
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        var clothesAvatar = (zenrelin.ResAvatarUpgradeItem)resourceSys.GetEntry<zenrelin.ResAvatarUpgradeList>(m_clothesGemLevel);
        return clothesAvatar;
    }

    /// <summary>
    /// For example, at level 3 with nextbuff 7, levels 4 up to m_clothesGemMaxLevel are scanned and
    /// the first row whose addbuff is 7 is returned.
    /// </summary>
    public zenrelin.ResAvatarUpgradeItem GetAvatarUpgradeInfoNextBuffUnlcok()
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        var curLevel = (zenrelin.ResAvatarUpgradeItem)resourceSys.GetEntry<zenrelin.ResAvatarUpgradeList>(m_clothesGemLevel);
        // Scans higher levels for the first whose addbuff equals the current level's nextbuff;
        // null when none is found up to the max level.
        for (int i = m_clothesGemLevel + 1; i <= m_clothesGemMaxLevel; i++)
        {
            var clothesAvatar = (zenrelin.ResAvatarUpgradeItem)resourceSys.GetEntry<zenrelin.ResAvatarUpgradeList>(i);
            if (clothesAvatar.addbuff == curLevel.nextbuff)
            {
                return clothesAvatar;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null once the current level is at or past the table's maximum.
    /// </summary>
    public zenrelin.ResAvatarUpgradeItem GetAvatarUpgradeInfoNextLevel()
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        if ((m_clothesGemLevel + 1) > m_clothesGemMaxLevel)
        {
            return null;
        }
        var clothesAvatar = (zenrelin.ResAvatarUpgradeItem)resourceSys.GetEntry<zenrelin.ResAvatarUpgradeList>(m_clothesGemLevel + 1);
        return clothesAvatar;
    }

    /// <summary>
    /// Raises the level by one on the client only. Later upgrade queries then read one row further.
    /// </summary>
    public void AddGemStrongLevel()
    {
        m_clothesGemLevel += 1;

    }
    public int GetGemStrongLevel()
    {
        return m_clothesGemLevel;
    }
    public bool CheckClothesCanLevelUp()
    {
        zenrelin.ResAvatarUpgradeItem item = GameRoot.GetGameSystem<CClothesSys>().GetAvatarUpgradeInfoNextLevel();

        // A cost item missing from the bag counts as not enough.
        if (null == item || m_clothesGemLevel >= m_clothesGemMaxLevel)
        {
            return false;
        }

        // Every cost pair of the next level must be covered by the bag. For example, a cost of 5
        // with 4 in the bag returns false.
        for (int i = 0; i < item.strongcost.Count; i++)
        {
            if (PackSys.CreateInstance().GetItemByID(item.strongcost[i].id).num < item.strongcost[i].num)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Combines the outfit tab's three signals: unactivated outfits, a possible upgrade and a
    /// possible advance.
    /// </summary>
    public bool CheckClothesTabRedPoint()
    {
        return (CheckHasRedPoint() || CheckClothesCanLevelUp() || HasClothesCanAdvLevel());
    }

    /// <summary>
    /// Only the best activated outfit contributes its own buffs, as chosen by selectbuff in the
    /// overload.
    /// </summary>
    public List<int> GetWingAndClothesAddBuffID()
    {
        List<int> idLs = new List<int>();
        foreach (var item in m_clothesDic)
        {
            if (item.Value.m_hasActivated)
            {
                idLs.Add(item.Key);
            }
        }

        return this.GetWingAndClothesAddBuffID(m_clothesGemLevel, idLs, m_curWearWingID);
    }

    /// <summary>
    /// Collects up to three kinds of buffs: the upgrade level's buff, the outfit's own buffs, and
    /// the star-up row's buff for the outfit's advance level. The first two are added only when
    /// they exist in the buff table; the star-up addbuff is added as read.
    /// </summary>
    public List<int> GetClothesAddBuffID(int clothesLevel, int clothesId)
    {
        List<int> idLs = new List<int>();
        var upgradeItem = (zenrelin.ResAvatarUpgradeItem)ResourceSys.Instance.GetEntry<zenrelin.ResAvatarUpgradeList>(clothesLevel);
        if (upgradeItem != null)
        {
            var upgradeBuff = ResourceSys.Instance.GetEntry<zenrelin.ResBuffList>(upgradeItem.addbuff) as zenrelin.ResBuff;
            if (upgradeBuff != null)
            {
                idLs.Add(upgradeBuff.ID);
            }
        }

        var avatarRes = (zenrelin.ResAvatar)ResourceSys.Instance.GetEntry<zenrelin.ResAvatarList>(clothesId);
        if (avatarRes != null)
        {
            for (int i = 0; i < avatarRes.buffid.Count; i++)
            {
                var avatarBuff = ResourceSys.Instance.GetEntry<zenrelin.ResBuffList>(avatarRes.buffid[i]) as zenrelin.ResBuff;
                if (avatarBuff != null)
                {
                    idLs.Add(avatarBuff.ID);
                }
            }
        }

        var itemAdv = ResourceSys.Instance.GetEntry<zenrelin.ResAvatarStarUpList>(GetClothesAdvLevelByID(clothesId)) as zenrelin.ResAvatarStarUpItem; 
        if (itemAdv != null)
        {
            idLs.Add(itemAdv.addbuff);
        }
        return idLs;
    }

    /// <summary>
    /// Picks the avatar with the highest selectbuff; ties keep the earlier one, and 0 is returned
    /// when none has a positive selectbuff.
    /// </summary>
    int GetSelectBuffAvatarID(List<int> avatarIDLs)
    {
        // Starting the maximum at 0 means an avatar with selectbuff 0 or less is never chosen.
        int outAvatarID = 0;

        int maxSelectBuffCode = 0;

        for (int i = 0; i < avatarIDLs.Count; ++i)
        {
            var tItem = ResourceSys.Instance.GetEntry<zenrelin.ResAvatarList>(avatarIDLs[i]) as zenrelin.ResAvatar;
            if (null != tItem && tItem.selectbuff > maxSelectBuffCode)
            {
                outAvatarID = tItem.ID;
                maxSelectBuffCode = tItem.selectbuff;
            }
        }

        return outAvatarID;
    }

    public List<int> GetWingAndClothesAddBuffID(int clothesLevel, List<int> idLs, zenrelin.ResWingID wingID)
    {
        List<int> returnLs = new List<int>();

        int outAvatarID = GetSelectBuffAvatarID(idLs);


        // With no avatar chosen, id 0 still contributes the upgrade buff and any star-up row for
        // advance level 0.
        returnLs.AddRange(GetClothesAddBuffID(clothesLevel, outAvatarID));

        // Wing buffs are added only past the wing unlock level. A missing wing row for the given
        // order falls back to order 0 through GetConfigWingIDByLvAndOrder.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
        {
            var wingRealID = GetConfigWingIDByLvAndOrder(wingID.level, wingID.quality);
            var curWingItem = CClothesSys.Instance.GetWingItemInfo(wingRealID.level, wingRealID.quality);
            if (curWingItem != null)
            {
                for (int i = 0; i < curWingItem.buffid.Count; ++i)
                {
                    var buffItem = ResourceSys.Instance.GetEntry<zenrelin.ResBuffList>(curWingItem.buffid[i]) as zenrelin.ResBuff;
                    if (buffItem != null)
                    {
                        returnLs.Add(buffItem.ID);
                    }
                }
            }
        }

        return returnLs;
    }

    /// <summary>
    /// Builds the same buff list from a detail record, using its pos_lev, its allAvatars and its
    /// wing level and advance. The wing gate still checks CAccMgr.Instance.Level. A null detail
    /// gives an empty list.
    /// </summary>
    public List<int> GetWingAndClothesAddBuffID(tortador.DetailInfo detail)
    {
        List<int> returnLs = new List<int>();
        if (detail != null)
        {
            zenrelin.ResWingID wingID = new zenrelin.ResWingID(detail.wing.lev, detail.wing.adv);
            returnLs = CClothesSys.Instance.GetWingAndClothesAddBuffID(detail.avatar.pos_lev, detail.allAvatars, wingID);
        }
        return returnLs;
    }

    /// <summary>
    /// Unknown ids report advance level 0.
    /// </summary>
    public int GetClothesAdvLevelByID(int clothesID)
    {
        if (m_clothesDic.ContainsKey(clothesID))
        {
            return m_clothesDic[clothesID].m_advLevel;
        }
        return 0;
    }

    /// <summary>
    /// Returns the result of the first avatar that can advance and is below the max level; later
    /// avatars are not checked.
    /// </summary>
    public bool HasClothesCanAdvLevel()
    {

        int maxAdvLevel = (int)ConstantsData.GetValue(80061);
        foreach (var curItem in m_clothesDic)
        {
            if (CClothesSys.Instance.CheckAvatarCanAdvLevel(curItem.Value.m_chothesId))
            {
                if (curItem.Value.m_advLevel < maxAdvLevel)
                {
                    // The cost row is the one for the current advance level. No row there means
                    // the outfit cannot advance.
                    var curAdvLevel = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarStarUpList>(curItem.Value.m_advLevel) as zenrelin.ResAvatarStarUpItem;
                    bool isAdvLevel = true;
                    if (curAdvLevel != null)
                    {
                        for (int i = 0; i < curAdvLevel.strongcost.Count; i++)
                        {
                            var convertItem = PackSys.CreateInstance().GetItem(curAdvLevel.strongcost[i].id);
                            if (convertItem.m_own < curAdvLevel.strongcost[i].num)
                            {
                                isAdvLevel = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        isAdvLevel = false;
                    }

                    return isAdvLevel;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The advance level changes only for activated outfits that are in the dictionary.
    /// </summary>
    public void UpdateAvatarAdvLevel(int avaID, int advLevel)
    {
        if (CheckAvatarActived(avaID))
        {
            if (m_clothesDic.ContainsKey(avaID))
            {
                m_clothesDic[avaID].m_advLevel = advLevel;
            }
        }
    }

    /// <summary>
    /// True for an owned outfit whose table row has starup 1. WhenGetAAvatarRepeat uses this to
    /// decide whether to show the tips.
    /// </summary>
    public bool CheckAvatarDepart(int clothesID)
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        var avatarItem = resourceSys.GetEntry<zenrelin.ResAvatarList>(clothesID) as zenrelin.ResAvatar;
        if (m_clothesDic.ContainsKey(clothesID) && m_clothesDic[clothesID].m_isOwn == 1
            && null != avatarItem && avatarItem.starup == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// An outfit can advance only when its table row has starup 1 and it is activated.
    /// </summary>
    public bool CheckAvatarCanAdvLevel(int clothesID)
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        var avatarItem = resourceSys.GetEntry<zenrelin.ResAvatarList>(clothesID) as zenrelin.ResAvatar;


        if (null != avatarItem && avatarItem.starup == 1 && CheckAvatarActived(clothesID))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Fills text template 2319 with the avatar name, an item name and a count, all taken from the
    /// tables and constants. Both buttons only close the window. Nothing is shown when either table
    /// row is missing.
    /// </summary>
    void ShowAvatarDepartTips(int avaID)
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        var avatarItem = resourceSys.GetEntry<zenrelin.ResAvatarList>(avaID) as zenrelin.ResAvatar;
        var itemRes = resourceSys.GetEntry<zenrelin.ResItemsList>((int)ConstantsData.GetValue(80059)) as zenrelin.ResItem;
        int getNum = (int)ConstantsData.GetValue(80060);

        if (null == avatarItem || null == itemRes)
        {
            return;
        }
        string strValue = "";
        string[] textArgs = new string[3];
        textArgs[0] = avatarItem.name;
        textArgs[1] = itemRes.name;
        textArgs[2] = getNum.ToString();
        strValue = TextData.GetText(2319, textArgs);
        HandleErrorWindow.m_contentStr = strValue;
        HandleErrorWindow.m_okCallBack = delegate
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
        };

        HandleErrorWindow.m_noCallBack = delegate
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
    }

    public bool CheckAvatarActived(int clothesID)
    {
        // Every entry added in this class uses its own id as the key, so this scan gives the same
        // result as a key lookup on m_clothesDic.
        foreach (var item in m_clothesDic)
        {
            if (item.Value.m_chothesId == clothesID)
            {
                return item.Value.m_hasActivated;
            }
        }
        return false;
    }

    /// <summary>
    /// Converts the star-up row's quality from per mille. For example, 1200 gives 1.2, and a
    /// missing row gives 1.0.
    /// </summary>
    float GetAvatarAdvLevelAddCoff(int clothesID)
    {
        float returnValue = 1.0f;

        int curAdv = GetClothesAdvLevelByID(clothesID);

        var CurAdvItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarStarUpList>(curAdv) as zenrelin.ResAvatarStarUpItem;

        if (null != CurAdvItem)
        {
            returnValue = CurAdvItem.quality / 1000.0f;
        }

        return returnValue;
    }

 #region wing system
    /// <summary>
    /// Reports 0 when no wing table entry exists for the shown order at its derived level.
    /// </summary>
    public int m_curShowWingOrder
    {
        // The check uses the level derived from the raw order. For example, order 2 with no row at
        // level 30 reports 0.
        get
        {
            var curItem = GetWingItemInfo(m_curShowWingLevel, _m_curShowWingOrder);
            if (null != curItem)
            {
                return _m_curShowWingOrder;
            }
            return 0;
        }

        set
        {
            this._m_curShowWingOrder = value;
        }
    }

    /// <summary>
    /// Raw access for the UI. The getter skips the table check that m_curShowWingOrder applies.
    /// </summary>
    public int m_curShowWingOrderForUI
    {
        get
        {
            return _m_curShowWingOrder;
        }

        set
        {
            this._m_curShowWingOrder = value;
        }
    }

    /// <summary>
    /// Shown level is derived from the order: order 2 gives 2 * 10 + 10 = 30.
    /// </summary>
    public int m_curShowWingLevel
    {
        get
        {
            return (_m_curShowWingOrder * 10 + 10);
        }
    }

    public int wingMaxLevel
    {
        get
        {
            return m_wingdMaxLevel;
        }
    }

    public int wingMaxOrder
    {
        get
        {
            return m_wingMaxOrder;
        }
    }

    public bool m_wingHide
    {
        get
        {
            return _m_wingHide;
        }
    }

    /// <summary>
    /// Wing rows are keyed by a ResWingID built from the level and quality.
    /// </summary>
    public zenrelin.ResWingItem GetWingItemInfo(int level, int quality)
    {
        zenrelin.ResWingID queryId = new zenrelin.ResWingID(level, quality);


        ResourceSys rsys = GameRoot.GetGameSystem<ResourceSys>();
        return (zenrelin.ResWingItem)rsys.GetEntry<zenrelin.ResWingList>(queryId);
    }

    public void ReadWingStaticData()
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, ProtoBuf.IExtensible> wingTable = resourceSys.GetTable<zenrelin.ResWingList>();
        m_advanceWingItem.Clear();
        foreach (var cell in wingTable)
        {
            zenrelin.ResWingItem item = (zenrelin.ResWingItem)cell.Value;
            // Keyed by quality, so two rows with the same quality above 0, or two quality 0 rows
            // at level 1, make Add throw.
            if (item.ID.quality > 0 || item.ID.level == 1)
            {
                m_advanceWingItem.Add(item.ID.quality ,item);
            }

            // Max values are not reset here; they only grow across calls.
            if (item.ID.level > m_wingdMaxLevel)
            {
                m_wingdMaxLevel = item.ID.level;
            }

            if (item.ID.quality > m_wingMaxOrder)
            {
                m_wingMaxOrder = item.ID.quality;
            }
       }
    }

    public Dictionary<int, zenrelin.ResWingItem> GetWingAdvanceDic()
    {
        return m_advanceWingItem;
    }

    /// <summary>
    /// parameter is server's msg-wing_lev when query
    /// parameter is client's true level when command
    /// </summary>
    public void SetWingCurrentLevel(int level)
    {
        // For example, level 5 with wing order 2 and no row at that pair is stored as level 5 with
        // quality 0.
        m_curWearWingID.level = level;
        var curWingItem = GetWingItemInfo(level, m_curWingOrder);
        if (null == curWingItem)
        {
            m_curWearWingID.quality = 0;
        }
        else
        {
            m_curWearWingID.quality = m_curWingOrder;
        }
    }

    /// <summary>
    /// Applies the same quality fallback as SetWingCurrentLevel but only returns the id, leaving
    /// the worn wing unchanged.
    /// </summary>
    public zenrelin.ResWingID GetConfigWingIDByLvAndOrder(int level, int order)
    {
        zenrelin.ResWingID retValue = new zenrelin.ResWingID(level, order);
        var curWingItem = GetWingItemInfo(level, order);
        if (null == curWingItem)
        {
            retValue.quality = 0;
        }

        return retValue;
    }

    public zenrelin.ResWingItem GetCurrentWingItem()
    {
        return GetWingItemInfo(m_curWearWingID.level, m_curWearWingID.quality);
    }

    /// <summary>
    /// Adds the worn wing's score only past the wing unlock level. Otherwise it adds 0.
    /// </summary>
    public int GetWingAddPower()
    {
        var curWingItem = GetWingItemInfo(m_curWearWingID.level, m_curWearWingID.quality);
        if (curWingItem != null && CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
        {
            return curWingItem.score;
        }
        return 0;
    }

    /// <summary>
    /// Falls back to the order 0 row at the same level when the requested order has no row.
    /// </summary>
    public zenrelin.ResWingItem GetWingItemByIDAndAdv(int level, int adv)
    {
        zenrelin.ResWingItem curWingItem = null;

        curWingItem = GetWingItemInfo(level, adv);
        if (null == curWingItem)
        {
            return GetWingItemInfo(level, 0);
        }

        return curWingItem;
    }

    /// <summary>
    /// Next step is the next order at the same level, else the next level at the same order, else
    /// the next level at order 0.
    /// </summary>
    public zenrelin.ResWingItem GetNextWingItem()
    {
        zenrelin.ResWingItem curWingItem = null;

        // Steps from m_curWingOrder, not from the worn quality. For example, level 3 at order 1
        // tries (3, 2), then (4, 1), then (4, 0).
        curWingItem = GetWingItemInfo(m_curWearWingID.level, m_curWingOrder + 1);
        if (null == curWingItem)
        {
            curWingItem = GetWingItemInfo(m_curWearWingID.level + 1, this.m_curWingOrder);
            if (null == curWingItem)
            {
                curWingItem = GetWingItemInfo(m_curWearWingID.level + 1, 0);
            }
        }

        return curWingItem;
    }

    /// <summary>
    /// Same three-step search as GetNextWingItem, starting from the given level and order.
    /// </summary>
    public zenrelin.ResWingItem GetNextWingItemByID(int level, int order)
    {
        zenrelin.ResWingItem curWingItem = null;

        curWingItem = GetWingItemInfo(level, order + 1);
        if (null == curWingItem)
        {
            curWingItem = GetWingItemInfo(level + 1, order);
            if (null == curWingItem)
            {
                curWingItem = GetWingItemInfo(level + 1, 0);
            }
        }

        return curWingItem;
    }

    public float GetWingScaleForSex(int wingLevel, int quality, int sex)
    {
        // Sex 1 always scales by 1.0. Other values use the table coefficient, or 1.0 when there is
        // no row.
        if (sex == 1) //boy
        {
            return 1.0f;
        }

        var curWingItem = GetWingItemInfo(wingLevel, quality);
        if (null != curWingItem)
        {
            // Non-male scale is stored per mille; 850 gives 0.85.
            return curWingItem.malescolacofe / 1000f;
        }

        return 1.0f;
    }

    public float GetOwnWingScaleForSex()
    {
        return GetWingScaleForSex(m_curWearWingID.level, m_curWearWingID.quality, CAccMgr.Instance.Sex);
    }

    public string GetOwnWingModelName()
    {
        // Uses the shown wing, not the worn one. The level comes from the raw order while the
        // order is checked. For example, raw order 2 with no row at level 30 looks up (30, 0).
        var curWingItem = GetWingItemInfo(m_curShowWingLevel, m_curShowWingOrder);
        if (curWingItem != null && CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
        {
            return curWingItem.wingmodel;
        }
        return "";
    }

    //        模型（含进阶）
    public string GetWingModel(int lev, int adv)
    {
        // Falls back to the order 0 model at the same level when the advanced one has no row.
        var curWingItem = GetWingItemInfo(lev, adv);
        if (curWingItem != null)
        {
            return curWingItem.wingmodel;
        }
        curWingItem = GetWingItemInfo(lev, 0);
        if (curWingItem != null)
        {
            return curWingItem.wingmodel;
        }

        return "";
    }

    public bool CheckWingAndSignRedPoint()
    {
        return (CheckWingCanAdvOrLvUp() || CheckWingSignRedPoint());
    }

    /// <summary>
    /// Returns false when the wing is at both maxima, when there is no next row, or when the bag
    /// holds fewer cost items than the next row needs.
    /// </summary>
    public bool CheckWingCanAdvOrLvUp()
    {
        if (null == m_curWearWingID)
        {
            return false;
        }
        if (null != m_curWearWingID && m_curWearWingID.level >= m_wingdMaxLevel 
            && m_curWingOrder >= this.m_wingMaxOrder)
        {
            return false;
        }
        zenrelin.ResWingItem item = GameRoot.GetGameSystem<CClothesSys>().GetNextWingItem();
        if (null == item)
        {
            return false;
        }
        // The count must reach neednum. For example, 9 items against a need of 10 returns false.
        int itemMaxNum = PackSys.CreateInstance().GetItemByID(item.costid).num;
        if (itemMaxNum < item.neednum)
        {
            return false;
        }
        return true;
    }

    public bool CheckWingSignRedPoint()
    {
        CWingSignSys signSys = CWingSignSys.Instance;
        bool result = signSys.CheckWingSignRedPoint();
        return result;
    }

    /// <summary>
    /// The hide flag changes at once, before the server replies.
    /// </summary>
    public void SendWingHideReq(bool wingHide)
    {
        tortador.CSPackageBody data = new tortador.CSPackageBody();
        data.avatarWingHideReq = new tortador.CSAvatarWingHideReq();
        data.avatarWingHideReq.hide = wingHide;

        // The flag is applied at once for the UI; the failure callback restores the previous value
        // and raises the same events.
        bool lastWingHide = _m_wingHide;
        if (_m_wingHide != wingHide)
        {
            _m_wingHide = wingHide;
            EventSys.Instance.AddEventNow(EEventType.WING_HIHDESTATUS_CHANGE, _m_wingHide);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ClothesChangeRefresh, 1);//重置Tab页翅膀隐藏按钮文本
        }

        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_AVATAR_WING_HIDE, data, msg => {
            // On success the requested value is set again without raising events, since the change
            // was already announced above.
            _m_wingHide = wingHide;
        }, false,
            msg => {
                if (_m_wingHide != lastWingHide)
                {
                    _m_wingHide = lastWingHide;
                    EventSys.Instance.AddEventNow(EEventType.WING_HIHDESTATUS_CHANGE, _m_wingHide);
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_ClothesChangeRefresh, 1);//重置Tab页翅膀隐藏按钮文本
                }
            }, true, false, null, true, false, null
            );
    }

    /// <summary>
    /// Asks the server to show the given wing order. The optional callback runs after the confirmed
    /// value is stored.
    /// </summary>
    public void SendWingShowSetReq(int showAdv, EmptyCallBack cb = null)
    {
        tortador.CSPackageBody data = new tortador.CSPackageBody();
        data.wingSetCurrLevReq = new tortador.CSWingSetCurrLevReq();
        data.wingSetCurrLevReq.level = showAdv;
        // The shown order changes only after the server confirms.
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_WING_SETCURRLEV, data, msg => {
            m_curShowWingOrder = showAdv;
            if (null != cb)
            {
                cb();
            }
        }
            );
    }

    /// <summary>
    /// A slot is open when its position does not exceed the current wing order.
    /// </summary>
    public bool CheckWingSignPosOpen(int selectPos)
    {
        // For example, with wing order 3, positions up to 3 are open and position 4 is closed.
        int curOrder = m_curWingOrder;
        if (selectPos <= curOrder)
        {
            return true;
        }

        return false;
    }
#endregion
}
