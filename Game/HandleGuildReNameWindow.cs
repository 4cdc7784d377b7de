/*
 * Lets the player rename their guild. Opening the window shows how many of item 100270 the player
 * holds and picks the note1 text; closing it clears the input. The confirm button strips newlines,
 * asks GuildSys to validate the name, then picks a payment. The rename card is used if any is
 * held, diamonds if there are at least 500, and otherwise HandleDiamondNotEngough runs. A chosen
 * payment opens the shared error window with a confirmation text and an OK callback that sends
 * CS_LOGIC_CMD_GUILD_RENAME. The callback's reply handler closes this window and empties the
 * input.
 */
using System;
using UnityEngine;
using tortador;

/// <summary>  
/// 公会改名界面
/// </summary>  
public class HandleGuildReNameWindow : WindowRoot
{
    private Transform input;
    private UIInput inputComponent;

    /// <summary>
    /// InitCamera runs before base.InitWindow in both directions, and closing empties the input so
    /// the next opening starts blank.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);

        if (open)
        {
            // 初始化窗口
            InitWindowDetail();
        }
        else
        {
            SetInputEmpty();
        }
    }

    protected override void CreateWindow()
    {
        //获取到窗体自身  

        base.CreateWindow();

        input = GetTrans("input_name");
        // 加入输入框自适应大小
        AddInputChangeSetLable(input.transform);

        AddInputChangeSetLable(input.transform);
        inputComponent = input.GetComponent<UIInput>();

        // These labels are set through SetLabelVN, and on Arabic locales they are written again
        // through SetLabelForce with the same text IDs.
        SetLabelVN("title/label", 500058);
        SetLabelVN("ReName_root/bg/note", 510005);
        SetLabelVN("note1", 510006);
        if (LocalSys.Instance.IsArab)
        {
            SetLabelForce("title/label", 500058);
            SetLabelForce("ReName_root/bg/note", 510005);
            SetLabelForce("note1", 510006);
        }
    }

    //初始化窗口
    private void InitWindowDetail()
    {
        // 刷新改名卡物品数量
        RefreshGuildReNameCardNum();

        // note1 is rewritten on every opening, replacing the 510006 text set once in CreateWindow.
        if (MultilingualSys.Instance.IsSMT)
        {
            SetLabel(GetTrans("note1"), TextData.GetText(600013));
        }
        else
        {
            SetLabel(GetTrans("note1"), TextData.GetText(302091));
        }
      
    }

    //界面逻辑
    protected override void HandleWidgetClick(GameObject gb)
    {
        // A rejected click returns before the base handler, so neither the base class nor the
        // switch sees it.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string objName = gb.name;
        switch (objName)
        {
            case "surebtn1":
                DealSureBtn();
                break;
            case "closebtn1":
            case "bg_blk":
                InitWindow(false);
                break;
        }
    }

    // 刷新改名卡物品数量
    private void RefreshGuildReNameCardNum()
    {
        // The count is read from the bag each time the window opens, so it reflects cards used
        // since the last opening.
        BagItem renameCard = PackSys.CreateInstance().GetItemByID(100270);
        Transform numTrans = GetTrans("GuildCardNum");
        SetLabel(numTrans, TextData.GetText(160087, renameCard.num.ToString()));
    }

    private void DealSureBtn()
    {
        // Newlines are removed before validation, so the name that is checked is the same string
        // that gets sent.
        string inputStr = GetInputStr().Replace("\n", ""); //过滤掉"\n"
        // Result 0 sends the request, 1 shows the illegal-name tip and 2 the too-long tip; any
        // other value ends the click with no tip and no request.
        int checkResult = GuildSys.Instance.CheckGuildNameIsEligible(inputStr);
        if (checkResult == 1)
        {
            ShowTips(TextData.GetText(EnumText.ET_CHRNAMEILLEGAL));
            return;
        }
        else if (checkResult == 2)
        {
            ShowTips(TextData.GetText(EnumText.ET_GuildNameTooLong));
            return;
        }
        if (checkResult == 0)
        {
            DealCostReGuildName(inputStr);
        }
    }

    private void DealCostReGuildName(string name)
    {
        HandleErrorWindow.CallBack cardNumEnoughCallback = null;
        HandleErrorWindow.CallBack caseCallback = null;

        //改名卡足够
        BagItem renameCard = PackSys.CreateInstance().GetItemByID(100270);
        // The card takes priority over diamonds: with 1 card and 1000 diamonds the card path is
        // offered, while 0 cards and 499 diamonds fall through to HandleDiamondNotEngough.
        if (renameCard.num > 0)
        {
            int id = 1150;
            if (cardNumEnoughCallback == null)
            {
                // The lambda captures the validated name, so the request sends that string even if
                // the input is edited while the confirmation is showing.
                cardNumEnoughCallback = (object p1, object p2) => {
                    SendReNameReq(name, true);
                };
            }
            ShowErrorWindow_2((EnumText)id, cardNumEnoughCallback);
        }
        else if (PackSys.CreateInstance().GetDiamond() >= 500) //金钻足够
        {
            int id = 1151;
            if (caseCallback == null)
            {
                caseCallback = (object p1, object p2) => {
                    SendReNameReq(name, false);
                };
            }
            ShowErrorWindow_2((EnumText)id, caseCallback);
        }
        else
        {
            HandleDiamondNotEngough();
        }
    }

    //发送改名请求
    private void SendReNameReq(string newName, bool useRenameCard)
    {
        // isItem is true when paying with the rename card and false when paying with diamonds.
        CSPackageBody req = new CSPackageBody();
        CSGuildRenameReq reNameReq = new CSGuildRenameReq();
        reNameReq.name = newName;
        reNameReq.isItem = useRenameCard;
        req.guildRenameReq = reNameReq;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_RENAME, req,
            (SCPackage msg) => {
                //关闭窗口
                InitWindow(false);
                //重置编辑框
                SetInputEmpty();
            });
    }

    /// <summary>
    /// Passes text IDs through HandleErrorWindow's static fields and opens the error window in
    /// state 0, whereas ShowErrorWindow_2 passes a resolved string and callback in state 1.
    /// </summary>
    private void ShowErrorWindow_1(int m_contentID, int m_yesTextID)
    {
        HandleErrorWindow.m_contentID = m_contentID;
        HandleErrorWindow.m_yesTextID = m_yesTextID;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0);
    }

    private void ShowErrorWindow_2(EnumText id, HandleErrorWindow.CallBack callback)
    {
        // The text and OK callback are written into HandleErrorWindow's static fields before the
        // window is opened, so each call replaces what the previous caller left there.
        HandleErrorWindow.m_contentStr = TextData.GetText(id);
        HandleErrorWindow.m_okCallBack = callback;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
    }

    private string GetInputStr()
    {
        // With no UIInput the name reads as an empty string, which then goes through the normal
        // validation.
        return inputComponent == null ? "" : inputComponent.value;
    }

    private void SetInputEmpty()
    {
        if (inputComponent != null)
        {
            inputComponent.value = "";
        }
    }
}
