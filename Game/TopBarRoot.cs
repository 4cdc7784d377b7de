/*
 * Builds a currency strip (diamond, gold, physical power and, in layout 2, a second power counter)
 * under this window and keeps its labels current. CreateWindow picks a prefab by TopType, parents
 * it, and subscribes to three EventSys messages that run InitTopBar, RefreshTopBarData or
 * ChangeMoneyAnim. Pressing a counter icon opens the physicPower_ui_window tip, and releasing it
 * closes the tip. Update repaints the power labels about every two seconds. The static
 * m_clickAddPhyscialPowerBtn is shared by every instance and decides whether the power red point
 * can show.
 */
using System;
using UnityEngine;

public class TopBarRoot : WindowRoot
{
    public bool m_isShowSystemMsg;
    public Transform m_noticeTrans;
    public Transform m_topBarTrans;
    public Transform m_physicalRedPointTrans;
    /// <summary>
    /// Layout switch: 2 loads the snatch prefab and adds the physic1_power counter, 3 hides the
    /// help button and disables the three add buttons, and any other value uses the default prefab.
    /// </summary>
    public int TopType = 1;
    /// <summary>
    /// Seconds gathered by Update since the last periodic repaint; it is reset to 0 once it passes
    /// 2.
    /// </summary>
    public float time = 0f;
    /// <summary>
    /// Static, so it is shared by all top bars. The first tap on add_wood_btn sets it, and while it
    /// is true the red point stays hidden whatever PhysicalPower reports; nothing here sets it back
    /// to false.
    /// </summary>
    public static bool m_clickAddPhyscialPowerBtn;

    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitWindow(open, state);
        // Closing the bar also closes the tip window, so a tip opened by a press does not stay on
        // screen after the bar is gone.
        if (!open)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, false, 0, "");
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        Transform mTrans = null;
        // Layout 2 loads "topBarSnatchRoot" with RST_Never storage and renames the clone, so both
        // layouts give the bar the same object name.
        if (this.TopType == 2)
        {
            mTrans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem,
                                        "topBarSnatchRoot", RessStorgeType.RST_Never, false, false)).transform;
            mTrans.name = "topBarRoot(clone)";
        }     
        else
        {
            var obj = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "topBarRoot", 
                RessStorgeType.RST_Always, false, false);
            mTrans = ((GameObject)obj).transform;
        }       
        mTrans.gameObject.SetActive(true);
        // The bar is parented under the window and reset to local origin and unit scale, so it
        // lines up with the window.
        mTrans.parent = m_currentTrans;
        mTrans.localPosition = Vector3.zero;
        mTrans.localScale = Vector3.one;
        m_topBarTrans = mTrans;
        // This lookup starts from the window root rather than from mTrans, unlike the counter
        // lookups below.
        m_physicalRedPointTrans = GetTrans(GetTrans("physic_power"), "redPoint");

        EventSys eventSys = GameRoot.GetGameSystem<EventSys>() as EventSys;
        // RefreshMainUI runs InitTopBar (data refresh plus collider fix), while RefreshMainWindow
        // runs only the data refresh.
        eventSys.AddHander(EEventType.UI_Msg_RefreshMainUI, delegate(EEventType eventId, object p1, object p2)
        {
            InitTopBar();
        });
        eventSys.AddHander(EEventType.UI_Msg_RefreshMainWindow, delegate(EEventType eventId, object p1, object p2)
        {
            RefreshTopBarData();
        });
        eventSys.AddHander(EEventType.UI_Msg_ChangeMoneyAnim, delegate(EEventType eventId, object p1, object p2)
        {
            // p1 must be a boxed int; any other payload makes this cast throw.
            ChangeMoneyAnim((int)p1);
        });

        // Press, not click, drives the tip: HandleOnHover gets true on press and false on release,
        // and it chooses the tip from the icon's parent name.
        UIEventListener.Get(GetTrans(mTrans, "physic_power").Find("icon").gameObject).onPress = new UIEventListener.BoolDelegate(HandleOnHover);
        UIEventListener.Get(GetTrans(mTrans, "gold").Find("icon").gameObject).onPress = new UIEventListener.BoolDelegate(HandleOnHover);
        UIEventListener.Get(GetTrans(mTrans, "diamond").Find("icon").gameObject).onPress = new UIEventListener.BoolDelegate(HandleOnHover);

        // Each num_label's tweens are started with false and then, below, with true;
        // ChangeMoneyAnim later replays only the true form.
        PlayTweensInChildren(GetTrans(GetTrans(mTrans, "gold"), "num_label"), false);
        PlayTweensInChildren(GetTrans(GetTrans(mTrans, "diamond"), "num_label"), false);
        PlayTweensInChildren(GetTrans(GetTrans(mTrans, "physic_power"), "num_label"), false);

        PlayTweensInChildren(GetTrans(GetTrans(mTrans, "gold"), "num_label"), true);
        PlayTweensInChildren(GetTrans(GetTrans(mTrans, "diamond"), "num_label"), true);
        PlayTweensInChildren(GetTrans(GetTrans(mTrans, "physic_power"), "num_label"), true);
        if (this.TopType == 2)
        {
            PlayTweensInChildren(GetTrans(GetTrans(mTrans, "physic1_power"), "num_label"), false);
            // physic_power was already played forward above; in layout 2 only physic1_power needs
            // the reset, and this forward call completes it.
            PlayTweensInChildren(GetTrans(GetTrans(mTrans, "physic1_power"), "num_label"), true);
            UIEventListener.Get(GetTrans(mTrans, "physic1_power").Find("icon").gameObject).onPress = new UIEventListener.BoolDelegate(HandleOnHover);
        }
        // Layout 3 shows the counters without the help button, and its add buttons stay visible
        // but cannot be clicked.
        if (this.TopType == 3)
        {
            SetActive(GetTrans(mTrans, "helpBtn"), false);
            SetClickable(GetTrans(GetTrans(mTrans, "gold"), "add_coin_btn"), false);
            SetClickable(GetTrans(GetTrans(mTrans, "diamond"), "add_gold_btn"), false);
            SetClickable(GetTrans(GetTrans(mTrans, "physic_power"), "add_wood_btn"), false);
        }

        // This pre-publish check is repeated in RefreshTopBarData, so the help button stays hidden
        // after later refreshes.
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans("helpBtn"), false);
        }
        // The red point starts hidden; RefreshAddPhyscialPowerRedPoint decides later whether it
        // should show.
        SetActive(m_physicalRedPointTrans, false);
    }

    /// <summary>
    /// Runs only WindowRoot's CreateWindow and skips building the bar and subscribing to the
    /// events.
    /// </summary>
    public void BaseCreateWindow()
    {
        base.CreateWindow();

    }

    public void InitTopBar()
    {
        // Data is refreshed before the colliders are mirrored; the two steps act on different
        // components and do not depend on each other.
        RefreshTopBarData();
        FixMEARBox();
        
    }

    /// <summary>
    /// 修改边框中心点
    /// </summary>
    public void FixMEARBox()
    {
        // Only layout 2 has its colliders mirrored. Each call negates center.x again: a center x
        // of 12 becomes -12, and a second call makes it 12 again.
        if (this.TopType != 2) return;

        if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
        {
            BoxCollider physic1_power_box = GetTrans("physic1_power/icon").GetComponent<BoxCollider>();
            Vector3 center = physic1_power_box.center;
            physic1_power_box.center = new Vector3(center.x * -1f,center.y,center.z );

            BoxCollider physic_power_box = GetTrans("physic_power/icon").GetComponent<BoxCollider>();
            center = physic_power_box.center;
            physic_power_box.center = new Vector3(center.x * -1f, center.y, center.z);

            BoxCollider diamond_box = GetTrans("diamond/icon").GetComponent<BoxCollider>();
            center = diamond_box.center;
            diamond_box.center = new Vector3(center.x * -1f, center.y, center.z);

            BoxCollider gold_box = GetTrans("gold/icon").GetComponent<BoxCollider>();
            center = gold_box.center;
            gold_box.center = new Vector3(center.x * -1f, center.y, center.z);
        }
    }
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Buttons rejected by CheckBtnCanClick get neither the base handling nor the switch below.
        if (!CheckBtnCanClick(gb, false)) return;

        base.HandleWidgetClick(gb);

        string name = gb.name;
        // Any name containing "menuBtn" is reduced to "menuBtn", which has no case here, so such
        // buttons get only the base handling.
        if (name.Contains("menuBtn")) name = "menuBtn";
        switch (name)
        {
            case "back_btn":
                HandleBackBtn();
                break;
            case "add_coin_btn"://加钱币
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window, true, 0, "");
                    // Five frames after opening the coin window, the bar closes itself and runs
                    // the back logic if its current window is the charge window.
                    TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
                    {
                        if (m_currentWindowEnum == TortaDorWindowEnum.charge__ui_window)
                        {
                            InitWindow(false, CLOSE_STATE);
                            HandleBackBtn();
                        }

                    }, 5);
                    break;
                }
            case "add_gold_btn":    //加砖石
                {
                    DiamondChargeWindow.OpenDiamondChargeWindow();

                    // Same delayed check as the coin button, but here the bar closes only if its
                    // current window is the yaoqianshu window.
                    TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
                    {
                        if (m_currentWindowEnum == TortaDorWindowEnum.yaoqianshu_ui_window)
                        {
                            InitWindow(false, CLOSE_STATE);
                            HandleBackBtn();
                        }    
                    }, 5);
                }              
                break;
            case "add_wood_btn":
                // The first tap sets the shared flag and refreshes at once, so the red point
                // disappears before HandleAddWood runs. Later taps skip straight to HandleAddWood.
                if (!m_clickAddPhyscialPowerBtn)
                {
                    m_clickAddPhyscialPowerBtn = true;
                    RefreshAddPhyscialPowerRedPoint();
                }
                HandleAddWood();
                break;
            case "add_lilian_btn":
                break;
            default:
                break;
        }
    }

    protected void BaseHandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false)) return;

        base.HandleWidgetClick(gb);
    }

    protected virtual void HandleBackBtn()
    {
        // State 0 is passed here, while the delayed charge callbacks close with CLOSE_STATE before
        // calling this method.
        InitWindow(false, 0);
        
        //tagmatch弹出通知
        DateTime curDate = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        // Seconds since midnight: 20:30:05 gives 20*3600 + 30*60 + 5 = 73805.
        int curSecond = curDate.Hour * 3600 + curDate.Minute * 60 + curDate.Second;
        int tagMatchStartTime = (int)ConstantsData.GetValue(80018);
        // The request goes out from 10 seconds before tagMatchStartTime onward. With a value of
        // 72000, any time after second 71990 of the day sends it, including every later back press
        // that day.
        if (curSecond > tagMatchStartTime - 10)
        {
            GameRoot.GetGameSystem<CTagMatchSys>().sendTagMatchTodayBuffReq();
        }
        // When the PvP main window is open, its card and weapon view is asked to refresh, with 2
        // as the event's first argument.
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pvp_main_ui_window,""))
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshPVPCardAndWeapon, 2, null);
        }
    }

    //点击现金显示现金的tips
    void HandleOnHover(GameObject gb,bool state)
    {
        // Tip index by icon parent: diamond 0, gold 1, physic_power 2, physic1_power 3. Other
        // parents open nothing, but any release closes the tip.
        if (state)
        {
            string parentName = gb.transform.parent.name;
            switch (parentName)
            {
                case "diamond":
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, RessType.RT_Window, true, 0, "", null);
                    break;
                case "gold":
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, RessType.RT_Window, true, 1, "", null);
                    break;
                case "physic_power":
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, RessType.RT_Window, true, 2, "", null);
                    break;
                case "physic1_power":
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, RessType.RT_Window, true, 3, "", null);
                    break;
                default:
                    break;
            }
            
        }else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, false, 0, "");
        }
        
    }

    void ChangeMoneyAnim(int type)
    {
        // Type 1 animates gold, 2 diamond and 3 physic_power; any other value does nothing. These
        // numbers differ from the tip indices in HandleOnHover.
        switch (type)
        {   
            case 1: //用播放动画
                PlayTweensInChildren(GetTrans(GetTrans(m_topBarTrans, "gold"), "num_label"), true);
                break;
            case 2:
                PlayTweensInChildren(GetTrans(GetTrans(m_topBarTrans, "diamond"), "num_label"), true);
                break;
            case 3:
                PlayTweensInChildren(GetTrans(GetTrans(m_topBarTrans, "physic_power"), "num_label"), true);
                break;
            default:
                break;
        }
    }

    string GetSMTShowNumber(int num)
    {
        return GetShowNumber(num);
    }

    //刷新货币状态
    void RefreshTopBarData()
    {
        // Diamond and gold go through GetShowNumber, while the power counters below are written
        // out in full as current/max.
        SetLabel(GetTrans(GetTrans(m_topBarTrans, "diamond"), "num_label"), GetSMTShowNumber(PackSys.CreateInstance().GetDiamond()));
        SetLabel(GetTrans(GetTrans(m_topBarTrans, "gold"), "num_label"), GetSMTShowNumber(PackSys.CreateInstance().GetMoney()));
        if (this.TopType == 2)//决斗
        {
            string stringValue = "";
            // With 30 of 30, the label is "[05d300]30[f6b202]/30". With 29 of 30, the first tag is
            // [f6b202], so only a full bar gets the green number.
            if (SnatchSys.Instance.PowerValue.CurValue >= SnatchSys.Instance.PowerValue.MaxValue)
            {
                //绿色
                stringValue = "[05d300]" + SnatchSys.Instance.PowerValue.CurValue + "[f6b202]/" + SnatchSys.Instance.PowerValue.MaxValue;
            }
            else
            {
                stringValue = "[f6b202]" + SnatchSys.Instance.PowerValue.CurValue + "[f6b202]/" + SnatchSys.Instance.PowerValue.MaxValue;
            }
            SetLabel(GetTrans(GetTrans(m_topBarTrans, "physic1_power"), "num_label"), stringValue);
        }

        if (PhysicalPower.CreateInstance().getPhysical() >= PhysicalPower.CreateInstance().getMaxPhysicalNum())
        {
            //绿色
            SetLabel(GetTrans(GetTrans(m_topBarTrans, "physic_power"), "num_label"), "[05d300]" + PhysicalPower.CreateInstance().getPhysical() + "[f6b202]/" + PhysicalPower.CreateInstance().getMaxPhysicalNum());
        }
        else
        {
            //橘黄
            SetLabel(GetTrans(GetTrans(m_topBarTrans, "physic_power"), "num_label"), "[f6b202]" + PhysicalPower.CreateInstance().getPhysical() + "[f6b202]/" + PhysicalPower.CreateInstance().getMaxPhysicalNum());
        }

        //pvp helpBtn改UI
        Transform helpBtn = GetTrans("helpBtn");
        // PvP windows named with the "new_pvp" prefix, except the select main window, relabel the
        // help button with text 182101 and set its letter spacing to 0.
        if (this.m_luaWindowName.StartsWith("new_pvp") && this.m_luaWindowName != "new_pvp_selectmain_ui_window")
        {
            Transform helpBtnLable = GetTrans(helpBtn, "label");
            SetLabel(GetTrans(helpBtn, "label"), TextData.GetText(182101));
            UILabel gbtlbl = (UILabel)helpBtnLable.GetComponent<UILabel>();
            gbtlbl.spacingX = 0;
        }

        //预发布版本没有帮助按钮
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            // The button is found from the window root, so it is hidden in every layout, as in
            // CreateWindow.
            SetActive(GetTrans("helpBtn"), false);
        }

        //车轮战 隐藏帮助按钮
        if( m_currentWindowEnum == TortaDorWindowEnum.chelunzhan_sec_ui_window 
            || m_currentWindowEnum == TortaDorWindowEnum.check_main_ui_window
            || m_currentWindowEnum == TortaDorWindowEnum.vip_ui_window
          )
        {
            // These three windows always hide the help button, even after the PvP relabel above.
            SetActive(helpBtn, false);
        }


        // The red point is evaluated last, after the power label is written.
        RefreshAddPhyscialPowerRedPoint();
    }

    /// <summary>
    /// 体力红点
    /// </summary>
    void RefreshAddPhyscialPowerRedPoint()
    {
        // The red point shows only while the add button has not been tapped and PhysicalPower
        // reports the buy-time condition; otherwise it is hidden.
        if (!m_clickAddPhyscialPowerBtn && PhysicalPower.CreateInstance().CheckBuyPhysicalPowerTimeRedPoint())
        {
            SetActive(m_physicalRedPointTrans, true);
        }
        else
        {
            SetActive(m_physicalRedPointTrans, false);
        }
    }

    protected virtual void Update()
    {
        base.Update();

        // Every frame adds its delta, and a repaint runs once the sum exceeds 2 seconds.
        time += Time.deltaTime;
        if (time > 2)
        {
            // If the label is missing, the method returns before time is reset, so the check
            // repeats every frame until the label exists.
            if (GetTrans(m_topBarTrans, "physic_power") == null || GetTrans(GetTrans(m_topBarTrans, "physic_power"), "num_label") == null)
                return;
            RefreshAddPhyscialPowerRedPoint();
            // The values are read once into strings for the label, but the green/orange comparison
            // below reads them again.
            string physical = PhysicalPower.CreateInstance().getPhysical().ToString();
            string maxPhysical = PhysicalPower.CreateInstance().getMaxPhysicalNum().ToString();
            if (PhysicalPower.CreateInstance().getPhysical() >= PhysicalPower.CreateInstance().getMaxPhysicalNum())
            {
                //绿色
                SetLabel(GetTrans(GetTrans(m_topBarTrans, "physic_power"), "num_label"), "[05d300]" + physical + "[f6b202]/" + maxPhysical);
            }
            else
            {
                //橘黄
                SetLabel(GetTrans(GetTrans(m_topBarTrans, "physic_power"), "num_label"), "[f6b202]" + physical + "[f6b202]/" + maxPhysical);
            }
            // Resetting to 0 instead of subtracting 2 drops any overshoot, so repaints come at
            // least 2 seconds apart.
            time = 0;

            // Layout 2 also repaints its second counter, using the same colour rule as
            // RefreshTopBarData.
            if (this.TopType == 2)//决斗
            {
                string stringValue = "";
                if (SnatchSys.Instance.PowerValue.CurValue >= SnatchSys.Instance.PowerValue.MaxValue)
                {
                    //绿色
                    stringValue = "[05d300]" + SnatchSys.Instance.PowerValue.CurValue + "[f6b202]/" + SnatchSys.Instance.PowerValue.MaxValue;
                }
                else
                {
                    stringValue = "[f6b202]" + SnatchSys.Instance.PowerValue.CurValue + "[f6b202]/" + SnatchSys.Instance.PowerValue.MaxValue;
                }
                SetLabel(GetTrans(GetTrans(m_topBarTrans, "physic1_power"), "num_label"), stringValue);
            }
        }
    }

    protected void BaseUpdate()
    {
        // Runs WindowRoot's Update without the periodic label repaint.
        base.Update();
    }
}
