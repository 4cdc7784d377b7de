/*
 * Shows sets of pet equipment in a four-tab scrolling list. Each row shows up to six item icons
 * with the set bonuses for those pieces, and clicking an icon opens that item's description
 * window. The row template is loaded once when the window is created. Each time the window opens,
 * it builds the scroll view if needed and shows tab 1. Switching tabs replaces m_petEquipsLS, the
 * list that the row callback and the icon-click handler both index into.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using zenrelin;
using tortador;
using LitJson;

public class HandlePetTujianWindow : WindowRoot {

	/// <summary>
	/// Asset name of the row prefab loaded in createScroll; InitEquipItem also uses it as the
	/// suffix of each row's name.
	/// </summary>
	private const string m_equipItemName = "pet_taozhuang";
	private GameObject m_equipItem;
	private Vector2 m_equipScale = new Vector2(260f, 10);
	private TortaDorScollView m_petEquipScrollView;
	private List<CScrollConstruct> m_petEuipList = new List<CScrollConstruct>();
	private List<ResPetEquiptaozhuang> m_petEquipsLS = new List<ResPetEquiptaozhuang> ();

	private Transform m_scrollViewRootNode;

	protected override void CreateWindow(){
		base.CreateWindow();
		createScroll ();
	}
	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera(open,false);
		base.InitWindow(open,state);
		if(open){
			InitWindowDetail();
		}
	}

	private void InitWindowDetail(){
		m_scrollViewRootNode = GetTrans("petEquipScorllViewRoot");
		SetLabel (GetTrans("txt_level_title"),TextData.GetText(700082));
		SetLabel (GetTrans("label1_bottom"),TextData.GetText(700087));
		InitScrollView();
		// The scroll view must already exist here, because HandleRightWindowShow fills it without
		// a null check.
		InitTab (1);
		HandleRightWindowShow (1);

	}

	private void createScroll(){
		m_equipItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_equipItemName, RessStorgeType.RST_Never);
		CScrollConstruct _interScrollConstruct = new CScrollConstruct(m_equipItem, m_equipScale, 1, null);
		m_petEuipList.Add(_interScrollConstruct);
	}

	private void InitTab(int type){
		for(int i = 1; i <= 4; i++) {
			string s = "btn_" + i;
			// Tab i gets text id 700082 + i, so tab 2 shows text 700084 while the title uses
			// 700082.
			SetLabel(GetTrans(GetTrans(s),"btn_title"),TextData.GetText(700082 + i));
			
			if(i == type) {
				SetActive(GetTrans(GetTrans(s),"btn_press"),true);
			}else {
				SetActive(GetTrans(GetTrans(s),"btn_press"),false);
			}
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb)) {
			return;
		}
		base.HandleWidgetClick(gb);
		string gbName = gb.name;
		// Tab buttons are named "btn_1" to "btn_4", which are five characters long, so "btn_back"
		// keeps its own name and reaches its own case.
		if(gbName.Contains ("btn_") && gbName.Length == 5) {
			gbName = "btn_";
		}else if(gbName.Contains("icon")) {
			gbName = "icon";
		}
		switch(gbName)
		{
		case "btn_back":
			InitWindow(false,0);
			break;
		case "btn_":
			HandleTabShow(int.Parse(gb.name.Split('_')[1]));
			break;
		case "icon":
			showCurTips(gb);
			break;
		default:
			break;
		}
	}

	private void showCurTips(GameObject gb){
		// An icon named "icon3" splits on 'n' into "ico" and "3", which gives slot 3 and equipID
		// index 2.
		int tabIndex = int.Parse (gb.name.Split ('n') [1]);
		Transform trans = gb.transform;
		Transform parentTrans = trans.parent;
		// The row's name starts with its list index (set in InitEquipItem), so "4_pet_taozhuang"
		// maps back to m_petEquipsLS[4].
		int itemIndex = int.Parse (parentTrans.name.Split ('_') [0]);
		object[] objs = SystemBaseLua.m_luaMgr.CallLuaFunction ("PetEquipSys.GetPetEquipNumByEquipId", m_petEquipsLS [itemIndex].equipID[tabIndex-1]);
		// The Lua call returns the owned count of this equipment as its first element, and it is
		// passed to the description window.
		EquipDescribWindow.InitWindowItemForLua(EquipType.CanCombain, m_petEquipsLS [itemIndex].equipID[tabIndex-1],int.Parse(objs [0].ToString()));
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true, 999);
	}

	private void InitScrollView(){
		if(m_petEquipScrollView == null){
			m_petEquipScrollView = new TortaDorScollView(m_scrollViewRootNode, m_petEuipList, ScrollViewDirection.SVD_Vertical, null);
			m_petEquipScrollView.m_hasShowd = false;
		}
	}

	private void HandleTabShow(int index){
		InitTab (index);
		HandleRightWindowShow (index);
	}

	private void HandleRightWindowShow(int index){
		List<CScrollGet> _tempscrollGetList = new List<CScrollGet>();
		// Replaces the list for the chosen tab, so row indices from earlier tabs no longer apply.
		m_petEquipsLS = CPetEquipSys.Instance.GetPetTaozhuangList (index);
		_tempscrollGetList.Add(new CScrollGet(0, m_petEquipsLS.Count, InitEquipItem));
		m_petEquipScrollView.GetScrollView(_tempscrollGetList, true);
	}

	private void InitEquipItem(Transform trans, int index){
		// Puts the index in the row's name so that showCurTips can recover the data entry from a
		// clicked icon.
		trans.name = index + "_pet_taozhuang" ;
		SetLabel (GetTrans(trans,"title_taozhuang"),m_petEquipsLS[index].name);
		for (int i = 1; i <= 6; i++) {
			// A slot shows an icon only if the set has at least that many pieces; its bonus label
			// also needs a matching equipSuit entry.
			if(i <= m_petEquipsLS[index].equipID.Count ){
				SetActive(GetTrans(trans, "icon" + i),true);
				SetActive(GetTrans(trans, "label" + i),true);
				ResItem item = ResourceSys.Instance.GetEntry<ResItemsList> (m_petEquipsLS[index].equipID[i-1]) as ResItem;
				LoadIcon(GetTrans(GetTrans(trans, "icon"+i),"ico"), item.icon);
				SetQulity(GetTrans (GetTrans (trans, "icon"+i),"square"), item.quality);
				if(i<= m_petEquipsLS[index].equipSuit.Count ){
					// The bonus label for slot i is formatted with i*2, so slot 3 reads 6.
					SetLabel(GetTrans(trans,"label"+i),TextData.GetText(700075,(i*2).ToString()));
					for(int j = 0 ;j < m_petEquipsLS[index].equipSuit[i-1].shuxing.Count ; j++){
						SetActive(GetTrans(GetTrans(trans,"label"+i),"label_attck"+j.ToString()),true);
						// The attribute value is divided by 10 before display, so a num of 150
						// shows as "+15%" in the colour tag.
						SetLabel(GetTrans(GetTrans(trans,"label"+i),"label_attck"+j.ToString()),"[f6b203]"+getcurshuxing(m_petEquipsLS[index].equipSuit[i-1].shuxing[j].type)+": +"+ m_petEquipsLS[index].equipSuit[i-1].shuxing[j].num/10 +"%");
					}
					// Each label has two attribute rows; rows past shuxing.Count are hidden, so
					// one attribute leaves label_attck1 hidden.
					for(int j= m_petEquipsLS[index].equipSuit[i-1].shuxing.Count;j<2;j++){
						SetActive(GetTrans(GetTrans(trans,"label"+i),"label_attck"+j.ToString()),false);
					}
				}else{
					SetActive(GetTrans(trans, "label" + i),false);
				}
			}else{
				SetActive(GetTrans(trans, "icon" + i),false);
				SetActive(GetTrans(trans, "label" + i),false);
			}
		}
	}

	/// <summary>
	/// Maps an attribute type to its display name; types not listed return an empty string.
	/// </summary>
	private string getcurshuxing(int index){
		string s = "";
		switch(index){
		case 0:
			s= TextData.GetText(4104);
			break;
		case 1:
			s= TextData.GetText(4104);
			break;
		case 2:
			s= TextData.GetText(4105);
			break;
		case 3:
			s= TextData.GetText(4106);
			break;
		case 4:
			s= TextData.GetText(4107);
			break;
		case 5:
			s= TextData.GetText(4110);
			break;
		case 6:
			s= TextData.GetText(4108);
			break;
		case 7:
			s= TextData.GetText(4109);
			break;
		}
		return s;
	}
}
