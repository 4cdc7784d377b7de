/*
 * Drives the guild escort main screen: a paged road of carriages, a collapsible road list (two
 * fixed roads followed by ranked guilds), the player's recent loss records, and the start button
 * with its countdown. Data comes from YunBiaoSys. Carriage lists are read from its cache and
 * requested from the server only when the cache returns null; RefreshRoad_ then draws the
 * carriages and RefreshRoldTitle draws the title, page label and arrows. State is shared through
 * m_curGuildIndex (-1 and 0 are the fixed roads, values from 2 index guildRankInfo at value minus
 * 2), m_curPage for carriages and m_roadPage for the road list. InitWindowDetail rebuilds
 * everything on open, on escort events and when the countdown ends, while UpdatePerSecond runs the
 * countdown and a periodic refresh.
 */
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class YunBiaoMainWindow : TopBarRoot
{
	/// <summary>
	/// Carriage slots per page; RefreshRoad_ fills children horse1 to horse7, and OnHorseClicked
	/// turns a slot into a list index as m_curPage * 7 + slot.
	/// </summary>
	private const int m_horsePerPage = 7;

	/// <summary>
	/// Number of loss-record slots, record1 to record5, filled by RefreshSelfLog.
	/// </summary>
	private const int m_logCount = 5;

	/// <summary>
	/// Road slots per road page; the first page's first two slots hold the fixed roads, so guild
	/// rank i sits at overall slot i + 2.
	/// </summary>
	private const int m_guildPerPage = 7;

	/// <summary>
	/// Carriages of the road being shown, from YunBiaoSys's cache or a server reply; null until
	/// loaded, and read by the click and paging handlers.
	/// </summary>
	private List<CarriageInfo> m_horses;

	private int m_curPage = 0;

	private int m_roadPage = 0;

	/// <summary>
	/// Selected road: -1 and 0 are the two fixed roads, and values from 2 are the guildRankInfo
	/// index plus 2, matching the overall slot number in the road list.
	/// </summary>
	private int m_curGuildIndex = -1;

	/// <summary>
	/// True only while the player's own escort runs; it lets UpdatePerSecond draw the countdown.
	/// </summary>
	private bool m_canCountDown = false;

	private Transform m_recordRoot;

	private Transform m_bgTrans;

	private Transform m_horseTrans;

	private Transform m_countdownTrans;

	private Transform m_escortTimeTrans;

	private Transform m_titleTrans;

	private Transform m_guandaoTrans;

	private Transform m_guandaoBtnTrans;

	private Transform m_doubleTimeTrans;

	private Transform m_progressTrans;

	private Transform m_limitLabel;

	/// <summary>
	/// Chat box depth, state and open flag saved when the window opens and restored when it closes.
	/// </summary>
	private int m_chatBoxDepth = 0;

	private int m_chatState = 0;

	private bool m_chatOpen = false;

	/// <summary>
	/// Counts UpdatePerSecond calls between periodic refreshes.
	/// </summary>
	private int m_tenSec = 0;

	/// <summary>
	/// Static, so a saved view survives InitWindow resetting the instance fields; SaveWinRoadStatus
	/// sets it and InitWindowDetail consumes it once.
	/// </summary>
	private static bool m_recordGood = false;

	private static int m_recordCurPage = 0;

	private static int m_recordRoadPage = 0;

	private static int m_recordCurGuildIndex = -1;

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
			// Each open starts on the first carriage page of the default road; InitWindowDetail
			// then overrides these if SaveWinRoadStatus stored a view.
			m_curPage = 0;
			m_roadPage = 0;
			m_curGuildIndex = -1;
			InitWindowDetail();
			InitTopBar();
			StartCoroutine(DelayShowChat());
			// The chat box settings are saved before it is forced open and placed one depth above
			// this window's camera so it draws over the window; on close they are restored, but
			// only in the JuXianZhuang or main city state.
			m_chatBoxDepth = ShowChatMainCityWindow.Chat_CamDepth;
			m_chatState = ShowChatMainCityWindow.Chat_State;
			m_chatOpen = ShowChatMainCityWindow.Chat_Open;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true, 2);
			ShowChatMainCityWindow.SetDeth(m_cameraStruct.m_depth + 1);
		}
		else if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState || GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, m_chatOpen, m_chatState);
			// Cleared after restoring, so a later close without a new open restores the chat box
			// as closed.
			m_chatOpen = false;
			ShowChatMainCityWindow.SetDeth(m_chatBoxDepth);
		}
	}

	private IEnumerator<WaitForSeconds> DelayShowChat()
	{
		yield return new WaitForSeconds(0.2f);
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		SetUIElement();
		// The escort events and the records event all rebuild the whole window; the guild member
		// event only redraws the limit label, and only after SetUIElement has found it.
		EventSys.Instance.AddHander(EEventType.YunBiao_SucessGetNet, RefreshWindow);
		EventSys.Instance.AddHander(EEventType.YunBiao_Start, RefreshWindow);
		EventSys.Instance.AddHander(EEventType.YunBiao_GetReward, RefreshWindow);
		EventSys.Instance.AddHander(EEventType.YunBiao_RecordsRefresh, RefreshRecords);
		EventSys.Instance.AddHander(EEventType.Guild_CanGainExpMemberChanged, delegate
		{
			if (m_limitLabel != null)
			{
				SetLimitLabel();
			}
		});
	}

	/// <summary>
	/// Shows GetCanGainExpMemberNum for this activity over GetMaxGuildMemberNum, for example
	/// "12/30", under the two caption texts.
	/// </summary>
	private void SetLimitLabel()
	{
		SetLabel(GetTrans(GetTrans("limit"), "label1"), TextData.GetText(100480));
		SetLabel(GetTrans(GetTrans("limit"), "label3"), TextData.GetText(100481));
		SetLabel(m_limitLabel, GuildSys.Instance.GetCanGainExpMemberNum(GuildActivity.YunBiao) + "/" + GuildSys.Instance.GetMaxGuildMemberNum());
	}

	private void RefreshWindow(EEventType eventId, object param1, object param2)
	{
		// Events that arrive while the window is closed are ignored, because the next open
		// rebuilds everything through InitWindow.
		if (m_open)
		{
			InitWindowDetail();
		}
	}

	private void RefreshRecords(EEventType eventId, object param1, object param2)
	{
		if (m_open)
		{
			InitWindowDetail();
		}
	}

	protected override void OnFucus()
	{
		// Only the start button and the carriage road are redrawn on focus, not the road list or
		// the loss records.
		RefreshStartBtn();
		RefreshRoad();
	}

	private void SetUIElement()
	{
		// Caches transforms once at creation so the refresh methods need not search by name each
		// time; the limit panel is also forced visible here.
		SetActive(GetTrans(GetTrans("topBarRoot(Clone)"), "helpBtn"), false);
		m_recordRoot = GetTrans("record");
		m_bgTrans = GetTrans("bg");
		m_horseTrans = GetTrans("biao");
		Transform startTrans = GetTrans("start");
		m_countdownTrans = GetTrans(startTrans, "timer");
		m_escortTimeTrans = GetTrans(startTrans, "label");
		m_titleTrans = GetTrans("title");
		m_guandaoTrans = GetTrans("guandao_down");
		m_guandaoBtnTrans = GetTrans("guandao");
		m_doubleTimeTrans = GetTrans("double_reward");
		m_progressTrans = GetTrans("progress");
		Transform limitTrans = GetTrans("limit");
		m_limitLabel = GetTrans(limitTrans, "label2");
		SetActive(limitTrans, true);
	}

	private void InitWindowDetail()
	{
		// A view stored by SaveWinRoadStatus is applied once and the flag is cleared, so later
		// rebuilds keep the live paging.
		if (m_recordGood)
		{
			m_recordGood = false;
			m_curPage = m_recordCurPage;
			m_roadPage = m_recordRoadPage;
			m_curGuildIndex = m_recordCurGuildIndex;
		}
		RefreshRoad();
		// Passing 0 clamps m_roadPage to the current road page count and redraws the road list
		// without moving it.
		OnRoadPageClicked(0);
		RefreshSelfLog();
		RefreshStartBtn();
		RefreshGuanDaoBtns();
		SetLimitLabel();
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks rejected by CheckBtnCanClick reach neither the base handler nor this switch.
		if (!CheckBtnCanClick(gb))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		switch (gb.name)
		{
		case "next":
			OnRoadPageClicked(1);
			return;
		case "paihang":
			OnRankClicked();
			return;
		case "left":
			OnRefreshClicked(-1);
			return;
		case "right":
			OnRefreshClicked(1);
			return;
		case "jilu":
			OnRecordClicked();
			return;
		case "YabiaoInfoBtn":
			OnStartClicked();
			return;
		case "help":
			OnHelpClicked();
			return;
		case "road_switch_btn":
		case "guandao":
			OnGuanDaoClicked();
			return;
		case "pre":
			OnRoadPageClicked(-1);
			return;
		case "addYaYunTimesBtn":
			OnBuyYaYunTimes();
			return;
		case "addQiangJieTims":
			OnBuyQiangDuoTimes();
			return;
		}
		// Names not matched above are parsed by prefix. The horse check runs before record and
		// road, so a name containing several of these goes to the first match; horse3 gives slot
		// index 2 and record2 gives index 1.
		if (gb.name.Contains("horse"))
		{
			int horseNumber;
			if (int.TryParse(gb.name.Substring("horse".Length), out horseNumber))
			{
				OnHorseClicked(horseNumber - 1);
			}
		}
		else if (gb.name.Contains("record"))
		{
			int recordNumber;
			if (int.TryParse(gb.name.Substring("record".Length), out recordNumber))
			{
				OnRecordClicked(recordNumber - 1);
			}
		}
		else
		{
			if (!gb.name.Contains("road"))
			{
				return;
			}
			switch (gb.name)
			{
			// road0 and road-1 are the fixed-road buttons and are matched by exact name, because
			// parsing road-1 would give -2, clamped to 0, and select the wrong road.
			case "road0":
				OnRoadClicked(0);
				return;
			case "road-1":
				OnRoadClicked(-1);
				return;
			}
			int roadNumber;
			// The remaining road buttons are road1 to road7, so road3 becomes slot 2;
			// OnRoadClicked adds the page offset.
			if (int.TryParse(gb.name.Substring("road".Length), out roadNumber))
			{
				roadNumber--;
				if (roadNumber < 0)
				{
					roadNumber = 0;
				}
				OnRoadClicked(roadNumber);
			}
		}
	}

	private void OnBuyYaYunTimes()
	{
		// After a successful purchase the escort counts are redrawn and a tip is shown.
		YunBiaoSys.Instance.ReqBuyYaYunTimes(delegate
		{
			RefreshEscortTime();
			WindowRoot.ShowTips(TextData.GetText(100983));
		});
	}

	private void OnBuyQiangDuoTimes()
	{
		YunBiaoSys.Instance.ReqBuyTimes(delegate
		{
			// Shows the remaining rob count over the value ConstantsData returns for 80114.
			SetLabel(GetTrans("my_rebot_time"), YunBiaoSys.Instance.MyRobTime + "/" + (int)ConstantsData.GetValue(80114));
		});
	}

	private void OnRoadClicked(int index)
	{
		SCGuildEscortDataRsp data = YunBiaoSys.Instance.GetData();
		if (data != null)
		{
			// Turns a slot into a road index: on m_roadPage 1, slot 3 gives 1 * 7 + 3 = 10, which
			// is guildRankInfo[8]. The carriage page resets to 0 because the new road has its own
			// list.
			m_curGuildIndex = m_roadPage * m_guildPerPage + index;
			m_curPage = 0;
			RefreshRoad();
		}
	}

	private void OnRoadPageClicked(int add)
	{
		SCGuildEscortDataRsp data = YunBiaoSys.Instance.GetData();
		if (data != null)
		{
			m_roadPage += add;
			// Two fixed roads come before the guilds, so 10 guilds need 12 slots and (12 + 6) / 7
			// = 2 pages, while 5 or fewer guilds fit on one page. m_roadPage is then clamped into
			// 0 to pages - 1.
			int count = data.guildRankInfo.Count;
			count += 2;
			count = ((count > m_guildPerPage) ? ((count + m_guildPerPage - 1) / m_guildPerPage) : 1);
			if (m_roadPage >= count)
			{
				m_roadPage = count - 1;
			}
			if (m_roadPage < 0)
			{
				m_roadPage = 0;
			}
			SetLabel(GetTrans(m_guandaoTrans, "page_num"), m_roadPage + 1 + "/" + count);
			RefreshGuanDao();
		}
	}

	private void OnRankClicked()
	{
		RankSys.Instance.OpenRankWindow(RankEnum.TYPE_GUILD_ESCORT);
	}

	private void OnStartClicked()
	{
		// The button opens the escort details while the player's own escort runs, the result
		// window when a reward is waiting, and the start flow otherwise.
		if (YunBiaoSys.Instance.CheckIsSelfYunBiao())
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yayun_detail_ui_window, true, 0);
		}
		else if (YunBiaoSys.Instance.CheckHasAward())
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yayun_result_ui_window, true, 0);
		}
		else
		{
			YunBiaoSys.Instance.OpenYunBiaoBeginWindow();
		}
	}

	private void OnRefreshClicked(int add)
	{
		if (!NullUtil.IsNull(m_horses))
		{
			// The new page is clamped into the page range before redrawing; with 15 carriages
			// there are (15 + 6) / 7 = 3 pages, so m_curPage stays within 0 to 2.
			m_curPage += add;
			int count = m_horses.Count;
			count = ((count <= m_curPage) ? 1 : ((count + m_horsePerPage - 1) / m_horsePerPage));
			if (m_curPage >= count)
			{
				m_curPage = count - 1;
			}
			if (m_curPage < 0)
			{
				m_curPage = 0;
			}
			RefreshRoad();
		}
	}

	private void OnRecordClicked()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yayun_record_guild_ui_window, true);
	}

	private void OnHelpClicked()
	{
	}

	private void OnGuanDaoClicked()
	{
		// Toggles the road list; the open button shows only while the list is hidden, and the list
		// is refreshed only when it opens.
		SetActive(m_guandaoTrans, !m_guandaoTrans.gameObject.activeSelf);
		SetActive(m_guandaoBtnTrans, !m_guandaoTrans.gameObject.activeSelf);
		if (m_guandaoTrans.gameObject.activeSelf)
		{
			RefreshGuanDao();
		}
	}

	/// <summary>
	/// Stores the current paging and road in statics so that the next InitWindowDetail, even after
	/// the window is reopened, returns to the same view.
	/// </summary>
	public void SaveWinRoadStatus()
	{
		m_recordGood = true;
		m_recordCurPage = m_curPage;
		m_recordRoadPage = m_roadPage;
		m_recordCurGuildIndex = m_curGuildIndex;
	}

	private void OnHorseClicked(int index)
	{
		if (m_horses == null)
		{
			return;
		}
		// The slot index is offset by the carriage page, so slot 2 on page 1 reads m_horses[9].
		CarriageInfo carriageInfo = m_horses[m_curPage * m_horsePerPage + index];
		if (NullUtil.IsNull(carriageInfo))
		{
			return;
		}
		// A carriage that has already been robbed the maximum number of times only shows a tip.
		// Otherwise the server is asked whether it is being grabbed, and the answer is stored on
		// YunBiaoQiangDuoWindow before that window opens for the chosen opponent.
		if (carriageInfo.grabed_times == YunBiaoSys.Instance.GetMaxRobedTime())
		{
			WindowRoot.ShowTips(TextData.GetText(100950));
			return;
		}
		CSPackageBody reqBody = new CSPackageBody();
		reqBody.guildEscortIsgrabbedReq = new CSGuildEscortIsgrabbedReq();
		reqBody.guildEscortIsgrabbedReq.opprid = carriageInfo.rid;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_IS_GRABBED, reqBody, delegate(SCPackage tmsg)
		{
			YunBiaoQiangDuoWindow.m_horseGrabbing = tmsg.body.guildEscortIsgrabbedRsp.flag;
			YunBiaoSys.Instance.InitEnemyPlayer(carriageInfo);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yayun_qiangduo_ui_window, true);
		});
	}

	private void OnRecordClicked(int index)
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yayun_record_my_ui_window, true, index);
	}

	private void RefreshSelfLog()
	{
		// Fills up to five record slots from the loss list and hides the rest. An empty guild name
		// falls back to text 400331, and each record's own text ID is formatted with the guild and
		// opponent names.
		List<GuildEscortRecord> loseRecords = YunBiaoSys.Instance.CurYayunLoseEscortList;
		for (int i = 0; i < m_logCount; i++)
		{
			Transform recordTrans = GetTrans(m_recordRoot, "record" + (i + 1));
			if (i >= loseRecords.Count)
			{
				SetActive(recordTrans, false);
				continue;
			}
			SetActive(recordTrans, true);
			GuildEscortRecord guildEscortRecord = loseRecords[i];
			string guildText = TextData.GetText(400331);
			if (!guildEscortRecord.guildName.Equals(""))
			{
				guildText = guildEscortRecord.guildName;
			}
			int textID = guildEscortRecord.textID;
			SetLabel(recordTrans, TextData.GetText(textID, new string[2] { guildText, guildEscortRecord.oppName }));
		}
	}

	/// <summary>
	/// Picks the carriage list for the selected road and tries the cache first. When the cache
	/// returns null, a request is sent whose callback stores the list and draws it: the fixed roads
	/// take the list from the reply, while a guild road rereads the cache by guild id.
	/// </summary>
	private void RefreshRoad()
	{
		SCGuildEscortDataRsp data = YunBiaoSys.Instance.GetData();
		if (data == null)
		{
			return;
		}
		if (m_curGuildIndex == -1)
		{
			m_horses = YunBiaoSys.Instance.GetGuildCarriageInfo(-1);
			if (m_horses == null)
			{
				YunBiaoSys.Instance.ReqCarriageInfo(1, -1, 0L, delegate(SCPackage msg)
				{
					m_horses = msg.body.guildEscortCarriageInfoRsp.infos;
					RefreshRoad_();
				});
			}
			else
			{
				RefreshRoad_();
			}
		}
		else if (m_curGuildIndex == 0)
		{
			m_horses = YunBiaoSys.Instance.GetGuildCarriageInfo(0);
			if (m_horses == null)
			{
				YunBiaoSys.Instance.ReqCarriageInfo(4, 0, 0L, delegate(SCPackage msg)
				{
					m_horses = msg.body.guildEscortCarriageInfoRsp.infos;
					RefreshRoad_();
				});
			}
			else
			{
				RefreshRoad_();
			}
		}
		else
		{
			int rankIndex = m_curGuildIndex - 2;
			// A guild index past the end of the rank list draws nothing and leaves m_horses as it
			// was.
			if (data.guildRankInfo != null && rankIndex < data.guildRankInfo.Count)
			{
				int gid = data.guildRankInfo[rankIndex].id;
				m_horses = YunBiaoSys.Instance.GetGuildCarriageInfo(gid);
				if (m_horses == null)
				{
					YunBiaoSys.Instance.ReqCarriageInfo(2, gid, 0L, delegate
					{
						m_horses = YunBiaoSys.Instance.GetGuildCarriageInfo(gid);
						RefreshRoad_();
					});
				}
				else
				{
					RefreshRoad_();
				}
			}
		}
	}

	private void RefreshRoldTitle()
	{
		string firstTimeText = "";
		string secondTimeText = "";
		// The two double-reward periods are shown side by side: the active one is colored [05d300]
		// and the other [a1a1a1], or both are [a1a1a1] outside either period.
		if (YunBiaoSys.Instance.CheckIsDoubleTime())
		{
			firstTimeText = "[05d300]" + YunBiaoSys.Instance.GetDoubleTimeStr(1);
			secondTimeText = "[a1a1a1]" + YunBiaoSys.Instance.GetDoubleTimeStr(2);
		}
		else if (YunBiaoSys.Instance.CheckIsDoubleTime(2))
		{
			firstTimeText = "[a1a1a1]" + YunBiaoSys.Instance.GetDoubleTimeStr(1);
			secondTimeText = "[05d300]" + YunBiaoSys.Instance.GetDoubleTimeStr(2);
		}
		else
		{
			firstTimeText = "[a1a1a1]" + YunBiaoSys.Instance.GetDoubleTimeStr(1);
			secondTimeText = "[a1a1a1]" + YunBiaoSys.Instance.GetDoubleTimeStr(2);
		}
		SetLabel(m_doubleTimeTrans, firstTimeText + " " + secondTimeText);
		// All road highlights, selected1 to selected7, are cleared first; the current road's
		// highlight is then turned on only if it lies on the road page being shown.
		for (int i = 1; i < 8; i++)
		{
			SetActive(GetTrans("selected" + i), false);
		}
		Transform titleLabelTrans = GetTrans(m_titleTrans, "label1");
		Transform pageTrans = GetTrans(m_titleTrans, "yema");
		string titleText = "";
		string pageText = m_curPage + 1 + "/";
		int pageCount = m_curPage + 1;
		if (m_curGuildIndex == -1)
		{
			titleText = "[f6b202]" + TextData.GetText(100910);
			int carriageCount = 0;
			if (m_horses != null)
			{
				carriageCount = m_horses.Count;
			}
			// The page count is a ceiling division with a minimum of one: 15 carriages give 2
			// pages plus 1 for the remainder, which is 3, and none gives 1.
			int carriagePages = carriageCount / m_horsePerPage;
			if (carriageCount % m_horsePerPage != 0)
			{
				carriagePages++;
			}
			if (carriagePages == 0)
			{
				carriagePages = 1;
			}
			pageCount = carriagePages;
			pageText += carriagePages;
			// Integer division truncates -1 / 7 to 0, so the selected2 highlight shows only on
			// road page 0; road 0 uses selected1 in the same way.
			SetActive(GetTrans("selected2"), m_roadPage == m_curGuildIndex / m_guildPerPage);
		}
		else if (m_curGuildIndex == 0)
		{
			titleText = "[ff0e0e]" + TextData.GetText(100959);
			int carriageCount = 0;
			if (m_horses != null)
			{
				carriageCount = m_horses.Count;
			}
			int carriagePages = carriageCount / m_horsePerPage;
			if (carriageCount % m_horsePerPage != 0)
			{
				carriagePages++;
			}
			if (carriagePages == 0)
			{
				carriagePages = 1;
			}
			pageCount = carriagePages;
			pageText += carriagePages;
			SetActive(GetTrans("selected1"), m_roadPage == m_curGuildIndex / m_guildPerPage);
		}
		else
		{
			List<GuildRankInfo> rankList = YunBiaoSys.Instance.GetData().guildRankInfo;
			if (m_curGuildIndex - 2 >= rankList.Count)
			{
				return;
			}
			GuildRankInfo guildRankInfo = rankList[m_curGuildIndex - 2];
			// The page count uses this guild's cached list. If nothing is cached, the label keeps
			// only the current page and pageCount stays at m_curPage + 1, which hides the right
			// arrow.
			List<CarriageInfo> guildCarriageInfo = YunBiaoSys.Instance.GetGuildCarriageInfo(guildRankInfo.id);
			if (guildCarriageInfo != null)
			{
				int carriagePages = guildCarriageInfo.Count / m_horsePerPage;
				if (guildCarriageInfo.Count % m_horsePerPage != 0)
				{
					carriagePages++;
				}
				if (carriagePages == 0)
				{
					carriagePages = 1;
				}
				pageText += carriagePages;
				pageCount = carriagePages;
			}
			if (guildRankInfo.name.Equals(""))
			{
				titleText = "";
			}
			else
			{
				titleText = "<" + guildRankInfo.name + ">";
			}
			// For index 10 on road page 1, the highlight is selected4 (10 % 7 + 1).
			if (m_roadPage == m_curGuildIndex / m_guildPerPage)
			{
				SetActive(GetTrans("selected" + (m_curGuildIndex % m_guildPerPage + 1)));
			}
		}
		// The right arrow shows while more pages follow, and the left arrow shows on every page
		// but the first; each is moved to local y 0 when shown.
		if (m_curPage + 1 < pageCount)
		{
			SetActive(GetTrans("right"));
			Transform rightTrans = GetTrans("right").transform;
			Vector3 rightPos = GetTrans("right").transform.localPosition;
			rightPos.y = 0f;
			rightTrans.localPosition = rightPos;
		}
		else
		{
			SetActive(GetTrans("right"), false);
		}
		if (m_curPage + 1 == 1)
		{
			SetActive(GetTrans("left"), false);
		}
		else
		{
			SetActive(GetTrans("left"));
			Transform leftTrans = GetTrans("left").transform;
			Vector3 leftPos = GetTrans("left").transform.localPosition;
			leftPos.y = 0f;
			leftTrans.localPosition = leftPos;
		}
		SetLabel(titleLabelTrans, titleText);
		SetLabel(pageTrans, pageText);
	}

	/// <summary>
	/// Enables the animator after the delay, so the carriage animations start at staggered times.
	/// </summary>
	private IEnumerator YieldAnimator(Animator anim, float time)
	{
		yield return new WaitForSeconds(time);
		anim.enabled = true;
	}

	private void RefreshRoad_()
	{
		// Draws one carriage page: slot i shows m_horses[m_curPage * 7 + i], and slots past the
		// end of the list are hidden.
		int pageStart = m_curPage * m_horsePerPage;
		int maxRobTimes = (int)ConstantsData.GetValue(80113);
		System.Random random = new System.Random();
		for (int i = 0; i < m_horsePerPage; i++)
		{
			Transform horseTrans = GetTrans(m_horseTrans, "horse" + (i + 1));
			if (m_horses == null || pageStart + i >= m_horses.Count)
			{
				SetActive(horseTrans, false);
				continue;
			}
			CarriageInfo carriageInfo = m_horses[pageStart + i];
			if (carriageInfo == null)
			{
				continue;
			}
			SetActive(horseTrans, true);
			Transform iconTrans = GetTrans(horseTrans, "horse1");
			Animator animator = iconTrans.GetComponentInChildren<Animator>();
			if (animator != null)
			{
				// Each carriage animates at a random speed from 0.5 to 1.4, and a disabled
				// animator is enabled after a random delay of 0 to 0.9 seconds.
				animator.speed = 0.5f + (float)random.Next(10) / 10f;
				if (!animator.enabled)
				{
					int time = random.Next(10);
					StartCoroutine(YieldAnimator(animator, (float)time / 10f));
				}
			}
			Transform vipTrans = GetTrans(horseTrans, "vip");
			Transform nameTrans = GetTrans(horseTrans, "name");
			Transform guildTrans = GetTrans(horseTrans, "guild");
			Transform emptyIconTrans = GetTrans(horseTrans, "ico_kong");
			Transform guardIconTrans = GetTrans(horseTrans, "ico_bao");
			if (carriageInfo.vip == 0)
			{
				SetActive(vipTrans, false);
			}
			else
			{
				SetActive(vipTrans);
				SetLabel(vipTrans, TortaDorTools.AssembleStr("V", carriageInfo.vip));
			}
			string nameColor = string.Empty;
			List<CarriageInfo> guildCarriageInfo = YunBiaoSys.Instance.GetGuildCarriageInfo(0);
			// The name color follows a priority: the player's own carriage gets [06ff00], then one
			// from the player's guild [37c4ff], then one also found in the cached list for road 0
			// [ff0e0e], and [f6b202] for the rest.
			nameColor = ((carriageInfo.rid != CAccMgr.Instance.RID) ? ((!GuildSys.Instance.CheckHasJoinGuild() || GuildSys.Instance.getGuildInfo() == null || GuildSys.Instance.getGuildInfo().id != carriageInfo.gid) ? ((guildCarriageInfo == null || guildCarriageInfo.Find((CarriageInfo info) => info.rid == carriageInfo.rid) == null) ? "[f6b202]" : "[ff0e0e]") : "[37c4ff]") : "[06ff00]");
			SetLabel(nameTrans, nameColor + carriageInfo.name + " [f6b203]Lv." + carriageInfo.level);
			string robColor = "[f6b203]";
			// The rob counter shows remaining robs over the maximum, so 1 of 3 used gives (2/3),
			// and it turns red when none are left. A carriage without a guild name shows an empty
			// guild line.
			if (carriageInfo.grabed_times == maxRobTimes)
			{
				robColor = "[ff0e0e]";
			}
			SetLabel(guildTrans, carriageInfo.guildName.Equals("") ? "" : TortaDorTools.AssembleStr("[37c4ff]<" + carriageInfo.guildName + ">", "  ", robColor + "（", maxRobTimes - carriageInfo.grabed_times, "/", maxRobTimes, ")"));
			// The icon comes from the item entry at carriage_type + 99804, and the status icons
			// are set only when that entry exists.
			ResItem resItem = ResourceSys.Instance.GetEntry<ResItemsList>(carriageInfo.carriage_type + 99804) as ResItem;
			if (resItem != null)
			{
				LoadIcon(iconTrans, resItem.icon);
				bool isProtected = carriageInfo.protect_time - TimerSys.Instance.GetCurrentDateTimeLong() > 0;
				// A robbed-out carriage shows the empty icon and is grayed, which takes priority
				// over protection; a carriage whose protect_time is still ahead of the current
				// time shows the guard icon.
				bool isRobbedOut = maxRobTimes <= carriageInfo.grabed_times;
				if (isRobbedOut)
				{
					SetActive(guardIconTrans, false);
					SetActive(emptyIconTrans);
				}
				else if (isProtected)
				{
					SetActive(guardIconTrans);
					SetActive(emptyIconTrans, false);
				}
				else
				{
					SetActive(guardIconTrans, false);
					SetActive(emptyIconTrans, false);
				}
				if (iconTrans.GetComponent<UIWidget>() != null)
				{
					SetGray(iconTrans.GetComponent<UIWidget>(), isRobbedOut);
				}
			}
		}
		RefreshRoldTitle();
	}

	private void RefreshStartBtn()
	{
		// While the player's own escort runs, UpdatePerSecond takes over the timer label.
		// Otherwise the label shows either a reward prompt with its effect or the idle text, and
		// the progress bar is hidden.
		if (YunBiaoSys.Instance.CheckIsSelfYunBiao())
		{
			m_canCountDown = true;
			SetActive(GetTrans(m_countdownTrans, "fx_yayunlingjiang_tishi"), false);
		}
		else
		{
			if (YunBiaoSys.Instance.CheckHasAward())
			{
				SetActive(GetTrans(m_countdownTrans, "fx_yayunlingjiang_tishi"));
				SetLabel(m_countdownTrans, TextData.GetText(100909));
			}
			else
			{
				SetLabel(m_countdownTrans, TextData.GetText(100907));
				SetActive(GetTrans(m_countdownTrans, "fx_yayunlingjiang_tishi"), false);
			}
			m_canCountDown = false;
			SetActive(m_progressTrans, false);
		}
		if (YunBiaoSys.Instance.GetData() != null)
		{
			// The start icon follows the carriage type in the escort data.
			SetSprite(GetTrans(GetTrans("start"), "ico"), YunBiaoSys.Instance.GetHorseItem(YunBiaoSys.Instance.GetData().carriage_type).icon1);
		}
		RefreshEscortTime();
	}

	private void RefreshEscortTime()
	{
		SCGuildEscortDataRsp data = YunBiaoSys.Instance.GetData();
		if (data != null)
		{
			SetLabel(GetTrans("qiangjie_left_times"), TextData.GetText(100920, YunBiaoSys.Instance.MyRobTime.ToString()));
			SetLabel(GetTrans("yayun_left_times"), TextData.GetText(100919, YunBiaoSys.Instance.YaYunTime.ToString()));
			if (YunBiaoSys.Instance.CheckIsSelfYunBiao())
			{
				SetActive(GetTrans("my_left_times"));
				// Remaining robs of the player's own carriage: if 80113 gives 3 and grabed_times
				// is 1, the label shows 2/3.
				int leftRobTimes = (int)ConstantsData.GetValue(80113) - data.grabed_times;
				SetLabel(GetTrans("my_left_times"), TortaDorTools.AssembleStr(TextData.GetText(100977) + ":", "[f6b202]", leftRobTimes, "[ffe1ad]/", (int)ConstantsData.GetValue(80113), "[-]"));
			}
			else
			{
				SetActive(GetTrans("my_left_times"), false);
			}
		}
	}

	private void RefreshGuanDaoBtns()
	{
		// Resets the road list to collapsed with its open button visible.
		SetActive(m_guandaoTrans, false);
		SetActive(m_guandaoBtnTrans);
	}

	private void RefreshGuanDao()
	{
		SCGuildEscortDataRsp data = YunBiaoSys.Instance.GetData();
		if (data == null)
		{
			return;
		}
		List<GuildRankInfo> guildRankInfo = data.guildRankInfo;
		for (int i = 0; i < m_guildPerPage; i++)
		{
			Transform roadTrans = GetTrans(m_guandaoTrans, "road" + (i + 1));
			int roadIndex = m_roadPage * m_guildPerPage + i;
			SetActive(roadTrans);
			// On road page 0, slots 0 and 1 hand over to the fixed-road buttons road0 and road-1,
			// and their own slot transforms are hidden.
			if (roadIndex == 0)
			{
				SetActive(GetTrans(m_guandaoTrans, "road0"));
				SetActive(roadTrans, false);
				SetLabel(GetTrans(m_guandaoTrans, "road0"), "[ff0e0e]" + TextData.GetText(100959));
				continue;
			}
			if (roadIndex == 1)
			{
				SetActive(GetTrans(m_guandaoTrans, "road-1"));
				SetLabel(GetTrans(m_guandaoTrans, "road-1"), "[f6b202]" + TextData.GetText(100910));
				SetActive(roadTrans, false);
				continue;
			}
			// Slot roadIndex shows guild roadIndex - 2, so it is hidden once roadIndex - 2 reaches the guild count.
			// For example, with 3 guilds, roadIndex 2 to 4 are shown.
			if (guildRankInfo == null || guildRankInfo.Count + 1 < roadIndex)
			{
				SetActive(roadTrans, false);
				continue;
			}
			// Reached only on later pages, because slot 0 of page 0 is a fixed road; there the
			// fixed-road buttons are hidden and the rank fields are shown.
			if (i == 0)
			{
				SetActive(GetTrans(m_guandaoTrans, "road0"), false);
				SetActive(GetTrans(m_guandaoTrans, "road-1"), false);
				SetActive(GetTrans(roadTrans, "rank"));
				SetActive(GetTrans(roadTrans, "mun"));
			}
			// Slot roadIndex lists guildRankInfo[roadIndex - 2] with its name and rank.
			GuildRankInfo rankInfo = guildRankInfo[roadIndex - 2];
			SetLabel(GetTrans(roadTrans, "guildname"), "<" + rankInfo.name + ">");
			SetLabel(GetTrans(roadTrans, "mun"), rankInfo.rank);
		}
		// The title is redrawn so the road highlight follows the new road page.
		RefreshRoldTitle();
	}

	private void SetBGMove(bool move)
	{
		// Turns the scrolling of every UVController on the background and its children on or off
		// together.
		UVController bgController = m_bgTrans.GetComponent<UVController>();
		if (bgController != null)
		{
			bgController.enabled = move;
		}
		UVController[] childControllers = m_bgTrans.GetComponentsInChildren<UVController>();
		if (childControllers == null)
		{
			return;
		}
		for (int i = 0; i < childControllers.Length; i++)
		{
			childControllers[i].enabled = move;
		}
	}

	protected override void UpdatePerSecond()
	{
		base.UpdatePerSecond();
		if (m_canCountDown)
		{
			long yunBiaoLeftTime = YunBiaoSys.Instance.GetYunBiaoLeftTime();
			if (yunBiaoLeftTime > 0)
			{
				// The bar fills by the remaining time divided by the value for 80111, so 1800 left
				// out of 3600 gives 0.5.
				float fillBalance = (float)yunBiaoLeftTime / ConstantsData.GetValue(80111);
				SetActive(m_progressTrans);
				SetFillSprite(m_progressTrans, fillBalance);
				SetLabel(m_countdownTrans, TortaDorTools.GetTimeStrHourMinSec(yunBiaoLeftTime));
			}
			else
			{
				// When the time reaches zero, the countdown stops and the whole window is rebuilt
				// from current data.
				m_canCountDown = false;
				SetActive(m_progressTrans, false);
				InitWindowDetail();
			}
		}
		// The counter passes 10 on the eleventh call, so the road and start button are redrawn
		// every 11 calls, requesting carriage data when the cache is empty.
		m_tenSec++;
		if (m_tenSec > 10)
		{
			m_tenSec = 0;
			RefreshRoad();
			RefreshStartBtn();
		}
	}
}
