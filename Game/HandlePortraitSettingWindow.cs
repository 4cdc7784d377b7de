/*
 * Drives a portrait-mode settings window. When the window is created it reads saved music, voice
 * and resolution choices from PlayerPrefs and sets the matching toggle states. Every widget click
 * is then routed by its GameObject name to a handler. Sound toggles flip their "on"/"off"
 * children, save the choice and raise m_music or m_voice. Resolution buttons highlight the choice,
 * show a cover window for a while and raise m_onChangeResolution after a delay. A scroll view
 * built on open lists push entries two per row, and clicking an entry is turned back into a list
 * index for m_onItemClicked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandlePortraitSettingWindow : WindowRoot
{
	public Action m_onCloseBtn;

	public Action<bool> m_music;

	public Action<bool> m_voice;

	public Action m_onExitClicked;

	public Action<int> m_onChangeResolution;

	public Action<int> m_onItemClicked;

	private Transform m_musicNode;

	private Transform m_voiceNode;

	private Transform m_mediumRes;

	private Transform m_lowRes;

	private Transform m_highRes;

	private TortaDorScollView m_pushScrollView;

	private Transform m_pushScrollViewRootNode;

	private GameObject m_pushScrollViewItem;

	private List<CScrollConstruct> m_pushScrollViewCSList;

	private string m_pushscrollviewiteName = "portraitPushItem";

	/// <summary>
	/// Size handed to the scroll item template in SetUIElement; only the width is non-zero.
	/// </summary>
	private Vector2 m_pushScrollViewScale = new Vector2(800f, 0f);

	private bool isMusicOn = true;

	private bool isVoiceOn = true;

	private string strMusic;

	private string strVoice;

	private int m_resoulutionType = 0;

	/// <summary>
	/// Indexed by resolution type: 1 low, 2 medium, 3 high. SetUIElement never assigns slot 0.
	/// </summary>
	private Transform[] transArray = new Transform[4];

	public HandlePortraitSettingWindow()
	{
	}

	/// <summary>
	/// Declared with new, so a call made through a WindowRoot reference runs the base version
	/// instead. m_onChangeResolution is not cleared here.
	/// </summary>
	public new void ClearDelegate()
	{
		this.m_onCloseBtn = null;
		this.m_music = null;
		this.m_voice = null;
		this.m_onExitClicked = null;
		this.m_onItemClicked = null;
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		this.SetUIElement();
	}

	/// <summary>
	/// Hides the cover window 1.5 seconds after HandleCoverDisplay shows it.
	/// </summary>
	private IEnumerator CloseCoverLayer()
	{
		yield return new WaitForSeconds(1.5f);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cover_ui_window, RessType.RT_CommonWindow, false, 0, "", null);
	}

	private void HandleCoverDisplay()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cover_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
		base.StartCoroutine(this.CloseCoverLayer());
	}

	/// <summary>
	/// For each resolution button except the chosen one, shows "off" and hides "on". The chosen
	/// button only has "on" switched on.
	/// </summary>
	private void HandleQualityDisplayOn(int type)
	{
		for (int i = 0; i < this.transArray.Length; i++)
		{
			if (type != i)
			{
				base.SetActive(base.GetTrans(this.transArray[i], "on"), false);
				base.SetActive(base.GetTrans(this.transArray[i], "off"), true);
			}
			else
			{
				base.SetActive(base.GetTrans(this.transArray[i], "on"), true);
			}
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks that CheckBtnCanClick rejects stop here and never reach the base handler.
		if (!this.CheckBtnCanClick(gb, false))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		switch (gb.name)
		{
			case "closebtn":
			case "btn_out":
			{
				this.OnCloseBtn();
				break;
			}
			case "musicBtn":
			case "voiceBtn":
			{
				this.OnSoundBtn(gb.transform);
				break;
			}
			case "img_highBtn":
			{
				this.OnChangeResolution(gb.transform, 3);
				break;
			}
			case "img_mediumBtn":
			{
				this.OnChangeResolution(gb.transform, 2);
				break;
			}
			case "img_lowBtn":
			{
				this.OnChangeResolution(gb.transform, 1);
				break;
			}
			// Clicks on the background are consumed so they do not fall through to OnItemClicked.
			case "bg_blk":
			{
				break;
			}
			// Any other name is treated as a push entry and decoded from its parent names.
			default:
			{
				this.OnItemClicked(gb.transform);
				break;
			}
		}
	}

	public override void InitWindow(bool open = true, int state = 0)
	{
		// The camera is set up before the base window initialises.
		base.InitCamera(open, true, -1, false);
		base.InitWindow(open, state);
		if (open)
		{
			this.InitScrollView();
		}
	}

	private void InitScrollView()
	{
		// The scroll view is created only once, on the first open, and only when IsSMT is false.
		// In the IsSMT case the list and its "titlePush" heading are hidden.
		if (!LocalSys.Instance.IsSMT())
		{
			if (NullUtil.IsNull(this.m_pushScrollView))
			{
				base.SetActive(this.m_pushScrollViewRootNode, true);
				base.SetActive(base.GetTrans("titlePush"), true);
				this.m_pushScrollView = new TortaDorScollView(this.m_pushScrollViewRootNode, this.m_pushScrollViewCSList, ScrollViewDirection.SVD_Vertical, null, true);
			}
		}
		else
		{
			base.SetActive(this.m_pushScrollViewRootNode, false);
			base.SetActive(base.GetTrans("titlePush"), false);
		}
	}

	private void OnChangeResolution(Transform trans, int type)
	{
		// A button that already shows "on" is the current choice, so clicking it again does
		// nothing.
		bool activeSelf = trans.FindChild("on").gameObject.activeSelf;
		if (activeSelf)
		{
			return;
		}
		this.HandleCoverDisplay();
		this.HandleQualityDisplayOn(type);
		// The highlight and cover appear at once, but the type is stored and the callback raised
		// only 0.5 seconds later. The cover stays up for 1.5 seconds in total.
		TimerSys.Instance.AddTimerEventByLeftTime(() => {
			this.m_resoulutionType = type;
			this.m_onChangeResolution(type);
		}, 0.5f);
	}

	private void OnCloseBtn()
	{
		if (!NullUtil.IsNull(this.m_onCloseBtn))
		{
			this.m_onCloseBtn();
		}
	}

	private void OnExitClicked()
	{
		if (!NullUtil.IsNull(this.m_onExitClicked))
		{
			this.m_onExitClicked();
		}
	}

	/// <summary>
	/// Expects a clicked widget under "itemN", which in turn sits under "push_R". These are the
	/// names RefreshPushItem gives. The index is R*2 + N - 1, so push_3/item2 gives 7. If either
	/// name does not parse, nothing is raised.
	/// </summary>
	private void OnItemClicked(Transform trans)
	{
		Transform parent = trans.parent;
		if (NullUtil.IsNull(parent))
		{
			return;
		}
		if (parent.name.Length < 5)
		{
			return;
		}
		string indexStr = parent.parent.name.Substring(5);
		int row = -1;
		if (int.TryParse(indexStr, out row))
		{
			int slot = -1;
			indexStr = parent.name.Substring(4);
			if (int.TryParse(indexStr, out slot) && !NullUtil.IsNull(this.m_onItemClicked))
			{
				this.m_onItemClicked(row * 2 + slot - 1);
			}
		}
	}

	private void OnSoundBtn(Transform trans)
	{
		// The current "on" state decides the direction of the flip. The callback receives the new
		// state, which is the negation of the old one.
		Transform onTrans = trans.FindChild("on");
		Transform offTrans = trans.FindChild("off");
		bool activeSelf = onTrans.gameObject.activeSelf;
		if (!activeSelf)
		{
			base.SetActive(onTrans, true);
			base.SetActive(offTrans, false);
			if (trans.name != "musicBtn")
			{
				this.strVoice = "setOff";
				// Switching on stores an empty value for the key, which SetUIElement treats as on.
				PlayerPrefs.SetString("key_Voice", "");
			}
			else
			{
				this.strMusic = "setOff";
				PlayerPrefs.SetString("key_Music", "");
			}
		}
		else
		{
			base.SetActive(onTrans, false);
			base.SetActive(offTrans, true);
			if (trans.name != "musicBtn")
			{
				this.strVoice = "setOff";
				PlayerPrefs.SetString("key_Voice", this.strVoice);
			}
			else
			{
				this.strMusic = "setOff";
				PlayerPrefs.SetString("key_Music", this.strMusic);
			}
		}
		if (trans.name != "musicBtn")
		{
			if (trans.name == "voiceBtn" && !NullUtil.IsNull(this.m_voice))
			{
				this.m_voice(!activeSelf);
			}
		}
		else if (!NullUtil.IsNull(this.m_music))
		{
			this.m_music(!activeSelf);
		}
	}

	/// <summary>
	/// Rebuilds the push list from the given data; the window keeps no copy of the list.
	/// </summary>
	public void RefreshPortraitSettingWindow(List<PushItemData> pushList)
	{
		this.RefreshSettingScrollView(pushList);
	}

	private void RefreshPushItem(Transform trans, int transIndex, List<PushItemData> pushList)
	{
		// The row is renamed with its index so OnItemClicked can recover it later.
		trans.name = string.Concat("push_", transIndex);
		for (int i = 0; i < 2; i++)
		{
			Transform itemTrans = base.GetTrans(trans, string.Concat("item", (i + 1).ToString()));
			Transform nameTrans = base.GetTrans(itemTrans, "name");
			Transform icoOnTrans = base.GetTrans(itemTrans, "icoOn");
			Transform icoOffTrans = base.GetTrans(itemTrans, "icoOff");
			// Row R holds entries 2R and 2R+1. Slots past the end of the list are hidden.
			int pushIndex = transIndex * 2 + i;
			if (pushList.Count <= pushIndex)
			{
				base.SetActive(itemTrans, false);
			}
			else
			{
				base.SetActive(itemTrans, true);
				base.SetLabel(nameTrans, pushList[pushIndex].m_name);
				if (!pushList[pushIndex].m_isOn)
				{
					base.SetActive(icoOnTrans, false);
					base.SetActive(icoOffTrans, true);
				}
				else
				{
					base.SetActive(icoOnTrans, true);
					base.SetActive(icoOffTrans, false);
				}
			}
		}
	}

	private void RefreshSettingScrollView(List<PushItemData> pushList)
	{
		// Rows are the item count divided by two, rounded up: 5 items make 3 rows, and the last
		// row's second slot is hidden.
		int count = -1;
		if (pushList.Count % 2 != 0)
		{
			count = (pushList.Count + 1) / 2;
		}
		else
		{
			count = pushList.Count / 2;
		}
		List<CScrollGet> cScrollGets = new List<CScrollGet>();
		cScrollGets.Add(new CScrollGet(0, count, (Transform transform, int transIndex) => this.RefreshPushItem(transform, transIndex, pushList)));
		// If the scroll view was never built (the IsSMT case or before opening), the refresh does
		// nothing.
		if (this.m_pushScrollView != null)
		{
			this.m_pushScrollView.ResetCameraPos();
			this.m_pushScrollView.m_noClickWhileDrag = false;
			this.m_pushScrollView.GetScrollView(cScrollGets, false);
		}
	}

	private void SetUIElement()
	{
		// The music, voice and resolution toggles are restored before the scroll template and
		// resolution buttons are looked up.
		string musicSetting = PlayerPrefs.GetString("key_Music");
		string voiceSetting = PlayerPrefs.GetString("key_Voice");
		if (voiceSetting == null || musicSetting == "")
		{
			this.isMusicOn = true;
		}
		else
		{
			this.isMusicOn = false;
		}
		if (voiceSetting == null || voiceSetting == "")
		{
			this.isVoiceOn = true;
		}
		else
		{
			this.isVoiceOn = false;
		}
		this.m_musicNode = base.GetTrans("musicBtn");
		this.m_voiceNode = base.GetTrans("voiceBtn");
		if (!this.isMusicOn)
		{
			base.SetActive(base.GetTrans(this.m_musicNode, "on"), false);
			base.SetActive(base.GetTrans(this.m_musicNode, "off"), true);
		}
		else
		{
			base.SetActive(base.GetTrans(this.m_musicNode, "on"), true);
			base.SetActive(base.GetTrans(this.m_musicNode, "off"), false);
		}
		if (!this.isVoiceOn)
		{
			base.SetActive(base.GetTrans(this.m_voiceNode, "on"), false);
			base.SetActive(base.GetTrans(this.m_voiceNode, "off"), true);
		}
		else
		{
			base.SetActive(base.GetTrans(this.m_voiceNode, "on"), true);
			base.SetActive(base.GetTrans(this.m_voiceNode, "off"), false);
		}
		this.m_pushScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, this.m_pushscrollviewiteName, RessStorgeType.RST_Never) as GameObject;
		// One row template is used for every row of the push list.
		this.m_pushScrollViewCSList = new List<CScrollConstruct>();
		CScrollConstruct cScrollConstruct = new CScrollConstruct(this.m_pushScrollViewItem, this.m_pushScrollViewScale, 1, null);
		this.m_pushScrollViewCSList.Add(cScrollConstruct);
		this.m_pushScrollViewRootNode = base.GetTrans("setting_scroll_view_root");
		this.m_mediumRes = base.GetTrans("img_mediumBtn");
		this.m_lowRes = base.GetTrans("img_lowBtn");
		this.m_highRes = base.GetTrans("img_highBtn");
		this.transArray[1] = this.m_lowRes;
		this.transArray[2] = this.m_mediumRes;
		this.transArray[3] = this.m_highRes;
		// PlayerPrefs.GetInt returns 0 when the key has never been saved.
		int @int = PlayerPrefs.GetInt("resolution");
		this.HandleQualityDisplayOn(@int);
		base.SetLabelVN("btn_out/label", 51, true, new string[0]);
	}
}
