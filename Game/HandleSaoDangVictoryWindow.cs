/*
 * Shows SaoDang drop results: a horizontal scroll list of dropped items whose counts roll up, then
 * a VIP bonus panel and an activity multiplier seal. InitWindowDetail fetches the drop and VIP
 * extra lists from CMoneyActivitySys and builds the cells through InitScrollView and ItemShow. It
 * then starts one of two coroutines, depending on whether the player's VIP level reaches the bonus
 * entry's level. The coroutines drive Update through the shared m_beginTime and m_rollStep fields,
 * and Update turns them into the animated numbers on each cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class HandleSaoDangVictoryWindow : WindowRoot
{
   
    private int vipLevel;
    /// <summary>
    /// type holds the activity type as an int and keys the VIP bonus lookup in InitWindowDetail and
    /// both coroutines.
    /// </summary>
    private int type=1;
    /// <summary>
    /// The two lists are read in parallel: entry i of vipItemPlus is the extra for entry i of
    /// saoDangItemList, so it needs at least as many entries.
    /// </summary>
    List<CSItem> saoDangItemList = new List<CSItem>();
    List<CSItem> vipItemPlus = new List<CSItem>();
    /// <summary>
    /// Activity multiplier read from Lua; only values above 1 show the seal.
    /// </summary>
    private int multTime = 1;
    private TortaDorScollView m_scrollView;
    private Transform m_scrollItem;
    private Transform m_scrollViewRootTrans;
    private List<Transform> m_transList = new List<Transform>();
    /// <summary>
    /// float.MaxValue makes GameRoot.m_gameTime - m_beginTime negative, which keeps Update idle
    /// until a coroutine stores the current time.
    /// </summary>
    private float m_beginTime = float.MaxValue;
    /// <summary>
    /// Roll-up length in seconds. Update's interpolation divides by a literal 0.5, so this field
    /// only sets when the final value is snapped.
    /// </summary>
    private float m_duration = 0.5f;
    private int getSaoDangMoneyNum1 = 0;
    private int getSaoDangJiuMeiNum1 = 0;
    private int getSaoDangJiuMeiNum2 = 0;
    /// <summary>
    /// 0 means no roll, 1 rolls the base drop counts, and 2 rolls the VIP extra on top of the base.
    /// </summary>
    private int m_rollStep = 0;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();           
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        Transform trans = GetTrans("item_root");
        // item1 under item_root is the template cell for the scroll view, and item_root itself is
        // hidden so the template never shows.
        m_scrollItem = GetTrans(trans, "item1");
        SetActive(trans, false);

        m_scrollViewRootTrans = GetTrans("scroll_view_root");
    }

    protected override void HandleWidgetClick(GameObject gb)
    {

        if (!CheckBtnCanClick(gb)) return;

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "bg_blk":
            case "close_btn":
            case "ok_btn":
                InitWindow(false);
                // Besides hiding this window, the money_saodang_ui_window status is cleared too.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window, false);
                break;

        }

    }

    //滚动条函数的使用
    private void InitScrollView()
    {
        if (m_scrollView == null)
        {
            // The scroll view is created once and reused on later openings, with 180 by 120 cells
            // laid out horizontally.
            m_scrollView = new TortaDorScollView(m_scrollViewRootTrans, m_scrollItem.gameObject, new Vector2(180, 120), ScrollViewDirection.SVD_Horizontal);
            m_scrollView.m_hasShowd = false;
            m_scrollView.m_layerGetType = 3;
            m_scrollView.m_noClickWhileDrag = false;
        }

        // One cell transform is requested per drop, and cell i shows drop i.
        m_transList = m_scrollView.GetScrollView(saoDangItemList.Count, true);
        for (int i = 0; i < saoDangItemList.Count; ++i)
        {

            ItemShow(saoDangItemList[i], m_transList[i], i);

        }

    }

    private void ItemShow(CSItem csItem, Transform trans, int index)
    {
        // The cell is renamed by index because Update looks cells up as "item" + i under the
        // scroll root.
        trans.name = "item" + index;

        int serverHaveVipLevel = (int)ConstantsData.GetValue(70005);
        int Multiple = (int)ConstantsData.GetValue(800765);
        ResItem resItem = null;
        int number = 0;


        // Item 100040 uses the icon of item 100000 and has its count multiplied by constant
        // 800765, but only when the pre-fight player level reaches constant 70005. For example, a
        // count of 50 with a multiplier of 3 shows "x" plus GetShowNumber(150).
        if (csItem.id == 100040 && CFuBenSys.Instance.getPlayerLevelBeforeFight() >= serverHaveVipLevel)
        {
            resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(100000);
            number = csItem.num * Multiple;
            int vipNumber = vipItemPlus[index].num;

            SetLabel(GetTrans(trans, "num"), TortaDorTools.AssembleStr("x", GetShowNumber(number)));
        }
        else
        {
            resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(csItem.id);
            SetLabel(GetTrans(trans, "num"), TortaDorTools.AssembleStr("x", GetShowNumber(csItem.num)));
        }

        // When the item lookup yields null, the count is still set but icon, tooltip and quality
        // keep their previous state.
        if (resItem != null)
        {
            SetSprite(GetTrans(trans, "ico"), resItem.icon);


            InitToolShowItem(GetTrans(trans, "bg"), resItem);
            SetItemQulity(GetTrans(trans, "quality"), resItem);
          
        }
        

    }


    private void InitWindowDetail()
    {

        // The seal stays hidden until a coroutine decides whether a multiplier above 1 applies.
        SetActive(GetTrans("seal"), false);
        ActivityType xingactivitytype = CMoneyActivitySys.Instance.getSaoDangActivityType();
        LuaSystemRoot luaSystemRoot = GameRoot.Instance.GetLuaSystem("ActivityData");
        // Gold, exp and equip activities ask Lua for multiplier type 3, the three ProectGirl types
        // ask for type 4, and all others use 1. The double result is truncated, so 2.5 becomes 2.
        if (xingactivitytype == ActivityType.Activity_Gold || xingactivitytype == ActivityType.Activity_Exp || xingactivitytype == ActivityType.Activity_Equip)
        {
            double ss = luaSystemRoot.GetLuaDoubleData("GetMultipleByType", new object[] { 3 });
            multTime = (int)ss;            
        }
        else if (xingactivitytype == ActivityType.Activity_ProectGirlOne || xingactivitytype == ActivityType.Activity_ProectGirlTwo || xingactivitytype == ActivityType.Activity_ProectGirlThree)
        {
            double ss = luaSystemRoot.GetLuaDoubleData("GetMultipleByType", new object[] { 4 });
            multTime = (int)ss;
        }
        else
        {
            multTime = 1;
        }
        // Resetting the timer and roll step stops any roll left from a previous opening until the
        // new coroutine starts it again.
        m_beginTime = float.MaxValue;
        this.vipLevel = VipSys.Instance.GetVipLv();
        m_rollStep = 0;
        type = (int)xingactivitytype;
        // This bonus entry supplies the VIP level threshold checked below.
        BonusItem xiArrayDataBySysEnum = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum(type);
        

        SetActive(GetTrans("vip_root"),false);
        SetActive(GetTrans("texiao"), false);

        // The lists are fetched before InitScrollView because it sizes the cells from
        // saoDangItemList.Count.
        saoDangItemList = GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangDropItemList();
        vipItemPlus= GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangVipPlusList();
        InitScrollView();

        getSaoDangMoneyNum1 = 0;
        getSaoDangJiuMeiNum1 = 0;
        getSaoDangJiuMeiNum2 = 0;


      

        // Reaching the bonus entry's VIP level plays the lit animation with a second roll;
        // otherwise the greyed variant with only the base roll runs.
        if (vipLevel >= xiArrayDataBySysEnum.vip)
        {
            // Coroutines are started by name, so renaming PlayAnimal or PlayAnimalNoFx requires
            // changing these strings.
            StartCoroutine("PlayAnimal");

     
        }
        else
        {
            StartCoroutine("PlayAnimalNoFx");
        }
    }

    private IEnumerator PlayAnimal()
	{
		// Step 1 makes Update roll each cell from 0 to its base count over 0.5 seconds, which
		// finishes within the one-second wait.
		m_beginTime = GameRoot.m_gameTime;
        m_rollStep = 1;
        yield return new WaitForSeconds(1f);

        //播放动画  
        BonusItem xiArrayDataBySysEnum = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum(type);
        SetActive(GetTrans("vip_root"), true);
        SetActive(GetTrans("vip_no_plus"), false);

        SetActive(GetTrans(GetTrans("vip_root"), "label"), true);
        SetGray(GetTrans(GetTrans("vip_root"), "bg"), false);

        SetActive(GetTrans("texiao"), true);



       


        SetLabel(GetTrans("vip_level"), TortaDorTools.AssembleStr("v", xiArrayDataBySysEnum.vip.ToString()));
        SetLabel(GetTrans("vip_plus"), TortaDorTools.AssembleStr(" ", "+", xiArrayDataBySysEnum.bonusValue.ToString() + "%"));

        // Restarting the timer with step 2 makes Update roll from the base count up to base plus
        // VIP extra over the next 0.5 seconds.
        m_beginTime = GameRoot.m_gameTime;
        m_rollStep = 2;
        // The seal with the multiplier appears only for multipliers above 1, and its child tweens
        // are played forward.
        if (multTime>1)
        {
            SetActive(GetTrans("seal"), true);
            SetLabel(GetTrans(GetTrans("seal"), "label"), TortaDorTools.AssembleStr("x", multTime));
            PlayTweensInChildren(GetTrans("seal"), true);
        }
        else
        {
            SetActive(GetTrans("seal"), false);
        }
        


        yield return new WaitForSeconds(0.2f);


        // The level-up check runs 0.2 seconds after the seal and the VIP roll have started.
        HandleBtnShow();
    }

	private IEnumerator PlayAnimalNoFx()
	{
		// Only step 1 is set here, so Update stops at the base counts and the VIP extra is never
		// added.
		m_beginTime = GameRoot.m_gameTime;
        m_rollStep = 1;
        BonusItem xiArrayDataBySysEnum = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum(type);
        yield return new WaitForSeconds(0.8f);

        //播放动画  
        SetActive(GetTrans("vip_root"), true);

        // The VIP panel is shown greyed with its plain label hidden, and vip_no_plus carries the
        // required VIP level and bonus percentage as text.
        SetActive(GetTrans("vip_no_plus"), true);
        SetActive(GetTrans(GetTrans("vip_root"), "label"), false);
        SetGray(GetTrans(GetTrans("vip_root"), "bg"), true);

        SetActive(GetTrans("texiao"), false);
        SetLabel(GetTrans("vip_no_plus"), TortaDorTools.AssembleStr("VIP" + xiArrayDataBySysEnum.vip.ToString(), " ", "+", xiArrayDataBySysEnum.bonusValue.ToString() + "%"));
        if (multTime > 1)
        {
            SetActive(GetTrans("seal"), true);
            SetLabel(GetTrans(GetTrans("seal"), "label"), TortaDorTools.AssembleStr("x", multTime));
            PlayTweensInChildren(GetTrans("seal"), true);
        }
        else
        {
            SetActive(GetTrans("seal"), false);
        }
        yield return new WaitForSeconds(0.2f);


        HandleBtnShow();
    }

    private void HandleBtnShow()
    {
        // The flag is cleared after queuing the level-up popup, so the popup is added once per
        // flagged fight.
        if (GameRoot.GetGameSystem<CFuBenSys>().m_NeedShowLevelUp)
        {
            CAccMgr.Instance.AddLevelUpPopWindow();
            GameRoot.GetGameSystem<CFuBenSys>().m_NeedShowLevelUp = false;
        }
    }

    //每帧升级函数
    private void Update()
    {
        // A negative difference means no coroutine has started the timer for this opening.
        float diffTime = GameRoot.m_gameTime - m_beginTime;
        if (diffTime < 0f) return;
       



        if (saoDangItemList != null)
        {
            if (saoDangItemList.Count > 0)
            {
                for (int i = 0; i < saoDangItemList.Count; ++i)
                {
                    int number = 0;
                    // Cells are found by the names ItemShow gave them.
                    Transform trans = GetTrans(m_scrollViewRootTrans, "item" + i);
                    int Multiple = (int)ConstantsData.GetValue(800765);


                    int actid = (int)ConstantsData.GetValue(70005);
                    int currencyNumber1 = 0;
                    int currencyNumber2 = 0;

                    // The 100040 case mirrors ItemShow, but here both the base count and the VIP
                    // extra are multiplied by constant 800765.
                    if (saoDangItemList[i].id == 100040 && CFuBenSys.Instance.getPlayerLevelBeforeFight() >= actid)
                    {
                        currencyNumber1 = saoDangItemList[i].num * Multiple;

                        currencyNumber2 = vipItemPlus[i].num * Multiple;
                    }
                    else
                    {
                        currencyNumber1 = saoDangItemList[i].num;

                        currencyNumber2 = vipItemPlus[i].num;
                    }

                    if (i < (saoDangItemList.Count))
                    {
                        // During the roll, the shown value is the elapsed fraction of 0.5 seconds
                        // times the target, truncated. For example, 0.2 seconds into step 1 with a
                        // base of 100 shows 40. In step 2 with base 100 and extra 30 it shows 100
                        // + 12 = 112. After the duration, the full value is set on every frame.
                        if (diffTime <= m_duration)
                        {
                            if (m_rollStep == 1)
                            {
                                number = (int)((diffTime / 0.5f) * currencyNumber1);
                            }
                            else
                            {
                                number = currencyNumber1 + (int)((diffTime / 0.5f) * currencyNumber2);
                            }
                        }
                        else
                        {
                            if (m_rollStep == 1)
                            {
                                number = currencyNumber1;
                            }
                            else
                            {
                                number = currencyNumber1 + currencyNumber2;
                            }
                        }

                        // The label uses the same "x" format as ItemShow, so the rolled value
                        // replaces the initial count in the same style.
                        SetLabel(GetTrans(trans, "num"), TortaDorTools.AssembleStr("x", GetShowNumber(number)));
                    }
                   
               
                }
            }
        }
    }

}
