/*
 * Shows the VIP screen. It displays the player's VIP level and progress toward the next level,
 * plus a pageable list of rights for one viewed level. It also shows that level's gift with up to
 * four reward slots, and a button whose text and gray state depend on whether the level is reached
 * and on the gift check in VipSys. CreateWindow loads the row prefab and caches ResourceSys before
 * InitWindow fills the view. InitByLv repaints everything for a level and stores it in
 * m_currentStayLv, which the click handler reads and steps.
 */
using System;
using System.Collections.Generic;
using tortador;
using UnityEngine;
using zenrelin;

public class HandleVipWindow : TopBarRoot
{
    /// <summary>
    /// VIP奖励条目Prefab名称
    /// </summary>
    private const string m_vipRightsItemName = "vipInfoItem";

    /// <summary>
    /// Built lazily on the first InitByLv call, then reused for every later level page.
    /// </summary>
    private TortaDorScollView m_vipRightsScrollView = null;
    
    private GameObject m_vipRightsItem = null;

    /// <summary>
    /// InitByLv shifts the y value for en, th and tw before it is passed to the scroll view
    /// constructor.
    /// </summary>
    private Vector2 m_vipRightsScrollScale = new Vector2(0f, 5f);

    /// <summary>
    /// Rights texts of the level being viewed. The row callback reads this field when drawing, so
    /// reassigning it in InitByLv changes what the rows show.
    /// </summary>
    private List<string> m_rightsList = new List<string>();

    /// <summary>
    /// VIP level whose page is shown, which can differ from the player's own level. It is set by
    /// InitByLv and stepped by the pre/next buttons.
    /// </summary>
    private int m_currentStayLv = 0;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // Camera setup runs before the base call. On open the content is filled and VipSys is told
        // the window opened. On close, pending Invoke calls on this component are cancelled and
        // VipSys is told it closed.
        InitCamera(open);
        base.InitWindow(open, state);
        if (open == true)
        {
            InitWindowDetail();
            VipSys.Instance.WhenOpenAVipWindow(TortaDorWindowEnum.vip_ui_window);
        }
        else
        {
            CancelInvoke();
            VipSys.Instance.WhenCloseAVipWindow(TortaDorWindowEnum.vip_ui_window);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetLabel(GetTrans("label_winTitle"),
            TextData.GetText(EnumText.ET_VipWindowTitle));
        // Loaded once here so every InitByLv can reuse the prefab for the rights scroll view.
        // m_resourceSys is cached for the reward lookups there.
        m_vipRightsItem = (GameObject) ResourceMgr.InitAsset(RessType.RT_UIItem, m_vipRightsItemName, RessStorgeType.RST_Never);
        m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick return before the base handler sees them.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string name = gb.name;
        // Dispatch is by the clicked object's name, so the prefab's widget names must match these
        // cases.
        switch (name)
        {
            case "btn_close":
                {
                    InitWindow(false);
                    break;
                }
            case "nextBtn":
                {
                    // InitByLv writes the level back to m_currentStayLv. The arrow buttons are
                    // only shown when VipSys reports a neighbour level.
                    m_currentStayLv++;
                    InitByLv(m_currentStayLv);
                    break;
                }
            case "preBtn":
                {
                    m_currentStayLv--;
                    InitByLv(m_currentStayLv);
                    break;
                }
            case "btn_charge":
            {
                DiamondChargeWindow.OpenDiamondChargeWindow();
                break;
            }
            case "price_enter":
                {
                    // The gift lookup uses the level being viewed, not the player's level.
                    VIP vip = VipSys.Instance.GetVipByLv(m_currentStayLv);
                    ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(vip.vipgift);
                    // The callback passed here repeats the three-way button refresh from InitByLv,
                    // so the label and gray state are redone when HandlePriceBagWindow invokes it.
                    HandlePriceBagWindow.InitData(resItem, delegate()
                    {
                        if (VipSys.Instance.CheckHasTargetPriceBag(m_currentStayLv) ==
                                     false && VipSys.Instance.GetVipLv() >= m_currentStayLv)
                        {
                            SetLabel(GetTrans("price_enter").Find("label"), TextData.GetText(2843));
                            SetGray(GetTrans("price_enter"), true, true);
                        }
                        else if (VipSys.Instance.CheckHasTargetPriceBag(m_currentStayLv) ==
                                 true && VipSys.Instance.GetVipLv() >= m_currentStayLv)
                        {
                            SetLabel(GetTrans("price_enter").Find("label"), TextData.GetText(2844));
                            SetGray(GetTrans("price_enter"), false, true);
                        }
                        else if (VipSys.Instance.GetVipLv() < m_currentStayLv)
                        {
                            SetLabel(GetTrans("price_enter").Find("label"), TextData.GetText(2828));
                            SetGray(GetTrans("price_enter"), false, true);
                        }
                    });
                    // Which window opens follows the same cases as the label. A reached level with
                    // the gift check true opens the price bag window, and a viewed level above the
                    // player's opens diamond charge. A reached level with the check false opens
                    // nothing. For example, a player at VIP 3 viewing page 5 opens charge.
                    if (VipSys.Instance.CheckHasTargetPriceBag(m_currentStayLv) ==
                                     true && VipSys.Instance.GetVipLv() >= m_currentStayLv)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, 0);
                    }
                    else if (VipSys.Instance.GetVipLv() < m_currentStayLv)
                    {
                        DiamondChargeWindow.OpenDiamondChargeWindow();
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// 初始化窗口信息
    /// </summary>
    private void InitWindowDetail()
    {
        int vipLv = VipSys.Instance.GetVipLv();

        // A player at VIP 0 is shown the level-1 page, so the first page opened is at least 1.
        if (vipLv == 0)
        {
            vipLv = 1;
        }

        // The header and progress are filled first, then the rights and gift page, then the top
        // bar.
        InitVipTitle();
        InitByLv(vipLv);
        InitTopBar();
    }

    private void InitVipTitle()
    {
        Transform vip = GetTrans("label_viplevel");
        int strId = 1902;
        // The title argument is "v" followed by the player's level, for example "v3".
        SetLabel(vip, TextData.GetText((EnumText)strId, new string[] {TortaDorTools.AssembleStr(new object[] {"v", VipSys.Instance.GetVipLv().ToString()})}));
        // Without a next level, the else branch fills the slider and hides the upgrade label.
        if (VipSys.Instance.HasNext(VipSys.Instance.GetVipLv()))
        {
            int vipLv = VipSys.Instance.GetVipLv() + 1;
            VIP vip1 = VipSys.Instance.GetVipByLv(vipLv);
            int need = vip1.pointneed;
            int have = VipSys.Instance.GetVipExp();

            SetActive(GetTrans("label_vipPrice"), true);
            // The upgrade label varies by region. Overseas CN and the default fill
            // CIAPSys.GetOffNum() and the next level into different text ids. IsSMT uses the
            // overseas CN text with its two bracketed color tokens stripped and the font size set
            // to 19.
            if (TortadorVersion.Instance.CheckIsOverSeaCN())
            {
                SetLabel(GetTrans("label_vipPrice"), TextData.GetText(1192030, CIAPSys.GetOffNum().ToString(),
                                                                      vipLv.ToString()));
            }
            else if (MultilingualSys.Instance.IsSMT)
            {
                string str = TextData.GetText((int)1192030, CIAPSys.GetOffNum().ToString(), vipLv.ToString());
                str = str.Replace("[05d300]", "");
                str = str.Replace("[f6b202]", "");

                var tran = GetTrans("label_vipPrice");
                SetLabel(tran, str);
                tran.GetComponent<UILabel>().fontSize = 19;
            }
            else
            {
                SetLabel(GetTrans("label_vipPrice"),
                    TextData.GetText((EnumText)1903, CIAPSys.GetOffNum().ToString(),
                        vipLv.ToString()));
            }

            int lv = VipSys.Instance.GetVipLv();
            int nextid = 0;
            if (vip1 == null)
            {
                nextid = lv;
            }
            else
            {
                nextid = lv + 1;
            }
            // Progress is current VIP exp over the pointneed of level nextid. For example, 150 exp
            // toward a next level needing 300 sets the slider to 0.5.
            SetSlider(GetTrans("vipExSlider"), (float)VipSys.Instance.GetVipExp() / VipSys.Instance.GetVipByLv(nextid).pointneed);
        }
        else
        {
            SetSlider(GetTrans("vipExSlider"), 1.0f);
            SetActive(GetTrans("label_vipPrice"), false);
        }
    }

    private void InitByLv(int lv)
    {
        // Storing the level first keeps m_currentStayLv in step with the page even when the method
        // returns early below.
        m_currentStayLv = lv;
        VIP vip = VipSys.Instance.GetVipByLv(lv);
        SetLabel(GetTrans("label_title"), TextData.GetText((EnumText)1905,lv.ToString()));
        m_rightsList = VipSys.Instance.GetVipRightsByLv(lv);
        // With no rights for the level the method stops after the title, leaving the list, arrows,
        // button and gift from the previous page as they were.
        if (m_rightsList == null)
        {
            return;
        }
        // en and th add 10 to the y value; tw subtracts 30.
        if (LocalSys.Instance.Language == EnumLocalLanguage.en || LocalSys.Instance.Language == EnumLocalLanguage.th)
        {
            m_vipRightsScrollScale.y += 10;
        }
        if (LocalSys.Instance.Language == EnumLocalLanguage.tw)
        {
            m_vipRightsScrollScale.y -= 30;
        }

        if (m_vipRightsScrollView == null)
        {
            // The row callback numbers rows from 1 after a color prefix, so index 0 becomes "1."
            // plus the first right. A row's "recommend" marker shows only when its text begins
            // with VipSys.RecommendColor and the build is not overseas.
            m_vipRightsScrollView = new TortaDorScollView(GetTrans("vipInfoRoot"), m_vipRightsItem, m_vipRightsScrollScale, ScrollViewDirection.Vertical, 1, delegate(Transform trans,
                                                                                                 int keyIndex, int index)
                                                                                             {
                                                                                                 SetLabel(trans, "[370f03]" + (index + 1) + "." + m_rightsList[index]);

                                                                                                 SetActive(GetTrans(trans, "recommend"), m_rightsList[index].IndexOf(VipSys.RecommendColor) == 0 && !TortadorVersion.Instance.CheckIS_OverSea());
                                                                                             });
            m_vipRightsScrollView.m_hasShowd = false;

        }

        // The view is resized for the current row count before the first index and camera position
        // are reset.
        m_vipRightsScrollView.GetScrollView(m_rightsList.Count);
        m_vipRightsScrollView.SetIndexFirst(m_rightsList.Count,1);
        m_vipRightsScrollView.ResetCameraPos();

        // Arrow buttons and their labels follow VipSys.HasPre/HasNext. Neighbour labels read "VIP"
        // plus lv-1 or lv+1, replaced by "CLASS" for Japanese.
        SetActive(GetTrans("preBtn"), VipSys.Instance.HasPre(lv));
        SetActive(GetTrans("nextBtn"), VipSys.Instance.HasNext(lv));
        SetActive(GetTrans("label_vip_pre"), VipSys.Instance.HasPre(lv));
        SetActive(GetTrans("label_pre"), VipSys.Instance.HasPre(lv));
        SetLabel(GetTrans("label_vip_pre"),TortaDorTools.AssembleStr(new object[]{"VIP",(lv - 1)}));
        if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
        {
            SetLabel(GetTrans("label_vip_pre"), "CLASS" + (lv - 1));
        }
        SetActive(GetTrans("label_vip_next"), VipSys.Instance.HasNext(lv));
        SetActive(GetTrans("label_next"), VipSys.Instance.HasNext(lv));
        SetLabel(GetTrans("label_vip_next"), TortaDorTools.AssembleStr(new object[] { "VIP", (lv + 1) }));
        if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
        {
            SetLabel(GetTrans("label_vip_next"), "CLASS" + (lv + 1));
        }

        // A reached level with the gift check false is grayed with text 2843. A reached level with
        // the check true stays active with 2844. A level above the player's stays active with
        // 2828.
        if (VipSys.Instance.CheckHasTargetPriceBag(m_currentStayLv) ==
                                     false && VipSys.Instance.GetVipLv() >= m_currentStayLv)
        {
            SetLabel(GetTrans("price_enter").Find("label"), TextData.GetText(2843));
            SetGray(GetTrans("price_enter"), true, true);
        }
        else if (VipSys.Instance.CheckHasTargetPriceBag(m_currentStayLv) ==
                 true && VipSys.Instance.GetVipLv() >= m_currentStayLv)
        {
            SetLabel(GetTrans("price_enter").Find("label"), TextData.GetText(2844));
            SetGray(GetTrans("price_enter"), false, true);
        }
        else if (VipSys.Instance.GetVipLv() < m_currentStayLv)
        {
            SetLabel(GetTrans("price_enter").Find("label"), TextData.GetText(2828));
            SetGray(GetTrans("price_enter"), false, true);
        }
        
        // The gift is read from the award list by the VIP entry's vipgift id. With no entry, the
        // whole reward area is hidden and the method ends.
        AwardItem priceBagList = (AwardItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>(vip.vipgift);
        if (priceBagList == null)
        {
            SetActive(GetTrans("priceBagRoot"), false);
            return;
        }
        SetActive(GetTrans("priceBagRoot"), true);

        // Slots item1..item4 map to award entries 0..3, and slots beyond the entry count are
        // hidden.
        for (int i = 1; i <= 4; i++)
        {
            var itemTrans = GetTrans(GetTrans("priceBagRoot"), "item" + i);
            int index = i - 1;
            if (index < priceBagList.item.Count)
            {
                SetActive(itemTrans, true);
                #region 大奖
                // An entry id is tried against the item table, then card states, then equipment
                // config, then avatars. The first match fills the slot and continues to the next
                // slot.
                ResItem awardItem = (ResItem)m_resourceSys.GetEntry<ResItemsList>(priceBagList.item[index].id);
                if (awardItem != null)
                {
                    InitToolShowItem(itemTrans.Find("frame"), awardItem, awardItem == null);
                    SetSprite(itemTrans.Find("icon"), awardItem.icon);
                    SetItemQulity(itemTrans.Find("quality"), awardItem);
                    SetLabel(itemTrans.Find("num"), GetShowNumber(priceBagList.item[index].num));
                    CheckGemIsCanShow(itemTrans, awardItem, true, GetTrans(itemTrans, "ico"));
                    continue;
                }
                else
                {
                    // Cards take their icon from the item the card state names via itermid, and
                    // their quality slot is set to 0.
                    CardState awardCard =
                        (CardState)m_resourceSys.GetEntry<ResCardStateList>(priceBagList.item[index].id);
                    if (awardCard != null)
                    {
                        ResItem cardItem = (ResItem) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(awardCard.itermid);
                        LoadIcon(GetTrans(itemTrans, "icon"),cardItem.icon);
                        CheckGemIsCanShow(itemTrans, null, true, GetTrans(itemTrans, "icon"));
                        SetLabel(GetTrans(itemTrans, "num"),GetShowNumber(priceBagList.item[index].num));
                        SetQulity(GetTrans(itemTrans, "quality"), 0);
                        InitToolShowCardItem(itemTrans.Find("frame"), awardCard);
                        continue;
                    }
                    else
                    {
                        ResItem equipConfig = EquipSys.GetEquipConfig((int)(priceBagList.item[index].id));
                        if (equipConfig != null)
                        {
                            SetSprite(itemTrans.Find("icon"), equipConfig.icon);
                            SetQulity(itemTrans.Find("quality"),equipConfig.quality);
                            SetLabel(itemTrans.Find("name"), equipConfig.name);
                            SetLabel(itemTrans.Find("num"), GetShowNumber(priceBagList.item[index].num));
                            InitToolShowItem(itemTrans.Find("frame"), equipConfig, equipConfig == null);
                            continue;
                        }
                        else
                        {
                            // Avatar ids are adjusted per player: +1000 when Sex is 2, and +1 when
                            // Model is 3 or 4. For example, id 500 with Sex 2 and Model 3 looks up
                            // 1501.
                            int id = (int)priceBagList.item[index].id;
                            if (CAccMgr.Instance.Sex == 2)
                            {
                                id += 1000;
                            }
                            if (CAccMgr.Instance.Model == 3 || CAccMgr.Instance.Model == 4)
                            {
                                id += 1;
                            }
                            ResAvatar skinConifg = (ResAvatar)m_resourceSys.GetEntry<ResAvatarList>(id);
                            if (skinConifg != null)
                            {
                                SetSprite(itemTrans.Find("icon"), skinConifg.icon);
                                SetQulity(itemTrans.Find("quality"), skinConifg.quality);
                                SetLabel(itemTrans.Find("name"), skinConifg.name);
                                SetLabel(itemTrans.Find("num"), GetShowNumber(priceBagList.item[index].num));
                                // A new Avatar carrying only the id and pos_lev 0 feeds the tips
                                // on the frame.
                                tortador.Avatar avatar = new tortador.Avatar();
                                avatar.id = skinConifg.ID;
                                avatar.pos_lev = 0;
                                InitAvatarTipsItem(itemTrans.Find("frame"), avatar, false);
                                continue;
                            }
                        }
                    }
                }
                #endregion
            }
            else
            {
                SetActive(itemTrans, false);
            }

            // Reached only for slots that were hidden or whose id matched no table, since every
            // match continues. On level 10 it forces item4 to show pet entry 1004 with an empty
            // count.
            if (lv == 10)
            {
                var itemTrans1 = GetTrans(GetTrans("priceBagRoot"), "item4");
                SetActive(itemTrans1, true);
                SetLabel(GetTrans(itemTrans1,"num"),"");
                ResPet resPetConfig = (ResPet)ResourceSys.Instance.GetEntry<ResPetList>(1004);
                SetSprite(GetTrans(itemTrans1, "icon"), resPetConfig.head);
                InitToolShowPet(GetTrans(itemTrans1, "frame"), new CPetInfoItem(resPetConfig), false);
                TortaDorUITools.SetQulity(GetTrans(itemTrans1, "quality"),resPetConfig.quality);
            }
        }
    }
}
