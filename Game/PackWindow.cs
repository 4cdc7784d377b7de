/*
 * Runs a backpack window that lists the player's pack items in a scrolling grid, filtered by the
 * selected tab and sorted, with a side panel showing the chosen item's details. On first open it
 * builds the scroll view and its callbacks once, then RefreshWindow rebuilds fillList and redraws
 * the grid and panel. Clicks go through HandleWidgetClick: named buttons act on the chosen item,
 * opening other windows by item type or sending a gift-use request, while grid cells and tabs are
 * recognised by their names. fillList, m_ChooseItem, m_chooseTrans and m_SelectItemIndex are
 * shared state that the refresh path, the scroll view callbacks and the click handler keep in
 * step. A card mode, read from m_selfOpenState, narrows the item set, hides tabs 4 and 5 and moves
 * in an extra tab 6.
 */
using System;
using UnityEngine;
using tortador;
using zenrelin;
using System.Collections.Generic;
using ProtoBuf;
using LitJson;

/// <summary>
/// 背包窗口管理
/// </summary>

public class PackWindow : TopBarRoot
{
	private TortaDorButtonGroup m_buttonGroup;
	List<CScrollConstruct> m_itemScrollViewCS = new List<CScrollConstruct>();
	//滚屏
	private TortaDorLimitScrollView m_itemScrollview = null;

	//Item的预制
	private GameObject m_prefab;
	/// <summary>
	/// Items shown under the current tab, in grid order; a cell's name carries its index into this
	/// list, so it must match what the scroll view last built.
	/// </summary>
	List<ResItem> fillList = new List<ResItem>();
	/// <summary>
	/// Current tab number; it picks the filter in GetFillList and the "tab"+n node passed to the
	/// button group.
	/// </summary>
	int m_ChooseIndex = 1;
	/// <summary>
	/// Item that the sell and more buttons act on; while it is null those buttons fall back to the
	/// first entry of fillList.
	/// </summary>
	private ResItem m_ChooseItem;
	/// <summary>
	/// Cell whose "chose" marker is lit, kept so ChangeFocus can switch that marker off before
	/// lighting the next one.
	/// </summary>
	private Transform m_chooseTrans;
	private UnityEngine.Transform m_firstItemTrans;
	private List<Transform> transFormList;
    private UnityEngine.Vector3 m_CamePosition = UnityEngine.Vector3.zero;
    /// <summary>
    /// Camera set-up and base init run before the detail setup. Closing only clears the chosen
    /// item, so after reopening, sell and more use the first list entry until a cell is selected
    /// again.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, true, true, true, -1);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail(state);
        }
        else
        {
            m_ChooseItem = null;
        }
	}
   
	public override void ClearEventHandler()
	{
		base.ClearEventHandler();
	}

	/// <summary>
	/// Loads the cell prefab and binds the tab group each time the window is created; setting the
	/// static chip flag here lets the next card-mode AddChipButton do its tab swap.
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();
		m_prefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "packItem", RessStorgeType.RST_Never);
		m_buttonGroup = new TortaDorButtonGroup(GetTrans("Container").Find("tab"),true,false);
		 m_isNeedSetChipBtn=true;
	}

	/// <summary>
	/// Handles a click in two stages: the switch acts on named buttons, then the parent's name
	/// decides whether a grid cell or a tab was clicked. Buttons that break out of the switch still
	/// reach that parent check, which simply returns for them.
	/// </summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb)) return;
		base.HandleWidgetClick(gb);
        

		string clickName = gb.name;
		switch (clickName)
		{
			// Background clicks return at once and skip the cell and tab checks below.
			case "bgBtn":
				return;
			case "max_btn_sell":
			case "btn_sell":
				{
					if (m_ChooseItem == null)
					{
						m_ChooseItem = fillList[0];
					}
                    // Selling stops here when the pack holds none of the item, for example a num
                    // of 0.
                    if (PackSys.CreateInstance().GetItemByID(m_ChooseItem.ID).num <= 0)
                    {
                        break;
                    }
					SaleItemWindow.InitWithId(m_ChooseItem.ID);
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.SaleItem__ui_window, true);
					break;
				}
			// Dispatches on the chosen item's type: debris opens combining, equipment and cards
			// open details, bags and gifts are opened or used, and gem types first compare the
			// account level with the unlock level.
			case "btn_more":
                {
                    if (m_ChooseItem == null)
                    {
                        m_ChooseItem = fillList[0];
                    }

                    if (m_ChooseItem.type == (int)GameItemType.TYPE_DEBRIS || m_ChooseItem.type == 90)
                    {
                        // The compose map is keyed by the id of a recipe's first cost, so a debris
                        // id finds the recipe it feeds. Combining opens only when that recipe's
                        // debris field is 1, and the window gets the recipe's result item, not the
                        // debris.
                        Compose itemCompoes = GetItemByDebrisID(m_ChooseItem.ID);
                        if (itemCompoes != null && itemCompoes.debris == 1)
                        {
                            ResItem itemByDebrisId = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(itemCompoes.ID);
                            CombainWindow.InitByItem(itemByDebrisId);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Combain_ui_window, true);
                        }
                    }
                    else if (m_ChooseItem.type == (int)GameItemType.TYPE_EQUIP || m_ChooseItem.type == (int)GameItemType.TYPE_ATTR_EQUIP || m_ChooseItem.type == (int)GameItemType.TYPE_CARD)
                    {
                        PackInfoWindow.InitWithId(m_ChooseItem.ID);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_information_ui_window, true);
                    }
                    else if (m_ChooseItem.type == (int)GameItemType.TYPE_COMPOSE)
                    {
                        
                    }
                    else if (m_ChooseItem.type == (int)GameItemType.TYPE_GIFT)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.StrongWeapon_ui_window, true, (int)StrongWeaponWindow.StrongState.Strong_Get_One);
                    }
                    else if (m_ChooseItem.type == (int)GameItemType.TYPE_HAND_CARD_BAG)
                    {
                        HandlePriceBagWindow.InitData(m_ChooseItem, null, true, 0);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, 1);
                    }

                    else if (m_ChooseItem.type == (int)GameItemType.TYPE_DAILY_GIFT || m_ChooseItem.type == (int)GameItemType.TYPE_HANDCARD_DAILY_BAG)
                    {//每日礼包道具
                        // Uses one daily gift on the server. The reply handler shows a tip built
                        // from the gift's first attr value, then rebuilds the list so counts match
                        // the pack.
                        CSPackageBody body = new CSPackageBody();
                        CSBagGiftUseReq giftReq = new CSBagGiftUseReq();
                        giftReq.id = m_ChooseItem.ID;
                        giftReq.num = 1;
                        body.bagGiftUseReq = giftReq;
                        WindowRoot.SendNetRequest(CS_CMD.CMDBagUseBagGiftReq, body, delegate(SCPackage msg)
                        {
                            ResItem itemInfo=(ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_ChooseItem.ID);
                           string message=  TextData.GetText((int)EnumText.UER_OPEN_GIFT_TEXT,itemInfo.attr[0].ToString());
					        WindowRoot.ShowTips(message);
                            RefreshWindow();
                        }, null, true, false, true);
                    }
                    else if (m_ChooseItem.type == (int)GameItemType.TYPE_WEAPON_SELECT_BAG)
                    {
                        HandleWeaponSelectPriceBag.OpenWeaponSelectPriceBagWin(m_ChooseItem.ID, false, 1);
                    }
                  else  if (m_ChooseItem.type == (int)GameItemType.TYPE_GEM)
                        {
                            // The gem window opens only at or above the gem unlock level; the
                            // early return skips the parent checks below.
                            if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID((int)EnumFunctionID.GemOpenFun))
                            {
                                WindowRoot.ShowTips(TextData.GetText((int)EnumText.UER_NO_OPEN_GEM_TISP, OpenFunctionAdvanceSys.Instance.GetConditionLevelByID((int)EnumFunctionID.GemOpenFun).ToString()));
                        return;
                            }
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.gem_main_ui_window, true, 0);
                        }
                    else if (m_ChooseItem.type == (int)GameItemType.TYPE_GEM_PIECE)
                        {
                            if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SnatchOpenFun))
                            {
                                WindowRoot.ShowTips(TextData.GetText((int)EnumText.UER_NO_OPEN_GEM_TISP, OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SnatchOpenFun).ToString()));
                        return;
                            }
                            SnatchWindow.OpenGemPatchs = m_ChooseItem.ID;
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_gem_ui_window, true);
                        }
                    else if (m_ChooseItem.type == (int)GameItemType.TYPE_GEM_PIECE_BAG)
                        {
                            // Gem piece bags need both the snatch and the gem unlock level. The
                            // snatch check runs first, so a player below both sees the snatch
                            // level in the tip.
                            if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SnatchOpenFun))
                            {
                                WindowRoot.ShowTips(TextData.GetText((int)EnumText.UER_NO_OPEN_GEM_TISP, OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SnatchOpenFun).ToString()));
                        return;
                            }
                            if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID((int)EnumFunctionID.GemOpenFun))
                            {
                                WindowRoot.ShowTips(TextData.GetText((int)EnumText.UER_NO_OPEN_GEM_TISP, OpenFunctionAdvanceSys.Instance.GetConditionLevelByID((int)EnumFunctionID.GemOpenFun).ToString()));
                        return;
                            }
                            SnatchWindow.OpenGemPatchs = m_ChooseItem.ID;
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_gem_ui_window, true);
                        }
                    
               break;}
			default: break;
		}


		// Cells are children of the ScrollView node and tabs are named "tab" plus a digit, so the
		// parent's name tells which kind was clicked.
		string str = gb.transform.parent.name;
		if (str == "ScrollView")
		{
			SetActive(GetTrans("leftBody"), true);
			str = gb.transform.name;
			// Cell names are the prefab name, an underscore and the index, as set in the init-item
			// callback, so dropping the prefab name's length plus one leaves the index. For
			// example, a prefab named packItem and a cell named packItem_12 give 12.
			int length = m_prefab.name.Length + 1;
			str = str.Substring(length, str.Length - length);
            
			int itemIndex = int.Parse(str);
			ResItem itemInfo = fillList[itemIndex];
			m_SelectItemIndex = itemIndex;

			InitItemDetailBody(itemInfo, true);

			ChangeFocus(itemInfo, gb.transform);
			return;
		}
		else if (str.Length == 4 && str.Substring(0, 3) == "tab")
		{
		    
			int index = int.Parse(str.Substring(3));
			m_ChooseIndex = index;
			// A tab switch drops the choice and sets the index to -1, so RefreshScrollView selects
			// the first cell of the new list; passing true resets the scroll position.
			m_ChooseItem = null;
			m_SelectItemIndex = -1;

			RefreshWindow(true);
			return;
		}
		else
		{
			return;
		}
	}


	/// <summary>
	/// Turns off the marker on the old cell before lighting the new one. With no item given, it
	/// falls back to the first list entry and the stored first cell.
	/// </summary>
	private void ChangeFocus(ResItem item = null, Transform trans = null)
	{
		SetActive(GetTrans(m_chooseTrans, "chose"), false);
		if (item == null)
		{
			m_ChooseItem = fillList[0];
			m_chooseTrans = m_firstItemTrans;
		}
		else
		{
			m_ChooseItem = item;
			m_chooseTrans = trans;
		}
		SetActive(GetTrans(m_chooseTrans, "chose"), true);
	}

	/// <summary>
	/// Returns a new list of the pack items whose type is 1, 3 or 5; card mode uses it in place of
	/// the full pack for every tab.
	/// </summary>
	private List<ResItem> GetCardRelationItem()
	{
		List<ResItem> allResItems = new List<ResItem>();
		List<ResItem> items = PackSys.CreateInstance().GetResItemList();
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].type == 1 || items[i].type == 3 || items[i].type == 5)
				allResItems.Add(items[i]);
		}
		return allResItems;
	}

	/// <summary>
	/// Rebuilds fillList for a tab: it starts from all pack items, or the card subset in card mode,
	/// keeps the types that belong to the tab, then sorts.
	/// </summary>
	private void GetFillList(int index)
	{
		fillList.Clear();
		List<ResItem> items = PackSys.CreateInstance().GetResItemList();
		if ((int)EnumItemPackIndex.EPI_ForCard == m_selfOpenState)
		{
			items = GetCardRelationItem();
		}
		int i = 0;

		switch (index)
		{
			case 1:
				// fillList now refers to the same list object as items, so the sort below reorders
				// that object in place.
				fillList = items;
				break;
			case 2:
				for (i = 0; i < items.Count; i++)
				{
					bool judjmentCondition;
					// In card mode tab 2 leaves debris out; debris is listed under tab 6, which is
					// filled only in card mode.
					if ((int)EnumItemPackIndex.EPI_ForCard == m_selfOpenState)
					{
						judjmentCondition = (items[i].type == (int)GameItemType.TYPE_EQUIP || items[i].type == (int)GameItemType.TYPE_ATTR_EQUIP);
					}
					else
					{
						judjmentCondition = (items[i].type == (int)GameItemType.TYPE_EQUIP || items[i].type == (int)GameItemType.TYPE_DEBRIS || items[i].type == (int)GameItemType.TYPE_ATTR_EQUIP);
					}
					if (judjmentCondition)
					{
						fillList.Add(items[i]);
					}
				}
				break;
			case 3:
				for (i = 0; i < items.Count; i++)
				{
					if (items[i].type == (int)GameItemType.TYPE_CARD)
					{
						fillList.Add(items[i]);
					}
				}
				break;
			case 4:
				for (i = 0; i < items.Count; i++)
				{
					if (items[i].type == (int)GameItemType.TYPE_COMPOSE || items[i].type == (int)GameItemType.TYPE_GIFT || items[i].type == (int)GameItemType.TYPE_DAILY_GIFT|| items[i].type == (int)GameItemType.TYPE_WEAPON_SELECT_BAG || items[i].type == (int)GameItemType.TYPE_HAND_CARD_BAG || items[i].type == 8 || items[i].type == 28)
					{
						fillList.Add(items[i]);
					}
				}
				break;
            case 5:
                for (i = 0; i < items.Count;i++ )
                {
                    if (items[i].type == (int)GameItemType.TYPE_GEM)
                    {
                        fillList.Add(items[i]);
                    }
                }
                break;
            case 6:
                // Outside card mode tab 6 stays empty.
                if ((int)EnumItemPackIndex.EPI_ForCard == m_selfOpenState)
                {
                    for (i = 0; i < items.Count; i++)
                    {
                        if (items[i].type == (int)GameItemType.TYPE_DEBRIS)
                        {
                            fillList.Add(items[i]);
                        }
                    }
                }
                break;
			default: break;
		}
        // Hand card bags sort first, ordered by type among themselves. All other items, and bags
        // of equal type, sort by quality from high to low, then by ID from low to high. For
        // example, qualities 3 and 5 put the 5 first, and two quality-4 items with IDs 20 and 7
        // put 7 first.
        fillList.Sort(delegate(ResItem a, ResItem b)
            {
                bool aIsBag = checkItemIsPriceBag(a.ID);
                bool bIsBag = checkItemIsPriceBag(b.ID);
                if (aIsBag && bIsBag)
                {
                    if (a.type.CompareTo(b.type) != 0)
                    {
                        return a.type.CompareTo(b.type);
                    }
                }
                else if (aIsBag)
                {
                    return -1;
                }
                else if (bIsBag)
                {
                    return 1;
                }
                return (a.quality.CompareTo(b.quality) == 0) ? a.ID.CompareTo(b.ID) : (b.quality.CompareTo(a.quality));
            }
        );
	}

    /// <summary>
    /// Looks the id up in the item config table, not in the pack, and returns true only for the
    /// hand card bag type.
    /// </summary>
    public bool checkItemIsPriceBag(int id)
    {
        ResItem itemInfo = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id);
        if (itemInfo.type == (int)GameItemType.TYPE_HAND_CARD_BAG)
            return true;
        return false;
    }

	/// <summary>
	/// Fills the side panel for one item: icon, quality, name, owned count, price, level
	/// requirement, attribute or plain description, and which action buttons show and with what
	/// label. When isShow is false it returns at once, which is how RefreshWindow passes a null
	/// item for an empty list.
	/// </summary>
	private void InitItemDetailBody(ResItem item, bool isShow = true)
	{
		if (!isShow)
			return;
		Transform trans = GetTrans("frame");
		SetSprite(GetTrans(trans, "icon"), item.icon);
		SetItemQulity(trans.Find("level"), item);
		SetLabel(trans.Find("name"), item.name);
		var itemDated = PackSys.CreateInstance().GetItemByID(item.ID);
		SetItemOwnLable(trans.Find("num"), itemDated.num);
		SetLabel(GetTrans("leftBody").Find("bg2").Find("bg4").Find("icon").Find("num"), item.price);
		SetActive(GetTrans("btn_more"), true);
        CheckGemIsCanShow(trans, item);
		// The level requirement shows only for equipment, with different text when the account
		// level is below equiplevel.
		if (item.type == (int)GameItemType.TYPE_EQUIP)
		{
			SetActive(GetTrans("lv"), true);
			int equipLevel = item.equiplevel;
			int accLevel = GameRoot.GetGameSystem<CAccMgr>().Level;
			if (accLevel >= equipLevel)
			{
				SetLabel(GetTrans("lv"), TextData.GetText(EnumText.ET_PACK_RequireLevel, item.equiplevel.ToString()));
			}
			else
			{
				SetLabel(GetTrans("lv"), TextData.GetText(EnumText.ET_PACK_RequireLevelNotEnough, item.equiplevel.ToString()));
			}
		}
		else
		{
			SetActive(GetTrans("lv"), false);
		}
		// With no attribute text the description fills one label; otherwise attributes and
		// description are split over two labels.
		if (GetItemPPLabel(item) == "")
		{
            SetActive(GetTrans("shuxing"), false);
            SetActive(GetTrans("miaoshu"), false);
            SetActive(GetTrans("miaoshu_noshuxing"), true);
            SetLabel(GetTrans("miaoshu_noshuxing"), "[370f03]" + item.describe);
		}
		else
		{
			SetActive(GetTrans("shuxing"), true);
			SetActive(GetTrans("miaoshu"), true);
			SetActive(GetTrans("miaoshu_noshuxing"), false);

			SetLabel(GetTrans("shuxing"), GetItemPPLabel(item));
			SetLabel(GetTrans("miaoshu"), "[370f03]" + item.describe);
		}

        // For Arab and Turkey locales the split description label is blanked.
        if (LocalSys.Instance.IsArab || LocalSys.Instance.IsTurkey)
        {
            SetLabel(GetTrans("miaoshu"), "");
        }

		// The default layout is the normal sell button plus more; the type switch below relabels
		// more or replaces both with the wide sell button.
		SetActive(GetTrans("max_btn_sell"), false);
		SetActive(GetTrans("btn_sell"), true);
		switch (item.type)
		{
			case 1:
				{
					SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Detail));
				}
				break;
			case 2:
				{
					SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Detail));
				}
				break;
			case 3:
				{
					SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Detail));
				}
				break;
			case 5:
				{
					SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Combain));
					// #STR0# becomes the owned count, and literal backslash-n pairs become line
					// breaks; for example, "Own #STR0#" with 7 owned shows "Own 7".
					string miaoshu = item.describe.Replace("#STR0#", PackSys.CreateInstance().GetItemByID(item.ID).num.ToString());
					miaoshu = miaoshu.Replace("\\n","\n");
					SetLabel(GetTrans("miaoshu_noshuxing"), "[370f03]" + miaoshu);
				}
				break;
			case 4:
			case 7:
            case 8:
				{
					// These types show only max_btn_sell.
					SetActive(GetTrans("btn_more"), false);
					SetActive(GetTrans("btn_sell"), false);
					SetActive(GetTrans("max_btn_sell"), true);
				}
				break;
			case 9:
				{
					SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Use));
				}
				break;
			case 10:
            case 16:
				{
					SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Combain));
				}
				break;
			case 11:
                {
                    SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Use));
                    AwardItem award = (AwardItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>(item.ID);
                    string Describe = item.describe + "\n";
					Describe=Describe.Replace("\\n","\n");
                    // Appends one line per award entry. It tries the item table, then the card
                    // state table, then the equipment config, then the avatar table, and the first
                    // hit supplies the name. Card entries always show X 1, and entries found in no
                    // table add no line.
                    for (int i = 0; i < award.item.Count; i++)
                    {
                        ResItem awardItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(award.item[i].id);
                        if (awardItem != null)
                        {
                            Describe = Describe + TortaDorTools.AssembleStr(awardItem.name, " ", "X", award.item[i].num) + "\n";
                        }
                        else
                        {
                            CardState cardpiece = (CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(award.item[i].id);

                            if (cardpiece != null)
                            {
                                Describe = Describe + TortaDorTools.AssembleStr(cardpiece.name, " ", "X", "1") + " \n";
                            }
                            else
                            {
                                ResItem EquipItem = EquipSys.GetEquipConfig(award.item[i].id);
                                if (EquipItem != null)
                                {
                                    Describe = Describe + TortaDorTools.AssembleStr(EquipItem.name, " ", "X", award.item[i].num) + "\n";
                                }
                                else
                                {
                                    int headId = award.item[i].id;
                                    // For avatars the id is offset by 1000 when the account is a
                                    // girl; for example, 205 is looked up as 1205.
                                    if (CAccMgr.Instance.Sex == (int)EnumSexType.EST_Girl) { headId += 1000; }
                                    ResAvatar avatarCfg = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(headId);
                                    if (avatarCfg != null)
                                    {
                                        Describe = Describe + TortaDorTools.AssembleStr(avatarCfg.name, " ", "X", award.item[i].num) + "\n";
                                    }
                                }
                            }
                        }


                    }
                    SetLabel(GetTrans("miaoshu_noshuxing"), "[370f03]" + Describe);
				}
				break;
            case 13:
            case 33:
                {
                    SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Use));
                }
                break;
            case 14:
                {
                    SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Use));

                }
                break;
			default: break;
		}
    }
	/// <summary>
	/// Rebuilds the list for the current tab and redraws it. Unless the scroll position is being
	/// reset, the selection index is pulled back to the last entry when the list shrank; for
	/// example, index 9 with 7 items becomes 6, and an empty list leaves it at -1.
	/// </summary>
	private void RefreshWindow(bool repos_camera = false)
	{
		GetFillList(m_ChooseIndex);

		while (!repos_camera && m_SelectItemIndex >= fillList.Count)
			m_SelectItemIndex--;

		SetActive(GetTrans("leftBody"), fillList.Count > 0);
		SetActive(GetTrans("ScrollView"), fillList.Count > 0);
		if (fillList.Count > 0)
		{
			RefreshScrollView(fillList, true, repos_camera);
		}
		else
		{
			InitItemDetailBody(null, false);
		}
		// Keeps the tab group's pressed state on the current tab.
		m_buttonGroup.ClickButton(GetTrans("tab"+m_ChooseIndex), false);
	}

	/// <summary>
	/// The scroll view and its callbacks are built on the first open only, and later opens reuse
	/// them. It then refreshes the list, fills the compose map, sets tab visibility for the mode
	/// and adjusts the chip tab.
	/// </summary>
	private void InitWindowDetail(int state)
	{
		InitTopBar();

		if (m_itemScrollview == null)
		{
			m_itemScrollViewCS.Add(new CScrollConstruct(m_prefab, new Vector3(80,80,0f), 5, null));
			m_itemScrollview = GetTrans("ScrollView").gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
			// The two callbacks run when the scroll view selects or deselects a cell. Selecting
			// shows the item's details, lights its marker and records both as the current choice;
			// deselecting only hides the marker.
			m_itemScrollview.Init(GetTrans("ScrollView"), m_prefab, null,
						delegate(Transform trans, int index)
						{
							InitItemDetailBody(fillList[index], true);
							SetActive(GetTrans(trans, "chose"), true);
							m_ChooseItem = fillList[index];
							m_chooseTrans = trans;
						},
						delegate(Transform trans, int index)
						{
							SetActive(GetTrans(trans, "chose"), false);
						},
						new Vector2(80, 80),new Vector2(5, 6));
			m_itemScrollview.SetInitItemCall(delegate(Transform trans, int index)
			{
				// Cells are renamed to prefab name, underscore and index, which HandleWidgetClick
				// parses back to find the item in fillList.
				trans.name = m_prefab.name + "_" + index;
				ResItem item = fillList[index];

				CheckGemIsCanShow(trans, item);																			   
				SetSprite(GetTrans(trans, "icon"), item.icon);
				SetLabel(GetTrans(trans, "num"), PackSys.CreateInstance().GetItemByID(item.ID).num);
				SetItemQulity(GetTrans(trans, "level"), item);
				SetActive(GetTrans(trans, "canStrongAnim"), false);
				SetActive(GetTrans(trans, "label_star"), false);
			});

			
		}
		m_itemScrollview.InitScrollBar(GetTrans("scroll_bar").GetComponent<UIScrollBar>());
		RefreshWindow();

		Dictionary<object, IExtensible> composeTable = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResComposeList>();
		foreach (KeyValuePair<object, IExtensible> item in composeTable)
		{
			Compose compose = (Compose)item.Value;
			// When two recipes share a first cost id, the one enumerated first keeps the slot.
			if (!m_composeDic.ContainsKey(compose.cost[0].id))
			{
				m_composeDic.Add(compose.cost[0].id, compose);
			}
		}
		for (int i = 1; i <= 5; i++)
		{
			Transform tab = GetTrans("tab" + i);
			// Card mode hides tabs 4 and 5; tab 6 is left alone here and handled by AddChipButton.
			if ((int)EnumItemPackIndex.EPI_ForCard == m_selfOpenState)
			{
				if (i >= 4)
				{
					SetActive(tab, false);
				}
				else
				{
					SetActive(tab, true);
				}
			}
			else
			{
				SetActive(tab, true);
			}
		}
		AddChipButton();
	}

	/// <summary>
	/// Moves tab3 into tab4's slot and puts tab6 where tab3 was. The flag is static and set in
	/// CreateWindow, so the swap runs once and not on every card-mode open. A normal-mode open undoes it.
	/// </summary>
	private void AddChipButton()
	{
		if ((int)EnumItemPackIndex.EPI_ForCard == m_selfOpenState)
		{
			Transform tab3 = GetTrans("tab3");
			Transform tab4 =GetTrans("tab4");
            Transform tab6 = GetTrans("tab6");
			if (m_isNeedSetChipBtn)
			{
				Vector3 pos3= tab3.localPosition;
				tab3.localPosition = tab4.localPosition;
				tab6.localPosition = pos3;
                SetActive(tab6, true);
				m_isNeedSetChipBtn = false;
			}
		}
		else if (!m_isNeedSetChipBtn && GetTrans("tab3").localPosition == GetTrans("tab4").localPosition)
		{
			Transform tab3 = GetTrans("tab3");
			Transform tab6 = GetTrans("tab6");
			tab3.localPosition = tab6.localPosition;
			SetActive(tab6, false);
			m_isNeedSetChipBtn = true;
		}
	}

	private void RefreshScrollView(List<ResItem> ResList, bool getScrollView = true, bool isResetCameraPos = true)
	{
		// The cell count comes from fillList. A -1 index then becomes 0 when there are items, so
		// the first cell is selected.
		m_itemScrollview.InitItemCount(fillList.Count, isResetCameraPos);

		if (m_SelectItemIndex == -1 && fillList.Count > 0)
		{
			m_SelectItemIndex = 0;
		}

		m_itemScrollview.SelectIndex = m_SelectItemIndex;
	}

	protected override void Update()
	{
		base.Update();
	}
	/// <summary>
	/// Returns the recipe whose first cost id equals id, or null when there is none; the map is
	/// filled in InitWindowDetail, so it stays empty before the first open.
	/// </summary>
	public Compose GetItemByDebrisID(int id)
	{
		if( m_composeDic.ContainsKey(id))
			return m_composeDic[id];
		return null;
	}

	#region 变量
	private Dictionary<int, Compose> m_composeDic=new Dictionary<int, Compose>();
	/// <summary>
	/// -1 means nothing has been selected in the grid yet.
	/// </summary>
	private int m_SelectItemIndex = -1;
    /// <summary>
    /// Static, so it is shared by every instance; true means the card-mode tab swap still has to be
    /// done.
    /// </summary>
    public static bool m_isNeedSetChipBtn=false;
    #endregion
}
