/*
 * Paged viewer for the user agreement. The text is read once from userAgreements.txt and split on
 * #SPLIT# into pages, which are kept in a static list shared by every instance. InitValue shows
 * the page at m_pageIndex in a single scroll view item and hides the previous or next button at
 * either end.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using UnityEngine;
using tortador;

public class HandleUserAgreements : WindowRoot
{
	private const string m_scrollViewName = "userAgreementsLabel";

	//use to save label value
	private static List<string> m_strLs = new List<string>();
	/// <summary>
	/// 1-based page number; InitValue reads m_strLs[m_pageIndex - 1].
	/// </summary>
	private int m_pageIndex = 1;

	private Vector2 m_scrollViewScale = new Vector2(0f,368f);
	private TortaDorScollView m_scrollView = null;
	private GameObject m_scrollViewGB = null;

	public override void InitWindow(bool open=true,int state = 0)
	{
		InitCamera(open,true);
		base.InitWindow(open,state);
		if(open)
		{
			InitWindowDetail();
		}
	}
	
	protected override void CreateWindow()
	{
		base.CreateWindow();
		m_scrollViewGB = ResourceMgr.InitAsset(RessType.RT_CommonUItem,m_scrollViewName
		                                       ,RessStorgeType.RST_Never) as GameObject;
		SetLabel(GetTrans("btnOK"),TextData.GetText(EnumText.ET_OK));
		SetLabel(GetTrans("window_name"),TextData.GetText(59));

	}

	protected void Update()
	{
		base.Update();
		if (m_scrollView != null)
		{
			m_scrollView.UpdateProgressBar();
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		base.HandleWidgetClick(gb);
		switch(gb.name)
		{
		case "btnOK":
			InitWindow(false,0);
			break;
		case "btnNext":
			HandlePage(true);
			break;
		case "btnPre":
			HandlePage(false);
			break;
		default:
			break;

		}
	}
	//初始化窗口
	private void InitWindowDetail()
	{
		m_pageIndex = 1;
		if (m_scrollView == null)
		{
			m_scrollView = new TortaDorScollView(GetTrans("right_scrollview"),m_scrollViewGB,m_scrollViewScale,ScrollViewDirection.SVD_Vertical,
			                                  1,GetTrans("scroll_bar"));
		}
		// Because the list is static, the file is loaded only on the first open, and later opens
		// reuse it.
		if (m_strLs.Count == 0)
		{
			string path = ResourceSys.m_basicPath + "userAgreements.txt";
			// A copy under the update path takes priority over the one under the basic path.
			if (File.Exists(ResourceSys.m_updatePath + "userAgreements.txt") )
			{
				path = ResourceSys.m_updatePath + "userAgreements.txt";
			}

			CABLoadSys.Instance.StartStreamFile(path,(byte[] b)=>{
				string content = System.Text.Encoding.UTF8.GetString(b);
				// The split ignores case, and a file without the marker gives a single page.
				string[] arr = Regex.Split(content,"#SPLIT#", RegexOptions.IgnoreCase);
				m_strLs = new List<string>(arr);
				// Loading completes in a callback, so the first page appears only once the stream
				// finishes.
				InitValue();
			});
		}
		else
		{
			InitValue();
		}
	}

	private void HandlePage(bool next)
	{
		if (next)
		{
			m_pageIndex++;
			// Kept within 1 to the page count: on page 3 of 3, next stays at 3.
			m_pageIndex = Mathf.Min(m_strLs.Count,m_pageIndex);
		}
		else
		{
			m_pageIndex--;
			m_pageIndex = Mathf.Max(1,m_pageIndex);
		}

		InitValue();
	}

	private void InitValue()
	{
		// The same scroll item is reused for every page.
		Transform reward = m_scrollView.GetScrollView(1,true)[0];
		SetLabel(GetTrans("page"),TortaDorTools.LinkStr(m_pageIndex,"/",m_strLs.Count));
		SetLabel(reward,m_strLs[m_pageIndex - 1]);
		// 如果当前页为第一页【设置按钮的状态】
		if (m_pageIndex <= 1)
		{
			SetActive(GetTrans("btnPre"),false);
		}
		else
		{
			SetActive(GetTrans("btnPre"),true);
		}
		if (m_pageIndex >= m_strLs.Count)
		{
			SetActive(GetTrans("btnNext"),false);
		}
		else
		{
			SetActive(GetTrans("btnNext"),true);
		}
	}

}
