/*
 * Shows two read-only vertical lists of phalanx state text side by side, both built from one
 * hidden row template. The row template and the scroll-view settings are set up once at creation.
 * Every open resets both lists, builds any list that is still missing, and refills them from
 * PhalanxSys.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
using zenrelin;

public class PhalanxInfoWindow : WindowRoot{


	private TortaDorScollView m_scrollViewL;
	private List<CScrollConstruct> m_scrollViewCSL;
	private Transform m_scrollViewRootNodeL;

	private TortaDorScollView m_scrollViewR;
	private List<CScrollConstruct> m_scrollViewCSR;
	private Transform m_scrollViewRootNodeR;
	private Vector2 m_scrollViewScale = new Vector2(194f,0f);

	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera (open, false);
		base.InitWindow (open, state);
		// Runs on every call, including close, so a list built on an earlier open starts from
		// reset state.
		if (m_scrollViewL != null) {
			m_scrollViewL.ResetScrollView();
		}
		if(m_scrollViewR != null){
			m_scrollViewR.ResetScrollView();
		}

		if (open) {
			InitScrollView ();
			InitWindowDetail ();
		}
	}

	protected override void CreateWindow ()
	{
		base.CreateWindow ();
		SetUIElement ();
	}

	private void SetUIElement()
	{

		// The in-scene row acts only as a template, so it is hidden; both lists clone it with the
		// same 194-unit width.
		Transform rowTemplate = GetTrans("state");
		SetActive (rowTemplate, false);

		m_scrollViewRootNodeL = GetTrans("scroll_view_rootL");
		m_scrollViewCSL = new List<CScrollConstruct>();
		
		CScrollConstruct _interScrollConstructL = new CScrollConstruct(rowTemplate.gameObject, m_scrollViewScale, 1, null);
		m_scrollViewCSL.Add(_interScrollConstructL);

		m_scrollViewRootNodeR = GetTrans("scroll_view_rootR");
		m_scrollViewCSR = new List<CScrollConstruct>();
		
		CScrollConstruct _interScrollConstructR = new CScrollConstruct(rowTemplate.gameObject, m_scrollViewScale, 1, null);
		m_scrollViewCSR.Add(_interScrollConstructR);

	}


	private void InitWindowDetail(){
		RefreshScrollView ();
	}

	private void InitScrollView(){
		// Each list is built only once; later opens reuse it and only refill its rows.
		if(m_scrollViewL == null){
			m_scrollViewL = new TortaDorScollView(m_scrollViewRootNodeL, m_scrollViewCSL, ScrollViewDirection.SVD_Vertical, null);
			m_scrollViewL.m_hasShowd = false;
		}
		if(m_scrollViewR == null){
			m_scrollViewR = new TortaDorScollView(m_scrollViewRootNodeR, m_scrollViewCSR, ScrollViewDirection.SVD_Vertical, null);
			m_scrollViewR.m_hasShowd = false;
		}
	}

	protected override void HandleWidgetClick (GameObject gb)
	{
		if(!CheckBtnCanClick(gb)) 
			return;
		base.HandleWidgetClick (gb);
		switch (gb.name) {
		case "closebtn":
		// Clicking the backdrop closes the window the same way the close button does.
		case "bg":
			OnCloseBtnClicked();
			break;
		default:
			break;
		}
	}

	void OnCloseBtnClicked(){
		InitWindow (false,0);
	}

	private void RefreshScrollView(){
		List<CScrollGet> _tempscrollGetListL = new List<CScrollGet> ();
		// The left list's length comes from M_FitStateNum, while the right list's length is the
		// count of M_StateAuxInfo.
		_tempscrollGetListL.Add (new CScrollGet (0, PhalanxSys.Instance.M_FitStateNum, RefreshLeft));
		m_scrollViewL.GetScrollView (_tempscrollGetListL, false);

		List<CScrollGet> _tempscrollGetListR = new List<CScrollGet> ();
		_tempscrollGetListR.Add (new CScrollGet (0, PhalanxSys.Instance.M_StateAuxInfo.Count, RefreshRight));
		m_scrollViewR.GetScrollView (_tempscrollGetListR, false);
	}

	private void RefreshLeft(Transform trans, int transIndex){
		Transform label1 = GetTrans(trans,"label1");
		Transform label2 = GetTrans(trans,"label2");
		Transform label3 = GetTrans(trans,"label3");
		// Each left row takes the entry at its own index from text group 1 and fills three labels
		// from that entry's first three strings.
		List<PhalanxSys.PhalanxText> m_text = PhalanxSys.Instance.GetPhalanxText(1);
		SetLabel(label1,m_text[transIndex].m_text[0]);
		SetLabel(label2,m_text[transIndex].m_text[1]);
		SetLabel(label3,m_text[transIndex].m_text[2]);
	}
	
	private void RefreshRight(Transform trans, int transIndex){
		Transform label1 = GetTrans(trans,"label1");
		Transform label2 = GetTrans(trans,"label2");
		Transform label3 = GetTrans(trans,"label3");
		// Right rows read text group 2 the same way, so that group must hold at least as many
		// entries as M_StateAuxInfo.
		List<PhalanxSys.PhalanxText> m_text = PhalanxSys.Instance.GetPhalanxText(2);
		SetLabel(label1,m_text[transIndex].m_text[0]);
		SetLabel(label2,m_text[transIndex].m_text[1]);
		SetLabel(label3,m_text[transIndex].m_text[2]);
	}
}
