/*
 * Shows a before-and-after comparison once an item has been upgraded: two icons with names,
 * quality frames and stars, plus up to three attribute rows with arrows. InitWindow(open) calls
 * InitWindowDetail, which first resets the shared widgets and then branches on the state. State 0
 * is the ornament weapon, 1 a card, 2 equipment passed in through the two static EquipData fields,
 * 3 the wing and 4 the horse named by m_HorseID. Callers must set those static fields before
 * opening in states 2 and 4. The "Btn" and "bgBtn" clicks close the window, and closing queues an
 * achievement window when one is pending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using zenrelin;

/**
 *	weapon shengji
 * */

public class HandleEquipAdvUpWindow : WindowRoot
{
	/// <summary>
	/// The state passed on the last open. The click handler reads it to raise the horse-model event
	/// in state 4, and DelayDisableLabel checks it for state 2.
	/// </summary>
	private int m_state;

	/// <summary>
	/// The equipment before awakening, read only in state 2 together with m_JXAfterEquip. Both must
	/// be set before the window opens in that state, since their table data is read without null
	/// checks.
	/// </summary>
	public static EquipData m_JXBeforeEquip = null;
	
	public static EquipData m_JXAfterEquip = null;
	/// <summary>
	/// The horse ID passed to every Lua RideSys query in state 4.
	/// </summary>
	public static int m_HorseID = 0;
	/// <summary>
	/// The original texture of the upgrade-text mesh. It is cached once in CreateWindow so that
	/// each open can put it back after state 2 may have replaced it.
	/// </summary>
	private Texture m_shengjieText;

	private Transform m_shengjieTrans;

	/// <summary>
	/// The effect objects are toggled per state. States 0, 1, 3 and 4 show this one; state 2
	/// outside IsSMT shows m_fxJueXing instead.
	/// </summary>
	private Transform m_fxShengJie;
	
	private Transform m_fxJueXing;

	/// <summary>
	/// The card taken from the temp data pool in state 1; InitIcon and InitPP both read it.
	/// </summary>
	private CCardSys.CCard m_currentCard;
	
	/// <summary>
	/// Opening fills the widgets for the given state. Closing with a non-empty achievement state
	/// list schedules OpenAchievementWindow 0.618 seconds later rather than opening it right away.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, -1, false);
		base.InitWindow(open, state);

		if (open)
		{
			InitWindowDetail(state);
		}
		else
		{
			if (EquipWashAchievementWindow.m_stateList.Count > 0)
			{
				TimerSys.Instance.AddTimerEventByLeftTime(OpenAchievementWindow, 0.618f);
			}
		}
	}

	/// <summary>
	/// Indexes element 0, so the achievement state list must still be non-empty when the timer
	/// fires.
	/// </summary>
	private static void OpenAchievementWindow()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_wash_achievement_ui_window, true, EquipWashAchievementWindow.m_stateList[0], "");
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();

		// The upgrade-text mesh sits four levels below the effect root. It must be found before
		// SetShengJieText runs, because that method reads its renderer.
		m_shengjieTrans = GetTrans(GetTrans(GetTrans(GetTrans(GetTrans("fx_shengji_zhugong"),"fx_shengji_zhugong_01"),"fx_shengji_zhugong_01"),"shengjie_chenggong"),"shengjie");

		SetShengJieText();

		m_fxShengJie = GetTrans("fx_shengji_zhugong");

		m_fxJueXing = GetTrans("fx_juexing_chenggong");
	}

	/// <summary>
	/// Caches the first material's main texture. If the renderer is missing, the cache stays null,
	/// and later restores through SetShengJieMaterial then change nothing.
	/// </summary>
	private void SetShengJieText()
	{
		MeshRenderer mesh = m_shengjieTrans.GetComponent<MeshRenderer>();
		if(mesh != null)
		{
			Material[] mats = mesh.materials;
			if(mats != null)
			{
				m_shengjieText = mats[0].GetTexture("_MainTex");
			}
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks rejected by CheckBtnCanClick never reach the base handler or the close logic.
		if(!CheckBtnCanClick(gb))
			return;
		
		base.HandleWidgetClick(gb);
		string name = gb.name;
		switch(name)
		{
		case "Btn":
		case "bgBtn":
			// The window closes first, so the horse-model event for state 4 is raised after the
			// close path, including any achievement timer, has run.
			InitWindow(false, 0);
			if (m_state == 4)
			{
				EventSys.Instance.AddEventNow(EEventType.RideSys_ShowCallHorseModel, null);
			}
			break;
		}
	}

	#region private member

	/// <summary>
	/// Waits two seconds, then hides the third attribute row only if the window is still in state 2
	/// at that moment.
	/// </summary>
	IEnumerator DelayDisableLabel()
	{
		yield return new WaitForSeconds (2f);
		Transform levelWidget = GetTrans ("LabelWidget3");
		if (m_state == 2) {
			SetActive (levelWidget, false);
		}
	}

	private void InitWindowDetail(int state)
	{
		m_state = state;
		// The cached original texture goes back on the upgrade-text mesh.
		SetShengJieMaterial(m_shengjieText);
		// Rows 2 and 3 are reactivated because earlier opens (SetEquipLabel, InitWingPP, InitRide)
		// may have hidden or blanked them. The horse background is hidden here and shown again
		// only by InitRide.
		SetAllActive(GetTrans("LabelWidget2"));
		SetAllActive(GetTrans("LabelWidget3"));
        ShowHorseHeadBg(false);
		switch (state) {
		case 0:
		{
			// The upgraded weapon is built from the same equip ID at the next level; for example,
			// a level 3 weapon is compared with level 4.
			Weapon weapon = OrnamentWindow.m_weapon;
			Weapon upweapon = Weapon.CreateInstance (weapon.ID.equip, weapon.ID.level+1);
			SetSprite (GetTrans ("picdes").Find ("IconIcon").Find ("EquipOne"), weapon.icon);
			SetQulity (GetTrans ("picdes").Find ("IconIcon").Find ("square"), weapon.qualityid);
			SetSprite (GetTrans ("picdes").Find ("upIcon").Find ("EquipOne"), upweapon.icon);
			SetQulity (GetTrans ("picdes").Find ("upIcon").Find ("square"), upweapon.qualityid);
			SetWeaponLabel(weapon,upweapon);
			SetActive(m_fxShengJie,true);

			SetActive(m_fxJueXing,false);
		}
			break;
		case 1:
	    {
			// The selected card must already be stored in the temp data pool before the window
			// opens in state 1.
			m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
			InitIcon();
			InitPP();
			SetActive(m_fxShengJie,true);
			
			SetActive(m_fxJueXing,false);
		}
			break;
		case 2:
		{
		// Awakening hides the plus markers and shows star labels instead, using the two static
		// equips as the old and new items.
		SetActive (GetTrans(GetTrans("IconIcon"), "plus"), false);
		SetActive (GetTrans(GetTrans("upIcon"), "plus"), false);
		EquipData weapon = m_JXBeforeEquip;
		EquipData upweapon = m_JXAfterEquip;
		SetSprite (GetTrans ("picdes").Find ("IconIcon").Find ("EquipOne"), weapon.m_tableData.icon);

		SetQulity (GetTrans ("picdes").Find ("IconIcon").Find ("square"), weapon.m_tableData.quality);
		SetSprite (GetTrans ("picdes").Find ("upIcon").Find ("EquipOne"), upweapon.m_tableData.icon);

		SetQulity (GetTrans ("picdes").Find ("upIcon").Find ("square"), upweapon.m_tableData.quality);
		SetActive(GetTrans (GetTrans("IconIcon"), "starLv"), true);
		SetLabel(GetTrans (GetTrans("IconIcon"), "starLv"),GetEquipStarText(weapon.m_tableData.star));
		SetActive(GetTrans (GetTrans("upIcon"), "starLv"), true);
		SetLabel(GetTrans (GetTrans("upIcon"), "starLv"),GetEquipStarText(upweapon.m_tableData.star));
		SetEquipLabel (weapon, upweapon);
		// Under IsSMT, the EN and TH languages load a texture whose name gets a language prefix;
		// for example, EN gives "_en_fx_juexingchenggong". Other languages load the base asset. In
		// this branch the texture is swapped onto the upgrade-text mesh instead of toggling the
		// two effect objects.
		string prefab = "fx_juexingchenggong";
		
		Texture effectTexture = null;
		if(LocalSys.Instance.IsSMT())
		{
			LangEnum lang =	MultilingualSys.Instance.GetLang();
			if(lang == LangEnum.EN || lang == LangEnum.TH)
			{
				prefab = "_"+lang.ToString().ToLower()+"_"+prefab;
				effectTexture = (Texture2D)ResourceMgr.GetInstantiateAsset(RessType.RT_UITexture2D,prefab,RessStorgeType.RST_Always,false);
			}
			
			else
			{
				effectTexture = ResourceMgr.InitAsset(RessType.RT_UIItem,"fx_juexingchenggong",RessStorgeType.RST_Never) as Texture;
			}
			
			// With no texture found, the method returns here, and the mesh keeps the texture
			// restored at the top of InitWindowDetail.
			if(effectTexture == null)
				return;
			
			StartCoroutine(YieldSetMaterial(effectTexture));
		}
		else
		{
			// Outside IsSMT, the awakening effect replaces the upgrade effect.
			SetActive(m_fxShengJie,false);
			
			SetActive(m_fxJueXing,true);
		}

		}
			break;
		case 3:
			InitWingIcon();
			SetActive(m_fxShengJie,true);
			
			SetActive(m_fxJueXing,false);
			break;
		case 4:
			// The ride keeps the upgrade effect; its rows are filled from Lua attribute snapshots.
			InitRide();
			SetActive(m_fxShengJie, true);
			SetActive(m_fxJueXing, false);
			break;
		}
	}

	/// <summary>
	/// Sets the upgrade-text mesh's texture, as SetShengJieMaterial does, at the end of the frame.
	/// </summary>
	private IEnumerator YieldSetMaterial(Texture text)
	{
		yield return new WaitForEndOfFrame();
		
		SetShengJieMaterial(text);
	}

	/// <summary>
	/// Writes the texture into the first material's main texture. A null texture leaves the
	/// material unchanged, which also makes restoring a null cache harmless.
	/// </summary>
	private void SetShengJieMaterial(Texture text)
	{
		MeshRenderer mesh = m_shengjieTrans.GetComponent<MeshRenderer>();
		if(mesh != null)
		{
			Material[] mats = mesh.materials;
			if(mats != null)
			{
				if(text != null)
				{
					mats[0].SetTexture("_MainTex",text);
				}
			}
		}
	}

	private void SetWeaponLabel(Weapon weapon,Weapon upweapon)
	{
        SetActive(GetTrans(GetTrans("IconIcon"), "starLv"), false);
        SetActive(GetTrans(GetTrans("IconIcon"), "plus"), false);
        SetActive(GetTrans(GetTrans("upIcon"), "starLv"), false);
        SetActive(GetTrans(GetTrans("upIcon"), "plus"), false);
		Transform labelWidget1 = GetTrans ("LabelWidget1");
		Transform labelWidget2 = GetTrans ("LabelWidget2");

		Transform labelWidget3 = GetTrans ("LabelWidget3");
		// Only LabelWidget1 and LabelWidget2 are in the row list, and the index stops at 1. The
		// first non-zero stat therefore goes to row 1, and each later one overwrites row 2. For
		// example, if hp, attack and defense are all non-zero, row 1 shows hp and row 2 ends up
		// showing defense.
		List<Transform> rowWidgets = new List<Transform>();
		rowWidgets.Add (labelWidget1);
		rowWidgets.Add (labelWidget2);
		int index = 0;
		Transform transfor = rowWidgets[index];

		if (weapon.hp != 0) {
            // The row caption is a resource text entry followed by a colon. The pre and now labels
            // show the old and upgraded weapon's stat side by side.
            ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1063);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.hp);
			SetLabel(GetTrans(transfor,"now"), upweapon.hp);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			// The next row is activated as soon as the current one is filled, so row 2 is shown
			// after the first non-zero stat.
			SetActive(transfor,true);
		}
		if (weapon.attack != 0) {
            ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1103);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.attack);
			SetLabel(GetTrans(transfor,"now"), upweapon.attack);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		if (weapon.defense != 0) {
            ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1099);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.defense);
			SetLabel(GetTrans(transfor,"now"), upweapon.defense);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		if (weapon.magicDefense != 0) {
			ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1101);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.magicDefense);
			SetLabel(GetTrans(transfor,"now"), upweapon.magicDefense);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		if (weapon.hit != 0) {
            ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1098);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.hit);
			SetLabel(GetTrans(transfor,"now"), upweapon.hit);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		if (weapon.dodge != 0) {
            ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1100);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.dodge);
			SetLabel(GetTrans(transfor,"now"), upweapon.dodge);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		if (weapon.crit != 0) {
            ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1064);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.crit);
			SetLabel(GetTrans(transfor,"now"), upweapon.crit);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		SetActive (GetTrans(GetTrans("IconIcon"), "EquipName"), true);
		SetLabel (GetTrans(GetTrans("IconIcon"), "EquipName"), GetqulityColor(weapon.qualityid) + weapon.name);
		SetActive (GetTrans(GetTrans("upIcon"), "EquipName"), true);
		SetLabel (GetTrans(GetTrans("upIcon"), "EquipName"), GetqulityColor(upweapon.qualityid) + upweapon.name);

		SetAllActive (labelWidget3);
		// Row 3 always shows a level line: the old level over itself, and the new level over the
		// old level plus 20. For example, old 40 and new 41 give "40/40" and "41/60".
		string name = TextData.GetText (400005);
		SetLabel(GetTrans(labelWidget3,"ppName"),name);
		name = weapon.equiplevel + "/" + weapon.equiplevel;
		SetLabel(GetTrans(labelWidget3,"pre"),name);
		name = upweapon.equiplevel + "/" + (weapon.equiplevel + 20);
		SetLabel(GetTrans(labelWidget3,"now"),name);
		SetActive(GetTrans(labelWidget3,"arrow"), true);
	}

	/// <summary>
	/// Uses the same two-row scheme as SetWeaponLabel. The test uses the table's base stats while
	/// the labels show m_totalAttr totals, so a stat with a zero base value but a non-zero total
	/// gets no row.
	/// </summary>
	private void SetEquipLabel(EquipData weapon,EquipData upweapon)
	{
		Transform labelWidget1 = GetTrans ("LabelWidget1");
		Transform labelWidget2 = GetTrans ("LabelWidget2");	
		Transform labelWidget3 = GetTrans ("LabelWidget3");
		List<Transform> rowWidgets = new List<Transform>();
		rowWidgets.Add (labelWidget1);
		rowWidgets.Add (labelWidget2);
		int index = 0;
		Transform transfor = rowWidgets[index];
		
		if (weapon.m_tableData.maxHP != 0) {
			ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1063);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.m_totalAttr.hp);
			SetLabel(GetTrans(transfor,"now"), upweapon.m_totalAttr.hp);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		if (weapon.m_tableData.attack != 0) {
			ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1103);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.m_totalAttr.attack);
			SetLabel(GetTrans(transfor,"now"), upweapon.m_totalAttr.attack);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		if (weapon.m_tableData.defense != 0) {
			ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1099);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.m_totalAttr.defense);
			SetLabel(GetTrans(transfor,"now"), upweapon.m_totalAttr.defense);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		if (weapon.m_tableData.magicDefense != 0) {
			ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1101);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.m_totalAttr.magicDefense);
			SetLabel(GetTrans(transfor,"now"), upweapon.m_totalAttr.magicDefense);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		if (weapon.m_tableData.hit != 0) {
			ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1098);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.m_totalAttr.hit);
			SetLabel(GetTrans(transfor,"now"), upweapon.m_totalAttr.hit);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		if (weapon.m_tableData.dodge != 0) {
			ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1100);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.m_totalAttr.dodge);
			SetLabel(GetTrans(transfor,"now"), upweapon.m_totalAttr.dodge);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		if (weapon.m_tableData.crit != 0) {
			ResText attrNameText = (ResText)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTextList>(1064);
			SetLabel(GetTrans(transfor,"ppName"), TortaDorTools.AssembleStr(new object[] {attrNameText.text, ":"}));
			SetLabel(GetTrans(transfor,"pre"), weapon.m_totalAttr.crit);
			SetLabel(GetTrans(transfor,"now"), upweapon.m_totalAttr.crit);
			SetActive(GetTrans(transfor,"arrow"), true);
			if (index < 1) {
				index++;
				transfor = rowWidgets[index];
			}
			SetActive(transfor,true);
		}
		SetActive (GetTrans(GetTrans("IconIcon"), "EquipName"), true);
		SetLabel(GetTrans(GetTrans("IconIcon"), "EquipName"), GetqulityColor(weapon.m_tableData.quality) + weapon.m_tableData.name);
		SetActive (GetTrans(GetTrans("upIcon"), "EquipName"), true);
		SetLabel(GetTrans(GetTrans("upIcon"), "EquipName"), GetqulityColor(upweapon.m_tableData.quality) + upweapon.m_tableData.name);

        // This comparison has no level line, so every child of row 3 is hidden.
        SetAllInActative(labelWidget3);
	}

	/// <summary>
	/// Compares the current wing with the next wing at quality 0. If the next item has quality
	/// above 0, it is replaced by the item at level + 1 with quality 0; for example, level 5
	/// quality 2 becomes level 6 quality 0. A null result from either lookup logs an error and
	/// returns, leaving the widgets as reset.
	/// </summary>
	private void InitWingIcon()
	{
		ResWingItem curItem = CClothesSys.Instance.GetCurrentWingItem();
		ResWingItem nextItem = CClothesSys.Instance.GetNextWingItem();
		if (nextItem == null)
		{
			CDebug.LogError("maybe Wing is max level, can't get NextWingItem. should not open this window");
			return;
		}
		else
		{
			if (nextItem.quality > 0)
			{
				nextItem = CClothesSys.Instance.GetWingItemInfo(nextItem.ID.level + 1, 0);
			}

			if (nextItem == null)
			{
				CDebug.LogError("maybe Wing is max level, can't get NextWingItem. should not open this window");
				return;
			}
		}

		SetActive (GetTrans(GetTrans("IconIcon"), "starLv"), false);
		SetActive (GetTrans(GetTrans("upIcon"), "starLv"), false);


		string coloredName = WindowRoot.GetQualityColorByQuality(curItem.quality) + curItem.name;
		LoadIcon(GetTrans(GetTrans("IconIcon"), "EquipOne"),curItem.icon0);
		SetQulity (GetTrans(GetTrans("IconIcon"), "square"), curItem.quality);
		SetActive (GetTrans(GetTrans("IconIcon"), "EquipName"), true);
		SetLabel (GetTrans(GetTrans("IconIcon"), "EquipName"), coloredName);

		coloredName = WindowRoot.GetQualityColorByQuality(nextItem.quality) + nextItem.name;
		LoadIcon(GetTrans(GetTrans("upIcon"), "EquipOne"),nextItem.icon0);
		SetQulity (GetTrans(GetTrans("upIcon"), "square"), nextItem.quality);
		SetActive (GetTrans(GetTrans("upIcon"), "EquipName"), true);
		SetLabel (GetTrans(GetTrans("upIcon"), "EquipName"), coloredName);

		InitWingPP(curItem, nextItem);
	}

	/// <summary>
	/// Row 1 always shows the score. Rows 2 and 3 take the first two entries of the attribute list,
	/// and any row without an entry has all its children hidden.
	/// </summary>
	private void InitWingPP(ResWingItem curItem, ResWingItem nextItem)
	{
		List<CClothesSys.CAttributeLabelData> attributeLabelList = GetAttributeLabelList(curItem, nextItem);
		SetArrowWing(GetTrans("LabelWidget1"), TextData.GetText(EnumText.ET_CardCombatScore), nextItem.score, curItem.score);
		if(attributeLabelList.Count >= 2)
		{
			SetArrowWing(GetTrans("LabelWidget2"), attributeLabelList[0].m_attriName, attributeLabelList[0].m_nextValue, attributeLabelList[0].m_curValue);
			SetArrowWing(GetTrans("LabelWidget3"), attributeLabelList[1].m_attriName, attributeLabelList[1].m_nextValue, attributeLabelList[1].m_curValue);
		}
		else if(attributeLabelList.Count == 1)
		{
			SetArrowWing(GetTrans("LabelWidget2"), attributeLabelList[0].m_attriName, attributeLabelList[0].m_nextValue, attributeLabelList[0].m_curValue);
			SetAllInActative(GetTrans("LabelWidget3"));
		}
		else
		{
			SetAllInActative(GetTrans("LabelWidget2"));
			SetAllInActative(GetTrans("LabelWidget3"));
		}
	}

	/// <summary>
	/// Entries follow a fixed order (hp, attack, defense, magic defense, hit, dodge, crit). This
	/// order decides which two of them InitWingPP can show.
	/// </summary>
	List<CClothesSys.CAttributeLabelData> GetAttributeLabelList(ResWingItem curItem, ResWingItem nextItem)
	{
		List<CClothesSys.CAttributeLabelData> attributeLabelList = new List<CClothesSys.CAttributeLabelData> ();
		
		if(curItem.hp > 0)
		{
			attributeLabelList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2306), curItem.hp, nextItem.hp));
		}
		if(curItem.attack > 0)
		{
			attributeLabelList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2307), curItem.attack, nextItem.attack));
		}
		if(curItem.defense > 0)
		{
			attributeLabelList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2309), curItem.defense, nextItem.defense));
		}
		if(curItem.magicDefense > 0)
		{
			attributeLabelList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2310), curItem.magicDefense, nextItem.magicDefense));
		}
		if(curItem.hit > 0)
		{
			attributeLabelList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2311), curItem.hit, nextItem.hit));
		}
		if(curItem.dodge > 0)
		{
			attributeLabelList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2312), curItem.dodge, nextItem.dodge));
		}
		if(nextItem.crit > 0)
		{
			attributeLabelList.Add(new CClothesSys.CAttributeLabelData(TextData.GetText(2313), curItem.crit, nextItem.crit));
		}
		
		return attributeLabelList;
	}

    /// <summary>
    /// The y component from GetQualityByAdvLevel is the plus count. When it is non-zero, the
    /// existing plus sprite is reused, or one is created beside parentTrans if none exists. Its
    /// icon is capped at plus3; for example, y 5 gives "frame_common_plus3". When y is 0, an
    /// existing plus sprite is hidden.
    /// </summary>
    private void InitPlus(Transform parentTrans, Transform trans, int advLevel)
    {
        SetActive(trans, true);
        Vector2 curQv = WindowRoot.GetQualityByAdvLevel(advLevel);
        if (curQv.y != 0)
        {
            UISprite sp = null;
            if (trans == null)
            {
                UISprite desSprite = parentTrans.GetComponent<UISprite>();
                sp = CreateSprite("plus", parentTrans, desSprite);
            }
            else
            {
                sp = trans.GetComponent<UISprite>();
            }
            LoadIcon(sp.transform, GetPlusIcon(Mathf.Min((int)curQv.y, 3)));
            sp.depth = 1001;
        }
        else
        {
            if (trans != null)
            {
                trans.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Builds a sibling of trans with the same parent, scale and local position. It copies
    /// desSprite's atlas and size and sets its depth 10 higher, so it draws over desSprite.
    /// </summary>
    UISprite CreateSprite(string name, Transform trans, UISprite desSprite)
    {
        GameObject ga = new GameObject(name);
        UISprite sp = ga.AddComponent<UISprite>();
        sp.atlas = desSprite.atlas;
        ga.transform.parent = trans.parent;
        ga.transform.localScale = trans.localScale;
        ga.transform.localPosition = trans.localPosition;
        sp.width = desSprite.width;
        sp.height = desSprite.height;
        sp.depth = desSprite.depth + 10;
        return sp;
    }

    /// <summary>
    /// The left icon describes the card before advancement (advLevel - 1) and the right icon the
    /// current level. A name gets " +y" when the plus count is non-zero; for example, y 2 gives
    /// "Name +2", coloured by the x quality.
    /// </summary>
    void InitIcon()
    {
        SetActive(GetTrans(GetTrans("IconIcon"), "starLv"), true);
        SetActive(GetTrans(GetTrans("upIcon"), "starLv"), true);
        Vector2 preQv = WindowRoot.GetQualityByAdvLevel(m_currentCard.m_advLevel - 1);
        string preStr = GetQualityColorByQuality((int)preQv.x) + TortaDorTools.AssembleStr(new object[] { m_currentCard.m_name, preQv.y != 0 ? TortaDorTools.AssembleStr(new object[] { " +", preQv.y }) : "" });
        LoadIcon(GetTrans(GetTrans("IconIcon"), "EquipOne"), m_currentCard.m_icon);
        SetQulity(GetTrans(GetTrans("IconIcon"), "square"), m_currentCard.m_advLevel - 1);
		SetLabel(GetTrans(GetTrans("IconIcon"), "starLv"), GetCardStar(m_currentCard.m_starLevel));
        SetActive(GetTrans(GetTrans("IconIcon"), "EquipName"), true);
        SetLabel(GetTrans(GetTrans("IconIcon"), "EquipName"), preStr);

        Vector2 curQv = WindowRoot.GetQualityByAdvLevel(m_currentCard.m_advLevel);
        string curStr = GetQualityColorByQuality((int)curQv.x) + TortaDorTools.AssembleStr(new object[] { m_currentCard.m_name, curQv.y != 0 ? TortaDorTools.AssembleStr(new object[] { " +", curQv.y }) : "" });

        LoadIcon(GetTrans(GetTrans("upIcon"), "EquipOne"), m_currentCard.m_icon);
        SetQulity(GetTrans(GetTrans("upIcon"), "square"), m_currentCard.m_advLevel);
        SetLabel(GetTrans(GetTrans("upIcon"), "starLv"), GetCardStar(m_currentCard.m_starLevel));
        SetActive(GetTrans(GetTrans("upIcon"), "EquipName"), true);
        SetLabel(GetTrans(GetTrans("upIcon"), "EquipName"), curStr);

        InitPlus(GetTrans(GetTrans("IconIcon"), "EquipOne"), GetTrans(GetTrans("IconIcon"), "plus"), m_currentCard.m_advLevel - 1);
        InitPlus(GetTrans(GetTrans("upIcon"), "EquipOne"), GetTrans(GetTrans("upIcon"), "plus"), m_currentCard.m_advLevel);
    }

    /// <summary>
    /// Values outside 1 to 3 yield an empty icon name. InitPlus caps the value at 3 before calling.
    /// </summary>
    private string GetPlusIcon(int plus)
    {
        switch (plus)
        {
            case 1:
                return "frame_common_plus1";
            case 2:
                return "frame_common_plus2";
            case 3:
                return "frame_common_plus3";
        }
        return "";
    }

	/// <summary>
	/// Each row shows the card's current value and, through SetArrow, that value minus an offset as
	/// the previous value. The card-equip entry at advLevel - 1 supplies the offsets. The score
	/// offset also adds ceil(score * ratio / 1000); for example, score 200 and ratio 150 give 200 +
	/// 30 = 230, so a combat value of 1000 shows 770 as before.
	/// </summary>
	void InitPP()
	{
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();

		CardEquip curItem =  (CardEquip)sys.GetEntry<ResCardEquipList>(new CardEquipID(m_currentCard.m_id, m_currentCard.m_advLevel-1));

		int ratio = CCardSys.Instance.GetOtherCardAttributeAddRatio(m_currentCard.m_id, m_currentCard.m_wakeUpSort, m_currentCard.m_wakeUpInputTime);

		SetArrow(GetTrans("LabelWidget1"), TextData.GetText(EnumText.ET_CardCombatScore), m_currentCard.m_combatValue, curItem.score + (int)System.Math.Ceiling(curItem.score * ratio / 1000f));
		SetArrow(GetTrans("LabelWidget2"), TextData.GetText(EnumText.ET_CardPpHp), m_currentCard.m_maxHP.m_totalValue, curItem.hp);
		SetArrow(GetTrans("LabelWidget3"), TextData.GetText(EnumText.ET_CardPpPhysicAtt), m_currentCard.m_attack.m_totalValue, curItem.attack);
	}

	/// <summary>
	/// Derives the old value by subtraction, pre = now - offset, so callers pass the increase
	/// rather than the old value.
	/// </summary>
	void SetArrow(Transform trans, string ppName, int now, int offset)
	{
		SetLabel(GetTrans(trans,"ppName"), ppName);
		SetLabel(GetTrans(trans,"pre"), now - offset);
		SetLabel(GetTrans(trans,"now"), now);
		SetActive(GetTrans(trans,"arrow"), true);
	}

	/// <summary>
	/// Unlike SetArrow, takes both values directly. The new value comes before the current one in
	/// the parameters.
	/// </summary>
	void SetArrowWing(Transform trans, string ppName, int now, int cur)
	{
		SetLabel(GetTrans(trans,"ppName"), ppName);
		SetLabel(GetTrans(trans,"pre"), cur);
		SetLabel(GetTrans(trans,"now"), now);
		SetActive(GetTrans(trans,"arrow"), true);
	}

    /// <summary>
    /// Reads the horse's name, icon, level and star from the Lua RideSys. Lua numbers arrive boxed
    /// as double, so they are unboxed as double before being converted to int. A null horse table
    /// returns early, with the rows left as reset.
    /// </summary>
    private void InitRide()
    {
        SetActive(GetTrans(GetTrans("IconIcon"), "starLv"), true);
        SetActive(GetTrans(GetTrans("upIcon"), "starLv"), true);
        LuaSystemRoot luaSysttem = GameRoot.Instance.GetLuaSystem("RideSys");
        Hashtable horseObj = luaSysttem.GetLuaTableData("GetData", new object[] { "GetHorseObj", m_HorseID});
        if (horseObj == null)
        {
            return;
        }
        string name = (string)horseObj["m_name"];
        string icon = luaSysttem.GetLuaStringData("GetData", new object[] { "GetIcon", m_HorseID });
        int level = (int)(double)((Hashtable)horseObj["m_selfAttr"])["EquipLevel"];
        int star = (int)(double)((Hashtable)horseObj["m_selfAttr"])["Star"];

        // Takes an attribute snapshot, recomputes the horse's attributes in Lua, then takes
        // another. The order matters: oldAttrs is the old state only because it is read before
        // CalHorseAttr.
        Hashtable oldAttrs = luaSysttem.GetLuaTableData("GetData", new object[] { "GetCurAttr", m_HorseID });
        luaSysttem.CallLuaFunc("CSharpCall", new object[] { "CalHorseAttr", m_HorseID });
        Hashtable newAttrs = luaSysttem.GetLuaTableData("GetData", new object[] { "GetCurAttr", m_HorseID });
        // Attribute tables are keyed by the strings "1" to "count", and each entry holds its name
        // under "1" and its value under "2". Only attributes whose value changed get a row, at
        // most three: j counts filled rows, and the loop stops once j passes 3.
        int count = oldAttrs.Count;
        int j = 0;
        for (int i = 1; i <= count; i++)
        {
            Hashtable info = (Hashtable)oldAttrs[i.ToString()];
            int pre = (int)(double)info["2"];
            info = (Hashtable)newAttrs[i.ToString()];
            int after = (int)(double)info["2"];
            if (pre != after)
            {
                j++;
                if (j > 3)
                {
                    break;
                }
                string lableName = "LabelWidget" + j.ToString();
                Transform trans = GetTrans(lableName);
                SetLabel(GetTrans(trans, "ppName"), (string)info["1"]);
                SetLabel(GetTrans(trans, "pre"), pre);
                SetLabel(GetTrans(trans, "now"), after);
                SetActive(GetTrans(trans, "arrow"), true);
            }
        }
        // Rows after the last filled one are blanked and lose their arrow. For example, j = 1
        // clears rows 2 and 3, j = 0 clears all three, and three filled rows clear nothing.
        if (j < 3)
        {
            j++;
            for (int i = j; i <= 3; i++)
            {
                string lableName = "LabelWidget" + i.ToString();
                Transform trans = GetTrans(lableName);
                SetLabel(GetTrans(trans, "ppName"), "");
                SetLabel(GetTrans(trans, "pre"), "");
                SetLabel(GetTrans(trans, "now"), "");
                SetActive(GetTrans(trans, "arrow"), false);
            }
        }

        LoadIcon(GetTrans(GetTrans("IconIcon"), "EquipOne"), icon);
        // The level doubles as the quality index: the left icon uses level - 1 and the right uses
        // level. For example, level 5 gives 4 and 5, and the plus markers below follow the same
        // pair.
        SetQulity(GetTrans(GetTrans("IconIcon"), "square"), level - 1);
        SetLabel(GetTrans(GetTrans("IconIcon"), "starLv"), GetEquipStarText(star));
        SetActive(GetTrans(GetTrans("IconIcon"), "EquipName"), true);
        string qualitycolor = GetqulityColor(level - 1);
        SetLabel(GetTrans(GetTrans("IconIcon"), "EquipName"), qualitycolor + name);

        LoadIcon(GetTrans(GetTrans("upIcon"), "EquipOne"), icon);
        SetQulity(GetTrans(GetTrans("upIcon"), "square"), level);
        SetLabel(GetTrans(GetTrans("upIcon"), "starLv"), GetEquipStarText(star));
        SetActive(GetTrans(GetTrans("upIcon"), "EquipName"), true);
        qualitycolor = GetqulityColor(level);
        SetLabel(GetTrans(GetTrans("upIcon"), "EquipName"), qualitycolor + name);
        InitPlus(GetTrans(GetTrans("IconIcon"), "EquipOne"), GetTrans(GetTrans("IconIcon"), "plus"), level - 1);
        InitPlus(GetTrans(GetTrans("upIcon"), "EquipOne"), GetTrans(GetTrans("upIcon"), "plus"), level);
		ShowHorseHeadBg(true);
		WrapSys.Instance.RideSys_ShowCombatChange();
    }

    /// <summary>
    /// Toggles the bg under both icons. Every open hides it, and only the ride state shows it
    /// again.
    /// </summary>
    void ShowHorseHeadBg(bool bShow)
    {
        SetActive(GetTrans(GetTrans("IconIcon"), "bg"), bShow);
        SetActive(GetTrans(GetTrans("upIcon"), "bg"), bShow);
    }

	#endregion

	/// <summary>
	/// Deactivates every descendant depth-first, while trans itself stays active.
	/// </summary>
	void  SetAllInActative(Transform trans)
	{		
		for(int i=0;i<trans.childCount;i++)
		{
			Transform child = trans.GetChild(i);
			SetAllInActative(child);
			SetActive(child,false);
		}
	}
}
