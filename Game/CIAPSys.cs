/*
 * Runs the diamond store's purchase flow across many payment SDKs and app stores, from starting a
 * buy to granting the result. Init loads the pack table into m_diamondInfoLs and m_IDToMoney and
 * subscribes to the server's diamond notice. A buy goes SendBuyDiamond, then a server can-buy
 * check, then either BuyIAP or a native store call. BuyIAP pays through a channel SDK directly or
 * first asks the server for an order in SendMsgDiamonOrder. The store or SDK callback
 * (HandleBuyIAPCB, HandleBuyOverSeaAdIabCB, CheckBuySdkInfo, ProcessBuyIAPCBEx) then confirms with
 * the server, grants the pack, and finishes the queued store transaction. m_lastBuyIAPID and
 * m_isPaying carry the current pack and busy state across these asynchronous steps; for one SDK
 * family, CheckHasLeftMoney reads an unspent balance, splits it into packs with the AutoSelect
 * search and spends it through ReBuyIAP.
 */
using LuaInterface;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class CIAPSys : ISystem
{
    /// <summary>
    /// Set by InitPlat. Only the value "smt" is tested in this class: in GetDiamondInfoByDiamondVer
    /// it makes every language use the smt row.
    /// </summary>
    private static string DIAMOND_TYPE = "OS";
    /// <summary>
    /// Multiplier that GetOffNum applies to the VIP points still needed; InitPlat replaces it per
    /// platform id, so GetOffNum only reflects the platform after InitPlat has run.
    /// </summary>
    private static float CHARGE_RATE = 1.0f;
    /// <summary>
    /// Assigned in Init; static helpers and lambdas such as DPAutoSelect and SendBuyDiamond reach
    /// the live system through it, so it is null until Init runs.
    /// </summary>
    public static CIAPSys Instance = null;
    /// <summary>
    /// Pack id of the purchase in flight, -1 when none. BuyIAP, SendBuyDiamond, the
    /// SetIDByProductID methods and ProcessBuyIAPCBEx write it; SendMsgDiamonOrder and every
    /// purchase callback read it, so it must be set before the store or SDK is started and is reset
    /// to -1 only after the grant.
    /// </summary>
    public int m_lastBuyIAPID = -1;
	/// <summary>
	/// Per pack id, a first-in first-out list of iOS product ids whose store transactions are still
	/// open; SetIDByProductID appends and FinishIosPayment removes the oldest after the server has
	/// answered.
	/// </summary>
	private Dictionary<int, List<string>> m_lastIosProductIDDic = new Dictionary<int, List<string>>();
    /// <summary>
    /// Android counterpart of the iOS queue: SetIDByProductIDGoogleIab appends the purchased
    /// product id, and FinishOverSeaAdIapPayment removes the oldest and consumes it.
    /// </summary>
    private Dictionary<int, List<string>> m_lastGoogleProductIDDic = new Dictionary<int, List<string>>();
    /// <summary>
    /// Store product id to display price string, filled once by SaveGoogleProductPriceInfo and read
    /// by GetGooglePriceStr.
    /// </summary>
    private Dictionary<string, string> m_googleProductPriceInfo = new Dictionary<string, string>();
    /// <summary>
    /// True from BuyIAP until a purchase callback or notice clears it; HandleBackToGame and the SMT
    /// half-second timers read it to decide whether the wait window should stay up.
    /// </summary>
    public bool m_isPaying = false;
    /// <summary>
    /// Becomes true only when the DIAMOND_UIINFO reply arrives in InitData, so calls made before
    /// that reply send the request again; Reset clears it.
    /// </summary>
    private bool m_hasInit = false;
    /// <summary>
    /// Gate for CheckHasLeftMoney: cleared when a check reply arrives, set again by an MSDK payment
    /// in BuyIAP, by a failed ReBuyIAP and by Reset, so the balance is queried again after each of
    /// these.
    /// </summary>
    private bool m_needCheck = true;
    /// <summary>
    /// Unspent balance in the same units as CDiamond.RMB; HandleCheckRsp divides the reply's
    /// pay_coin by 10, so 1860 becomes 186. The selectors look for pack groups whose prices add up
    /// to exactly this value.
    /// </summary>
    private int m_leftMoney = 0;
    private bool m_hasInitUnlegalCountry = false;
    /// <summary>
    /// Pack id to count chosen to spend m_leftMoney; rebuilt by AutoSelectGroup and MathAutoSelect,
    /// handed out by GetBestGroup and sent by ReBuyIAP.
    /// </summary>
    private Dictionary<int, int> m_bestGroup = new Dictionary<int, int>();
    /// <summary>
    /// Pack id to price, built once by InitIDToMoneyDic; the dictionary overload of CheckCanBuy
    /// prices groups from it without creating CDiamond objects.
    /// </summary>
    private Dictionary<int, int> m_IDToMoney = new Dictionary<int, int>();
    /// <summary>
    /// Pack ids returned by the DIAMOND_UIINFO request; the out-parameter CheckCanBuy uses it to
    /// decide which packs still get the first-charge bonus.
    /// </summary>
    private List<int> m_hasBoughtIDLs = new List<int>();
    /// <summary>
    /// One row per pack id in table enumeration order, for the current DIAMOND_TYPE and language;
    /// product-id lookups, price lookups and the selectors all scan it.
    /// </summary>
    List<zenrelin.DiamondInfo> m_diamondInfoLs = new List<zenrelin.DiamondInfo>();
    /// <summary>
    /// Pack id to the last MIRALIO iOS serial, written in HandleBuyIAPCB before receipt
    /// verification and read by ProcessBuyIAPCBEx to finish the matching transaction.
    /// </summary>
    Dictionary<int, string> m_diamondSerial = new Dictionary<int, string>();
    /// <summary>
    /// Set through SetPayssionParam; while true, BuyIAP on ESP_Arab_Google orders with the
    /// ESP_Payssion platform value, and m_payssion_pmid is passed to the web view as the payment
    /// method id.
    /// </summary>
    private bool m_is_payssion = false;
    private string m_payssion_pmid = "";
    /// <summary>
    /// Inclusive id range of RMB gift packs for IsRMBGifPackage; these defaults hold only until
    /// Init reads both bounds from ConstantsData.
    /// </summary>
    private int m_RMBGift_BaseID = 20;
    private int m_RMBGift_EndID = 50;
    /// <summary>
    /// Client-side id given by SendBuyRMBGiftPackage once the server allows the buy; every
    /// BuyGiftPackageFinish call in the callbacks passes it back, so it refers to the most recent
    /// gift purchase.
    /// </summary>
    public int m_RMBGift_clientID = -1;
    /// <summary>
    /// Serial used to finish an iOS transaction in ProcessBuyIAPCBEx; it keeps its previous value
    /// when m_diamondSerial has no entry for the notified pack.
    /// </summary>
    private string m_lastOrderStr = "";
    /// <summary>
    /// Order matters: Instance is set before the handlers can fire, and InitIDToMoneyDic must fill
    /// m_diamondInfoLs before GetGoogleProductPriceInfo walks it to build the price query.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;
        // A JavaStart event triggers HandleBackToGame, which takes the wait window down if a
        // purchase is still marked as paying.
        EventSys.Instance.AddHander(EEventType.JavaStart, delegate(EEventType eventID, object p1, object p2)
        {
            HandleBackToGame();
        });
        // Server pushes of diamond results are routed to ProcessBuyIAPCBEx for every platform,
        // independent of any request this class sent.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_NOTIFY, ProcessBuyIAPCBEx);
        InitIDToMoneyDic();
        m_RMBGift_BaseID = (int)ConstantsData.GetValue(811325);
        m_RMBGift_EndID = (int)ConstantsData.GetValue(811326);
        // Only ESP_OverSea_Google asks the store for localized prices at start-up; the answer is
        // expected to come back through SaveGoogleProductPriceInfo.
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OverSea_Google)
        {
            GetGoogleProductPriceInfo();
        }
    }
    /// <summary>
    /// Sets the static DIAMOND_TYPE and CHARGE_RATE from a numeric platform id. Cases that set only
    /// CHARGE_RATE keep whatever DIAMOND_TYPE already holds, and the default branch picks
    /// DIAMOND_TYPE from LocalSys checks while leaving CHARGE_RATE unchanged.
    /// </summary>
    public static void InitPlat(int platId)
    {
        switch (platId)
        {
            case 10050:
            case 11001:
            case 11002:
                CHARGE_RATE = 5.0f;
                break;
            case 12001:
            case 12002:
                CHARGE_RATE = 10.0f;
                break;
            case 16001:
            case 16002:
                CHARGE_RATE = 1.0f;
                break;
            case 17001:
            case 17002:
                DIAMOND_TYPE = "ES";
                CHARGE_RATE = 1.0f;
                break;
            case 14001:
            case 14002:
            case 14005:
            case 14006:
                DIAMOND_TYPE = "smt";
                CHARGE_RATE = 1.0f;
                break;
			case 14003:
			case 14004:
			// 14003, 14004 and any unlisted id share this branch, which tests SMT first, then
			// overseas, then overseas-CN, and falls back to "dl".
			default:
				if (LocalSys.Instance.IsSMT())
				{
					DIAMOND_TYPE = "smt";
					CHARGE_RATE = 1.0f;
				}
				else if (LocalSys.Instance.IsOverSea())
				{
					DIAMOND_TYPE = "OS";
				}
				else if (TortadorVersion.Instance.CheckIsOverSeaCN())
				{
					DIAMOND_TYPE = "oscn";
				}
				else
				{
					DIAMOND_TYPE = "dl";
				}
                break;
       	}
    }
    /// <summary>
    /// Clears purchase and rebuy state but keeps the pack tables, the product-id queues, Google
    /// price info and Payssion settings. With m_hasInit false and m_needCheck true, the next
    /// CheckHasLeftMoney fetches both the bought list and the balance again.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_lastBuyIAPID = -1;
        m_isPaying = false;
        m_hasInit = false;
        m_needCheck = true;
        m_leftMoney = 0;
        m_bestGroup.Clear();
        m_hasBoughtIDLs.Clear();
    }
    /// <summary>
    /// SendBuyDiamond uses this to decide whether pack 1 goes through the repeated-purchase check
    /// CheckCanBuy before paying; pack 0 always does on the platforms that call it.
    /// </summary>
    public bool Product1IsYueka()
    {
        // MIRALIO builds never treat pack 1 as the monthly card.
        if (IsMIRALIO)
        {
            return false;
        }
        return true;
    }

    public bool IsMIRALIO
    {
        get
        {
            return TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_android;
        }
    }

    public bool IsSMT
    {
        get
        {
            return LocalSys.Instance.IsSMT();
        }
    }

    /// <summary>
    /// The smt type overrides language. kr returns null, and callers such as GetDiamondInfoByID
    /// pass that null on, which GetDiamondByID turns into a missing pack; unlisted languages use
    /// the dl row.
    /// </summary>
    public static zenrelin.DiamondInfo GetDiamondInfoByDiamondVer(zenrelin.DiamondVer diamond)
    {
        if (DIAMOND_TYPE == "smt")
        {
            return diamond.smt;
        }
        switch (LocalSys.Instance.Language)
        {
            case EnumLocalLanguage.zn: return diamond.dl;
            case EnumLocalLanguage.tw: return diamond.tw;
            case EnumLocalLanguage.en: return diamond.OS;
            case EnumLocalLanguage.kr: return null;
            case EnumLocalLanguage.vi: return diamond.vi;
            case EnumLocalLanguage.oscn: return diamond.oscn;
			case EnumLocalLanguage.arab: return diamond.OS;
			case EnumLocalLanguage.tr: return diamond.OS;
			case EnumLocalLanguage.es: return diamond.OS;
            default: return diamond.dl;
        }
    }

    public static zenrelin.DiamondInfo GetDiamondInfoByID(int id)
    {
        // The resource entry is cast to DiamondVer, which holds one DiamondInfo per region; a
        // missing id gives null rather than an exception.
        zenrelin.DiamondVer diamond = (zenrelin.DiamondVer)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResDiamondList>(id);
        if (diamond == null)
            return null;
        return GetDiamondInfoByDiamondVer(diamond);
    }

    /// <summary>
    /// Converts the VIP points still needed for the next level into money with CHARGE_RATE.
    /// Example: level 3, level 4 needs 1000 points, current exp 600, rate 5: (1000 - 600) * 5 =
    /// 2000.
    /// </summary>
    public static int GetOffNum()
    {
        int vipLv = VipSys.Instance.GetVipLv();
        int nextLv = 0;
        zenrelin.VIP nextVip = VipSys.Instance.GetVipByLv(vipLv + 1);
        // At the highest level there is no next VIP row, so the current level's pointneed is used
        // instead.
        if (nextVip == null)
            nextLv = vipLv;
        else
            nextLv = vipLv + 1;
        int needExp = VipSys.Instance.GetVipByLv(nextLv).pointneed - VipSys.Instance.GetVipExp();
        return (int)(needExp * CHARGE_RATE);
    }

    /// <summary>
    /// Returns null when the id has no row or when both the iOS and Android prices are 0, so a zero
    /// price in the table hides a pack from every caller that checks for null.
    /// </summary>
    public CDiamond GetDiamondByID(int id)
    {
        zenrelin.DiamondInfo info = GetDiamondInfoByID(id);
        if (info == null || (info.IOS.RMB == 0 && info.AZ.RMB == 0))
            return null;
        return new CDiamond(info);
    }

    /// <summary>
    /// Flattened view of one pack for the running device: shared fields are copied from
    /// DiamondInfo, while price, diamond counts and rank come from the iOS item on an iPhone player
    /// and from the Android item everywhere else.
    /// </summary>
    public class CDiamond
    {
        public int ID;
        public string name;
        public string icon;
        public int RMB;	//人民币
        public int diamond;		//钻石个数
        public int fRewardnum;	//首充礼包钻石数
        public int norRewardnum;  //非首充额外赠送的钻石数
        public int showRank;
        public int perDayGive;
        public string ProductID;
        public int gifts_id;
        public int PublicGiftsID;
        public int Rewardnum;
        public string Describe;
        public string itemIcon;
        public int IsActivity;
        public int LevelGiftID;
        public int HideRelease;
        public int TriggerLevel;
        public string fname;

        /// <summary>
        /// fname is a text key that is resolved through TextData with the first-charge reward count
        /// as its single argument, taken from the same store item as the price.
        /// </summary>
        public CDiamond(zenrelin.DiamondInfo info)
        {
            ID = info.ID;
            name = info.name;
            icon = info.icon;
            perDayGive = info.perDayGive;
            ProductID = info.ProductID;
            gifts_id = info.gifts_id;
            PublicGiftsID = info.PublicGiftsID;
            
            Rewardnum = info.Rewardnum;
            Describe = info.Describe;
            itemIcon = info.itemicon;
            IsActivity = info.IsActivity;
            LevelGiftID = info.LevelGiftID;
            HideRelease = info.HideRelease;
            TriggerLevel = info.TriggerLevel;
            fname = info.FName;
            // Only RuntimePlatform.IPhonePlayer takes the iOS item; the editor and Android both
            // use AZ.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                InitByDiamondItem(info.IOS);
                fname = TextData.GetText(fname, new string[] { info.IOS.fRewardnum.ToString() });
            }
            else
            {
                InitByDiamondItem(info.AZ);
                fname = TextData.GetText(fname, new string[] { info.AZ.fRewardnum.ToString() });
            }
        }

        /// <summary>
        /// Formats the price for display. Overseas and ESP_SMT_GV_IOS turn prices ending in 99 into
        /// a decimal: 499 gives 4 + 0.99 = "4.99", while 500 stays "500". ESP_SMT_GV_android_GP
        /// divides by 100 with integer division, so 499 shows as "4".
        /// </summary>
        public string GetRealRMB()
        {
            string rmb = RMB.ToString();
            if (LocalSys.Instance.IsOverSea() || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS)
            {
                if (RMB % 100 == 99)
                {
                    rmb = ((int)(RMB / 100) + 0.99f).ToString();
                }
                return rmb;
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP)
            {
                rmb = (RMB / 100).ToString();
            }
            return rmb;
        }

        /// <summary>
        /// Numeric price for payment APIs such as the Payssion web view. On the SMT iOS platforms
        /// and overseas, 499 becomes 4 + 0.99; any other price there is returned unchanged. On
        /// ESP_SMT_GV_android_GP 499 becomes 499 / 100.0 = 4.99, and the other listed Android
        /// platforms divide by 100 the same way.
        /// </summary>
        public double GetRealRMBDouble()
        {
            double rmb = RMB;
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS ||
                TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP ||
                TortadorVersion.Instance.CheckIS_OverSea())
            {
                if (RMB % 100 == 99)
                {
                    rmb = (double)(RMB / 100 + 0.99f);
                }
                return rmb;
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP)
            {
                rmb = RMB / 100.0;
            }
            else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP
				|| TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP
				|| TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OverSea_HuaWei
                )
            {
                rmb = RMB * 1.0 / 100;
            }
            return rmb;
        }

        /// <summary>
        /// Copies the store item's fields; on ESP_OverSea_HuaWei a price ending in 99 is rounded up
        /// to the next whole hundred, so 499 becomes ceil(4.99) * 100 = 500.
        /// </summary>
        void InitByDiamondItem(zenrelin.DiamondItem item)
        {
            RMB = item.RMB;	//人民币
            diamond = item.diamond;		//钻石个数
            fRewardnum = item.fRewardnum;	//首充额外赠送的钻石数
            norRewardnum = item.norRewardnum;  //非首充额外赠送的钻石数
            showRank = item.showRank;
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OverSea_HuaWei)
            {
                if (RMB % 100 == 99)
                {
                    RMB = (int)(Math.Ceiling(RMB / 100.0f)) * 100;
                }
            }
        }
    }

    /// <summary>
    /// Pack id paired with its price, used as the item list of the DPSelect and MathSelect
    /// searches.
    /// </summary>
    public class IDAndNum
    {
        public int id;
        public int num;
    }

    #region 购买相关的提示
    /// <summary>
    /// Runs once per session and only on iOS; on other platforms the flag stays false, so each call
    /// just rechecks the platform.
    /// </summary>
    public void InitUnlegalCountry()
    {
		if (m_hasInitUnlegalCountry)
		{
			return;
		}
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            TortadorIAPLib._InitUnlegalCountry(TextData.GetText(63));
            m_hasInitUnlegalCountry = true;
        }
    }

    /// <summary>
    /// Registers every pack's store product ids with the native iOS library in one
    /// "&amp;"-separated string, skipped when GameRoot.m_bGetGoodList is already set. Example:
    /// release build, domestic, ProductID "p6" with perDayGive 0 gives "&amp;p6&amp;p6_ext"; the
    /// ids must match those SendBuyDiamond builds, or the store will not know the product.
    /// </summary>
    public void InitIapProduct()
    {
        if (GameRoot.m_bGetGoodList)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string idStr = "";
            Dictionary<object, ProtoBuf.IExtensible> goodsTable = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResDiamondList>();
            foreach (KeyValuePair<object, ProtoBuf.IExtensible> kv in goodsTable)
            {
                zenrelin.DiamondInfo info = GetDiamondInfoByDiamondVer(kv.Value as zenrelin.DiamondVer);
                string productID = info.ProductID;
                // The "_hd" suffix is used on ESP_LantaVexHD and on every non-release build;
                // SendBuyDiamond and AdddProductSuffix apply the same rule so registered and
                // purchased ids agree.
                if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVexHD  || !Constants.WITH_RELEASE_EXP)
                {
                    productID += "_hd";
                }
                idStr = idStr + "&" + productID;
                // Packs without a daily gift also have a first-purchase product with "_ext";
                // overseas, pack 15 has none, so productID is not given "_ext" there.
                if (info.perDayGive == 0)
                {
                    if (!LocalSys.Instance.IsOverSea() || info.ID != 15)
                    {
                        productID = info.ProductID + "_ext";
                    }
                    if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVexHD  || !Constants.WITH_RELEASE_EXP)
                    {
                        productID += "_hd";
                    }
                    idStr = idStr + "&" + productID;
                }
            }
            TortadorIAPLib._InitIap(idStr);
        }
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers see later changes made by InitIDToMoneyDic.
    /// </summary>
    public List<zenrelin.DiamondInfo> GetDiamondLs()
    {
        return m_diamondInfoLs;
    }

    /// <summary>
    /// Returns the live dictionary that AutoSelect, MathAutoSelect and CheckHasLeftMoney clear and
    /// refill.
    /// </summary>
    public Dictionary<int, int> GetBestGroup()
    {
        return m_bestGroup;
    }

    public int GetLeftMoney()
    {
        return m_leftMoney;
    }

    /// <summary>
    /// Recovers money already paid on the MSDK family: asks the server for the unspent balance,
    /// subtracts recorded gift pack purchases, picks a pack group for the rest, and replays them
    /// with ReBuyIAP. It returns at once for other SDKs or when m_needCheck is false; the optional
    /// cb runs after the rebuy reply.
    /// </summary>
    public void CheckHasLeftMoney(NetMsgCallBack cb = null)
    {
        if (!CheckNeedCheck())
        {
            return;
        }
        if (!m_needCheck)
        {
            return;
        }
        // Fires the bought-list request alongside the balance check; the two replies are
        // independent and InitData sends nothing once m_hasInit is set.
        InitData();
        CMSDKData md = CSDKData.m_MSDKData;
        tortador.CSPackageBody netBody = new tortador.CSPackageBody();
        netBody.diamondcheckReq = new tortador.CSDiamondCheckReq();
        netBody.diamondcheckReq.p_id = (int)TortadorVersion.Instance.GetCurrentSdkPlatform();
        netBody.diamondcheckReq.yyb_pay = new tortador.yyb_payInfo();
        netBody.diamondcheckReq.yyb_pay.openid = md.m_openID;
        netBody.diamondcheckReq.yyb_pay.openkey = md.m_openKey;
        netBody.diamondcheckReq.yyb_pay.pay_token = md.m_payToken;
        netBody.diamondcheckReq.yyb_pay.pfkey = md.m_pfKey;
        netBody.diamondcheckReq.yyb_pay.pf = md.m_pf;
        // The very-high send type and the 8000 argument come from the CNetSendOption constructor;
        // m_timeout is then widened to 30 minutes for this request.
        CNetSendOption option = new CNetSendOption((int)CNetSys.EnumTimeSendType.ETST_VERY_HIGH, true, 8000);
        option.m_timeout = 30 * 60 * 1000; // 30min
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_CHECK, netBody, delegate(tortador.SCPackage msg)
        {
            // m_needCheck is cleared first, so a second call made while this reply is being
            // handled does not send again.
            m_needCheck = false;
            HandleCheckRsp(msg.body.DiamondCheckRsp);
            // Recorded gift pack ids are matched greedily in list order while money remains.
            // Example: balance 186, records priced 30 and 6 leave 150; a third record priced 198
            // is skipped because 150 - 198 is negative.
            List<int> ids = RMBStoreRecord.Instance.GetBoughtIDs();
            List<int> matchedIDs = new List<int>();
            Log("m_leftMoney : " + m_leftMoney);
            for (int i = 0; i < ids.Count; i++)
            {
                CDiamond info = CIAPSys.Instance.GetDiamondByID(ids[i]);
                if (info == null)
                {
                    continue;
                }
                if (m_leftMoney - info.RMB >= 0)
                {
                    m_leftMoney -= info.RMB;
                    matchedIDs.Add(ids[i]);
                }
            }
            ids = matchedIDs;
            // The group AutoSelect built inside HandleCheckRsp used the balance before
            // subtraction, so it is discarded and rebuilt from the remainder.
            m_bestGroup.Clear();
            // AutoSelect runs only when money is left, and its group is kept; the matched gift ids
            // are then counted on top, so an exact split of the remainder plus the recorded gifts
            // all go into one rebuy.
            if ((m_leftMoney > 0 && AutoSelect()) || ids.Count > 0)
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    if (m_bestGroup.ContainsKey(ids[i]))
                    {
                        ++m_bestGroup[ids[i]];
                    }
                    else
                    {
                        m_bestGroup.Add(ids[i], 1);
                    }
                }
                // After the rebuy reply, the caller's callback runs first; the Lua FinishReBuy
                // hook runs only when recorded gift packs were included, and the record is cleared
                // in every case.
                ReBuyIAP(m_bestGroup, delegate(tortador.SCPackage msg1)
                {
                    if (cb != null)
                    {
                        cb(msg1);
                    }

                    if (ids.Count > 0)
                    {
                        WindowBaseLua.m_luaMgr.CallLuaFunction("activity_RMBStoreSys.FinishReBuy");
                    }
                    RMBStoreRecord.Instance.ClearRecord();
                });
            }
        }
        , null, true, false, option);
    }

    /// <summary>
    /// Test helper: fixes the balance at 186 and runs the group search on it, leaving the result in
    /// m_bestGroup.
    /// </summary>
    public void TestLeftMoney()
    {
        m_leftMoney = 186;
        AutoSelect();
    }
    #endregion
    #region 进购买
    /// <summary>
    /// Starts a payment for pack pID: marks the purchase as in flight, builds the extern_info JSON
    /// passed through the SDKs, and dispatches on the SDK platform either to a direct SDK pay call
    /// or to SendMsgDiamonOrder. activityId is not read here.
    /// </summary>
    public void BuyIAP(int pID, int activityId = 0)
    {
        m_lastBuyIAPID = (int)pID;
        CDiamond item = GetDiamondByID(pID);
        m_isPaying = true;
        // extern_info carries zone id, pack id and role id, plus p_id; MIRALIO adds a random value
        // and a timestamp, and the same shape is rebuilt in SendMsgDiamonOrder and
        // HandleMiralioVnIAPBuy.
        JsonData jd = new JsonData();
        int zid = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
        jd["zid"] = zid;
        jd["id"] = pID;
        jd["rid"] = CAccMgr.Instance.RID;

        ENUM_SDK_PLATFORM sdkEnum = TortadorVersion.Instance.GetCurrentSdkPlatform();
        if (sdkEnum == ENUM_SDK_PLATFORM.ESP_MIRALIO_android || sdkEnum == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios)
        {
            // On MIRALIO, only pack 0 sends its own id. Other packs send -1 and the server fills the
            // id in on success.
            if (pID == 0)
            {
                jd["id"] = pID;
            }
            else
            {
                // vtc通知购买只会通知购买成功，所以这里值写-1，服务器会在成功的时候自动添加上
                jd["id"] = -1;
            }
            jd["p_id"] = (int)(sdkEnum);
            // Unity's integer Random.Range excludes its upper bound, so p_rand is 1 to 99999;
            // p_date is whole seconds since the Unix epoch, written as a string.
            jd["p_rand"] = UnityEngine.Random.Range(1, 100000);
            TimeSpan ts = DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            jd["p_date"] = Convert.ToInt64(ts.TotalSeconds).ToString();
        }
        else
        {
            jd["p_id"] = (int)(sdkEnum);
        }

        long rid = CAccMgr.Instance.RID;
        string name = CAccMgr.Instance.Name;
        int level = CAccMgr.Instance.Level;
        string extern_info = jd.ToJson();
        int sq_cchid = PackSys.CreateInstance().GetDiamond();
        int vipLv = VipSys.Instance.GetVipLv();
        string serverName = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name;
        tortador.SCGuildInfoRsp guildInfo = GuildSys.Instance.getGuildInfo();
        string guildName = "";
        // A player without guild info sends a localized text instead of a guild name.
        if (guildInfo == null)
            guildName = TextData.GetText(400501);
        else
            guildName = guildInfo.name;
        // Each case either pays through its SDK with the price scaled as that SDK expects (for
        // example RMB * 10 or RMB * 100), or calls SendMsgDiamonOrder so the server creates an
        // order first. Korean, SMT and most overseas stores pass the server-side
        // TORTADOR_SDK_PLATFROM value instead of the client enum.
        switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
            case ENUM_SDK_PLATFORM.ESP_MSDK_byz:
            case ENUM_SDK_PLATFORM.ESP_MSDK_bayws:
            case ENUM_SDK_PLATFORM.ESP_MSDK_byzhan:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dfzr:
            case ENUM_SDK_PLATFORM.ESP_MSDK_banyws:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dzcf:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dsfm:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dzfml:
            case ENUM_SDK_PLATFORM.ESP_MSDK_ldyxtt:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dzcs:
            case ENUM_SDK_PLATFORM.ESP_MSDK_qtzb:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dxt:
            case ENUM_SDK_PLATFORM.ESP_YSDK_DFWS_OL:
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_YYB:
                Log("msdkSys doPay");
                // MSDK pays RMB * 10 as a string, so price 6 sends "60". m_needCheck is set again
                // so the next CheckHasLeftMoney queries the balance this payment adds to.
                MSDKSys.Pay("1", (item.RMB * 10).ToString());
                m_needCheck = true;
                break;
            case ENUM_SDK_PLATFORM.ESP_UC:
				// Package versions below 20500 pay UC directly; newer packages go through a server
				// order, which SendMsgDiamonOrder later handles with the uc_wandoujia reply
				// fields.
				if (TortadorVersion.Instance.GetPackageVersionInt() < 20500)
				{
					UCSDKSys.UCPay(item.RMB, rid.ToString(), name, level.ToString(), extern_info, "http://203.0.113.10:9005/pay/uc");
				}
				else
				{
					SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
				}
                break;
            case ENUM_SDK_PLATFORM.ESP_LJ:
                LJSDKSys.LJPay((int)(item.RMB * 100), item.RMB * 10, extern_info);
                break;
            case ENUM_SDK_PLATFORM.ESP_BD:
                int amoun = item.RMB * 100;
                BDSDKSys.BDPay(amoun.ToString(), extern_info, "http://203.0.113.20:9005/pay/baidu");
                break;
            case ENUM_SDK_PLATFORM.ESP_MI:
                MiSDKSys.MiPay(item.RMB, extern_info, sq_cchid.ToString(), vipLv.ToString(), level.ToString(), name, rid.ToString(), guildName, serverName);
                break;
            case ENUM_SDK_PLATFORM.ESP_YouAi:
            case ENUM_SDK_PLATFORM.ESP_YouAi_NEW:
                youaiSDKSys.Pay(item.RMB.ToString(), zid.ToString(), serverName, rid.ToString(), name, level.ToString(), m_lastBuyIAPID.ToString(), "");
                break;
            case ENUM_SDK_PLATFORM.ESP_UMC_SDK:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_MiLi_iOS:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_YiJie_Android:
            case ENUM_SDK_PLATFORM.ESP_YiJie_iOS:
                // The product text is the diamond count followed by the word for diamonds; packs 0
                // and 1 use the pack name instead.
                string msg = item.diamond.ToString() + "钻石";
                if (m_lastBuyIAPID == 0 || m_lastBuyIAPID == 1)
                {
                    msg = item.name;
                }
                YiJieSDKSys.Pay((int)(item.RMB * 100),
                    msg,
                    extern_info);
                break;
            case ENUM_SDK_PLATFORM.ESP_litian:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_za57k:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_IPAY:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IPAY:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopu:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_OPPO:
				OppoSDKSys.oppoPay((int)(item.RMB * 100),
                    item.RMB * 10,
                    extern_info,
                    "http://203.0.113.20:9005/pay/oppo");
				
				break;
            case ENUM_SDK_PLATFORM.ESP_vivo:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_lenovo:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_papaPay:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_huawei:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_sogou:
                sogouSDKSys.sogouPay(TextData.GetText(400502), 10,
                   TextData.GetText(400502), item.RMB, extern_info);
                break;
            case ENUM_SDK_PLATFORM.ESP_qihoo360:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_jinli:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_mzw:
                mzwSDKSys.mzwPay(item.RMB, m_lastBuyIAPID.ToString(), TextData.GetText(400502), TextData.GetText(400502), extern_info);
                break;
            case ENUM_SDK_PLATFORM.ESP_yyh:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_pps:
                ppsSDKSys.ppsPay(item.RMB, rid.ToString(), zid.ToString(), extern_info);
                break;
            case ENUM_SDK_PLATFORM.ESP_htc:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_kugou:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_coolpad:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_m4399:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_youku:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_wdj:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_anzhi:
				// Package versions from 20700 on use a server order; older ones pay directly with
				// an empty order id.
				if (TortadorVersion.Instance.GetPackageVersionInt() >= 20700)
				{
					SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
				}
				else
				{
					anzhiSDKSys.anzhiPay(item.RMB, TextData.GetText(400502), extern_info, "");
				}
                break;
            case ENUM_SDK_PLATFORM.ESP_meizu:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_dangle:
				if (TortadorVersion.Instance.GetPackageVersionInt() < 20600)
				{
					dangleSDKSys.danglePay(item.RMB, TextData.GetText(400502), TextData.GetText(400502), extern_info, serverName, name, "", "", "");
				}
				else
				{
					SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
				}
                break;
            case ENUM_SDK_PLATFORM.ESP_dianxin:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                xinlangSDKSys.sinaPay(item.RMB*100, TextData.GetText(400503), TextData.GetText(400502), extern_info);
                break;
            case ENUM_SDK_PLATFORM.ESP_pptv:
                // pptv's callback text joins zone, pack and role ids with underscores, for example
                // "3_5_1001".
                string callbackStr = zid + "_" + pID + "_" + rid.ToString();
                pptvSDKSys.pptvPay(zid.ToString(), rid.ToString(), callbackStr, 1, item.RMB.ToString(), TextData.GetText(400502));
                break;
            case ENUM_SDK_PLATFORM.ESP_kuwo:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_zhuoyi:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_boyakenuo:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_p1767:
            case ENUM_SDK_PLATFORM.ESP_p1767_mc:
				p1767SDKSys.purchase(item.ProductID);
				break;
            case ENUM_SDK_PLATFORM.ESP_p1767ios:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_LantaVexHD:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_37:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopuzhushou:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_shoumeng:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_leshi:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_ccplay:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_yygame:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_MIRALIO_android:
            case ENUM_SDK_PLATFORM.ESP_MIRALIO_ios:
                // On MIRALIO, pack 0 pays through the scoin payment with its price, while other
                // packs open the general payment with extern_info only.
                if (pID == 0)
                {
                    VTCSDKSys.MIRALIOScoinPayment(extern_info, item.RMB.ToString());
                }
                else
                {
                    VTCSDKSys.MIRALIOMakePay(extern_info);
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_Korean_Google:
                // Korean and SMT stores pass the TORTADOR_SDK_PLATFROM value, not the client enum.
                SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_Korean_Google);
                break;
            case ENUM_SDK_PLATFORM.ESP_Korean_Naver:
                SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_Korean_Naver);
                break;
            case ENUM_SDK_PLATFORM.ESP_Korean_Tstore:
                SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_Korean_Tstore);
                break;
            case ENUM_SDK_PLATFORM.ESP_ME_Google:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
            case ENUM_SDK_PLATFORM.ESP_llSDK:
                float price1 = item.RMB;
                // cp_order uses the same zone_pack_role pattern as the pptv callback.
                string cp_order = zid + "_" + pID + "_" + rid;
                llSDKSys.llPay(price1, "钻石", zid.ToString(), rid.ToString(), name, cp_order);
                break;
            case ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS:
                SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_SMT_GV_IOS);
                break;
            case ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP:
                SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_SMT_GV_IOS_MFP);
                break;
            case ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP:
                SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_SMT_GV_android_GP);
                break;
            case ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP:
                SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_SMT_GV_android_MFP);
                break;
            case ENUM_SDK_PLATFORM.ESP_OverSea_Google:
                SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_OverSea_Google);
                break;
            case ENUM_SDK_PLATFORM.ESP_Arab_Google:
                // Whether this Arab store goes through Payssion depends on the flag set by
                // SetPayssionParam before the buy; Arab iOS below always orders through Payssion.
                if (m_is_payssion)
                {
                    SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_Payssion);
                }
                else
                {
                    SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_Arab_Google);
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_Arab_IOS:
                SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_Payssion);
                break;
            case ENUM_SDK_PLATFORM.ESP_TuErQi_IOS:
                SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_TuErQi_IOS);
                break;
            case ENUM_SDK_PLATFORM.ESP_TuErQi_Google:
                SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_TuErQi_Google);
                break;
            case ENUM_SDK_PLATFORM.ESP_OverSea_HuaWei:
                SendMsgDiamonOrder((int)TORTADOR_SDK_PLATFROM.ESP_OverSea_HuaWei);
                break;
            // Platforms not listed order with their own client enum value.
            default:
                SendMsgDiamonOrder((int)TortadorVersion.Instance.GetCurrentSdkPlatform());
                break;
        }
    }

    /// <summary>
    /// Maps a purchased product id back to its pack and queues the id so FinishOverSeaAdIapPayment
    /// can consume it after the server confirms. The loop keeps going after a match, so if two
    /// packs share a ProductID each gets the entry and m_lastBuyIAPID ends at the later one.
    /// </summary>
    public void SetIDByProductIDGoogleIab(string productID)
    {
        bool hasAddProductInfo = false;
        // Strips the first-charge and region suffixes before comparing: "p6_ext_ar" becomes
        // "p6_ar" and then "p6". Replace removes each suffix wherever it appears, not only at the
        // end.
        string realPur = productID.Replace("_ext", "");
        string realPID = realPur.Replace("_tr", "");
        realPID = realPID.Replace("_ar", "");
        realPID = realPID.Replace("_russ", "");
        realPID = realPID.Replace("_me", "");
        string strMsg = "realPid: " + realPID;
        for (int i = 0; i < m_diamondInfoLs.Count; ++i)
        {
            strMsg = strMsg + " index: " + i + " PID: " + m_diamondInfoLs[i].ProductID + "\n";
            if (m_diamondInfoLs[i].ProductID == realPID)
            {
                m_lastBuyIAPID = m_diamondInfoLs[i].ID;

                List<string> wishProductIDList = new List<string>();
                if (m_lastGoogleProductIDDic.ContainsKey(m_lastBuyIAPID))
                {
                    wishProductIDList = m_lastGoogleProductIDDic[m_lastBuyIAPID];
                }

                wishProductIDList.Add(productID);
                m_lastGoogleProductIDDic[m_lastBuyIAPID] = wishProductIDList;
                hasAddProductInfo = true;
            }
        }
        // A product id matching no pack is logged to the server and consumed straight away (except
        // on ESP_OverSea_SamSung), so it is not left pending for the next purchase callback.
        if (!hasAddProductInfo)
        {
            GameRoot.GetGameSystem<CNetSys>().SendImportantLog(Application.platform+"=>Remove Unlegal pid:"+strMsg);
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_OverSea_SamSung)
            {
                GoogleHandler.GoogleConsume(productID);
            }
        }
    }

    /// <summary>
    /// iOS version of the product-to-pack mapping: strips the same suffixes, sets m_lastBuyIAPID
    /// and queues sPid for FinishIosPayment.
    /// </summary>
    public void SetIDByProductID(string sPid, string serialNumber)
    {
        bool hasAddProductInfo = false;
        string realPur = sPid.Replace("_ext", "");
        string realPID = realPur.Replace("_tr", "");
        realPID = realPID.Replace("_ar", "");
        realPID = realPID.Replace("_russ", "");
        realPID = realPID.Replace("_me", "");
        for (int i = 0; i < m_diamondInfoLs.Count; ++i)
        {
            if (m_diamondInfoLs[i].ProductID == realPID)
            {
                m_lastBuyIAPID = m_diamondInfoLs[i].ID;
                // On pre-publish MIRALIO builds, pack 1 is tracked under id 0, so the queue and the
                // later finish use key 0.
                if (LocalSys.Instance.IsMIRALIO && TortadorVersion.Instance.CheckIsPrePublish() && m_lastBuyIAPID == 1)
                {
                    m_lastBuyIAPID = 0;
                }
                List<string> wishProductIDList = new List<string>();
                if (m_lastIosProductIDDic.ContainsKey(m_lastBuyIAPID))
                {
                    wishProductIDList = m_lastIosProductIDDic[m_lastBuyIAPID];
                }

                wishProductIDList.Add(sPid);
                m_lastIosProductIDDic[m_lastBuyIAPID] = wishProductIDList;
                hasAddProductInfo = true;
            }
        }

        // An unknown product is logged and its transaction finished immediately with the given
        // serial, as no server reply will ever finish it.
        if (!hasAddProductInfo)
        {
            GameRoot.GetGameSystem<CNetSys>().SendImportantLog(Application.platform+"=>Remove Unlegal pid:"+sPid);
            TortadorIAPLib._PurchaseSucceed(sPid, serialNumber);
        }
    }

    /// <summary>
    /// Android store callback. On success it sends the store receipt with the pack id to the
    /// server; the reply grants the pack, clears the busy state and consumes the purchase. On
    /// failure it drops the wait window, closes a gift pack flow and clears the in-flight state.
    /// </summary>
    public void HandleBuyOverSeaAdIabCB(bool success)
    {
        Debug.Log("iab HandleBuyOverSeaAdIabCB=> " + success+" lastid: "+m_lastBuyIAPID);
        if (success)
        {
            tortador.CSPackageBody netBody = new tortador.CSPackageBody();
            netBody.diamondBuyByPidReq = new tortador.CSDiamondBuyByPidReq();
            netBody.diamondBuyByPidReq.diamond_bagid = m_lastBuyIAPID;
            CDiamond item = GetDiamondByID(m_lastBuyIAPID);
            // Without a known pack the method returns here, before the request is sent and before
            // m_isPaying is cleared.
            if (item == null)
                return;
            switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
            {
                case ENUM_SDK_PLATFORM.ESP_OverSea_Google:
                case ENUM_SDK_PLATFORM.ESP_Arab_Google:
                case ENUM_SDK_PLATFORM.ESP_ME_Google:
                case ENUM_SDK_PLATFORM.ESP_TuErQi_Google:
                case ENUM_SDK_PLATFORM.ESP_Russia_Android:
                case ENUM_SDK_PLATFORM.ESP_JP_Android:
                    netBody.diamondBuyByPidReq.p_id = (int)TortadorVersion.Instance.GetCurrentSdkPlatform();
                    // Flexion builds send only p_id and the bag id; google_pay is left unset.
                    if (LocalSys.Instance.ISFlexion())
                    {
                        Debug.Log("init flexion info end ");
                    }
                    else
                    {
                        netBody.diamondBuyByPidReq.google_pay = new tortador.google_payInfo();
                        netBody.diamondBuyByPidReq.orderid = CSDKData.m_overSeaData.GoogleOrderID;
                        netBody.diamondBuyByPidReq.google_pay.access_token = "";
                        netBody.diamondBuyByPidReq.google_pay.orderId = CSDKData.m_overSeaData.GoogleSelfOrderID;
                        // The product id is rebuilt exactly as SendMsgDiamonOrder built it for the
                        // store: first purchase of a non-daily pack other than 15 adds "_ext",
                        // then the region suffix, so "p6" becomes "p6_ext_ar" on ESP_Arab_Google.
                        string pID = item.ProductID;
                        if (item.perDayGive == 0 &&
							!VipSys.Instance.CheckProductEverBuy(item.ID) && 
                            item.ID != 15)
                        {
                            pID += "_ext";
                        }
                        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Arab_Google)
                        {
                            pID += "_ar";
                        }
                        else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_ME_Google)
                        {
                            pID += "_me";
                        }
                        else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TuErQi_Google)
                        {
							pID += "_tr";
                        }
                        else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Russia_Android)
                        {
                            pID += "_russ";
                        }
                        
                        netBody.diamondBuyByPidReq.google_pay.productId = pID;
                        netBody.diamondBuyByPidReq.google_pay.purchaseToken = CSDKData.m_overSeaData.GoogleOrderToken;
                    }
                    break;
                case ENUM_SDK_PLATFORM.ESP_OverSea_SamSung:
                    netBody.diamondBuyByPidReq.p_id = (int)TortadorVersion.Instance.GetCurrentSdkPlatform();
                    netBody.diamondBuyByPidReq.samsung_pay = new tortador.samsung_payInfo();
                    netBody.diamondBuyByPidReq.samsung_pay.paymentId = CSDKData.m_overSeaData.m_samsungOrderID;
                    netBody.diamondBuyByPidReq.samsung_pay.purchaseId = CSDKData.m_overSeaData.m_samsungOrderToken;
                    netBody.diamondBuyByPidReq.samsung_pay.verifyUrl = CSDKData.m_overSeaData.m_samsungVerUrl;
                    string propID = item.ProductID;
                    if (item.perDayGive == 0 &&
						!VipSys.Instance.CheckProductEverBuy(item.ID) && 
                        item.ID != 15)
                    {
                        propID += "_ext";
                    }
                    break;
                // Any platform other than the listed Google-style stores and ESP_OverSea_SamSung
                // is logged and leaves without sending.
                default:
                    Debug.LogError("Google pay error no such plat");
                    return;
            }
            Debug.Log("iab send CS_LOGIC_CMD_DIAMOND_BUY_PID");
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_BUY_PID, netBody,
               delegate(tortador.SCPackage msg)
               {

                   AppsFlyerMgr.AFPurchaseEvent(item.RMB.ToString(), CAccMgr.Instance.RID.ToString(), GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid.ToString(), "1", item.ProductID);

                   Util.XLogError("OnChargeFinish sucess=>", Util.LogModel.GoogleIab);

                   // The grant runs before m_lastBuyIAPID is reset, since
                   // CheckBuyDiamondSucessByType and DiamondChargeWindow.OnChargeFinish read it.
                   CDiamond torID = GetDiamondByID(m_lastBuyIAPID);
                   CheckBuyDiamondSucessByType(torID);
                   m_lastBuyIAPID = -1;
                   EventSys.Instance.AddEvent(EEventType.Charge_btn_Gray);
                   m_isPaying = false;
                   if (TortadorVersion.Instance.CheckIS_OverSea_Google()
                        || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OverSea_SamSung)
                   {
                       FacebookHandler.FBCSLogPurchase(item.GetRealRMB(), "USD");
                   }
                   // The request's bag id is used because m_lastBuyIAPID was already set to -1 a
                   // few steps earlier.
                   FinishOverSeaAdIapPayment(netBody.diamondBuyByPidReq.diamond_bagid);
               },
               true,
               delegate(tortador.SCPackage msg)
               {
                   EventSys.Instance.AddEvent(EEventType.Charge_btn_Gray);
                   m_isPaying = false;
                   // A repeat-buy error means the server already counted this purchase, so the
                   // store purchase is still consumed and a gift pack flow is closed with its
                   // record removed.
                   if (msg.head.errno == tortador.CS_ERRNO.ERRNO_DIAMOND_REAPEAT_BUY)
                   {
                       Util.XLogError("OnChargeFinish else=>2", Util.LogModel.GoogleIab);
                       FinishOverSeaAdIapPayment(netBody.diamondBuyByPidReq.diamond_bagid);
                       if (IsRMBGifPackage(m_lastBuyIAPID))
                       {
                           BuyGiftPackageFinish(false, m_lastBuyIAPID, m_RMBGift_clientID, true);
                       }
                   }
                   else
                   {
                       // Other errors close a gift pack flow as failed but keep its record, so
                       // CheckHasLeftMoney can match it later.
                       if (IsRMBGifPackage(m_lastBuyIAPID))
                       {
                           BuyGiftPackageFinish(false, m_lastBuyIAPID, m_RMBGift_clientID);
                       }
                   }
               });
        }
        else
        {
            if (Application.platform == RuntimePlatform.Android)
			{
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
			}
            Debug.Log("Google: Buy Fail!");
            if (IsRMBGifPackage(m_lastBuyIAPID))
            {
                BuyGiftPackageFinish(false, m_lastBuyIAPID, m_RMBGift_clientID, true);
            }
            m_lastBuyIAPID = -1;
            EventSys.Instance.AddEvent(EEventType.Charge_btn_Gray);
            m_isPaying = false;
        }
    }

    /// <summary>
    /// Callback for SDKs that report only success or failure. Success sends a log request with the
    /// pack id and price; failure drops the wait window on SMT iOS and overseas builds and closes a
    /// gift pack flow. Apart from the early return for an unknown pack, both paths clear m_isPaying
    /// and send Charge_btn_Gray.
    /// </summary>
    public void CheckBuySdkInfo(bool isSuccess)
    {
        if (isSuccess)
        {
            Debug.Log("SDK: Buy SUC!");
            tortador.CSPackageBody netBody = new tortador.CSPackageBody();
            netBody.diamondlogReq = new tortador.CSdiamondcbLogreq();
            netBody.diamondlogReq.id = m_lastBuyIAPID;
            CDiamond item = GetDiamondByID(m_lastBuyIAPID);
            if (item == null)
            {
                return;
            }
            netBody.diamondlogReq.money = item.RMB;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_BUY_CB_LOG, netBody, delegate(tortador.SCPackage msg)
            {
            }
            );
        }
        else
        {
            // 暂时同时处理ios和android
            Debug.Log("SDK: Buy Fail!");
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS 
				|| TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP
				|| LocalSys.Instance.IsOverSea())
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
            }
            if (IsRMBGifPackage(m_lastBuyIAPID))
            {
                BuyGiftPackageFinish(false, m_lastBuyIAPID, m_RMBGift_clientID, true);
            }
        }
        m_isPaying = false;
        EventSys.Instance.AddEvent(EEventType.Charge_btn_Gray);
    }
    #endregion
    #region send_chargeDiamond
    /// <summary>
    /// Fixed per-id value sent as the u_level argument of the SMT pay calls: ids 1, 10, 11, 12 and
    /// 13 give 1, 5, 2, 3 and 4, and any other pack gives its diamond count.
    /// </summary>
    int GetSMTPrice(CDiamond diamond)
    {
        int price = diamond.diamond;
        if (diamond.ID == 1)
        {
            price = 1;
        }
        else if (diamond.ID == 10)
        {
            price = 5;
        }
        else if (diamond.ID == 11)
        {
            price = 2;
        }
        else if (diamond.ID == 12)
        {
            price = 3;
        }
        else if (diamond.ID == 13)
        {
            price = 4;
        }
        return price;
    }

    /// <summary>
    /// Asks the server to create an order for m_lastBuyIAPID on platform nPid, then launches the
    /// SDK that matches the p_id in the reply with the returned order fields. m_lastBuyIAPID must
    /// already be set, because both the request and the price come from it.
    /// </summary>
    public void SendMsgDiamonOrder(int nPid)
    {
        // The shaded wait window goes up before the request; the error branches and the purchase
        // callbacks take it down.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, RessType.RT_WaitWindowShade);
        tortador.CSPackageBody netBody = new tortador.CSPackageBody();
        netBody.diamondorderReq = new tortador.CSDiamondOrderReq();
        netBody.diamondorderReq.p_id = nPid;
        netBody.diamondorderReq.diamond_bagid = m_lastBuyIAPID;
        netBody.diamondorderReq.ver = TortadorVersion.Instance.GetPackageVersionInt();
        netBody.diamondorderReq.sq_pid = MileRaSDKSys.m_mileraCchid;
        CDiamond item = GetDiamondByID(m_lastBuyIAPID);
        // The numeric platform ids 10027 and 10015 add a user id from the stored SDK login data to
        // the order request.
        if (nPid == 10027)
        {
            netBody.diamondorderReq.meizu_uid = int.Parse(CSDKData.m_meizuSDKData.strUID);
        }
        if (nPid == 10015)
        {
            netBody.diamondorderReq.user_id = CSDKData.m_jinliSDKData.strUseID;
        }
        else if (nPid == (int)ENUM_SDK_PLATFORM.ESP_OverSea_SamSung)
        {
            string productID = item.ProductID.ToString();
            if (item.perDayGive == 0 &&
				!VipSys.Instance.CheckProductEverBuy(item.ID) && 
                item.ID != 15)
            {
                productID += "_ext";
            }
            SamSungHandler.SamSungbBuy(productID);
            return;
        }
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_ORDER, netBody, delegate(tortador.SCPackage msg)
        {
            if (msg == null)
            {
                UnityEngine.Debug.LogError("diamond charge msg null");
                Instance.SetPayssionParam(false, "");
            }
            if (msg.head.errno == 0)
            {
                // Dispatch uses the p_id from the reply, not the requested nPid, so the server
                // decides which SDK branch runs.
                int nPID = msg.body.DiamondorderRsp.p_id;
                int rmb = item.RMB;
                // These order types return an iapppay serial that starts the payment and is kept
                // as the TalkingData order id.
                if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_IPAY
                    || nPID == (int)TORTADOR_SDK_PLATFROM.ESP_TORTADOR_BY_IPAY
                    || nPID == (int)TORTADOR_SDK_PLATFROM.ESP_TORTADOR_WS_IPAY)
                {
                    tortador.iapppay_order orderInfo = msg.body.DiamondorderRsp.iapppay;
                    string serialNumber = orderInfo.Serialnumber;
                    IAppPaySDKSys.IAppPay(serialNumber);
                    ADTalkingDataSys.Instance.m_strTalkDataOrderId = serialNumber;
                }
                else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_XiaoJiShouBing)
                {
                    tortador.iapppay_order orderInfo = msg.body.DiamondorderRsp.iapppay;
                    string serialNumber = orderInfo.Serialnumber;
                    IAppPaySDKSys.IAppPay(serialNumber);
                    ADTalkingDataSys.Instance.m_strTalkDataOrderId = serialNumber;
                }
                else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_KAOPU)
                {
                    tortador.iapppay_order orderInfo = msg.body.DiamondorderRsp.kaopu;
                    string serialNumber = orderInfo.Serialnumber;
                    IAppPaySDKSys.IAppPay(serialNumber);
                    ADTalkingDataSys.Instance.m_strTalkDataOrderId = serialNumber;
                }
                else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_jinli)
                {
                    tortador.jinli_order orderInfo = msg.body.DiamondorderRsp.jinli;
                    string out_order_no = orderInfo.out_order_no;
                    string submit_time = orderInfo.submit_time;
                    // sdk开始支付
                    jinliSDKSys.jinliPay(out_order_no, submit_time);
                }
                else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_htc)
                {
                    tortador.htc_order orderInfo = msg.body.DiamondorderRsp.htc;
                    string orderID = orderInfo.orderid;

                    string ext = "";
                    string privateKey = orderInfo.privatekey;
                    // This SDK takes the price times 100 as text together with the server's
                    // private key field.
                    int price = rmb * 100;
                    HTCSDKSys.HTCPay(price.ToString(), orderID, ext, m_lastBuyIAPID.ToString(), privateKey);
                }
                else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_m4399)
                {
                    tortador.p4399_order orderInfo = msg.body.DiamondorderRsp.p4399;
                    string orderID = orderInfo.orderid;
                    m4399SDKSys.m4399Pay(rmb, orderID);
                }
                else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_dianxin)
                {
                    tortador.dianxin_order orderInfo = msg.body.DiamondorderRsp.dianxin;
                    string orderID = orderInfo.orderid;
                    dianxinSDKSys.dianxinPay(rmb.ToString(), orderID);
                }
                else
                {
                    // Generic branches share a freshly built extern_info and role fields, read at
                    // reply time rather than at BuyIAP time.
                    JsonData jDay = new JsonData();
                    int zid = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
                    jDay["zid"] = zid;
                    jDay["id"] = (int)m_lastBuyIAPID;
                    jDay["rid"] = CAccMgr.Instance.RID;
                    long rid = CAccMgr.Instance.RID;
                    string name = CAccMgr.Instance.Name;
                    int level = CAccMgr.Instance.Level;
                    string extern_info = jDay.ToJson();
                    int sq_cchid = PackSys.CreateInstance().GetDiamond();
                    int vipLv = VipSys.Instance.GetVipLv();
                    string serverName = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name;
                    tortador.SCGuildInfoRsp guildInfo = GuildSys.Instance.getGuildInfo();
                    string guildName = "";
                    if (guildInfo == null)
                        guildName = TextData.GetText(400501);
                    else
                        guildName = guildInfo.name;
                    if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_vivo)
                    {
                        tortador.vivo_order orderInfo = msg.body.DiamondorderRsp.vivo;
                        string orderNumber = orderInfo.orderNumber;
                        string accessKey = orderInfo.accessKey;
                        vivoSDKSys.vivoPay(orderNumber, accessKey, TextData.GetText(400502), TextData.GetText(400502),
                        rmb * 100, sq_cchid.ToString(), vipLv.ToString(), (int)level, guildName, rid.ToString(), name, serverName, extern_info);
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_lenovo)
                    {
                        tortador.lianxiang_order orderInfo = msg.body.DiamondorderRsp.lianxiang;
                        string orderID = orderInfo.orderid;
                        lenovoSDKSys.lenovoPay(rmb * 100, 3388, orderID, extern_info, "");
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_huawei)
                    {
                        tortador.huawei_order orderInfo = msg.body.DiamondorderRsp.huawei;
                        string orderID = orderInfo.requestId;
                        string rmbStr = rmb + ".00";
                        huaweiSDKSys.huaweiPay(rmbStr, TextData.GetText(400502), TextData.GetText(400502),
                        orderID, extern_info, "");
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_qihoo360)
                    {
                        tortador.qihoo_order orderInfo = msg.body.DiamondorderRsp.qihoo;
                        string orderID = orderInfo.orderid;
                        string ext = "";
                        int price = rmb * 100;
                        // Pack 0 is sent to this SDK as product id 10; every other pack sends its
                        // own id.
                        int pid = 0;
                        if (m_lastBuyIAPID == 0)
                        {
                            pid = 10;
                        }
                        else
                        {
                            pid = m_lastBuyIAPID;
                        }
                        string ext1 = item.diamond.ToString() + "钻石"; ;
                        if (m_lastBuyIAPID == 0 || m_lastBuyIAPID == 1)
                        {
                            ext1 = item.name;
                        }
                        string userID = GameRoot.GetGameSystem<CNetSys>().m_qihooUserID;
                        Qihoo360SDKSys.QihooPay(userID, price.ToString(), TextData.GetText(400502), pid.ToString(), ext, TextData.GetText(400504),
                        name, rid.ToString(), extern_info, "", orderID, item.diamond, CNetSys.Instance.getCurZoneNode().sid.ToString(), CNetSys.Instance.getCurZoneNode().name,
                        10, ext1, CAccMgr.Instance.RID.ToString(), CAccMgr.Instance.name, (int)CAccMgr.Instance.Level, sq_cchid, VipSys.Instance.GetCurrentVip().ID.ToString(), GuildSys.Instance.getGuildInfo() == null ? "" : GuildSys.Instance.getGuildInfo().name);
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_yyh)
                    {
                        tortador.yingyonghui_order orderInfo = msg.body.DiamondorderRsp.yingyonghui;
                        string orderID = orderInfo.orderID;
                        yyhSDKSys.yyhPay(rmb * 100, orderID, extern_info);
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_kugou)
                    {
                        tortador.kugou_order orderInfo = msg.body.DiamondorderRsp.kugou;
                        string orderID = orderInfo.orderid;
                        kugouSDKSys.kugouPay(rmb, orderID, zid, name, extern_info, "");
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_coolpad)
                    {
                        string token = GameRoot.GetGameSystem<CNetSys>().m_strToken;
                        string openID = GameRoot.GetGameSystem<CNetSys>().m_strOpenID;
                        tortador.kupai_order orderInfo = msg.body.DiamondorderRsp.kupai;
                        if (TortadorVersion.Instance.GetPackageVersionInt() < 10400)
                        {
                            string orderID = orderInfo.orderid;
                            string packageName = "";
                            coolpadSDKSys.CoolPadPay(rmb * 100, orderID, extern_info, packageName, token, openID);
                        }
                        else
                        {
                            string orderID = orderInfo.genurl;
                            coolpadSDKSys.CoolPadPay(orderID, token, openID);
                        }
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_youku)
                    {
                        tortador.youku_order orderInfo = msg.body.DiamondorderRsp.youku;
                        string orderID = orderInfo.orderid;
                        string packageName = "";
                        int price = rmb * 100;
                        youkuSDKSys.youkuPay(price.ToString(), orderID, m_lastBuyIAPID.ToString(), TextData.GetText(400502), extern_info, packageName);
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_meizu)
                    {
                        tortador.meizu_order orderInfo = msg.body.DiamondorderRsp.meizu;
                        string cp_order_id = orderInfo.cp_order_id;
                        string product_id = orderInfo.product_id;
                        string product_subject = orderInfo.product_subject;
                        string product_body = orderInfo.product_body;
                        string product_unit = orderInfo.product_unit;
                        int buy_amount = orderInfo.buy_amount;
                        string product_per_price = orderInfo.product_per_price;
                        string total_price = orderInfo.total_price;
                        int create_time = orderInfo.create_time;
                        int pay_type = orderInfo.pay_type;
                        string sign = orderInfo.sign;
                        string sign_type = orderInfo.sign_type;
                        int app_id = orderInfo.app_id;
                        string user_info = orderInfo.user_info;
                        string uid = orderInfo.uid;

                        meizuSDKsys.meizuPay(cp_order_id, product_id, product_subject, product_body, product_unit,
                        buy_amount, product_per_price, total_price, create_time, pay_type, sign, sign_type,
                        app_id, user_info, uid);
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_papaPay)
                    {
                        // The field names here are positional for the SDK call: u_name carries the
                        // role id and u_level the role name.
                        string ext1 = "王者神将";
                        string cp_order = msg.body.DiamondorderRsp.papa_special.orderid;
                        int ver = zid;
                        int u_zone = zid;
                        string u_name = rid.ToString();
                        string u_level = name;
                        string backup_1 = m_lastBuyIAPID.ToString();
                        string ext2 = item.diamond.ToString() + "钻石";
                        if (m_lastBuyIAPID == 0 || m_lastBuyIAPID == 1)
                        {
                            ext2 = item.name;
                        }
                        string amount = item.RMB.ToString();
                        string notify_url = CSvrConfigSys.Instance.CallBackUrl;
                        string orderParam = extern_info;
                        papaSDKSys.papaPay(ext1, cp_order, ver, u_zone, u_name, u_level, backup_1, ext2, amount, notify_url, orderParam);
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_Korean_Google
                        || nPID == (int)TORTADOR_SDK_PLATFROM.ESP_Korean_Naver || nPID == (int)TORTADOR_SDK_PLATFROM.ESP_Korean_Tstore)
                    {
                        return;
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_SMT_GV_IOS ||
                        nPID == (int)TORTADOR_SDK_PLATFROM.ESP_SMT_GV_IOS_MFP)
                    {
                        int ver = zid;
                        UnityEngine.Debug.LogError("diamond charge  null 11");
                        long u_name = rid;
                        UnityEngine.Debug.LogError("diamond charge  null 22");
                        int u_level = GetSMTPrice(item);
                        UnityEngine.Debug.LogError("diamond charge  null 44");
                        JsonData pPram = new JsonData();
                        pPram["productid"] = (int)item.ID;
                        pPram["zid"] = ver.ToString();
                        if (msg.body == null)
                        {
                            UnityEngine.Debug.LogError("diamond charge  null 55");
                        }
                        if (msg.body.DiamondorderRsp == null)
                        {
                            UnityEngine.Debug.LogError("diamond charge  null 66");
                        }
                        if (msg.body.DiamondorderRsp.allaZo == null)
                        {
                            UnityEngine.Debug.LogError("diamond charge  null 77");
                        }
                        if (msg.body.DiamondorderRsp.allaZo.orderid == null)
                        {
                            UnityEngine.Debug.LogError("diamond charge  null 88");
                        }

                        pPram["cp_order"] = ((object)msg.body.DiamondorderRsp.allaZo.orderid).ToString();
                        UnityEngine.Debug.LogError("diamond charge  all msg not null");
                        // Half a second later the shaded wait window is shown again if the
                        // purchase is still marked as paying.
                        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                        {
                            if (m_isPaying)
                            {
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, RessType.RT_WaitWindowShade);
                            }
                        }, 0.5f);
                        UnityEngine.Debug.LogError("diamond charge  all GVIAPPay");
                        // MFP builds open the face-pay flow; the plain iOS build opens the in-app
                        // purchase with an empty extra argument.
                        if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_SMT_GV_IOS_MFP)
                        {
                            SMT_GVSDKSys.GVMFacePay(ver.ToString(), u_name.ToString(), u_level, pPram.ToJson());
                        }
                        else
                        {
                            SMT_GVSDKSys.GVIAPPay(ver.ToString(), u_name.ToString(), u_level, "", pPram.ToJson());
                        }
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_Arab_Google ||
                         nPID == (int)TORTADOR_SDK_PLATFROM.ESP_ME_Google ||
                         nPID == (int)TORTADOR_SDK_PLATFROM.ESP_TuErQi_Google ||
                         nPID == (int)TORTADOR_SDK_PLATFROM.ESP_Russia_Android)
                    {
                        // Region stores get "_ext" on a first non-daily purchase (pack 15
                        // excluded) and then their region suffix; the store's callback later
                        // strips both in SetIDByProductIDGoogleIab.
                        string propID = item.ProductID.ToString();
                        if (item.perDayGive == 0 &&
							!VipSys.Instance.CheckProductEverBuy(item.ID) && 
                            item.ID != 15)
                        {
                            propID += "_ext";
                        }
                        if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_Arab_Google)
                        {
                            propID += "_ar";
                        }
                        else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_ME_Google)
                        {
                            propID += "_me";
                        }
                        else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_TuErQi_Google)
                        {
                            propID += "_tr";
                        }
                        else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_Russia_Android)
                        {
                            propID += "_russ";
                        }
                        Debug.LogError("purchaseIdentify = " + propID);
                        GoogleHandler.GoogleIabBuy(propID, msg.body.DiamondorderRsp.orderid);
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_SMT_GV_android_GP ||
                        nPID == (int)TORTADOR_SDK_PLATFROM.ESP_SMT_GV_android_MFP)
                    {
                        int ver = zid;
                        long u_name = rid;
                        int u_level = GetSMTPrice(item);
                        JsonData pPram = new JsonData();
                        pPram["productid"] = (int)item.ID;
                        pPram["zid"] = ver.ToString();
                        // The Android SMT platforms always use the face-pay call, with the same
                        // JSON payload as the iOS branch.
                        pPram["cp_order"] = ((object)msg.body.DiamondorderRsp.allaZo.orderid).ToString();
                        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                        {
                            if (m_isPaying)
                            {
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, RessType.RT_WaitWindowShade);
                            }
                        }, 0.5f);
                        SMT_GVSDKSys.GVMFacePay(ver.ToString(), u_name.ToString(), u_level, pPram.ToJson());

                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_litian)
                    {
                        var iapraw = msg.body.DiamondorderRsp.litian;
                        string orderID = iapraw.orderid;
                        litianSDKSys.LTPay(orderID, item.RMB.ToString(), item.name, serverName, name, "",
                        extern_info);
                    }
                    else if (nPid == (int)TORTADOR_SDK_PLATFROM.ESP_UC)
                    {
						tortador.uc_wdj_order orderInfo = msg.body.DiamondorderRsp.uc_wandoujia;
						UCSDKSys.UCPayEX(orderInfo.amount, orderInfo.roleId, orderInfo.roleName, orderInfo.grade,
							orderInfo.callbackInfo, orderInfo.notifyUrl, orderInfo.accountId, orderInfo.sign, orderInfo.serverId, orderInfo.cpOrderId);
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_wdj)
                    {
						if (TortadorVersion.Instance.GetPackageVersionInt() < 20500)
						{
							tortador.wandoujia_order orderInfo = msg.body.DiamondorderRsp.wandoujia;
							string orderID = orderInfo.orderid;
							int price = rmb * 100;
							wdjSDKsys.wdjPay(price.ToString(), TextData.GetText(400502), orderID,
							"", "", "", "", "", "", "", "");
						}
						else
						{
							tortador.uc_wdj_order orderInfo = msg.body.DiamondorderRsp.uc_wandoujia;
							wdjSDKsys.wdjPay(orderInfo.amount, TextData.GetText(400502), orderInfo.cpOrderId,
							orderInfo.roleId, orderInfo.roleName, orderInfo.grade, orderInfo.callbackInfo, orderInfo.notifyUrl,
							orderInfo.accountId, orderInfo.sign, orderInfo.serverId.ToString());
						}
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_za57k)
                    {
                        string cp_order = msg.body.DiamondorderRsp.wuqik.orderid;
                        za57KSDKSys.Pay(cp_order, item.RMB.ToString(), 1, (item.ID + 1).ToString(),
                           item.name, item.Describe, 10, TextData.GetText(400502), extern_info, guildName,
                           sq_cchid, rid.ToString(), level.ToString(), name, vipLv.ToString(), zid.ToString(), serverName);
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_anzhi)
                    {
                        string orderID = msg.body.DiamondorderRsp.orderid;
                        anzhiSDKSys.anzhiPay((int)(item.RMB * 100), TextData.GetText(400502), extern_info, orderID);
                    }
                    else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_dangle)
                    {
                        dangleSDKSys.danglePay(item.RMB, item.name, item.name,
                        extern_info, serverName, name, msg.body.DiamondorderRsp.dangle.orderid, zid.ToString(), rid.ToString());
                    }
					else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_OverSea_Google)
					{
						string propID = item.ProductID.ToString();
						if (item.perDayGive == 0 &&
							!VipSys.Instance.CheckProductEverBuy(item.ID) &&
							item.ID != 15)
						{
							propID += "_ext";
						}
						GoogleHandler.GoogleIabBuy(propID, msg.body.DiamondorderRsp.orderid);
					}
					else if (nPID == 17002)
					{
						// The numeric platform 17002 gets "_ext" on a first non-daily purchase and
						// orders through the Google purchase call with no region suffix.
						string propID = item.ProductID.ToString();
						if (item.perDayGive == 0 &&
							!VipSys.Instance.CheckProductEverBuy(item.ID))
						{
							propID += "_ext";
						}
						GoogleHandler.GoogleIabBuy(propID, msg.body.DiamondorderRsp.orderid);
					}
					else if (nPID == (int)TORTADOR_SDK_PLATFROM.ESP_OverSea_HuaWei)
					{
						string propID = item.ProductID.ToString();
						if (item.perDayGive == 0 &&
							!VipSys.Instance.CheckProductEverBuy(item.ID) &&
							item.ID != 15)
						{
							propID += "_ext";
						}
						// ESP_OverSea_HuaWei appends "_hw" after any "_ext", so "p6" on a first
						// purchase becomes "p6_ext_hw".
						HuaweiOverSeaSDKSys.Instance.SendPay(propID + "_hw",
							msg.body.DiamondorderRsp.huawei_us.orderid, extern_info);
					}
                    else if(nPID == (int)TORTADOR_SDK_PLATFROM.ESP_Payssion)
                    {
                        // Fills the static WebView fields, including the amount from
                        // GetRealRMBDouble in USD, opens the web view window, and then clears the
                        // Payssion flag so the next purchase uses the normal route.
                        WebView.m_api_key = Constants.GetPayssionApiKey();
                        WebView.m_secret_key = Constants.GetPayssionSecretKey();
						WebView.m_amount = item.GetRealRMBDouble();
						WebView.m_currency = "USD";
                        WebView.m_description = item.name;
                        WebView.m_order_id = msg.body.DiamondorderRsp.payssion.orderid;
                        WebView.m_pm_id = m_payssion_pmid;
                        // 这个地方要开webview
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_ui_window, true, RessType.RT_WebViewWindow);
                        SetPayssionParam(false, "");
                    }
                    else if (TortadorVersion.Instance.UseMileraSDK((ENUM_SDK_PLATFORM)nPID))
                    {
                        string orderID = msg.body.DiamondorderRsp.orderid;
                        // The pid is added to the shared extern_info JSON only for this SDK; a
                        // first non-daily purchase shows fname when it is set.
                        jDay["pid"] = nPID;
                        extern_info = jDay.ToJson();
                        string productName = item.name;
                        if (item.perDayGive == 0 &&
                            !VipSys.Instance.CheckProductEverBuy(item.ID) &&
                            !string.IsNullOrEmpty(item.fname))
                        {
                            productName = item.fname;
                        }
                        MileRaSDKSys.Pay(orderID, zid.ToString(), serverName, name, level.ToString(), rid.ToString(),
                            productName, item.RMB.ToString(), extern_info);
                    }
                    else if (nPID == (int)ENUM_SDK_PLATFORM.ESP_UMC_SDK)
                    {
                        // Callback text joins zone, pack and role ids with "s", for example
                        // "3s5s1001".
                        string callbackInfo = zid + "s" + m_lastBuyIAPID + "s" + CAccMgr.Instance.RID;
                        UMCSDKSys.Pay(item.ID, msg.body.DiamondorderRsp.orderid, callbackInfo);
                    }
                    else if (nPID == (int)ENUM_SDK_PLATFORM.ESP_MiLi_iOS)
                    {
                        // isFirstCharge uses the same first-purchase rule as the "_ext" suffix;
                        // packs 0 and 1 show their name instead of the diamond count.
                        bool isFirstCharge = false;
                        string productName = item.diamond.ToString() + "钻石";
                        if (item.perDayGive == 0 &&
                            !VipSys.Instance.CheckProductEverBuy(item.ID) &&
                            item.ID != 15)
                        {
                            isFirstCharge = true;
                        }
                        if (m_lastBuyIAPID == 0 || m_lastBuyIAPID == 1)
                        {
                            productName = item.name;
                        }
                        string orderID = msg.body.DiamondorderRsp.orderid;
                        MiLiSDKSys.Pay(item.ID.ToString(), productName, item.RMB.ToString(), orderID, extern_info, isFirstCharge);
                    }
                }

            }
            else
            {
                if (msg.head.errno == tortador.CS_ERRNO.ERRNO_PAY_ORDER_ERROR)
                {
                    // An order error replaces the wait window with an error dialog; any other
                    // error shows a short tip.
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
                    HandleErrorWindow.m_titleStr = TextData.GetText(400010);
                    HandleErrorWindow.m_contentStr = TextData.GetText(400505);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
                    WindowRoot.ShowTips("buy fail");
                }
            }
        }
        , null);
    }
    #endregion

    #region 返回后的购买信息（需要区分ios与android)
    /// <summary>
    /// Handles the server's diamond notice for every platform. It takes the pack id from the
    /// notice, looks up any saved MIRALIO serial, and a negative diamond count is treated as
    /// failure that only finishes the iOS transaction. Otherwise it reports the price, grants the
    /// pack, resets the purchase state and, on ESP_VTCVN_ios, finishes the transaction.
    /// </summary>
    public void ProcessBuyIAPCBEx(tortador.SCPackage msg)
    {
        m_lastBuyIAPID = msg.body.NotifyDiamondRsp.productid;
        int num = msg.body.NotifyDiamondRsp.diamond_num;
        
        // m_lastOrderStr keeps its previous value if no serial was saved for this pack.
        if (m_diamondSerial.ContainsKey(m_lastBuyIAPID))
        {
            m_lastOrderStr = m_diamondSerial[m_lastBuyIAPID];
        }
        // 购买失败
        if (num < 0)
        {
            FinishIosPayment(msg.body.NotifyDiamondRsp.productid, m_lastOrderStr);
            return;
        }
        CDiamond item = GetDiamondByID(m_lastBuyIAPID);
        if (item != null)
        {
            // Reporting and the grant both sit inside the TalkingData check, so the pack is
            // granted here only when that system exists.
            if (ADTalkingDataSys.Instance != null)
            {
                ADTalkingDataSys.Instance.m_nDiamonPrice = item.RMB*100;
                ADTalkingDataSys.Instance.HandlePay();
                CheckBuyDiamondSucessByType(item, msg.body.NotifyDiamondRsp.diamond_num);
            }

        }
        // The reset comes after CheckBuyDiamondSucessByType, which still reads m_lastBuyIAPID.
        m_lastBuyIAPID = -1;
        EventSys.Instance.AddEvent(EEventType.Charge_btn_Gray);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
        m_isPaying = false;
        // On MIRALIO VN iOS the store transaction is finished here, after the server notice, rather
        // than in a buy reply.
        if (TortadorVersion.Instance.GetClientCurSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTCVN_ios)
        {
            FinishIosPayment(msg.body.NotifyDiamondRsp.productid, m_lastOrderStr);
        }
    }

	//:miralio ios
	public IEnumerator HandleMiralioVnIAPBuy()
	{
		// Coroutine started by HandleBuyIAPCB on MIRALIO iOS: it posts the store receipt, serial
		// and token as JSON for verification and, when the request succeeds, finishes the iOS
		// transaction for m_lastBuyIAPID.
		if (!Constants.WITH_RELEASE_EXP)
		{
			TortaDorWindowMgr.Instance.Log("HandleMiralioVnIAPBuy");
		}
        WWWForm form = new WWWForm();
		JsonData partner_info = new JsonData();
        JsonData partner_data = new JsonData();
        int zid = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
        partner_data["zid"] = zid;
        partner_data["rid"] = CAccMgr.Instance.RID;
        // Only pack 0 sends its real id. The others send -1, in line with the MIRALIO rule in BuyIAP.
        if (m_lastBuyIAPID == 0)
        {
            partner_data["id"] = m_lastBuyIAPID;
        }
        else
        {
            partner_data["id"] = -1;
        }
        partner_data["p_id"] = (int)(TortadorVersion.Instance.GetCurrentSdkPlatform());
        partner_data["p_rand"] = UnityEngine.Random.Range(1, 100000);

        // p_date is whole seconds since the Unix epoch as a string, the same as in BuyIAP.
        TimeSpan ts = DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        partner_data["p_date"] = Convert.ToInt64(ts.TotalSeconds).ToString();

		partner_info["transaction_id"] = CSDKData.m_miralioSDKData.m_serialNumber;
        partner_info["receipt_data"] = CSDKData.m_miralioSDKData.m_reqStr;
		partner_info["partner_info"] = partner_data.ToJson();
        partner_info["access_token"] = CSDKData.m_miralioSDKData.AccessToken;
		partner_info["agency_id"] = 16;

		partner_info["device_id"] = DataEyeSys.GetIDFA();
		partner_info["api_key"] = "YOUR_API_KEY";

        Dictionary<string, string> heads = new Dictionary<string, string>();
        heads["Content-Type"] = "application/json";
        heads["Cache-Control"] = "no-cache";
		
		string verifyUrl = @"https://pay-verify.example/nqa/ndh";
        // The body is the partner_info JSON encoded with Encoding.Default and sent with the JSON
        // content-type header; the coroutine waits until the request completes.
        WWW www = new WWW(verifyUrl,
			System.Text.Encoding.Default.GetBytes(partner_info.ToJson()), heads);
        yield return www;
        // On a request error the transaction is only logged and left open; the text of a
        // successful reply is logged but not parsed.
        if (!string.IsNullOrEmpty(www.error))
        {
			if (!Constants.WITH_RELEASE_EXP)
			{
				TortaDorWindowMgr.Instance.Log(www.error);
			}
            UnityEngine.Debug.LogError(www.error);
        }
        else
        {
			if (!Constants.WITH_RELEASE_EXP)
			{
				TortaDorWindowMgr.Instance.Log(www.text);
			}
            
            UnityEngine.Debug.LogError(www.text);
            FinishIosPayment(m_lastBuyIAPID, CSDKData.m_miralioSDKData.m_serialNumber);
        }
	}

    /// <summary>
    /// Finishes the oldest queued iOS product id for bagId with the given serial. Nothing happens
    /// off iOS, for an unknown bagId or for an empty queue, so each server reply closes at most one
    /// transaction.
    /// </summary>
    private void FinishIosPayment(int bagId, string serialNumber)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (m_lastIosProductIDDic.ContainsKey(bagId))
            {
                List<string> wishProductIDList = m_lastIosProductIDDic[bagId];
                if (wishProductIDList.Count > 0)
                {
                    //ios clear transaction
                    string finishPid = wishProductIDList[0];
                    wishProductIDList.RemoveAt(0);
                    m_lastIosProductIDDic[bagId] = wishProductIDList;
                    TortadorIAPLib._PurchaseSucceed(finishPid, serialNumber);
                }
            }
        }
    }

    /// <summary>
    /// Android counterpart: removes the oldest queued product id for bagId and consumes it, except
    /// on ESP_OverSea_SamSung where it is only removed from the queue.
    /// </summary>
    private void FinishOverSeaAdIapPayment(int bagId)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (m_lastGoogleProductIDDic.ContainsKey(bagId))
            {
                List<string> wishProductIDList = m_lastGoogleProductIDDic[bagId];
                if (wishProductIDList.Count > 0)
                {
                    string finishPid = wishProductIDList[0];
                    wishProductIDList.RemoveAt(0);
                    m_lastGoogleProductIDDic[bagId] = wishProductIDList;
                    if (TortadorVersion.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_OverSea_SamSung)
                    {
                        GoogleHandler.GoogleConsume(finishPid);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Native store callback for iOS and channel stores. On success it either starts MIRALIO
    /// receipt verification or sends the platform receipt with the pack id to the server, whose
    /// reply grants the pack and finishes the iOS transaction. On failure it drops the wait window
    /// on iOS, closes a gift pack flow and clears the in-flight state.
    /// </summary>
    public void HandleBuyIAPCB(bool success)
    {
        if (success)
        {
			if (!Constants.WITH_RELEASE_EXP)
			{
				TortaDorWindowMgr.Instance.Log("HandleBuyIAPCB success");
			}
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios)
            {
                m_lastOrderStr = CSDKData.m_miralioSDKData.m_serialNumber;
                // The serial is stored per pack so ProcessBuyIAPCBEx can find it even after
                // m_lastBuyIAPID has been reset.
                if (m_diamondSerial.ContainsKey(m_lastBuyIAPID))
                {
                    m_diamondSerial[m_lastBuyIAPID] = m_lastOrderStr;
                }
                else
                {
                    m_diamondSerial.Add(m_lastBuyIAPID, m_lastOrderStr);
                }
                // MIRALIO iOS skips the game-server buy request and verifies the receipt over HTTP
                // instead. The serial is saved first so that the notification can close the right
                // transaction.
                StartCoroutine(HandleMiralioVnIAPBuy());

                return;
            }
            
            tortador.CSPackageBody netBody = new tortador.CSPackageBody();
            netBody.diamondBuyByPidReq = new tortador.CSDiamondBuyByPidReq();
            netBody.diamondBuyByPidReq.diamond_bagid = m_lastBuyIAPID;
            CDiamond item = GetDiamondByID(m_lastBuyIAPID);
            if (item == null)
            {
                return;
            }
            // Each platform group fills its own receipt fields; any other platform falls to
            // default and sends the request with only the bag id.
            switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
            {
                case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
                case ENUM_SDK_PLATFORM.ESP_MSDK_byz:
                case ENUM_SDK_PLATFORM.ESP_MSDK_bayws:
                case ENUM_SDK_PLATFORM.ESP_MSDK_byzhan:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dfzr:
                case ENUM_SDK_PLATFORM.ESP_MSDK_banyws:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dzcf:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dsfm:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dzfml:
                case ENUM_SDK_PLATFORM.ESP_MSDK_ldyxtt:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dzcs:
                case ENUM_SDK_PLATFORM.ESP_MSDK_qtzb:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dxt:
                case ENUM_SDK_PLATFORM.ESP_YSDK_DFWS_OL:
                case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_YYB:
                    netBody.diamondBuyByPidReq.p_id = (int)TortadorVersion.Instance.GetCurrentSdkPlatform();
                    netBody.diamondBuyByPidReq.yyb_pay = new tortador.yyb_payInfo();
                    netBody.diamondBuyByPidReq.yyb_pay.openid = CSDKData.m_MSDKData.m_openID;
                    netBody.diamondBuyByPidReq.yyb_pay.openkey = CSDKData.m_MSDKData.m_openKey;
                    netBody.diamondBuyByPidReq.yyb_pay.pay_token = CSDKData.m_MSDKData.m_payToken;
                    netBody.diamondBuyByPidReq.yyb_pay.pfkey = CSDKData.m_MSDKData.m_pfKey;
                    netBody.diamondBuyByPidReq.yyb_pay.pf = CSDKData.m_MSDKData.m_pf;
                    netBody.diamondBuyByPidReq.pay_way = CSDKData.m_MSDKData.m_PayChannelName;
                    break;
                case ENUM_SDK_PLATFORM.ESP_LantaVex:
                case ENUM_SDK_PLATFORM.ESP_IOSRongYao:
                case ENUM_SDK_PLATFORM.ESP_LantaVexHD:
                case ENUM_SDK_PLATFORM.ESP_JP_iOS:
                    netBody.diamondBuyByPidReq.p_id = (int)TortadorVersion.Instance.GetCurrentSdkPlatform();
                    netBody.diamondBuyByPidReq.ios_pay = new tortador.ios_payInfo();
                    netBody.diamondBuyByPidReq.ios_pay.Serialnumber = CSDKData.m_LantaVexSDKData.m_serialNumber;
                    netBody.diamondBuyByPidReq.ios_pay.ReqStr = CSDKData.m_LantaVexSDKData.m_reqStr;
                    netBody.diamondBuyByPidReq.orderid = CSDKData.m_LantaVexSDKData.m_serialNumber;

                    // For these iOS stores the TalkingData payment report is made before the
                    // server confirms.
                    ADTalkingDataSys.Instance.m_strTalkDataOrderId = CSDKData.m_LantaVexSDKData.m_serialNumber;
                    ADTalkingDataSys.Instance.m_nDiamonPrice = item.RMB * 100;
                    ADTalkingDataSys.Instance.HandlePay();

                    break;
                case ENUM_SDK_PLATFORM.ESP_p1767:
                case ENUM_SDK_PLATFORM.ESP_p1767_mc:
                case ENUM_SDK_PLATFORM.ESP_p1767ios:
                    netBody.diamondBuyByPidReq.p_id = (int)TortadorVersion.Instance.GetCurrentSdkPlatform();
                    netBody.diamondBuyByPidReq.yqyx_pay = new tortador.yqyx_payInfo();
                    int userID = 0;
                    // If the stored user id text is not a number, userID stays 0 and is still
                    // sent.
                    if (!Int32.TryParse(CSDKData.m_p1767SDKData.userid, out userID))
                    {
                        Debug.Log("m_p1767SDKData: cant't parse!");
                    }
                        
                    netBody.diamondBuyByPidReq.yqyx_pay.userID = userID;
                    netBody.diamondBuyByPidReq.yqyx_pay.authCode = CSDKData.m_p1767SDKData.authCode;
                    netBody.diamondBuyByPidReq.yqyx_pay.googleOrderID = CSDKData.m_p1767SDKData.googleOrderID;

                    netBody.diamondBuyByPidReq.orderid = CSDKData.m_p1767SDKData.OrderID;
                    break;
                case ENUM_SDK_PLATFORM.ESP_OverSea_IOS:
                case ENUM_SDK_PLATFORM.ESP_Arab_IOS:
                case ENUM_SDK_PLATFORM.ESP_ME_IOS:
                case ENUM_SDK_PLATFORM.ESP_TuErQi_IOS:
                case ENUM_SDK_PLATFORM.ESP_Russia_IOS:
                    netBody.diamondBuyByPidReq.p_id = (int)TortadorVersion.Instance.GetCurrentSdkPlatform();
                    netBody.diamondBuyByPidReq.ios_pay = new tortador.ios_payInfo();
                    netBody.diamondBuyByPidReq.ios_pay.Serialnumber = CSDKData.m_overSeaData.m_serialNumber;
                    netBody.diamondBuyByPidReq.ios_pay.ReqStr = CSDKData.m_overSeaData.m_reqStr;
                    netBody.diamondBuyByPidReq.orderid = CSDKData.m_overSeaData.m_serialNumber;
                    break;
                default:
                    break;
            }
            // The success callback grants, resets and then finishes the transaction; the error
            // callback always clears the busy state.
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_BUY_PID, netBody,
                delegate(tortador.SCPackage msg)
                {
                    AppsFlyerMgr.AFPurchaseEvent(item.RMB.ToString(), CAccMgr.Instance.RID.ToString(), GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid.ToString(),"1", item.ProductID);

                    CDiamond torID = GetDiamondByID(m_lastBuyIAPID);
					Log("diamond buy pid suc");
                    CheckBuyDiamondSucessByType(torID);
                    m_lastBuyIAPID = -1;
                    EventSys.Instance.AddEvent(EEventType.Charge_btn_Gray);
                    m_isPaying = false;
                    if ((TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVex
						|| TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVexHD
                        || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IOSRongYao)
                        || TortadorVersion.Instance.CheckIsOverSeaiOS())
                    {
                        // The serial and bag id are read from the request, because m_lastBuyIAPID
                        // is already -1 at this point.
                        FinishIosPayment(netBody.diamondBuyByPidReq.diamond_bagid, netBody.diamondBuyByPidReq.ios_pay.Serialnumber);
                    }
                },
                true,
                delegate(tortador.SCPackage msg)
                {
                    EventSys.Instance.AddEvent(EEventType.Charge_btn_Gray);
                    m_isPaying = false;
					Log("buy error: "+msg.head.errno);
                    // A repeat-buy error still finishes the iOS transaction, because the server
                    // has already counted it, and closes a gift pack flow with its record removed.
                    if (msg.head.errno == tortador.CS_ERRNO.ERRNO_DIAMOND_REAPEAT_BUY)
                    {
                        if ((TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVex
							|| TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVexHD
                            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IOSRongYao)
                            || TortadorVersion.Instance.CheckIsOverSeaiOS())
                        {
                            FinishIosPayment(netBody.diamondBuyByPidReq.diamond_bagid, netBody.diamondBuyByPidReq.ios_pay.Serialnumber);
                        }
                        if (IsRMBGifPackage(m_lastBuyIAPID))
                        {
                            BuyGiftPackageFinish(false, m_lastBuyIAPID, m_RMBGift_clientID, true);
                        }
                    }
                    else
                    {
                        if (IsRMBGifPackage(m_lastBuyIAPID))
                        {
                            BuyGiftPackageFinish(false, m_lastBuyIAPID, m_RMBGift_clientID);
                        }
                    }
                });
        }
        else
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
            }
			Log("diamond buy pid Fail");
            if (IsRMBGifPackage(m_lastBuyIAPID))
            {
                BuyGiftPackageFinish(false, m_lastBuyIAPID, m_RMBGift_clientID, true);
            }
            m_lastBuyIAPID = -1;
            EventSys.Instance.AddEvent(EEventType.Charge_btn_Gray);
            m_isPaying = false;
        }
    }
    #endregion

    /// <summary>
    /// The body is empty, so every Log call in this class produces no output; IAPLog writes through
    /// the window manager instead.
    /// </summary>
    public static void Log(string log)
    {
    }

    /// <summary>
    /// Chooses how a confirmed pack is granted. Outside pre-publish, a level gift (TriggerLevel
    /// above 0) shows its reward window and a gift pack finishes through Lua. Otherwise the gift
    /// record is dropped and DiamondChargeWindow.OnChargeFinish runs with m_lastBuyIAPID, so
    /// callers must call this before resetting that field.
    /// </summary>
    private void CheckBuyDiamondSucessByType(CDiamond diamondItem, int diamondNum = 0)
    {
        if (diamondItem.TriggerLevel > 0 && !TortadorVersion.Instance.CheckIsPrePublish())
        {
            RewardItem cardIcon = new RewardItem(diamondItem.LevelGiftID, 1);
            List<RewardItem> cardList = new List<RewardItem>();
            cardList.Add(cardIcon);
            // The level event fires only when the player confirms the reward window.
            HandleTaskResultWindow.m_okCallBack = delegate(object p1, object p2)
            {
                EventSys.Instance.AddEvent(EEventType.LevelSpecialBuySuccess, diamondItem.TriggerLevel);
            };

            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", cardList));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);

            AwardItemSys.Instance.CheckPopupWindow(diamondItem.LevelGiftID, TimerSys.Instance.GetCurrentDateTime());
        }
        else if (IsRMBGifPackage(diamondItem.ID) && !TortadorVersion.Instance.CheckIsPrePublish())
        {
            Log("giftPack finish");
            BuyGiftPackageFinish(true, diamondItem.ID, m_RMBGift_clientID);
        }
        else
        {
            // 通知充值成功标记，包括ios（内购->发服务器->返回客户端）
            if (IsRMBGifPackage(diamondItem.ID))
            {
                Log("giftPack pre");
                RMBStoreRecord.Instance.RemoveBuyID(diamondItem.ID);
            }
            DiamondChargeWindow.OnChargeFinish(m_lastBuyIAPID, diamondNum);
        }
    }

    /// <summary>
    /// Linear search over the pack table for the row whose ProductID matches exactly, with suffixes
    /// not stripped; null if the table or a match is missing.
    /// </summary>
    private zenrelin.DiamondInfo GetTableDataByProductID(string productID)
    {
        Dictionary<object, ProtoBuf.IExtensible> resTable = ResourceSys.Instance.GetTable<zenrelin.ResDiamondList>();
        if (resTable == null)
        {
            return null;
        }
        foreach (KeyValuePair<object, ProtoBuf.IExtensible> kv in resTable)
        {
            ProtoBuf.IExtensible obj = kv.Value;
            zenrelin.DiamondInfo item = CIAPSys.GetDiamondInfoByDiamondVer(obj as zenrelin.DiamondVer);
            if (item != null && item.ProductID == productID)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Takes the wait window down after returning to the game while a payment is marked as in
    /// flight; m_isPaying itself is left for the purchase callbacks.
    /// </summary>
    void HandleBackToGame()
    {
        if (m_isPaying)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
        }
    }

    /// <summary>
    /// Fetches the bought-pack list once. The flag is set only in the reply, so calls made before
    /// the reply arrives send the request again.
    /// </summary>
    void InitData()
    {
        if (m_hasInit)
            return;
        CNetSendOption option = new CNetSendOption((int)CNetSys.EnumTimeSendType.ETST_VERY_HIGH, true, 8000);

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_UIINFO, null, delegate(tortador.SCPackage msg)
        {
            m_hasBoughtIDLs = msg.body.DiamondUIinfoRsp.f_indexs;
            m_hasInit = true;
        }, null, true, false, option);
    }

    /// <summary>
    /// The balance is pay_coin divided by 10 with integer division, so 1865 becomes 186; AutoSelect
    /// then builds a group for it.
    /// </summary>
    void HandleCheckRsp(tortador.SCDiamondCheckRsp data)
    {
        m_leftMoney = data.pay_coin / 10;
        Log("m_leftMoney = " + m_leftMoney);
        AutoSelect();
    }

    /// <summary>
    /// Looks for a group of 1, 2, 3 and then 4 packs whose prices add up exactly to m_leftMoney and
    /// stops at the first size that works, leaving that group in m_bestGroup. A balance of 0 or
    /// less returns false without touching m_bestGroup.
    /// </summary>
    public bool AutoSelect()
    {        
        if (m_leftMoney > 0)
        {
            for (int i = 1; i < 5; ++i)
            {
                if (AutoSelectGroup(i))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Clears m_bestGroup and returns false; the price list it creates is never filled or searched.
    /// </summary>
    public bool DPAutoSelect()
    {
        List<IDAndNum> diamonds = new List<IDAndNum> ();
        for (int i = 0; i < m_diamondInfoLs.Count; ++i)
        {
            IDAndNum iAndn = new IDAndNum();
            iAndn.id = m_diamondInfoLs[i].ID;
            iAndn.num = Instance.GetDiamondByID(m_diamondInfoLs[i].ID).RMB;
        }
        List<int> resLs = new List<int>();
        diamonds.Sort(delegate(IDAndNum entry1, IDAndNum entry2) {
            return entry1.num - entry2.num;
        });
        m_bestGroup.Clear();
        return false;
    }

    /// <summary>
    /// Explores remainders starting at leftMoney, taking the largest pending remainder from the
    /// sorted queue each round and subtracting prices from the highest index down. parent records
    /// which price index first produced each remainder, so when a remainder reaches 0 the counts in
    /// outList are rebuilt by walking back up through parent.
    /// </summary>
    bool DPSelect(int leftMoney, List<IDAndNum> diamonds, List<int> outList)
    {
        // {number:id}
        SortedList queue = new SortedList();
        // {number:index}
        Dictionary<int, int> parent = new Dictionary<int, int>();

        queue.Add(leftMoney, leftMoney);
        parent.Add(leftMoney, -1);

        for (int i = 0; i <= diamonds.Count; ++i)
        {
            outList.Add(0);
        }

        while (true)
        {
            if (queue.Count == 0)
            {
                return false;
            }
            int m = (int)queue.GetByIndex(queue.Count - 1);
            queue.RemoveAt(queue.Count - 1);
            for (int i = diamonds.Count - 1; i >= 0; --i)
            {
                int num = m - diamonds[i].num;
                if (num < 0)
                {
                    // recover and continue
                    break;
                }
                else if (num == 0)
                {
                    // recover process
                    int j = m;
                    ++outList[i];
                    while (parent.ContainsKey(j) && parent[j] != -1)
                    {
                        ++outList[parent[j]];
                        j += diamonds[parent[j]].num;
                    }
                    return true;
                }
                else
                {
                    if (!parent.ContainsKey(num))
                    {
                        parent[num] = i;
                        queue.Add(num, num);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the id and price list from m_diamondInfoLs, sorts it by ascending price, clears
    /// m_bestGroup and asks MathSelect for counts that spend m_leftMoney exactly, writing them into
    /// m_bestGroup on success.
    /// </summary>
    public bool MathAutoSelect()
    {
        List<IDAndNum> diamonds = new List<IDAndNum>();
        for (int i = 0; i < m_diamondInfoLs.Count; ++i)
        {
            IDAndNum iAndn = new IDAndNum();
            iAndn.id = m_diamondInfoLs[i].ID;
            iAndn.num = Instance.GetDiamondByID(m_diamondInfoLs[i].ID).RMB;
            diamonds.Add(iAndn);
        }
        List<int> reyLs = new List<int>();
        // The comparison subtracts prices, so cheaper packs sort first.
        diamonds.Sort(delegate(IDAndNum entry1, IDAndNum entry2) {
            return entry1.num - entry2.num;
        });
        m_bestGroup.Clear();
        if (MathSelect(m_leftMoney, diamonds, reyLs))
        {
            for (int i = 0; i < reyLs.Count; ++i)
            {
                m_bestGroup.Add(diamonds[diamonds.Count - i - 1].id, reyLs[i]);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds minRate as the running least common multiple of the sorted prices, then runs CanCost
    /// from the most expensive pack downward and logs each id, price and count on success.
    /// </summary>
    bool MathSelect(int leftMoney, List<IDAndNum> diamonds, List<int> outNumList)
    {
        List<int> minRate = new List<int>();
        minRate.Add(diamonds[0].num);
        for (int i = 1; i < diamonds.Count; ++i)
        {
            minRate.Add(GetMinRate(diamonds[i].num, minRate[minRate.Count - 1]));
        }
        if (CanCost(diamonds, minRate, leftMoney, diamonds.Count - 1, outNumList))
        {
            for (int i = 0; i < outNumList.Count; ++i)
            {
                Debug.Log("id:" + diamonds[diamonds.Count - i - 1].id + " RMB:" + diamonds[diamonds.Count - i - 1].num + " num:" + outNumList[i]);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Tries counts of diamonds[index] from the most that fit down to 0 and recurses into the
    /// cheaper packs with what is left. Counts are appended as the recursion unwinds, deepest index
    /// first. Example: prices 6, 30, 98 and 134 left: one 98 leaves 36, one 30 leaves 6, one 6
    /// leaves 0, giving [1, 1, 1].
    /// </summary>
    bool CanCost(List<IDAndNum> diamonds, List<int> minRate, int leftMoney, int index, List<int> outNumList)
    {
        for (int i = leftMoney / diamonds[index].num; i >= 0; --i)
        {
            if (leftMoney - i * diamonds[index].num == 0)
            {
                outNumList.Add(i);
                return true;
            }
            else
            {
                if (index > 0 && CanCost(diamonds, minRate, leftMoney - i * diamonds[index].num, index - 1, outNumList))
                {
                    outNumList.Add(i);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Least common multiple via Euclid's greatest common divisor: 6 and 4 give 24 / 2 = 12. Equal
    /// inputs return the input.
    /// </summary>
    int GetMinRate(int num1, int num2)
    {
        int x, y;
        if (num1 > num2)
        {
            x = num1;
            y = num2;
        }
        else if (num1 < num2)
        {
            x = num2;
            y = num1;
        }
        else
        {
            return num1;
        }
        int mul = x * y;
        int r = 0;
        while (y != 0)
        {
            r = x % y;
            x = y;
            y = r;
        }
        return mul / x;
    }
    /// <summary>
    /// Enumerates every ordered choice of buyProductNum packs, gift packs excluded, by reading j as
    /// digits in base lsTemp.Count, and returns true at the first choice whose total equals
    /// m_leftMoney. Example with 3 packs and 2 picks: j = 5 gives digits 1 and 2, that is one of
    /// pack[1] and one of pack[2].
    /// </summary>
    bool AutoSelectGroup(int buyProductNum)
    {
        List<zenrelin.DiamondInfo> lsTemp = new List<zenrelin.DiamondInfo>();
        for (int i = 0; i < m_diamondInfoLs.Count; ++i)
        {
            if (!IsRMBGifPackage(m_diamondInfoLs[i].ID))
            {
                lsTemp.Add(m_diamondInfoLs[i]);
            }
        }

        int secIndex = 0;
        // The number of choices grows as count to the power buyProductNum: 10 packs and 4 picks
        // means 10000 groups.
        int max = (int)Mathf.Pow(lsTemp.Count, buyProductNum);
        for (int j = 0; j < max; ++j)
        {
            secIndex = j;
            // m_bestGroup is rebuilt for every choice, so on failure it holds the last choice
            // tried.
            m_bestGroup.Clear();
            for (int i = buyProductNum - 1; i >= 0; --i)
            {
                int basic = (int)Mathf.Pow(lsTemp.Count, i);
                int curIndex = secIndex / basic;
                int id = lsTemp[curIndex].ID;
                if (m_bestGroup.ContainsKey(id))
                {
                    int num = m_bestGroup[id];
                    m_bestGroup[id] = num + 1;
                }
                else
                {
                    m_bestGroup.Add(id, 1);
                }
                secIndex -= basic * curIndex;
            }
            if (CheckCanBuy(m_bestGroup))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Totals money, diamonds and bonus diamonds for a selection and reports whether the money
    /// equals m_leftMoney. Example: 3 of a pack priced 30 with 60 diamonds, first bonus 60 and
    /// normal bonus 6, not yet bought: 90 money, 120 + 66 * 2 = 252 diamonds, 60 + 12 = 72 bonus.
    /// Unknown ids and zero counts are skipped.
    /// </summary>
    public bool CheckCanBuy(out int totalMoney, out int totalDiamond, out int rewardDiamond, Dictionary<int, int> selectDic)
    {
        totalMoney = 0;
        totalDiamond = 0;
        rewardDiamond = 0;
        foreach (KeyValuePair<int, int> kv in selectDic)
        {
            CDiamond diamondInfo = GetDiamondByID(kv.Key);
            if (diamondInfo != null && kv.Value != 0)
            {
                int num = kv.Value;
                totalMoney += diamondInfo.RMB * num;
                if (kv.Value>1 && !m_hasBoughtIDLs.Contains(kv.Key))
                {
                    totalDiamond += diamondInfo.diamond + diamondInfo.fRewardnum;
                    rewardDiamond += diamondInfo.fRewardnum;
                    num -= 1;
                }
                totalDiamond += (diamondInfo.diamond + diamondInfo.norRewardnum) * num;
                rewardDiamond += diamondInfo.norRewardnum * num;
            }
        }
        return totalMoney == m_leftMoney;
    }

    /// <summary>
    /// Prices come from m_IDToMoney, so ids missing there add nothing to the total.
    /// </summary>
    bool CheckCanBuy(Dictionary<int, int> selectDic)
    {
        int totalMoney = 0;
        foreach (var kv in selectDic)
        {
            if (m_IDToMoney.ContainsKey(kv.Key))
            {
                totalMoney += m_IDToMoney[kv.Key] * kv.Value;
            }
        }
        return totalMoney == m_leftMoney;
    }
    /// <summary>
    /// Runs only while m_IDToMoney is empty: for each table row with a row for the current region
    /// and language, records its price and keeps the row in m_diamondInfoLs. When two rows share an
    /// id, the first one is kept.
    /// </summary>
    void InitIDToMoneyDic()
    {
        if (m_IDToMoney.Count == 0)
        {
            
            m_diamondInfoLs.Clear();
            Dictionary<object, ProtoBuf.IExtensible> goodsTable = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResDiamondList>();
            foreach (KeyValuePair<object, ProtoBuf.IExtensible> kv in goodsTable)
            {
                zenrelin.DiamondInfo info = GetDiamondInfoByDiamondVer((zenrelin.DiamondVer)kv.Value);
                if (info == null)
                {
                    continue;
                }
                CDiamond item = new CDiamond(info);
                if (!m_IDToMoney.ContainsKey(item.ID))
                {
                    m_IDToMoney.Add(item.ID, item.RMB);
                    m_diamondInfoLs.Add(GetDiamondInfoByDiamondVer((zenrelin.DiamondVer)kv.Value));
                }
            }
        }
    }

    /// <summary>
    /// Expands the selection into one bag id per unit, so {3: 2, 5: 1} sends 3, 3 and 5 with the
    /// MSDK login fields. On success the balance is zeroed, cb runs and the success window opens;
    /// on error m_needCheck is set so the next CheckHasLeftMoney tries again.
    /// </summary>
    public void ReBuyIAP(Dictionary<int, int> selectDic, NetMsgCallBack cb)
    {
        tortador.CSPackageBody netBody = new tortador.CSPackageBody();
        netBody.diamondReBuyReq = new tortador.CSDiamondReBuyReq();
        
        foreach (var kv in selectDic)
        {
            for (int i = 0; i < kv.Value; ++i)
            {
                netBody.diamondReBuyReq.diamond_bags.Add(kv.Key);
            }
        }
        CMSDKData md = CSDKData.m_MSDKData;

        netBody.diamondReBuyReq.p_id = (int)TortadorVersion.Instance.GetCurrentSdkPlatform();
        netBody.diamondReBuyReq.yyb_pay = new tortador.yyb_payInfo();
        netBody.diamondReBuyReq.yyb_pay.openid = md.m_openID;
        netBody.diamondReBuyReq.yyb_pay.openkey = md.m_openKey;
        netBody.diamondReBuyReq.yyb_pay.pay_token = md.m_payToken;
        netBody.diamondReBuyReq.yyb_pay.pfkey = md.m_pfKey;
        netBody.diamondReBuyReq.yyb_pay.pf = md.m_pf;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_REBUY, netBody, delegate(tortador.SCPackage msg)
        {
            m_leftMoney = 0;
            cb(msg);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge_succese_ui_window, true, RessType.RT_DialogWindowShade);
            Log(" Diamond_rebuy suc");
        }, delegate()
            {
                m_needCheck = true;
                Log(" Diamond_rebuy error");
            }
        );
    }

    /// <summary>
    /// Asks the server whether this pack may be bought again and runs sucCb only on a success
    /// reply; no error handler is passed, so a refusal just never calls sucCb.
    /// </summary>
    public void CheckCanBuy(int diamondID, Action sucCb)
    {
        tortador.CSPackageBody netBody = new tortador.CSPackageBody();
        netBody.diamondrepeatedReq = new tortador.CSDiamondRepeatedReq();
        netBody.diamondrepeatedReq.id = diamondID;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_REPEATE, netBody, delegate(tortador.SCPackage msg)
        {
            sucCb();
        });
    }

    /// <summary>
    /// True only for the MSDK and YSDK platform family, the one whose balance CheckHasLeftMoney
    /// queries.
    /// </summary>
    public bool CheckNeedCheck()
    {
        switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
            case ENUM_SDK_PLATFORM.ESP_MSDK_byz:
            case ENUM_SDK_PLATFORM.ESP_MSDK_bayws:
            case ENUM_SDK_PLATFORM.ESP_MSDK_byzhan:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dfzr:
            case ENUM_SDK_PLATFORM.ESP_MSDK_banyws:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dzcf:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dsfm:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dzfml:
            case ENUM_SDK_PLATFORM.ESP_MSDK_ldyxtt:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dzcs:
            case ENUM_SDK_PLATFORM.ESP_MSDK_qtzb:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dxt:
            case ENUM_SDK_PLATFORM.ESP_YSDK_DFWS_OL:
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_YYB:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the platform price of the first pack with this TriggerLevel (Android price on
    /// Android, iOS price elsewhere), or 0 when no pack matches.
    /// </summary>
    public int GetLevelSpecialGiftBagCostByLevel(int level)
    {
        for (int i = 0; i < m_diamondInfoLs.Count; ++i)
        {
            if (m_diamondInfoLs[i].TriggerLevel == level)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    return m_diamondInfoLs[i].AZ.RMB;
                }
                else
                {
                    return m_diamondInfoLs[i].IOS.RMB;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Finds the pack for this level (the last match in the list wins), asks the server whether the
    /// player may buy, and on success starts the purchase with SendBuyDiamond; server errors are
    /// ignored.
    /// </summary>
    public void CheckDiamondItemCanBuy(int level)
    {
        int id = 0;
        for (int i = 0; i < m_diamondInfoLs.Count; ++i)
        {
            if (m_diamondInfoLs[i].TriggerLevel == level)
            {
                id = m_diamondInfoLs[i].ID;
            }
        }
        CDiamond item = GetDiamondByID(id);
        if (item == null)
        {
            return;
        }
        WindowRoot.SendNetRequest_GetCode(tortador.CS_CMD.CS_LOGIC_CMD_PLAYER_CAN_BUY, null, delegate(tortador.SCPackage msg)
        {
            SendBuyDiamond(item);
        },
        delegate(tortador.CS_ERRNO err)
        {
        }, true, false, true);
    }

    /// <summary>
    /// Gift pack entry point: shows the wait window and asks the server whether this pack may be
    /// bought. Only on success is clientID stored and the purchase started; on refusal the Lua side
    /// is told the buy failed.
    /// </summary>
    public void SendBuyRMBGiftPackage(int clientID, int diamondID)
    {
        CDiamond item = GetDiamondByID(diamondID);
        if (item == null)
        {
            return;
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true);
        tortador.CSPackageBody netBody = new tortador.CSPackageBody();
        netBody.playerCanBuyReq = new tortador.CSPlayerCanBuyReq();
        netBody.playerCanBuyReq.id = diamondID;
        
        WindowRoot.SendNetRequest_GetCode(tortador.CS_CMD.CS_LOGIC_CMD_PLAYER_CAN_BUY, netBody, delegate(tortador.SCPackage msg)
        {
            Log("check can buy suc:" + clientID);
            m_RMBGift_clientID = clientID;
            SendBuyDiamond(item);
        },
        delegate(tortador.CS_ERRNO err)
        {
            Log("check can buy error:" + err);
            BuyGiftPackageFinish(false, diamondID, clientID);
        });
    }

    /// <summary>
    /// Takes the wait window down and reports 1 or 0 with the pack id to the Lua FinishBuy hook;
    /// the purchase record is removed on success or when removeRecord is set, and kept otherwise
    /// for CheckHasLeftMoney to match later.
    /// </summary>
    void BuyGiftPackageFinish(bool suc, int diamondID, int clientID, bool removeRecord = false)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
        int res = suc ? 1 : 0;
        if (removeRecord || suc)
        {
            RMBStoreRecord.Instance.RemoveBuyID(diamondID);
        }
        Log("gifpackage finish res = " + res);
        WindowBaseLua.m_luaMgr.CallLuaFunction("activity_RMBStoreSys.FinishBuy", res, diamondID);
    }

    public static void IAPLog(string log)
    {
        TortaDorWindowMgr.Instance.Log(log);
    }

    /// <summary>
    /// Inclusive on both ends: with the defaults, ids 20 and 50 are gift packs and 51 is not.
    /// </summary>
    public bool IsRMBGifPackage(int id)
    {
        return m_RMBGift_BaseID <= id && id <= m_RMBGift_EndID;
    }

    /// <summary>
    /// Looks up the pack, waits for the server's can-buy answer and then continues with the
    /// CDiamond overload; unknown ids return silently and a refusal is only logged.
    /// </summary>
    public void SendBuyDiamond(int id, Action cb = null)
    {
        CDiamond item = GetDiamondByID(id);
        if (item == null)
        {
            return;
        }
        WindowRoot.SendNetRequest_GetCode(tortador.CS_CMD.CS_LOGIC_CMD_PLAYER_CAN_BUY, null, delegate(tortador.SCPackage msg)
        {
            SendBuyDiamond(item, cb);
        }
        , delegate(tortador.CS_ERRNO err)
        {
            Debug.LogError("CS_LOGIC_CMD_PLAYER_CAN_BUY return " + err);
        }, true, false, true);
    }

    /// <summary>
    /// Main buy entry once the server allows the purchase. It refuses when the server config
    /// disallows payment, records gift packs, blocks pack 1 by monthly-card state, and then routes
    /// by platform: MIRALIO, SMT and Android through BuyIAP, p1767 iOS and native iOS through the
    /// store with a built product id, and the Windows editor through a GM command. cb runs before
    /// the purchase starts.
    /// </summary>
    public void SendBuyDiamond(CDiamond diamondItem, Action cb = null)
    {
        if (!CSvrConfigSys.Instance.m_canPay)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(192204);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
            return;
        }
        if (IsRMBGifPackage(diamondItem.ID))
        {
            Log("add gift package record");
            // The gift pack is recorded before paying, so CheckHasLeftMoney can still match it if
            // the purchase is interrupted.
            RMBStoreRecord.Instance.AddBuyID(diamondItem.ID);
        }

		string PurchaseIdentify = "";

        // Pack 1 is refused when the monthly-card state from VipSys is above 3, except in
        // pre-publish builds.
        if (1 == diamondItem.ID && VipSys.Instance.GetYueKaState() > 3 && !TortadorVersion.Instance.CheckIsPrePublish())
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(7214);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
            return;
        }
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_android)
        {
            if (cb != null)
            {
                cb();
            }
            if (diamondItem.ID == 0)
            {
                CheckCanBuy(diamondItem.ID, delegate { 
                    Instance.BuyIAP(diamondItem.ID, 0); 
                });
            }
            else
            {
                Instance.BuyIAP(diamondItem.ID, 0);
            }
        }
        else if(TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios)
        {
            if (cb != null)
            {
                cb();
            }
            Instance.m_lastBuyIAPID = diamondItem.ID;
            
            Debug.Log("ready to purchase " + diamondItem.ProductID);
            PurchaseIdentify = diamondItem.ProductID;
            // On p1767 iOS only a first purchase of a plain pack, with no daily gift, no level
            // trigger and not a gift pack, gets "_ext".
            if (diamondItem.perDayGive == 0 && 
				!VipSys.Instance.CheckProductEverBuy(diamondItem.ID) && 
                diamondItem.TriggerLevel == 0 &&
                !IsRMBGifPackage(diamondItem.ID))
            {
                PurchaseIdentify += "_ext";
            }
            // Packs 0 and 1 (when Product1IsYueka holds) wait for the repeated-purchase check
            // before the store is opened.
            if (diamondItem.ID == 0 || (diamondItem.ID == 1 && Instance.Product1IsYueka()))
            {
                CheckCanBuy(diamondItem.ID, delegate {
                    p1767SDKSys.purchase(PurchaseIdentify);
                });
            }
			else
			{
				p1767SDKSys.purchase(PurchaseIdentify);
			}
            Debug.Log("can purchase " + diamondItem.ProductID);

            // 一段时间屏蔽点击
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, RessType.RT_WaitWindowShade);
        }
        else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP)
        {
            if (cb != null)
            {
                cb();
            }
            // && binds tighter than ||, so this condition matches the parenthesized form used by
            // the other branches.
            if (diamondItem.ID == 0 || diamondItem.ID == 1 && Instance.Product1IsYueka())
            {
                CheckCanBuy(diamondItem.ID, delegate
                {
                    Instance.BuyIAP(diamondItem.ID, 0);
                });
            }
            else
            {
                Instance.BuyIAP(diamondItem.ID, 0);
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (cb != null)
            {
                cb();
            }
            // These iOS SDKs take the BuyIAP route; every other iOS build calls the native store
            // directly and leaves m_isPaying unset.
            if (TortadorVersion.Instance.UseMileraSDK(TortadorVersion.Instance.GetCurrentSdkPlatform())
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_YiJie_iOS
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MiLi_iOS)
            {
                Instance.BuyIAP(diamondItem.ID, 0);
            }
            else
            {
                Instance.m_lastBuyIAPID = diamondItem.ID;
                PurchaseIdentify = diamondItem.ProductID;
                // When the native library reports that purchases are unavailable, nothing is
                // bought and no error is shown.
                if (TortadorIAPLib._CanPurchase())
                {
                    if (diamondItem.perDayGive == 0 
						&& !VipSys.Instance.CheckProductEverBuy(diamondItem.ID) 
                        && diamondItem.TriggerLevel == 0 
                        && diamondItem.HideRelease != 1 
                        && !IsRMBGifPackage(diamondItem.ID))
                    {
                        // Overseas pack 15 never gets "_ext", in line with InitIapProduct, which
                        // registers no first-charge product for it overseas.
                        if (!LocalSys.Instance.IsOverSea() || diamondItem.ID != 15)
                        {
                            PurchaseIdentify += "_ext";
                        }
                    }
                    // "_hd" and "_tr" are exclusive; the Arab, ME and Russia suffixes are added
                    // after them. Example: release Arab iOS build, first purchase of "p6" gives
                    // "p6_ext_ar", which SetIDByProductID later strips back to "p6".
                    if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVexHD || !Constants.WITH_RELEASE_EXP)
                    {
                        PurchaseIdentify += "_hd";
                    }
                    else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TuErQi_IOS)
                    {
                        PurchaseIdentify += "_tr";
                    }
                    if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Arab_IOS)
                    {
                        PurchaseIdentify += "_ar";
                    }
                    if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_ME_IOS)
                    {
                        PurchaseIdentify += "_me";
                    }
                    if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Russia_IOS)
                    {
                        PurchaseIdentify += "_russ";
                    }
                    TortadorIAPLib._BuyIAP(PurchaseIdentify);
                }
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (cb != null)
            {
                cb();
            }
            if (diamondItem.ID == 0 || (diamondItem.ID == 1 && Instance.Product1IsYueka()))
            {
                CheckCanBuy(diamondItem.ID, delegate
                {
                    Instance.BuyIAP(diamondItem.ID, 0);
                });
            }
            else
            {
                Instance.BuyIAP(diamondItem.ID, 0);
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // In the editor a GM "buy_diamond" command stands in for the store; its reply grants
            // the pack with the pack's own diamond count.
            tortador.CSPackageBody netBody = new tortador.CSPackageBody();
            netBody.gmExecute = new tortador.CSGMExecute();
            netBody.gmExecute.cmd = "buy_diamond";
            netBody.gmExecute.args = diamondItem.ID.ToString();

			Instance.m_lastBuyIAPID = diamondItem.ID;
            WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_GM, netBody,
                delegate(tortador.SCPackage msg)
                {
                    CDebug.Log("GM SendMessage success!");
                    CheckBuyDiamondSucessByType(diamondItem, diamondItem.diamond);
                }
                
                );
        }
    }

    /// <summary>
    /// Chooses whether the next ESP_Arab_Google purchase orders through Payssion and with which
    /// payment method id; SendMsgDiamonOrder clears both after opening the web view or on a null
    /// reply.
    /// </summary>
    public void SetPayssionParam(bool is_payssion, string pm_id)
    {
        m_is_payssion = is_payssion;
        m_payssion_pmid = pm_id;
    }

    public bool GetIsPayssionPay()
    {
        return m_is_payssion;
    }

    public static void ReStoreIOS()
    {
    }

    /// <summary>
    /// Parses "id;shownPrice;other;..." in groups of three and keeps id to shown price;
    /// "a;$1;x;b;$2;y" gives a -&gt; $1 and b -&gt; $2, and an incomplete trailing group is
    /// ignored. Once filled, later calls are ignored, and an id repeated within one string makes
    /// Dictionary.Add throw.
    /// </summary>
    public void SaveGoogleProductPriceInfo(string msg)
    {
        if (m_googleProductPriceInfo.Count > 0)
        {
            return;
        }
        UnityEngine.Debug.Log("SaveGoogleProductPriceInfo:" + msg);
        string[] splitMsg = msg.Split(';');
        for (int i = 0; i + 2 < splitMsg.Length; i += 3)
        {
            // pid;buy showPrice;sucPrice
            string id = splitMsg[i];
            string showPrice = splitMsg[i + 1];
            m_googleProductPriceInfo.Add(id, showPrice);
        }
        UnityEngine.Debug.Log("priceInfoCount:" + m_googleProductPriceInfo.Count);
    }

    /// <summary>
    /// Empty string when no price was received for this product id.
    /// </summary>
    public string GetGooglePriceStr(string productID)
    {
        if (m_googleProductPriceInfo.ContainsKey(productID))
        {
            return m_googleProductPriceInfo[productID];
        }
        return "";
    }

    /// <summary>
    /// First-charge products exist for every pack except 15 that has no daily gift and no level
    /// trigger; the pack must exist, since info is read without a null check.
    /// </summary>
    public bool CheckHasFirstCharge(int id)
    {
        CDiamond info = GetDiamondByID(id);
		return id != 15 && info.perDayGive == 0 && info.TriggerLevel == 0;
    }

    /// <summary>
    /// Builds a store product id with the same suffix order as SendBuyDiamond: optional "_ext",
    /// then "_hd" or "_tr", then the Arab, ME or Russia suffix. On a release ESP_OverSea_Google
    /// build, pack "p6" with bfirst true gives "p6_ext".
    /// </summary>
    public string AdddProductSuffix(int id, bool bfirst)
    {
        CDiamond info = GetDiamondByID(id);
        string productID = info.ProductID;
        if (bfirst)
        {
            productID += "_ext";
        }
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVexHD || !Constants.WITH_RELEASE_EXP)
        {
            productID += "_hd";
        }
        else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TuErQi_IOS)
        {
            productID += "_tr";
        }
        
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Arab_IOS)
        {
            productID += "_ar";
        }
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_ME_IOS)
        {
            productID += "_me";
        }
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Russia_IOS)
        {
            productID += "_russ";
        }

        return productID;
    }

    /// <summary>
    /// Builds a ";"-terminated list of every priced pack's product id, plus its "_ext" id when
    /// CheckHasFirstCharge holds, for example "p6;p6_ext;p30;", and asks the Google handler for
    /// their prices.
    /// </summary>
    private void GetGoogleProductPriceInfo()
    {
        string idStr = "";
        for (int i = 0; i < m_diamondInfoLs.Count; i++)
        {
            if (GetDiamondByID(m_diamondInfoLs[i].ID) == null)
            {
                continue;
            }
            idStr = idStr + AdddProductSuffix(m_diamondInfoLs[i].ID, false) + ";";
            if (CheckHasFirstCharge(m_diamondInfoLs[i].ID))
            {
                idStr = idStr + AdddProductSuffix(m_diamondInfoLs[i].ID, true) + ";";
            }
        }
        GoogleHandler.GetProductPriceInfo(idStr);
    }
}
