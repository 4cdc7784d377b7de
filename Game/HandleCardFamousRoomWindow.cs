/*
 * Shows, for the card stored in UITempDataPool under ETD_CardSelect, a "famous room" with four
 * tier tabs, each listing up to three players from CCardSys with avatar, name and obtain time.
 * CreateWindow caches the four tab buttons, three card slots and the title label. Each open reads
 * the card, labels all tabs and then selects tab 1 through SwitchWakeUpShow. SwitchWakeUpShow
 * keeps m_curSort in step with the pressed highlight and redraws the centre list. Clicking a
 * player's head opens the watch-people window for that player.
 */
using UnityEngine;
using LuaInterface;
using System.Collections.Generic;
using System;
using tortador;
using zenrelin;

public class HandleCardFamousRoomWindow : WindowRoot
{
    /// <summary>
    /// -1 means no tab is selected; it is reset on close so the SwitchWakeUpShow(1) on the next
    /// open is not skipped as a repeat.
    /// </summary>
    private int m_curSort = -1;
    private List<Transform> m_btnList = new List<Transform>();
    private List<Transform> m_cardRootList = new List<Transform>();
    /// <summary>
    /// Re-read from the temp data pool on every open.
    /// </summary>
    private CCardSys.CCard m_currentCard;
    /// <summary>
    /// Not assigned anywhere in this class.
    /// </summary>
    private ResCardWakeUp m_wakeData;
    private Transform m_levelTitleTrans;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            m_curSort = -1;
        }
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_btnList.Clear();
        m_btnList.Add(GetTrans("btn_1"));
        m_btnList.Add(GetTrans("btn_2"));
        m_btnList.Add(GetTrans("btn_3"));
        m_btnList.Add(GetTrans("btn_4"));

        m_cardRootList.Clear();
        m_cardRootList.Add(GetTrans("card1"));
        m_cardRootList.Add(GetTrans("card2"));
        m_cardRootList.Add(GetTrans("card3"));

        m_levelTitleTrans = GetTrans("txt_level_title");
        SetLabel(GetTrans("txt_tips"), TextData.GetText(181014));
    }
    private void InitWindowDetail()
    {
        m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
        InitLeftWindow();
        SwitchWakeUpShow(1);
    }

    /// <summary>
    /// 切换武将觉醒界面显示
    /// </summary>
    private void SwitchWakeUpShow(int sort)
    {
        // Clicking the tab already shown does nothing.
        if (m_curSort != sort)
        {
            // On the first selection m_curSort is -1, and SetSwitchBtnPressStatus ignores it.
            SetSwitchBtnPressStatus(m_curSort, false);
            m_curSort = sort;
            SetSwitchBtnPressStatus(m_curSort, true);
            InitCenterWindow(sort);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "btn_1":
                {
                    SwitchWakeUpShow(1);
                    break;
                }
            case "btn_2":
                {
                    SwitchWakeUpShow(2);
                    break;
                }
            case "btn_3":
                {
                    SwitchWakeUpShow(3);
                    break;
                }
            case "btn_4":
                {
                    SwitchWakeUpShow(4);
                    break;
                }
            case "btn_back":
            case "btn_bg":
                {
                    InitWindow(false);
                    break;
                }
            case "head":
                {
                    Transform tempTrans = gb.transform.parent;
                    string name1 = tempTrans.name;
                    // A parent named "card2" splits on 'd' into "car" and "2"; the last part
                    // parses to 2, which reads list index 1. int.Parse throws if that part is not
                    // a number.
                    string[] names = name1.Split('d');
                    List<card_tang> tempTagList = CCardSys.Instance.GetCurShowFamoutCardRoom(m_curSort);
                    if (names.Length > 0)
                    {
                        int arrayIndex = int.Parse(names[names.Length - 1]);
                        // Acts only if the tier has a player in that slot; an empty slot's head
                        // click does nothing.
                        if (tempTagList.Count > arrayIndex - 1)
                        {
                            CRoleInfo tempInfo = new CRoleInfo();
                            tempInfo.m_roleId = tempTagList[arrayIndex - 1].rid;
                            tempInfo.m_roleName = tempTagList[arrayIndex - 1].name;
                            tempInfo.m_roleLevel = tempTagList[arrayIndex - 1].level;
                            tempInfo.m_watchType = 1;
                            GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(tempInfo);
                            CWatchPeopleData tempData = new CWatchPeopleData(gb.transform ,tempInfo, null);
                            UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, tempData);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true);
                        }
                    }
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// 切換按鈕的顯示狀態是pressed還是普通
    /// </summary>
    private void SetSwitchBtnPressStatus(int sort, bool isPress)
    {
        if (sort == -1)
        {
            return;
        }
        // Tabs 1 to 4 map to m_btnList[0] to [3].
        if (sort-1<m_btnList.Count)
        {
            SetActive(GetTrans(m_btnList[sort - 1], "btn_press"), isPress);
        }
    }

    /// <summary>
    /// 設置每個按鈕的文字
    /// </summary>
    private void SetSwitchBtnName(int sort)
    {
        if(sort==-1)
        {
            return; 
        }
        // Tabs 1 to 3 take their labels from the card's wake-up data; tab 4 uses the card state
        // name joined with text 700057.
        if (sort-1<m_btnList.Count-1)
        {
            ResCardWakeUp tempData = CCardSys.Instance.GetResCardWakeUp(m_currentCard.m_id, sort);
            string tempStr = tempData.name;
            LangEnum curLang=MultilingualSys.Instance.GetLang();
            // English, Thai and Turkish use fixed three-word arrays indexed by sort-1; other
            // languages keep the wake-up name and pad its separator with spaces.
            if(curLang == LangEnum.EN)
            {
                string[] t1 = { "True", "God", "Holy" };
                string[] arr1 = t1;
                tempStr = arr1[sort - 1];
            }else if(curLang== LangEnum.TH)
            {
                string[] t1 = { "เมือง", "เทพ", "ศักดิ์สิทธิ์" };
                string[] arr1 = t1;
                tempStr = arr1[sort - 1];
            }else if(curLang == LangEnum.TR)
            {
                string[] t1 = { "Gerçek", "Tanrı", "Kutsal" };
                string[] arr1 = t1;
                tempStr = arr1[sort - 1];
            }
            else
            {
                tempStr = tempData.name.Replace("▪", " ▪ ");
            }
            SetLabel(GetTrans(m_btnList[sort - 1], "btn_title"), tempStr);
        }
        else
        {
            CardState tempData = (CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(m_currentCard.m_id);
            SetLabel(GetTrans(m_btnList[sort - 1], "btn_title"), TortaDorTools.AssembleStr(TextData.GetText(700057), tempData.name));
        }
    }

    /// <summary>
    /// 初始化左侧列表
    /// </summary>
    private void InitLeftWindow()
    {
        // Labels all four tabs and clears every highlight; SwitchWakeUpShow then highlights the
        // chosen one.
        for (int i = 1; i <= 4; i++)
        {
            SetSwitchBtnName(i);
            SetSwitchBtnPressStatus(i, false);
        }
    }

    private void InitPeopleItem(Transform trans, card_tang people)
    {
        Transform txt_noOne = GetTrans(trans, "txt_noOne");
        Transform head = GetTrans(trans, "head");
        Transform head_name = GetTrans(trans, "txt_player_name");
        Transform time = GetTrans(trans, "txt_obtain_time");
        // A null player shows the "no one" text and hides the head.
        bool isHaveValue = people != null;
        SetActive(txt_noOne, !isHaveValue);
        SetActive(head, isHaveValue);
        if (isHaveValue)
        {
            SetSprite(head, GetHeadByAvatar(people.avatar_id));
            SetLabel(head_name, people.name);
            if (LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()))
            {
                // Splits seconds into days, hours and minutes; for example, 90061 gives 1 day, 1
                // hour and 1 minute.
                int resttime = people.get_sec_time;
                string t = System.Convert.ToString(resttime / 86400);
                string h = System.Convert.ToString(resttime % 86400 / 3600);
                string m = System.Convert.ToString(resttime % 86400 % 3600 / 60);
                SetLabel(time, TortaDorTools.LinkStr(t + "days "+h + "hours "+m+ "minutes"));
            }
            else
            {
                // Other platforms use the shared day/hour/minute formatter.
                SetLabel(time, TortaDorTools.GetTimeStrDayHourMin(people.get_sec_time));
            }
            
        }
        else
        {
            // An empty slot shows dashes for the name and time.
            SetLabel(head_name, "------");
            SetLabel(time, "[06ff00]------");
            SetLabel(txt_noOne, TextData.GetText(171237));
        }
    }

    /// <summary>
    /// 初始化中间部分
    /// </summary>
    /// <param name="sort">等级序号</param>
    private void InitCenterWindow(int sort)
    {
        List<card_tang> tempTagList = CCardSys.Instance.GetCurShowFamoutCardRoom(sort);
        int num = tempTagList.Count;
        // The list is capped at the three card slots.
        if (num>3)
        {
            num = 3;
        }
        int i;
        for (i = 0; i < num; i++)
        {
            // Tier 4 hides the obtain-time label; visibility is set only for slots that have a
            // player.
            if (sort==4)
            {
                SetActive(GetTrans(GetTrans("card" + (i + 1)), "txt_obtain_time"),false);
            }
            else
            {
                SetActive(GetTrans(GetTrans("card" + (i + 1)), "txt_obtain_time"), true);
            }
            InitPeopleItem(m_cardRootList[i], tempTagList[i]);
        }
        // Any slots left over are filled with null, which shows the empty placeholder.
        for (int j = num; j < 3; j++)
        {
            InitPeopleItem(m_cardRootList[j],null); 
        }

        CardState tempData = CCardSys.Instance.GetCardStateById(m_currentCard.m_id);
        string tempStr = "";
        // Chooses the tier word for the title; any other sort leaves it empty.
        switch (sort)
        {
            case 1:
                tempStr = TextData.GetText(181021);
                break;
            case 2:
                tempStr = TextData.GetText(181022);
                break;
            case 3:
                tempStr = TextData.GetText(181023);
                break;
            case 4:
                tempStr = TextData.GetText(700057);
                break;
            default:
                break;
        }
        SetLabel(m_levelTitleTrans, TextData.GetText(181019,tempStr, tempData.name));
    }
}
