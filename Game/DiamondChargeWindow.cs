/*
 * Drives the diamond top-up window. It builds the list of products that can be bought from the
 * diamond table, shows each one as a row in a horizontal scroll view, and sends a buy tap down the
 * payment path for the current SDK or runtime platform. CreateWindow fills DiamondList and
 * registers event handlers. Opening the window through InitWindow then rebuilds the VIP header and
 * the rows through RequestServerInfo. Each row is named after the prefab plus its list index, and
 * the buy handlers parse that index back out of the row's parent name, so DiamondList must keep
 * its order once the rows exist. Static members let other code open the window, finish a purchase,
 * and compare VIP levels against those recorded when a purchase starts.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using tortador;
using zenrelin;

/// <summary>
/// Window class built on TopBarRoot. Its per-row state comes from DiamondList and the two
/// card-duration fields, which RequestServerInfo, initScrollView and InitDiamondData keep in step.
/// </summary>
public class DiamondChargeWindow : TopBarRoot
{
    /// <summary>
    /// Opens or closes the window. The camera is set up before the base call. On open, the rows and
    /// the header are rebuilt. On close, a leftover-balance check is fired. In both cases the
    /// welfare button label is set, when that button exists.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (true == open)
        {
            InitWindowDetail();

            VipSys.Instance.WhenOpenAVipWindow(TortaDorWindowEnum.charge__ui_window);
        }
        else
        {
            // With a null callback, the result of this balance check is not handled here.
            CIAPSys.Instance.CheckHasLeftMoney(null);

            VipSys.Instance.WhenCloseAVipWindow(TortaDorWindowEnum.charge__ui_window);


        }

        Transform welTrans = GetTrans("btn_welfare");
        if (welTrans != null)
        {
            SetLabel(GetTrans(welTrans, "label_checkout"), TextData.GetText(192901));
        }
    }
    /// <summary>
    /// Product ID of the ChaoZhiKa card. Rows with this ID are treated as card products, as are ID
    /// 0 and ID 1 when product 1 is the month card. The constant is also the upper end of the 12 to
    /// 17 range that uses the item's own icon.
    /// </summary>
    public const int N_ChaoZhiKa_ID = 17;

    private GameObject m_ScrollPrefab;
    /// <summary>
    /// Holds the single scroll construct that CreateWindow builds from the row prefab and m_devite.
    /// The scroll view is created over this list.
    /// </summary>
    private List<CScrollConstruct> m_DiamondCSC = new List<CScrollConstruct>();
    /// <summary>
    /// Created on the first initScrollView call and reused afterwards, so later calls only refresh
    /// the rows that already exist.
    /// </summary>
    private TortaDorScollView m_DiamondScroll = null;

    /// <summary>
    /// VIP level recorded when a purchase starts. CheckVipLevelUp compares the current level
    /// against it.
    /// </summary>
    public static int m_oldVip = 0;

    private Vector2 m_devite = new UnityEngine.Vector2(6, 0.5f);

    /// <summary>
    /// Products on display, filled in InitDiamondScrollView and sorted by showRank. Row i shows
    /// DiamondList[i], and the buy handlers look a product up by the index parsed from the row
    /// name.
    /// </summary>
    private List<CIAPSys.CDiamond> DiamondList = new List<CIAPSys.CDiamond>();

    /// <summary>
    /// Store product identifier for the p1767ios path. It lives in a field so that the deferred
    /// CheckCanBuy callback reads the value HandleBuy built.
    /// </summary>
    private string m_PurchaseIdentify;

    /// <summary>
    /// Month-card value from VipSys.GetYueKaState, refreshed in RequestServerInfo. Above 0, the
    /// month-card row shows it as days remaining. Above 3, that row's buy button is disabled.
    /// </summary>
    private int s_mouthCardLastDate = 0;
    /// <summary>
    /// Set in HandleBuy to true when the player had never charged before this purchase.
    /// </summary>
    public static bool b_isFirstFlush = false;

    /// <summary>
    /// Refreshes the header and row data first, then the top bar.
    /// </summary>
    public void InitWindowDetail()
    {
        RequestServerInfo();
        InitTopBar();
    }
    /// <summary>
    /// Days left on the ChaoZhiKa card, read from VipSys. Above 0, the card row shows this count in
    /// its desc label.
    /// </summary>
    private int m_nChaoZhiKaLastDate = 0;

    /// <summary>
    /// Reads the card durations again and rebuilds the header and the rows; the VIP level-up
    /// handler also calls it. When paying is disabled, only the animation root is hidden and the
    /// method returns, so the rows keep whatever state they already had.
    /// </summary>
    private void RequestServerInfo()
    {

        if (!CSvrConfigSys.Instance.m_canPay)
        {
            SetActive(GetTrans("animation_ui_root_tmp"), false);
            return;
        }

        // Both durations have to be read before initScrollView runs, because InitDiamondData reads
        // these fields for the card rows.
        s_mouthCardLastDate = VipSys.Instance.GetYueKaState();

        m_nChaoZhiKaLastDate = VipSys.Instance.GetChaoZhiKaDate();

        SetActive(GetTrans("tmp"), false);
        initTopSide();
        initScrollView();

        if (CIAPSys.Instance.IsMIRALIO)
        {
            SetActive(GetTrans("btn_inquiry"), true);
            SetLabel(GetTrans("btn_inquiry"), TextData.GetText(1440));
            SetActive(GetTrans(GetTrans("btn_inquiry"), "newico"), false);
        }

        // The inquiry buttons show only with a positive leftover balance, set now and again once
        // the check answers; this overrides the MIRALIO setting above.
        SetActive(GetTrans("btn_inquiry"), CIAPSys.Instance.GetLeftMoney() > 0);
        SetActive(GetTrans("btn_inquiry1"), CIAPSys.Instance.GetLeftMoney() > 0);
        CIAPSys.Instance.CheckHasLeftMoney(msg =>
        {
            SetActive(GetTrans("btn_inquiry"), CIAPSys.Instance.GetLeftMoney() > 0);
            SetActive(GetTrans("btn_inquiry1"), CIAPSys.Instance.GetLeftMoney() > 0);
        });

        // Pre-publish builds hide the VIP checkout buttons and the first-charge bag.
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("btn_checkout1"), false);
            SetActive(GetTrans("btn_checkout"), false);
            SetActive(GetTrans("ico_pricebag"), false);
        }

        // On the Samsung overseas platform, players who have charged before get the second inquiry
        // button with a fixed English label. Clicking it calls SamSungRePurchase.
        if (VipSys.Instance.IsEverFlush() && TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OverSea_SamSung)
        {
            SetActive(GetTrans("btn_inquiry1"), true);


            SetLabel(GetTrans(GetTrans("btn_inquiry1"), "label_checkout"), "Reload Top-up");

        }
    }

    /// <summary>
    /// Fills in the VIP header. maxLevel is the next VIP level when VipSys has an entry for it, and
    /// the current level otherwise. The progress bar and the cost text both aim at maxLevel.
    /// </summary>
    private void initTopSide()
    {
        int vipLv = VipSys.Instance.GetVipLv();
        int maxLevel = 0;
        VIP thisVip = VipSys.Instance.GetVipByLv(vipLv + 1);
        if (thisVip == null)
        {
            maxLevel = vipLv;
        }
        else
        {
            maxLevel = vipLv + 1;
        }
        // Players who have never charged, outside pre-publish, see the first-charge bag and
        // beforeBtns. In the other branch they see afterBtns and the welfare button, which shows
        // only while the new-server first-charge activity exists.
        if (!VipSys.Instance.IsEverFlush() && !TortadorVersion.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("ico_pricebag"), true);
            SetActive(GetTrans("beforeBtns"), true);
            SetActive(GetTrans("afterBtns"), false);
            /////for pricebag items
            AwardItem priceItem = (AwardItem)ResourceSys.Instance.GetEntry<ResAwarditemList>(VipSys.Instance.FFPriceBagId);
            if (priceItem != null)
            {
                SetSprite(GetTrans("ic_pricebag"), priceItem.ico);
            }
            // In these regions, Chinese, Arabic and Turkish clients show the Sprite art, and every
            // other language shows smtLabel with localized text.
            if (LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
            {
                LangEnum lang = MultilingualSys.Instance.GetLang();
                Transform smtLabel = GetTrans(GetTrans("ico_pricebag"), "smtLabel");
                Transform sprite = GetTrans(GetTrans("ico_pricebag"), "Sprite");

                if (lang == LangEnum.ZN || LocalSys.Instance.IsArab || LocalSys.Instance.IsTurkey)
                {
                    SetActive(smtLabel, false);
                    SetActive(sprite, true);
                }
                else
                {
                    SetActive(smtLabel, true);
                    SetActive(sprite, false);

                    SetLabel(smtLabel, TextData.GetText(500007));
                }

            }
        }
        else if (!LocalSys.Instance.IsMIRALIO && !LocalSys.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("ico_pricebag"), false);
            SetActive(GetTrans("beforeBtns"), false);
            SetActive(GetTrans("afterBtns"), true);
            SetActive(GetTrans("btn_inquiry"), CIAPSys.Instance.IsMIRALIO);

            SetActive(GetTrans("btn_welfare"), VipSys.Instance.HasNewServerShouChongAct());
            // The welfare button is activated on the line above before this call, because
            // UpdateWelfareBtnEffect returns early for an inactive button.
            UpdateWelfareBtnEffect(true, false);

        }

        // At the top level, the sign label shows a fixed text behind an NGUI colour tag. Below it,
        // the label shows GetOffNum and the next level.
        if (maxLevel == vipLv)
        {
            SetLabel(GetTrans("label_sign"), "[05d300]" + TextData.GetText(2846));
        }
        else
        {
            if (TortadorVersion.Instance.CheckIsOverSeaCN() || MultilingualSys.Instance.IsSMT)
            {
                SetLabel(GetTrans("label_sign"), TextData.GetText(1192028, CIAPSys.GetOffNum().ToString(), maxLevel.ToString()));
            }
            else
            {
                SetLabel(GetTrans("label_sign"), TextData.GetText(EnumText.ET_Charge_CostNumVip, CIAPSys.GetOffNum().ToString(), maxLevel.ToString()));
            }
        }




        // Progress is the current VIP exp over the pointneed of maxLevel; for example, exp 250
        // against pointneed 1000 gives 0.25. At the top level maxLevel equals vipLv, so that
        // level's pointneed is used.
        SetSlider(GetTrans("progressRoot"), VipSys.Instance.GetVipExp() * 1.0f / VipSys.Instance.GetVipByLv(maxLevel).pointneed);
        SetLabel(GetTrans("label_viplevel"), TortaDorTools.AssembleStr("v", vipLv));
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("label_viplevel"), false);
            SetActive(GetTrans("label_sign"), false);
        }
    }

    /// <summary>
    /// Creates the scroll view on the first call. On every call it then resets depth, ungrays all
    /// buy buttons and applies per-row state again. The Charge_btn_Gray handler calls it, which is
    /// how buttons grayed by HandleBuy become clickable again.
    /// </summary>
    private void initScrollView()
    {


        if (null == m_DiamondScroll)
        {
            // The row count is fixed at DiamondList.Count when the view is created, so DiamondList
            // must already be filled, as CreateWindow does.
            m_DiamondScroll = TortaDorScollView.CreateFourceFirstAdaptSCR(GetTrans("scroll"), m_DiamondCSC, ScrollViewDirection.SVD_Horizontal, null);
            m_DiamondScroll.m_hasShowd = false;
            m_DiamondScroll.SetItemRefenceTrans("box");



            List<CScrollGet> targetList = new List<CScrollGet>();
            targetList.Add(new CScrollGet(0, DiamondList.Count, new InitBatchCallBack((trans, transIndex) =>
            {
                // The prefab name plus the index is the key that InitDiamondData and SetBuyBtnGray
                // use to find the row, and the buy handlers parse the index back from it.
                trans.name = m_ScrollPrefab.name + transIndex;

                CIAPSys.CDiamond item = DiamondList[transIndex];
                // Outside pre-publish, card products (ID 0, month card ID 1, ID 17) hide the
                // diamond count. All other products show item.diamond.
                if (!TortadorVersion.Instance.CheckIsPrePublish() && (item.ID == 0||(item.ID == 1 && CIAPSys.Instance.Product1IsYueka())|| item.ID == N_ChaoZhiKa_ID))
                {
                    SetActive(GetTrans(trans, "ico_diamond1"), false);
                }
                else
                {
                    SetActive(GetTrans(trans, "ico_diamond1"), true);
                    SetLabel(GetTrans(trans, "ico_diamond1").Find("Label"), item.diamond);
                }


                string rmbtag = item.RMB.ToString();
                // SMT and overseas clients prefer the store's localized price string and fall back
                // to formatted RMB text when it comes back empty.
                if (CIAPSys.Instance.IsSMT || LocalSys.Instance.IsOverSea())
                {
                    rmbtag = item.GetRealRMB();

                    var gPriceStr = CIAPSys.Instance.GetGooglePriceStr(item.ProductID);
                    if (!string.IsNullOrEmpty(gPriceStr))
                    {
                        SetLabel(GetTrans(trans, "btn_buy"), gPriceStr);
                    }
                    else
                        SetLabel(GetTrans(trans, "btn_buy"), TextData.GetText(1192029, rmbtag));
                }
                else if (LocalSys.Instance.IsHuaWeiOverSea())
                {

                    HuaweiOverSeaSDKSys.ProductDetail productDetail = HuaweiOverSeaSDKSys.Instance.GetHuaWeiProductDetail(item.ProductID);
                    // An empty strID means the Huawei product list had no entry for this product.
                    // The error is logged and the label still takes strPrice.
                    if (productDetail.strID == "")
                    {
                        UnityEngine.Debug.LogError("ProductID: " + item.ProductID + " can't find in huaweiProductList");
                    }
                    SetLabel(GetTrans(trans, "btn_buy"), productDetail.strPrice);
                }
                else
                {
                    SetLabel(GetTrans(trans, "btn_buy"), TextData.GetText(EnumText.ET_PriceRMB, item.GetRealRMB()));
                }



                // On MIRALIO, only the first row keeps a buy button.
                if (CIAPSys.Instance.IsMIRALIO)
                {
                    SetActive(GetTrans(trans, "btn_buy"), transIndex == 0);
                }

                // Chooses the icon prefab. Card products use item.itemIcon, except in pre-publish,
                // where fixed diamondChildItem prefabs are used. Outside SMT, IDs 12 to 17 also
                // use itemIcon, and the rest load diamondChildItem plus the ID; for example, ID 4
                // loads diamondChildItem4.
                GameObject go = null;
                if (CIAPSys.Instance.IsSMT)
                {
                    if (item.ID == 0 || (item.ID == 1 && CIAPSys.Instance.Product1IsYueka()|| item.ID == N_ChaoZhiKa_ID))
                    {
                        if (TortadorVersion.Instance.CheckIsPrePublish())
                        {
                            go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "diamondChildItem" + 5);
                        }
                        else
                        {

                            go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, item.itemIcon);
                        }
                    }
                    else
                    {
                        go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, item.itemIcon);
                    }

                }
                else
                {
                    if (item.ID == 0 || (item.ID == 1 && CIAPSys.Instance.Product1IsYueka() || item.ID == N_ChaoZhiKa_ID))
                    {
                        if (TortadorVersion.Instance.CheckIsPrePublish())
                        {
                            // In pre-publish, Taiwanese-language builds keep the item's own icon
                            // for RMB gift packages.
                            if (CIAPSys.Instance.IsRMBGifPackage(item.ID) && LocalSys.Instance.Language == EnumLocalLanguage.tw)
                            {
                                go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, item.itemIcon);
                            }
                            else
                            {
                                go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "diamondChildItem" + 6);
                            }
                        }
                        else
                        {
                            go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, item.itemIcon);
                        }
                    }
                    else if (item.ID >= 12 && item.ID <= N_ChaoZhiKa_ID)
                    {
                        go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, item.itemIcon);
                    }
                    else
                    {
                        go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "diamondChildItem" + item.ID);
                    }

                }

                // Row data is applied here only when an icon was placed. The loop at the end of
                // initScrollView applies it again for every row.
                if (go != null)
                {
                    Transform child = go.transform;
                    // Parenting the icon to diamondRoot with zero position and unit scale fits it
                    // into the row's slot.
                    child.parent = GetTrans(trans, "diamondRoot");
                    child.localPosition = Vector3.zero;
                    child.localScale = Vector3.one;
                    InitDiamondData(transIndex);
                }
            })));

            m_DiamondScroll.GetScrollView(targetList);
        }
        m_DiamondScroll.SetDepth();

        // Every buy button is enabled again before InitDiamondData runs, which may then disable
        // the month-card button once more.
        SetBuyBtnGray(false);
        for (int i = 0; i < DiamondList.Count; i++)
        {
            InitDiamondData(i);
        }


    }
    /// <summary>
    /// Formats an amount given in hundredths as a two-decimal price. Amounts ending in 99 use
    /// integer division, so 1999 gives "19.99". Others are divided by 100 and formatted with "n2",
    /// so 1050 gives "10.50", and 123456 gives "1,234.56" with the current culture's separators.
    /// </summary>
    public static string HandleIntToStr(int money)
    {
        if (money % 100 == 99)
        {
            return (money / 100) + ".99";
        }
        else
        {
            return (money / 100.0f).ToString("n2");
        }
    }
    /// <summary>
    /// Applies one product's state to row index: texts, reward label, first-charge badge and buy
    /// button. ID 0 is handled as the month card when product 1 is not, and as the week card
    /// otherwise. ID 17 is the ChaoZhiKa card, and every other ID takes the general first-charge
    /// branch.
    /// </summary>
    private void InitDiamondData(int index)
    {
        CIAPSys.CDiamond item = DiamondList[index];

        Transform tempTrans = GetTrans(m_ScrollPrefab.name + index);
        // Month card: ID 1 when Product1IsYueka returns true, ID 0 when it returns false.
        if ((1 == item.ID && CIAPSys.Instance.Product1IsYueka()) || (0 == item.ID && !CIAPSys.Instance.Product1IsYueka()))
        {
            // Pre-publish rows show fixed diamond amounts in place of the product's own texts.
            if (TortadorVersion.Instance.CheckIsPrePublish())
            {
                SetActive(GetTrans(tempTrans, "shouchong"), false);
                SetActive(GetTrans(tempTrans, "label_pricebaglit"), false);

                SetLabel(GetTrans(tempTrans, "ico_diamond1"), 300);
                if (LocalSys.Instance.IsHuaWeiOverSea())
                {
                    Transform pLabel = GetTrans(GetTrans(tempTrans, "ico_diamond1"), "Label");
                    pLabel.GetComponent<UILabel>().fontSize = 20;
                    SetLabel(pLabel,item.name);

                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), true);
                    SetLabel(GetTrans(tempTrans, "label_pricebaglit"), "Get 300 Diamonds");
                }
            }
            else
            {
                SetLabel(GetTrans(tempTrans, "desc1"), TextData.GetText(EnumText.ET_YueKaDesc));

                // The reward label shows the normal bonus when it is nonzero. The first-charge
                // bonus, fRewardnum, is used only for products never bought, in the week-card and
                // general branches.
                if (item.norRewardnum != 0)
                {
                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), true);
                    SetLabel(GetTrans(tempTrans, "label_pricebaglit"), TextData.GetText(EnumText.ET_Charge_RestoreValue, item.norRewardnum.ToString()));
                }
                else
                {
                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), false);
                }


                // When days remain, desc shows the count and desc1 is hidden. When none remain,
                // desc1's description shows instead.
                if (s_mouthCardLastDate > 0)
                {
                    SetActive(GetTrans(tempTrans, "desc"), true);
                    SetActive(GetTrans(tempTrans, "desc1"), false);
                    SetLabel(GetTrans(tempTrans, "desc"), TextData.GetText(EnumText.ET_Charge_YueCardLastDays, s_mouthCardLastDate.ToString()));
                }
                else
                {
                    SetActive(GetTrans(tempTrans, "desc"), false);
                    SetActive(GetTrans(tempTrans, "desc1"), true);
                }

                // More than 3 days left blocks buying, so 5 grays the button while 3 still allows
                // renewal. HandleChooseBuy applies the same limit to ID 1.
                if (s_mouthCardLastDate > 3)
                {
                    SetClickable(GetTrans(tempTrans, "btn_buy"), false);
                    SetGray(GetTrans(tempTrans, "btn_buy"), true, false);
                }
                else
                {
                    SetClickable(GetTrans(tempTrans, "btn_buy"), true);
                    SetGray(GetTrans(tempTrans, "btn_buy"), false, false);
                }
                SetActive(GetTrans(tempTrans, "shouchong"), false);
            }
        }
        else if (0 == item.ID)//weekcard
        {
            if (TortadorVersion.Instance.CheckIsPrePublish())
            {
                SetActive(GetTrans(tempTrans, "shouchong"), false);
                SetActive(GetTrans(tempTrans, "label_pricebaglit"), false);
                // Pre-publish shows 680 by default, and 900 on overseas, overseas-CN and
                // non-release builds.
                SetLabel(GetTrans(tempTrans, "ico_diamond1"), 680);
                if (LocalSys.Instance.IsOverSea())
                {
                    SetLabel(GetTrans(tempTrans, "ico_diamond1"), 900);
                }
                else if (TortadorVersion.Instance.CheckIsOverSeaCN())
                {
                    SetLabel(GetTrans(tempTrans, "ico_diamond1"), 900);
                }
                else if (!Constants.RELEASE)
                {
                    SetLabel(GetTrans(tempTrans, "ico_diamond1"), 900);
                }
                else
                {
                    SetLabel(GetTrans(tempTrans, "ico_diamond1"), 680);
                }
                if (LocalSys.Instance.IsHuaWeiOverSea())
                {
                    Transform pLabel = GetTrans(GetTrans(tempTrans, "ico_diamond1"), "Label");
                    pLabel.GetComponent<UILabel>().fontSize = 20;
                    SetLabel(pLabel, item.name);

                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), true);
                    SetLabel(GetTrans(tempTrans, "label_pricebaglit"), "Get 900 Diamonds");
                }
            }
            else
            {
                // Once the week card has been bought, its buy button is hidden and both desc lines
                // show. Before that, desc and the buy button show.
                if (VipSys.Instance.CheckProductEverBuy(item.ID))
                {
                    SetActive(GetTrans(tempTrans, "btn_buy"), false);
                    SetActive(GetTrans(tempTrans, "desc"), true);
                    SetActive(GetTrans(tempTrans, "desc1"), true);
                    SetLabel(GetTrans(tempTrans, "desc"), TextData.GetText(EnumText.ET_7DaysNoScript));
                    SetLabel(GetTrans(tempTrans, "desc1"), TextData.GetText(EnumText.ET_7DaysResume));
                }
                else
                {
                    SetActive(GetTrans(tempTrans, "desc"), true);
                    SetActive(GetTrans(tempTrans, "desc1"), false);
                    SetLabel(GetTrans(tempTrans, "desc"), TextData.GetText(EnumText.ET_7DaysNoScript));
                    SetActive(GetTrans(tempTrans, "btn_buy"), true);
                }


                if (item.fRewardnum != 0)
                {
                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), true);
                    SetLabel(GetTrans(tempTrans, "label_pricebaglit"), TextData.GetText(EnumText.ET_Charge_RestoreValue, item.fRewardnum.ToString()));
                }
                else
                {
                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), false);
                }
            }
        }
        else if (N_ChaoZhiKa_ID == item.ID)
        {
            if (TortadorVersion.Instance.CheckIsPrePublish())
            {
                SetActive(GetTrans(tempTrans, "shouchong"), false);
                SetActive(GetTrans(tempTrans, "label_pricebaglit"), false);
                SetLabel(GetTrans(tempTrans, "ico_diamond1"), 150);
                if (LocalSys.Instance.IsHuaWeiOverSea())
                {
                    Transform pLabel = GetTrans(GetTrans(tempTrans, "ico_diamond1"), "Label");
                    pLabel.GetComponent<UILabel>().fontSize = 20;
                    SetLabel(pLabel, item.name);

                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), true);
                    SetLabel(GetTrans(tempTrans, "label_pricebaglit"), "Get 150 Diamonds");
                }
            }
            else
            {
                // Russian and Arabic clients replace the product name with localized text.
                string name = item.name;

                if(LocalSys.Instance.IsRussia())
                {
                    name = TextData.GetText(EnumText.ET_ChaoZhiKaName);
                }
                else if(LocalSys.Instance.IsArab)
                {
                    name = TextData.GetText(501117);
                }

                SetLabel(GetTrans(GetTrans(GetTrans(tempTrans, "diamondRoot"), "ico_diamond1"), "Label"), name);
                         SetLabel(GetTrans(tempTrans, "desc1"), TextData.GetText(EnumText.ET_ChaoZhiKaDesc));
                if (item.norRewardnum != 0)
                {
                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), true);
                    SetLabel(GetTrans(tempTrans, "label_pricebaglit"), TextData.GetText(EnumText.ET_Charge_RestoreValue, item.norRewardnum.ToString()));
                }
                else
                {
                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), false);
                }


                if (m_nChaoZhiKaLastDate > 0)
                {
                    SetActive(GetTrans(tempTrans, "desc"), true);
                    SetActive(GetTrans(tempTrans, "desc1"), false);
                    SetLabel(GetTrans(tempTrans, "desc"), TextData.GetText(EnumText.ET_ChaoZhiKaDesc1, m_nChaoZhiKaLastDate.ToString()));
                }
                else
                {
                    SetActive(GetTrans(tempTrans, "desc"), false);
                    SetActive(GetTrans(tempTrans, "desc1"), true);
                }




                // The ChaoZhiKa buy button is always enabled here, whatever number of days
                // remains.
                SetClickable(GetTrans(tempTrans, "btn_buy"), true);
                SetGray(GetTrans(tempTrans, "btn_buy"), false, false);



                SetActive(GetTrans(tempTrans, "shouchong"), false);
            }
        }
        else
        {
            // General products: after a first purchase, the normal bonus shows and the
            // first-charge badge is hidden. Before it, the first-charge bonus and the badge show.
            if (VipSys.Instance.CheckProductEverBuy(item.ID))
            {
                if (item.norRewardnum != 0)
                {
                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), true);
                    SetLabel(GetTrans(tempTrans, "label_pricebaglit"), TextData.GetText(EnumText.ET_Charge_RestoreValue, item.norRewardnum.ToString()));
                }
                else
                {
                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), false);
                }

                SetActive(GetTrans(tempTrans, "shouchong"), false);
            }
            else
            {
                if (item.fRewardnum != 0)
                {
                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), true);
                    SetLabel(GetTrans(tempTrans, "label_pricebaglit"), TextData.GetText(EnumText.ET_Charge_RestoreValue, item.fRewardnum.ToString()));
                }
                else
                {
                    SetActive(GetTrans(tempTrans, "label_pricebaglit"), false);
                }

                SetActive(GetTrans(tempTrans, "shouchong"), true);
            }

        }

        // Huawei overseas pre-publish rows show the store's product title, which replaces the
        // names set above.
        if (LocalSys.Instance.IsHuaWeiOverSea() && TortadorVersion.Instance.CheckIsPrePublish())
        {
            Transform pLabel = GetTrans(GetTrans(tempTrans, "ico_diamond1"), "Label");
            pLabel.GetComponent<UILabel>().fontSize = 20;
            HuaweiOverSeaSDKSys.ProductDetail productDetail = HuaweiOverSeaSDKSys.Instance.GetHuaWeiProductDetail(item.ProductID);
            SetLabel(pLabel, productDetail.strTitle);
        }

        // On these store platforms, pre-publish rows hide the reward label.
        ENUM_SDK_PLATFORM platform = TortadorVersion.Instance.GetCurrentSdkPlatform();
        if (platform == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS ||
            platform == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP ||
            platform == ENUM_SDK_PLATFORM.ESP_OverSea_IOS ||
            platform == ENUM_SDK_PLATFORM.ESP_OverSea_Google ||
            platform == ENUM_SDK_PLATFORM.ESP_Russia_IOS ||
            platform == ENUM_SDK_PLATFORM.ESP_Russia_Android ||
            platform == ENUM_SDK_PLATFORM.ESP_OverSea_SamSung
            )
        {
            if (TortadorVersion.Instance.CheckIsPrePublish())
            {
                SetActive(GetTrans(tempTrans, "label_pricebaglit"),false );
            }
        }

        // Resets the row's local y to 0 so it sits on the scroll's baseline.
        Vector3 localPos = tempTrans.localPosition;
        localPos.y = 0;
        tempTrans.localPosition = localPos;

    }

    /// <summary>
    /// Builds the window: loads the row prefab, fills DiamondList and registers the event handlers.
    /// DiamondList has to be filled here, because initScrollView sizes the scroll view from it.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_ScrollPrefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "DiamondItem");
        // The box child is activated on the prefab so every row copy has it; initScrollView names
        // box as the scroll's item reference.
        SetActive(GetTrans(m_ScrollPrefab.transform, "box"), true);

        m_DiamondCSC.Add(new CScrollConstruct(m_ScrollPrefab, m_devite));


        InitDiamondScrollView();

        // A VIP level-up rebuilds the header and rows. Charge_btn_Gray reruns initScrollView,
        // which ungrays the buttons. UpdateChargeWelfare updates the welfare red point.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_VipLvUp, (eventId, p1, p2) =>
        {
            RequestServerInfo();
        });


        EventSys.Instance.AddHander(EEventType.Charge_btn_Gray, (eventID, p1, p2) =>
        {
            initScrollView();
        });


        EventSys.Instance.AddHander(EEventType.UI_Msg_UpdateChargeWelfare, (eventID, p1, p2) =>
        {
            // When both arguments are present, they are cast to bool as fetch-from-server and
            // show. Otherwise the value is fetched from the server. OnChargeFinish raises this
            // event with false and true, which shows the red point directly.
            if (NullUtil.IsNull(p1) == false && NullUtil.IsNull(p2) == false)
            {
                UpdateWelfareBtnEffect((bool)p1, (bool)p2);
            }
            else
            {
                UpdateWelfareBtnEffect(true, false);
            }
        });

        if (LocalSys.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("btn_checkout1"), false);
            SetActive(GetTrans("btn_checkout"), false);
            SetActive(GetTrans("ico_pricebag"), false);
        }
    }

    /// <summary>
    /// Stretches the scroll collider so its touch area spans the UI screen width. It then builds
    /// DiamondList from the diamond table through CIAPSys, applies the platform and build filters,
    /// and sorts the result.
    /// </summary>
    private void InitDiamondScrollView()
    {


        BoxCollider collider = GetTrans("scroll").GetComponent<BoxCollider>();
        Vector3 tmpDimen = collider.size;
        tmpDimen.x = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
        collider.size = tmpDimen;


        Dictionary<object, IExtensible> datas = ResourceSys.Instance.GetTable<ResDiamondList>();
        foreach (var kv in datas)
        {
            int ID = ((DiamondVer)kv.Value).ID;
            // Table entries with no matching CIAPSys product are skipped.
            CIAPSys.CDiamond item = CIAPSys.Instance.GetDiamondByID(ID);
            if (item != null)
            {

                // On iPhone, IDs 8 and 9 are skipped except on the ESP_Quick_MileRa platform.
                if (Application.platform == RuntimePlatform.IPhonePlayer
                    && TortadorVersion.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_Quick_MileRa
                    && (item.ID == 8 || item.ID == 9))
                {
                    continue;
                }



                // Pre-publish keeps any product with a price. SMT keeps IDs below 10. Other builds
                // also drop hidden products, activity products and RMB gift packages.
                if (TortadorVersion.Instance.CheckIsPrePublish())
                {
                    if (item.RMB > 0)
                    {
                        DiamondList.Add(item);
                    }
                }
                else if (LocalSys.Instance.IsSMT() && !LocalSys.Instance.CheckIsPrePublish())
                {
                    if (item.ID < 10)
                    {
                        DiamondList.Add(item);
                    }
                }
                else
                {
                    if (item.RMB > 0 && item.HideRelease == 0 && item.IsActivity == 0 && !CIAPSys.Instance.IsRMBGifPackage(item.ID))
                    {
                        DiamondList.Add(item);
                    }
                }

            }

        }
        // Ascending showRank sets the display order. List.Sort is not stable, so products with
        // equal ranks have no guaranteed order.
        DiamondList.Sort((da, db) =>
        {
            return da.showRank.CompareTo(db.showRank);
        });


    }


    /// <summary>
    /// Passes the per-frame update on to the base window.
    /// </summary>
    void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Ignores clicks that CheckBtnCanClick rejects, lets the base class handle the click, then
    /// dispatches on the clicked object's name.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string clickBtnName = gb.transform.name;

        switch (clickBtnName)
        {
            case "btn_close":
                InitWindow(false, 0);
                break;
            case "btn_checkout":
            case "btn_checkout1":
                // Opens the VIP window and closes this one.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, true, 0, "");
                InitWindow(false, 0);
                break;
            case "btn_buy":
                HandleChooseBuy(gb);
                break;
            case "ico_pricebag":
                // Taiwan opens the secondary VIP-charge window. Other regions close any open
                // activity base window, then open the new-server first-charge window.
                if (LocalSys.Instance.IsTw)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vipcharge_sec_ui_window, true);
                }
                else
                {
                    if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "activity_base_ui_window"))
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_ActivityWindow, false, 0, "activity_base_ui_window");
                    }
                    VipSys.Instance.OpenNewServerShouChongWindow();
                }
                break;
            case "btn_inquiry":
            case "btn_inquiry1":
                // MIRALIO calls BuyIAP with -1, Samsung overseas re-purchases, and every other
                // platform opens the inquiry window.
                if (LocalSys.Instance.IsMIRALIO)
                {
                    CIAPSys.Instance.BuyIAP(-1);
                }
                else
                {
                    if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OverSea_SamSung)
                    {
                        SamSungHandler.SamSungRePurchase();
                    }
                    else
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ChargeInquiry_ui_window, true, 0, "");
                    }
                }
                break;
            case "btn_welfare":
                if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow, "activity_base_ui_window"))
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_ActivityWindow, false, 0, "activity_base_ui_window");
                }
                //新服首充
                VipSys.Instance.OpenNewServerShouChongWindow();
                break;
        }
    }

    /// <summary>
    /// Asks the server whether the row's product can be bought. Only after a successful reply does
    /// it set the payssion parameters, when flagged, and call HandleBuy. The error callback is
    /// empty, so a refusal changes nothing in the window.
    /// </summary>
    private void CheckCanBuy(GameObject gb, bool is_payssion = false, string pasyssionType = "")
    {
        string diamondGroup = gb.transform.parent.name;
        // The row index is the text after the first 11 characters of the parent's name. For a row
        // named with that prefix plus "3", this gives DiamondList[3].
        int index = int.Parse(diamondGroup.Substring(11));

        CIAPSys.CDiamond item = DiamondList[index];

        CSPackageBody body = new CSPackageBody();
        body.playerCanBuyReq = new CSPlayerCanBuyReq();
        body.playerCanBuyReq.id = item.ID;

        WindowRoot.SendNetRequest_GetCode(CS_CMD.CS_LOGIC_CMD_PLAYER_CAN_BUY, body, msg =>
        {
            Debug.LogError("rec CS_LOGIC_CMD_PLAYER_CAN_BUY");
            if (is_payssion)
            {
                CIAPSys.Instance.SetPayssionParam(true, pasyssionType);
            }
            HandleBuy(gb, is_payssion);
        }, (err) =>
        {
        });
    }


    /// <summary>
    /// First step of a buy tap. On the UMC platform it rejects products without a pay code. Outside
    /// pre-publish it rejects ID 1 while the month-card state is above 3. It then offers payment
    /// methods on Arab platforms, or goes straight to the server check.
    /// </summary>
    private void HandleChooseBuy(GameObject gb)
    {
        string diamondGroup = gb.transform.parent.name;
        int index = int.Parse(diamondGroup.Substring(11));
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_UMC_SDK)
        {
            string umcPayCode = UMCSDKSys.GetPayCodeByDiamondID(DiamondList[index].ID);
            if (string.IsNullOrEmpty(umcPayCode))
            {
                WindowRoot.ShowTips("暂不支持该档位的充值！");
                return;
            }
        }
        if (1 == DiamondList[index].ID && VipSys.Instance.GetYueKaState() > 3 && !TortadorVersion.Instance.CheckIsPrePublish())
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(7214);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0, "");
            return;
        }
        switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_Arab_IOS:
            case ENUM_SDK_PLATFORM.ESP_Arab_Google:
                {
                    // Each option defers to CheckCanBuy. The onecard and cashu options also pass
                    // the payssion flag and the method name.
                    System.Action original_pay_action = () =>
                    {
                        CheckCanBuy(gb);
                    };
                    System.Action onecard_action = () =>
                    {
                        CheckCanBuy(gb, true, "onecard");
                    };
                    System.Action cashu_action = () =>
                    {
                        CheckCanBuy(gb, true, "cashu");
                    };
                    ChooseBuyDiamondMethod(original_pay_action, onecard_action, cashu_action);
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_No_Use_Just_For_Payssion:
            case ENUM_SDK_PLATFORM.ESP_ME_Google:
            default:
                CheckCanBuy(gb);
                break;
        }

    }

    /// <summary>
    /// Shows the payment-method chooser, or pays the original way directly. Without
    /// WITH_RELEASE_EXP the chooser always opens. With it, payment goes direct when the account
    /// level is at or below the configured value, when that value is 0, or in pre-publish. With a
    /// value of 30, for example, level 20 pays directly and level 40 sees the chooser.
    /// </summary>
    private void ChooseBuyDiamondMethod(System.Action original_pay, System.Action onecard, System.Action cashu)
    {
        if (Constants.WITH_RELEASE_EXP == false)
        {
            // The chooser window reads these static actions, so they are set before it opens.
            HandleChooseChargeWindow.m_originalPay = original_pay;
            HandleChooseChargeWindow.m_onecardPay = onecard;
            HandleChooseChargeWindow.m_cashuPay = cashu;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.choose_charge_ui_window, true);
        }
        else
        {
            if (CAccMgr.Instance.Level <= ConstantsData.GetValue(1000001) || ConstantsData.GetValue(1000001) == 0 || TortadorVersion.Instance.CheckIsPrePublish())
            {
                original_pay();
            }
            else
            {
                HandleChooseChargeWindow.m_originalPay = original_pay;
                HandleChooseChargeWindow.m_onecardPay = onecard;
                HandleChooseChargeWindow.m_cashuPay = cashu;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.choose_charge_ui_window, true);
            }
        }
    }

    /// <summary>
    /// Starts the purchase for the tapped row. It first records the first-charge flag and the VIP
    /// level, so that b_isFirstFlush and CheckVipLevelUp reflect the state before payment. SDK
    /// platform checks come before runtime checks, so an SMT or MIRALIO build on Android takes its
    /// SDK branch. A runtime platform that matches no branch sends nothing.
    /// </summary>
    private void HandleBuy(GameObject gb, bool is_payssion = false)
    {
        b_isFirstFlush = VipSys.Instance.IsEverFlush() == false;
        m_oldVip = VipSys.Instance.GetVipLv();
        string diamondGroup = gb.transform.parent.name;
        int index = int.Parse(diamondGroup.Substring(11));

        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios
           || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_android)
        {
            // Graying the buttons blocks further taps until initScrollView runs again.
            SetBuyBtnGray(true);
            int id = DiamondList[index].ID;
            if (id == 0)
            {
                CIAPSys.Instance.CheckCanBuy(id, () =>
                {
                    CIAPSys.Instance.BuyIAP(id);
                });
            }
            else
            {
                CIAPSys.Instance.BuyIAP(id);
            }

        }
        else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios)
        {
            SetBuyBtnGray(true);
            CIAPSys.CDiamond tempItem = DiamondList[index];
            CIAPSys.Instance.m_lastBuyIAPID = tempItem.ID;
            Debug.Log("ready to purchase " + tempItem.ProductID);
            m_PurchaseIdentify = tempItem.ProductID;
            // The "_ext" variant of the product is bought when the product has no per-day give,
            // has never been bought, and is not an RMB gift package.
            if (tempItem.perDayGive == 0 && !VipSys.Instance.CheckProductEverBuy(tempItem.ID) && !CIAPSys.Instance.IsRMBGifPackage(tempItem.ID))
            {
                m_PurchaseIdentify += "_ext";
            }
            // Card products go through CIAPSys.CheckCanBuy first, and the purchase starts in its
            // callback.
            if (tempItem.ID == 0 || (tempItem.ID == 1 && CIAPSys.Instance.Product1IsYueka() || tempItem.ID == N_ChaoZhiKa_ID))
            {
                CIAPSys.Instance.CheckCanBuy(tempItem.ID, () =>
                {
                    p1767SDKSys.purchase(m_PurchaseIdentify);
                });
            }
            else
            {
                p1767SDKSys.purchase(m_PurchaseIdentify);
            }
            Debug.Log("can purchase " + tempItem.ProductID);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 2);
        }
        else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS
           || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP
           || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP
           || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP)
        {
            SetBuyBtnGray(true);
            int id = DiamondList[index].ID;
            if (id == 0 || (id == 1 && CIAPSys.Instance.Product1IsYueka() || id == N_ChaoZhiKa_ID))
            {
                CIAPSys.Instance.CheckCanBuy(id, () =>
                {
                    CIAPSys.Instance.BuyIAP(id);
                });
            }
            else
            {
                CIAPSys.Instance.BuyIAP(id);
            }

        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer && is_payssion == false)
        {

            // On iPhone the buttons are grayed only once SendBuyDiamond calls back.
            CIAPSys.Instance.SendBuyDiamond(DiamondList[index], () =>
            {
                SetBuyBtnGray(true);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 2);
            });
        }
        else if (Application.platform == RuntimePlatform.Android || is_payssion)
        {
            SetBuyBtnGray(true);
            int id = DiamondList[index].ID;
            if (id == 0 || (id == 1 && CIAPSys.Instance.Product1IsYueka() ||  id == N_ChaoZhiKa_ID))
            {
                CIAPSys.Instance.CheckCanBuy(id, () =>
                {
                    CIAPSys.Instance.BuyIAP(id);
                });
            }
            else
            {
                CIAPSys.Instance.BuyIAP(id);
            }

        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // The editor buys through a GM command and calls OnChargeFinish when the server
            // answers.
            CSPackageBody body = new CSPackageBody();
            body.gmExecute = new CSGMExecute();
            body.gmExecute.cmd = "buy_diamond";
            body.gmExecute.args = DiamondList[index].ID.ToString();
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GM_EXECUTE, body, msg =>
            {
                CDebug.Log("GM SendMessage success!");
                OnChargeFinish(DiamondList[index].ID);
            }, null);
        }
    }

    /// <summary>
    /// Overload that takes a product directly. It records the same pre-purchase state and sends
    /// through SendBuyDiamond, graying the buttons in its callback.
    /// </summary>
    private void HandleBuy(CIAPSys.CDiamond diamondItem)
    {
        b_isFirstFlush = VipSys.Instance.IsEverFlush() == false;
        m_oldVip = VipSys.Instance.GetVipLv();

        CIAPSys.Instance.SendBuyDiamond(diamondItem, () =>
        {
            SetBuyBtnGray(true);
        });

    }

    /// <summary>
    /// 是否跨越Vip等级
    /// </summary>
    /// <returns></returns>
    public static bool CheckVipLevelUp()
    {
        // True when the current VIP level is above the level HandleBuy recorded, for example
        // recorded 3 and now 4.
        return m_oldVip < VipSys.Instance.GetVipLv();
    }

    /// <summary>
    /// Entry point for opening the window. It shows an error when paying is disabled. Otherwise it
    /// requests charge info and opens the window only when the reply arrives, after the platform
    /// restore steps and after loading the reply into VipSys.
    /// </summary>
    public static void OpenDiamondChargeWindow()
    {
        if (false == CSvrConfigSys.Instance.m_canPay)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_CanNotPay);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0, "");

            return;
        }

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CHARGEINFO_REQ, null, msg =>
        {

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (LocalSys.Instance.IsSMT())
                {
                    CIAPSys.Instance.InitIapProduct();
                    TortadorIAPLib._Restore();
                }
                else
                {
                    CIAPSys.Instance.InitUnlegalCountry();
                    TortadorIAPLib._Restore();
                }
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                // Google re-purchase runs on overseas Android, except on the Samsung client
                // platform.
                if (LocalSys.Instance.IsOverSea() && TortadorVersion.Instance.GetClientCurSdkPlatform() != ENUM_SDK_PLATFORM.ESP_OverSea_SamSung)
                {
                    GoogleHandler.GoogleRePurchases();
                }
                
            }

            VipSys.Instance.InitDiamondChargeInfo(msg);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge__ui_window, true, 0, "");

        }, null);
    }

    /// <summary>
    /// Finishes a purchase for a product ID. Whether the product had been bought before is read
    /// ahead of AddFirstFlush, so it reflects the state before this purchase.
    /// </summary>
    public static void OnChargeFinish(int lastBuyIAPID, int diamondNum = 0)
    {
        bool has_buy_before = VipSys.Instance.CheckProductEverBuy(lastBuyIAPID);
        VipSys.Instance.AddFirstFlush(lastBuyIAPID);
        // The success window opens only in the main city or JuXianZhuang state. The remaining
        // steps run in any state.
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState || GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
        {

            DiamondBuySucceedNormal.InitWithProductId(lastBuyIAPID, has_buy_before, diamondNum);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge_succese_ui_window, true);
        }

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);

        // Charge info is requested again so VipSys holds the data after the purchase; the reply is
        // handled asynchronously.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_CHARGEINFO_REQ, null, msg =>
        {
            VipSys.Instance.InitDiamondChargeInfo(msg);
        });



        TaskSys.Instance.SetActivityNeedRequest(true);

        // Product ID 15 also refreshes the activity base window.
        if (lastBuyIAPID == 15)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshActivityBaseWindow);
        }

        // Stores "1" under the first-charge key. Once it is saved, UpdateChargeWelfare is raised
        // with false and true, which shows the welfare red point directly.
        CSvrConfigSys.Instance.SetSvrData(CSvrConfigSys.EnumClientStoreType.CLIENTSTORE_TYPE_FIRST_CHARGE_DB, "1", msg =>
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateChargeWelfare, false, true);
        }, false, null);


    }


    /// <summary>
    /// Grays and disables every row's buy button, or restores it. Rows are found by the same
    /// prefab-name-plus-index name given when they were created.
    /// </summary>
    public void SetBuyBtnGray(bool isGray)
    {
        for (int i = 0; i < DiamondList.Count; i++)
        {
            Transform t = GetTrans(m_ScrollPrefab.name + i);
            SetGray(GetTrans(t, "btn_buy"), isGray, false);
            SetClickable(GetTrans(t, "btn_buy"), !isGray);
        }
    }

    /// <summary>
    /// 改变首充按钮红点显示，
    /// </summary>
    private void UpdateWelfareBtnEffect(bool bGetFromServer = true, bool bShow = false)
    {
        // Does nothing unless the welfare button exists and is active. The red point is hidden
        // first. It is then either set from the server store, showing only when the stored value
        // is "1", or set straight from bShow. A failed fetch leaves it hidden.
        Transform btnTrans = GetTrans("btn_welfare");
        if (btnTrans == null)
            return;

        if (btnTrans == null || !btnTrans.gameObject.activeSelf)
        {
            return;
        }
        if (btnTrans == null || !btnTrans.gameObject.activeSelf)
        {
            return;
        }
        SetActive(GetTrans(btnTrans, "fx_redpoint"), false);

        if (bGetFromServer)
        {
            CSvrConfigSys.Instance.GetSvrData(CSvrConfigSys.EnumClientStoreType.CLIENTSTORE_TYPE_FIRST_CHARGE_DB
                , msg =>
                {
                    string strbBuyed = msg.body.clientstoreGetRsp.value;
                    bool bBuyed = strbBuyed.Equals("1");
                    SetActive(GetTrans(btnTrans, "fx_redpoint"), bBuyed);
                }
                , false, msgFaiureCB =>
                {
                });


        }
        else
        {
            SetActive(GetTrans(btnTrans, "fx_redpoint"), bShow);
        }
    }

}
