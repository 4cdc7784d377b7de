/*
 * Shows up to three card slots, fujiang0 to fujiang2, in a parent window. InitSelectCardRoot
 * stores the window and team type, locks slots by player level, then fills them from the card
 * system's team list for that type. Clicking a slot opens the card selection window, whose OK
 * callback refreshes the slots and closes it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 声明本地副本/黄巾作乱副本阵型控制
/// </summary>
public class TortaDorSelectCardCtrl
{
	private const int N_TotalCardNum = 3;
	private WindowRoot m_winParent;
	private CCardSys.CardTeamType m_CardType = CCardSys.CardTeamType.ECTT_Fuben;
	/// <summary>
	/// When true, a missing or empty team for m_CardType falls back to team key 1.
	/// </summary>
	private bool m_bDefaultFuben = true;

	/// <summary>
	/// 创建声明阵形
	/// </summary>
	public void InitSelectCardRoot(WindowRoot parent,CCardSys.CardTeamType cardType,bool bUseDefaultType = true)
	{
		m_winParent = parent;
		m_CardType = cardType;
		m_bDefaultFuben = bUseDefaultType;

		// Must run first: UpdateSelectCards reads the lockRoot state set here to decide which
		// empty slots show a prompt.
		InitCardPos();
		UpdateSelectCards();
    }

	public void HandleWidgetClick(GameObject gb)
	{
		if(NullUtil.IsNull(m_winParent))
		{
			return;
		}

		string strName = gb.name;
		// Any slot name containing fujiang opens the same window, whatever its index.
		if(strName.Contains("fujiang"))
		{
			HandleClickFujiang();
			return;
		}
    }

	#region private func

	/// <summary>
	/// 点击副将处理
	/// </summary>
	void HandleClickFujiang()
	{
        // The static callback is set before the window opens; any later assignment replaces it.
        HandleCardSelectWindow.m_okBtnFunc = delegate()
        {
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
            UpdateSelectCards();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false, 0, "");
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, RessType.RT_Window, true,(int)m_CardType, "", null);
	}

	/// <summary>
	/// 初始化底座位置等
	/// </summary>
	void InitCardPos()
	{    
		for(int i = 0; i < N_TotalCardNum; ++i)
        {
            bool bLock = true;
            // Slot i opens at the level stored under key 50003 + i; bLock is true once the player
            // reaches it, so gray and lockRoot appear only below that level.
            int openLv = (int)ConstantsData.GetValue(50003 + i);
            if (CAccMgr.Instance.Level < openLv)
            {
                bLock = false;
            }
            Transform tranCup = m_winParent.GetTrans("fujiang" + i);
            if (NullUtil.IsNull(tranCup)) 
			{
				continue;
			}
			
			//是否加锁状态
			m_winParent.SetGray(tranCup, !bLock, true);
            m_winParent.SetActive(m_winParent.GetTrans(tranCup, "lockRoot"), !bLock);
            m_winParent.SetLabel(m_winParent.GetTrans(tranCup, "lockLv"), "Lv" + openLv.ToString());

        }
    }

    /// <summary>
    /// 刷新选择卡
    /// </summary>
	void UpdateSelectCards()
    {
        List<int> listCards = new List<int>();

        // Example: if this type has no entry or an empty list and m_bDefaultFuben is true, team
        // 1's cards are shown; if false, every slot goes to the empty-slot loop.
        int invokeFubenType = (int)m_CardType;
        //如果是副本，且没有排阵
        if (!CCardSys.Instance.m_cardTeamList.ContainsKey(invokeFubenType)
            || CCardSys.Instance.m_cardTeamList[invokeFubenType].Count == 0)
        {
            //使用默认的副本阵形
            if (m_bDefaultFuben)
            {
                invokeFubenType = 1;   //副本阵形
            }
        }

        if (CCardSys.Instance.m_cardTeamList.ContainsKey(invokeFubenType))
        {
            // This shares the system's list rather than copying it; it is only read here.
            listCards = CCardSys.Instance.m_cardTeamList[invokeFubenType];
        }

        // i carries into the second loop, so empty slots start after the last filled one; a
        // missing slot transform ends the whole method.
        int i = 0;
        for (; i < listCards.Count; i++)
        {
            Transform tranCup = m_winParent.GetTrans("fujiang" + i);
            if (NullUtil.IsNull(tranCup)) return;

            m_winParent.SetActive(m_winParent.GetTrans(tranCup,"label"), false);
            m_winParent.SetActive(m_winParent.GetTrans(tranCup,"ico_pic"), true);

			CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(listCards[i]);

			m_winParent.InitCard(tranCup, card, 15);
        }

        //填充空位
        for (; i < N_TotalCardNum; i++)
        {
            Transform tranCup = m_winParent.GetTrans("fujiang" + i);
            if (NullUtil.IsNull(tranCup)) return;

            bool bLock = true;
            Transform transLock = m_winParent.GetTrans(tranCup,"lockRoot");
            if (!NullUtil.IsNull(transLock))
            {
                // A slot counts as open when its lockRoot is inactive or missing.
                bLock = !transLock.gameObject.activeInHierarchy;
            }

            Transform labelTransform = m_winParent.GetTrans(tranCup,"label");
            if (NullUtil.IsNull(labelTransform)) return;

            m_winParent.SetActive(labelTransform, bLock);
            m_winParent.SetLabel(labelTransform, TextData.GetText(EnumText.ET_WB_ClickShanZhen));
            m_winParent.SetActive(m_winParent.GetTrans(tranCup,"ico_pic"), false);
        }
    }
	#endregion
}
