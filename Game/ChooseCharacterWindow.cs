/*
 * Runs the character screen in two modes: creating a new character, with name entry, random names
 * and head picks, or paying to change an existing character's model after a confirm dialog.
 * InitWindow shows the root for the chosen mode. Head clicks go through OnHeadClicked, which posts
 * the chosen type. The model built for it comes back through the UI_Msg_ChangeModelInitDone
 * handler and is kept until the window closes. In change mode, a confirmed request goes to the
 * server, and HandleModelChangeSuccess applies the model it returns.
 */
using System;
using System.Collections.Generic;
using tortador;
using UnityEngine;
using zenrelin;
using UnityEngine.SocialPlatforms;

public class ChooseCharacterWindow : TopBarRoot
{
	public System.Action<string> m_dmEnterScene = null;
	private const string m_maleName = "label_xingnan";
	private const string m_femaleName = "label_creat_nv";
	//
	//当前的性别和id
	//
	private int m_chooseType = 1;
	//
	//角色的名字
	//
	public System.Action<string> m_dmRandChrName = null;
	private UILabel m_chrNameLabel = null;
	private UIInput m_chrNameInput = null;
	private Camera m_playerCamera = null;
	private const int MaxChrType = 4;						//类型最大值
	/// <summary>
	/// Model for the picked type, set by HandleInitModelDone in both modes and destroyed when
	/// InitWindow is called with open false.
	/// </summary>
	private GameObject m_heroChr = null;
	public System.Action m_dmChooseChr = null;
	//
	//状态
	//
	public override void InitWindow(bool open=true,int state = 0)
	{
		InitCamera(open,false,false,false);
		base.InitWindow(open,state);
		if(open)
		{
			InitWindowDetail(state);
		}
		else
		{
			if(m_heroChr != null)
			{
				GameObject.Destroy(m_heroChr);
			}
		}
	}
	protected override void CreateWindow ()
	{
		base.CreateWindow();

		m_chrNameLabel = GetTrans("label_name").GetComponent<UILabel>();
		m_chrNameInput = GetTrans("input_name").GetComponent<UIInput>();
		m_chrNameInput.defaultText = TextData.GetText(EnumText.ET_INPUTCHRNAME);
		m_chrNameInput.onValidate = del;
		AddInputChangeSetLable(m_chrNameInput.transform);

		m_dmRandChrName = RandChrName;
		// Posts RandChrName carrying the callback that writes a name into both the label and the
		// input.
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RandChrName,m_dmRandChrName);
		// o1 is cast to GameObject, so any other payload for this event would throw here.
		EventSys.Instance.AddHander(EEventType.UI_Msg_ChangeModelInitDone, (eventid,o1,o2)=>{ HandleInitModelDone((GameObject)o1);});

		if (LocalSys.Instance.Language == EnumLocalLanguage.tw)
		{
			//繁体状态下名字按钮扩大
			m_chrNameLabel.multiLine = true;
			// Under the tw language, every widget under each of the head icons item1 to item4 is
			// reset to white.
			for (int i = 1; i <= MaxChrType; ++i)
			{
				string itemName = "item" + i;
				Transform itemTrans = GetTrans(GetTrans("head"), itemName);
				Transform icoTrans = GetTrans(itemTrans,"ico");
				if (icoTrans != null)
				{
					foreach (UIWidget widget in icoTrans.GetComponentsInChildren<UIWidget>())
					{
						widget.color = new Color(1,1,1);
					}
				}
			}
		}
	}
	/// <summary>
	/// Serves as the input's onValidate hook: returning '\0' drops newline, space and tab, so typed
	/// names carry no whitespace, and every other character is kept.
	/// </summary>
	static char del(string textold, int charIndex, char addChar)
	{
		if(addChar == '\n' || addChar == ' ' || addChar == '\t')
		{
			return '\0';
		}
		return addChar;
	}
	private void InitWindowDetail(int state)
	{
		if(LocalSys.Instance.CheckIsPrePublish() == true)
		{
			SetActive(GetTrans("head"), false);
		}
		// State 0 is character creation and state 1 is model change; any other value applies only
		// the head and note visibility rules around this switch.
		switch(state)
		{
		case 0:
			SetActive(GetTrans("changeRoot"),false);
			SetActive(GetTrans("chooseRoot"),true);
			SetActive(m_topBarTrans,false);
			// 默认是男的
			OnHeadClicked(1);
			break;
		case 1:
			InitTopBar();
			// The change panel is instantiated once and renamed changeRoot, so later opens find it
			// and skip this block.
			if(GetTrans("changeRoot") == null)
			{
				GameObject tmp = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "AvatarchangeRoot",RessStorgeType.RST_Never,false,false) as GameObject;
				if(tmp != null)
				{
					tmp.name = "changeRoot";
					tmp.transform.parent = m_currentTrans;
					tmp.transform.localPosition = Vector3.zero;
					tmp.transform.localScale = Vector3.one;
				}
				if(GetTrans("playerCamera") != null)
				{
					m_playerCamera = GetTrans("playerCamera").camera;
				}
				SetLayer(tmp.transform,m_layer);
				SetLabel(GetTrans(tmp.transform,"label"),TextData.GetText(5204));
			}
			SetActive(GetTrans("changeRoot"),true);
			SetActive(GetTrans("chooseRoot"),false);
			SetActive(m_topBarTrans,true);
			GameRoot.GetGameSystem<LoginAuthSys>().acMgr.InitCurRoot(GetTrans("playerRoot"));
			// Starts on the current model, so that head is highlighted and HandleClickHead grays
			// the change button.
			OnHeadClicked(CAccMgr.Instance.Model);
			SetActive(GetTrans("fx_yirong_guangxiao"),false);
			SetActive(GetTrans("fx_yirongchenggong_ui"),false);
			SetActive(GetTrans("helpBtn"),false);
			AddShipeiDiTU();
			break;
		default:
			break;
		}
		if(LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
		{
			SetActive(GetTrans("chooseRoot/label_note"),false);
		}
	}
	//帧切换
	protected override void Update ()
	{
		if(m_selfOpenState == 1)
		{
			base.Update();
		}
	}
	//按钮点击
	protected override void HandleWidgetClick(GameObject go)
	{
		if (!CheckBtnCanClick(go, false)) return;
		string name = go.name;
		// Every head button collapses to "item" for the switch, and the type comes from the
		// suffix: "item3" gives 3. A suffix that is not a number makes Int32.Parse throw.
		if (name.Contains("item")) name = "item";
		base.HandleWidgetClick(go);
		switch(name)
		{
		case "ico_dice":
			OnBtnDiceClicked();
			break;
		case "btn_enter":
			OnBtnEnterClicked();
			break;
		case "btn_center":
			HandleClickChangeBtn();
			break;
		case "item":
			int type = Int32.Parse(go.name.Substring(4));
			OnHeadClicked(type);
			break;
		default:
			break;
		}
	}
	//改变模型和并且设置背景色
	private void OnHeadClicked(int type)
	{
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_CreateChrType,type);
		// Only while m_selfOpenState is 0 does each head pick also request a fresh random name.
		if(m_selfOpenState == 0)
		{
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RandChrName,m_dmRandChrName);
		}
		// Highlights the picked head (bg2 shown, bg3 hidden, icon in color) and grays the others;
		// type 2 leaves items 1, 3 and 4 gray.
		for(int i = 1; i <= MaxChrType; i++)
		{
			string itemName = "item"+i;
			Transform temp = GetTrans(GetTrans("head"),itemName);
			Transform yellowBg = GetTrans(temp,"bg2");
			Transform blueBg = GetTrans(temp,"bg3");
			Transform icoTrans = GetTrans(temp,"ico");
			if(i == type)
			{
				SetActive(yellowBg,true);
				SetActive(blueBg,false);
				SetGray(icoTrans,false,false);
			}
			else
			{
				SetActive(yellowBg,false);
				SetActive(blueBg,true);
				SetGray(icoTrans,true,false);
			}
		}
		if(m_selfOpenState == 1)
		{
			HandleClickHead(type);
		}
	}
	private void HandleInitModelDone(GameObject gb)
	{
		if(m_selfOpenState == 1)
		{
			// -1 means no layer has been reserved yet, so one unused layer is taken the first time
			// and reused for later models.
			if(m_layer == -1)
			{
				m_layer = TortaDorWindowMgr.Instance.getUnusedLayer(3,m_currentTrans);
			}
			SetLayer(GetTrans("playerRoot"),m_layer);
			SetLayer(gb.transform,m_layer);
			if(m_playerCamera != null)
			{
				// The camera draws only the model's layer (layer 9 gives mask 512) and sits one
				// depth below the window camera.
				m_playerCamera.cullingMask = 1 << m_layer;
				m_playerCamera.depth = m_cameraStruct.m_depth - 1;
			}
		}
		// Stored in both modes so that closing the window can destroy it.
		m_heroChr = gb;
	}
	//点击角色选择
	private void HandleClickHead(int type)
	{
		// Records the pick for HandleClickChangeBtn, which compares it with
		// CAccMgr.Instance.Model.
		m_chooseType = type;
		//背景色状态要根据当前的选择来定
		InitBg();
		// Picking the model already in use grays the change button, since confirming would change
		// nothing.
		if(type == CAccMgr.Instance.Model)
		{
			SetGray( GetTrans("btn_center"), true ,false);
		}
		else
		{
			SetGray( GetTrans("btn_center"), false ,false);
		}
		SetLabel(GetTrans(GetTrans("btn_center"),"label_note"),TextData.GetText(5201));
		// Shows the same constant 10031 value that the confirmation text in HandleClickChangeBtn
		// quotes.
		SetLabel(GetTrans(GetTrans("btn_center"),"label_num"),(int)ConstantsData.GetValue(10031));
		ResItem data = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>((int)ConstantsData.GetValue(10030));
		if(data != null)
		{
			LoadIcon(GetTrans(GetTrans("btn_center"),"ico"),data.icon1);
		}
	}
	private void HandleClickChangeBtn()
	{
		if(m_chooseType == CAccMgr.Instance.Model)
		{
			ShowTips(5205);
 		}
		else
		{
			// The dialog text and OK callback are static fields of HandleErrorWindow, so they must
			// be set before the window is opened below; the request is sent only if the player
			// confirms.
			HandleErrorWindow.m_contentStr = TextData.GetText(5202,((int)ConstantsData.GetValue(10031)).ToString());
			CSPackageBody body = new CSPackageBody();
			body.ResetModelReq = new CSResetModelReq();
			// Captures the type chosen at the moment of the click, not at confirm time.
			body.ResetModelReq.model = m_chooseType;			
			HandleErrorWindow.m_okCallBack = delegate(object o1, object o2)
			{
				DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_ChangeModel);
				SendNetRequest(CS_CMD.CS_LOGIC_CMD_RESET_MODEL,body,(msg)=>{
					HandleModelChangeSuccess(msg.body.ResetModelRsp);
				},null);
			};
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow,true,1);
		}
	}
	//扣费成功,id跟进行修改并且发送更改动作
	private void HandleModelChangeSuccess(SCResetModelRsp data)
	{
		// A null response skips the model update, but the button is still grayed and the effects
		// still play.
		if(data != null)
		{
			CAccMgr.Instance.UpdateModel(data.model);
			//更换动作的时候连装备一起改
			CClothesSys.Instance.HandleChangeModel(data);
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_CreateChrType,data.model);
		}
		SetGray( GetTrans("btn_center"), true ,false);
		// 刷新特效
		SetActive(GetTrans("fx_yirong_guangxiao"),false);
		// Turning the glow off and then on restarts it; the success effect is shown 1.5 seconds
		// later by the timer.
		SetActive(GetTrans("fx_yirongchenggong_ui"),false);
		SetActive(GetTrans("fx_yirong_guangxiao"),true);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_ClothesChangeRefresh,(int)0);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshMainWindow);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myid_ui_window,false,0);
		TimerSys.Instance.AddTimerEventByLeftTime(()=>{
			SetActive(GetTrans("fx_yirongchenggong_ui"),true);
		},1.5f);
	}
	private void OnBtnDiceClicked()
	{
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RandChrName,m_dmRandChrName);
	}
	private void OnBtnEnterClicked()
	{
		// Sends the label text, not the input value.
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.CreateCharacter,m_chrNameLabel.text);
	}
	//设置名字
	private void RandChrName(string chrName)
	{
		// Lowercases the name, then removes only the first literal backslash-n pair (two
		// characters, hence Remove with 2): "Ab\nCd" written with a real backslash becomes "abcd".
		chrName = chrName.ToLower();
		int index = chrName.IndexOf("\\n");
		if(index >= 0)
			chrName = chrName.Remove(index,2);
		m_chrNameLabel.text = chrName;
		m_chrNameInput.value = chrName;
	}
	//设置名字
	public void SetChrName(string chrName)
	{
		// Updates only the label; the input keeps its value.
		SetLabel(m_chrNameLabel,chrName);
	}
}
