/*
 * The main screen's top bar. Each time it opens, it hides the back button and the chat new-message
 * badge and shows the activity badge when the version check allows it. Clicks on the chat button
 * and the activity icon are handled here, and other clicks go to TopBarRoot once the shared click
 * check passes. The chat button opens the chat window only when the player's level reaches the
 * chat system's unlock level. Otherwise it opens the error window with an unlock message.
 */
using UnityEngine;

using zenrelin;


public class mainWindow : TopBarRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 5);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    private void InitWindowDetail()
    {
        SetActive(GetTrans("back_btn"), false);
        Transform chat_btntrans = GetTrans("btn_chat_window");
        SetActive(GetTrans(chat_btntrans, "ico_new"), false);
        SetActive(GetTrans("act_new"), TortadorVersion.Instance.CheckActivityVersion());

        InitTopBar();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick are dropped here, before the base class handles
        // them.
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string caseStr = gb.name;
        switch (caseStr)
        {
            case "btn_chat_window":
                {
                    HandleClickChatWindow();
                    break;
                }
            case "ico_activity":
                {
                    // The notice window opens in state 2.
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_ui_window, true, 2);
                    break;
                }
        }
    }

    private void HandleClickChatWindow()
    {
        // When the level is high enough, opening chat also hides the new-message badge.
        if (CPlayer.GetSelf().m_level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem))
        {
            Transform chatbtn = GetTrans("btn_chat_window");
			SetActive(GetTrans(chatbtn, "ico_new"), false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window);
        }
        else
        {
            // The error window gets its title and text through static fields, so they are set
            // before the window is opened.
            HandleErrorWindow.m_titleStr = TextData.GetText(400010);
            HandleErrorWindow.m_contentStr = TextData.GetText(400207) + OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem) + TextData.GetText(400042);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window);
        }
    }

    private void ShowNewChatTip()
    {
        if (NGUITools.GetActive(transform.gameObject) == false)
        {
            return;
        }

        Transform chatbtn = GetTrans("btn_chat_window");
        if (NGUITools.GetActive(chatbtn.gameObject) == false)
        {
            return;
        }

		SetActive(GetTrans(chatbtn, "ico_new"), true);
    }
}
