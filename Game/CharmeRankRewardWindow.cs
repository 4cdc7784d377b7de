/*
 * Shows the flower-giving rank rewards: the prize for the player's current rank and a target
 * prize, each in its own panel. CreateWindow builds one "ItemRoot" container under each of the
 * present_reward and want_reward panels. Opening through InitWindow reads the rank from
 * CSendFlowersSys, picks entries from the ResFlowersPrizeList table and fills both panels through
 * InitPrizeItem. Clicking the backdrop or the OK button closes the window by calling
 * InitWindow(false).
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;
public class CharmeRankRewardWindow : WindowRoot
{
   
    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base window logic runs, and content is filled only on
        // open, so closing leaves the last shown rewards in place.
        InitCamera(open, false);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();           
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        GameObject a = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "flowerPrizeRootItem", RessStorgeType.RST_Never, false, false) as GameObject;
        // Both instances are renamed "ItemRoot" because InitPrizeItem finds its container by that
        // exact name under each panel.
        a.name = "ItemRoot";
        TortaDorUITools.SetParent(GetTrans("present_reward"), a.transform);
        GameObject b = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "flowerPrizeRootItem", RessStorgeType.RST_Never, false, false) as GameObject;
        b.name = "ItemRoot";
        TortaDorUITools.SetParent(GetTrans("want_reward"), b.transform);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {

        if (!CheckBtnCanClick(gb)) return;

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "bg_blk":
            case "okBtn":
                // Closing goes through InitWindow(false), which skips InitWindowDetail.
                InitWindow(false);
              
                break;

        }

    }


    private void InitWindowDetail()
    {
        setCommonPara();

    }

    private void setCommonPara()
    {
        // Rank 0 takes the first branch: the current-prize panel is hidden, and entry 1 of the
        // prize table is shown as the target with fixed texts.
        int rank = GameRoot.GetGameSystem<CSendFlowersSys>().getCurRank();
        Transform present_reward = GetTrans("present_reward");
        Transform want_reward = GetTrans("want_reward");
        ResFlowersPrize prize1 = new ResFlowersPrize();
        ResFlowersPrize prize2;
        if (rank == 0)
        {
            SetActive(present_reward, false);
            prize2 = (ResFlowersPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFlowersPrizeList>(1);
            InitPrizeItem(want_reward, prize2);
            SetLabel(GetTrans("ranktitle"), TextData.GetText(400261));
            SetLabel(GetTrans(want_reward, "note"), TextData.GetText(400262));
        }
        else
        {
            SetActive(present_reward, true);
            // The rank is mapped to a position in FlowerListIds, and the id stored there is the
            // prize table key for the current rank. For ids other than 1, the target is the id one
            // position earlier, so index must be at least 1 in that case.
            int index = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerPrizeNumByIndex(rank);
            List<int> FlowerListIds = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerListIds();
            ResFlowersPrize prize = (ResFlowersPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFlowersPrizeList>(FlowerListIds[index]);
            // Id 1 has no earlier entry, so the current prize is also shown as the target.
            if (FlowerListIds[index] == 1)
            {
                
                prize1 = (ResFlowersPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFlowersPrizeList>(FlowerListIds[index]);
            }
            else
            {
               
                prize1 = (ResFlowersPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFlowersPrizeList>(FlowerListIds[index - 1]);
            }
       
            InitPrizeItem(present_reward, prize);
            InitPrizeItem(want_reward, prize1);
            string note = "";
            // The note depends on the current id. Id 1 shows itself, and ids 2 to 10 show the
            // previous list id. Ids 11 to 20 show the id at list position 9, and larger ids show a
            // range from the current id to the previous one. For example, with FlowerListIds [1,
            // 2, 3] and index 2, id 3 gives target entry 2 and a note built around "2".
            if (FlowerListIds[index] == 1)
            {
                note = TortaDorTools.AssembleStr(TextData.GetText(400263), FlowerListIds[index].ToString(), TextData.GetText(400264));
            }
            else if (FlowerListIds[index] <= 10 && FlowerListIds[index] > 1)
           
            {
                note = TortaDorTools.AssembleStr(TextData.GetText(400263), FlowerListIds[index - 1].ToString(), TextData.GetText(400264));
              
            }
            else if (FlowerListIds[index] <= 20 && FlowerListIds[index] > 10)
            {
                note = TortaDorTools.AssembleStr(TextData.GetText(400263), FlowerListIds[9].ToString(), TextData.GetText(400264));
            }
            else
            {
                note = TortaDorTools.AssembleStr(TextData.GetText(400263), FlowerListIds[index].ToString(), "~", FlowerListIds[index - 1].ToString(), TextData.GetText(400264));
            }
            // The title combines text 400265 with the numeric rank.
            SetLabel(GetTrans("ranktitle"), TortaDorTools.AssembleStr(TextData.GetText(400265), rank.ToString()));
            SetLabel(GetTrans(want_reward, "note"), note);
            
           




        }

        

    }

    private void InitPrizeItem(Transform trans,ResFlowersPrize prize)
    {
        // Every child of ItemRoot is hidden first, so only the layout matching this prize's item
        // count stays visible.
        for(int i=0;i<GetTrans(trans,"ItemRoot").childCount;i++)
        {
            SetActive(GetTrans(trans, "ItemRoot").GetChild(i), false);
        }
        // Layouts are named by item count, so a prize with three items activates "num3" and fills
        // its children "item1" to "item3".
        Transform layoutTrans = GetTrans(trans, "num" + prize.prizeitem.Count);
        SetActive(layoutTrans,true);
        for (int i = 0; i < prize.prizeitem.Count; i++)
        {
            Transform slotTrans = GetTrans(layoutTrans, "item" + (i+1));
            // Each slot's icon comes from the item table's icon1 field, and its label from the
            // prize item's num.
            ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(prize.prizeitem[i].id);
            SetSprite(GetTrans(slotTrans, "ico"), resItem.icon1);
            SetLabel(GetTrans(slotTrans, "num"), prize.prizeitem[i].num);


        }
    }

}
