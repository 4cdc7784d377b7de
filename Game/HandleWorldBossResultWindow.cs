/*
 * Shows the world boss result screen. When it opens, it reads the outcome, the top rankings, the
 * player's own rank and the prize list from WorldBossSys, fills the matching widgets, and closes
 * any open error window. Static captions are set once in CreateWindow, while the data-driven parts
 * are refilled on every InitWindow(true). The return button closes the window and raises
 * WorldBossEnd.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class HandleWorldBossResultWindow : WindowRoot
{    
	#region override Methods

	/// <summary>
	/// Camera setup runs before the base window initialisation. Widgets are filled only when
	/// opening, so a call with open=false reads no world boss data.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        
		if(open) 
         InitWindowDetail();
    }


    /// <summary>
    /// Fills the result, the rankings and the prizes, then closes the error window. Prizes depend
    /// on the self rank, which InitSelfPrize reads again from WorldBossSys.
    /// </summary>
    void InitWindowDetail()
    {
        InitResult();
        InitRankRoot();
        InitSelfPrize();
        CloseTipsWnd();
    }


    protected override void CreateWindow()
    {
        base.CreateWindow();
        InitLabel();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {

        // Clicks that CheckBtnCanClick rejects stop here, before the base handler sees them.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
      
        string name = gb.name;
        switch (name)
        {
            case "btn_return":
                // The window is closed before WorldBossEnd is raised through AddEventNow.
                InitWindow(false);
                EventSys.Instance.AddEventNow(EEventType.WorldBossEnd);
                break;
            default: break;
        }
    }

    //处理初始化说明文字方法 
    void InitLabel()
    {
        // These captions come from fixed TextData entries, so CreateWindow sets them once rather
        // than on every open.
        SetLabel(GetTrans("rankTitle"), TextData.GetText(EnumText.ET_WB_ThisACRank));
        SetLabel(GetTrans("rankRank"), TextData.GetText(EnumText.ET_WB_RANK));
        SetLabel(GetTrans("rankName"), TextData.GetText(EnumText.ET_WB_PlayerName));
        SetLabel(GetTrans("rankDamage"), TextData.GetText(EnumText.ET_WB_Damage));
        SetLabel(GetTrans("btn_return"), TextData.GetText(EnumText.ET_WB_BackMainCity));
    }

    void InitResult()
    {
        // The win and fail roots are mutually exclusive. Only the win branch fills laststraw,
        // using last_shotname from the result.
        if (WorldBossSys.Instance.GetResult().isSuccess == true)
        {
            SetActive(GetTrans("failRoot"), false);
            SetActive(GetTrans("winRoot"), true);
            SetLabel(GetTrans("laststraw"), TextData.GetText((EnumText)80016, WorldBossSys.Instance.GetResult().last_shotname));
            SetLabel(GetTrans("killderLabel"), TextData.GetText(EnumText.ET_WB_WinDesc));
			SetLabel(GetTrans("rewardNote"), TextData.GetText(EnumText.ET_WB_WinDesc1));
            SetLabel(GetTrans("result_tip"), TextData.GetText(80047));
        }
        else
        {
            SetActive(GetTrans("failRoot"), true);
            SetActive(GetTrans("winRoot"), false);
            SetLabel(GetTrans("killderLabel"), TextData.GetText(EnumText.ET_WB_FailDesc));
			SetLabel(GetTrans("rewardNote"), TextData.GetText(EnumText.ET_WB_FailDesc1));
            SetLabel(GetTrans("result_tip"), TextData.GetText(80048));
        }
    }

    void InitRankRoot()
    {
        // A null self rank hides the player's own row. InitSelfPrize uses the same null check to
        // decide whether any prize is listed.
        if (WorldBossSys.Instance.GetSelfRank() == null)
        {
            SetActive(GetTrans("rankItemSelf"), false);
        }
        else
        {
            SetActive(GetTrans("rankItemSelf"), true);
            InitRank(GetTrans("rankItemSelf"), WorldBossSys.Instance.GetSelfRank());
        }

        // Example: with two ranking entries, rankItem0 and rankItem1 are filled and shown, and the
        // next loop hides rankItem2. The second loop treats the layout as three slots.
        for (int i = 0; i < WorldBossSys.Instance.GetRankLs().Count; i ++)
        {
            SetActive(GetTrans("rankItem" + i), true);
            InitRank(GetTrans("rankItem" + i), WorldBossSys.Instance.GetRankLs()[i]);
        }

        for (int i = WorldBossSys.Instance.GetRankLs().Count; i < 3; i++)
        {
            SetActive(GetTrans("rankItem" + i), false);
        }
    }

    void InitRank(Transform trans, WorldBossSys.CWbRank rank)
    {
        // All three labels of a row get the same colour prefix from GetStrColor for that rank.
        SetLabel(GetTrans(trans,"rank"), GetStrColor(rank.m_rank) + rank.m_rank);
        SetLabel(GetTrans(trans,"name"), GetStrColor(rank.m_rank) + rank.m_name);
        SetLabel(GetTrans(trans,"value"), GetStrColor(rank.m_rank) + rank.m_damageStr);
    }

    void InitSelfPrize()
    {
        // The seal starts hidden on every open and is shown only for a multiplier above 1.
        SetActive(GetTrans("seal"), false);

        LuaSystemRoot luaRoot = GameRoot.Instance.GetLuaSystem("ActivityData");

        var mul = luaRoot.GetLuaDoubleData("GetMultipleByType", (int)(ActType.worldBoss));
        // The Lua double is truncated: 1.5 becomes 1 and shows no seal, while 2.0 becomes 2 and
        // shows "x2". The same integer also scales every prize amount.
        int mulInt = (int)mul;

        if (mulInt > (int)(1))
        {
            SetActive(GetTrans("seal"), true);
            SetLabel(GetTrans(GetTrans("seal"), "label"), TortaDorTools.AssembleStr("x", mulInt));
            PlayTweensInChildren(GetTrans("seal"), true);
        }

        // Starting from an empty list means that when there is no self rank, i stays at 0 and the
        // second loop hides item0 through item2.
        List<ResWorldBossPrizeItem> prizes = new List<ResWorldBossPrizeItem>();
        if (WorldBossSys.Instance.GetSelfRank() != null)
        {
            prizes = WorldBossSys.Instance.GetPrizeByRank(WorldBossSys.Instance.GetSelfRank().m_rank);
        }

        int i = 0;
        while (prizes != null && i < prizes.Count)
        {
            SetActive(GetTrans("item" + i), true);
            InitPrizeItem(prizes[i], GetTrans("item" + i), mulInt);
            i ++;
        }
        // Resumes from the first unfilled index and hides the remaining slots up to item2.
        while (i < 3)
        {
            SetActive(GetTrans("item" + i), false);
            i ++;
        }
    }

    void InitPrizeItem(ResWorldBossPrizeItem prize, Transform trans, int multiple)
    {
        // Killing the boss applies a scale read from ConstantsData; otherwise the scale is 1.
        float specialScale = WorldBossSys.Instance.GetResult().isSuccess == true ? ConstantsData.GetValue(EnumConstants.EC_WB_KillerBoss_PRIZE_TIMES) : 1f;
        LoadIcon(GetTrans(trans, "ico"), PackSys.CreateInstance().GetItem(prize.id).m_resItem.icon);
         CheckGemIsCanShow(trans, PackSys.CreateInstance().GetItem(prize.id).m_resItem, true, GetTrans(trans, "ico"));

        // The amount is num × scale × multiplier, truncated to an int. For example, num 10, scale
        // 1.5 and multiplier 2 give 30.
        SetLabel(GetTrans(trans,"note"), GetShowNumber((int)(prize.num * specialScale * multiple)));
    }

    void CloseTipsWnd()
    {
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.error_ui_window) == true)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
        }
    }
	#endregion
}
