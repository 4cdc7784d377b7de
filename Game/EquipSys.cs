/*
 * Keeps the client's copy of the player's equipment, stored by slot, and drives every equipment
 * request to the server: wear, take off, strengthen, awaken, compose, sell, unlock weapon sets and
 * swap weapons. Each Req method sends a message and, in its reply callback, calls the matching On
 * method; that method edits m_equipDatas, keeps the sorted bag list m_sortWeaponBagItemLs in step
 * and raises UI events. Key EquipPos.None holds every unworn piece, and each worn slot holds a
 * one-element list. Most methods index that dictionary directly, so OnReqEquipData must have built
 * it first. New gear and items are queued for a reminder popup, which a coroutine shows once no
 * blocking window is open. Static helpers compute feeding experience, strengthening gold and sell
 * price from the upgrade table.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;
using System.Collections.Generic;
using tortador;
using ProtoBuf;
using zenrelin;

/// <summary>
/// A single shared system: Init stores the live object in Instance, and the nested selection class
/// and the static helpers reach equipment state only through it.
/// </summary>
public class EquipSys : ISystem
{
    /// <summary>
    /// Set in Init; it stays null until Init has run, so the nested constructor and other callers
    /// need Init first.
    /// </summary>
    public static EquipSys Instance;

    /// <summary>
    /// Equipment by slot number. Key EquipPos.None holds the list of unworn pieces; every other key
    /// holds a list whose element 0 is the piece in that slot, or a placeholder with equip ID 0
    /// when the slot is empty. Created by the first OnReqEquipData reply.
    /// </summary>
    private Dictionary<int, List<EquipData>> m_equipDatas;
    /// <summary>
    /// Weapon set types the server reports as unlocked; CheckHasUnlockWeapon looks values up here
    /// and OnReqOpenWeapon appends new ones.
    /// </summary>
    private List<int> m_activedWeapons;
    /// <summary>
    /// Swap flag for each WeaponSwapType, keyed by the enum's int value; GetSwapedWeapon reads an
    /// absent key as false.
    /// </summary>
    private Dictionary<int, bool> m_swapedWeapons;
    /// <summary>
    /// Set when a common error starts a full reload, so further errors before the reload's reply
    /// start no second reload; any successful ReqEquipData reply clears it.
    /// </summary>
    private bool m_netError;

    /// <summary>
    /// Works as a queue: element 0 is the next piece offered in the popup, and
    /// RemoveNeedRemindEquip drops it.
    /// </summary>
    private List<EquipData> m_remindEquipDatas;//待提示的新装备
    /// <summary>
    /// Queue of items for the same popup, consumed from the front; AddNeedRemindItem allows each
    /// item ID only once while it waits.
    /// </summary>
    private List<BagItem> m_remindBagItemDatas;//待提示的新材料

    /// <summary>
    /// True while a ShowNewWeaponGetUIWindow coroutine is waiting for a free frame; any coroutine
    /// started meanwhile exits at once, so at most one popup is pending.
    /// </summary>
    private bool m_hasNewWeaponWindowWait;

    //weapon
    private List<WeaponBagItem> m_sortWeaponBagItemLs = new List<WeaponBagItem>();  //保存排序 背包中的武器
    //bag
    private List<WeaponBagItem> m_sortItemBagItemLs = new List<WeaponBagItem>();    //背包中的道具和材料
    /// <summary>
    /// The item caches here are filled lazily by their getters when empty and emptied by
    /// HandleBagChange on every bag change.
    /// </summary>
    private List<WeaponBagItem> m_sortOtherItemBagItemLs = new List<WeaponBagItem>();//背包中的其它材料
    private List<WeaponBagItem> m_sortAwardItemBagItemLs = new List<WeaponBagItem>();//背包中的奖励材料
    /// <summary>
    /// Debris cache, filled by GetSortDisWeaponBagItemLs and read by the compose red point.
    /// </summary>
    private List<WeaponBagItem> m_sortDisItemBagLs = new List<WeaponBagItem>();
    private List<WeaponBagItem> m_sortHorseEquipBagLs = new List<WeaponBagItem>();//坐骑装备
    /// <summary>
    /// Static; any value above zero makes CheckComposeRedPoint return false without scanning the
    /// bag.
    /// </summary>
    public static int m_clickedComposeBtnGroup = 0;

    /// <summary>
    /// Lazy index of the magic weapon suit table by suit ID type, built once by InitMWSkillDic and
    /// never rebuilt.
    /// </summary>
    private Dictionary<int, List<ResMagicWeaponSuit>> m_idSkillDic;

    /// <summary>
    /// Init and Reset both set this back to 0.
    /// </summary>
    public static int m_clickedUpgrade = 0; //记录打开强化界面页签
    /// <summary>
    /// Backing field; OnReqEquipData writes it directly so loading the server value sends no set
    /// request back.
    /// </summary>
    private int _m_strength_quality;

    /// <summary>
    /// 强化自动选择的最低品阶
    /// </summary>
    public int m_strength_quality
    {
        get
        {
            return _m_strength_quality;
        }

        set
        {
            // Every assignment through the property sends the value to the server at once, even
            // when it is unchanged.
            _m_strength_quality = value;
            SetStrengthQuality();
        }
    }

    /// <summary>
    /// Backing field for the sell quality mask; like the strength field, the server snapshot writes
    /// it without a request.
    /// </summary>
    private int _m_sell_quality;

    /// <summary>
    /// 一键出售的品阶
    /// </summary>
    public int m_sell_quality
    {
        get
        {
            return _m_sell_quality;
        }

        set
        {
            // Sends SetSellQuality right away; the selection constructor assigns this each time it
            // builds a sell list, so each build sends one request.
            _m_sell_quality = value;
            SetSellQuality();
        }
    }

    /// <summary>
    /// Builds a one-click sell selection from the bag shown by CWeaponBagItemViewMgr. Matching
    /// equipment, plain items and type-31 items go into separate lists with their own counts and
    /// price totals; only the plain items are packed into the batch sell request body.
    /// </summary>
    public class CSelectedEquipsNumAndPrice
    {
        public List<EquipData> equips = new List<EquipData>();
        public List<ResItem> items = new List<ResItem>();
        /// <summary>
        /// Holds the m_mwUID of each selected type-31 item, not its item ID.
        /// </summary>
        public List<int> m_petEquips = new List<int>();

        public bool hasEquip = false;
        public bool hasItem = false;

        /// <summary>
        /// equipNum counts selected pieces; itemNum is filled later with the summed stack sizes
        /// that go into the request, not the number of entries.
        /// </summary>
        public int equipNum = 0;
        public int itemNum = 0;
        public int m_petEquuipNum = 0;

        /// <summary>
        /// Equipment total uses CalcSellPrice with the table price included, so strengthening
        /// refunds are part of it.
        /// </summary>
        public int equipsTotalSalePrice = 0;
        public int itemsTotalSalePrice = 0;
        public int m_petEquipTotalSalePrice = 0;

        /// <summary>
        /// Its bagBatchSellReq is created at the end of the constructor; equipment and type-31
        /// selections are never added to it.
        /// </summary>
        public CSPackageBody body = new CSPackageBody();

        /// <summary>
        /// flag is the quality bit mask read by CheckQuality. Any state other than 1 returns at
        /// once, leaving every list empty and body without a bagBatchSellReq.
        /// </summary>
        public CSelectedEquipsNumAndPrice(int flag,int state)
        {
            if (state != 1)
            {
                return;
            }

            // Stores the mask as the sell quality, which through the setter also sends it to the
            // server.
            EquipSys.Instance.m_sell_quality = flag;
            List<WeaponBagItem> temp = CWeaponBagItemViewMgr.GetBagItems();

            // A null bag list skips the loop, but the empty batch request below is still created.
            for (int i = 0; temp != null && i < temp.Count; i++)
            {
                // Caps the selection at 300 entries across equipment, items and type-31 items
                // together; later bag entries are ignored once the cap is reached.
                if (equips.Count + items.Count + m_petEquips.Count >= 300)
                {
                    break;
                }

                WeaponBagItem wbi = temp[i];

                // A bag entry is checked for equipment and for an item independently, so one entry
                // could add to both.
                if (wbi.m_equip != null)
                {
                    if (Instance.CheckQuality(wbi.m_equip.m_tableData.quality, flag))
                    {
                        equips.Add(wbi.m_equip);
                        equipNum++;
                        equipsTotalSalePrice += CalcSellPrice(wbi.m_equip, true);
                        hasEquip = true;
                    }
                }

                if (wbi.m_item != null)
                {
                    ResItem rItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(wbi.m_item.ID) as ResItem;
                    // Items whose table row has oneClickSale equal to 1 are always left out,
                    // whatever their quality; a missing table row does not exclude them.
                    if (rItem != null && rItem.oneClickSale == 1)
                    {
                        continue;
                    }

                    // Type-31 items are tallied by their own price and UID instead of joining
                    // items, so they never reach the batch request.
                    if (wbi.m_item.type == 31)
                    {
                        if (rItem != null && rItem.oneClickSale == 1)
                        {
                            continue;
                        }

                        if ((wbi.m_item.type == 31) && (Instance.CheckQuality(wbi.m_item.quality, flag)))
                        {
                            m_petEquipTotalSalePrice += wbi.m_item.price;
                            m_petEquuipNum ++;
                            m_petEquips.Add(wbi.m_mwUID);
                            continue;
                        }
                    }
                    else
                    {
                        // Other items join items only when their quality matches the mask; their
                        // count and price are filled in below.
                        if (Instance.CheckQuality(wbi.m_item.quality, flag))
                        {
                            items.Add(wbi.m_item);
                            hasItem = true;
                        }
                    }
                }
            }

            // Created even when no items were chosen, so body always carries a batch request after
            // state 1.
            body.bagBatchSellReq = new CSBagBatchSellReq();

            for (int i = 0; i < items.Count; i++)
            {
                BagItem bi = new BagItem();
                bi.id = items[i].ID;
                // Sells the whole owned stack: the count comes from PackSys, not from the bag
                // view. E.g. 12 owned at price 5 adds 12 to itemNum and 60 to itemsTotalSalePrice.
                bi.num = PackSys.CreateInstance().GetItemByID(items[i].ID).num;

                // Items of type 25 or 26 stay in items and still set hasItem, but are kept out of
                // the request and out of both totals.
                if (items[i].type != 25 && items[i].type != 26)
                {
                    body.bagBatchSellReq.items.Add(bi);
                    itemNum += bi.num;
                    itemsTotalSalePrice += bi.num * items[i].price;
                }
            }

            return;
        }
    }

    /// <summary>
    /// Returns the live dictionary itself; null before the first equipment reply.
    /// </summary>
    public Dictionary<int, List<EquipData>> GetEquipDatas()
    {
        return m_equipDatas;
    }


    public override void Init()
    {
        // Instance is set before base.Init so anything base.Init reaches can already use it.
        Instance = this;

        base.Init();

        // Server pushes for newly gained equipment and for extra unworn pieces are routed to
        // OnGetNewEquip and OnPushEquipInfo.
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_EQUIP_GET_PUSH, new NetMsgCallBack(OnGetNewEquip));
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_EQUIP_INFO_PUSH, new NetMsgCallBack(OnPushEquipInfo));

        EventSys.Instance.AddHander(EEventType.EnterStateFinish, OnChangeState);
        // The handler receives the changed items, but HandleBagChange only empties the item caches
        // so the next getter rebuilds them from PackSys.
        EventSys.Instance.AddHander(EEventType.UI_Msg_PackItemChange, delegate(EEventType eventid, object o1, object o2)
        {
            HandleBagChange((List<BagItem>)(o1));
        });
        m_clickedUpgrade = 0;
    }

    /// <summary>
    /// On entering the main city or JuXianZhuang state, shows at most one reminder: items are
    /// checked only if no equipment popup was started. A swap made in battle is then undone by
    /// SwitchWeaponInBattle, which swaps the slots back and toggles the InBattle flag off.
    /// </summary>
    void OnChangeState(EEventType eventId, object param1, object param2)
    {
        if ((EGameStateType)param1 == EGameStateType.MainCityState || (EGameStateType)param1 == EGameStateType.JuXianZhuangState)
        {
            if (!CheckHasBetterEquip())
            {
                CheckHasCanUseItem();
            }
            if (GetSwapedWeapon(WeaponSwapType.InBattle))
            {
                SwitchWeaponInBattle();
            }
        }
    }

    public bool IsEligible()
    {
        return true;
    }

    /// <summary>
    /// Clears per-account state but keeps the dictionary keys of m_equipDatas: the bag list is
    /// emptied and each slot's entry is reset in place.
    /// </summary>
    public override void Reset()
    {
        ResetEquipDatas();
        if (m_activedWeapons != null)
        {
            m_activedWeapons.Clear();
        }
        if (m_swapedWeapons != null)
        {
            m_swapedWeapons.Clear();
        }
        if (m_remindEquipDatas != null)
        {
            m_remindEquipDatas.Clear();
        }
        if (m_remindBagItemDatas != null)
        {
            m_remindBagItemDatas.Clear();
        }
        m_hasNewWeaponWindowWait = false;
        m_clickedUpgrade = 0;
        m_sortWeaponBagItemLs.Clear();
        m_sortItemBagItemLs.Clear();
        m_sortOtherItemBagItemLs.Clear();
        m_sortAwardItemBagItemLs.Clear();
        m_sortDisItemBagLs.Clear();
        m_sortHorseEquipBagLs.Clear();
    }
    
    /// <summary>
    /// Key 0's list is cleared outright, so its reset loop then does nothing; every other list
    /// keeps its entries but each is Reset, so slot lists keep Count 1 and index 0 stays readable.
    /// </summary>
    void ResetEquipDatas()
    {
        if (m_equipDatas != null)
        {
            foreach (var api in m_equipDatas)
            {
                if (api.Key == 0) //背包的特殊处理
                {
                    api.Value.Clear();
                }
                for (int i = 0; i < api.Value.Count; i++)
                {
                    EquipData ed = api.Value[i];
                    ed.Reset();
                }
            }
        }
    }

    /// <summary>
    /// Each pushed piece is added to the bag and the sorted list, then queued for a reminder if it
    /// passes the best-in-bag and better checks. In GameState the popup check is skipped and left
    /// to OnChangeState.
    /// </summary>
    public void OnGetNewEquip(SCPackage msg)
    {
        for (int i = 0; i < msg.body.equipGetPush.items.Count; i++)
        {
            EquipItem ei = msg.body.equipGetPush.items[i];
            
            EquipData ed = new EquipData(ei.equip_id, ei.case_id);
            AddUnEquipedEquip(ed, true);
            AddNeedRemindEquip(ed);
        }
        if (GameRoot.Instance.GetCurStateType() != EGameStateType.GameState)
        {
            CheckHasBetterEquip();
        }
    }

    /// <summary>
    /// Queues each received item for the popup; a null list is ignored.
    /// </summary>
    public void OnGetNewItem(List<BagItem> bis)
    {
        if(bis == null)
        {
            return;
        }
        
        for (int i = 0; i < bis.Count; i++)
        {
            BagItem bi = bis[i];
            if(bi == null)
            {
                return;
            }
            AddNeedRemindItem(bi);
        }
        // The popup check is skipped in GameState and while the Lua window carnival_main_ui_window
        // is open.
        if (GameRoot.Instance.GetCurStateType() != EGameStateType.GameState && !(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "carnival_main_ui_window")))
        {
            CheckHasCanUseItem();
        }
    }

    /// <summary>
    /// Queues a piece only once per table ID, and only when no unworn piece of the same type and
    /// set has a higher table score and it beats what is worn (CheckIsBetter with pos None).
    /// </summary>
    private void AddNeedRemindEquip(EquipData ed)
    {
        if (m_remindEquipDatas == null)
        {
            m_remindEquipDatas = new List<EquipData>();
        }
        // Compares table row IDs, so a second copy of the same equipment is not queued while the
        // first still waits.
        for (int i = 0; i < m_remindEquipDatas.Count; i++)
        {
            if (ed.m_tableData.ID == m_remindEquipDatas[i].m_tableData.ID)
            {
                return;
            }
        }
        // The piece is already in the bag when this runs, but it never outscores itself, so it
        // does not block its own reminder.
        if (CheckIsBestInBag(ed))
        {
            if (CheckIsBetter(ed))
            {
                m_remindEquipDatas.Add(ed);
            }
        }
    }

    /// <summary>
    /// Drops the head of the equipment queue; does nothing on a null or empty queue.
    /// </summary>
    private void RemoveNeedRemindEquip()
    {
        if (m_remindEquipDatas == null || m_remindEquipDatas.Count <= 0)
        {
            return;
        }
        m_remindEquipDatas.RemoveAt(0);
    }

    /// <summary>
    /// Empties both reminder queues; the popup checks call this while the account level is below 4.
    /// </summary>
    public void ClearNeedRemindItem()
    {
        if (m_remindEquipDatas != null)
        {
            m_remindEquipDatas.Clear();
        }
        if (m_remindBagItemDatas != null)
        {
            m_remindBagItemDatas.Clear();
        }
    }
    
    /// <summary>
    /// Skips the item that NewWeaponGetUIWindow currently holds and any ID already queued, so each
    /// item ID waits at most once.
    /// </summary>
    public void AddNeedRemindItem(BagItem bi)
    {
        if (m_remindBagItemDatas == null)
        {
            m_remindBagItemDatas = new List<BagItem>();
        }
        BagItem riskupItem = NewWeaponGetUIWindow.GetBagItem();
        if(riskupItem != null && bi.id == riskupItem.id)
        {
            return;
        }
        for (int i = 0; i < m_remindBagItemDatas.Count; i++)
        {
            if (bi.id == m_remindBagItemDatas[i].id)
            {
                return;
            }
        }
        m_remindBagItemDatas.Add(bi);
    }

    /// <summary>
    /// Drops the head of the item queue; does nothing on a null or empty queue.
    /// </summary>
    private void RemoveNeedRemindItem()
    {
        if (m_remindBagItemDatas == null || m_remindBagItemDatas.Count <= 0)
        {
            return;
        }
        m_remindBagItemDatas.RemoveAt(0);
    }

	//-----------------------装备功能------------------------
    public void ReqEquipData(NetMsgCallBack onSend = null)
    {
        // Requests the full equipment state with an empty body. The reply clears m_netError,
        // rebuilds local data through OnReqEquipData and only then calls onSend.
        CSPackageBody body = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_DATA, body, delegate(SCPackage msg)
        {
            m_netError = false;
            OnReqEquipData(msg);
            if(onSend != null)
            {
                onSend(msg);
            }
        }, true, OnNetError);
    }
    /// <summary>
    /// Rebuilds all state from the server snapshot: quality settings, worn pieces, original pieces,
    /// unworn pieces, unlocked sets, the sorted bag list and the swap flags.
    /// </summary>
    public void OnReqEquipData(SCPackage msg)
    {
        // A reply without equipInfoRsp is ignored and the old data is kept.
        if (msg == null || msg.body == null || msg.body.equipInfoRsp == null)
        {
            return;
        }
        
        // Writes the backing fields directly, bypassing the setters so no set requests are sent
        // back.
        _m_strength_quality = msg.body.equipInfoRsp.strength_quality;
        _m_sell_quality = msg.body.equipInfoRsp.sell_quality;

        if (m_equipDatas == null)
        {
            m_equipDatas = new Dictionary<int, List<EquipData>>();
        }
        // Clears the bag and resets worn entries before refilling, so repeated replies do not
        // duplicate pieces.
        ResetEquipDatas();
        //穿着
        for (int i = 0; i < msg.body.equipInfoRsp.equips.Count; i++)
        {
            AddEquipedEquip(msg.body.equipInfoRsp.equips[i]);
        }
        //原装备
        for (int i = 0; i < msg.body.equipInfoRsp.o_equips.Count; i++)
        {
            // Each original entry is expanded into separate bag pieces with case_id -1 by
            // AddOEquip.
            AddOEquip(msg.body.equipInfoRsp.o_equips[i]);
        }
        //未佩戴
        for (int i = 0; i < msg.body.equipInfoRsp.unequips.Count; i++)
        {
            // needSort is false here because InitWeaponBagItemLs below rebuilds and sorts the
            // whole list once.
            AddUnEquipedEquip(msg.body.equipInfoRsp.unequips[i], false);
        }
        List<EquipData> bagEquip;
        // Ensures the bag key exists even when the server sent no unworn pieces, since many
        // readers index it directly.
        if (!m_equipDatas.TryGetValue((int)EquipPos.None, out bagEquip))
        {
            bagEquip = new List<EquipData>();
            m_equipDatas.Add((int)EquipPos.None, bagEquip);
        }
        // Fills each slot from Hat to SecondaryWeapon that the server left out with a placeholder
        // of equip ID 0, so reads of m_equipDatas[pos][0] succeed; CheckEquipAvailable treats such
        // entries as empty.
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            if (!m_equipDatas.ContainsKey(i))
            {
                AddEquipedEquip(0, i, 0, 0, null);
            }
        }

        if(m_activedWeapons == null)
        {
            m_activedWeapons = new List<int>();
        }
        // The list is cleared and refilled rather than replaced, so references held elsewhere stay
        // current.
        m_activedWeapons.Clear();
        for (int i = 0; i < msg.body.equipInfoRsp.active_weapon.Count; i++)
        {
            m_activedWeapons.Add(msg.body.equipInfoRsp.active_weapon[i]);
        }

        // Runs after all three lists are loaded, since it scans every slot and the bag.
        InitWeaponBagItemLs();

        // The in-battle swap always starts cleared; the PVP flag is set when the swaps list
        // contains 2 and the Snatch flag when it contains 6.
        SetSwapedWeapon(WeaponSwapType.InBattle, false);
        SetSwapedWeapon(WeaponSwapType.PVP, msg.body.equipInfoRsp.swaps.Contains(2));
        SetSwapedWeapon(WeaponSwapType.Snatch, msg.body.equipInfoRsp.swaps.Contains(6));
    }

    /// <summary>
    /// Appends pushed unworn pieces to the bag and the sorted list; unlike OnGetNewEquip, no
    /// reminder is queued.
    /// </summary>
    public void OnPushEquipInfo(SCPackage msg)
    {
        for (int i = 0; i < msg.body.equipInfoPush.unequips.Count; i++)
        {
            AddUnEquipedEquip(msg.body.equipInfoPush.unequips[i], true);
        }
    }
 
    /// <summary>
    /// Only COMMON_ERROR starts recovery: a full ReqEquipData whose reply raises ReConnect_Equip.
    /// If that reload fails with the same error, the flag is still set, so no further reload starts
    /// until some successful reply clears it.
    /// </summary>
    void OnNetError(SCPackage msg)
    {
        if (msg.head.errno == CS_ERRNO.COMMON_ERROR)
        {
            if (!m_netError)
            {
                m_netError = true;
                ReqEquipData(delegate(SCPackage msg1)
                {
                      EventSys.Instance.AddEvent(EEventType.ReConnect_Equip);
                });
            }
        }
    }

    /// <summary>
    /// Sends the stored strength quality with command 460014; the reply callback does nothing.
    /// </summary>
    public void SetStrengthQuality()
    {
        CSPackageBody body = new CSPackageBody();
        body.equipSetQualityReq = new CSEquipSetQualityReq();
        body.equipSetQualityReq.quality = _m_strength_quality;
        CNetSys.Instance.SendNetMsg((CS_CMD)460014, body, delegate(SCPackage msg) { }, null, true);
    }

    /// <summary>
    /// Sends the stored sell quality with command 460013; the reply callback does nothing.
    /// </summary>
    public void SetSellQuality()
    {
        CSPackageBody body = new CSPackageBody();
        body.equipSetQualityReq = new CSEquipSetQualityReq();
        body.equipSetQualityReq.quality = _m_sell_quality;
        CNetSys.Instance.SendNetMsg((CS_CMD)460013, body, delegate(SCPackage msg) { }, null, true);
    }

    /// <summary>
    /// Creates the dictionary on first use, then overwrites or adds the flag for the given type.
    /// </summary>
    void SetSwapedWeapon(WeaponSwapType type, bool value)
    {
        if(m_swapedWeapons == null)
        {
            m_swapedWeapons = new Dictionary<int, bool>();
        }

        int dicIdx = (int)type;
        if (m_swapedWeapons.ContainsKey(dicIdx))
        {
            m_swapedWeapons[dicIdx] = value;
        }
        else
        {
            m_swapedWeapons.Add(dicIdx, value);
        }
    }
    /// <summary>
    /// Returns false both before any flag is set and for a type never stored.
    /// </summary>
    public bool GetSwapedWeapon(WeaponSwapType type)
    {
        if (m_swapedWeapons == null)
        {
            return false;
        }
        bool isSwapped;
        if (m_swapedWeapons.TryGetValue((int)type, out isSwapped))
        {
            return isSwapped;
        }
        return false;
    }

    /// <summary>
    /// Builds a strengthening request for equip. Material pieces with case_id -1 are sent as item
    /// stacks by equipment ID, merging duplicates; other pieces are sent by their full EquipId.
    /// </summary>
    public void ReqStrengthEquip(EquipData equip, List<EquipData> matEquips, List<BagItem> matItems, NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.equipStrengthReq = new CSEquipStrengthReq();
        body.equipStrengthReq.equip_id = equip.m_equipID.equip_id;
        body.equipStrengthReq.case_id = equip.m_equipID.case_id;
        for (int i = 0; i < matEquips.Count; i++)
        {
            EquipData ed = matEquips[i];
            // E.g. three case -1 pieces of equipment ID 500 become one BagItem with id 500 and num
            // 3.
            if (ed.m_equipID.case_id == -1)//原装
            {
                bool exist = false;
                for (int j = 0; j < body.equipStrengthReq.items.Count; j++)
                {
                    BagItem bi = body.equipStrengthReq.items[j];
                    if (bi.id == ed.m_equipID.equip_id)
                    {
                        ++bi.num;
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    BagItem newbi = new BagItem();
                    newbi.id = ed.m_equipID.equip_id;
                    newbi.num = 1;
                    body.equipStrengthReq.items.Add(newbi);
                }
            }
            else//不是原装
            {
                body.equipStrengthReq.equips.Add(ed.m_equipID);
            }
        }
        // matItems are appended as given, with no merging against entries added above.
        for (int i = 0; i < matItems.Count; i++)
        {
            body.equipStrengthReq.items.Add(matItems[i]);
        }
        // The callback keeps equip, matEquips and matItems so the reply is applied to the same
        // objects the request was built from.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_STRENGTH, body, delegate(SCPackage msg)
        {
            OnReqStrengthEquip(equip, matEquips, matItems, msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, true, OnNetError);
    }

    /// <summary>
    /// Applies the server's new level, exp and case_id to the target, then removes each material
    /// piece from the bag and the sorted list. Material items are not subtracted here.
    /// </summary>
    public void OnReqStrengthEquip(EquipData equip, List<EquipData> matEquips, List<BagItem> matItems, SCPackage msg)
    {
        equip.SetStrengthLv(msg.body.equipStrengthRsp.level);
        equip.m_exp = msg.body.equipStrengthRsp.exp;
        equip.m_equipID.case_id = msg.body.equipStrengthRsp.case_id;
        
        for (int i = 0; i < matEquips.Count; i++)
        {   
            // Removal matches the identifier too, so only the exact material entries go, not other
            // copies with the same ID and case.
            DelUnEquipedEquip(matEquips[i].m_equipID, matEquips[i].m_identifier);
        }
        
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
    }
    /// <summary>
    /// Raises the main weapon event only when pos is the main weapon slot.
    /// </summary>
    private void CheckMainWeaponChange(int pos)
    {
        if (pos == (int)EquipPos.MainWeapon)
        {
            EventSys.Instance.AddEvent(EEventType.UI_MSG_ChangeMainWeapon);
        }
    }

    /// <summary>
    /// Sends an awaken request for the piece's EquipId; on reply OnReqAwakeEquip turns it into its
    /// awakened form before onSend runs.
    /// </summary>
    public void ReqAwakeEquip(EquipData equip, NetMsgCallBack onSend = null, NetMsgCallBack onFailed = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.equipAwakeReq = new CSEquipAwakeReq();
        body.equipAwakeReq.id = equip.m_equipID;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_AWAKE, body, delegate(SCPackage msg)
        {
            OnReqAwakeEquip(equip, msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, true, delegate(SCPackage msg)
        {
             OnNetError(msg);
        });
    }

    /// <summary>
    /// Awakening replaces the piece's equipment ID with its table getequip value. The suit buff is
    /// read before and after so a change can be queued for EquipWashAchievementWindow.
    /// </summary>
    public void OnReqAwakeEquip(EquipData equip, SCPackage msg)
    {
        if (equip.m_tableData == null)
        {
            return;
        }

        ResEquipSuitBuff preSuitBuff = EquipSys.Instance.GetSelfEquipSuitBuffItem();

        // Removes the piece from the sorted bag list by identifier before its ID changes, and
        // remembers whether it was there; worn pieces are not in that list, so this returns false
        // for them.
        bool isBagItem = UpdateWeaponBagItemLs(false, equip);
        equip.SetEquipID(equip.m_tableData.getequip);
        // The server's case_id replaces the old one after the ID change.
        equip.m_equipID.case_id = msg.body.equipAwakeRsp.case_id;
        // Consumed pieces are removed by EquipId alone, so the first bag entry with that ID and
        // case goes.
        for (int i = 0; i < msg.body.equipAwakeRsp.del_equips.Count; i++)
        {
            DelUnEquipedEquip(msg.body.equipAwakeRsp.del_equips[i]);
        }

        // Reinserted at its new sorted place only if it was in the list before.
        if (isBagItem)
        {
            UpdateWeaponBagItemLs(true, equip);
        }            
        equip.UpdateSelfWashValue();

        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
        CheckMainWeaponChange(equip.m_pos);

        ResEquipSuitBuff curSuitBuff = EquipSys.Instance.GetSelfEquipSuitBuffItem();

        // A changed suit buff ID queues state 1; the achievement window itself is not opened here,
        // unlike in wear and take-off.
        if (preSuitBuff.ID != curSuitBuff.ID)
        {
            EquipWashAchievementWindow.SetShowEquipSuitBuff(preSuitBuff, curSuitBuff);
            EquipWashAchievementWindow.m_stateList.Add(1);
        }
    }

    /// <summary>
    /// 请求穿装备
    /// </summary>
    /// <param name="equip"></param>
    /// <param name="pos"></param>
    public void ReqWearEquip(EquipData equip, EquipPos pos, NetMsgCallBack onSend = null)
    {
        // pos is sent separately from the piece's table pos, so a weapon can be worn in either the
        // main or the secondary slot.
        CSPackageBody body = new CSPackageBody();
        body.equipEquipsReq = new CSEquipEquipsReq();
        body.equipEquipsReq.id = equip.m_equipID;
        body.equipEquipsReq.pos = (int)pos;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_CLOTH, body, delegate(SCPackage msg)
        {
            OnReqWearEquip(equip, pos, msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, true, OnNetError);
    }

    /// <summary>
    /// Moves any piece already at pos back to the bag with the case_id the server returns, puts the
    /// new piece at pos and removes it from the bag. Wash suit and equip suit are sampled before
    /// and after; each change queues a state for the achievement window.
    /// </summary>
    public void OnReqWearEquip(EquipData equip, EquipPos pos, SCPackage msg)
    {
        ResEquipWashSuit preWashSuit = EquipWashSys.Instance.GetPlayerEquipWashSuit();
        ResEquipSuitBuff preSuitBuff = EquipSys.Instance.GetSelfEquipSuitBuffItem();

        EquipData ed = GetEquipedEquip((int)pos);
        // An empty slot, with equip ID 0, skips the return-to-bag step.
        if(CheckEquipAvailable(ed))
        {
            ed.m_equipID.case_id = msg.body.equipCaseIdRsp.case_id;
            // Order matters: the bag entry is built from ed before DelEquipedEquip resets ed in
            // its slot.
            AddUnEquipedEquip(ed, true);
            DelEquipedEquip(ed.m_pos);
        }

        // Stores a new entry with case_id 0 at index 0 of the slot and removes it from the sorted
        // bag list.
        AddEquipedEquip(equip, pos, true);
        // Removes the worn piece's bag entry by its EquipId and identifier.
        DelUnEquipedEquip(equip);

        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);

        ResEquipWashSuit curWashSuit = EquipWashSys.Instance.GetPlayerEquipWashSuit();
        ResEquipSuitBuff curSuitBuff = EquipSys.Instance.GetSelfEquipSuitBuffItem();

        // A changed wash suit queues state 0, the equip suit below queues state 1, so both can be
        // pending at once.
        if (preWashSuit.ID != curWashSuit.ID)
        {
            EquipWashAchievementWindow.SetShowWashSuitBuff(preWashSuit, curWashSuit);
            EquipWashAchievementWindow.m_stateList.Add(0);
        }

        if (preSuitBuff.ID != curSuitBuff.ID)
        {
            EquipWashAchievementWindow.SetShowEquipSuitBuff(preSuitBuff, curSuitBuff);
            EquipWashAchievementWindow.m_stateList.Add(1);
        }

        // Opens the window whenever m_stateList holds any state, passing the first one.
        if(EquipWashAchievementWindow.m_stateList.Count > 0)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_wash_achievement_ui_window, true, EquipWashAchievementWindow.m_stateList[0]);
        }
    }

    /// <summary>
    /// 合成装备请求
    /// </summary>
    /// <param name="equipID"></param>
    /// <param name="onSend"></param>
    public void ReqComposeEquip(int equipID, NetMsgCallBack onSend = null)
    {
        // Asks the server to compose equipment equipID; the reply adds the new piece to the bag.
        CSPackageBody body = new CSPackageBody();
        body.equipComposeReq = new CSEquipComposeReq();
        body.equipComposeReq.equip_id = equipID;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_COMPOSE, body, delegate(SCPackage msg)
        {
            OnReqComposeEquip(equipID, msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, true, OnNetError);
    }

    /// <summary>
    /// Does nothing when equipID has no compose table entry; otherwise adds a new piece with the
    /// returned case_id. Consumed materials are not removed here.
    /// </summary>
    public void OnReqComposeEquip(int equipID, SCPackage msg)
    {
        Compose comp = ResourceSys.Instance.GetEntry<ResComposeList>(equipID) as Compose;
        if(comp == null)
        {
            return;
        }

        EquipData ed = new EquipData(equipID, msg.body.equipCaseIdRsp.case_id);
        AddUnEquipedEquip(ed, true);
    }

    /// <summary>
    /// Requests unlocking a weapon set; OnReqOpenWeapon records it locally.
    /// </summary>
    public void ReqOpenWeapon(EquipWeaponType type, NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.equipWeaponActiveReq = new CSEquipWeaponActiveReq();
        body.equipWeaponActiveReq.weapon_type = (int)type;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_ACTIVE, body, delegate(SCPackage msg)
        {
            OnReqOpenWeapon(type, msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, true, OnNetError);
    }

    /// <summary>
    /// Adds the set type once; needs m_activedWeapons to exist, which OnReqEquipData ensures.
    /// </summary>
    public void OnReqOpenWeapon(EquipWeaponType type, SCPackage msg)
    {
        if (!m_activedWeapons.Contains((int)type))
        {
            m_activedWeapons.Add((int)type);
        }
    }
    
	/// <summary>
    /// 请求脱下装备
    /// </summary>
    /// <param name="pos"></param>
    public void ReqTakeoffEquip(EquipPos pos, NetMsgCallBack onSend = null)
    {
        // Asks the server to take off the piece at pos; the reply moves it into the bag.
        CSPackageBody body = new CSPackageBody();
        body.equipDownReq = new CSEquipDownReq();
        body.equipDownReq.pos = (int)pos;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_DOWN, body, delegate(SCPackage msg)
        {
            OnReqTakeoffEquip(pos, msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, true, OnNetError);
    }

    /// <summary>
    /// Reverse of wear: the slot's piece gets the returned case_id and pos None and goes into the
    /// bag and sorted list, then the slot entry is reset in place, keeping Count 1.
    /// </summary>
    public void OnReqTakeoffEquip(EquipPos pos, SCPackage msg)
    {
        ResEquipWashSuit preWashSuit = EquipWashSys.Instance.GetPlayerEquipWashSuit();
        ResEquipSuitBuff preSuitBuff = EquipSys.Instance.GetSelfEquipSuitBuffItem();

        // No null check: pos must be a slot that OnReqEquipData filled.
        EquipData ed = GetEquipedEquip((int)pos);
        ed.m_equipID.case_id = msg.body.equipCaseIdRsp.case_id;
        // Setting pos None before the bag copy is made means the bag entry never carries the old
        // slot.
        ed.m_pos = (int)EquipPos.None;
        AddUnEquipedEquip(ed, true);
        // Resets by slot number, so the object reset is the slot entry, not the bag entry just
        // made.
        DelEquipedEquip((int)pos);

        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
        // Unlike wear, take-off raises the main weapon event through CheckMainWeaponChange.
        CheckMainWeaponChange((int)pos);

        ResEquipWashSuit curWashSuit = EquipWashSys.Instance.GetPlayerEquipWashSuit();
        ResEquipSuitBuff curSuitBuff = EquipSys.Instance.GetSelfEquipSuitBuffItem();

        if (preWashSuit.ID != curWashSuit.ID)
        {
            EquipWashAchievementWindow.SetShowWashSuitBuff(preWashSuit, curWashSuit);
            EquipWashAchievementWindow.m_stateList.Add(0);
        }

        if (preSuitBuff.ID != curSuitBuff.ID)
        {
            EquipWashAchievementWindow.SetShowEquipSuitBuff(preSuitBuff, curSuitBuff);
            EquipWashAchievementWindow.m_stateList.Add(1);
        }

        if (EquipWashAchievementWindow.m_stateList.Count > 0)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_wash_achievement_ui_window, true, EquipWashAchievementWindow.m_stateList[0]);
        }
    }

    /// <summary>
    /// Sends every piece's EquipId in one request; OnReqSell then removes them locally.
    /// </summary>
    public void ReqSell(List<EquipData> equips, NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.equipSellReq = new CSEquipSellReq();
        for (int i = 0; i < equips.Count; i++)
        {
            body.equipSellReq.id.Add(equips[i].m_equipID);
        }
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_SELL, body, delegate(SCPackage msg)
        {
            OnReqSell(equips, msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, true, OnNetError);
    }

    /// <summary>
    /// Removes each sold piece from the bag by ID, case and identifier; money changes are not
    /// applied here.
    /// </summary>
    public void OnReqSell(List<EquipData> equips, SCPackage msg)
    {
        for (int i = 0; i < equips.Count; i++)
        {
            DelUnEquipedEquip(equips[i]);
        }
    }

    public void ReqSwapWeapon(WeaponSwapType type, NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        // Normal sends an empty body; other types send their type as opponent_source.
        if (type != WeaponSwapType.Normal)
        {
            body.equipWeaponSwapReq = new CSEquipWeaponSwapReq();
            body.equipWeaponSwapReq.opponent_source = (int)type;
        }
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_SWAP_WEAPON, body, delegate(SCPackage msg)
        {
            OnReqSwapWeapon(type, msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, true, OnNetError);
    }

    /// <summary>
    /// For Normal, swaps the main and secondary slot entries, then calls SwapWeapon for PVP and
    /// Snatch. Each of those sends a request and flips its flag on reply, so GetMainWeapon for
    /// those modes keeps resolving to the same piece as before.
    /// </summary>
    public void OnReqSwapWeapon(WeaponSwapType type, SCPackage msg)
    {
        if (type == WeaponSwapType.Normal)
        {
            // Both entries are read before either write, because AddEquipedEquip replaces index 0
            // with a fresh entry.
            EquipData main = GetEquipedEquip((int)EquipPos.MainWeapon);
            EquipData second = GetEquipedEquip((int)EquipPos.SecondaryWeapon);
            AddEquipedEquip(main, EquipPos.SecondaryWeapon, true);
            AddEquipedEquip(second, EquipPos.MainWeapon, true);

            SwapWeapon(WeaponSwapType.PVP);
            SwapWeapon(WeaponSwapType.Snatch);
        }
    }

    /// <summary>
    /// Expands a stacked original entry into num separate bag pieces with case_id -1, at most 100
    /// per entry; e.g. num 250 adds 100.
    /// </summary>
    void AddOEquip(OriginEquip oequip)
    {
        for (int i = 0; i < 100 && i < oequip.num; i++)
        {
            EquipData ed = new EquipData(oequip.id, -1);
            AddUnEquipedEquip(ed, false);
        }
    }

    /// <summary>
    /// Passes the message along so refine and wash data are copied onto the new piece.
    /// </summary>
    public void AddUnEquipedEquip(UEquip ue, bool needSort)
    {
        AddUnEquipedEquip(ue.equip_id, ue.case_id, ue.strength_level, ue.exp, needSort, ue);
    }

    /// <summary>
    /// Builds the piece with pos None, copies refine and wash data when ueData is given, and adds
    /// it; the returned object is ed, while the bag stores the entry built from it.
    /// </summary>
    EquipData AddUnEquipedEquip(int equipID, int caseID, int strengthLevel, int exp, bool needSort, UEquip ueData = null)
    {
        EquipData ed = new EquipData(equipID, caseID, strengthLevel, exp, (int)EquipPos.None);
        if (ueData != null)
        {
            ed.SetRefineData(ueData);
            ed.SetWashData(ueData);
        }
        AddUnEquipedEquip(ed, needSort);
        return ed;
    }

    /// <summary>
    /// Adds a new entry built from ue, with pos None, to the bag list, creating that list if
    /// needed. Needs m_equipDatas created by OnReqEquipData. needSort inserts it into the sorted
    /// list at its ordered place.
    /// </summary>
    public void AddUnEquipedEquip(EquipData ue, bool needSort = true)
    {
        List<EquipData> bagEquip;
        if (!m_equipDatas.TryGetValue((int)EquipPos.None, out bagEquip))
        {
            bagEquip = new List<EquipData>();
            m_equipDatas.Add((int)EquipPos.None, bagEquip);
        }
        EquipData ned = new EquipData(ue);
        ned.m_pos = (int)EquipPos.None;
        bagEquip.Add(ned);
        // Without needSort the caller must rebuild the sorted list later, as OnReqEquipData does.
        if(needSort)
        {
            UpdateWeaponBagItemLs(true,ned);
        }
    }

    /// <summary>
    /// Worn pieces from the server go through the overload that copies refine and wash data.
    /// </summary>
    public void AddEquipedEquip(Equip e)
    {
        AddEquipedEquip(e.equip_id, e.pos, e.strength_level, e.exp, e);
    }

    public void AddEquipedEquip(int equipID, int pos, int strengthLevel, int exp, Equip equip = null)
    {
        // Case 0 and the given pos make the entry a worn piece.
        EquipData ed = new EquipData(equipID, 0, strengthLevel, exp, pos);
        if (equip != null)
        {
            ed.SetRefineData(equip);
            ed.SetWashData(equip);
        }
        AddEquipedEquip(ed, (EquipPos)pos, false);
    }

    /// <summary>
    /// Places a new entry built from e into the slot with pos set and case_id 0, replacing index 0
    /// if present. Returns without change before the first equipment reply.
    /// </summary>
    public void AddEquipedEquip(EquipData e, EquipPos pos, bool needSort = true)
    {
        if(m_equipDatas == null)
        {
            return;
        }
        List<EquipData> equipedEquips;
        if (!m_equipDatas.TryGetValue((int)pos, out equipedEquips))
        {
            equipedEquips = new List<EquipData>();
            m_equipDatas.Add((int)pos, equipedEquips);
        }
        EquipData ed = new EquipData(e);
        ed.m_pos = (int)pos;
        // case_id 0 is what CheckHasWearEquip, GetEquip and InitWeaponBagItemLs use to tell a worn
        // piece.
        ed.m_equipID.case_id = 0;
        if (equipedEquips.Count > 0)
        {
            equipedEquips[0] = ed;
        }
        else
        {
            equipedEquips.Add(ed);
        }

        // AddEventNow is used here, while other changes use AddEvent.
        if (pos == EquipPos.MainWeapon)
        {
            EventSys.Instance.AddEventNow(EEventType.UI_MSG_ChangeMainWeapon);
        }


        // needSort removes the piece from the sorted bag list by identifier, since worn pieces are
        // not listed there.
        if (needSort)
        {
            UpdateWeaponBagItemLs(false, ed);
        }
        
    }

    /// <summary>
    /// Uses only the pos from the message.
    /// </summary>
    public bool DelEquipedEquip(Equip e)
    {
        return DelEquipedEquip(e.pos);
    }

    /// <summary>
    /// Does not remove the slot entry: it is reset and its pos restored, leaving an empty
    /// placeholder. Returns false only when the slot has no entry.
    /// </summary>
    public bool DelEquipedEquip(int pos)
    {
        EquipData ed = GetEquipedEquip(pos);
        if(ed == null)
        {
            return false;
        }

        ed.Reset();
        ed.m_pos = pos;
        return true;
    }

    /// <summary>
    /// Matches ID, case and identifier, so one exact entry goes.
    /// </summary>
    public bool DelUnEquipedEquip(EquipData equip)
    {
        return DelUnEquipedEquip(equip.m_equipID, equip.m_identifier);
    }

    /// <summary>
    /// Identifier -1 removes the first entry with matching ID and case, whichever copy it is.
    /// </summary>
    public bool DelUnEquipedEquip(tortador.EquipId equipID)
    {
        return DelUnEquipedEquip(equipID.equip_id, equipID.case_id, -1);
    }

    /// <summary>
    /// Identifier match removes exactly that copy among several with the same ID and case.
    /// </summary>
    public bool DelUnEquipedEquip(tortador.EquipId equipID, int identifier)
    {
        return DelUnEquipedEquip(equipID.equip_id, equipID.case_id, identifier);
    }

    /// <summary>
    /// Removes one bag entry and its sorted list entry. Returns false when no entry matches.
    /// </summary>
    public bool DelUnEquipedEquip(int equipID, int caseID, int identifier = -1)
    {
        // The indexer throws KeyNotFoundException if the bag key is missing, so this needs
        // OnReqEquipData first.
        List<EquipData> unequips = m_equipDatas[(int)EquipPos.None];
        if(unequips == null)
        {
            return false;
        }
        for (int i = 0; i < unequips.Count; i++)
        {
            // Case -1 originals with the same ID all match here; the identifier test below picks
            // among them.
            if (unequips[i].m_equipID.equip_id == equipID && unequips[i].m_equipID.case_id == caseID)
            {
                if (identifier == -1)
                {
                    UpdateWeaponBagItemLs(false, unequips[i]);
                    unequips.RemoveAt(i);
                    return true;
                }
                else if (unequips[i].m_identifier == identifier)
                {
                    UpdateWeaponBagItemLs(false, unequips[i]);
                    unequips.RemoveAt(i);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Counts bag pieces with equipID, leaving out the one equal to except by ID, case and
    /// identifier; e.g. three copies with except being one of them gives 2.
    /// </summary>
    public int GetUnEquipedEquipNum(int equipID, EquipData except = null)
    {
        int matchCount = 0;
        List<EquipData> unequips = m_equipDatas[(int)EquipPos.None];
        if (unequips == null)
        {
            return 0;
        }
        for (int i = 0; i < unequips.Count; i++)
        {
            if (unequips[i].m_equipID.equip_id == equipID)
            {
                if (except == null || !CheckEquipEqual(unequips[i], except))
                {
                    matchCount++;
                }
            }
        }
        return matchCount;
    }

    public bool CheckHasUnEquipedEquipByEquipID(int equipID)
    {
        return false;
    }

    public bool CheckHasUnEquipedEquipByCaseID(int caseID)
    {
        return false;
    }

    /// <summary>
    /// 有可升级武器的材料，经验类道具
    /// </summary>
    /// <returns></returns>
    public bool CheckHasUpgradeMaterial()
    {
        // True if any entry of the pack's ResItem list is a strengthening material, or any real
        // bag piece has quality below 3; CheckCanUpgradeLevelUp counts the same low-quality pieces
        // as feed.
        List<ResItem> rItemList = PackSys.CreateInstance().GetResItemList();
        for (int i = 0; i < rItemList.Count; i++)
        {
            int itemType = rItemList[i].type;
            if (CheckTypeIsUpgradeMaterial((ITEM_TYPE)itemType))
            {
                return true;
            }
        }
        for (int i = 0; i < m_equipDatas[(int)EquipPos.None].Count; i++)
        {
            EquipData ed = m_equipDatas[(int)EquipPos.None][i];
            if (CheckEquipAvailable(ed) && ed.m_tableData.quality < 3)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 武器强化材料类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static bool CheckTypeIsUpgradeMaterial(ITEM_TYPE type)
    {
        // Only TYPE_StrongMaterial counts; CheckHasUpgradeMaterial and CheckCanUpgradeLevelUp use
        // this test.
        if (type == ITEM_TYPE.TYPE_StrongMaterial)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 体力食物类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static bool CheckTypeIsPhysicalPowerFood(ITEM_TYPE type)
    {
        // Only TYPE_ForUse counts; CheckPhysicalPowerRedPoint uses it to find food.
        if (type == ITEM_TYPE.TYPE_ForUse)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 道具类型
    /// </summary>
    public static bool CheckTypeIsItem(ITEM_TYPE type)
    {
        // Type set for the items cache. It takes the three debris types, which
        // CheckTypeIsDebrisItem also accepts, so debris appears in both caches.
        if (type == ITEM_TYPE.TYPE_WeaponMaterial ||
            type == ITEM_TYPE.TYPE_Exp ||
            type == ITEM_TYPE.TYPE_StrongMaterial ||
            type == ITEM_TYPE.TYPE_StoreGive ||
            type == ITEM_TYPE.TYPE_FixBag ||
            type == ITEM_TYPE.TYPE_RandomBag ||
            type == ITEM_TYPE.TYPE_ChunjieHongbao ||
            type == ITEM_TYPE.TYPE_ForUse ||
            type == ITEM_TYPE.TYPE_WeaponDebris ||
            type == ITEM_TYPE.TYPE_17 ||
            type == ITEM_TYPE.TYPE_WeaPonSLBag ||
            type == ITEM_TYPE.TYPE_CombineMaterail ||
            type == ITEM_TYPE.TYPE_RideEquipSuipian ||
            type == ITEM_TYPE.TYPE_WeaponAvatar)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 其它道具类型
    /// </summary>
    public static bool CheckTypeIsOtherItem(ITEM_TYPE type)
    {
        // Differs from CheckTypeIsItem: no debris types, and RideEquipFood is added.
        if (type == ITEM_TYPE.TYPE_WeaponMaterial ||
            type == ITEM_TYPE.TYPE_Exp ||
            type == ITEM_TYPE.TYPE_StrongMaterial ||
            type == ITEM_TYPE.TYPE_StoreGive ||
            type == ITEM_TYPE.TYPE_FixBag ||
            type == ITEM_TYPE.TYPE_RandomBag ||
            type == ITEM_TYPE.TYPE_ChunjieHongbao ||
            type == ITEM_TYPE.TYPE_ForUse ||
            type == ITEM_TYPE.TYPE_WeaPonSLBag||
            type == ITEM_TYPE.TYPE_RideEquipFood ||
            type == ITEM_TYPE.TYPE_CombineMaterail||
            type == ITEM_TYPE.TYPE_WeaponAvatar)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 装备碎片类型
    /// 包括武器碎片，装备碎片
    /// </summary>
    /// <returns></returns>
    public static bool CheckTypeIsDebrisItem(ITEM_TYPE type)
    {
        // Weapon debris, TYPE_17 and RideEquipSuipian; the compose red point scans items of these
        // types.
        if (type == ITEM_TYPE.TYPE_WeaponDebris || type == ITEM_TYPE.TYPE_17 ||type == ITEM_TYPE.TYPE_RideEquipSuipian)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only TYPE_RideEquip fills the mount equipment cache.
    /// </summary>
    public static bool CheckTypeIsHorseEquip(ITEM_TYPE type)
    {
        if (type == ITEM_TYPE.TYPE_RideEquip)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Looks only at index 0 of each slot other than the bag.
    /// </summary>
    public bool CheckHasEquipedEquipByEquipID(int equipID)
    {
        foreach (var api in m_equipDatas)
        {
            int posType = api.Key;
            if (posType == (int)EquipPos.None)
            {
                continue;
            }
            List<EquipData> equipSet = api.Value;
            if (equipSet.Count <= 0)
            {
                continue;
            }
            EquipData ed = equipSet[0];
            if (ed.m_equipID.equip_id == equipID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the slot's index 0 entry, which may be a placeholder with equip ID 0; null only when
    /// data, the slot key or its entry is missing.
    /// </summary>
    public EquipData GetEquipedEquip(int pos)
    {
        if (m_equipDatas == null)
        {
            return null;
        }
        List<EquipData> equipedEquips;
        if(!m_equipDatas.TryGetValue(pos, out equipedEquips))
        {
            return null;
        }

        if (equipedEquips.Count <= 0)
        {
            return null;
        }
        return equipedEquips[0];
    }

    /// <summary>
    /// Matches ID and case only, so with several case -1 copies it returns the first.
    /// </summary>
    public EquipData GetUnEquipedEquip(tortador.EquipId equipID)
    {
        List<EquipData> unequips = m_equipDatas[(int)EquipPos.None];
        if (unequips == null)
        {
            return null;
        }
        for (int i = 0; i < unequips.Count; i++)
        {
            EquipData ed = unequips[i];
            if (ed.m_equipID.equip_id == equipID.equip_id  && ed.m_equipID.case_id == equipID.case_id)
            {
                return ed;
            }
        }

        return null;
    }

    /// <summary>
    /// case_id 0 means worn, so it scans the slots by equipment ID; any other case looks in the
    /// bag.
    /// </summary>
    public EquipData GetEquip(tortador.EquipId equipID)
    {
        if (equipID.case_id == 0)
        {
            for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
            {
                EquipData ed = GetEquipedEquip(i);
                if (ed != null && ed.m_equipID.equip_id == equipID.equip_id)
                {
                    return ed;
                }
            }
        }
        else
        {
            return GetUnEquipedEquip(equipID);
        }
        return null;
    }

    /// <summary>
    /// Checks worn slots first, then the bag; the bag lookup needs the bag key to exist.
    /// </summary>
    public bool CheckEquipExist(int id)
    {
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            EquipData ed = GetEquipedEquip(i);
            if (ed != null && ed.m_equipID.equip_id == id)
            {
                return true;
            }
        }

        List<EquipData> bagEquip = m_equipDatas[(int)EquipPos.None];
        if (bagEquip == null)
        {
            return false;
        }
        for (int i = 0; i < bagEquip.Count; i++)
        {
            EquipData ed = bagEquip[i];
            if (ed.m_equipID.equip_id == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Worn pieces are the ones with case_id 0.
    /// </summary>
    public bool CheckHasWearEquip(EquipData ed)
    {
        return ed.m_equipID.case_id == 0;
    }

    /// <summary>
    /// Visits the bag and every slot, placeholders included; action must not add keys to
    /// m_equipDatas, since changing a Dictionary during foreach throws.
    /// </summary>
    public void ForeachEquip(Action<EquipData> action)
    {
        if(m_equipDatas == null)
        {
            return;
        }
        foreach (var api in m_equipDatas)
        {
            List<EquipData> posEquips = api.Value;
            for (int i = 0; i < posEquips.Count; i++)
            {
                action(posEquips[i]);
            }
        }
    }


    /// <summary>
    /// Appends worn, real pieces to equips without clearing it, skipping the one whose ID and case
    /// match except.
    /// </summary>
    public void GetEquipedEquips(ref List<EquipData> equips,EquipData except = null)
    {
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            List<EquipData> fedEquips;
            if (!m_equipDatas.TryGetValue(i, out fedEquips))
            {
                continue;
            }

            if (fedEquips.Count <= 0)
            {
                continue;
            }
            EquipData ed = fedEquips[0];
            if (CheckEquipAvailable(ed))
            {
                if (except == null || ed.m_equipID.equip_id != except.m_equipID.equip_id || ed.m_equipID.case_id != except.m_equipID.case_id)
                {
                    equips.Add(ed);
                }
            }
        }
    }
    /// <summary>
    /// 已装备的装备
    /// </summary>
    /// <returns></returns>
    public List<EquipData> GetBodyEquips()
    {
        // Returns null rather than an empty list when nothing is worn.
        List<EquipData> equips = null;
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            List<EquipData> fedEquips;
            if (!m_equipDatas.TryGetValue(i, out fedEquips))
            {
                continue;
            }

            if (fedEquips.Count <= 0)
            {
                continue;
            }
            EquipData ed = fedEquips[0];
            if (CheckEquipAvailable(ed))
            {
                if (equips == null)
                {
                    equips = new List<EquipData>();
                }
                equips.Add(ed);
            }
        }
        return equips;
    }

    /// <summary>
    /// Only pieces whose table pos is MainWeapon are restricted: their set must be unlocked, and
    /// the secondary slot adds the level gate and the different-set rule. Other pieces, and pos
    /// None, pass once table data exists.
    /// </summary>
    public bool CheckCanWearEquip(EquipData ed, EquipPos pos = EquipPos.None)
    {
        ResItem rItem = ed.m_tableData;
        if (rItem == null)
        {
            return false;
        }

        if (rItem.pos == (int)EquipPos.MainWeapon)
        {
            if (!CheckHasUnlockWeapon((EquipWeaponType)rItem.set))
            {
                return false;
            }
            if (pos == EquipPos.MainWeapon)
            {
                return true;
            }

            // Any pos other than MainWeapon or SecondaryWeapon falls through to true after the
            // unlock check.
            if (pos == EquipPos.SecondaryWeapon)
            {
                return CheckCanWearSecondaryWeapon(ed);
            }
        }
        
        return true;

    }

    /// <summary>
    /// Main and secondary must differ in set: allowed when no secondary is worn or its set differs.
    /// </summary>
    public bool CheckCanWearMainWeapon(EquipData ed)
    {
        if (!CheckHasWearSecondaryWeapon())
        {
            return true;
        }
        EquipData second = GetSecondaryWeapon(WeaponSwapType.Normal);
        return second.m_tableData.set != ed.m_tableData.set;
    }

    /// <summary>
    /// Needs the secondary slot unlocked by account level, and, if a main weapon is worn, a set
    /// different from it.
    /// </summary>
    public bool CheckCanWearSecondaryWeapon(EquipData ed)
    {
        if (!CheckCanWearSecondaryWeapon())
        {
            return false;
        }
        if (!CheckHasWearMainWeapon())
        {
            return true;
        }
        EquipData main = GetMainWeapon(WeaponSwapType.Normal);
        return main.m_tableData.set != ed.m_tableData.set;
    }

    /// <summary>
    /// Compares account level with the level at which the SecondWeapon function opens.
    /// </summary>
    public static bool CheckCanWearSecondaryWeapon()
    {
        return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SecondWeapon);
    }

    public bool CheckHasUnlockWeapon(EquipData ed)
    {
        return CheckHasUnlockWeapon(ed.m_tableData.set);
    }

    public bool CheckHasUnlockWeapon(EquipWeaponType type)
    {
        return CheckHasUnlockWeapon((int)type);
    }

    /// <summary>
    /// False before the first equipment reply creates the list.
    /// </summary>
    public bool CheckHasUnlockWeapon(int type)
    {
        if (m_activedWeapons == null)
        {
            return false;
        }
        return m_activedWeapons.Contains(type);
    }

    /// <summary>
    /// 0 before the first equipment reply.
    /// </summary>
    public int CheckActivedWeaponNum()
    {
        if (m_activedWeapons == null)
        {
            return 0;
            
        }
        return m_activedWeapons.Count;
    }

    /// <summary>
    /// Normal type returns the slot contents directly, so placeholders count as not worn.
    /// </summary>
    public bool CheckHasWearMainWeapon()
    {
        EquipData main = GetMainWeapon(WeaponSwapType.Normal);
        return CheckEquipAvailable(main);
    }

    public bool CheckHasWearSecondaryWeapon()
    {
        EquipData second = GetSecondaryWeapon(WeaponSwapType.Normal);
        return CheckEquipAvailable(second);
    }

    public float GetdiscountInfo(int set)
    {
        return 1f;
    }

    /// <summary>
    /// Falls back to set 1 when no main weapon is worn, while GetCurMainWeaponSet gives 0.
    /// </summary>
    public int GetMainWeaponSet()
    {
        EquipData ed = GetMainWeapon(WeaponSwapType.Normal);
        if (!CheckEquipAvailable(ed))
        {
            return 1;
        }
        return ed.m_tableData.set;
    }

    public int GetCurMainWeaponSet()
    {
        EquipData ed = GetMainWeapon(WeaponSwapType.Normal);
        if (!CheckEquipAvailable(ed))
        {
            return 0;
        }
        return ed.m_tableData.set;
    }

    /// <summary>
    /// True for sets 1, 3 and 5; an empty main slot gives 0 and so false.
    /// </summary>
    public bool CheckCurMainWeaponSet()
    {
        int set = GetCurMainWeaponSet();
        switch (set)
        {
            case 1:
            case 3:
            case 5:
                return true;
        }
        return false;
    }

    /// <summary>
    /// 0 when no secondary weapon is worn.
    /// </summary>
    public int GetCurSecondaryWeaponSet()
    {
        EquipData ed = GetSecondaryWeapon(WeaponSwapType.Normal);
        if (!CheckEquipAvailable(ed))
        {
            return 0;
        }
        return ed.m_tableData.set;
    }

    /// <summary>
    /// An empty slot is never awakenable.
    /// </summary>
    public bool CheckCanAwake(EquipPos pos)
    {
        EquipData ed = GetEquipedEquip((int)pos);
        if (!CheckEquipAvailable(ed))
        {
            return false;
        }
        return CheckCanAwake(ed);
    }

    /// <summary>
    /// For each requirement in the table's equip list, counts unworn pieces with the needed ID,
    /// leaving ed itself out, plus owned items with that ID; fails as soon as any count falls
    /// short. E.g. need 2 of ID X, the bag holds ed and one other X, no items: count 1, so false.
    /// </summary>
    public bool CheckCanAwake(EquipData ed)
    {
        if(!CheckCanAwakeInConfig(ed))
        {
            return false;
        }

        ResItem rItem = ed.m_tableData;
        List<ResItem> rItemList = PackSys.CreateInstance().GetResItemList();

        for (int i = 0; i < rItem.equip.Count; i++)
        {
            int needID = rItem.equip[i].id;
            int needNum = rItem.equip[i].num;
            int count = 0;
            ForeachEquip((equipData) =>
            {
                // Worn pieces never count as materials.
                if (equipData.m_pos != (int)EquipPos.None)
                {
                    return;
                }
                if(equipData.m_equipID.equip_id == needID)
                {
                    // A piece with ed's ID is ed itself only when both case and identifier match;
                    // any other copy counts.
                    if(equipData.m_equipID.equip_id == ed.m_equipID.equip_id)
                    {
                        if (equipData.m_equipID.case_id != ed.m_equipID.case_id)
                        {
                            count++;
                        }
                        else if(equipData.m_identifier != ed.m_identifier)
                        {
                            count++;
                        }
                    }
                    else
                    {
                        count++;
                    }
                    
                }
            });

            // The owned count is added only when the needed ID is in the pack's ResItem list, once
            // per matching entry there.
            for (int j = 0; j < rItemList.Count; j++)
            {
                if (rItemList[j] != null && rItemList[j].ID == needID)
                {
                    count += PackSys.CreateInstance().GetItemByID(needID).num;
                }
            }
            
            if (count < needNum)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Only checks that the piece is real and has a positive getequip target; materials are not
    /// checked.
    /// </summary>
    public static bool CheckCanAwakeInConfig(EquipData ed)
    {
        if (!CheckEquipAvailable(ed))
        {
            return false;
        }
        if (ed.m_tableData.getequip <= 0)
        {
            return false;
        }
        return true;
    }

    public bool CheckCanRefine(EquipData ed)
    {
        // && binds tighter than ||: refinable when quality and star both reach their thresholds,
        // or when quality alone reaches the third threshold.
        if (ed.m_tableData.quality >= ConstantsData.GetValue(810310) && ed.m_tableData.star >= ConstantsData.GetValue(810305) ||
            ed.m_tableData.quality >= ConstantsData.GetValue(810413))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Wash needs only a quality threshold from ConstantsData.
    /// </summary>
    public bool CheckCanWash(EquipData ed)
    {
        if (ed.m_tableData.quality >= ConstantsData.GetValue(810815))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// False when any real bag piece of the same type and set has a strictly higher table score;
    /// ties pass. With no data or no bag key it returns true.
    /// </summary>
    public bool CheckIsBestInBag(EquipData ed)
    {
        if (!CheckEquipAvailable(ed))
        {
            return false;
        }
        if (m_equipDatas == null || !m_equipDatas.ContainsKey((int)EquipPos.None))
        {
            return true;
        }
        List<EquipData> datas = m_equipDatas[(int)EquipPos.None];
        for (int i = 0; i < datas.Count; i++)
        {
            if (CheckEquipAvailable(datas[i]))
            {
                // Compares table scores only, so strengthening is ignored here.
                if (ed.m_tableData.type == datas[i].m_tableData.type && ed.m_tableData.set == datas[i].m_tableData.set && ed.m_tableData.score < datas[i].m_tableData.score)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 当前新获得的装备是否需要提示(比身上对应部位的要好)
    /// </summary>
    /// <param name="ed"></param>
    /// <returns></returns>
    public bool CheckIsBetter(EquipData ed, EquipPos pos = EquipPos.None)
    {
        // Compares m_tableScore with what is worn. With pos None, the table pos picks the slot,
        // and weapons are judged against both weapon slots because they fit either. An explicit
        // pos judges only that slot, keeping the two weapons in different sets.
        if (ed == null || ed.m_tableData == null)
        {
            return false;
        }
        if (pos == EquipPos.None)
        {
            if (ed.m_tableData.pos == (int)EquipPos.MainWeapon)
            {
                if (CheckHasWearMainWeapon())
                {
                    EquipData main = GetMainWeapon(WeaponSwapType.Normal);
                    if (CheckHasWearSecondaryWeapon())
                    {
                        EquipData second = GetSecondaryWeapon(WeaponSwapType.Normal);
                        // A weapon of the same set as a worn one can only replace that one, so
                        // only that score matters.
                        if (ed.m_tableData.set == main.m_tableData.set)
                        {
                            return ed.m_tableScore > main.m_tableScore;
                        }
                        else if (ed.m_tableData.set == second.m_tableData.set)
                        {
                            return ed.m_tableScore > second.m_tableScore;
                        }
                        else
                        {
                            // A weapon of a third set could replace either, so beating the weaker
                            // suffices; e.g. main 90, secondary 70 and new 80 gives true.
                            return ed.m_tableScore > main.m_tableScore || ed.m_tableScore > second.m_tableScore;
                        }
                    }
                    else
                    {
                        if(ed.m_tableData.set == main.m_tableData.set)
                        {
                            return ed.m_tableScore > main.m_tableScore;
                        }
                        else if (CheckCanWearSecondaryWeapon())
                        {
                            // One weapon worn and a different set: better whenever the secondary
                            // slot is unlocked, since it would fill the empty slot; otherwise this
                            // falls to false at the end.
                            return true;
                        }
                    }
                }
                else
                {
                    // No main weapon: better if its set differs from the secondary, as it fills
                    // the main slot, or if it outscores the secondary.
                    if (CheckHasWearSecondaryWeapon())
                    {
                        EquipData second = GetSecondaryWeapon(WeaponSwapType.Normal);
                        return ed.m_tableData.set != second.m_tableData.set || ed.m_tableScore > second.m_tableScore;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else
            {
                // Other pieces compare with the slot's index 0 entry; the indexer needs the slot
                // key that OnReqEquipData creates.
                List<EquipData> eqs = m_equipDatas[ed.m_tableData.pos];
                if (eqs == null || eqs.Count <= 0)
                {
                    return true;
                }
                return ed.m_tableScore > eqs[0].m_tableScore;
            }
        }
        else if (pos == EquipPos.MainWeapon)
        {
            // For the main slot, a piece of the secondary's set is never better, because the two
            // slots must hold different sets.
            if (CheckHasWearSecondaryWeapon())
            {
                EquipData second = GetSecondaryWeapon(WeaponSwapType.Normal);
                if (ed.m_tableData.set != second.m_tableData.set)
                {
                    EquipData main = GetMainWeapon(WeaponSwapType.Normal);
                    return ed.m_tableScore > main.m_tableScore;
                }
            }
            else
            {
                // With no secondary worn, it compares with whatever GetMainWeapon returns for the
                // main slot.
                EquipData main = GetMainWeapon(WeaponSwapType.Normal);
                return ed.m_tableScore > main.m_tableScore;
            }
        }
        else if (pos == EquipPos.SecondaryWeapon)
        {
            // The secondary slot needs the level unlock, and a piece of the main weapon's set is
            // rejected.
            if (CheckCanWearSecondaryWeapon())
            {
                if (CheckHasWearMainWeapon())
                {
                    EquipData main = GetMainWeapon(WeaponSwapType.Normal);
                    if (ed.m_tableData.set != main.m_tableData.set)
                    {
                        EquipData second = GetSecondaryWeapon(WeaponSwapType.Normal);
                        return ed.m_tableScore > second.m_tableScore;
                    }
                }
                else
                {
                    EquipData second = GetSecondaryWeapon(WeaponSwapType.Normal);
                    return ed.m_tableScore > second.m_tableScore;
                }
            }
        }
        else
        {
            // Any other explicit slot: better when the slot list is empty or the piece outscores
            // index 0.
            List<EquipData> unequips = m_equipDatas[(int)pos];
            if (unequips == null || unequips.Count <= 0)
            {
                return true;
            }
            else if (ed.m_tableScore > unequips[0].m_tableScore)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否有更好装备
    /// </summary>
    /// <returns></returns>
    public bool CheckHasBetterEquip()
    {
        // Below level 4 both queues are cleared and nothing is shown. Otherwise the head of the
        // equipment queue is tried first; if it is not better it is dropped and every slot is
        // scanned for the best unworn candidate. Starts at most one coroutine and returns true
        // when it does.
        if (CAccMgr.Instance.Level < 4)
        {
            //未解锁
            ClearNeedRemindItem();
            return false;
        }
        {
            // No popup while the weapon main window is current; the queue is kept for later.
            WindowRoot curWindow = TortaDorWindowMgr.Instance.GetCurWindowRoot();
            if (curWindow != null && curWindow.m_currentWindowEnum == TortaDorWindowEnum.weapon_main_ui_window)
            {
                return false;
            }
        }
        
        if (m_remindEquipDatas != null && m_remindEquipDatas.Count > 0)
        {
            EquipData ed = m_remindEquipDatas[0];
            // A null or empty head is dropped and false returned without scanning the slots this
            // time.
            if (ed == null || !CheckEquipAvailable(ed))
            {
                RemoveNeedRemindEquip();
                return false;
            }
            // Table pos 1 to 8 are checked against that slot; any other pos is tried as main
            // weapon, then as secondary.
            if (ed.m_tableData.pos >= 1 && ed.m_tableData.pos <= 8)
            {
                if (CheckIsBetter(ed, (EquipPos)ed.m_tableData.pos))
                {
                    StartCoroutine(ShowNewWeaponGetUIWindow(ed, (EquipPos)ed.m_tableData.pos));
                    return true;
                }
                else
                {
                    RemoveNeedRemindEquip();
                }
            }
            else
            {
                if (CheckIsBetter(ed, EquipPos.MainWeapon))
                {
                    StartCoroutine(ShowNewWeaponGetUIWindow(ed, EquipPos.MainWeapon));
                    return true;
                }
                else if (CheckIsBetter(ed, EquipPos.SecondaryWeapon))
                {
                    StartCoroutine(ShowNewWeaponGetUIWindow(ed, EquipPos.SecondaryWeapon));
                    return true;
                }
                else
                {
                    RemoveNeedRemindEquip();
                }
            }
        }
        
        // The scan skips candidates whose table pos is MainWeapon and any already reminded through
        // m_remind; the secondary slot also needs CheckCanWearEquip.
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            EquipData better = CheckHasBetterEquip((EquipPos)i);
            if (better != null && CheckEquipAvailable(better) && better.m_tableData.pos != (int)EquipPos.MainWeapon && !better.m_remind)
            {
                if(i == (int)EquipPos.SecondaryWeapon)
                {
                    if (CheckCanWearEquip(better, EquipPos.SecondaryWeapon))
                    {
                        StartCoroutine(ShowNewWeaponGetUIWindow(better, (EquipPos)i));
                        return true;
                    }
                }
                else
                {
                    StartCoroutine(ShowNewWeaponGetUIWindow(better, (EquipPos)i));
                    return true;
                }

            }
        }
        return false;
    }

    /// <summary>
    /// 检查是否可以获得可使用的道具
    /// </summary>
    /// <returns></returns>
    public bool CheckHasCanUseItem()
    {
        // Once level is at least 4, shows the head of the item queue. If the weapon main window is
        // current, the head is dropped instead of shown.
        if (CAccMgr.Instance.Level < 4)
        {
            //未解锁
            ClearNeedRemindItem();
            return false;
        }
        if (m_remindBagItemDatas != null && m_remindBagItemDatas.Count > 0)
        {
            WindowRoot curWindow = TortaDorWindowMgr.Instance.GetCurWindowRoot();
            if (curWindow != null && curWindow.m_currentWindowEnum == TortaDorWindowEnum.weapon_main_ui_window)
            {
                RemoveNeedRemindItem();
                return false;
            }
            BagItem bi = m_remindBagItemDatas[0];
            StartCoroutine(ShowNewWeaponGetUIWindow(bi));
            return true;
        }
        return false;
    }

    /// <summary>
    /// True while any listed window is current or any listed Lua window is open; the popup
    /// coroutines keep waiting frame by frame until it turns false.
    /// </summary>
    private bool CheckCantPop(WindowRoot curWindow)
    {
        return curWindow.m_currentWindowEnum == TortaDorWindowEnum.lotteryResult_ui_window ||
               curWindow.m_currentWindowEnum == TortaDorWindowEnum.cardGet_ui_window ||
               curWindow.m_currentWindowEnum == TortaDorWindowEnum.lottery_sec_ui_window ||
               curWindow.m_currentWindowEnum == TortaDorWindowEnum.guide_ui_window ||
               curWindow.m_currentWindowEnum == TortaDorWindowEnum.new_weapon_get_ui_window ||
               curWindow.m_currentWindowEnum == TortaDorWindowEnum.weapon_unlock_ui_window ||
               curWindow.m_currentWindowEnum == TortaDorWindowEnum.equipGet_ui_window ||
               curWindow.m_currentWindowEnum == TortaDorWindowEnum.wancheng_ui_window ||
               curWindow.m_currentWindowEnum == TortaDorWindowEnum.ToolTips_ui_window ||

               curWindow.m_currentWindowEnum == TortaDorWindowEnum.show_saodang_ui_window ||

               TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "snatch_act_main_ui_window") ||
               TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "snatch_act_reward_ui_window") ||
               TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "snatch_act_pick_ui_window") ||
               TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "zhuanpan_ui_window") ||
               TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "treasurebox_ui_window") ||
                TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "activity_base_ui_window");
    }

    /// <summary>
    /// Pieces already worn are dropped from the queue. Otherwise it waits until the end of a frame
    /// with no blocking window, checks CheckIsBetter again because gear may have changed while
    /// waiting, and opens the popup if still better.
    /// </summary>
    public IEnumerator ShowNewWeaponGetUIWindow(EquipData ed, EquipPos pos)
    {
        if (ed.m_pos != (int)EquipPos.None)
        {
            RemoveNeedRemindEquip();
            yield break;
        }
        // Another popup is already waiting, so this one exits without touching the queue.
        if (m_hasNewWeaponWindowWait)
        {
            yield break;
        }
        m_hasNewWeaponWindowWait = true;
        do
        {
            // The wait flag stays set for every frame spent here, blocking other popups.
            yield return new WaitForEndOfFrame();
            WindowRoot curWindow = TortaDorWindowMgr.Instance.GetCurWindowRoot();

            if (CheckCantPop(curWindow))
            {
                continue;
            }
            // If the piece is no longer better, nothing is shown, but it is still marked and
            // dequeued below.
            if (CheckIsBetter(ed, pos))
            {
                NewWeaponGetUIWindow.SetEquipData(ed, pos);
                // The window data is set even in pre-publish mode; only opening the window is
                // skipped there.
                if (!LocalSys.Instance.CheckIsPrePublish())
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.new_weapon_get_ui_window, true);
                }
            }
            // Clears the wait flag, marks the piece as reminded so the slot scan skips it, and
            // removes the head of the equipment queue.
            m_hasNewWeaponWindowWait = false;
            ed.m_remind = true;
            RemoveNeedRemindEquip();
            break;
        } while (true);

    }

    /// <summary>
    /// Same frame wait for an item; the item is shown without a recheck and then removed from the
    /// head of the item queue.
    /// </summary>
    public IEnumerator ShowNewWeaponGetUIWindow(BagItem bi)
    {
        if (m_hasNewWeaponWindowWait)
        {
            yield break;
        }
        m_hasNewWeaponWindowWait = true;
        do
        {
            yield return new WaitForEndOfFrame();
            WindowRoot curWindow = TortaDorWindowMgr.Instance.GetCurWindowRoot();

            if (CheckCantPop(curWindow))
            {
                continue;
            }
            NewWeaponGetUIWindow.SetBagItem(bi);
            if (!LocalSys.Instance.CheckIsPrePublish())
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.new_weapon_get_ui_window, true);
            }
            RemoveNeedRemindItem();
            m_hasNewWeaponWindowWait = false;
            break;
        } while (true);
    }

    /// <summary>
    /// Returns the highest-scoring bag piece that CheckIsBetter accepts for pos, among pieces whose
    /// table pos equals pos, or MainWeapon for the secondary slot since weapons share one table
    /// pos. Null when none qualifies.
    /// </summary>
    public EquipData CheckHasBetterEquip(EquipPos pos)
    {
        List<EquipData> equipds = m_equipDatas[(int)pos];
        EquipPos comparePos = pos;
        // Weapons in the bag carry table pos MainWeapon, so the secondary slot compares against
        // those.
        if (pos == EquipPos.SecondaryWeapon)
        {
            comparePos = EquipPos.MainWeapon;
        }
        if (equipds.Count > 0)
        {
            List<EquipData> unequipds = new List<EquipData>();
            for (int m = 0; m < m_equipDatas[(int)EquipPos.None].Count; m++)
            {
                EquipData unequip = m_equipDatas[(int)EquipPos.None][m];
                // Null pieces or missing table data pass this filter but CheckIsBetter rejects
                // them.
                if (unequip == null || unequip.m_tableData == null || unequip.m_tableData.pos == (int)comparePos)
                {
                    if (CheckIsBetter(unequip, pos))
                    {
                        unequipds.Add(unequip);
                    }
                }
            }
            // Descending m_tableScore: e2 minus e1 is positive when e2 is higher, which puts it
            // first.
            unequipds.Sort((e1, e2) => e2.m_tableScore - e1.m_tableScore);
            if (unequipds.Count > 0)
            {
                return unequipds[0];
            }
        }
        else
        {
            // Empty slot list: same selection, but table data is read without the null guard
            // above.
            List<EquipData> canBetters = new List<EquipData>();
            for (int m = 0; m < m_equipDatas[(int)EquipPos.None].Count; m++)
            {
                EquipData unequip = m_equipDatas[(int)EquipPos.None][m];
                if (unequip.m_tableData.pos == (int)comparePos)
                {
                    if (CheckIsBetter(unequip, pos))
                    {
                        canBetters.Add(unequip);
                    }
                }
            }

            canBetters.Sort((e1, e2) => e2.m_tableScore - e1.m_tableScore);
            if (canBetters.Count > 0)
            {
                return canBetters[0];
            }
        }
        return null;
    }

    /// <summary>
    /// Normal and InBattle read the main slot as stored; PVP and Snatch return the secondary slot
    /// when their swap flag is set. In the game, JuXianZhuang, PVP and prepare states an empty
    /// result becomes EquipData(809000). The worn avatar for the weapon's set is written onto the
    /// result.
    /// </summary>
    public EquipData GetMainWeapon(WeaponSwapType type = WeaponSwapType.Normal)
    {
        if (m_equipDatas == null)
        {
            return null;
        }
        EquipData main = null;
        if (type == WeaponSwapType.Normal || type == WeaponSwapType.InBattle)
        {
            // Indexes [MainWeapon][0] directly, relying on OnReqEquipData filling every slot.
            main = m_equipDatas[(int)EquipPos.MainWeapon][0];
        }
        else if (type == WeaponSwapType.PVP)
        {
            if (GetSwapedWeapon(type))
            {
                main = GetSecondaryWeapon(WeaponSwapType.Normal);
            }
            else
            {
                main = m_equipDatas[(int)EquipPos.MainWeapon][0];
            }
        }
        else if (type == WeaponSwapType.Snatch)
        {
            if (GetSwapedWeapon(type))
            {
                main = GetSecondaryWeapon(WeaponSwapType.Normal);
            }
            else
            {
                main = m_equipDatas[(int)EquipPos.MainWeapon][0];
            }
        }


        // Outside these four states an empty slot is returned as the placeholder.
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState ||
            GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState ||
            GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState ||
            GameRoot.Instance.GetCurStateType() == EGameStateType.PreapareCommonState)
        {
            if (!CheckEquipAvailable(main))
            {
                main = new EquipData(809000);
            }
        }

        Dictionary<int,int> dic =  WeaponAvatarSys.Instance.GetWearDic();
        if(main.m_tableData != null)
        {
            // TryGetValue writes 0 to m_UseWeaponAvatarID when the set has no avatar, clearing any
            // earlier value.
            dic.TryGetValue(main.m_tableData.set, out main.m_UseWeaponAvatarID);
        }
        return main;
    }

    /// <summary>
    /// Mirrors GetMainWeapon without the fallback; with a swap flag set it returns
    /// GetMainWeapon(Normal), which may apply that fallback.
    /// </summary>
    public EquipData GetSecondaryWeapon(WeaponSwapType type = WeaponSwapType.Normal)
    {
        if (m_equipDatas == null)
        {
            return null;
        }
        EquipData second = null;
        if (type == WeaponSwapType.Normal || type == WeaponSwapType.InBattle)
        {
            second = m_equipDatas[(int)EquipPos.SecondaryWeapon][0];
        }
        else if (type == WeaponSwapType.PVP)
        {
            if (GetSwapedWeapon(type))
            {
                second = GetMainWeapon(WeaponSwapType.Normal);
            }
            else
            {
                second = m_equipDatas[(int)EquipPos.SecondaryWeapon][0];
            }
        }
        else if (type == WeaponSwapType.Snatch)
        {
            if (GetSwapedWeapon(type))
            {
                second = GetMainWeapon(WeaponSwapType.Normal);
            }
            else
            {
                second = m_equipDatas[(int)EquipPos.SecondaryWeapon][0];
            }
        }

        // Same avatar write as for the main weapon, keyed by this weapon's set.
        Dictionary<int, int> dic = WeaponAvatarSys.Instance.GetWearDic();
        if (second.m_tableData != null)
        {
            dic.TryGetValue(second.m_tableData.set, out second.m_UseWeaponAvatarID);
        }
        return second;
    }

    /// <summary>
    /// 0 before data loads, 1 in cutscene games whatever is worn, otherwise the main weapon's
    /// damtype.
    /// </summary>
    public int GetCurrentDamageType()
    {
        if (m_equipDatas == null)
        {
            return 0;
        }
        if (GameState.m_currentGameType == GameType.TYPE_CutScene)
        {
            return 1;
        }
        EquipData main = GetMainWeapon(WeaponSwapType.Normal);
        if (main.m_tableData != null)
        {
            return main.m_tableData.damtype;
        }
        return 0;
    }

    /// <summary>
    /// Appends unworn weapons of the given set, those with table pos MainWeapon or SecondaryWeapon,
    /// without clearing weapons.
    /// </summary>
    public void GetUnequipedWeaponsBySet(ref List<EquipData> weapons, int set)
    {
        List<EquipData> bagEquip = m_equipDatas[(int)EquipPos.None];
        if (bagEquip.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < m_equipDatas[(int)EquipPos.None].Count; i++)
        {
            EquipData ed = m_equipDatas[(int)EquipPos.None][i];
            if (ed != null)
            {
                if (ed.m_tableData != null && (ed.m_tableData.pos == (int)EquipPos.MainWeapon || ed.m_tableData.pos == (int)EquipPos.SecondaryWeapon))
                {
                    if (ed.m_tableData.set == set)
                    {
                        weapons.Add(ed);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Appends all unworn weapons of any set without clearing the list.
    /// </summary>
    public void GetUnequipedWeapon(ref List<EquipData> weapons)
    {
        for (int i = 0; i < m_equipDatas[(int)EquipPos.None].Count; i++)
        {
            EquipData ed = m_equipDatas[(int)EquipPos.None][i];
            if (ed != null)
            {
                if (ed.m_tableData != null && (ed.m_tableData.pos == (int)EquipPos.MainWeapon || ed.m_tableData.pos == (int)EquipPos.SecondaryWeapon))
                {
                    weapons.Add(ed);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the InBattle flag and swaps the two slot entries locally; no server request is sent,
    /// and calling it twice restores both.
    /// </summary>
    public void SwitchWeaponInBattle()
    {
        SwapWeapon(WeaponSwapType.InBattle);
        EquipData main = GetEquipedEquip((int)EquipPos.MainWeapon);
        EquipData second = GetEquipedEquip((int)EquipPos.SecondaryWeapon);
        AddEquipedEquip(main, EquipPos.SecondaryWeapon, true);
        AddEquipedEquip(second, EquipPos.MainWeapon, true);
    }

    /// <summary>
    /// PVP and Snatch flip their flag only after the server replies and raise SwapWeapon with the
    /// type; other types flip at once and raise WeaponChange.
    /// </summary>
    public void SwapWeapon(WeaponSwapType type)
    {
        if (type == WeaponSwapType.PVP || type == WeaponSwapType.Snatch)
        {
            ReqSwapWeapon(type, delegate(SCPackage msg)
            {
                SetSwapedWeapon(type, !GetSwapedWeapon(type));
                EventSys.Instance.AddEvent(EEventType.SwapWeapon, type);
            });
        }
        else
        {
            SetSwapedWeapon(type, !GetSwapedWeapon(type));
            EventSys.Instance.AddEvent(EEventType.WeaponChange);
        }
    }

    /// <summary>
    /// Stops at the first hit, in the order awake, better equipment, compose, physical power.
    /// </summary>
    public bool CheckRedPoint()
    {
		if (CheckUpgradeAndAwakeRedPoint())
		{
			return true;
		}
		if (CheckBetterRedPoint())
		{
			return true;
		}
		if (CheckComposeRedPoint())
		{
			return true;
		}
        if (CheckPhysicalPowerRedPoint())
        {
            return true;
        }

		return false;
    }

    /// <summary>
    /// Adds clothes, wings and signs, weapon and title red points to the equipment ones.
    /// </summary>
    public bool CheckRoleRedPoint()
    {
        if (CheckRedPoint() || CClothesSys.Instance.CheckClothesTabRedPoint() || CClothesSys.Instance.CheckWingAndSignRedPoint() || WeaponSys.CreateInstance().CheckEquipCanBetter() || CPlayerTitleSys.Instance.CheckAllTitleRedPoint())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts worn pieces with quality at least 7 whose star, plus the bonus constant for quality
    /// 10 and above, reaches star_level. E.g. if the bonus were 5, quality 10 with star 3 counts
    /// for star_level 8.
    /// </summary>
    public int GetEquipedOrangeEquipNum(int star_level)
    {
        int orangeCount = 0;
        int bonusStar = (int)ConstantsData.GetValue(807008);
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            EquipData ed = EquipSys.Instance.GetEquipedEquip(i);
            if (CheckEquipAvailable(ed))
            {
                int _star = 0;
                if (ed.m_tableData.quality >= 10)
                {
                    _star = bonusStar;
                }
                if (ed.m_tableData.quality >= 7 && ed.m_tableData.star + _star >= star_level)
                {
                    orangeCount++;
                }
            }
        }
        return orangeCount;
    }

    /// <summary>
    /// Checks only awakening: true when any worn piece has the materials to awaken now.
    /// </summary>
    public bool CheckUpgradeAndAwakeRedPoint()
    {
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            if (m_equipDatas[i].Count > 0)
            {
                EquipData ed = m_equipDatas[i][0];
                if (CheckEquipAvailable(ed) && CheckCanAwake(ed))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when any real bag piece beats what is worn by CheckIsBetter with pos None.
    /// </summary>
    public bool CheckBetterRedPoint()
    {
        for (int i = 0; i < m_equipDatas[(int)EquipPos.None].Count; i++)
        {
            EquipData ed = m_equipDatas[(int)EquipPos.None][i];
            if (CheckEquipAvailable(ed))
            {
                if (CheckIsBetter(ed))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Skipped once the compose button flag is above zero; otherwise checks the debris cache.
    /// </summary>
    public bool CheckComposeRedPoint()
    {
        if ( m_clickedComposeBtnGroup > 0)
            return false;

        List<WeaponBagItem> temp = GetSortDisWeaponBagItemLs();
        if(CheckCanCompound(temp))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only when physical power is below 6 and at least one owned item of the ForUse type exists.
    /// </summary>
    public bool CheckPhysicalPowerRedPoint()
    {
        if(PhysicalPower.CreateInstance().getPhysical() >= 6)
        {
            return false;
        }
        List<WeaponBagItem> wbis = new List<WeaponBagItem>();
        GetBagItems(ref wbis, CheckTypeIsPhysicalPowerFood);
        if(wbis.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Maps main weapon set 1 to 6 to its configured attack distance; an unknown set, or no weapon
    /// outside cutscenes, gives 0.
    /// </summary>
    public float GetCurrentWeaponAttackDistance()
    {
        float dis = 0;
        int mainSet = GetCurMainWeaponSet();
        // In cutscenes an empty main slot counts as set 1.
        if (mainSet == 0 && GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            mainSet = 1;
        }
        if (mainSet != -1)
        {
            switch (mainSet)
            {
                case 1:
                    dis = ConstantsData.GetValue(EnumConstants.EC_KnifeChargeMaxDis);
                    break;
                case 2:
                    dis = ConstantsData.GetValue(EnumConstants.EC_FanAttackDis);
                    break;
                case 3:
                    dis = ConstantsData.GetValue(EnumConstants.EC_DoubleKnifeMaxDis);
                    break;
                case 4:
                    dis = ConstantsData.GetValue(EnumConstants.EC_ArcherMaxAttDis);
                    break;
                case 5:
                    dis = ConstantsData.GetValue(EnumConstants.EC_GloveChargeMaxDis);
                    break;
                case 6:
                    dis = ConstantsData.GetValue(EnumConstants.EC_GunAttackDic);
                    break;
                default:
                    break;
            }
        }
        return dis;
    }
    /// <summary>
    /// Returns the first row of type 80 with the given set; with several matches, the dictionary's
    /// enumeration order decides.
    /// </summary>
    public static EquipData GetWeaponBySet(int set)
    {
        Dictionary<object, IExtensible> itemsCfg = ResourceSys.Instance.GetTable<ResItemsList>();
        foreach (var api in itemsCfg)
        {
            ResItem rItem = api.Value as ResItem;
            if (rItem != null && rItem.type == 80 && rItem.set == set)
            {
                EquipData ed = new EquipData(rItem.ID);
                return ed;
            }
        }
        return null;

    }

    /// <summary>
    /// Loads the compose table once and passes it to each per-item check.
    /// </summary>
    public static bool CheckCanCompound(List<WeaponBagItem> wbis)
    {
        if (wbis == null)
        {
            return false;
        }
        Dictionary<object, IExtensible> composeTable = ResourceSys.Instance.GetTable<ResComposeList>();
        for (int i = 0; i < wbis.Count; i++)
        {
            if (CheckCanCompound(wbis[i], wbis, composeTable))
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckCanCompound(WeaponBagItem wbi)
    {
        List<WeaponBagItem> disItems = GetSortDisWeaponBagItemLs();
        return CheckCanCompound(wbi, disItems, null);
    }

    /// <summary>
    /// For each recipe, wbi must cover its own cost entry and the pack must hold every other cost
    /// entry. E.g. cost A 10 and B 2, wbi is A with 12 and the pack holds 1 B: A passes, B fails,
    /// so the next recipe is tried.
    /// </summary>
    public static bool CheckCanCompound(WeaponBagItem wbi, List<WeaponBagItem> wbis, Dictionary<object, IExtensible> composeTable = null)
    {
        if (wbi == null)
        {
            return false;
        }
        if (composeTable == null)
        {
            composeTable = ResourceSys.Instance.GetTable<ResComposeList>();
        }
        foreach (var api in composeTable)
        {
            Compose comp = api.Value as Compose;
            if (comp == null)
            {
                continue;
            }
            bool hasMaterial = false;
            for (int i = 0; i < comp.cost.Count; i++)
            {
                if (comp.cost[i].id == wbi.m_item.ID && comp.cost[i].num <= wbi.m_num)
                {
                    hasMaterial = true;
                }
            }
            if (!hasMaterial)
            {
                continue;
            }
            bool enough = true;
            for (int j = 0; j < comp.cost.Count; j++)
            {
                if (comp.cost[j].id != wbi.m_item.ID)
                {
                    // Other ingredients are read from PackSys by ID, not from wbis.
                    BagItem bi = PackSys.CreateInstance().GetItemByID(comp.cost[j].id);
                    if (bi.num < comp.cost[j].num)
                    {
                        enough = false;
                        break;
                    }
                }
            }
            if (enough)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Appends an entry for each ResItem in the pack list with a positive owned count that cb
    /// accepts; a null cb adds nothing.
    /// </summary>
    public static void GetBagItems(ref List<WeaponBagItem> wbis, CheckBagItemType cb)
    {
        if (cb == null)
        {
            return;
        }
        List<ResItem> rItemList = PackSys.CreateInstance().GetResItemList();
        for (int i = 0; i < rItemList.Count; i++)
        {
            int itemType = rItemList[i].type;
            int ownedNum = PackSys.CreateInstance().GetItemByID(rItemList[i].ID).num;
            if (ownedNum > 0 && cb((ITEM_TYPE)itemType))
            {
                WeaponBagItem wbi = new WeaponBagItem();
                wbi.m_item = rItemList[i];
                wbi.m_icon = wbi.m_item.icon;
                wbi.m_quality = wbi.m_item.quality;
                wbi.m_num = ownedNum;
                wbi.m_type = wbi.m_item.type;
                wbis.Add(wbi);
            }
        }
    }

    /// <summary>
    /// Accepts only item types 12, 13, 14 and 23, excluding IDs 100000, 100010 and 100030; an ID
    /// with no table row gives false.
    /// </summary>
    public static bool CheckCanAddToRemindItems(BagItem bi)
    {
        ResItem rItem = ResourceSys.Instance.GetEntry<ResItemsList>(bi.id) as ResItem;
        if (rItem == null)
        {
            return false;
        }
        if (rItem.type != 12 && rItem.type != 13 && rItem.type != 23 && rItem.type != 14)
        {
            return false;
        }
        if (bi.id != 100000 && bi.id != 100030 && bi.id != 100010)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Recomputes and sums m_score over all slots from Hat to SecondaryWeapon, placeholders
    /// included.
    /// </summary>
    public int GetCurCombatValue()
    {
        int combatValue = 0;
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            List<EquipData> ceds = m_equipDatas[i];
            if (ceds.Count > 0)
            {
                ceds[0].CalcScore();
                combatValue += ceds[0].m_score;
            }
        }
        return combatValue;
    }

    /// <summary>
    /// True when at least one slot holds a real piece.
    /// </summary>
    public bool DoesPlayerWearEquips()
    {
        List<EquipData> ceds = new List<EquipData>();
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            List<EquipData> localCed = m_equipDatas[i];
            if (localCed.Count > 0 && CheckEquipAvailable(localCed[0]))
            {
                ceds.Add(localCed[0]);
            }
        }
        if (ceds.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Picks the worn piece with the lowest strength level; ties prefer the main weapon, then the
    /// secondary, then the lowest pos number. E.g. hat 3, main weapon 3 and another slot 5 gives
    /// the main weapon.
    /// </summary>
    public EquipData GetLowLvEquip()
    {
        int lowLv = Int32.MaxValue;
        List<EquipData> lowEquipds = new List<EquipData>();
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            List<EquipData> localCed = m_equipDatas[i];
            if (localCed.Count > 0 && CheckEquipAvailable(localCed[0]))
            {
                if (localCed[0].m_strengthLv < lowLv)
                {
                    lowEquipds.Clear();
                    lowEquipds.Add(localCed[0]);
                    lowLv = localCed[0].m_strengthLv;
                }
                else if (localCed[0].m_strengthLv == lowLv)
                {
                    lowEquipds.Add(localCed[0]);
                }
            }
        }
        if (lowEquipds.Count == 0)
        {
            return null;
        }
        if (lowEquipds.Count == 1)
        {
            return lowEquipds[0];
        }
        for (int i = 0; i < lowEquipds.Count; i++)
        {
            if (lowEquipds[i].m_pos == (int)EquipPos.MainWeapon)
            {
                return lowEquipds[i];
            }
        }
        for (int i = 0; i < lowEquipds.Count; i++)
        {
            if (lowEquipds[i].m_pos == (int)EquipPos.SecondaryWeapon)
            {
                return lowEquipds[i];
            }
        }

        lowEquipds.Sort((d_1, d_2) => d_1.m_pos.CompareTo(d_2.m_pos));
        return lowEquipds[0];
    }

    /// <summary>
    /// Worn pieces that can awaken now, materials included, lowest m_score first; CalcScore runs
    /// inside the comparer so scores are fresh.
    /// </summary>
    public EquipData GetCanAwakeLowScoreEquipData()
    {
        List<EquipData> eds = new List<EquipData>();
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            if (m_equipDatas[i].Count > 0 && CheckCanAwake(m_equipDatas[i][0]))
            {
                eds.Add(m_equipDatas[i][0]);
            }
        }
        if (eds.Count == 0)
        {
            return null;
        }
        eds.Sort((d_1, d_2) =>
        {
            d_1.CalcScore();
            d_2.CalcScore();
            return d_1.m_score.CompareTo(d_2.m_score);
        });
        return eds[0];
    }

    /// <summary>
    /// As above but only needs a getequip target in config, not materials.
    /// </summary>
    public EquipData GetEquipCanAwakeLowScoreEquipData()
    {
        List<EquipData> eds = new List<EquipData>();
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            if (m_equipDatas[i].Count > 0 && CheckCanAwakeInConfig(m_equipDatas[i][0]))
            {
                eds.Add(m_equipDatas[i][0]);
            }
        }
        if (eds.Count == 0)
        {
            return null;
        }
        eds.Sort((d_1, d_2) =>
        {
            d_1.CalcScore();
            d_2.CalcScore();
            return d_1.m_score.CompareTo(d_2.m_score);
        });
        return eds[0];
    }

    /// <summary>
    /// Refinable worn pieces with the lowest refine level; ties prefer main weapon, then secondary,
    /// then lowest pos.
    /// </summary>
    public EquipData GetCanRefineLowestLvEquip()
    {
        List<EquipData> eds = new List<EquipData>();
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            List<EquipData> localCeds = m_equipDatas[i];
            if (localCeds.Count > 0 && CheckEquipAvailable(localCeds[0]) && CheckCanRefine(localCeds[0]))
            {
                eds.Add(localCeds[0]);
            }
        }
        if (eds.Count == 0)
        {
            return null;
        }
        if (eds.Count > 1)
        {
            List<EquipData> leds = new List<EquipData>();
            int lowRefineLevel = eds[0].m_refine_level;
            leds.Add(eds[0]);
            for (int i = 1; i < eds.Count; i++)
            {
                if (eds[i].m_refine_level < lowRefineLevel)
                {
                    lowRefineLevel = eds[i].m_refine_level;
                    leds.Clear();
                    leds.Add(eds[i]);
                }
                else if (eds[i].m_refine_level == lowRefineLevel)
                {
                    leds.Add(eds[i]);
                }
            }
            if (leds.Count > 1)
            {
                foreach (var ed in leds)
                {
                    if (ed.m_pos == (int)EquipPos.MainWeapon)
                    {
                        return ed;
                    }
                }
                foreach (var ed in leds)
                {
                    if (ed.m_pos == (int)EquipPos.SecondaryWeapon)
                    {
                        return ed;
                    }
                }
                leds.Sort((d_1, d_2) => d_1.m_pos.CompareTo(d_2.m_pos));
                return leds[0];
            }
            else
            {
                return leds[0];
            }
        }
        else
        {
            return eds[0];
        }
    }

    /// <summary>
    /// Washable worn pieces with the lowest wash grade, using the same tie order as refining.
    /// </summary>
    public EquipData GetCanWashLowestGradeEquip()
    {
        List<EquipData> eds = new List<EquipData>();
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            List<EquipData> localCeds = m_equipDatas[i];
            if (localCeds.Count > 0 && CheckEquipAvailable(localCeds[0]) && CheckCanWash(localCeds[0]))
            {
                eds.Add(localCeds[0]);
            }
        }
        if (eds.Count == 0)
        {
            return null;
        }
        if (eds.Count > 1)
        {
            List<EquipData> leds = new List<EquipData>();
            int lowGrade = eds[0].m_wash_Grade;
            leds.Add(eds[0]);
            for (int i = 1; i < eds.Count; i++)
            {
                if (eds[i].m_wash_Grade < lowGrade)
                {
                    lowGrade = eds[i].m_wash_Grade;
                    leds.Clear();
                    leds.Add(eds[i]);
                }
                else if (eds[i].m_wash_Grade == lowGrade)
                {
                    leds.Add(eds[i]);
                }
            }
            if (leds.Count > 1)
            {
                foreach (var ed in leds)
                {
                    if (ed.m_pos == (int)EquipPos.MainWeapon)
                    {
                        return ed;
                    }
                }
                foreach (var ed in leds)
                {
                    if (ed.m_pos == (int)EquipPos.SecondaryWeapon)
                    {
                        return ed;
                    }
                }
                leds.Sort((d_1, d_2) => d_1.m_pos.CompareTo(d_2.m_pos));
                return leds[0];
            }
            else
            {
                return leds[0];
            }
        }
        else
        {
            return eds[0];
        }
    }

    /// <summary>
    /// 根据后端消息创建原始EquipData类
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="di"></param>
    /// <returns></returns>
    public static EquipData GetEquipFromDetailInfo(EquipPos pos, DetailInfo di)
    {
        // Builds another player's piece for pos from DetailInfo.new_equips. A main weapon that is
        // missing or empty becomes equipment 809000; a real one gets that player's avatar for its
        // set. Other missing slots give null.
        for (int i = 0; i < di.new_equips.Count; i++)
        {
            Equip equip = di.new_equips[i];
            if (equip.pos == (int)pos)
            {
                EquipData ed = new EquipData(equip);

                if (pos == EquipPos.MainWeapon)
                {
                    if (!CheckEquipAvailable(ed))
                    {
                        ed.SetEquipID(809000);
                    }
                    else
                    {
                        Dictionary<int, int> dic = WeaponAvatarSys.Instance.GetWearDicDetailInfo(di);
                        if (ed.m_tableData != null && dic.ContainsKey(ed.m_tableData.set))
                        {
                            ed.m_UseWeaponAvatarID = dic[ed.m_tableData.set];
                        }
                    }
                }


                return ed;
            }
        }
        if (pos == EquipPos.MainWeapon)
        {
            return new EquipData(809000);
        }

        return null;
    }

    /// <summary>
    /// Slot placeholders have equip ID 0, so this is the test for a real piece.
    /// </summary>
    public static bool CheckEquipAvailable(EquipData ed)
    {
        if (ed == null || ed.m_equipID == null)
        {
            return false;
        }
        if (ed.m_equipID.equip_id == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Matches ID, case and identifier, so two case -1 copies of one item stay distinct.
    /// </summary>
    public static bool CheckEquipEqual(EquipData ed1, EquipData ed2)
    {
        return ed1.m_equipID.equip_id == ed2.m_equipID.equip_id && ed1.m_equipID.case_id == ed2.m_equipID.case_id && ed1.m_identifier == ed2.m_identifier;
    }

    /// <summary>
    /// Experience a piece gives as feed. With no level and no exp it is the table exp. Otherwise it
    /// is the exp of all completed levels times costc times constant 50020, plus table exp, plus
    /// current exp times that constant. E.g. level 2, rows 100 and 200, costc 1, constant 0.8,
    /// table exp 50, exp 10: 240 + 50 + 8 = 298.
    /// </summary>
    public static int CalcExpProvide(EquipData mat)
    {
        if (mat.m_strengthLv <= 0 && mat.m_exp == 0)
        {
            return mat.m_tableData.exp;
        }
        else
        {
            int expSum = 0;
            for (int i = 0; i < mat.m_strengthLv; i++)
            {
                EquipUpgrade eu = GetEquipUpgradeConfig(i);
                if (eu != null)
                {
                    expSum += eu.exp;
                }
            }
            return (int)(expSum * mat.m_tableData.costc * ConstantsData.GetValue(50020)) + mat.m_tableData.exp + (int)(mat.m_exp * ConstantsData.GetValue(50020));
        }
    }

    public static int CalcStrengthMoney(EquipData mat, EquipData target)
    {
        int exp = CalcExpProvide(mat);
        return CalcStrengthMoney(exp, target);
    }

    /// <summary>
    /// Gold to push exp into target from its current level and exp. Each level needs row exp times
    /// costc, and its fee is its row cost scaled by the share of that level filled. E.g. need 200,
    /// cost 100, target exp 50, exp 300: 150 fills this level for 75; the next 150 of a 300 level
    /// at cost 120 adds 60, total 135.
    /// </summary>
    public static int CalcStrengthMoney(int exp, EquipData target)
    {
        if (exp <= 0)
        {
            return 0;
        }
        float cost = 0;
        int lv = target.m_strengthLv;
        EquipUpgrade eu = GetEquipUpgradeConfig(lv);

        int maxExpNeed = (int)(eu.exp * target.m_tableData.costc);
        int thisExpNeed = maxExpNeed - target.m_exp;
        if (exp > thisExpNeed)
        {
            exp -= thisExpNeed;
            cost = (float)thisExpNeed / (float)maxExpNeed * eu.cost;
            while (exp > 0)
            {
                eu = GetEquipUpgradeConfig(++lv);
                // Stops at the last configured level; experience beyond it costs nothing.
                if (eu == null)
                {
                    break;
                }
                maxExpNeed = (int)(eu.exp * target.m_tableData.costc);
                if (exp > maxExpNeed)
                {
                    cost += eu.cost;
                }
                else
                {
                    cost += (float)exp / (float)maxExpNeed * eu.cost;
                }
                exp -= maxExpNeed;
            }
        }
        else
        {
            cost = (float)exp / (float)maxExpNeed * eu.cost;
        }
        // costc applies both inside each level's need and here to the whole total.
        return (int)(cost *target.m_tableData.costc);
    }

    /// <summary>
    /// Table price, if configPrice, plus a refund of strengthening fees: full row cost times costc
    /// times constant 50023 for each completed level, and for the current level only the fraction
    /// m_exp over that level's need. Unstrengthened pieces get only the table price.
    /// </summary>
    public static int CalcSellPrice(EquipData ed, bool configPrice = true)
    {
        if (!CheckEquipAvailable(ed))
        {
            return 0;
        }
        float price = configPrice ? ed.m_tableData.price : 0;
        if(ed.m_strengthLv > 0)
        {
            for (int i = 0; i <= ed.m_strengthLv; i++)
            {
                EquipUpgrade eu = GetEquipUpgradeConfig(i);
                if (eu != null)
                {
                    if (i == ed.m_strengthLv)
                    {
                        price += eu.cost * ed.m_tableData.costc * ConstantsData.GetValue(50023) * (float)ed.m_exp / (eu.exp * ed.m_tableData.costc);
                    }
                    else
                    {
                        price += eu.cost * ed.m_tableData.costc * ConstantsData.GetValue(50023);
                    }
                }
            }
        }
        return (int)price;
    }

    public static int CalcSellPrice(List<EquipData> eds, bool configPrice = true)
    {
        int price = 0;
        for (int i = 0; i < eds.Count; i++)
        {
            price += CalcSellPrice(eds[i], configPrice);
        }
        return price;
    }

    public bool CheckCanUpgradeLevelUp(EquipData ed)
    {
        
        // Decides whether owned strengthening materials and low-quality bag pieces can lift ed at
        // least one level within the account level cap, and whether the gold for that exp is on
        // hand. False when the next level has no row or needs a higher account level.
        EquipUpgrade eu_next = GetEquipUpgradeConfig(ed.m_strengthLv + 1);
        if (eu_next == null)
        {
            return false;
        }
        if (eu_next.level > CAccMgr.Instance.Level)
        {
            return false;
        }
        
        int maxUsefullAttr = int.MaxValue;
        int max_exp = 0;
        // Maps exp per unit to how many units are available; materials and pieces with equal exp
        // share one key.
        Dictionary<int, int> attArrDic = new Dictionary<int, int>();

        for (int i = 0; i < PackSys.CreateInstance().m_packItemList.Count; i++)
        {
            BagItem bi = PackSys.CreateInstance().m_packItemList[i];
            if (bi != null)
            {
                ResItem ri = ResourceSys.Instance.GetEntry<ResItemsList>(bi.id) as ResItem;
                if (ri != null && CheckTypeIsUpgradeMaterial((ITEM_TYPE)ri.type))
                {
                    // Adds attr[0] once per unit, giving attr[0] times bi.num.
                    for (int j = 0; j < bi.num; j++)
                    {
                        max_exp += ri.attr[0];
                    }
                    if (attArrDic.ContainsKey(ri.attr[0]))
                    {
                        attArrDic[ri.attr[0]] += bi.num;
                    }
                    else
                    {
                        attArrDic.Add(ri.attr[0], bi.num);
                    }
                }
            }
        }
        for (int i = 0; i < m_equipDatas[(int)EquipPos.None].Count; i++)
        {
            EquipData unequip = m_equipDatas[(int)EquipPos.None][i];
            // Only bag pieces with quality below 3 count as feed, the same rule as
            // CheckHasUpgradeMaterial.
            if (CheckEquipAvailable(unequip) && unequip.m_tableData.quality < 3)
            {
                int exp = CalcExpProvide(unequip);
                max_exp += exp;
                if (attArrDic.ContainsKey(exp))
                {
                    attArrDic[exp] += 1;
                }
                else
                {
                    attArrDic.Add(exp, 1);
                }
            }
        }
        if (attArrDic.Count > 0)
        {
            // Rebuilds the dictionary with keys in ascending order; the feed loop below walks it
            // in enumeration order, smallest units first.
            List<KeyValuePair<int, int>> kvals = new List<KeyValuePair<int, int>>(attArrDic);
            kvals.Sort((kv1, kv2) => kv1.Key - kv2.Key);
            attArrDic.Clear();
            for (int i = 0; i < kvals.Count; i++)
            {
                attArrDic.Add(kvals[i].Key, kvals[i].Value);
            }
            // maxUsefullAttr is the smallest unit exp available.
            maxUsefullAttr = kvals[0].Key;

        }
        EquipUpgrade eu = GetEquipUpgradeConfig(ed.m_strengthLv);
        float maxExpNeed = eu.exp * ed.m_tableData.costc;
        // maxExpNeedThen grows to the total exp the piece can still absorb up to the highest level
        // the account level allows.
        float maxExpNeedThen = maxExpNeed - ed.m_exp;

        int lv = ed.m_strengthLv;
        eu = GetEquipUpgradeConfig(++lv);
        // Need of the next level, used below to limit how far the priced exp may overshoot.
        float nextLevelNeed = eu.exp * ed.m_tableData.costc;

        while (eu != null && eu.level <= CAccMgr.Instance.Level)
        {
            maxExpNeedThen += eu.exp * ed.m_tableData.costc;
            eu = GetEquipUpgradeConfig(++lv);
        }

         
        // Needs both: all available exp covers the rest of the current level, and the smallest
        // unit fits within what can still be absorbed.
        if (ed.m_exp + max_exp >= maxExpNeed && maxUsefullAttr <= maxExpNeedThen)
        {
            float thisExpNeed = maxExpNeed - ed.m_exp;
            int usedSum = 0;

            foreach (var kv in attArrDic)
            {

                // Feeds units smallest first until the current level is reached. E.g. 50 needed,
                // next level 100, units of 40: usedSum 80 reaches 50 and the 30 overflow is below
                // 100, so gold for 80 exp is compared with money.
                for (int j = 0; j < kv.Value; j++)
                {
                    usedSum += kv.Key;
                    if (usedSum >= thisExpNeed)
                    {
                        if(usedSum - thisExpNeed >= nextLevelNeed)
                        {
                            // If the overflow would cover a whole next level, usedSum is cut to
                            // one short of finishing it.
                            usedSum = (int)thisExpNeed + (int)nextLevelNeed - 1;
                        }
                        int money = PackSys.CreateInstance().GetMoney();
                        int cost = CalcStrengthMoney(usedSum, ed);
                        return money >= cost;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Null when the row is missing or is not a ResItem.
    /// </summary>
    public static ResItem GetEquipConfig(int id)
    {
        IExtensible res = ResourceSys.Instance.GetEntry<ResItemsList>(id);
        if (res == null)
        {
            return null;
        }
        return res as ResItem;
    }

    /// <summary>
    /// Null when the upgrade row for id is missing; several callers treat that as the level cap.
    /// </summary>
    public static EquipUpgrade GetEquipUpgradeConfig(int id)
    {
        IExtensible res = ResourceSys.Instance.GetEntry<ResEquipUpgradeList>(id);
        if (res == null)
        {
            return null;
        }
        return res as EquipUpgrade;
    }

    /// <summary>
    /// Null when the weapon series row is missing.
    /// </summary>
    public static ResWeaponSeries GetWeaponUnlockConfig(int id)
    {
        IExtensible res = ResourceSys.Instance.GetEntry<ResWeaponSeriesList>(id);
        if (res == null)
        {
            return null;
        }
        return res as ResWeaponSeries;
    }

    /// <summary>
    /// 弹出剩余能否继续喂
    /// </summary>
    /// <param name="ed"></param>
    /// <param name="exp"></param>
    /// <returns></returns>
    public static bool CanAddExp(EquipData ed, int exp)
    {
        // Tells whether feeding exp would land on a level whose account level requirement is met.
        // Non-positive exp is always allowed. E.g. 30 left in the current level, next level 100,
        // exp 120: 90 carries into level L+1, the next subtraction leaves -10, so the row for L+1
        // decides.
        if (ed == null || ed.m_tableData == null)
        {
            return false;
        }
        if (exp <= 0)
        {
            return true;
        }

        int lv = ed.m_strengthLv;
        EquipUpgrade eu = GetEquipUpgradeConfig(lv);
        if (eu == null)
        {
            return false;
        }
        float maxExpNeed = eu.exp * ed.m_tableData.costc;
        int thisExpNeed = (int)maxExpNeed - ed.m_exp;
        exp -= thisExpNeed;
        // Subtracts whole levels while exp stays positive; lv counts the levels the exp reaches.
        while (exp > 0)
        {
            eu = GetEquipUpgradeConfig(lv + 1);
            if (eu == null)
            {
                break;
            }
            maxExpNeed = eu.exp * ed.m_tableData.costc;
            exp -= (int)maxExpNeed;
            lv++;
        }
        // The last row reached decides; a missing row gives false.
        eu = GetEquipUpgradeConfig(lv);
        if (eu == null)
        {
            return false;
        }
        return eu.level <= CAccMgr.Instance.Level;
    }

    /// <summary>
    /// Prices exp with CalcStrengthMoney and compares it with current gold.
    /// </summary>
    public static bool CheckHasEnoughMoneyStrength(int exp, EquipData ed)
    {
        int need = CalcStrengthMoney(exp, ed);
        int cur = PackSys.CreateInstance().GetMoney();
        return cur >= need;
    }

    /// <summary>
    /// Worn pieces, with case 0, cannot be sold; every other case, including -1 originals, can.
    /// </summary>
    public static bool CheckCanSell(EquipData ed)
    {
        if (ed.m_equipID.case_id == 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// flag is a bit mask: bit 1 matches quality 0 exactly, and bits 2, 4 and 8 match tiers 2, 3
    /// and 4 as returned in x by GetQualityByAdvLevel. E.g. flag 5 matches quality 0 and tier 3.
    /// </summary>
    public bool CheckQuality(int quality, int flag)
    {
        if ((flag & 0x1) != 0 && quality == 0)
        {
            return true;
        }
        if ((flag & 0x2) != 0 && TortaDorUITools.GetQualityByAdvLevel(quality).x == 2)
        {
            return true;
        }
        if ((flag & 0x4) != 0 && TortaDorUITools.GetQualityByAdvLevel(quality).x == 3)
        {
            return true;
        }
        if ((flag & 0x8) != 0 && TortaDorUITools.GetQualityByAdvLevel(quality).x == 4)
        {
            return true;
        }
        return false;
    }

    // 合成  武器  中  材料  界面触发
    void UpdateSortWeaponBag(ref List<WeaponBagItem> wbLs, BagItem item, ResItem resItem)
    {
        WeaponBagItem wbi = wbLs.Find((findValue) => findValue.m_item.ID == item.id);
        if (wbi == null) //背包中没有
        {
            wbi = new WeaponBagItem();

            wbi.m_item = resItem;
            wbi.m_icon = resItem.icon;
            wbi.m_quality = resItem.quality;
            wbi.m_num = item.num;
            wbi.m_type = resItem.type;
            wbLs.Add(wbi);
        }
        else//背包中有
        {
            int newNum = wbi.m_num + item.num;

            if (newNum <= 0)
            {
                wbLs.Remove(wbi);
            }
            else
            {
                wbi.m_num+=item.num;
            }
        }
    }

    /// <summary>
    /// Empties the four item caches so each getter rebuilds from PackSys on its next call; the
    /// weapon list tracks equipment and is left alone.
    /// </summary>
    private void HandleBagChange(List<BagItem> changeList)
    {
        m_sortItemBagItemLs.Clear();
        m_sortOtherItemBagItemLs.Clear();
        m_sortDisItemBagLs.Clear();
        m_sortHorseEquipBagLs.Clear();
    }

    /// <summary>
    /// Rebuilds the weapon bag list from every real piece that is not worn, then sorts it once.
    /// </summary>
    void InitWeaponBagItemLs()
    {
        m_sortWeaponBagItemLs.Clear();

        ForeachEquip((ed) =>
        {
            if (CheckEquipAvailable(ed) && ed.m_equipID.case_id != 0)
            {
                WeaponBagItem wbi = new WeaponBagItem(ed);
                m_sortWeaponBagItemLs.Add(wbi);
            }
        });

        ToSortWeaponBagItemLs();
    }

    public void ToSortWeaponBagItemLs()
    {
        if (m_sortWeaponBagItemLs.Count > 1)
        {
            // CheckIsSort acts as the comparer: true puts x before y.
            m_sortWeaponBagItemLs.Sort((x, y) => CheckIsSort(x, y) ? -1 : 1);
        }
    }

    /// <summary>
    /// add inserts a new entry before the first element it should precede, keeping the list ordered
    /// without a full sort; remove drops the first entry with the same identifier. Returns whether
    /// the list changed, and adding always returns true.
    /// </summary>
    bool UpdateWeaponBagItemLs(bool add, EquipData eq)
    {
        if (add)
        {
            WeaponBagItem wbi = new WeaponBagItem(eq);
            for (int i = 0; i < m_sortWeaponBagItemLs.Count; i++)
            {
                // CheckIsSort(existing, new) false means the new entry sorts first, so it goes in
                // at i.
                if(CheckIsSort(m_sortWeaponBagItemLs[i], wbi) == false)
                {
                    m_sortWeaponBagItemLs.Insert(i, wbi);
                    return true;
                }
            }
            m_sortWeaponBagItemLs.Add(wbi);

            return true;
        }
        else
        {
            for (int i = 0; i < m_sortWeaponBagItemLs.Count; i++)
            {
                EquipData ed = m_sortWeaponBagItemLs[i].m_equip;
                // Matching by identifier alone means a piece is found even after its ID or case
                // changed.
                if (ed.m_identifier == eq.m_identifier)
                {
                    m_sortWeaponBagItemLs.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 进行排序
    /// </summary>
    /// <param name="wbi1"></param>
    /// <param name="wbi2"></param>
    /// <returns>true wbi1排在wbi2前面</returns>
    bool CheckIsSort(WeaponBagItem wbi1, WeaponBagItem wbi2)
    {
        // Equipment sorts before non-equipment; two non-equipment entries both give false.
        if (wbi1.m_equip != null)
        {
            if (wbi2.m_equip != null)
            {
                if (wbi1.m_equip.m_tableData.quality != wbi2.m_equip.m_tableData.quality) // 品阶
                {
                    // Between two pieces, higher quality comes first, then higher equipment ID,
                    // then higher m_score.
                    return wbi1.m_equip.m_tableData.quality - wbi2.m_equip.m_tableData.quality > 0;
                }
                else if (wbi1.m_equip.m_equipID.equip_id != wbi2.m_equip.m_equipID.equip_id) // 类型
                {
                    return wbi1.m_equip.m_equipID.equip_id - wbi2.m_equip.m_equipID.equip_id > 0;
                }
                else if (wbi2.m_equip.m_score != wbi1.m_equip.m_score) // 战斗力 
                {
                    return wbi1.m_equip.m_score - wbi2.m_equip.m_score > 0;
                }
                else // 唯一ID  最新获得的装备排在最后
                {
                    return wbi1.m_equip.m_identifier - wbi2.m_equip.m_identifier < 0;
                }
            }
            else
            {
                return true;
            }
        }
        else
        {
            return false;
        }
    }

    #region 背包界面  道具
    /// <summary>
    /// 获取武器背包
    /// </summary>
    /// <returns></returns>
    public List<WeaponBagItem> GetSortWeaponBagItemLs()
    {
        // Returns the live sorted list, which Add, Del and awaken keep in step.
        return m_sortWeaponBagItemLs;
    }

    /// <summary>
    /// 获取道具背包
    /// </summary>
    /// <returns></returns>
    public List<WeaponBagItem> GetSortItemWeaponBagItemLs()
    {
        // An empty cache counts as not built, so a bag with no such items rescans PackSys on every
        // call.
        if (m_sortItemBagItemLs.Count == 0)
        {
            GetBagItems(ref m_sortItemBagItemLs, CheckTypeIsItem);
        }
        return m_sortItemBagItemLs;
    }

    /// <summary>
    /// 获取其它背包
    /// </summary>
    /// <returns></returns>
    public List<WeaponBagItem> GetSortOtherItemWeaponBagItemLs()
    {
        // Same lazy fill for the other-items cache.
        if (m_sortOtherItemBagItemLs.Count == 0)
        {
            GetBagItems(ref m_sortOtherItemBagItemLs, CheckTypeIsOtherItem);
        }
        return m_sortOtherItemBagItemLs;
    }
    #endregion

    #region  背包界面  装备碎片
    /// <summary>
    /// 获取装备碎片
    /// </summary>
    /// <returns></returns>
    public List<WeaponBagItem> GetSortDisWeaponBagItemLs()
    {
        // Same lazy fill for debris; the compose red point reads this cache.
        if (m_sortDisItemBagLs.Count == 0)
        {
            GetBagItems(ref m_sortDisItemBagLs, CheckTypeIsDebrisItem);
        }
        return m_sortDisItemBagLs;
    }
    #endregion

    #region  背包界面  坐骑装备
    /// <summary>
    /// 坐骑装备
    /// </summary>
    /// <returns></returns>
    public List<WeaponBagItem> GetSortHorseEquipHorseBagItemLs()
    {
        // Same lazy fill for mount equipment.
        if (m_sortHorseEquipBagLs.Count == 0)
        {
            GetBagItems(ref m_sortHorseEquipBagLs, CheckTypeIsHorseEquip);
        }
        return m_sortHorseEquipBagLs;
    }
    #endregion

    #region 委托
    /// <summary>
    /// Type filter that GetBagItems uses to pick which items to list.
    /// </summary>
    public delegate bool CheckBagItemType(ITEM_TYPE type);
    #endregion

    #region 工具方法
    //-------------------武器部分工具类

    /// <summary>
    /// 比较该武器属性值是否比玩家当前武器更好
    /// </summary>
    /// <param name="equipId"></param>
    /// <returns></returns>
    public bool CompareToBoydEquipScore(int equipId)
    {
        // Only type 80 rows are compared. A main weapon row is compared with GetMinScoreWeapon,
        // any other with its slot's index 0 entry; the table score must exceed that piece's
        // m_score, and with nothing to compare it returns true.
        ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(equipId);
        if (item == null)
        {
            return false;
        }
        // 1.判断是否为武器类型
        if (item.type != 80)
        {
            return false;
        }

        EquipData preEquip = null;
        if (item.pos == (int)EquipPos.MainWeapon)
        {
            preEquip = GetMinScoreWeapon();
        }
        else
        {
            if (m_equipDatas.ContainsKey(item.pos))
            {
                List<EquipData> equips = m_equipDatas[item.pos];
                if (equips.Count > 0)
                {
                    preEquip = equips[0];
                }
            }
        }

        bool score = false;
        if (preEquip == null)
        {
            score = true;
        }
        else
        {
            score = item.score > preEquip.m_score;
        }

        return score;
    }

    /// <summary>
    /// When both weapons are worn, returns the one with the greater or equal m_score, main on ties;
    /// otherwise whichever is worn, or null.
    /// </summary>
    public EquipData GetMinScoreWeapon()
    {
        EquipData ed1 = null;
        EquipData ed2 = null;
        if (CheckHasWearMainWeapon())
        {
            ed1 = GetMainWeapon();
        }
        if (CheckHasWearSecondaryWeapon())
        {
            ed2 = GetSecondaryWeapon();
        }
        EquipData ed = null;
        if (ed1 != null && ed2 != null)
        {
            ed = ed1.m_score >= ed2.m_score ? ed1 : ed2;
        }
        else
        {
            ed = ed1 != null ? ed1 : ed2;
        }
        return ed;
    }

    /// <summary>
    /// 通过强化等级获取加成比例
    /// </summary>
    /// <param name="refineLv"></param>
    /// <returns></returns>
    public float GetRefinePercent(int refineLv)
    {
        // The table ratio is in thousandths: 150 gives 0.15. A missing row gives 0.
        ResRefine refine = (ResRefine)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResRefineList>(refineLv);
        if (refine != null)
        {
            return (float)refine.ratio / 1000f;
        }
        return 0;
    }

    /// <summary>
    /// 获取装备背包项
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public WeaponBagItem GetBodyWeaponBagItemByPos(int pos)
    {
        // Wraps a worn real piece in a bag entry with type 80; pos None or an empty slot gives
        // null.
        if (pos == (int)EquipPos.None)
        {
            return null;
        }
        EquipData ed = GetEquipedEquip(pos);
        if (!CheckEquipAvailable(ed))
        {
            return null;
        }
        WeaponBagItem wbi = new WeaponBagItem();
        wbi.m_equip = ed;
        wbi.m_type = 80;
        return wbi;
    }
    #endregion

    /// <summary>
    /// Quality 10 and above adds 18 to the table star.
    /// </summary>
    public int GetStarLv(EquipData eq)
    {
        if (eq == null || eq.m_tableData == null)
        {
            return 0;
        }
        if (eq.m_tableData.quality >= 10)
        {
            return eq.m_tableData.star + 18;
        }
        return eq.m_tableData.star;
    }

    /// <summary>
    /// 自身装备套装加成
    /// </summary>
    /// <returns></returns>
    public ResEquipSuitBuff GetSelfEquipSuitBuffItem()
    {
        // The suit key is the lowest quality over all worn slots and, among pieces at that lowest
        // quality, the lowest star. A slot with no entry or no table data makes the key (0, 0).
        // E.g. qualities 8, 9, 8 with stars 3, 1, 2 give quality 8, star 2.
        int minStar = int.MaxValue;
        int minQuality = int.MaxValue;
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            EquipData ed = Instance.GetEquipedEquip(i);
            if (ed == null || ed.m_tableData == null)
            {
                minQuality = 0;
                minStar = 0;
                break;
            }
            if (ed.m_tableData.quality < minQuality)
            {
                minQuality = ed.m_tableData.quality;
            }
        }
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            EquipData ed = Instance.GetEquipedEquip(i);
            if (ed == null || ed.m_tableData == null)
            {
                minQuality = 0;
                minStar = 0;
                break;
            }
            if (ed.m_tableData.star < minStar && ed.m_tableData.quality <= minQuality)
            {
                minStar = ed.m_tableData.star;
            }
        }
        ResEquipSuitBuffID buffID = new ResEquipSuitBuffID();
        buffID.quality = minQuality;
        buffID.star = minStar;
        // A missing row becomes a default ResEquipSuitBuff, so callers compare IDs without null
        // checks.
        ResEquipSuitBuff buff = (ResEquipSuitBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipSuitBuffList>(buffID);
        if (buff == null)
        {
            buff = new ResEquipSuitBuff();
        }
        return buff;
    }

    /// <summary>
    /// Counts worn pieces at the key quality with at least the key star, or of any higher quality.
    /// </summary>
    public int GetSelfEquipSuitBuffEquipCount(ResEquipSuitBuffID eID)
    {
        int count = 0;
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            EquipData ed = Instance.GetEquipedEquip(i);
            if (ed != null && ed.m_tableData != null)
            {
                if (ed.m_tableData.quality == eID.quality && ed.m_tableData.star >= eID.star || ed.m_tableData.quality > eID.quality)
                {
                    count++;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// 其他玩家装备套装加成
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public ResEquipSuitBuff GetElsePlayerEquipSuitBuffItem(DetailInfo info)
    {
        // Same rule over DetailInfo.new_equips; unless the list count equals the int value of
        // EquipPos.SecondaryWeapon, the key becomes (0, 0).
        int minStar = int.MaxValue;
        int minQuality = int.MaxValue;
        for (int i = 0; i < info.new_equips.Count; i++)
        {
            ResItem rItem = ResourceSys.Instance.GetEntry<ResItemsList>(info.new_equips[i].equip_id) as ResItem;
            if (rItem == null)
            {
                minQuality = 0;
                minStar = 0;
                break;
            }
            if (rItem.quality < minQuality)
            {
                minQuality = rItem.quality;
            }
        }
        for (int i = 0; i < info.new_equips.Count; i++)
        {
            ResItem rItem = ResourceSys.Instance.GetEntry<ResItemsList>(info.new_equips[i].equip_id) as ResItem;
            if (rItem == null)
            {
                minQuality = 0;
                minStar = 0;
                break;
            }
            if (rItem.star < minStar && rItem.quality <= minQuality)
            {
                minStar = rItem.star;
            }
        }
        if (info.new_equips.Count != (int)EquipPos.SecondaryWeapon)
        {
            minQuality = 0;
            minStar = 0;
        }
        ResEquipSuitBuffID buffID = new ResEquipSuitBuffID();
        buffID.quality = minQuality;
        buffID.star = minStar;
        ResEquipSuitBuff buff = (ResEquipSuitBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipSuitBuffList>(buffID);
        if (buff == null)
        {
            buff = new ResEquipSuitBuff();
        }
        return buff;
    }

    /// <summary>
    /// Uses &gt;= on quality where the self version uses ==; with the || clause both count the same
    /// pieces. Slots come from GetEquipFromDetailInfo, so an empty main weapon counts as equipment
    /// 809000.
    /// </summary>
    public int GetElseEquipSuitBuffEquipCount(ResEquipSuitBuffID eID, DetailInfo detailInfo)
    {
        int count = 0;
        for (int i = (int)EquipPos.Hat; i <= (int)EquipPos.SecondaryWeapon; i++)
        {
            EquipData ed = GetEquipFromDetailInfo((EquipPos)i, detailInfo);
            if (ed != null && ed.m_tableData != null)
            {
                if (ed.m_tableData.quality >= eID.quality && ed.m_tableData.star >= eID.star || ed.m_tableData.quality > eID.quality)
                {
                    count++;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Groups suit rows by ID.type once; later calls return at once.
    /// </summary>
    private void InitMWSkillDic()
    {
        if (m_idSkillDic != null)
        {
            return;
        }
        Dictionary<object, IExtensible> suitTable = ResourceSys.Instance.GetTable<ResMagicWeaponSuitList>();
        m_idSkillDic = new Dictionary<int, List<ResMagicWeaponSuit>>();
        foreach (var api in suitTable)
        {
            ResMagicWeaponSuit suit = (ResMagicWeaponSuit)api.Value;
            if (!m_idSkillDic.ContainsKey(suit.ID.type))
            {
                m_idSkillDic.Add(suit.ID.type, new List<ResMagicWeaponSuit>());
            }
            m_idSkillDic[suit.ID.type].Add(suit);
        }
    }

    /// <summary>
    /// Unknown IDs get a new empty list; known IDs return the cached list itself, so callers that
    /// edit it change the cache.
    /// </summary>
    public List<ResMagicWeaponSuit> GetMwSkillListByID(int id)
    {
        InitMWSkillDic();
        if (m_idSkillDic.ContainsKey(id))
        {
            return m_idSkillDic[id];
        }
        return new List<ResMagicWeaponSuit>();
    }
}
