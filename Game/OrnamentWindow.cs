/*
 * Drives the role's ornament screen: six equipment slots on the left, and for the selected piece
 * either a coin strengthening panel or a material advancement panel on the right. Opening,
 * regaining focus and the end of the success-effect coroutines all call InitWindowDetail, which
 * redraws the left slots, then the right panel, then the combat value and diamond checkbox. The
 * selected piece is kept in the static m_weapon, so it survives closing and reopening the window.
 * A strengthen click passes CheckStrong or CheckOnKeyStrong, then sends a request whose reply
 * updates WeaponSys and reselects m_weapon. A failed request sets m_hasNetError so that the next
 * open reloads weapon data before drawing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class OrnamentWindow : WindowRoot
{
	/// <summary>
	/// Set only by the error callback of the strengthen request; the next InitWindow with open true
	/// sees it and refetches weapon data from the server before drawing.
	/// </summary>
	private bool m_hasNetError = false;

	private float m_time;

	private ResourceSys m_sys;

	private float m_expSpeed = 0.2f;

	private Vector3 m_EquipVec = new Vector3(157f, 0f, 0f);

	private Vector3 m_weaponVec = new Vector3(166f, 0f, 0f);

	private Vector3 m_AlignedVec = Vector3.zero;

	private Vector3 m_weaponAlignedVec = Vector3.zero;

	private float width;

	private int m_uplevel;

	private TortaDorLimitScrollView m_weaponScrollview;

	private UIDraggableCamera m_weaponDragCamera;

	private List<Transform> transFormList;

	private GameObject m_prefab;

	private List<Transform> m_EquipTransform;

	private GameObject m_Equiprefab;

	private GameObject m_weaponprefab;

	private List<Weapon> m_weaponList = null;

	private Transform m_Effectrans;

	private Vector3 m_CamePosition = Vector3.zero;

	private List<ResItem> resList = new List<ResItem>();

	/// <summary>
	/// Static, so the selection is shared by every instance of this window and kept between opens;
	/// null means no piece is selected and the right panel is hidden.
	/// </summary>
	public static Weapon m_weapon;

	private bool m_isNeedPrefab = true;

	/// <summary>
	/// Toggled by the checkbox and sent with each strengthen request as use_diamond; CreateWindow
	/// resets it, and so does RefreshRight whenever no diamonds would be needed.
	/// </summary>
	private bool m_isUseDiamond;

	private int type;

	/// <summary>
	/// The base-open check and camera setup run before base.InitWindow, and the window content is
	/// drawn only after them and only when opening.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		CheckRoleBaseOpen(open, 4);
		InitCamera(open, is_attach: true, is_cut: false, null_pos: false, -1);
		base.InitWindow(open, state);
		if (open)
		{
			// The last strengthen request failed, so local weapon data may be stale; an empty
			// request is sent and its reply goes to WeaponSys.InitData before anything is drawn.
			if (m_hasNetError)
			{
				int id = 70002;
				CSPackageBody body = new CSPackageBody();
				SendNetRequest((CS_CMD)id, body, delegate(SCPackage msg)
				{
					WeaponSys.CreateInstance().InitData(msg);
					m_isNeedPrefab = false;
					InitWindowDetail();
					// The flag is cleared only inside the reply callback, so if this reload also
					// gets no reply, the next open tries again.
					m_hasNetError = false;
				});
			}
			else
			{
				m_isNeedPrefab = true;
				InitWindowDetail();
			}
		}
	}

	protected override void OnFucus()
	{
		// The redraw is skipped while the new-player guide exists and says this window must not
		// refresh; with no guide it always redraws.
		if (NewPlayerGuideSys.Instance == null || NewPlayerGuideSys.Instance.CanWeaponStrongWindowRefresh())
		{
			InitWindowDetail();
			EventSys.Instance.AddEventNow(EEventType.UI_MSG_RoleRedPointUpdate);
		}
	}

	/// <summary>
	/// The order matters: RefreshLeftView writes a placeholder into zdl_value, and RefreshOther,
	/// which runs last, replaces it with the real combat value.
	/// </summary>
	private void InitWindowDetail()
	{
		RefreshLeftView();
		RefreshRight();
		RefreshOther();
	}

	private void RefreshOther()
	{
		SetLabel(GetTrans("zdl_value"), CombatValue.GetTotalEquipCombat());
		// The check icon follows m_isUseDiamond, so the checkbox click only needs this method and
		// not a full redraw.
		SetActive(GetTrans(GetTrans("checkbox"), "checkico"), m_isUseDiamond);
	}

	private void RefreshLeftView()
	{
		// m_weaponList holds the pieces the role currently has, while roleEquipByType holds one
		// slot definition per slot, which is used to draw slots that are locked or empty.
		m_weaponList = WeaponSys.CreateInstance().GetCurrentWeapons(WeaponType.Weapon_RoleEquip);
		List<Weapon> roleEquipByType = WeaponSys.CreateInstance().GetRoleEquipByType(WeaponType.Weapon_RoleEquip);
		// With nothing selected, the default is the piece whose equip id is 1001, which is index 0
		// in GetIndexWeapon; it stays null if the role has no such piece.
		if (m_weapon == null && m_weaponList.Count > 0)
		{
			m_weapon = GetIndexWeapon(m_weaponList, 0);
		}
		int openSlotCount = 0;
		// roleEquipByType must hold at least six entries, because the loop indexes it directly.
		for (int i = 0; i < 6; i++)
		{
			Weapon weaponByID = WeaponSys.CreateInstance().GetWeaponByID(roleEquipByType[i].ID.equip);
			// Slot widgets are named from the equip id: id 1003 gives "equip3". HandleWidgetClick
			// maps that name back to index 2.
			Transform slotTrans = GetTrans("equip" + (roleEquipByType[i].ID.equip - 1000));
			if (weaponByID != null && m_weapon != null && m_weapon.ID.equip == weaponByID.ID.equip)
			{
				SetActive(GetTrans(slotTrans, "chose"), active: true);
			}
			else
			{
				SetActive(GetTrans(slotTrans, "chose"), active: false);
			}
			if (weaponByID != null)
			{
				SetActive(GetTrans(slotTrans, "icon"), active: true);
				SetColor(GetTrans(slotTrans, "icon"), new Color(1f, 1f, 1f, 1f));
				SetSprite(GetTrans(slotTrans, "icon"), weaponByID.icon);
			}
			else
			{
				SetActive(GetTrans(slotTrans, "lock"), active: true);
			}
			// A slot counts as open only if the piece exists and the slot's openLevel is at most
			// the player's level. Every other case falls through to the locked drawing below,
			// which replaces the icon and color set just above with the slot definition's icon at
			// half alpha.
			if (weaponByID != null && roleEquipByType[i].openLevel <= CPlayer.GetSelf().m_level)
			{
				SetActive(GetTrans(slotTrans, "quality"), active: true);
				SetActive(GetTrans(slotTrans, "lock"), active: false);
				SetQulity(GetTrans(slotTrans, "quality"), weaponByID.qualityid);
				// The quest lookup uses a zero-based index (equip id minus 1001); states 1 and 2
				// both show the lvup marker, and every other state hides it.
				int questState = WeaponSys.CreateInstance().CheckEquipHasQuest(weaponByID.ID.equip - 1001);
				if (questState == 2)
				{
					SetActive(GetTrans(slotTrans, "lvup"), active: true);
					SetActive(GetTrans(slotTrans, "redPoint"), active: false);
				}
				else if (questState == 1)
				{
					SetActive(GetTrans(slotTrans, "lvup"), active: true);
					SetActive(GetTrans(slotTrans, "redPoint"), active: false);
				}
				else
				{
					SetActive(GetTrans(slotTrans, "lvup"), active: false);
					SetActive(GetTrans(slotTrans, "redPoint"), active: false);
				}
				SetActive(GetTrans(slotTrans, "label"), active: true);
				// The "+N" text appears only for a strength level above zero; at level 0 the num
				// label is hidden.
				if (weaponByID.equiplevel > 0)
				{
					SetActive(GetTrans(slotTrans, "num"), active: true);
					SetLabel(GetTrans(slotTrans, "num"), TortaDorTools.AssembleStr("+", weaponByID.equiplevel));
				}
				else
				{
					SetActive(GetTrans(slotTrans, "num"), active: false);
				}
				if (WeaponSys.CreateInstance().GetWeaponByID(roleEquipByType[i].ID.equip).equiplevel != 0)
				{
					SetActive(GetTrans(slotTrans, "bg"), active: true);
					SetActive(GetTrans(slotTrans, "label"), active: true);
					SetLabel(GetTrans(slotTrans, "label"), TortaDorTools.AssembleStr("+", weaponByID.equiplevel));
				}
				else
				{
					SetActive(GetTrans(slotTrans, "frame"), active: false);
					SetActive(GetTrans(slotTrans, "label"), active: false);
				}
				SetActive(GetTrans(slotTrans, "Label"), active: false);
				openSlotCount++;
				continue;
			}
			// Locked slot: the label shows the required level, and the marker, number and red
			// point widgets are hidden.
			SetLabel(GetTrans(slotTrans, "lock_level"), "Lv" + roleEquipByType[i].openLevel);
			SetActive(GetTrans(slotTrans, "lock"), active: true);
			SetActive(GetTrans(slotTrans, "quality"), active: false);
			SetActive(GetTrans(slotTrans, "canStrongAnim"), active: false);
			SetActive(GetTrans(slotTrans, "frame"), active: false);
			SetActive(GetTrans(slotTrans, "Label"), active: true);
			SetLabel(GetTrans(slotTrans, "Label"), TextData.GetText(1787, roleEquipByType[i].openLevel.ToString()));
			SetActive(GetTrans(slotTrans, "num"), active: false);
			SetActive(GetTrans(slotTrans, "lvup"), active: false);
			SetActive(GetTrans(slotTrans, "icon"), active: true);
			SetActive(GetTrans(slotTrans, "redPoint"), active: false);
			SetColor(GetTrans(slotTrans, "icon"), new Color(0f, 0f, 0f, 0.5f));
			SetSprite(GetTrans(slotTrans, "icon"), roleEquipByType[i].icon);
		}
		// This is only a placeholder, because RefreshOther writes the real total combat value to
		// this label after this method returns.
		SetLabel(GetTrans("zdl_value"), "1");
	}

	/// <summary>
	/// Chooses between two panels. If the selected piece's first material needs a positive count,
	/// the advancement panel ("jinjie") is shown; otherwise the coin strengthening panel
	/// ("cuilian") is shown. With no selection, both are hidden.
	/// </summary>
	private void RefreshRight()
	{
		SetActive(GetTrans("fx_qianghuachenggong_ui"), active: false);
		if (m_weapon == null)
		{
			SetActive(GetTrans("cuilian"), active: false);
			SetActive(GetTrans("jinjie"), active: false);
			return;
		}
		// The reply to a coin strengthen grays these buttons while the effect plays; each redraw
		// here clears that gray state.
		SetGray(GetTrans("back_btn"), isGray: false);
		Transform ornamentTrans;
		// m_weapon.item is read at indexes 0 and 1 below, so a piece in advancement mode must list
		// at least two materials.
		if (m_weapon.item.Count > 0 && m_weapon.item[0].num > 0)
		{
			SetActive(GetTrans("cuilian"), active: false);
			SetActive(GetTrans("jinjie"), active: true);
			SetGray(GetTrans("btn_final"), isGray: false);
			SetGray(GetTrans("btn_one_keyfinal"), isGray: false);
			SetGray(GetTrans("btn_jinjie_final"), isGray: false);
			for (int i = 0; i < 2; i++)
			{
				Transform itemTrans = GetTrans("Item" + (i + 1));
				ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_weapon.item[i].id);
				SetSprite(itemTrans.Find("icon"), resItem.icon);
				SetItemQulity(itemTrans.Find("quality"), resItem);
				SetLabel(itemTrans.Find("name"), GetqulityColor(resItem.quality) + resItem.name);
				SetActive(GetTrans(itemTrans, "redPoint"), active: false);
				// If the bag holds at least the required count, the label is "held/required" with
				// one color tag; otherwise it uses the other tag, plus a red point when the
				// material can be combined from other items.
				if (m_weapon.item[i].num <= PackSys.CreateInstance().GetItemByID(m_weapon.item[i].id).num)
				{
					SetLabel(itemTrans.Find("Label"), "[05d300]" + PackSys.CreateInstance().GetItemByID(m_weapon.item[i].id).num + "[ffe1ad]/" + m_weapon.item[i].num.ToString());
					continue;
				}
				if (PackSys.CreateInstance().CheckCanCombain(m_weapon.item[i].id))
				{
					SetActive(GetTrans(itemTrans, "redPoint"), active: true);
				}
				SetLabel(itemTrans.Find("Label"), "[ff0e0e]" + PackSys.CreateInstance().GetItemByID(m_weapon.item[i].id).num + "[ffe1ad]/" + m_weapon.item[i].num.ToString());
			}
			int diamondCost = 0;
			// Held minus required, so a negative value is the number missing. Example: 3 held, 5
			// required gives -2; with an item value of 10 that adds 20 diamonds.
			int firstShortfall = PackSys.CreateInstance().GetItemByID(m_weapon.item[0].id).num - m_weapon.item[0].num;
			int secondShortfall = PackSys.CreateInstance().GetItemByID(m_weapon.item[1].id).num - m_weapon.item[1].num;
			if (firstShortfall < 0)
			{
				diamondCost += -((ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(m_weapon.item[0].id)).value * firstShortfall;
			}
			if (secondShortfall < 0)
			{
				diamondCost += -((ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(m_weapon.item[1].id)).value * secondShortfall;
			}
			// Diamond cost is only the value of the missing materials; the cost label changes
			// color when it exceeds the player's diamonds.
			if (diamondCost > 0)
			{
				SetActive(GetTrans("note"), active: true);
				SetActive(GetTrans(GetTrans("jinjie"), "MoneyCost"), active: true);
				if (diamondCost > PackSys.CreateInstance().GetDiamond())
				{
					SetLabel(GetTrans(GetTrans("jinjie"), "label_cost"), "[ff0e0e]" + diamondCost);
				}
				else
				{
					SetLabel(GetTrans(GetTrans("jinjie"), "label_cost"), "[05d300]" + diamondCost);
				}
			}
			else
			{
				SetActive(GetTrans("note"), active: false);
				SetActive(GetTrans(GetTrans("jinjie"), "MoneyCost"), active: false);
				// When nothing is missing, the diamond toggle is switched off so a later request
				// does not ask to spend diamonds.
				m_isUseDiamond = false;
			}
			Weapon weapon = Weapon.CreateInstance(m_weapon.ID.equip, m_weapon.ID.level + 1) ?? m_weapon;
			if (weapon.level <= CAccMgr.Instance.Level)
			{
				SetGray(GetTrans("btn_jinjie_final"), isGray: false);
			}
			else
			{
				SetGray(GetTrans("btn_jinjie_final"), isGray: true);
			}
			ornamentTrans = GetTrans("OldOrnament");
			if (m_weapon.equiplevel == 0)
			{
				SetLabel(GetTrans(ornamentTrans, "name"), GetqulityColor(m_weapon.qualityid) + m_weapon.name);
			}
			else
			{
				SetLabel(GetTrans(ornamentTrans, "name"), GetqulityColor(m_weapon.qualityid) + TortaDorTools.AssembleStr(m_weapon.name, "+", m_weapon.equiplevel));
			}
			SetSprite(GetTrans(ornamentTrans, "icon"), m_weapon.icon);
			SetQulity(GetTrans(ornamentTrans, "quality"), m_weapon.qualityid);
			ornamentTrans = GetTrans("NewOrnament");
			if (weapon.equiplevel == 0)
			{
				SetLabel(GetTrans(ornamentTrans, "name"), GetqulityColor(weapon.qualityid) + weapon.name);
			}
			else
			{
				SetLabel(GetTrans(ornamentTrans, "name"), GetqulityColor(weapon.qualityid) + TortaDorTools.AssembleStr(weapon.name, "+", weapon.equiplevel));
			}
			// This openLevel check runs after the level check above and sets the final gray state
			// of btn_jinjie_final.
			if (weapon.openLevel > CAccMgr.Instance.Level)
			{
				SetLabel(GetTrans("need_level_label"), TextData.GetText(1780, weapon.openLevel.ToString()));
				SetGray(GetTrans("btn_jinjie_final"), isGray: true);
			}
			else
			{
				SetLabel(GetTrans("need_level_label"), TextData.GetText(1779, weapon.openLevel.ToString()));
				SetGray(GetTrans("btn_jinjie_final"), isGray: false);
			}
			GetEquiProperty(m_weapon, (weapon != m_weapon) ? weapon : null, GetTrans("jinjie"));
			SetSprite(GetTrans(ornamentTrans, "icon"), weapon.icon);
			SetQulity(GetTrans(ornamentTrans, "quality"), weapon.qualityid);
			return;
		}
		// Coin strengthening panel. right_down is shown here first; SetOldAndNextAttri may hide it
		// again when no next level exists.
		SetActive(GetTrans("cuilian"), active: true);
		SetActive(GetTrans("jinjie"), active: false);
		SetGray(GetTrans("btn_final"), isGray: false);
		SetGray(GetTrans("btn_one_keyfinal"), isGray: false);
		SetGray(GetTrans("btn_jinjie_final"), isGray: false);
		SetActive(GetTrans(GetTrans("cuilian"), "right_down"), active: true);
		// The cost label uses the first color only when cost is strictly below the coins held, so
		// equal coins take the second color.
		if (m_weapon.cost < PackSys.CreateInstance().GetMoney())
		{
			SetLabel(GetTrans(GetTrans("cuilian"), "label_cost"), "[05d300]" + m_weapon.cost);
		}
		else
		{
			SetLabel(GetTrans(GetTrans("cuilian"), "label_cost"), "[ff0e0e]" + m_weapon.cost);
		}
		Transform cuilianWeaponTrans = GetTrans("cuilianWeapon");
		SetQulity(GetTrans(cuilianWeaponTrans, "quality"), m_weapon.qualityid);
		SetSprite(GetTrans(cuilianWeaponTrans, "icon"), m_weapon.icon);
		if (m_weapon.equiplevel == 0)
		{
			SetLabel(GetTrans("weapon_name"), GetqulityColor(m_weapon.qualityid) + m_weapon.name);
		}
		else
		{
			SetLabel(GetTrans("weapon_name"), GetqulityColor(m_weapon.qualityid) + TortaDorTools.AssembleStr(m_weapon.name, "+", m_weapon.equiplevel));
		}
		// This is null at the top level, and GetEquiProperty then shows only the current values.
		Weapon nextWeapon = Weapon.CreateInstance(m_weapon.ID.equip, m_weapon.ID.level + 1);
		GetEquiProperty(m_weapon, nextWeapon, GetTrans("cuilian"));
		SetActive(GetTrans("fx_qianghua"), active: false);
	}

	/// <summary>
	/// Draws the equipment list, then shows "final1" and hides "final".
	/// </summary>
	private void initLeftList(bool needResetPosition)
	{
		InitEquipList(needResetPosition);
		SetActive(GetTrans("final1"), active: true);
		SetActive(GetTrans("final"), active: false);
	}

	private void InitEquipList(bool needResetPositon = false)
	{
	}

	private void CenterAlignedTrans(Transform parent, Transform labelTrans, Vector3 vec)
	{
		_ = labelTrans.GetComponent<UILabel>().text.Length;
		parent.localPosition = new Vector3(vec.x, vec.y, vec.z);
	}

	/// <summary>
	/// First step of the success effect: 0.2 s after the reply the strengthen effect is shown. The
	/// next step is started by name, which in Unity needs the coroutine to be a method on this same
	/// component.
	/// </summary>
	private IEnumerator showEffect()
	{
		yield return new WaitForSeconds(0.2f);
		SetActive(GetTrans("fx_qianghua"), active: true);
		StartCoroutine("showStrongTips");
	}

	private IEnumerator showStrongTips()
	{
		// After another 0.5 s the success effect appears, and the guide gets a chance to trigger
		// its step "3".
		yield return new WaitForSeconds(0.5f);
		SetActive(GetTrans("fx_qianghuachenggong_ui"), active: true);
		if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.Special))
		{
			NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.Special, "3");
		}
		StartCoroutine(DelayStopFx());
	}

	/// <summary>
	/// After a final 0.7 s, so 1.4 s after the reply, both effects are hidden and the window is
	/// redrawn, which also removes the gray from the buttons.
	/// </summary>
	private IEnumerator DelayStopFx()
	{
		yield return new WaitForSeconds(0.7f);
		SetActive(GetTrans("fx_qianghuachenggong_ui"), active: false);
		SetActive(GetTrans("fx_qianghua"), active: false);
		InitWindowDetail();
		EventSys.Instance.AddEventNow(EEventType.UI_MSG_RoleRedPointUpdate);
	}

	/// <summary>
	/// Copies the weapon's seven stats into an AttributeSet and writes each non-zero stat into the
	/// next free row "1_attr", "2_attr" and so on. count counts the rows used, so zero stats leave
	/// no gap. Example: hp 0, attack 50, defense 20 puts attack in row 1 and defense in row 2. Rows
	/// past the last used one are left as they were.
	/// </summary>
	private AttributeSet GetEquiProperty(Weapon weapon, Weapon nextWeapon, Transform parentTrans)
	{
		AttributeSet attributeSet = new AttributeSet();
		attributeSet.attack = weapon.attack;
		attributeSet.hit = weapon.hit;
		attributeSet.hp = weapon.hp;
		attributeSet.magicDefense = weapon.magicDefense;
		attributeSet.dodge = weapon.dodge;
		attributeSet.defense = weapon.defense;
		attributeSet.crit = weapon.crit;
		Transform rowTrans = GetTrans(parentTrans, "1_attr");
		if (weapon.hp != 0)
		{
			string hpText;
			// For Arabic, the localized text has its "#STR0#" placeholder removed and is cut at
			// the first ':', and the colon is put in front of the name; other languages pass ":"
			// as the text argument.
			if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
			{
				hpText = TextData.GetText(EnumText.ET_WS_MAX_HP).Replace("#STR0#", "");
				hpText = hpText.Split(':')[0];
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(":" + hpText, weapon.hp), nextWeapon, (nextWeapon != null) ? nextWeapon.hp : 0);
			}
			else
			{
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(TextData.GetText(1703, ":"), weapon.hp), nextWeapon, (nextWeapon != null) ? nextWeapon.hp : 0);
			}
			attributeSet.count++;
		}
		// The row name is built before each stat check, so it always points to the next unused
		// row.
		rowTrans = GetTrans(parentTrans, attributeSet.count + 1 + "_attr");
		if (weapon.attack != 0)
		{
			string attackText;
			if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
			{
				attackText = TextData.GetText(EnumText.ET_WS_ATTACK_UP).Replace("#STR0#", "");
				attackText = attackText.Split(':')[0];
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(":" + attackText, weapon.attack), nextWeapon, (nextWeapon != null) ? nextWeapon.attack : 0);
			}
			else
			{
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(TextData.GetText(1704, ":"), weapon.attack), nextWeapon, (nextWeapon != null) ? nextWeapon.attack : 0);
			}
			attributeSet.count++;
		}
		rowTrans = GetTrans(parentTrans, attributeSet.count + 1 + "_attr");
		if (weapon.defense != 0)
		{
			string defenseText;
			if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
			{
				defenseText = TextData.GetText(EnumText.ET_WS_DEFENSE_UP).Replace("#STR0#", "");
				defenseText = defenseText.Split(':')[0];
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(":" + defenseText, weapon.defense), nextWeapon, (nextWeapon != null) ? nextWeapon.defense : 0);
			}
			else
			{
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(TextData.GetText(1706, ":"), weapon.defense), nextWeapon, (nextWeapon != null) ? nextWeapon.defense : 0);
			}
			attributeSet.count++;
		}
		rowTrans = GetTrans(parentTrans, attributeSet.count + 1 + "_attr");
		if (weapon.magicDefense != 0)
		{
			string magicDefenseText;
			if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
			{
				magicDefenseText = TextData.GetText(EnumText.ET_WS_MAGIC_DEFENSE_UP).Replace("#STR0#", "");
				magicDefenseText = magicDefenseText.Split(':')[0];
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(":" + magicDefenseText, weapon.magicDefense), nextWeapon, (nextWeapon != null) ? nextWeapon.magicDefense : 0);
			}
			else
			{
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(TextData.GetText(1707, ":"), weapon.magicDefense), nextWeapon, (nextWeapon != null) ? nextWeapon.magicDefense : 0);
			}
			attributeSet.count++;
		}
		rowTrans = GetTrans(parentTrans, attributeSet.count + 1 + "_attr");
		if (weapon.hit != 0)
		{
			string hitText;
			if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
			{
				hitText = TextData.GetText(EnumText.ET_WS_HIT_UP).Replace("#STR0#", "");
				hitText = hitText.Split(':')[0];
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(":" + hitText, weapon.hit), nextWeapon, (nextWeapon != null) ? nextWeapon.hit : 0);
			}
			else
			{
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(TextData.GetText(1708, ":"), weapon.hit), nextWeapon, (nextWeapon != null) ? nextWeapon.hit : 0);
			}
			attributeSet.count++;
		}
		rowTrans = GetTrans(parentTrans, attributeSet.count + 1 + "_attr");
		if (weapon.dodge != 0)
		{
			string dodgeText;
			if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
			{
				dodgeText = TextData.GetText(EnumText.ET_WS_DODGE_UP).Replace("#STR0#", "");
				dodgeText = dodgeText.Split(':')[0];
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(":" + dodgeText, weapon.dodge), nextWeapon, (nextWeapon != null) ? nextWeapon.dodge : 0);
			}
			else
			{
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(TextData.GetText(1709, ":"), weapon.dodge), nextWeapon, (nextWeapon != null) ? nextWeapon.dodge : 0);
			}
			attributeSet.count++;
		}
		rowTrans = GetTrans(parentTrans, attributeSet.count + 1 + "_attr");
		if (weapon.crit != 0)
		{
			string critText;
			if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
			{
				critText = TextData.GetText(EnumText.ET_WS_CRIT_UP).Replace("#STR0#", "");
				critText = critText.Split(':')[0];
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(":" + critText, weapon.crit), nextWeapon, (nextWeapon != null) ? nextWeapon.crit : 0);
			}
			else
			{
				SetOldAndNextAttri(rowTrans, TortaDorTools.AssembleStr(TextData.GetText(1710, ":"), weapon.crit), nextWeapon, (nextWeapon != null) ? nextWeapon.crit : 0);
			}
		}
		return attributeSet;
	}

	/// <summary>
	/// The old value is always written; the arrow and the new value appear only when a next level
	/// exists. right_down is looked up from the window root, not from the row, so the last row
	/// written decides whether it shows.
	/// </summary>
	private void SetOldAndNextAttri(Transform trans, string oldStr, Weapon nextWeapon, int newValue)
	{
		SetLabel(GetTrans(trans, "old_Num"), oldStr);
		if (nextWeapon == null)
		{
			SetActive(GetTrans(trans, "arrow"), active: false);
			SetActive(GetTrans(trans, "new_Num"), active: false);
			SetActive(GetTrans("right_down"), active: false);
		}
		else
		{
			SetActive(GetTrans(trans, "arrow"), active: true);
			SetActive(GetTrans(trans, "new_Num"), active: true);
			SetLabel(GetTrans(trans, "new_Num"), newValue);
			SetActive(GetTrans("right_down"), active: true);
		}
	}

	/// <summary>
	/// For each piece in m_weaponList, hides the strengthen effect children under "skillico_i" and
	/// "skillicoi", where those transforms exist. It does nothing until RefreshLeftView has filled
	/// the list.
	/// </summary>
	private void DiableEffect()
	{
		if (m_weaponList == null)
		{
			return;
		}
		for (int i = 0; i < m_weaponList.Count; i++)
		{
			if (GetTrans(base.transform, "skillico_" + i) != null)
			{
				SetActive(GetTrans(base.transform, "skillico_" + i).Find("fx_wuqiqianghua_ui_01"), active: false);
			}
			if (GetTrans(base.transform, "skillico" + i) != null)
			{
				SetActive(GetTrans(base.transform, "skillico" + i).Find("fx_zhuangbeiqianghua_ui_01"), active: false);
			}
		}
	}

	/// <summary>
	/// Hides parts of the shared window layout that this screen does not use; CreateWindow calls it
	/// once.
	/// </summary>
	private void InitNoUseRoot()
	{
		SetActive(GetTrans("background_ui_root"), active: false);
		SetActive(GetTrans("PlayerControl"), active: false);
		SetActive(GetTrans("name_root"), active: false);
		SetActive(GetTrans("tab"), active: false);
		SetActive(GetTrans(GetTrans("animation_ui_roo"), "bg"), active: false);
		SetActive(GetTrans(GetTrans("animation_ui_roo"), "bg1"), active: false);
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		m_isUseDiamond = false;
		// m_sys is cached here once, after the base window has been created.
		m_sys = GameRoot.GetGameSystem<ResourceSys>();
		InitNoUseRoot();
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks are acted on only when CheckBtnCanClick allows them. Widgets are identified by
		// their transform name.
		if (CheckBtnCanClick(gb, is_refreshTime: true))
		{
			base.HandleWidgetClick(gb);
			switch (gb.transform.name)
			{
			case "btn_return":
				InitWindow(open: false);
				break;
			// btn_jinjie_final and btn_final both send a normal strengthen (type 0); only
			// btn_one_keyfinal sends the one-key form (type 1).
			case "btn_jinjie_final":
				ClickStrongEquip(0);
				break;
			case "btn_one_keyfinal":
				ClickStrongEquip(1);
				break;
			case "btn_final":
				ClickStrongEquip(0);
				break;
			// Slot widget "equipN" selects index N-1, the same zero-based index that
			// GetIndexWeapon compares with equip id minus 1001.
			case "equip1":
				ClickItems(0);
				break;
			case "equip2":
				ClickItems(1);
				break;
			case "equip3":
				ClickItems(2);
				break;
			case "equip4":
				ClickItems(3);
				break;
			case "equip5":
				ClickItems(4);
				break;
			case "equip6":
				ClickItems(5);
				break;
			case "Item1":
				ClickMaterail(0);
				break;
			case "Item2":
				ClickMaterail(1);
				break;
			case "checkbox":
				m_isUseDiamond = !m_isUseDiamond;
				RefreshOther();
				break;
			// Adds up every stat of all current pieces and passes the totals to the attribute tips
			// window through its static fields, which are set before the window is opened.
			case "btn":
			{
				CBuffAttrCalculate.CBuffAttrTable attr = new CBuffAttrCalculate.CBuffAttrTable();
				for (int i = 0; i < m_weaponList.Count; i++)
				{
					attr.m_attack += m_weaponList[i].attack;
					attr.m_maxHP += m_weaponList[i].hp;
					attr.m_hit += m_weaponList[i].hit;
					attr.m_dodge += m_weaponList[i].dodge;
					attr.m_crit += m_weaponList[i].crit;
					attr.m_defense += m_weaponList[i].defense;
					attr.m_magicDefense += m_weaponList[i].magicDefense;
				}
				HandleAttributeWindow.m_title = TextData.GetText(400329);
				HandleAttributeWindow.m_attr = attr;
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.attr_tips_ui_window, status: true, 0, "");
				break;
			}
			}
		}
	}

	/// <summary>
	/// Returns the piece whose equip id minus 1001 equals index, for example index 2 finds id 1003;
	/// it returns null when the role has no such piece.
	/// </summary>
	private Weapon GetIndexWeapon(List<Weapon> list, int index)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (index == list[i].ID.equip - 1001)
			{
				return list[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Refuses the click, with a tip, if the slot's level-0 piece needs a higher level than the
	/// account has. Otherwise it selects the piece and redraws only the right panel and the
	/// selection markers.
	/// </summary>
	private void ClickItems(int index)
	{
		List<Weapon> roleEquipByType = WeaponSys.CreateInstance().GetRoleEquipByType(WeaponType.Weapon_RoleEquip);
		Weapon weapon = Weapon.CreateInstance(roleEquipByType[index].ID.equip, 0);
		if (weapon.level > CAccMgr.Instance.Level)
		{
			WindowRoot.ShowTips(TextData.GetText(1760, roleEquipByType[index].level.ToString()));
			return;
		}
		// This may set m_weapon to null when the role has no piece in this slot; RefreshRight then
		// hides both panels.
		m_weapon = GetIndexWeapon(m_weaponList, index);
		RefreshRight();
		for (int i = 0; i < 6; i++)
		{
			Weapon slotWeapon = null;
			if (i < roleEquipByType.Count)
			{
				slotWeapon = WeaponSys.CreateInstance().GetWeaponByID(roleEquipByType[i].ID.equip);
			}
			Transform slotTrans = GetTrans("equip" + (roleEquipByType[i].ID.equip - 1000));
			if (m_weapon != null && slotWeapon != null && m_weapon.ID.equip == slotWeapon.ID.equip)
			{
				SetActive(GetTrans(slotTrans, "chose"), active: true);
			}
			else
			{
				SetActive(GetTrans(slotTrans, "chose"), active: false);
			}
		}
	}

	/// <summary>
	/// Opens the description window for the material at this index, with its required count. The
	/// saved wanted count always comes from the first material.
	/// </summary>
	private void ClickMaterail(int index)
	{
		ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_weapon.item[index].id);
		if (resItem != null)
		{
			EquipDescribWindow.InitWindowByEquip(EquipType.Jinjie, resItem, null, m_weapon.item[index].num);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, status: true, 0, "");
			GameRoot.GetGameSystem<CFuBenSys>().saveWantItemNum(m_weapon.item[0].num);
		}
	}

	/// <summary>
	/// The checks run in this order: a piece is selected, a next level exists (otherwise the
	/// top-level tip is shown), there are enough coins, the account meets the next level's
	/// openLevel, and then the mode-specific check passes. Only after all of these is the request
	/// sent.
	/// </summary>
	private void ClickStrongEquip(int type)
	{
		if (m_weapon == null)
		{
			return;
		}
		Weapon weapon = Weapon.CreateInstance(m_weapon.ID.equip, m_weapon.ID.level + 1);
		if (weapon == null)
		{
			WindowRoot.ShowTips(TextData.GetText(3171));
		}
		else if (m_weapon.cost > PackSys.CreateInstance().GetMoney())
		{
			WindowRoot.HandleCoinNotEngough();
		}
		else
		{
			if (CAccMgr.Instance.Level < weapon.openLevel)
			{
				WindowRoot.ShowTips(TextData.GetText(1785, weapon.openLevel.ToString()));
				return;
			}
			if (type == 1)
			{
				if (!CheckOnKeyStrong())
				{
					return;
				}
			}
			else if (!CheckStrong())
			{
				return;
			}
			CSPackageBody cSPackageBody = new CSPackageBody();
			cSPackageBody.spStrength = new CSShiPinStrengthReq();
			cSPackageBody.spStrength.id = m_weapon.ID.equip;
			cSPackageBody.spStrength.onekeystreng = type == 1;
			cSPackageBody.spStrength.use_diamond = m_isUseDiamond;
			SendNetRequest(CS_CMD.CS_LOGIC_CMD_SHIPIN_STRENGT, cSPackageBody, delegate(SCPackage msg)
			{
				// m_weapon still refers to the piece from before the upgrade here. If it needed
				// materials, the advancement window is opened; otherwise the buttons are grayed
				// and the timed effect chain starts.
				if (m_weapon.item.Count > 0)
				{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, status: true, 0, "");
					PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);
				}
				else
				{
					PlayerDelayUISound(EnumUISounds.UI_Equipment_Strengthen_1);
					SetGray(GetTrans("btn_one_keyfinal"), isGray: true);
					SetGray(GetTrans("btn_final"), isGray: true);
					SetGray(GetTrans("btn_jinjie_final"), isGray: true);
					SetGray(GetTrans("back_btn"), isGray: true);
					StartCoroutine(showEffect());
				}
				// The local weapon data is updated from the reply's id and level, and the piece is
				// then refetched so later drawing uses the new stats. This must come after the
				// material check above.
				WeaponSys.CreateInstance().StrongWeapon(msg.body.sp_strengthRsp.infos.id, msg.body.sp_strengthRsp.infos.lev);
				m_weapon = WeaponSys.CreateInstance().GetWeaponByID(m_weapon.ID.equip);
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
				DiableEffect();
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshRoleInfoWindow);
				DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Streng_Ex);
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
				NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.Special, "5");
			}, delegate
			{
				// A failed request only sets the flag; the next open reloads the weapon data.
				m_hasNetError = true;
			});
		}
	}

	/// <summary>
	/// For a piece without materials, only coins are checked. Otherwise the check passes if both
	/// materials are on hand, or if the diamond toggle is on and the player has enough diamonds to
	/// cover the missing materials, valued the same way as in RefreshRight. In every other case a
	/// tip is shown and the check fails.
	/// </summary>
	private bool CheckStrong()
	{
		if (m_weapon.item.Count == 0)
		{
			if (m_weapon.cost > PackSys.CreateInstance().GetMoney())
			{
				WindowRoot.ShowTips(TextData.GetText(1771));
				return false;
			}
			return true;
		}
		int firstShortfall = PackSys.CreateInstance().GetItemByID(m_weapon.item[0].id).num - m_weapon.item[0].num;
		int secondShortfall = PackSys.CreateInstance().GetItemByID(m_weapon.item[1].id).num - m_weapon.item[1].num;
		Weapon.CreateInstance(m_weapon.ID.equip, m_weapon.ID.level + 1);
		if (firstShortfall >= 0 && secondShortfall >= 0)
		{
			return true;
		}
		if (m_isUseDiamond)
		{
			int diamondCost = 0;
			if (firstShortfall < 0)
			{
				diamondCost += -((ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(m_weapon.item[0].id)).value * firstShortfall;
			}
			if (secondShortfall < 0)
			{
				diamondCost += -((ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(m_weapon.item[1].id)).value * secondShortfall;
			}
			if (diamondCost > PackSys.CreateInstance().GetDiamond())
			{
				WindowRoot.HandleDiamondNotEngough();
				return false;
			}
			return true;
		}
		WindowRoot.ShowTips(TextData.GetText(61003));
		return false;
	}

	/// <summary>
	/// Starts at the current level and moves up one level at a time, adding each level's coin cost
	/// while the running total stays within the coins held. Levels that would go over are skipped,
	/// not ended on. It stops at the first level with no definition or with materials. Example: 100
	/// coins and costs 30, 50, 40 give 30, then 80, then 40 is skipped.
	/// </summary>
	private bool CheckOnKeyStrong()
	{
		int affordableCost = 0;
		Weapon weapon;
		for (int i = m_weapon.ID.level; i >= 0; i++)
		{
			weapon = Weapon.CreateInstance(m_weapon.ID.equip, i);
			if (weapon == null || weapon.item.Count > 0)
			{
				break;
			}
			if (affordableCost + weapon.cost <= PackSys.CreateInstance().GetMoney())
			{
				affordableCost += weapon.cost;
			}
		}
		// A total of 0 means not even one level could be paid for, so the coin prompt is shown and
		// no request is sent.
		if (affordableCost == 0)
		{
			WindowRoot.HandleCoinNotEngough();
			return false;
		}
		return true;
	}

	/// <summary>
	/// Places the bg widget and the name label side by side, centered on the anchor's x position.
	/// Example: anchor x 0, bg width 40, name width 100 gives a total of 140, bg at 0 − 70 − 20 =
	/// −90 and the name at −50. totalWidth / 2 uses integer division, so odd totals lose half a
	/// pixel.
	/// </summary>
	private void SetNamePos()
	{
		Transform nameRootTrans = GetTrans("name_root");
		Transform r1Trans = GetTrans(nameRootTrans, "r1");
		Transform anchorTrans = GetTrans(nameRootTrans, "anchor");
		Transform nameTrans = GetTrans(r1Trans, "name");
		Transform bgTrans = GetTrans(r1Trans, "bg");
		UIWidget bgWidget = bgTrans.GetComponent<UIWidget>();
		UIWidget nameWidget = nameTrans.GetComponent<UIWidget>();
		int totalWidth = bgWidget.width + nameWidget.width;
		bgTrans.localPosition = new Vector3(anchorTrans.localPosition.x - (float)(totalWidth / 2) - (float)(bgWidget.width / 2), bgTrans.localPosition.y, bgTrans.localPosition.z);
		nameTrans.localPosition = new Vector3(bgTrans.localPosition.x + (float)bgWidget.width, nameTrans.localPosition.y, nameTrans.localPosition.z);
	}
}
