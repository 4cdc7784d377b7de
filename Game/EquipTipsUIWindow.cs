/*
 * Shows one tooltip window for an item, such as weapon gear, runes, wing cards, gifts, pet gear or
 * magic weapon parts, or for a suit, wash suit or rune drag buff. A static Set* call stores the
 * item and tip data in shared static fields, and then the window is opened. InitWindow picks a
 * layout from the open state. The Refresh methods then build a list of CScrollGet rows; each row
 * names a template registered in SetUIElement by index and carries a callback that fills that row.
 * Action buttons are shown per item type and stacked into the slots of m_btnPos through a counter
 * passed by ref. Click handlers hand m_item to another window or send a request, then close the
 * tip, and closing sets m_item to null, so anything needed later has to be read before the close.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;
using System;
using System.Text;

/// <summary>
/// Tooltip window driven by static state that the Set* methods fill before opening. The open state
/// chooses the layout: 1 shows info only, 2 shows a suit or buff tip, 3 and 4 show a magic weapon
/// part, and any other value shows the full item tip with action buttons.
/// </summary>
public class EquipTipsUIWindow : WindowRoot
{
    /// <summary>
    /// Title label. Each Refresh method writes the quality-coloured name of the item or tip here.
    /// </summary>
    Transform m_nameTrans = null;
    /// <summary>
    /// Scroll hint arrow. Only RefreshArrow changes it, after the rows of the current tip are
    /// built.
    /// </summary>
    Transform m_arrowTrans = null;
    /// <summary>
    /// Price label, found under the bottom node. RefreshMoney writes to it, and hiding
    /// m_bottomTrans hides it together with the bar because it is a child of that node.
    /// </summary>
    Transform m_moneyTrans = null;

    /// <summary>
    /// Passed unchanged as the size argument of every CScrollConstruct built in SetUIElement, so
    /// all row templates share it.
    /// </summary>
    Vector2 m_attrScale = new Vector2(332f, 5f);

    /// <summary>
    /// Action buttons, looked up by name in SetUIElement. Their node names are the same strings
    /// that HandleWidgetClick switches on, so renaming a node means changing both places.
    /// </summary>
    Transform m_upgradeBtnTrans = null;
    Transform m_awakeBtnTrans = null;
    Transform m_equip2BtnTrans = null;
    Transform m_equip1BtnTrans = null;
    Transform m_equipBtnTrans = null;
    Transform m_unEquipBtnTrans = null;
    Transform m_saleBtnTrans = null;

    /// <summary>
    /// Same node as the local bottom used for the price label lookup. Several paths hide it
    /// together with the sell button and bg2, so price and sell appear and disappear as one group.
    /// </summary>
    Transform m_bottomTrans = null;

    Transform m_composeBtnTrans = null;
    Transform m_useBtnTrans = null;

    Transform m_resolveBtnTrans = null;

    Transform m_btmDescTrans = null;



    /// <summary>
    /// Parent node of the tip list. InitScrollView builds the scroll view once from this root and
    /// m_scrollViewCS, and later openings reuse that scroll view.
    /// </summary>
    Transform m_scrollViewRootNode = null;
    TortaDorScollView m_scrollView = null;
    /// <summary>
    /// Row templates in registration order. The position in this list is the type number that every
    /// CScrollGet passes, so inserting a template shifts every later index.
    /// </summary>
    List<CScrollConstruct> m_scrollViewCS = null;

    /// <summary>
    /// Owned count of the last item drawn by RefreshItemIcon. OnUseBtnClick passes it on for gifts,
    /// so it is current only after the item icon row of this tip has been filled.
    /// </summary>
    int m_num;

    /// <summary>
    /// Seven vertical slots for the button stack, from -267 up to 136, about 67 units apart.
    /// SetBtnPosition keeps x and z and writes only y, so slot 0 is the lowest button.
    /// </summary>
    float[] m_btnPos = { -267f, -200f, -132f, -65f, 2f, 69f, 136f };
    Transform m_refineBtnTrans = null;

    //精炼石ID
    public static int m_refineStoneID = 70040;

    /// <summary>
    /// Wash button. SetWashBtn shows it once the level gate and the quality gate pass, and
    /// otherwise hides it.
    /// </summary>
    Transform m_washBtnTrans = null;

    /// <summary>
    /// Magic weapon part buttons. Only RefreshMagicWeaponPart turns them on, and HideAllBtn turns
    /// them off for every other layout.
    /// </summary>
    Transform m_mwAdvupbtn = null;
    Transform m_mwdesbtn = null;       //分解或改造按钮,跟随不同页面切换


    //tips窗口要显示的装备
    static WeaponBagItem m_item = null;

    //专门用来显示，别的页面显示的符文
    static CFuWenInfoItem m_fuwenItemInfo = null;

    /// <summary>
    /// Suit buff config for the state 2 tip of type 0. RefreshWeapon also reads it through
    /// GenerateSuitBuffDesc to add a suit line to a gear tip, so a stale config here changes the
    /// gear tip too.
    /// </summary>
    static ResEquipSuitBuff m_suiBuffConfig = null;
    /// <summary>
    /// Detail of another player. When it is set, RefreshSuitBuffDesc counts that player's gear for
    /// the next tier instead of the player's own gear.
    /// </summary>
    static DetailInfo m_ElsePlayDetailinfo = null;

    //符文穿戴buff的ID
    static int m_fuwenDragBuffID = 0;


    static int m_buffTipType = 0;           // 0 装备套装 1 符文套装 2洗练套装
    /// <summary>
    /// Wash suit shown by tip type 2. RefreshWashSuitBuffDesc may set its ID to 0 in place, which
    /// changes the shared config object itself.
    /// </summary>
    static ResEquipWashSuit m_washSuitInfo = null;

    /// <summary>
    /// Resets the rune drag buff id, the tip type and the other player's detail, so that a tip
    /// opened earlier cannot leak its state into this item tip.
    /// </summary>
    public static void SetTipsInfo(WeaponBagItem tItem, ResEquipSuitBuff suitBuffConfig = null, CFuWenInfoItem fuwenItem = null)
    {
        // Sets the item for a full tip. Every argument replaces the earlier value, so a call that
        // passes only the item also clears any suit config or rune info left from a previous tip.
        m_item = tItem;
        m_suiBuffConfig = suitBuffConfig;

        // Rune set info is read by the gear icon row, which adds its score to the power, and by
        // the rune attribute row. Null hides that row's rune slots and texts.
        m_fuwenItemInfo = fuwenItem;

        m_fuwenDragBuffID = 0;

        m_buffTipType = 0;

        m_ElsePlayDetailinfo = null;
    }

    /// <summary>
    /// Builds a throwaway WeaponBagItem for pet gear. Type 31 is the item type that the pet
    /// branches in this window test for through ITEM_TYPE.IT_PET_EQUIP.
    /// </summary>
    public static void SetPetEquipTips(int itemID, int clientID, int petID, int equipLv = 0, int exp = 0)
    {
        // The id must exist in the pet equip table, because RefreshPetEquip reads m_petEquip.ext.
        // The plain item row for the same id is loaded next for name, icon and stats.
        ResPetEquip resPetEquip = ResourceSys.Instance.GetEntry<ResPetEquipList>(itemID) as ResPetEquip;
        // A fresh WeaponBagItem is built on every call, so no state from the previous pet gear tip
        // carries over.
        WeaponBagItem tItem = new WeaponBagItem();
        tItem.m_petEquip = resPetEquip;
        tItem.m_item = ResourceSys.Instance.GetEntry<ResItemsList>(itemID) as ResItem;
        // The pet gear events and the sell and break down paths read m_mwUID, so the client id is
        // stored in both fields.
        tItem.m_mwUID = clientID;//复用mw UID
        tItem.m_clientID = clientID;
        tItem.m_type = 31;
        // A positive pet id marks worn gear in RefreshPetEquipBtn, any non-zero id hides selling,
        // and OnUnEquipBtnClicked sends this id together with the item id.
        tItem.m_equipPetID = petID;

        m_item = tItem;
        m_suiBuffConfig = null;
        m_fuwenItemInfo = null;

        m_fuwenDragBuffID = 0;
        m_buffTipType = 0;

        m_ElsePlayDetailinfo = null;

        // Runs after m_item is assigned. The upgrade config is keyed by equip level, and an entry
        // with ID 0 is later treated as "no upgrade".
        tItem.m_petEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(equipLv);
        tItem.m_petEquipExp = exp;
    }

    /// <summary>
    /// Read only by OnClickMWAdvUpBtn, which turns it into the on or off state that it passes to
    /// the advance data.
    /// </summary>
    static bool m_isMWIsEquiped = false;
    /// <summary>
    /// Sets only the item and the equipped flag and leaves the other static fields untouched.
    /// Callers are expected to open the window with state 3 or 4.
    /// </summary>
    public static void SetTipInfoForMWPart(WeaponBagItem tItem, bool isEquip)
    {
        m_item = tItem;
        m_isMWIsEquiped = isEquip;
    }


    /// <summary>
    /// For the suit tip, opened with state 2. It leaves m_item alone, because state 2 is the one
    /// case where InitWindow accepts a null item.
    /// </summary>
    public static void SetEquipSuitTipsInfo(ResEquipSuitBuff suitBuffConfig, DetailInfo info = null)
    {
        m_suiBuffConfig = suitBuffConfig;
        m_ElsePlayDetailinfo = info;

        m_fuwenDragBuffID = 0;

        m_fuwenItemInfo = null;

        m_buffTipType = 0;
    }

    /// <summary>
    /// Prepares tip type 1 for the state 2 window. RefreshFuWenDragBuffDesc looks up this id for
    /// the current buff and this id plus 1 for the next one. m_item is not changed.
    /// </summary>
    public static void SetFuWenDragBuffInfo(int fuwenDragBufID)
    {
        m_suiBuffConfig = null;
        m_ElsePlayDetailinfo = null;

        m_fuwenDragBuffID = fuwenDragBufID;

        m_fuwenItemInfo = null;

        m_buffTipType = 1;
    }
    /// <summary>
    /// The argument is not read. The call only clears the shared tip state, so state 2 falls back
    /// to suit type 0 with no config and the window closes itself.
    /// </summary>
    public static void SetWingSignInfo(object wingSignInfo)
    {
        m_suiBuffConfig = null;
        m_ElsePlayDetailinfo = null;

        m_fuwenDragBuffID = 0;

        m_fuwenItemInfo = null;

        m_buffTipType = 0;
    }

    /// <summary>
    /// Tip type 2 renders from m_washSuitInfo. The other setters never clear that field, so it
    /// stays until this setter replaces it.
    /// </summary>
    public static void SetEquipWashSuitInfo(ResEquipWashSuit washInfo)
    {
        m_washSuitInfo = washInfo;

        m_suiBuffConfig = null;
        m_ElsePlayDetailinfo = null;

        m_fuwenDragBuffID = 0;

        m_fuwenItemInfo = null;

        m_buffTipType = 2;
    }

    /// <summary>
    /// InitCamera runs before the base init on both open and close.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if(open)
        {
            // Opening without an item closes the window at once, unless it is a suit tip (state
            // 2), which needs no item.
            if(m_item == null && state != 2)
            {
                // Closing through the same method also clears m_item and the suit config, and runs
                // the camera and base close steps.
                InitWindow(false);
                return;
            }

            // The scroll view has to exist before InitWindowDetail, because the Refresh paths
            // behind it call into m_scrollView.
            InitScrollView();

            InitWindowDetail();
        }
        else
        {
            // Clears the item and the suit config when the window closes. The rune info and the
            // tip type are left for the next setter to overwrite.
            m_item = null;
            m_suiBuffConfig = null;
        }
    }



    /// <summary>
    /// Builds the window and then caches its nodes. InitScrollView later relies on the template
    /// list that SetUIElement fills here.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();

        // The refine label is set once here, and SetRefineBtn sets it again on every refresh.
        SetLabel(GetTrans("refinebtn"), TextData.GetText(600007));
    }

    /// <summary>
    /// Looks up by name every node that the window touches, and registers the row templates in the
    /// order in which the scroll view indexes them.
    /// </summary>
    void SetUIElement()
    {
        m_nameTrans = GetTrans("label_name");

        // Used only to scope the price label lookup. m_bottomTrans below resolves the same name
        // again for the show and hide calls.
        Transform bottom = GetTrans("bottom");

        //滚动条，显示更多未知
        m_arrowTrans = GetTrans("scrollArrow");

        //价格
        m_moneyTrans = GetTrans(bottom, "num");

        //强化
        m_upgradeBtnTrans = GetTrans("upgradebtn");

        m_awakeBtnTrans = GetTrans("awakebtn");

        m_equip2BtnTrans = GetTrans("equip2btn");

        m_equip1BtnTrans = GetTrans("equip1btn");

        m_equipBtnTrans = GetTrans("equipbtn");

        m_unEquipBtnTrans = GetTrans("unequipbtn");

        //出售按钮
        m_saleBtnTrans = GetTrans("salebtn");

        //底部
        m_bottomTrans = GetTrans("bottom");

        //反正scrollview
        m_scrollViewRootNode = GetTrans("scroll_view_root");

        m_composeBtnTrans = GetTrans("composebtn");

        m_useBtnTrans = GetTrans("usebtn"); 

        m_resolveBtnTrans = GetTrans("resolvebtn");

        m_refineBtnTrans = GetTrans("refinebtn");

        //TIPS窗口控件
        m_scrollViewCS = new List<CScrollConstruct>();

        //道具容器
        Transform itemRootTrans = GetTrans("items");

        // Hides the items container so it does not show on its own. Tip rows reach the screen
        // through the scroll view built from the templates below.
        SetActive(itemRootTrans, false);

        //道具框格
        Transform itemIconItem = GetTrans("EquipIconItem");

        // Each CScrollConstruct registers a template that the scroll view instantiates by index.
        // The order of these Add calls must match the TIPS_SCROLL_TYPE values that the Refresh
        // methods pass in.
        CScrollConstruct iconItem = new CScrollConstruct(itemIconItem.gameObject, m_attrScale);

        // First template registered, the gear icon row.
        m_scrollViewCS.Add(iconItem);

        Transform attrItem = GetTrans("AttrItem");

        CScrollConstruct attrCsItem = new CScrollConstruct(attrItem.gameObject, m_attrScale);

        // Second template, the attribute text row. Wing card, rune and avatar tips also reuse this
        // index for their description and suit text rows.
        m_scrollViewCS.Add(attrCsItem);
 
        
        //精炼label
        Transform transRefine= GetTrans("RefineItem");

        CScrollConstruct refineCsItem = new CScrollConstruct(transRefine.gameObject, m_attrScale);

        // Third template, the refine row. The pet gear tip reuses this index for its extra text
        // row.
        m_scrollViewCS.Add(refineCsItem);

        //觉醒
        Transform awakeGrade = GetTrans("AwakeItem");
        CScrollConstruct transAwakeGrade = new CScrollConstruct(awakeGrade.gameObject, m_attrScale);

        // Fourth template, the awake star row.
        m_scrollViewCS.Add(transAwakeGrade);

        //橙装属性
        Transform awakeAttr = GetTrans("AwakeBuffItem");
        CScrollConstruct transAwakeAttr = new CScrollConstruct(awakeAttr.gameObject, m_attrScale);

        // Fifth template, the awake buff list.
        m_scrollViewCS.Add(transAwakeAttr);

        Transform transTransAttr = GetTrans("OrangeAttrItem");
        CScrollConstruct csTransAttr = new CScrollConstruct(transTransAttr.gameObject, m_attrScale);

        // Sixth template, the orange attribute row. The suit, wash suit and drag buff tips reuse
        // this index for their single description row.
        m_scrollViewCS.Add(csTransAttr);

        Transform transArmDesc = GetTrans("DescItem");
        CScrollConstruct csArmDesc = new CScrollConstruct(transArmDesc.gameObject, m_attrScale);

        // Seventh template, the description row. RefreshWeapon hides its clone on English overseas
        // builds by looking up the clone name.
        m_scrollViewCS.Add(csArmDesc);

        //道具
        Transform transItemIconItem = GetTrans("ItemIconItem");
        CScrollConstruct csItemIconItem = new CScrollConstruct(transItemIconItem.gameObject, m_attrScale);

        // Eighth template, the plain item icon row used by RefreshItemIcon.
        m_scrollViewCS.Add(csItemIconItem);

        //武器套装tips
        Transform equipSuitBuffItem = GetTrans("SuitItem");

        CScrollConstruct equipSuitBuffScrollItem = new CScrollConstruct(equipSuitBuffItem.gameObject, m_attrScale);

        // Ninth template, the suit text row. RefreshOtherItem also reuses it for the plain item
        // description.
        m_scrollViewCS.Add(equipSuitBuffScrollItem);

        //符文套装属性
        Transform transFuWenTaoZhuangItem = GetTrans("fuwenTaoZhuangItem");
        CScrollConstruct taoZhuangAttrItem = new CScrollConstruct(transFuWenTaoZhuangItem.gameObject, m_attrScale);

        // Tenth template, the rune suit row with rune slots that are greyed and brightened.
        m_scrollViewCS.Add(taoZhuangAttrItem);

        //符文item
        Transform fuwenItem = GetTrans("WeaponFuWenItem");
        CScrollConstruct fuwenScrollItem = new CScrollConstruct(fuwenItem.gameObject, m_attrScale);

        // The rune title is written once on the template. RefreshWeaponFuWenAttr writes it again
        // only on SMT and overseas builds.
        SetLabelVN(GetTrans(fuwenItem, "fuwen_title"), "[ffe1ad][" + TextData.GetText(185025) + "]");
        m_scrollViewCS.Add(fuwenScrollItem); 
        

        //洗练的静态label
        Transform washTitle = GetTrans("WashItem");
        CScrollConstruct washTitleItem = new CScrollConstruct(washTitle.gameObject, m_attrScale);

        // The wash title label is set only here, because no refresh path writes to it.
        SetLabelVN(GetTrans(washTitle, "label_wash"), 500133);
        m_scrollViewCS.Add(washTitleItem);

        Transform washAttrTrans = GetTrans("WashAttrItem");
        CScrollConstruct washAttrItem = new CScrollConstruct(washAttrTrans.gameObject, m_attrScale);

        // Thirteenth template, the wash attribute lines.
        m_scrollViewCS.Add(washAttrItem);


        Transform mwPart = GetTrans("mwPartAdvItem");
        CScrollConstruct mwPartAdvItem = new CScrollConstruct(mwPart.gameObject, m_attrScale);
        // Fourteenth template, the magic weapon part advance row with style and star labels.
        m_scrollViewCS.Add(mwPartAdvItem);

        Transform mwIcon = GetTrans("mwIconItem");
        CScrollConstruct mwIconItem = new CScrollConstruct(mwIcon.gameObject, m_attrScale);
        m_scrollViewCS.Add(mwIconItem);
        // The label of the last template is set only here, at registration.
        SetLabelVN(GetTrans(mwIcon, "label"), 300085);

        //底色面板信息
        m_btmDescTrans = GetTrans("btm_desc");


        m_washBtnTrans = GetTrans("washbtn");

        m_mwAdvupbtn = GetTrans("mwAdvUpbtn");
        m_mwdesbtn = GetTrans("mwdesbtn");
    }

    /// <summary>
    /// Routes a click by the name of the clicked object. Names that are not listed fall through to
    /// the default and do nothing.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Every click goes through the base throttle check first.
        if (!CheckBtnCanClick(gb)) return;

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "closebtn":
            case "bg_blk":
                {
                    // The background and the close button both close the tip, which clears the
                    // item and the suit config.
                    InitWindow(false);
                }
                break;

            case "upgradebtn":
                {
                    // Upgrade and awake open the upgrade window before this tip closes. The equip
                    // and sell handlers close the tip later, from their callbacks.
                    OnUpgradeClicked();
                    InitWindow(false);
                }
                break;

            case "awakebtn":
                {
                    OnAwakeBtnClicked();

                    InitWindow(false);
                }
                break;

            case "equip2btn":
                {
                    // From here on, each handler decides for itself when to close the tip. Some
                    // close only after a server reply, and some leave the tip open on failure.
                    OnEquip2BtnClicked();
                }
                break;

            case "equip1btn":
                {
                    OnEquip1BtnClicked();
                }
                break;

            case "equipbtn":
                {
                    OnEquipBtnClicked();
                }
                break;

            case "unequipbtn":
                {
                    OnUnEquipBtnClicked();
                }
                break;

            case "salebtn":
                {
                    OnSaleBtnClicked();
                }
                break;

            case "composebtn":
                {
                    OnComposeBtnClick();
                }
                break;

            case "usebtn":
                {
                    OnUseBtnClick();
                }
                break;

            case "resolvebtn":
                {
                    OnResolveClick();
                }
                break;

            case "refinebtn":
                {
                    OnClickRefine();
                }
                break;
            case "washbtn":
                {
                    OnClickWashBtn();
                }
                break;
            case "mwdesbtn":
                OnClickMWDesBtn();
                break;
            case "mwAdvUpbtn":
                OnClickMWAdvUpBtn();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hands the item to the upgrade window and to the wash system, then opens that window in state
    /// 4. The close comes last because it sets m_item to null.
    /// </summary>
    void OnClickWashBtn()
    {
        QiangHuaNewUIWindow.m_item = m_item;

        EquipWashSys.Instance.SetSelectItem(m_item.m_equip);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qianghua_new_ui_window, true, 4);

        InitWindow(false);
    }

    /// <summary>
    /// Use is handled only for gift, force box and weapon avatar gift items. Any other type does
    /// nothing.
    /// </summary>
    void OnUseBtnClick()
    {
        //红尘雅盒，使用
        if (m_item.m_type == (int)ITEM_TYPE.IT_GIFT)
        {
            // m_num is the owned count that RefreshItemIcon stores. It is passed so the selection
            // window knows how many can be opened.
            HandleWeaponSelectPriceBag.OpenWeaponSelectPriceBagWin(m_item.m_item.ID, false, m_num);
            // The gift path opens the selection window and closes at once. It sends no request
            // from here.
            InitWindow(false);
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_FORCE_BOX
            || m_item.m_type == (int)ITEM_TYPE.IT_CHANGE_WEAPON_AVATAR_GIFT)
        {
            if (m_item.m_type == (int)ITEM_TYPE.IT_CHANGE_WEAPON_AVATAR_GIFT)
            {
                // A weapon avatar gift cannot be used until its weapon type is unlocked.
                // RefreshUseItemBtns greys the button on the same check.
                if (!CheckWeaponAvatarGiftItemCanUse())
                {
                    ShowTips(2518);
                    return;
                }
            }
            //如果是能量盒，则必须使用
            CSPackageBody body = new CSPackageBody();
            // The request carries the item's table id and not a bag slot.
            body.bagGiftUseReq = new CSBagGiftUseReq();
            body.bagGiftUseReq.id = m_item.m_item.ID;
            // Always requests one use per click.
            body.bagGiftUseReq.num = 1;
            // The reply content is not read. The callback refreshes the weapon window, shows the
            // gained amount unless the item is an avatar gift, and closes the tip.
            NetMsgCallBack callBack = (msg) =>
                {
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null);

                    // Re-checks m_item inside the callback, because the window may have closed and
                    // cleared it before the reply came back.
                    if (m_item != null && m_item.m_item != null && m_item.m_type != (int)ITEM_TYPE.IT_CHANGE_WEAPON_AVATAR_GIFT)
                    {
                        // attr[0] is shown as the gained amount. This assumes the item's attr list
                        // has at least one entry.
                        ShowTips(TextData.GetText(2949, m_item.m_item.attr[0].ToString()));
                    }

                    InitWindow(false);
                };
            // The tip stays open until the reply arrives, so the callback may run after another
            // tip has replaced m_item.
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_BAGGIFT_USE, body, callBack);

           
        }
    }

    /// <summary>
    /// Sends compose to the screen that fits the item kind: runes and wing cards go to the rune
    /// merge window, gem chips go to the gem window, and other items go to the combine window found
    /// by their debris id.
    /// </summary>
    void OnComposeBtnClick()
    {
        // Every branch below closes this tip only after it has handed off to the target window.
        if (m_item.m_type == (int)ITEM_TYPE.IT_FUWEN )
        {
            if (m_item.m_item != null && m_item.m_fuwen != null)
            {
                //点击的是背包中的符文
                if (m_item.m_fuwen.m_pos == EquipPos.None)
                {
                    // A rune with no slot pos came from the bag, so the bag compose mode is set.
                    HandleComposeCommonWindow.SetBagComposeType();
                }
                //符文装在身上部位中
                else
                {
                    HandleComposeCommonWindow.SetHoleComposeType();

                    //再次赋值 将点击的符文item更改为材料
                    CFuWenSys.CFuWenBase fuwenBase = m_item.m_fuwen.m_baseData;
                    // For a rune equipped in a slot, the rune is rebuilt with a negated attribute
                    // type, which turns it into a compose material. The original m_item.m_fuwen is
                    // replaced.
                    m_item.m_fuwen = new CFuWenSys.CFuWenData(fuwenBase.m_ID, fuwenBase.m_level, fuwenBase.m_exp, -fuwenBase.m_attrType, m_item.m_fuwen.m_pos);
                }

                // 记录下 预先进行符文合成的符文 item
                CFuWenSys.Instance.m_select_composeItem = m_item.m_fuwen;
                // The selected rune was stored in CFuWenSys above, so the close below, which
                // clears m_item, does not lose it.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rune_sec_ui_window, true, (int)MergeWindowState.FUWEN);

                InitWindow(false);
            }
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_WINGSIGN)
        {
            if (m_item.m_item != null && m_item.m_wingSignItem != null)
            {
                //点击的是背包中的羽翼印卡
                if (m_item.m_wingSignItem.m_holeIndex <= 0)
                {
                    HandleComposeCommonWindow.SetBagComposeType();
                }
                //羽翼印卡装在身上部位中
                else
                {
                    HandleComposeCommonWindow.SetHoleComposeType();
                }

                CWingSignSys cWingSignSys = CWingSignSys.Instance;
                CWingSignSys.CWingSignDataManager dataMgr = cWingSignSys.m_dataManager;

                // 记录下 预先进行合成的印卡 item
                dataMgr.m_select_composeItem = (m_item.m_wingSignItem as CWingSignSysData.CWingSignItem);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rune_sec_ui_window, true, (int)MergeWindowState.WINGSIGN);

                InitWindow(false);
            }
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_GEM_CHIP)   //强夺家族过来的，宝石碎片
        {
            // The gem window receives the chip id through a static field before it opens.
            SnatchWindow.OpenGemPatchs = m_item.m_item.ID;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_gem_ui_window, true, 0);
            InitWindow(false);
        }
        else
        {
            if (m_item.m_item != null)
            {
                // Looks up a compose entry that uses this item id as debris. A null entry leaves
                // the tip open with no action.
                Compose compose = CombainWindow.GetComposeByDebrisID(m_item.m_item.ID);
                if (!(NullUtil.IsNull(compose)))
                {

                    // Opens the combine window only when the compose entry's debris field is 1.
                    // Any other value leaves the tip open with no action.
                    if (compose.debris == 1)
                    {
                        // The combine window is set up with the finished item, compose.ID, not
                        // with the debris item.
                        ResItem composeDetail = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(compose.ID);
                        CombainWindow.InitByItem(composeDetail);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Combain_ui_window, true, 0);
                        InitWindow(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only main weapon gear, pet gear and runes open an upgrade screen. Any other type does
    /// nothing, and the click handler still closes the tip.
    /// </summary>
    void OnUpgradeClicked()
    {
        if (m_item.m_type == (int)ITEM_TYPE.IT_MAIN_WEAPON_EQUIP
            || m_item.m_type == (int)ITEM_TYPE.IT_PET_EQUIP)
        {
            QiangHuaNewUIWindow.m_item = m_item;
            // State 1 of the upgrade window. Pet gear opens the same window as main weapon gear.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qianghua_new_ui_window, true, 1);
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_FUWEN)
        {
            // The rune level-up window gets the rune and the slot pos that the rune system
            // currently has selected.
            HandleFuWenLevelUpWindow.m_item = m_item.m_fuwen;
            HandleFuWenLevelUpWindow.m_Pos = CFuWenSys.Instance.m_select_pos;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rune_levelup_ui_window, true, 0);
        }
    }

    /// <summary>
    /// Opens the upgrade window on its awake state with this item. The click handler closes the tip
    /// right after this call.
    /// </summary>
    void OnAwakeBtnClicked()
    {
        QiangHuaNewUIWindow.m_item = m_item;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qianghua_new_ui_window, true, (int)EQiangHuaWindowState.ALIVE);
    }

    /// <summary>
    /// Equips into the secondary weapon slot through EquipProcess, which also handles the locked
    /// case.
    /// </summary>
    void OnEquip2BtnClicked()
    {
        EquipProcess(EquipPos.SecondaryWeapon);
    }

    /// <summary>
    /// Equips into the main weapon slot through EquipProcess.
    /// </summary>
    void OnEquip1BtnClicked()
    {
        EquipProcess(EquipPos.MainWeapon);
    }

    //穿戴
    void OnEquipBtnClicked()
    {
        // Handles the generic equip button for gear, runes, wing cards and pet gear. Any other
        // type does nothing and leaves the tip open.
        if (m_item.m_type == (int)ITEM_TYPE.IT_MAIN_WEAPON_EQUIP)
        {
            // The equip slot comes from the item table's pos field.
            EquipProcess((EquipPos)m_item.m_equip.m_tableData.pos);
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_FUWEN)
        {
            //找到空孔才能装备
            if (CFuWenSys.Instance.CheckHoleOpenByPosAndType(CFuWenSys.Instance.m_select_pos, m_item.m_fuwen.m_baseData.m_attrType))
            {
                // The rune needs gear worn at the selected pos, with table data. Without it, text
                // 185046 is shown and no request is sent.
                EquipData equip = EquipSys.Instance.GetEquipedEquip((int)CFuWenSys.Instance.m_select_pos);
                if (equip != null && equip.m_tableData != null)
                {
                    // The tip closes only in the success callback, after the rune window refresh
                    // event is queued.
                    CFuWenSys.Instance.SendFuWenEquipOneReq(
                        CFuWenSys.Instance.m_select_pos,
                        m_item.m_fuwen.m_baseData.m_attrType,
                        m_item.m_fuwen,
                        () =>
                        {
                            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindow);

                            InitWindow(false);
                            ShowTips(TextData.GetText(185048));
                        });

                }
                else
                {
                    ShowTips(TextData.GetText(185046));
                }
            }
            else
            {
                ShowTips(TextData.GetText(185047));
            }
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_WINGSIGN)
        {
            // A negative select position means no wing slot was chosen.
            if (m_item.m_wingSign_SelectPos < 0)
            {
                ShowTips(TextData.GetText(191033));
                return;
            }

            // A selected slot that is not open yet stops the equip with text 191032.
            if (!CClothesSys.Instance.CheckWingSignPosOpen(m_item.m_wingSign_SelectPos))
            {
                ShowTips(TextData.GetText(191032));
                return;
            }
            // These checks run in order and stop at the first failure, so the player sees one
            // reason at a time.
            if (!CWingSignSys.Instance.m_dataManager.CheckWingSignCanEquipOnOnePos(m_item.m_wingSign_SelectPos, m_item.m_wingSignItem.m_key.m_ID))
            {
                ShowTips(TextData.GetText(191040));
                return;
            }
            if (!CWingSignSys.Instance.m_dataManager.CheckWingSignSysCanEquip(m_item.m_wingSignItem.m_key.m_ID))
            {
                ShowTips(TextData.GetText(64008));
                return;
            }

            EmptyCallBack fCallBack = () =>
            {
                EventSys.Instance.AddEvent(EEventType.UI_msg_RefreshWingSignMainWindow);

                InitWindow(false);
                ShowTips(TextData.GetText(191031));
            };

            // The tip closes on both success and error, so the tip is not left open showing stale
            // data.
            EmptyCallBack fErrorCallBack = () =>
            {
                InitWindow(false);
            };

            CWingSignSys cWingSignSys = CWingSignSys.Instance;
            cWingSignSys.SendSignEquipReq(m_item.m_wingSign_SelectPos, m_item.m_wingSign_SelectHoleIndex, m_item.m_wingSignItem, fCallBack, fErrorCallBack);
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_PET_EQUIP)
        {
            // Pet gear is equipped by the pet system through an immediate event carrying the UID.
            // The tip closes without waiting for any reply.
            EventSys.Instance.AddEventNow(EEventType.PetSys_Equip, m_item.m_mwUID);
            InitWindow(false);
        }
    }

    //装备分解
    void OnResolveClick()
    {
        // Picks the config row that holds the break down outputs: the item row for pet gear, and
        // the gear table row for anything else.
        ResItem equipItem = null;
        //宠物装备
        if (m_item.m_item != null && m_item.m_item.type == (int)ITEM_TYPE.IT_PET_EQUIP)
        {
            equipItem = m_item.m_item;
        }
        else
        {
            equipItem = m_item.m_equip.m_tableData;
        }

        // The first output must exist in config. Without it an error is logged and no dialog
        // opens.
        ResItem deEquipItem = EquipSys.GetEquipConfig(equipItem.deequipid);
        if (deEquipItem == null)
        {
            // This log reads m_item.m_equip, which for pet gear is not the source used above.
            CDebug.LogError("The deequipid " + m_item.m_equip.m_tableData.deequipid + "of Equip ID " + m_item.m_equip.m_equipID.equip_id + "is wrong!!!");
            return;
        }
        // The text arguments are the item name first, then (count, name) pairs, one pair for each
        // output.
        List<string> contentStrList = new List<string>();
        contentStrList.Add(equipItem.name);
        // First pair: the count from deequipnum, then the name of the first output.
        contentStrList.Add(equipItem.deequipnum.ToString());
        contentStrList.Add(deEquipItem.name);

        //宠物装备不为 0
        if (equipItem.deequipid1 > 0)
        {
            // A second output is added only when deequipid1 is positive and found in config.
            ResItem deEquipItem2 = EquipSys.GetEquipConfig(equipItem.deequipid1);
            if (deEquipItem2 != null)
            {
                contentStrList.Add(equipItem.deequipnum1.ToString());
                contentStrList.Add(deEquipItem2.name);
            }
        }

        #region 精炼等级换算
        // Without m_equip the refine level counts as 0, so the refine block below is skipped.
        int refineLv = m_item.m_equip != null ? m_item.m_equip.m_refine_level : 0;

        int refineStoneNum = 0;
        // Refine stones are refunded only for non-awakened gear (star 0). Count = decomposenum *
        // costc * constant 810309, truncated. For example, 2 * 5 * 0.5 gives 5.
        if(refineLv > 0 && m_item.m_equip.m_tableData.star == 0 )
        {
               ResRefine refineInfo = LSharpRefineSys.Instance.GetRefineData(refineLv);
               if (refineInfo != null)
               {
                   float calc = refineInfo.decomposenum;
                   refineStoneNum = (int)(calc * m_item.m_equip.m_tableData.costc * ConstantsData.GetValue(810309));
               }
               // refineInfo is used here outside its own null check.
               ResItem refineITem = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(refineInfo.decomposeid);
               if (!NullUtil.IsNull(refineITem))
               {
                   contentStrList.Add(refineStoneNum.ToString());
                   contentStrList.Add(refineITem.name);
               }
        }

        #endregion

        #region 洗练等级换算
        Dictionary<int, int> allWashTool = new Dictionary<int, int>();

        // Wash refunds are summed per decompose item id, so several wash lines that share a
        // material show as one entry.
        if (m_item.m_equip != null && m_item.m_equip.m_wash_Grade > 0 && m_item.m_equip.m_tableData.star == 0)
        {
            // Each wash line looks up its config by gear pos and by the line's start value. Lines
            // with no config are skipped.
            foreach (WashAttribute tmpWashAttri in m_item.m_equip.m_WashAttr.Values)
            {
                ResEquipWash washInfo = EquipWashSys.Instance.GetEquipWash(m_item.m_equip.m_tableData.pos, tmpWashAttri.m_nStart);

                if (NullUtil.IsNull(washInfo))
                {
                    continue;
                }

                // Example: two lines that both use material 5 with decomposenum 3 give one pair,
                // which shows 6.
                if (allWashTool.ContainsKey(washInfo.decomposeid))
                {
                    allWashTool[washInfo.decomposeid] += washInfo.decomposenum;
                }
                else
                {
                    allWashTool.Add(washInfo.decomposeid, washInfo.decomposenum);
                }
            }

            foreach (KeyValuePair<int, int> tmpData in allWashTool)
            {
                ResItem washITem = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(tmpData.Key);
                if (!NullUtil.IsNull(washITem))
                {
                    contentStrList.Add(tmpData.Value.ToString());
                    contentStrList.Add(washITem.name);
                }
            }
            
        }
        #endregion

        int nTextID = 170015;
        // Picks the template by the number of (count, name) pairs: count minus one, halved. For
        // example, 5 strings give 2 pairs, which selects 192004. More than 6 pairs keeps the
        // one-pair template.
        switch ((contentStrList.Count - 1) / 2)
        {
            case 1:
                nTextID = 170015;
                break;
            case 2:
                nTextID = 192004;
                break;
            case 3:
                nTextID = 192827;
                break;
            case 4:
                nTextID = 192835;
                break;
            case 5:
                nTextID = 192836;
                break;
            case 6:
                nTextID = 192837;
                break;
        }

        string[] contentArr = contentStrList.ToArray();

        // The chosen text template is filled with the collected strings in list order.
        HandleErrorWindow.m_contentStr = TextData.GetText(nTextID, contentArr);
        
        // The confirmation callback reads m_item when it fires, so the tip must still hold the
        // same item at that point.
        HandleErrorWindow.m_okCallBack = (p1, p2) =>
        {
            if (m_item.m_item != null && m_item.m_item.type == (int)ITEM_TYPE.IT_PET_EQUIP)
            {
                EventSys.Instance.AddEventNow(EEventType.PetSys_EquipDecompose, m_item.m_mwUID);
                InitWindow(false);
            }
            else
            {
                SendResolveClick();
            }
        };

        // Opens the confirmation dialog in state 1. Nothing is sent until OK is pressed.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
    }

    /// <summary>
    /// Opens refine, using the grey state that SetRefineBtn left on the button as the gate.
    /// </summary>
    void OnClickRefine()
    {

        // A grey refine button means the gear does not meet the star or quality gate. The tip then
        // names the required star from constant 810305 instead of opening refine.
        if(IsGray(m_refineBtnTrans))
        {
            int nTmpID = 192009;

            string[] tmpStr = { ConstantsData.GetValue(810305).ToString() };

            GenTipsIndependently(TextData.GetText(nTmpID, tmpStr));

            return;
        }

        // The item goes to the upgrade window and to the refine system before the window opens on
        // its refine state. The close clears m_item, so it comes last.
        QiangHuaNewUIWindow.m_item = m_item;
        
        LSharpRefineSys.Instance.SetSelectItem(m_item);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qianghua_new_ui_window, true, (int)EQiangHuaWindowState.REFINE);
        InitWindow(false);
    }

    /// <summary>
    /// The server identifies the gear by equip_id and case_id, both taken from m_item.m_equip.
    /// </summary>
    void SendResolveClick()
    {
        CSPackageBody body = new CSPackageBody();
        body.equipResolveReq = new CSEquipResolveReq();
        body.equipResolveReq.equip_id = m_item.m_equip.m_equipID.equip_id;
        body.equipResolveReq.case_id = m_item.m_equip.m_equipID.case_id;
        // The reply goes to _OnResponseEquipRelsove, which reads m_item again when it runs.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_RESOLVE, body, _OnResponseEquipRelsove);
    }

    /// <summary>
    /// Returns early if the tip has already dropped the item or the gear is no longer in the bag.
    /// </summary>
    void _OnResponseEquipRelsove(SCPackage msg)
    {
        if (m_item == null || !EquipSys.CheckEquipAvailable(m_item.m_equip)) return;

        if (null == msg || null == msg.body || null == msg.body.equipResolveRsp || null == msg.body.equipResolveRsp.equips)
        {
            Debug.Log("CS_LOGIC_CMD_EQUIP_RESOLVE equip_id(" + m_item.m_equip.m_equipID.equip_id + ") case_id("
                + m_item.m_equip.m_equipID.case_id + "),return null!!!");
            return;
        }

        List<RewardItem> rewardItems = new List<RewardItem>();
        // Every returned equip is counted under the first equip's id, as one reward entry whose
        // count is the list size.
        if (0 < msg.body.equipResolveRsp.equips.Count)
        {
            rewardItems.Add(new RewardItem(msg.body.equipResolveRsp.equips[0].equip_id, msg.body.equipResolveRsp.equips.Count,0));
        }

        if (null != msg.body.equipResolveRsp.items)
        {
            foreach (BagItem tmpItem in msg.body.equipResolveRsp.items)
            {
                // Items that share an id with an existing reward are merged into that entry's
                // count.
                RewardItem tmpRwItem = rewardItems.Find(delegate(RewardItem exItem) { return exItem.m_id == tmpItem.id; });
                if (NullUtil.IsNull(tmpRwItem))
                {
                    rewardItems.Add(new RewardItem(tmpItem.id, tmpItem.num, 0));
                }
                else
                {
                    tmpRwItem.m_num += tmpItem.num;
                }
            }    
        }
        
        // The rewards are stored in the temp pool, with an empty title, before the completion
        // window opens.
        RewardData data = new RewardData("", rewardItems);
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, data);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, (int)EComfirmUIWindowStatus.EUWS_NULL);

        // Adds the new equips before removing the broken-down one, so the list refresh below sees
        // the final bag.
        for (int i = 0; i < msg.body.equipResolveRsp.equips.Count; ++i)
        {
            // Each returned equip is added to the unequipped list, with true as the second
            // argument for all of them.
            EquipSys.Instance.AddUnEquipedEquip(msg.body.equipResolveRsp.equips[i], true);
        }

        // Case id 0 marks gear that is worn. It is removed from its worn slot, and the combat
        // power is recomputed.
        if (m_item.m_equip.m_equipID.case_id == 0)
        {
            EquipSys.Instance.DelEquipedEquip((int)m_item.m_equip.m_pos);
            
            //战斗力发生变化
            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null);
        }
        else
        {
            // Gear in the bag is removed by its full id, both equip_id and case_id.
            EquipSys.Instance.DelUnEquipedEquip(m_item.m_equip.m_equipID);
        }

        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null);

        // Uses the equip's own pos, which is still readable after the removal above because m_item
        // keeps its reference.
        if( (int)EquipPos.MainWeapon == m_item.m_equip.m_pos)
        {
            EventSys.Instance.AddEventNow(EEventType.UI_MSG_ChangeMainWeapon);
        }

        InitWindow(false);
    }

    /// <summary>
    /// 装备武器
    /// </summary>
    /// <param name="pos"></param>
    void EquipProcess(EquipPos pos)
    {
        // If the gear can be worn in this slot, the request is sent and the tip closes in the
        // reply.
        if (EquipSys.Instance.CheckCanWearEquip(m_item.m_equip, pos) == true)
        {
            EquipSys.Instance.ReqWearEquip(m_item.m_equip, pos, (msg) =>
            {
                InitWindow(false);

				EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null);
            });
        }
        else
        {
            // Otherwise a yes dialog, with text 100006 and button text 4213, offers the weapon
            // unlock window for this gear and slot.
            HandleErrorWindow.m_yesTextID = 4213;
            HandleErrorWindow.m_contentID = 100006;
            HandleErrorWindow.m_okCallBack = (p1, p2) =>
                {
   
                    // Runs while the tip still holds m_item. WeaponUnlockUIWindow gets the gear
                    // before the close clears it.
                    WeaponUnlockUIWindow.SetData(m_item.m_equip, pos);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_unlock_ui_window, true);
                    InitWindow(false);
                };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, (int)EErrorWindowStatus.ERROR_NULL_YES);
        }
    }

    /// <summary>
    /// 卸下武器
    /// </summary>
    void OnUnEquipBtnClicked()
    {
        if (m_item.m_type == (int)ITEM_TYPE.IT_MAIN_WEAPON_EQUIP)
        {
            // Gear is taken off by its current slot pos, and the tip closes in the reply.
            EquipSys.Instance.ReqTakeoffEquip((EquipPos)m_item.m_equip.m_pos, (msg) =>
                {
                    InitWindow(false);
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null);
                });
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_FUWEN)
        {
            // Runes are taken off by the selected slot pos and the rune's attribute type.
            CFuWenSys.Instance.SendFuWenUnEquipOne(CFuWenSys.Instance.m_select_pos, m_item.m_fuwen.m_baseData.m_attrType, () =>
                {
                    // 刷新窗口
                    InitWindow(false);

                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindow);
                });
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_WINGSIGN)
        {
            EmptyCallBack fCallBack = () =>
            {
                EventSys.Instance.AddEvent(EEventType.UI_msg_RefreshWingSignMainWindow);

                InitWindow(false);
            };

            EmptyCallBack fErrorCallBack = () =>
            {
                InitWindow(false);
            };

            CWingSignSys cWingSignSys = CWingSignSys.Instance;
            // The first argument, 0, is passed as is, followed by the selected position and hole.
            cWingSignSys.SendSignUnEquipReq(0, m_item.m_wingSign_SelectPos, m_item.m_wingSign_SelectHoleIndex, fCallBack, fErrorCallBack);
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_PET_EQUIP)
        {
            // Equip sends the UID, but take-off sends the item id and the pet id, and the tip
            // closes without waiting.
            EventSys.Instance.AddEventNow(EEventType.PetSys_UnEquip, m_item.m_item.ID, m_item.m_equipPetID);
            InitWindow(false);
        }
    }

    /// <summary>
    /// 出售装备
    /// </summary>
    void OnSaleBtnClicked()
    {
        if (m_item.m_type == (int)ITEM_TYPE.IT_MAIN_WEAPON_EQUIP)
        {
            // Gear that cannot be sold returns here without a message, and the tip stays open.
            if (!EquipSys.CheckCanSell(m_item.m_equip))
            {
                return;
            }

            HandleErrorWindow.m_contentStr = TextData.GetText(2923);
            HandleErrorWindow.m_okCallBack = (p1, p2) =>
                {
                    // The callback runs later, so it re-checks the item, and bails out if the tip
                    // has closed in the meantime.
                    if (null == m_item || null == m_item.m_equip || null == m_item.m_equip.m_tableData) return;

                    string nameStr = m_item.m_equip.m_tableData.name;
                    // The name and price are captured before the request, because the sold item's
                    // data may be gone when the reply arrives.
                    int valPrice = EquipSys.CalcSellPrice(m_item.m_equip);

                    List<EquipData> list = new List<EquipData>();
                    // Sells a list that holds this one gear.
                    list.Add(m_item.m_equip);

                    EquipSys.Instance.ReqSell(list, (msg) =>
                        {
                            InitWindow(false);
                            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null);

                            ShowTips(TextData.GetText(105002, "1", nameStr, valPrice.ToString()));

                            //播放出售声音
                            PlayUISound(EnumUISounds.ES_Sell);
                        });
                };
            // The sell dialog shows text 2923 with a yes button. The callback above runs only when
            // it is confirmed.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, (int)EErrorWindowStatus.ERROR_NULL_YES);
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_PET_EQUIP)
        {
            // Pet gear is sold through the pet system by UID. The tip is not closed here.
            EventSys.Instance.AddEventNow(EEventType.PetSys_EquipSale, m_item.m_mwUID);
        }
        else if (m_item.m_item != null)
        {
            // Other items open the sell window for their table id, and then the tip closes.
            SaleItemWindow.InitWithId(m_item.m_item.ID);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.SaleItem__ui_window, true, (int)ESaleItemWindowStatus.ESIWS_Total);
            InitWindow(false);
        }
    }

    /// <summary>
    /// Creates the scroll view once and reuses it across openings. It needs m_scrollViewCS, which
    /// is filled in CreateWindow.
    /// </summary>
    void InitScrollView()
    {
        if (null == m_scrollView)
        {
            // Vertical scroll over the root node, with the templates in registration order.
            m_scrollView = new TortaDorScollView(m_scrollViewRootNode, m_scrollViewCS, ScrollViewDirection.SVD_Vertical);
            
            //此标识位保证 子item 第一次时的高度能够计算出来
            m_scrollView.m_hasShowd = false;
        }
    }

    /// <summary>
    /// Resets the shared refine badge and the bottom panel, applies the locale labels, then lays
    /// out buttons and rows for the open state.
    /// </summary>
    void InitWindowDetail()
    {
        // The refine badge and the bottom panel are hidden on every open. Only specific paths turn
        // them back on.
        SetActive(m_btmDescTrans, false);

        SetActive(GetTrans("bg_refine"),false);
        SetActive(GetTrans("refine_le_value"), false);

        // MIRALIO builds relabel three buttons on every open, with the forced label setter.
        if (LocalSys.Instance.IsMIRALIO == true)
        {
            SetLabelForce("resolvebtn/label", 193337);
            SetLabelForce("refinebtn/label", 500085);
            SetLabelForce("washbtn/label", 172009);
        }
        
        // The order matters: buttons are set up before the scroll view, and both are set up before
        // the sell visibility overrides below.
        if (1 == m_selfOpenState)
        {
            HideAllBtn();
            RefreshScrollView();
        }
        else if (2 == m_selfOpenState)
        {
            // Only the suit layout shows the bottom description panel. InitWindowDetailSuitBuff
            // then fills the power value in it.
            SetActive(m_btmDescTrans, true);
            InitWindowDetailSuitBuff();
        }
		//魔法武器饰品
        else if(3 == m_selfOpenState || 4 == m_selfOpenState)
        {
            HideAllBtn();
            RefreshMagicWeaponPart();
        }
        else
        {
            RefreshBtns();

            RefreshScrollView();

            RefreshMoney();

			// hide the space btn
            if (LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()))
            {
                // Looks up the instantiated clone by name, so it works only after
                // RefreshScrollView has built it.
                Transform transDescItem = GetTrans("DescItem(Clone)");
                SetActive(transDescItem, false);
            }
            // Hides the sell button, the bottom bar and bg2 together, overriding what RefreshBtns
            // turned on.
            if (m_item.m_type == (int)ITEM_TYPE.IT_MAIN_WEAPON_EQUIP)
            {
                if (!EquipSys.CheckCanSell(m_item.m_equip))
                {
                    //出售按钮隐藏
                    SetActive(m_saleBtnTrans, false);
                    SetActive(m_bottomTrans, false);
                    SetActive(GetTrans("bg2"), false);
                }
                else
                {
                    SetActive(m_saleBtnTrans, true);
                    SetActive(m_bottomTrans, true);
                    SetActive(GetTrans("bg2"), true);
                }
            }
        }
    }

    /// <summary>
    /// Hides every action button and the bottom bar. Arrows, grey states and bg2 are left as they
    /// are.
    /// </summary>
    void HideAllBtn()
    {
        SetActive(m_upgradeBtnTrans, false);

        SetActive(m_awakeBtnTrans, false);

        SetActive(m_equipBtnTrans, false);

        SetActive(m_equip1BtnTrans, false);

        SetActive(m_equip2BtnTrans, false);

        SetActive(m_unEquipBtnTrans, false);

        SetActive(m_saleBtnTrans, false);

        SetActive(m_bottomTrans, false);

        SetActive(m_composeBtnTrans, false);

        SetActive(m_useBtnTrans, false);

        SetActive(m_resolveBtnTrans, false);

        SetActive(m_refineBtnTrans, false);

        SetActive(m_washBtnTrans, false);

        SetActive(m_mwdesbtn, false);
        SetActive(m_mwAdvupbtn, false);
    }

    /// <summary>
    /// Starts from everything hidden, with sell and price visible. Each type handler then shows its
    /// own buttons and may hide sell again.
    /// </summary>
    void RefreshBtns()
    {
        HideAllBtn();

        SetActive(m_saleBtnTrans, true);
        SetActive(m_bottomTrans, true);
        // Types with no case here, such as avatars, keep only the sell button and the price.
        switch ((ITEM_TYPE)m_item.m_type)
        {
            case ITEM_TYPE.IT_MAIN_WEAPON_EQUIP:
            {
                RefreshWeaponTypeBtns();
            }
            break;
            // 编辑器中的显示tips
            case ITEM_TYPE.IT_OTHER:
            case ITEM_TYPE.IT_GEM_CHIP:
            case ITEM_TYPE.IT_DECORATE:
                {
                    RefreshWeaponDescribeTypeBtns();
                }
                break;
            case ITEM_TYPE.IT_FUWEN_FRAGMENT:
                {
                    RefreshFuWenFragmentTypeBtns();
                }
                break;

            case ITEM_TYPE.IT_GIFT:
            case ITEM_TYPE.IT_CHANGE_WEAPON_AVATAR_GIFT:
            case ITEM_TYPE.IT_FORCE_BOX:
                {
                    RefreshUseItemBtns();
                }
                break;
            case ITEM_TYPE.IT_FUWEN: //符文管理界面，查看符文
                {
                    RefreshFuWenTypeBtns();
                }
                break;
            case ITEM_TYPE.IT_WINGSIGN: //羽翼印卡管理界面，查看羽翼印卡
                {
                    RefreshWingSignTypeBtns();
                }
                break;
            case ITEM_TYPE.IT_FUWEN_SUIT_MATERIAL:
                {
                    RefreshCombineMaterailTypeBtns();
                }
                break;
            case ITEM_TYPE.IT_COMPOSE:
                {
                    SetActive(m_composeBtnTrans, true);
                    //小箭头
                    SetActive(GetTrans(m_composeBtnTrans,"arrow"), PackSys.CreateInstance().CheckCanCompose(m_item.m_item.ID));
                }
                break;
            case ITEM_TYPE.IT_PET_EQUIP:
                {
                    RefreshPetEquipBtn();
                }
                break;
        }
    }

    /// <summary>
    /// 检查装备是否可用（武器类型是否兼容）
    /// </summary>
    bool CheckWeaponAvatarGiftItemCanUse()
    {
        // Returns false for any other type, for missing data, or for fewer than 2 attr entries.
        // attr[1] holds the avatar id.
        bool used = false;
        if (m_item.m_type == (int)ITEM_TYPE.IT_CHANGE_WEAPON_AVATAR_GIFT)
        {
            if (m_item.m_item != null && m_item.m_item.attr != null && m_item.m_item.attr.Count > 1)
            {
                int type, level;
                // Reads the weapon type out of the avatar id in attr[1]. The level output is not
                // used.
                WeaponAvatarSys.Instance.GetTypeAndLevelByID(m_item.m_item.attr[1],out type, out level);
                //检查武器是否解锁
                used = EquipSys.Instance.CheckHasUnlockWeapon(type);
            }
        }

        return used;
    }

    /// <summary>
    /// Shows the use button. Only the weapon avatar gift can be greyed, and it uses the same unlock
    /// check as the click.
    /// </summary>
    public void RefreshUseItemBtns()
    {
        SetActive(m_useBtnTrans, true);

        if (m_item.m_type == (int)ITEM_TYPE.IT_CHANGE_WEAPON_AVATAR_GIFT)
        {
            SetGray(m_useBtnTrans, !CheckWeaponAvatarGiftItemCanUse());
        }
        else
        {
              SetGray(m_useBtnTrans, false);
        }
    }

    /// <summary>
    /// Buttons are placed into the slots of m_btnPos in call order. The order is equip or take off,
    /// then wash, refine, awake, upgrade, and break down last.
    /// </summary>
    void RefreshWeaponTypeBtns()
    {
        ResItem tableData = m_item.m_equip.m_tableData;

        // Without table data it returns before any gear button is set, leaving only the sell
        // button from RefreshBtns.
        if (null == tableData) return;

        int btnPos = 0;

        // Upgrade is shown for all gear with table data. Its slot is given after the equip, wash,
        // refine and awake buttons.
        SetActive(m_upgradeBtnTrans, true);

        //武器
        if (tableData.pos == (int)EquipPos.WEAPON)
        {
            SetActive(m_equipBtnTrans, false);
            //如果是未穿戴过的部件

            if (m_item.m_equip.m_equipID.case_id == 0)
            {
                // Case id 0 is worn gear, so only take off is offered, in slot 0. The upgrade
                // arrow follows whether a level-up is possible.
                SetActive(m_equip1BtnTrans, false);
                SetActive(m_equip2BtnTrans, false);
                SetActive(m_equipBtnTrans, false);
                SetActive(m_unEquipBtnTrans, true);

                SetBtnPosition(m_unEquipBtnTrans, btnPos++);

                SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), EquipSys.Instance.CheckCanUpgradeLevelUp(m_item.m_equip));
            }
            else
            {
                // Bag weapon: main and secondary equip each appear only if the weapon can be worn
                // there. Example: a weapon that fits both, with wash, refine, awake and break
                // down, fills slots 0 to 6 as main, secondary, wash, refine, awake, upgrade, break
                // down.
                if (EquipSys.Instance.CheckCanWearMainWeapon(m_item.m_equip))
                {
                    SetActive(m_equip1BtnTrans, true);

                    SetBtnPosition(m_equip1BtnTrans, btnPos++);

                    // The arrow marks gear that CheckIsBetter rates above what sits in the main
                    // slot.
                    SetActive(GetTrans(m_equip1BtnTrans, "arrow"), EquipSys.Instance.CheckIsBetter(m_item.m_equip, EquipPos.MainWeapon));
                }
                else
                {
                    SetActive(m_equip1BtnTrans, false);
                }

                if (EquipSys.Instance.CheckCanWearSecondaryWeapon(m_item.m_equip))
                {
                    SetActive(m_equip2BtnTrans, true);

                    SetBtnPosition(m_equip2BtnTrans, btnPos++);

                    SetActive(GetTrans(m_equip2BtnTrans, "arrow"), EquipSys.Instance.CheckIsBetter(m_item.m_equip, EquipPos.SecondaryWeapon));
                }
                else
                {
                    SetActive(m_equip2BtnTrans, false);
                }

                SetActive(m_unEquipBtnTrans, false);

                SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), false);
            }

            SetWashBtn(ref btnPos);
            SetRefineBtn(ref btnPos);
            SetAwakeBtn(ref btnPos);

            SetBtnPosition(m_upgradeBtnTrans, btnPos++);

            // Break down is offered only for gear in the bag, never for worn gear.
            if (m_item.m_equip.m_equipID.case_id != 0)
            {
                SetResolveBtn(ref btnPos);
            }  
        }
        //其余类的装备逻辑一样(宝石相关功能也在此判定)
        else
        {
            // Other gear uses the single equip button. The two weapon slot buttons stay hidden.
            SetActive(m_equip1BtnTrans, false);
            SetActive(m_equip2BtnTrans, false);

            //未穿戴
            if (m_item.m_equip.m_equipID.case_id == 0)
            {
                SetActive(m_equipBtnTrans, false);
                SetActive(m_unEquipBtnTrans, true);

                SetBtnPosition(m_unEquipBtnTrans, btnPos++);

                SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), EquipSys.Instance.CheckCanUpgradeLevelUp(m_item.m_equip));
            }
            //穿戴中
            else
            {
                SetActive(m_equipBtnTrans, true);

                SetLabel(GetTrans(m_equipBtnTrans, "label"), TextData.GetText(185053));

                SetBtnPosition(m_equipBtnTrans, btnPos++);

                SetActive(m_unEquipBtnTrans, false);

                // The arrow marks gear that CheckIsBetter rates as better, called with
                // EquipPos.None for this gear.
                SetActive(GetTrans(m_equipBtnTrans, "arrow"), EquipSys.Instance.CheckIsBetter(m_item.m_equip, EquipPos.None));

                SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), false);
            }

            SetWashBtn(ref btnPos);
            SetRefineBtn(ref btnPos);
            SetAwakeBtn(ref btnPos);

            SetBtnPosition(m_upgradeBtnTrans, btnPos++);

            if (m_item.m_equip.m_equipID.case_id != 0)
            {
                SetResolveBtn(ref btnPos);
            } 
        }
    }

    /// <summary>
    /// For plain, gem chip and decorate items: shows compose at its prefab position, with the arrow
    /// when a compose entry exists and the item can be compounded.
    /// </summary>
    void RefreshWeaponDescribeTypeBtns()
    {
        SetActive(m_composeBtnTrans, true);
        SetActive(GetTrans(m_composeBtnTrans,"arrow"), CombainWindow.GetComposeByDebrisID(m_item.m_item.ID) != null && EquipSys.Instance.CheckCanCompound(m_item));
    }

    /// <summary>
    /// Rune fragments show compose. The arrow needs fragment item info, a compose entry for the
    /// fragment id, and enough fragments for the item's m_num.
    /// </summary>
    void RefreshFuWenFragmentTypeBtns()
    {
        SetActive(m_composeBtnTrans, true);
        if (m_item.m_fuwen.m_itemInfo != null)
        {
            SetActive(GetTrans(m_composeBtnTrans, "arrow"),
                CombainWindow.GetComposeByDebrisID(m_item.m_fuwen.m_itemInfo.ID) != null &&
                CFuWenSys.CheckFragCanCompound(m_item.m_fuwen, m_item.m_num));
        }
    }

    /// <summary>
    /// Runes cannot be sold here. Take off or equip comes first, then compose if it is allowed,
    /// then upgrade.
    /// </summary>
    void RefreshFuWenTypeBtns()
    {
        SetActive(m_saleBtnTrans, false);
        SetActive(m_bottomTrans, false);
        int btnPos = 0;
        // A rune with a slot pos is equipped. Equipped runes get take off, bag runes get equip.
        if (m_item.m_fuwen.m_pos != EquipPos.None)
        {
            SetActive(m_unEquipBtnTrans, true);
            SetBtnPosition(m_unEquipBtnTrans, btnPos++);

            SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), CFuWenSys.Instance.CheckCanUpgradeLevelUp(m_item.m_fuwen));
        }
        else
        {
            SetActive(m_equipBtnTrans, true);
            SetLabel(GetTrans(m_equipBtnTrans, "label"), TextData.GetText(185021));

            SetBtnPosition(m_equipBtnTrans, btnPos++);

            SetActive(GetTrans(m_equipBtnTrans, "arrow"), CFuWenSys.Instance.CheckIsBetter(CFuWenSys.Instance.m_select_pos, m_item.m_fuwen));

            SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), false);
        }

        // Compose takes the next slot only when the rune can be a compose source. Its arrow
        // follows whether a compose can run now.
        if(CFuWenSys.CheckFuWenComposeAvailable(m_item.m_fuwen))
        {
            SetActive(m_composeBtnTrans, true);
            SetLabel(GetTrans(m_composeBtnTrans, "label"), TextData.GetText(191023));

            SetActive(GetTrans(m_composeBtnTrans, "arrow"), CFuWenSys.Instance.CheckFuWenCanCompose(m_item.m_fuwen));

            SetBtnPosition(m_composeBtnTrans, btnPos++);
        }

        SetActive(m_upgradeBtnTrans, true);
        SetBtnPosition(m_upgradeBtnTrans, btnPos++);
    }


	/// <summary>
	/// Wing cards cannot be sold here. Without card data, no other button is shown.
	/// </summary>
	void RefreshWingSignTypeBtns()
    {
        SetActive(m_saleBtnTrans, false);
        SetActive(m_bottomTrans, false);

        if (null == m_item.m_wingSignItem)
        {
            return;
        }

        CWingSignSys cWingSignSys = CWingSignSys.Instance;
        CWingSignSys.CWingSignDataManager dataMgr = cWingSignSys.m_dataManager;
        int btnPos = 0;
        //羽翼印卡已经装备在孔里
        int advOrder = m_item.m_wingSignItem.m_wingAdv;
        // The card counts as equipped only when it has a hole index and a non-negative advance
        // order. Otherwise the equip button appears only if a hole is selected.
        if (advOrder >= 0 && m_item.m_wingSignItem.m_holeIndex > 0)
        {
            SetActive(m_unEquipBtnTrans, true);

            SetLabel(GetTrans(m_unEquipBtnTrans, "label"), TextData.GetText(191025));    //卸下印卡

            SetBtnPosition(m_unEquipBtnTrans, btnPos++);
        }
        //羽翼印卡没有装备在孔里
        else if (m_item.m_wingSign_SelectHoleIndex >= 0)
        {
            SetActive(m_equipBtnTrans, true);                       

            SetLabel(GetTrans(m_equipBtnTrans, "label"), TextData.GetText(191024));    //装备印卡
            SetBtnPosition(m_equipBtnTrans, btnPos++);

            // Looks up the card that already sits in the selected hole. An occupied hole hides the
            // equip arrow.
            CWingSignSysData.CWingSignItem tempEquip = dataMgr.GetHoleEquipItem(m_item.m_wingSign_SelectPos, m_item.m_wingSign_SelectHoleIndex);
            // The equip arrow shows only when the selected hole is empty, the slot is within the
            // current wing order, and both equip checks pass.
            SetActive(GetTrans(m_equipBtnTrans, "arrow"),
                null == tempEquip &&
                m_item.m_wingSign_SelectPos <= CClothesSys.Instance.m_curWingOrder &&
                CWingSignSys.Instance.m_dataManager.CheckWingSignCanEquipOnOnePos(m_item.m_wingSign_SelectPos, m_item.m_wingSignItem.m_key.m_ID)
                && CWingSignSys.Instance.m_dataManager.CheckWingSignSysCanEquip(m_item.m_wingSignItem.m_key.m_ID)
                );
        }

        // Compose shows when the card can be a compose source. Its arrow follows whether a compose
        // can run for the selected slot.
        bool canCompose = dataMgr.CheckWingSignComposeAvailable(m_item.m_wingSignItem);
        bool canComposeAniSign = dataMgr.CheckSignCanCompose(m_item.m_wingSign_SelectPos, m_item.m_wingSignItem);
        if (canCompose)
        {
            SetActive(m_composeBtnTrans, true);
            SetActive(GetTrans(m_composeBtnTrans, "arrow"), canComposeAniSign);
            SetLabel(GetTrans(m_composeBtnTrans, "label"), TextData.GetText(191023));//合成按钮

            SetBtnPosition(m_composeBtnTrans, btnPos++);
        }
    }

    /// <summary>
    /// Awake takes a slot only when config allows it for this gear. The red dot is set even when
    /// the button is hidden.
    /// </summary>
    void SetAwakeBtn(ref int btnIndex)
    {
        // Visibility comes from config, and the red dot comes from whether the player can awaken
        // now. The arrow is always hidden.
        bool bShow = EquipSys.CheckCanAwakeInConfig(m_item.m_equip);
       SetActive(m_awakeBtnTrans, bShow);
        if(bShow)
        {
            SetBtnPosition(m_awakeBtnTrans, btnIndex++);
        }
        SetActive(GetTrans(m_awakeBtnTrans, "awakeRedPoint"), EquipSys.Instance.CheckCanAwake(m_item.m_equip));
        SetActive(GetTrans(m_awakeBtnTrans, "arrow"),false);
    }

    /// <summary>
    /// Break down takes a slot only when config names an output for the item.
    /// </summary>
    void SetResolveBtn(ref int btnIndex)
    {
        bool bCanResolve = false;
        if (m_item.m_type == (int)ITEM_TYPE.IT_PET_EQUIP)
        {
            // A deequipid of 0 means there is no break down result, so the button stays hidden.
            bCanResolve = m_item.m_item.deequipid != 0;
        }
        else
        {
            bCanResolve = m_item.m_equip.m_tableData.deequipid != 0;
        }
        SetActive(m_resolveBtnTrans, bCanResolve);
        if (bCanResolve)
        {
            SetBtnPosition(m_resolveBtnTrans, btnIndex++);
        }
    }

    /// <summary>
    /// Shows refine once the level gate and the switch pass and the quality reaches constant
    /// 810310. Below the star or quality gate it greys the button. Otherwise the arrow shows only
    /// when the pack holds enough stones.
    /// </summary>
    void SetRefineBtn(ref int btnIndex)
    {
        // Entry 57 holds the level gate for refining. The functionality switch must also be on.
        ResOpenNewFunctionAdvance advSystemInfo =
            (ResOpenNewFunctionAdvance)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResOpenNewFunctionAdvanceList>(57);

        if (CAccMgr.Instance.Level >= advSystemInfo.ConditionLevel &&
            FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.EquipRefine))
        {
            // Gear below quality 810310 leaves the refine button in whatever state HideAllBtn left
            // it.
            if (m_item.m_equip.m_tableData.quality >= ConstantsData.GetValue(810310))
            {
                SetActive(m_refineBtnTrans, true);

                //炼字
                SetLabel(m_refineBtnTrans, TextData.GetText(600007));

                SetBtnPosition(m_refineBtnTrans, btnIndex++);

                //满足开放橙装精炼的条件
                if (ConstantsData.GetValue(810305) <= m_item.m_equip.m_tableData.star
                    || m_item.m_equip.m_tableData.quality >= ConstantsData.GetValue(810413)) 
                {
                    SetGray(m_refineBtnTrans, false);

                    bool enoughMaterial = DidHasEnoughRefineStone(m_item.m_equip);
                    //材料足够才显示出箭头
                    SetActive(GetTrans(m_refineBtnTrans,"arrow"),enoughMaterial);
                }
                else
                {
                    SetGray(m_refineBtnTrans, true);
                    SetActive(GetTrans(m_refineBtnTrans,"arrow"),false);
                }
            }
        }
        else
        {
            // Below the level gate, or with the switch off, refine is hidden.
            SetActive(m_refineBtnTrans, false);
        }
    }


    /// <summary>
    /// Stones needed = cost of the current refine level * costc * constant 810309. It is returned
    /// as a float, and a missing refine entry throws here.
    /// </summary>
    float GetRefineStoneCost(EquipData equip)
    {
        ResRefine resRefine = (ResRefine)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResRefineList>(equip.m_refine_level);
        return resRefine.cost * equip.m_tableData.costc * ConstantsData.GetValue(810309);
    }

    /// <summary>
    /// 获取精炼石数量
    /// </summary>
    /// <returns></returns>
    public int GetPackRefineStoneNum()
    {
        // A missing pack entry counts as 0 stones.
        Item itemInfo = PackSys.CreateInstance().GetItem(m_refineStoneID);
        int itemNum = 0;
        if (itemInfo != null)
        {
            itemNum = itemInfo.m_own;
        }

        return itemNum;
    }

    /// <summary>
    /// True when the pack holds at least the stones for the next refine step, below the level cap.
    /// </summary>
    bool DidHasEnoughRefineStone(EquipData equip)
    {
        // At or above the level cap in 810304 there is no next refine step, so the arrow never
        // shows.
        if((int)ConstantsData.GetValue(810304) <= equip.m_refine_level)
        {
            return false;
        }
        // Example: cost 4, costc 5 and a constant of 0.5 give 10, so owning 10 stones turns the
        // arrow on.
        float stoneNum = GetRefineStoneCost(equip);
        float ownItemNum = GetPackRefineStoneNum();

        return stoneNum <= ownItemNum;
    }

    //价格
    void RefreshMoney()
    {
        int price = 0;
        // Runes and wing cards have no sell price here, so the label keeps its old value.
        if (m_item.m_type != (int)ITEM_TYPE.IT_FUWEN && m_item.m_type != (int)ITEM_TYPE.IT_WINGSIGN)
        {
            if (m_item.m_equip == null)
            {
                if (m_item.m_item != null)
                {
                    price = m_item.m_item.price;
                }
            }
            else
            {
                // Gear price comes from CalcSellPrice with true as the second argument. Plain
                // items use the table price, and no item data leaves 0.
                price = EquipSys.CalcSellPrice(m_item.m_equip, true);
            }

            SetLabel(m_moneyTrans, price);
        }
    }


    /// <summary>
    /// Indexes past the 7 slots leave the button where it is instead of throwing.
    /// </summary>
    void SetBtnPosition(Transform btn, int index)
    {
        if (index >= m_btnPos.Length)
        {
            return;
        }
        btn.localPosition = new Vector3(btn.localPosition.x, m_btnPos[index], btn.localPosition.z);
    }


    /// <summary>
    /// Builds the rows for the item's type, then refreshes the scroll arrow from the new height.
    /// </summary>
    void RefreshScrollView()
    {
        if (null == m_item)
        {
            return;
        }

        // After the content is built, the arrow is refreshed from the content height.
        if (m_item.m_type == (int)ITEM_TYPE.IT_MAIN_WEAPON_EQUIP)
        {
            RefreshWeapon();
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_AVATAR)
        {
            RefreshAvatar();
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_FUWEN)
        {
            RefreshFuWen();
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_WINGSIGN)
        {
            RefreshWingSign();
        }
        else if (m_item.m_type == (int)ITEM_TYPE.IT_PET_EQUIP)
        {
            RefreshPetEquip();
        } 
        else
        {
            RefreshOtherItem();
        }

        RefreshArrow();
    }

    /// <summary>
    /// Cached by RefreshWingSign so that the row callbacks read the same item and sign config.
    /// </summary>
    ResItem m_wingSignResItem = null;
    ResWingSign m_resWingSignItem = null;
    /// <summary>
    /// Names the card, then lists the icon, the base attributes, the suits when there are friend
    /// suits, and the description.
    /// </summary>
    void RefreshWingSign()
    {
        if (null == m_item) return;

        if (null == m_item.m_wingSignItem) return;

        m_wingSignResItem = m_item.m_wingSignItem.m_itemInfo;
        m_resWingSignItem = m_item.m_wingSignItem.m_signInfo;
        // If either config is missing, it returns before the name and rows are written.
        if (null == m_wingSignResItem || null == m_resWingSignItem) return;

        string showName = WindowRoot.GetqulityColor(m_wingSignResItem.quality) + m_wingSignResItem.name;
        SetLabel(m_nameTrans, showName);

        List<CScrollGet> tmpGetList = new List<CScrollGet>();

        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.EQUIPICON, 1, RefreshWingSignIcon));
        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ATTR, 1, RefreshWingSignBaseAttr));

        List<ResWingSignSuit> tmpFriendSuitList = m_item.m_wingSignItem.m_friendSuitList;

        // The suit section is added only when the card has friend suits.
        if (tmpFriendSuitList.Count > 0)
        {
            tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ATTR, 1, RefreshWingSignSuit));
        }

        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ATTR, 1, RefreshWingSignDes));

        m_scrollView.GetScrollView(tmpGetList);
    }
    /// <summary>
    /// Fills the icon row from the cached item. The power comes from the sign config score.
    /// </summary>
    void RefreshWingSignIcon(Transform trans, int transIndex)
    {
        Transform iconSp = GetTrans(trans, "ico");
        Transform qualitySp = GetTrans(trans, "quality");
        Transform fightPoint = GetTrans(trans, "zdl");
        Transform typeLable = GetTrans(trans, "labelType");

        SetActive(GetTrans(trans, "equip_grade"), false);
        SetLabel(GetTrans(trans, "label"), TextData.GetText(1085));

        if (null != m_item && null != m_item.m_wingSignItem)
        {
            if (null != m_wingSignResItem)
            {
                LoadIcon(iconSp, m_wingSignResItem.icon);
                SetItemQulity(qualitySp, m_wingSignResItem);
                CheckGemIsCanShow(iconSp, m_wingSignResItem, true, iconSp);

                // 根据品质判断是稀有还是普通
                SetLabel(typeLable,
                    "[f6b202]" + TextData.GetText(185054, WindowRoot.GetqulityColorText(m_wingSignResItem.quality)));
            }

            if (null != m_resWingSignItem)
            {
                // 战斗力
                SetLabel(fightPoint, m_resWingSignItem.score);
            }
        }
    }
    /// <summary>
    /// Lists the sign's attributes as green plus values under the title, and hides the damage type
    /// markers.
    /// </summary>
    void RefreshWingSignBaseAttr(Transform trans, int transIndex)
    {
        if (null == m_item || null == m_item.m_wingSignItem)
        {
            return;
        }

        string attrText = "[ffe1ad]" + "[" + TextData.GetText(191015) + "]\n";

        AttrData attrData = CWingSignSys.CopyArrFromResWingSign(m_resWingSignItem);

        string retStr = "[05d300]" + AttrTool.GetTextByAttrData(attrData, "+");

        attrText += retStr + "\n";

        SetLabel(trans, attrText);

        SetActive(GetTrans(trans, "wuli"), false);
        SetActive(GetTrans(trans, "mofa"), false);
    }
    /// <summary>
    /// Builds one text block of suits for the selected wing slot. Example: related suits A, B, C
    /// and friend suits C, D, A give A, C, D; B is dropped because it is not a friend suit.
    /// </summary>
    void RefreshWingSignSuit(Transform trans, int transIndex)
    {
        string suitText = "[ffe1ad]" + "[" + TextData.GetText(191018) + "]\n";

        // Works on a copy, so the removals below leave the card's own list intact.
        List<ResWingSignSuit> friendSuitList =
            new List<ResWingSignSuit>(m_item.m_wingSignItem.m_friendSuitList);    // 朋友套装列表，虽然参与了合成，但不参与计算

        CWingSignSys cWingSignSys = CWingSignSys.Instance;
        CWingSignSys.CWingSignDataManager dataMgr = cWingSignSys.m_dataManager;
        List<ResWingSignSuit> cardAllSuitList = dataMgr.GetCardRelationSuitListFromOne(m_item.m_wingSign_SelectPos);

        List<ResWingSignSuit> allSuitList = new List<ResWingSignSuit>();
        for (int i = 0; i < cardAllSuitList.Count; ++i)
        {
            // Suits that are both related and friend come first, in related-suit order. The
            // remaining friend suits follow after them.
            if (friendSuitList.Contains(cardAllSuitList[i]))
            {
                // 将朋友套装单独拿出来放到最上面(如果拥有的话)
                allSuitList.Add(cardAllSuitList[i]);
                friendSuitList.Remove(cardAllSuitList[i]);
            }
        }
        // 朋友套装单独放到最下面
        allSuitList.AddRange(friendSuitList);

        for (int i = 0; i < allSuitList.Count; ++i)
        {
            // 在人物身上的情况
            if (m_item.m_wingSignItem.m_holeIndex > 0)
            {
                suitText += dataMgr.GetSuitStrByPos(
                    m_item.m_wingSign_SelectPos, allSuitList[i], 1, m_item.m_wingSignItem.m_wingAdv);
            }
            // 在包裹中的情况
            else
            {
                // 套装条件
                Dictionary<int, int> curSuitConditionMap = new Dictionary<int, int>();
                // A bag card checks the suit against a map that holds only its own card id, with
                // 0.
                curSuitConditionMap.Add(m_item.m_wingSignItem.m_signInfo.cardid, 0);
                suitText += CWingSignSys.GetText_OneSignSuit_Tips(allSuitList[i], curSuitConditionMap);
            }

            // No newline after the last suit, so the label does not end in a blank line.
            if (i != allSuitList.Count - 1)
            {
                suitText += "\n";
            }
        }

        SetLabel(trans, suitText);

        SetActive(GetTrans(trans, "wuli"), false);
        SetActive(GetTrans(trans, "mofa"), false);
    }
    /// <summary>
    /// Writes the card description in white when the data is present. The damage markers are hidden
    /// either way.
    /// </summary>
    void RefreshWingSignDes(Transform trans, int transIndex)
    {
        if (null != m_item && null != m_item.m_wingSignItem && null != m_wingSignResItem)
        {
            string describeStr = "[ffffff]" + m_wingSignResItem.describe;

            SetLabel(trans, describeStr);
        }

        SetActive(GetTrans(trans, "wuli"), false);
        SetActive(GetTrans(trans, "mofa"), false);
    }


    /// <summary>
    /// Builds the gear tip: icon and attributes, then optional orange, refine, wash, awake and suit
    /// rows, then the rune row and the description.
    /// </summary>
    void RefreshWeapon()
    {
        ResItem equip = m_item.m_equip.m_tableData;

        string showName = WindowRoot.GetqulityColor(equip.quality) + equip.name;

        //添加强化后等级显示
        if (m_item.m_equip.m_strengthLv>0)
        {
            // Example: strength level 5 shows the name followed by +5.
            showName = showName + "+" + m_item.m_equip.m_strengthLv;
        }
        SetLabel(m_nameTrans, showName);

        List<CScrollGet> tmpGetList = new List<CScrollGet>();

        // Several row callbacks read m_item inside, so they depend on the tip still holding this
        // item when the rows are filled.
        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.EQUIPICON, 1, (transform, i) =>
        {
            RefreshWeaponIcon(transform, i, m_item.m_equip);
        }));

        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ATTR, 1, (transform, i) =>
        {
            RefreshWeaponAttr(transform, i, equip);
        }));

        // Quality 7 and above with buffs shows buff[0] as the orange attribute. The later buffs
        // are shown as awake attributes.
        if (7 <= equip.quality && 0 < equip.buff.Count)
        {
            tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ORANGEATTR, 1, (transform, i) =>
            {
                RefreshWeaponOrangeAttr(transform, i, equip);
            }));
        }

        // A refine row is added only for a positive refine level.
        if (0 < m_item.m_equip.m_refine_level)
        {
            tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.REFINE, 1, (transform, i) =>
            {
                RefreshRefine(transform,i,m_item);
            }));
        }

        // A positive wash grade adds two rows, the grade icon and the wash lines.
        if (0 < m_item.m_equip.m_wash_Grade)
        {
            tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.EQUIP_WASH_GRADE, 1, (transform, i) =>
            {
                RefreshWashGrade(transform, i, m_item.m_equip.m_wash_Grade);
            }));

            tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.EQUIP_WASH_ATTR, 1, (transform, i) =>
            {
                RefreshWashAttr(transform, i, m_item.m_equip);
            }));

        }

        // Awakened gear, with star above 0, adds the star row and the row of remaining buffs.
        if (0 < equip.star)
        {
            tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.AWAKE, 1, (transform, i) =>
            {
                RefreshWeaponAwake(transform, i, equip);
            }));

            tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.AWAKEATTR, 1,(transform,i)=> {
                RefreshWeaponAwakeAttr(transform,i,equip);
            }));
        }


        string suitBuffText = GenerateSuitBuffDesc();

        // For quality below 7 no orange block comes before it, so a leading newline is added. The
        // captured string grows on each rebuild.
        if (suitBuffText!="")
        {
            tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.EQUIPSUITBUFF, 1, (transform,i) => {

                if (equip.quality < 7)
                {
                    suitBuffText="\n" + suitBuffText;
                }
                RefreshSuitBufftipsDesc(transform,suitBuffText);

            }));
        }


        //符文加成属性
        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.FUWENATTR, 1, (transform, i) =>
        {
            RefreshWeaponFuWenAttr(transform, i);
        }));


        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.DESCRIPTION, 1, (transform, i) =>
        {
            RefreshWeaponDesc(transform, i, equip);
        }));

        // The rows are handed to the scroll view, and then the view is reset.
        m_scrollView.GetScrollView(tmpGetList);

        m_scrollView.ResetScrollView();
    }

    void RefreshSuitBufftipsDesc(Transform trans,string text)
    {
        SetLabel(trans,text);
    }

    /// <summary>
    /// Returns three lines for an active suit: a header, the buff remark with the description in
    /// brackets, and the remark. Returns empty when there is no config, no ID, or no buff.
    /// </summary>
    string GenerateSuitBuffDesc()
    {
        string str = "";
        // A config with a null ID means no suit buff is active, so the text stays empty.
        if (null != m_suiBuffConfig && null != m_suiBuffConfig.ID)
        {
            ResBuff buffInfo = (ResBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuffList>(m_suiBuffConfig.addbuff);

            if (null != buffInfo)
            {
                str += TextData.GetText(400068);
                str += "\n[f6b202]" + TortaDorTools.AssembleStr(buffInfo.remark, "(" + m_suiBuffConfig.describe + ")");
                str += "\n[05d300]" + m_suiBuffConfig.describeRemark + "\n";
            }
        }
        return str;
    }

    void RefreshArrow()
    {
        // The arrow shows only when the content is taller than the visible box.
        SetActive(m_arrowTrans, m_scrollView.GetMaxRect().height > m_scrollView.GetRootBoxSize().y);
    }

    /// <summary>
    /// Fills the gear icon row. The power shown is the gear score plus any rune set score, so 1200
    /// plus 300 shows 1500.
    /// </summary>
    void RefreshWeaponIcon(Transform trans, int transIndex, EquipData equip)
    {
        ResItem tableData = equip.m_tableData;

        Transform iconSp = GetTrans(trans, "ico");
        Transform qualitySp = GetTrans(trans, "quality");
        Transform fightPoint = GetTrans(trans, "zdl");
        Transform typeLable = GetTrans(trans, "labelType");

        LoadIcon(iconSp, tableData.icon);
        SetItemQulity(qualitySp, tableData);
        CheckGemIsCanShow(iconSp, null);

        int scoreNum = equip.m_score;

        // An attached rune set's score is added to the shown power.
        if(null !=m_fuwenItemInfo && m_fuwenItemInfo.m_score > 0)
        {
            scoreNum += m_fuwenItemInfo.m_score;
        }

        SetLabel(fightPoint, scoreNum);
        SetLabel(GetTrans(trans, "label"), TextData.GetText(1085));

        string equipStr = "";

        //未解锁的武器
        if (tableData.pos == (int)EquipPos.WEAPON)
        {
            // A weapon that is not unlocked yet gets a red note after its type text.
            if (!EquipSys.Instance.CheckHasUnlockWeapon(equip))
            {
                equipStr = "[ff0e0e]" + TextData.GetText(3214);
            }
        }

        SetLabel(typeLable, "[f6b202]" + TextData.GetText(103051) +
            WindowRoot.GetEquipTypeText((EquipPos)tableData.pos, (EquipWeaponType)tableData.set) + equipStr);

        Transform equipGradeTrans = GetTrans(trans, "equip_grade");

        EquipWashSys.Instance.SetWashGradeIcon(this, equipGradeTrans, equip.m_wash_Grade, true);


        //是否装备宝石和展示宝石特效
        ResItem itemInfo = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(tableData.ID);

        SetGemItemFx(trans,itemInfo);
    }

    /// <summary>
    /// Shows the damage class marker for weapons, then the seven base stats with their strength
    /// bonus.
    /// </summary>
    void RefreshWeaponAttr(Transform trans, int transIndex, ResItem equipConfig)
    {
        // 武器属性
        if (equipConfig.pos == (int)EquipPos.WEAPON)
        {
			// wuli and mofa
            SetActive(GetTrans(trans, "WeaponType"), true);
            
            if(LocalSys.Instance.IsArab)
            {
                SetLabelForce(GetTrans(GetTrans(trans, "WeaponType"), "wuli"), TextData.GetText(301214));
                SetLabelForce(GetTrans(GetTrans(trans, "WeaponType"), "mofa"), TextData.GetText(301213));
            }
            else
            {
            SetLabelForce(GetTrans(GetTrans(trans, "WeaponType"), "wuli"), TextData.GetText(500131));
            SetLabelForce(GetTrans(GetTrans(trans, "WeaponType"), "mofa"), TextData.GetText(500132));
            }

            // Physical weapons show the wuli marker. Any other class shows mofa.
            if (equipConfig.damtype == (int)WeaponDamageClass.PHYSICS)
            {
                SetActive(GetTrans(GetTrans(trans, "WeaponType"), "wuli"), true);
                SetActive(GetTrans(GetTrans(trans, "WeaponType"), "mofa"), false);
            }
            else
            {
                SetActive(GetTrans(GetTrans(trans, "WeaponType"), "wuli"), false);
                SetActive(GetTrans(GetTrans(trans, "WeaponType"), "mofa"), true);
            }
        }
        else
        {
            SetActive(GetTrans(trans, "WeaponType"), false);
        }

        SetArabicLabel(trans, false);

        // CalcAttr runs before the base and strength fields are read below.
        m_item.m_equip.CalcAttr();

        string attStr = "[ffe1ad]" + "[" + TextData.GetText(1187) + "]\n";

        // Example: base hp 100 with strength 20 adds the hp text with ": 100" and a green (+20).
        if (GetWeaponAttrText(ref attStr, 1014, m_item.m_equip.m_baseAttr.hp, m_item.m_equip.m_strengthAttr.hp))
        {
            attStr += "\n";
        }

        if (GetWeaponAttrText(ref attStr, 1016, m_item.m_equip.m_baseAttr.attack, m_item.m_equip.m_strengthAttr.attack))
        {
            attStr += "\n";
        }

        if (GetWeaponAttrText(ref attStr, 1018, m_item.m_equip.m_baseAttr.defense, m_item.m_equip.m_strengthAttr.defense))
        {
            attStr += "\n";
        }

        if (GetWeaponAttrText(ref attStr, 1019, m_item.m_equip.m_baseAttr.magicDefense, m_item.m_equip.m_strengthAttr.magicDefense))
        {
            attStr += "\n";
        }

        if (GetWeaponAttrText(ref attStr, 1021, m_item.m_equip.m_baseAttr.crit, m_item.m_equip.m_strengthAttr.crit))
        {
            attStr += "\n";
        }

        if (GetWeaponAttrText(ref attStr, 1020, m_item.m_equip.m_baseAttr.hit, m_item.m_equip.m_strengthAttr.hit))
        {
            attStr += "\n";
        }

        if (GetWeaponAttrText(ref attStr, 1015, m_item.m_equip.m_baseAttr.dodge, m_item.m_equip.m_strengthAttr.dodge))
        {
            attStr += "\n";
        }

        // Removes the trailing newline left by the last attribute that was shown.
        if (attStr.EndsWith("\n"))
        {
            attStr = attStr.Remove(attStr.Length - 1, 1);
        }

        if (m_item.m_equip.m_tableData != null)
        {
            // Adds a line for the weapon avatar worn for this weapon set, when there is one.
            int wearId = WeaponAvatarSys.Instance.GetWearIdByType(m_item.m_equip.m_tableData.set);
            ResWeaponAvatar resInfo = WeaponAvatarSys.Instance.GetWeaponAvatarInfoById(wearId);
            if (resInfo != null)
            {
                attStr += "\n" + WindowRoot.GetqulityColor(resInfo.quality) + resInfo.used + "\n";
            }
        }
        SetLabel(trans, attStr);
    }

    /// <summary>
    /// Appends one stat line when the base is positive and returns whether it did, so the caller
    /// knows to add the newline.
    /// </summary>
    bool GetWeaponAttrText(ref string text, int attrTextID, int baseNum, int strengthAttr)
    {
        // A zero or negative base hides the line, whatever its bonus. Arabic puts the bonus before
        // the value, with the sign reversed.
        if (baseNum > 0)
        {
            if (LocalSys.Instance.IsArab)
            {
                if (strengthAttr > 0)
                {
                    text += "[05d300]（" + strengthAttr + "+）";
                }
                text += "[f6b202]" + TextData.GetText(attrTextID, " :" + baseNum);
                
            }
            else
            {
            text += "[f6b202]" + TextData.GetText(attrTextID, ": " + baseNum);

            if (0 < strengthAttr)
            {
                text += "[05d300]（+" + strengthAttr + "）";
            }
            }
            return true;
        }
        return false;
    }

    void RefreshWeaponOrangeAttr(Transform trans, int transIndex, ResItem equipConfig)
    {
        string str = "";
        // Reads buff[0] only. RefreshWeapon adds this row only when the list is not empty.
        ResBuff buff = ResourceSys.Instance.GetEntry<ResBuffList>(equipConfig.buff[0]) as ResBuff;
        if (null != buff)
        {
            str = "[37c4ff]" + buff.remark;
        }

        SetLabel(trans, str + "\n");
    }
    void RefreshWeaponAwake(Transform trans, int transIndex, ResItem equipConfig)
    {
        Transform star = GetTrans(trans,"label_star");

        SetLabel(star,WindowRoot.GetEquipStarText(equipConfig.star));
    }
    void RefreshWeaponAwakeAttr(Transform trans, int transIndex, ResItem equipConfig)
    {
        string str = "[05d300]";
        // Starts at 1, because buff[0] is shown in the orange row.
        for (int i = 1; i < equipConfig.buff.Count; i++)
        {
            ResBuff buff = ResourceSys.Instance.GetEntry<ResBuffList>(equipConfig.buff[i]) as ResBuff;
            if (null != buff)
            {
                str = str + buff.remark + "\n";
            }
        }

        SetLabel(trans, str);
    }
    void RefreshWeaponDesc(Transform trans, int transIndex, ResItem equipConfig)
    {
        // Turns the literal backslash-n from config into real line breaks.
        string desc = equipConfig.describe.Replace("\\n", "\n");
        SetLabel(trans, desc);
        //阿拉伯相关描述为空
        if (LocalSys.Instance.IsArab || LocalSys.Instance.IsTurkey)
        {
            // Arab and Turkey builds overwrite the description with an empty label.
            SetLabel(trans,"");
        }
    }

    /// <summary>
    /// Writes the refine text and turns the window-level refine badge on or off with the level.
    /// </summary>
    void RefreshRefine(Transform trans, int transIndex, WeaponBagItem item)
    {
        int refineLv = item.m_equip.m_refine_level;

        string refineText = GetRefineText(item.m_equip);

        SetLabel(trans,refineText+"\n");

        // These are window-level nodes that the refine row toggles, not children of the row.
        SetActive(GetTrans("bg_refine"), refineLv > 0);
        Transform refineLabel = GetTrans("refine_le_value");
        SetActive(refineLabel, refineLv>0);
        SetLabel(refineLabel, refineLv);
        
    }

    /// <summary>
    /// Builds the refine block: the colour for the level, the level line, then the current refine
    /// text when the refine system returns one.
    /// </summary>
    public static string GetRefineText(EquipData equip)
    {
        int refineLv = equip.m_refine_level;

        ResRefine refineInfo = LSharpRefineSys.Instance.GetRefineData(refineLv);

        string refineText = "";
        if (refineInfo != null)
        {
            refineText = WindowRoot.GetqulityColor(refineInfo.color);
        }

        // Example: level 3 puts text 192003 filled with "3" on its own line.
        refineText = refineText + TextData.GetText(192003, refineLv.ToString()) + "\n";

        // The current text comes back as an object and is cast to string.
        object curRefineText = LSharpRefineSys.Instance.GetCurrentRefineText(equip);
        if (curRefineText != null)
        {
            refineText += (string)curRefineText;
        }

        return refineText;
    }

    void RefreshWashGrade(Transform trans, int transIndex, int nGrade)
    {
        Transform washGradeTrans = GetTrans(trans, "equip_grade");

         EquipWashSys.Instance.SetWashGradeIcon(this, washGradeTrans, nGrade, true);
    }

    /// <summary>
    /// The trailing newline leaves a gap under the wash lines.
    /// </summary>
    void RefreshWashAttr(Transform trans, int transIndex, EquipData equip)
    {
        SetLabel(trans, EquipWashSys.Instance.GetEquipWashAttrText(equip) + "\n");
    }

    /// <summary>
    /// Shows up to four rune slots with icons and the set text when the rune info has runes and
    /// text. Otherwise it hides the slots and texts.
    /// </summary>
    void RefreshWeaponFuWenAttr(Transform trans, int transIndex)
    {
        if (null != m_fuwenItemInfo && m_fuwenItemInfo.m_fuwenList.Count > 0 && m_fuwenItemInfo.m_showStr.Length > 0)
        {
            SetActive(GetTrans(trans, "FuWenTaoZhuangRoot"), true);

            SetActive(GetTrans(trans, "txt_FuwenTaoZhuang"), true);
            SetActive(GetTrans(trans, "fuwen_title"), true);
            if (LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
            {
                SetLabel(GetTrans(trans, "fuwen_title"), "[ffe1ad][" + TextData.GetText(185025) + "]");
            }

            int taoZhuangNum = m_fuwenItemInfo.m_fuwenList.Count;

            for (int i = 0; i < taoZhuangNum; i++)
            {
                CFuWenSys.CFuWenData fuwenData = m_fuwenItemInfo.m_fuwenList[i];
                // Slots are named rune1 to rune4 and filled in list order.
                Transform runeTrans = GetTrans(trans, "rune" + (i + 1));
                SetActive(runeTrans, true);

                if (fuwenData.m_itemInfo != null)
                {
                    SetSprite(GetTrans(runeTrans, "icon"), fuwenData.m_itemInfo.icon);
                    SetItemQulity(GetTrans(runeTrans, "frame2"), fuwenData.m_itemInfo);
                }
            }
            
            // There are four rune slots. Slots past the rune count are hidden.
            for (int i = taoZhuangNum; i < 4; i++)
            {
                Transform runeTrans = GetTrans(trans, "rune" + (i + 1));
                SetActive(runeTrans, false);
            }

            SetLabel(GetTrans(trans, "txt_FuwenTaoZhuang"), m_fuwenItemInfo.m_showStr);
        }
        else
        {
            for (int i = 1; i <= 4; i++)
            {
                Transform runeTrans = GetTrans(trans, "rune" + i);
                SetActive(runeTrans, false);
            }

            SetActive(GetTrans(trans, "txt_FuwenTaoZhuang"), false);
            SetActive(GetTrans(trans, "fuwen_title"), false);
        }
    }

    //洗练按钮
    void SetWashBtn(ref int btnIndex)
    {
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipWash))

        {
            //大于配置品级装备开放
            if (m_item.m_equip.m_tableData.quality >= ConstantsData.GetValue(810815))
            {
                //洗练
                SetActive(m_washBtnTrans, true);
                SetBtnPosition(m_washBtnTrans, btnIndex++);

                bool enoughMaterial = DidHasEnoughWashStone(m_item.m_equip);

                //材料足够才显示出箭头
                SetActive(GetTrans(m_washBtnTrans, "arrow"), enoughMaterial);

            }
            else
            {
                SetActive(m_washBtnTrans, false);
            }
        }
        else
        {
            SetActive(m_washBtnTrans, false);
        }
    }
    //洗练石消耗换算
    bool DidHasEnoughWashStone(EquipData equip)
    {
        bool noNeedCalc = true;

        // Fewer than 4 wash lines, or any line below start 810816, means a stone check is needed.
        // When all 4 lines are at or above it, there is no arrow.
        if (null == equip.m_WashAttr || equip.m_WashAttr.Count < 4)       //以防万一，默认4条
        {
            noNeedCalc = false;
        }
        else
        {

            foreach (WashAttribute tmpWashAttri in equip.m_WashAttr.Values)
            {
                if (tmpWashAttri.m_nStart < (int)ConstantsData.GetValue(810816))
                {
                    noNeedCalc = false;
                    break;
                }
            }
        }

        if(noNeedCalc)
        {
            return false;
        }

        // Uses the first line's start to look up the config. Cost = washnum * 4 lines. For
        // example, washnum 3 needs 12 stones.
        int nStartValue = 0;
        if (!NullUtil.IsNull(equip.m_WashAttr))
        {
            foreach (WashAttribute tmpWashAttri in equip.m_WashAttr.Values)
            {
                nStartValue = tmpWashAttri.m_nStart;

                break;
            }
        }

        // The config is looked up by gear pos and by the first line's start value.
        ResEquipWash washInfo = EquipWashSys.Instance.GetEquipWash(equip.m_tableData.pos, nStartValue);

        float stoneNum = washInfo.washnum*4;

        // Owned stones count as 0 when the pack has none.
        Item itempWash = PackSys.CreateInstance().GetItem(washInfo.washid);
        int itemNum = 0;
        if (itempWash != null)
        {
            itemNum = itempWash.m_own;
        }
    
        return stoneNum <= itemNum;
    }



    /// <summary>
    /// For suit materials with a compose entry: compose in slot 0, with no arrow.
    /// </summary>
    void RefreshCombineMaterailTypeBtns()
     {
        Compose compose = CombainWindow.GetComposeByDebrisID(m_item.m_item.ID);
        if (NullUtil.IsNull(compose))
        {
            return;
        }

        SetActive(m_composeBtnTrans, true);
        SetLabel(GetTrans(m_composeBtnTrans, "label"), TextData.GetText(191023));

        SetActive(GetTrans(m_composeBtnTrans, "arrow"), false);

        SetBtnPosition(m_composeBtnTrans, 0);
    }

    /// <summary>
    /// Plain items get an icon row and a description row, and no power value.
    /// </summary>
    void RefreshOtherItem()
    {
        if (m_item.m_item != null)
        {
            SetLabel(m_nameTrans, WindowRoot.GetqulityColor(m_item.m_item.quality) + m_item.m_item.name);
        }

        List<CScrollGet> tmpGetList = new List<CScrollGet>();

        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ITEMICON, 1, RefreshItemIcon));
        // The description reuses the suit buff template.
        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.EQUIPSUITBUFF, 1, RefreshItemDesc));

        m_scrollView.GetScrollView(tmpGetList,false);

        m_scrollView.ResetScrollView();


    }

    void RefreshItemIcon(Transform trans, int transIndex)
    {
        Transform iconSp = GetTrans(trans, "ico");
        Transform qualitySp = GetTrans(trans, "quality");
        Transform typeLable = GetTrans(trans, "labelType");
        Transform nameLabel = GetTrans(trans, "num");

        if (m_item.m_item != null)
        {
            LoadIcon(iconSp, m_item.m_item.icon);
            SetItemQulity(qualitySp, m_item.m_item);

            SetLabel(typeLable, TextData.GetText(103051) +
                WindowRoot.GetItemTypeText((ITEM_TYPE)m_item.m_item.type));

            // Stores the owned count in m_num for the gift use path. The count is 0 if the pack has
            // no such item (GetItemByID then gives an empty item).
            int itemCount = PackSys.CreateInstance().GetItemByID(m_item.m_item.ID).num;

            m_num = itemCount;

            SetLabel(nameLabel, TextData.GetText(3155, itemCount.ToString()));

            SetIconColor(iconSp, m_item.m_item.iconColor);
        }


        // Runs even without item data, with null as the item.
        CheckGemIsCanShow(iconSp, null);


    }

    void RefreshItemDesc(Transform trans, int transIndex)
    {
        if (m_item.m_item != null)
        {
            string tmpStr = "[ffe1ad]" + "[" + TextData.GetText(1188) + "]\n";

            tmpStr += "[f6b202]" + m_item.m_item.describe;

            tmpStr = tmpStr.Replace("\\n", "\n");

            SetLabel(trans, tmpStr);
        }
    }

    //avtar 属性相关函数
    void GetAvatarAttrText(ref string text, int attrTextID, int totalNum)
    {
        if (totalNum > 0)
        {
            text += "\n[f6b202]" + TortaDorTools.AssembleStr(TextData.GetText(attrTextID), ":", totalNum);
        }
    }


    /// <summary>
    /// Avatar tips show an icon row and an attribute row. RefreshBtns gives them only the sell
    /// button.
    /// </summary>
    void RefreshAvatar()
    {
        SetLabel(m_nameTrans, WindowRoot.GetqulityColor(m_item.m_avatar.quality) + m_item.m_avatar.name);

        List<CScrollGet> tmpGetList = new List<CScrollGet>();

        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.EQUIPICON, 1, RefreshAavatarIcon));
        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ATTR, 1, RefreshAvatarAttr));

        m_scrollView.GetScrollView(tmpGetList);
    }

    void RefreshAavatarIcon(Transform trans, int transIndex)
    {
        Transform iconSp = GetTrans(trans, "ico");
        Transform qualitySp = GetTrans(trans, "quality");
        Transform fightPoint = GetTrans(trans, "zdl");
        Transform typeLable = GetTrans(trans, "labelType");

        SetActive(GetTrans(trans, "equip_grade"), false);
        SetLabel(GetTrans(trans, "label"), TextData.GetText(1085));

        LoadIcon(iconSp, m_item.m_avatar.icon);
        SetQulity(qualitySp, m_item.m_avatar.quality);
        SetLabel(fightPoint, m_item.m_avatar.score);

        SetLabel(typeLable, TextData.GetText(400069));
        CheckGemIsCanShow(iconSp, null);
    }

    /// <summary>
    /// Seven stat lines, then the buff remarks in blue, one per line. The newline before the buffs
    /// is added only when there are buffs.
    /// </summary>
    void RefreshAvatarAttr(Transform trans, int transIndex)
    {
        SetActive(GetTrans(trans, "WeaponType"), false);

        string attStr = TextData.GetText(400070);

        GetAvatarAttrText(ref attStr, 2306, m_item.m_avatar.hp);
        GetAvatarAttrText(ref attStr, 2307, m_item.m_avatar.attack);
        GetAvatarAttrText(ref attStr, 2309, m_item.m_avatar.defense);
        GetAvatarAttrText(ref attStr, 2310, m_item.m_avatar.magicDefense);
        GetAvatarAttrText(ref attStr, 2313, m_item.m_avatar.crit);
        GetAvatarAttrText(ref attStr, 2311, m_item.m_avatar.hit);
        GetAvatarAttrText(ref attStr, 2312, m_item.m_avatar.dodge);

        SetArabicLabel(trans, false);
        if(m_item.m_avatar.buffid.Count > 0)
        {
            attStr += "\n";
        }
        for (int i = 0; i < m_item.m_avatar.buffid.Count; i++ )
        {
            ResBuff buff = ResourceSys.Instance.GetEntry<ResBuffList>(m_item.m_avatar.buffid[i]) as ResBuff;
            if (null != buff)
            {
                attStr = attStr + "[37c4ff]" + buff.remark;
            }
            if (i != m_item.m_avatar.buffid.Count - 1)
            {
                attStr += "\n";
            }
        }
        SetLabel(trans, attStr);
    }

    /// <summary>
    /// Collects the avatar's buff remarks, then the current upgrade buff and its description when
    /// the current level has one.
    /// </summary>
    void RefreshAvatarCurOrderDesc(Transform trans, int transIndex)
    {
        ResAvatarUpgradeItem upgradeData = CClothesSys.Instance.GetAvatarUpgradeInfoCurLevel();
        string curLevelTitle = "";
        string curAddBuffAttrText = "";
        string curAdddBuffDesText = "";

        ResAvatar avatarDataInfo = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_item.m_avatar.ID);

        if (null != avatarDataInfo)
        {
            for (int i = 0; i < avatarDataInfo.buffid.Count; i++)
            {
                ResBuff avatarBuffData = (ResBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuffList>(avatarDataInfo.buffid[i]);
                if (null != avatarBuffData)
                {
                    curLevelTitle = curLevelTitle + "[37c4ff]" + avatarBuffData.remark + "\n";
                }
            }
        }

        if (null != upgradeData)
        {
            if (0 != upgradeData.addbuff)
            {
                ResBuff upgradeBuffData = (ResBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuffList>(upgradeData.addbuff);

                if (null != upgradeBuffData)
                {
                    curAddBuffAttrText = "[f6b202]" + upgradeBuffData.remark;
                    curAdddBuffDesText = "[05d300]" + upgradeData.describe;
                    curLevelTitle = curLevelTitle + TextData.GetText(400071) + curAddBuffAttrText + "\n" + curAdddBuffDesText;
                }
            }
        }


        SetLabel(trans, curLevelTitle);

    }




    /// <summary>
    /// Builds the next unlockable upgrade buff in grey with its level in red, or empty text when
    /// there is none.
    /// </summary>
    void RefreshAvatarNextOrderlDesc(Transform trans, int transIndex)
    {
        ResourceSys gameInfo = GameRoot.GetGameSystem<ResourceSys>();
        ResAvatarUpgradeItem upgradeData = GameRoot.GetGameSystem<CClothesSys>().GetAvatarUpgradeInfoCurLevel();

        ResAvatarUpgradeItem upgradeNextData = GameRoot.GetGameSystem<CClothesSys>().GetAvatarUpgradeInfoNextBuffUnlcok();

        string nextAttrText = "";
        string nextAttrFunctionText = "";
        string nextBuffRemdindText = "";

        if (null != upgradeNextData)
        {
            if (0 != upgradeNextData.addbuff)
            {
                ResBuff nextBuffData = (ResBuff)gameInfo.GetEntry<ResBuffList>(upgradeNextData.addbuff);
                if (null != nextBuffData)
                {
                    nextAttrText = "[a1a1a1]" + nextBuffData.remark;
                    nextAttrFunctionText = "[a1a1a1]" + upgradeNextData.describe;

                    // Example: a next upgrade with ID 12 shows LV.12 in red.
                    nextBuffRemdindText = TextData.GetText(400072) + "[ff0e0e]" + "LV." + upgradeNextData.ID + "\n" + nextAttrText + "\n" + nextAttrFunctionText;
                }
            }
        }


        SetLabel(trans, nextBuffRemdindText);
    }

    /// <summary>
    /// Runes show the icon, the base attributes, a suit row when suit attributes exist, and the
    /// description.
    /// </summary>
    void RefreshFuWen()
    {
        ResItem fuwenResItem = m_item.m_fuwen.m_itemInfo;

        string showName = WindowRoot.GetqulityColor(fuwenResItem.quality) + fuwenResItem.name;

        //等级
        if(m_item.m_fuwen.m_baseData.m_level > 0)
        {
            // Example: level 2 adds +2 after the name.
            showName = TortaDorTools.AssembleStr(showName, "+", m_item.m_fuwen.m_baseData.m_level);
        }

        SetLabel(m_nameTrans, showName);

        List<CScrollGet> tmpGetList = new List<CScrollGet>();

        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.EQUIPICON, 1, RefreshFuWenIcon));
        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ATTR, 1, RefreshFuWenBaseAttr));

        //如果有套装属性
        if (m_item.m_fuwen.m_baseData.m_taoZhuangAttrList.Count > 0)
        {
            tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.FUWENTAOZHUANGITEM, 1, RefreshFuWenTaoZhuangItem));
        }


        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ATTR, 1, RefreshFuWenDes));

        m_scrollView.GetScrollView(tmpGetList);
    }

    void RefreshFuWenIcon(Transform trans, int transIndex)
    {
        Transform iconSp = GetTrans(trans, "ico");
        Transform qualitySp = GetTrans(trans, "quality");
        Transform fightPoint = GetTrans(trans, "zdl");
        Transform typeLable = GetTrans(trans, "labelType");

        SetActive(GetTrans(trans, "equip_grade"), false);
        SetLabel(GetTrans(trans, "label"), TextData.GetText(1085));

        if (null != m_item && null != m_item.m_fuwen && null != m_item.m_fuwen.m_baseData
            && null != m_item.m_fuwen.m_itemInfo)
        {
            ResItem resItemInfo = m_item.m_fuwen.m_itemInfo;
            
            LoadIcon(iconSp, resItemInfo.icon);
            SetItemQulity(qualitySp, resItemInfo);
            CheckGemIsCanShow(iconSp, resItemInfo, true, iconSp);
            // The power depends on the selected slot and on the gear worn there.
            SetLabel(fightPoint, m_item.m_fuwen.CalculateBaseScoreByPos(CFuWenSys.Instance.m_select_pos, EquipSys.Instance.GetEquipedEquip((int)CFuWenSys.Instance.m_select_pos)));

            SetLabel(typeLable, "[f6b202]" +
                TextData.GetText(103051) + CFuWenSys.GetFuWenTypeText(m_item.m_fuwen.m_baseData.m_attrType) + "\n" +
                TextData.GetText(185054, m_item.m_fuwen.m_baseData.m_quality.ToString()));       

            
        }
    }

    /// <summary>
    /// The base attribute text is computed for the selected slot's gear at the rune's level.
    /// </summary>
    void RefreshFuWenBaseAttr(Transform trans, int transIndex)
    {
        if(null != m_item.m_fuwen && null != m_item.m_fuwen.m_baseData)
        {
            string attrStr = "[ffe1ad]" + "[" + TextData.GetText(1187) + "]\n";

            EquipData equipData = EquipSys.Instance.GetEquipedEquip((int)CFuWenSys.Instance.m_select_pos);

            string retStr = CFuWenSys.GetBaseAttrText(m_item.m_fuwen, CFuWenSys.Instance.m_select_pos, equipData, m_item.m_fuwen.m_baseData.m_level);

            attrStr += retStr;

            SetArabicLabel(trans, false);
            SetLabel(trans, attrStr);

            SetActive(GetTrans(trans, "wuli"), false);
            SetActive(GetTrans(trans, "mofa"), false);
        }
    }

    /// <summary>
    /// Draws every rune of the suit in grey, brightens the owned ones, then writes the suit
    /// attribute text.
    /// </summary>
    void RefreshFuWenTaoZhuangItem(Transform trans, int transIndex)
    {
        CFuWenSys.CFuWenData fuwenData = m_item.m_fuwen;

        if (null != fuwenData && null != fuwenData.m_baseData && null != fuwenData.m_itemInfo)
        {
            ResFuWenTaoZhuang curSuitData = CFuWenSys.GetResFuBenTaoZhuang(fuwenData.m_baseData.m_suitID, 1);

            string tempName = "";

            if (curSuitData != null)
            {
                tempName = curSuitData.name;
            }
            else
            {
                // Missing suit data falls back to text 185024 as the title.
                tempName = TextData.GetText(185024);
            }


            string fuwenTaozhuangStr = "[ffe1ad]" + "[" + tempName + "]\n";

            SetLabel(GetTrans(trans, "title"), fuwenTaozhuangStr);


            //灰色一排
            //重置为灰色
            if (fuwenData.m_baseData.m_taoZhuangAttrList.Count > 0)
            {
                // The whole suit is first drawn grey in slots named by attribute type. Owned
                // members are then made bright.
                for (int j = 0; j < fuwenData.m_baseData.m_taoZhuangAttrList[0].Runeid.Count; j++)
                {
                    int allSuitFuwenId = fuwenData.m_baseData.m_taoZhuangAttrList[0].Runeid[j];

                    //为了获取符文type，创建一个符文
                    CFuWenSys.CFuWenData fuwenGrayData = new CFuWenSys.CFuWenData(allSuitFuwenId, 0, 0, 0);

                    if (null != fuwenGrayData.m_baseData && null != fuwenGrayData.m_itemInfo)
                    {
                        // Slot names follow the attribute type: rune1, rune2 and so on.
                        Transform fuwenItem = GetTrans(trans, "rune" + fuwenGrayData.m_baseData.m_attrType);
                        SetGray(fuwenItem, true);

                        SetSprite(GetTrans(fuwenItem, "icon"), fuwenGrayData.m_itemInfo.icon);
                        SetItemQulity(GetTrans(fuwenItem, "frame2"), fuwenGrayData.m_itemInfo);
                    }
                }

                //已经装备了的符文type集合，x轴偏移使用
                //如果是未装备到孔位的符文，实际获得的集合应该为空，因为未装备的符文是不算入到套装合成中的
                // 但是在这里需要取得，如果用户刚好未装备的符文属性作为套装追加属性的一部分，那么界面显示上要告诉玩家，
                // 点击这个套装追加属性，会关联到背包中的哪几个符文，亦可以这样理解这些背包中的符文套装tips依附于孔中的符文
                List<CFuWenSys.CFuWenData> fuwenOwnedDataList = new List<CFuWenSys.CFuWenData>();
                // A bag rune bright-lights only itself. An equipped rune lights every owned rune
                // in the same suit across the holes.
                if (fuwenData.m_pos == EquipPos.None)
                {
                    fuwenOwnedDataList.Add(fuwenData);
                }
                else
                {
                    fuwenOwnedDataList = CFuWenSys.GetOwnedFuWenInSameSuitsByID(fuwenData.m_baseData.m_ID, CFuWenSys.Instance.m_select_pos, CFuWenSys.Instance.GetOwnHoleMap());
                }

                //高亮综合
                for (int j = 0; j < fuwenOwnedDataList.Count; j++)
                {
                    Transform fuwenItem = GetTrans(trans, "rune" + fuwenOwnedDataList[j].m_baseData.m_attrType);
                    SetGray(fuwenItem, false);
                }

                //进行部分套装属性计算
                SetArabicLabel(GetTrans(trans, "txt"), false);
                // The last argument is true for a bag rune.
                SetLabel(GetTrans(trans, "txt"), CFuWenSys.GetTaoZhuangAttrText(fuwenData, CFuWenSys.Instance.m_select_pos, CFuWenSys.Instance.GetOwnHoleMap(), fuwenData.m_baseData.m_level, false, fuwenData.m_pos == EquipPos.None ? true : false));
            }
        }
    }

    void RefreshFuWenDes(Transform trans, int transIndex)
    {
        CFuWenSys.CFuWenData fuwenData = m_item.m_fuwen;

        // The description row sets the Arabic flag to true, while the base attribute row sets it
        // to false.
        SetArabicLabel(trans, true);

        if (null != fuwenData && null != fuwenData.m_itemInfo)
        {
            SetLabel(trans, "[ffffff]" + fuwenData.m_itemInfo.describe);
        }

        SetActive(GetTrans(trans, "wuli"), false);
        SetActive(GetTrans(trans, "mofa"), false);
    }


    /// <summary>
    /// Lists the part's positive stats in this order: hp, attack, defense, magic defense, hit,
    /// dodge, crit. Then come the buff remarks in blue.
    /// </summary>
    string GetMWPartAttDesc(ResMagicWeaponPart item)
    {
        string attText = TextData.GetText(193334); 
        string color = "[f6b202]";
        if(item.maxHP > 0)
        {
            attText += "\n" + TextData.GetText(193317, item.maxHP.ToString(),color);
        }
        if(item.attack > 0)
        {
            attText = attText + "\n" + TextData.GetText(193318, item.attack.ToString(), color);
        }
        if(item.defense > 0)
        {
            attText = attText + "\n" + TextData.GetText(193319, item.defense.ToString(), color);
        }
        if(item.magicDefense > 0)
        {
            attText = attText + "\n" + TextData.GetText(193320, item.magicDefense.ToString(), color);
        }
        if(item.hit > 0)
        {
            attText = attText + "\n" + TextData.GetText(193321, item.hit.ToString(), color);
        }
        if(item.dodge > 0)
        {
            attText = attText + "\n" + TextData.GetText(193322, item.dodge.ToString(), color);
        }
        if(item.crit > 0)
        {
            attText = attText + "\n" + TextData.GetText(193323, item.crit.ToString(), color);
        }
        for (int i = 0; i < item.buff.Count; i++)
        {
            ResBuff buff = ResourceSys.Instance.GetEntry<ResBuffList>(item.buff[i]) as ResBuff;
            if (null != buff)
            {
                attText = attText + "\n[37c4ff]" + buff.remark;
            }
        }
        return attText;
    }
    /// <summary>
    /// Builds the part tip: the icon row, the stat row, an advance row for parts with stars, and a
    /// description row. Then it sets the two part buttons from Lua checks.
    /// </summary>
    void RefreshMagicWeaponPart()
    {
        ResMagicWeaponPart mwItem = m_item.m_mwPartItem;

        string showName = WindowRoot.GetqulityColor(mwItem.quality);
        SetLabel(m_nameTrans,showName + mwItem.name);

        List<CScrollGet> tmpGetList = new List<CScrollGet>();
        
        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.MWPART, 1,
            (trans, transIndex) => {
                SetMWPartIcon(GetTrans(trans,"frame/ico"), mwItem.icon);
                SetMWPartColor(GetTrans(trans,"frame/ico"), mwItem.color);
                SetQulity(GetTrans(trans,"frame/quality"), mwItem.quality);
                //饰品没有洗练
                SetActive(GetTrans(trans,"frame/equip_grade"),false);

                Transform fightPoint = GetTrans(trans, "zdl");
                Transform typeLable = GetTrans(trans, "labelType");

                
                // Example: score 500 plus extrascore 120 shows 620.
                SetLabel(fightPoint, mwItem.score + mwItem.extrascore);
                SetLabel(typeLable, TextData.GetText(193333));

                Transform label = GetTrans(trans, "label");
                SetLabel(label, TextData.GetText(3182)+":");
                // In non-Chinese languages the power value is moved to the right edge of the
                // label, so the two do not overlap.
                if(MultilingualSys.Instance.IsNotZN())
                {
                    Vector3 pos = label.localPosition;
                    int width = label.GetComponent<UILabel>().width;
                    fightPoint.localPosition = new Vector3(pos.x + width, fightPoint.localPosition.y,
                        fightPoint.localPosition.z);
                }
        }));

        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.DESCRIPTION, 1, (trans, transIndex) => {
            SetLabel(trans,GetMWPartAttDesc(mwItem));
        }));

        //橙色饰品
        if(mwItem.star > 0)
        {
            tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.MWPARTADV, 1,
            (trans, transIndex) =>
            {
                SetLabel(GetTrans(trans,"label_style"), TextData.GetText(193335));
                SetLabel(GetTrans(trans, "label_star"), WindowRoot.GetEquipStarText(mwItem.star));
            }));
        }

         tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.DESCRIPTION, 1, (trans, transIndex) =>
        {
             string desText = "[ffe1ad]" + "[" + TextData.GetText(1188) + "]\n[f6b202]" + mwItem.describe;
             SetLabel(trans, desText);
        }));

        m_scrollView.GetScrollView(tmpGetList, false);
        m_scrollView.ResetScrollView();

        // The Lua checks are keyed by the part UID, and the activity check by the owning weapon
        // id.
        LuaSystemRoot luaSys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
        bool isCanAdvUp = luaSys.GetLuaBoolData("CheckAPartCanAdvUpByUid", m_item.m_mwUID);
        bool isHaveBetter = luaSys.GetLuaBoolData("CheckMagicHasBetterPartByUid", m_item.m_mwUID);
		bool isMWShow = luaSys.GetLuaBoolData("CheckMagicWeaponISActive", mwItem.fabaoid);

        // Both buttons are turned on first. The state and activity rules below may hide them
        // again.
        SetActive(m_mwAdvupbtn,true);
        SetActive(m_mwdesbtn, true);

        SetLabel(GetTrans(m_mwAdvupbtn, "label"), TextData.GetText(193336));
        SetActive(GetTrans(m_mwAdvupbtn, "red_ico"), isCanAdvUp);
        // State 3 shows break down (only when star is above 0), with advance in the first slot.
        // State 4 shows the pack button with a better-part dot, with advance in the second slot.
        if (3 == m_selfOpenState)
        {
            SetLabel(GetTrans(m_mwdesbtn, "label"), TextData.GetText(193337));
            SetBtnPosition(m_mwAdvupbtn, 0);
            SetBtnPosition(m_mwdesbtn, 1);
            if(mwItem.star == 0)
            {
                SetActive(m_mwdesbtn,false);
            }
            SetActive(GetTrans(m_mwdesbtn, "red_ico"), false);
        }
        else
        {
            SetLabel(GetTrans(m_mwdesbtn, "label"), TextData.GetText(193338));
            SetActive(GetTrans(m_mwdesbtn, "red_ico"), isHaveBetter);
            SetBtnPosition(m_mwAdvupbtn, 1);
            SetBtnPosition(m_mwdesbtn, 0);
        }

        //所属法宝未激活时不显示进阶按钮
        SetActive(m_mwAdvupbtn, isMWShow);

        bool advCrystalEnough = true;
        for (int i = 0; i < mwItem.equip.Count; ++i )
        {
            BagItem item = PackSys.CreateInstance().GetItemByID(mwItem.equip[i].id);
            if ( item == null || item.num < mwItem.equip[i].num)
            {
                advCrystalEnough = false;
                break;
            }
        }
        // The enough-materials result is overwritten here, so the button is never greyed by
        // materials.
        advCrystalEnough = true;
        SetGray(m_mwAdvupbtn,!advCrystalEnough, true);
    }
    /// <summary>
    /// Stores the advance data in Lua with the part UID and equipped state, closes the tip, then
    /// opens the Lua advance window.
    /// </summary>
    void OnClickMWAdvUpBtn()
    {
        LuaSystemRoot luaSys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
        // The equipped flag comes from SetTipInfoForMWPart.
        int isEquip = m_isMWIsEquiped ? (int)EnumMagicWeaponState.GOT_FABAO_CH_STATE_ON : (int)EnumMagicWeaponState.GOT_FABAO_CH_STATE_OFF;
        // The UID is read before the close clears m_item.
        luaSys.CallLuaFunc("AddPartAdvUITempData", m_item.m_mwUID, isEquip);
        InitWindow(false);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 0, "MagicWeapon_advUp_ui_window");
    }
    void OnClickMWDesBtn()
    {
        // The part is held in a local here because the close at the end clears m_item. The dialog
        // callback uses this local.
        ResMagicWeaponPart mwItem = m_item.m_mwPartItem;

        if (3 == m_selfOpenState)
        {
            ResMagicWeaponPart resItem = (ResMagicWeaponPart)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMagicWeaponPartList>(mwItem.deequipid);
            // With no break down result, the tip stays open and no dialog opens.
            if(resItem == null)
            {
                return;
            }
            // Resets the other shared dialog fields so that values left by another caller do not
            // show.
            HandleErrorWindow.m_itemID = 0;
            HandleErrorWindow.m_titleStr = "";
            string str = "[f6b202]" + TextData.GetText(193339, mwItem.deequipnum.ToString(),resItem.star.ToString());
            HandleErrorWindow.m_contentStr = str;
            HandleErrorWindow.m_noCallBack = null;
            HandleErrorWindow.m_okCallBack = (p1, p2) =>
            {
                LuaSystemRoot luaSys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
                List<int> idList = new List<int>();
                idList.Add(mwItem.ID);
                // Breaks down this single part id and names the weapon main window.
                luaSys.CallLuaFunc("MWpartDecomposeMulForCS", idList, TortaDorWindowEnum.weapon_main_ui_window);
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, (int)EErrorWindowStatus.ERROR_YES);
        }
        else
        {
            // State 4 opens the common pack Lua window instead.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 0, "common_pack_ui_window");
        }
        InitWindow(false);
    }
	
    /// <summary>
    /// Pet gear icon row. The wash grade icon is set for grade 0.
    /// </summary>
    private void RefreshPetEquipIcon(Transform trans, ResItem item, ResPetEquipUpgrade petUp)
    {
        Transform iconSp = GetTrans(trans, "ico");
        Transform qualitySp = GetTrans(trans, "quality");
        Transform fightPoint = GetTrans(trans, "zdl");
        Transform typeLable = GetTrans(trans, "labelType");

        LoadIcon(iconSp, item.icon);
        SetItemQulity(qualitySp, item);
        CheckGemIsCanShow(iconSp, null);

        // Power is the base score plus the extra score plus the upgrade score, when an upgrade is
        // set.
        int scoreNum = item.score + item.extrascore + (petUp == null ? 0 : petUp.score);
        SetLabel(fightPoint, scoreNum);

        
        SetLabel(typeLable, "[f6b202]" + TextData.GetText(103051) + WindowRoot.GetItemTypeText((ITEM_TYPE)item.type));

        Transform equipGradeTrans = GetTrans(trans, "equip_grade");

        EquipWashSys.Instance.SetWashGradeIcon(this, equipGradeTrans, 0, true);
    }

    /// <summary>
    /// Same line format as the weapon stats, but it appends its own newline and returns whether it
    /// wrote.
    /// </summary>
    bool GetPetEquipAttrText(ref StringBuilder str, int attrTextID, int baseNum, int strengthValue = 0)
    {
        if (baseNum > 0)
        {
            str.Append("[f6b202]");
            str.Append(TextData.GetText(attrTextID, ": " + baseNum));
            if(strengthValue > 0)
            {
                str.Append("[05d300]");
                str.Append("(+");
                str.Append(strengthValue);
                str.Append(")");
            }
            str.Append("\n");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Writes the title and up to seven stat lines with their upgrade bonuses. The last newline is
    /// removed afterwards.
    /// </summary>
    private void RefreshPetEquipAttr(Transform trans, ResItem resItem, ResPetEquipUpgrade resEquipUpgrade = null)
    {
        SetActive(GetTrans(trans, "WeaponType"), false);

        StringBuilder str = new StringBuilder();

        str.Append("[ffe1ad]");
        str.Append("[");
        str.Append(TextData.GetText(1187));
        str.Append("]\n");

        GetPetEquipAttrText(ref str, 1014, resItem.maxHP, resEquipUpgrade != null ? resEquipUpgrade.maxHP : 0);
        GetPetEquipAttrText(ref str, 1016, resItem.attack, resEquipUpgrade != null ? resEquipUpgrade.attack : 0);
        GetPetEquipAttrText(ref str, 1018, resItem.defense, resEquipUpgrade != null ? resEquipUpgrade.defense : 0);
        GetPetEquipAttrText(ref str, 1019, resItem.magicDefense, resEquipUpgrade != null ? resEquipUpgrade.magicDefense : 0);
        GetPetEquipAttrText(ref str, 1021, resItem.crit, resEquipUpgrade != null ? resEquipUpgrade.crit : 0);
        GetPetEquipAttrText(ref str, 1020, resItem.hit, resEquipUpgrade != null ? resEquipUpgrade.hit : 0);
        GetPetEquipAttrText(ref str, 1015, resItem.dodge, resEquipUpgrade != null ? resEquipUpgrade.dodge : 0);

        //最后一个回车
        str = str.Remove(str.Length - 1, 1);

        SetLabel(trans, str.ToString());
    }

    private void RefreshPetEquipExt(Transform trans, ResItem resItem, ResPetEquip petEquip, int petID)
    {
        // The text comes from GetPetEquipExt with the item and the pet id. The ext list itself is
        // not read here.
        SetLabel(trans, GetPetEquipExt(resItem, petID));
    }

    /// <summary>
    /// Builds the pet gear tip: the icon, the attributes, and an extra row when the gear has ext
    /// entries.
    /// </summary>
    private void RefreshPetEquip()
    {
        ResItem item = m_item.m_item;

        ResPetEquipUpgrade equipUpgrade = null;

        if (m_item.m_petEquipUpgrade != null)
        {
            // An upgrade entry with ID 0 means there is no upgrade, so neither a name suffix nor a
            // bonus is shown.
            equipUpgrade = m_item.m_petEquipUpgrade.ID > 0 ? m_item.m_petEquipUpgrade : null;
        }

        string showName = WindowRoot.GetqulityColor(item.quality) + item.name;
        if (equipUpgrade != null)
        {
            // Example: upgrade ID 3 appends +3 in gold.
            showName += "[f6b202] +" + equipUpgrade.ID;
        }
        SetLabel(m_nameTrans, showName);

        List<CScrollGet> tmpGetList = new List<CScrollGet>();

        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.EQUIPICON, 1, (transform, i) =>
        {
            // The icon row gets the unfiltered upgrade entry, so its score is added even when the
            // entry's ID is 0.
            RefreshPetEquipIcon(transform, item, m_item.m_petEquipUpgrade);
        }));

        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ATTR, 1, (transform, i) =>
        {
            RefreshPetEquipAttr(transform, item, equipUpgrade);
        }));
        if (m_item.m_petEquip.ext.Count > 0)
        {
            // The extra text uses the refine template.
            tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.REFINE, 1, (transform, i) =>
            {
                RefreshPetEquipExt(transform, m_item.m_item, m_item.m_petEquip, m_item.m_equipPetID);
            }));

        }

        m_scrollView.GetScrollView(tmpGetList, false);

        m_scrollView.ResetScrollView();
    }


    /// <summary>
    /// Pet gear: either take off, or equip and break down, then upgrade, with its arrow from the
    /// pet equip system.
    /// </summary>
    private void RefreshPetEquipBtn()
    {
        int btnPos = 0;

        SetActive(m_upgradeBtnTrans, false);

        SetActive(m_equip1BtnTrans, false);
        SetActive(m_equip2BtnTrans, false);
        // A positive pet id means the gear is worn. Worn gear can be taken off, bag gear can be
        // equipped or broken down.
        if(m_item.m_equipPetID > 0 )
        {
            //装备中..
            SetActive(m_equipBtnTrans, false);
            SetActive(m_unEquipBtnTrans, true);

            SetBtnPosition(m_unEquipBtnTrans, btnPos++);
        }
        else
        {
            SetActive(m_equipBtnTrans, true);
            SetActive(m_unEquipBtnTrans, false);

            SetLabel(GetTrans(m_equipBtnTrans, "label"), TextData.GetText(185053));

            SetBtnPosition(m_equipBtnTrans, btnPos++);
            // The equip arrow is hidden when the pet's gear is full or the pet already wears this
            // item id.
            if (WindowBaseLua.GetValueFrom<bool>("PetSys", "CheckFullEquip", true) 
                || WindowBaseLua.GetValueFrom<bool>("PetSys", "CheckPetHasEquip", true, m_item.m_item.ID))
            {
                // Both checks are Lua calls into PetSys. Either one being true hides the arrow.
                SetActive(GetTrans(m_equipBtnTrans, "arrow"), false);
            }
            else
            {
                SetActive(GetTrans(m_equipBtnTrans, "arrow"), true);
            }

            SetResolveBtn(ref btnPos);
        }

        SetActive(m_upgradeBtnTrans, true);
        SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), CPetEquipSys.Instance.CheckPetEquipCanStrength(m_item));

        SetBtnPosition(m_upgradeBtnTrans, btnPos++);

        // Any non-zero pet id hides selling.
        if (m_item.m_equipPetID != 0)
        {
            //出售按钮隐藏
            SetActive(m_saleBtnTrans, false);
            SetActive(m_bottomTrans, false);
            SetActive(GetTrans("bg2"), false);
        }
    }

    /// <summary>
    /// 装备在身上的宝石，展示效果特效和背光
    /// </summary>
    /// <param name="transItemRoot"></param>
    /// <param name="ItemInfo"></param>
    private void SetGemItemFx(Transform transItemRoot, ResItem ItemInfo)
    {
        // Resets any effect, light and tint left by a reused template before deciding again.
        Transform transFrameRoot = GetTrans(transItemRoot, "frame");
        // With no frame node there is nothing to reset or decorate.
        if (transFrameRoot == null)
        {
            return;
        }

        Transform transFx = GetTrans(transFrameRoot, "fx_root");
        Transform transLight = GetTrans(transFrameRoot, "light");

        if (transFx != null)
        {
            SetActive(transFx, false);
        }
        if (transLight != null)
        {
            SetActive(transLight, false);
        }

        Transform transIcon = GetTrans(transFrameRoot, "ico");

        if (transIcon != null)
        {
            UIWidget icon = transIcon.GetComponent<UIWidget>();
            icon.color = new Color(1, 1, 1);
        }

        //如果没有找到物品信息则直接返回
        if (ItemInfo == null)
        {
            return;
        }

        // Effects apply only when the item is in the gem table and its type is 9.
        ResGemsItem gemInfo = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(ItemInfo.ID);
        //如果是宝石，展示展示效果的特效大、光圈
        if (gemInfo != null && ItemInfo.type == 9)
        {
            if (transFx == null)
            {
                // Created on first need and found by name afterwards.
                GameObject fxApp = new GameObject();
                fxApp.name = "fx_root";
                transFx = fxApp.transform;
                transFx.parent = transFrameRoot;
                transFx.localPosition = transIcon.localPosition;
                transFx.localScale = Vector3.one;
                NGUITools.SetLayer(fxApp, transFrameRoot.gameObject.layer);
            }
            if (transLight == null)
            {
                // The light sprite is parented to the icon, not to the frame.
                GameObject light = new GameObject();
                light.name = "light";
                transLight = light.transform;
                transLight.parent = transIcon;
                transLight.localPosition = Vector3.zero;
                transLight.localScale = Vector3.one;
                UISprite sprite = transLight.gameObject.AddComponent<UISprite>();
                NGUITools.SetLayer(light, transFrameRoot.gameObject.layer);

                UISprite icon = transIcon.GetComponent<UISprite>();

                // The light sprite is drawn one depth above the icon and matches its size.
                sprite.depth = icon.depth + 1;
                sprite.SetDimensions((int)icon.localSize.x, (int)icon.localSize.y);
                sprite.type = UIBasicSprite.Type.Sliced;
            }

            Vector2 iconSize = transIcon.GetComponent<UISprite>().localSize;
            // The effect is sized from the icon width and the gem level.
            ShowGemFxByLevel(transFx, ItemInfo.gemlevel, iconSize.x, ItemInfo);


            SetGemColor(transIcon,ItemInfo.color, ItemInfo);


            SetActive(transFx, true);
            SetActive(transLight, true);
        }
        else
        {
            SetActive(transFx, false);
            SetActive(transLight, false);
        }
    }

    #region 套装tips

    void InitWindowDetailSuitBuff()
    {
        // Type 0 without a config has nothing to show, so the window closes.
        if (null == m_suiBuffConfig && m_buffTipType == 0)
        {
            InitWindow(false);
            return;
        }

        // Every button is hidden before the tip type picks its renderer.
        HideAllBtn();

        if (m_buffTipType == 0)
        {
            RefreshScrollViewSuitBuff();
        }
        else if (m_buffTipType == 1)
        {
            RefreshScrollViewDragBuff();
        }
        else if (m_buffTipType == 2)
        {
            RefreshScrollViewWashBuff();
        }
    }

    /// <summary>
    /// Suit tip: the title, one description row, the bottom text cleared, then the arrow.
    /// </summary>
    void RefreshScrollViewSuitBuff()
    {
        if (null == m_suiBuffConfig)
        {
            return;
        }

        SetLabel(m_nameTrans, TextData.GetText(400073));

        List<CScrollGet> tmpGetList = new List<CScrollGet>();

        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ORANGEATTR, 1, RefreshSuitBuffDesc));

        m_scrollView.GetScrollView(tmpGetList, false);

        m_scrollView.ResetScrollView();

        SetBtmDesc();

        RefreshArrow();
    }

    /// <summary>
    /// Writes the current tier and the next tier of the suit buff, and the power in the bottom
    /// panel.
    /// </summary>
    void RefreshSuitBuffDesc(Transform trans, int transIndex)
    {
        string desText = "";

        ResEquipSuitBuffID ID = new ResEquipSuitBuffID();

        if (null == m_suiBuffConfig.ID)
        {
            //没有生成套装buff
            ID.quality = 7;
            ID.star = 0;
            SetLabel(GetTrans(GetTrans(m_btmDescTrans, "zdl"), "value"), 0);
        }
        else
        {
            ResBuff buffInfo = (ResBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuffList>(m_suiBuffConfig.addbuff);
            if(null != buffInfo)
            {
                //android截取\n问题，这点需要特别注意
                if(LocalSys.Instance.IsArab)
                {
                    desText += TortaDorTools.AssembleStr(TextData.GetText(400075), m_suiBuffConfig.describe, "\n[05d300](10/10)");
                    desText += "\n" + m_suiBuffConfig.describeRemark;
                    desText += TextData.GetText(103059, buffInfo.remark);
                    // Newlines are stripped from the texts, and AssembleStr keeps the order for
                    // right-to-left layout.
                    desText += TortaDorTools.AssembleStr(TextData.GetText(400074).Replace("\n", ""), m_suiBuffConfig.score, "\n");
                    desText += TortaDorTools.AssembleStr("[f6b202]\n" , TextData.GetText(103057, buffInfo.remark));
                }
                else
                {
                   desText += "[f6b202]\n" + TextData.GetText(103057, buffInfo.remark);
                    desText += TextData.GetText(400074) + m_suiBuffConfig.score;
                    desText += "\n" + m_suiBuffConfig.describeRemark; 
                    desText += "\n" + TextData.GetText(103059, buffInfo.remark);
                    desText += TextData.GetText(400075) + m_suiBuffConfig.describe + "(10/10)";
                }
            }
            // Star 18 is the last step of a quality. The next tier starts at star 1 of the next
            // quality, and quality 7 jumps to 10.
            if (m_suiBuffConfig.ID.star >= 18)
            {
                if (m_suiBuffConfig.ID.quality == 7)
                {
                    ID.quality = 10;
                }
                else
                {
                    ID.quality = m_suiBuffConfig.ID.quality + 1;
                }
                ID.star = 1;
            }
            else
            {
                // Example: quality 8 star 5 moves to quality 8 star 6. Quality 7 star 18 moves to
                // quality 10 star 1.
                ID.quality = m_suiBuffConfig.ID.quality;
                ID.star = m_suiBuffConfig.ID.star + 1;
            }
            // Overseas builds other than oscn show the raw score. Others use GetShowNumber.
            if (LocalSys.Instance.IsOverSea() && LocalSys.Instance.Language != EnumLocalLanguage.oscn)
            {
                SetLabel(GetTrans(GetTrans(m_btmDescTrans, "zdl"), "value"), m_suiBuffConfig.score);
            }
            else
            {
                SetLabel(GetTrans(GetTrans(m_btmDescTrans, "zdl"), "value"), GetShowNumber(m_suiBuffConfig.score));
            }
        }

        ResEquipSuitBuff buffConfigNext = (ResEquipSuitBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipSuitBuffList>(ID);

        // ID is never null here. A next tier is shown only if config has it.
        if (null != ID && null != buffConfigNext)
        {
            ResBuff buffInfo = (ResBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuffList>(buffConfigNext.addbuff);
            if(null != buffInfo)
            {
                string attTextStr = "";

                if (LocalSys.Instance.IsArab)
                { 
                    attTextStr += TextData.GetText(103059, buffInfo.remark);
                    attTextStr += "[a1a1a1]\n" + buffConfigNext.describeRemark;
                    attTextStr += TortaDorTools.AssembleStr(TextData.GetText(400076).Replace("\n", ""), buffConfigNext.score, "[a1a1a1]\n");
                    attTextStr += TortaDorTools.AssembleStr("[f6b202]\n", TextData.GetText(103058, buffInfo.remark));

                }
                else
                {
                   desText += "[05d300]\n\n" + TextData.GetText(103058, buffInfo.remark);
                   desText += TextData.GetText(400076) + buffConfigNext.score;
                   desText += "[a1a1a1]\n" + buffConfigNext.describeRemark;
                   desText += "\n" + TextData.GetText(103059, buffInfo.remark);
                }
                // Counts the other player's gear when their detail was given, otherwise the
                // player's own gear.
                int heCount = EquipSys.Instance.GetSelfEquipSuitBuffEquipCount(ID);
                if (null != m_ElsePlayDetailinfo)
                {
                    heCount = EquipSys.Instance.GetElseEquipSuitBuffEquipCount(ID, m_ElsePlayDetailinfo);
                }

                if (LocalSys.Instance.IsArab)
                {
                    attTextStr = TortaDorTools.AssembleStr("\n", TextData.GetText(400077).Replace("\n", ""), "[a1a1a1]" + buffConfigNext.describe, "[ff0e0e](" + heCount + "/10)") + attTextStr;
                    desText = TortaDorTools.AssembleStr(desText, attTextStr);
                }
                else
                {
                  desText += TextData.GetText(400077) + buffConfigNext.describe + "[ff0e0e](" + heCount + "/10)";
                }
            }
        }

        UILabel label = trans.GetComponent<UILabel>();
        // The row spacing is set on the label before the text.
        label.spacingY = 8;
        SetLabel(trans, desText);
    }

    /// <summary>
    /// Clears the bottom panel label.
    /// </summary>
    void SetBtmDesc()
    {
        ResEquipSuitBuffID ID = new ResEquipSuitBuffID();
        ID.quality = 7;
        ID.star = 0;

        string desText = "";

        SetLabel(m_btmDescTrans, desText);
    }

    /// <summary>
    /// Wash suit tip: the title, one row, the bottom label cleared, then the arrow.
    /// </summary>
    void RefreshScrollViewWashBuff()
    {
        SetLabel(m_nameTrans, "[ffe1ad]" + TextData.GetText(192828));

        List<CScrollGet> tmpGetList = new List<CScrollGet>();

        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ORANGEATTR, 1, RefreshWashSuitBuffDesc));

        m_scrollView.GetScrollView(tmpGetList, false);

        m_scrollView.ResetScrollView();

        SetLabel(m_btmDescTrans, "");

        RefreshArrow();
    }

    /// <summary>
    /// Shows the active wash suit when its ID is positive, then the next suit with the count of
    /// gear that meets its grade.
    /// </summary>
    void RefreshWashSuitBuffDesc(Transform trans, int transIndex)
    {
        if (NullUtil.IsNull(m_washSuitInfo))
        {
            return;
        }

        //战斗力显示
        if (LocalSys.Instance.IsOverSea() && LocalSys.Instance.Language != EnumLocalLanguage.oscn)
        {
            SetLabel(GetTrans(GetTrans(m_btmDescTrans, "zdl"), "value"), m_washSuitInfo.score);
        }
        else
        {
            SetLabel(GetTrans(GetTrans(m_btmDescTrans, "zdl"), "value"), GetShowNumber(m_washSuitInfo.score));
        }

        //当前体系，小buff不存在的时候，默认第一个
        int curNextSuitId = 1;

        string totalStr = "";

        if (m_washSuitInfo.ID > 0 )
        {
            totalStr += "[f6b202]" +  GetWashSuitDesc(m_washSuitInfo, true) + "\n";
        }
        else
        {
            // A non-positive ID is clamped to 0 in the shared config object, so the next suit is
            // 1.
            m_washSuitInfo.ID = 0;
        }

        // Example: active ID 3 looks up suit 4. ID 0 looks up suit 1.
        curNextSuitId = m_washSuitInfo.ID+1;

        ResEquipWashSuit nextInfo = EquipWashSys.Instance.GetEquipWashSuitById(curNextSuitId);

        if (!NullUtil.IsNull(nextInfo))
        {
            int nHeCount = EquipWashSys.Instance.GetSatisfyEquipCount(nextInfo.grade);

            totalStr += "[05d300]" + GetWashSuitDesc(nextInfo, false, nHeCount);
        }


        UILabel label = trans.GetComponent<UILabel>();
        label.spacingY = 8;
        SetLabel(trans, totalStr);
    }

    /// <summary>
    /// Builds one wash suit block: the buff text, the score, the remark, then the count over the
    /// suit number. Example: inactive with 2 of 4 shows (2/4) in red, and active shows (4/4).
    /// </summary>
    string GetWashSuitDesc(ResEquipWashSuit washSuit, bool bActive, int nCount = 0)
    {
        ResBuff buffInfo = (ResBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuffList>(washSuit.addbuff);

        if (NullUtil.IsNull(buffInfo))
        {
            return "";
        }

        string temDesc = "\n";

        
        if (bActive)
        {
            temDesc += TextData.GetText(103057, buffInfo.remark) + "[05d300]";
        }
        else
        {
            temDesc += TextData.GetText(103058, buffInfo.remark) + "[a1a1a1]";
        }

        if (LocalSys.Instance.IsArab)
        {
            temDesc += TortaDorTools.AssembleStr(TextData.GetText(400074).Replace("\n", ""), washSuit.score, "\n");
        }
        else
        {
            temDesc += TortaDorTools.AssembleStr(TextData.GetText(400074), washSuit.score);
        }

        temDesc += "\n" + washSuit.describeRemark;
        if (!bActive)
        {
            temDesc += "[ff0e0e]";
        }

        // An active suit shows a full count, number/number.
        if (bActive)
        {
            nCount = washSuit.number;
        }

        if (LocalSys.Instance.IsArab)
        {
            temDesc += TortaDorTools.AssembleStr(washSuit.describe, string.Format("({0}/{1})", nCount, washSuit.number), "\n");
        }
        else
        {
            temDesc += TortaDorTools.AssembleStr("\n" + washSuit.describe, string.Format("({0}/{1})", nCount, washSuit.number));
        }

        return temDesc;

    }

    #endregion

    #region 符文拖动buff

    /// <summary>
    /// Drag buff tip: the title, one row, the bottom label cleared, then the arrow.
    /// </summary>
    void RefreshScrollViewDragBuff()
    {
        SetLabel(m_nameTrans, TextData.GetText(185062));

        List<CScrollGet> tmpGetList = new List<CScrollGet>();

        tmpGetList.Add(new CScrollGet((int)TIPS_SCROLL_TYPE.ORANGEATTR, 1, RefreshFuWenDragBuffDesc));

        m_scrollView.GetScrollView(tmpGetList, false);

        m_scrollView.ResetScrollView();

        SetLabel(m_btmDescTrans, "");

        RefreshArrow();
    }

    /// <summary>
    /// Writes the current drag buff with its count progress and attributes, then the next buff in
    /// grey.
    /// </summary>
    void RefreshFuWenDragBuffDesc(Transform trans, int transIndex)
    {
        string desText = "";

        ResFuWenNumBuff tmpBufInfo = CFuWenSys.GetResFuWenNumBuff(m_fuwenDragBuffID);

        if (NullUtil.IsNull(tmpBufInfo))
        {
            SetLabel(GetTrans(GetTrans(m_btmDescTrans, "zdl"), "value"), 0);
        }
        else
        {
            desText += TextData.GetText(185059, tmpBufInfo.name) + "\n"; 
            // Counts the player's own runes for the buff's condition value.
            int curNum = CFuWenSys.Instance.GetSelfSameQualityFuWenNum(tmpBufInfo.condition);
            desText += "[05d300]" + TextData.GetText(185061,curNum.ToString(),tmpBufInfo.number.ToString(),tmpBufInfo.condition.ToString())+ "\n";
            //符文拖动buff属性
            AttrData tmpAttr = CFuWenSys.ResFuWenNumBufTransferAttrData(tmpBufInfo);
            
            desText += CFuWenSys.GetAttrNameBase(tmpAttr, 0, 0,false,"\n",false,"+",false);
            desText += "\n";
            desText += tmpBufInfo.describe;

            desText += "\n\n";

            // The bottom panel power is the current buff's score, or 0 when there is none.
            SetLabel(GetTrans(GetTrans(m_btmDescTrans, "zdl"), "value"), tmpBufInfo.score);
        }

        // The next drag buff is the current id plus 1. It is skipped if config has no such id.
        ResFuWenNumBuff nextBufIfo = CFuWenSys.GetResFuWenNumBuff(m_fuwenDragBuffID + 1);

        if (!NullUtil.IsNull(nextBufIfo))
        {
            desText += TextData.GetText(185060, nextBufIfo.name) + "\n";
            //下一个拖动
            int curNum = CFuWenSys.Instance.GetSelfSameQualityFuWenNum(nextBufIfo.condition);

            desText += "[a1a1a1]" + TextData.GetText(185061, "[ff0e0e]" + curNum.ToString() + "[a1a1a1]", nextBufIfo.number.ToString(), nextBufIfo.condition.ToString()) + "\n"; 
            //符文拖动buff属性
            AttrData tmpAttr= CFuWenSys.ResFuWenNumBufTransferAttrData(nextBufIfo);

            desText += CFuWenSys.GetAttrNameBase(tmpAttr, 0, 0, false, "\n", false, "+", false);
            desText += "\n";
            desText += nextBufIfo.describe;

        }

        UILabel label = trans.GetComponent<UILabel>();
        label.spacingY = 8;
        SetLabel(trans, desText);
    }
    #endregion
}
