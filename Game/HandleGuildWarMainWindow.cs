/*
 * Drives the guild war main window: it reads war status and result snapshots from CGuildWarSys and
 * shows a step title bar, a countdown and one main panel chosen by the status. InitWindowDetail is
 * the rebuild path. It runs on open, on the war system's refresh event once m_isInitFinish is set,
 * and on some clicks. It builds the banner and titles, takes the data snapshots, then refreshes
 * the top steps, the time title and the main panel, in that order. A static flag swaps the
 * snapshots for last week's data and treats the war as finished. While rows are drawn, name labels
 * are mapped to guild ids in four dictionaries, which HandleWidgetClick checks before it
 * dispatches buttons and step titles by object name; the countdown runs through InvokeRepeating at
 * a rate that shrinks as the target nears.
 */
using tortador;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// InitWindow and CreateWindow call the TopBarRoot base first. HandleWidgetClick calls the base
/// before its own dispatch, except for the back_btn press that only leaves the zhankuangBtn view.
/// </summary>
public class HandleGuildWarMainWindow : TopBarRoot
{
	/// <summary>
	/// This is the 1-based position of the player's guild in the siege rank list, or -1 when the
	/// list is null or lacks the guild. GetSelfRank resets it on every data pass. A value above 0
	/// shows the rank line and, in the normal pair view, the damage rank button.
	/// </summary>
	private int m_selfCityWarRank = -1;
	/// <summary>
	/// This gates the GuildWarStatus_RefreshMainUI handler. It is false while the window is closed
	/// or being built, and true once the first InitWindowDetail after opening has finished.
	/// </summary>
	private bool m_isInitFinish;
	private Vector2 m_titleScrollViewScale = new Vector2(0f, 0f);
	/// <summary>
	/// These hold the per-turn duel status for turns 1 to 5, taken from GetDuelStatusByTurn for the
	/// current or last week. A null turn makes the result panels build their rows from
	/// m_PKWarAllRes instead.
	/// </summary>
	private GWarDuelTurnStatus m_PKWar1Res;
	private GWarDuelTurnStatus m_PKWar2Res;
	private GWarDuelTurnStatus m_PKWar3Res;
	private GWarDuelTurnStatus m_PKWar4Res;
	private GWarDuelTurnStatus m_PKWar5Res;
	/// <summary>
	/// This is the final ranking of the whole duel stage. It feeds the all-end panel, and it is the
	/// source of the fallback rows when a turn status is null.
	/// </summary>
	private SCGWarDuelResult m_PKWarAllRes;
	/// <summary>
	/// These are the finalists shown by the picked-guild scroll view. A null finalist snapshot is
	/// replaced by an empty list. SetPickGuildLabel reads the list by row index, so its order after
	/// sorting is the display order.
	/// </summary>
	private List<GWarDuelFinalistItem> m_cityWarRes;
	private TortaDorScollView m_titleScrollView;
	private GameObject m_titleScrollViewItem;
	private List<Transform> m_titleScrollTransLs;
	private TortaDorScollView m_pickedGuildScorllView;
	private GameObject m_pickedGuildScorllViewItem;
	private List<Transform> m_pickedGuildScrollTransLs;
	private Vector2 m_pickedGuildScorllViewScale = new Vector2(198f, 80f);
	/// <summary>
	/// These are the title text ids for the four steps of a war that is not inter-server. The array
	/// length sets how many step titles the title bar creates.
	/// </summary>
	private int[] m_text_ids_ogw = new int[4]
	{
		160026,
		160027,
		160028,
		160029
	};
	/// <summary>
	/// These are the title text ids for the seven inter-server steps. SetInterSerPairRes computes
	/// 190001 + war_index instead of indexing this array, so its text matches the entry at index
	/// war_index only while these ids stay consecutive.
	/// </summary>
	private int[] m_text_ids_igw = new int[7]
	{
		190001,
		190002,
		190003,
		190004,
		190005,
		190006,
		190007
	};
	/// <summary>
	/// This points at one of the two arrays above, and InitTitleScrollView sets it before building
	/// titles. SetTitleLabel, UpdateStepSelectUI and the PK wait countdown all index it, so it must
	/// be set before any of them runs.
	/// </summary>
	private int[] m_text_ids_curr;
	/// <summary>
	/// This flag is static, so SetShowType can set it before the window opens and the value
	/// outlives the window. While it is true, the snapshot readers take the last-week fields and
	/// InitWindowDetail forces the status to AllEnd.
	/// </summary>
	private static bool m_showLastWeekRes;
	private Transform m_ruleTrans;
	private Transform m_cityWarResultTrans;
	private Transform m_guildPKWar1EndTrans;
	private Transform m_guildPKWar2EndTrans;
	private Transform m_guildPKWarAllEndTrans;
	private Transform m_fightBtnTrans;
	private Transform m_InPKWarTrans;
	private Transform m_normalCDTrans;
	private Transform m_leftTitleTrans;
	private Transform m_centerTitleTran;
	private Transform m_citWarResTrans;
	private Transform m_finalListTrans;
	private Transform m_interSerDuelPair;
	private TortaDorScollView m_ruleDescScr;
	/// <summary>
	/// This is the coloured text placed before the countdown digits. DoTimeTitleRefresh and
	/// UpdatePkWarCountTime set it together with m_countDownDestTime.
	/// </summary>
	private string m_countDownPrix = "";
	private TimeSpan m_countTime;
	private DateTime m_countDownDestTime;
	/// <summary>
	/// This is the current repeat interval of UpdateCountTime in seconds: 3600, 60 or 1, or 0 when
	/// no repeating call is scheduled.
	/// </summary>
	private float m_countSpeed;
	/// <summary>
	/// This holds one reached flag per title, 1 or 0. SetStepActive writes it and
	/// UpdateStepSelectUI reads it back, which lets a step click move the highlight without
	/// recomputing which steps are reached.
	/// </summary>
	private int[] m_stepStatus = new int[7];
	/// <summary>
	/// This is the step value last given to SetStepActive. ShowStepResult compares a clicked step
	/// with it and rebuilds the whole window when they match. It can exceed the title count, as
	/// with 8 in the inter-server AllEnd state.
	/// </summary>
	private int m_nowStep;
	private Transform m_countDownTrans;
	private string m_preInPkWarGuildItem = "guildInPkWarItem";
	private Vector2 m_InPkWarItemBox = new Vector2(198f, 78f);
	private TortaDorLimitScrollView m_InPkWarGuildSrc;
	/// <summary>
	/// This maps a finalist row transform to its guild id. SetPickGuildLabel fills it, it is
	/// cleared before the finalist list is redrawn, and HandleWidgetClick checks it first when
	/// something is clicked.
	/// </summary>
	private Dictionary<Transform, int> m_cityWarFinalListDic = new Dictionary<Transform, int>();
	/// <summary>
	/// This maps a pair name label to its guild id. SPkWarPairItem fills it for both sides of each
	/// pair it draws.
	/// </summary>
	private Dictionary<Transform, int> m_CityResGIDDic = new Dictionary<Transform, int>();
	private TortaDorLimitScrollView m_PK1ResScrL;
	private TortaDorLimitScrollView m_PK1ResScrR;
	private Vector2 m_PK1ResItemBox = new Vector2(360f, 70f);
	private string m_PK1ResItemName = "guildwar_res_item";
	/// <summary>
	/// This maps a result name label to its guild id. SetPKWarResItem fills it, and RefreshPKWar
	/// clears it before a non-participant's result view is drawn.
	/// </summary>
	private Dictionary<Transform, int> m_pkResGIDDic = new Dictionary<Transform, int>();
	private int m_nowPKTurn;
	/// <summary>
	/// These are the rows for the left and right turn-1 result scroll views. The item callbacks
	/// read them by index at draw time, so they must be filled before InitItemCount is called.
	/// </summary>
	private List<GWarDuelGropTurnPairStatus> m_resLeftStatusList = new List<GWarDuelGropTurnPairStatus>();
	private List<GWarDuelGropTurnPairStatus> m_resRightStatusList = new List<GWarDuelGropTurnPairStatus>();
	/// <summary>
	/// These are the rows for the inter-server result list. SetInterSerPairRes clears and rebuilds
	/// them on each call.
	/// </summary>
	private List<GWarDuelGropTurnPairStatus> m_resISGWStatusList = new List<GWarDuelGropTurnPairStatus>();
	/// <summary>
	/// This single scroll view under inter_service_duel_pair is shared by the inter-server pair
	/// view and the inter-server result view. CheckInitISGWScrollview creates it on first use.
	/// </summary>
	private TortaDorScollView m_isgw_scrollview;
	/// <summary>
	/// This scroll view lists final ranks beyond the fourth. It is created the first time at least
	/// one such row exists.
	/// </summary>
	private TortaDorLimitScrollView m_GuildAllResScrElse;
	private Vector2 m_vecElseBox = new Vector2(386f, 100f);
	private string m_prefabNameElse = "guildWarEndItem";
	/// <summary>
	/// This maps a name label to its guild id for the final ranking, and RefreshAllEnd creates it.
	/// It stays null until the AllEnd view is first drawn, which is why HandleWidgetClick checks it
	/// for null.
	/// </summary>
	private Dictionary<Transform, int> m_infoTransDic;
	/// <summary>
	/// This is true after a non-participant presses zhankuangBtn during the PK turns, and
	/// RefreshPKWar then shows the pairs instead of earlier results. Any click and closing the
	/// window clear it.
	/// </summary>
	private bool m_bClickSeeRealStatus;

	/// <summary>
	/// With open true, the window is built. With open false, red-point updates are pushed,
	/// SendGuildWarLeftTime is called and the countdown is stopped.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
			// The refresh event handler ignores events until this is set back to true. Without
			// that, a refresh could fire while the window is still being built.
			m_isInitFinish = false;
			InitTopBar();
			CGuildWarSys.Instance.UpdateGuildWar();
			// Passing false marks this as the first build after opening, which is the only build
			// that may reopen the guess page.
			InitWindowDetail(false);
			m_isInitFinish = true;
			// This asks for fresh data only when the window was not opened by the war system and
			// is not showing last week. The flag is then cleared, so the next plain open asks
			// again.
			if (!CGuildWarSys.Instance.m_OpenMainWindow && !m_showLastWeekRes)
			{
				CGuildWarSys.Instance.ReUINetDataReq(null);
			}
			CGuildWarSys.Instance.m_OpenMainWindow = false;
		}
		else
		{
			// The guild red-point event goes out at once, while the main-city red-point event
			// carries the result of GuildSys's red-point check.
			m_eventSystem.AddEventNow(EEventType.UI_Msg_handleRedPointOfGongHui);
			CGuildWarSys.Instance.SendGuildWarLeftTime();
			m_eventSystem.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, GuildSys.Instance.CheckGuildRedPoint());
			CloseWindowDetail();
		}
	}

	/// <summary>
	/// This setter and the getter below work on the static flag, so other code can choose current
	/// or last-week results before the window opens.
	/// </summary>
	public static void SetShowType(bool bShowLastWeek)
	{
		m_showLastWeekRes = bShowLastWeek;
	}

	public static bool GetShowType()
	{
		return m_showLastWeekRes;
	}

	/// <summary>
	/// This takes the rank, finalist and PK result snapshots that the panel builders read.
	/// InitWindowDetail calls it after the title bar is built and before any panel, so each rebuild
	/// draws from data read in the same pass.
	/// </summary>
	private void RefreshWinData()
	{
		if (CGuildWarSys.Instance == null)
		{
			CGuildWarSys cGuildWarSys = new CGuildWarSys();
			cGuildWarSys.Init();
		}
		GetSelfRank();
		GetCityWarResult();
		GetPKWarResult();
	}

	/// <summary>
	/// The scan does not stop at a match, so if the guild id appeared twice the later position
	/// would win. For example, a match at index 2 gives rank 3.
	/// </summary>
	private void GetSelfRank()
	{
		m_selfCityWarRank = -1;
		SCGWarSiegeGRank sCGWarSiegeGRank = CGuildWarSys.Instance.m_cityWarGuildRank;
		if (m_showLastWeekRes)
		{
			sCGWarSiegeGRank = CGuildWarSys.Instance.m_cityWarGuildRank_last;
		}
		if (sCGWarSiegeGRank != null)
		{
			for (int i = 0; i < sCGWarSiegeGRank.items.Count; i++)
			{
				if (GuildSys.Instance.m_data.m_guildID == sCGWarSiegeGRank.items[i].gid)
				{
					m_selfCityWarRank = i + 1;
				}
			}
		}
	}

	/// <summary>
	/// A null snapshot is replaced by an empty list, so the Count read in InitPickedGuildScrollView
	/// does not meet a null snapshot.
	/// </summary>
	private void GetCityWarResult()
	{
		SCGWarDuelFinalist sCGWarDuelFinalist = CGuildWarSys.Instance.m_cityWarFinalList;
		if (m_showLastWeekRes)
		{
			sCGWarDuelFinalist = CGuildWarSys.Instance.m_cityWarFinalList_last;
		}
		if (sCGWarDuelFinalist != null)
		{
			m_cityWarRes = sCGWarDuelFinalist.finalist;
		}
		else
		{
			m_cityWarRes = new List<GWarDuelFinalistItem>();
		}
	}

	/// <summary>
	/// Turns 1 to 5 are fetched with the same last-week flag, and the final ranking is swapped to
	/// its last-week field in the same way.
	/// </summary>
	private void GetPKWarResult()
	{
		m_PKWar1Res = CGuildWarSys.Instance.GetDuelStatusByTurn(1, m_showLastWeekRes);
		m_PKWar2Res = CGuildWarSys.Instance.GetDuelStatusByTurn(2, m_showLastWeekRes);
		m_PKWar3Res = CGuildWarSys.Instance.GetDuelStatusByTurn(3, m_showLastWeekRes);
		m_PKWar4Res = CGuildWarSys.Instance.GetDuelStatusByTurn(4, m_showLastWeekRes);
		m_PKWar5Res = CGuildWarSys.Instance.GetDuelStatusByTurn(5, m_showLastWeekRes);
		m_PKWarAllRes = CGuildWarSys.Instance.m_gwDuelResult;
		if (m_showLastWeekRes)
		{
			m_PKWarAllRes = CGuildWarSys.Instance.m_gwDuelResult_last;
		}
	}

	/// <summary>
	/// An m_countSpeed of 0 means no repeating call is scheduled, so CancelInvoke is needed only
	/// when it is non-zero. Clearing m_isInitFinish makes refresh events ignored while the window
	/// is closed. Clearing m_bClickSeeRealStatus makes the next open start in the normal view.
	/// </summary>
	private void CloseWindowDetail()
	{
		if (m_countSpeed != 0f)
		{
			m_countSpeed = 0f;
			CancelInvoke("UpdateCountTime");
		}
		m_isInitFinish = false;
		m_bClickSeeRealStatus = false;
	}

	/// <summary>
	/// This registers the refresh and guess-button handlers. The refresh handler relies on
	/// m_isInitFinish to ignore events while the window is closed or mid-build.
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();
		m_eventSystem.AddHander(EEventType.GuildWarStatus_RefreshMainUI, delegate
		{
			if (m_isInitFinish)
			{
				InitWindowDetail();
			}
		});
		m_eventSystem.AddHander(EEventType.GuildWar_DisableGuessBtn, delegate
		{
			SetGuessBtn();
		});
		// Every Refresh method and DefaultUIActive read the transforms cached here, so this must
		// run before the first InitWindowDetail.
		GetUITransforms();
		// These are the template items for the title and finalist scroll views, taken from
		// item_root.
		m_titleScrollViewItem = GetTrans("item_root/step_item").gameObject;
		m_pickedGuildScorllViewItem = GetTrans("item_root/guildInPkWarItem").gameObject;
		SetLabelVN("GuessBtn/gonna_guess/Label", 500173);
		SetLabelVN("GuessResultBtn/Label", 500154);
		SetLabelVN("GuessBtn/guessed/Label", 500153);
	}

	/// <summary>
	/// This is the title scroll view callback for each index. With four titles, index 3 is the
	/// last, so its arrow is hidden and the item is named step_item_4.
	/// </summary>
	private void SetTitleLabel(Transform trans, int key_index, int index)
	{
		if (index == m_text_ids_curr.Length - 1)
		{
			SetActive(GetTrans(trans, "arrow_item"), active: false);
		}
		else
		{
			SetActive(GetTrans(trans, "arrow_item"), active: true);
		}
		// This name is what the click handler switches on to open that step.
		trans.name = "step_item_" + (index + 1);
		SetLabel(GetTrans(trans, "Label"), TextData.GetText(m_text_ids_curr[index]));
	}

	/// <summary>
	/// This finalist list callback runs per row with the row's index into m_cityWarRes. The row
	/// matching the player's guild id gets the bgMine background, and inter-server rows add the
	/// zname on a second line.
	/// </summary>
	private void SetPickGuildLabel(Transform trans, int key_index, int index)
	{
		SetActive(trans, active: true);
		SetActive(GetTrans(trans, "inPk"), active: false);
		int orderNo = index + 1;
		if (m_cityWarRes[index].gid == GuildSys.Instance.m_data.m_guildID)
		{
			SetActive(GetTrans(trans, "bgNormal"), active: false);
			SetActive(GetTrans(trans, "bgMine"), active: true);
		}
		else
		{
			SetActive(GetTrans(trans, "bgNormal"), active: true);
			SetActive(GetTrans(trans, "bgMine"), active: false);
		}
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(GetTrans(trans, "label"), orderNo + "." + m_cityWarRes[index].name + "\n" + m_cityWarRes[index].zname);
		}
		else
		{
			SetLabel(GetTrans(trans, "label"), orderNo + "." + m_cityWarRes[index].name);
		}
		// A row transform may already be mapped from an earlier draw, so the old entry is removed
		// first, because Dictionary.Add throws on a duplicate key. A gid of 0 or less leaves the
		// row unmapped, so clicking it opens nothing.
		if (m_cityWarFinalListDic.ContainsKey(trans))
		{
			m_cityWarFinalListDic.Remove(trans);
		}
		if (m_cityWarRes[index].gid > 0)
		{
			m_cityWarFinalListDic.Add(trans, m_cityWarRes[index].gid);
		}
	}

	protected override void OnFucus()
	{
		base.OnFucus();
	}

	/// <summary>
	/// The fight button is shown with its label here. DefaultUIActive hides it on every main
	/// refresh, and each Refresh method decides whether to show it again.
	/// </summary>
	private void GetUITransforms()
	{
		m_ruleTrans = GetTrans("rule");
		m_cityWarResultTrans = GetTrans("cityWarResult");
		m_guildPKWar1EndTrans = GetTrans("solo_club");
		m_guildPKWar2EndTrans = GetTrans("solo_club2");
		m_guildPKWarAllEndTrans = GetTrans("bigfighting_club");
		m_InPKWarTrans = GetTrans("title_In");
		m_normalCDTrans = GetTrans("normalCD");
		m_countDownTrans = GetTrans(m_normalCDTrans, "countdown");
		m_leftTitleTrans = GetTrans("leftTitle");
		m_centerTitleTran = GetTrans("centerTips");
		m_citWarResTrans = GetTrans("cityWarRes");
		m_fightBtnTrans = GetTrans("fight_btn");
		m_finalListTrans = GetTrans("cityWarFinalList");
		m_interSerDuelPair = GetTrans("inter_service_duel_pair");
		SetActive(m_fightBtnTrans, active: true);
		SetLabel(GetTrans(m_fightBtnTrans, "Label"), TextData.GetText(160025));
		SetLabel(GetTrans(GetTrans("zhankuangBtn"), "Label"), TextData.GetText(160033));
	}

	/// <summary>
	/// This shows the rules panel and sets its title for the war type. The rules text lives in a
	/// one-item scroll view built on the first call. Later calls only redraw that item, and the
	/// callback picks the inter-server or normal text on each draw.
	/// </summary>
	private void SetRuleDetail()
	{
		SetActive(m_ruleTrans, active: true);
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(GetTrans(m_ruleTrans, "title1"), TextData.GetText(190020));
		}
		else
		{
			SetLabel(GetTrans(m_ruleTrans, "title1"), TextData.GetText(160024));
		}
		if (m_ruleDescScr == null)
		{
			GameObject ruleLabelItem = GetTrans(m_ruleTrans, "label").gameObject;
			m_ruleDescScr = new TortaDorScollView(GetTrans(m_ruleTrans, "ruleScrRoot"), ruleLabelItem, new Vector2(0f, 10f), ScrollViewDirection.SVD_Vertical, 1, delegate(Transform trans, int keyIndex, int index)
			{
				SetActive(trans, active: true);
				if (CGuildWarSys.Instance.GetIsISGuildWar())
				{
					SetLabel(trans, TextData.GetText(190013));
				}
				else
				{
					SetLabel(trans, TextData.GetText(160020));
				}
			}, null, true, 0);
			m_ruleDescScr.m_layerGetType = TortaDorScollView.LayerGetType.useNgui;
			m_ruleDescScr.m_hasShowd = false;
			// In SMT builds using English or Thai, the inner ruleScrRoot is moved to x = -275 and
			// keeps its y and z. This happens only when the scroll view is first built.
			if (LocalSys.Instance.IsSMT() && (LocalSys.Instance.Language == EnumLocalLanguage.en || LocalSys.Instance.Language == EnumLocalLanguage.th))
			{
				Transform ruleScrRootTrans = GetTrans(GetTrans(m_ruleTrans, "ruleScrRoot"), "ruleScrRoot");
				Vector3 localPosition = ruleScrRootTrans.localPosition;
				ruleScrRootTrans.localPosition = new Vector3(-275f, localPosition.y, localPosition.z);
			}
		}
		m_ruleDescScr.GetScrollView(1, true, 0);
	}

	/// <summary>
	/// The title bar is built once, and later calls only reset its camera. The text id array is
	/// chosen on every call, so the title count follows the current war type: 7 for inter-server
	/// and 4 otherwise. m_titleScrollTransLs holds the titles that SetStepActive and
	/// UpdateStepSelectUI loop over.
	/// </summary>
	private void InitTitleScrollView()
	{
		if (m_titleScrollView == null)
		{
			m_titleScrollView = new TortaDorScollView(GetTrans("top_root/title_scroll_root"), m_titleScrollViewItem, m_titleScrollViewScale, ScrollViewDirection.SVD_Horizontal, 1, SetTitleLabel, null, true, 0);
			if (m_titleScrollView != null)
			{
				m_titleScrollView.m_layerGetType = TortaDorScollView.LayerGetType.useNgui;
				m_titleScrollView.m_hasShowd = false;
			}
		}
		else
		{
			m_titleScrollView.ResetCameraPos();
		}
		int titleCount = 0;
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			titleCount = m_text_ids_igw.Length;
			m_text_ids_curr = m_text_ids_igw;
		}
		else
		{
			titleCount = m_text_ids_ogw.Length;
			m_text_ids_curr = m_text_ids_ogw;
		}
		m_titleScrollTransLs = m_titleScrollView.GetScrollView(titleCount, false, 0);
	}

	/// <summary>
	/// This is built once with four columns. Each call redraws it with one row per finalist, and
	/// SetPickGuildLabel fills the rows.
	/// </summary>
	private void InitPickedGuildScrollView()
	{
		if (m_pickedGuildScorllView == null)
		{
			m_pickedGuildScorllView = new TortaDorScollView(GetTrans("cityWarFinalList/scroll_view_root"), m_pickedGuildScorllViewItem, m_pickedGuildScorllViewScale, ScrollViewDirection.SVD_Vertical, 4, SetPickGuildLabel, null, false, 0);
			m_pickedGuildScorllView.m_layerGetType = TortaDorScollView.LayerGetType.useNgui;
			m_pickedGuildScorllView.m_hasShowd = false;
		}
		m_pickedGuildScrollTransLs = m_pickedGuildScorllView.GetScrollView(m_cityWarRes.Count, false, 0);
	}

	/// <summary>
	/// This picks the inter_service or the normal child under banner_root, depending on the war
	/// type.
	/// </summary>
	private void InitBanner()
	{
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			ShowChild(GetTrans("top_root/banner_root"), "inter_service");
		}
		else
		{
			ShowChild(GetTrans("top_root/banner_root"), "normal");
		}
	}

	/// <summary>
	/// This rebuilds the whole window. InitTitleScrollView must come before DoWindowTopUIRefresh,
	/// because SetStepActive loops over its title transforms. RefreshWinData must come before the
	/// panels, because they read its snapshots. is_refresh is false only on the first build after
	/// opening.
	/// </summary>
	private void InitWindowDetail(bool is_refresh = true)
	{
		InitBanner();
		InitTitleScrollView();
		RefreshWinData();
		SetRuleDetail();
		CGuildWarSys.GuildWarStatus guildWarStatus = CGuildWarSys.Instance.GetGuildWarStatus();
		if (m_showLastWeekRes)
		{
			// Last week's results are always shown as a finished season, whatever stage the
			// current week is in.
			guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_AllEnd;
		}
		DoWindowTopUIRefresh(guildWarStatus);
		DoTimeTitleRefresh(guildWarStatus);
		// A guild not in the PK stage does not get the round view once PK turns have begun. It
		// sees the city-war-end screen instead. This happens only after the top bar and time title
		// were built from the real status, so those still show the current round.
		if (CGuildWarSys.Instance.m_isSelfInPkWar != 1 && guildWarStatus >= CGuildWarSys.GuildWarStatus.GuildWar_PKWar1 && guildWarStatus != CGuildWarSys.GuildWarStatus.GuildWar_AllEnd && !m_showLastWeekRes)
		{
			guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd;
		}
		DoWindowMainUIRefresh(guildWarStatus);
		// Any status at or past GuildWar_End hides the countdown and shows the season-over
		// caption. This overrides whatever the time title set above.
		if (guildWarStatus >= CGuildWarSys.GuildWarStatus.GuildWar_End)
		{
			SetActive(m_normalCDTrans, active: false);
			SetActive(m_centerTitleTran, active: true);
			if (CGuildWarSys.Instance.GetIsISGuildWar())
			{
				SetLabel(m_centerTitleTran, "[ffff00]" + TextData.GetText(190033));
			}
			else
			{
				SetLabel(m_centerTitleTran, "[ffff00]" + TextData.GetText(160036));
			}
		}
		// The guess page is only reopened on the first build when the window opens. On refresh
		// events it is skipped, so the player's current view is not replaced.
		if (CGuildWarSys.Instance.CheckShowGuessPage() && !is_refresh)
		{
			ShowStepResult(m_nowStep);
		}
	}

	/// <summary>
	/// The status is mapped to two numbers, which are passed to SetStepActive as (stepSelect,
	/// step). For example, CityWarEnd with the guild in the PK stage calls SetStepActive(2, 1), so
	/// titles 1 and 2 are reached and title 1 is highlighted. Normal AllEnd calls SetStepActive(5,
	/// 4), so all four titles are reached and title 4 is highlighted. GuildWar_None keeps 0 and -1,
	/// so no title is reached.
	/// </summary>
	private void DoWindowTopUIRefresh(CGuildWarSys.GuildWarStatus winStatus)
	{
		int stepSelect = 0;
		int step = -1;
		int selfInPkWar = CGuildWarSys.Instance.m_isSelfInPkWar;
		// In last-week views, the war system is asked whether the guild was in the PK stage for
		// this status, and the current flag is not read.
		if (m_showLastWeekRes)
		{
			selfInPkWar = CGuildWarSys.Instance.GetLastIsSelfInPkWar(winStatus);
		}
		switch (winStatus)
		{
		case CGuildWarSys.GuildWarStatus.GuildWar_WaitCityWar:
			stepSelect = 0;
			step = 0;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PrepareCityWar:
			stepSelect = 1;
			step = 1;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_CityWar:
			stepSelect = 1;
			step = 1;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd:
			stepSelect = 1;
			step = 1;
			if (selfInPkWar == 1)
			{
				stepSelect = 2;
			}
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_WaitPKWar:
			// In an inter-server war whose finalists are not known yet, the bar stays on step 1
			// even while waiting for PK.
			if (CGuildWarSys.Instance.GetIsISGuildWar() && CGuildWarSys.Instance.CheckBeforeISGWGetInPKFinallist())
			{
				stepSelect = 1;
				step = 1;
			}
			else
			{
				stepSelect = 2;
				step = 2;
			}
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PreparePkWar:
			stepSelect = 2;
			step = 2;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar1:
			stepSelect = 2;
			step = 2;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar2:
			stepSelect = 3;
			step = 3;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar3:
			stepSelect = 4;
			step = 4;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar4:
			stepSelect = 5;
			step = 5;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar5:
			stepSelect = 6;
			step = 6;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar6:
			stepSelect = 7;
			step = 7;
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_AllEnd:
			if (CGuildWarSys.Instance.GetIsISGuildWar())
			{
				stepSelect = 8;
				step = 7;
			}
			else
			{
				stepSelect = 5;
				step = 4;
			}
			break;
		}
		SetStepActive(stepSelect, step);
	}

	/// <summary>
	/// This sets the countdown prefix and target for the status and starts ticking through
	/// SelectCountDownSpeed, or hides the countdown and shows a centre caption. PK turns hand the
	/// countdown to UpdatePkWarCountTime, starting at sub-step 1.
	/// </summary>
	private void DoTimeTitleRefresh(CGuildWarSys.GuildWarStatus winStatus)
	{
		switch (winStatus)
		{
		case CGuildWarSys.GuildWarStatus.GuildWar_WaitCityWar:
			SetActive(m_normalCDTrans, active: true);
			SetActive(m_centerTitleTran, active: false);
			m_countDownPrix = "[05d300]" + TextData.GetText(160030);
			m_countDownDestTime = CGuildWarSys.Instance.GetThisWeekCityWarDate();
			SelectCountDownSpeed();
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PrepareCityWar:
			SetActive(m_normalCDTrans, active: true);
			SetActive(m_centerTitleTran, active: false);
			m_countDownPrix = "[05d300]" + TextData.GetText(160030);
			m_countDownDestTime = CGuildWarSys.Instance.GetThisWeekCityWarDate();
			SelectCountDownSpeed();
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_CityWar:
			SetActive(m_normalCDTrans, active: true);
			SetActive(m_centerTitleTran, active: false);
			m_countDownPrix = "[ff0f0f]" + TextData.GetText(160031);
			if (CGuildWarSys.Instance.GetIsISGuildWar())
			{
				SetLabel(m_leftTitleTrans, TextData.GetText(190020));
			}
			else
			{
				SetLabel(m_leftTitleTrans, TextData.GetText(160024));
			}
			m_countDownDestTime = CGuildWarSys.Instance.GetThisWeekCityWarEndDate();
			SelectCountDownSpeed();
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd:
			SetActive(m_normalCDTrans, active: false);
			SetActive(m_centerTitleTran, active: true);
			SetLabel(m_centerTitleTran, "[05d300]" + TextData.GetText(160032));
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_WaitPKWar:
		case CGuildWarSys.GuildWarStatus.GuildWar_PreparePkWar:
			SetActive(m_normalCDTrans, active: true);
			SetActive(m_centerTitleTran, active: false);
			if (CGuildWarSys.Instance.GetIsISGuildWar())
			{
				// When the inter-server function is open, the target is this week's PK date.
				// Otherwise the target is a day counted from the first server open date.
				if (CGuildWarSys.Instance.CheckOpenedISGWFunction())
				{
					m_countDownPrix = "[05d300]" + TextData.GetText(160034, TextData.GetText(m_text_ids_curr[1]));
					m_countDownDestTime = CGuildWarSys.Instance.GetThisWeekPKWarDate();
				}
				else
				{
					m_countDownPrix = "[05d300]" + TextData.GetText(190070);
					m_countDownDestTime = TimerSys.Instance.GetDateByUtcTime(CAccMgr.Instance.FirstServerOpenDate);
					// The target is the open date plus the constant, minus one day. For example, a
					// constant of 7 gives six days after the first server open date.
					m_countDownDestTime = m_countDownDestTime.AddDays(ConstantsData.GetValue(800814) - 1f);
				}
				SetLabel(m_leftTitleTrans, TextData.GetText(160037, TextData.GetText(190002)));
			}
			else
			{
				m_countDownPrix = "[05d300]" + TextData.GetText(160034, TextData.GetText(m_text_ids_curr[1]));
				m_countDownDestTime = CGuildWarSys.Instance.GetThisWeekPKWarDate();
				SetLabel(m_leftTitleTrans, TextData.GetText(160037, TextData.GetText(160027)));
			}
			SelectCountDownSpeed();
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar1:
			SetActive(m_normalCDTrans, active: true);
			SetActive(m_centerTitleTran, active: false);
			UpdatePkWarCountTime(1, 1);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar2:
			SetActive(m_normalCDTrans, active: true);
			SetActive(m_centerTitleTran, active: false);
			UpdatePkWarCountTime(2, 1);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar3:
			SetActive(m_normalCDTrans, active: true);
			SetActive(m_centerTitleTran, active: false);
			UpdatePkWarCountTime(3, 1);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar4:
			SetActive(m_normalCDTrans, active: true);
			SetActive(m_centerTitleTran, active: false);
			UpdatePkWarCountTime(4, 1);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar5:
			SetActive(m_normalCDTrans, active: true);
			SetActive(m_centerTitleTran, active: false);
			UpdatePkWarCountTime(5, 1);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar6:
			SetActive(m_normalCDTrans, active: true);
			SetActive(m_centerTitleTran, active: false);
			UpdatePkWarCountTime(6, 1);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_AllEnd:
			SetActive(m_normalCDTrans, active: false);
			SetActive(m_centerTitleTran, active: true);
			if (CGuildWarSys.Instance.GetIsISGuildWar())
			{
				SetLabel(m_centerTitleTran, "[ffff00]" + TextData.GetText(190033));
			}
			else
			{
				SetLabel(m_centerTitleTran, "[ffff00]" + TextData.GetText(160036));
			}
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_None:
			break;
		}
	}

	/// <summary>
	/// All main panels are hidden first, then the one for the status is shown. GuildWar_None leaves
	/// them all hidden.
	/// </summary>
	private void DoWindowMainUIRefresh(CGuildWarSys.GuildWarStatus winStatus)
	{
		DefaultUIActive();
		switch (winStatus)
		{
		case CGuildWarSys.GuildWarStatus.GuildWar_WaitCityWar:
			RefreshWaitCityWar();
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PrepareCityWar:
			RefreshPrePareCityWar();
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_CityWar:
			RefreshCityWar();
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd:
			RefreshCityWarEnd();
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_WaitPKWar:
			RefreshWaitPKWar();
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PreparePkWar:
			RefreshPreparePKWar();
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar1:
			RefreshPKWar(1);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar2:
			RefreshPKWar(2);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar3:
			RefreshPKWar(3);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar4:
			RefreshPKWar(4);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar5:
			RefreshPKWar(5);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_PKWar6:
			RefreshPKWar(6);
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_AllEnd:
			RefreshAllEnd();
			break;
		case CGuildWarSys.GuildWarStatus.GuildWar_None:
			break;
		}
	}

	/// <summary>
	/// This hides all ten main panels, so each Refresh method shows only the panels it needs.
	/// </summary>
	private void DefaultUIActive()
	{
		SetActive(m_ruleTrans, active: false);
		SetActive(m_cityWarResultTrans, active: false);
		SetActive(m_guildPKWar1EndTrans, active: false);
		SetActive(m_guildPKWar2EndTrans, active: false);
		SetActive(m_guildPKWarAllEndTrans, active: false);
		SetActive(m_fightBtnTrans, active: false);
		SetActive(m_InPKWarTrans, active: false);
		SetActive(m_citWarResTrans, active: false);
		SetActive(m_finalListTrans, active: false);
		SetActive(m_interSerDuelPair, active: false);
	}

	/// <summary>
	/// Both the caller and this method pass the display step first and the select index second. The
	/// select index can differ from the step. For example, the non-inter-server AllEnd state fills
	/// 4 steps and highlights step 5.
	/// </summary>
	private void SetStepActive(int step, int stepSelect = -1)
	{
		m_nowStep = step;
		if (stepSelect == -1)
		{
			stepSelect = step;
		}
		// Steps 1 to step are marked reached (1) and the rest are marked not reached (0).
		// m_stepStatus has 7 slots, which is enough for the longest title list.
		for (int i = 1; i <= m_titleScrollTransLs.Count; i++)
		{
			if (i <= step)
			{
				m_stepStatus.SetValue(1, i - 1);
			}
			else
			{
				m_stepStatus.SetValue(0, i - 1);
			}
		}
		UpdateStepSelectUI(step, stepSelect);
	}

	/// <summary>
	/// This reads only m_stepStatus, so a step click can move the highlight without changing which
	/// steps are reached. A stepSelect of -1 means the step itself is highlighted.
	/// </summary>
	private void UpdateStepSelectUI(int step, int stepSelect = -1)
	{
		if (stepSelect == -1)
		{
			stepSelect = step;
		}
		for (int i = 1; i <= m_titleScrollTransLs.Count; i++)
		{
			int stepState = (int)m_stepStatus.GetValue(i - 1);
			Transform titleTrans = m_titleScrollTransLs[i - 1];
			// Reached steps stay clickable and are coloured green, or yellow when selected. Steps
			// not yet reached are grayed out and their button is disabled.
			if (stepState == 1)
			{
				SetActive(titleTrans.Find("select"), active: false);
				SetGray(titleTrans, isGray: false, isButtonEnable: false);
				SetButtomActive(titleTrans, isActive: true);
				string titleText = TextData.GetText(m_text_ids_curr[i - 1]);
				if (i == stepSelect)
				{
					SetActive(titleTrans.Find("select"), active: true);
					titleText = "[ffff00]" + titleText;
				}
				else
				{
					titleText = "[05d300]" + titleText;
				}
				SetLabel(titleTrans.Find("Label"), titleText);
				continue;
			}
			SetActive(titleTrans.Find("select"), active: false);
			SetLabel(titleTrans.Find("Label"), TextData.GetText(m_text_ids_curr[i - 1]));
			SetGray(titleTrans, isGray: true, isButtonEnable: false);
			SetButtomActive(titleTrans, isActive: false);
		}
	}

	/// <summary>
	/// For example, 1 day 5 hours 30 minutes gives days and hours, and 12 minutes 7 seconds gives
	/// minutes and seconds. In overseas builds, 1 day 2 hours 3 minutes 4 seconds gives the day
	/// part followed by the h:m:s text for 7384 seconds.
	/// </summary>
	private string GenerateCountDownStr(TimeSpan delta)
	{
		string countDownStr = "";
		// Overseas builds show days and then a single h:m:s string. Other builds show only the two
		// largest non-zero units, such as days and hours.
		if (LocalSys.Instance.IsOverSea())
		{
			if (delta.Days > 0)
			{
				countDownStr = countDownStr + delta.Days + TextData.GetText(400189);
			}
			// Only the hour, minute and second parts are kept here, so 1 day 2 hours becomes 7200
			// seconds, and the day is printed separately above.
			TimeSpan timeSpan = new TimeSpan(delta.Hours, delta.Minutes, delta.Seconds);
			countDownStr = countDownStr + " " + TortaDorTools.GetTimeStrHourMinSec((long)timeSpan.TotalSeconds);
		}
		else if (delta.Days > 0)
		{
			countDownStr = countDownStr + delta.Days + TextData.GetText(400189) + delta.Hours + TextData.GetText(400190);
		}
		else if (delta.Hours > 0)
		{
			countDownStr = countDownStr + delta.Hours + TextData.GetText(400190) + delta.Minutes + TextData.GetText(400191);
		}
		else if (delta.Minutes > 0)
		{
			countDownStr = countDownStr + delta.Minutes + TextData.GetText(400191) + delta.Seconds + TextData.GetText(400192);
		}
		else
		{
			countDownStr = countDownStr + delta.Seconds + TextData.GetText(400192);
		}
		return countDownStr;
	}

	/// <summary>
	/// The tick rate follows the time left: hourly when more than a day remains, every minute when
	/// more than an hour remains, otherwise every second. It stops once the target has passed.
	/// </summary>
	private void SelectCountDownSpeed()
	{
		// The old rate is kept so a change can be detected. For example, 30 hours left gives Days
		// 1 and an hourly rate, 2 hours gives 60 and 59 minutes gives 1. The rate is checked again
		// only when UpdateCountTime ticks. At an hourly rate, the move to minute ticks happens at
		// the first hourly tick that finds less than a day left.
		float countSpeed = m_countSpeed;
		TimeSpan timeSpan = m_countDownDestTime - TimerSys.Instance.GetCurrentDate();
		if (NullUtil.IsNull(timeSpan))
		{
			return;
		}
		if (timeSpan.Days > 0)
		{
			m_countSpeed = 3600f;
		}
		else if (timeSpan.Hours > 0)
		{
			m_countSpeed = 60f;
		}
		else if (timeSpan.TotalSeconds > 0.0)
		{
			m_countSpeed = 1f;
		}
		else
		{
			m_countSpeed = 0f;
			CancelInvoke("UpdateCountTime");
		}
		// The repeating call is restarted only when the rate actually changes. A restart fires at
		// once with delay 0, so restarting on every tick would keep ticking immediately.
		if (m_countSpeed > 0f && countSpeed != m_countSpeed)
		{
			CancelInvoke("UpdateCountTime");
			InvokeRepeating("UpdateCountTime", 0f, m_countSpeed);
		}
	}

	/// <summary>
	/// CancelInvoke and InvokeRepeating name this method by string, so renaming it stops the
	/// countdown without any compile error. Each tick redraws the label from the current time, then
	/// lets SelectCountDownSpeed change the rate.
	/// </summary>
	private void UpdateCountTime()
	{
		if (NullUtil.IsNull(m_countDownTrans))
		{
			return;
		}
		// Once the target has passed, the SelectCountDownSpeed call below sets the rate to 0 and
		// cancels the repeating call.
		m_countTime = m_countDownDestTime - TimerSys.Instance.GetCurrentDate();
		SetLabel(m_countDownTrans, m_countDownPrix + GenerateCountDownStr(m_countTime));
		SelectCountDownSpeed();
	}

	/// <summary>
	/// Before the city war the fight button is shown but grayed. The prepare stage below differs
	/// only by leaving it active.
	/// </summary>
	private void RefreshWaitCityWar()
	{
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(m_leftTitleTrans, TextData.GetText(190020));
		}
		else
		{
			SetLabel(m_leftTitleTrans, TextData.GetText(160024));
		}
		SetActive(m_ruleTrans, active: true);
		SetActive(m_fightBtnTrans, active: true);
		SetGray(m_fightBtnTrans, isGray: true);
	}

	private void RefreshPrePareCityWar()
	{
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(m_leftTitleTrans, TextData.GetText(190020));
		}
		else
		{
			SetLabel(m_leftTitleTrans, TextData.GetText(160024));
		}
		SetActive(m_ruleTrans, active: true);
		SetActive(m_fightBtnTrans, active: true);
		SetGray(m_fightBtnTrans, isGray: false);
	}

	/// <summary>
	/// The left title is not set here, because DoTimeTitleRefresh sets it for the CityWar status.
	/// </summary>
	private void RefreshCityWar()
	{
		SetActive(m_ruleTrans, active: true);
		SetActive(m_fightBtnTrans, active: true);
		SetGray(m_fightBtnTrans, isGray: false);
	}

	/// <summary>
	/// This shows the rules and the city war result panel, or switches to the finalist list when
	/// the guild made the PK stage.
	/// </summary>
	private void RefreshCityWarEnd()
	{
		SetActive(m_ruleTrans, active: true);
		SetActive(m_cityWarResultTrans, active: true);
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(m_leftTitleTrans, TextData.GetText(190020));
		}
		else
		{
			SetLabel(m_leftTitleTrans, TextData.GetText(160024));
		}
		int selfInPkWar = CGuildWarSys.Instance.m_isSelfInPkWar;
		if (m_showLastWeekRes)
		{
			selfInPkWar = CGuildWarSys.Instance.GetLastIsSelfInPkWar(CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd);
		}
		// A guild already in the PK finals skips the normal result panel. It clears that panel
		// again and shows the finalist list instead.
		if (selfInPkWar == 1)
		{
			DefaultUIActive();
			RefreshCityWarFinalRes();
			return;
		}
		// Before the inter-server finals are known, every finals tip and the battle-report button
		// stay hidden.
		if (CGuildWarSys.Instance.GetIsISGuildWar() && CGuildWarSys.Instance.CheckBeforeISGWGetInPKFinallist())
		{
			SetActive(GetTrans(m_cityWarResultTrans, "InPkWarTip"), active: false);
			SetActive(GetTrans(m_cityWarResultTrans, "OutPkWarTip"), active: false);
			SetActive(GetTrans(m_cityWarResultTrans, "zhankuangBtn"), active: false);
		}
		else if (selfInPkWar == 1)
		{
			SetActive(GetTrans(m_cityWarResultTrans, "InPkWarTip"), active: true);
			SetActive(GetTrans(m_cityWarResultTrans, "OutPkWarTip"), active: false);
		}
		else
		{
			SetActive(GetTrans(m_cityWarResultTrans, "InPkWarTip"), active: false);
			SetActive(GetTrans(m_cityWarResultTrans, "OutPkWarTip"), active: true);
			SetActive(GetTrans(m_cityWarResultTrans, "zhankuangBtn"), active: true);
		}
		// The damage rank button under the finalist list is shown only when the war is not
		// inter-server.
		SetActive(GetTrans(m_finalListTrans, "damageRankBtn"), !CGuildWarSys.Instance.GetIsISGuildWar());
		SetGuessBtn();
		// The own-rank line shows only for a ranked guild that is not in the first PK turn.
		if (m_selfCityWarRank > 0 && !CGuildWarSys.Instance.GetIfInPKWar1())
		{
			Transform rankInfoTrans = GetTrans(m_cityWarResultTrans, "rankInfo");
			SetActive(rankInfoTrans, active: true);
			SetLabel(GetTrans(rankInfoTrans, "num"), m_selfCityWarRank);
		}
		else
		{
			SetActive(GetTrans(m_cityWarResultTrans, "rankInfo"), active: false);
		}
	}

	/// <summary>
	/// This is reached from RefreshCityWarEnd for PK-stage guilds and from step 1 clicks. The tips
	/// set first cover the empty case. With finalists present, the tips are set again from
	/// GetIfInPKWar1.
	/// </summary>
	private void RefreshCityWarFinalRes()
	{
		SetActive(GetTrans(m_finalListTrans, "InPkWarTip"), active: false);
		SetActive(GetTrans(m_finalListTrans, "OutPkWarTip"), active: true);
		// With no finalists, only the default tips are set and the list is left as it was.
		if (m_cityWarRes == null || (m_cityWarRes != null && m_cityWarRes.Count == 0))
		{
			return;
		}
		m_cityWarFinalListDic.Clear();
		// The shared finalist list is sorted in place, so later index-based labels follow this
		// order.
		m_cityWarRes.Sort(CompareFinalist);
		if (CGuildWarSys.Instance.GetIfInPKWar1())
		{
			SetActive(GetTrans(m_finalListTrans, "InPkWarTip"), active: true);
			SetActive(GetTrans(m_finalListTrans, "OutPkWarTip"), active: false);
		}
		else
		{
			SetActive(GetTrans(m_finalListTrans, "InPkWarTip"), active: false);
			SetActive(GetTrans(m_finalListTrans, "OutPkWarTip"), active: true);
		}
		SetActive(GetTrans(m_finalListTrans, "damageRankBtn"), !CGuildWarSys.Instance.GetIsISGuildWar());
		SetGuessBtn();
		GetTrans(m_finalListTrans, "scroll_view_root");
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(m_leftTitleTrans, TextData.GetText(190022));
		}
		else
		{
			SetLabel(m_leftTitleTrans, TextData.GetText(160039, TextData.GetText(160026)));
		}
		// The list root is shown before the scroll view is filled. SetPickGuildLabel then reads
		// m_cityWarRes in the order just sorted.
		SetActive(m_finalListTrans, active: true);
		InitPickedGuildScrollView();
	}

	/// <summary>
	/// Inter-server finalists are ordered by guild level, highest first, and ties go to the earlier
	/// level time. Other finalists are ordered by city rank, ascending, then by damage, descending,
	/// then by name.
	/// </summary>
	private static int CompareFinalist(GWarDuelFinalistItem a, GWarDuelFinalistItem b)
	{
		// For example, two normal-war guilds both at city rank 3 with damage 800 and 500 put the
		// 800 guild first; with equal damage, their names decide. The method is static but reads
		// CGuildWarSys.Instance on every comparison.
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			int levelCompare = b.guild_level.CompareTo(a.guild_level);
			if (levelCompare != 0)
			{
				return levelCompare;
			}
			return a.guild_level_time.CompareTo(b.guild_level_time);
		}
		int rankA = CGuildWarSys.Instance.GetCityRankByGid(a.gid);
		int rankB = CGuildWarSys.Instance.GetCityRankByGid(b.gid);
		if (rankA == rankB)
		{
			long harmA = CGuildWarSys.Instance.GetCityHarmByGid(a.gid);
			long harmB = CGuildWarSys.Instance.GetCityHarmByGid(b.gid);
			if (harmA == harmB)
			{
				return a.name.CompareTo(b.name);
			}
			return harmB.CompareTo(harmA);
		}
		return rankA.CompareTo(rankB);
	}

	/// <summary>
	/// While waiting for PK the fight button is hidden and the turn 1 pairs are shown.
	/// </summary>
	private void RefreshWaitPKWar()
	{
		SetActive(m_fightBtnTrans, active: false);
		RefreshPkWarPair();
	}

	/// <summary>
	/// This routes to the inter-server or the normal pair layout. turn defaults to 1 for the wait
	/// and prepare stages.
	/// </summary>
	private void RefreshPkWarPair(int turn = 1)
	{
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			RefreshPkWarPairISGW(turn);
		}
		else
		{
			RefreshPkWarPairOGW(turn);
		}
	}

	/// <summary>
	/// This sets the left title from the turn, hides the city result stamps and lists the pairs of
	/// group 0 of that turn. Turn 3, for example, reads turns[2]. A turn outside 1 to 6 keeps the
	/// PKWar1 status and leaves the title unchanged.
	/// </summary>
	private void RefreshPkWarPairISGW(int turn)
	{
		SetActive(m_interSerDuelPair, active: true);
		CGuildWarSys.GuildWarStatus guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_PKWar1;
		if (1 == turn)
		{
			guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_PKWar1;
			SetLabel(m_leftTitleTrans, TextData.GetText(160037, TextData.GetText(190002)));
		}
		else if (2 == turn)
		{
			guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_PKWar2;
			SetLabel(m_leftTitleTrans, TextData.GetText(160037, TextData.GetText(190003)));
		}
		else if (3 == turn)
		{
			guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_PKWar3;
			SetLabel(m_leftTitleTrans, TextData.GetText(160037, TextData.GetText(190004)));
		}
		else if (4 == turn)
		{
			guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_PKWar4;
			SetLabel(m_leftTitleTrans, TextData.GetText(160037, TextData.GetText(190005)));
		}
		else if (5 == turn)
		{
			guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_PKWar5;
			SetLabel(m_leftTitleTrans, TextData.GetText(160037, TextData.GetText(190006)));
		}
		else if (6 == turn)
		{
			guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_PKWar6;
			SetLabel(m_leftTitleTrans, TextData.GetText(160037, TextData.GetText(190007)));
		}
		_ = CGuildWarSys.Instance.m_isSelfInPkWar;
		if (m_showLastWeekRes)
		{
			CGuildWarSys.Instance.GetLastIsSelfInPkWar(guildWarStatus);
		}
		SetActive(GetTrans(m_citWarResTrans, "stampInpk"), active: false);
		SetActive(GetTrans(m_citWarResTrans, "stampOutpk"), active: false);
		SetActive(GetTrans(m_citWarResTrans, "damageRankBtn"), active: false);
		int index = turn - 1;
		GWarDuelTurnPair gWarDuelTurnPair = null;
		if (CGuildWarSys.Instance.m_PkWarPairsArr != null && index < CGuildWarSys.Instance.m_PkWarPairsArr.turns.Count)
		{
			gWarDuelTurnPair = CGuildWarSys.Instance.m_PkWarPairsArr.turns[index];
		}
		CheckInitISGWScrollview();
		List<Transform> pairItems = null;
		// A missing turn, no groups, or a null pair list gives an empty scroll view.
		if (gWarDuelTurnPair == null || gWarDuelTurnPair.groups == null || gWarDuelTurnPair.groups.Count <= 0 || gWarDuelTurnPair.groups[0].pairs == null)
		{
			pairItems = m_isgw_scrollview.GetScrollView(0);
			return;
		}
		// Only group 0 is listed. The scroll view returns one item per pair, and the items are
		// filled in order.
		pairItems = m_isgw_scrollview.GetScrollView(gWarDuelTurnPair.groups[0].pairs.Count);
		for (int i = 0; i < pairItems.Count; i++)
		{
			SPkWarPairItem(pairItems[i], gWarDuelTurnPair.groups[0].pairs[i]);
		}
	}

	/// <summary>
	/// In the normal-war version, titles exist for turns 1 to 3 only, the damage rank button shows
	/// only for a ranked guild, and the pairs go into fixed left and right slots.
	/// </summary>
	private void RefreshPkWarPairOGW(int turn)
	{
		SetActive(m_citWarResTrans, active: true);
		CGuildWarSys.GuildWarStatus guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_PKWar1;
		if (1 == turn)
		{
			guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_PKWar1;
			SetLabel(m_leftTitleTrans, TextData.GetText(160037, TextData.GetText(160027)));
		}
		else if (2 == turn)
		{
			guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_PKWar2;
			SetLabel(m_leftTitleTrans, TextData.GetText(160037, TextData.GetText(160028)));
		}
		else if (3 == turn)
		{
			guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_PKWar3;
			SetLabel(m_leftTitleTrans, TextData.GetText(160037, TextData.GetText(160029)));
		}
		_ = CGuildWarSys.Instance.m_isSelfInPkWar;
		if (m_showLastWeekRes)
		{
			CGuildWarSys.Instance.GetLastIsSelfInPkWar(guildWarStatus);
		}
		SetActive(GetTrans(m_citWarResTrans, "stampInpk"), active: false);
		SetActive(GetTrans(m_citWarResTrans, "stampOutpk"), active: false);
		if (m_selfCityWarRank > 0)
		{
			SetActive(GetTrans(m_citWarResTrans, "damageRankBtn"), active: true);
		}
		else
		{
			SetActive(GetTrans(m_citWarResTrans, "damageRankBtn"), active: false);
		}
		int index = turn - 1;
		Transform scrRootTrans = GetTrans(m_citWarResTrans, "leftScrRoot");
		GWarDuelTurnPair gWarDuelTurnPair = null;
		if (CGuildWarSys.Instance.m_PkWarPairsArr != null && index < CGuildWarSys.Instance.m_PkWarPairsArr.turns.Count)
		{
			gWarDuelTurnPair = CGuildWarSys.Instance.m_PkWarPairsArr.turns[index];
		}
		// The non-inter-server layout has two fixed groups, left and right, with up to four pair
		// slots each. Slots beyond the available data stay hidden.
		if (gWarDuelTurnPair == null)
		{
			for (int i = 0; i < 2; i++)
			{
				scrRootTrans = ((i != 0) ? GetTrans(m_citWarResTrans, "rightScrRoot") : GetTrans(m_citWarResTrans, "leftScrRoot"));
				for (int j = 1; j <= 4; j++)
				{
					SetActive(GetTrans(scrRootTrans, "pair_item" + j), active: false);
				}
			}
			return;
		}
		for (int k = 0; k < 2; k++)
		{
			scrRootTrans = ((k != 0) ? GetTrans(m_citWarResTrans, "rightScrRoot") : GetTrans(m_citWarResTrans, "leftScrRoot"));
			for (int l = 1; l <= 4; l++)
			{
				Transform pairItemTrans = GetTrans(scrRootTrans, "pair_item" + l);
				SetActive(pairItemTrans, active: false);
				// A side whose group index is beyond the groups present keeps all four of its
				// slots hidden.
				if (gWarDuelTurnPair.groups.Count > k)
				{
					int pairIndex = l - 1;
					if (pairIndex < gWarDuelTurnPair.groups[k].pairs.Count)
					{
						SetActive(pairItemTrans, active: true);
						SPkWarPairItem(pairItemTrans, gWarDuelTurnPair.groups[k].pairs[pairIndex]);
					}
				}
			}
		}
	}

	/// <summary>
	/// This fills one pair row before the duel is decided, so both sides get the lose background
	/// and no win icon. An empty or null name shows the placeholder text. Otherwise the name is
	/// coloured and, in inter-server wars, followed by its zname line. Each side's name label is
	/// mapped to its guild id when that id is above 0.
	/// </summary>
	private void SPkWarPairItem(Transform trans, GWarDuelPair tPair)
	{
		Transform sideTrans = GetTrans(trans, "item1");
		SetActive(GetTrans(sideTrans, "winico"), active: false);
		SetActive(GetTrans(sideTrans, "bgWin"), active: false);
		SetActive(GetTrans(sideTrans, "bgLose"), active: true);
		Transform redNameTrans = GetTrans(sideTrans, "name");
		SetLabel(redNameTrans, tPair.red_name);
		UIWidget redNameWidget = redNameTrans.GetComponent<UIWidget>();
		if (redNameWidget != null)
		{
			redNameWidget.color = Color.white;
		}
		if (tPair.red_name == null || tPair.red_name == "")
		{
			SetLabel(redNameTrans, TextData.GetText(400193));
		}
		else if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(redNameTrans, "[781806]" + tPair.red_name + "\n" + tPair.red_zname);
		}
		else
		{
			SetLabel(redNameTrans, "[781806]" + tPair.red_name);
		}
		if (m_CityResGIDDic.ContainsKey(redNameTrans))
		{
			m_CityResGIDDic.Remove(redNameTrans);
		}
		if (tPair.red > 0)
		{
			m_CityResGIDDic.Add(redNameTrans, tPair.red);
		}
		sideTrans = GetTrans(trans, "item2");
		SetActive(GetTrans(sideTrans, "winico"), active: false);
		SetActive(GetTrans(sideTrans, "bgWin"), active: false);
		SetActive(GetTrans(sideTrans, "bgLose"), active: true);
		Transform blackNameTrans = GetTrans(sideTrans, "name");
		UIWidget blackNameWidget = blackNameTrans.GetComponent<UIWidget>();
		if (blackNameWidget != null)
		{
			blackNameWidget.color = Color.white;
		}
		if (tPair.black_name == null || tPair.black_name == "")
		{
			SetLabel(blackNameTrans, TextData.GetText(400193));
		}
		else if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(blackNameTrans, "[781806]" + tPair.black_name + "\n" + tPair.black_zname);
		}
		else
		{
			SetLabel(blackNameTrans, "[781806]" + tPair.black_name);
		}
		if (m_CityResGIDDic.ContainsKey(blackNameTrans))
		{
			m_CityResGIDDic.Remove(blackNameTrans);
		}
		if (tPair.black > 0)
		{
			m_CityResGIDDic.Add(blackNameTrans, tPair.black);
		}
	}

	/// <summary>
	/// Only a guild in the PK stage gets an active fight button, and all others see just the turn 1
	/// pairs.
	/// </summary>
	private void RefreshPreparePKWar()
	{
		if (CGuildWarSys.Instance.m_isSelfInPkWar == 1)
		{
			SetActive(m_fightBtnTrans, active: true);
			SetGray(m_fightBtnTrans, isGray: false);
		}
		else
		{
			SetActive(m_fightBtnTrans, active: false);
		}
		RefreshPkWarPair();
	}

	/// <summary>
	/// This maps a round number from 1 to 5 to its text, and any other value gives an empty string.
	/// UpdatePkWarCountTime passes rounds 1 to 4, because its sub-steps run from 1 to 8.
	/// </summary>
	private string GetTrunChineseStr(int turn)
	{
		if (1 == turn)
		{
			return TextData.GetText(400194);
		}
		if (2 == turn)
		{
			return TextData.GetText(400195);
		}
		if (3 == turn)
		{
			return TextData.GetText(400196);
		}
		if (4 == turn)
		{
			return TextData.GetText(400197);
		}
		if (5 == turn)
		{
			return TextData.GetText(400198);
		}
		return "";
	}

	/// <summary>
	/// Turns 1 to 3 read their start time in any war, but turns 4 to 6 only in an inter-server war.
	/// In any other case the method returns without touching the countdown. Otherwise the start
	/// time is moved to the target of the given sub-step.
	/// </summary>
	private void UpdatePkWarCountTime(int turn, int nowStep)
	{
		DateTime dateTime;
		if (1 == turn)
		{
			dateTime = CGuildWarSys.Instance.GetPKWarStarTime(CGuildWarSys.GuildWarStatus.GuildWar_PKWar1);
		}
		else if (2 == turn)
		{
			dateTime = CGuildWarSys.Instance.GetPKWarStarTime(CGuildWarSys.GuildWarStatus.GuildWar_PKWar2);
		}
		else if (3 == turn)
		{
			dateTime = CGuildWarSys.Instance.GetPKWarStarTime(CGuildWarSys.GuildWarStatus.GuildWar_PKWar3);
		}
		else if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			if (4 == turn)
			{
				dateTime = CGuildWarSys.Instance.GetPKWarStarTime(CGuildWarSys.GuildWarStatus.GuildWar_PKWar4);
			}
			else if (5 == turn)
			{
				dateTime = CGuildWarSys.Instance.GetPKWarStarTime(CGuildWarSys.GuildWarStatus.GuildWar_PKWar5);
			}
			else
			{
				if (6 != turn)
				{
					return;
				}
				dateTime = CGuildWarSys.Instance.GetPKWarStarTime(CGuildWarSys.GuildWarStatus.GuildWar_PKWar6);
			}
		}
		else
		{
			return;
		}
		// Each PK turn counts through up to eight sub-steps, two per round. Rounds come from
		// (nowStep + 1) / 2, so sub-steps 1 and 2 are round 1, 3 and 4 are round 2, and so on. Odd
		// sub-steps count down to the start of a round and even sub-steps to its end.
		int round = (nowStep + 1) / 2;
		if (nowStep % 2 == 0)
		{
			m_countDownPrix = "[ff0f0f]" + TextData.GetText(160035, GetTrunChineseStr(round));
			// An even sub-step targets the end of the round. The target is the turn start plus round
			// times (fight time + gap time + server wait time). For example, fight 300, gap 60 and
			// wait 30 with round 2 gives 780 seconds after the turn start.
			dateTime = dateTime.AddSeconds((CGuildWarSys.Instance.m_PkWarATurnTime + CGuildWarSys.Instance.m_PkWarATurnGapTime + CGuildWarSys.Instance.m_PkWarATurnWaitServerTime) * round);
		}
		else
		{
			m_countDownPrix = "[ff0f0f]" + TextData.GetText(160067, GetTrunChineseStr(round));
			dateTime = dateTime.AddSeconds((CGuildWarSys.Instance.m_PkWarATurnTime + CGuildWarSys.Instance.m_PkWarATurnGapTime + CGuildWarSys.Instance.m_PkWarATurnWaitServerTime) * round);
			// An odd sub-step takes fight time and server wait back off the same sum, leaving the
			// moment the round begins. With fight 300, gap 60, wait 30 and round 1, that is 390 -
			// 330 = 60 seconds after the turn start.
			dateTime = dateTime.AddSeconds(-(CGuildWarSys.Instance.m_PkWarATurnTime + CGuildWarSys.Instance.m_PkWarATurnWaitServerTime));
		}
		if (1 != turn)
		{
			// Every turn after the first also waits one round gap before its rounds begin.
			dateTime = dateTime.AddSeconds(CGuildWarSys.Instance.m_PkWarARoundGapTime);
		}
		m_countDownDestTime = dateTime;
		// The span to the target is taken once here and used as the delay before the next chain
		// step. With fight 300, gap 60, wait 30 and round 1 of turn 1, sub-step 2 targets 390
		// seconds after the turn start.
		TimeSpan timeSpan = dateTime - TimerSys.Instance.GetCurrentDate();
		SelectCountDownSpeed();
		// When this countdown reaches zero, the method calls itself again with the next sub-step.
		// The nowStep < 8 check stops the chain after the eighth sub-step. Each call also resets
		// the shared countdown target and prefix.
		TimerSys.Instance.AddTimerEventByLeftTime(delegate
		{
			if (nowStep < 8)
			{
				UpdatePkWarCountTime(turn, nowStep + 1);
			}
		}, (float)timeSpan.TotalSeconds);
	}

	/// <summary>
	/// A guild in the PK stage sees the current turn's pairs with an active fight button. In a
	/// normal war, other guilds see earlier results: status PKWar2 shows turn 1 results and PKWar3
	/// shows turn 2 results. In an inter-server war, PKWar2 to PKWar5 show that same turn's status
	/// through SetInterSerPairRes. Other turn numbers leave every panel hidden.
	/// </summary>
	private void RefreshPKWar(int warIndex)
	{
		if (CGuildWarSys.Instance.m_isSelfInPkWar == 1)
		{
			SetActive(m_fightBtnTrans, active: true);
			SetGray(m_fightBtnTrans, isGray: false);
			RefreshPkWarPair(warIndex);
		}
		else
		{
			// After the zhankuangBtn press, this turn's pairs are shown instead of results.
			if (m_bClickSeeRealStatus)
			{
				RefreshPkWarPair(warIndex);
				return;
			}
			m_pkResGIDDic.Clear();
			if (CGuildWarSys.Instance.GetIsISGuildWar())
			{
				if (1 == warIndex)
				{
					SetActive(m_fightBtnTrans, active: false);
					RefreshPkWarPair();
				}
				else if (2 == warIndex)
				{
					SetInterSerPairRes(2);
				}
				else if (3 == warIndex)
				{
					SetInterSerPairRes(3);
				}
				else if (4 == warIndex)
				{
					SetInterSerPairRes(4);
				}
				else if (5 == warIndex)
				{
					SetInterSerPairRes(5);
				}
			}
			else if (1 == warIndex)
			{
				SetActive(m_fightBtnTrans, active: false);
				RefreshPkWarPair();
			}
			else if (2 == warIndex)
			{
				SetPKWar1Res();
			}
			else if (3 == warIndex)
			{
				SetPKWar2Res();
			}
		}
	}

	/// <summary>
	/// This fills the turn-1 result panel. Live groups 0 and 1 go to the left and right lists, or
	/// the fallback builds both lists from the final ranking. The two limit scroll views are
	/// created once, and their callbacks hide any item beyond the list.
	/// </summary>
	private void SetPKWar1Res()
	{
		SetActive(m_guildPKWar1EndTrans, active: true);
		SetLabel(m_leftTitleTrans, TextData.GetText(160039, TextData.GetText(160027)));
		m_resLeftStatusList.Clear();
		m_resRightStatusList.Clear();
		if (m_PKWar1Res == null)
		{
			if (m_PKWarAllRes != null)
			{
				// Without live turn-1 data, pairs are built from the final ranking two at a time
				// and the red side is marked as the winner. For example, 7 results make 4 pairs
				// and the last has no black side. The left list takes four pairs before the right
				// list gets any.
				int pairCount = (m_PKWarAllRes.result.Count + 1) / 2;
				for (int i = 0; i < pairCount; i++)
				{
					int redIndex = i * 2;
					int blackIndex = redIndex + 1;
					GWarDuelGropTurnPairStatus gWarDuelGropTurnPairStatus = new GWarDuelGropTurnPairStatus();
					if (redIndex < m_PKWarAllRes.result.Count)
					{
						gWarDuelGropTurnPairStatus.red = m_PKWarAllRes.result[redIndex].gid;
						gWarDuelGropTurnPairStatus.red_name = m_PKWarAllRes.result[redIndex].name;
						gWarDuelGropTurnPairStatus.winner = gWarDuelGropTurnPairStatus.red;
					}
					if (blackIndex < m_PKWarAllRes.result.Count)
					{
						gWarDuelGropTurnPairStatus.black = m_PKWarAllRes.result[blackIndex].gid;
						gWarDuelGropTurnPairStatus.black_name = m_PKWarAllRes.result[blackIndex].name;
						gWarDuelGropTurnPairStatus.winner = gWarDuelGropTurnPairStatus.red;
					}
					if (m_resLeftStatusList.Count < 4)
					{
						m_resLeftStatusList.Add(gWarDuelGropTurnPairStatus);
					}
					else if (m_resRightStatusList.Count < 4)
					{
						m_resRightStatusList.Add(gWarDuelGropTurnPairStatus);
					}
				}
			}
		}
		else
		{
			// Live data has no cap, so every status of group 0 goes left and every status of group
			// 1 goes right.
			if (m_PKWar1Res.groups.Count > 0 && m_PKWar1Res.groups[0].status != null)
			{
				for (int j = 0; j < m_PKWar1Res.groups[0].status.Count; j++)
				{
					m_resLeftStatusList.Add(m_PKWar1Res.groups[0].status[j]);
				}
			}
			if (m_PKWar1Res.groups.Count > 1 && m_PKWar1Res.groups[1].status != null)
			{
				for (int k = 0; k < m_PKWar1Res.groups[1].status.Count; k++)
				{
					m_resRightStatusList.Add(m_PKWar1Res.groups[1].status[k]);
				}
			}
		}
		// The scroll view is created on first use. Its callback reads m_resLeftStatusList as each
		// item is drawn, so later calls only need to reset the count.
		if (NullUtil.IsNull(m_PK1ResScrL))
		{
			m_PK1ResScrL = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans(m_guildPKWar1EndTrans, "leftScrRoot").gameObject);
			// The item prefab is loaded through ResourceMgr only when the scroll view is first
			// built.
			GameObject gb = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_PK1ResItemName);
			m_PK1ResScrL.m_layerGetType = TortaDorScollView.LayerGetType.useNgui;
			m_PK1ResScrL.Init(GetTrans("leftScrRoot"), gb, null, null, null, m_PK1ResItemBox, new Vector2(1f, 4f));
			m_PK1ResScrL.SetInitItemCall(delegate(Transform trans, int index)
			{
				if (index < m_resLeftStatusList.Count)
				{
					GWarDuelGropTurnPairStatus tPk1Res = m_resLeftStatusList[index];
					SetPKWarResItem(trans, tPk1Res);
				}
				else
				{
					SetActive(trans, active: false);
				}
			});
		}
		m_PK1ResScrL.InitItemCount(m_resLeftStatusList.Count, refreshFocus: true);
		// After each item count reset, the drag camera is nudged up by 8.7 units, which is not
		// stored. Repeated refreshes therefore add up the shift.
		m_PK1ResScrL.getDraggableCamera().transform.localPosition += new Vector3(0f, 8.7f, 0f);
		// An empty list is made non-draggable.
		if (m_resLeftStatusList.Count <= 0)
		{
			m_PK1ResScrL.SetCanDrag(canDrag: false);
		}
		if (NullUtil.IsNull(m_PK1ResScrR))
		{
			m_PK1ResScrR = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans(m_guildPKWar1EndTrans, "rightScrRoot").gameObject);
			GameObject gb2 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_PK1ResItemName);
			m_PK1ResScrR.m_layerGetType = TortaDorScollView.LayerGetType.useNgui;
			m_PK1ResScrR.Init(GetTrans("rightScrRoot"), gb2, null, null, null, m_PK1ResItemBox, new Vector2(1f, 4f));
			m_PK1ResScrR.SetInitItemCall(delegate(Transform trans, int index)
			{
				if (index < m_resRightStatusList.Count)
				{
					GWarDuelGropTurnPairStatus tPk1Res2 = m_resRightStatusList[index];
					SetPKWarResItem(trans, tPk1Res2);
				}
				else
				{
					SetActive(trans, active: false);
				}
			});
		}
		m_PK1ResScrR.InitItemCount(m_resRightStatusList.Count, refreshFocus: true);
		m_PK1ResScrR.getDraggableCamera().transform.localPosition += new Vector3(0f, 8.7f, 0f);
		if (m_resRightStatusList.Count <= 0)
		{
			m_PK1ResScrR.SetCanDrag(canDrag: false);
		}
	}

	/// <summary>
	/// Turn-2 results use two fixed group slots per side instead of a scroll view. All four slots
	/// are hidden first and then shown only for the rows present, so a refresh with fewer rows
	/// leaves no old slot visible.
	/// </summary>
	private void SetPKWar2Res()
	{
		SetActive(m_guildPKWar2EndTrans, active: true);
		SetLabel(m_leftTitleTrans, TextData.GetText(160039, TextData.GetText(160028)));
		Transform leftResultTrans = GetTrans(GetTrans(m_guildPKWar2EndTrans, "left"), "result");
		for (int i = 0; i < 2; i++)
		{
			SetActive(GetTrans(leftResultTrans, "group" + i), active: false);
		}
		Transform rightResultTrans = GetTrans(GetTrans(m_guildPKWar2EndTrans, "right"), "result");
		for (int j = 0; j < 2; j++)
		{
			SetActive(GetTrans(rightResultTrans, "group" + j), active: false);
		}
		List<GWarDuelGropTurnPairStatus> leftStatusList = new List<GWarDuelGropTurnPairStatus>();
		List<GWarDuelGropTurnPairStatus> rightStatusList = new List<GWarDuelGropTurnPairStatus>();
		if (m_PKWar2Res == null)
		{
			if (m_PKWarAllRes != null)
			{
				// This is the same fallback with only two pairs per side. Results beyond the first
				// eight are dropped.
				int pairCount = (m_PKWarAllRes.result.Count + 1) / 2;
				for (int k = 0; k < pairCount; k++)
				{
					int redIndex = k * 2;
					int blackIndex = redIndex + 1;
					GWarDuelGropTurnPairStatus gWarDuelGropTurnPairStatus = new GWarDuelGropTurnPairStatus();
					if (redIndex < m_PKWarAllRes.result.Count)
					{
						gWarDuelGropTurnPairStatus.red = m_PKWarAllRes.result[redIndex].gid;
						gWarDuelGropTurnPairStatus.red_name = m_PKWarAllRes.result[redIndex].name;
						gWarDuelGropTurnPairStatus.winner = gWarDuelGropTurnPairStatus.red;
					}
					if (blackIndex < m_PKWarAllRes.result.Count)
					{
						gWarDuelGropTurnPairStatus.black = m_PKWarAllRes.result[blackIndex].gid;
						gWarDuelGropTurnPairStatus.black_name = m_PKWarAllRes.result[blackIndex].name;
						gWarDuelGropTurnPairStatus.winner = gWarDuelGropTurnPairStatus.red;
					}
					if (leftStatusList.Count < 2)
					{
						leftStatusList.Add(gWarDuelGropTurnPairStatus);
					}
					else if (rightStatusList.Count < 2)
					{
						rightStatusList.Add(gWarDuelGropTurnPairStatus);
					}
				}
			}
		}
		else
		{
			if (m_PKWar2Res.groups.Count > 0 && m_PKWar2Res.groups[0].status != null)
			{
				for (int l = 0; l < m_PKWar2Res.groups[0].status.Count; l++)
				{
					leftStatusList.Add(m_PKWar2Res.groups[0].status[l]);
				}
			}
			if (m_PKWar2Res.groups.Count > 1 && m_PKWar2Res.groups[1].status != null)
			{
				for (int m = 0; m < m_PKWar2Res.groups[1].status.Count; m++)
				{
					rightStatusList.Add(m_PKWar2Res.groups[1].status[m]);
				}
			}
		}
		// Rows beyond the second on either side are not shown.
		for (int n = 0; n < 2; n++)
		{
			Transform leftGroupTrans = GetTrans(leftResultTrans, "group" + n);
			if (n >= leftStatusList.Count)
			{
				continue;
			}
			SetActive(leftGroupTrans, active: true);
			GetTrans(leftGroupTrans, "item1");
			SetPKWarResItem(leftGroupTrans, leftStatusList[n]);
		}
		for (int groupIndex = 0; groupIndex < 2; groupIndex++)
		{
			Transform rightGroupTrans = GetTrans(rightResultTrans, "group" + groupIndex);
			if (groupIndex < rightStatusList.Count)
			{
				SetActive(rightGroupTrans, active: true);
				SetPKWarResItem(rightGroupTrans, rightStatusList[groupIndex]);
			}
		}
	}

	/// <summary>
	/// A side shows the win icon and win background when its guild id equals winner. In a fallback
	/// row with no black side, black stays 0 and winner is the red id, so only red wins unless the
	/// red id is also 0.
	/// </summary>
	private void SetPKWarResItem(Transform trans, GWarDuelGropTurnPairStatus tARes)
	{
		SetActive(trans, active: true);
		Transform sideTrans = GetTrans(trans, "item1");
		bool redWon = tARes.red == tARes.winner;
		SetActive(GetTrans(sideTrans, "winico"), redWon);
		SetActive(GetTrans(sideTrans, "bgWin"), redWon);
		SetActive(GetTrans(sideTrans, "bgLose"), !redWon);
		Transform redNameTrans = GetTrans(sideTrans, "name");
		UIWidget redNameWidget = redNameTrans.GetComponent<UIWidget>();
		if (redNameWidget != null)
		{
			redNameWidget.color = Color.white;
		}
		if (tARes.red_name == null || tARes.red_name == "")
		{
			SetLabel(redNameTrans, TextData.GetText(400193));
		}
		else if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(redNameTrans, "[781806]" + tARes.red_name + "\n" + tARes.red_zname);
		}
		else
		{
			SetLabel(redNameTrans, "[781806]" + tARes.red_name);
		}
		if (m_pkResGIDDic.ContainsKey(redNameTrans))
		{
			m_pkResGIDDic.Remove(redNameTrans);
		}
		if (tARes.red > 0)
		{
			m_pkResGIDDic.Add(redNameTrans, tARes.red);
		}
		sideTrans = GetTrans(trans, "item2");
		bool blackWon = tARes.black == tARes.winner;
		SetActive(GetTrans(sideTrans, "winico"), blackWon);
		SetActive(GetTrans(sideTrans, "bgWin"), blackWon);
		SetActive(GetTrans(sideTrans, "bgLose"), !blackWon);
		Transform blackNameTrans = GetTrans(sideTrans, "name");
		UIWidget blackNameWidget = blackNameTrans.GetComponent<UIWidget>();
		if (blackNameWidget != null)
		{
			blackNameWidget.color = Color.white;
		}
		if (tARes.black_name == null || tARes.black_name == "")
		{
			SetLabel(blackNameTrans, TextData.GetText(400193));
		}
		else if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(blackNameTrans, "[781806]" + tARes.black_name + "\n" + tARes.black_zname);
		}
		else
		{
			SetLabel(blackNameTrans, "[781806]" + tARes.black_name);
		}
		if (m_pkResGIDDic.ContainsKey(blackNameTrans))
		{
			m_pkResGIDDic.Remove(blackNameTrans);
		}
		if (tARes.black > 0)
		{
			m_pkResGIDDic.Add(blackNameTrans, tARes.black);
		}
	}

	/// <summary>
	/// This shows inter-server turn results for war_index 1 to 5. Any other value finds no turn
	/// status and uses the fallback. Rows go into the shared inter-server scroll view, one per
	/// status, and SetPKWarResItem draws each one.
	/// </summary>
	private void SetInterSerPairRes(int war_index)
	{
		SetActive(m_interSerDuelPair, active: true);
		// The title text id is 190001 + war_index. For example, war 2 uses 190003, which is the
		// third inter-server step label.
		SetLabel(m_leftTitleTrans, TextData.GetText(160039, TextData.GetText(190001 + war_index)));
		m_resISGWStatusList.Clear();
		GWarDuelTurnStatus gWarDuelTurnStatus = null;
		gWarDuelTurnStatus = ((war_index == 1) ? m_PKWar1Res : ((war_index == 2) ? m_PKWar2Res : ((war_index == 3) ? m_PKWar3Res : ((war_index == 4) ? m_PKWar4Res : ((war_index != 5) ? null : m_PKWar5Res)))));
		if (gWarDuelTurnStatus == null)
		{
			if (m_PKWarAllRes != null)
			{
				// This fallback reads the first (n + 1) / 2 results as single red entries and does
				// not pair them.
				int entryCount = (m_PKWarAllRes.result.Count + 1) / 2;
				for (int i = 0; i < entryCount; i++)
				{
					GWarDuelGropTurnPairStatus gWarDuelGropTurnPairStatus = new GWarDuelGropTurnPairStatus();
					gWarDuelGropTurnPairStatus.red = m_PKWarAllRes.result[i].gid;
					gWarDuelGropTurnPairStatus.red_name = m_PKWarAllRes.result[i].name;
					gWarDuelGropTurnPairStatus.winner = gWarDuelGropTurnPairStatus.red;
					m_resISGWStatusList.Add(gWarDuelGropTurnPairStatus);
				}
			}
		}
		else if (gWarDuelTurnStatus.groups.Count > 0 && gWarDuelTurnStatus.groups[0].status != null)
		{
			for (int j = 0; j < gWarDuelTurnStatus.groups[0].status.Count; j++)
			{
				m_resISGWStatusList.Add(gWarDuelTurnStatus.groups[0].status[j]);
			}
		}
		CheckInitISGWScrollview();
		List<Transform> scrollView = m_isgw_scrollview.GetScrollView(m_resISGWStatusList.Count);
		for (int k = 0; k < scrollView.Count; k++)
		{
			SetPKWarResItem(scrollView[k], m_resISGWStatusList[k]);
		}
	}

	/// <summary>
	/// This creates the shared inter-server scroll view once, with two columns and the same item
	/// prefab as the turn-1 results.
	/// </summary>
	private void CheckInitISGWScrollview()
	{
		if (NullUtil.IsNull(m_isgw_scrollview))
		{
			GameObject resItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_PK1ResItemName);
			m_isgw_scrollview = new TortaDorScollView(GetTrans(m_interSerDuelPair, "scroll_view_root"), resItem, new Vector2(390f, 80f), ScrollViewDirection.SVD_Vertical, 2);
			if (m_isgw_scrollview != null)
			{
				m_isgw_scrollview.m_layerGetType = TortaDorScollView.LayerGetType.useNgui;
				m_isgw_scrollview.m_hasShowd = false;
			}
		}
	}

	/// <summary>
	/// The name-to-guild map is created on first use and cleared before the final ranking is
	/// redrawn.
	/// </summary>
	private void RefreshAllEnd()
	{
		if (NullUtil.IsNull(m_infoTransDic))
		{
			m_infoTransDic = new Dictionary<Transform, int>();
		}
		m_infoTransDic.Clear();
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(m_leftTitleTrans, TextData.GetText(190034));
		}
		else
		{
			SetLabel(m_leftTitleTrans, TextData.GetText(160040));
		}
		SetGuildAllEndRes();
	}

	/// <summary>
	/// Zeroing m_countSpeed means a later SelectCountDownSpeed treats any positive rate as a change
	/// and restarts the repeating call. With no final ranking, both top blocks are hidden and the
	/// scroll view of other ranks is left as it was.
	/// </summary>
	private void SetGuildAllEndRes()
	{
		m_countSpeed = 0f;
		SetActive(m_guildPKWarAllEndTrans, active: true);
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(m_leftTitleTrans, TextData.GetText(190034));
			SetLabel(GetTrans(m_guildPKWarAllEndTrans, "other/title"), TextData.GetText(190079));
		}
		else
		{
			SetLabel(m_leftTitleTrans, TextData.GetText(160040));
			SetLabel(GetTrans(m_guildPKWarAllEndTrans, "other/title"), TextData.GetText(190078));
		}
		Transform championTrans = GetTrans(m_guildPKWarAllEndTrans, "champion");
		Transform thirdFourthTrans = GetTrans(m_guildPKWarAllEndTrans, "thirdnforth");
		if (NullUtil.IsNull(m_PKWarAllRes))
		{
			SetActive(GetTrans(championTrans, "guild"), active: false);
			SetActive(GetTrans(thirdFourthTrans, "guild"), active: false);
			return;
		}
		// Results 1–2 fill the champion block and results 3–4 fill the third-and-fourth block. A
		// block with neither result is hidden.
		for (int i = 0; i < 2; i++)
		{
			int firstIndex = i * 2;
			int secondIndex = firstIndex + 1;
			// For example, 3 results fill both champion items with ranks 1 and 2. The
			// third-and-fourth block gets rank 3 in item1 and leaves item2 blank.
			Transform guildTrans = GetTrans((i != 0) ? thirdFourthTrans : championTrans, "guild");
			int shownCount = 0;
			SetPKWarAllResItemNull(GetTrans(guildTrans, "item1"), set_rank_flag: false);
			if (firstIndex < m_PKWarAllRes.result.Count)
			{
				SetActive(guildTrans, active: true);
				SetPKWarAllResItem(GetTrans(guildTrans, "item1"), m_PKWarAllRes.result[firstIndex], firstIndex + 1);
				shownCount++;
			}
			SetPKWarAllResItemNull(GetTrans(guildTrans, "item2"), set_rank_flag: false);
			if (secondIndex < m_PKWarAllRes.result.Count)
			{
				SetActive(guildTrans, active: true);
				SetPKWarAllResItem(GetTrans(guildTrans, "item2"), m_PKWarAllRes.result[secondIndex], secondIndex + 1);
				shownCount++;
			}
			if (shownCount == 0)
			{
				SetActive(guildTrans, active: false);
			}
		}
		// Every row after the first four results holds two guilds. For example, 9 results give (9
		// - 4 + 1) / 2 = 3 rows, and fewer than four give 0.
		int otherRowCount = m_PKWarAllRes.result.Count - 4;
		otherRowCount = (otherRowCount + 1) / 2;
		if (otherRowCount < 0)
		{
			otherRowCount = 0;
		}
		// The scroll view is created the first time rows beyond four exist. After that it is
		// redrawn on every call, including with 0 rows.
		if (null == m_GuildAllResScrElse && otherRowCount > 0)
		{
			m_GuildAllResScrElse = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("otherScrRoot").gameObject);
			GameObject gb = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_prefabNameElse);
			m_GuildAllResScrElse.m_layerGetType = TortaDorScollView.LayerGetType.useNgui;
			m_GuildAllResScrElse.Init(GetTrans("otherScrRoot"), gb, null, null, null, m_vecElseBox, new Vector2(1f, 3f));
			m_GuildAllResScrElse.SetInitItemCall(delegate(Transform trans, int index)
			{
				// Row index maps to ranks 5 + 2·index and the next rank, read from result indexes
				// 4 + 2·index onward.
				int firstRank = 5 + index * 2;
				string rankRangeText = TortaDorTools.AssembleStr(TextData.GetText(400032), firstRank, "-", firstRank + 1, TextData.GetText(400033));
				SetLabel(GetTrans(trans, "label"), rankRangeText);
				int firstIndex = index * 2 + 4;
				int secondIndex = firstIndex + 1;
				SetPKWarAllResItemNull(GetTrans(trans, "item1"), set_rank_flag: true);
				if (firstIndex < m_PKWarAllRes.result.Count)
				{
					SetPKWarAllResItem(GetTrans(trans, "item1"), m_PKWarAllRes.result[firstIndex], firstRank);
				}
				SetPKWarAllResItemNull(GetTrans(trans, "item2"), set_rank_flag: true);
				if (secondIndex < m_PKWarAllRes.result.Count)
				{
					SetPKWarAllResItem(GetTrans(trans, "item2"), m_PKWarAllRes.result[secondIndex], firstRank + 1);
				}
			});
			if (otherRowCount <= 0)
			{
				m_GuildAllResScrElse.SetCanDrag(canDrag: false);
			}
		}
		if (m_GuildAllResScrElse != null)
		{
			// The row count sets how many times the item callback runs, with index 0 for ranks 5
			// and 6.
			m_GuildAllResScrElse.InitItemCount(otherRowCount, refreshFocus: true);
		}
		// Arabic builds write the rank tag labels with SetLabelForce. Other builds use SetLabelVN
		// plus a label style. Turkish and Russian builds then apply their own style to the same
		// two labels.
		if (LocalSys.Instance.IsArab)
		{
			SetLabelForce("bigfighting_club/guild/item1/tag/rank", 500098);
			SetLabelForce("bigfighting_club/guild/item2/tag/rank", 500099);
		}
		else
		{
			SetLabelVN("bigfighting_club/guild/item1/tag/rank", 500098);
			WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("bigfighting_club/guild/item1/tag/rank"), 22, 3, 48, 54);
			SetLabelVN("bigfighting_club/guild/item2/tag/rank", 500099);
			WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("bigfighting_club/guild/item2/tag/rank"), 22, 3, 48, 54);
		}
		if (LocalSys.Instance.IsTurkey)
		{
			WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("bigfighting_club/guild/item1/tag/rank"), 22, 2, 48, 54);
			WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("bigfighting_club/guild/item2/tag/rank"), 22, 2, 48, 54);
		}
		if (LocalSys.Instance.IsRussia())
		{
			WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("bigfighting_club/guild/item1/tag/rank"), 22, 0, 80, 22);
			WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("bigfighting_club/guild/item2/tag/rank"), 22, 0, 80, 22);
		}
	}

	/// <summary>
	/// This writes rank and name, plus the leader's zname on a second line in inter-server wars.
	/// Only ranks above 3 write their number into the rank label, so ranks 1 to 3 keep whatever
	/// text that label already holds.
	/// </summary>
	private void SetPKWarAllResItem(Transform trans, GWarDuelResultItem tRes, int rank)
	{
		Transform nameTrans = GetTrans(trans, "name");
		if (CGuildWarSys.Instance.GetIsISGuildWar())
		{
			SetLabel(nameTrans, TortaDorTools.AssembleStr(rank, ".", tRes.name, "\n", tRes.leader.zname));
		}
		else
		{
			SetLabel(nameTrans, TortaDorTools.AssembleStr(rank, ".", tRes.name));
		}
		if (rank > 3)
		{
			SetLabel(GetTrans(trans, "rank"), rank);
		}
		// The transform is mapped to a guild id so that clicking a name opens that guild. Ids of 0
		// or less are not mapped, so those clicks do nothing.
		if (m_infoTransDic.ContainsKey(nameTrans))
		{
			m_infoTransDic.Remove(nameTrans);
		}
		if (tRes.gid > 0)
		{
			m_infoTransDic.Add(nameTrans, tRes.gid);
		}
	}

	/// <summary>
	/// This blanks the name, and the rank too when set_rank_flag is true. The top four blocks pass
	/// false, so their rank labels keep their text, while rows beyond four pass true.
	/// </summary>
	private void SetPKWarAllResItemNull(Transform trans, bool set_rank_flag)
	{
		SetLabel(GetTrans(trans, "name"), "");
		if (set_rank_flag)
		{
			SetLabel(GetTrans(trans, "rank"), "");
		}
	}

	/// <summary>
	/// This lets a guild outside the PK stage view the current turn's pairs once PK turns have
	/// begun. The real status is used even in last-week mode, and the flag makes RefreshPKWar show
	/// pairs.
	/// </summary>
	private void HandleSeeZhanKuangBtn()
	{
		if (CGuildWarSys.Instance.m_isSelfInPkWar != 1)
		{
			CGuildWarSys.GuildWarStatus guildWarStatus = CGuildWarSys.Instance.GetGuildWarStatus();
			if (guildWarStatus >= CGuildWarSys.GuildWarStatus.GuildWar_PKWar1)
			{
				m_bClickSeeRealStatus = true;
				// The top bar is rebuilt from the real status, which drops any highlight left by
				// an earlier step click.
				DoWindowTopUIRefresh(guildWarStatus);
				// After the guard at PKWar1 or later, this never matches CityWarEnd. The increment
				// does not run.
				if (guildWarStatus == CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd)
				{
					guildWarStatus++;
				}
				DoWindowMainUIRefresh(guildWarStatus);
			}
		}
	}

	/// <summary>
	/// This shows the panel for a clicked title, and clicking the step the window is already on
	/// rebuilds everything. In inter-server wars, step 1 is the finalist list, steps 2 to 6 are
	/// turns 1 to 5 and step 7 is the final ranking. In normal wars, steps 1 to 4 are the
	/// finalists, turn 1, turn 2 and the final ranking.
	/// </summary>
	private void ShowStepResult(int step)
	{
		DefaultUIActive();
		CGuildWarSys.GuildWarStatus guildWarStatus = CGuildWarSys.Instance.GetGuildWarStatus();
		if (m_showLastWeekRes)
		{
			guildWarStatus = CGuildWarSys.GuildWarStatus.GuildWar_AllEnd;
		}
		// A PK-stage guild that clicks step 2 at CityWarEnd gets the turn 1 pairs rather than
		// results, with title 2 highlighted.
		if (2 == step && CGuildWarSys.Instance.m_isSelfInPkWar == 1 && guildWarStatus == CGuildWarSys.GuildWarStatus.GuildWar_CityWarEnd)
		{
			RefreshPkWarPair();
			UpdateStepSelectUI(step, step);
		}
		else if (m_nowStep == step)
		{
			InitWindowDetail();
		}
		else
		{
			if (CGuildWarSys.Instance.GetIsISGuildWar())
			{
				if (1 == step)
				{
					RefreshCityWarFinalRes();
				}
				else if (2 == step)
				{
					SetInterSerPairRes(1);
				}
				else if (3 == step)
				{
					SetInterSerPairRes(2);
				}
				else if (4 == step)
				{
					SetInterSerPairRes(3);
				}
				else if (5 == step)
				{
					SetInterSerPairRes(4);
				}
				else if (6 == step)
				{
					SetInterSerPairRes(5);
				}
				else if (7 == step)
				{
					SetGuildAllEndRes();
				}
			}
			else if (1 == step)
			{
				RefreshCityWarFinalRes();
			}
			else if (2 == step)
			{
				SetPKWar1Res();
			}
			else if (3 == step)
			{
				SetPKWar2Res();
			}
			else if (4 == step)
			{
				SetGuildAllEndRes();
			}
			UpdateStepSelectUI(step);
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// In battle-report mode the back button only returns to the normal view and does not close
		// the window. Any click also leaves that mode.
		if (m_bClickSeeRealStatus)
		{
			m_bClickSeeRealStatus = false;
			if (gb.name == "back_btn")
			{
				InitWindowDetail();
				return;
			}
		}
		else if (gb.name == "back_btn" && !m_showLastWeekRes)
		{
			CGuildWarSys.Instance.m_isInGuildWarState = false;
		}
		base.HandleWidgetClick(gb);
		// Name clicks are matched in this order: finalists, pairs, final ranking, turn results.
		// The first matching map wins.
		if (!NullUtil.IsNull(m_cityWarFinalListDic) && m_cityWarFinalListDic.ContainsKey(gb.transform))
		{
			HandleSeeGuildInfo(m_cityWarFinalListDic[gb.transform]);
		}
		else if (!NullUtil.IsNull(m_CityResGIDDic) && m_CityResGIDDic.ContainsKey(gb.transform))
		{
			HandleSeeGuildInfo(m_CityResGIDDic[gb.transform]);
		}
		else if (!NullUtil.IsNull(m_infoTransDic) && m_infoTransDic.ContainsKey(gb.transform))
		{
			HandleSeeGuildInfo(m_infoTransDic[gb.transform]);
		}
		else if (!NullUtil.IsNull(m_pkResGIDDic) && m_pkResGIDDic.ContainsKey(gb.transform))
		{
			HandleSeeGuildInfo(m_pkResGIDDic[gb.transform]);
		}
		else
		{
			// Remaining clicks go by object name. The step_item_N names come from SetTitleLabel,
			// so each title click maps to ShowStepResult(N).
			switch (gb.name)
			{
			case "award":
				// The reward window receives 1 for an inter-server war and 0 otherwise.
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_reward_ui_window, status: true, CGuildWarSys.Instance.GetIsISGuildWar() ? 1 : 0);
				break;
			case "damageRankBtn":
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_rank_ui_window, status: true);
				break;
			case "switchBtn":
				// This requests last-week data and changes the game state to the last-week rank
				// state only when the reply code is 0. fight_btnTest opens the last-week rank
				// window on the same condition.
				CGuildWarSys.Instance.UINetDataReqLastWeek(delegate(int code)
				{
					if (code == 0)
					{
						GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ChangeGameState, EGameStateType.GuildWarLastWeekRankState);
					}
				});
				break;
			case "fight_btn":
				HandleFightBtn();
				break;
			case "fight_btnTest":
				CGuildWarSys.Instance.UINetDataReqLastWeek(delegate(int code)
				{
					if (code == 0)
					{
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_lastweek_rank_ui_window, true, 0);
					}
				});
				break;
			case "zhankuangBtn":
				HandleSeeZhanKuangBtn();
				break;
			case "step_item_1":
				ShowStepResult(1);
				break;
			case "step_item_2":
				ShowStepResult(2);
				break;
			case "step_item_3":
				ShowStepResult(3);
				break;
			case "step_item_4":
				ShowStepResult(4);
				break;
			case "step_item_5":
				ShowStepResult(5);
				break;
			case "step_item_6":
				ShowStepResult(6);
				break;
			case "step_item_7":
				ShowStepResult(7);
				break;
			case "GuessBtn":
				CGuildWarSys.Instance.OpenGuildGuessWindow();
				break;
			case "GuessResultBtn":
				CGuildWarSys.Instance.OpenGuildGuessResultWindow();
				break;
			}
		}
	}

	/// <summary>
	/// Ids of 0 or less are ignored. For a valid id, its city rank and zid are looked up and passed
	/// with it to ViewGuid.
	/// </summary>
	private void HandleSeeGuildInfo(int gid)
	{
		if (gid > 0)
		{
			int cityRankByGid = CGuildWarSys.Instance.GetCityRankByGid(gid);
			int zidByGid = CGuildWarSys.Instance.GetZidByGid(gid);
			CGuildWarSys.Instance.ViewGuid(gid, cityRankByGid, zidByGid);
		}
	}

	private void HandleSeePlayerInfo(int rid)
	{
	}

	/// <summary>
	/// Only the city-war prepare and fight stages send the city entry request. Every other status
	/// sends the duel entry request, including ones where the button is hidden, and each path also
	/// sets its mount follow id.
	/// </summary>
	private void HandleFightBtn()
	{
		CGuildWarSys.GuildWarStatus guildWarStatus = CGuildWarSys.Instance.GetGuildWarStatus();
		CGuildWarSys.Instance.GetCountOfPkWar();
		switch (guildWarStatus)
		{
		case CGuildWarSys.GuildWarStatus.GuildWar_PrepareCityWar:
		case CGuildWarSys.GuildWarStatus.GuildWar_CityWar:
			CGuildWarSys.Instance.SendAttackCityEnterReq();
			MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_PVP_GUILD_WAR);
			break;
		default:
			CGuildWarSys.Instance.SendBattleGuildEnterReq();
			MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_GUILD_WAR_DUEL);
			break;
		}
	}

	/// <summary>
	/// This also runs on the GuildWar_DisableGuessBtn event. Outside inter-server wars, and in
	/// last-week mode, both guess buttons are hidden.
	/// </summary>
	private void SetGuessBtn()
	{
		if (CGuildWarSys.Instance.GetIsISGuildWar() && !m_showLastWeekRes)
		{
			SetActive(GetTrans(m_finalListTrans, "GuessBtn"), active: true);
			SetActive(GetTrans(m_finalListTrans, "GuessResultBtn"), active: true);
			// The guess button state is set only once the guess info is available. An entry
			// already placed, or the enable flag being off, grays it out.
			CGuildWarSys.Instance.SafeUseGuessInfo(delegate
			{
				Transform guessBtnTrans = GetTrans(m_finalListTrans, "GuessBtn");
				// An empty guess list means no entry has been placed yet, so the button stays
				// active and shows gonna_guess.
				if (CGuildWarSys.Instance.GetIsISGuildWar() && CGuildWarSys.Instance.GetGuessInfo().Count <= 0)
				{
					SetGray(guessBtnTrans, isGray: false);
					ShowChild(guessBtnTrans, "gonna_guess");
				}
				else
				{
					SetGray(guessBtnTrans, isGray: true);
					ShowChild(guessBtnTrans, "guessed");
				}
				if (!CGuildWarSys.Instance.CheckGuessBtnEnableFlag())
				{
					SetGray(guessBtnTrans, isGray: true);
				}
			});
		}
		else
		{
			SetActive(GetTrans(m_finalListTrans, "GuessBtn"), active: false);
			SetActive(GetTrans(m_finalListTrans, "GuessResultBtn"), active: false);
		}
	}
}
