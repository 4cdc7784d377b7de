/*
 * Shows the result window after a diamond purchase. The static InitWithProductId must run before
 * the window opens: it stores the product, the ever-bought flag and a fallback diamond count in
 * static fields. Opening in state 0 fills the reward and tips labels from those fields, and state
 * 1 shows a text-only reward label. Each opening hides the OK button and sets m_canClick false
 * until a timer callback restores both. A click on btn_ok or exit_cover closes the window, may
 * reopen the charge window, and opens the VIP follow-up window if a level-up was detected at open
 * time.
 */
using UnityEngine;

public class DiamondBuySucceedNormal : WindowRoot
{
    /// <summary>
    /// Static, so it keeps its value across openings until the next InitWithProductId call. It is
    /// null when GetDiamondByID finds nothing, and state 0 then falls back to m_diamondNum.
    /// </summary>
    static CIAPSys.CDiamond m_product;
    zenrelin.RateDrop m_RateDrop;
    bool m_bLvUp = false;
    Animator m_animator;
    /// <summary>
    /// Chooses which product number goes into tips/num: norRewardnum when true, fRewardnum when
    /// false (outside the "0" cases for ID 0 and Yueka ID 1).
    /// </summary>
    static bool m_bEverBuy = false;
    /// <summary>
    /// 0 selects the purchase-result layout with numbers, and 1 selects the text-only layout. Other
    /// values fill no labels but still run the OK-button delay.
    /// </summary>
    int m_currentState = 0;

    /// <summary>
    /// Read only when m_product is null.
    /// </summary>
    static int m_diamondNum;

    public override void InitWindow(bool open=true, int state=0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);

        if (open)
        {
            // Stored before InitWindowDetail because that method switches on it.
            m_currentState = state;
            InitWindowDetail();
            // Open and close each report the same window id to VipSys.
            VipSys.Instance.WhenOpenAVipWindow(TortaDorWindowEnum.charge_succese_ui_window);
        }
        else
        {
            VipSys.Instance.WhenCloseAVipWindow(TortaDorWindowEnum.charge_succese_ui_window);
        }
    }

    /// <summary>
    /// Example: InitWithProductId(5, false, 300) with a product found for 5. ID 5 is not 0, 1 or
    /// 17, so reward/num shows diamond. m_bEverBuy is false, so non-Arab tips/num shows fRewardnum
    /// followed by ")".
    /// </summary>
    public static void InitWithProductId(int id,bool bEverBuy,int diamondNum)
    {
        m_bEverBuy = bEverBuy;
        m_product = CIAPSys.Instance.GetDiamondByID(id);
        m_diamondNum = diamondNum;
    }

    public void InitWindowDetail()
    {
        switch(m_currentState)
        {
            case 0:
                {
                    // State 1 hides these elements, so state 0 turns them back on when the window
                    // object is reused.
                    SetActive(GetTrans("tips"), true);
                    SetActive(GetTrans("reward").Find("num"), true);
                    SetActive(GetTrans("reward").Find("ico"), true);
                    if (LocalSys.Instance.IsArab == true){
                        GetTrans("reward").Find("label").localPosition = new Vector3(270f, 21f, 0f);
                    }
                    else
                    {
                        GetTrans("reward").Find("label").localPosition = new Vector3(14f, 21f, 0f);
                    }
                    if (m_product != null)
                    {
                        // && binds tighter than ||, so this branch is taken for any ID other than
                        // 0, 1 and 17, or for ID 1 when Product1IsYueka is false. IDs 0 and 17,
                        // and ID 1 with Yueka true, go to the else branch.
                        if (m_product.ID != 0 && m_product.ID != 1 && m_product.ID != 17
                            || m_product.ID == 1 && CIAPSys.Instance.Product1IsYueka() == false)
                        {
                            SetLabel(GetTrans("reward").Find("label"), TextData.GetText(400058));
                            SetLabel(GetTrans("reward").Find("num"), m_product.diamond);
                        }
                        else
                        {
                            // In pre-publish, the label is 400058 and fRewardnum is shown, but
                            // overseas overwrites the number with diamond. Otherwise the label is
                            // 400059 with perDayGive.
                            if ((TortadorVersion.Instance.CheckIsPrePublish() == true))
                            {
                                SetLabel(GetTrans("reward").Find("label"), TextData.GetText(400058));
                                SetLabel(GetTrans("reward").Find("num"), m_product.fRewardnum);
                                
                                if(LocalSys.Instance.IsOverSea())
                                {
                                    SetLabel(GetTrans("reward").Find("num"), m_product.diamond);
                                }

                            }
                            else
                            {
                                SetLabel(GetTrans("reward").Find("label"), TextData.GetText(400059));
                                SetLabel(GetTrans("reward").Find("num"), m_product.perDayGive);
                            }
                        }

                        if (m_bEverBuy == true)
                        {
                            // Same product test as the else branch of the reward block, minus ID
                            // 17. In pre-publish these products show "0" instead of a reward
                            // number.
                            if (m_product.ID == 0 || (m_product.ID == 1 && CIAPSys.Instance.Product1IsYueka() == true))
                            {
                                if (TortadorVersion.Instance.CheckIsPrePublish() == true)
                                {
                                    if (LocalSys.Instance.IsArab == true)
                                    {
                                        // Arab layouts set the number without ")" and replace the
                                        // tips/label text with 520006. The non-Arab branches
                                        // append ")" to the number.
                                        SetLabel(GetTrans("tips").Find("num"), "0");
                                        SetLabel(GetTrans("tips/label"), TextData.GetText(520006));
                                    }
                                    else
                                    {
                                        SetLabel(GetTrans("tips").Find("num"), "0" + ")");
                                    }
                                }
                                else
                                {
                                    // Re-enables the number in case an earlier opening or layout
                                    // left it hidden.
                                    SetActive(GetTrans("tips").Find("num"), true);
                                    if (LocalSys.Instance.IsArab == true)
                                    {
                                        SetLabel(GetTrans("tips").Find("num"), m_product.norRewardnum.ToString());
                                        SetLabel(GetTrans("tips/label"), TextData.GetText(520006));
                                    }
                                    else
                                    {
                                        SetLabel(GetTrans("tips").Find("num"),
                                        m_product.norRewardnum + ")");
                                    }                           
                                }
                            }
                            else
                            {
                                SetActive(GetTrans("tips").Find("num"), true);
                                if (LocalSys.Instance.IsArab == true)
                                {
                                    SetLabel(GetTrans("tips").Find("num"), m_product.norRewardnum.ToString());
                                    SetLabel(GetTrans("tips/label"), TextData.GetText(520006));
                                }
                                else
                                {
                                    SetLabel(GetTrans("tips").Find("num"),
                                    m_product.norRewardnum + ")");
                                }

                            }
                        }
                        else
                        {
                            // First purchase: same branching as above, but with fRewardnum, and
                            // tips/label keeps its text even in Arab layouts.
                            if (m_product.ID == 0 || (m_product.ID == 1 && CIAPSys.Instance.Product1IsYueka() == true))
                            {
                                if (TortadorVersion.Instance.CheckIsPrePublish() == true)
                                {
                                    if (LocalSys.Instance.IsArab == true)
                                    {
                                        SetLabel(GetTrans("tips").Find("num"), "0");
                                    }
                                    else
                                    {
                                        SetLabel(GetTrans("tips").Find("num"), "0" + ")");
                                    }       
                                }
                                else
                                {
                                    if (LocalSys.Instance.IsArab == true)
                                    {
                                        SetLabel(GetTrans("tips").Find("num"), m_product.fRewardnum.ToString());
                                    }
                                    else
                                    {
                                        SetLabel(GetTrans("tips").Find("num"), m_product.fRewardnum + ")");
                                    }
                                }
                            }
                            else
                            {
                                if (LocalSys.Instance.IsArab == true)
                                {
                                    SetLabel(GetTrans("tips").Find("num"), m_product.fRewardnum.ToString());
                                }
                                else
                                {
                                    SetLabel(GetTrans("tips").Find("num"), m_product.fRewardnum + ")");
                                }       
                            }
                        }
                    }
                    else
                    {
                        // No product: shows the stored diamond count under label 400058 and hides
                        // the whole tips block.
                        SetLabel(GetTrans("reward").Find("label"), TextData.GetText(400058));
                        SetLabel(GetTrans("reward").Find("num"), m_diamondNum);
                        SetActive(GetTrans("tips"), false);
                    }

                    // These checks run after the labels are filled, so they can hide tips no
                    // matter which branch set it. The first uses LocalSys.CheckIsPrePublish, and
                    // the second uses TortadorVersion's.
                    ENUM_SDK_PLATFORM theSdk = TortadorVersion.Instance.GetCurrentSdkPlatform();
                    if ((LocalSys.Instance.CheckIsPrePublish() == true) && LocalSys.Instance.IsMIRALIO)
                    {
                        SetActive(GetTrans("tips"), false);
                    }

                    if ((theSdk == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS || theSdk == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP) &&
                        TortadorVersion.Instance.CheckIsPrePublish() == true)
                    {
                        SetActive(GetTrans("tips"), false);
                    }
                }
                break;
            case 1:
                // Text-only layout: the label is moved to x=225, and tips, number and icon are
                // hidden.
                GetTrans("reward").Find("label").localPosition = new Vector3(225f, 0f, 0f);
                SetActive(GetTrans("tips"), false);
                SetActive(GetTrans("reward").Find("num"), false);
                SetActive(GetTrans("reward").Find("ico"), false);
                SetLabel(GetTrans("reward").Find("label"), TextData.GetText(2840));
                break;
        }
        // Looked up on the first opening only and reused afterwards.
        if (null == m_animator)
        {
            m_animator = GetTrans("animation_ui_root").GetComponent<Animator>();
        }


        // OK stays hidden and clicks are refused until the timer callback below runs with argument
        // 1. The same flag also blocks exit_cover.
        SetActive(GetTrans("btn_ok"), false);
        m_canClick = false;
        // Captured at open time. The click handler reads it later, after the window has been
        // closed.
        m_bLvUp = DiamondChargeWindow.CheckVipLevelUp();

        TimerSys.Instance.AddTimerEventByLeftTime(() => {
            SetActive(GetTrans("btn_ok"), true);
            m_canClick = true;
        }, 1);
    }

    /// <summary>
    /// Starts true, but InitWindowDetail sets it false on every opening until the timer fires.
    /// </summary>
    bool m_canClick = true;

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        switch (gb.transform.name)
        {
            case "exit_cover":
            case "btn_ok":
                if(!m_canClick){return;}
                InitWindow(false);

                // The charge window is reopened only if the manager reports it open and the SDK
                // platform is not ESP_p1767_mc.
                if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.charge__ui_window, "") == true && TortadorVersion.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_p1767_mc)
                {
                    DiamondChargeWindow.OpenDiamondChargeWindow();
                }

                if(m_bLvUp == true)
                {
                    if (m_currentState == 0 && m_product != null)
                    {
                        // Only state 0 passes a product. Nothing is passed when the window fell
                        // back to diamondNum, because m_product is null then.
                        HandleChargeVipUpWindow.InitWithProductId(m_product.ID);
                    }

                    // The VIP third window opens only outside pre-publish, even after the product
                    // id has been passed.
                    if ((TortadorVersion.Instance.CheckIsPrePublish() == false))
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vipcharge_third_ui_window, true);
                    }
                }

                break;
            default:
                break;
        }
    }
}
