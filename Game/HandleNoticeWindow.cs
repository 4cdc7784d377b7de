/*
 * Drives a notice popup that hosts an embedded web view through a two-phase state scheme. An even
 * state only starts loading a page into the web view, fitted to the transform chosen for that
 * state. The matching odd state (reached by passing 99) actually opens the window with the layout
 * for that page type. The web view component is created on first use and cached. The window also
 * listens for system messages and scrolls them across a marquee label. Closing goes through the
 * same InitWindow entry with open set to false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using zenrelin;
using tortador;
using System.Linq;
using System.Collections;

/// <summary>
/// 网页处理弹窗
/// </summary>
public class HandleNoticeWindow : WindowRoot
{
	/// <summary>
	/// Cached web view; stays null until GetWebView finds the web_view transform.
	/// </summary>
	private WebView m_webView = null;

	/// <summary>
	/// Current state; even values mean the page is being loaded, odd values mean it is displayed.
	/// </summary>
	private int m_state = 0;

	public override void InitWindow(bool open = true, int state = 0)
	{
		// Passing 99 moves to the display phase of the current page: from state 2 it becomes 3,
		// while an already odd state is kept unchanged.
		if (state == 99)
		{
			if (m_state % 2 == 0)
			{
				m_state = state = m_state + 1;
			}
			else
			{
				state = m_state;
			}
		}
		else
		{
			m_state = state;
		}

		// An even state with open set only starts loading; the window itself is not opened here.
		// States 0, 2/6 and 4/8/10 each choose which transform the page is fitted to.
		if (m_state % 2 == 0 && open != false)
		{
			if (GetWebView() != null)
			{
				if (m_state == 0)
				{
					GetWebView().StartLoadUrl(m_state, GetTrans("banner"));
				}
				else if (m_state == 2 || m_state == 6)
				{
					GetWebView().StartLoadUrl(m_state, GetTrans("fullscreen"));
				}
				else if (m_state == 4 || m_state == 8)
				{
					GetWebView().StartLoadUrl(m_state, GetTrans("service"));
				}
				else if (m_state == 10)
				{
					GetWebView().StartLoadUrl(m_state, GetTrans("service"));
				}
			}
		}
		else if (m_state % 2 == 1 || !open)
		{
			if (open)
			{
				// Opening is abandoned while the notice window is up. Outside the main city and
				// JuXianZhuang states, the web view is hidden instead, unless the state is 11.
				if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.notice_ui_window))
				{
					return;
				}
				else if (GameRoot.Instance.GetCurStateType() != EGameStateType.MainCityState &&
					GameRoot.Instance.GetCurStateType() != EGameStateType.JuXianZhuangState &&
					m_state != 11)
				{
					if (GetWebView() != null)
					{
						GetWebView().SetShow(false);
					}

					return;
				}
			}

			// Even when closing, an open guide window makes this return after hiding the web view,
			// so base.InitWindow is not reached.
			var guideWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guide_ui_window);
			if (guideWindow && guideWindow.m_open)
			{
				if (GetWebView() != null)
				{
					GetWebView().SetShow(false);
				}

				return;
			}

			if (GetWebView() != null)
			{
				GetWebView().SetShow(open);
			}

			// init open 是否做动画
			InitCamera(open, false, 1080, false);
			base.InitWindow(open, m_state);
			if (open)
			{
				InitWindowDetail(m_state);
			}
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		// Messages arrive as an int kind and a string text; events whose first argument is null
		// are ignored.
		EventSys.Instance.AddHander(EEventType.UI_Msg_SyncSysMsgToWebview, (eventId, p1, p2) =>
		{
			if (p1 != null)
			{
				HandleMsg((int)p1, (string)p2);
			}
		});
	}

	/// <summary>
	/// 初始化控件
	/// </summary>
	public override void InitDic()
	{
		// The object is activated only while CreateWindow runs, then deactivated again, and this
		// happens only until the window has been created.
		if (!m_hasCreated)
		{
			NGUITools.SetActive(gameObject, true);
			CreateWindow();
			NGUITools.SetActive(gameObject, false);
		}
	}

	/// <summary>
	/// widget点击事件
	/// </summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb)) return;

		base.HandleWidgetClick(gb);
		switch (gb.name)
		{
			case "exit_cover":
				// In states 3, 5 and 7 the cover does not close the window; only btn_close does.
				if (m_state == 3 || m_state == 5 || m_state == 7)
				{
					return;
				}
				InitWindow(false);
				break;
			case "btn_close":
				InitWindow(false);
				break;
		}
	}

	private WebView InitWebView()
	{
		var transWebView = GetTrans("web_view");
		if (transWebView != null)
		{
			var webViewBehavior = TortaDorTools.GetOrAddComponent<WebViewBehavior>(transWebView.gameObject);
			webViewBehavior.Init();
			m_webView = TortaDorTools.GetOrAddComponent<WebView>(transWebView.gameObject);
			return m_webView;
		}

		return null;
	}

	private WebView GetWebView()
	{
		if (m_webView != null)
		{
			return m_webView;
		}

		return InitWebView();
	}

	private void InitWindowDetail(int state)
	{
		switch (state)
		{
			case 1: // banner
				ShowChild(GetTrans("type_root"), "banner_root", true);
				break;
			case 2:
			case 4:
			case 6: // 全屏网页
			case 8:
			case 10:
				break;
			case 3: // 全屏网页
			case 7: // 全屏网页
				ShowChild(GetTrans("type_root"), "web_topbar", true);
					// Waits 0.1 seconds before re-fitting the web view to the fullscreen transform
					// and laying out the top bar.
					StartCoroutine("DelayAdaptWindow");
				break;
			case 5: // 客服
			case 9: // 新版公告
			case 11: // 新版公告
				ShowChild(GetTrans("type_root"), "service_root", true);
				if (state == 5)
				{
					SendReadResponed();
					SetLabel(GetTrans(GetTrans("service_root"), "title"), TextData.GetText(400227));
				}
				else if (state == 9)
				{
					SetLabel(GetTrans(GetTrans("service_root"), "title"), TextData.GetText(400228));
				}
				else if (state == 11)
				{
					SetLabel(GetTrans(GetTrans("service_root"), "title"),TextData.GetText(502000));
				}
				break;
		}
	}

	IEnumerator DelayAdaptWindow()
	{
		yield return new WaitForSeconds(0.1f);
		GetWebView().AdaptWindowSizeAgain(GetTrans("fullscreen"));
		InitWebTopBar();
	}

	private void InitWebTopBar()
	{
		var webtopBar = GetTrans("web_topbar");
		var cutWidth = GetTrans(webtopBar, "cut_width");
		var uiCutWidth = cutWidth.GetComponent<UIWidget>();
		var uiMsgRootPanel = GetTrans(webtopBar, "msg_root").GetComponent<UIPanel>();
		if (uiCutWidth != null && uiMsgRootPanel != null)
		{
			// The message panel takes the width of cut_width and a fixed height of 200.
			uiMsgRootPanel.SetRect(0, 0, uiCutWidth.width, 200);
		}
		SetActive(GetTrans(webtopBar, "label"), false);
	}

	private void HandleMsg(int p1, string p2)
	{
		// Kind 2 hides the marquee label, kind 1 shows text p2 and scrolls it, and any other kind
		// does nothing.
		if (p1 == 2)
		{
			SetActive(GetTrans(GetTrans("msg_root"), "label"), false);
		}
		else if (p1 == 1)
		{
			if (p2 == null || p2.Length <= 0)
			{
				Debug.LogError("UI_Msg_SyncSysMsgToWebview: p2 is wrong!!!");
				return;
			}
			var labelTrans = GetTrans(GetTrans("msg_root"), "label");
			labelTrans.localPosition = new Vector3(2500, labelTrans.localPosition.y, labelTrans.localPosition.z);
			SetActive(labelTrans, true);
			SetLabel(labelTrans, p2);

			var tweenPos = labelTrans.GetComponent<TweenPosition>();
			var labelUIWidget = labelTrans.GetComponent<UIWidget>();
			if (tweenPos == null)
			{
				Debug.LogError("UI_Msg_SyncSysMsgToWebview: label don't have component as TweenPosition!!!");
			}
			if (labelUIWidget == null)
			{
				Debug.LogError("UI_Msg_SyncSysMsgToWebview: label don't have component as UIWidget!!!");
			}
			// The scroll distance is the label width but at least 800. A 1200-wide label tweens
			// from x 1200 to -1200 over 5 seconds; a 500-wide one tweens from 800 to -800.
			var minDistance = labelUIWidget.width > 800 ? labelUIWidget.width : 800;
			tweenPos.from = new Vector3(minDistance, labelTrans.localPosition.y, labelTrans.localPosition.z);
			tweenPos.to = new Vector3(-minDistance, labelTrans.localPosition.y, labelTrans.localPosition.z);
			tweenPos.duration = 5f;
			tweenPos.ResetToBeginning();
			tweenPos.Play();
		}
	}

	private void SendReadResponed()
	{
		// Clears the custom service responded flag and sends the read-message request; the reply
		// callback does nothing.
		TortadorVersion.Instance.SetCustomServiceResponed(false);
		int cmd = (int)tortador.CS_CMD.CS_CMD_READMESSAGERES;
		SendNetRequest((tortador.CS_CMD)cmd, null, (msg) =>
		{
			
		});
	}




}
