/*
 * Shows a small tip window with the weekly featured reward and today's daily items. It uses the
 * same icon logic as the soul box window but also sets the title to the featured entry's name. It
 * redraws on the soul box icon-change event only while lottery_weekhot_tip_window is active, and
 * it closes on either its get button or its background.
 */
using UnityEngine;
using zenrelin;
using System.Collections.Generic;

public class HandleLotteryWeekHotTipWindow : WindowRoot
{

    public override void InitWindow(bool open = true, int state = 0)
    {
        // Camera init with extra arguments runs before the base init, and content is filled only
        // when opening.
        InitCamera(open, false, -1, false);
        base.InitWindow(open,state);
        if (open)
        {

            InitWindowDetail();
        }
    }


    protected override void CreateWindow()
    {
        base.CreateWindow();

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ChangeSoulBoxIconId,
            (EEventType eventId, object p1, object p2) =>
            {
                if (GameObject.Find("lottery_weekhot_tip_window") != null && GameObject.Find("lottery_weekhot_tip_window").activeSelf == true)
                {
                    refreshSoulBoxIconId();
                }
            }
        	                                                                              );
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb,false))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string name = gb.name;
        switch (name)
        {
            // Both the button and the backdrop close the window.
            case "btn_get":
            case "bg_blk":
                InitWindow(false);
                break;
        }

    }

    private void InitWindowDetail()
    {
        InitWindowIcon();
    }

    /// <summary>
    /// The weekly id is tried as a card state first and falls back to a pet. Pet names pass through
    /// TextData on Arabic builds and are shown directly otherwise.
    /// </summary>
    private void InitWindowIcon()
    {
        Transform titleRoot = GetTrans("title");
        Transform title_name=GetTrans(titleRoot,"lable");
        int weekId = GameRoot.GetGameSystem<LotterySys>().GetWeekId();
        List<int> dayIdList=new List<int>();
        dayIdList = GameRoot.GetGameSystem<LotterySys>().GetDayIdList();
        Transform weekHotRoot=GetTrans("week_hot");

        CardState curCardState = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(weekId) 
        as CardState;
        if(curCardState!=null)
        {
            SetSprite(GetTrans(weekHotRoot, "icon"), curCardState.icon);
            InitToolShowCardItem(GetTrans(weekHotRoot, "frame"),curCardState,false);

            SetLabel(title_name,curCardState.name);
        }
        else
        {
            zenrelin.ResPet curPet=(zenrelin.ResPet)ResourceSys.Instance.GetEntry<ResPetList>(weekId);
            SetSprite(GetTrans(weekHotRoot,"icon"), curPet.head);
            InitToolShowPet(GetTrans(weekHotRoot,"frame"), new CPetInfoItem(curPet),false);
            if(LocalSys.Instance.IsArab)
            {
                SetLabel(title_name,TextData.GetText(curPet.name));
            }
            else
            {
                SetLabel(title_name,curPet.name);
            }
        }
        // The title root gets its own text after the inner name label has been set.
        SetLabel(titleRoot, TextData.GetText(110009));

        Transform todayFujiangRoot = GetTrans("item");
        // Index i fills item(i+1), so the list order decides the slot order.
        for (int i = 0; i < dayIdList.Count; i++)
        {
            ResItem curres = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(dayIdList[i]);
            SetSprite(GetTrans(GetTrans(todayFujiangRoot, "item" + (i + 1)), "ico"), curres.icon);
            InitToolShowItem(GetTrans(GetTrans(todayFujiangRoot, "item" + (i + 1)), "frame"), curres,false);
            SetItemQulity(GetTrans(GetTrans(todayFujiangRoot, "item" + (i + 1)), "quality"), curres);
        }
    }
    private void refreshSoulBoxIconId()
    {
        InitWindowIcon();
    }

    private void Update()
    {
    }

}
