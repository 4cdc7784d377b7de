/*
 * Gives script code one flat object through which it reaches the game's singleton systems:
 * account, cards, chat, equipment, windows, time, localisation, store and mount features. Each
 * member's prefix names the system it forwards to. Init stores the running instance in the static
 * Instance, so callers that go through Instance only work after Init has run. Reset also runs
 * Chartboost_ResetCount under that method's own region check. Most members are one-line forwards,
 * but some do more: they build network packages and route success or failure back into the
 * "RideSys" script system, write static window fields before opening a window, or poll an Animator
 * from a coroutine. The only shared static state here is Instance and the cached scroll-view
 * callback savedCB.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using System;
using System.Security.Cryptography;
using System.IO;
using LitJson;
using zenrelin;
using tortador;
using ICSharpCode.SharpZipLib.BZip2;

/// <summary>
/// Derives from ISystem and overrides its Init and Reset hooks, calling the base versions first. It
/// also uses StartCoroutine, so the base type must supply coroutine support.
/// </summary>
public class WrapSys : ISystem
{
    /// <summary>
    /// Holds the live facade. It stays null until Init runs. The static members of this class do
    /// not read it, so they can be called before Init.
    /// </summary>
    public static WrapSys Instance = null;
    public override void Init()
    {
        base.Init();
        Instance = this;
    }

    public override void Reset()
    {
        base.Reset();
        // Reset clears the ad counter only when LocalSys reports IsME; in every other region this
        // call does nothing.
        Chartboost_ResetCount();
    }

    /// <summary>
    /// The account properties read CAccMgr.Instance on every access and cache nothing, so each read
    /// reflects the account manager at that moment.
    /// </summary>
    public int CAccMgr_Level
    {
        get { return CAccMgr.Instance.Level; }
    }

    public int CAccMgr_Sex
    {
        get { return CAccMgr.Instance.Sex; }
    }

    public string CAccMgr_Name
    {
        get { return CAccMgr.Instance.Name; }
    }

    public string CAccMgr_GetActivityDateString(int day)
    {
        return CAccMgr.Instance.GetActivityDateString(day);
    }

    public string CAccMgr_GetActivityDateStringFromRigist(int day)
    {
        return CAccMgr.Instance.GetActivityDateStringFromRigist(day);
    }

    public void CAccMgr_SetSign(bool isSign)
    {
        CAccMgr.Instance.SetSign(isSign);
    }

    public float CAccMgr_GetExpSliderValue()
    {
        return CAccMgr.Instance.GetExpSliderValue();
    }

    public long CAccMgr_RID
    {
        get { return CAccMgr.Instance.RID; }
    }

    public bool CAccMgr_IsFall
    {
        get { return CAccMgr.Instance.IsFall; }
    }

    public bool CAccMgr_ISSVIP
    {
        get { return CAccMgr.Instance.ISSVIP; }
    }

    public int CAccMgr_Model
    {
        get { return CAccMgr.Instance.Model; }
    }

    /// <summary>
    /// The only read-write account property; the setter writes straight into CAccMgr with no range
    /// or sign check.
    /// </summary>
    public int CAccMgr_TotalOnlineTime
    {
        get { return CAccMgr.Instance.TotalOnlineTime; }
        set { CAccMgr.Instance.TotalOnlineTime = value; }
    }

    public CardState CCardSys_GetCardStateById(int id)
    {
        return CCardSys.Instance.GetCardStateById(id);
    }

    public bool CCardSys_CheckHasQuest()
    {
        return CCardSys.Instance.CheckHasQuest();
    }

    public void CCardSys_OpenCardSysWindow()
    {
        CCardSys.Instance.OpenCardSysWindow();
    }

    public string CCardSys_GetSelectCardsInfoForLua(int teamType)
    {
        return CCardSys.Instance.GetSelectCardsInfoForLua(teamType);
    }

    public bool CCardSys_CheckCanSelectCard()
    {
        return CCardSys.Instance.CheckCanSelectCard();
    }

    public int CCardSys_GetEnableCardListCount()
    {
        return CCardSys.Instance.GetEnableCardListCount();
    }

    /// <summary>
    /// Copies only the m_id of each card returned by GetEnableCardList(0, false) into a new list.
    /// Callers can change the result without touching the card system, and they get an empty list
    /// when no card qualifies.
    /// </summary>
    public static List<int> CCardSys_GetEnableCardList()
    {
        List<int> lsReturn = new List<int>();
        List<CCardSys.CCard> lsCC = CCardSys.Instance.GetEnableCardList(0, false);
        for (int i = 0; i < lsCC.Count; i++)
        {
            lsReturn.Add(lsCC[i].m_id);
        }
        return lsReturn;
    }

    public string CCardSys_GetSelectCardsInfoByDetailInfoForLua(DetailInfo info)
    {
        return CCardSys.Instance.GetSelectCardsInfoByDetailInfoForLua(info);
    }

    public bool CChatSys_NameHaveBannedWord(string name)
    {
        return CChatSys.Instance.NameHaveBannedWord(name);
    }

    public void CChatSys_AddWorldOtherSysMsgItem(double ty, BaseLuaCallBack cb, string fight, string rid, string senderName, string level, string viplv, string textID)
    {
        // Script numbers arrive as double. The cast truncates toward zero before the enum cast, so
        // 3.9 becomes message type 3.
        int intType = (int)ty;
        // The script callback is wrapped in a parameterless lambda so the chat system stores a
        // plain delegate. The script side runs only when the chat system invokes it.
        CChatSys.Instance.AddWorldOtherSysMsgItem((SystemMsgType)intType, () => { cb.Invoke(); }, fight, rid, senderName, level, viplv, textID);
    }

    public void CChatSys_AddWorldOtherSysMsgItemEx(double ty, LuaCallBackObject cb, string fight, string rid, string senderName, string level, string viplv, string textID)
    {
        // Same truncation of the script double into the SystemMsgType value as in the non-Ex
        // version.
        int intType = (int)ty;
        long intRid = 0;
        // A rid that does not parse as a long, such as an empty value, makes the whole
        // message be dropped with no error.
        if (long.TryParse(rid, out intRid))
        {
            // The callback receives the parsed long rid and the raw double type, not the enum.
            CChatSys.Instance.AddWorldOtherSysMsgItem((SystemMsgType)intType, () => { cb.Invoke(intRid, ty); }, fight, rid, senderName, level, viplv, textID);
        }
    }

    /// <summary>
    /// Builds a GMMessage whose text comes from CChatSys.GetText with msgID and the extra strings
    /// in call order. Interval and both time bounds are copied unchanged, and the finished message
    /// is handed to the chat system.
    /// </summary>
    public void CChatSys_AddSystemGMMsgItem(int msgID, int interval, int time_begin, int time_end, params string[] paras)
    {
        GMMessage gmMsg = new GMMessage();
        gmMsg.interval = interval;
        List<string> objlist = new List<string>();
        // With no extra arguments, paras is an empty array, so GetText receives an empty list
        // rather than null.
        foreach (var item in paras)
        {
            objlist.Add(item);
        }

        gmMsg.msg = CChatSys.GetText(msgID, objlist);
        gmMsg.time_begin = time_begin;
        gmMsg.time_end = time_end;
        CChatSys.Instance.AddSystemGMMsgItem(gmMsg);
    }

    public void CChatSys_AddRTPVPRoomNewPlayInOrOut(string playerName, bool isIn)
    {
        CChatSys.Instance.AddRTPVPRoomNewPlayInOrOut(playerName, isIn);
    }

    public void CChatSys_AddSystemMsgItemSelf(int type, int msgID, params string[] param)
    {
        // The params array is copied into a List because AddSystemMsgItemSelf takes a
        // List<string>; the order of the arguments is kept.
        List<string> objlist = new List<string>();
        for (int i = 0; i < param.Length; i++)
        {
            objlist.Add(param[i]);
        }
        
        CChatSys.Instance.AddSystemMsgItemSelf(type, msgID, objlist);
    }

    public bool CEmailSys_ChecRedPoinit()
    {
        return CEmailSys.Instance.checkRedPoint();
    }

    public bool CFuBenSys_checkLevelCanFightByLevelId(int levelId) 
    {
        return CFuBenSys.Instance.checkLevelCanFightByLevelId(levelId);
    }

    /// <summary>
    /// Looks up the ResScoreSuppress row keyed by the player's level and divides the level's
    /// suggested value by the current total attack combat. It returns true when that ratio is below
    /// the row's red threshold. For example, suggested 8000 with combat 10000 gives 0.8, which is
    /// under a red of 0.9, so the result is true.
    /// </summary>
    public bool CFuBenSys_didBeyondSuggestedFightValue(int levelSuggestedFightValue)
    {
        ResScoreSuppress resSs = ResourceSys.Instance.GetEntry<ResScoreSuppressList>(CAccMgr.Instance.Level) as ResScoreSuppress;
        // Multiplying by 1.0f forces float division; plain int division would give 0 whenever the
        // suggested value is below the player's combat.
        float ratio = (levelSuggestedFightValue * 1.0f) / CombatValue.GetCurrentTotalAttackCombat();
        return ratio < resSs.red;
    }

    /// <summary>
    /// Takes no level id and returns CGemstoneSys.checkGemStoneHasQuest, whatever its name
    /// suggests.
    /// </summary>
    public bool CGemstoneSys_checkLevelCanFightByLevelId()
    {
        return CGemstoneSys.Instance.checkGemStoneHasQuest();
    }

    public void CGuildWarSys_SendGmStartGuildTime()
    {
        CGuildWarSys.Instance.SendGMStartGuildTime();
    }

    public void CGuildWarSys_SendGmStartISGuildTime()
    {
        CGuildWarSys.Instance.SendGMStartISGuildWarTime();
    }

    public int CGuildWarSys_GetOrdinaryGuildWarBeforeThirtyMins()
    {
        return CGuildWarSys.Instance.GetOrdinaryGuildWarBeforeThirtyMins();
    }

    public int CGuildWarSys_GetInterServiceGuildWarBeforeThirtyMins()
    {
        return CGuildWarSys.Instance.GetInterServiceGuildWarBeforeThirtyMins();
    }

    public bool CGuildWarSys_CheckGuildLevelIsMeet()
    {
        return CGuildWarSys.Instance.CheckGuildLevelIsMeet();
    }

    public bool CGuildWarSys_CheckOrdinaryGuildWarStart()
    {
        return CGuildWarSys.Instance.CheckOrdinaryGuildWarStart();
    }

    public bool CGuildWarSys_CheckInterServiceGuildWarStart()
    {
        return CGuildWarSys.Instance.CheckInterServiceGuildWarStart();
    }

    public void GuildSys_ShowGuildUI()
    {
        GuildSys.Instance.ShowGuildUI(true);
    }

    public string GuildSys_GetGuildName()
    {
        return GuildSys.Instance.GetGuildName();
    }

    public int GuildSys_GetGuildLevel()
    {
        return GuildSys.Instance.GetGuildLevel();
    }

    public int GuildSys_GetGuildMaxLevel()
    {
        return GuildSys.Instance.GetGuildMaxLevel();
    }

    public bool GuildSys_IsLeaderInGuild()
    {
        return GuildSys.Instance.IsLeaderInGuild();
    }

    public bool GuildSys_IsGeneralInGuild()
    {
        return GuildSys.Instance.IsGeneralInGuild();
    }

    public int GuildSys_GetGuildBossRoomNum()
    {
        return GuildSys.Instance.GetGuildBossRoomNum();
    }

    public int GuildSys_GetOpenGuildBossRoomLevel(int roomID)
    {
        return GuildSys.Instance.GetOpenGuildBossRoomLevel(roomID);
    }

    public object CNetSys_GetInstance()
    {
        return CNetSys.Instance;
    }

    public string CNetSys_GetServerName()
    {
        // Returns the name of the zone node the net system reports as current.
        return CNetSys.Instance.getCurZoneNode().name;
    }

    public bool CTagMatch_Register
    {
        get { return CTagMatchSys.Instance.m_isRegister; }
    }

    public int CTagMatch_Rank
    {
        get { return CTagMatchSys.Instance.m_matchRank; }
    }

    public double CTagMatch_LeftBeginDoubleTime()
    {
        return CTagMatchSys.Instance.LeftBeginDoubleTime();
    }

    public bool CheckShowTagMainIcon()
    {
        return CTagMatchSys.Instance.CheckShowMainIcon();
    }

    public int CTeamFuBenSys_Times
    {
        get { return CTeamFuBenSys.Instance.m_roomList.times; }
    }

    public void DataEyeSys_DataEyeActivityComplete(string str)
    {
        DataEyeSys.Instance.DataEyeActivityComplete(str);
    }

    public void DataEyeSys_PetSys(string strName)
    {
        // Records strName as a player tag with an empty second argument.
        DataEyeSys.Instance.OnPlayerTag(strName, "");
    }

    public void DataEyeSys_SendNumEvent(string strName)
    {
        // Forwards the name to onEventCardWakeUpNum, whatever the method name says.
        DataEyeSys.Instance.onEventCardWakeUpNum(strName);
    }

    public bool EquipSys_CheckRoleRedPoint()
    {
        return EquipSys.Instance.CheckRoleRedPoint();
    }

    public EquipData EquipSys_GetMainWeapon(int type)
    {
        // The int from script is cast straight to WeaponSwapType with no range check. The same
        // holds for GetSecondaryWeapon below.
        return EquipSys.Instance.GetMainWeapon((WeaponSwapType)type);
    }

    public EquipData EquipSys_GetSecondaryWeapon(int type)
    {
        return EquipSys.Instance.GetSecondaryWeapon((WeaponSwapType)type);
    }

    public bool EquipSys_CheckCanWearSecondaryWeapon()
    {
        return EquipSys.CheckCanWearSecondaryWeapon();
    }

    public bool EquipSys_CheckEquipAvailable(EquipData equipData)
    {
        return EquipSys.CheckEquipAvailable(equipData);
    }

    public EquipData EquipSys_DefaultWeapon()
    {
        // Builds a fresh EquipData from a fixed item id on every call, so callers never share one
        // instance.
        return new EquipData(809000);
    }

    public ResEquipSuitBuff EquipSys_GetSelfEquipSuitBuffItem()
    {
        return EquipSys.Instance.GetSelfEquipSuitBuffItem();
    }

    public EquipData EquipSys_EquipData(int equipID, int caseID, int strengthLv)
    {
        return new EquipData(equipID, caseID, strengthLv);
    }

    public EquipData EquipSys_GetEquipFromDetailInfo(int pos, DetailInfo info)
    {
        return EquipSys.GetEquipFromDetailInfo((EquipPos)pos, info);
    }

    public bool EquipSys_CompareToBoydEquipScore(int itemID)
    {
        return EquipSys.Instance.CompareToBoydEquipScore(itemID);
    }

    public int EquipSys_GetEquipedOrangeEquipNum(int star_level)
    {
        return EquipSys.Instance.GetEquipedOrangeEquipNum(star_level);
    }

    public void EquipSys_BeginWash(string strCondition)
    {
        EquipWashSys.Instance.BeginWash(strCondition);
    }

    public void EquipSys_CheckHasCanUseItem()
    {
        EquipSys.Instance.CheckHasCanUseItem();
    }

    public void EquipSys_UpdateCurPetEquip(int clientID, int exp, int level)
    {
        // Acts only while the strengthening window is open and does nothing otherwise. It writes
        // the new exp into the static QiangHuaNewUIWindow.m_item, refreshes the pet equipment
        // display with the new level, replays the success effect and records a strengthen-count
        // event.
        WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.qianghua_new_ui_window, "");
        if (wr != null)
        {
            QiangHuaNewUIWindow win = (QiangHuaNewUIWindow)wr;
            QiangHuaNewUIWindow.m_item.m_petEquipExp = exp;
            win.RefreshPetEquip(level);
            // The effect is turned off and then on so it restarts from the beginning even if it is
            // still active from an earlier strengthen.
            win.SetActive(win.GetTrans("fx_qianghuachenggong_ui"), false);
            win.SetActive(win.GetTrans("fx_qianghuachenggong_ui"), true);
            DataEyeSys.Instance.onEventTongTianTaBuff(DataEyeEvent_TTT.DataEye_PetEquipStrengthTimes);
        }
    }

    public void EventSys_AddEvent(EEventType eventId, object param1 = null, object param2 = null)
    {
        EventSys.Instance.AddEvent(eventId, param1, param2);
    }

    public void EventSys_AddEventNow(EEventType eventId, object param1 = null, object param2 = null)
    {
        EventSys.Instance.AddEventNow(eventId, param1, param2);
    }

    public object EventSys_GetInstance()
    {
        return EventSys.Instance;
    }

    public object CSvrConfigSys_GetInstance()
    {
        return CSvrConfigSys.Instance;
    }

    public void TortaDorWindowMgr_SetWindowStatusForLua(TortaDorWindowEnum windowEnum, RessType ressType, bool open = true, int state = 0, string luaWindowName = "")
    {
         TortaDorWindowMgr.Instance.SetWindowStatusForLua(windowEnum, ressType, open, state, luaWindowName);
    }

    /// <summary>
    /// The two SetWindowStatus overloads differ by the RessType argument and the optional
    /// completion callback. Script callers pick one by how many arguments they pass.
    /// </summary>
    public void TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum windowEnum, bool open=true, int state=0, string luaWindowName = "")
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(windowEnum, open, state, luaWindowName);
    }

    public void TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum windowEnum, RessType ressType, bool open = true, int state = 0, string luaWindowName = "", Action cb = null)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(windowEnum, ressType, open, state, luaWindowName, cb);
    }

    public int TortaDorWindowMgr_GetScreenWidth()
    {
        return TortaDorWindowMgr.Instance.GetScreenWidth();
    }
    public static int TortaDorWindowMgr_GetScreenUIMaxWidth()
    {
        return TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
    }

    public int TortaDorWindowMgr_GetScreenHeight()
    {
        return TortaDorWindowMgr.Instance.GetScreenHeight();
    }

    public int TortaDorWindowMgr_getUnusedLayer(int type, Transform winTrans)
    {
        return TortaDorWindowMgr.Instance.getUnusedLayer(type, winTrans);
    }

    public bool TortaDorWindowMgr_CheckWindowOpen(TortaDorWindowEnum enumWindow, string luaWindowName="")
    {
        return TortaDorWindowMgr.Instance.CheckWindowOpen(enumWindow, luaWindowName);
    }

    public bool TortaDorWindowMgr_InitWindowDic(TortaDorWindowEnum windowEnum, RessType ressType, RessStorgeType ressStorgeType, string luaWindowName)
    {
        return TortaDorWindowMgr.Instance.InitWindowDic(windowEnum, ressType, ressStorgeType, luaWindowName);
    }

    public bool TortaDorWindowMgr_CheckCurrWindowRoot(string windowName)
    {
        return TortaDorWindowMgr.Instance.CheckCurrWindowRoot(windowName);
    }

    public WindowRoot TortaDorWindowMgr_GetWindowRoot(TortaDorWindowEnum windowEnum, string windowName)
    {
        return TortaDorWindowMgr.Instance.GetWindowRoot(windowEnum, windowName);
    }

    public bool FriendSys_CheckRedPoint()
    {
        return FriendSys.instance.CheckRedPoint();
    }

    public string FriendSys_GetFriendListLua()
    {
        return FriendSys.instance.GetFriendListLua();
    }

    public SCGuildInfoRsp GuildSys_getGuildInfo()
    {
        return GuildSys.Instance.getGuildInfo();
    }

    public string GuildSys_GetMyGuildMemberListLua()
    {
        return GuildSys.Instance.GetMyGuildMemberListLua();
    }

    public int OpenFunctionAdvanceSys_GetConditionLevelByID(int id)
    {
        return  OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(id);
    }

    public int OpenFunctionAdvanceSys_GetConditionLevelByFunction(EnumFunctionID id)
    {
        return OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(id);
    }

    public ResOpenNewFunctionAdvance OpenFunctionAdvanceSys_GetNextOpenFunciton()
    {
        return OpenFunctionAdvanceSys.Instance.GetNextOpenFunciton();
    }

    public bool FunctionSwitchSys_GetFunctionSwitch(int id)
    {
        return FunctionSwitchSys.Instance.GetFunctionSwitch(id);
    }

    public Item PackSys_GetItem(int id)
    {
        // Every pack member goes through PackSys.CreateInstance() rather than an Instance field.
        return PackSys.CreateInstance().GetItem(id);
    }

    public int PackSys_GetDiamond()
    {
        return PackSys.CreateInstance().GetDiamond();
    }

    public int PackSys_GetMoney()
    {
        return PackSys.CreateInstance().GetMoney();
    }

    public void PackSys_SubDiamond(int cost)
    {
        PackSys.CreateInstance().SubDiamond(cost);
    }

    /// <summary>
    /// Write-only flag: script can set the pack system's delayed-refresh switch but cannot read it
    /// back here. PackSys_showDelayBagChangeData is the matching call that shows the held changes.
    /// </summary>
    public bool PackSys_IsNeedDelayRefresh
    {
        set { PackSys.CreateInstance().m_isNeedDelayRefresh = value; }
    }

    public void PackSys_showDelayBagChangeData()
    {
        PackSys.CreateInstance().showDelayBagChangeData();
    }
    

    public CardState PackSys_GetCardState(int id)
    {
        return PackSys.CreateInstance().GetCardState(id);
    }

    public ResAvatar PackSys_GetAvatar(int id)
    {
        return PackSys.CreateInstance().GetAvatar(id);
    }

    public int PackSys_GetSPItemCountByID(int id){
        return PackSys.CreateInstance().GetSPItemCountByID(id);
    }

    public int PackSys_GetItemTypeByID(int id){
        return PackSys.CreateInstance().GetItemTypeByID(id);
    }

    public AwardItem PackSys_GetItemPackage(int id){
        return PackSys.CreateInstance().GetItemPackage(id);
    }

    public List<object> PackSys_GetItemPPByID(int id){
        return PackSys.CreateInstance().GetItemPPbyID(id);
    }

    public List<Item> PackSys_GetItemLsByType(int type)
    {
        return PackSys.CreateInstance().GetItemLsByType(type);
    }

    public bool PackSys_CheckHasPetEquipCanCompose()
    {
        return PackSys.CreateInstance().CheckHasPetEquipCanCompose();
    }

    public int PackSys_GetItemDiamondCost(int id)
    {
        // Resolves the item's ResItem row through the resource system and returns its value field.
        // The result of the as-cast is used without a null check.
        ResItem reItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id) as ResItem;
        return reItem.value;
    }

    public ResOnlineReward OnlineReward_GetItemPackage(int type, int index)
    {
        // Online reward rows use a composite key, so both type and index must match for the lookup
        // to find a row.
        ResOnlineRewardID id = new ResOnlineRewardID();
        id.id = type;
        id.index = index;
        ResOnlineReward reSOR = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResOnlineRewardList>(id) as ResOnlineReward;
        return reSOR;
    }

    public string OnlineReward_GetDesc(int idID, int index)
    {
        ResOnlineRewardID id = new ResOnlineRewardID();
        id.id = idID;
        id.index = index;
        ResOnlineReward reSOR = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResOnlineRewardList>(id) as ResOnlineReward;
        // Same composite lookup as OnlineReward_GetItemPackage, but it returns only the row's
        // describe text.
        return reSOR.describe;
    }

    public bool PSkillSys_shouldShowMainCitySkillRedPoint()
    {
        return PSkillSys.Instance.shouldShowMainCitySkillRedPoint();
    }

    public bool PhalanxSys_CheckRedPoint()
    {
        return PhalanxSys.Instance.CheckRedPoint();
    }

    public int PhalanxSys_GetCurAllPosLevel()
    {
        return PhalanxSys.Instance.GetCurAllPosLevel();
    }

    public OBContainer ResourceMgr_InitAssetWith2Param(RessType ressType, string ressName)
    {
        return ResourceMgr.InitAssetWith2Param(ressType, ressName);
    }

    public UnityEngine.Object ResourceMgr_GetInstantiateAsset(RessType ressType, string ressName,
        RessStorgeType ressStorgeType = RessStorgeType.RST_Never, bool forceInit = false)
    {
        // Storage defaults to RST_Never with no forced init. The last argument is always passed as
        // false.
        return ResourceMgr.GetInstantiateAsset(ressType, ressName, ressStorgeType, forceInit, false);
    }

    public GameObject ResourceMgr_InitAssetGameObject(RessType ressType, string ressName)
    {
        // The as-cast returns null when the loaded asset is not a GameObject, so callers must
        // check for null.
        return ResourceMgr.InitAsset(ressType, ressName) as GameObject;
    }

    public bool TaskSys_GetIfActivityNeedRequest()
    {
        return TaskSys.Instance.GetIfActivityNeedRequest();
    }

    public void TaskSys_SetActivityNeedRequest(bool flag=false)
    {
        TaskSys.Instance.SetActivityNeedRequest(flag);
    }

    public bool TaskSys_GetIfActivityNeedRefreshWindow()
    {
        return TaskSys.Instance.GetIfActivityNeedRefreshWindow();
    }

    public void TaskSys_ShowResultWindowForLua(string json_str)
    {
        TaskSys.Instance.ShowResultWindowForLua(json_str);
    }

    public void TaskSys_ShowResultWindowForLua2(int id, double multiple)
    {
        TaskSys.Instance.ShowResultWindowForLua(id, multiple);
    }

    public void TaskSys_ShowPackageWindow(int id, int index, int package_id, int state, double multiple)
    {
        TaskSys.Instance.ShowPackageWindow(id, index, package_id, state, multiple);
    }

    public void TaskSys_ShowPackageWindow2(int id, int index, int package_id, int state, double multiple, Action cb)
    {
        TaskSys.Instance.ShowPackageWindow(id, index, package_id, state, multiple, cb);
    }

    public bool TaskSys_CheckHasNewTask()
    {
        return TaskSys.Instance.CheckHasNewTask();
    }

    public TaskStatus TaskSys_GetMainLine()
    {
        return TaskSys.Instance.GetMainLine();
    }

    public TaskStatus TaskSys_GetDailyLine()
    {
        return TaskSys.Instance.GetDailyLine();
    }

    public int TaskSys_GetTaskState(int id)
    {
        return TaskSys.Instance.GetTaskState(id);
    }

    public void TaskSys_ShowSignInResultWindow(int id, int num, int index, int rewardNum)
    {
        TaskSys.Instance.ShowSignInResultWindow(id, num, index, rewardNum);
    }

    /// <summary>
    /// This bool overload only sets the activity-refresh-window flag and opens no window; the
    /// four-int overload above is the one that shows a result.
    /// </summary>
    public void TaskSys_ShowSignInResultWindow(bool flag=true)
    {
        TaskSys.Instance.SetActivityNeedRefreshWindow(flag);
    }

    public Task TaskSys_GetCurLevelTask()
    {
        return TaskSys.Instance.GetCurLevelTask();
    }

    public void TaskSys_SendReceiveTaskRewardForLua(int id, Action cb=null)
    {
        TaskSys.Instance.SendReceiveTaskRewardForLua(id, cb);
    }

    public bool TaskSys_CheckTaskFinish(int id)
    {
        return TaskSys.Instance.CheckTaskFinish(id);
    }

    public bool VipSys_CheckHasTargetPriceBag(int lv)
    {
        return VipSys.Instance.CheckHasTargetPriceBag(lv);
    }

    public int VipSys_GetVipLv()
    {
        return VipSys.Instance.GetVipLv();
    }

    public void VipSys_HandlePriceBagBtnTransform(Transform trans)
    {
        VipSys.Instance.HandlePriceBagBtnTransform(trans);
    }

    public void VipSys_HandleMainVipGiftBtnClick()
    {
        VipSys.Instance.HandleMainVipGiftBtnClick();
    }

    public bool VipSys_CheckOpenSpecialOffStore()
    {
        return VipSys.Instance.CheckOpenSpecialOffStore();
    }

    public bool VipSys_IsFirstCharge()
    {
        // Returns IsEverFlush from the VIP system.
        return VipSys.Instance.IsEverFlush();
    }

    public object WorldBossSys_GetSelfRank()
    {
        return WorldBossSys.Instance.GetSelfRank();
    }

    public int WorldBossSys_LeftBeginDoubleTime()
    {
        return WorldBossSys.Instance.LeftBeginDoubleTime();
    }

    public void WorldBossSys_GoWorldBossScene(){
        WorldBossSys.Instance.GoWorldBossScene();
    }

    public int YunBiaoSys_YaYunUsedTime
    {
        get { return YunBiaoSys.Instance.YaYunUsedTime; }
    }

    public int YunBiaoSys_MyRobUsedTime
    {
        get { return YunBiaoSys.Instance.MyRobUsedTime; }
    }

    public int YunBiaoSys_MyRobBuyTime
    {
        get { return YunBiaoSys.Instance.MyRobBuyTime; }
    }

    public void YunBiaoSys_OpenMainWindow()
    {
        YunBiaoSys.Instance.OpenMainWindow();
    }

    public int YunBiaoSys_LeftBeginDoubleTime()
    {
        return YunBiaoSys.Instance.LeftBeginDoubleTime();
    }

    public bool YunBiaoSys_CheckNeedRedPoint()
    {
        return YunBiaoSys.Instance.CheckNeedRedPoint();
    }

    public static bool SendFlowerFriendSys_checkNeedRedPoint()
    {
        return GameRoot.GetGameSystem<CSendFlowersSys>().checkNeedRedPoint();
    }

    public int YunBiaoSys_GetShowId(int nGuildLevel, int nShowLevel)
    {
        // Reads the guild row for nGuildLevel, takes its escort entry at index nShowLevel and
        // returns its showID. It returns 0 when either the guild row or the escort entry is null.
        ResGuild resGuild = ResourceSys.Instance.GetEntry<ResGuildList>(nGuildLevel) as ResGuild;
        if(!NullUtil.IsNull(resGuild))
        {
            ResEscort resEscort = resGuild.escort[nShowLevel];
            if(!NullUtil.IsNull(resEscort))
            {
                return resEscort.showID;
            }
        }
        return 0;
    }

    public int YunBiaoSys_GetShowNum(int nGuildLevel, int nShowLevel)
    {
        // Same two-step lookup as YunBiaoSys_GetShowId, but it returns the escort entry's dropnum,
        // with 0 as the fallback.
        ResGuild resGuild = ResourceSys.Instance.GetEntry<ResGuildList>(nGuildLevel) as ResGuild;
        if (!NullUtil.IsNull(resGuild))
        {
            ResEscort resEscort = resGuild.escort[nShowLevel];
            if (!NullUtil.IsNull(resEscort))
            {
                return resEscort.dropnum;
            }
        }
        return 0;
    }

    public int TimerSys_GetCurrentDateTime()
    {
        return TimerSys.Instance.GetCurrentDateTime();
    }

    public int TimerSys_GetCurrentMonth()
    {
        return TimerSys.Instance.GetCurrentMonth();
    }

    public int TimerSys_GetMonthAddSecends(int second)
    {
        return TimerSys.Instance.GetMonthAddSecends(second);
    }

    public long TimerSys_GetCurrentDateTimeLong()
    {
        return TimerSys.Instance.GetCurrentDateTimeLong();
    }

    public long TimerSys_GetCurDateTimeLocalLong()
    {
        return TimerSys.Instance.GetCurDateTimeLocalLong();
    }

    public object TimerSys_GetInstance()
    {
        return TimerSys.Instance;
    }

    public string TimerSys_GetCurrentTimeStrMin()
    {
        return TimerSys.Instance.GetCurrentTimeStrMin();
    }

    public double TimerSys_GetLocalTime()
    {
        return TimerSys.Instance.GetLocalTime();
    }

    public int TimerSys_UtcNeedSeconds()
    {
        return TimerSys.Instance.UtcNeedSeconds();
    }

    public float Time_DeltaTime()
    {
        // Unity's seconds elapsed for the last frame, given to script code that has no direct
        // access to Time.
        return Time.deltaTime;
    }

    public int TimerSys_GetCurrentTimeSec()
    {
        return TimerSys.Instance.GetCurrentTimeSec();
    }

    public int AwardItemSys_GetAwardItemLeftTime(int id)
    {
        return AwardItemSys.Instance.GetAwardItemLeftTime(id);
    }

    public int AwardItemSys_GetAwardItemCDTime(int id)
    {
        return AwardItemSys.Instance.GetAwardItemCDTime(id);
    }

    public void AwardItemSys_SendOpenPackage(int id)
    {
        AwardItemSys.Instance.SendOpenPackage(id);
    }

    

    public bool CFuWenSys_CheckRedPointTotal()
    {
        return CFuWenSys.Instance.CheckRedPointTotal();
    }

    public object GameRoot_GetInstance()
    {
        return GameRoot.Instance;
    }

    public float GameRoot_GameTime
    {
        get { return GameRoot.m_gameTime; }
    }

    public EGameStateType GameRoot_GetCurStateType()
    {
        return GameRoot.Instance.GetCurStateType();
    }

    public string TextData_GetText(int id)
    {
        return TextData.GetText(id);
    }

    public string TextData_GetText(int id, params string[] stringArray)
    {
        return TextData.GetText(id, stringArray);
    }

    public string TextData_GetText(string text, params string[] stringArray)
    {
        return TextData.GetText(text, stringArray);
    }

    public string TextData_GetText(string text)
    {
        // Numeric strings are treated as text ids and anything else is returned unchanged. For
        // example, "1024" returns TextData_GetText(1024), while "Hello" returns "Hello". C#
        // prefers this non-params overload when only one string is passed.
        int id = 0;
        if (int.TryParse(text, out id))
        {
            return TextData_GetText(id);
        }

        return text;
    }

    public float ConstantsData_GetValue(int id)
    {
        return ConstantsData.GetValue(id);
    }

    public bool Constants_RELEASE
    {
        get { return Constants.RELEASE; }
    }

    public object GetNull()
    {
        // Gives script code a real C# null to pass into methods that expect one.
        return null;
    }

    public void Util_Log(string str)
    {
        Util.Log(str);
    }

    public void Util_LogError(string str)
    {
        Util.LogError(str);
    }

    public void Util_LogWarning(string str)
    {
        Util.LogWarning(str);
    }

    public bool Version_IsSmall()
    {
        return Constants.IsSmallTw;
    }

    public bool Version_CheckIsPrePublish()
    {
        return TortadorVersion.Instance.CheckIsPrePublish();
    }

    public int Version_GetQuestionnaireBegineTime()
    {
        return TortadorVersion.Instance.GetQuestionnaireBegineTime();
    }

    public void Version_SetQuestionnaireBegineTime()
    {
        TortadorVersion.Instance.SetQuestionnaireBegineTime();
    }

    public bool Version_GetQuestionnaireClicked()
    {
        return TortadorVersion.Instance.GetQuestionnaireClicked();
    }

    public void Version_SetQuestionnaireClicked(bool clicked)
    {
        TortadorVersion.Instance.SetQuestionnaireClicked(clicked);
    }

    public int Version_GetCurrentPlat()
    {
        // The SDK platform enum is returned as its underlying int so script code can compare plain
        // numbers.
        return (int)TortadorVersion.Instance.GetCurrentSdkPlatform();
    }

    public EnumAppName Version_GetAppNameEnum()
    {
        return TortadorVersion.Instance.GetAppNameEnum();
    }

    public void WindowBaseLua_LoadLua(string fileName)
    {
         WindowBaseLua.LoadLua(fileName);
    }

    public int CombatValue_GetCurrentTotalAttackCombat()
    {
        return CombatValue.GetCurrentTotalAttackCombat();
    }

    public int CombatValue_GetCurrentTotalRTPvpCombat(int flag=0)
    {
        return CombatValue.GetCurrentTotalRTPvpCombat(flag);
    }

    public int CLevelLeftSys_BuyTime
    {
        get { return CLevelLeftSys.Instance.BUY_TIME; }
    }

    public int CLevelLeftSys_GetTotalTime()
    {
        return CLevelLeftSys.Instance.GetTotalTimes();
    }

    public void CDragRotate_RandomAnim(Transform trans, bool force, int sex = -1)
    {
        // Both CDragRotate helpers quietly do nothing when the transform has no CDragRotate. The
        // sex default of -1 is passed through unchanged.
        CDragRotate rotate = trans.GetComponent<CDragRotate>();
        if (rotate != null)
        {
            rotate.RandomAnim(force, sex);
        }
    }

    public void CDragRotate_PlayPetSoundByIndex(Transform trans, int index)
    {
        CDragRotate rotate = trans.GetComponent<CDragRotate>();
        if (rotate != null)
        {
            rotate.PlayPetSoundByIndex(index);
        }
    }

    public void DiamondChargeWindow_OpenDiamondChargeWindow()
    {
        DiamondChargeWindow.OpenDiamondChargeWindow();
    }

    public void EquipDescribWindow_OpenDiamondChargeWindow(EquipType type, int itemID, int count)
    {
        EquipDescribWindow.InitWindowItemForLua(type, itemID, count);
    }

    public string HandleErrorWindow_ContentSt
    {
        // Write-only static setters: the target window reads these fields itself. ShowTips below
        // writes the same m_contentStr just before it opens the tips window.
        set { HandleErrorWindow.m_contentStr = value; }
    }

    public object HandleErrorWindow_GetClassType()
    {
        // Returns the Type as object so script code can use it as a class reference.
        return typeof(HandleErrorWindow);
    }

    public string HandleErrTipsWindow_ContentStr
    {
        set { HandleErrTipsWindow.m_contentStr = value; }
    }

    public string HandleHelpInfoWindow_Title
    {
        set { HandleHelpInfoWindow.m_title = value; }
    }

    public string HandleHelpInfoWindow_Content
    {
        set { HandleHelpInfoWindow.m_content = value; }
    }

    public object HandleTaskResultWindow_GetClassType()
    {
        return typeof(HandleTaskResultWindow);
    }

    public object SntachBuyTipsWindow_GetClassType()
    {
        return typeof(SntachBuyTipsWindow);
    }

    public object HandleCommonShowWindow_GetClassType()
    {
        return typeof(HandleCommonShowWindow);
    }

    public void HandleCommonShowWindow_SetLabelType(int labelType)
    {
        HandleCommonShowWindow.SetLabelType(labelType);
    }

    public void HandleCommonShowWindow_SetBtnType(int btnType)
    {
        HandleCommonShowWindow.SetBtnType(btnType);
    }

    public void HandleCommonShowWindow_AddShowInfo(string stringInfo)
    {
        HandleCommonShowWindow.AddShowInfo(stringInfo);
    }

    public void PackInfoWindow_InitWithId(int itemID)
    {
        // Shows the item with an owned count of 0; the InitWithIdAndOwn variant passes a real
        // count.
        PackInfoWindow.InitWithId(itemID, 0);
    }

    public void PackInfoWindow_InitWithIdAndOwn(int itemID, int ownCount)
    {
        PackInfoWindow.InitWithId(itemID, ownCount);
    }

    public void NGUITools_SetLayer(GameObject gb, int layer)
    {
        NGUITools.SetLayer(gb, layer);
    }

    public string TortaDorTools_ReadLua(string fileName)
    {
        return TortaDorTools.ReadLua(fileName);
    }

    public string TortaDorTools_GetSecToStr(int sec)
    {
        return TortaDorTools.GetSecToStr(sec);
    }

    public string TortaDorTools_GetTimeStrDayHourMin(long sec)
    {
        return TortaDorTools.GetTimeStrDayHourMin(sec);
    }

    public string TortaDorTools_GetTimeStrByType(long sec, TortaDorTimeStrEnum eType)
    {
        // && binds tighter than ||, so the last test is overseas and not using Chinese resources.
        // English, Thai and Arab clients always use CTimeTools, and an overseas client on Chinese
        // resources with another language falls back to TortaDorTools.
        if( LocalSys.Instance.Language == EnumLocalLanguage.en ||
            LocalSys.Instance.Language == EnumLocalLanguage.th ||
            LocalSys.Instance.IsArab               ||
            LocalSys.Instance.IsOverSea() && !LocalSys.Instance.CheckISChineseRess() )
        {
            return CTimeTools.GetTimeStrByType(sec, eType);
        }
        return TortaDorTools.GetTimeStrByType(sec, eType);
    }

    public double TortaDorTools_LuaDecryptDES(byte[] value)
    {
        // This method and LuaEncryptDES below are a matched pair: a double becomes an encrypted
        // byte array and is turned back into a double, so script code can hold the value in
        // encrypted form.
        return TortaDorTools.LuaDecryptDES(value);
    }

    public byte[] TortaDorTools_LuaEncryptDES(double value)
    {
        return TortaDorTools.LuaEncryptDES(value);
    }

    public int TortaDorTools_GetCharacterCount(string str)
    {
        return TortaDorTools.GetCharacterCount(str);
    }

    public void TortaDorTools_SetCameraDepth(Camera cam, float depth)
    {
        TortaDorTools.SetCameraDepth(cam, depth);
    }

    public string TortaDorTools_GetLeftTimeStr(int time)
    {
        return TortaDorTools.GetLeftTimeStr(time, true);
    }

    public string TortaDorTools_GetSecToMSStr(int sec)
    {
        return TortaDorTools.GetSecToMSStr(sec);
    }

    public void TortaDorTools_SetParticleSimulationSpace(Transform trans, int type)
    {
        TortaDorTools.SetParticleSimulationSpace(trans, type);
    }

    public void TortaDorUITools_AddPetEquipFx(Transform petTrans, string fxName, int fxPos, string fxboneName, float scale)
    {
        TortaDorTools.AddPetEquipFx(petTrans, fxName, fxPos, fxboneName, scale);
    }

    public void TortaDorUITools_SetParent(Transform pTrans, Transform trans)
    {
        TortaDorUITools.SetParent(pTrans, trans);
    }

    public string TortaDorTools_GetWoLongJiJinTimeStr()
    {
        return TortaDorTools.GetWoLongJiJinTimeStr();
    }

    public string TortaDorTools_GenMD5byPath(string strPath)
    {
        // Despite the name, the path string is passed straight to TortaDorTools.GenMD5.
        return TortaDorTools.GenMD5(strPath);
    }

    public string TortaDorTools_AssembleStr(params string[] strs)
    {
        return TortaDorTools.AssembleStr(strs);
    }

    public Transform TortaDorUITools_GetTrans(Transform parTans, string getName)
    {
        return TortaDorUITools.GetTrans(parTans, getName);
    }

    public void TortaDorUITools_LoadIcon(Transform trans, string iconName)
    {
        TortaDorUITools.LoadIcon(trans, iconName);
    }

    public void TortaDorUITools_SetAcvie(Transform trans, bool state)
    {
        TortaDorUITools.SetActive(trans, state);
    }

    public string TortaDorTools_GetAvaliblePath()
    {
        return TortaDorTools.AvailablePath;
    }

    public string TortaDorTools_GenMD5ByByte(byte[] b)
    {
        return CFileTools.GenMD5ByBytes(b);
    }

    public void TortaDorTools_SetBgBySMT(string path, Transform trans)
    {
        // Works only on SMT clients and only when the transform carries a UITexture. In every
        // other case it returns without change.
        if (!LocalSys.Instance.IsSMT())
            return;
        UITexture uiText = trans.GetComponent<UITexture>();
        if (uiText == null)
            return;
        path = "file://" + Application.dataPath + "/XGame/Data" + path;
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Debug)
        {
            // On the debug SDK platform the texture is fetched through a WWW request and assigned
            // only if both the request and its texture are non-null. Other platforms load it
            // through PrefabDataTools.
            CABLoadSys.Instance.StartWWW(path, (www) =>
            {
                if (www != null && www.texture != null)
                {
                    uiText.mainTexture = www.texture;
                }
            });
        }
        else
        {
            LocalPrefabData.PrefabDataTools.SetUITexture(path, uiText);
        }
    }

    public static string TortaDorTools_GetParTransName(GameObject gb, string containname)
    {
        return TortaDorTools.GetParTransName(gb, containname);
    }

    public void TortaDorTools_ResetLocalAtlas(Transform trans)
    {
        if (trans == null)
            return;
        TortaDorUITools.ResetLoacalAtlas(trans);
    }

    public object PortingForLua_GetClassType()
    {
        return typeof(PortingForLua);
    }

    public Camera PortingForLua_GetOrAddCamera(Transform trans)
    {
        return PortingForLua.GetOrAddCamera(trans);
    }

    public UICamera PortingForLua_GetOrAddUICamera(Transform trans)
    {
        return PortingForLua.GetOrAddUICamera(trans);
    }

    public int PortingForLua_BinaryMoveLeft(int value, int count)
    {
        // This bit-shift helper and BinaryMoveRight below exist because the script side works in
        // doubles and lacks integer shift operators.
        return PortingForLua.BinaryMoveLeft(value, count);
    }

    public int PortingForLua_BinaryMoveRight(int value, int count)
    {
        return PortingForLua.BinaryMoveRight(value, count);
    }

    public void PortingForLua_PlayAnimInAnimator(Transform trans, string name)
    {
        PortingForLua.PlayAnimInAnimator(trans, name);
    }

    public void PortingForLua_PlayAnimEndPlayIdle(Transform trans)
    {
        PortingForLua.PlayAnimEndPlayIdle(trans);
    }

    public void PortingForLua_PlayTweensInChildren(Transform trans)
    {
        PortingForLua.PlayTweensInChildren(trans);
    }

    public void PortingForLua_PlayAnimationByName(Transform trans, string ani)
    {
        PortingForLua.PlayAnimationByName(trans, ani);
    }

    public int UnityScreen_width
    {
        get { return Screen.width; }
    }

    public int UnityScreen_height
    {
        get { return Screen.height; }
    }

    public void SetCardSelectWindowLuaCB(string okFunc, string cancelFunc)
    {
        HandleCardSelectWindow.SetLuaCallBack(okFunc, cancelFunc);
    }

    public static void HandleCardSelectWindow_Open(int sys, string okFunc, string cancelFunc)
    {
        // The callbacks must be registered before the window opens so they are in place when it
        // initialises. The sys value becomes the window state.
        HandleCardSelectWindow.SetLuaCallBack(okFunc, cancelFunc);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, RessType.RT_Window, true, sys);
    }

    public EnumLocalLanguage LocalSys_Language()
    {
        return LocalSys.Instance.Language;
    }

    public int LocalSys_MainUIBottomWidth()
    {
        return LocalSys.Instance.MainUIBottomWidth;
    }

    public double LocalSys_LocalChargeRate()
    {
        return LocalSys.Instance.LocalChargeRate;
    }

    public bool LocalSys_IsChinaChannel()
    {
        return LocalSys.Instance.IsChinaChannel();
    }

    public bool LocalSys_IsMIRALIO()
    {
        return LocalSys.Instance.IsMIRALIO;
    }

    public void LocalSys_SetLabelStyle(Transform trans, int font, int overflow, int w, int h)
    {
        UILabel label = trans.GetComponent<UILabel>();
        if (label == null)
            return;
        // The overflow int is cast directly to UILabel.Overflow, and the size is applied with
        // SetDimensions. A missing UILabel makes the call a no-op.
        label.fontSize = font;
        label.overflowMethod = (UILabel.Overflow)overflow;
        label.SetDimensions(w, h);
    }

    public void LocalSys_SetLabelSpace(Transform trans, int x, int y)
    {
        UILabel label = trans.GetComponent<UILabel>();
        if (label == null)
            return;
        label.spacingX = x;
        label.spacingY = y;
    }

    public void LocalSys_SetTransPos(Transform trans, float x, float y, float z)
    {
        // Unlike the label helpers, this one has no null guard and sets localPosition directly.
        trans.localPosition = new Vector3(x, y, z);
    }

    public bool LocalSys_IsOverSea()
    {
        return LocalSys.Instance.IsOverSea();
    }

    public bool LocalSys_IsArab()
    {
        return LocalSys.Instance.IsArab;
    }

    public bool LocalSys_IsRuss()
    {
        return LocalSys.Instance.IsRussia();
    }

    public bool LocalSys_IsTukey()
    {
        return LocalSys.Instance.IsTurkey;
    }

    public bool LocalSys_IsSMT()
    {
        // Counts as SMT when either LocalSys or MultilingualSys reports it.
        return LocalSys.Instance.IsSMT() || MultilingualSys.Instance.IsSMT;
    }

    public bool LocalSys_IsOverSeaEN()
    {
        ENUM_SDK_PLATFORM plat = TortadorVersion.Instance.GetCurrentSdkPlatform();
        // The current SDK platform is passed in because IsOverSeaEN takes it as an argument.
        return LocalSys.Instance.IsOverSeaEN(plat);
    }

    public bool LocalSys_IsNotZN()
    {
        return MultilingualSys.Instance.IsNotZN();
    }

    public bool LocalSys_CheckIsSmallPrePublish()
    {
        // This method and LocalSys_IsPrePublish below both return LocalSys.CheckIsPrePublish.
        return LocalSys.Instance.CheckIsPrePublish();
    }

    public bool LocalSys_IsPrePublish()
    {
        return LocalSys.Instance.CheckIsPrePublish();
    }

    public bool LocalSys_IsTw()
    {
        return LocalSys.Instance.IsTw;
    }

    public int CClothesSys_getCurClothesId()
    {
        return CClothesSys.Instance.getCurClothesId();
    }

    public int CClothesSys_getWingLevel()
    {
        // The wing level is truncated to int by the cast.
        return (int)CClothesSys.Instance.m_curWearWingID.level;
    }

    public string CClothesSys_getCurClothesModelName()
    {
        return CClothesSys.Instance.getCurClothesModelName();
    }

    public string CClothesSys_getClothesModelName(int model)
    {
        return CClothesSys.getClothesModelName(model);
    }

    public ResAvatar CClothesSys_getClothesItem(int model)
    {
        return CClothesSys.getClothesItem(model);
    }

    public int MultilingualSys_GetLang()
    {
        return (int)MultilingualSys.Instance.GetLang();
    }

    public string MultilingualSys_GetLangContent(string text)
    {
        return MultilingualSys.GetLangContent(text);
    }

    public string MultilingualSys_GetLangStr()
    {
        // Returns the language enum's name in lower case.
        return MultilingualSys.Instance.GetLang().ToString().ToLower();
    }

    public void ShowGVFAQ()
    {
        // Shows the FAQ only on SMT clients that are not running the debug SDK platform.
        if (!LocalSys.Instance.IsSMT())
            return;
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_Debug)
        {
            SMT_GVSDKSys.GVShowFAQ();
        }
    }

    // constellation
    public int ConstellationSys_GetConstellationTotalLevel()
    {
        return ConstellationSys.Instance.GetConstellationTotalLevel();
    }

    public string ConstellationSys_GetConstellationName(int id)
    {
        return ConstellationSys.Instance.GetConstellationName(id);
    }

    public bool ConstellationSys_CheckRedPoint()
    {
        return ConstellationSys.Instance.IsLvupble();
    }

    public void LuaSystemRoot_SendSVipAndQQInfo(string qq, string tel, NetMsgCallBack scb, NetMsgFailCallBack fcb)
    {
        // Fills only the svipcodereq part of a new package body. The success and failure callbacks
        // are handed straight to SendNetRequest with the same three trailing flags that the verify
        // and compose requests use.
        CSPackageBody req = new CSPackageBody();
        req.svipcodereq = new CSSvipCode();
        req.svipcodereq.qq = qq;
        req.svipcodereq.phone_number = tel;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_SVIP_REQ_CODE, req, scb, fcb, true, false, true);
    }

    public void LuaSystemRoot_SendSVipVerify(string code, NetMsgCallBack scb, NetMsgFailCallBack fcb)
    {
        CSPackageBody req = new CSPackageBody();
        req.checksvipcode = new CSCheckSvipCode();
        req.checksvipcode.code = code;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_SVIP_CHECK_CODE, req, scb, fcb, true, false, true);
    }
    public AwardItem LuaSystemRoot_GetSuperVipAwardItem()
    {
        // The award item id comes from a constants entry, whose float value is truncated to int
        // before the lookup.
        AwardItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>((int)ConstantsData.GetValue(8888)) as AwardItem;
        return item;
    }

    public int Buff_GetBuffEffectmiscValue1(int buffid)
    {
        // Builds a CBuff from the id only to read its first misc effect value, which is truncated
        // to int.
        CBuff buff = new CBuff(buffid);
        if (buff != null)
        {
            return (int)buff.m_effectMiscValue1;
        }
        return 0;
    }

    public AwardItem LuaSystemRoot_GetAwardItem(int awardItemID)
    {
        AwardItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>(awardItemID) as AwardItem;
        return item;
    }

    public int TortaDorCommon_GetStringNum(string mainStr, string subStr)
    {
        // Splits on any single character of subStr, not on subStr as a whole, and drops empty
        // pieces before parsing the first one. For example, "12_34" with "_" gives 12. The method
        // returns -1 when nothing is left, when the first piece does not parse, or when it parses
        // to 0.
        string[] subs = mainStr.Split(subStr.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        if (subs.Length > 0)
        {
            int returnValue = 0;
            int.TryParse(subs[0], out returnValue);
            if (returnValue == 0)
            {
                return -1;
            }
            return returnValue;
        }

        return -1;
    }

    public Transform TortaDorCommon_CloneTrans(Transform trans, Transform parent)
    {
        // Clones the source object under the new parent, then copies the source's world position
        // and local scale. The layer is applied recursively so the clone is drawn by the same
        // camera as the source.
        GameObject item = UnityEngine.Object.Instantiate(trans.gameObject) as GameObject;
        item.transform.parent = parent;
        item.transform.position = trans.position;
        item.transform.localScale = trans.localScale;

        NGUITools.SetLayer(item, trans.gameObject.layer);

       return item.transform;
    }
    public void TortaDorCommon_DestroyTransImmediate(Transform trans)
    {
        // Destroys at once instead of at frame end, so the object is gone before the next script
        // statement runs.
        if (trans != null)
        {
            UnityEngine.Object.DestroyImmediate(trans.gameObject);
        }
    }

    public List<string> TortaDorCommon_SplitString(string str, string split)
    {
        // Unlike TortaDorCommon_GetStringNum, this keeps empty entries: "a,,b" split on "," gives
        // "a", "", "b".
        string[] words = str.Split(split.ToCharArray());
        return new List<string>(words);
    }

    public void TortaDorCommon_FixLabelStyle(Transform trans, int style, int w, int h)
    {
        if (trans == null)
            return;
        // A null transform or a missing UILabel leaves everything unchanged. Otherwise the
        // overflow style and size are set as in LocalSys_SetLabelStyle, without touching the font
        // size.
        UILabel label = trans.GetComponent<UILabel>();
        if (label == null)
            return;
        label.overflowMethod = (UILabel.Overflow)style;
        label.SetDimensions(w, h);
    }

    public void RankSys_OpenRankWindow(int ty)
    {
        RankSys.Instance.OpenRankWindow((RankEnum)ty);
    }

    public void RankSys_ShowWatchPeopleWindow(int roleId, string roleName, int level, int ico, int type, int vip, int zid, Transform transClick, Transform transDragCamera)
    {
        // Marks the built role as the chat system's current selection and stores the watch data in
        // UITempDataPool for the window to read. It then opens the watch window with state 1 when
        // the info's m_watchType is 5 or 6, and with state 0 otherwise.
        CRoleInfo info = new CRoleInfo(roleId, roleName, level, ico, type, vip, zid);
        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(info);
        CWatchPeopleData data = new CWatchPeopleData(transClick, info, transDragCamera);
        UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, data);
        if (info.m_watchType == 5 || info.m_watchType == 6)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 1);
        }
        else
        {
             TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 0);
        }        
    }
    public void CBattlePVPSys_ExitGame()
    {
        // Raises the exit-game event through AddEventNow instead of calling an exit method
        // directly.
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame);
    }

    public List<Item> CBattlePVPSys_GetBattlePriceItem(int rank, int rid)
    {
        return CBattlePVPSys.Instance.GetBattlePriceItem(rank, rid);
    }

    public void ClientNotice_PVP3v3InviteReply(long rid, int reply)
    {
        ClientNotice.Instance.PVP3v3InviteReply(rid, reply);
    }

    public void StoreSys_OpenStore(int ty)
    {
        // The int is cast straight to StoreSys.EnumStoreType with no range check.
        StoreSys.Instance.OpenStore((StoreSys.EnumStoreType)ty);
    }

    public void OpenPriceBagWindow(int id, string luaFuncPath, bool canclose, int time, bool is_tips, int state = 0)
    {
        Item item = PackSys.CreateInstance().GetItem(id);
        // The Lua function path is wrapped in a delegate, so it runs only when the price bag
        // window invokes its callback. The window is then opened with the given state.
        HandlePriceBagWindow.InitData(item.m_resItem, delegate
        {
            WindowBaseLua.m_luaMgr.CallLuaFunction(luaFuncPath);
        }, canclose, time, is_tips);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, state);
    }

    public void ChunjieQianghongbao()
    {
        JuXianZhuangWindow.Instance.ChunjieQianghongbao();
    }

    public void PVPSys_OpenPvpWin()
    {
        GameRoot.GetGameSystem<PVPSys>().OpenPvpWin();
    }

    public void CPlayerTitleSys_ShowOrHideChengHaoTitle(Transform trans)
    {
        CPlayerTitleSys.Instance.ShowOrHideChengHaoTitle(trans);
    }

    public void CPlayerTitleSys_SetChengHaoTitleByDetailInfo(Transform trans, DetailInfo info)
    {
        CPlayerTitleSys.Instance.SetChengHaoTitleByDetailInfo(trans, info);
    }

    public ResEquipSuitBuff HandleOtherInfoWindow_GetSuitByPlayerDetail(DetailInfo info)
    {
        return EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(info);
    }

    public List<double> HandleOtherInfoWindow_GetPetSuitBaseAttrLs()
    {
        // Both pet-suit readers return an empty list when the other-player info window is not
        // open, so script callers never receive null from them.
        WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.check_main_ui_window, "");
        if (wr == null)
            return new List<double>();

        HandleOtherInfoWindow otherWin = (HandleOtherInfoWindow)wr;
        return otherWin.GetPetSuipBaseAttrLs();
    }

    public List<int> HandleOtherInfoWindow_GetPetEquipIdLs()
    {
        WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.check_main_ui_window, "");
        if (wr == null)
            return new List<int>();

        HandleOtherInfoWindow otherWin = (HandleOtherInfoWindow)wr;
        return otherWin.GetPetSuitIDLs();
    }

    public static int HandleOtherInfoWindow_GetOtherPetCurID()
    {
        // Returns 0 when the other-player info window is not open.
        WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.check_main_ui_window, "");
        if (wr == null)
            return 0;
        HandleOtherInfoWindow otherWin = (HandleOtherInfoWindow)wr;
        return otherWin.GetOtherPetCurID();
    }

    public bool RealTimePVPSys_CheckIsTianTi()
    {
        return RealTimePVPSys.Instance.CheckIsTianTi();
    }

    public string WrapSys_GetMonsterHead(int id)
    {
        // Returns the head field of the monster's config row, which is read without a null check.
        ResMonster resMonster = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(id) as ResMonster;
        return resMonster.head;
    }

    public void GuildPVERewardDataAddUITempDataPool(int difficul, int pattern, int Rank, int rewardType)
    {
        UITempDataPool.InsetData(EnumUITempData.ETD_GuildPVEInfoOpenReward, new GuildPVERewardData(difficul, pattern, Rank, rewardType));
    }

    public void OpenCharmeRewardTipsWindow(int type, int rank)
    {
        CharmeRewardTipsWindow.tipsType = (CharmeRewardTipsWindow.TipsType)type;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charm_reward_tips_ui_window, true, rank);
    }

    public bool IsAnimStop(Animator animator)
    {
        if (animator != null)
        {
            // Checks only layer 0. A looping state never counts as stopped, and a non-looping one
            // counts once normalizedTime reaches 1. A null animator gives false.
            AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
            if (!state.loop && state.normalizedTime >= 1.0f)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Polls once per frame-length wait and adds deltaTime to duration each time. Once the
    /// animation stops, or duration reaches 5 seconds, it plays "idle" from the start and calls the
    /// callback exactly once. A looping clip therefore always ends through the 5-second cap.
    /// </summary>
    IEnumerator CheckPlayAnimOver(Animator anim, BaseLuaCallBack cbk) {
        float duration = 0;
        while (true) {
            yield return new WaitForSeconds(Time.deltaTime);
            if (IsAnimStop(anim) || duration >= 5){
                anim.Play("idle", 0, 0);
                cbk.Invoke();
                break;
            }

            duration += Time.deltaTime;
        }
    }

    /// <summary>
    /// Plays the named state from time 0 on layer 0, then starts the completion watcher on this
    /// system. When the transform is null or has no Animator, it returns early and the callback is
    /// never invoked.
    /// </summary>
    public void TreasureboxPlayAnim(Transform trans, string name, BaseLuaCallBack cbk) {
        if (trans == null) {
            return;
        }

        Animator anim = trans.GetComponent<Animator>();
        if (anim != null) {
            anim.Play(name, 0, 0);
        } else {
            return;
        }

        StartCoroutine(CheckPlayAnimOver(anim, cbk));
    }

    public Transform CopyGameObject(Transform parent, Transform trans, string trans_name)
    {
        // The clone is placed at the parent's origin with unit scale and zero rotation, and it is
        // renamed, so any source offset is discarded.
        GameObject selfclone = UnityEngine.Object.Instantiate(trans.gameObject) as GameObject;
        selfclone.transform.parent = parent;
        selfclone.transform.localPosition = Vector3.zero;
        selfclone.transform.localScale = Vector3.one;
        selfclone.transform.localEulerAngles = Vector3.zero;
        selfclone.transform.name = trans_name;
        return selfclone.transform;
    }

    public void SetParticleColorByQuality(Transform trans, int quality)
    {
        // Colours the first ParticleSystem found among the children, including inactive ones.
        // Quality values come in pairs that share a tint (1–2, 3–4, 5–6), 7 to 9 share one, and 10
        // has its own. Any other value leaves the tint white, and the colour is written to the
        // renderer material's _TintColor property.
        ParticleSystem ps = trans.GetComponentsInChildren<ParticleSystem>(true)[0];
        Color color = Color.white;
        switch (quality)
        {
            case 1:
            case 2:
                color = new Color(0.023529412f, 1f, 0f);
                break;
            case 3:
            case 4:
                color = new Color(0.21568628f, 0.76862746f, 1f);
                break;
            case 5:
            case 6:
                color = new Color(0.9019608f, 0.23137255f, 1f);
                break;
            case 7:
            case 8:
            case 9:
                color = new Color(1f, 0.7176471f, 0.16862746f);
                break;
            case 10:
                color = new Color(0.99607843f, 0.11764706f, 0.34509805f);
                break;
        }
        ps.renderer.material.SetColor("_TintColor", color);
    }

    public TortaDorScollView NewAdaptTortaDorScrollView(
                    Transform rootTrans,
                    OBContainer ob,
                    Vector2 scale,
                    ScrollViewDirection direction,
                    int sideNumbers)
    {
        // The OBContainer's m_object is used as the item template, and no item callback is
        // attached.
        return new TortaDorScollView(rootTrans, ob.m_object as GameObject, scale, direction, sideNumbers, null);
    }

    public TortaDorScollView TortaDorScrollViewWithType(Transform rootTrans, GameObject ob, int scaleX, int scaleY, ScrollViewDirection dir, int sideNumbers, int ty)
    {
        // The integer scale arguments are combined into a Vector2 before the scroll view is built.
        Vector2 vec2 = new Vector2(scaleX, scaleY);
        return new TortaDorScollView(rootTrans, ob, vec2, ScrollViewDirection.SVD_Vertical, sideNumbers, ty);
    }

    public void SetWidgetHeight(Transform trans, int height)
    {
        // Both widget setters skip transforms that have no UIWidget.
        UIWidget widgetTW = trans.GetComponent<UIWidget>();
        if (widgetTW != null)
        {
            widgetTW.height = height;
        }
    }

    public void SetWidgetAlpha(Transform trans, float alpha)
    {
        UIWidget widgetTW = trans.GetComponent<UIWidget>();
        if (widgetTW != null)
        {
            widgetTW.alpha = alpha;
        }
    }

    public static void ShowTips(string str, int x, int y)
    {
        // Does nothing for a null or empty message. Otherwise it sets the static text and offset
        // before opening the error-tips window as a common window.
        if (!string.IsNullOrEmpty(str))
        {
            HandleErrTipsWindow.m_contentStr = str;
            HandleErrTipsWindow.m_adjustPos = new Vector2(x, y);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
        }
    }

    public static void CardGetWIndow_InitData(int id, int score)
    {
        HandleCardGetWindow.InitData(id, score);
    }
    public static void ShowEquipTipsUIwindow_MWPart(int id, int uid, int state, int isEquiped)
    {
        // Nothing opens when the part id has no config row. When it does, a bag item is built with
        // the part, a fixed type and the given uid, isEquiped equal to 1 is turned into true, and
        // the equipment tips window opens with the given state.
        ResMagicWeaponPart part = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMagicWeaponPartList>(id) as ResMagicWeaponPart;

        if (part != null)
        {
            WeaponBagItem item = new WeaponBagItem();
            item.m_mwPartItem = part;
            item.m_type = 92;
            item.m_mwUID = uid;

            EquipTipsUIWindow.SetTipInfoForMWPart(item, isEquiped == 1 ? true : false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, state);
        }
    }

    public static void ShowEquipTipsUIwindow_PetEquip(int itemID, int clientID, int petID, int equLv, int exp)
    {
        // Stores the pet equipment details on the tips window before opening it with state 0.
        EquipTipsUIWindow.SetPetEquipTips(itemID, clientID, petID, equLv, exp);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 0);
    }

    public static void ShowPetTaozhuangWindow_PetSuit(EquipType type, int itemId, int state = 0, int num = 0)
    {
        EquipDescribWindow.InitWindowItemForLua(type, itemId, num);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true, state);
    }

    public void HandleKeysNotEnough(int w_type)
    {
        // A w_type of 1 shows the keys-not-enough popup, and any other value shows the
        // no-available-keys popup. Both open the buy-diamond window with state 0.
        if (w_type == 1)
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_TreasureboxKeysNotEnough, 0, null, EnumUISounds.UI_Physical_Buy_1);
        }
        else
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_TreasureboxNoAvailableKeys, 0, null, EnumUISounds.UI_Physical_Buy_1);
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0);
    }

    public void PlayUISound(EnumUISounds es)
    {
        SoundManager.instance.PlaySounds(es);
    }

    public double MonsterData_GetMonstHP(int id, int level, int difficult)
    {
        // Builds monster stats from id, level and difficulty only to return the total of their max
        // HP.
        MonsterData monsterDate = new MonsterData(id, level, difficult);
        return monsterDate.m_maxHP.m_totalValue;
    }

    public List<PVEEnterInfo> CPVESys_GetRoomData()
    {
        return CPVESys.Instance.GetRoomData();
    }

    public bool CPVESys_CheckIsCanShowResultWindow()
    {
        return CPVESys.Instance.CheckIsCanShowResultWindow();
    }

    public CABLoadSys CABLoadSys_GetInstance()
    {
        return CABLoadSys.Instance;
    }

    public void CABLoadSys_Test()
    {
    }

    public int NewPlayerGuide_GetCurrentModuleID()
    {
        // The current guide module enum is returned as its int value.
        return (int)NewPlayerGuideSys.Instance.GetCurModule();
    }

    public void NewPlayerGuide_SetFirstChargeGuide()
    {
        NewPlayerGuideSys.Instance.SetFirstChargeGuide();
    }

    public void NewPlayerGuide_GetFirstChargeGuide()
    {
        NewPlayerGuideSys.Instance.GetFirstChargeGuide();
    }

    public bool NewPlayerGuideSys_IsExecutingGuide()
    {
        return NewPlayerGuideSys.Instance.IsExecutingGuide();
    }

    public T LSharpCotent_Convert<T>(object ob)
    {
        return default(T);
    }

    public object LSharpCotent_Get(string className, object instance, string fieldName)
    {
        return null;
    }

    public T LSharpCotent_Get<T>(string className, object instance, string fieldName)
    {
        return default(T);
    }

    public void LSharpCotent_Set(string className, object instance, string fieldName, object ob)
    {
    }

    public object LSharpCotent_InvokeOnlyLocal(string className, object instance, string functionName, params object[] paramOb)
    {
        return null;
    }

    public T LSharpCotent_InvokeOnlyLocal<T>(string className, object instance, string functionName, params object[] paramOb)
    {
        return default(T);
    }

    public object LSharpCotent_Invoke(string className, object instance, string functionName, params object[] paramOb)
    {
        return null;
    }

    public T LSharpCotent_Invoke<T>(string className, object instance, string functionName, params object[] paramOb)
    {
        return default(T);
    }

    public object LSharpContent_InvokeOnlyLocal(string className, object instance, string functionName, out bool hasMethod, params object[] paramOb)
    {
        hasMethod = false;
        return null;
    }

    public T LSharpCotent_InvokeOnlyLocal<T>(string className, object instance, string functionName, out bool hasMethod, params object[] paramOb)
    {
        hasMethod = false;
        return default(T);
    }

    public object LSharpCotent_Invoke(string className, object instance, string functionName, out bool hasMethod, params object[] paramOb)
    {
        hasMethod = false;
        return null;
    }

    public T LSharpCotent_Invoke<T>(string className, object instance, string functionName, out bool hasMethod, params object[] paramOb)
    {
        hasMethod = false;
        return default(T);
    }

    public void LSharpContent_ReportExeception(Exception e)
    {
    }

    public void CIAPSys_BuyIAP(int pid)
    {
        CIAPSys.Instance.BuyIAP(pid, 0);
    }

    public void AppsFlyerMgr_AFEvent(int ev, params string[] pas)
    {
        // Sends the tracking event only when the manager reports that tracking is needed. The int
        // is cast to the manager's event enum.
        if (AppsFlyerMgr.CheckNeedAppFlyer())
        {
            AppsFlyerMgr.AFEvent((AppsFlyerMgr.AppsFlyerEvent)ev, pas);
        }
    }

    public void Chartboost_ShowLocationHomeScreen()
    {
        // This ad call and the two that follow do nothing unless LocalSys reports IsME.
        if (LocalSys.Instance.IsME)
        {
            ChartboostPlugin.ShowLocationHomeScreen();
        }
    }

    public void Chartboost_ShowRewardedVideo()
    {
        if (LocalSys.Instance.IsME)
        {
            ChartboostPlugin.ShowRewardedVideo();
        }
    }

    public void Chartboost_ResetCount()
    {
        if (LocalSys.Instance.IsME)
        {
            ChartboostPlugin.Reset();
        }
    }

    public string TortaDorTools_GetUpdateUrl()
    {
        return Constants.UPDATE_URL;
    }

    public string TortaDorTools_GetUpdateBakUrl()
    {
        return Constants.UPDATE_URL_BAK;
    }

    public string TortaDorTools_GetSteamPath()
    {
        // Unity's streaming assets folder for the current platform.
        return Application.streamingAssetsPath;
    }

    public ResItem RideSys_GetHorseEquip(int equipID)
    {
        // A direct cast, unlike the as-casts elsewhere, so an entry of another type throws instead
        // of returning null.
        return (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(equipID);
    }

    public void RideSys_InitEquipTips(EquipType type, int itemID)
    {
        EquipDescribWindow.InitWindowForRideSys(type, itemID);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true, 0);
    }

    public bool RideSys_CanCombain(int equipID)
    {
        return PackSys.CreateInstance().CheckCanCombain_Recurs(equipID);
    }

    public int RideSys_GetCombainNum(int targetItemID)
    {
        return PackSys.CreateInstance().CheckCanCombainNum(targetItemID);
    }

    public ResBuff RideSys_GetBuff(int buffID)
    {
        return (ResBuff)ResourceSys.Instance.GetEntry<ResBuffList>(buffID);
    }

    public void RideSys_RequestEquipCombine(int equipID)
    {
        CSPackageBody req = new CSPackageBody();
        req.bagComposeReq = new CSBagComposeReq();
        req.bagComposeReq.id = equipID;
        // On success the "RideSys" script system gets CSharpCall("FinishCompose", equipID), and on
        // failure CSharpCall("FailedCompose", equipID). The script system is looked up again
        // inside each callback when the response arrives.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_COMPOSE, req, (SCPackage msg) =>
        {
            LuaSystemRoot rideSys = GameRoot.Instance.GetLuaSystem("RideSys");
            rideSys.CallLuaFunc("CSharpCall", new object[] { "FinishCompose", equipID });
        }, () =>
        {
            LuaSystemRoot rideSys = GameRoot.Instance.GetLuaSystem("RideSys");
            rideSys.CallLuaFunc("CSharpCall", new object[] { "FailedCompose", equipID });
        }, true, false, true);
    }

    public void RideSys_RequestMultiEquipCombine(string strEquips)
    {
        // Ids that fail to parse or parse to 0 are skipped, so "101,abc,0,205" sends only 101 and
        // 205. Both callbacks still receive the original unfiltered string.
        string[] equipIds = strEquips.Split(',');
        CSPackageBody req = new CSPackageBody();
        req.multibagComposeReq = new CSBagMultiComposeReq();
        for (int i = 0; i < equipIds.Length; i++)
        {
            int equipID = 0;
            int.TryParse(equipIds[i], out equipID);
            if (equipID != 0)
            {
                req.multibagComposeReq.id.Add(equipID);
            }
        }
        // Unlike the single compose request, the script system is fetched once before sending, and
        // the callbacks capture that reference.
        LuaSystemRoot rideSys = GameRoot.Instance.GetLuaSystem("RideSys");
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_MULTI_COMPOSE, req, (SCPackage msg) =>
        {
            rideSys.CallLuaFunc("CSharpCall", new object[] { "FinishMultiCompose", strEquips });
        }, () =>
        {
            rideSys.CallLuaFunc("CSharpCall", new object[] { "FailedMultiCompose", strEquips });
        }, true, false, true);
    }

    public void RideSys_SetModel(string modelName, WindowRoot luaWinRoot, Transform parent, float scale, Camera cam, int horseID, int dir = -1, bool bNeedClick = false)
    {
        // Walks the children backwards because DestroyImmediate removes each child at once, which
        // would shift the indexes of a forward loop. The child named "heroCamera" is kept.
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            Transform child = parent.GetChild(i);
            if (child != null && child.name != "heroCamera")
            {
                UnityEngine.Object.DestroyImmediate(child.gameObject);
            }
        }
        // Loads the mount model with forced init, places it at the parent's origin and multiplies
        // its own scale by the factor. It is rotated on Y by a constants value and hooked to the
        // window's drag rotation.
        Transform model = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Mount, modelName, RessStorgeType.RST_Never, true, false)).transform;
        model.parent = parent;
        model.localPosition = Vector3.zero;
        model.localScale = model.localScale * scale;
        float angleY = ConstantsData_GetValue(810531);
        model.localEulerAngles = new Vector3(0, angleY, 0);
        luaWinRoot.AddMountDragRotation(parent, null, horseID, cam, dir, bNeedClick);

        // The mount's CharacterController and CapsuleCollider are disabled so the display model
        // has no physics or collision.
        CharacterController controller = model.GetComponent<CharacterController>();
        if (controller != null)
        {
            controller.enabled = false;
        }
        CapsuleCollider capsule = model.GetComponent<CapsuleCollider>();
        if (capsule != null)
        {
            capsule.enabled = false;
        }

        UICamera uiCam = TortaDorTools.GetOrAddComponent<UICamera>(cam.gameObject);
        int layer = parent.gameObject.layer;
        // The camera draws, and the UICamera receives events, only on the parent's layer. For
        // example, layer 9 gives a mask of 512.
        cam.cullingMask = 1 << layer;
        NGUITools.SetLayer(cam.gameObject, layer);
        uiCam.eventReceiverMask = 1 << layer;
        NGUITools.SetLayer(parent.gameObject, layer);
        // Cycling enabled makes the UICamera run its disable and enable handlers again after the
        // masks and layers change.
        uiCam.enabled = false;
        uiCam.enabled = true;
        // Sets the depth one below the window camera. RideSys_SetBgCamera sets the background one
        // step lower, at -2.
        TortaDorTools.SetCameraDepth(cam, luaWinRoot.m_cameraStruct.m_depth - 1);
    }

    public void RideSys_PlayRideAnim(Transform parent)
    {
        CDragRotate rotate = TortaDorTools.GetComponent<CDragRotate>(parent.gameObject);
        if (rotate != null)
        {
            rotate.PlayCardAdvSuccessAnim();
        }
    }

    public bool isFunctionOpen(int nID)
    {
        // Checks the switch by enum through GetFuntionByEnum, which is a different lookup from
        // FunctionSwitchSys_GetFunctionSwitch's id form.
        return FunctionSwitchSys.Instance.GetFuntionByEnum((EnumFunctionSwitchID)nID);
    }

    public static void TigerVsDrgon_Enter()
    {
        CTigerVsDragonSys.Instance.Enter();
    }

    public static bool TigerVsDrgon_CheckShowRedPoint()
    {
        return CTigerVsDragonSys.Instance.CheckShowRedPoint();
    }

    public static CWaitWindowViewData TigerVsDrgon_GetWaitWindowData()
    {
        return CTigerVsDragonSys.Instance.GetWaitWindowData();
    }

    public static int TigerVsDragon_GetEvtJoinBeginTime()
    {
        return CTigerVsDragonSys.Instance.m_eventJoinBeginTime;
    }
    public static int TigerVsDragon_GetEvtEndTime()
    {
        return CTigerVsDragonSys.Instance.m_eventOverTime;
    }
    public void ScreenLog(string strLog)
    {
        TortaDorWindowMgr.Instance.Log(strLog);
    }
    public static void PveTeamSys_InviteFriend(double rid)
    {
        // The script double is truncated to a long role id.
        PveTeamSys.Instance.InviteFriends((long)rid);
    }
    public CLuaCallBackMgr LuaSystemRoot_GetLuaCallBack(string systemName)
    {
        // Returns null when no script system has that name.
        LuaSystemRoot nSys = GameRoot.Instance.GetLuaSystem(systemName);
        if (nSys != null)
        {
            return nSys.m_luaCallBackMgr;
        }
        return null;
    }

    public static void DownloadTextures(string textureStr)
    {
        // Entries are separated by ';'. Each entry's text after the last '/' becomes the file name
        // under "RMBACTTexture/". For example, "a/b/c.png;d/e.png" fetches c.png and e.png, with
        // no completion callback.
        string[] urlList = textureStr.Split(';');
        for (int i = 0; i < urlList.Length; i++)
        {
            string[] _tempList = urlList[i].Split('/');
            if (_tempList.Length > 0)
            {
                string texName = _tempList[_tempList.Length-1];
                CDownLoadMgr.DownLoad(urlList[i], ("RMBACTTexture/" + texName), null, 2);
            }
        }
    }

    public static void InitRMBStoreBG(Transform trans, string textureStr)
    {
        if (trans == null)
        {
            return;
        }
        string[] _texList = textureStr.Split('/');
        if (_texList.Length <= 0)
        {
            return;
        }
        // Uses the same last-segment file name and "RMBACTTexture/" folder as DownloadTextures, so
        // textures fetched ahead of time there are found here without a second download.
        string texName = _texList[_texList.Length - 1];
        UITexture uiTex = trans.GetComponent<UITexture>();
        if (uiTex == null)
        {
            return;
        }
        string path = Application.persistentDataPath + "/RMBACTTexture/" + texName;
        // A cached file is loaded at once. Otherwise the texture is downloaded first and loaded
        // only when the status is EDLS_SUCCESS, and on any other status the texture is left as it
        // was.
        if (System.IO.File.Exists(path))
        {
            GameRoot.Instance.LoadUpdateTexture(("RMBACTTexture/" + texName), (Texture tex) =>
                {
                    if (tex != null)
                    {
                        uiTex.mainTexture = (Texture2D)tex;
                    }
                });            
        }
        else
        {
            CDownLoadMgr.DownLoad(textureStr, ("RMBACTTexture/" + texName), delegate(CDownLoadMgr.EnumDownLoadStatus status, string md5)
            {
                if (status == CDownLoadMgr.EnumDownLoadStatus.EDLS_SUCCESS)
                {
                    GameRoot.Instance.LoadUpdateTexture(("RMBACTTexture/" + texName), (Texture tex) =>
                    {
                        if (tex != null)
                        {
                            uiTex.mainTexture = (Texture2D)tex;
                        }
                    });
                }
            }, 2);
        }
    }

    public static void LoadRMBStoreLocalRecord()
    {
        RMBStoreRecord.Instance.LoadRecord();
    }

    public static void AddRMBStoreBuyID(int id)
    {
        RMBStoreRecord.Instance.AddBuyID(id);
    }

    public static void CIAPSys_SendBuyRMBGiftPackage(int clientID, int diamondID)
    {
        CIAPSys.Instance.SendBuyRMBGiftPackage(clientID, diamondID);
    }

    public static double GetDiamondPriceByID(int diamondID)
    {
        // Returns 0 when the diamond id is not known to the IAP system.
        double price = 0;
        CIAPSys.CDiamond cDiamond = CIAPSys.Instance.GetDiamondByID(diamondID);
        if (cDiamond != null)
        {
            price = cDiamond.GetRealRMBDouble();
        }
        return price;
    }

    public static void ShowRMBStoreRewardWidow(string title, string subtitle, int clientID)
    {
         // Asks the script function for the gift data, turns its first return value into a
         // Hashtable and, when one exists, opens the price bag window with state 8.
         object[] objs = SystemBaseLua.m_luaMgr.CallLuaFunction("activity_RMBStoreSys.GetGiftInfo", clientID);
         Hashtable jo = null;
         if (objs.Length > 0)
         {
             LuaTable lt = objs[0] as LuaTable;
             jo = SystemBaseLua.GetLuaTableData(lt);
         }
        if (jo != null)
        {
            List<int> idList = new List<int>();
            List<int> numLsit = new List<int>();
            Hashtable itemsTable = (Hashtable)jo["items"];
            // Items are read by the string keys "1" to Count, and script numbers arrive as double.
            // For example, items {"1":{id=5,num=2}} gives idList [5] and numLsit [2].
            for (int i = 1; i <= itemsTable.Count; i++)
            {
                Hashtable tempTable = (Hashtable)itemsTable[i.ToString()];
                idList.Add((int)(double)tempTable["id"]);
                numLsit.Add((int)(double)tempTable["num"]);
            }
            HandlePriceBagWindow.InitDataRMBGift((string)jo["title"], "", idList, numLsit);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, 8);
        }
    }

    public static void RestoreIOS()
    {
        // The illegal-country data is initialised before the store restore is started.
        CIAPSys.Instance.InitUnlegalCountry();
        TortadorIAPLib._Restore();
    }

    public static bool IsAndroid()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    public static bool isIOS()
    {
        return Application.platform == RuntimePlatform.IPhonePlayer;
    }

    static void EquipCB(Transform trans, int keyIndex, int index)
    {
        // Raises the set-current-horse event at once, with the clicked item's index as the
        // parameter.
        EventSys.Instance.AddEventNow(EEventType.RideSys_SetCurHorse, index);
    }

    /// <summary>
    /// Created once and then reused, so every head scroll view built below shares this same
    /// delegate instance.
    /// </summary>
    static ItemShowCallBack savedCB = null;
    public TortaDorScollView RideSys_CreateHeadScrollView(Transform root, GameObject go, Vector2 vec2, ScrollViewDirection dir)
    {
        Transform parentTrans = root;
        GameObject item = go;
        Vector2 scale = vec2;
        ScrollViewDirection direction = dir;
        int sideNumbers = 1;
        if(savedCB == null)
        {
            savedCB = EquipCB;
        }
        // The head list is always built with one item per side, and its final argument is fixed at
        // 1.
        return new TortaDorScollView(parentTrans, item, scale, direction, sideNumbers, savedCB, 1);
    }

    public void RideSys_JumpToHorse(TortaDorScollView scrollView, Transform tragetTrans)
    {
        // The draggable camera must be a TortaDorDraggableCamera; any other type makes cam null
        // and JumpTo throws.
        TortaDorDraggableCamera cam = scrollView.getDraggableCamera() as TortaDorDraggableCamera;
        cam.JumpTo(tragetTrans.gameObject);
    }

    public void RideSys_ShowEquipLevelUpSuccese(int horseID)
    {
        // The horse id is written to the static field before the level-up window opens with state
        // 4, so the window can read it.
        HandleEquipAdvUpWindow.m_HorseID = horseID;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, 4);
    }

    public void RideSys_ShowExpEffect(Transform label, int start, int end, int max, string strText, double durtime, float factor)
    {
        // Attaches AutoAddValue when it is missing and runs the count-up display on the label.
        // RideSys_ShowProcessEffect does the same for a progress bar.
        AutoAddValue aav = TortaDorTools.GetOrAddComponent<AutoAddValue>(label.gameObject);
        aav.Show(label, start, end, max, strText, durtime, factor);
    }

    public void RideSys_ShowProcessEffect(Transform sp, Transform startTrans, Transform endTrans, Transform follow, float start, float end, float max, double durtime, float factor)
    {
        AutoAddValue aav = TortaDorTools.GetOrAddComponent<AutoAddValue>(sp.gameObject);
        aav.Show(sp, startTrans, endTrans, follow, start, end, max, durtime, factor);
    }

    public void RideSys_ShowLTextAuto(Transform label, bool bShow, float durtime)
    {
        TweenPosition tp = label.GetComponent<TweenPosition>();
        TweenAlpha ta = label.GetComponent<TweenAlpha>();

        // A non-zero durtime updates both tween durations, but only when showing; a durtime of 0
        // keeps the existing durations.
        if (durtime != 0)
        {
            if (bShow)
            {
                tp.duration = durtime;
                ta.duration = durtime;
            }
        }

        // Both tweens restart from their beginning and run only when bShow is true; otherwise they
        // are reset and left disabled.
        tp.ResetToBeginning();
        tp.enabled = bShow;

        ta.ResetToBeginning();
        ta.enabled = bShow;
    }

    public void RideSys_SetBgCamera(WindowRoot luaWinRoot, bool bSetBg)
    {
        Transform bgRoot = luaWinRoot.GetTrans("background_ui_root");
        Transform camTrans = luaWinRoot.GetTrans(bgRoot, "bgCamera");
        // With bSetBg the background keeps its own layer. Without it, an unused layer is taken
        // from the window manager, and the background root is moved onto that layer.
        int BGLayer = bgRoot.gameObject.layer;

        if (!bSetBg)
        {
            BGLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, luaWinRoot.transform);
        }
        Camera cam = TortaDorTools.GetOrAddComponent<Camera>(camTrans.gameObject);

        UICamera uiCam = TortaDorTools.GetOrAddComponent<UICamera>(camTrans.gameObject);
        NGUITools.SetLayer(bgRoot.gameObject, BGLayer);
        cam.cullingMask = ((int)(1 << BGLayer));
        // Puts the background camera two below the window camera, which places it under the mount
        // camera that RideSys_SetModel puts at -1.
        cam.depth = luaWinRoot.m_cameraStruct.m_depth - 2;

        uiCam.eventReceiverMask = (((int)(1 << BGLayer)));
        // Cycling enabled makes the UICamera run its disable and enable handlers again after the
        // new event mask is set.
        uiCam.enabled = false;
        uiCam.enabled = true;
    }

    public bool RideSys_IsFeedEffectBusy(Transform trans)
    {
        // Adds AutoAddValue when it is missing, so checking a fresh object attaches the component
        // and reports its busy state.
        AutoAddValue aav = TortaDorTools.GetOrAddComponent<AutoAddValue>(trans.gameObject);
        return aav.IsBusy;
    }

    public void RideSys_SetCamDepth(Camera cam, int depth)
    {
        TortaDorTools.SetCameraDepth(cam, depth);
    }

    public void RideSys_ShowCombatChange()
    {
        // Records combat, recalculates with the flag set to true, and reports a change only when
        // the value differs. It then runs the recalculation again with false.
        int preValue = CombatValue.GetCurrentTotalAttackCombat();
        CombatValue.ReCalAttack(true);
        int afterValue = CombatValue.GetCurrentTotalAttackCombat();
        if(preValue != afterValue) {
            CombatValue.HandleAttackCombatChange(preValue, afterValue);
        }
        CombatValue.ReCalAttack(false);
    }

    public void RideSys_ShowRollInfo(Transform trans, string text, float moveTime, string luaCallBack)
    {
        UILabel  txt = trans.GetComponent<UILabel>();
        if (txt != null)
        {
            TortaDorUITools.SetLabel(txt, text);
        }

        // The text is set even when a tween is missing, but nothing then animates and the Lua
        // callback never runs.
        TweenAlpha ta = trans.GetComponent<TweenAlpha>();
        TweenPosition tp = trans.GetComponent<TweenPosition>();
        if (ta != null && tp != null)
        {
            ta.ResetToBeginning();
            tp.ResetToBeginning();
            tp.duration = moveTime;
            // The fade plays first. When it ends, the position tween is given its own end handler
            // and started. That handler hides the object and calls the Lua function, so the order
            // is fade, then move, then hide and callback.
            ta.SetOnFinished(delegate
            {
                ta.enabled = false;
                tp.SetOnFinished(delegate { tp.enabled = false; trans.gameObject.SetActive(false); WindowBaseLua.m_luaMgr.CallLuaFunction(luaCallBack); });
                tp.enabled = true;
            });
            trans.gameObject.SetActive(true);
            ta.enabled = true;
        }
    }

    public void RideSys_PauseShowRollInfo(Transform trans)
    {
        TweenAlpha ta = trans.GetComponent<TweenAlpha>();
        TweenPosition tp = trans.GetComponent<TweenPosition>();
        if (ta != null && tp != null)
        {
            // Disables both tweens without resetting them, so their progress is kept.
            ta.enabled = false;
            tp.enabled = false;
        }
    }

    public void RideSys_BeginEquipTween(Transform trans, int index, string luaCallBack)
    {
        TweenAlpha ta = trans.GetComponent<TweenAlpha>();
        TweenPosition tp = trans.GetComponent<TweenPosition>();

        if (ta != null && tp != null)
        {
            // Only the position tween's end triggers the Lua callback with index. Neither tween is
            // reset here, so both continue from where they last stopped.
            tp.SetOnFinished(delegate
            {
                WindowBaseLua.m_luaMgr.CallLuaFunction(luaCallBack, index);
            });
            tp.enabled = true;
            ta.enabled = true;
        }
    }

    public void RideSys_PlayAnime(Transform trans, string animeName)
    {
        Animator anim = trans.GetComponent<Animator>();
        // Plays the named state from time 0 on layer 0; unlike TreasureboxPlayAnim it does not
        // check for a missing Animator.
        anim.Play(animeName, 0, 0);
    }

    public bool RideSys_CanClickButton(WindowRoot luaWin, Transform trans)
    {
        // An empty, "0" or null required-button name means any button may be clicked.
        if (WindowRoot.m_needClickBtnName == "" ||
            WindowRoot.m_needClickBtnName == "0" ||
            WindowRoot.m_needClickBtnName == null)
        {
            return true;
        }

        // Only the text after the last '/' is compared. For example, "root/panel/btn_ok" lets only
        // a transform named btn_ok through.
        string[] ss = WindowRoot.m_needClickBtnName.Split('/');
        string last = ss[ss.Length - 1];

        return trans.name == last;
    }

    public int CIAPSys_GetLevelSpecialGiftBagCostByLevel(int level)
    {
        return CIAPSys.Instance.GetLevelSpecialGiftBagCostByLevel(level);
    }

    public void CIAPSys_CheckDiamondItemCanBuy(int level)
    {
        CIAPSys.Instance.CheckDiamondItemCanBuy(level);
    }

    public void CIAPSys_SendBuyDiamond(int id, Action cb=null)
    {
        CIAPSys.Instance.SendBuyDiamond(id, cb);
    }

    public void CABLoadSys_CheckMD5(string path, string luaCB)
    {
        // No hash is computed here: the streamed bytes are passed unchanged to the Lua function
        // named by luaCB.
        CABLoadSys.Instance.StartStreamFile(path, (byte[] b) =>
        {
            WindowBaseLua.m_luaMgr.CallLuaFunction(luaCB, b);
        });
    }

    public string  Decompress(string str)
    {
        return ResourceSys.DeCompressByte64(str);
    }

    public Component Mono_GetComponent(Transform trans, string componentName)
    {
        if (trans == null)
        {
            return null;
        }
        // Looks up the component by type name and returns null when the transform is null.
        return trans.GetComponent(componentName);
    }

    public void Tween_SetTweenType(UITweener tween, int type)
    {
        if (tween == null)
        {
            return;
        }
        // The int is cast straight to UITweener.Style, and a null tween is ignored.
        tween.style = (UITweener.Style)type;
    }

    public string GetDynamicStr()
    {
        return CDynamicTableSys.Instance.GetLuaTableStr();
    }

    public Type StringToType(string str)
    {
        string str2 = str;
        switch (str2)
        {
            // UITweener is returned directly. Type.GetType with a plain type name searches only
            // the calling assembly and the core library and returns null when nothing matches
            // there.
            case "UITweener":
                return typeof(UITweener);
        }

        return Type.GetType(str);
    }   
}
